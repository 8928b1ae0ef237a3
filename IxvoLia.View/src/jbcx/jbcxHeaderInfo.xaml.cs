/*
 * Header panel whose fields feed a comparison view. Region and school pickers open as modal child
 * windows in the injected MDI container, and their callbacks write the chosen codes into the
 * shared view model that is also the DataContext. The comparison action checks the prior-year
 * setting, copies the school and region codes into the JTableDataCompar2014 singleton, and opens a
 * JBDBTemplate built on the same view model. Container must be set before any button is clicked.
 */
using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using IxvoLia.Model;
using IxvoLia.View.jblr;
using System;
using System.Collections.ObjectModel;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using WPF.MDI;

namespace IxvoLia.View.jbcx
{
    public partial class jbcxHeaderInfo : UserControl
    {
        /// <summary>
        /// Host for every dialog this panel opens; it is never assigned here, so the owner must
        /// supply it.
        /// </summary>
        public WPF.MDI.MdiContainer Container { get; set; }


        public JBViewModel ViewModel
        {
            get
            {
                return _ViewModel;
            }
        }

        /// <summary>
        /// Reads the combo box's current selection each time; null when nothing is picked.
        /// </summary>
        public ModelComparedSetting LastYearDatabaseInfo
        {
            get
            {
                return cboLastYearAccount.SelectedComparedSetting;
            }
        }

        /// <summary>
        /// Created once with the control, so bindings and every picker callback share one instance.
        /// </summary>
        JBViewModel _ViewModel = new JBViewModel();
        public jbcxHeaderInfo()
        {
            InitializeComponent();
            // Bound in the constructor so the XAML bindings and the code-behind writes target the
            // same object.
            this.DataContext = ViewModel;
        }



        private void OnOKSelectGuoLuBiaoDQDMHandler(object obj, ModelRegionInfo arg2)
        {
            if (arg2 == null || _ViewModel == null)
            {
                return;
            }
            _ViewModel.DQDM = arg2.DQDM;
            _ViewModel.DQMC = arg2.DQMC;
            _ViewModel.SelectedRegionInfo = arg2;
        }

        //点击地区代码
        private void dqdm_Click(object sender, RoutedEventArgs e)
        {
            // A double-click applies a non-null pick and then closes the dialog whether or not
            // anything was picked.
            Action<object, ModelRegionInfo> onMouseDoubleClickHandler = (object obj, ModelRegionInfo model) =>
                {
                    if (model != null)
                    {
                        OnOKSelectGuoLuBiaoDQDMHandler(obj, model);
                    }

                    MdiChild childWindow = obj as MdiChild;
                    childWindow.Close();
                };
            View.dqdm.RegionCodeDialog dqdm_2015_fet = new View.dqdm.RegionCodeDialog();
            dqdm_2015_fet.IsModal = true;
            dqdm_2015_fet.Width = 1000;
            dqdm_2015_fet.Height = 600;
            dqdm_2015_fet.BottomCtrlVisible = true;
            dqdm_2015_fet.OnMouseDoubleClickHandler += onMouseDoubleClickHandler;
            // Removing before adding keeps the handler attached once, even if this block runs
            // again on the same dialog.
            dqdm_2015_fet.OnOKHandler -= OnOKSelectGuoLuBiaoDQDMHandler;
            dqdm_2015_fet.OnOKHandler += OnOKSelectGuoLuBiaoDQDMHandler;

            // The dialog is seeded with the logged-in account's DQDM, not with the value already
            // in the view model.
            dqdm_2015_fet.LoadData(UserContext.Instance.Account.DQDM, false);

            Container.Children.Add(dqdm_2015_fet);
        }
        private void SetDataByRegionInfo(object ob, ModelRegionInfo regionInfo)
        {
            if (regionInfo != null)
            {

                ViewModel.DQDM = regionInfo.DQDM;
                ViewModel.DQMC = regionInfo.DQMC;

            }
        }

        /// <summary>
        /// Each field is de-duplicated on its own, so positions no longer line up across fields:
        /// schools with DQDM "A","A" and XXDM "1","2" give DQDM "A" and XXDM "1,2".
        /// </summary>
        private void SetDataByRegionInfo(object ob, ObservableCollection<ModelSchoolInfo> items)
        {
            if (items != null)
            {
                ViewModel.DQDM = string.Join(",", (from itor in items select itor.DQDM).Distinct().ToArray());
                ViewModel.LSGXDM = string.Join(",", (from itor in items select itor.LSGXDM).Distinct().ToArray());
                ViewModel.XXLBDM = string.Join(",", (from itor in items select itor.XXLBDM).Distinct().ToArray());
                ViewModel.XXDM = string.Join(",", (from itor in items select itor.XXDM).Distinct().ToArray());
                ViewModel.XXMC = string.Join(",", (from itor in items select itor.XXMC).Distinct().ToArray());



            }

        }
        private void SetDataByRegionInfo(object ob, ModelSchoolInfo item)
        {
            if (item != null)
            {

                ViewModel.DQDM = item.DQDM;
                // The single-school pick stores the LSGXDM and XXLBDM codes, as the
                // multi-school overload does.
                ViewModel.LSGXDM = item.LSGXDM.ToString();

                ViewModel.XXLBDM = item.XXLBDM.ToString();
                ViewModel.XXDM = item.XXDM;
                ViewModel.XXMC = item.XXMC;

            }

        }

        private void xxdm_Click(object sender, RoutedEventArgs e)
        {
            Action<object, ModelSchoolInfo> onMouseDoubleClickHandler = (object obj, ModelSchoolInfo model) =>
            {
                if (model != null)
                {
                    SetDataByRegionInfo(obj, model);
                }

                MdiChild childWindow = obj as MdiChild;
                childWindow.Close();
            };
        

            View.SchoolCode.xxdmsingle_2015 listCommonPopupBox = new View.SchoolCode.xxdmsingle_2015();
            // Seeded with the DQDM currently in the view model, so a region chosen first carries
            // into the school picker.
            listCommonPopupBox.LoadData(ViewModel.DQDM,false);
            listCommonPopupBox.IsModal = true;

            listCommonPopupBox.OnMouseDoubleClickHandler += onMouseDoubleClickHandler;

            // OK reuses the double-click lambda, so both paths apply the pick and close the
            // dialog.
            listCommonPopupBox.OnOKHandler += onMouseDoubleClickHandler;
            Container.Children.Add(listCommonPopupBox);
        }

        //显示对比表
        private void action_Click(object sender, RoutedEventArgs e)
        {
            // Without a prior-year setting and its LastDataBase there is nothing to compare, so
            // the user is told and nothing opens.
            if (LastYearDatabaseInfo == null || LastYearDatabaseInfo.LastDataBase == null)
            {
                MessageBox.Show("选择往年账套进行对比！");
                return;
            }

            //准备数据
            JTableDataCompar2014.Instance.comparSetting = LastYearDatabaseInfo;
            // The singleton is filled before the template is created and initialised, and the
            // template gets the same view model.
            JTableDataCompar2014.Instance.SchoolCode = this.ViewModel.XXDM;
            JTableDataCompar2014.Instance.UnitCode = this.ViewModel.DQDM;

            JBDBTemplate jbdbTemplate = new JBDBTemplate(ViewModel);
            jbdbTemplate.InitView();
            jbdbTemplate.IsModal = true;
            Container.Children.Add(jbdbTemplate);
        }
    }
}
