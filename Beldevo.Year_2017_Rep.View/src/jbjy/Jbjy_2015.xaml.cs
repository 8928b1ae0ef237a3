/*
 * Provides a WPF MDI window that checks the base tables for one region code against a chosen
 * previous-year account set, then shows the failures. Commands raised by the view model as strings
 * are routed through OnStringArgCommandHandler, which validates the inputs and starts a
 * JTableVaildateProcesser in the background. Progress events from that processor update the view
 * model. When it completes, either a temporary-check list or a result window is opened inside
 * Container. The field processer holds the current run; cancelling or unloading clears it, and
 * completions from any other processor instance are ignored.
 */
using Beldevo.Model;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.JTable;
using IxvoLia.Formula.Service;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.jblr;
using Beldevo.Year_2017_Rep.View.jbjy.JTableVaildater;
using Beldevo.Year_2017_Rep.View.jybdsm;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPF.MDI;
using ReporterHelper = IxvoLia.Common.ReporterHelper;

namespace Beldevo.Year_2017_Rep.View.jbjy
{
    /// <summary>
    /// Jbjy_2015.xaml 的交互逻辑
    /// </summary>
    public partial class Jbjy_2015 : MdiChild
    {
        /// <summary>
        /// One shared logger for all instances; GetErrorColumn writes each failing unit code and
        /// column name to it at Debug level.
        /// </summary>
        private static ILog Loger = LogManager.GetLogger("Jbjy_2015");


        /// <summary>
        /// Tables scanned in this order by GetErrorColumn; "j2_1" is handled by its own three
        /// calculations, the rest by column-code queries.
        /// </summary>
        private string[] tables = new string[] { "j2_1", "j2_2", "j2_3", "j2_4" };
        private JBJYViewModel_2015 _viewModel;
        /// <summary>
        /// The run currently in progress, or null; completion handlers compare their sender with it
        /// to discard results of a replaced or cancelled run.
        /// </summary>
        private JTableVaildateProcesser processer;


        /// <summary>
        /// Resolved once at construction; the result handler checks it for null before using it.
        /// </summary>
        private IDALJTable jtableDal = DALResolver.Instance.Resolve<IDALJTable>();
        public Jbjy_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // The view model must exist before Loaded fires, because OnMdiChildLoaded subscribes
            // to its command event.
            _viewModel = new JBJYViewModel_2015();
            DataContext = _viewModel;
            Loaded += OnMdiChildLoaded;
            Unloaded += OnMdiChildUnLoaded;
            // The account's region code is kept as the default that the region dialog is opened
            // with.
            _viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;
            this.KeyDown += new KeyEventHandler(Jbjy_2015_KeyDown);
        }

        void Jbjy_2015_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the left Ctrl and left Alt keys count, so the same chord typed with the
            // right-hand modifiers does nothing.
            if (e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) && e.KeyboardDevice.IsKeyDown(Key.LeftAlt) && e.KeyboardDevice.IsKeyDown(Key.D))
            {
                // 这个是给开放重校验的快捷键，平时不显示
                cbReSplit.Visibility = cbReSplit.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded is raised more than
            // once, for example after the window is re-attached.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            Title = "基表校验";
        }

        /// <summary>
        /// Dispatches view-model commands by their exact string. Any exception thrown here hides
        /// the loading indicator and shows its message instead of leaving the window stuck in the
        /// busy state.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "Dqdm":
                        {
                            ReporterHelper.GetCurrectDQDM(_viewModel.DefaulfDqdm, _viewModel.Dqdm);
                            var dialog = new dqdm_2015
                            {
                                IsModal = true,
                                Width = 1000,
                                Height = 600,
                                BottomCtrlVisible = true 
                            };
                            // Same remove-then-add pattern, so the OK handler runs once per
                            // confirmation.
                            dialog.OnOKHandler -= OnDqdmDialogOKHandler;
                            dialog.OnOKHandler += OnDqdmDialogOKHandler;
                            dialog.LoadData(_viewModel.DefaulfDqdm, false);

                            // The dialog is shown by adding it to this window's container rather
                            // than as a separate top-level window; the chosen code comes back
                            // through OnDqdmDialogOKHandler.
                            Container.Children.Add(dialog);
                        }

                        break;
                    case "Check":
                        // The comparison setting is copied into the shared singleton before
                        // validation, so the singleton holds the current combo selection even when
                        // a check below aborts.
                        JTableDataCompar2014.Instance.comparSetting = cboLastYearAccount.SelectedComparedSetting;
                        if (string.IsNullOrEmpty(_viewModel.Dqdm))
                        {
                            MessageBox.Show("需要填写地区代码");
                            return;
                        }
                        if (JTableDataCompar2014.Instance.comparSetting == null || JTableDataCompar2014.Instance.comparSetting.LastDataBase == null)
                        {
                            MessageBox.Show("请选择上年账套！");
                            return;
                        }
                        // An empty check range is accepted only in re-split mode; otherwise at
                        // least one range entry is required.
                        if (_viewModel.ReSplit == false && _viewModel.VaildateRange.Count == 0)
                        {
                            MessageBox.Show("没有选择校验范围！");
                            return;
                        }
                        if (!_viewModel.FormulaCanRun())
                        {
                            MessageBox.Show("没有选择有效的校验公式！");
                            return;
                        }
                        Check();
                        break;
                    case "cancel":
                        CancelProcess();
                        break;
                    case "Close":
                        Close();
                        break;
                    case "PartialCheck":
                        // The partial path checks only the region and the account set; range and
                        // formula checks are skipped because the formulas are chosen afterwards in
                        // PartialCheck's dialog.
                        JTableDataCompar2014.Instance.comparSetting = cboLastYearAccount.SelectedComparedSetting;
                        if (string.IsNullOrEmpty(_viewModel.Dqdm))
                        {
                            MessageBox.Show("需要填写地区代码");
                            return;
                        }
                        if (JTableDataCompar2014.Instance.comparSetting == null || JTableDataCompar2014.Instance.comparSetting.LastDataBase == null)
                        {
                            MessageBox.Show("请选择上年账套！");
                            return;
                        }
                        PartialCheck();
                        break;
                }
            }
            catch (Exception ex)
            {
                _viewModel.LoadingVisible = false;
                MessageBox.Show(ex.Message);
            }
        }

        private void CheckTempCheck()
        {
            // Same as Check except that the processor is built with true and completion opens the
            // temporary list. When LastAccountID equals this fixed value, the user must confirm
            // first; answering No returns before any state changes.
            if (JTableDataCompar2014.Instance.comparSetting.LastAccountID == 2147483646)
            {
                if (MessageBox.Show("选择无上年账套时，将清空原有数据变动说明，是否继续？","",MessageBoxButton.YesNo)==MessageBoxResult.No)
                {
                    return;
                }
            }

            string dq = string.Empty;
            // Region code "00" is sent to the processor as an empty string; any other code is sent
            // unchanged, so "00" and "3701" give "" and "3701".
            if (_viewModel.Dqdm != "00")
            {
                dq = _viewModel.Dqdm;
            }
            _viewModel.LoadingVisible = true;
            // A new processor is created per run, and processer is replaced, so an older run still
            // finishing is filtered out by the sender check.
            processer = new JTableVaildateProcesser(true);
            processer.ProgressChanged += processer_ProgressChanged;
            processer.RunWorkerCompleted += processerTempCheck_RunWorkerCompleted;
            processer.ReSplit = _viewModel.ReSplit;
            processer.Start(dq, _viewModel.VaildateRange.ToArray());
        }
        private void Check()
        {
            // Answering No leaves LoadingVisible false and processer unchanged.
            if (JTableDataCompar2014.Instance.comparSetting.LastAccountID==2147483646)
            {
                if (MessageBox.Show("选择无上年账套时，将清空原有数据变动说明，是否继续？","",MessageBoxButton.YesNo)==MessageBoxResult.No)
                {
                    return;
                }
            }

            string dq = string.Empty;
            if (_viewModel.Dqdm != "00")
            {
                dq = _viewModel.Dqdm;
            }
            // The loading overlay stays visible until processer_RunWorkerCompleted or the
            // exception handler hides it.
            _viewModel.LoadingVisible = true;
            processer = new JTableVaildateProcesser(false);
            processer.ProgressChanged += processer_ProgressChanged;
            processer.RunWorkerCompleted += processer_RunWorkerCompleted;
            processer.ReSplit = _viewModel.ReSplit;
            processer.Start(dq, _viewModel.VaildateRange.ToArray());

        }
        /// <summary>
        /// Clears every queued formula's failure count and run/check flags so that only the
        /// formulas picked in the dialog take part, then starts either a temporary check or a full
        /// check.
        /// </summary>
        private void PartialCheck()
        {
            foreach (var model in JTableFormulaQueue.Instance.ModelFormulaItemCollection)
            {
                model.NotPassCount = 0;
                if (model.CanRun || model.Check)
                {
                    model.CanRun = false;
                    model.Check = false;
                }
            }
            var dialog = new WinFormulaListSelected();
            // Confirming marks the run as using selected formulas. Cancelling switches the view
            // model back to all formulas, and no check starts.
            if (dialog.ShowDialog() == true)
            {
                //处理选择公式
                _viewModel.SeletedFormula = true;

                if (dialog.TempOk)
                {
                    CheckTempCheck();
                }
                else
                {
                    Check();
                }
            }
            else
            {
                _viewModel.AllFormula = true;
            }

        }
        /// <summary>
        /// The overlay is hidden before the sender test, so a cancelled or superseded run still
        /// clears it.
        /// </summary>
        private void processerTempCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _viewModel.LoadingVisible = false;
            if (e.Cancelled || sender != processer)
            {
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            // No region or formula filter is passed here; the temporary list window is only
            // created and attached.
            JBJYListTemp jbjyTempList = new JBJYListTemp();
            jbjyTempList.IsModal = true;
            Container.Children.Add(jbjyTempList);
        }

        private void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled runs and runs whose processor is no longer processer end here without
            // opening any results.
            _viewModel.LoadingVisible = false;
            if (e.Cancelled || sender != processer)
            {
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            string dq = string.Empty;
            if (_viewModel.Dqdm != "00")
            {
                dq = _viewModel.Dqdm;
            }

            // The run IDs of the formulas that ran come from the shared queue. If there are none
            // and the formulas were custom or hand-selected, the literal 'noformula' (quotes
            // included) is passed so the list is still loaded with an explicit value rather than
            // an empty one.
            string s = JTableFormulaQueue.Instance.GetRunIdS(null);
            if (string.IsNullOrEmpty(s))
            {
                if (_viewModel.SelfDefineFormula || _viewModel.SeletedFormula)
                {
                    s = "'noformula'";
                }
            }

            //查询
            jbjyDataExplainWindow frameWork = new jbjyDataExplainWindow();
            // The result window's two parts are both filtered by the same region string, and the
            // error list is also filtered by the check range.
            frameWork.IsModal = true;
            //查询数据变动说明

            jbjyDatachangedUserControl jbjyDatachangedUserControl = frameWork.jbjyDatachangedUserControl;
            jbjyDatachangedUserControl.LoadDataByCondition(dq);
            frameWork.jbjyList.LoadDataByCondition(s, dq, this._viewModel.VaildateRange.ToArray());
            // These two subscriptions are removed again in jbjyList_Closing.
            frameWork.jbjyList.OnSelectedItemChangedHandler += jbjyList_OnSelectedItemChangedHandler;
            frameWork.jbjyList.Closing += jbjyList_Closing;

            //校验出错的地方记录到数据库，到时候上报的时候用于屏蔽年报上报，需要重走一遍学校录入的流程

            if (jtableDal != null && jtableDal.GetDataState(_viewModel.Dqdm))
            {
                // Only when the data layer reports a state for the region are split-table
                // imbalances looked for. Every unit code found is passed on in one update, and the
                // user is warned before the result window is shown.
                var errorColumn = GetErrorColumn();
                if (errorColumn.Count > 0)
                {
                    jtableDal.UpdateJtableState(errorColumn);
                    MessageBox.Show("拆分数据不平，请重新保存学校数据或联系开发商！");
                }
            }

            // MessageBox.Show blocks, so the result window is attached only after any warning
            // above is dismissed.
            Container.Children.Add(frameWork);
        }

        //为了让开发商看是哪个表的数据校验不平，而不是让开发商打印拆分数据表的数据
        private List<string> GetErrorColumn()
        {
            // Collects a unit code (dwdm) for each cell holding a positive integer in any of the
            // computed tables. A unit is added once per positive cell, so the same code can appear
            // several times.
            List<string> errorColumn = new List<string>();

            List<DataTable> tempChildreTable = new List<DataTable>();//按万校验的特殊的地方
            ModelJTableMapping modelMapping;

            foreach (var child in tables)
            {

                // The column mapping is looked up per table for the current year and passed into
                // each data-layer calculation.
                modelMapping = ReporterConfigratrue.GetMapping(UserContext.Instance.CurrentYear, child);
                if (child == "j2_1")
                {
                    tempChildreTable.Add(jtableDal.Calculatej2_1WanZhong(String.Empty, "j2_1", modelMapping));
                    tempChildreTable.Add(jtableDal.Calculatej2_1NineYearSystem(String.Empty, "j2_1", modelMapping));
                    tempChildreTable.Add(jtableDal.Calculatej2_1TwelveYearSystem(String.Empty, "j2_1", modelMapping));
                }
                else
                {
                    // Each non-j2_1 table is queried three times with different code sets. The
                    // inline notes mark which set is linked to the small and which to the large
                    // imbalance.
                    tempChildreTable.Add(jtableDal.GetAllColumnsByTableName(String.Empty, child, modelMapping, "414", "413", "61"));//导致小不平
                    tempChildreTable.Add(jtableDal.GetAllColumnsByTableName(String.Empty, child, modelMapping, "412", "411", "413"));//导致大不平
                    tempChildreTable.Add(jtableDal.GetAllColumnsByTableName(String.Empty, child, modelMapping, "415", "411", "413", "61"));
                }
            }

            // Empty result tables are skipped. In the others every column, dwdm included, is
            // tested cell by cell.
            foreach (var dt in tempChildreTable.Where(l => l.Rows.Count > 0))
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        int n = 0;

                        // Cells that do not parse as integers, such as null, text or decimals,
                        // leave n at 0 and are ignored. A cell "3" in the row with dwdm "A01" adds
                        // "A01".
                        int.TryParse(dt.Rows[k][dt.Columns[j]].ToString(), out n);
                        if (n > 0)
                        {
                            Loger.Debug(dt.Rows[k]["dwdm"].ToString());
                            Loger.Debug(dt.Columns[j].ColumnName);
                            errorColumn.Add(dt.Rows[k]["dwdm"].ToString());
                        }
                    }
                }
            }
            return errorColumn;
        }

        private void jbjyList_Closing(object sender, RoutedEventArgs e)
        {
            // Unsubscribes from the list that raised the event so the window releases this handler
            // when the result list closes.
            JBJYListRegion jbjyList = sender as JBJYListRegion;
            if (jbjyList != null)
            {
                jbjyList.OnSelectedItemChangedHandler -= jbjyList_OnSelectedItemChangedHandler;
                jbjyList.Closing -= jbjyList_Closing;
            }
        }

        private void jbjyList_OnSelectedItemChangedHandler(object arg1, ModelValidtip arg2)
        {
            if (arg2 == null)
            {
                return;
            }
            // Opens the table editor for the selected item's unit and highlights the item. A null
            // selection or a null control from Create opens nothing.
            JTableControl jTableControl = JTableControl.Create(arg2.DWDM);
            if (jTableControl != null)
            {
                Container.Children.Add(jTableControl);
                jTableControl.Mark(arg2);
            }
        }

        private void CancelProcess()
        {
            // CancelAsync only requests a stop. Clearing processer makes the later completion fail
            // the sender check, and a second call does nothing.
            if (processer != null)
            {
                processer.CancelAsync();
                processer = null;
            }
        }

        private void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The overlay's own tip text is cleared on every report; the view model's LoadingTip
            // carries the message instead.
            loading.TipContent = string.Empty;
            JTableVaildateProcesser jTableVaildate = sender as JTableVaildateProcesser;
            if (jTableVaildate != null)
            {
                _viewModel.TotalStep = jTableVaildate.TotalStep;
                _viewModel.CurrentStep = jTableVaildate.CurrentStep;

                if (e.UserState != null)
                {
                    JTableProcessData processData = e.UserState as JTableProcessData;

                    // ProgressPercentage is stored as the total count rather than as a percentage,
                    // next to the processor's current item number.
                    _viewModel.TotalCount = e.ProgressPercentage;
                    _viewModel.CurrentCount = processData.CurrentNum;
                    // Which text is shown depends on the view model's ReSplit at the time of the
                    // report, not on the value given to the processor at start.
                    if (_viewModel.ReSplit)
                    {
                        // 重校验是拆分表少，显示的是错误说明的内容
                        // 返回的是一条data_state: processData.Setting.DWMC
                        _viewModel.LoadingTip = processData.Setting.DWMC;
                    }
                    else
                    {
                        _viewModel.LoadingTip = string.Format("已经校验{0}表 {1}", jTableVaildate.CurrentJtableType, processData.CurrentNum);
                    }
                }
            }
        }

        /// <summary>
        /// A null region from the dialog is ignored so the current code is kept.
        /// </summary>
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            if (pModelRegionInfo == null)
            {
                return;
            }

            _viewModel.Dqdm = pModelRegionInfo.DQDM;
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // The background run is stopped first so it does not keep reporting into a window that
            // is being unloaded.
            CancelProcess();

            if (_viewModel == null)
            {
                return;
            }

            // Detaching here matches the subscription in OnMdiChildLoaded, so a reloaded window
            // subscribes exactly once.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }
    }
}
