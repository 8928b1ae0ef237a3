/*
 * Hosts an MDI child window whose view model sends string commands that this code-behind turns
 * into dialogs or window actions. Dqdm, Xxlb and Lsgx each open a picker inside this window's MDI
 * container. The picker's OK callback writes the chosen code and name back into the view model. Ok
 * opens a JbysnsjdbWindowDialog and Cancel closes the window. The command subscription is made on
 * Loaded and removed on Unloaded, where the view model is also told to unload.
 */
using System;
using IxvoLia.BusinessRelatedControl;
using Beldevo.Model._2015;
using IxvoLia.Model;
using WPF.MDI;
using System.Windows;
using ModelRegionInfo = Beldevo.Model._2015.ModelRegionInfo;

namespace Beldevo.Module2015.jbysnsjdb
{
    /// <summary>
    /// BaseTableCompareWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BaseTableCompareWindow : MdiChild
    {
        /// <summary>
        /// Created once in Init and shared by every handler here; the pickers' results flow into
        /// it.
        /// </summary>
        BasicInfoViewModel _viewModel;
        public BaseTableCompareWindow()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            _viewModel = new BasicInfoViewModel();
            this.DataContext = _viewModel;
            // Hooking up in Loaded rather than the constructor ties the command subscription to
            // the window being shown.
            this.Loaded += OnMdiChildLoaded;
            this.Unloaded += OnMdiChildUnLoaded;
        }

        void OnMdiChildLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded fires more than once,
            // so one command does not open two dialogs.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            this.Title = "基表与上年数据对比";
        }

        void OnStringArgCommandHandler(string args)
        {
            try
            {
                // Strings that match no case are ignored.
                switch (args)
                {
                    case "Dqdm":
                        Beldevo.Module2015.Region.RegionSelectDialog pinfoDqdm = new Beldevo.Module2015.Region.RegionSelectDialog();
                        pinfoDqdm.IsModal = true;
                        pinfoDqdm.Width = 1000;
                        pinfoDqdm.Height = 600;
                        pinfoDqdm.BottomCtrlVisible = true;
                        pinfoDqdm.OnOKHandler -= OnDqdmDialogOKHandler;
                        pinfoDqdm.OnOKHandler += OnDqdmDialogOKHandler;
                        // Seeds the region picker with the view model's DefaulfDqdm.
                        pinfoDqdm.LoadData(_viewModel.DefaulfDqdm, false);
                        // Adding the dialog to this window's MDI container is what displays it.
                        this.Container.Children.Add(pinfoDqdm);
                        break;
                    case "Xxlb":
                        Beldevo.Module2015.SchoolCategoryCode.xxlbdm_2015 pinfoXxlbdm = new Beldevo.Module2015.SchoolCategoryCode.xxlbdm_2015();
                        pinfoXxlbdm.IsModal = true;
                        pinfoXxlbdm.Width = 1000;
                        pinfoXxlbdm.Height = 600;
                        pinfoXxlbdm.BottomCtrlVisible = true;
                        pinfoXxlbdm.OnOKHandler -= OnXxlbdmDialogOKHandler;
                        pinfoXxlbdm.OnOKHandler += OnXxlbdmDialogOKHandler;
                        pinfoXxlbdm.LoadXxlbdmData();
                        // Single selection matches the OK handler, which reads only the first
                        // chosen item.
                        pinfoXxlbdm.dataGridXXLB.SelectionMode = System.Windows.Controls.DataGridSelectionMode.Single;
                        this.Container.Children.Add(pinfoXxlbdm);
                        break;
                    case "Lsgx":
                        Beldevo.Module2015.AffiliationCode.AffiliationCodeWindow pinfoLsgxdm = new Beldevo.Module2015.AffiliationCode.AffiliationCodeWindow();
                        pinfoLsgxdm.IsModal = true;
                        pinfoLsgxdm.Width = 1000;
                        pinfoLsgxdm.Height = 600;
                        pinfoLsgxdm.BottomCtrlVisible = true;
                        pinfoLsgxdm.OnOKHandler -= OnLsgxdmDialogOKHandler;
                        pinfoLsgxdm.OnOKHandler += OnLsgxdmDialogOKHandler;
                        pinfoLsgxdm.LoadLsgxdmData();
                        pinfoLsgxdm.dataGridLSGX.SelectionMode = System.Windows.Controls.DataGridSelectionMode.Single;
                        this.Container.Children.Add(pinfoLsgxdm);
                        break;
                    case "Ok":
                        var dialog2 = new JbysnsjdbWindowDialog();
                        this.Container.Children.Add(dialog2);
                        break;
                    case "Cancel":
                        this.Close();
                        break;
                }
            }
            catch (System.Exception)
            {
            }
        }

        void OnDqdmDialogOKHandler(object pObj, ModelRegionInfo pModelRegionInfo)
        {
            // A null result leaves the current region code and name unchanged.
            if (pModelRegionInfo == null)
            {
                return;
            }
            _viewModel.Dqdm = pModelRegionInfo.DQDM;
            _viewModel.Dqmc = pModelRegionInfo.DQMC;
        }

        void OnXxlbdmDialogOKHandler(object pObj, System.Collections.Generic.List<ModelXxlbdmInfo> pModelXxlbdmInfos)
        {
            // Null or empty selections change nothing; otherwise only the first entry is used, and
            // its code is stored as text through ToString.
            if (pModelXxlbdmInfos == null || pModelXxlbdmInfos.Count == 0)
            {
                return;
            }
            _viewModel.Xxlbdm = pModelXxlbdmInfos[0].XXLBDM.ToString();
            _viewModel.Xxlbmc = pModelXxlbdmInfos[0].XXLBMC;

        }

        void OnLsgxdmDialogOKHandler(object pObj, System.Collections.Generic.List<ModelLsgxdmInfo> pModelLsgxdmInfos)
        {
            // Same rule as the category picker: nothing changes on an empty result, and only the
            // first entry is taken.
            if (pModelLsgxdmInfos == null || pModelLsgxdmInfos.Count == 0)
            {
                return;
            }
            _viewModel.Lsgxdm = pModelLsgxdmInfos[0].LSGXDM.ToString();
            _viewModel.Lsgxmc = pModelLsgxdmInfos[0].LSGXMC;
        }

        private void OnMdiChildUnLoaded(object sender, RoutedEventArgs e)
        {
            if (_viewModel == null)
            {
                return;
            }
            // Detaches before Unload, so commands raised afterwards no longer reach this window.
            _viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            _viewModel.Unload();
        }
    }
}
