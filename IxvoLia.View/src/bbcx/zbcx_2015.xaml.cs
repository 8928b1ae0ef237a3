/*
 * MDI child window that pairs a table list with the query panel and opens modal dialogs inside its
 * MDI container. Picking a leaf table in the list fills the panel, and the list's present command
 * triggers the panel's OK. The panel's region and school requests open picker dialogs whose choice
 * is written back into the panel. The panel's OK opens a modal presentation window for the
 * selected table. Handlers are attached in Loaded and detached in Unloaded, and Container must be
 * set before any of these handlers run.
 */
using System;
using System.Windows;
using IxvoLia.Configuration;
using WPF.MDI;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;
using ModelSchoolInfo = IxvoLia.Model.ModelSchoolInfo;

namespace IxvoLia.View.bbcx
{
    /// <summary>
    /// zbcx.xaml 的交互逻辑
    /// </summary>
    public partial class zbcx_2015 : MdiChild
    {
        public zbcx_2015()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A tree selection feeds the info panel, and the list's present command triggers its OK.
        /// Removing first prevents double wiring on repeated Loaded.
        /// </summary>
        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            uc_zbinfolist.SelectedChangedHandler -= new Action<object, Beldevo.Model._2015.ModelZBInfo>(uc_zbcxinfo.SetDataByZBInfo);
            uc_zbinfolist.SelectedChangedHandler += new Action<object, Beldevo.Model._2015.ModelZBInfo>(uc_zbcxinfo.SetDataByZBInfo);

            uc_zbinfolist.UC_PresentExcelCmdHandler -= new Action(uc_zbcxinfo.OnOK);
            uc_zbinfolist.UC_PresentExcelCmdHandler += new Action(uc_zbcxinfo.OnOK);

            // As the twins' hosting report query (bbcx) does: the panel's pickers and OK, and the table list loaded.
            uc_zbcxinfo.AreaListCommdHandler -= uc_zbcxinfo_AreaListCommdHandler;
            uc_zbcxinfo.AreaListCommdHandler += uc_zbcxinfo_AreaListCommdHandler;
            uc_zbcxinfo.StringArgCommandHandler -= uc_zbcxinfo_StringArgCommandHandler;
            uc_zbcxinfo.StringArgCommandHandler += uc_zbcxinfo_StringArgCommandHandler;
            uc_zbcxinfo.ZBCXInforOKCommdHandler -= ShowZongBiaoCommandHandler;
            uc_zbcxinfo.ZBCXInforOKCommdHandler += ShowZongBiaoCommandHandler;
            // The list is loaded only after all handlers are attached.
            uc_zbinfolist.Load();
        }

        /// <summary>
        /// Receives the panel's query parameters; zbPresent_2015.Load takes DBname before lsjb, the
        /// reverse of this handler's parameter order.
        /// </summary>
        private void ShowZongBiaoCommandHandler(string dqdm, string lsjb, string DBname, double Moneychange, string dwdm = null)
        {
            zbPresent_2015 zbValue = new zbPresent_2015();
            zbValue.IsModal = true;
            zbValue.Width = 1200;
            zbValue.Height = 600;
            // The table info comes from the list's selection at the moment OK fires, not from the
            // panel's fields.
            zbValue.ZongBiaoInfo = uc_zbinfolist.SelectedZongBiaoInfo;
            this.Container.Children.Add(zbValue);
            zbValue.Load(dqdm, DBname, lsjb, Moneychange, true, false, uc_zbcxinfo.ViewModel.IsZhongYangQiTaShouRuChecked, dwdm);
        }

        private void uc_zbcxinfo_AreaListCommdHandler(string dqdm)
        {
            // One handler serves both double-click and OK; a null model leaves the panel's region
            // unchanged, but the dialog, which arrives as obj, is still closed.
            Action<object, ModelRegionInfo> handle = (obj, model) =>
            {
                if (model != null)
                {
                    uc_zbcxinfo.SetDataByRegionInfo(obj, model);
                }
                (obj as MdiChild).Close();
            };
            var dqdmList = new IxvoLia.View.dqdm.RegionCodeDialog();
            dqdmList.IsModal = true;
            dqdmList.Width = 1000;
            dqdmList.Height = 600;
            dqdmList.BottomCtrlVisible = true;
            dqdmList.OnMouseDoubleClickHandler += handle;
            dqdmList.OnOKHandler += handle;
            // The dialog is rooted at the logged-in account's region, so
            // UserContext.Instance.Account must be non-null here, unlike in the panel's
            // constructor, which checks for null.
            dqdmList.LoadData(UserContext.Instance.Account.DQDM, false);
            this.Container.Children.Add(dqdmList);
        }

        /// <summary>
        /// dqdm is the panel's current region code, because the panel forwards ViewModel.DQDM
        /// rather than the command argument, so the school list is scoped to that region.
        /// </summary>
        private void uc_zbcxinfo_StringArgCommandHandler(string dqdm)
        {
            Action<object, ModelSchoolInfo> handle = (obj, model) =>
            {
                if (model != null)
                {
                    uc_zbcxinfo.SetDataBySchoolinfo(obj, model);
                }
                (obj as MdiChild).Close();
            };
            var xxdmList = new IxvoLia.View.SchoolCode.xxdmsingle_2015();
            xxdmList.LoadData(dqdm, false);
            xxdmList.IsModal = true;
            xxdmList.OnMouseDoubleClickHandler += handle;
            xxdmList.OnOKHandler += handle;
            this.Container.Children.Add(xxdmList);
        }

        /// <summary>
        /// Undoes both links so the list no longer drives the panel.
        /// </summary>
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Mirrors the handlers attached in Loaded.
            uc_zbinfolist.SelectedChangedHandler -= new Action<object, Beldevo.Model._2015.ModelZBInfo>(uc_zbcxinfo.SetDataByZBInfo);
            uc_zbinfolist.UC_PresentExcelCmdHandler -= new Action(uc_zbcxinfo.OnOK);
            uc_zbcxinfo.AreaListCommdHandler -= uc_zbcxinfo_AreaListCommdHandler;
            uc_zbcxinfo.StringArgCommandHandler -= uc_zbcxinfo_StringArgCommandHandler;
            uc_zbcxinfo.ZBCXInforOKCommdHandler -= ShowZongBiaoCommandHandler;
        }
    }
}
