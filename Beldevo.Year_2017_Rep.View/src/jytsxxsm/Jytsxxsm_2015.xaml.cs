/*
 * An MDI child screen that links region selection to lists of validation results. The constructor
 * makes JytsxxsmViewModel_2015 the DataContext, seeds its default region code from the account and
 * subscribes to the selection events of two lists. Selecting an entry in either list creates a
 * JTableControl for its unit code, adds it to the MDI container and marks the entry or shows its
 * data change. View-model commands either open the region dialog ("Dqdm") or load the list for the
 * chosen region and table type ("Search"). The command handler is attached on load and removed on
 * unload.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.Data;

using Beldevo.Year_2017_Rep.DataAccess;
using IxvoLia.JTableLib;
using IxvoLia.Configuration;
using IxvoLia.Unity;
using IxvoLia.CustomControl;
using IxvoLia.Model;
using Beldevo.Year_2017_Rep.Model;
using Beldevo.Year_2017_Rep.Common;
using System.IO;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.jybdsm;
using IxvoLia.JTableLibCollection;
using IxvoLia.ExcelSpliter;
using Beldevo.Year_2017_Rep.View.jbjy;
using Beldevo.Year_2017_Rep.View.jblr;
using IxvoLia.JTableLibUnity.Model;

using IxvoLia.Module;
using System.IO;
using Aspose.Cells;
using ReporterHelper = IxvoLia.Common.ReporterHelper;

namespace Beldevo.Year_2017_Rep.View.jytsxxsm
{
    public partial class Jytsxxsm_2015 : MdiChild
    {
        private JytsxxsmViewModel_2015 _viewModel;

        public Jytsxxsm_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _viewModel = new JytsxxsmViewModel_2015();
            this.DataContext = _viewModel;
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;

            _viewModel.DefaulfDqdm = UserContext.Instance.Account.DQDM;

            // Removing before adding leaves one subscription per handler even if this runs again.
            jbjyList.OnSelectedItemChangedHandler -= jbjyList_OnSelectedItemChangedHandler;
            jbjyList.OnSelectedItemChangedHandler += jbjyList_OnSelectedItemChangedHandler;

            jbjyDatachangedUserControl.OnSelectedItemChangedHandler -= jbjyDatachangedUserControl_OnSelectedItemChangedHandler;
            jbjyDatachangedUserControl.OnSelectedItemChangedHandler += jbjyDatachangedUserControl_OnSelectedItemChangedHandler;
        }

        private void jbjyDatachangedUserControl_OnSelectedItemChangedHandler(object arg1, jblrdbvalidtip arg2)
        {
            if (arg2 == null)
                return;
            // Create may return null, in which case no control is added.
            Beldevo.Year_2017_Rep.View.jblr.JTableControl jTableControl = Beldevo.Year_2017_Rep.View.jblr.JTableControl.Create(arg2.DWDM);
            if (jTableControl != null)
            {
                Container.Children.Add(jTableControl);
                jTableControl.ShowDataChangeInfo(arg2);
            }
        }

        private void jbjyList_OnSelectedItemChangedHandler(object arg1, ModelValidtip arg2)
        {
            if (arg2 == null)
                return;
            Beldevo.Year_2017_Rep.View.jblr.JTableControl jTableControl = Beldevo.Year_2017_Rep.View.jblr.JTableControl.Create(arg2.DWDM);
            if (jTableControl != null)
            {
                Container.Children.Add(jTableControl);
                jTableControl.Mark(arg2);
            }
        }

        private void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again after Unloaded removed the handler; removing first keeps a
            // single subscription.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;

            // The data-change list gets the same MDI container that this window adds its controls
            // to.
            jbjyDatachangedUserControl.Container = this.Container;
            this.tbyear.Text = UserContext.Instance.CurrentYear.ToString();
            this.WindowState = System.Windows.WindowState.Maximized;
        }
        /// <summary>
        /// An exception thrown while handling a command is shown in a message box.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            try
            {
                switch (args)
                {
                    case "Dqdm":
                        // GetCurrectDQDM picks the code the dialog opens on from the default and
                        // the currently chosen codes.
                        string defaultDQDM = ReporterHelper.GetCurrectDQDM(_viewModel.DefaulfDqdm, _viewModel.Dqdm);
                        dqdm_2015 dqdm = new Beldevo.Year_2017_Rep.View.dqdm.dqdm_2015();
                        dqdm.IsModal = true;
                        dqdm.Width = 1000;
                        dqdm.Height = 600;
                        dqdm.BottomCtrlVisible = true;
                        // The dialog is modal and reports its choice through
                        // OnDqdmDialogOKHandler.
                        dqdm.OnOKHandler -= OnDqdmDialogOKHandler;
                        dqdm.OnOKHandler += OnDqdmDialogOKHandler;
                        dqdm.LoadData(defaultDQDM, false);
                        this.Container.Children.Add(dqdm);
                        break;
                    case "Search":
                        // Search needs a region code; "00" is passed to Load as an empty string
                        // and any other code as is, together with the JBDM of the selected table
                        // type.
                        if (string.IsNullOrEmpty(_viewModel.Dqdm))
                        {
                            MessageBox.Show("需要填写地区代码");
                            return;
                        }
                        string dqdm1 = string.Empty;
                        if (_viewModel.Dqdm != "00")
                            dqdm1 = _viewModel.Dqdm;
                        jbjyList.Load(dqdm1, _viewModel.SelectedReportTableType.JBDM);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A null choice from the dialog leaves the current code and name unchanged.
            if (pModelRegionInfo == null) return;
            _viewModel.Dqdm = pModelRegionInfo.DQDM;
            _viewModel.Dqmc = pModelRegionInfo.DQMC;
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaches the command handler and lets the view model release its resources.
            if (_viewModel == null) return;
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }
    }
}
