/*
 * Header panel that collects a region, a school and a prior-year account into a JBViewModel, then
 * opens a comparison window. The region and school buttons open selector windows as modal MDI
 * children of Container. Their callbacks copy the chosen codes into the view model, and choosing a
 * region clears the school code and name. The compare button checks the prior-year account and
 * passes it, with the school and region codes, to the shared JTableDataCompar2014 instance. It
 * then shows a JBDBTemplate built on the same view model.
 */
using Beldevo.Year_2017_Rep.BusinessRelatedControl;
using IxvoLia.Configuration;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace Beldevo.Year_2017_Rep.View.jbcx
{
    /// <summary>
    /// jbcxHeaderInfo.xaml 的交互逻辑
    /// </summary>
    public partial class jbcxHeaderInfo : UserControl
    {
        #region property

        /// <summary>
        /// Must be assigned by the owner before a button is clicked, because the selectors and the
        /// comparison window are added to its Children.
        /// </summary>
        public MdiContainer Container { get; set; }

        public JBViewModel ViewModel
        {
            get
            {
                return this._ViewModel;
            }
        }

        public IxvoLia.Model.ModelComparedSetting LastYearDatabaseInfo
        {
            get
            {
                return this.cboLastYearAccount.SelectedComparedSetting;
            }
        }
        #endregion

        #region private
        /// <summary>
        /// One view model for the control's lifetime; it is the DataContext and is also passed to
        /// JBDBTemplate.
        /// </summary>
        JBViewModel _ViewModel = new JBViewModel();
        #endregion

        #region ctor
        public jbcxHeaderInfo()
        {
            InitializeComponent();
            this.DataContext = this.ViewModel;
        }
        #endregion

        #region method
        /// <summary>
        /// Serves both the region selector's OK event and its double-click callback. A new region
        /// clears the school code and name, and only this path sets SelectedRegionInfo.
        /// </summary>
        private void OnOKSelectGuoLuBiaoDQDMHandler(object obj, IxvoLia.Model.ModelRegionInfo arg2)
        {
            if (arg2 == null || _ViewModel == null) return;

            _ViewModel.DQDM = arg2.DQDM;
            _ViewModel.DQMC = arg2.DQMC;
            _ViewModel.XXDM = string.Empty;
            _ViewModel.XXMC = string.Empty;
            _ViewModel.SelectedRegionInfo = arg2;
        }
        /// <summary>
        /// Unlike the OK handler, this overload copies only code and name and leaves the school
        /// fields and SelectedRegionInfo untouched.
        /// </summary>
        private void SetDataByRegionInfo(object ob, IxvoLia.Model.ModelRegionInfo regionInfo)
        {
            if (regionInfo != null)
            {
                ViewModel.DQDM = regionInfo.DQDM;
                ViewModel.DQMC = regionInfo.DQMC;
            }
        }

        private void SetDataByRegionInfo(object ob, System.Collections.ObjectModel.ObservableCollection<IxvoLia.Model.ModelSchoolInfo> items)
        {
            if (items != null)
            {
                // Each field becomes a comma-joined list of its own distinct values, so positions
                // in the lists do not line up across fields. For example, schools S1 and S2 in
                // region R give DQDM "R" and XXDM "S1,S2".
                ViewModel.DQDM = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                ViewModel.LSGXDM = string.Join(",", items.Select(itor => itor.LSGXDM).Distinct().ToArray());
                ViewModel.XXLBDM = string.Join(",", items.Select(itor => itor.XXLBDM).Distinct().ToArray());
                ViewModel.XXDM = string.Join(",", items.Select(itor => itor.XXDM).Distinct().ToArray());
                ViewModel.XXMC = string.Join(",", items.Select(itor => itor.XXMC).Distinct().ToArray());
            }
        }
        /// <summary>
        /// Single-school overload: copies the five fields directly, turning LSGXDM and XXLBDM into
        /// strings.
        /// </summary>
        private void SetDataByRegionInfo(object ob, IxvoLia.Model.ModelSchoolInfo item)
        {
            if (item != null)
            {
                ViewModel.DQDM = item.DQDM;
                ViewModel.LSGXDM = item.LSGXDM.ToString();
                ViewModel.XXLBDM = item.XXLBDM.ToString();
                ViewModel.XXDM = item.XXDM;
                ViewModel.XXMC = item.XXMC;
            }
        }
        private void dqdm_Click(object sender, RoutedEventArgs e)
        {
            // Double-click callback: a non-null pick goes through the OK handler, and the window
            // passed as obj is closed either way.
            Action<object, IxvoLia.Model.ModelRegionInfo> actionSelected =
                 new Action<object, IxvoLia.Model.ModelRegionInfo>((object obj, IxvoLia.Model.ModelRegionInfo model) =>
                 {
                     if (model != null)
                         this.OnOKSelectGuoLuBiaoDQDMHandler(obj, model); 
                        (obj as MdiChild).Close();
                 });
            var dqdmCtrl = new dqdm.dqdm_2015();
            dqdmCtrl.IsModal = true;
            dqdmCtrl.Width = 1000;
            dqdmCtrl.Height = 600;
            dqdmCtrl.BottomCtrlVisible = true;
            dqdmCtrl.OnMouseDoubleClickHandler += actionSelected;
            // Removing before adding keeps a single OK subscription to this handler.
            dqdmCtrl.OnOKHandler -= OnOKSelectGuoLuBiaoDQDMHandler;
            dqdmCtrl.OnOKHandler += OnOKSelectGuoLuBiaoDQDMHandler;
            // Regions are loaded under the logged-in account's region code.
            dqdmCtrl.LoadData(UserContext.Instance.Account.DQDM, false);
            Container.Children.Add(dqdmCtrl);
        }

        private void xxdm_Click(object sender, RoutedEventArgs e)
        {
            Action<object, IxvoLia.Model.ModelSchoolInfo> actionSelected =
                 new Action<object, IxvoLia.Model.ModelSchoolInfo>((object obj, IxvoLia.Model.ModelSchoolInfo model) =>
                 {
                     if (model != null)
                     {
                         this.SetDataByRegionInfo(obj, model);
                     }
                     (obj as MdiChild).Close();
                 });
            var xxdmCtrl = new xxdm.xxdmsingle_2015();
            // Schools are listed for the region currently in the view model, so picking a region
            // first narrows this list.
            xxdmCtrl.LoadData(ViewModel.DQDM, false);
            xxdmCtrl.IsModal = true;
            xxdmCtrl.OnMouseDoubleClickHandler += actionSelected;
            // One callback serves both OK and double-click, so each copies a non-null school and
            // closes the selector.
            xxdmCtrl.OnOKHandler += actionSelected;
            Container.Children.Add(xxdmCtrl);
        }

        private void action_Click(object sender, RoutedEventArgs e)
        {
            // Comparison needs a prior-year account that has a database; otherwise the user is
            // asked to choose one.
            if (LastYearDatabaseInfo == null || LastYearDatabaseInfo.LastDataBase == null)
            {
                MessageBox.Show("选择往年账套进行对比！");
                return;
            }
            // A region code containing 99A, 99B or 99C is refused, even inside a comma-joined
            // list.
            if (this.ViewModel.DQDM.Contains("99A") || this.ViewModel.DQDM.Contains("99B") || this.ViewModel.DQDM.Contains("99C"))
            {
                MessageBox.Show("当前版本不能选择基补统计数据进行对比！");
                return;
            }
            // These settings are put on the shared JTableDataCompar2014 instance before the
            // template is created, with DWDM receiving the region code.
            Beldevo.Year_2017_Rep.View.jblr.JTableDataCompar2014.Instance.comparSetting = LastYearDatabaseInfo;
            Beldevo.Year_2017_Rep.View.jblr.JTableDataCompar2014.Instance.XXDM = this.ViewModel.XXDM;
            Beldevo.Year_2017_Rep.View.jblr.JTableDataCompar2014.Instance.DWDM = ViewModel.DQDM;
            JBDBTemplate jbTABTemplate = new JBDBTemplate(this.ViewModel);
            // The window is shown only when InitView returns true; otherwise it is dropped here
            // without a message.
            bool b = jbTABTemplate.InitView();
            if (b)
            {
                jbTABTemplate.IsModal = true;
                Container.Children.Add(jbTABTemplate);
            }
        }
        #endregion
    }
}
