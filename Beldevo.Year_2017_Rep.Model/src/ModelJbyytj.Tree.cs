/*
 * Adds the tree part of ModelJbyytj: a node is a region, or a school when IsSchool is set, with
 * children, an expand state and a record count. Only Children, IsExpanded, TotalCount and
 * TotalCountVisible raise PropertyChanged. Region, School, IsSchool and IsLeafNode should
 * therefore be set before the node is bound.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 基表原因统计的地区/学校树：一行即一个地区或学校节点（下级在 Children）
    /// </summary>
    public partial class ModelJbyytj : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void Notify(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private ObservableCollection<ModelJbyytj> _Children = new ObservableCollection<ModelJbyytj>();
        /// <summary>下级节点</summary>
        public ObservableCollection<ModelJbyytj> Children
        {
            get { return _Children; }
            // Replacing the collection raises a notification here; changes to its items are
            // reported by the ObservableCollection.
            set { _Children = value; Notify("Children"); }
        }

        /// <summary>地区节点的地区</summary>
        public ModelRegionInfo Region { get; set; }

        /// <summary>学校节点的学校</summary>
        public ModelSchoolInfo School { get; set; }

        /// <summary>学校节点</summary>
        public bool IsSchool { get; set; }

        private bool _IsExpanded;
        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set { _IsExpanded = value; Notify("IsExpanded"); }
        }

        /// <summary>没有下级的节点</summary>
        public bool IsLeafNode { get; set; }

        private long _TotalCount;
        /// <summary>节点下的记录数</summary>
        public long TotalCount
        {
            get { return _TotalCount; }
            set { _TotalCount = value; Notify("TotalCount"); }
        }

        /// <summary>
        /// Counts are visible unless a node sets another Visibility.
        /// </summary>
        private Visibility _TotalCountVisible = Visibility.Visible;
        public Visibility TotalCountVisible
        {
            get { return _TotalCountVisible; }
            set { _TotalCountVisible = value; Notify("TotalCountVisible"); }
        }
    }
}
