/*
 * Shows one analysis table in a GrapeCity spreadsheet control and, in write mode, lets the user
 * edit it and save it. A layout buffer is opened into the control. An XML mapping gives the
 * positions of the title, number, unit, name column and data block. MySQL rows are then queried,
 * put into region-hierarchy order and written into the cells. LoadFXB does this on a background
 * thread and sends control work through SpreadSheet.Dispatcher; LoadFXBSync does it on the calling
 * thread. Loading, filling, saving and printing all read the fields set at load time, which Init
 * clears. Saving reads the input cells back in the fill's column pattern and writes them to the
 * table named with a _lastyear suffix.
 */
using Beldevo.Common;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Fxbinfor;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.Model;
using Beldevo.Module2015.bbdy;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FxbHelper = Beldevo.Year_2017_Rep.Common.FxbHelper;

namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// One instance keeps the state of its most recent load in the fields below. Each load
    /// overwrites them, Init empties most of them, and every later fill, save, export or print
    /// reads them as they stand.
    /// </summary>
    public class FxbPresentViewModel : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Errors from cancelling, exporting, loading and saving are logged here, next to the
        /// message box shown to the user.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(FxbPresentViewModel));

        //标识界面为空
        public bool IsEmptyGC = true;
        //给GC加载数据线程
        private Thread ThreadLoad = null;
        //保存线程
        private Thread ThreadSave = null;
        //标识报表填报界面
        private bool _Writesheet = false;
        //加载进度条
        public Action<double,string> SetFXBProBar = null;
        //加载线程
        public Action<bool> LoadingFXB = null;
        //加载取消
        public Action LoadCancel = null;
        //加载进度条是否显示
        private bool _IsLoadingFXBVisible = false;
        //标识报表展示界面
        private bool _Readsheet = true;
        //上年数据起始字段偏移
        private int FXBBeginn = 0;
        //省级、市级、县级
        private bool ShengJ = false;
        /// <summary>
        /// ShengJ, ShiJ and XianJ are tested in that order by every query builder. The first true
        /// flag alone picks levelnum 0, 1 or 2 and sets FxbSelectNum to match. When all three are
        /// false, no level is selected.
        /// </summary>
        private bool ShiJ = false;
        private bool XianJ = false;
        //表格控件
        private GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet SpreadSheet = null;
        //分析表数据
        private DataTable ReadDatatable = null;
        /// <summary>
        /// Built by Sort from ReadDatatable only when the DataCon mapping has a non-zero row value.
        /// Its result goes into SortReadDataTable, which FillFXBSpreadSheet reads for the gap cells
        /// between data blocks.
        /// </summary>
        private SortDT SortReaddt = null;
        /// <summary>
        /// Only its row count and the columns past ReadDatatable's own column count are read. Init
        /// clears the table and then drops the reference.
        /// </summary>
        private DataTable SortReadDataTable = null;
        //选中的级次
        private int FxbSelectNum = -1;
        //地区代码的级次
        private int DQDMlevelnum = -1;
        //表号和副标题
        private Dictionary<string, string> biaohaoAndbiaoti2;

        /// <summary>
        /// In write mode LoadFXBDataTable takes rows from the last-year table or makes -1
        /// placeholders instead of reading the current table, and the fill unlocks, outlines and
        /// validates the input cells. Both load methods set this and Readsheet to opposite values,
        /// which Init checks.
        /// </summary>
        public bool Writesheet
        {
            get
            {
                return _Writesheet;
            }

            set
            {
                _Writesheet = value;
                RaisePropertyChanged("Writesheet");
            }
        }

        /// <summary>
        /// Kept as the inverse of Writesheet by both load methods; Init refuses to run when the two
        /// are equal.
        /// </summary>
        public bool Readsheet
        {
            get
            {
                return _Readsheet;
            }

            set
            {
                _Readsheet = value;
                RaisePropertyChanged("Readsheet");
            }
        }

        /// <summary>
        /// Turning the indicator on also resets LoadingWaitFXBContent to the default text, so text
        /// left over from an earlier run is not shown; turning it off leaves the text as it is.
        /// LoadFXB turns it off in its finally block, after success, failure or abort.
        /// </summary>
        public bool IsLoadingFXBVisible
        {
            get
            {
                return _IsLoadingFXBVisible;
            }

            set
            {
                _IsLoadingFXBVisible = value;
                RaisePropertyChanged("IsLoadingFXBVisible");
                if (value == true)
                {
                    LoadingWaitFXBContent = "正在处理...";
                }
            }
        }

        /// <summary>
        /// Default wait text. The same literal is restored each time IsLoadingFXBVisible becomes
        /// true.
        /// </summary>
        private String _LoadingWaitFXBContent = "正在处理...";

        public String LoadingWaitFXBContent
        {
            get
            {
                return _LoadingWaitFXBContent;
            }

            set
            {
                _LoadingWaitFXBContent = value;
                RaisePropertyChanged("LoadingWaitFXBContent");
            }
        }
        
        //Excel配置信息
        public AnnualReport.SSXML.Config.ExcelMapping Mapping { get; private set; }
        //映射字典（目的单位名称、DBName和Mapping）
        public Dictionary<String, AnnualReport.SSXML.Config.ExcelOrgDBNameMapping> MappingDic { get; private set; }
        //映射字典（行列和Mapping）
        public Dictionary<String, AnnualReport.SSXML.Config.ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }

        //汇总时的地区代码
        public List<string> SummaryRegionCodes { get; set; }

        //上年分析表名
        private string TableNameLastYear = string.Empty;
        //选中单元格原值
        private string SelectValue = string.Empty;
        /// <summary>
        /// True means ReadDatatable holds region names only. FillFXBSpreadSheet then writes names
        /// and sequence numbers but no f-column values, and Sort is skipped. LoadFXBDataTable sets
        /// it false when rows come from the summary table, the current table or the last-year
        /// table; Init sets it back to true.
        /// </summary>
        private bool ReDataOnlyDQ = true;
        /// <summary>
        /// Table name as passed in, e.g. F4 or F2_1F. It names the tables that are queried, and its
        /// lower-case form picks the number formats in FillFXBSpreadSheet. A trailing f or F marks
        /// an appendix table, both here and in SetFXBBH.
        /// </summary>
        private string TableDBName = string.Empty;
        /// <summary>
        /// Region code used as a prefix filter by every region query; empty or "00" adds no filter.
        /// Its level, from GetLevelNum, decides how LoadFXBDataTable regroups the region rows.
        /// </summary>
        private string DQDM = string.Empty;

        /// <summary>
        /// When not blank, both fills write it into the BiaoTi cell in place of the layout's text.
        /// </summary>
        private string Biaoti2 = string.Empty;

        /// <summary>
        /// Optional. When not blank it filters rows by schooldif, becomes part of the sheet name
        /// and the number cell, and is written by SaveToDB; when blank, SaveToDB writes "-1" in its
        /// place.
        /// </summary>
        private string Scholdif = string.Empty;
        /// <summary>
        /// TableName, strdqdm and TableNameEX are set only by LoadFXB and are passed unchanged to
        /// the printer. LoadFXBSync and Init leave them at their previous values.
        /// </summary>
        private string TableName = string.Empty;

        #region 统计分析表重分类汇总关联用
        private string strdqdm = string.Empty;
        #endregion
        #region 报表打印用

        /// <summary>
        /// DBName when scholdif is the empty string, otherwise "F" followed by scholdif; e.g.
        /// scholdif "4_1" gives "F4_1".
        /// </summary>
        private string TableNameEX = string.Empty;
        /// <summary>
        /// Set by LoadFXB from the first true of shengj, shij and xianj. When all three are false
        /// it keeps the value from an earlier load.
        /// </summary>
        private GuoLuJiCiOption GuoLuJiCiOption;

        /// <summary>
        /// The close command resets this view model only when something is subscribed here; with no
        /// subscriber it does nothing at all.
        /// </summary>
        public event Action CloseexcelCmdHandler;
        /// <summary>
        /// 打印
        /// </summary>
        private void PrintExcelCmdHandler(RoutedEventArgs evt)
        {

            // Prints from the values stored by the last LoadFXB call, not from the sheet's current
            // cell contents.
            BaoBiaoPrinterInterface.PrintFXB(strdqdm, TableName, TableNameEX, GuoLuJiCiOption);
        }
        /// <summary>
        /// 页面设置
        /// </summary>
        private void SetPrintExcelCmdHandler(RoutedEventArgs evt)
        {
            BaoBiaoPrinterInterface.SetPrintConfig();
        }
        #endregion

        //关闭表格命令
        public RelayCommand<RoutedEventArgs> CloseexcelCmd
        {
            get { return _CloseexcelCmd; }
            set
            {
                _CloseexcelCmd = value;
                RaisePropertyChanged("CloseexcelCmd");
            }
        }

        //关闭表格命令
        private RelayCommand<RoutedEventArgs> _CloseexcelCmd;

        //保存数据命令
        public RelayCommand<RoutedEventArgs> SaveDataCmd
        {
            get { return _SaveDataCmd; }
            set
            {
                _SaveDataCmd = value;
                RaisePropertyChanged("SaveDataCmd");
            }
        }

        //保存数据命令
        private RelayCommand<RoutedEventArgs> _SaveDataCmd;

        //导出excel命令
        public RelayCommand<RoutedEventArgs> ExportexcelCmd
        {
            get { return _ExportexcelCmd; }
            set
            {
                _ExportexcelCmd = value;
                RaisePropertyChanged("ExportexcelCmd");
            }
        }

        //导出excel命令
        private RelayCommand<RoutedEventArgs> _ExportexcelCmd;
        //打印excel命令
        public RelayCommand<RoutedEventArgs> PrintExcelCmd
        {
            get { return _PrintExcelCmd; }
            set
            {
                _PrintExcelCmd = value;
                RaisePropertyChanged("PrintExcelCmd");
            }
        }
        //打印excel命令
        private RelayCommand<RoutedEventArgs> _PrintExcelCmd;

        public RelayCommand<RoutedEventArgs> SetPrintExcelCmd
        {
            get { return _SetPrintExcelCmd; }
            set
            {
                _SetPrintExcelCmd = value;
                RaisePropertyChanged("SetPrintExcelCmd");
            }
        }

        private RelayCommand<RoutedEventArgs> _SetPrintExcelCmd;

        public FxbPresentViewModel()
        {
            // Every command handler runs on the thread that invokes the command. Only the save
            // handler moves its work to a background thread.
            this.CloseexcelCmd = new RelayCommand<RoutedEventArgs>(CloseexcelCmdExcute);
            this.SaveDataCmd = new RelayCommand<RoutedEventArgs>(SaveDataCmdExcute);
            this.ExportexcelCmd = new RelayCommand<RoutedEventArgs>(ExportexcelCmdHandler);
            this.PrintExcelCmd = new RelayCommand<RoutedEventArgs>(PrintExcelCmdHandler);
            this.SetPrintExcelCmd = new RelayCommand<RoutedEventArgs>(SetPrintExcelCmdHandler);
            // Table numbers mapped to subtitle texts, filled once per instance. Keys such as 4_1
            // or 6_14 have the same shape as Scholdif values.
            biaohaoAndbiaoti2 = new Dictionary<string, string>();
            biaohaoAndbiaoti2.Add("F1X1", "续1");
            biaohaoAndbiaoti2.Add("F1X2", "续2");
            biaohaoAndbiaoti2.Add("F2_1F", "本年");
            biaohaoAndbiaoti2.Add("F2_2F", "本年");
            biaohaoAndbiaoti2.Add("F3F", "本年");
            biaohaoAndbiaoti2.Add("4_1", "普通高等学校");
            biaohaoAndbiaoti2.Add("4_2", "普通本科");
            biaohaoAndbiaoti2.Add("4_3", "普通高职高专");
            biaohaoAndbiaoti2.Add("4_4", "中等职业学校");
            biaohaoAndbiaoti2.Add("4_5", "普通中等职业学校");
            biaohaoAndbiaoti2.Add("4_6", "职业高中");
            biaohaoAndbiaoti2.Add("4_7", "普通高中");
            biaohaoAndbiaoti2.Add("4_8", "农村高中");
            biaohaoAndbiaoti2.Add("4_9", "普通初中");
            biaohaoAndbiaoti2.Add("4_10", "农村初中");
            biaohaoAndbiaoti2.Add("4_11", "普通小学");
            biaohaoAndbiaoti2.Add("4_12", "农村小学");
            biaohaoAndbiaoti2.Add("4_13", "幼儿园");
            biaohaoAndbiaoti2.Add("4_14", "农村幼儿园");
            biaohaoAndbiaoti2.Add("F5_1F", "本年");
            biaohaoAndbiaoti2.Add("F5_2F", "本年");
            biaohaoAndbiaoti2.Add("6_1", "普通高等学校");
            biaohaoAndbiaoti2.Add("6_2", "普通本科");
            biaohaoAndbiaoti2.Add("6_3", "普通高职高专");
            biaohaoAndbiaoti2.Add("6_4", "中等职业学校");
            biaohaoAndbiaoti2.Add("6_5", "普通中等职业学校");
            biaohaoAndbiaoti2.Add("6_6", "职业高中");
            biaohaoAndbiaoti2.Add("6_7", "普通高中");
            biaohaoAndbiaoti2.Add("6_8", "农村高中");
            biaohaoAndbiaoti2.Add("6_9", "普通初中");
            biaohaoAndbiaoti2.Add("6_10", "农村初中");
            biaohaoAndbiaoti2.Add("6_11", "普通小学");
            biaohaoAndbiaoti2.Add("6_12", "农村小学");
            biaohaoAndbiaoti2.Add("6_13", "幼儿园");
            biaohaoAndbiaoti2.Add("6_14", "农村幼儿园");
            biaohaoAndbiaoti2.Add("F7_1F", "本年");
            biaohaoAndbiaoti2.Add("F7_2F", "本年");
            biaohaoAndbiaoti2.Add("8_1", "普通高等学校");
            biaohaoAndbiaoti2.Add("8_2", "普通本科");
            biaohaoAndbiaoti2.Add("8_3", "普通高职高专");
            biaohaoAndbiaoti2.Add("F9F", "本年");
        }

       

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel()
        {
            try
            {
                // A worker is aborted only when it is alive and its state is exactly Background or
                // Running. ThreadState is a set of flags, so a thread waiting inside
                // Dispatcher.Invoke reports WaitSleepJoin together with Background and is not
                // aborted. After an abort the field is cleared, so a new load or save can start,
                // and the busy indicator is switched off on the UI thread.
                if (ThreadLoad != null)
                {
                    if (ThreadLoad.IsAlive)
                    {
                        if (ThreadLoad.ThreadState == ThreadState.Background || ThreadLoad.ThreadState == ThreadState.Running)
                        {
                            // The abort raises ThreadAbortException inside the worker. The load
                            // thread's catch then calls LoadCancel; the save thread's catch only
                            // logs.
                            ThreadLoad.Abort();
                            ThreadLoad = null;
                            if (LoadingFXB != null)
                            {
                                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                {
                                    LoadingFXB(false);
                                }));
                            }
                        }
                    }
                }
                if (ThreadSave != null)
                {
                    if (ThreadSave.IsAlive)
                    {
                        if (ThreadSave.ThreadState == ThreadState.Background || ThreadSave.ThreadState == ThreadState.Running)
                        {
                            ThreadSave.Abort();
                            ThreadSave = null;
                            if (LoadingFXB != null)
                            {
                                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                {
                                    LoadingFXB(false);
                                }));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("分析表取消出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                log.Error("分析表取消出错！", ex);
            }
        }

        // Excel相关操作
        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="evt"></param>
        private void ExportexcelCmdHandler(RoutedEventArgs evt)
        {
            try
            {
                // Export runs only when a sheet has been loaded and the first sheet is active.
                // Otherwise, and on any exception, the same failure message is shown. Cancelling
                // the file dialog shows nothing.
                if (SpreadSheet != null && SpreadSheet.IsInitialized && SpreadSheet.ActiveSheetIndex == 0)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "Excel File (.xls,.xlsx)|*.xls; *.xlsx";
                    sfd.FilterIndex = 1;
                    if (sfd.ShowDialog() == true)
                    {
                        Stream stream = sfd.OpenFile();
                        string filename = sfd.SafeFileName;
                        ExcelFileFormat excelformat = new ExcelFileFormat();
                        // The extension of the chosen name decides the format: .xlsx gives XLSX
                        // and anything else, including .xls, gives XLS. The match is
                        // case-sensitive, so a name ending in .XLSX is saved as XLS.
                        if (filename.EndsWith(".xlsx"))
                        {
                            excelformat = ExcelFileFormat.XLSX;
                        }
                        else
                        {
                            excelformat = ExcelFileFormat.XLS;
                        }
                        SpreadSheet.SaveExcel(stream, excelformat, ExcelSaveFlags.UseOOXMLFormat | ExcelSaveFlags.SaveCalculationChain);
                        stream.Close();
                        MessageBox.Show("导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                else
                {
                    MessageBox.Show("导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                log.Error("导出失败!", ex);
            }
        }

        /// <summary>
        /// 保存分析表数据（自动生产）
        /// </summary>
        private void SaveDataCmdExcute(System.Windows.RoutedEventArgs obj)
        {
            // Only one save runs at a time; a second request while the thread is alive shows a
            // message and returns. The work runs on a background thread, so every access to the
            // control or to LoadingFXB goes through SpreadSheet.Dispatcher.Invoke.
            if (ThreadSave != null)
            {
                if (ThreadSave.IsAlive)
                {
                    MessageBox.Show("正在保存！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            // Everything inside this lambda runs on ThreadSave, including the message boxes it
            // shows.
            ThreadSave = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        if (LoadingFXB != null)
                        {
                            SpreadSheet.Dispatcher.Invoke(new Action(() =>
                            {
                                LoadingFXB(true);
                            }));
                        }
                        // TableNameLastYear is set only by a write-mode load of a table whose name
                        // does not end in f. Otherwise it is empty here and the save is refused
                        // before anything is read.
                        if (TableNameLastYear == string.Empty)
                        {
                            if (LoadingFXB != null)
                            {
                                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                {
                                    LoadingFXB(false);
                                }));
                            }
                            MessageBox.Show("保存出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        // re collects one flat record per sheet row: the name, dqdm and levelnum,
                        // then one value per input cell. deletesql collects the dqdm conditions
                        // for the same rows.
                        List<string> re = null;
                        string deletesql = string.Empty;
                        int znu = 0;
                        int startRow = -1;
                        int StartColumn = -1;
                        int ci = 1;
                        int cj = 0;
                        int fieldno = 1;
                        string dbname = string.Empty;
                        string sign = string.Empty;
                        AnnualReport.SSXML.Config.ExcelOrgDBNameMapping map = null;
                        CellRange cr;
                        // DataCon gives the number of columns in a data block (ci, from its
                        // column) and the gap after each block (cj, from its row). dqmc gives the
                        // first data row and the name column. A later mapping with the same DBName
                        // overrides an earlier one.
                        for (int i = 0; i < Mapping.Mappings.Count; i++)
                        {
                            map = Mapping.Mappings[i];
                            dbname = map.DBName;
                            if (dbname == "DataCon")
                            {
                                cr = ExcelRangeToCellRange(map.ExcelRange);
                                ci = cr.Column;
                                cj = cr.Row;
                            }
                            if (dbname == "dqmc")
                            {
                                cr = ExcelRangeToCellRange(map.ExcelRange);
                                startRow = cr.Row;
                                StartColumn = cr.Column;
                            }
                        }
                        int row_n = -1;
                        int column_c = -1;
                        string cellname = string.Empty;
                        string ddm = string.Empty;
                        sign = string.Empty;
                        int row_i = 0;
                        string dqdm = string.Empty;
                        string levelnum = "-1";
                        bool first = true;

                        // sum is fixed by the first row as the field number where reading stopped,
                        // minus one, and every later row is checked against it. toplevel is both
                        // the column step between input cells and the count of leading entries per
                        // record passed to SaveToDB.
                        int sum = 0;
                        int toplevel = 3;

                        #region 保存相关
                        //保存分析表数据
                        if ((StartColumn != -1) && (startRow != -1))
                        {
                            // Finds the last consecutive fNN column in ReadDatatable (f01 to f09,
                            // then f10 and on); fieldno ends on it. For example, f01 to f09 gives
                            // 9, and a table without f01 gives 0.
                            for (fieldno = 1; true; fieldno++)
                            {
                                if (fieldno < 10)
                                {
                                    cellname = "f0" + fieldno.ToString();
                                }
                                else
                                {
                                    cellname = "f" + fieldno.ToString();
                                }
                                if (!ReadDatatable.Columns.Contains(cellname))
                                {
                                    fieldno--;
                                    break;
                                }
                            }

                            // Number of complete groups of three fields. Nine fields give 3 and
                            // ten also give 3, so a trailing partial group is never read back.
                            znu = fieldno / 3;

                            re = new List<string>();
                            // Sheet row startRow + i is paired with table row i. row_i is always
                            // positive after its increment, and this is the same pairing the fill
                            // used when it wrote the rows from cshsxxl down.
                            for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                            {
                                toplevel = 3;
                                row_i++;
                                if (row_i > 0)
                                {
                                    row_n = startRow + row_i - 1;
                                    column_c = StartColumn;
                                    //判断行中数据不为空为合计，否则保存不出数据

                                    sign = SpreadSheet.ActiveSheet.Cells[row_n, column_c].Value.ToString();
                                    // A blank name cell ends the whole save with an error. This
                                    // happens before SaveToDB runs, so nothing is written.
                                    if (sign == null || sign == string.Empty || sign.Trim().Length == 0)
                                    {
                                        if (LoadingFXB != null)
                                        {
                                            SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                            {
                                                LoadingFXB(false);
                                            }));
                                        }
                                        MessageBox.Show("保存出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        return;
                                    }
                                    else
                                    {
                                        re.Add(sign);
                                        
                                    }

                                    // Progress is reported per row as a percentage of
                                    // ReadDatatable's rows; e.g. row 3 of 40 gives 7.5.
                                    if (SetFXBProBar != null)
                                    {
                                        SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                        {
                                            double Percentage = (i + 1) * 1.0 / (ReadDatatable.Rows.Count) * 1.0 * 100.0;
                                            SetFXBProBar(Percentage, (i + 1) + "/" + ReadDatatable.Rows.Count + "保存" + sign + "上年数据成功！");
                                        }));
                                    }

                                    // dqdm and levelnum come from ReadDatatable, not from the
                                    // sheet. A blank dqdm also ends the save without writing
                                    // anything.
                                    dqdm = ReadDatatable.Rows[i]["dqdm"].ToString();
                                    if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length != 0)
                                    {
                                        re.Add(dqdm);
                                        levelnum = ReadDatatable.Rows[i]["levelnum"].ToString();
                                        re.Add(levelnum);

                                    }
                                    else
                                    {
                                        if (LoadingFXB != null)
                                        {
                                            SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                            {
                                                LoadingFXB(false);
                                            }));
                                        }
                                        MessageBox.Show("保存出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                        return;
                                    }
                                    // Skips the name column and the sequence-number column. The
                                    // values start two columns right of the name, where the fill
                                    // placed f01.
                                    column_c += 2;

                                    fieldno = 1;
                                    // Counts the columns stepped over inside the current block.
                                    // When the count reaches ci, the cj gap columns are jumped,
                                    // matching the gap the fill leaves.
                                    int 转到下行换列 = 0;
                                    // Reads the first column of each group of three (f01, f04, f07
                                    // and so on), because fieldno and column_c both step by
                                    // toplevel (3); these are the cells the write-mode fill
                                    // unlocks. Example with ci 6, cj 2 and values starting at
                                    // column 3: columns 3 and 6 are read, then the gap moves
                                    // reading to 11, 14, 19 and so on.
                                    while (true)
                                    {
                                        if (fieldno < 10)
                                        {
                                            ddm = "f0" + fieldno.ToString();
                                        }
                                        else
                                        {
                                            ddm = "f" + fieldno.ToString();
                                        }
                                        // Reading stops at the first fieldno past the last
                                        // complete group; e.g. with three groups, fieldno reaches
                                        // 10 after 1, 4 and 7. The first row records sum as
                                        // fieldno − 1, here 9. Every later row must stop at the
                                        // same point, or the save ends with an error.
                                        if (!ReadDatatable.Columns.Contains(ddm) || fieldno > znu * 3)
                                        {
                                            if (sum== 0)
                                            {
                                                sum = fieldno - 1;
                                                break;
                                            }
                                            else
                                            {
                                                if (sum == fieldno - 1)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    if (LoadingFXB != null)
                                                    {
                                                        SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                                        {
                                                            LoadingFXB(false);
                                                        }));
                                                    }
                                                    MessageBox.Show("保存出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                                    return;
                                                }
                                            }

                                        }
                                        // Empty or blank cells are stored as "-1", the same value
                                        // the load puts into fields that have no data.
                                        if (SpreadSheet.ActiveSheet.Cells[row_n, column_c].Value != null)
                                        {
                                            sign = SpreadSheet.ActiveSheet.Cells[row_n, column_c].Value.ToString();
                                            if (sign == null || sign == string.Empty || sign.Trim().Length == 0)
                                            {
                                                sign = "-1";
                                            }
                                            re.Add(sign);
                                        }
                                        else
                                        {
                                            sign = "-1";
                                            re.Add(sign);
                                        }

                                        column_c += toplevel;
                                        fieldno += toplevel;

                                        转到下行换列 += toplevel;
                                        if (转到下行换列 == ci)
                                        {
                                            转到下行换列 = 0;
                                            column_c += cj;
                                        }
                                    }
                                    // Builds the delete condition as one dqdm = "code" per saved
                                    // row joined with or, e.g. dqdm = "11" or dqdm = "1101".
                                    if (first)
                                    {
                                        first = false;
                                    }
                                    else
                                    {
                                        deletesql += " or";
                                    }
                                    deletesql += string.Format(" dqdm = \"{0}\"", dqdm);
                                }
                            }

                            // sum / 3 is the number of values per row and toplevel (3) the number
                            // of leading entries (name, dqdm, levelnum). Each record in re
                            // therefore spans sum / 3 + 3 items; for nine fields that is 6.
                            SaveToDB(re, deletesql, sum / 3, toplevel);
                            re.Clear();
                            re = null;
                            deletesql = string.Empty;
                            if (LoadingFXB != null)
                            {
                                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                {
                                    LoadingFXB(false);
                                }));
                            }
                            MessageBox.Show("保存完成！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            if (LoadingFXB != null)
                            {
                                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                                {
                                    LoadingFXB(false);
                                }));
                            }
                            MessageBox.Show("保存出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        #endregion
                    }
                    catch (ThreadAbortException ex)
                    {
                        log.Error("保存出错！", ex);
                    }
                    catch (Exception ex)
                    {

                        if (LoadingFXB != null)
                        {
                            SpreadSheet.Dispatcher.Invoke(new Action(() =>
                            {
                                LoadingFXB(false);
                            }));
                            
                        }

                        MessageBox.Show("保存出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                        log.Error("保存出错！", ex);
                    }
                }
                    )
                );
            // A background thread does not keep the process running once the foreground threads
            // have ended.
            ThreadSave.IsBackground = true;
            ThreadSave.Start();
        }

        /// <summary>
        /// 保存数据（自动生产分析表用的字段表）
        /// </summary>
        /// <param name="re"></param>
        /// <param name="deletesql"></param>
        private void SaveToDB(List<string> re, string deletesql,int znu,int znuinfor)
        {
            // re holds records of znuinfor leading items (name, dqdm, levelnum) followed by znu
            // values. For any table except f1_lastyear, the rows named in deletesql are deleted
            // for the current Scholdif and the whole list is inserted again. For f1_lastyear, a
            // record is updated in place when CountDQDM returns true for its code and inserted
            // otherwise. When no data-access object resolves, the method returns without writing.
            IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
            if (dal == null) return;
            // TableNameLastYear is already lower case, because the load builds it from
            // TableDBName.ToLower(); ToLower here only guards the comparison.
            if (TableNameLastYear.ToLower() != "f1_lastyear")
            {
                // Delete and insert are two separate calls. Scholdif narrows the delete, and the
                // insert writes xuehao, which is "-1" when Scholdif is blank.
                dal.DeleteAll(TableNameLastYear, deletesql, this.Scholdif);
                var xuehao = this.Scholdif;
                if (this.Scholdif == null || this.Scholdif == string.Empty || this.Scholdif.Trim().Length == 0)
                {
                    xuehao = "-1";
                }
                dal.InsertAll(TableNameLastYear, re, znuinfor, znu,xuehao,0);
            }
            else
            {
                string ddm = string.Empty;
                int startindex = 0;
                string dqdm = string.Empty;
                List<string> alist = new List<string>();
                List<DbParameter[]> alistparams = new List<DbParameter[]>();
                List<string> blist = new List<string>();
                // startindex advances together with i, so re[startindex + 1] is always the dqdm of
                // the current record and re[startindex + znuinfor + j − 1] is its j-th value.
                for (int i = 0; i < re.Count; i = i + znu + znuinfor)
                {
                    // Records whose code makes CountDQDM return false are copied whole into blist,
                    // and after the loop they go to the database in one InsertAll call.
                    if (!dal.CountDQDM(TableNameLastYear, re[startindex + 1]))
                    {
                        for (int j = 0; j < znu + znuinfor; j++)
                        {
                            blist.Add(re[startindex + j]);
                        }
                        startindex += znu + znuinfor; //移动起始位置到下个初始字段(加了本年2行)
                        continue;
                    }
                    else
                    {
                        // Builds a parameterised UPDATE of fields f(FXBBeginn + 1) to f(FXBBeginn
                        // + znu). With FXBBeginn 0 and znu 3 it becomes UPDATE f1_lastyear SET f01
                        // = @v1 , f02 = @v2 , f03 = @v3 where dqdm=@dqdm, with @v1 to @v3 bound to
                        // the record's three values.
                        List<DbParameter> updateparams = new List<DbParameter>();
                        dqdm = string.Format("UPDATE {0} SET ", TableNameLastYear);
                        for (int j = 1; j <= znu; j++)
                        {
                            if ((this.FXBBeginn + j) < 10)
                            {
                                ddm = "f0" + (this.FXBBeginn + j);
                            }
                            else
                            {
                                ddm = "f" + (this.FXBBeginn + j);
                            }
                            dqdm += string.Format(" {0} = @v{1} ", ddm, j); //(加了本年2行)
                            updateparams.Add(new MySqlParameter("@v" + j, re[startindex + znuinfor + j - 1]));
                            if (j < znu)
                            {
                                dqdm += ",";
                            }
                        }
                        dqdm += "where dqdm=@dqdm ";
                        updateparams.Add(new MySqlParameter("@dqdm", re[startindex + 1]));
                        startindex += znuinfor + znu;  //移动起始位置到下个初始字段(加了本年2行)
                        if (dqdm != string.Empty)
                        {
                            alist.Add(dqdm);
                            alistparams.Add(updateparams.ToArray());
                            dqdm = string.Empty;
                        }
                    }
                }
                if (blist.Count != 0)
                {
                    // Inserted with schooldif "-1" and FXBBeginn as the field offset, whatever
                    // Scholdif holds.
                    dal.InsertAll(TableNameLastYear, blist, znuinfor, znu, "-1", this.FXBBeginn);
                }
                if (alist.Count != 0)
                {
                    // All updates go in one call. A false result only shows a message; the save
                    // thread still goes on to its completion message.
                    if (!Beldevo.DataAccess.SqlHelper.DataBaseHelper.ExecuteTransactionEachSuccess(alist, alistparams))
                    {
                        MessageBox.Show("更新上年分析表数据出错", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }
        }

        /// <summary>
        /// 关闭表格
        /// </summary>
        /// <param name="obj"></param>
        private void CloseexcelCmdExcute(RoutedEventArgs obj)
        {
            // Init runs after the handler, so the handler can still read this view model's state.
            // Afterwards SpreadSheet is null until the next load.
            if (CloseexcelCmdHandler != null)
            {
                CloseexcelCmdHandler();
                Init();
            }

        }

        /// <summary>
        /// 设置分析表编号
        /// </summary>
        private void SetFXBBH()
        {
            // Names the active sheet from TableDBName without its first character. With Scholdif,
            // the name uses Scholdif with _ turned into -, plus the appendix wording when the name
            // ends in F or f; e.g. F4 with Scholdif 4_1 uses 4-1. Without Scholdif, F and X are
            // replaced by their Chinese words and _ by -, so F2_1F becomes 2-1 followed by the
            // appendix word. Runs through the dispatcher, so both load paths can call it.
            SpreadSheet.Dispatcher.Invoke(new Action(() =>
            {
                if (SpreadSheet != null)
                {
                    string sheetname = TableDBName.Substring(1, TableDBName.Length - 1);
                    if (Scholdif != null && Scholdif != string.Empty && Scholdif.Trim().Length != 0)
                    {
                        String zhuanyeID = Scholdif.Replace("_", "-");
                        if (sheetname[sheetname.Length - 1] == 'F' || sheetname[sheetname.Length - 1] == 'f')//附表
                        {
                            sheetname = "教财分析" + zhuanyeID + "附表";
                        }
                        else//主表
                        {
                            sheetname = "教财分析" + zhuanyeID + "表";
                        }
                    }
                    else
                    {
                        sheetname = sheetname.Replace("F", "附");
                        sheetname = sheetname.Replace("X", "续");
                        sheetname = sheetname.Replace("_", "-");
                        sheetname = "教财分析" + sheetname + "表";
                    }
                    SpreadSheet.ActiveSheet.Name = sheetname;
                }
            }));
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Refuses to run unless exactly one of Writesheet and Readsheet is true; both loads
            // leave them that way. Writesheet, Readsheet, the print fields, SummaryRegionCodes and
            // the thread references are left as they are. The control reference is dropped, so
            // nothing that touches SpreadSheet can run until the next load.
            if ((!Writesheet && !Readsheet) || (Writesheet && Readsheet))
            {
                MessageBox.Show("初始化出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            //标识界面为空
            IsEmptyGC = true;
            //隐藏进度条
            IsLoadingFXBVisible = false;

            TableNameLastYear = string.Empty;
            this.FXBBeginn = 0;
            //标识GC保存和加载方式（分析表保存和加载）
            ReDataOnlyDQ = true;
            SortReaddt = null;

            SelectValue = string.Empty;

            this.FxbSelectNum = -1;
            this.DQDMlevelnum = -1;

            Biaoti2 = string.Empty;
            Scholdif = string.Empty;

            //SortReadDataTable
            if (this.SortReadDataTable != null)
            {
                this.SortReadDataTable.Clear();
                this.SortReadDataTable = null;
            }
            //下级次
            ShengJ = false;
            ShiJ = false;
            XianJ = false;
            TableDBName = string.Empty;
            DQDM = string.Empty;
            //ReadDatatable
            if (ReadDatatable != null)
            {
                // A null ReadDatatable is what makes the next load query the database again; both
                // load paths reuse a table that is not null.
                ReadDatatable.Clear();
                ReadDatatable = null;
            }
            //GC控件
            this.SpreadSheet = null;
            //内置表
            Mapping = null;
            //映射字典
            if (MappingDic != null)
            {
                MappingDic.Clear();
                MappingDic = null;
            }
            //映射字典行列字典
            if (MappingRowColumnDic != null)
            {
                MappingRowColumnDic.Clear();
                //清空
                MappingRowColumnDic = null;
            }
        }

        /// <summary>
        /// 加载分析表
        /// </summary>
        /// <param name="gssheet">表格控件</param>
        /// <param name="scholdif">学员数据类型</param> 
        /// <param name="shengj">判断是否加载省级分析表数据</param>
        /// <param name="shij">判断是否加载市级分析表数据</param>
        /// <param name="xianj">判断是否加载县级分析表数据</param>
        /// <param name="dqdm">地区代码</param>   
        public void LoadFXBSync(string biaoti2, GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gssheet, string scholdif, bool shengj, bool shij, bool xianj, string dqdm, string DBName, byte[] SSXMLBuffer, byte[] MappingBuffer, bool FXBwrite = false)
        {
            // Same sequence as LoadFXB, but on the calling thread and with direct access to the
            // control, so it belongs on the control's UI thread. It does not set the print fields
            // or GuoLuJiCiOption, and it does not check for a running load thread.
            Writesheet = FXBwrite;
            Readsheet = !FXBwrite;
            DQDM = dqdm;
            TableDBName = DBName;
            ShengJ = shengj;
            ShiJ = shij;
            XianJ = xianj;
            this.Scholdif = scholdif;
            this.Biaoti2 = biaoti2;
            SpreadSheet = gssheet;

            if (LoadingFXB != null)
            {
                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    LoadingFXB(true);
                }));
            }
            // The layout is opened before the mapping is read and the sheet is filled, because the
            // fill writes into the cells and rows of that layout.
            LoadFXBSSXMLAndMappingSync(SSXMLBuffer, MappingBuffer);
            SetFXBBH();
            if (LoadingFXB != null)
            {
                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    LoadingFXB(false);
                }));
            }
        }

        #region 统计分析表重分类汇总关联用
        /// <summary>
        /// 加载分析表
        /// </summary>
        /// <param name="gssheet">表格控件</param>
        /// <param name="scholdif">学员数据类型</param> 
        /// <param name="shengj">判断是否加载省级分析表数据</param>
        /// <param name="shij">判断是否加载市级分析表数据</param>
        /// <param name="xianj">判断是否加载县级分析表数据</param>
        /// <param name="dqdm">地区代码</param> 
        /// <param name="DBName">数据库里的报表名称</param>
        public void LoadFXB(string biaoti2, GrapeCity.Windows.SpreadSheet.UI.GcSpreadSheet gssheet, string scholdif, bool shengj, bool shij, bool xianj, string dqdm, string DBName, byte[] SSXMLBuffer, byte[] MappingBuffer, bool FXBwrite = false)
        {
            #region 统计分析表重分类汇总关联用
            // The print fields and GuoLuJiCiOption are stored even when the call is refused below
            // because a load is still running.
            strdqdm = dqdm;
            TableName =DBName;
            TableNameEX = scholdif == "" ? DBName : "F" + scholdif;
            #endregion
            if (shengj)
            {
                GuoLuJiCiOption = GuoLuJiCiOption.Sheng;
            }
            else if (shij)
            {
                GuoLuJiCiOption = GuoLuJiCiOption.City;
            }
            else if (xianj)
            {
                GuoLuJiCiOption = GuoLuJiCiOption.Xian;
            }
            // A second load while the thread is alive is refused with a message, and its
            // parameters are dropped.
            if (ThreadLoad != null)
            {
                if (ThreadLoad.IsAlive)
                {
                    MessageBox.Show("正在加载！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }
            // The other fields are set inside the thread, after the alive check, so a refused call
            // leaves the previous load's state in place.
            ThreadLoad = new Thread(new ThreadStart(() =>
            {
                try
                {
                    Writesheet = FXBwrite;
                    Readsheet = !FXBwrite;
                    DQDM = dqdm;
                    TableDBName = DBName;
                    ShengJ = shengj;
                    ShiJ = shij;
                    XianJ = xianj;
                    this.Scholdif = scholdif;
                    this.Biaoti2 = biaoti2;
        
                    SpreadSheet = gssheet;

                    if (LoadingFXB != null)
                    {
                        SpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            LoadingFXB(true);
                        }));
                    }
                    // Opens the layout on the UI thread, then queries on this thread and fills the
                    // sheet back on the UI thread.
                    LoadFXBSSXMLAndMappingAsync(SSXMLBuffer, MappingBuffer);
                  

                    SetFXBBH();
                    if (LoadingFXB != null)
                    {
                        SpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            LoadingFXB(false);
                        }));
                    }
                }
                catch(ThreadAbortException ex)
                {
                    // An abort from Cancel ends here and calls LoadCancel on the UI thread. Any
                    // other exception shows its message box from this background thread.
                    if (LoadCancel != null)
                    {
                        SpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            LoadCancel();
                        }));
                    }
                    log.Error("分析表加载出错", ex);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("分析表加载出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    log.Error("分析表加载出错!", ex);
                }
                finally
                {
                    // Runs on the load thread after success, failure or abort, so the indicator
                    // never stays on after a load.
                    IsLoadingFXBVisible = false;
                    
                }
            }));
            ThreadLoad.IsBackground = true;
            ThreadLoad.Start();
        }
        #endregion
        /// <summary>
        /// 加载分析表
        /// </summary>
        private void LoadFXBSSXMLAndMappingAsync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // The layout, the mapping and the control settings are applied in one UI-thread call.
            // Only LoadFXBDataOrTemporaryData then runs on the background thread.
            SpreadSheet.Dispatcher.Invoke(new Action(() =>
            {
                LoadSSXML(SSXMLBuffer);
                LoadMapping(MappingBuffer);

                SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                // Protection covers the workbook and the active sheet, so only cells the
                // write-mode fill unlocks accept input. Pasting is limited to values, and
                // drag-and-drop, drag-fill and formula editing are turned off.
                SpreadSheet.Protect = true;
                SpreadSheet.AutoClipboard = true;
                SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;
                SpreadSheet.CanUserDragDrop = false;
                SpreadSheet.CanUserDragFill = false;
                SpreadSheet.CanUserEditFormula = false;
                SpreadSheet.ShowDragDropTip = false;
                SpreadSheet.ShowDragFillTip = false;
                SpreadSheet.TabStripEditable = false;
                SpreadSheet.TabStripInsertTab = false;
                SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                SpreadSheet.ActiveSheet.Protect = true;
                SpreadSheet.ActiveSheet.AutoGenerateColumns = false;
            }));
            LoadFXBDataOrTemporaryData();
        }

        /// <summary>
        /// Same settings as the asynchronous variant, applied directly on the calling thread.
        /// </summary>
        private void LoadFXBSSXMLAndMappingSync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            LoadSSXML(SSXMLBuffer);
            LoadMapping(MappingBuffer);

            SpreadSheet.TabStripVisibility = Visibility.Collapsed;
            SpreadSheet.Protect = true;
            SpreadSheet.AutoClipboard = true;
            SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;
            SpreadSheet.CanUserDragDrop = false;
            SpreadSheet.CanUserDragFill = false;
            SpreadSheet.CanUserEditFormula = false;
            SpreadSheet.ShowDragDropTip = false;
            SpreadSheet.ShowDragFillTip = false;
            SpreadSheet.TabStripEditable = false;
            SpreadSheet.TabStripInsertTab = false;
            SpreadSheet.TabStripVisibility = Visibility.Collapsed;
            SpreadSheet.ActiveSheet.Protect = true;
            SpreadSheet.ActiveSheet.AutoGenerateColumns = false;
            LoadFXBDataOrTemporaryDataSync();
        }

        /// <summary>
        /// 加载分析表数据
        /// </summary>
        private void LoadFXBDataOrTemporaryDataSync()
        {
            //如果数据为空，则初始化数据
            if (this.ReadDatatable == null)
            {
                // Queries only when ReadDatatable is null, which is the case after Init; otherwise
                // the rows already held are filled again. Sort runs only when the rows carry data
                // (ReDataOnlyDQ false). Unlike the asynchronous variant, this one does not rename
                // the first row or show the empty-table message.
                LoadFXBDataTable();

                if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count != 0 && ReDataOnlyDQ == false)
                {
                    Sort();
                }
            }
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0)
            {
                IsEmptyGC = false;
                FillFXBSpreadSheet();
            }
            else
            {
                FillFXBSpreadSheetEmpty();
            }
        }
        /// <summary>
        /// 加载分析表数据
        /// </summary>
        private void LoadFXBDataOrTemporaryData()
        {           
            // loadre keeps the query's result. The empty-table message is shown only when the
            // query reported success, because the failure paths of LoadFXBDataTable show their own
            // message.
            bool loadre = false;
            //如果数据为空，则初始化数据
            if (this.ReadDatatable == null)
            {
                loadre = LoadFXBDataTable();
                //全国的名称显示为合计
                if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count > 0 && this.ReadDatatable.Rows[0]["dqmc"].ToString() == "全国")
                {
                    // When the first row's dqmc is the fixed country-level name, it is shown with
                    // the fixed total label instead. Only row 0 is checked.
                    DataRow dr = this.ReadDatatable.Rows[0];
                    dr["dqmc"] = "合计";
                }
                if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count != 0 && ReDataOnlyDQ == false)
                {
                    Sort();
                }
            }
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0)
            {
                IsEmptyGC = false;
                // Filling runs on the UI thread because it writes to the control.
                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    FillFXBSpreadSheet();
                }));
            }
            else
            {
                SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    FillFXBSpreadSheetEmpty();
                    if (loadre)
                    {
                        MessageBox.Show("当前表数据为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }));
            }
        }

        /// <summary>
        /// 排序  加载分析表时用
        /// </summary>
        private void Sort()
        {
            // Reads the DataCon mapping the same way as the fill and the save: ci from its column,
            // cj from its row. A later DataCon entry overrides an earlier one.
            string cellname = string.Empty;
            AnnualReport.SSXML.Config.ExcelOrgDBNameMapping map = null;
            CellRange cr;
            int ci = 1;
            int cj = 0;
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                map = Mapping.Mappings[i];
                cellname = map.DBName;
                if (cellname == "DataCon")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    ci = cr.Column;
                    cj = cr.Row;
                }
            }
            // When cj is not zero, ReadDatatable is handed to SortDT with cj, ci − cj and the
            // selected level; e.g. ci 6 and cj 2 pass 2 and 4. With cj zero no sorted table is
            // built, and the fill leaves the gap cells unfilled.
            if (cj != 0)
            {
                SortReaddt = new SortDT(ReadDatatable, cj, ci - cj, FxbSelectNum);
                SortReaddt.Sort();
                SortReadDataTable = SortReaddt.GetDT();
            }
            // Cleared on every call, so the summary-table path of LoadFXBDataTable applies to one
            // load; later loads use the region path unless the flag is set again.
            FxbHelper.PresentForXZHZ = false;
        }

        //添加县级的
        private void AddRowXianJ(DataTable DTsign, string dqdm, DataTable dt)
        {
            // With a non-blank code, moves each level-2 row whose first two characters equal the
            // code from dt to DTsign, keeping their order; only a two-character code can match. i
            // is not advanced after a removal, because the next row slides into index i. With a
            // blank code, copies every remaining row of dt, of any level, without removing it.
            if (dqdm != null && dqdm != string.Empty && dqdm.Trim().Length > 0)
            {
                for (int i = 0; i < dt.Rows.Count; )
                {
                    if (dt.Rows[i]["levelnum"].ToString() == "2" && dt.Rows[i]["dqdm"].ToString().Substring(0, 2) == dqdm)
                    {
                        DTsign.Rows.Add(dt.Rows[i].ItemArray);
                        dt.Rows.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DTsign.Rows.Add(dt.Rows[i].ItemArray);
                }
            }
        }

        //添加市级及其县级数据
        private void AddRowShiJXianJ(DataTable DTsign, DataRow dr, DataTable dt)
        {
            // Appends the level-1 row dr. When counties are selected (FxbSelectNum 2), AddRow then
            // adds the county-level row for dr's own code. After that, every level-2 row whose
            // first four characters equal dr's dqdm is moved over. For dqdm 1101 the order is
            // 1101, 110100000, then 110101000 and the rest. AddRow runs first, so the row for the
            // city's own code is already gone from dt and is not added twice.
            DTsign.Rows.Add(dr.ItemArray);

            if (FxbSelectNum == 2)
            {
                AddRow(DTsign, dr["dqdm"].ToString(), 1, dt);
            }
            // FxbSelectNum 1 means only city rows were queried below the region, so there are no
            // county rows to collect.
            if (FxbSelectNum != 1)
            {
                string cmpstr = dr["dqdm"].ToString();
                DataTable addtable = new DataTable();
                addtable = dt.Copy();
                addtable.Clear();
                string dqdm = string.Empty;
                for (int i = 0; i < dt.Rows.Count; )
                {
                    if (dt.Rows[i]["levelnum"].ToString() == "2")//县级
                    {
                        dqdm = dt.Rows[i]["dqdm"].ToString();
                        if (dqdm.Length >= 4 && dqdm.Substring(0, 4) == cmpstr)
                        {
                            DTsign.Rows.Add(dt.Rows[i].ItemArray);
                            dt.Rows.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }
        //添加省级市级县级数据
        private void AddRowShengJShiJXianJ(DataTable DTsign, DataRow dr, DataTable dt)
        {
            // Builds the block of one province in this order: its row, its county-level row for
            // its own code (two characters plus seven zeros) when counties are selected, then each
            // city whose first two characters match, each followed by its counties, and last any
            // counties under the province that no city took.
            DTsign.Rows.Add(dr.ItemArray);
            if (FxbSelectNum == 2)
            {
                AddRow(DTsign, dr["dqdm"].ToString(), 0, dt);
            }
            // With provinces selected (FxbSelectNum 0), nothing below the province is added.
            if (FxbSelectNum != 0)
            {
                string cmpstr = dr["dqdm"].ToString();
                DataTable addtable = new DataTable();
                addtable = dt.Copy();
                addtable.Clear();
                //不能直接使用datatable的.Select方法
                for (int i = 0; i < dt.Rows.Count; )
                {
                    if (dt.Rows[i]["levelnum"].ToString() == "1")//市级
                    {
                        if (dt.Rows[i]["dqdm"].ToString().Substring(0, 2) == cmpstr)
                        {
                            addtable.Rows.Add(dt.Rows[i].ItemArray);
                            dt.Rows.RemoveAt(i);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
                for (int i = 0; i < addtable.Rows.Count; i++)
                {
                    AddRowShiJXianJ(DTsign, addtable.Rows[i], dt);
                }
                AddRowXianJ(DTsign, cmpstr, dt);
            }
        }

        private void AddRow(DataTable DTsign, string dqdm, int level, DataTable dt)
        {
            // Finds the county-level row that stands for the region itself: a 9-character level-2
            // dqdm made of the region code plus zeros. Level 0 uses a 2-character prefix and seven
            // zeros (11 gives 110000000); any other level uses a 4-character prefix and five zeros
            // (1101 gives 110100000). Only the first match is moved to DTsign. The scan starts at
            // index 1, so row 0 of dt is never considered.
            int substrando;
            string substr;
            if (level == 0)
            {
                substr = "0000000";
                substrando = 2;
            }
            else
            {
                substr = "00000";
                substrando = 4;
            }
            string cp = string.Empty;
            //添加本级
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["levelnum"].ToString() == "2")
                {
                    cp = dt.Rows[i]["dqdm"].ToString();
                    if (cp.Length == 9)
                    {
                        if (cp.Length > substrando)
                        {
                            if (cp.Substring(0, substrando) == dqdm)
                            {
                                if (cp.Substring(substrando, cp.Length - substrando) == substr)//本级
                                {
                                    DTsign.Rows.Add(dt.Rows[i].ItemArray);
                                    dt.Rows.RemoveAt(i);
                                    return;
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 从分析表加载上年填报数据
        /// </summary>
        /// <returns></returns>
        private DataTable LoadFXBDataTableFromFXB_LastYear()
        {
            // Queries the lower-case TableDBName with _lastyear appended, joined to regioninfo for
            // dqmc, with the same filters as the current-table query. For a name ending in f the
            // query still runs, but the result is emptied and TableNameLastYear is cleared, so
            // such tables show no last-year rows and refuse to save.
            bool istemporary = false;
            TableNameLastYear = string.Empty;
            TableNameLastYear = this.TableDBName.ToLower();
            if (TableNameLastYear.EndsWith("f"))
            {
                istemporary = true;
            }
            // Last-year fields are read from offset FXBBeginn, which every last-year load resets
            // to 0.
            FXBBeginn = 0;
            TableNameLastYear += "_lastyear";
            StringBuilder stb = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();
            // The level of DQDM decides which higher levels join the level clause below.
            // DQDMlevelnum keeps it for the regrouping in LoadFXBDataTable.
            int zhucedmlevelnum = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
            DQDMlevelnum = zhucedmlevelnum;
            stb.AppendFormat("select f.*,r.dqmc from `{0}` f join regioninfo r on f.dqdm=r.dqdm where ", TableNameLastYear);
            // The code filter is a prefix match: DQDM 11 becomes the parameter 11%, which matches
            // 11, 1101 and 110101000.
            if (DQDM != null && DQDM.Trim().Length != 0 && DQDM != "00")
            {
                stb.Append("  f.dqdm like @dqdm and");
                parameters.Add(new MySqlParameter("@dqdm", DQDM + "%"));
            }
            if (Scholdif != string.Empty && Scholdif != null && Scholdif.Trim().Length != 0)
            {
                stb.Append(" schooldif=@schooldif and");
                parameters.Add(new MySqlParameter("@schooldif", Scholdif));
            }
            stb.AppendFormat("{0}", " (");
            if (ShengJ)
            {
                stb.AppendFormat(" f.levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                stb.AppendFormat(" f.levelnum={0}", 1);
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                stb.AppendFormat(" f.levelnum={0}", 2);
                FxbSelectNum = 2;
            }

            // Adds each level from DQDM's own level up to the one above the selection, so the
            // region's own row and any levels in between come along. E.g. DQDM at level 0 with
            // counties selected gives ( f.levelnum=2 or f.levelnum=0 or f.levelnum=1 ), and DQDM
            // at level -1 with provinces selected adds f.levelnum=-1.
            if (zhucedmlevelnum < FxbSelectNum)
            {
                for (int i = zhucedmlevelnum; i < FxbSelectNum; i++)
                {
                    stb.AppendFormat(" or f.levelnum={0}", i);

                }
            }
            // Row order here does not matter to LoadFXBDataTable, which matches last-year rows to
            // regions by dqdm.
            stb.Append(" ) ORDER BY f.levelnum");
            DataTable dataTable = null;
            dataTable = Beldevo.DataAccess.SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, stb.ToString(), parameters.Count > 0 ? parameters.ToArray() : null);
            if (istemporary)
            {
                TableNameLastYear = string.Empty;
                dataTable.Clear();
            }
            return dataTable;
        }

        /// <summary>
        /// 从区划表加载省级市级县级数据
        /// </summary>
        /// <returns></returns>
        private DataTable LoadFXBDataTableFromRegion()
        {
            // Same code filter and level clause as the table queries, but on regioninfo alone and
            // without the schooldif filter.
            StringBuilder stb = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();
            int zhucedmlevelnum = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
            DQDMlevelnum = zhucedmlevelnum;
            stb.AppendFormat("select * from `regioninfo` where");
            if (DQDM != null && DQDM.Trim().Length != 0 && DQDM != "00")
            {
                stb.Append(" dqdm like @dqdm and");
                parameters.Add(new MySqlParameter("@dqdm", DQDM + "%"));
            }
            stb.Append(" (");
            if (ShengJ)
            {
                stb.AppendFormat(" levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                stb.AppendFormat(" levelnum={0}", 1);
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                stb.AppendFormat(" levelnum={0}", 2);
                FxbSelectNum = 2;
            }

            if (zhucedmlevelnum < FxbSelectNum)
            {
                for (int i = zhucedmlevelnum; i < FxbSelectNum; i++)
                {
                    stb.AppendFormat(" or levelnum={0}", i);
                }
            }
            // Ascending levelnum puts the highest level first, so with a DQDM filter row 0 is the
            // region itself. The regrouping in LoadFXBDataTable checks this, and dqdm order keeps
            // siblings in code order.
            stb.Append(" ) ORDER BY levelnum,dqdm");
            DataTable dataTable = null;
            dataTable = Beldevo.DataAccess.SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, stb.ToString(), parameters.Count > 0 ? parameters.ToArray() : null);
            return dataTable;
        }

        /// <summary>
        /// 从分析表加载县级数据
        /// </summary>
        /// <returns></returns>
        public DataTable LoadFXBDataTableFromFXB(string dqdm, string fenXiBiaoMingCheng, string schooldif)
        {
            // Overwrites DQDM, TableDBName, Scholdif and the level flags of this instance and
            // forces the county level before running the shared query. FxbSelectNum and
            // DQDMlevelnum change as well, so a later fill or save of the current sheet sees these
            // values.
            this.DQDM = dqdm;
            this.TableDBName = fenXiBiaoMingCheng;
            this.Scholdif = schooldif;
            this.ShengJ = false;
            this.ShiJ = false;
            this.XianJ = true;
            return LoadFXBDataTableFromFXB();
        }
        /// <summary>
        /// 从分析表加载省级市级县级数据
        /// </summary>
        /// <returns></returns>
        private DataTable LoadFXBDataTableFromFXB()
        {
            // Reads the current table TableDBName together with dqmc from regioninfo. The filters
            // and the level clause follow the same rules as the last-year query, and the rows are
            // returned as queried.
            StringBuilder stb = new StringBuilder();
            List<DbParameter> parameters = new List<DbParameter>();
            int zhucedmlevelnum = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
            DQDMlevelnum = zhucedmlevelnum;
            stb.AppendFormat("select f.*,r.dqmc from `{0}` f join regioninfo r on f.dqdm=r.dqdm  where ", TableDBName);
            if (DQDM != null && DQDM.Trim().Length != 0 && DQDM != "00")
            {
                stb.Append("  f.dqdm like @dqdm and");
                parameters.Add(new MySqlParameter("@dqdm", DQDM + "%"));
            }
            if (Scholdif != string.Empty && Scholdif != null && Scholdif.Trim().Length != 0)
            {
                stb.Append(" schooldif=@schooldif and");
                parameters.Add(new MySqlParameter("@schooldif", Scholdif));
            }
            stb.AppendFormat("{0}", " (");
            if (ShengJ)
            {
                stb.AppendFormat(" f.levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                stb.AppendFormat(" f.levelnum={0}", 1);
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                stb.AppendFormat(" f.levelnum={0}", 2);
                FxbSelectNum = 2;
            }

            if (zhucedmlevelnum < FxbSelectNum)
            {
                for (int i = zhucedmlevelnum; i < FxbSelectNum; i++)
                {
                    stb.AppendFormat(" or f.levelnum={0}", i);
                }
            }
            stb.AppendFormat("{0}", ") ORDER BY f.levelnum");
            DataTable dataTable = null;
            dataTable = Beldevo.DataAccess.SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, stb.ToString(), parameters.Count > 0 ? parameters.ToArray() : null);
            return dataTable;
        }
        //检查是否有的字段
        private bool CheckRow(DataRow dr)
        {
            // Walks f01, f02 and onward while the column exists and fails on the first blank
            // value, after showing a message. DBNull turns into an empty string, so a missing
            // value fails too. The loaders fill unknown fields with -1, which passes.
            string cellname = string.Empty;
            for (int i = 1; true; i++)
            {
                if (i < 10)
                {
                    cellname = "f0" + i.ToString();
                }
                else
                {
                    cellname = "f" + i.ToString();
                }
                if (!dr.Table.Columns.Contains(cellname))
                {
                    i--;
                    break;
                }
                if (dr[cellname].ToString() == null || dr[cellname].ToString() == string.Empty || dr[cellname].ToString().Trim().Length == 0)
                {
                    MessageBox.Show("分析表加载出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 加载DataTable
        /// </summary>
        /// <returns></returns>
        private bool LoadFXBDataTable(bool forexcel = false)
        {
            // Rows come from one of two sources. With FxbHelper.PresentForXZHZ set, they come
            // straight from the TableDBName_xzhz table for the codes in SummaryRegionCodes.
            // Otherwise the region list is queried, put into hierarchy order and matched to
            // current or last-year rows. forexcel only suppresses the level-mismatch message.
            // Returns false when a check fails, true otherwise, even when no rows were found.
            if (FxbHelper.PresentForXZHZ)
            {
                ReDataOnlyDQ = false;
                StringBuilder stb = new StringBuilder();
                List<DbParameter> parameters = new List<DbParameter>();
                int zhucedmlevelnum = DALResolver.Instance.Resolve<IDALZb>().GetLevelNum(DQDM);
                DQDMlevelnum = zhucedmlevelnum;
                // The region table is read from the main database named by DBMainName; the _xzhz
                // table name carries no database prefix.
                stb.AppendFormat("select f.*,r.dqmc from `{0}` f join {1}.regioninfo r on f.dqdm=r.dqdm  ", TableDBName + "_xzhz", Beldevo.DataAccess.SqlHelper.DBMainName);

                if (SummaryRegionCodes != null)
                {
                    for (int i = 0; i < SummaryRegionCodes.Count; i++)
                    {
                        if (i == 0)
                        {
                            // The codes are OR'd together in brackets, each with its own parameter
                            // @dqdm0, @dqdm1, and so on. An empty or null SummaryRegionCodes adds
                            // no region clause.
                            stb.Append(" where (f.dqdm=@dqdm0 ");
                        }
                        else
                        {
                            stb.AppendFormat(" OR f.dqdm=@dqdm{0} ", i);
                        }
                        parameters.Add(new MySqlParameter("@dqdm" + i, this.SummaryRegionCodes[i]));
                    }
                    if (SummaryRegionCodes.Count > 0)
                    {
                        stb.Append(") ");
                    }
                }

                // Scholdif joins with and when a region clause was written and with where
                // otherwise. Only the region codes add parameters before this point, so
                // parameters.Count tells the two cases apart. E.g. codes 11 and 12 with Scholdif
                // 4_1 give where (f.dqdm=@dqdm0 OR f.dqdm=@dqdm1 ) and f.schooldif=@schooldif
                // ORDER BY f.dqdm.
                if (Scholdif != string.Empty && Scholdif != null && Scholdif.Trim().Length != 0)
                {
                    stb.Append(parameters.Count > 0 ? " and f.schooldif=@schooldif" : " where f.schooldif=@schooldif");
                    parameters.Add(new MySqlParameter("@schooldif", Scholdif));
                }

                stb.AppendFormat("{0}", " ORDER BY f.dqdm");
                ReadDatatable = Beldevo.DataAccess.SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, stb.ToString(), parameters.Count > 0 ? parameters.ToArray() : null);

                // Always true on this path. ReDataOnlyDQ is false, so Sort runs when rows came
                // back.
                return true;
            }
            else
            {
                DataTable regiondata = LoadFXBDataTableFromRegion();
                DataTable fxbdata = LoadFXBDataTableFromFXB();
                DataTable fxblastyeardata = null;
                // In write mode the current table's rows are dropped and only its columns are kept
                // as the layout, so rows come from the last-year table or become -1 placeholders.
                // In read mode fxblastyeardata stays null.
                if (Writesheet)
                {
                    fxblastyeardata = LoadFXBDataTableFromFXB_LastYear();//从上年分析表中读取数据
                    fxbdata.Clear();
                }

                // With no region rows, ReadDatatable stays null and true is returned, which leads
                // to the empty fill.
                if (regiondata != null && regiondata.Rows.Count > 0)//如果从区划表填报时，则先取数据
                {
                    DataTable newregiondata = null;
                    newregiondata = new DataTable();
                    newregiondata = regiondata.Copy();
                    newregiondata.Clear();

                    #region 带下级
                    //重新排列
                    if (DQDMlevelnum != FxbSelectNum)
                    {
                        DataTable fuTable = null;
                        DataTable fuTable2 = null;
                        if (regiondata.Rows[0]["levelnum"].ToString() != DQDMlevelnum.ToString())
                        {
                            if (!forexcel)
                            {
                                MessageBox.Show("分析表查询失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                            return false;
                        }
                        newregiondata.Rows.Add(regiondata.Rows[0].ItemArray);
                        regiondata.Rows.RemoveAt(0);
                        // A province or city viewed with counties selected is followed directly by
                        // its county-level row for its own code.
                        if (DQDMlevelnum == 0 || DQDMlevelnum == 1)//级次0
                        {
                            if (FxbSelectNum == 2)//选中级次2
                            {
                                AddRow(newregiondata, DQDM, DQDMlevelnum, regiondata);
                            }
                        }
                        // Whole-country case: the level-0 rows lead the remaining list because of
                        // the levelnum order. They are moved into fuTable up to the first row of
                        // another level, and each province is expanded with its cities and
                        // counties.
                        if (DQDMlevelnum == -1)//全国下面的
                        {
                            fuTable = new DataTable();
                            fuTable = regiondata.Copy();
                            fuTable.Clear();
                            for (int i = 0; i < regiondata.Rows.Count; )
                            {
                                if (regiondata.Rows[i]["levelnum"].ToString() == "0")
                                {
                                    fuTable.Rows.Add(regiondata.Rows[i].ItemArray);
                                    regiondata.Rows.RemoveAt(i);
                                    continue;
                                }
                                break;
                            }
                            for (int i = 0; i < fuTable.Rows.Count; i++)
                            {
                                AddRowShengJShiJXianJ(newregiondata, fuTable.Rows[i], regiondata);
                            }

                        }
                        else if (DQDMlevelnum == 0)//省级院校
                        {
                            //市级
                            fuTable2 = new DataTable();
                            // Province case: the leading level-1 rows are its cities, and each is
                            // expanded with its counties. Then any rows left over are appended in
                            // their queried order.
                            fuTable2 = regiondata.Copy();
                            fuTable2.Clear();
                            for (int i = 0; i < regiondata.Rows.Count; )
                            {
                                if (regiondata.Rows[i]["levelnum"].ToString() == "1")
                                {
                                    fuTable2.Rows.Add(regiondata.Rows[i].ItemArray);
                                    regiondata.Rows.RemoveAt(i);
                                    continue;
                                }
                                break;
                            }
                            for (int i = 0; i < fuTable2.Rows.Count; i++)
                            {
                                AddRowShiJXianJ(newregiondata, fuTable2.Rows[i], regiondata);
                            }
                            AddRowXianJ(newregiondata, string.Empty, regiondata);

                        }
                        else if (DQDMlevelnum == 1)//市级院校
                        {
                            // City case: the remaining rows are its counties, appended in dqdm
                            // order.
                            AddRowXianJ(newregiondata, string.Empty, regiondata);
                        }
                    }
                    else
                    {
                        // Same level as the selection: the region list is used as it is, without a
                        // copy.
                        newregiondata = regiondata;
                    }
                    #endregion

                    bool jixu = false;
                    if (newregiondata != null && newregiondata.Rows.Count > 0)
                    {
                        //如果填报分析表里有数据，这样先读取出来数据
                        if (fxbdata != null && fxbdata.Rows.Count > 0)
                        {
                            // Read mode with data: for each region in hierarchy order, the
                            // current-table row with the same dqdm is copied with all its
                            // f-columns, and the name is taken from the region row. A region
                            // without a current row ends the load with a message, so the current
                            // table has to hold every region that was queried.
                            ReDataOnlyDQ = false;
                            ReadDatatable = new DataTable();
                            ReadDatatable = fxbdata.Copy();
                            ReadDatatable.Clear();

                            string cellname = string.Empty;
                            string destcellname = string.Empty;
                            int fromcellbegin = 1;
                            int tocellbegin = 3;

                            int qishir = 1;
                            for (qishir = 1; true; qishir++)
                            {
                                if (qishir < 10)
                                {
                                    cellname = "f0" + qishir.ToString();
                                }
                                else
                                {
                                    cellname = "f" + qishir.ToString();
                                }
                                if (!fxbdata.Columns.Contains(cellname))
                                {
                                    qishir--;
                                    break;
                                }
                            }

                            // Number of groups of three f-columns in the current table; e.g. 12
                            // columns give 4. Last-year rows supply one value per group.
                            int zongnumber = qishir / 3;


                            cellname = string.Empty;
                            qishir = 1;
                            jixu = false;
                            // Every pass ends by removing row i, so i stays 0 and the loop
                            // consumes the region list from the front. The matched current-table
                            // row is removed too, which shortens later searches.
                            for (int i = 0; i < newregiondata.Rows.Count; )//数据集中的数
                            {
                                jixu = false;
                                for (int j = 0; j < fxbdata.Rows.Count; j++)//模板汇中数的数
                                {
                                    if (newregiondata.Rows[i]["dqdm"].ToString() == fxbdata.Rows[j]["dqdm"].ToString())
                                    {
                                        jixu = true;
                                        DataRow dr = ReadDatatable.NewRow();
                                        dr["dqdm"] = fxbdata.Rows[j]["dqdm"];
                                        // The name comes from the region row; DataRow lookups by
                                        // column name fall back to a case-insensitive match, so
                                        // DQMC finds dqmc.
                                        dr["dqmc"] = newregiondata.Rows[i]["DQMC"];
                                        dr["levelnum"] = fxbdata.Rows[j]["levelnum"];

                                        qishir = 1;
                                        cellname = string.Empty;

                                        while (true)
                                        {
                                            if (qishir < 10)
                                            {
                                                cellname = "f0" + qishir.ToString();
                                            }
                                            else
                                            {
                                                cellname = "f" + qishir.ToString();
                                            }
                                            if (!fxbdata.Columns.Contains(cellname))
                                            {
                                                break;
                                            }
                                            dr[cellname] = fxbdata.Rows[j][cellname];
                                            qishir++;
                                        }
                                        // A blank value in any field fails the whole load and
                                        // empties ReadDatatable.
                                        if (!CheckRow(dr))
                                        {
                                            ReadDatatable.Clear();
                                            return false;
                                        }
                                        ReadDatatable.Rows.Add(dr);
                                        fxbdata.Rows.RemoveAt(j);
                                        break;
                                    }
                                }

                                // Fallback to the last-year table; the column mapping is the one
                                // described in the next branch.
                                if (!jixu && fxblastyeardata != null && fxblastyeardata.Rows.Count != 0)
                                {
                                    for (int j = 0; j < fxblastyeardata.Rows.Count; j++)
                                    {
                                        if (newregiondata.Rows[i]["dqdm"].ToString() == fxblastyeardata.Rows[j]["dqdm"].ToString())
                                        {
                                            jixu = true;
                                            DataRow dr2 = ReadDatatable.NewRow();
                                            dr2["dqdm"] = fxblastyeardata.Rows[j]["dqdm"];
                                            dr2["dqmc"] = fxblastyeardata.Rows[j]["dqmc"];
                                            dr2["levelnum"] = fxblastyeardata.Rows[j]["levelnum"];
                                            qishir = 1;
                                            cellname = string.Empty;
                                            fromcellbegin = 1;
                                            tocellbegin = 3;
                                            while (true)
                                            {
                                                if (qishir + FXBBeginn < 10)
                                                {
                                                    cellname = "f0" + (qishir + FXBBeginn).ToString();
                                                }
                                                else
                                                {
                                                    cellname = "f" + (qishir + FXBBeginn).ToString();
                                                }
                                                if (fromcellbegin < 10)
                                                {
                                                    destcellname = "f0" + fromcellbegin.ToString();
                                                }
                                                else
                                                {
                                                    destcellname = "f" + fromcellbegin.ToString();
                                                }
                                                if (!fxblastyeardata.Columns.Contains(cellname) || qishir > zongnumber)
                                                {
                                                    // For table f1, the destination field after the last
                                                    // value is also set to -1.
                                                    if (this.TableDBName.ToLower() == "f1")
                                                    {
                                                        dr2[destcellname] = -1;
                                                    }
                                                    break;
                                                }
                                                dr2[destcellname] = fxblastyeardata.Rows[j][cellname];
                                                if (fromcellbegin + 1 < 10)
                                                {
                                                    destcellname = "f0" + (fromcellbegin + 1).ToString();
                                                }
                                                else
                                                {
                                                    destcellname = "f" + (fromcellbegin + 1).ToString();
                                                }
                                                dr2[destcellname] = -1;
                                                if (fromcellbegin + 2 < 10)
                                                {
                                                    destcellname = "f0" + (fromcellbegin + 2).ToString();
                                                }
                                                else
                                                {
                                                    destcellname = "f" + (fromcellbegin + 2).ToString();
                                                }
                                                dr2[destcellname] = -1;
                                                qishir++;
                                                fromcellbegin = fromcellbegin + tocellbegin;
                                            }
                                            if (!CheckRow(dr2))
                                            {
                                                ReadDatatable.Clear();
                                                return false;
                                            }
                                            ReadDatatable.Rows.Add(dr2);
                                            fxblastyeardata.Rows.RemoveAt(j);
                                            break;
                                        }
                                    }
                                }
                                if (!jixu)
                                {
                                    ReadDatatable.Clear();
                                    MessageBox.Show("请先生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                                    return false;
                                }
                                newregiondata.Rows.RemoveAt(i);
                            }
                        }
                        else if (fxblastyeardata != null && fxblastyeardata.Rows.Count != 0 && fxbdata != null)//如果上年分析表数据有
                        {
                            // Write mode with last-year rows: each region receives its last-year
                            // values through the mapping below, and regions without a last-year
                            // row get -1 in every f-column. Matched region rows are removed and
                            // unmatched ones are kept, which is why i advances only in the second
                            // case.
                            ReDataOnlyDQ = false;
                            ReadDatatable = new DataTable();
                            ReadDatatable = fxbdata.Copy();
                            ReadDatatable.Clear();
                            string cellname = string.Empty;
                            string destcellname = string.Empty;
                            int fromcellbegin = 1;
                            int tocellbegin = 3;

                            int qishir = 1;
                            for (qishir = 1; true; qishir++)
                            {
                                if (qishir < 10)
                                {
                                    cellname = "f0" + qishir.ToString();
                                }
                                else
                                {
                                    cellname = "f" + qishir.ToString();
                                }
                                if (!fxbdata.Columns.Contains(cellname))
                                {
                                    qishir--;
                                    break;
                                }
                            }

                            int zongnumber = qishir / 3;

                            cellname = string.Empty;
                            qishir = 1;
                            for (int i = 0; i < newregiondata.Rows.Count; )
                            {
                                jixu = false;
                                for (int j = 0; j < fxblastyeardata.Rows.Count; j++)
                                {
                                    if (newregiondata.Rows[i]["dqdm"].ToString() == fxblastyeardata.Rows[j]["dqdm"].ToString())
                                    {
                                        jixu = true;
                                        DataRow dr = ReadDatatable.NewRow();
                                        dr["dqdm"] = fxblastyeardata.Rows[j]["dqdm"];
                                        dr["dqmc"] = fxblastyeardata.Rows[j]["dqmc"];
                                        dr["levelnum"] = fxblastyeardata.Rows[j]["levelnum"];
                                        qishir = 1;
                                        cellname = string.Empty;
                                        fromcellbegin = 1;
                                        tocellbegin = 3;
                                        // Last-year field qishir + FXBBeginn goes to destination
                                        // field 3·qishir − 2, and the two destination fields after
                                        // it get -1. With FXBBeginn 0: f01 goes to f01, f02 to f04
                                        // and f03 to f07, while f02, f03, f05, f06, f08 and f09
                                        // become -1. The save writes the same cells back to f01,
                                        // f02 and f03. The loop ends after zongnumber values or at
                                        // the first missing source column.
                                        while (true)
                                        {
                                            if (qishir + FXBBeginn < 10)
                                            {
                                                cellname = "f0" + (qishir + FXBBeginn).ToString();
                                            }
                                            else
                                            {
                                                cellname = "f" + (qishir + FXBBeginn).ToString();
                                            }
                                            if (fromcellbegin < 10)
                                            {
                                                destcellname = "f0" + fromcellbegin.ToString();
                                            }
                                            else
                                            {
                                                destcellname = "f" + fromcellbegin.ToString();
                                            }
                                            if (!fxblastyeardata.Columns.Contains(cellname) || qishir > zongnumber)
                                            {
                                                if (this.TableDBName.ToLower() == "f1")
                                                {
                                                    dr[destcellname] = -1;
                                                }
                                                break;
                                            }
                                            dr[destcellname] = fxblastyeardata.Rows[j][cellname];
                                            if (fromcellbegin + 1 < 10)
                                            {
                                                destcellname = "f0" + (fromcellbegin + 1).ToString();
                                            }
                                            else
                                            {
                                                destcellname = "f" + (fromcellbegin + 1).ToString();
                                            }
                                            dr[destcellname] = -1;
                                            if (fromcellbegin + 2 < 10)
                                            {
                                                destcellname = "f0" + (fromcellbegin + 2).ToString();
                                            }
                                            else
                                            {
                                                destcellname = "f" + (fromcellbegin + 2).ToString();
                                            }
                                            dr[destcellname] = -1;
                                            qishir++;
                                            fromcellbegin = fromcellbegin + tocellbegin;
                                        }
                                        if (!CheckRow(dr))
                                        {
                                            ReadDatatable.Clear();
                                            return false;
                                        }
                                        ReadDatatable.Rows.Add(dr);
                                        fxblastyeardata.Rows.RemoveAt(j);
                                        break;
                                    }
                                }
                                // A region with no last-year row becomes a row of -1 values; in
                                // write mode the fill shows every -1 as an empty cell.
                                if (!jixu)
                                {
                                    DataRow dr2 = ReadDatatable.NewRow();
                                    dr2["dqdm"] = newregiondata.Rows[i]["dqdm"];
                                    dr2["dqmc"] = newregiondata.Rows[i]["dqmc"];
                                    dr2["levelnum"] = newregiondata.Rows[i]["levelnum"];
                                    qishir = 1;
                                    cellname = string.Empty;
                                    while (true)
                                    {
                                        if (qishir < 10)
                                        {
                                            cellname = "f0" + qishir.ToString();
                                        }
                                        else
                                        {
                                            cellname = "f" + qishir.ToString();
                                        }
                                        if (!fxbdata.Columns.Contains(cellname))
                                        {
                                            break;
                                        }
                                        dr2[cellname] = -1;
                                        qishir++;
                                    }
                                    if (!CheckRow(dr2))
                                    {
                                        ReadDatatable.Clear();
                                        return false;
                                    }
                                    ReadDatatable.Rows.Add(dr2);
                                    i = i + 1;
                                }
                                else
                                {
                                    newregiondata.Rows.RemoveAt(i);
                                }
                            }
                        }
                        else if (fxbdata != null && Writesheet)
                        {
                            // Write mode without last-year rows: every region becomes a row of -1
                            // values in the current table's layout.
                            ReadDatatable = new DataTable();
                            ReadDatatable = fxbdata.Copy();
                            ReadDatatable.Clear();

                            string cellname = string.Empty;
                            for (int i = 0; i < newregiondata.Rows.Count; i++)
                            {
                                DataRow dr = ReadDatatable.NewRow();
                                dr["dqdm"] = newregiondata.Rows[i]["dqdm"];
                                dr["dqmc"] = newregiondata.Rows[i]["dqmc"];
                                dr["levelnum"] = newregiondata.Rows[i]["levelnum"];
                                int qishir = 1;
                                cellname = string.Empty;
                                while (true)
                                {
                                    if (qishir < 10)
                                    {
                                        cellname = "f0" + qishir.ToString();
                                    }
                                    else
                                    {
                                        cellname = "f" + qishir.ToString();
                                    }
                                    if (!fxbdata.Columns.Contains(cellname))
                                    {
                                        break;
                                    }
                                    dr[cellname] = -1;
                                    qishir++;
                                }
                                if (!CheckRow(dr))
                                {
                                    ReadDatatable.Clear();
                                    return false;
                                }
                                ReadDatatable.Rows.Add(dr);
                            }
                        }
                        else if (ReadDatatable != null)
                        {
                            ReadDatatable.Clear();
                        }
                        else
                        {
                            // ReadDatatable ends up with the current table's columns and no rows,
                            // so the empty fill is used.
                            ReadDatatable = new DataTable();
                            ReadDatatable = fxbdata.Copy();
                            ReadDatatable.Clear();
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 转换成CellRange
        /// </summary>
        /// <param name="ExcelRange"></param>
        /// <returns></returns>
        private CellRange ExcelRangeToCellRange(string[] ExcelRange)
        {
            // Needs at least six entries. Entries 4 and 2 give the row and column, and entries 5
            // and 3 the row and column counts; callers use only the row and column. The same two
            // entries form the keys of MappingRowColumnDic. With fewer entries the result is null.
            if (ExcelRange != null && ExcelRange.Length >= 6)
            {
                return new CellRange(int.Parse(ExcelRange[4]), int.Parse(ExcelRange[2]), int.Parse(ExcelRange[5]), int.Parse(ExcelRange[3]));
            }
            return null;
        }

        /// <summary>
        /// 加载SpreadSheet文档
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadSSXML(byte[] buffer)
        {
            // The whole layout is read from the buffer, replacing whatever the control showed
            // before.
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                SpreadSheet.OpenXml(ms);
            }
        }

        /// <summary>
        /// 加载Mapping文档
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadMapping(byte[] buffer)
        {
            // The mapping is decoded as UTF-8 and deserialized. Both lookup tables ignore case and
            // keep the first item for a repeated key. Keys of MappingRowColumnDic join entries 4
            // and 2 of ExcelRange; e.g. 5 and 2 give "5,2". When deserialization yields no list,
            // the tables keep their earlier contents.
            string str = string.Empty;
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                {
                    str = sr.ReadToEnd();
                }
            }
            Mapping = XmlSerializerHelper.XmlToObject<AnnualReport.SSXML.Config.ExcelMapping>(str);
            if (Mapping != null && Mapping.Mappings != null)
            {
                MappingDic = new Dictionary<String, AnnualReport.SSXML.Config.ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                MappingRowColumnDic = new Dictionary<String, AnnualReport.SSXML.Config.ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                Mapping.Mappings.ForEach(item =>
                {
                    if (!MappingDic.ContainsKey(item.DBName))
                    {
                        MappingDic.Add(item.DBName, item);
                    }
                    string RowColumnSign = item.ExcelRange[4] + "," + item.ExcelRange[2];
                    if (!MappingRowColumnDic.ContainsKey(RowColumnSign))
                    {
                        MappingRowColumnDic.Add(RowColumnSign, item);
                    }
                });
            }
        }

        /// <summary>
        /// 响应Fxb的数据改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpreadSheet_ValueChanged(object sender, CellEventArgs e)
        {
            // Hooked only in write mode. A cell cleared to null is accepted. Any other value is
            // checked in three steps, and on failure it is put back to the value saved by
            // SpreadSheet_SelectionChanged, or cleared when that was empty.
            Cell cell = SpreadSheet.ActiveSheet.Cells[e.Row, e.Column];
            if (cell != null && cell.Value != null)
            {
                string valuesr = cell.Value.ToString();

                if (valuesr.Trim().Length == 0)
                {
                    MessageBox.Show("不能输入空格！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    if (SelectValue != string.Empty)
                    {
                        cell.Value = SelectValue;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                    }
                    else
                    {
                        cell.Value = null;
                    }
                    return;
                }
                else
                {
                    // Only characters that Char.IsNumber accepts, and '.', pass this step. A minus
                    // sign or a comma is rejected here: 12.5 passes, while -3 and 1,000 do not.
                    for (int i = 0; i != valuesr.Length; i++)
                    {
                        if (!Char.IsNumber(valuesr, i) && valuesr[i] != '.')
                        {
                            MessageBox.Show("只能输入数字！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                            if (SelectValue != string.Empty)
                            {
                                cell.Value = SelectValue;
                                cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                            }
                            else
                            {
                                cell.Value = null;
                            }
                            return;
                        }
                    }
                }
                // Values must be positive numbers. Zero, negatives and text that is no number,
                // such as "1..2", are reverted the same way as other bad input.
                double parsedValue;
                if (!double.TryParse(cell.Value.ToString(), out parsedValue) || parsedValue <= 0)
                {
                    MessageBox.Show("数据不能小于等于0！", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                    if (SelectValue != string.Empty)
                    {
                        cell.Value = SelectValue;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                    }
                    else
                    {
                        cell.Value = null;
                    }
                }
            }


        }

        /// <summary>
        /// 当选择调整后触发该事件，用于存储选中单元格的原值
        /// </summary>
        private void SpreadSheet_SelectionChanged(object sender, EventArgs e)
        {
            // Remembers the active cell's text, so a rejected entry can be reverted. An empty cell
            // is remembered as an empty string, which makes the revert clear the cell.
            if (SpreadSheet.ActiveSheet.ActiveCell.Value != null)
            {
                SelectValue = SpreadSheet.ActiveSheet.ActiveCell.Value.ToString();
            }
            else
            {
                SelectValue = string.Empty;
            }
        }

        /// <summary>
        /// 加载分析表数据
        /// </summary>
        private void FillFXBSpreadSheet()
        {
            // In write mode, protection and validation are set up before any cell is written.
            if (Writesheet)
            {
                SpreadSheet.ActiveSheet.Protect = true;
                SpreadSheet.ValueChanged += SpreadSheet_ValueChanged;
                SpreadSheet.SelectionChanged += SpreadSheet_SelectionChanged;
            }
            bool isfirsttype = false;
            bool isothertype = false;
            // A name ending in f marks an appendix table and switches value display to the first
            // rule below.
            if (TableDBName.ToLower().EndsWith("f"))//附表
            {
                isfirsttype = true;
            }
            int znu = 0;
            int cshsxxl = -1;
            int cshszxl = -1;
            int sumdis = 1;
            int safedis = 0;
            int headstartRow = -1, headstartColumn = -1;
            int ci = 1;
            string dbname = string.Empty;
            AnnualReport.SSXML.Config.ExcelOrgDBNameMapping map = null;
            CellRange cr;
            //设置要显示头信息
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                // The mapping is scanned once. BiaoTi gives the title cell, DataCon the block
                // width sumdis and the gap safedis, dqmc the first data row and the name column,
                // and tbdw a cell set to the region name from SelectDQMC. FXBBH gives the number
                // cell, whose text is rewritten.
                map = Mapping.Mappings[i];
                dbname = map.DBName;
                if (dbname == "BiaoTi")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    headstartColumn = cr.Column;
                    headstartRow = cr.Row;
                }
                else if (dbname == "DataCon")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    sumdis = cr.Column;
                    safedis = cr.Row;
                }
                else if (dbname == "dqmc")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    cshsxxl = cr.Row;
                    cshszxl = cr.Column;
                    // Freezes the rows above the first data row and the columns up to the
                    // sequence-number column, which sits right of the name column.
                    SpreadSheet.ActiveSheet.FrozenColumnCount = cshszxl + 2;
                    SpreadSheet.ActiveSheet.FrozenRowCount = cshsxxl;
                }
                else if (dbname == "tbdw")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[cr.Row, cr.Column];
                    if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                    {
                        IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dal != null)
                        {
                            cell.Value = dal.SelectDQMC(DQDM);
                        }
                        cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                    }
                }
                else if (dbname == "FXBBH")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[cr.Row, cr.Column];
                    string bhh = cell.Value.ToString();
                    // The second character of TableDBName in the number cell is replaced by a non-empty
                    // Scholdif, then "_" becomes "-". For TableDBName "F4" and Scholdif "4_1", a
                    // "4" becomes "4-1".
                    if (Scholdif != null && Scholdif.Trim().Length != 0)
                    {
                        bhh = bhh.Replace(TableDBName[1].ToString(), Scholdif);
                    }
                    bhh = bhh.Replace("_", "-");
                    cell.Value = bhh;
                }
            }
            //合计备注
            int b_row = -1;
            int b_column = -1;
            string cellname = string.Empty;
            string beizhu = string.Empty;
            int levelnum = 0;
            // The title cell is overwritten only when Biaoti2 is not blank; otherwise the layout's
            // own text stays.
            if (headstartRow != -1 && headstartColumn != -1)
            {
                if (Biaoti2 != null && Biaoti2 != string.Empty && Biaoti2.Trim().Length != 0)
                {
                    Cell cell = SpreadSheet.ActiveSheet.Cells[headstartRow, headstartColumn];
                    cell.Value = Biaoti2;
                }
            }
            if (cshsxxl != -1 && cshszxl != -1)
            {
                // Index of the last data row. With the first data row at 6 and 40 rows it is 45;
                // if the layout has only 30 rows, 16 rows are added (30 to 45) and styled like row
                // 29.
                b_row = ReadDatatable.Rows.Count + cshsxxl - 1;
                if (b_row >= SpreadSheet.ActiveSheet.RowCount)
                {
                    int start = SpreadSheet.ActiveSheet.RowCount;
                    int end = b_row;
                    SpreadSheet.ActiveSheet.AddRows(SpreadSheet.ActiveSheet.RowCount, b_row - SpreadSheet.ActiveSheet.RowCount + 1);
                    double height = SpreadSheet.ActiveSheet.Rows[start - 1].Height;
                    double fontsize = SpreadSheet.ActiveSheet.Rows[start - 1].FontSize;
                    FontStyle fontstyle = SpreadSheet.ActiveSheet.Rows[start - 1].FontStyle;
                    FontFamily fontfamily = SpreadSheet.ActiveSheet.Rows[start - 1].FontFamily;
                    FontStretch fontstretch = SpreadSheet.ActiveSheet.Rows[start - 1].FontStretch;
                    FontWeight fontweight = SpreadSheet.ActiveSheet.Rows[start - 1].FontWeight;

                    for (int i = start; i <= end; i++)
                    {
                        SpreadSheet.ActiveSheet.Rows[i].Height = height;
                        if (fontsize != -1)
                        {
                            SpreadSheet.ActiveSheet.Rows[i].FontSize = fontsize;
                        }
                        else
                        {
                            // A font size of -1 counts as unset, and 13 is used instead.
                            SpreadSheet.ActiveSheet.Rows[i].FontSize = 13;
                        }
                        SpreadSheet.ActiveSheet.Rows[i].FontStyle = fontstyle;
                        if (fontfamily != null)
                        {
                            SpreadSheet.ActiveSheet.Rows[i].FontFamily = fontfamily;
                        }
                        SpreadSheet.ActiveSheet.Rows[i].FontStretch = fontstretch;
                        SpreadSheet.ActiveSheet.Rows[i].FontWeight = fontweight;
                    }
                    // Thin black borders cover the layout's last row and all added rows across
                    // every column. Then the outermost left and right edges of those rows are
                    // drawn white.
                    SpreadSheet.ActiveSheet.SetBorder(new CellRange(start - 1, 0,
                        end - start + 2, SpreadSheet.ActiveSheet.ColumnCount), new GrapeCity.Windows.SpreadSheet.Data.BorderLine(Colors.Black, BorderLineStyle.Thin),
                       SetBorderOptions.BorderBottom | SetBorderOptions.BorderHorizontal
                     | SetBorderOptions.BorderLeft
                     | SetBorderOptions.BorderOutline
                     | SetBorderOptions.BorderRight
                     | SetBorderOptions.BorderTop
                     | SetBorderOptions.BorderVertical);
                    for (int i = start - 1; i < SpreadSheet.ActiveSheet.RowCount; i++)
                    {
                        SpreadSheet.ActiveSheet.Cells[i, 0].BorderLeft = new GrapeCity.Windows.SpreadSheet.Data.BorderLine(Colors.White, BorderLineStyle.Thin);
                        SpreadSheet.ActiveSheet.Cells[i, SpreadSheet.ActiveSheet.ColumnCount - 1].BorderRight = new GrapeCity.Windows.SpreadSheet.Data.BorderLine(Colors.White, BorderLineStyle.Thin);
                    }
                }
                if (Writesheet)
                {
                    // Input cells are the first column of each group of three (f01, f04 and so on)
                    // in every row, in the positions the save reads. They start two columns right
                    // of the name and step by 3, and after each sumdis columns the position jumps
                    // safedis further. Each gets a red border and is unlocked, so under sheet
                    // protection only these cells accept input.
                    for (ci = 1; true; ci++)
                    {
                        if (ci < 10)
                        {
                            cellname = "f0" + ci.ToString();
                        }
                        else
                        {
                            cellname = "f" + ci.ToString();
                        }
                        if (!ReadDatatable.Columns.Contains(cellname))
                        {
                            ci--;
                            break;
                        }
                    }

                    // Only complete groups of three are unlocked, matching the fields the save
                    // reads back.
                    znu = ci / 3;

                    for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                    {
                        int substrando = 3;
                        levelnum++;
                        if (levelnum > 0)
                        {
                            b_row = cshsxxl + levelnum - 1;
                            b_column = cshszxl + 2;
                            ci = 1;
                            int zhuan = 0;
                            while (true)
                            {
                                if (ci < 10)
                                {
                                    cellname = "f0" + ci.ToString();
                                }
                                else
                                {
                                    cellname = "f" + ci.ToString();
                                }
                                if (!ReadDatatable.Columns.Contains(cellname) || ci > znu * 3)
                                {
                                    break;
                                }
                                Cell oldcell = SpreadSheet.ActiveSheet.Cells[b_row, b_column];
                                b_column += substrando;
                                oldcell.BorderBottom = new GrapeCity.Windows.SpreadSheet.Data.BorderLine(Colors.Red, BorderLineStyle.Medium);
                                oldcell.BorderLeft = new GrapeCity.Windows.SpreadSheet.Data.BorderLine(Colors.Red, BorderLineStyle.Medium);
                                oldcell.BorderRight = new GrapeCity.Windows.SpreadSheet.Data.BorderLine(Colors.Red, BorderLineStyle.Medium);
                                oldcell.BorderTop = new GrapeCity.Windows.SpreadSheet.Data.BorderLine(Colors.Red, BorderLineStyle.Medium);
                                oldcell.Locked = false;
                                ci += substrando;
                                zhuan += substrando;
                                if (zhuan == sumdis)
                                {
                                    zhuan = 0;
                                    b_column += safedis;
                                }
                            }
                        }
                    }
                }
                // Widths: 150 for the name column, 50 for the sequence number, 150 for each
                // f-column, and 55 for each gap column after every sumdis f-columns. Gap widths
                // are set only when a sorted table with rows exists.
                b_column = cshszxl;
                SpreadSheet.ActiveSheet.Columns[b_column].Width = 150;
                b_column += 1;
                SpreadSheet.ActiveSheet.Columns[b_column].Width = 50;
                b_column += 1;
                ci = 1;
                int zhuanw = 0;
                while (true)
                {
                    if (ci < 10)
                    {
                        cellname = "f0" + ci.ToString();
                    }
                    else
                    {
                        cellname = "f" + ci.ToString();
                    }
                    if (!ReadDatatable.Columns.Contains(cellname))
                    {
                        break;
                    }
                    SpreadSheet.ActiveSheet.Columns[b_column].Width = 150;
                    b_column += 1;
                    ci++;
                    zhuanw += 1;
                    if (zhuanw == sumdis)
                    {
                        zhuanw = 0;
                        if (safedis != 0)
                        {
                            if (SortReadDataTable != null)
                            {
                                if (SortReadDataTable.Rows.Count != 0)
                                {
                                    for (int jj = 0; jj < safedis; jj++)
                                    {
                                        SpreadSheet.ActiveSheet.Columns[b_column].Width = 55;
                                        b_column += 1;
                                    }
                                }
                            }

                        }
                    }
                }

                levelnum = 0;
                // Rows are written from cshsxxl down, one per ReadDatatable row. levelnum here is
                // a 1-based row counter, and it also becomes the sequence number.
                for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                {
                    levelnum++;
                    if (levelnum > 0)
                    {
                        b_row = cshsxxl + levelnum - 1;
                        b_column = cshszxl;
                        beizhu = ReadDatatable.Rows[i]["dqmc"].ToString();
                        Cell cell = SpreadSheet.ActiveSheet.Cells[b_row, b_column];
                        b_column += 1;
                        if (beizhu != null && beizhu.Trim().Length > 0)
                        {
                            // Names are indented by code length: none for 00, two spaces for a
                            // 2-character code, four for 4 characters, six for 6 or more; e.g.
                            // 1101 gets four. Other lengths get no indent.
                            string destr = ReadDatatable.Rows[i]["dqdm"].ToString();
                            if (destr != "00")
                            {
                                if (destr.Trim().Length >= 6)
                                {
                                    beizhu = "      " + beizhu;
                                }
                                else if (destr.Trim().Length == 4)
                                {
                                    beizhu = "    " + beizhu;
                                }
                                else if (destr.Trim().Length == 2)
                                {
                                    beizhu = "  " + beizhu;
                                }
                            }
                            cell.Value = beizhu;
                            cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                        }
                        // The sequence-number cell, right of the name column.
                        cell = SpreadSheet.ActiveSheet.Cells[b_row, b_column];
                        b_column += 1;
                        cell.Value = levelnum;
                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                        // Values are written only when the rows carry data; for a names-only table
                        // the value cells keep what the layout has.
                        if (!ReDataOnlyDQ)
                        {
                            ci = 1;
                            int zhuanr = 0;
                            int zhuans = 0;
                            while (true)
                            {
                                if (ci < 10)
                                {
                                    cellname = "f0" + ci.ToString();
                                }
                                else
                                {
                                    cellname = "f" + ci.ToString();
                                }
                                if (!ReadDatatable.Columns.Contains(cellname))
                                {
                                    break;
                                }
                                cell = SpreadSheet.ActiveSheet.Cells[b_row, b_column];
                                b_column += 1;
                                beizhu = ReadDatatable.Rows[i][cellname].ToString();
                                // A value is written only when it is not a marker. Appendix tables
                                // hide -1, 0 and -999999. In other tables every third field (f03,
                                // f06 and so on) hides -99999 and -999999, and in write mode -1
                                // too; the remaining fields hide -99999, -1, -999999 and
                                // DataBuild.DEF_DATA. Hidden cells still get their format and
                                // alignment.
                                if (isfirsttype)
                                {
                                    if (double.Parse(beizhu) != -1 && double.Parse(beizhu) != 0 && double.Parse(beizhu) != -999999)
                                    {
                                        isothertype = true;
                                    }
                                    else
                                    {
                                        isothertype = false;
                                    }
                                }
                                else if (ci % 3 == 0)
                                {
                                    if (double.Parse(beizhu) != -99999 && double.Parse(beizhu) != -999999)
                                    {
                                        if (Writesheet && double.Parse(beizhu) == -1)
                                        {
                                            isothertype = false;
                                        }
                                        else
                                        {
                                            isothertype = true;
                                        }
                                    }
                                    else
                                    {
                                        isothertype = false;
                                    }
                                }
                                else
                                {
                                    if (double.Parse(beizhu) != -99999 && double.Parse(beizhu) != -1 && double.Parse(beizhu) != Beldevo.Module2015.buildforms.DataBuild.DEF_DATA && double.Parse(beizhu) != -999999)
                                    {
                                        isothertype = true;
                                    }
                                    else
                                    {
                                        isothertype = false;
                                    }
                                }
                                // Two decimals for f1 fields up to f06 and for f13, for every
                                // field of the main tables listed, and for the listed appendix
                                // tables. Other appendix tables show whole numbers. Any other
                                // table shows two decimals on every third field and whole numbers
                                // on the rest. Rounding is away from zero, so 12.5 becomes 13
                                // under the whole-number format.
                                if (isothertype)
                                {
                                    if (TableDBName.ToLower() == "f1" && (ci <= 6 || ci == 13))
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                        cell.Value = Math.Round(double.Parse(beizhu), 2, MidpointRounding.AwayFromZero);
                                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                    }
                                    else if (TableDBName.ToLower() == "f1x1" || TableDBName.ToLower() == "f1x2"
                                        || TableDBName.ToLower() == "f4" || TableDBName.ToLower() == "f6"
                                        || TableDBName.ToLower() == "f8"
                                        || TableDBName.ToLower() == "f2_2" || TableDBName.ToLower() == "f3"
                                        || TableDBName.ToLower() == "f5_1" || TableDBName.ToLower() == "f5_2"
                                        || TableDBName.ToLower() == "f7_1" || TableDBName.ToLower() == "f7_2"
                                        || TableDBName.ToLower() == "f9")
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                        cell.Value = Math.Round(double.Parse(beizhu), 2, MidpointRounding.AwayFromZero);
                                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                    }
                                    else if (TableDBName.ToLower().EndsWith("f"))//附表
                                    {
                                        if (TableDBName.ToLower() == "f4f" || TableDBName.ToLower() == "f6f"
                                        || TableDBName.ToLower() == "f8f"
                                        || TableDBName.ToLower() == "f2_2f" || TableDBName.ToLower() == "f3f"
                                        || TableDBName.ToLower() == "f5_1f" || TableDBName.ToLower() == "f5_2f"
                                        || TableDBName.ToLower() == "f7_1f" || TableDBName.ToLower() == "f7_2f"
                                        || TableDBName.ToLower() == "f9f")
                                        {
                                            cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                            cell.Value = Math.Round(double.Parse(beizhu), 2, MidpointRounding.AwayFromZero);
                                            cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                        }
                                        else
                                        {
                                            cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0");
                                            cell.Value = Math.Round(double.Parse(beizhu), 0, MidpointRounding.AwayFromZero);
                                            cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                        }

                                    }
                                    else if (ci % 3 == 0)
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                        cell.Value = Math.Round(double.Parse(beizhu), 2, MidpointRounding.AwayFromZero);
                                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                    }
                                    else
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0");
                                        cell.Value = Math.Round(double.Parse(beizhu), 0, MidpointRounding.AwayFromZero);
                                        cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                    }
                                }
                                else
                                {
                                    cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                    if (TableDBName.ToLower() == "f1" && (ci <= 6 || ci == 13))
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                    }
                                    else if (TableDBName.ToLower() == "f1x1" || TableDBName.ToLower() == "f1x2"
                                        || TableDBName.ToLower() == "f4" || TableDBName.ToLower() == "f6"
                                        || TableDBName.ToLower() == "f8" || TableDBName.ToLower() == "f2_2"
                                        || TableDBName.ToLower() == "f3" || TableDBName.ToLower() == "f5_1"
                                        || TableDBName.ToLower() == "f5_2" || TableDBName.ToLower() == "f7_1"
                                        || TableDBName.ToLower() == "f7_2" || TableDBName.ToLower() == "f9")
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                    }
                                    else if (TableDBName.ToLower().EndsWith("f"))//附表
                                    {
                                        if (TableDBName.ToLower() == "f4f" || TableDBName.ToLower() == "f6f"
                                        || TableDBName.ToLower() == "f8f" || TableDBName.ToLower() == "f2_2f"
                                        || TableDBName.ToLower() == "f3f" || TableDBName.ToLower() == "f5_1f"
                                        || TableDBName.ToLower() == "f5_2f" || TableDBName.ToLower() == "f7_1f"
                                        || TableDBName.ToLower() == "f7_2f" || TableDBName.ToLower() == "f9f")
                                        {
                                            cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                        }
                                        else
                                        {
                                            cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0");
                                        }
                                    }
                                    else if (ci % 3 == 0)
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0.00");
                                    }
                                    else
                                    {
                                        cell.Formatter = new GrapeCity.Windows.SpreadSheet.Data.GeneralFormatter("0");
                                    }
                                }
                                ci++;
                                zhuanr += 1;
                                // After each sumdis f-columns, the safedis gap cells are filled
                                // from the sorted table at column ReadDatatable.Columns.Count +
                                // 2·zhuans + 1, where zhuans counts gap cells along the row. With
                                // 12 columns, the first gap cell reads column 13 and the next
                                // column 15. Blank values and -1 are left empty.
                                if (zhuanr == sumdis)
                                {
                                    zhuanr = 0;
                                    if (safedis != 0)
                                    {
                                        if (SortReadDataTable != null)
                                        {
                                            if (SortReadDataTable.Rows.Count != 0)
                                            {
                                                for (int jj = 0; jj < safedis; jj++)
                                                {
                                                    cell = SpreadSheet.ActiveSheet.Cells[b_row, b_column];
                                                    b_column += 1;
                                                    beizhu = SortReadDataTable.Rows[i][ReadDatatable.Columns.Count + zhuans * 2 + 1].ToString();
                                                    zhuans++;
                                                    if (beizhu != null && beizhu.Trim().Length != 0 && int.Parse(beizhu) != -1)
                                                    {
                                                        cell.Value = double.Parse(beizhu);
                                                        cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加载分析表数据(空白页)
        /// </summary>
        private void FillFXBSpreadSheetEmpty()
        {
            // Sets up the same header cells and frozen areas as FillFXBSpreadSheet but writes no
            // rows. The column widths still follow ReadDatatable's f-columns, so the table's
            // columns are read even when it has no rows.
            int cshsxxl = -1;
            int cshszxl = -1;
            int safedis = 0;
            int sumdis = 1;
            int headstartRow = -1, headstartColumn = -1;
            int ci = 1;
            string dbname = string.Empty;
            AnnualReport.SSXML.Config.ExcelOrgDBNameMapping map = null;
            CellRange cr;
            //设置要显示头信息
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                map = Mapping.Mappings[i];
                dbname = map.DBName;
                if (dbname == "BiaoTi")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    headstartColumn = cr.Column;
                    headstartRow = cr.Row;
                }
                else if (dbname == "DataCon")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    sumdis = cr.Column;
                    safedis = cr.Row;
                }
                else if (dbname == "dqmc")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    cshsxxl = cr.Row;
                    cshszxl = cr.Column;
                    SpreadSheet.ActiveSheet.FrozenColumnCount = cshszxl + 2;
                    SpreadSheet.ActiveSheet.FrozenRowCount = cshsxxl;
                }
                else if (dbname == "tbdw")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[cr.Row, cr.Column];
                    if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                    {
                        IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dal != null)
                        {
                            cell.Value = dal.SelectDQMC(DQDM);
                        }
                        cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                    }
                }
                else if (dbname == "FXBBH")
                {
                    cr = ExcelRangeToCellRange(map.ExcelRange);
                    Cell cell = SpreadSheet.ActiveSheet.Cells[cr.Row, cr.Column];
                    // Same rewrite of the number cell as in FillFXBSpreadSheet.
                    string bhh = cell.Value.ToString();
                    if (Scholdif != null && Scholdif.Trim().Length != 0)
                    {
                        bhh = bhh.Replace(TableDBName[1].ToString(), Scholdif);
                    }
                    bhh = bhh.Replace("_", "-");
                    cell.Value = bhh;
                }
            }
            if (headstartRow != -1 && headstartColumn != -1)
            {
                if (Biaoti2 != null && Biaoti2 != string.Empty && Biaoti2.Trim().Length != 0)
                {
                    Cell cell = SpreadSheet.ActiveSheet.Cells[headstartRow, headstartColumn];
                    cell.Value = Biaoti2;
                }
            }

            int b_column = -1;
            string cellname = string.Empty;
            b_column = cshszxl;
            SpreadSheet.ActiveSheet.Columns[b_column].Width = 150;
            b_column += 1;
            SpreadSheet.ActiveSheet.Columns[b_column].Width = 50;
            b_column += 1;
            ci = 1;
            int zhuans = 0;
            while (true)
            {
                if (ci < 10)
                {
                    cellname = "f0" + ci.ToString();
                }
                else
                {
                    cellname = "f" + ci.ToString();
                }
                if (!ReadDatatable.Columns.Contains(cellname))
                {
                    break;
                }
                SpreadSheet.ActiveSheet.Columns[b_column].Width = 150;
                b_column += 1;
                ci++;
                zhuans += 1;
                // Unlike the full fill, gap columns get width 55 whenever safedis is not zero,
                // whether or not a sorted table exists.
                if (zhuans == sumdis)
                {
                    zhuans = 0;
                    if (safedis != 0)
                    {
                        for (int jj = 0; jj < safedis; jj++)
                        {
                            SpreadSheet.ActiveSheet.Columns[b_column].Width = 55;
                            b_column += 1;
                        }
                    }
                }
            }
        }
    }
}
