/*
 * Hosts MultiSelectXxlbdmViewModel_2015 as an MDI child window in which rows are picked by
 * toggling their check flags, and relays the results to the owner through events. The constructor
 * wires the view model's parameterless change event and the ok/cancel command before setting
 * DataContext. On each change, and on ok, the owner receives a list rebuilt from the currently
 * checked records. XXLBFilter must be set before LoadXxlbdmData for it to take effect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using IxvoLia.Model.Enums;
using IxvoLia.Model;
using GalaSoft.MvvmLight.Command;
using WPF.MDI;
using log4net;
using IxvoLia.Unity;
using IxvoLia.DataAccess.Xxlbdm;
using Beldevo.Model._2015;
namespace IxvoLia.View.xxlbdm
{
    /// <summary>
    /// MultiSelectXxlbdm.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSelectXxlbdm_2015 : MdiChild
    {
        /// <summary>
        /// 绑定视图数据上下文
        /// </summary>
        public MultiSelectXxlbdmViewModel_2015 viewModel;

        public event Action<object, List<ModelXxlbdmInfo>> SelectedItemsChangedHandler;

        //点击确定的事件
        public event Action<object, List<ModelXxlbdmInfo>> OnOKHandler;

        //点击取消的事件
        public event Action<object> OnCancelHandler;

        /// <summary>
        /// xxlb类型 2013-11-15
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get
            {
                return viewModel.XXLBFilter;
            }
            set
            {
                // Only read when LoadXxlbdmData runs, so later changes need a reload.
                viewModel.XXLBFilter = value;
            }
        }

        /// <summary>
        /// 设置底部确定、取消控件的显示
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (viewModel != null)
                {
                    // This view model starts with false, so the ok and cancel controls stay hidden
                    // unless an owner sets this to true.
                    viewModel.BottomCtrlVisible = value;
                }
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public MultiSelectXxlbdm_2015()
        {
            InitializeComponent();
            viewModel = new MultiSelectXxlbdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += OnSelectedItemsChangedHandler;
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            DataContext = viewModel;
        }

        /// <summary>
        /// The parameter must be non-null because ToString is called on it. Only ok and cancel act,
        /// and each raises its event before Close.
        /// </summary>
        private void CommandStringArgHandler(object obj)
        {
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // SelectedXxlbdms is rebuilt from the IsChecked flags on each read. It is
                        // null before LoadXxlbdmData sets a collection and empty when nothing is
                        // checked.
                        OnOKHandler(this, viewModel.SelectedXxlbdms);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler(this);
                    }
                    this.Close();
                    break;
                default:
                    break;
            }
           
        }

        /// <summary>
        /// 加载学校类别代码
        /// </summary>
        public void LoadXxlbdmData()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.LoadXxlbdmData();
        }

        /// <summary>
        /// 导出枚举值
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportExcel();
        }

        /// <summary>
        /// 选中项改变回调
        /// </summary>
        private void OnSelectedItemsChangedHandler()
        {
            if (SelectedItemsChangedHandler == null)
            {
                return;
            }
            // The view model's event carries no data, so the checked records are read back here,
            // as a fresh list on each change.
            this.SelectedItemsChangedHandler(this, viewModel.SelectedXxlbdms);
        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校类别代码";
        }
    }
}
