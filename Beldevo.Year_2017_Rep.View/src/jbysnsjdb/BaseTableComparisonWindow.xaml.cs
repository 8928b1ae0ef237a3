/*
 * Hosts the comparison of base tables with the previous year's data as an MDI child window bound
 * to BaseTableComparisonViewModel. The view model raises string commands, and this window answers
 * them by opening the region, school category or affiliation pickers, opening the result dialog,
 * or closing itself. Each picker's OK handler copies the chosen code and name back into the view
 * model. The command subscription is added on Loaded and removed on Unloaded, when the view
 * model's Unload is also called.
 */
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using Beldevo.Year_2017_Rep.View.xxlbdm;
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;


namespace Beldevo.Year_2017_Rep.View.jbysnsjdb
{
    /// <summary>
    /// BaseTableComparisonWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BaseTableComparisonWindow : MdiChild
    {
        private BaseTableComparisonViewModel _viewModel;
        
        public BaseTableComparisonWindow()
        {
            // InitializeComponent runs first so the XAML elements exist before DataContext is set.
            this.InitializeComponent();
            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            _viewModel = new BaseTableComparisonViewModel();
            this.DataContext = _viewModel;
            // Subscribing to view model commands is deferred to Loaded so that Unloaded can undo
            // it.
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }

        #region 函数

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription even when Loaded fires more than
            // once.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            Title = "基表与上年数据对比";
        }

        /// <summary>
        /// 处理视图模型命令
        /// </summary>
        /// <param name="args"></param>
        private void OnStringArgCommandHandler(string args)
        {
            // Any exception while handling a command is caught and dropped, so the command simply
            // ends without a message.
            try
            {
                // Commands are matched by exact, case-sensitive text; unknown commands are
                // ignored.
                switch (args)
                {
                    case "Dqdm":

                        dqdm_2015 dlg = new dqdm_2015();
                        dlg.IsModal = true;
                        dlg.Width = 1000;
                        dlg.Height = 600;
                        dlg.BottomCtrlVisible = true; //控制"确定"按钮是否显示

                        dlg.OnOKHandler -= OnDqdmDialogOKHandler;
                        dlg.OnOKHandler += OnDqdmDialogOKHandler;

                        // The region picker is preloaded with the view model's DefaulfDqdm.
                        dlg.LoadData(_viewModel.DefaulfDqdm, false);

                        // Dialogs are shown by adding them to the MDI container, with IsModal set
                        // before they are added.
                        Container.Children.Add(dlg);

                        break;
                    case "Xxlb":

                        xxlbdm_2015 xxlbdlg = new xxlbdm_2015();
                        xxlbdlg.IsModal = true;

                        xxlbdlg.Width = 1000;
                        xxlbdlg.Height = 600;
                        xxlbdlg.BottomCtrlVisible = true; //控制"确定"按钮是否显示
                        xxlbdlg.OnOKHandler -= OnXxlbdmDialogOKHandler;
                        xxlbdlg.OnOKHandler += OnXxlbdmDialogOKHandler;

                        xxlbdlg.LoadXxlbdmData();

                        // Single selection keeps the picker to one row, matching the OK handler,
                        // which reads only the first item.
                        xxlbdlg.dataGridXXLB.SelectionMode = DataGridSelectionMode.Single;

                        Container.Children.Add(xxlbdlg);
                        break;
                    case "Lsgx":
                        lsgxdm_2015 lsgxDlg = new lsgxdm_2015();
                        lsgxDlg.IsModal = true;

                        lsgxDlg.Width = 1000;
                        lsgxDlg.Height = 600;
                        lsgxDlg.BottomCtrlVisible = true; //控制"确定"按钮是否显示
                        lsgxDlg.OnOKHandler -= OnLsgxdmDialogOKHandler;
                        lsgxDlg.OnOKHandler += OnLsgxdmDialogOKHandler;

                        lsgxDlg.LoadLsgxdmData();

                        lsgxDlg.dataGridLSGX.SelectionMode = System.Windows.Controls.DataGridSelectionMode.Single;

                        Container.Children.Add(lsgxDlg);
                        break;
                    case "Ok":
                        // The result dialog is created without any arguments from this window.
                        JbysnsjdbWindowDialog pDialog = new JbysnsjdbWindowDialog();
                        Container.Children.Add(pDialog);
                        break;
                    case "Cancel":
                        this.Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 地区代码处理
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelRegionInfo"></param>
        private void OnDqdmDialogOKHandler(object pObj, IxvoLia.Model.ModelRegionInfo pModelRegionInfo )
        {
            // A null result leaves the current region unchanged.
            if (pModelRegionInfo == null)
            {
                return;
            }
            _viewModel.Dqdm = pModelRegionInfo.DQDM;
            _viewModel.Dqmc = pModelRegionInfo.DQMC;
        }

        /// <summary>
        /// 学校类别代码处理
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelXxlbdmInfos"></param>
        private void OnXxlbdmDialogOKHandler(object pObj, System.Collections.Generic.List<Beldevo.Model._2015.ModelXxlbdmInfo> pModelXxlbdmInfos)
        {
            // A null or empty selection is ignored; otherwise only the first item is used and its
            // code is stored as text.
            if (pModelXxlbdmInfos == null || pModelXxlbdmInfos.Count == 0)
            {
                return;
            }
            _viewModel.Xxlbdm = pModelXxlbdmInfos[0].XXLBDM.ToString();
            _viewModel.Xxlbmc = pModelXxlbdmInfos[0].XXLBMC;
        }

        /// <summary>
        /// 隶属关系代码处理
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelLsgxdmInfos"></param>
        private void OnLsgxdmDialogOKHandler(object pObj, System.Collections.Generic.List<IxvoLia.Model.ModelLsgxdmInfo> pModelLsgxdmInfos)
        {
            if (pModelLsgxdmInfos == null || pModelLsgxdmInfos.Count == 0)
            {
                return;
            }
            _viewModel.Lsgxdm = pModelLsgxdmInfos[0].LSGXDM.ToString();
            _viewModel.Lsgxmc = pModelLsgxdmInfos[0].LSGXMC;
        }


        /// <summary>
        /// 处理页面关闭动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null)
            {
                return;
            }
            // Unsubscribing here pairs with OnMdiChildLoaded, so a window that loads again
            // subscribes once rather than twice.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }

        #endregion
    }
}
