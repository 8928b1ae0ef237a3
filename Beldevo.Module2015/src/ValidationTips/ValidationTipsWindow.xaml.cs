/*
 * Shows validation tip descriptions in an MDI child and lets the user pick a region and load the
 * matching list. Init builds the JytsxxsmViewModel_2015, seeds its default region code from the
 * current account, and wires the Loaded, Unloaded and list-selection handlers. The view model's
 * string commands arrive in OnStringArgCommandHandler. "Dqdm" opens a modal region dialog whose OK
 * result is copied back into the view model, and "Search" loads jbjyList for the chosen region and
 * report table type. Picking a list entry adds a table control for its DWDM to Container and marks
 * the entry in it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.Windows.SpreadSheet.Data;
using WPF.MDI;
using Beldevo.Common;
using Beldevo.Configuration;
using Beldevo.Module2015.Region;
using Beldevo.Module2015.jblr;
using Beldevo.Model._2015;
using IxvoLia.Model;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;

namespace Beldevo.Module2015.ValidationTips
{
    public partial class ValidationTipsWindow : MdiChild
    {
        private JytsxxsmViewModel_2015 _viewModel;

        public ValidationTipsWindow()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _viewModel = new JytsxxsmViewModel_2015();
            DataContext = _viewModel;
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
            // The account's region code is later combined with the current Dqdm to choose where
            // the region dialog starts.
            _viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;
            jbjyList.OnSelectedItemChangedHandler += jbjyList_OnSelectedItemChangedHandler;
        }

        void jbjyList_OnSelectedItemChangedHandler(object arg1, ModelValidtip arg2)
        {
            if (arg2 == null)
                return;

            // Create may return null for a DWDM, in which case nothing is added. Each non-null
            // selection adds another control to Container.
            JTableControl jTableControl = JTableControl.Create(arg2.DWDM);
            if (jTableControl != null)
            {
                Container.Children.Add(jTableControl);                 

                jTableControl.Mark(arg2);
            }
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription, because WPF can raise Loaded
            // more than once for the same element.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            this.Title = "校验提示信息说明";
            tbyear.Text = UserContext.Instance.CurrentYear.ToString();
        }

        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                string dqdm;
                switch (args)
                {
                    case "Dqdm":
                        // GetCurrectDQDM combines the account default with the code currently
                        // entered to pick the dialog's starting region.
                        dqdm = ReporterHelper.GetCurrectDQDM(this._viewModel.DefaulfDqdm, _viewModel.Dqdm);
                        // The dialog is shown by adding it to this window's Container rather than
                        // as a separate window. Its OK result reaches OnDqdmDialogOKHandler.
                        RegionSelectDialog regionSelectDialog = new RegionSelectDialog { IsModal = true, Width = 1000, Height = 600, BottomCtrlVisible = true };
                        regionSelectDialog.OnOKHandler -= OnDqdmDialogOKHandler;
                        regionSelectDialog.OnOKHandler += OnDqdmDialogOKHandler;
                        regionSelectDialog.LoadData(dqdm, false);
                        this.Container.Children.Add(regionSelectDialog);
                        break;
                    case "Search":
                        if (string.IsNullOrEmpty(this._viewModel.Dqdm))
                        {
                            MessageBox.Show("需要填写地区代码");
                            return;
                        }
                        string dqdm1 = string.Empty;
                        // "00" is sent to jbjyList.Load as an empty string; every other code is
                        // passed as entered.
                        if (this._viewModel.Dqdm != "00")
                        {
                            dqdm1 = this._viewModel.Dqdm;
                        }
                        jbjyList.Load(dqdm1, _viewModel.SelectedReportTableType.JBDM);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog setup or the list load is shown to the user
                // instead of propagating.
                MessageBox.Show(ex.Message);
            }
        }

        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A null selection leaves both Dqdm and Dqmc unchanged.
            if (pModelRegionInfo == null)
                return;
            _viewModel.Dqdm = pModelRegionInfo.DQDM;
            _viewModel.Dqmc = pModelRegionInfo.DQMC;
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null)
                return;
            // Detaches the command handler so the view model no longer calls into this window,
            // then calls the view model's Unload.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;

            _viewModel.Unload();
        }
    }
}
