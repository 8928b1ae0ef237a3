/*
 * A code-behind window that builds a combined report from the user's filters for region,
 * affiliation, school category and school, then opens it in a new MDI child. Command strings from
 * the view model either open modal pickers, whose OK callbacks write comma-joined code lists back
 * into the view model, or start the export on "Ok". The export checks the category codes against
 * the selected table index (0, 1 or 2). It then builds the summed report and one report per chosen
 * school on a background task, and shows them together on the UI thread. The print preview turns
 * split workbooks into XPS and merges them into one sequence for a modal preview.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WPF.MDI;

using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.School;
using IxvoLia.DataAccess.Xxlbdm;
using IxvoLia.DataTransService;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Unity;
using IxvoLia.View.bbdy;
using IxvoLia.View.jblr;
using IxvoLia.View.lsgxdm;
using IxvoLia.View.xxlbdm;
using IxvoLia.View.dqdm;
using IxvoLia.View.SchoolCode;

using IxvoLia.ExcelSpliter;
using System.IO;

using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using GemBox.Spreadsheet;

using System.Threading.Tasks;
using Beldevo.Model._2015;
using ModelSchoolInfo = IxvoLia.Model.ModelSchoolInfo;
using ModelRegionInfo = IxvoLia.Model.ModelRegionInfo;

namespace IxvoLia.View.jbdj
{
    /// <summary>
    /// Interaction logic for jbdj_2015.xaml
    /// </summary>
    public partial class Jbdj_2015 : MdiChild
    {
        /// <summary>
        /// Created in Init and shared by every handler; all filter state travels through its
        /// comma-joined code and name strings.
        /// </summary>
        JbdjViewModel_2015 viewModel;

        public Jbdj_2015()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Runs once from the constructor, after the XAML is loaded. The default region comes from
        /// the signed-in account and is used again by the region picker and by "reset".
        /// </summary>
        void Init()
        {
            this.viewModel = new JbdjViewModel_2015();
            this.viewModel.DefaulfDQDM = UserContext.Instance.Account.DQDM;
            this.DataContext = this.viewModel;
            this.Loaded += new RoutedEventHandler(MdiChild_Loaded);
            this.Unloaded += new RoutedEventHandler(MdiChild_Unloaded);
        }

        /// <summary>
        /// Loaded can fire more than once for a child that is re-hosted, so the handler is removed
        /// before it is added to keep a single command subscription.
        /// </summary>
        void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            this.viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            this.viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            this.viewModel.PropertyChanged += viewModel_PropertyChanged;

            this.Title = "基表叠加";
        }

        /// <summary>
        /// Keeps the WanZhongLei option in step with the chosen category codes; no other property
        /// change is handled.
        /// </summary>
        void viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                //根据学校类别代码 确定 万众累计 是否使用
                case "XXLBDMS":
                    // XXLBDMS is one comma-joined string, so Contains looks for each code's text
                    // inside it rather than comparing whole list items.
                    if (this.viewModel.XXLBDMS.Contains(411.ToString())
                        || this.viewModel.XXLBDMS.Contains(413.ToString())
                        || this.viewModel.XXLBDMS.Contains(61.ToString()))
                    {
                        this.viewModel.WanZhongLeiEnable = true;
                    }
                    else
                    { this.viewModel.WanZhongLeiEnable = false; 
                    // Clearing the value as well as disabling it stops a stale true from reaching
                    // GetDataSet, which takes WanZhongLeiContains as its last argument.
                    this.viewModel.WanZhongLeiContains = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Dispatches the view model's command strings. Picker cases only open a modal dialog and
        /// return; the dialog's OK callback changes the filters later. "Ok" runs the export, and an
        /// unmatched string does nothing.
        /// </summary>
        void OnStringArgCommandHandler(string args)
        {
            switch (args)
            {
                case "dqdm":
                    var dqdm = this.viewModel.DefaulfDQDM;
                    Action<object, ObservableCollection<ModelRegionInfo>> dqdmAction =
                        (obj, items) =>
                        {
                            // An empty or null selection leaves the filters unchanged, but the
                            // dialog is still closed below.
                            if (items != null && items.Count > 0)
                            {
                                this.viewModel.DQDMS = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                                // The school list is cleared because schools picked before may not
                                // belong to the new regions.
                                this.viewModel.XXDMS = string.Empty;
                            }
                            (obj as MdiChild).Close();
                        };
                    var switchReginA = new MutiSelectDqdm_2015();
                    // The picker opens with the account's default region rather than the current
                    // DQDMS selection.
                    switchReginA.LoadData(dqdm, false);
                    switchReginA.IsModal = true;
                    switchReginA.OnOKHandler += dqdmAction;
                    // Adding the modal child to the shared MDI container is what shows it; the
                    // callback closes it through the sender.
                    this.Container.Children.Add(switchReginA);
                    break;
                case "xxdm":
                    Action<object, ObservableCollection<ModelSchoolInfo>> xxdmAction =
                        (obj, items) =>
                        {
                            if (items != null && items.Count > 0)
                            {
                                // All four filters are rebuilt from the picked schools. For
                                // example, two schools in regions A and B with the same category
                                // give DQDMS "A,B" and a single XXLBDMS code, because each list is
                                // made distinct.
                                this.viewModel.DQDMS = string.Join(",", items.Select(itor => itor.DQDM).Distinct().ToArray());
                                this.viewModel.LSGXDMS = string.Join(",", items.Select(itor => itor.LSGXDM).Distinct().ToArray());
                                this.viewModel.XXLBDMS = string.Join(",", items.Select(itor => itor.XXLBDM).Distinct().ToArray());
                                this.viewModel.XXDMS = string.Join(",", items.Select(itor => itor.XXDM).Distinct().ToArray());
                            }
                            (obj as MdiChild).Close();
                        };
                    // Stays null when no region is chosen, so the school picker gets no region
                    // filter.
                    var regionDMS = (string[])null;
                    if (!string.IsNullOrEmpty(this.viewModel.DQDMS))
                    {
                        // Both the ASCII comma and the full-width comma are treated as separators,
                        // and empty pieces are dropped.
                        regionDMS = this.viewModel.DQDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    var lsgxdmFilter = xxdmMulti_2015.Converter(this.viewModel.LSGXDMS);
                    var xxlbdmFilter = xxdmMulti_2015.Converter(this.viewModel.XXLBDMS);
                    // With no category filter set, the full category table is loaded and split by
                    // leading digit, so table 0 only offers codes starting with "1" and table 1
                    // offers the rest. For table 2 the empty filter is passed on unchanged.
                    if (xxlbdmFilter == null || xxlbdmFilter.Length == 0)
                    {
                        var allxxlbdm = DALResolver.Instance.Resolve<IDALXxlbdm>().Select();
                        switch (this.viewModel.SelectedJTableName)
                        {
                            case 0:
                                xxlbdmFilter = allxxlbdm.Select(itor => itor.XXLBDM).Where(dm => dm.ToString().StartsWith("1")).ToArray();
                                break;
                            case 1:
                                xxlbdmFilter = allxxlbdm.Select(itor => itor.XXLBDM).Where(dm => !dm.ToString().StartsWith("1")).ToArray();
                                break;

                        }
                    }
                    // Level1 is also the value used when the table index matches none of the
                    // cases.
                    var xxdmSelectType = XXDMSelectType.Level1;
                    switch (this.viewModel.SelectedJTableName)
                    {
                        case 0:
                            xxdmSelectType = XXDMSelectType.Level1;
                            break;
                        case 1:
                            xxdmSelectType = XXDMSelectType.Level2;
                            break;
                        case 2:
                            xxdmSelectType = XXDMSelectType.Level1And2;
                            break;
                    }
                    var switchSchoolA = new xxdmMulti_2015();
                    switchSchoolA.LoadData(regionDMS, false, lsgxdmFilter, xxlbdmFilter, (short[])null);
                    switchSchoolA.IsModal = true;
                    switchSchoolA.SelectType = xxdmSelectType;
                    switchSchoolA.OnOKHandler += xxdmAction;
                    this.Container.Children.Add(switchSchoolA);
                    break;
                case "lsgx":
                    Action<object, List<ModelLsgxdmInfo>> lsgxAction =
                        (obj, items) =>
                        {
                            if (items != null && items.Count > 0)
                            {
                                this.viewModel.LSGXDMS = string.Join(",", items.Select(itor => itor.LSGXDM).Distinct().ToArray());
                                this.viewModel.XXDMS = string.Empty;
                            }
                            (obj as MdiChild).Close();
                        };
                    // Picking an affiliation clears the school list for the same reason as picking
                    // a region.
                    var lsgxdmA = new RelationCodeDialog();
                    lsgxdmA.IsModal = true;
                    lsgxdmA.OnOKHandler += lsgxAction;
                    lsgxdmA.LoadLsgxdmData();
                    this.Container.Children.Add(lsgxdmA);
                    break;
                case "xxlb":
                    Action<object, List<ModelXxlbdmInfo>> xxlbAction =
                        (obj, items) =>
                        {
                            if (items != null && items.Count > 0)
                            {
                                this.viewModel.XXLBDMS = string.Join(",", items.Select(itor => itor.XXLBDM).Distinct().ToArray());
                                this.viewModel.XXDMS = string.Empty;
                            }
                            (obj as MdiChild).Close();
                        };
                    // Table 0 limits the category dialog to J1 and table 1 to J2; any other index
                    // keeps All.
                    var xxlbFilter = SchoolTypeOptions.All;
                    switch (this.viewModel.SelectedJTableName)
                    {
                        case 0:
                            xxlbFilter = SchoolTypeOptions.J1;
                            break;
                        case 1:
                            xxlbFilter = SchoolTypeOptions.J2;
                            break;
                    }
                    var xxlbdmA = new InfoTypeCodeDialog();
                    xxlbdmA.IsModal = true;
                    xxlbdmA.XXLBFilter = xxlbFilter;
                    xxlbdmA.OnOKHandler += xxlbAction;
                    xxlbdmA.LoadXxlbdmData();
                    this.Container.Children.Add(xxlbdmA);
                    break;
                // The export path: validate, fill in default categories, build the summed setting,
                // then load the data off the UI thread.
                case "Ok":
                    {
                        // A region list is required; with none, nothing is loaded and the loading
                        // indicator is never shown.
                        if (string.IsNullOrEmpty(this.viewModel.DQDMS))
                        {
                            MessageBox.Show("地区代码不能为空");
                            return;
                        }

                        // When schools are chosen, their categories replace XXLBDMS so the table
                        // checks below test what the schools really are. One entry is written per
                        // school, without removing repeats.
                        if (!string.IsNullOrEmpty(this.viewModel.XXDMS))
                        {
                            var xxlbdms_1 = DALResolver.Instance.Resolve<IDALSchool>().SelectSchools(this.viewModel.XXDMS.Split(new char[] { ',', '，' })).Select(s => s.XXLBDM);
                            this.viewModel.XXLBDMS = string.Join(",", xxlbdms_1);
                        }

                        var userType = UserTypeDetailEnum.D0;
                        var repoter = Reporters.TEST1;
                        switch (this.viewModel.SelectedJTableName)
                        {
                            case 0:
                                userType = UserTypeDetailEnum.D0;
                                // An empty category list takes a fixed default set, which passes
                                // the "starts with 1" check below without being tested.
                                if (string.IsNullOrEmpty(this.viewModel.XXLBDMS))
                                {
                                    this.viewModel.XXLBDMS = "111,112,113,12";
                                }
                                else
                                {
                                    // Any code not starting with "1" rejects the export. For
                                    // example, "111,211" fails because of "211".
                                    if (Array.Exists(this.viewModel.XXLBDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries), itor => !itor.StartsWith("1")))
                                    {
                                        MessageBox.Show("基1系列表只能选择高校系列学校代码");
                                        return;
                                    }
                                }
                                repoter = Reporters.TEST1;
                                break;
                            case 1:
                                userType = UserTypeDetailEnum.D1;
                                if (string.IsNullOrEmpty(this.viewModel.XXLBDMS))
                                {
                                    this.viewModel.XXLBDMS = "211,212,22,23,24,411,412,413,414,415,416,421,422,61,62,71,72,8,91,92,931,932,933,934,941";
                                }
                                else
                                {
                                    //基2 不含 基1
                                    if (Array.Exists(this.viewModel.XXLBDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries), itor => itor.StartsWith("1")))
                                    {
                                        MessageBox.Show("基2系列表只能选择非高校系列学校代码");
                                        return;
                                    }
                                }
                                repoter = Reporters.TEST2;
                                break;
                            case 2:
                                userType = UserTypeDetailEnum.D8;
                                // An empty list is allowed here and gets no default. A non-empty
                                // list needs at least one code starting with "1" and one that does
                                // not, so "111,411" passes and "111,112" fails.
                                if (!string.IsNullOrEmpty(this.viewModel.XXLBDMS))
                                {
                                    if (!(Array.Exists(this.viewModel.XXLBDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries), itor => itor.StartsWith("1"))
                                    && Array.Exists(this.viewModel.XXLBDMS.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries), itor => !itor.StartsWith("1"))))
                                    {
                                        MessageBox.Show("跨表叠加必须同时选择高校类别代码与非高校类别代码");
                                        return;
                                    }
                                }
                                repoter = Reporters.TEST3;
                                break;
                        }

                        // Set before the task starts; it is cleared either by the success callback
                        // or by the fault continuation.
                        this.viewModel.LoadingVisible = true;

                        // The report layout is read for the current year and for the report type
                        // chosen above.
                        var reporterConfig = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, repoter);

                        var dqdms = jbdjExporter.Converter(this.viewModel.DQDMS);

                        var dqmcs = jbdjExporter.Converter(this.viewModel.DQMCS);

                        var xxdms = jbdjExporter.Converter(this.viewModel.XXDMS);

                        var xxmcs = jbdjExporter.Converter(this.viewModel.XXMCS);

                        // Affiliation and category codes use the same converter as the school
                        // picker's filters; the other lists use the exporter's converter.
                        var lsgxdms = xxdmMulti_2015.Converter(this.viewModel.LSGXDMS);

                        var lsgxmcs = jbdjExporter.Converter(this.viewModel.LSGXMCS);

                        var xxlbdms = xxdmMulti_2015.Converter(this.viewModel.XXLBDMS);

                        var xxlbmcs = jbdjExporter.Converter(this.viewModel.XXLBMCS);

                        JTableSetting jsetting = new JTableSetting();

                        jsetting.DWDMS = xxdms;

                        // DWDM holds the whole comma-joined school list, because this setting
                        // describes the combined result and not one school.
                        jsetting.DWDM = this.viewModel.XXDMS;

                        // A fixed unit name labels the summed report, which is listed first in the
                        // collection view.
                        jsetting.DWMC = "叠加合计";

                        jsetting.DQDMS = dqdms;

                        jsetting.DQDM = this.viewModel.DQDMS;

                        jsetting.DQMC = this.viewModel.DQMCS;

                        jsetting.LSGXDMS = lsgxdms;

                        jsetting.LSGXMC = this.viewModel.LSGXMCS;

                        jsetting.XXLBDMS = xxlbdms;

                        jsetting.XXLBMC = this.viewModel.XXLBMCS;

                        // Data loading runs off the UI thread, and every UI change is marshalled
                        // back through Dispatcher.Invoke.
                        Task.Factory.StartNew(() =>
                        {
                            var jsettings = new List<JTableSetting>();
                            var eachschool = new List<ModelSchoolInfo>();
                            var sch = DALResolver.Instance.Resolve<IDALSchool>();
                            // With no schools chosen, eachschool stays empty and only the summed
                            // report is produced.
                            if (!string.IsNullOrEmpty(this.viewModel.XXDMS))
                            {
                                foreach (var xxdm in xxdms)
                                {
                                    var one = sch.SelectDetail(xxdm, false);
                                    eachschool.Add(one);
                                }
                            }

                                foreach (var itor in eachschool)
                                {
                                    // Each school gets its own setting, copied from its stored
                                    // detail, so it can be shown beside the total.
                                    var eachitor = new JTableSetting();
                                    eachitor.DWDM = itor.XXDM;
                                    eachitor.DWMC = itor.XXMC;

                                    eachitor.DQDM = itor.DQDM;
                                    eachitor.DQMC = itor.DQMC;

                                    eachitor.LSGXDM = itor.LSGXDM;
                                    eachitor.LSGXMC = itor.LSGXMC;

                                    eachitor.XXLBDM = itor.XXLBDM;
                                    eachitor.XXLBMC = itor.XXLBMC;

                                    eachitor.CXFLDM = itor.CXFLDM;
                                    eachitor.CXFLMC = itor.CXFLMC;

                                    eachitor.JGS = (int)itor.JGS;

                                    jsettings.Add(eachitor);
                                }

                            // The list order sets the display order: the summed report first, then
                            // the schools in the order of xxdms.
                            var reporterSettingList = new List<ReporterSetting>();
                            //加载报表数据
                            var dataSet = jbdjExporter.GetDataSet(repoter, userType, reporterConfig, jsetting, dqdms, dqmcs, xxdms, xxmcs, lsgxdms, lsgxmcs, xxlbdms, xxlbmcs, this.viewModel.WanZhongLeiContains);

                            reporterSettingList.Add(new ReporterSetting(jsetting, reporterConfig, dataSet));

                            foreach (var itor in jsettings)
                            {
                                // The per-school report type depends on that school's own category
                                // and not on the selected table. This is why a cross-table export
                                // (index 2) can hold both kinds.
                                var re = Reporters.TEST1;

                                //以1起头的学校类别代码为高校系列
                                if (itor.XXLBDM.ToString().StartsWith("1"))
                                {
                                    re = Reporters.TEST1;
                                }
                                else
                                {
                                    re = Reporters.TEST2;
                                }

                                var reporterConfig1 = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, re);

                                var dataAchieve = new IxvoLia.View.jblr.DataBaseDataAchieve();

                                // Each distinct data table named in the layout is read once for
                                // this school's unit code.
                                var retable_names = reporterConfig1.Tables.Select(iterator => iterator.DataTableName).Distinct().ToArray();

                                var ds = dataAchieve.Achieve(retable_names, itor.DWDM);

                                reporterSettingList.Add(new ReporterSetting(itor, reporterConfig1, ds));
                            }

                            // Invoke blocks until the UI work ends, so an exception thrown while
                            // building the view also faults the task and reaches the continuation
                            // below.
                            this.Dispatcher.Invoke((Action)(() =>
                            {

                                var view = new JTableCollectionView(this.Container);
                                view.JBDJShow(reporterSettingList);

                                // Print and preview requests from the collection view come back to
                                // this window's handlers.
                                view.OnPrintPreviewHandler += view_OnPrintPreviewHandler;
                                view.OnPrintHandler += view_OnPrintHandler;

                                var container = new MdiChild()
                                {
                                    Content = view,
                                    Title = string.Format("基表叠加 [{0}]", string.Join("|", this.viewModel.DQMCS, this.viewModel.XXMCS, this.viewModel.LSGXMCS, this.viewModel.XXLBMCS))
                                };

                                this.Container.Children.Add(container);

                                // On success the indicator is cleared here, after the result
                                // window has been added.
                                this.viewModel.LoadingVisible = false;
                            }));

                        }).ContinueWith(t => this.Dispatcher.Invoke((Action)(() =>
                        {
                            this.viewModel.LoadingVisible = false;
                            MessageBox.Show(t.Exception.GetBaseException().Message);
                        })), TaskContinuationOptions.OnlyOnFaulted);
                    }
                    break;
                // Closing this child also raises Unloaded, which unsubscribes from the view model.
                case "Cancel":
                    this.Close();
                    break;
                // Returns to the account's default region and clears the other filters. It also
                // triggers the XXLBDMS handler, which disables WanZhongLei.
                case "reset":
                    this.viewModel.DQDMS = this.viewModel.DefaulfDQDM;
                    this.viewModel.XXDMS = string.Empty;
                    this.viewModel.LSGXDMS = string.Empty;
                    this.viewModel.XXLBDMS = string.Empty;
                    break;

            }
        }

        /// <summary>
        /// Preview path: split the workbooks into files, save each file as XPS next to it, merge
        /// the sequences and show them modally. A new GUID per call keeps the split output of
        /// separate previews apart.
        /// </summary>
        void view_OnPrintPreviewHandler(object arg1, string arg2, List<GenericKV<string, GemBox.Spreadsheet.ExcelFile, string>> arg3)
        {
            var uid = Guid.NewGuid().ToString();
            var splitFiles = BaoBiaoPrinterInterface.JTableSpliterFiles(UserContext.Instance.CurrentYear, uid, arg3);

            var xpssources = new List<FixedDocumentSequence>();
            var xpsdocs = new List<XpsDocument>();

            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

            foreach (var itor in splitFiles)
            {
                // For example, a split file "a.xlsx" becomes "a<guid>.xps" in the same folder.
                var excelFile = GemBox.Spreadsheet.ExcelFile.Load(itor.FilePath);
                var xpsTmpPath = Path.Combine(Path.GetDirectoryName(itor.FilePath), string.Format("{0}{1}.xps", Path.GetFileNameWithoutExtension(itor.FilePath), Guid.NewGuid().ToString()));
                excelFile.Save(xpsTmpPath, SaveOptions.XpsDefault);
                // The XPS package is opened read-only and kept open until the preview closes,
                // because the pages of its sequence are loaded from it while shown. Each temp
                // file name gets a new GUID so repeated previews of the same sheet do not collide.
                var doc = new XpsDocument(xpsTmpPath, FileAccess.Read);
                xpsdocs.Add(doc);
                xpssources.Add(doc.GetFixedDocumentSequence());
            }

            // The first sequence is changed in place and receives the pages of all the others.
            var xpssource = MergeXpsDocument(xpssources);

            var preview = new jblrPrintPreview();
            preview.Owner = Application.Current.MainWindow;
            preview.Preview(arg2, xpssource);
            // ShowDialog blocks, so the XPS packages are closed only after the preview window has
            // been closed.
            preview.ShowDialog();
            foreach (var doc in xpsdocs)
            {
                doc.Close();
            }
        }

        /// <summary>
        /// Needs at least one sequence, since index 0 is read without a check. Later sequences are
        /// not moved: each of their references is copied into a new DocumentReference, because a
        /// reference already belongs to its own sequence.
        /// </summary>
        public static FixedDocumentSequence MergeXpsDocument(IList<FixedDocumentSequence> xpsDocmentList)
        {

            var returnFixedDocument = xpsDocmentList[0];

            for (int i = 1; i < xpsDocmentList.Count; i++)
            {
                foreach (var d in xpsDocmentList[i].References)
                {
                    var newD = new DocumentReference();

                    FillDocumentReference(newD, d);

                    returnFixedDocument.References.Add(newD);
                }
            }

            return returnFixedDocument;
        }

        /// <summary>
        /// Copies a reference in one of two ways. If the source has a base URI, the target gets the
        /// same Source and BaseUri and so resolves the same document. If not, the document is
        /// loaded with forced reload and set directly, and a null result leaves the target empty.
        /// </summary>
        static void FillDocumentReference(DocumentReference target, DocumentReference source)
        {
            if (((System.Windows.Markup.IUriContext)source).BaseUri != null)
            {
                target.Source = source.Source;
                ((System.Windows.Markup.IUriContext)target).BaseUri = ((System.Windows.Markup.IUriContext)source).BaseUri;
            }
            else
            {
                var fixedDoc = source.GetDocument(true);
                if (fixedDoc != null)
                {
                    target.SetDocument(fixedDoc);
                }
            }
        }

        /// <summary>
        /// Printing skips the preview and passes the workbooks with a new GUID per print job.
        /// </summary>
        void view_OnPrintHandler(object arg1, string arg2, List<GenericKV<string, GemBox.Spreadsheet.ExcelFile, string>> arg3)
        {
            var uid = Guid.NewGuid().ToString();
            BaoBiaoPrinterInterface.PrintJTable(uid, arg3);
        }

        /// <summary>
        /// Guards against a null view model, then detaches the command handler attached in Loaded
        /// before letting the view model release its own state.
        /// </summary>
        void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            if (this.viewModel == null)
            {
                return;
            }

            this.viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            this.viewModel.Unload();
        }
    }
}
