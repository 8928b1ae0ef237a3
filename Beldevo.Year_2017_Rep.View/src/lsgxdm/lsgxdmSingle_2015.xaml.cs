/*
 * Hosts the code picker as an MDI child window. It creates LsgxdmSingleViewModel_2015 and passes
 * ContainFilter, BottomCtrlVisible, loading and export calls on to it. It turns the view model's
 * bare double-click event and the "ok"/"cancel" string commands into events that carry this window
 * and the selected ModelLsgxdmInfo. ContainFilter must be set before LoadLsgxdmData for the filter
 * to apply.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Model;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.lsgxdm
{
    /// <summary>
    /// lsgxdmSingle_2015.xaml 的交互逻辑
    /// </summary>
    public partial class lsgxdmSingle_2015 : MdiChild
    {
        private LsgxdmSingleViewModel_2015 viewModel;

        /// <summary>
        /// 隶属关系代码的双击事件（选中用）
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnMouseDoubleClickHandler;
        /// <summary>
        /// 确定回调
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnOKHandler;
        /// <summary>
        /// 取消回调
        /// </summary>
        public event Action<object> OnCancelHandler;

        /// <summary>
        /// 隶属关系分组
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
        /// 配置底部操作按钮是否可见
        /// </summary>
        public bool BottomCtrlVisible
        {
            // The property is write-only. The value goes straight to the view model, whose setter
            // raises the change notification.
            set
            {
                if (viewModel != null)
                {
                    viewModel.BottomCtrlVisible = value;
                }
            }
        }

        public lsgxdmSingle_2015()
        {
            InitializeComponent();

            viewModel = new LsgxdmSingleViewModel_2015();
            viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            // StringArgCommand raises no change notification, so it is assigned before DataContext
            // is set. That way bindings see it when they first evaluate.
            viewModel.StringArgCommand = new GalaSoft.MvvmLight.Command.RelayCommand<string>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }

        private void viewModel_MouseDoubleClickHandler()
        {
            if (this.OnMouseDoubleClickHandler != null)
            {
                // This adds the sender and the current selection, which the view model's event
                // does not carry.
                this.OnMouseDoubleClickHandler(this, viewModel.SelectedLsgxdm);
            }
        }

        /// <summary>
        /// Strings other than "ok" and "cancel" are ignored. Both known commands raise their event
        /// first and close the window afterwards, so subscribers run while the window is still
        /// open.
        /// </summary>
        private void CommandStringArgHandler(string obj)
        {
            switch (obj)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        // The selection is passed as it is, so it is null if nothing was selected
                        // before OK.
                        this.OnOKHandler(this, viewModel.SelectedLsgxdm);
                    }
                    this.Close();
                    break;
                case "cancel":
                    if (OnCancelHandler != null)
                    {
                        this.OnCancelHandler(this);
                    }
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// 加载隶属关系数据
        /// </summary>
        public void LoadLsgxdmData()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.LoadLsgxdmData();
        }

        /// <summary>
        /// 导出隶属关系表
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel == null)
            {
                return;
            }
            viewModel.ExportExcel();
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
    }
}
