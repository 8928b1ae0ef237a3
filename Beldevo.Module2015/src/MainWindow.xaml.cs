/*
 * Opens the program's views inside an MDI container from the main menu. Every menu item shares one
 * click handler, which reads the item's Tag string and adds a newly built view as a child of
 * mdiContainer. Nothing here tracks which views are open, so each click creates another instance,
 * even of a view that is already showing.
 */
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Module2015
{
    /// <summary>
    /// The 2015 edition's entry window, named in ConfigFiles\AssemblyInfos.xml: one menu item per
    /// view that no other view opens; each adds its view to the MDI container, and the views open
    /// the rest through their Container.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set by nfqh.Switch just before it closes this window for another year.
        /// </summary>
        public bool IsSwitchYear { get; set; }

        public MainWindow()
        {
            // InitializeComponent creates the XAML elements, mdiContainer among them, so it has to
            // run before any menu click reaches the handler.
            InitializeComponent();
        }

        /// <summary>
        /// The sender must be a MenuItem, or the cast below throws InvalidCastException.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The Tag is cast to string, so a Tag of any other type throws. Matching is exact and
            // case-sensitive, so "Jblr_2015" would not open jblr_2015.
            switch ((string)((MenuItem)sender).Tag)
            {
                // Each case pairs one Tag value with one view type. A new view needs both a menu
                // item carrying its Tag and a case here.
                case "jblr_2015":
                    mdiContainer.Children.Add(new jblr.jblr_2015());
                    break;
                case "BaseTableCheckWindow":
                    mdiContainer.Children.Add(new jbjy.BaseTableCheckWindow());
                    break;
                case "BaseTableCompareWindow":
                    mdiContainer.Children.Add(new jbysnsjdb.BaseTableCompareWindow());
                    break;
                case "ValidationTipsWindow":
                    mdiContainer.Children.Add(new ValidationTips.ValidationTipsWindow());
                    break;
                case "Jyxx_2015":
                    mdiContainer.Children.Add(new jyxx.Jyxx_2015());
                    break;
                case "CustomFormulaWindow":
                    mdiContainer.Children.Add(new CustomFormula.CustomFormulaWindow());
                    break;
                case "EducationEntryWindow":
                    mdiContainer.Children.Add(new EducationEntry.EducationEntryWindow());
                    break;
                case "sjsb_2015":
                    mdiContainer.Children.Add(new DataReport.sjsb_2015());
                    break;
                case "DataReceiveForm":
                    mdiContainer.Children.Add(new sjjs.DataReceiveForm());
                    break;
                case "sjxf_2015":
                    mdiContainer.Children.Add(new DataExport.sjxf_2015());
                    break;
                case "DbfExportWindow":
                    mdiContainer.Children.Add(new DbfExport.DbfExportWindow());
                    break;
                case "bbcx_2015":
                    mdiContainer.Children.Add(new ReportQuery.bbcx_2015());
                    break;
                case "ksxx_2015":
                    mdiContainer.Children.Add(new ksxx.ksxx_2015());
                    break;
                case "dmcx_2015":
                    mdiContainer.Children.Add(new dmcx.dmcx_2015());
                    break;
                case "xzhz_2015":
                    mdiContainer.Children.Add(new PlanDialogs.xzhz_2015());
                    break;
                case "AnalysisTableForm":
                    mdiContainer.Children.Add(new Analysis.AnalysisTableForm());
                    break;
                case "Snfxb_2015":
                    mdiContainer.Children.Add(new Analysis.Snfxb_2015());
                    break;
                case "ReportGenerationForm":
                    mdiContainer.Children.Add(new ReportGeneration.ReportGenerationForm());
                    break;
                case "Bbdy_2015":
                    mdiContainer.Children.Add(new bbdy.Bbdy_2015());
                    break;
                case "sjbf_2015":
                    mdiContainer.Children.Add(new sjbf.sjbf_2015());
                    break;
                case "sjhy_2015":
                    mdiContainer.Children.Add(new sjhy.sjhy_2015());
                    break;
                case "Nfsjbgl_2015":
                    mdiContainer.Children.Add(new nfsjbgl.Nfsjbgl_2015());
                    break;
                // ContactUsWindow opens the same way as the data views, as an MDI child and not as
                // a separate top-level window.
                case "ContactUsWindow":
                    mdiContainer.Children.Add(new ContactUs.ContactUsWindow());
                    break;
                // The switch has no default, so a null Tag or an unlisted one is ignored and no
                // view opens.
                case "zxtc_2015":
                    mdiContainer.Children.Add(new zxtc.zxtc_2015());
                    break;
            }
        }
    }
}
