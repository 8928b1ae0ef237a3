/*
 * Hosts the LsgxdmSingleGongJianChaiFenViewModel_2015 in an MDI child window and turns its actions
 * into events for whatever code opens the window. The constructor creates the view model,
 * subscribes to its double-click notification and gives it a command that routes "ok" and "cancel"
 * arguments back here. Confirming or cancelling raises the matching event, passing the view
 * model's SelectedLsgxdm for "ok", and then closes the window; a double-click only raises its
 * event and leaves the window open. The public load and export methods simply forward to the view
 * model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Beldevo.Model;
using Beldevo.Model._2015;
using WPF.MDI;
using Beldevo.Model.Enums;
using IxvoLia.Model;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015.AffiliationCode
{
    /// <summary>
    /// lsgxdmSingleGongJianChaiFen.xaml 的交互逻辑
    /// </summary>
    public partial class lsgxdmSingleGongJianChaiFen_2015 : MdiChild
    {

        #region 字段
        /// <summary>
        /// 隶属关系代码--VMViewModel
        /// </summary>
        private LsgxdmSingleGongJianChaiFenViewModel_2015 viewModel;
        #endregion

        #region 事件
        /// <summary>
        /// Raised with this window and the view model's current SelectedLsgxdm when a row is
        /// double-clicked; the window is not closed.
        /// </summary>
        public event Action<object, ModelLsgxdmInfo> OnMouseDoubleClickHandler;
        public event Action<object, ModelLsgxdmInfo> OnOKHandler;
        public event Action<object> OnCancelHandler;
        #endregion

        #region 属性

        /// <summary>
        /// 过滤filter
        /// </summary>
        public string ContainFilter
        {
            get { return this.viewModel.ContainFilter; }
            set { this.viewModel.ContainFilter = value; }
        }
        /// <summary>
        /// 页脚是否可见
        /// </summary>
        public bool BottomCtrlVisible
        {
            set
            {
                if (this.viewModel != null)
                {
                    this.viewModel.BottomCtrlVisible = value;
                }
            }
        }

        #endregion

        #region 构造
        public lsgxdmSingleGongJianChaiFen_2015()
        {
            InitializeComponent();
            viewModel = new LsgxdmSingleGongJianChaiFenViewModel_2015();
            viewModel.OnMouseDoubleClickHandler += viewModel_MouseDoubleClickHandler;
            // The view model's StringArgCommand runs CommandStringArgHandler with its string
            // parameter, so anything bound to that command can confirm or cancel this window.
            viewModel.StringArgCommand = new RelayCommand<string>(CommandStringArgHandler);
            this.DataContext = viewModel;
        }
        #endregion

        #region 方法

        #region 关联事件
        private void viewModel_MouseDoubleClickHandler()
        {
            if (OnMouseDoubleClickHandler != null)
            {
                //取选中进行填充

                OnMouseDoubleClickHandler(this, this.viewModel.SelectedLsgxdm);
            }
        }
        #endregion

        /// <summary>
        /// Only "ok" and "cancel" are acted on; any other argument, including null, matches no case
        /// and does nothing. Subscribers are called before Close, so they run while the window is
        /// still open.
        /// </summary>
        private void CommandStringArgHandler(string obj)
        {
            switch (obj)
            {
                case "ok":
                    if (OnOKHandler != null)
                    {
                        OnOKHandler(this, this.viewModel.SelectedLsgxdm);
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
            }
        }
        /// <summary>
        /// 加载行政隶属关系数据
        /// </summary>
        public void LoadLsgxdmData()
        {
            if (viewModel == null)
                return;

            this.viewModel.LoadLsgxdmData();

        }
        /// <summary>
        /// 导出数据Excel表格
        /// </summary>
        public void OutputExcel()
        {
            if (viewModel == null)
                return;

            this.viewModel.ExportExcel();
        }
        /// <summary>
        /// 导出数据DBF表格
        /// </summary>
        public void OutputDBF()
        {
            if (viewModel == null)
                return;

            this.viewModel.ExportDBF();
        }

        /// <summary>
        /// Sets the window title each time this handler runs for the Loaded event.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = "隶属关系代码";
        }
        #endregion
    }
}
