/*
 * Shows the base tables of one unit (a school or a region) as spreadsheets grouped in a tree, and
 * lets the user switch between them, print them all, export them all to one Excel file, and jump
 * from a cell into the table editor. InitView must run first: CreateSettings turns the unit code
 * into a JTableSetting, the reporter is chosen from CheckReporter and the reporter XML, and the
 * returned tables are grouped by XXLB into treeList. When the window loads, each tree child gets
 * two SpreadSheet instances, stored in dic and dicPrint under the key Sign + LSGXDM + zxxcfxxlb.
 * Tree clicks, printing and export rebuild that same key to find their sheets, and GoToJTable
 * reuses the shared setting and zxxcfxxlb.
 */
using IxvoLia.CustomControl;
using IxvoLia.JTableLibUnity.Model;
using GemBox.Spreadsheet;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.Data;
using log4net;
using IxvoLia.JTableLibCollection;
using IxvoLia.Model;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Year_2017_Rep.View.jblr;
using GemBox.Spreadsheet;
using WPF.MDI;
using Microsoft.Win32;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Code;
using Beldevo.Year_2017_Rep.DataAccess.School;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using IxvoLia.Model.Enums;
using IxvoLia.JTableLib.Common;
using IxvoLia.Unity;
using ReporterHelper = IxvoLia.Common.ReporterHelper;


namespace Beldevo.Year_2017_Rep.View.jbcx
{
    /// <summary>
    /// 基表数据模板
    /// </summary>
    public partial class JBDBTemplate : MdiChild
    {
        //存入工作簿，用来导出EXCEL
        private Dictionary<string, SpreadSheet> dic = new Dictionary<string, SpreadSheet>();
        /// <summary>
        /// Holds a second SpreadSheet per key, used only by print_Click, which forces all of its
        /// rows visible before printing, so the sheets in dic are not changed by printing.
        /// </summary>
        private Dictionary<string, SpreadSheet> dicPrint = new Dictionary<string, SpreadSheet>();
        private ILog log = LogManager.GetLogger(typeof(JBDBTemplate));
        /// <summary>
        /// Holds the value for the table now shown. It is set on load and on each tree click, and
        /// GoToJTable passes it to the table editor.
        /// </summary>
        private  short zxxcfxxlb;//中学小初分学段
        PrintInfo printInfo;
        /// <summary>
        /// Built by CreateSettings. It is null when the unit code is empty, unknown or rejected,
        /// and GoToJTable reuses it when opening the editor.
        /// </summary>
        JTableSetting setting;
        /// <summary>
        /// Holds one parent node per distinct XXLB, with one child per table. It is filled only in
        /// InitView, and the Loaded handler, print and export all iterate it, so InitView must have
        /// returned true before the window loads.
        /// </summary>
        ObservableCollection<TreeNode> treeList;
        /// <summary>
        /// Used only in InitView, to pick the reporter and fetch the table list.
        /// </summary>
        IJTableCollection connection;
        //当前单位，工作表(第三张表)。
        SpreadSheet sst;
        //当前单位，工作表（第一张表）。
        SpreadSheet sst1;
        /// <summary>
        /// Shared with every SpreadSheet. Its LSGXMC and XXLBMC are overwritten with each table's
        /// values just before that table's pair of sheets is built.
        /// </summary>
        JBViewModel viewModel;
        public JBDBTemplate(JBViewModel jbvm)
        {
            InitializeComponent();
            viewModel = jbvm;

            this.connection = new JTableCollection();
            
            this.DataContext = viewModel;

            // Sheet building is deferred to Loaded, so it runs only after InitView has filled
            // treeList.
            this.Loaded += JBDBTemplate_Loaded;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void JBDBTemplate_Loaded(object sender, RoutedEventArgs e)
        {
            // An empty XXMC is taken to mean a region unit, so the region code and name are shown.
            // Otherwise the school code and name are shown.
            dwdm.ValueText = string.IsNullOrEmpty(viewModel.XXMC) ? viewModel.DQDM : viewModel.XXDM;
            dwmc.ValueText = string.IsNullOrEmpty(viewModel.XXMC) ? viewModel.DQMC : viewModel.XXMC;

            // The wait overlay stays up until the background block below finishes building every
            // sheet.
            ucLoadwait.Visibility = System.Windows.Visibility.Visible;
            //加载EXCEL放到后台优先级执行
            Dispatcher.BeginInvoke(new Action(() =>
            {
                //行和列遍历
                for (int i = 0; i < treeList.Count; i++)
                {
                    for (int j = 0; j < treeList[i].Childs.Count; j++)
                    {
                        // JTableDataCompar2014.Instance is a single shared object. Its column
                        // name, LSGXDM and ZXXCFXXLB are set, and LoadData is called, for one
                        // table at a time. That table's sheets are built right afterwards, while
                        // the object still holds that table's values.
                        JTableDataCompar2014.Instance.dbColumnName = "db_" + treeList[i].Childs[j].Sign;
                        JTableDataCompar2014.Instance.LSGXDM = treeList[i].Childs[j].LSGXDM.ToString();
                        JTableDataCompar2014.Instance.ZXXCFXXLB = treeList[i].Childs[j].zxxcfxxlb.ToString();
                        JTableDataCompar2014.Instance.LoadData(treeList[i].Childs[j].Sign);

                        viewModel.LSGXMC = treeList[i].Childs[j].LSGX;
                        viewModel.XXLBMC = treeList[i].Childs[j].XXLB;
                        
                        // sst and sst1 are replaced on every pass, so after the loop they refer to
                        // the last table's sheets.
                        sst = new SpreadSheet(viewModel);
                        sst1 = new SpreadSheet(viewModel);
                        //加载EXCEL
                        sst.LoadedSheet();
                        sst1.LoadedSheet();

                        // The key is plain string concatenation. For example, Sign "j1_1", LSGXDM
                        // 5 and zxxcfxxlb 2 give "j1_152". If a key is already present, the sheets
                        // stored first are kept and the new pair is dropped.
                        string dicKey = treeList[i].Childs[j].Sign + treeList[i].Childs[j].LSGXDM + treeList[i].Childs[j].zxxcfxxlb;
                        if (!dic.ContainsKey(dicKey))
                        {
                            dic.Add(dicKey, sst);
                            dicPrint.Add(dicKey, sst1);
                        }
                    }
                }

                //默认显示第一个基表
                if (treeList.Count > 0 && treeList[0].Childs.Count > 0)
                {
                    // The first child of the first group is shown by default, using the same key
                    // rule as the loop.
                    string dicKey = treeList[0].Childs[0].Sign + treeList[0].Childs[0].LSGXDM + treeList[0].Childs[0].zxxcfxxlb;
                    if (dic.ContainsKey(dicKey))
                    {
                        border_1.Child = dic[dicKey];
                        // The callback is attached each time a sheet is placed in the border, so
                        // the shown sheet can call GoToJTable.
                        dic[dicKey].gotoJTable = new GoToJTable(this.GoToJTable);
                    }
                
                    tableName.ValueText = treeList[0].Childs[0].Sign;
                    viewModel.LSGXMC = treeList[0].Childs[0].LSGX;
                    viewModel.XXLBMC = treeList[0].Childs[0].XXLB;
                    zxxcfxxlb = treeList[0].Childs[0].zxxcfxxlb;

                }

                ucLoadwait.Visibility = System.Windows.Visibility.Collapsed;
            }), System.Windows.Threading.DispatcherPriority.Background);

            // This runs at once, before the background work, so the window is maximized while the
            // wait overlay is still showing.
            this.WindowState = System.Windows.WindowState.Maximized;
        }

        /// <summary>
        ///  读取基表信息，展现模板
        /// </summary>
        public bool InitView()
        {

            // InitView prefers the school code and falls back to the region code.
            CreateSettings(string.IsNullOrEmpty(viewModel.XXDM) ? viewModel.DQDM : viewModel.XXDM);
            if (setting != null)
            {
                // Reporters.None means no reporter applies to this unit. That case falls through
                // to the "code not usable" message at the end.
                Reporters dq = connection.CheckReporter(this.setting);
                if (dq != Reporters.None)
                {
                    // The data state is stored on the shared JTableContext before Get is called,
                    // and the same object is passed to Get.
                    JTableContext.Instance.DataState = new ModelJTableDataState()
                    {
                        DWDM = setting.DWDM,
                        DQDM = setting.DQDM,
                        DWOption = 0,
                        DataValid = 0,
                        State = 1,
                        NullDescription = string.Empty,
                        UpdateTime = System.DateTime.Now,
                        ZXXCFMode = 1
                    };
                    JTableContext.Instance.Year = 2017;
                    ModelReporterConfig config = ReporterConfigratrue.ReadReport(JTableContext.Instance.JTableReprotXMLPath());
                    // Picks the reporter whose Sign matches the value from CheckReporter. If the
                    // XML has no such reporter, the user is told there is no table to fill and
                    // InitView returns false.
                    ModelReporter reporter = config.Reporters.Find(item => item.Sign == dq);
                    if (reporter == null)
                    {
                        MessageBox.Show("该单位没有可以填报的基表");
                        return false;
                    }
                    var list = connection.Get(reporter, setting, JTableContext.Instance.DataState);

                    treeList = new ObservableCollection<TreeNode>();

                    // Grouping works in two passes. The outer loop stops at the first item of each
                    // XXLB not yet in treeList, and the inner loop scans the whole list for items
                    // with that XXLB. Groups therefore follow the order of first appearance and
                    // children keep list order. For example, XXLB A, B, A gives group A with items
                    // 0 and 2, then group B with item 1.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (treeList.Find(s => s.NodeName == list[i].XXLB) == null)
                        {
                            TreeNode node = new TreeNode();
                            node.NodeName = list[i].XXLB;
                            for (int j = 0; j < list.Count; j++)
                            {
                                if (node.NodeName == list[j].XXLB)
                                {
                                    TreeNode treeChildNode = new TreeNode()
                                    {
                                        NodeName = list[j].Name2,
                                        Tooltip = list[j].Name,
                                        Sign = list[j].Sign,
                                        gjcf = list[j].gjcf,
                                        LSGX = list[j].LSGX,
                                        XXLB = list[j].XXLB,
                                        XXLBDM = list[j].XXLBDM,
                                        LSGXDM = list[j].LSGXDM,
                                        zxxcfxxlb = list[j].zxxcfxxlb

                                    };
                                    node.Childs.Add(treeChildNode);
                                }
                            }
                            treeList.Add(node);
                        }
                    }

                    // Only the child nodes carry a Sign. The group nodes built here get none,
                    // which TextBlock_PreviewMouseDown relies on.
                    this.treeView_1.ItemsSource = treeList;

                    return true;

                }
            }
            // Reached when setting is null or no reporter applies. The message says "unit" or
            // "school" depending on whether XXDM is empty.
            MessageBox.Show(string.Format("该{0}代码不可用，请重新设置！", string.IsNullOrEmpty(viewModel.XXDM) ? "单位" : "学校"), "提示");
            return false;
        }

        /// <summary>
        /// An 11-character code is looked up as a school; any other length is treated as a region
        /// code. setting is cleared first, so every path that does not build a new one leaves it
        /// null.
        /// </summary>
        public void CreateSettings(string dwdm)
        {
            if (string.IsNullOrEmpty(dwdm))
            {
                MessageBox.Show("单位代码不能为空", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                setting = null;
                return;
            }

            setting = null;
            int codeLength = dwdm.Length;

            if (codeLength == 11)
            {
                IDALSchool company = DALResolver.Instance.Resolve<IDALSchool>();
                ModelSchoolInfo school = company.SelectDetail(dwdm, false);

                if (school != null)
                {

                    // A ZXXLB of 2 marks a school merged into the school ZXXXXDM. Its state tips
                    // are deleted unless the database is Sqlite, and the user is told the target
                    // school. The setting is still built for the merged school afterwards.
                    if (school.ZXXLB == 2)
                    {
                        if (UserContext.Instance.DataBaseOption != DataBaseOptions.Sqlite)
                        {
                            IDALCode status = DALResolver.Instance.Resolve<IDALCode>();
                            status.DeleteSchoolData_DataState_VaildTip(school.XXDM, SqlHelper.DBDataName);
                        }
                        var zxgx = company.SelectDetail(school.ZXXXXDM, false);
                        if (zxgx != null)
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到学校：\n\r{0} \n\r{1} \n\r{2} \n\r{3} ", school.ZXXXXDM, zxgx.XXMC, zxgx.DQDM, zxgx.DQMC));
                        }
                        else
                        {
                            MessageBox.Show(string.Format("当前学校是被合并校，数据合并到{0}填报", school.ZXXXXDM));
                        }
                    }
                    setting = new JTableSetting();
                    setting.DWDM = school.XXDM;
                    setting.DWMC = school.XXMC;
                    setting.DQDM = school.DQDM;
                    setting.DQMC = school.DQMC;

                    setting.LSGXDM = school.LSGXDM;
                    setting.LSGXMC = school.LSGXMC;
                    setting.XXLBDM = school.XXLBDM;
                    setting.XXLBMC = school.XXLBMC;
                    setting.CXFLDM = school.CXFLDM;
                    setting.CXFLMC = school.CXFLMC;
                    setting.JGS = (int)school.JGS;
                }
                else
                {
                    // An unknown school code leaves setting null, and InitView then shows its own
                    // message as well.
                    MessageBox.Show(string.Format("无效的学校代码:{0}", dwdm));
                }
            }
            else
            {
                RegionAdministrationOptions option = ReporterHelper.RegionOption(dwdm);
                // Region codes classed as OtherNo or OtherNone are rejected without a message,
                // leaving setting null.
                if ((option != RegionAdministrationOptions.OtherNo) && (option != RegionAdministrationOptions.OtherNone))
                {
                    IDALRegion company = DALResolver.Instance.Resolve<IDALRegion>();
                    ModelRegionInfo region = company.Select(dwdm, false, "regioninfo", "");
                    if (region != null)
                    {
                        // A region unit uses its region code as both DWDM and DQDM. All
                        // school-only fields are set to zero or empty.
                        setting = new JTableSetting();
                        setting.DWDM = region.DQDM;
                        setting.DWMC = region.DQMC;
                        setting.DQDM = region.DQDM;
                        setting.DQMC = region.DQMC;
                        setting.LSGXDM = 0;
                        setting.LSGXMC = string.Empty;
                        setting.XXLBDM = 0;
                        setting.XXLBMC = string.Empty;
                        setting.CXFLDM = 0;
                        setting.CXFLMC = string.Empty;
                        setting.JGS = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The Tag of the clicked tree element carries its TreeNode. Group nodes have no Sign, so
        /// clicking them changes nothing.
        /// </summary>
        private void TextBlock_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            if (fe != null)
            {
                if (fe.Tag != null)
                {
                    TreeNode treeNode = fe.Tag as TreeNode;
                    if (treeNode != null)
                    {
                        if (!string.IsNullOrEmpty(treeNode.Sign))
                        {
                            string dicKey = treeNode.Sign + treeNode.LSGXDM + treeNode.zxxcfxxlb;
                            if (dic.ContainsKey(dicKey))
                            {
                                border_1.Child = dic[dicKey];
                                dic[dicKey].gotoJTable = new GoToJTable(this.GoToJTable);

                            }
                            // The table name, LSGXMC and zxxcfxxlb are updated even if no sheet
                            // exists for the key.
                            tableName.ValueText = treeNode.Sign;
                            viewModel.LSGXMC = treeNode.LSGX;
                            this.zxxcfxxlb = treeNode.zxxcfxxlb;

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prints every table, one print call per sheet from dicPrint. A single PrintInfo is shared
        /// by all sheets and changed per table just before that sheet prints; "&amp;P" in the
        /// footer is the page number.
        /// </summary>
        private void print_Click(object sender, RoutedEventArgs e)
        {
            printInfo = new PrintInfo();
            //表格宽度自动分页
            //一行后的页码。   
            printInfo.FooterCenter = "第 &P 页";
            //隐藏行标题和列标题
            printInfo.ShowRowHeader = VisibilityType.Hide;
            printInfo.ShowColumnHeader = VisibilityType.Hide;
            for (int i = 0; i < treeList.Count; i++)
            {
                for (int j = 0; j < treeList[i].Childs.Count; j++)
                {

                    //FitPagesWide 列打印的页数,FitPagesTall 行打印的页数 -1代表无限制
                    if (treeList[i].Childs[j].Sign.Contains("j1_3") || treeList[i].Childs[j].Sign.Contains("j2_3"))
                    {
                        // Sheets whose Sign contains "j1_3" or "j2_3" are given no page-count
                        // limit in width. All other sheets are scaled to one page wide, and height
                        // is unlimited for both.
                        printInfo.FitPagesWide = -1;
                        printInfo.FitPagesTall = -1;
                    }
                    else
                    {
                        printInfo.FitPagesWide = 1;
                        printInfo.FitPagesTall = -1;

                    }


                    string dicKey = treeList[i].Childs[j].Sign + treeList[i].Childs[j].LSGXDM + treeList[i].Childs[j].zxxcfxxlb;
                    if (dicPrint.ContainsKey(dicKey))
                    {
                        GcSpreadSheet gc = dicPrint[dicKey].gcSpreadSheet;
                        gc.ActiveSheet.PrintInfo = printInfo;
                        // Unhides every row, so rows hidden in the sheet still appear on paper.
                        for (int m = 0; m < gc.ActiveSheet.Rows.Count; m++)
                        {
                            gc.ActiveSheet.Rows[m].IsVisible = true;
                        }
                        gc.Print(gc.ActiveSheetIndex);
                    }
                }
            }
        }
        /// <summary>
        /// Saves the sheet as an XLS into memory and returns it as a one-element array. The
        /// position is reset to 0 so the caller reads from the start.
        /// </summary>
        public Stream[] AchieveExcel(GcSpreadSheet gc)
        {
            MemoryStream ms1 = new MemoryStream();
            gc.SaveExcel(ms1, ExcelFileFormat.XLS_ExcelXP_ExcelXP, ExcelSaveFlags.IgnoreUselessDefinedPrintRange | ExcelSaveFlags.IgnoreUselessXFs);
            ms1.Position = 0;
            System.IO.Stream[] reStreams = new System.IO.Stream[]
            { 
                ms1
            };
            return reStreams;
        }

        private void export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.Filter = "Excel File (.xls)| *.xls";
                sfd.FilterIndex = 0;
                sfd.AddExtension = true;
                // The file name pattern is year, then region code, unit code and unit name. For
                // example, year 2017, DQDM 110101 and school 11010100001 named X give
                // "2017年_110101_11010100001_X", and AddExtension appends .xls.
                sfd.FileName = string.Format("{3}年_{0}_{1}_{2}", viewModel.DQDM, string.IsNullOrEmpty(viewModel.XXDM) ? viewModel.DQDM : viewModel.XXDM, string.IsNullOrEmpty(viewModel.XXMC) ? viewModel.DQMC : viewModel.XXMC, UserContext.Instance.CurrentYear);

                if (sfd.ShowDialog() == true)
                {
                    try
                    {
                        // The GemBox license must be set before any ExcelFile is created.
                        SpreadsheetInfo.SetLicense("YOUR-GEMBOX-LICENSE-KEY");
                        ExcelFile newTableExcel = new ExcelFile();
                        // HashSet.Add returns false for a key already handled, so each key yields
                        // exactly one worksheet, named by that key.
                        HashSet<string> exported = new HashSet<string>();

                        for (int i=0;i< treeList.Count;i++)
                        {
                            for (int j=0;j< treeList[i].Childs.Count;j++)
                            {
                                string dicKey = treeList[i].Childs[j].Sign + treeList[i].Childs[j].LSGXDM + treeList[i].Childs[j].zxxcfxxlb;
                                Stream[] reStreams;
                                if (dic.ContainsKey(dicKey) && exported.Add(dicKey))
                                {
                                    reStreams = AchieveExcel(dic[dicKey].gcSpreadSheet);
                                    foreach (System.IO.Stream stream in reStreams)
                                    {

                                        // The XLS stream from the GrapeCity sheet is reloaded with
                                        // GemBox, and only its first worksheet is copied into the
                                        // combined file.
                                        GemBox.Spreadsheet.ExcelFile temp = GemBox.Spreadsheet.ExcelFile.Load(stream, LoadOptions.XlsDefault);
                                        newTableExcel.Worksheets.AddCopy(dicKey, temp.Worksheets[0]);
                                    }
                                }
                            }

                        }
                        // Rows are unhidden in the exported copies only; the sheets on screen keep
                        // their hidden rows.
                        for (int i = 0; i < newTableExcel.Worksheets.Count; i++)
                        {
                            for (int j = 0; j < newTableExcel.Worksheets[i].Rows.Count; j++)
                            {
                                newTableExcel.Worksheets[i].Rows[j].Hidden = false;
                            }
                        }
                        newTableExcel.Save(sfd.FileName, SaveOptions.XlsDefault);
                        MessageBox.Show("导出完成!");
                    }
                    catch (Exception ex)
                    {
                        // Failures after the file is chosen are logged here without a message box.
                        // Only errors raised outside this block reach the outer handler, which
                        // also tells the user.
                        log.Error("基表对比导出EXCEL出现错误", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("基表表对比导出Excel方法出错", ex);
                MessageBox.Show("导出Excel失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 跳转到对应该的表页签
        /// </summary>
        public void GoToJTable(int _row, int _column)
        {
            // Called back from the shown sheet with a cell position. It opens a new editor for the
            // current setting, moves to that row and column in the table named in tableName with
            // the current zxxcfxxlb, and adds the editor as a modal child of the MDI container.
            JTableControl jtable = new JTableControl();
            jtable.Show(setting,null);
            jtable.gotoColumn(_row, _column, tableName.ValueText,zxxcfxxlb);
            jtable.IsModal = true;
            this.Container.Children.Add(jtable);

        }
    }
}
