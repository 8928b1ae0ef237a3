using System.Collections.ObjectModel;
using System.ComponentModel;
using Beldevo.Year_2017_Rep.Model.Enums;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 基表原因统计（按指标）的树节点：a series (基1/基2系列), a table (JBDM, its name in ZBMC) or one of its
    /// indicators (ZBDM, ZBMC, with its level_order in Level), as the statistics view builds them from
    /// setting_jbdbzbinfo.xlsx.
    /// </summary>
    public class TreeNodeStatisticByIndex : INotifyPropertyChanged
    {
        private bool _IsSelected;
        private bool _IsExpanded;
        private bool _IsEnabled = true;

        public TreeNodeStatisticByIndex()
        {
            Children = new ObservableCollection<TreeNodeStatisticByIndex>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<TreeNodeStatisticByIndex> Children { get; set; }

        public TreeNodeStatisticByIndex Parent { get; set; }

        public SchoolSerieTypeOptions SchoolTypeSerie { get; set; }

        /// <summary>
        /// 基表代码
        /// </summary>
        public string JBDM { get; set; }

        /// <summary>
        /// 基表名称
        /// </summary>
        public string JBMC { get; set; }

        /// <summary>
        /// 指标代码（列名）
        /// </summary>
        public string ZBDM { get; set; }

        /// <summary>
        /// 显示的名称
        /// </summary>
        public string ZBMC { get; set; }

        /// <summary>
        /// 指标的层次序号（level_order，如 1、1.1）
        /// </summary>
        public string Level { get; set; }

        public bool IsLeaf { get; set; }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; Notify("IsEnabled"); }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; Notify("IsSelected"); }
        }

        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set { _IsExpanded = value; Notify("IsExpanded"); }
        }

        private void Notify(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
