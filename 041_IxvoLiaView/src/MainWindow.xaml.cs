using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.View
{
    /// <summary>
    /// The 2016 edition's entry window, named in ConfigFiles\AssemblyInfos.xml: one menu item per
    /// view that no other view in the build opens, and the year data management window; each adds
    /// its view to the MDI container, and the views open the rest through their Container.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set by nfqh.Switch just before it closes this window for another year.
        /// </summary>
        public bool IsSwitchYear { get; set; }

        public MainWindow()
        {
            InitializeComponent();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            switch ((string)((MenuItem)sender).Tag)
            {
                case "jblr_jblr_2015":
                    mdiContainer.Children.Add(new jblr.jblr_2015());
                    break;
                case "jbdj_Jbdj_2015":
                    mdiContainer.Children.Add(new jbdj.Jbdj_2015());
                    break;
                case "jbjy_Jbjy_2015":
                    mdiContainer.Children.Add(new jbjy.Jbjy_2015());
                    break;
                case "jbjyzt_jbjyzt_2015":
                    mdiContainer.Children.Add(new jbjyzt.jbjyzt_2015());
                    break;
                case "Validation_VerifyInfoWindow":
                    mdiContainer.Children.Add(new Validation.VerifyInfoWindow());
                    break;
                case "jytsxxsm_Jytsxxsm_2015":
                    mdiContainer.Children.Add(new jytsxxsm.Jytsxxsm_2015());
                    break;
                case "zdyjygs_zdyjygs_2015":
                    mdiContainer.Children.Add(new zdyjygs.zdyjygs_2015());
                    break;
                case "ValueEntry_ValueEntryWindow":
                    mdiContainer.Children.Add(new ValueEntry.ValueEntryWindow());
                    break;
                case "SchoolNoData_ReportEntryView":
                    mdiContainer.Children.Add(new SchoolNoData.ReportEntryView());
                    break;
                case "sjsb_sjsb_2015":
                    mdiContainer.Children.Add(new sjsb.sjsb_2015());
                    break;
                case "sjjs_DataReceiveWindow":
                    mdiContainer.Children.Add(new sjjs.DataReceiveWindow());
                    break;
                case "Dispatch_sjxf_2015":
                    mdiContainer.Children.Add(new Dispatch.sjxf_2015());
                    break;
                case "csjl_csjl_2016":
                    mdiContainer.Children.Add(new csjl.csjl_2016());
                    break;
                case "dbfsjdc_dbfsjdc_2015":
                    mdiContainer.Children.Add(new dbfsjdc.dbfsjdc_2015());
                    break;
                case "bbcx_zbcx_2015":
                    mdiContainer.Children.Add(new bbcx.zbcx_2015());
                    break;
                case "bbcx_fxbcx_2015":
                    mdiContainer.Children.Add(new bbcx.fxbcx_2015());
                    break;
                case "FxbReport_Fxb_2015":
                    mdiContainer.Children.Add(new FxbReport.Fxb_2015());
                    break;
                case "FxbReport_RegionCodeChangeView":
                    mdiContainer.Children.Add(new FxbReport.RegionCodeChangeView());
                    break;
                case "ReportComparison_ReportComparisonView":
                    mdiContainer.Children.Add(new ReportComparison.ReportComparisonView());
                    break;
                case "ksxx_ksxx_2015":
                    mdiContainer.Children.Add(new ksxx.ksxx_2015());
                    break;
                case "dmcx_CodeQueryView":
                    mdiContainer.Children.Add(new dmcx.CodeQueryView());
                    break;
                case "dmdr_CodeUpdateWindow":
                    mdiContainer.Children.Add(new dmdr.CodeUpdateWindow());
                    break;
                case "DataBackup_DataBackupView":
                    mdiContainer.Children.Add(new DataBackup.DataBackupView());
                    break;
                case "sjhy_sjhy_2015":
                    mdiContainer.Children.Add(new sjhy.sjhy_2015());
                    break;
                case "DataBackupManage_Nfsjbgl_2015":
                    mdiContainer.Children.Add(new DataBackupManage.Nfsjbgl_2015());
                    break;
                case "zxtc_zxtc_2015":
                    mdiContainer.Children.Add(new zxtc.zxtc_2015());
                    break;
            }
        }
    }
}
