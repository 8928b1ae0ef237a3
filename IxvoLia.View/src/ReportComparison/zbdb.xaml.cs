/*
 * Hosts the comprehensive-table comparison screen. It sets a new zbdbViewModel as DataContext and
 * wires two child controls: a selection in uc_zbinfolist feeds uc_zbcxinfo, a region request from
 * uc_zbcxinfo opens a modal region dialog, and a double-click in the list opens a modal comparison
 * window. Handlers are attached in the constructor and again on Loaded, each removed first, and
 * all three are detached on Unloaded. Container must be set before either window opens, because
 * both are added to its children.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.View.bbcx;
using IxvoLia.View.dqdm;
using WPF.MDI;
using Beldevo.Model._2015;
using IxvoLia.View.bbdb;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;

namespace IxvoLia.View.ReportComparison
{
    /// <summary>
    /// zbdb.xaml 的交互逻辑
    /// </summary>
    public partial class zbdb : UserControl
    {
        private zbdbViewModel _zbViewModel = null;

        public zbdbViewModel ViewModel
        {
            get { return _zbViewModel; }
            set
            {
                // Setting this replaces only the field; DataContext keeps the instance assigned in
                // the constructor.
                _zbViewModel = value;
            }
        }

        public MdiContainer Container { get; set; }

        public zbdb()
        {
            InitializeComponent();
            _zbViewModel = new zbdbViewModel();
            this.DataContext = _zbViewModel;
            // 解除联系
            uc_zbcxinfo.AreaListCommdHandler -= uc_zbcxinfo_AreaListCommdHandler;
            // Removing before adding keeps the handler attached exactly once.
            uc_zbcxinfo.AreaListCommdHandler += uc_zbcxinfo_AreaListCommdHandler;
            // Each selection change in the table list goes straight to
            // uc_zbcxinfo.SetDataByZBInfo, so the query panel follows the chosen table.
            uc_zbinfolist.SelectedChangedHandler -= uc_zbcxinfo.SetDataByZBInfo;
            uc_zbinfolist.SelectedChangedHandler += uc_zbcxinfo.SetDataByZBInfo;
            (uc_zbcxinfo.DataContext as zbcxInfoViewModel_2015).AlwaysHideZhongYangQiTaShouRu = true;
        }

        /// <summary>
        /// Loaded can fire more than once for the same control, so the double-click handler is
        /// removed before it is added.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is reloaded on every Loaded event, before its handlers are attached again.
            uc_zbinfolist.Load();
            uc_zbinfolist.OnZBInfoMouseDoubleClickHandlerWithArgs -= OnZBInfoMouseDoubleClickHandlerWithArgs;
            uc_zbinfolist.OnZBInfoMouseDoubleClickHandlerWithArgs += OnZBInfoMouseDoubleClickHandlerWithArgs;
            uc_zbcxinfo.AreaListCommdHandler -= uc_zbcxinfo_AreaListCommdHandler;
            uc_zbcxinfo.AreaListCommdHandler += uc_zbcxinfo_AreaListCommdHandler;
            uc_zbinfolist.SelectedChangedHandler -= uc_zbcxinfo.SetDataByZBInfo;
            uc_zbinfolist.SelectedChangedHandler += uc_zbcxinfo.SetDataByZBInfo;
        }

        /// <summary>
        /// The dqdm argument is not used.
        /// </summary>
        void uc_zbcxinfo_AreaListCommdHandler(string dqdm)
        {
            // The dialog is closed even when no region came back. A region is applied only when
            // one did.
            Action<object, ModelRegionInfo> handle = (obj, model) =>
            {
                // A null model skips SetDataByRegionInfo, but the dialog is still closed below.
                if (model != null)
                {
                    this.uc_zbcxinfo.SetDataByRegionInfo(obj, model);
                }
                ((MdiChild)obj).Close();
            };
            var dqdmControl = new IxvoLia.View.dqdm.RegionCodeDialog();
            dqdmControl.IsModal = true;
            dqdmControl.Width = 1000;
            dqdmControl.Height = 600;
            dqdmControl.BottomCtrlVisible = true;
            // A double-click goes through handle, which applies the region and closes the dialog.
            // OK calls SetDataByRegionInfo directly and does not close the dialog here.
            dqdmControl.OnMouseDoubleClickHandler += handle;
            dqdmControl.OnOKHandler += this.uc_zbcxinfo.SetDataByRegionInfo;
            // The region dialog is loaded with the logged-in account's region code.
            dqdmControl.LoadData(UserContext.Instance.Account.DQDM, false);
            Container.Children.Add(dqdmControl);
        }

        private void OnZBInfoMouseDoubleClickHandlerWithArgs(string dbName, ModelZBInfo selectedZBInfo)
        {
            // A last-year database must be chosen before any comparison window opens.
            if (uc_zbcxinfo.LastYearDatabaseInfo == null || uc_zbcxinfo.LastYearDatabaseInfo.LastDataBase == null)
            {
                MessageBox.Show("请选择上年账套!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            // Example: ZBBH "1" and lsjbdm "1" give "综表对比_1表_" + biaoti1 + "(中央)". Any non-empty
            // code other than 0, 1 or 2 appends "()".
            string titleName = string.Empty;
            if (selectedZBInfo == null)
                titleName = "综表";
            else titleName = "综表对比_" + selectedZBInfo.ZBBH + "表_" + selectedZBInfo.biaoti1;
            string sjdtmc = string.Empty;
            // With an empty or null lsjbdm the title gets no bracketed suffix.
            if (!string.IsNullOrEmpty(uc_zbcxinfo.ViewModel.lsjbdm))
            {
          
                if (uc_zbcxinfo.ViewModel.lsjbdm == "0")
                    sjdtmc = "合计";
                else if (uc_zbcxinfo.ViewModel.lsjbdm == "1")
                    sjdtmc = "中央";
                else if (uc_zbcxinfo.ViewModel.lsjbdm == "2")
                    sjdtmc = "地方";
                titleName += string.Format("({0})", sjdtmc);
            }
            // The null check comes after the title is built, so a null table builds "综表" and then
            // opens nothing.
            if (selectedZBInfo == null)
                return;
            zbdbPressent zbDBPresent = new zbdbPressent();
            zbDBPresent.Title = titleName;
            zbDBPresent.LastYearDatabaseInfo = uc_zbcxinfo.LastYearDatabaseInfo;
            zbDBPresent.SelectedZBInfo = selectedZBInfo;
            // Region code and name are read from uc_zbcxinfo's view model at the time of the
            // double-click, and LSJBMC is taken from biaoti2.
            zbDBPresent.SelectedZBInfo.DQDM = uc_zbcxinfo.ViewModel.DQDM;
            zbDBPresent.SelectedZBInfo.DQMC = uc_zbcxinfo.ViewModel.DQMC;
            zbDBPresent.SelectedZBInfo.LSJBMC = selectedZBInfo.biaoti2;
            zbDBPresent.IsModal = true;
            Container.Children.Add(zbDBPresent);

            // The window is added to Container before its content is filled. It receives the
            // region code, the table name, lsjbdm and the Moneychange value.
            zbDBPresent.ShowZBPresent(
                    uc_zbcxinfo.ViewModel.DQDM,
                    selectedZBInfo.TableName,
                    uc_zbcxinfo.ViewModel.lsjbdm,uc_zbcxinfo.ViewModel.Moneychange);
        }
     
      
        /// <summary>
        /// Detaches the three handlers that Loaded attaches. If the control is loaded again, Loaded
        /// attaches them once more.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            uc_zbinfolist.OnZBInfoMouseDoubleClickHandlerWithArgs -= OnZBInfoMouseDoubleClickHandlerWithArgs;
            uc_zbcxinfo.AreaListCommdHandler -= uc_zbcxinfo_AreaListCommdHandler;
            uc_zbinfolist.SelectedChangedHandler -= uc_zbcxinfo.SetDataByZBInfo;
        }
    }
}
