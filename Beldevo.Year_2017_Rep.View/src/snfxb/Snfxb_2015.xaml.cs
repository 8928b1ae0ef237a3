/*
 * Code-behind for an MDI child window with four tabs for querying analysis tables, importing,
 * exporting and generating last-year tables. UI commands arrive from the view model as strings
 * through StringArgCommandHandler and are routed by OnStringArgCommandHandler. That routing opens
 * area-code picker dialogs, runs the two embedded user controls or closes the window. Each dialog
 * is hosted by adding it to Container.Children, and its result is written back to the view model
 * or to the control that asked for it. The view model's handler is re-attached on Loaded and
 * detached on Unloaded, so commands reach the window only while it is loaded.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.bbcx;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.ksdh;
using log4net;
using WPF.MDI;

#endregion

namespace Beldevo.Year_2017_Rep.View.snfxb
{
    /// <summary>
    ///     Snfxb.xaml 的交互逻辑
    /// </summary>
    public partial class Snfxb_2015
    {
        #region 字段

        /// <summary>
        /// Created in Init, which the constructor calls before it subscribes to any view-model
        /// event; reversing that order would subscribe on a null reference.
        /// </summary>
        private SnfxbViewModel_2015 _viewModel;
        private ILog log = LogManager.GetLogger(typeof(Snfxb_2015));

        #endregion

        #region 构造函数

        public Snfxb_2015()
        {
            InitializeComponent();
            Init();

            // Removing before adding keeps exactly one subscription; OnMdiChildLoaded repeats the
            // same pair, so loading the window after construction does not deliver each command
            // twice.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            ucScsnfxb.uc_fxbcxinfo.AreaListCommdHandler += new Action<string>(ucScsnfxb_uc_fxbcxinfo_AreaListCommdHandler1);

            // The last-year generation run disables scsn_grid in the "Scsnfxb" command, and this
            // event re-enables it when the control reports completion.
            ucScsnfxb.OnScsnfxbFinished+=new Action(ucScsnfxb_OnScsnfxbFinished);
            _viewModel.OnImportSnfxbFinished += new Action(vm_OnImportSnfxbFinished);

            ucFxbcx.uc_fxbcxinfo.AreaListCommdHandler += new Action<string>(uc_fxbcxinfo_AreaListCommdHandler);
            ucFxbcx.uc_fxbcxinfo.FXBCXInforOKCommdHandler -= ShowFenXiBiaoCommdHandler;
            ucFxbcx.uc_fxbcxinfo.FXBCXInforOKCommdHandler += ShowFenXiBiaoCommdHandler;
        }

        /// <summary>
        /// Counterpart of the "Scsnfxb" command: it restores input to the grid that was locked
        /// while the generation ran.
        /// </summary>
        void ucScsnfxb_OnScsnfxbFinished()
        {
            this.scsn_grid.IsEnabled = true;
        }

        #endregion

        #region 初始化界面

        /// <summary>
        /// Both year labels show the user context's current year. The two default area codes start
        /// at the account's area code, and later picker dialogs open on these defaults.
        /// </summary>
        private void Init()
        {
            txtOutputYear.Text = UserContext.Instance.CurrentYear+ "年";
            txtInputYear.Text = UserContext.Instance.CurrentYear + "年";
            _viewModel = new SnfxbViewModel_2015();
            _viewModel.DefaulfDqdm2 = UserContext.Instance.Account.DQDM;
            _viewModel.DefaulfDqdm3 = UserContext.Instance.Account.DQDM;
            DataContext = _viewModel;

            // Loaded and Unloaded manage the command subscription, so a window that is unloaded
            // and loaded again stops and resumes receiving commands.
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }

        #endregion

        #region 事件处理

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            this.Title = "导入导出分析表";

            // The starting tab comes from a static value on ViewModelKuaiSuDaoHang, so whatever
            // last set that value decides which tab opens here.
            TabInfo.SelectedIndex = ViewModelKuaiSuDaoHang.intTabNum;
           
        }
        /// <summary>
        /// Dispatches view-model commands by name; unknown names do nothing. Any exception inside a
        /// case is shown to the user and logged instead of propagating.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "Dqdm2":
                        // An empty code or "00" is not copied into the default. For example, with
                        // Dqdm2 "00" and an account code "51", the picker still opens at "51".
                        if (!string.IsNullOrEmpty(_viewModel.Dqdm2)&&_viewModel.Dqdm2!="00")
                        {
                            _viewModel.DefaulfDqdm2 = _viewModel.Dqdm2;
                        }
                        // Double-clicking a row in the picker stores only the code, not the name,
                        // and closes the dialog; the OK button goes through
                        // OnDqdmDialogOKHandler2, which sets both.
                        Action<object, ModelRegionInfo> action = new Action<object, ModelRegionInfo>((obj, model) =>
                        {
                            if (model != null)
                            {
                                _viewModel.Dqdm2 = model.DQDM;
                            }

                            (obj as MdiChild).Close();
                        });
                        // Modal picker hosted inside this window's Container rather than as a
                        // separate top-level window.
                        dqdm_2015 childDialog = new dqdm_2015
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true
                        };
                        childDialog.OnMouseDoubleClickHandler += action;
                        // Same remove-then-add pattern as the constructor, so the OK handler is
                        // attached once to this new dialog.
                        childDialog.OnOKHandler -= OnDqdmDialogOKHandler2;
                        childDialog.OnOKHandler += OnDqdmDialogOKHandler2;
                        childDialog.LoadData(_viewModel.DefaulfDqdm2, false);
                        Container.Children.Add(childDialog);
                        break;   
                    // Mirror of the "Dqdm2" case for the third area-code pair, using DefaulfDqdm3,
                    // Dqdm3 and OnDqdmDialogOKHandler3.
                    case "Dqdm3":
                        if (!string.IsNullOrEmpty(_viewModel.Dqdm3)&&_viewModel.Dqdm3!="00")
                        {
                            _viewModel.DefaulfDqdm3 = _viewModel.Dqdm3;
                        }
                        Action<object, ModelRegionInfo> action1 = new Action<object, ModelRegionInfo>((obj, model) =>
                        {
                            if (model != null)
                            {
                                _viewModel.Dqdm3 = model.DQDM;
                            }

                            (obj as MdiChild).Close();
                        });
                        dqdm_2015 childDialog1 = new dqdm_2015
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true
                        };
                        childDialog1.OnMouseDoubleClickHandler += action1;
                        childDialog1.OnOKHandler -= OnDqdmDialogOKHandler3;
                        childDialog1.OnOKHandler += OnDqdmDialogOKHandler3;
                        childDialog1.LoadData(_viewModel.DefaulfDqdm3, false);
                        Container.Children.Add(childDialog1);
                        break;
                    // Delegates the OK button to the query control's own view model, which
                    // performs the analysis-table query.
                    case "Ok":
                        this.ucFxbcx.uc_fxbcxinfo.ViewModel.OnOkFXB();
                        break;
                    case "Scsnfxb":
                        // Generation needs a selected last-year account set; without one the user
                        // is told to choose one and the grid stays enabled.
                        if (ucScsnfxb.LastYearDatabaseInfo == null || ucScsnfxb.LastYearDatabaseInfo.LastDataBase == null)
                        {
                            // Dispatcher.Invoke runs the message box on the UI thread, owned by
                            // the main window, whichever thread raised the command.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "请选择一个账套！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }));

                            return;
                        }
                        // The grid stays disabled until ucScsnfxb raises OnScsnfxbFinished.
                        this.scsn_grid.IsEnabled = false;
                        ucScsnfxb.ScsnfxbCommand();
                     
                        break;
                    case "Cancel":
                        Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("确定按钮报错！");
                log.Error("确定按钮报错！", ex);
            }
        }

        /// <summary>
        /// Writes the selected region's code and name into the first area-code pair; a null
        /// selection leaves the view model unchanged.
        /// </summary>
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
        /// OK result for the "Dqdm2" picker. A null selection keeps the previous code and name.
        /// </summary>
        private void OnDqdmDialogOKHandler2(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            if (pModelRegionInfo == null)
            {
                return;
            }

            _viewModel.Dqdm2 = pModelRegionInfo.DQDM;
            _viewModel.Dqmc2 = pModelRegionInfo.DQMC;
        } private void OnDqdmDialogOKHandler3(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // OK result for the "Dqdm3" picker. A null selection keeps the previous code and name.
            if (pModelRegionInfo == null)
            {
                return;
            }

            _viewModel.Dqdm3 = pModelRegionInfo.DQDM;
            _viewModel.Dqmc3 = pModelRegionInfo.DQMC;
        }

        /// <summary>
        /// Detaching here lets a later load re-attach without duplicates; the null check covers an
        /// unload where no view model was created.
        /// </summary>
        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null) return;
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
        }

        /// <summary>
        /// Opens the area picker for the query control and limits its start to the account's area.
        /// With account code "51", a request for "3201" opens at "51", while "5101" is kept because
        /// it starts with "51". An account code of "00" imposes no limit.
        /// </summary>
        private void uc_fxbcxinfo_AreaListCommdHandler(string dqdm)
        {
            try
            {
                string dqdmstr = dqdm;
                if (UserContext.Instance.Account != null
                    && UserContext.Instance.Account.DQDM != "00"
                     && (!dqdmstr.StartsWith(UserContext.Instance.Account.DQDM)))
                {
                    dqdmstr = UserContext.Instance.Account.DQDM;
                }
                Action<object, ModelRegionInfo> action = new Action<object, ModelRegionInfo>((obj, model) =>
                {
                    if (model != null)
                    {
                        // Both double-click and OK pass the selection to the query control's
                        // SetDataByRegionInfo, so the control fills in its own fields.
                        ucFxbcx.uc_fxbcxinfo.SetDataByRegionInfo(obj, model);
                    }

                    (obj as MdiChild).Close();
                });
                dqdm_2015 childDialog = new dqdm_2015()
                {
                    IsModal = true,
                    Width = 1000,
                    Height = 600,
                    BottomCtrlVisible = true

                };
                childDialog.OnMouseDoubleClickHandler += action;
                childDialog.OnOKHandler += ucFxbcx.uc_fxbcxinfo.SetDataByRegionInfo;
                childDialog.LoadData(dqdmstr, false);
                Container.Children.Add(childDialog);
            }
            catch (Exception ex)
            {
                log.Error("显示分析表查询中的地区代码选择窗体出错", ex);
            }
        }
        /// <summary>
        /// Opens the analysis-table presentation window for the table selected in the query
        /// control's table list and passes the query parameters on to LoadFXB.
        /// </summary>
        private void ShowFenXiBiaoCommdHandler(string biaoti2, string DBname, string schdif, string dqdm, bool shengj, bool shij, bool xianj)
        {
            try
            {
                // Static flag on FxbHelper, cleared before this window loads its table; it is
                // shared by every caller of FxbHelper.
                FxbHelper.PresentForXZHZ = false;
                FenXiBiaoPresentWindow childDialog = new FenXiBiaoPresentWindow
                {
                    Height = 600,
                    Width = 1000
                };
                // The selected table info is assigned and the window is added to the container
                // before LoadFXB is called.
                childDialog.FenXiBiaoInfo = ucFxbcx.uc_fxbtablelist.SelectedFenXiBiaoInfo;
                Container.Children.Add(childDialog);
                childDialog.LoadFXB(biaoti2, DBname, schdif, shengj, shij, xianj, dqdm, true, false, null, null);
            }
            catch (Exception ex)
            {
                log.Error("显示分析表出错！", ex);
            }
        }
        /// <summary>
        /// Runs when the view model finishes an import; Dispatcher.Invoke creates the follow-up
        /// modal Fxb_2015 window on the UI thread even if the event is raised elsewhere.
        /// </summary>
        private void vm_OnImportSnfxbFinished()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
                  {
                      Fxb_2015 fxb = new Fxb_2015();
                      fxb.IsModal = true;
                      Container.Children.Add(fxb);
                  }));

        }
        #endregion

        /// <summary>
        /// Shows only the action button for the selected tab: OK for the query, Import, Export and
        /// Generation for tabs 0 to 3. Any other index, such as -1 with no selection, leaves the
        /// buttons unchanged.
        /// </summary>
        private void tabChange_Click(object sender, SelectionChangedEventArgs e)
        {
            switch (TabInfo.SelectedIndex)
            {
                case 0:
                    BtnOk.Visibility = Visibility.Visible;
                    BtnImport.Visibility = Visibility.Collapsed;
                    BtnExport.Visibility = Visibility.Collapsed;
                    BtnGeneration.Visibility = Visibility.Collapsed;
                    break;
                case 1:
                    BtnImport.Visibility = Visibility.Visible;
                    BtnOk.Visibility = Visibility.Collapsed;
                    BtnExport.Visibility = Visibility.Collapsed;
                    BtnGeneration.Visibility = Visibility.Collapsed;
                    break;
                case 2:
                    BtnExport.Visibility = Visibility.Visible;
                    BtnOk.Visibility = Visibility.Collapsed;
                    BtnImport.Visibility = Visibility.Collapsed;
                    BtnGeneration.Visibility = Visibility.Collapsed;
                    break;
                case 3:
                    BtnGeneration.Visibility = Visibility.Visible;
                    BtnExport.Visibility = Visibility.Collapsed;
                    BtnOk.Visibility = Visibility.Collapsed;
                    BtnImport.Visibility = Visibility.Collapsed;
                    break;
            }
        }
        /// <summary>
        /// Same area-picker flow as uc_fxbcxinfo_AreaListCommdHandler, including the account-area
        /// limit, but its result goes to the generation control ucScsnfxb.
        /// </summary>
        private void ucScsnfxb_uc_fxbcxinfo_AreaListCommdHandler1(string dqdm)
        {
            try
            {
                string dqdmstr = dqdm;
                if (UserContext.Instance.Account != null
                    && UserContext.Instance.Account.DQDM != "00"
                     && (!dqdmstr.StartsWith(UserContext.Instance.Account.DQDM)))
                {
                    dqdmstr = UserContext.Instance.Account.DQDM;
                }
                Action<object, ModelRegionInfo> action = new Action<object, ModelRegionInfo>((obj, model) =>
                {
                    if (model != null)
                    {
                        ucScsnfxb.uc_fxbcxinfo.SetDataByRegionInfo(obj, model);
                    }

                    (obj as MdiChild).Close();
                });
                dqdm_2015 childDialog = new dqdm_2015()
                {
                    IsModal = true,
                    Width = 1000,
                    Height = 600,
                    BottomCtrlVisible = true

                };
                childDialog.OnMouseDoubleClickHandler += action;
                childDialog.OnOKHandler += ucScsnfxb.uc_fxbcxinfo.SetDataByRegionInfo;
                childDialog.LoadData(dqdmstr, false);
                Container.Children.Add(childDialog);
            }
            catch (Exception ex)
            {
                log.Error("显示分析表查询中的地区代码选择窗体出错", ex);
            }
        }

        /// <summary>
        /// Loads the query control's table list each time this handler runs on Loaded.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.ucFxbcx.uc_fxbtablelist.Load(true);
        }
    }
}
