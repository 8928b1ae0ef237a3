/*
 * An MDI child window that runs the base-table check for a region and shows what it finds. The
 * view model sends string commands. "Dqdm" opens a region picker that writes the chosen code back
 * to the view model. "Check" starts a JTableVaildateProcesser, and its progress events update the
 * view model. When the run completes, a JBJYListRegion is added to Container, and picking an item
 * in that list opens a JTableControl marked with the item. The processer field is shared state:
 * each Check replaces it, and cancel or unload clear it. A completion from any worker that is no
 * longer the field's value is ignored.
 */
using System.Windows;
using Beldevo.Common;
using Beldevo.Model._2015;
using IxvoLia.Model;
using Beldevo.Module2015.jbjy.JTableVaildater;
using System;
using System.Linq;
using System.Windows.Controls;
using WPF.MDI;
using System.ComponentModel;
using Beldevo.Module2015.jblr;
using Beldevo.Configuration;

namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// BaseTableCheckWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BaseTableCheckWindow : MdiChild
    {
        private JbjyViewModel _viewModel;
        /// <summary>
        /// This holds the run in progress, or null. It is compared against the sender in
        /// processer_RunWorkerCompleted, so only the latest run that was not cancelled shows
        /// results.
        /// </summary>
        private JTableVaildateProcesser processer;

        public BaseTableCheckWindow()
        {
            InitializeComponent();           
            Init();
        }

        void Init()
        {
            HideMaxMinBox();
           
            _viewModel = new JbjyViewModel();
            this.DataContext = _viewModel;
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;           
            
            // The account's region code is the root used when the region dialog loads its data.
            _viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;

        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription if Loaded fires more than
            // once, for example when the window is loaded again.
            this._viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            this._viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            this.Title = "基表校验";
        }

        private void OnStringArgCommandHandler(string args)
        {
            // Any exception from a command is reported to the user and the loading state is
            // cleared.
            try
            {
                switch (args)
                {
                    #region 地区代码
                    case "Dqdm":
                        ReporterHelper.GetCurrectDQDM(_viewModel.DefaulfDqdm, _viewModel.Dqdm);
                        var v = new Region.RegionSelectDialog()
                        {
                            IsModal = true,
                            Width = 1000,
                            Height = 600,
                            BottomCtrlVisible = true,
                        };
                        v.OnOKHandler -= OnDqdmDialogOKHandler;
                        v.OnOKHandler += OnDqdmDialogOKHandler;
                        v.LoadData(_viewModel.DefaulfDqdm,false);
                        // The dialog is shown by placing it inside Container, not as a separate
                        // window.
                        Container.Children.Add(v);

                        break;
                    #endregion

                    #region 核查
                    case "Check":
                        // A region code is required, so nothing starts and the loading overlay
                        // stays hidden without one.
                        if (string.IsNullOrEmpty(_viewModel.Dqdm))
                        {
                            MessageBox.Show("需要填写地区代码");
                            return;
                        }
                        string dwdm = string.Empty;
                        // A Dqdm of "00" is passed on as an empty string, and any other code such
                        // as "3201" is passed on unchanged.
                        if (_viewModel.Dqdm != "00")
                        {
                            dwdm = _viewModel.Dqdm;
                        }

                        _viewModel.LoadingVisible = true;
                        // A new worker replaces the field here. Any earlier run that completes
                        // later then fails the sender check and is ignored.
                        processer = new JTableVaildateProcesser();
                        processer.ProgressChanged += processer_ProgressChanged;
                        processer.RunWorkerCompleted += processer_RunWorkerCompleted;
                        processer.Start(dwdm, _viewModel.VaildateRange.ToArray());

                        break;
                    #endregion

                    #region 取消
                    case "cancel":
                        CancelProcess();
                        break;
                    #endregion

                    #region 关闭
                    case "Close":
                        Close();
                        break;
                    #endregion

                    default:
                        break;
                }

            }
            catch (Exception ex)
            { 
                _viewModel.LoadingVisible = false;
                MessageBox.Show(ex.Message);
            }
        }

        void processer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The overlay is hidden before the early returns, so it clears on the cancelled, stale
            // and failed paths as well.
            _viewModel.LoadingVisible = false;
            // CancelProcess sets processer to null, so a cancelled run fails this check even if
            // e.Cancelled is false.
            if (e.Cancelled || sender != processer)
            {
                return;
            }
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            string dqdm = string.Empty;
            // This uses the same "00" to empty-string rule as Check, so the list loads the same
            // scope that was checked.
            if (_viewModel.Dqdm != "00")
            {
                dqdm = _viewModel.Dqdm;
            }

            JBJYListRegion jbjyList = new JBJYListRegion();
            jbjyList.OnSelectedItemChangedHandler += jbjyList_OnSelectedItemChangedHandler;
            jbjyList.Load(dqdm, _viewModel.VaildateRange.ToArray());

            jbjyList.Closing += jbjyList_Closing;

            Container.Children.Add(jbjyList);
        }

        void jbjyList_Closing(object sender, RoutedEventArgs e)
        {
            var list = sender as JBJYListRegion;
            if (list != null)
            {
                list.OnSelectedItemChangedHandler -= jbjyList_OnSelectedItemChangedHandler;
                // Both handlers are removed when the list closes, so a closed list no longer calls
                // back into this window.
                list.Closing -= jbjyList_Closing;
            }
        }

        void jbjyList_OnSelectedItemChangedHandler(object arg1, ModelValidtip arg2)
        {
            if (arg2 == null)
            {
                return;
            }

            // Create can return null for a DWDM value, and then the selection opens nothing.
            var jblrCtrl = JTableControl.Create(arg2.DWDM);
            if (jblrCtrl != null)
            {
                Container.Children.Add(jblrCtrl);
                // The control is marked only after it has been added to Container.
                jblrCtrl.Mark(arg2);
            }
        }

        private void CancelProcess()
        {
            if (processer != null)
            {
                // This asks the worker to stop. Clearing the field also makes its completion fail
                // the sender check.
                processer.CancelAsync();
                processer = null;
            }
        }

        void processer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var worker = sender as JTableVaildateProcesser;
            if (worker != null)    
            {
                _viewModel.TotalStep = worker.TotalStep;
                _viewModel.CurrentStep = worker.CurrentStep;
                if (e.UserState != null)
                {
                    var data = e.UserState as JTableProcessData;
                    // TotalCount takes the event's ProgressPercentage, while CurrentCount and the
                    // tip text come from the UserState data.
                    _viewModel.TotalCount = e.ProgressPercentage;
                    _viewModel.CurrentCount = data.CurrentNum;
                    _viewModel.LoadingTip = data.Setting.DWMC;
                }
            }

        }

        private void OnDqdmDialogOKHandler(object pObj, Beldevo.Model._2015.ModelRegionInfo pModelRegionInfo)
        {
            if (pModelRegionInfo == null)
            {
                return;
            }

            // The chosen code is stored on the view model and is read by the next Check.
            _viewModel.Dqdm = pModelRegionInfo.DQDM;
                  
        }


        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Any running check is cancelled first, so its later events cannot update a view model
            // that has been unloaded.
            CancelProcess();
            if (_viewModel == null)
            {
                return;
            }
            this._viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }
    }
}
