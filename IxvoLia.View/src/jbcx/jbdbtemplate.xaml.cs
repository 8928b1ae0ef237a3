/*
 * Builds a comparison view of report tables for one unit, either a school or a region, inside an
 * MDI child window. The caller constructs it with a JBViewModel and must call InitView before the
 * window loads. InitView resolves the unit into a JTableSetting through CreateSettings, fetches
 * the tables the unit can report and groups them into a two-level tree. On Loaded, each table leaf
 * gets two SpreadSheet instances under the same composite key, one for display and one for
 * printing. Tree clicks swap the displayed sheet, and print and export walk the tree and look
 * sheets up by that key.
 */
using IxvoLia.CustomControl;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.JTableLib;
using IxvoLia.JTableLib.Common;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibCollection;
using IxvoLia.JTableLibUnity.Model;
using GrapeCity.Windows.SpreadSheet.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.View.jblr;
using System.Windows.Threading;
using WPF.MDI;
using System.Data.SqlClient;
using System.Data;
using IxvoLia.Configuration;

using Microsoft.Win32;
using IxvoLia.Common;
using GrapeCity.Windows.SpreadSheet.Data;
using IxvoLia.DataAccess.School;
using IxvoLia.Unity;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Code;
using IxvoLia.Common.Validation;
using IxvoLia.DataAccess.Region;
using Beldevo.Year_2017_Rep.Common.Validation;
using ReporterHelper = IxvoLia.Common.ReporterHelper;


namespace IxvoLia.View.jbcx
{
    /// <summary>
    /// JBDBTemplate.xaml 的交互逻辑
    /// </summary>
    public partial class JBDBTemplate : MdiChild
    {
        /// <summary>
        /// Report category of the table currently shown; it is kept in step with tableName so that
        /// GoToJTable opens the same table.
        /// </summary>
        private short zxxcfxxlb;
        GrapeCity.Windows.SpreadSheet.Data.PrintInfo printInfo;
		
        /// <summary>
        /// Unit settings built by CreateSettings; it is null when the unit code could not be
        /// resolved, which makes InitView stop.
        /// </summary>
        private JTableSetting setting;
        /// <summary>
        /// Two levels: one father node per XXLB value, whose Childs are the tables. InitView
        /// replaces the whole collection, and the Loaded handler, print and export all read it.
        /// </summary>
        private ObservableCollection<TreeNode> treeList = new ObservableCollection<TreeNode>();
        /// <summary>
        /// Source of the reporter lookup and the table list; created once in the constructor.
        /// </summary>
        private IJTableCollection connection;
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(JBDBTemplate));
        /// <summary>
        /// Display sheets keyed by Sign, AffiliationCode and ReportCategory joined as text. For
        /// example, Sign "j1_1" with code 12 and category 3 gives "j1_1123". dicPrint uses the same
        /// keys for separate print copies.
        /// </summary>
        Dictionary<string, SpreadSheet> dic = new Dictionary<string, SpreadSheet>();
        Dictionary<string, SpreadSheet> dicPrint = new Dictionary<string, SpreadSheet>();
        SpreadSheet sst;
        SpreadSheet sst1;
        JBViewModel viewModel;
        public JBDBTemplate(JBViewModel jbvm)
        {
            InitializeComponent();
            viewModel = jbvm;
            connection = new JTableCollection();
            this.DataContext = viewModel;
            // Sheets are built only in Loaded, so InitView has to run between construction and
            // showing the window; otherwise treeList is still empty and no sheet is created.
            this.Loaded += new RoutedEventHandler(JBDBTemplate_Loaded);

        }
        void JBDBTemplate_Loaded(object sender, RoutedEventArgs e)
        {
            // A unit with no school name is shown as a region, so the region code and name fill
            // the header instead of the school's.
            UnitCode.ValueText = string.IsNullOrEmpty(viewModel.SchoolName) ? viewModel.RegionCode : viewModel.SchoolCode;
            UnitName.ValueText = string.IsNullOrEmpty(viewModel.SchoolName) ? viewModel.RegionName : viewModel.SchoolName;
            ucLoadwait.Visibility = System.Windows.Visibility.Visible;
            // Queued at Background priority so the wait indicator made visible above can render
            // before the sheet-building loop runs on the UI thread. WindowState below is set
            // before this work runs.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                for (int i = 0; i < treeList.Count; i++)
                {
                    for (int j = 0; j < treeList[i].Childs.Count; j++)
                    {
                        // The shared JTableDataCompar2014 instance is reconfigured for each leaf
                        // before LoadData, so every leaf overwrites the previous leaf's column
                        // name, link code and category.
                        JTableDataCompar2014.Instance.dbColumnName = "db_" + treeList[i].Childs[j].Sign;
                        JTableDataCompar2014.Instance.LinkCode = treeList[i].Childs[j].AffiliationCode.ToString();
                        JTableDataCompar2014.Instance.ItemCategoryCode = treeList[i].Childs[j].ReportCategory.ToString();
                        JTableDataCompar2014.Instance.LoadData(treeList[i].Childs[j].Sign);
                        viewModel.AffiliationName = treeList[i].Childs[j].Affiliation;
                        viewModel.SchoolTypeName = treeList[i].Childs[j].SchoolType;
                        // Each leaf gets two separate sheets. The one in dic is displayed and
                        // exported; the one in dicPrint is only printed, so print-time changes
                        // such as unhiding rows never touch the displayed sheet.
                        sst = new SpreadSheet(viewModel);
                        sst1 = new SpreadSheet(viewModel);
                        sst.LoadedSheet();
                        sst1.LoadedSheet();
                        string key = treeList[i].Childs[j].Sign + treeList[i].Childs[j].AffiliationCode + treeList[i].Childs[j].ReportCategory;
                        // On a duplicate key the first leaf's sheets are kept, and the pair just
                        // built is dropped.
                        if (!dic.ContainsKey(key))
                        {
                            dic.Add(key, sst);
                            dicPrint.Add(key, sst1);
                        }
                    }
                }
                // Shows the first table of the first father node. With an empty tree nothing is
                // shown, and only the wait indicator is hidden.
                if (treeList.Count > 0 && treeList[0].Childs.Count > 0)
                {
                    string key1 = treeList[0].Childs[0].Sign + treeList[0].Childs[0].AffiliationCode + treeList[0].Childs[0].ReportCategory;
                    if (dic.ContainsKey(key1))
                    {
                        SheetBorder.Child = dic[key1];
                        // Whenever a sheet is shown it gets GoToJTable as its callback, so a jump
                        // request from that sheet opens the data-entry window for the current
                        // table.
                        dic[key1].gotoJTable = new GoToJTable(GoToJTable); 
                    }
                    tableName.ValueText = treeList[0].Childs[0].Sign;
                    viewModel.AffiliationName = treeList[0].Childs[0].Affiliation;
                    viewModel.SchoolTypeName = treeList[0].Childs[0].SchoolType;
                    zxxcfxxlb = treeList[0].Childs[0].ReportCategory;
                }
                // Hidden only after all sheets are built and the first one is shown.
                ucLoadwait.Visibility = System.Windows.Visibility.Collapsed;
            }), DispatcherPriority.Background);

            WindowState = System.Windows.WindowState.Maximized;
        }
        /// <summary>
        /// 窗体开启
        /// </summary>
        public void InitView()
        {
            JTableContext context = JTableContext.Instance;
            // A school code, when present, takes precedence over the region code in choosing the
            // unit.
            CreateSettings(string.IsNullOrEmpty(viewModel.SchoolCode) ? viewModel.RegionCode : viewModel.SchoolCode);
            if (setting == null)
                return;
            // The reporter returned here selects which report definition in the XML configuration
            // applies to this unit.
            Reporters _rep = connection.CheckReporter(setting);
            //状态
            context.DataState = new ModelJTableDataState()
            {
                DWDM = setting.DWDM,
                DQDM = setting.DQDM,
                DWOption = 0,
                DataValid = 0,
                State = 1,
                NullDescription = string.Empty,
                UpdateTime = DateTime.Now,
                ZXXCFMode = 1,
            };

            //年份
            context.Year = 2016;
            var xmlPath = context.JTableReprotXMLPath();
            var _config = ReporterConfigratrue.ReadReport(xmlPath);
            // The definitions are read from the XML at the path the context gives, and the one
            // whose Sign equals the reporter is used.
            var _currReprot = _config.Reporters.Find(item => item.Sign == _rep);
            // When no definition matches, treeList and the tree view's ItemsSource keep their
            // previous contents.
            if(_currReprot == null)
            {
                MessageBox.Show("该单位没有可以填报的基表");
                return;   
            }
            // context.DataState is filled in above because it is passed to Get together with the
            // setting.
            ObservableCollection<JTableSettingItem> items = connection.Get(_currReprot, setting, context.DataState);//取值
            treeList = new ObservableCollection<TreeNode>();
            for (int i = 0; i < items.Count; i++)
            {
                // A father node is created only the first time an XXLB value is met, and the inner
                // loop then collects every item with that value in list order. For example, XXLB
                // values A, B, A give node A with items 0 and 2, then node B with item 1.
                if (treeList.Find(s => s.NodeName == items[i].XXLB) == null)
                {
                    TreeNode FatherNode = new TreeNode();
                    FatherNode.NodeName = items[i].XXLB;
                    for (int j = 0; j < items.Count; j++)
                    {
                        if (FatherNode.NodeName == items[j].XXLB)
                        {
                            TreeNode n2 = new TreeNode();
                            n2.NodeName = items[j].Name2;
                            n2.Tooltip = items[j].Name;
                            n2.Sign = items[j].Sign;
                            n2.NationalCategory = items[j].gjcf;
                            n2.Affiliation = items[j].LSGX;
                            n2.SchoolType = items[j].XXLB;
                            // These casts require each item to be a JTableSetting at run time; any
                            // other JTableSettingItem throws InvalidCastException here.
                            n2.SchoolTypeCode = ((JTableSetting)items[j]).XXLBDM;
                            n2.AffiliationCode = ((JTableSetting)items[j]).LSGXDM;
                            n2.ReportCategory = items[j].zxxcfxxlb;
                            FatherNode.Childs.Add(n2);
                        }
                    }
                    treeList.Add(FatherNode);
                }
            }
            // The tree view is rebound because treeList now refers to a new collection object
            // rather than a cleared one.
            this.ReporterTreeView.ItemsSource = treeList;
        }
        /// <summary>
        /// 初始化基表上下文设置
        /// </summary>
        /// <param name="dwdm"></param>
        public void CreateSettings(string dwdm)
        {
            // An empty code returns before setting is cleared, so a setting from an earlier call
            // stays in place.
            if (string.IsNullOrEmpty(dwdm))
            {
                System.Windows.MessageBox.Show("单位代码不能为空", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                return;
            }
            // Every failure path below leaves setting null, which InitView treats as a reason to
            // stop.
            setting = null;//清空上次的设置内容
            // An 11-character code, such as "12345678901", is handled as a school. Any other code
            // goes to the region branch only when RegionOption is none of 直辖市, 地级市 or -1;
            // otherwise setting stays null and no message is shown.
            if (dwdm.Length == 11) // 学校
            {
                IDALSchool _school = DALResolver.Instance.Resolve<IDALSchool>();
                ModelSchoolInfo _item = _school.SelectDetail(dwdm, false);
                if (_item != null)
                {

                    // A merged school only triggers a message, plus a cleanup call outside the Edu
                    // database option. The setting is still built from this school's own record,
                    // not from the school named in ZXXXXDM.
                    if (_item.ZXXLB == ((sbyte)SchoolTypeOptions.Merger))
                    {
                        if (UserContext.Instance.DataBaseOption != DataBaseOptions.Edu)
                            DALResolver.Instance.Resolve<IDALCode>().DeleteSchoolData_DataState_VaildTip(_item.XXDM, SqlHelper.DBDataName);
                        ModelSchoolInfo _endorseSchool = _school.SelectDetail(_item.ZXXXXDM, false);
                        if (_endorseSchool != null)
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到学校：\n\r{0} \n\r{1} \n\r{2} \n\r{3} ", _item.ZXXXXDM, _endorseSchool.XXMC, _endorseSchool.DQDM, _endorseSchool.DQMC));
                        }
                        else
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", _item.ZXXXXDM));
                        }
                    }

                    this.setting = new JTableSetting();
                    this.setting.DWDM = _item.XXDM;
                    this.setting.DWMC = _item.XXMC;
                    this.setting.DQDM = _item.DQDM;
                    this.setting.DQMC = _item.DQMC;
                    this.setting.LSGXDM = _item.LSGXDM;
                    this.setting.LSGXMC = _item.LSGXMC;
                    this.setting.XXLBDM = _item.XXLBDM;
                    this.setting.XXLBMC = _item.XXLBMC;
                    this.setting.CXFLDM = _item.CXFLDM;
                    this.setting.CXFLMC = _item.CXFLMC;
                    this.setting.JGS = (int)_item.JGS;
                }
                else
                {
                    MessageBox.Show(string.Format("无效的学校代码:{0}", dwdm));
                    return;
                }
            }
            else if (ReporterHelper.RegionOption(dwdm) != RegionAdministrationOptions.直辖市
                && ReporterHelper.RegionOption(dwdm) != RegionAdministrationOptions.地级市
                && (int)ReporterHelper.RegionOption(dwdm) != -1) //地区
            {
                // An unknown region leaves setting null without a message. Region settings carry
                // zero codes and empty names for affiliation, school type and CXFL.
                ModelRegionInfo _item = DALResolver.Instance.Resolve<IDALRegion>().Select(dwdm, false, "regioninfo", "");
                if (_item != null)
                {
                    this.setting = new JTableSetting();
                    this.setting.DWDM = _item.DQDM;
                    this.setting.DWMC = _item.DQMC;
                    this.setting.DQDM = _item.DQDM;
                    this.setting.DQMC = _item.DQMC;
                    this.setting.LSGXDM = 0;
                    this.setting.LSGXMC = string.Empty;
                    this.setting.XXLBDM = 0;
                    this.setting.XXLBMC = string.Empty;
                    this.setting.CXFLDM = 0;
                    this.setting.CXFLMC = string.Empty;
                    this.setting.JGS = 0;
                }
            }
        }

        private void TextBlock_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var control = sender as FrameworkElement;
            if (control != null && control.Tag != null)
            {
                TreeNode item = control.Tag as TreeNode;
                // InitView never gives father nodes a Sign, so clicks on them are ignored here;
                // only table leaves switch the sheet.
                if (item != null && !string.IsNullOrEmpty(item.Sign))
                {
                    // Uses the same key format as the Loaded handler, so a leaf finds the sheets
                    // built for it; for a duplicate key those are the first leaf's sheets.
                    string key = item.Sign + item.AffiliationCode + item.ReportCategory;
                    if (dic.ContainsKey(key))
                    {
                        SheetBorder.Child = dic[key];
                        dic[key].gotoJTable = new GoToJTable(GoToJTable);
                        
                    }
                    // tableName and zxxcfxxlb are updated even when no sheet is found, and
                    // SchoolTypeName keeps its previous value.
                    tableName.ValueText = item.Sign;
                    viewModel.AffiliationName = item.Affiliation;
                    zxxcfxxlb = item.ReportCategory;
                }
            }
        }

        private void print_Click(object sender, RoutedEventArgs e)
        {
            // A new PrintInfo is made on each click and shared by every sheet printed in this
            // loop, so the footer and the hidden headers apply to all of them.
            printInfo = new PrintInfo();
            //设置页脚中间显示 第 * 页
            printInfo.FooterCenter = "第 &P 页";
            printInfo.ShowRowHeader = VisibilityType.Hide;
            printInfo.ShowColumnHeader = VisibilityType.Hide;
            for (int i = 0; i < treeList.Count; i++)
            {
                for (int j = 0; j < treeList[i].Childs.Count; j++)
                {
                    // Tables whose Sign contains j1_3 or j2_3 get -1 for both fit counts. Every
                    // other table is set to one page wide, with the height left at -1.
                    if (treeList[i].Childs[j].Sign.Contains("j1_3") || treeList[i].Childs[j].Sign.Contains("j2_3"))
                    {
                        printInfo.FitPagesWide = -1; //横向页数
                        printInfo.FitPagesTall = -1; //纵向页数
                    }
                    else
                    {
                        printInfo.FitPagesWide = 1; //横向页数
                        printInfo.FitPagesTall = -1; //纵向页数
                    }
                    string key = treeList[i].Childs[j].Sign + treeList[i].Childs[j].AffiliationCode + treeList[i].Childs[j].ReportCategory;
                    if (dicPrint.ContainsKey(key))
                    {
                        GcSpreadSheet spreadSheet = dicPrint[key].gcSpreadSheet;
                        spreadSheet.ActiveSheet.PrintInfo = printInfo;
                        // Rows are unhidden on the print copy so the printout includes rows hidden
                        // on screen; the displayed copy in dic keeps its state.
                        for (int row = 0; row < spreadSheet.ActiveSheet.Rows.Count; row++)
                        {
                            spreadSheet.ActiveSheet.Rows[row].IsVisible = true;
                        }
                        // Prints only the active sheet, once for each leaf in tree order whose key
                        // is in dicPrint.
                        spreadSheet.Print(spreadSheet.ActiveSheetIndex);
                    }
                }
            }
        }
        /// <summary>
        /// Saves the whole sheet control as an in-memory Excel 97-2000 workbook and returns it as a
        /// one-element array. The stream is rewound to position 0 so a reader starts at the first
        /// byte, and it is returned undisposed for the caller to read.
        /// </summary>
        public Stream[] AchieveExcel(GcSpreadSheet gc)
        {
            MemoryStream ms = new MemoryStream();
            gc.SaveExcel(ms, GrapeCity.Windows.SpreadSheet.Data.ExcelFileFormat.Excel97To2000);
            ms.Position = 0;
            return new Stream[] { ms };
        }


        /// <summary>
        /// Merges the displayed tables into one .xls file. Each sheet is saved to a stream and
        /// loaded as its own workbook, and that workbook's first worksheet is copied into the final
        /// workbook under its key.
        /// </summary>
        private void export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel File (.xls)| *.xls";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.AddExtension = true;
                // The default name is the current year followed by 年, then the region code, the
                // unit code (school code if set, else region code) and the unit name (school name
                // if set, else region name).
                saveFileDialog.FileName = string.Format("{3}年_{0}_{1}_{2}", viewModel.RegionCode, string.IsNullOrEmpty(viewModel.SchoolCode) ? viewModel.RegionCode : viewModel.SchoolCode,
                    string.IsNullOrEmpty(viewModel.SchoolName) ? viewModel.RegionName : viewModel.SchoolName, UserContext.Instance.CurrentYear);

                // Cancelling the dialog ends the handler without exporting anything.
                if (saveFileDialog.ShowDialog() == true)
                {
                    try
                    {
                        GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");

                        GemBox.Spreadsheet.ExcelFile FinalWorkbook = new GemBox.Spreadsheet.ExcelFile();
                        // Tracks keys that have already been copied, so a key shared by two leaves
                        // yields only one worksheet.
                        HashSet<string> exported = new HashSet<string>();
                        for (int i = 0; i < treeList.Count; i++)
                        {
                            for (int j = 0; j < treeList[i].Childs.Count; j++)
                            {
                                string key = treeList[i].Childs[j].Sign + treeList[i].Childs[j].AffiliationCode + treeList[i].Childs[j].ReportCategory;
                                if (dic.ContainsKey(key) && exported.Add(key))
                                {
                                    foreach (Stream stream in AchieveExcel(dic[key].gcSpreadSheet))
                                    {
                                        GemBox.Spreadsheet.ExcelFile workbook = GemBox.Spreadsheet.ExcelFile.Load(stream, GemBox.Spreadsheet.LoadOptions.XlsDefault);
                                        FinalWorkbook.Worksheets.AddCopy(key, workbook.Worksheets[0]);
                                    }
                                }

                            }
                        }
                        //取消隐藏行
                        for (int i = 0; i < FinalWorkbook.Worksheets.Count; i++)
                        {
                            // Rows hidden on screen are unhidden only in the merged copy; the
                            // source sheets are left as they are.
                            for (int j = 0; j < FinalWorkbook.Worksheets[i].Rows.Count; j++)
                            {
                                FinalWorkbook.Worksheets[i].Rows[j].Hidden = false;
                            }
                        }
                        
                        // The file is saved before the print prompt, so declining to print still
                        // leaves it written.
                        FinalWorkbook.Save(saveFileDialog.FileName, GemBox.Spreadsheet.SaveOptions.XlsDefault);
                        MessageBox.Show("导出完成!");
                        GemBox.Spreadsheet.PrintOptions poption = new GemBox.Spreadsheet.PrintOptions();
                        poption.CopyCount = 1;
                        poption.FromPage = 0;
                        poption.ToPage = 3;
                        if (MessageBox.Show("是否打印？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            FinalWorkbook.Print();
                    }
                    catch (Exception ex_)
                    {
                        // Errors while building, saving or printing the merged workbook are only
                        // logged here, with no message to the user, unlike the outer handler.
                        log.Error("基表对比导出EXCEL出现错误", ex_);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached by failures outside the inner block, such as creating or showing the
                // save dialog.
                log.Error("基表表对比导出Excel方法出错", ex);
                MessageBox.Show("导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
        }

        /// <summary>
        /// Callback handed to the displayed sheet. It opens a modal JTableControl for the current
        /// setting, hosted in this window's Container, and moves it to the given row and column of
        /// the table named in tableName with category zxxcfxxlb.
        /// </summary>
        public void GoToJTable(int _row, int _column)
        {
            JTableControl dataFill = new JTableControl();
            dataFill.Show(setting, null);
            dataFill.gotoColumn(_row, _column, tableName.ValueText, zxxcfxxlb);
            
            dataFill.IsModal = true;
            Container.Children.Add(dataFill);
        }
    }

    /// <summary>
    /// View model for the unit header. Its code setters validate the code, clear the dependent
    /// names and look them up again, and each code and name is also published under a second,
    /// table-style property name.
    /// </summary>
    public class JBViewModel : ViewModelBase
    {
        private RegionCodeValidation dqdmValidation;
        private SchoolCodeValidation xxdmValidation;

        private string _DQDM;
        /// <summary>
        /// 地区代码
        /// </summary>
        public string RegionCode
        {
            get
            {
                return _DQDM;
            }
            set
            {
                // Setting the code always clears its name first. The name comes back only when
                // validation and SetDQMC both succeed, so an invalid code leaves RegionName empty.
                _DQDM = value;
                RegionName = string.Empty;//同时清空地区名称信息
                if (!string.IsNullOrEmpty(_DQDM))
                {
                    if (this.dqdmValidation == null)
                        this.dqdmValidation = new RegionCodeValidation();
                    // Validation is checked against the logged-in account's region code, which is
                    // read again on every set.
                    this.dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    if (!this.dqdmValidation.Validate(_DQDM))
                        this.SetDataError("RegionCode", this.dqdmValidation.Message);
                    else
                    {
                        this.ClearDataError("RegionCode");
                        this.SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // An empty code records its error through the indexer instead of SetDataError.
                    this["RegionCode"] = "地区代码不能为空";
                }
                this.RaisePropertyChanged("RegionCode");
            }
        }
        private string _DQMC;
        /// <summary>
        /// 地区名称
        /// </summary>
        public string RegionName
        {
            get
            {
                return _DQMC;
            }
            set
            {
                _DQMC = value;
                this.RaisePropertyChanged("RegionName");
            }
        }

        private string _XXDM;
        /// <summary>
        /// 学校代码
        /// </summary>
        public string SchoolCode
        {
            get
            {
                return _XXDM;
            }
            set
            {
                // All school-derived fields are cleared first, so a failed lookup leaves none of
                // the previous school's values behind; SetXXMC fills them in again.
                _XXDM = value;
                SchoolName = string.Empty;//同时清空学校名称信息
                AffiliationCode = string.Empty;
                AffiliationName = string.Empty;
                SchoolTypeCode = string.Empty;
                SchoolTypeName = string.Empty;
                if (!string.IsNullOrEmpty(_XXDM))
                {
                    if (this.xxdmValidation == null)
                        this.xxdmValidation = new SchoolCodeValidation();
                    if (!this.xxdmValidation.Validate(_XXDM))
                        this.SetDataError("SchoolCode", this.xxdmValidation.Message);
                    else
                    {
                        this.ClearDataError("SchoolCode");
                        this.SetXXMC(_XXDM);
                    }
                }
                else
                {
                    // An empty school code is allowed: its error is cleared, so a region-only unit
                    // is valid.
                    ClearDataError("SchoolCode");
                }
                this.RaisePropertyChanged("SchoolCode");
            }
        }
        private string _XXMC;
        /// <summary>
        /// 学校名称
        /// </summary>
        public string SchoolName
        {
            get
            {
                return _XXMC;
            }
            set
            {
                _XXMC = value;
                this.RaisePropertyChanged("SchoolName");
            }
        }
        private string _LSGXDM;
        public string AffiliationCode
        {
            get
            {
                return _LSGXDM;
            }
            set
            {
                _LSGXDM = value;
                this.RaisePropertyChanged("AffiliationCode");
            }
        }

        private string _LSGXMC;
        public string AffiliationName
        {
            get
            {
                return _LSGXMC;
            }
            set
            {
                _LSGXMC = value;
                this.RaisePropertyChanged("AffiliationName");
            }
        }


        private string _XXLBDM;
        /// <summary>
        /// 学校类别代码
        /// </summary> 
        public string SchoolTypeCode
        {
            get
            {
                return _XXLBDM;
            }
            set
            {
                _XXLBDM = value;
                this.RaisePropertyChanged("SchoolTypeCode");
            }
        }
        private string _XXLBMC;
        public string SchoolTypeName
        {
            get
            {
                return _XXLBMC;
            }
            set
            {
                _XXLBMC = value;
                this.RaisePropertyChanged("SchoolTypeName");
            }
        }

        private ModelRegionInfo _SelectedRegionInfo;
        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set { this._SelectedRegionInfo = value; }
        }
        /// <summary>
        /// The header (jbcxHeaderInfo, its XAML and code) names the codes as the tables do: the same values.
        /// </summary>
        public string DQDM { get { return RegionCode; } set { RegionCode = value; } }
        public string DQMC { get { return RegionName; } set { RegionName = value; } }
        public string XXDM { get { return SchoolCode; } set { SchoolCode = value; } }
        public string XXMC { get { return SchoolName; } set { SchoolName = value; } }
        public string LSGXDM { get { return AffiliationCode; } set { AffiliationCode = value; } }
        public string XXLBDM { get { return SchoolTypeCode; } set { SchoolTypeCode = value; } }
        /// <summary>
        /// Maps each view-model name to its header alias for the constructor's handler. Because the
        /// aliases are not keys themselves, raising an alias stops there instead of looping.
        /// AffiliationName and SchoolTypeName have no alias.
        /// </summary>
        private static readonly Dictionary<string, string> CodeNames = new Dictionary<string, string>
        {
            { "RegionCode", "DQDM" }, { "RegionName", "DQMC" }, { "SchoolCode", "XXDM" }, { "SchoolName", "XXMC" },
            { "AffiliationCode", "LSGXDM" }, { "SchoolTypeCode", "XXLBDM" }
        };

        /// <summary>
        /// 构造函数
        /// </summary>
        public JBViewModel()
            : base()
        {
            // A change is told under the header's name too.
            this.PropertyChanged += (s, e) =>
            {
                string name;
                if (e.PropertyName != null && CodeNames.TryGetValue(e.PropertyName, out name))
                {
                    this.RaisePropertyChanged(name);
                }
            };
            // The handler is attached before this first assignment, so the initial RegionCode
            // change also raises DQDM, and the RegionName changes raise DQMC.
            if (UserContext.Instance != null && UserContext.Instance.Account != null)
            {
                this.RegionCode = UserContext.Instance.Account.DQDM;
            }
        }

        /// <summary>
        /// 设置学校的名称
        /// </summary>
        /// <param name="xxdm"></param>
        private void SetXXMC(string xxdm)
        {
            if (string.IsNullOrEmpty(xxdm))
                this.SchoolName = string.Empty;
            IDALSchool _interface = DALResolver.Instance.Resolve<IDALSchool>();
            if (_interface == null)
                return;
            ModelSchoolInfo _school = _interface.Select(xxdm, true, "", "schoolinfo");
            if (_school != null)
            {
                this.AffiliationName = _school.LSGXMC;
                this.AffiliationCode = _school.LSGXDM.ToString();
                this.SchoolTypeCode = _school.XXLBDM.ToString();
                this.SchoolTypeName = _school.XXLBMC;
                this.SchoolName = _school.XXMC;
                // RegionCode is set last. Its setter clears RegionName and looks the region up
                // again, so a school's code also refreshes the region fields.
                this.RegionCode = _school.DQDM;
            }
            else
            {
                this.SchoolName = "学校代码错误";
            }
        }

        /// <summary>
        /// 根据地区代码获取地区名称
        /// </summary>
        private void SetDQMC(string dqdm)
        {
            IDALRegion _interface = DALResolver.Instance.Resolve<IDALRegion>();
            if (_interface == null)
                return;
            // The list holds the regions whose code starts with dqdm; only an exact,
            // case-insensitive match on Key1 counts as valid.
            var _list = _interface.SelectRegionNamesStartWith(dqdm, false);
            if (_list != null && _list.Count > 0)
            {
                if ( !_list.Exists(item => string.Compare(item.Key1, dqdm, true) == 0))
                {
                    // dqdmValidation is non-null here, because SetDQMC is reached only from the
                    // RegionCode setter after that setter creates the validator.
                    this.SetDataError("RegionCode", this.dqdmValidation.Message);
                }
                else
                {
                    // SelectedRegionInfo is fetched again only when the code differs from the
                    // cached one, compared case-insensitively.
                    if (this.SelectedRegionInfo == null || string.Compare(this.SelectedRegionInfo.DQDM, dqdm, true) != 0)
                        this.SelectedRegionInfo = _interface.Select(dqdm, false, "regioninfo", "");

                    string tempDqdm = string.Empty;
                    // RegionName becomes the Key2 of the last list entry. For example, Key2 values
                    // X, Y, Z join to "X,Y,Z,", trim to "X,Y,Z" and split, and Z is taken. A Key2
                    // that contains a comma keeps only the part after its last comma.
                    _list.ForEach(item => tempDqdm += item.Key2 + ",");
                    string[] dqmcArr = tempDqdm.TrimEnd(",".ToCharArray()).Split(",".ToCharArray());
                    RegionName = dqmcArr[dqmcArr.Length - 1];
                    this.ClearDataError("RegionCode");
                }
            }
            else
            {
                this.SetDataError("RegionCode", this.dqdmValidation.Message);
            }
        }
    }



    /// <summary>
    /// Used for both tree levels: father nodes set only NodeName and Childs, while table leaves set
    /// the other fields and keep an empty Childs.
    /// </summary>
    public class TreeNode
    {
        public string NodeName { get; set; }
        public string Tooltip { get; set; }
        public string Affiliation { get; set; }
        public short AffiliationCode { get; set; }
        public string Sign { get; set; }
        public short NationalCategory { get; set; }
        public string SchoolType { get; set; }
        public short SchoolTypeCode { get; set; }
        public short ReportCategory { get; set; }
        public ObservableCollection<TreeNode> Childs { get; set; }
        public TreeNode()
        {
            // Childs starts empty so InitView can add to it without a null check.
            Childs = new ObservableCollection<TreeNode>();
        }
    }

}
