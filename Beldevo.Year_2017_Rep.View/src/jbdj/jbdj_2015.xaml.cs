/*
 * Collects region, school, affiliation and school-category filters in a view model, checks them
 * against the chosen table series (0 for the higher-education tables, 1 for the others, 2 for both
 * together), and shows the summed base tables next to one table set per chosen school. Command
 * strings raised by the view model all go through OnStringArgCommandHandler. The picker cases open
 * modal child windows whose OK callbacks write comma-joined codes back to the view model and then
 * close the dialog. The "Ok" case builds the summed JTableSetting and fetches the data on a pool
 * thread: the summed data comes from jbdjExporter.GetDataSet, which fills the shared JTableContext
 * singleton, and each school is fetched separately. The result window is then built on the UI
 * thread. Print preview splits the exported workbooks into files, converts each file to XPS, and
 * joins them with MergeXpsDocument and FillDocumentReference.
 */
#region assembles

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using System.ComponentModel;

using WPF.MDI;

using GemBox.Spreadsheet;


using IxvoLia.BusinessRelatedControl;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.Xxlbdm;
using IxvoLia.ExcelSpliter;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibUnity;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.bbdy;
using Beldevo.Year_2017_Rep.View.dqdm;
using Beldevo.Year_2017_Rep.View.jblr;
using Beldevo.Year_2017_Rep.View.lsgxdm;
using Beldevo.Year_2017_Rep.View.xxdm;
using Beldevo.Year_2017_Rep.View.xxlbdm;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using ModelXxlbdmInfo = Beldevo.Model._2015.ModelXxlbdmInfo;


#endregion

namespace Beldevo.Year_2017_Rep.View.jbdj
{
    public partial class Jbdj_2015 : MdiChild
    {
        /// <summary>
        /// Created once in Init and used as the DataContext. The picker callbacks, the
        /// category-flag rule and the "Ok" case all read and write this one instance, including
        /// from the background task.
        /// </summary>
        private JbdjViewModel_2015 viewModel;

        /// <summary>
        /// InitializeComponent runs before Init, so the XAML elements exist before the view model
        /// is set as DataContext and their bindings then resolve against it.
        /// </summary>
        public Jbdj_2015()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            viewModel = new JbdjViewModel_2015();
            // The account's region is the starting region for the region picker and the value that
            // "reset" puts back into DQDMS.
            viewModel.DefaulfDQDM = UserContext.Instance.Account.DQDM;
            this.DataContext = viewModel;
            // Loaded and Unloaded attach and detach the command handler, so commands reach this
            // window only while it is in the visual tree.
            this.Loaded += MdiChild_Loaded;
            this.Unloaded += MdiChild_Unloaded;
        }

        private void MdiChild_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler before adding it keeps one subscription when Loaded fires
            // again, for example after the window is re-parented. Without this, each command would
            // run twice.
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            viewModel.StringArgCommandHandler += OnStringArgCommandHandler;
            // PropertyChanged is not detached in Unloaded, so each Loaded adds one more handler.
            // This is harmless only because the handler just sets flags.
            viewModel.PropertyChanged += viewModel_PropertyChanged;
            // Only the static title is set here. The result window later builds its own title from
            // the chosen names.
            this.Title = "基表叠加";
        }

        /// <summary>
        /// Only the XXLBDMS property matters here. Changes to any other property fall through to
        /// the default branch and are ignored.
        /// </summary>
        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // XXLBDMS holds the comma-joined category codes, so each check looks for the text
                // of a code inside that string.
                case "XXLBDMS":
                    {
                        // The flag can be switched on only when school category 411, 413 or 61 is
                        // among the selected categories. Removing all three also clears the flag,
                        // so a hidden checked value never reaches GetDataSet.
                        if (viewModel.XXLBDMS.Contains(411.ToString())
                            || viewModel.XXLBDMS.Contains(413.ToString())
                            || viewModel.XXLBDMS.Contains(61.ToString()))
                        {
                            viewModel.WanZhongLeiEnable = true;
                        }
                        else
                        {
                            viewModel.WanZhongLeiEnable = false;
                            viewModel.WanZhongLeiContains = false;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Routes each command string from the view model to its action. Strings with no case, and
        /// the "Ok" path after a failed check, return without changing anything.
        /// </summary>
        private void OnStringArgCommandHandler(string args)
        {
            switch (args)
            {
                case "dqdm":
                    {
                        // The default region is read before the dialog opens and passed to it as
                        // the region it starts from.
                        var defaultDqdm = viewModel.DefaulfDQDM;
                        // The dialog calls this with itself as obj and the chosen rows. An empty
                        // or null selection leaves the filters as they were, but the dialog is
                        // still closed.
                        Action<object, ObservableCollection<ModelRegionInfo>> onOk = delegate(object obj,
                                                                                              ObservableCollection
                                                                                                  <ModelRegionInfo>
                                                                                                  items)
                            {
                                if (items != null && items.Count > 0)
                                {
                                    // Distinct removes repeated region codes, so picking several
                                    // rows from one region stores that code once.
                                    viewModel.DQDMS = String.Join(",",
                                                                  items.Select(itor => itor.DQDM).Distinct().ToArray());

                                    // Changing the regions invalidates any earlier school pick, so
                                    // the school codes are cleared. The lsgx and xxlb dialogs
                                    // below do the same.
                                    viewModel.XXDMS = string.Empty;
                                }
                                // The dialog passes itself as the sender, so the cast finds the
                                // window to close. Any other sender is ignored.
                                var sss = obj as MdiChild;
                                if (sss != null) sss.Close();
                            };
                        // LoadData gets the account's default region. The handler is attached
                        // before the dialog is added to the container, so the callback is in place
                        // before the user can confirm.
                        var dialog = new MutiSelectDqdm_2015();
                        dialog.LoadData(defaultDqdm, false);
                        dialog.IsModal = true;
                        dialog.OnOKHandler += onOk;
                        this.Container.Children.Add(dialog);
                    }
                    break;
                case "xxdm":
                    {
                        // Unlike the other pickers, this callback fills all four code fields, each
                        // de-duplicated, from the chosen school records.
                        Action<object, ObservableCollection<ModelSchoolInfo>> onOk = delegate(object obj,
                                                                                              ObservableCollection
                                                                                                  <ModelSchoolInfo>
                                                                                                  items)
                            {
                                if (items != null && items.Count > 0)
                                {
                                    // A school pick rewrites regions, affiliations and categories
                                    // from the schools themselves, so every filter matches the
                                    // chosen schools.
                                    viewModel.DQDMS = String.Join(",",
                                                                  items.Select(itor => itor.DQDM).Distinct().ToArray());
                                    viewModel.LSGXDMS = String.Join(",",
                                                                    items.Select(itor => itor.LSGXDM).Distinct().
                                                                        ToArray());
                                    viewModel.XXLBDMS = String.Join(",",
                                                                    items.Select(itor => itor.XXLBDM).Distinct().
                                                                        ToArray());
                                    viewModel.XXDMS = String.Join(",",
                                                                  items.Select(itor => itor.XXDM).Distinct().
                                                                      ToArray());
                                }
                                var sss = obj as MdiChild;
                                if (sss != null) sss.Close();
                            };

                        // The current regions narrow the school list. The split accepts both comma
                        // forms, so "01，02" gives two codes.
                        string[] dqdms = null;
                        if (!String.IsNullOrEmpty(viewModel.DQDMS))
                        {
                            dqdms = viewModel.DQDMS.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // Affiliation and category codes go to the dialog as short values,
                        // converted from the comma strings by the school picker's own Converter.
                        short[] lsgxdms = xxdmMulti_2015.Converter(viewModel.LSGXDMS);

                        short[] xxlbdms = xxdmMulti_2015.Converter(viewModel.XXLBDMS);

                        // With no category chosen, the school dialog is limited by table series.
                        // Series 0 keeps codes whose text starts with "1", which are the
                        // higher-education categories. Series 1 keeps all the others. Series 2
                        // leaves the list empty.
                        if (xxlbdms == null || xxlbdms.Length == 0)
                        {
                            // Select returns the full category list, which is then narrowed by the
                            // text of each code.
                            var dal = DALResolver.Instance.Resolve<IDALXxlbdm>();
                            var xxlbdmList = dal.Select();
                            switch (viewModel.SelectedJTableName)
                            {
                                case 0:
                                    // Each short code is tested as text, so 111 and 12 are kept
                                    // for series 0 and 211 is left out.
                                    xxlbdms = xxlbdmList.Select(itor => itor.XXLBDM)
                                        .Where(dm => dm.ToString().StartsWith("1")).ToArray();
                                    break;
                                case 1:
                                    xxlbdms = xxlbdmList.Select(itor => itor.XXLBDM)
                                        .Where(dm => !dm.ToString().StartsWith("1")).ToArray();
                                    break;
                                default:
                                    break;
                            }
                        }

                        // J1 is the starting value, so a series number outside 0 to 2 opens the
                        // school dialog in J1 mode.
                        XXDMSelectType type = XXDMSelectType.J1;

                        switch (viewModel.SelectedJTableName)
                        {
                            case 0:
                                type = XXDMSelectType.J1;
                                break;
                            case 1:
                                type = XXDMSelectType.J2;
                                break;
                            case 2:
                                type = XXDMSelectType.J1J2;
                                break;
                            default:
                                break;
                        }

                        // The dialog gets the regions, affiliations and categories worked out
                        // above as its filters, along with the select mode that matches the
                        // series.
                        var dialog = new xxdmMulti_2015();
                        dialog.LoadData(dqdms, false, lsgxdms, xxlbdms);
                        dialog.IsModal = true;
                        dialog.SelectType = type;
                        dialog.OnOKHandler += onOk;
                        this.Container.Children.Add(dialog);
                    }
                    break;
                case "lsgx":
                    {
                        // A new affiliation pick replaces the stored affiliation codes with
                        // de-duplicated ones and empties the school codes.
                        Action<object, List<ModelLsgxdmInfo>> onOk = delegate(object obj, List<ModelLsgxdmInfo> items)
                            {
                                if (items != null && items.Count > 0)
                                {
                                    viewModel.LSGXDMS = String.Join(",",
                                                                    items.Select(itor => itor.LSGXDM).Distinct().
                                                                        ToArray());
                                    viewModel.XXDMS = string.Empty;
                                }
                                var sss = obj as MdiChild;
                                if (sss != null) sss.Close();
                            };

                        var dialog = new lsgxdm_2015();
                        dialog.IsModal = true;
                        dialog.OnOKHandler += onOk;
                        // The handler is attached before the data is loaded and before the dialog
                        // is shown.
                        dialog.LoadLsgxdmData();
                        this.Container.Children.Add(dialog);
                    }
                    break;
                case "xxlb":
                    {
                        // A new category pick replaces the stored category codes. Setting XXLBDMS
                        // also raises the 411/413/61 flag check in viewModel_PropertyChanged.
                        Action<object, List<ModelXxlbdmInfo>> onOk = delegate(object obj, List<ModelXxlbdmInfo> items)
                            {
                                if (items != null && items.Count > 0)
                                {
                                    viewModel.XXLBDMS = String.Join(",",
                                                                    items.Select(itor => itor.XXLBDM).Distinct().
                                                                        ToArray());
                                    viewModel.XXDMS = string.Empty;
                                }
                                var sss = obj as MdiChild;
                                if (sss != null) sss.Close();
                            };
                        // The value -1 means no filter, which is used for the cross-series case 2
                        // and any other series.
                        var xxlbfilter = (SchoolTypeOptions) (-1);
                        // Series 0 limits the category dialog to higher-education types and series
                        // 1 to the others.
                        switch (viewModel.SelectedJTableName)
                        {
                            case 0:
                                xxlbfilter = SchoolTypeOptions.GaoXiao;
                                break;
                            case 1:
                                xxlbfilter = SchoolTypeOptions.FeiGaoXiao;
                                break;
                            default:
                                break;
                        }
                        var dialog = new xxlbdm_2015();
                        dialog.IsModal = true;
                        // The filter is set before LoadXxlbdmData, so the list is loaded already
                        // filtered.
                        dialog.XXLBFilter = xxlbfilter;
                        dialog.OnOKHandler += onOk;
                        dialog.LoadXxlbdmData();
                        this.Container.Children.Add(dialog);
                    }
                    break;
                case "Ok":
                    {
                        // A region is required. Without one, a message is shown and nothing is
                        // fetched.
                        if (String.IsNullOrEmpty(viewModel.DQDMS))
                        {
                            MessageBox.Show("地区代码不能为空");
                            return;
                        }
                        else
                        {
                            // When schools are chosen, their categories replace the typed
                            // categories. This keeps the series check below consistent with the
                            // actual schools.
                            if (!string.IsNullOrEmpty(viewModel.XXDMS))
                            {
                                IDALSchool schoolDal = DALResolver.Instance.Resolve<IDALSchool>();
                                // The school codes are split on both comma forms, and the matching
                                // records are read to get their category codes.
                                var selectedSchools = schoolDal.SelectSchools(viewModel.XXDMS.Split(new char[] { ',', '，' }));
                                var dqxxlbdmshistory = selectedSchools.Select(s => s.XXLBDM).Distinct();
                                // The de-duplicated categories are joined with a plain comma,
                                // which is the form the series checks below split on.
                                viewModel.XXLBDMS = String.Join(",", dqxxlbdmshistory);
                            }

                            // These defaults remain only for a series number outside 0 to 2. In
                            // that case the reporter is cast from -1.
                            UserTypeDetailEnum userType = UserTypeDetailEnum.高校;
                            Reporters repoter = (Reporters)(-1);
                            switch (viewModel.SelectedJTableName)
                            {
                                case 0:
                                    userType = UserTypeDetailEnum.高校;
                                    // An empty category list falls back to a fixed set of
                                    // categories for each series: codes starting with "1" for
                                    // series 0, and all other codes for series 1.
                                    if (String.IsNullOrEmpty(viewModel.XXLBDMS))
                                    {
                                        // All four default codes start with "1", so they pass the
                                        // series-0 rule that the else branch applies to typed
                                        // codes.
                                        viewModel.XXLBDMS = "111,112,113,12";
                                    }
                                    else
                                    {
                                        // Empty pieces are dropped, so a trailing comma in the
                                        // list does not produce an empty code.
                                        var array = viewModel.XXLBDMS.Split(new char[] { ',', '，' },
                                                                            StringSplitOptions.RemoveEmptyEntries);
                                        // A code starting with "1" belongs to the higher-education
                                        // series. For example, "111,211" is rejected for series 0
                                        // because "211" does not start with "1".
                                        if (Array.Exists(array, itor => !itor.StartsWith("1")))
                                        {
                                            MessageBox.Show("基1系列表只能选择高校系列学校代码");
                                            return;
                                        }
                                    }
                                    // The report settings for the higher-education series are read
                                    // for this reporter a few lines below.
                                    repoter = Reporters.Gaoxiao;
                                    break;
                                case 1:
                                    userType = UserTypeDetailEnum.非高校;
                                    if (String.IsNullOrEmpty(viewModel.XXLBDMS))
                                    {
                                        // None of these default codes starts with "1", which fits
                                        // the series-1 rule applied in the else branch.
                                        viewModel.XXLBDMS = "211,212,22,23,24,411,412,413,414,415,416,421,422,61,62,711,712,713,714,8,91,92,931,932,933,934,941";
                                    }
                                    else
                                    {
                                        var array = viewModel.XXLBDMS.Split(new char[] { ',', '，' },
                                                                            StringSplitOptions.RemoveEmptyEntries);
                                        // For example, "211,111" is rejected for series 1, because
                                        // "111" starts with "1".
                                        if (Array.Exists(array, itor => itor.StartsWith("1")))
                                        {
                                            MessageBox.Show("基2系列表只能选择非高校系列学校代码");
                                            return;
                                        }
                                    }
                                    // The reporter value decides which report layout ReadReport
                                    // returns for the summed tables.
                                    repoter = Reporters.FeiGaoxiao;
                                    break;
                                case 2:
                                    userType = UserTypeDetailEnum.总校;
                                    // Cross-series summing needs at least one code starting with
                                    // "1" and one that does not. For example, "111,211" passes and
                                    // "111,112" fails. An empty list skips the check and the list
                                    // is left empty.
                                    if (!string.IsNullOrEmpty(viewModel.XXLBDMS))
                                    {
                                        var array = viewModel.XXLBDMS.Split(new char[] { ',', '，' },
                                                                            StringSplitOptions.RemoveEmptyEntries);
                                        bool hasBothKinds;
                                        // This branch splits the same string again, so array1
                                        // holds the same pieces as array.
                                        if (Array.Exists(array, itor => itor.StartsWith("1")))
                                        {
                                            var array1 = viewModel.XXLBDMS.Split(new char[] { ',', '，' },
                                                                                 StringSplitOptions.RemoveEmptyEntries);
                                            hasBothKinds = Array.Exists(array1, itor => !itor.StartsWith("1"));
                                        }
                                        else
                                        {
                                            hasBothKinds = false;
                                        }
                                        if (!hasBothKinds)
                                        {
                                            MessageBox.Show("跨表叠加必须同时选择高校类别代码与非高校类别代码");
                                            return;
                                        }
                                    }
                                    // Series 2 uses the combined reporter and user type, so one
                                    // report can hold both higher-education and other tables.
                                    repoter = Reporters.总校统计报表;
                                    break;
                                default:
                                    break;
                            }

                            // The loading indicator is set here on the UI thread. It is cleared
                            // only inside the Dispatcher callback at the end of the task, so an
                            // exception in the task leaves it visible.
                            this.viewModel.LoadingVisible = true;
                            // The report settings are read on the UI thread before the task
                            // starts. The task and the result window both use this one object.
                            var reporterConfig = ReporterConfigratrue.ReadReport(UserContext.Instance.CurrentYear, repoter);

                            // Converter returns null for an empty string. So with no schools
                            // chosen, xxdms is null and the school loop in the task never reads
                            // it.
                            var dqdms = jbdjExporter.Converter(viewModel.DQDMS);
                            var dqmcs = jbdjExporter.Converter(viewModel.DQMCS);

                            var xxdms = jbdjExporter.Converter(viewModel.XXDMS);
                            var xxmcs = jbdjExporter.Converter(viewModel.XXMCS);

                            // Affiliation and category codes are converted to short arrays,
                            // because GetDataSet takes them as short[]. Their names stay string
                            // arrays.
                            var lsgxdms = xxdmMulti_2015.Converter(viewModel.LSGXDMS);
                            var lsgxmcs = jbdjExporter.Converter(viewModel.LSGXMCS);

                            var xxlbdms = xxdmMulti_2015.Converter(viewModel.XXLBDMS);
                            var xxlbmcs = jbdjExporter.Converter(viewModel.XXLBMCS);

                            // This setting describes the summed table, titled "叠加合计". Each school
                            // gets its own setting below, copied from its detail record.
                            JTableSetting setting = new JTableSetting();
                            // DWDMS holds the split school codes, while DWDM keeps the raw comma
                            // string. GetDataSet reads DWDM to look up and build the data state.
                            setting.DWDMS = xxdms;
                            setting.DWDM = viewModel.XXDMS;
                            setting.DWMC = "叠加合计";
                            setting.DQDMS = dqdms;
                            setting.DQDM = viewModel.DQDMS;
                            setting.DQMC = viewModel.DQMCS;
                            setting.LSGXDMS = lsgxdms;
                            setting.LSGXMC = viewModel.LSGXMCS;
                            setting.XXLBDMS = xxlbdms;
                            setting.XXLBMC = viewModel.XXLBMCS;
                            // Database reads and the summing run off the UI thread. The view model
                            // is still read here, so it should not be edited until the result
                            // window appears.
                            Task.Factory.StartNew(() =>
                                {
                                    // With no school chosen, the list stays empty and the result
                                    // holds only the summed report.
                                    var schools = new List<ModelSchoolInfo>();
                                    var schoolDal = DALResolver.Instance.Resolve<IDALSchool>();
                                    if (!string.IsNullOrEmpty(viewModel.XXDMS))
                                    {
                                        foreach (string xxdm in xxdms)
                                        {
                                            // Each school's full record is read one at a time, in
                                            // the order of xxdms.
                                            ModelSchoolInfo itor = schoolDal.SelectDetail(xxdm, false);
                                            schools.Add(itor);
                                        }
                                    }
                                    List<JTableSetting> schoolSettings = new List<JTableSetting>();

                                    foreach (ModelSchoolInfo itor in schools)
                                    {
                                        // Each school's setting copies its own region,
                                        // affiliation, category and type fields, so its tables are
                                        // headed with its own details.
                                        JTableSetting tempSetting = new JTableSetting();
                                        tempSetting.DWDM = itor.XXDM;
                                        tempSetting.DWMC = itor.XXMC;
                                        tempSetting.DQDM = itor.DQDM;
                                        tempSetting.DQMC = itor.DQMC;
                                        tempSetting.LSGXDM = itor.LSGXDM;
                                        tempSetting.LSGXMC = itor.LSGXMC;
                                        tempSetting.XXLBDM = itor.XXLBDM;
                                        tempSetting.XXLBMC = itor.XXLBMC;
                                        tempSetting.CXFLDM = itor.CXFLDM;
                                        tempSetting.CXFLMC = itor.CXFLMC;
                                        // JGS is cast to int when it is copied into the setting.
                                        tempSetting.JGS = (int)itor.JGS;
                                        schoolSettings.Add(tempSetting);
                                    }

                                    List<ReporterSetting> reproterSettingList = new List<ReporterSetting>();

                                    // This call rewrites the shared JTableContext singleton from
                                    // the pool thread, and it must finish before the summed result
                                    // is stored.
                                    var result = jbdjExporter.GetDataSet(repoter, userType, reporterConfig, setting,
                                                                         dqdms,
                                                                         dqmcs, xxdms,
                                                                         xxmcs, lsgxdms, lsgxmcs, xxlbdms,
                                                                         xxlbmcs, viewModel.WanZhongLeiContains);

                                    // The summed report is always first in the list, followed by
                                    // one report per selected school in xxdms order.
                                    reproterSettingList.Add(new ReporterSetting(setting, reporterConfig, result));

                                    foreach (JTableSetting itor in schoolSettings)
                                    {
                                        // The reporter starts at -1 but is always replaced,
                                        // because the if/else below covers every category code.
                                        Reporters tempReporter = (Reporters)(-1);
                                        // Each school's own table series is chosen from its
                                        // category code. A code starting with "1" uses the
                                        // higher-education report, and anything else uses the
                                        // other report. The selected series does not decide this.
                                        if ((itor.XXLBDM).ToString().StartsWith("1"))
                                        {
                                            tempReporter = Reporters.Gaoxiao;
                                        }
                                        else
                                        {
                                            tempReporter = Reporters.FeiGaoxiao;
                                        }
                                        // The settings are read again for each school, even when
                                        // several schools use the same reporter.
                                        var tempReportConfig = ReporterConfigratrue.ReadReport(
                                            UserContext.Instance.CurrentYear, tempReporter);
                                        // A new data source is created for each school instead of
                                        // going through JTableContext. The shared context keeps
                                        // the summed report's source and setting.
                                        DataBaseDataAchieve achieve = new DataBaseDataAchieve();
                                        // Each data table name is requested only once, even when
                                        // several configured report tables read from the same
                                        // source table.
                                        var tableNames = tempReportConfig.Tables.Select(
                                            iterator => iterator.DataTableName).Distinct().ToArray();
                                        // The data is fetched by the school's own code, so each
                                        // school gets only its own rows.
                                        var tempResult = achieve.Achieve(tableNames, itor.DWDM);
                                        reproterSettingList.Add(new ReporterSetting(itor, tempReportConfig, tempResult));
                                    }

                                    // The result window has to be built and added on the UI
                                    // thread, because the task runs on a pool thread.
                                    this.Dispatcher.Invoke(new Action(() =>
                                                                      {
                                                                          // A new MDI child hosts the collection view. Its
                                                                          // container is handed to the view before the reports
                                                                          // are shown.
                                                                          var view = new MdiChild();
                                                                          JTableCollectionView jTableCollectionView =
                                                                              new JTableCollectionView(view.Container);
                                                                          jTableCollectionView.JBDJShow(
                                                                              reproterSettingList);
                                                                          // Both print events of the result window go to this
                                                                          // window's handlers, which receive the workbooks the
                                                                          // view exports.
                                                                          jTableCollectionView.OnPrintPreviewHandler +=
                                                                              view_OnPrintPreviewHandler;
                                                                          jTableCollectionView.OnPrintHandler +=
                                                                              view_OnPrintHandler;
                                                                          view.Content = jTableCollectionView;
                                                                          // The title joins the region, school, affiliation
                                                                          // and category names with "|", in that order.
                                                                          view.Title = String.Format("基表叠加 [{0}]",
                                                                                                     String.Join("|",
                                                                                                                 new[]
                                                                                                                     {
                                                                                                                         viewModel
                                                                                                                             .
                                                                                                                             DQMCS,
                                                                                                                         viewModel
                                                                                                                             .
                                                                                                                             XXMCS,
                                                                                                                         viewModel
                                                                                                                             .
                                                                                                                             LSGXMCS,
                                                                                                                         viewModel
                                                                                                                             .
                                                                                                                             XXLBMCS
                                                                                                                     }));
                                                                          // The window is added first, and the loading
                                                                          // indicator is hidden after that, both on the UI
                                                                          // thread.
                                                                          this.Container.Children.Add(view);
                                                                          this.viewModel.LoadingVisible = false;
                                                                      }));
                                }
                                ).ContinueWith(t => this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // This runs only when the task faults. It hides the
                                        // indicator and shows the innermost exception message, on
                                        // the UI thread.
                                        this.viewModel.LoadingVisible = false;
                                        MessageBox.Show(t.Exception.GetBaseException().Message);
                                    })), TaskContinuationOptions.OnlyOnFaulted);
                        }
                    }
                    break;
                case "Cancel":
                    {
                        // Cancel closes only this window. Any result windows it has opened stay in
                        // the container.
                        this.Close();
                    }
                    break;
                case "reset":
                    {
                        // Reset restores the region to the account's default region and clears the
                        // other three filters. It does not touch the table series or the
                        // 411/413/61 flag.
                        viewModel.DQDMS = viewModel.DefaulfDQDM;
                        // School, affiliation and category are emptied. Clearing XXLBDMS also
                        // re-runs the flag rule, which turns the 411/413/61 option off.
                        viewModel.XXDMS = String.Empty;
                        viewModel.LSGXDMS = String.Empty;
                        viewModel.XXLBDMS = String.Empty;
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// arg2 is the preview title and arg3 holds the exported workbooks. The sender is not used.
        /// </summary>
        void view_OnPrintPreviewHandler(object arg1, string arg2, List<GenericKV<string, ExcelFile, string>> arg3)
        {
            // The workbooks are split into separate files under a new GUID key, so each preview
            // call gets its own split.
            List<ExcelAfterSplitItem> splitItems = BaoBiaoPrinterInterface.JTableSpliterFiles(
                UserContext.Instance.CurrentYear, Guid.NewGuid().ToString(), arg3);


            // The preview converts each split Excel file to XPS through GemBox, so the spreadsheet
            // licence must be set before the first ExcelFile.Load below.
            SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

            // The two lists grow in step. One keeps the page sequences to merge, and the other
            // keeps the open packages to close later.
            var documents = new List<FixedDocumentSequence>();
            var xpsDocuments = new List<XpsDocument>();

            foreach (var itor in splitItems)
            {
                // Each split file is loaded from disk and saved again as XPS next to the source
                // file.
                var excelsheeel = ExcelFile.Load(itor.FilePath);
                // A new GUID is appended to the file name, so repeated previews of the same split
                // file never overwrite an XPS that may still be open.
                var xpsFilePath = Path.Combine(Path.GetDirectoryName(itor.FilePath),
                                               String.Format("{0}{1}.xps",
                                                             Path.GetFileNameWithoutExtension(
                                                                 itor.FilePath), Guid.NewGuid().ToString()));
                excelsheeel.Save(xpsFilePath, SaveOptions.XpsDefault);
                // The XpsDocument stays open until the preview window closes, because the
                // pages of the sequence are loaded from the package while it is shown.
                XpsDocument tempDoc = new XpsDocument(xpsFilePath, FileAccess.Read);
                xpsDocuments.Add(tempDoc);
                // Only the document sequence is kept for merging. The package behind it stays in
                // xpsDocuments.
                documents.Add(tempDoc.GetFixedDocumentSequence());
            }
            // The sequence of the first split file receives all later pages. A split that yields
            // no files reaches MergeXpsDocument with an empty list.
            FixedDocumentSequence mergedDocument =
                MergeXpsDocument(documents);


            jblrPrintPreview previewWindow = new jblrPrintPreview();
            previewWindow.Owner = Application.Current.MainWindow;
            // The merged sequence is shown with the title passed in. ShowDialog blocks, so the
            // packages below are closed only after the preview window is closed.
            previewWindow.Preview(arg2, mergedDocument);
            previewWindow.ShowDialog();
            foreach (var xpsDoc in xpsDocuments)
            {
                xpsDoc.Close();
            }
        }

        /// <summary>
        /// Changes the first sequence in place and returns that same object. The later sequences
        /// are only read. With two inputs of 3 and 2 references, the result holds 5.
        /// </summary>
        public static FixedDocumentSequence MergeXpsDocument(IList<FixedDocumentSequence> xpsDocmentList)
        {
            // The first sequence becomes the merged result, and the references of every later
            // sequence are appended to it. An empty list throws here, so callers must pass at
            // least one document.
            FixedDocumentSequence mergedXpsDocument = xpsDocmentList[0];
            for (int i = 1; i < xpsDocmentList.Count; i++)
            {
                foreach (DocumentReference documentRefrence in xpsDocmentList[i].References)
                {
                    // A new reference is filled from the source, so the reference collection of
                    // the source sequence is left unchanged.
                    DocumentReference temp = new DocumentReference();
                    FillDocumentReference(temp, documentRefrence);
                    mergedXpsDocument.References.Add(temp);
                }
            }
            return mergedXpsDocument;
        }

        /// <summary>
        /// Copies one document reference into an empty one, choosing how it is copied by whether
        /// the source has a base URI.
        /// </summary>
        private static void FillDocumentReference(DocumentReference target, DocumentReference source)
        {
            // A reference with a base URI is copied by source and base URI so it still resolves
            // relative to its own package. Otherwise the loaded FixedDocument is attached
            // directly.
            if (((IUriContext)source).BaseUri != null)
            {
                target.Source = source.Source;
                ((IUriContext)target).BaseUri = ((IUriContext)source).BaseUri;
            }
            else
            {
                // The argument true forces a fresh load of the document rather than a cached one.
                FixedDocument fixedDocument = source.GetDocument(true);
                // If no document is loaded, the target stays empty and is still added to the
                // merged sequence.
                if (fixedDocument != null)
                    target.SetDocument(fixedDocument);
            }
        }

        /// <summary>
        /// Printing skips the preview and sends the workbooks straight to the printer interface
        /// under a new GUID key.
        /// </summary>
        void view_OnPrintHandler(object arg1, string arg2, List<GenericKV<string, ExcelFile, string>> arg3)
        {
            BaoBiaoPrinterInterface.PrintJTable(Guid.NewGuid().ToString(), arg3);
        }

        /// <summary>
        /// Mirrors MdiChild_Loaded by detaching the command handler, so a window that is not shown
        /// ignores commands.
        /// </summary>
        private void MdiChild_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloaded can arrive before Init has run in some teardown paths, so a null view model
            // is skipped.
            if (viewModel == null) return;
            viewModel.StringArgCommandHandler -= OnStringArgCommandHandler;
            // The view model is told to unload. The PropertyChanged subscriptions added in Loaded
            // remain attached.
            viewModel.Unload();
        }
    }
}
