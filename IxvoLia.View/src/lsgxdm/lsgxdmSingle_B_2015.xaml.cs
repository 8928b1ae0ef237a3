/*
 * Hosts LsgxdmSingleViewModel_2015 in an MDI window so a caller can pick a code and get the result
 * through events. The constructor turns the view model's double-click into
 * OnMouseDoubleClickHandler. It also installs its own StringArgCommand, so "ok" raises OnOKHandler
 * with the view model's SelectedLsgxdm and "cancel" raises OnCancelHandler, and both then close
 * the window. The filter and bottom-bar properties pass straight through to the view model, and
 * loading and Excel export are delegated to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using WPF.MDI;


namespace IxvoLia.View.lsgxdm
{
    /// <summary>
    /// lsgxdmSingle.xaml 的交互逻辑
    /// </summary>
    public partial class lsgxdmSingle_2015 : MdiChild
    {
        private LsgxdmSingleViewModel_2015 viewModel;
        public event Action<object, ModelLsgxdmInfo> OnMouseDoubleClickHandler;//列表项事件
        public event Action<object, ModelLsgxdmInfo> OnOKHandler;
        public event Action<object> OnCancelHandler;
        /// <summary>
        /// 包含过滤
        /// </summary>
        public string ContainFilter
        {
            get
            {
                return viewModel.ContainFilter;
            }
            set
            {
                viewModel.ContainFilter = value;
            }
        }

        /// <summary>
        /// 底部的保存取消是否可见
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                // The write is skipped when the view model is absent, and there is no getter
                // because only callers configure it.
                if (viewModel != null)
                    viewModel.BottomCtrlVisible = value;
            }
        }

        public lsgxdmSingle_2015()
        {
            this.InitializeComponent();
            //初始化
            this.viewModel = new LsgxdmSingleViewModel_2015();
            this.viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            // This command replaces the view model's own StringArgCommand, so the bottom buttons
            // are handled by this window rather than by the view model.
            this.viewModel.StringArgCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(this.CommandStringArgHandler);
            this.DataContext = this.viewModel;
        }



        private void viewModel_MouseDoubleClickHandler()
        {
            // The selected item is read at the moment of the double-click and sent with this
            // window as the sender.
            if (this.OnMouseDoubleClickHandler != null)
                this.OnMouseDoubleClickHandler(this, viewModel.SelectedLsgxdm);
        }

        private void CommandStringArgHandler(string obj)
        {
            // Only "ok" and "cancel" are acted on; any other string is ignored and the window
            // stays open.
            switch (obj)
            {
                case "ok":
                    {
                        if (this.OnOKHandler != null)
                            this.OnOKHandler(this, this.viewModel.SelectedLsgxdm);
                        // The window closes even when nobody subscribed to OnOKHandler.
                        this.Close();
                        break;
                    }
                case "cancel":
                    {
                        if (this.OnCancelHandler != null)
                            this.OnCancelHandler(this);
                        this.Close();
                        break;
                    }
            }
        }

        public void LoadLsgxdmData()
        {
            if (this.viewModel == null)
                return;
            this.viewModel.LoadLsgxdmData();
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void OutputExcel()
        {
            if (this.viewModel == null)
                return;
            this.viewModel.ExportExcel();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
    }
}
