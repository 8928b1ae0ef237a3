/*
 * A window that loads every mapping in the configured year's folder into Mappings and, when one is
 * selected, initialises the jTable4Rules control with it. Clicking or double-clicking a cell in
 * that control shows a message with the cell's position and data column name. The window is its
 * own DataContext and raises PropertyChanged through Notify, so the bound list and selection
 * update.
 */
using Beldevo.JTableLib.Common;
using IxvoLia.Unity;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.JTableLib
{
    /// <summary>
    /// JTableView4Rules.xaml 的交互逻辑
    /// </summary>
    public partial class JTableView4Rules : Window, INotifyPropertyChanged
    {
        #region 属性

        private ObservableCollection<IxvoLia.JTableLibUnity.Model.ModelJTableMapping> _Mappings;
        /// <summary>
        /// 当前可用的映射关系集合
        /// </summary>
        public ObservableCollection<IxvoLia.JTableLibUnity.Model.ModelJTableMapping> Mappings
        {
            get { return _Mappings; }
            set { _Mappings = value; Notify("Mappings"); }
        }

        private IxvoLia.JTableLibUnity.Model.ModelJTableMapping _Mapping;
        /// <summary>
        /// 当前选中映射关系，实例化并显示Jtable
        /// </summary>
        public IxvoLia.JTableLibUnity.Model.ModelJTableMapping Mapping
        {
            get { return _Mapping; }
            // Show runs after the notification on every assignment, so the table is initialised
            // again even when the same mapping is assigned twice.
            set
            {
                _Mapping = value; Notify("Mapping"); Show();
            }
        }

        #endregion

        public JTableView4Rules()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(JTableView4Rules_Loaded);
            DataContext = this;
        }

        /// <summary>
        /// The year is set on the shared context first because JTableXMLFolder derives the folder
        /// from it. Mappings is replaced as a whole, which raises a single PropertyChanged for the
        /// list.
        /// </summary>
        void JTableView4Rules_Loaded(object sender, RoutedEventArgs e)
        {
            //初始化映射关系，切换
            JTableContext.Instance.Year = 2015;
            Mappings = IxvoLia.JTableLibUnity.ReporterConfigratrue.ReadAllMapping(JTableContext.Instance.JTableXMLFolder()).ToObservableCollection();
            //事件绑定
            jTable4Rules.OnCellDoubleClickSelectedHandler += new Action<object, IxvoLia.JTableLibUnity.Model.ModelJTableMappingItem>(jTable4Rules_OnCellSelectedHandler);
            jTable4Rules.OnCellClickSelectedHandler += new Action<object, IxvoLia.JTableLibUnity.Model.ModelJTableMappingItem>(jTable4Rules_OnCellClickSelectedHandler); ;
        }

        void jTable4Rules_OnCellClickSelectedHandler(object arg1, IxvoLia.JTableLibUnity.Model.ModelJTableMappingItem arg2)
        {
            MessageBox.Show(string.Format("单击选中[{0}]-数据字段名:{1}", arg2.OrgPos, arg2.DataColumnName));
        }

        void jTable4Rules_OnCellSelectedHandler(object arg1, IxvoLia.JTableLibUnity.Model.ModelJTableMappingItem arg2)
        {
            MessageBox.Show(string.Format("双击选中[{0}]-数据字段名:{1}", arg2.OrgPos, arg2.DataColumnName));
        }

        /// <summary>
        /// 显示原始表
        /// </summary>
        public void Show()
        {
            jTable4Rules.Init(Mapping);
        }

        #region INotifyPropertyChanged 成员

        /// <summary>
        /// 事件通知处理程序
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 通知属性改变
        /// </summary>
        /// <param name="name"></param>
        protected void Notify(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
