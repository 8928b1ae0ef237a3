/*
 * Hosts the school-category picker as an MDI child window over its own view model. The constructor
 * wires the view model's double-click event and its string command back to this window, so the
 * view's ok and cancel buttons and row double-clicks come out as this window's events carrying
 * viewModel.SelectedXxlbdm. Callers set the filter and export-button visibility through forwarding
 * properties, then call LoadXxlbdmData; the export methods also just forward.
 */
using System;
using System.Windows;
using WPF.MDI;
using GalaSoft.MvvmLight.Command;
using IxvoLia.Model.Enums;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;

// Written for 004 from the 041 twin (IxvoLia.View.xxlbdm.xxlbdmSingle_2015): the entry screen opens it to pick a
// school category; the view model is 004's XxlbdmSingleViewModel_2015.
namespace Beldevo.Year_2017_Rep.View.xxlbdm
{
    /// <summary>
    /// xxlbdmSingle_2015.xaml 的交互逻辑
    /// </summary>
    public partial class xxlbdmSingle_2015 :MdiChild
    {
        /// <summary>
        /// 控制器
        /// </summary>
        public XxlbdmSingleViewModel_2015 viewModel;

        /// <summary>
        /// 设置or获取过滤条件
        /// </summary>
        public SchoolTypeOptions XXLBFilter
        {
            get { return viewModel.XXLBFilter; }
            set { viewModel.XXLBFilter = value; }
        }

        /// <summary>
        /// 设置显示 新旧导出按钮
        /// </summary>
        public bool BottomCtrlVisible
        {
            get { return viewModel.BottomCtrlVisible; }
            set { viewModel.BottomCtrlVisible = value; }
        }

        /// <summary>
        /// 双击时触发
        /// </summary>
        public event System.Action<object, ModelXxlbdmInfo> OnMouseDoubleClickHandler;

        /// <summary>
        /// 确定时触发事件
        /// </summary>
        public event Action<object, ModelXxlbdmInfo> OnOKHandler;

        /// <summary>
        /// 取消时触发事件
        /// </summary>
        public event Action<object> OnCancelHandler;

        public xxlbdmSingle_2015()
        {
            InitializeComponent();
            viewModel = new XxlbdmSingleViewModel_2015();
            viewModel.OnMouseDoubleClickHandler += new Action(viewModel_OnMouseDoubleClickHandler);
            // Replacing the view model's command sends every string command from the view into
            // CommandStringArgHandler, which is what lets ok or cancel close this window.
            viewModel.StringArgCommand = new RelayCommand<string>(new System.Action<string>(this.CommandStringArgHandler));
            // Assigned last, so bindings never see the view model before its command is replaced.
            this.DataContext = viewModel;
        }

        void viewModel_OnMouseDoubleClickHandler()
        {
            if (OnMouseDoubleClickHandler != null)
            {
                // A double-click only re-raises the event with the current selection; unlike ok,
                // the window stays open.
                OnMouseDoubleClickHandler.Invoke(this, viewModel.SelectedXxlbdm);
            }
        }

        /// <summary>
        /// 释放关闭前所有命令
        /// </summary>
        /// <param name="obj"></param>
        private void CommandStringArgHandler(string obj)
        {
            // Only the exact lowercase strings "ok" and "cancel" act; any other argument is
            // ignored and the window stays open.
            switch (obj)
            {
                case "ok":
                    // Subscribers run before Close, so they read the selection while the window is
                    // still open; Close runs even with no subscriber.
                    if (OnOKHandler != null)
                    {
                        OnOKHandler.Invoke(this, viewModel.SelectedXxlbdm);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        OnCancelHandler.Invoke(this);
                    }
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// 加载学校类别
        /// </summary>
        public void LoadXxlbdmData()
        {
            // viewModel is a public field that callers can replace or clear, hence the null checks
            // in these forwarding methods.
            if (viewModel != null)
            {
                viewModel.LoadXxlbdmData();
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel != null)
            {
                viewModel.ExportExcel();
            }
        }

        /// <summary>
        /// 导出dbf
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel != null)
            {
                viewModel.ExportDBF();
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "学校类别代码";
        }


    }
}
