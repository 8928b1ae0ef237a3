/*
 * Hosts an MDI child window whose string commands, raised by SnfxbViewModel_2015, all arrive at
 * OnStringArgCommandHandler and are sent on to region pickers, the query panel, the workbook
 * importer, the generator control or closing the window. Every region picker is built the same
 * way: it creates a modal RegionSelectDialog, attaches a double-click lambda and an OK handler
 * that write the chosen ModelRegionInfo somewhere, loads the dialog at a starting code and adds it
 * to Container. The view model must exist before any handler is attached, which is why Init runs
 * first. The command subscription is removed on Unloaded and restored on Loaded, and tab changes
 * decide which action button is visible.
 */
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.Module2015.ReportQuery;
using Beldevo.Module2015.Region;
using Beldevo.Model._2015;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WPF.MDI;
using GrapeCity.Windows.SpreadSheet.Data;
using Beldevo.Module2015.ksdh;
using Beldevo.FormulaService;


namespace Beldevo.Module2015.Analysis
{
    /// <summary>
    /// 导入导出分析表的窗体类
    /// </summary>
    public partial class Snfxb_2015 : MdiChild
    {        
        /// <summary>
        /// Shared by every catch block in this class. Failures in the region pickers and the
        /// presenter are only logged, while a failure inside a string command is also reported in a
        /// message box.
        /// </summary>
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(Snfxb_2015));
        private List<string> ZBDBName = new List<string>();

        /// <summary>
        /// Created in Init and set as the DataContext; it is the source of the string commands, so
        /// it must be non-null before the constructor attaches handlers to it.
        /// </summary>
        private SnfxbViewModel_2015 _viewModel;

        /// <summary>
        /// 构造方法
        /// </summary>
        public Snfxb_2015()
        {
            //加载界面文件
            InitializeComponent();
            //初始化方法
            Init();
            //定义一个委托，并调用其函数OnStringArgCommandHandler
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            // Removing before adding leaves a single subscription. OnMdiChildLoaded repeats the
            // same pair, so the first Loaded after construction does not attach the handler a
            // second time.
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            //添加委托，并调用对应函数
            ucScsnfxb.FxbcxInfoPanel.AreaListCommdHandler += new global::System.Action<string>(ucScsnfxb_uc_fxbcxinfo_AreaListCommdHandler1);
            // Both query-panel region events are handled here, so their dialogs are added to this
            // window's Container.
            ucFxbcx.FxbInfoControl.AreaListCommdHandler += new global::System.Action<string>(uc_fxbcxinfo_AreaListCommdHandler);
            // A confirmed query on the panel opens the presenter through
            // ShowFenXiBiaoCommdHandler; the remove-then-add pair keeps that to one subscription.
            ucFxbcx.FxbInfoControl.FXBCXInforOKCommdHandler -= ShowFenXiBiaoCommdHandler;
            ucFxbcx.FxbInfoControl.FXBCXInforOKCommdHandler += ShowFenXiBiaoCommdHandler;
        }

        private void Init()
        {
            // Both year boxes show the UserContext year followed by 年, so 2015 becomes "2015年".
            this.txtOutputYear.Text=UserContext.Instance.CurrentYear.ToString()+"年";
            this.txtInputYear.Text=UserContext.Instance.CurrentYear.ToString()+"年";
            
            // It is constructed here, not in the constructor body, so the subscriptions made after
            // Init() find a live instance.
            _viewModel = new SnfxbViewModel_2015();
            // Both defaults start at the account's DQDM. They are the codes the Dqdm2 and Dqdm3
            // dialogs open at until the user picks another code.
            _viewModel.DefaulfDqdm2=UserContext.Instance.Account.DQDM;                                
            _viewModel.DefaulfDqdm3 = UserContext.Instance.Account.DQDM;
            this.DataContext = _viewModel;           
            
            //一定需要处理！！！
            this.Loaded += new RoutedEventHandler(OnMdiChildLoaded);
            // Unloaded detaches the command handler and unloads the view model, and Loaded
            // reattaches the handler, so a window that is unloaded and shown again still receives
            // commands.
            this.Unloaded += new RoutedEventHandler(OnMdiChildUnLoaded);
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            //重新绑定事件
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            //获取窗体对象的标题,窗体名称
            this.Title = "导入导出分析表";

            // 刷新统一快速导航栏(tabcontrol)
            this.TabInfo.SelectedIndex = ksdh.ViewModelKuaiSuDaoHang.intTabNum;
            
        }


        /// <summary>
        /// 定义函数并绑定的委托
        /// </summary>
        /// <param name="args"></param>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                // An unknown string matches no case and does nothing. An exception thrown by any
                // case lands in the single catch below.
                switch (args)
                {
                    //查询目录代码1
                    case "Dqdm2":     
                        //查询条件地区代码(回退的[选择]按钮！")
                        if (string.IsNullOrEmpty(_viewModel.Dqdm2) || _viewModel.Dqdm2 == "00")                          
                        {}
                        else
                            _viewModel.DefaulfDqdm2 = _viewModel.Dqdm2;

                        // A double-click writes only Dqdm2 and closes the dialog even when no row
                        // came back; the OK route through OnDqdmDialogOKHandler2 writes Dqmc2 as
                        // well.
                        Action<object, ModelRegionInfo> DbLeftClick = (obj, model) =>
                        {                           
                            if (model != null)
                            {
                                _viewModel.Dqdm2 = model.DQDM;                               
                            }
                            //关闭地区代码UserControl窗体
                            (obj as MdiChild).Close();
                        };
                        //实例化地区代码UserControl窗体
                        RegionSelectDialog uc_dqdm2 = new RegionSelectDialog()
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true
                        };
                        uc_dqdm2.OnMouseDoubleClickHandler += DbLeftClick;
                        uc_dqdm2.OnOKHandler -= OnDqdmDialogOKHandler2;
                        uc_dqdm2.OnOKHandler += OnDqdmDialogOKHandler2;                       
                        // Because the dialog opens at DefaulfDqdm2, reopening it after a pick
                        // starts from that pick.
                        uc_dqdm2.LoadData(_viewModel.DefaulfDqdm2, false);
                        //将该UserControl窗体添加到其它页面中
                        this.Container.Children.Add(uc_dqdm2);
                        break;
                    //数据目录代码2
                    case "Dqdm3":                       
                        // The same rule as in the Dqdm2 case, applied to Dqdm3 and DefaulfDqdm3.
                        if (string.IsNullOrEmpty(_viewModel.Dqdm3) || _viewModel.Dqdm3 == "00")
                        {}
                        else
                        _viewModel.DefaulfDqdm3 = _viewModel.Dqdm3;

                        // A double-click writes only Dqdm3; the OK route through
                        // OnDqdmDialogOKHandler3 also sets Dqmc3.
                        Action<object, ModelRegionInfo> DbLeftClick2 = (obj, model) =>
                        {                            
                            if (model != null)
                            {
                                _viewModel.Dqdm3 = model.DQDM;                               
                            }
                            //关闭地区UserControl窗体
                            (obj as MdiChild).Close();
                        };
                        //实例化地区代码UserControl窗体
                        RegionSelectDialog uc_dqdm3 = new RegionSelectDialog()
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true
                        };
                        uc_dqdm3.OnMouseDoubleClickHandler += DbLeftClick2;
                        uc_dqdm3.OnOKHandler -= OnDqdmDialogOKHandler3;
                        uc_dqdm3.OnOKHandler += OnDqdmDialogOKHandler3;
                        //调用加载数据的方法
                        uc_dqdm3.LoadData(_viewModel.DefaulfDqdm3, false);
                        //将该UserControl窗体添加到其它页面中                     
                        this.Container.Children.Add(uc_dqdm3);
                        break;
                    //查询按钮
                    case "Ok":
                        // This is handed to the query panel's own view model; this window reads
                        // none of the query fields itself.
                        ucFxbcx.FxbInfoControl.ViewModel.OnOkFXB();
                        break;
                    //导入按钮: last year's analysis workbook, each sheet AnalysisImporter knows, for the import region
                    case "Import":
                        // strMes is static, so it is cleared before the loop. If no sheet sets it
                        // the user sees 导入完成; otherwise the user sees whatever text strMes holds
                        // after the last sheet.
                        AnalysisImporter.strMes = string.Empty;
                        AnalysisImporter importer = new AnalysisImporter();
                        foreach (string sheet in importer.SheetNames)
                        {
                            // Each sheet is read from the path in txtInputFile and imported for
                            // the code in Dqdm2, which is the value the Dqdm2 case picks.
                            importer.ImportSheet(txtInputFile.Text, sheet, _viewModel.Dqdm2);
                        }
                        MessageBox.Show(string.IsNullOrEmpty(AnalysisImporter.strMes) ? "导入完成" : AnalysisImporter.strMes, "提示");
                        break;
                    //生成按钮
                    case "Scsnfxb":
                        // Generation is done entirely by the ucScsnfxb control.
                        ucScsnfxb.ScsnfxbCommand();                      
                        break;
                    //退出按钮
                    case "Cancel":
                        this.Close();
                        break;                    
                }
            }
            catch (Exception ex)
            {
                // The same message box appears whichever command failed; only the logged exception
                // shows the real cause.
                MessageBox.Show("确定按钮报错！");
                log.Error("确定按钮报错！", ex);
            }
        }
        
        /// <summary>   
        /// 为查询窗口赋值
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelRegionInfo"></param>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            if (pModelRegionInfo == null)
            {
                return;
            }
            _viewModel.Dqdm = pModelRegionInfo.DQDM;
            _viewModel.Dqmc = pModelRegionInfo.DQMC;
        }
        /// <summary>
        /// 为导入窗口赋值
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelRegionInfo"></param>
        private void OnDqdmDialogOKHandler2(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A null selection returns early and leaves Dqdm2 and Dqmc2 unchanged; otherwise the
            // code and the name are written together.
            if (pModelRegionInfo == null)
            {
                return;
            }
            _viewModel.Dqdm2 = pModelRegionInfo.DQDM;
            _viewModel.Dqmc2 = pModelRegionInfo.DQMC;
        }
        /// <summary>
        /// 为导出窗口赋值
        /// </summary>
        /// <param name="pObj"></param>
        /// <param name="pModelRegionInfo"></param>
        private void OnDqdmDialogOKHandler3(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // Like the handler above, but for Dqdm3 and Dqmc3.
            if (pModelRegionInfo == null)
            {
                return;
            }
            _viewModel.Dqdm3 = pModelRegionInfo.DQDM;
            _viewModel.Dqmc3 = pModelRegionInfo.DQMC;
        }
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Without a view model there is nothing to detach or unload.
            if (_viewModel == null)
            {
                return;
            }
            // The handler is detached before Unload, and the next Loaded attaches it again exactly
            // once.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }

        #region 分析表查询函数

        //地区代码选择
        private void uc_fxbcxinfo_AreaListCommdHandler(string dqdm)
        {
            try
            {
                string strAreaCode = dqdm;

                // The starting code is limited to the account's own area. With account DQDM
                // "4101", a request for "4201" opens at "4101" and "410102" is kept. A missing
                // account or account code "00" leaves the request as it is.
                if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != "00"
                    && !strAreaCode.StartsWith(UserContext.Instance.Account.DQDM))
                {
                    strAreaCode = UserContext.Instance.Account.DQDM;
                }

                // Every double-click closes the dialog; a non-null row is first passed to the
                // query panel.
                Action<object, ModelRegionInfo> DbLeftClick = (obj, model) =>
                {
                    //双击所选则返回地区代码查询结果
                    if (model != null)
                    {
                        ucFxbcx.FxbInfoControl.SetDataByRegionInfo(obj, model);
                    }
                    //模拟CLOSE事件，当前真正单击“关闭”按钮，则调用自定义的关闭方法
                    (obj as MdiChild).Close();
                };

                RegionSelectDialog uc_dqdm = new RegionSelectDialog();
                uc_dqdm.IsModal = true;
                uc_dqdm.Width = 1000;
                uc_dqdm.Height = 600;
                uc_dqdm.BottomCtrlVisible = true;
                uc_dqdm.OnMouseDoubleClickHandler += DbLeftClick;
                // OK goes straight to the query panel's SetDataByRegionInfo, with no handler in
                // this window in between.
                uc_dqdm.OnOKHandler += ucFxbcx.FxbInfoControl.SetDataByRegionInfo;

                uc_dqdm.LoadData(strAreaCode, false);
                //添加到主窗口上显示    
                this.Container.Children.Add(uc_dqdm);
            }
            catch (Exception ex)
            {
                log.Error("显示分析表查询中的地区代码选择窗体出错", ex);
            }
        }

        #endregion

        #region 分析表展现

        //显示分析表 展现
        private void ShowFenXiBiaoCommdHandler(string biaoti2, string DBname, string schdif, string dqdm, bool shengj, bool shij, bool xianj)
        {

            try
            {
                //模拟各地市政府，下的XZQH处理，PresentForXZHZ为false，加载快捷地区XZQH
                Beldevo.Year_2017_Rep.Common.FxbHelper.PresentForXZHZ = false;

                fxbPresent_2015 uc_fxbinfo = new fxbPresent_2015();
                uc_fxbinfo.Height = 600;
                uc_fxbinfo.Width = 1000;
                //将选中的分析表给uc_fxbinfo
                uc_fxbinfo.FenXiBiaoInfo = ucFxbcx.uc_fxbtablelist.SelectedFenXiBiaoInfo;
                this.Container.Children.Add(uc_fxbinfo);                     
                // The argument order differs from this handler's signature: dqdm comes after the
                // three level flags, and the last argument is always true.
                uc_fxbinfo.LoadFXB(biaoti2, DBname, schdif, shengj, shij, xianj, dqdm, true);
            }
            catch (Exception ee)
            {
                log.Error("显示分析表出错！", ee);

            }

            return;
        }

        #endregion

        private void tabChange_Click(object sender, SelectionChangedEventArgs e)
        {
            // Each index from 0 to 3 shows one of the four action buttons and hides the other
            // three; any other index leaves visibility unchanged.
            switch (TabInfo.SelectedIndex)
            {
                case 0:      //分析表查询
                    BtnOk.Visibility = Visibility.Visible;
                    BtnImport.Visibility = Visibility.Hidden;
                    BtnExport.Visibility = Visibility.Hidden;
                    BtnGeneration.Visibility = Visibility.Hidden;
                    break;
                case 1:        //导入
                    BtnImport.Visibility = Visibility.Visible;
                    BtnOk.Visibility = Visibility.Hidden;
                    BtnExport.Visibility = Visibility.Hidden;
                    BtnGeneration.Visibility = Visibility.Hidden;
                    break;
                case 2://导出excal
                    BtnExport.Visibility = Visibility.Visible;
                    BtnOk.Visibility = Visibility.Hidden;
                    BtnImport.Visibility = Visibility.Hidden;
                    BtnGeneration.Visibility = Visibility.Hidden;
                    break;
                case 3:       //生成截面
                    BtnGeneration.Visibility = Visibility.Visible;
                    BtnExport.Visibility = Visibility.Hidden;
                    BtnOk.Visibility = Visibility.Hidden;
                    BtnImport.Visibility = Visibility.Hidden;
                    break;
                default: break;
            }
        }

        //地区代码选择
        private void ucScsnfxb_uc_fxbcxinfo_AreaListCommdHandler1(string dqdm)
        {
            try
            {
                string strAreaCode = dqdm;

                // The same limit to the account's area as in uc_fxbcxinfo_AreaListCommdHandler,
                // but feeding the generation panel.
                if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != "00"
                    && !strAreaCode.StartsWith(UserContext.Instance.Account.DQDM))
                {
                    strAreaCode = UserContext.Instance.Account.DQDM;
                }

                // A double-click sends a non-null row to ucScsnfxb.FxbcxInfoPanel and then closes
                // the dialog in every case.
                Action<object, ModelRegionInfo> DbLeftClick = (obj, model) =>
                {
                    //双击所选则返回地区代码查询结果
                    if (model != null)
                    {
                        ucScsnfxb.FxbcxInfoPanel.SetDataByRegionInfo(obj, model);
                    }
                    //模拟CLOSE事件，当前真正单击“关闭”按钮，则调用自定义的关闭方法
                    (obj as MdiChild).Close();
                };

                RegionSelectDialog uc_dqdm = new RegionSelectDialog();
                uc_dqdm.IsModal = true;
                uc_dqdm.Width = 1000;
                uc_dqdm.Height = 600;
                uc_dqdm.BottomCtrlVisible = true;
                uc_dqdm.OnMouseDoubleClickHandler += DbLeftClick;
                // OK is bound directly to the generation panel's SetDataByRegionInfo.
                uc_dqdm.OnOKHandler += ucScsnfxb.FxbcxInfoPanel.SetDataByRegionInfo;

                uc_dqdm.LoadData(strAreaCode, false);
                //添加到主窗口上显示    
                this.Container.Children.Add(uc_dqdm);
            }
            catch (Exception ex)
            {
                log.Error("显示分析表查询中的地区代码选择窗体出错", ex);
            }
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Each time this handler runs, it reloads the query control's table list with the
            // argument true.
            this.ucFxbcx.uc_fxbtablelist.Load(true);
        }
    }
}
