/*
 * Hosts XxlbdmViewModel_2015 as an MDI child window and turns the view model's callbacks into
 * events for the window's owner. The constructor creates the view model, subscribes to its
 * selection and filter events and installs the ok/cancel command before setting DataContext, so
 * bindings see a fully wired view model. Owners should set XXLBFilter and subscribe
 * OnFilterHandler before calling LoadXxlbdmData, because loading reads both. Grid selection
 * changes flow from the view model into the three selection events, and the ok or cancel command
 * raises its event and then closes the window.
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
using System.Collections.ObjectModel;
using Beldevo.Model._2015;

namespace IxvoLia.View.xxlbdm
{
    /// <summary>
    /// 学校类别代码 2014 - 5- 7 改造为用户控件 因为用到MDI的子窗口父窗口的拖拽摆放功能，所以嵌入到MDI容器中使用
    /// </summary>
    public partial class InfoTypeCodeDialog : MdiChild
    {
        /// <summary>
        /// 绑定视图数据上下文
        /// </summary>
        public XxlbdmViewModel_2015 viewModel;

        //选项改变回调
        public event Action<object, ModelXxlbdmInfo> SelectedChangedHandler;

        //选项改变回调
        public event Action<object, List<ModelXxlbdmInfo>> SelectedItemsChangedHandler;
        /// <summary>
        /// Raised for every non-null selection list, whatever its count, after the single-item or
        /// multi-item event.
        /// </summary>
        public event Action<object, List<ModelXxlbdmInfo>> SelectedMultiChangedHandler;
        /// <summary>
        /// Lets the owner replace the loaded collection after XXLBFilter has been applied. With
        /// several subscribers, only the last one's returned collection is kept, as with any
        /// delegate that returns a value.
        /// </summary>
        public event Func<ObservableCollection<ModelXxlbdmInfo>, ObservableCollection<ModelXxlbdmInfo>> OnFilterHandler;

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
                // Only LoadXxlbdmData reads this value, so setting it after loading changes
                // nothing until the next load.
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
                    // This view model starts with true, so the ok and cancel controls show unless
                    // an owner turns them off.
                    viewModel.BottomCtrlVisible = value;
                }
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public InfoTypeCodeDialog()
        {
            InitializeComponent();
            viewModel = new XxlbdmViewModel_2015();
            viewModel.OnSelectedItemsChangedHandler += viewModel_OnSelectedItemsChangedHandler;
            viewModel.CommandStringArg = new RelayCommand<object>(CommandStringArgHandler);
            viewModel.OnFilterHandler += viewModel_OnFilterHandler;
            DataContext = viewModel;
        }

        /// <summary>
        /// The constructor always subscribes this, so the view model's filter step always passes
        /// through here. With no owner subscriber, the collection comes back unchanged.
        /// </summary>
        private ObservableCollection<ModelXxlbdmInfo> viewModel_OnFilterHandler(ObservableCollection<ModelXxlbdmInfo> arg)
        {
            if (OnFilterHandler != null)
            {
                return OnFilterHandler(arg);
            }
            return arg;
        }

        /// <summary>
        /// Runs for the view model's CommandStringArg. The parameter must be non-null because
        /// ToString is called on it. Values other than ok and cancel are ignored and leave the
        /// window open.
        /// </summary>
        private void CommandStringArgHandler(object obj)
        {
            switch (obj.ToString())
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // SelectedXxlbdms is the list stored on the last grid SelectionChanged, so
                        // it is null if the user never changed the selection. The handler runs
                        // before Close, so it still sees the window open.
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
        /// 加载枚举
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
        /// 导出DBF
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportDBF();
        }

        /// <summary>
        /// 选中项改变回调
        /// </summary>
        /// <param name="list"></param>
        private void viewModel_OnSelectedItemsChangedHandler(List<ModelXxlbdmInfo> list)
        {
            if (list == null)
            {
                return;
            }
            // Exactly one item goes to SelectedChangedHandler, while zero or several go to
            // SelectedItemsChangedHandler. For example, selecting two rows raises
            // SelectedItemsChanged and then SelectedMultiChanged, each with the same two-item
            // list.
            if (list.Count == 1)
            {
                if (SelectedChangedHandler != null)
                {
                    this.SelectedChangedHandler(this, list[0]);
                }
            }
            else
            {
                if (SelectedItemsChangedHandler != null)
                {
                    this.SelectedItemsChangedHandler(this, list);
                }
            }
            if (SelectedMultiChangedHandler != null)
            {
                this.SelectedMultiChangedHandler(this, list);
            }
        }
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校类别代码";
        }
    }
}
