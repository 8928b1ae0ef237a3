/*
 * Hosts a table list and a query-criteria panel, and opens comparison windows for the selected
 * table in an MDI container. The panel's view model supplies the region, level code and money-unit
 * settings for each comparison. Handlers are attached on Loaded and detached on Unloaded.
 * Container must be set before a user opens a region picker or double-clicks a table, because both
 * add child windows to it.
 */
using IxvoLia.Model;
using ModelZBInfo = Beldevo.Model._2015.ModelZBInfo;
using Beldevo.Year_2017_Rep.View.bbcx;
using Beldevo.Year_2017_Rep.View.dqdm;
using System;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;
namespace Beldevo.Year_2017_Rep.View.bbdb
{
    public partial class zbdb : UserControl
    {
        /// <summary>
        /// Backing field for ViewModel; the constructor creates it and binds it as DataContext, so
        /// replacing it through the setter does not rebind the view.
        /// </summary>
        private zbdbViewModel _zbViewModel;
        public zbdbViewModel ViewModel
        {
            get
            {
                return _zbViewModel;
            }
            set
            {
                _zbViewModel = value;
            }
        }
        public MdiContainer Container { get; set; }

        /// <summary>
        /// InitializeComponent must run first so the named child controls exist before the view
        /// model and the criteria panel's DataContext are touched.
        /// </summary>
        public zbdb()
        {
            InitializeComponent();
            _zbViewModel = new zbdbViewModel();
            this.DataContext = _zbViewModel;
            (this.uc_zbcxinfo.DataContext as zbcxInfoViewModel_2015).AlwaysHideZhongYangQiTaShouRu = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.uc_zbinfolist.Load();
            // Each handler is removed before it is added, so repeated Loaded events leave exactly
            // one subscription instead of stacking duplicates.
            this.uc_zbcxinfo.AreaListCommdHandler -= this.uc_zbcxinfo_AreaListCommdHandler;
            this.uc_zbcxinfo.AreaListCommdHandler += this.uc_zbcxinfo_AreaListCommdHandler;
            this.uc_zbinfolist.SelectedChangedHandler -= uc_zbcxinfo.SetDataByZBInfo;
            this.uc_zbinfolist.SelectedChangedHandler += uc_zbcxinfo.SetDataByZBInfo;
            this.uc_zbinfolist.OnZBInfoMouseDoubleClickHandlerWithArgs -= OnZBInfoMouseDoubleClickHandlerWithArgs;
            this.uc_zbinfolist.OnZBInfoMouseDoubleClickHandlerWithArgs += OnZBInfoMouseDoubleClickHandlerWithArgs;
        }

        private void uc_zbcxinfo_AreaListCommdHandler(string dqdm)
        {
            // Double-clicking a region applies it only when one is hit, then always closes the
            // picker window passed in as obj.
            Action<object, ModelRegionInfo> onSelectedChanged = (obj, model) =>
            {
                if (model != null)
                {
                    this.uc_zbcxinfo.SetDataByRegionInfo(obj, model);
                }
                (obj as MdiChild).Close();
            };
            // The OK path calls SetDataByRegionInfo directly, so only the double-click path closes
            // the picker here.
            dqdm_2015 ctrl = new dqdm_2015() { IsModal = true, Width = 1000, Height = 600 };
            {
                ctrl.BottomCtrlVisible = true;
                ctrl.OnMouseDoubleClickHandler += onSelectedChanged;
                ctrl.OnOKHandler += uc_zbcxinfo.SetDataByRegionInfo;
                // The region list is loaded starting from the logged-in account's region code.
                ctrl.LoadData(Configuration.UserContext.Instance.Account.DQDM, false);
            }
            this.Container.Children.Add(ctrl);
        }

        private void OnZBInfoMouseDoubleClickHandlerWithArgs(string dbName, ModelZBInfo selectedZBInfo)
        {
            // A comparison needs last year's database, so nothing opens until one is chosen.
            if (uc_zbcxinfo.LastYearDatabaseInfo == null || uc_zbcxinfo.LastYearDatabaseInfo.LastDataBase == null)
            {
                MessageBox.Show("请选择上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            string titleName = string.Empty;
            if (selectedZBInfo == null)
            {
                titleName = "综表";
            }
            else
            {
                titleName = "综表对比_" + selectedZBInfo.ZBBH + "表_" + selectedZBInfo.biaoti1;
            }
            string lsjbdm = string.Empty;
            // Level code "1" gives the suffix "(中央)". A non-empty code other than 0, 1 or 2 leaves
            // lsjbdm empty and appends "()".
            if (!string.IsNullOrEmpty(uc_zbcxinfo.ViewModel.lsjbdm))
            {
                if (uc_zbcxinfo.ViewModel.lsjbdm == "0")
                {
                    lsjbdm = "合计";
                }
                else if (uc_zbcxinfo.ViewModel.lsjbdm == "1")
                {
                    lsjbdm = "中央";
                }
                else if (uc_zbcxinfo.ViewModel.lsjbdm == "2")
                {
                    lsjbdm = "地方";
                }
                titleName += string.Format("({0})", lsjbdm);
            }
            // The title is built before this check, but a null selection still opens no window.
            if (selectedZBInfo == null)
            {
                return;
            }
            var ctrl = new zbdbPressent() { Title = titleName };
            {
                ctrl.LastYearDatabaseInfo = uc_zbcxinfo.LastYearDatabaseInfo;
                ctrl.SelectedZBInfo = selectedZBInfo;
                // These assignments write region and level names onto the selected table object
                // that the comparison window reads.
                ctrl.SelectedZBInfo.DQDM = uc_zbcxinfo.ViewModel.DQDM;
                ctrl.SelectedZBInfo.DQMC = uc_zbcxinfo.ViewModel.DQMC;
                ctrl.SelectedZBInfo.LSJBMC = selectedZBInfo.biaoti2;
                ctrl.IsModal = true;
            }

            // The window is added to the container first and only then asked to load and show its
            // data.
            this.Container.Children.Add(ctrl);
            ctrl.ShowZBPresent(uc_zbcxinfo.ViewModel.DQDM, selectedZBInfo.TableName, uc_zbcxinfo.ViewModel.lsjbdm, uc_zbcxinfo.ViewModel.Moneychange);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Mirrors the Loaded wiring so the child controls stop calling into this control once
            // it leaves the visual tree.
            this.uc_zbinfolist.OnZBInfoMouseDoubleClickHandlerWithArgs -= OnZBInfoMouseDoubleClickHandlerWithArgs;
            this.uc_zbcxinfo.AreaListCommdHandler -= this.uc_zbcxinfo_AreaListCommdHandler;
            this.uc_zbinfolist.SelectedChangedHandler -= uc_zbcxinfo.SetDataByZBInfo;
        }
    }
}
