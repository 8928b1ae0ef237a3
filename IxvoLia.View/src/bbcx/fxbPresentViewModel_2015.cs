/*
 * Loads a stored analysis table into a GrapeCity spreadsheet control and formats it. In write mode
 * it also lets the user enter figures and saves them to the matching last-year table. A load opens
 * the XML template and deserializes its cell mapping, queries the region list and the stored rows,
 * and merges them into ReadDatatable in region-tree order. It then names the national rows, ranks
 * them through SortDT when the template has rank columns, and writes names, serial numbers,
 * figures and ranks into the sheet. LoadFXB runs this work on a background thread and sends each
 * sheet access to the control's dispatcher, while LoadFXBSync does everything on the calling
 * thread. The region code, table name, level flags, mapping and loaded tables live in fields that
 * the load fills and that saving, printing, exporting and Init read afterwards, so saving or
 * exporting only makes sense after a load.
 */
using GalaSoft.MvvmLight.Command;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Media;

using IxvoLia.Common;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Fxbinfor;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.Zbinfor;
using IxvoLia.SSXML.Config;
using IxvoLia.Unity;
using IxvoLia.View.bbdy;
using IxvoLia.View.buildforms;
using FxbHelper = Beldevo.Year_2017_Rep.Common.FxbHelper;

namespace IxvoLia.View.bbcx
{   
    /// <summary>
    /// 分析表预览模型
    /// </summary>
    public class fxbPresentViewModel_2015 : ViewModelBaseWithCommand
    {
        /// <summary>
        /// Only the background load path reads this flag. After a fresh query it hands
        /// ReadDatatable, the table name and the region code to JyblrHelper.GetZongBiaoLuRu.
        /// LoadFXBSync never consults it, so the extra rows appear only in sheets loaded through
        /// LoadFXB.
        /// </summary>
        public bool IsAddZhongYangQiTaShouRu { get; set; }

        /// <summary>
        /// Receives the exceptions caught during load, cancel, save, export and cell entry. The two
        /// abort handlers and the cell-entry handler only log, while the other catch blocks also
        /// show a message box to the user.
        /// </summary>
        private ILog log = LogManager.GetLogger(typeof(fxbPresentViewModel_2015));

        /// <summary>
        /// Name of the filling unit, looked up from DQDM when the template maps a "tbdw" cell, and
        /// used by export in its default file name. Init does not reset it, so it keeps the last
        /// name looked up until another lookup replaces it.
        /// </summary>
        private string TianBaoDanWei = string.Empty;

        /// <summary>
        /// Worker thread of the current LoadFXB call. While it is alive, LoadFXB refuses a new
        /// request and Cancel may abort it. LoadFXBSync never touches it.
        /// </summary>
        private Thread ThreadLoad = null;
        /// <summary>
        /// Worker thread of the current save. While it is alive, SaveDataCmdExcute refuses a second
        /// save and Cancel may abort it.
        /// </summary>
        private Thread ThreadSave = null;

        /// <summary>
        /// Set false when a load leaves ReadDatatable with at least one row, and back to true by
        /// Init. Within this class it is only ever written.
        /// </summary>
        public bool IsEmptyGC = true;
        private bool _Writesheet;
        /// <summary>
        /// True in input mode. It decides whether the last-year table is queried and the current
        /// rows dropped, whether cells are unlocked and the edit handlers attached, and whether -1
        /// in every third column is hidden. The setter raises a change notification for bindings.
        /// </summary>
        public bool Writesheet
        {
            get { return _Writesheet; }
            set
            {
                _Writesheet = value;
                RaisePropertyChanged("Writesheet");
            }
        }

        private bool _Readsheet = true;
        /// <summary>
        /// Both load methods set this to the inverse of Writesheet. It starts true, so a fresh
        /// instance is in read mode, which is the consistent state Init's check expects.
        /// </summary>
        public bool Readsheet
        {
            get { return _Readsheet; }
            set
            {
                _Readsheet = value;
                RaisePropertyChanged("Readsheet");
            }
        }

        //分析表加载等待框
        private bool _IsLoadingFXBVisible;    
        /// <summary>
        /// Setting it true stores the value, raises the notification, and then resets
        /// LoadingWaitFXBContent to the default text, which replaces any text left by an earlier
        /// run. LoadFXB's worker sets it false in its finally block, whether the load succeeded,
        /// failed or was aborted.
        /// </summary>
        public bool IsLoadingFXBVisible
        {
            get { return _IsLoadingFXBVisible; }
            set
            {
                _IsLoadingFXBVisible = value;
                RaisePropertyChanged("IsLoadingFXBVisible");
                if (value)
                {
                    LoadingWaitFXBContent = "正在处理...";
                }
            }
        }

        private string _LoadingWaitFXBContent = "正在处理...";  
        /// <summary>
        /// Text shown with the waiting indicator. Inside this class only the default "正在处理..." is
        /// ever written, through the IsLoadingFXBVisible setter.
        /// </summary>
        public string LoadingWaitFXBContent
        {
            get { return _LoadingWaitFXBContent; }
            set
            {
                _LoadingWaitFXBContent = value;      
                RaisePropertyChanged("LoadingWaitFXBContent");
            }
        }   
        /// <summary>
        /// Replaced on every load by LoadMapping. Sort, both fill methods and the save scan
        /// Mappings in list order, so for a repeated DataCon, dqmc or BiaoTi entry the last one
        /// wins there, while the two dictionaries below keep the first.
        /// </summary>
        public ExcelMapping Mapping { get; private set; }
        /// <summary>
        /// Mapping entries keyed by DBName, ignoring case. LoadMapping fills it and Init empties it
        /// and sets it to null.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingDic { get; private set; }
        /// <summary>
        /// The same entries keyed by the raw "row,column" text of their range. LoadMapping fills it
        /// and Init empties it.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }        

        /// <summary>
        /// 当前分析表数据
        /// </summary>
        public DataTable FenXiBiaoDataTable
        {
            // Returns the live table, not a copy, so callers see the rows the sheet was filled
            // from. It is null before the first load and after Init.
            get { return ReadDatatable; }
        }

        /// <summary>
        /// Invoked synchronously by the close command, before the view model resets its own state.
        /// </summary>
        public event System.Action CloseexcelCmdHandler;

        private RelayCommand<RoutedEventArgs> _CloseexcelCmd;
        public RelayCommand<RoutedEventArgs> CloseexcelCmd
        {
            get { return _CloseexcelCmd; }
            set
            {
                _CloseexcelCmd = value;
                RaisePropertyChanged("CloseexcelCmd");
            }
        }

        private RelayCommand<RoutedEventArgs> _SaveDataCmd;
        public RelayCommand<RoutedEventArgs> SaveDataCmd
        {
            get { return _SaveDataCmd; }
            set
            {
                _SaveDataCmd = value;
                RaisePropertyChanged("SaveDataCmd");
            }
        }

        private RelayCommand<RoutedEventArgs> _ExportexcelCmd;
        public RelayCommand<RoutedEventArgs> ExportexcelCmd
        {
            get { return _ExportexcelCmd; }
            set
            {
                _ExportexcelCmd = value;
                RaisePropertyChanged("ExportexcelCmd");
            }
        }

        private RelayCommand<RoutedEventArgs> _SetPrintExcelCmd;
        public RelayCommand<RoutedEventArgs> SetPrintExcelCmd
        {
            get { return _SetPrintExcelCmd; }
            set
            {
                _SetPrintExcelCmd = value;
                RaisePropertyChanged("SetPrintExcelCmd");
            }
        }

        private RelayCommand<RoutedEventArgs> _PrintExcelCmd;
        public RelayCommand<RoutedEventArgs> PrintExcelCmd
        {
            get { return _PrintExcelCmd; }
            set
            {
                _PrintExcelCmd = value;
                RaisePropertyChanged("PrintExcelCmd");
            }
        }

        /// <summary>
        /// 选择汇总的地区代码
        /// </summary>
        public List<string> DQDMS_xzhz { get; set; }

        private Dictionary<string, string> biaohaoAndbiaoti2;

        private string TableNameLastYear = string.Empty;
        public System.Action<double, string> SetFXBProBar = null;
        public System.Action<bool> LoadingFXB = null;
        public System.Action LoadCancel = null;

        string SelectValue = string.Empty;

        private bool ReDataOnlyDQ = true;

        public fxbPresentViewModel_2015()
        {
            // Each command passes its RoutedEventArgs to a handler that ignores it. The handlers
            // act only on the fields left by the last load.
            CloseexcelCmd = new RelayCommand<RoutedEventArgs>(CloseexcelCmdExcute);
            SaveDataCmd = new RelayCommand<RoutedEventArgs>(SaveDataCmdExcute);
            ExportexcelCmd = new RelayCommand<RoutedEventArgs>(ExportexcelCmdHandler);
            PrintExcelCmd = new RelayCommand<RoutedEventArgs>(PrintExcelCmdHandler);
            SetPrintExcelCmd = new RelayCommand<RoutedEventArgs>(SetPrintExcelCmdHandler);

            // Dictionary.Add throws on a repeated key, so every table number added below must stay
            // distinct. Keys are table numbers and values are subtitle texts: the 5_, 7_ and 9_
            // keys carry school-type names, and the rest carry 本年 or a 续 suffix.
            biaohaoAndbiaoti2 = new Dictionary<string, string>();
            biaohaoAndbiaoti2.Add("F1X1", "续1");
            biaohaoAndbiaoti2.Add("F1X2", "续2");
            biaohaoAndbiaoti2.Add("F2_1F", "本年");
            biaohaoAndbiaoti2.Add("F2_2F", "本年");
            biaohaoAndbiaoti2.Add("F3_1F", "本年");
            biaohaoAndbiaoti2.Add("F3_2F", "本年");
            biaohaoAndbiaoti2.Add("F4F", "本年");
            biaohaoAndbiaoti2.Add("5_1F", "普通高等学校");
            biaohaoAndbiaoti2.Add("5_2F", "普通本科");
            biaohaoAndbiaoti2.Add("5_3F", "普通高职高专");
            biaohaoAndbiaoti2.Add("5_4F", "中等职业学校");
            biaohaoAndbiaoti2.Add("5_5F", "普通中等职业学校");
            biaohaoAndbiaoti2.Add("5_6F", "职业高中");
            biaohaoAndbiaoti2.Add("5_7F", "普通高中");
            biaohaoAndbiaoti2.Add("5_8F", "农村高中");
            biaohaoAndbiaoti2.Add("5_9F", "普通初中");
            biaohaoAndbiaoti2.Add("5_10F", "农村初中");
            biaohaoAndbiaoti2.Add("5_11F", "普通小学");
            biaohaoAndbiaoti2.Add("5_12F", "农村小学");
            biaohaoAndbiaoti2.Add("5_13F", "幼儿园");
            biaohaoAndbiaoti2.Add("5_14F", "农村幼儿园");
            biaohaoAndbiaoti2.Add("F6_1F", "本年");
            biaohaoAndbiaoti2.Add("F6_2F", "本年");
            biaohaoAndbiaoti2.Add("7_1F", "普通高等学校");
            biaohaoAndbiaoti2.Add("7_2F", "普通本科");
            biaohaoAndbiaoti2.Add("7_3F", "普通高职高专");
            biaohaoAndbiaoti2.Add("7_4F", "中等职业学校");
            biaohaoAndbiaoti2.Add("7_5F", "普通中等职业学校");
            biaohaoAndbiaoti2.Add("7_6F", "职业高中");
            biaohaoAndbiaoti2.Add("7_7F", "普通高中");
            biaohaoAndbiaoti2.Add("7_8F", "农村高中");
            biaohaoAndbiaoti2.Add("7_9F", "普通初中");
            biaohaoAndbiaoti2.Add("7_10F", "农村初中");
            biaohaoAndbiaoti2.Add("7_11F", "普通小学");
            biaohaoAndbiaoti2.Add("7_12F", "农村小学");
            biaohaoAndbiaoti2.Add("7_13F", "幼儿园");
            biaohaoAndbiaoti2.Add("7_14F", "农村幼儿园");
            biaohaoAndbiaoti2.Add("F8_1F", "本年");
            biaohaoAndbiaoti2.Add("F8_2F", "本年");
            biaohaoAndbiaoti2.Add("9_1F", "普通高等学校");
            biaohaoAndbiaoti2.Add("9_2F", "普通本科");
            biaohaoAndbiaoti2.Add("9_3F", "普通高职高专");
            biaohaoAndbiaoti2.Add("F10F", "本年");
        }

        /// <summary>
        /// 终止分析表读取
        /// </summary>
        public void Cancel()
        {
            // Each worker is checked on its own, so one call can stop a running load and a running
            // save together. Each dispatcher call blocks until the LoadingFXB callback has run; on
            // the UI thread Dispatcher.Invoke runs it at once.
            try
            {
                if (this.ThreadLoad != null && this.ThreadLoad.IsAlive)
                {
                    // ThreadState is a flags value, and these are exact comparisons. A thread that
                    // is sleeping or waiting, or any state other than exactly Background or
                    // Running, is not aborted.
                    if (this.ThreadLoad.ThreadState == ThreadState.Background || this.ThreadLoad.ThreadState == ThreadState.Running)
                    {
                        // After Abort the loader's ThreadAbortException handler calls LoadCancel.
                        // The reference is cleared so a new load or save can start.
                        this.ThreadLoad.Abort();
                        this.ThreadLoad = null;

                        if (this.LoadingFXB != null)
                        {
                            this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                            {
                                LoadingFXB(false);
                            }));
                        }
                    }
                }
                // A save is stopped the same way. The save's own abort handler only logs, so the
                // LoadingFXB(false) call here is what hides the indicator after a cancelled save.
                if (this.ThreadSave != null && this.ThreadSave.IsAlive)
                {
                    if (this.ThreadSave.ThreadState == ThreadState.Background || this.ThreadSave.ThreadState == ThreadState.Running)
                    {
                        this.ThreadSave.Abort();
                        this.ThreadSave = null;

                        if (this.LoadingFXB != null)
                        {
                            this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                            {
                                LoadingFXB(false);
                            }));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from aborting a thread or from the dispatcher calls ends up here,
                // where it is both shown and logged.
                System.Windows.MessageBox.Show("分析表取消出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("分析表取消出错！", ex);
            }
        }

        //打印分析表
        private void PrintExcelCmdHandler(RoutedEventArgs evt)
        {
            // Without a chosen summary list this prints the single region's table. With a list it
            // prints the "_xzhz" table for all of the chosen codes, joined by commas.
            if (DQDMS_xzhz == null)
            {
                // strdqdm, TableName, TableNameEX and GuoLuJiCiOption are set only by LoadFXB.
                // After a LoadFXBSync call, printing therefore uses whatever the last LoadFXB
                // left, or empty names if LoadFXB never ran.
                BaoBiaoPrinterInterface.PrintFXB(strdqdm, TableName, TableNameEX, GuoLuJiCiOption);
                return;
            }
            // For example, codes ["11","12"] with TableName "F1" are printed as region list
            // "11,12" against table "F1_xzhz", the same suffix the summary query appends to the
            // table name.
            BaoBiaoPrinterInterface.PrintFXB(string.Join(",", DQDMS_xzhz), TableName + "_xzhz", TableNameEX, GuoLuJiCiOption);
        }

        //打印设置
        private void SetPrintExcelCmdHandler(RoutedEventArgs evt)
        {
            // Only opens the print configuration and does not depend on any loaded table.
            BaoBiaoPrinterInterface.SetPrintConfig();
        }

        //导出Excel
        private void ExportexcelCmdHandler(RoutedEventArgs evt)
        {
            try
            {
                // Export only works while the first sheet is active, and the file name is built
                // from that sheet's name.
                if (SpreadSheet != null && SpreadSheet.IsInitialized && SpreadSheet.ActiveSheetIndex == 0)
                {
                    // The dialog offers .xlsx first and .xls second. OverwritePrompt is off, so
                    // picking an existing file does not ask for confirmation before that file is
                    // opened for writing.
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.Filter = "Execl files (*.xlsx)|*.xlsx|Execl files (*.xls)|*.xls";
                    saveDialog.FilterIndex = 1;
                    saveDialog.CreatePrompt = false;
                    saveDialog.OverwritePrompt = false;
                    // For example, unit name U, region "11" and sheet "教财分析1表" give the default
                    // name 2016_U_11_教财分析1表. The year prefix is fixed text and is not taken from
                    // the loaded table.
                    saveDialog.FileName = "2016_" + TianBaoDanWei + "_" + DQDM + "_" + SpreadSheet.ActiveSheet.Name;
                    if (saveDialog.ShowDialog() == true)
                    {
                        // OpenFile opens the file the user chose. The format check below uses
                        // SafeFileName, which holds the name without its directory.
                        Stream stream = saveDialog.OpenFile();
                        string fileName = saveDialog.SafeFileName;
                        ExcelFileFormat fileFormat = ExcelFileFormat.XLS;
                        // The format follows the extension typed into the dialog. Any name that
                        // does not end in ".xlsx" is written as XLS.
                        if (fileName.EndsWith(".xlsx"))
                        {
                            fileFormat = ExcelFileFormat.XLSX;
                        }
                        else
                        {
                            fileFormat = ExcelFileFormat.XLS;
                        }
                        // Writes the workbook held by the control into the opened stream, in the
                        // format picked from the extension.
                        SpreadSheet.SaveExcel(stream, fileFormat, (ExcelSaveFlags)136);
                        stream.Close();
                        MessageBox.Show("导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    // Reached when no sheet is loaded, the control is not initialized, or a sheet
                    // other than the first is active. The user sees the same message as when an
                    // exception occurs.
                    MessageBox.Show("导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出失败!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                log.Error("导出失败!", ex);
            }
        }

        /// <summary>
        /// Shows or hides the waiting indicator for the save thread. Dispatcher.Invoke is
        /// synchronous, so the save waits until the callback has run. Nothing happens when no
        /// LoadingFXB callback is attached.
        /// </summary>
        private void SetLoadingFXB(bool show)
        {
            if (this.LoadingFXB != null)
            {
                this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    LoadingFXB(show);
                }));
            }
        }

        /// <summary>
        /// Uses the application's dispatcher rather than the sheet's. It blocks the save thread
        /// until the user closes the box, so the worker ends only after the message is
        /// acknowledged.
        /// </summary>
        private void ShowSaveMessage(string message)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MessageBox.Show(message, "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }));
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example "a'b"
        /// becomes "a''b". Null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static bool TryParseNumber(string value, out double number)
        {
            // Parses with the user's culture and allows thousands separators, so "1,234.5" is
            // accepted where the culture uses a comma for grouping.
            return double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number);
        }

        private static string ToSqlNumber(string value)
        {
            double number;
            if (!TryParseNumber(value, out number))
            {
                throw new FormatException("数值格式不正确：" + value);
            }
            // The round-trip "R" format with the invariant culture always writes '.' as the
            // decimal mark, so the SQL text does not depend on the user's locale. Text that cannot
            // be parsed throws FormatException before any SQL is built.
            return number.ToString("R", CultureInfo.InvariantCulture);
        }

        //保存上年分析表数据
        private void SaveDataCmdExcute(RoutedEventArgs obj)
        {
            // Only one save runs at a time. A second request while the thread is alive is refused,
            // not queued.
            if (this.ThreadSave != null && this.ThreadSave.IsAlive)
            {
                MessageBox.Show("正在保存！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // The whole save, from the mapping scan to the database writes, runs on this worker.
            // Feedback goes out through SetLoadingFXB, SetFXBProBar and ShowSaveMessage, and every
            // early return below hides the indicator before showing its message.
            this.ThreadSave = new Thread(() =>
            {
                try
                {
                    SetLoadingFXB(true);
                    // TableNameLastYear is set only by LoadFXBDataTableFromFXB_LastYear, and it is
                    // cleared for tables ending in "f". So saving needs a prior write-mode load of
                    // a non-"f" table.
                    if (TableNameLastYear == string.Empty)
                    {
                        SetLoadingFXB(false);
                        ShowSaveMessage("保存出错！");
                        return;
                    }

                    // Grows into text such as " dqdm = '11' or dqdm = '12'", with one clause per
                    // saved row. National rows share the code "00", so the same clause can appear
                    // more than once.
                    string deleteSql = string.Empty;
                    int znu = 0;
                    int beginrow = -1;
                    int begincolumn = -1;
                    // Defaults used when the mapping has no DataCon entry: a group of one column
                    // and no extra columns. Because groupCount grows in steps of three, a group
                    // size of 1 is never matched and no skip occurs.
                    int groupColumnCount = 1;
                    int extraColumnCount = 0;
                    int index = 1;
                    ExcelOrgDBNameMapping item = null;
                    for (int i = 0; i < Mapping.Mappings.Count; i++)
                    {
                        item = Mapping.Mappings[i];
                        if (item.DBName == "DataCon")
                        {
                            // For the "DataCon" entry the range's Column and Row are read as
                            // counts, not positions. Column is the number of data columns in one
                            // group, and Row is the number of extra sheet columns that follow each
                            // group. The same reading is used in Sort and in both fill methods, so
                            // the layouts must agree.
                            CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                            groupColumnCount = itemRange.Column;
                            extraColumnCount = itemRange.Row;
                        }
                        // The dqmc range gives the first data row and the name column. The serial
                        // number sits one column to the right of it, and the data start two
                        // columns to the right.
                        if (item.DBName == "dqmc")
                        {
                            CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                            beginrow = itemRange.Row;
                            begincolumn = itemRange.Column;
                        }
                    }

                    // Without a "dqmc" mapping there is no row or column to read names from, so
                    // nothing is saved.
                    if (beginrow == -1 || begincolumn == -1)
                    {
                        SetLoadingFXB(false);
                        ShowSaveMessage("保存出错！");
                        return;
                    }

                    string findStr = string.Empty;
                    string cellValue = string.Empty;
                    string dqdm = string.Empty;
                    bool isFirst = true;
                    int dataColumnCount = 0;
                    int znuinfor = 4;

                    index = 1;
                    while (true)
                    {
                        if (index < 10)
                        {
                            findStr = "f0" + index;
                        }
                        else
                        {
                            findStr = "f" + index;
                        }
                        // Counting ends at the first missing name, so a gap in the numbering hides
                        // every later column from the save.
                        if (!ReadDatatable.Columns.Contains(findStr))
                        {
                            index--;
                            break;
                        }
                        index++;
                    }
                    // Counts the consecutive f01, f02, … columns and divides by three. Twelve
                    // columns (f01..f12) give index 12 and znu 4.
                    znu = index / 3;

                    List<string> saveValues = new List<string>();
                    // Sheet row beginrow + r is paired with table row r, which matches the order
                    // in which FillFXBSpreadSheet wrote the rows.
                    int rowCount = ReadDatatable.Rows.Count;
                    for (int r = 0; r < rowCount; r++)
                    {
                        // Only every third data column is read or saved, which matches the cells
                        // that FillFXBSpreadSheet unlocks in write mode.
                        int temp = 3;
                        // For example, with beginrow 5 the third table row (r = 2) is read from
                        // sheet row 7.
                        int row = beginrow + r;
                        int column = begincolumn;

                        //地区名称
                        cellValue = SpreadSheet.ActiveSheet.Cells[row, column].Value.ToString();
                        if (string.IsNullOrWhiteSpace(cellValue))
                        {
                            SetLoadingFXB(false);
                            ShowSaveMessage("保存出错！");
                            return;
                        }
                        // Each region adds a fixed block to saveValues: name, dqdm, levelnum and
                        // lsjbdm (the four header fields, znuinfor), then one value per data
                        // group. SaveToDB relies on that stride.
                        saveValues.Add(cellValue);

                        if (SetFXBProBar != null)
                        {
                            // Copies of the loop values are captured so the dispatcher callback
                            // shows this row's number and name and not later ones. For example,
                            // row 3 of 40 reports 7.5 percent.
                            int current = r + 1;
                            string currentName = cellValue;
                            this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                            {
                                double progress = current * 1d / rowCount * 100d;
                                SetFXBProBar(progress, current + "/" + rowCount + "保存" + currentName + "上年数据成功！");
                            }));
                        }

                        // The region code comes from the table, not from the sheet. Only the name
                        // and the figures are read from cells.
                        dqdm = ReadDatatable.Rows[r]["dqdm"].ToString();
                        if (string.IsNullOrWhiteSpace(dqdm))
                        {
                            SetLoadingFXB(false);
                            ShowSaveMessage("保存出错！");
                            return;
                        }
                        saveValues.Add(dqdm);
                        // levelnum is saved as whatever text the table holds, empty included. Only
                        // lsjbdm gets a fallback value.
                        saveValues.Add(ReadDatatable.Rows[r]["levelnum"].ToString());
                        string lsjbdm = ReadDatatable.Rows[r]["lsjbdm"].ToString();
                        if (string.IsNullOrWhiteSpace(lsjbdm))
                        {
                            // A blank lsjbdm is saved as 3, the same code that FillFXB's
                            // write-mode seed gives to ordinary regions.
                            saveValues.Add("3");
                        }
                        else
                        {
                            saveValues.Add(lsjbdm);
                        }

                        //数据列
                        column += 2;
                        // Restarts the f-column cursor for this row. column now points at the
                        // first data cell, two to the right of the name.
                        index = 1;
                        int groupCount = 0;
                        while (true)
                        {
                            if (index < 10)
                            {
                                findStr = "f0" + index;
                            }
                            else
                            {
                                findStr = "f" + index;
                            }
                            // The walk stops at the first missing column or past znu*3. With znu 4
                            // the index runs 1, 4, 7, 10 and stops at 13, which gives
                            // dataColumnCount 12 and four values per row.
                            if (!ReadDatatable.Columns.Contains(findStr) || index > znu * 3)
                            {
                                // The first row fixes the column count, and every later row must
                                // stop at the same index or the save is abandoned.
                                if (dataColumnCount == 0)
                                {
                                    dataColumnCount = index - 1;
                                    break;
                                }
                                if (dataColumnCount == index - 1)
                                {
                                    break;
                                }
                                SetLoadingFXB(false);
                                ShowSaveMessage("保存出错！");
                                return;
                            }

                            // A null cell is treated like a blank one and replaced by -1 below.
                            object value = SpreadSheet.ActiveSheet.Cells[row, column].Value;
                            cellValue = value != null ? value.ToString() : null;
                            if (string.IsNullOrWhiteSpace(cellValue))
                            {
                                // An empty cell is stored as -1, the value the load code uses to
                                // mark a cell with no figure.
                                cellValue = "-1";
                            }
                            // Parsing here only validates the cell. The text itself, not the
                            // parsed number, goes into saveValues.
                            double parsedValue;
                            if (!TryParseNumber(cellValue, out parsedValue))
                            {
                                SetLoadingFXB(false);
                                ShowSaveMessage("保存出错！");
                                return;
                            }
                            saveValues.Add(cellValue);

                            // Each step moves three sheet columns and three f columns, so before
                            // any group skip f01, f04, f07 … are read from columns c, c+3, c+6 ….
                            column += temp;
                            index += temp;
                            groupCount += temp;
                            // After each full group the column skips the extra display columns.
                            // With a group of 6 and 2 extra columns, the cells read are c, c+3,
                            // then c+8, c+11, and so on. The skip happens only if the group size
                            // is a multiple of three.
                            if (groupCount == groupColumnCount)
                            {
                                groupCount = 0;
                                column += extraColumnCount;
                            }
                        }

                        // The first row adds no leading "or", so the clause list never starts with
                        // an operator.
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                        else
                        {
                            deleteSql += " or";
                        }
                        // Collects one OR clause per region, such as " dqdm = '11' or dqdm =
                        // '12'". SaveToDB uses it to clear those regions before inserting.
                        deleteSql += string.Format(" dqdm = '{0}'", EscapeSql(dqdm));
                    }

                    // dataColumnCount / 3 is the number of values per region. With 12 columns,
                    // each region takes 4 + 4 = 8 entries in saveValues.
                    SaveToDB(saveValues, deleteSql, dataColumnCount / 3, znuinfor);

                    // Reached only when every row passed its checks and SaveToDB returned without
                    // throwing.
                    SetLoadingFXB(false);
                    ShowSaveMessage("保存完成！");
                }
                catch (ThreadAbortException ex)
                {
                    // Cancel has already hidden the indicator, so the abort is only logged here
                    // and no message is shown.
                    log.Error("保存出错！", ex);
                }
                catch (Exception ex)
                {
                    SetLoadingFXB(false);
                    ShowSaveMessage("保存出错！");
                    log.Error("保存出错！", ex);
                }
            });
            // A background thread does not keep the process running, so closing the application
            // ends an unfinished save without waiting for it.
            ThreadSave.IsBackground = true;
            ThreadSave.Start();
        }

        //保存到上年分析表
        private void SaveToDB(List<string> re, string deletesql, int znu, int znuinfor)
        {
            // Returns without writing anything when no IDALFxb implementation is registered.
            IDALFxb dal = DALResolver.Instance.Resolve<IDALFxb>();
            if (dal == null)
            {
                return;
            }

            // Every table except f1_lastyear is replaced as a block: its rows for these regions
            // are deleted, then all rows are inserted. A blank school type is stored as "-1".
            if (TableNameLastYear.ToLower() != "f1_lastyear")
            {
                // The OR clause built from the saved rows is passed as the delete condition,
                // together with the current school type.
                dal.DeleteAll(TableNameLastYear, deletesql, Scholdif);
                string schooldif = Scholdif;
                if (string.IsNullOrWhiteSpace(Scholdif))
                {
                    schooldif = "-1";
                }
                // The column offset passed here is 0, while the f1_lastyear path below passes
                // FXBBeginn.
                dal.InsertAllLastYear(TableNameLastYear, re, znuinfor, znu, schooldif, 0);
                return;
            }

            // Reused for each UPDATE to hold the name of the column being set.
            string columnName = string.Empty;
            // Each region's block in re is znuinfor header fields plus znu values. Index p+1 is
            // dqdm and p+3 is lsjbdm.
            int rowLength = znu + znuinfor;
            // Holds one UPDATE statement for each region and lsjbdm pair that already exists.
            List<string> updateSqls = new List<string>();
            // Holds whole blocks of re for pairs not yet in the table, in the same layout as re.
            List<string> insertValues = new List<string>();
            // With znu 4 and znuinfor 4, the blocks start at p = 0, 8, 16 …, so re must consist of
            // whole blocks.
            for (int p = 0; p < re.Count; p += rowLength)
            {
                // f1_lastyear is upserted per region and lsjbdm. Pairs not yet present are
                // collected for a bulk insert, and existing ones get an UPDATE.
                if (!dal.CountDQDMAndLsjbdm(TableNameLastYear, re[p + 1], re[p + 3]))
                {
                    // Copies the whole block, including the name and header fields, so
                    // InsertAllLastYear receives the same layout as the full list.
                    for (int r = 0; r < rowLength; r++)
                    {
                        insertValues.Add(re[p + r]);
                    }
                }
                else
                {
                    // For example, two values with FXBBeginn 0 build "UPDATE f1_lastyear SET  f01
                    // = 12.5 , f02 = 3 where dqdm='11' and lsjbdm=3 ".
                    string updateSql = string.Format("UPDATE {0} SET ", TableNameLastYear);
                    for (int s = 1; s <= znu; s++)
                    {
                        // Target columns are offset by FXBBeginn. With FXBBeginn 0 the values go
                        // to f01..f0znu, and with FXBBeginn 9, s = 1 goes to f10.
                        if (FXBBeginn + s < 10)
                        {
                            columnName = "f0" + (FXBBeginn + s);
                        }
                        else
                        {
                            columnName = "f" + (FXBBeginn + s);
                        }
                        // Values go into the SQL unquoted, so ToSqlNumber must accept them. A
                        // non-numeric entry throws and ends the whole save with an error.
                        updateSql += string.Format(" {0} = {1} ", columnName, ToSqlNumber(re[p + znuinfor + s - 1]));
                        // Commas go between assignments only, with none after the last one.
                        if (s < znu)
                        {
                            updateSql += ",";
                        }
                    }
                    // lsjbdm goes in unquoted as a number, so a non-numeric lsjbdm also throws
                    // through ToSqlNumber.
                    updateSql += string.Format("where dqdm='{0}' and lsjbdm={1} ", EscapeSql(re[p + 1]), ToSqlNumber(re[p + 3]));
                    updateSqls.Add(updateSql);
                }
            }

            // All new pairs are inserted in one call, before any update runs, with school type
            // "-1" and the FXBBeginn column offset.
            if (insertValues.Count != 0)
            {
                dal.InsertAllLastYear(TableNameLastYear, insertValues, znuinfor, znu, "-1", FXBBeginn);
            }
            // Updates run only after the inserts. The message appears only when the transaction
            // helper reports a failure, and the inserts are not undone.
            if (updateSqls.Count != 0 && !SqlHelper.DataBaseHelper.ExecuteTransactionEachSuccess(updateSqls, null))
            {
                MessageBox.Show("更新上年分析表数据出错", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        //关闭分析表
        private void CloseexcelCmdExcute(RoutedEventArgs obj)
        {
            if (CloseexcelCmdHandler != null)
            {
                CloseexcelCmdHandler();
                // Resetting only happens when a close handler is attached. Init also refuses to
                // reset unless exactly one of Writesheet and Readsheet is true.
                Init();
            }
        }

        //设置分析表工作表名称
        private void SetFXBBH()
        {
            // Runs on the sheet's dispatcher, so both load paths can call it after the fill has
            // finished.
            this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
            {
                if (SpreadSheet != null)
                {
                    // The sheet name drops the table name's first character. "F1X1" becomes "1续1"
                    // and then "教财分析1续1表", and "F2_1F" becomes "教财分析2-1附表".
                    string sheetName = TableDBName.Substring(1, TableDBName.Length - 1);
                    // For a name not ending in F the number also comes only from the school type:
                    // "F5" with "5_3" gives "教财分析5-3表".
                    if (!string.IsNullOrWhiteSpace(Scholdif))
                    {
                        string schooldif = Scholdif.Replace("_", "-");
                        // When a school type is given, it replaces the table number. For example,
                        // a table ending in 'F' with school type "5_3" becomes "教财分析5-3附表".
                        if (sheetName[sheetName.Length - 1] == 'F' || sheetName[sheetName.Length - 1] == 'f')
                        {
                            sheetName = "教财分析" + schooldif + "附表";
                        }
                        else
                        {
                            sheetName = "教财分析" + schooldif + "表";
                        }
                    }
                    else
                    {
                        sheetName = sheetName.Replace("F", "附");
                        sheetName = sheetName.Replace("X", "续");
                        sheetName = sheetName.Replace("_", "-");
                        sheetName = "教财分析" + sheetName + "表";
                    }
                    // Export reads this name back from ActiveSheet for its default file name.
                    SpreadSheet.ActiveSheet.Name = sheetName;
                }
            }));
        }

        /// <summary>
        /// 还原初始状态
        /// </summary>
        public void Init()
        {
            // Writesheet and Readsheet are always set as opposites by the load methods, so both
            // true or both false means the state is inconsistent.
            if ((!Writesheet && !Readsheet) || (Writesheet && Readsheet))
            {
                MessageBox.Show("初始化出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Clearing ReadDatatable matters: both load paths reuse a non-null table and skip the
            // database query.
            IsEmptyGC = true;
            // Set through the property, so bindings also receive the change notification.
            IsLoadingFXBVisible = false;
            // An empty TableNameLastYear makes any later save stop with an error until a new
            // write-mode load sets it.
            TableNameLastYear = string.Empty;
            FXBBeginn = 0;
            ReDataOnlyDQ = true;
            SortReaddt = null;
            SelectValue = string.Empty;
            // This reset and the next one put the level state back to the values a new instance
            // starts with.
            FxbSelectNum = -1;
            DQDMlevelnum = -1;
            Biaoti2 = string.Empty;
            Scholdif = string.Empty;
            if (SortReadDataTable != null)
            {
                SortReadDataTable.Clear();
                SortReadDataTable = null;
            }
            ShengJ = false;
            ShiJ = false;
            XianJ = false;
            TableDBName = string.Empty;
            DQDM = string.Empty;
            if (ReadDatatable != null)
            {
                ReadDatatable.Clear();
                ReadDatatable = null;
            }
            // Export reports failure until a new load supplies a sheet.
            SpreadSheet = null;
            // Writesheet, Readsheet, the print fields and TianBaoDanWei are left as they were. The
            // next load sets the mode flags again.
            Mapping = null;
            if (MappingDic != null)
            {
                MappingDic.Clear();
                MappingDic = null;
            }
            if (MappingRowColumnDic != null)
            {
                MappingRowColumnDic.Clear();
                MappingRowColumnDic = null;
            }
        }

        
        /// <summary>
        /// Offset added to the value number when reading or writing last-year columns: value s maps
        /// to column f(FXBBeginn + s). Every assignment in this class sets it to 0.
        /// </summary>
        private int FXBBeginn = 0;
        /// <summary>
        /// Region code of the current load. "00" or a blank code means no prefix filter in the
        /// queries, and "00" also drops "（地方）" from the title cell.
        /// </summary>
        private string DQDM = string.Empty;
        private string Biaoti2 = string.Empty; //获取分析表标题
        /// <summary>
        /// School type, such as "5_3". When set, it filters each query by schooldif and replaces
        /// the table number in both the sheet name and the FXBBH cell.
        /// </summary>
        private string Scholdif = string.Empty;
        /// <summary>
        /// Level flags. The query builders check ShengJ, ShiJ and XianJ in that order, act on the
        /// first true one, and set FxbSelectNum to 0, 1 or 2 accordingly.
        /// </summary>
        private bool ShengJ = false;
        private bool ShiJ = false;
        private bool XianJ = false;
        /// <summary>
        /// Current table name, such as "F1" or "F2_1F". SetFXBBH replaces only upper-case "F" and
        /// "X", while the format and last-year checks lower-case the name first.
        /// </summary>
        private string TableDBName = string.Empty;
        /// <summary>
        /// Print-only copies set by LoadFXB. TableNameEX folds the school type into the table
        /// number.
        /// </summary>
        private string TableName = string.Empty;
        private string strdqdm = string.Empty;
        private string TableNameEX = string.Empty;


        /// <summary>
        /// The control being filled. Both load methods assign it, and most dispatcher calls in this
        /// class go through it.
        /// </summary>
        private GcSpreadSheet SpreadSheet = null;
        /// <summary>
        /// The merged table the sheet is filled from: dqdm, dqmc, levelnum, lsjbdm and the value
        /// columns f01, f02 ….
        /// </summary>
        private DataTable ReadDatatable = null;

        private SortDT SortReaddt = null;
        /// <summary>
        /// Sorted copy built by SortDT. The rank columns are filled from it only while it has rows.
        /// </summary>
        private System.Data.DataTable SortReadDataTable = null;

        // 分析表计次 层级 
        private IxvoLia.View.bbdy.GuoLuJiCiOption GuoLuJiCiOption;
        /// <summary>
        /// Level chosen by the last query builder: 0 for ShengJ, 1 for ShiJ and 2 for XianJ, or -1
        /// until a query runs. The tree-building helpers read it to decide which rows to pull.
        /// </summary>
        private int FxbSelectNum = -1;
        /// <summary>
        /// Level of DQDM itself, as returned by IDALZb.GetLevelNum. When it differs from
        /// FxbSelectNum the region rows are regrouped, and -1 takes the branch that walks every
        /// levelnum 0 row.
        /// </summary>
        private int DQDMlevelnum = -1;

        /// <summary>
        /// 分析表加载
        /// </summary>
        /// <param name="biaoti2">标题</param>
        /// <param name="gssheet">分析表预览控件</param>
        /// <param name="scholdif">学校情况</param>
        /// <param name="shengj">省级</param>
        /// <param name="shij">市级</param>
        /// <param name="xianj">县级</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="DBName">数据库表名</param>
        /// <param name="SSXMLBuffer">xml模板字节数组</param>
        /// <param name="MappingBuffer">mapping映射字节数组</param>
        /// <param name="FXBwrite">读取或者写入分析表</param>
        public void LoadFXBSync(string biaoti2, GcSpreadSheet gssheet, string scholdif, bool shengj, bool shij, bool xianj, string dqdm, 
                                string DBName, byte[] SSXMLBuffer, byte[] MappingBuffer, bool FXBwrite = false, bool forExcel = false)
        {
            //判断 读取或者输入
            this.Writesheet = FXBwrite;
            // Readsheet is always the inverse of Writesheet.
            this.Readsheet = FXBwrite == true ? false : true;

            //1判断查询数据库表类型               
            this.DQDM = dqdm;
            // These fields are set before any sheet work, because the data load below reads them.
            this.TableDBName = DBName;
            this.ShengJ = shengj;
            this.ShiJ = shij;
            this.XianJ = xianj;
            this.Scholdif = scholdif;
            this.Biaoti2 = biaoti2;
            this.SpreadSheet = gssheet;
           // Dispatcher.Invoke on the control's own thread runs the callback at once, before the
           // template is opened.
           if (this.LoadingFXB != null)
              {
                  this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                  {
                      LoadingFXB(true);
                  }));
                }
             // No exception is caught here, so one thrown while loading propagates to the caller.
             LoadFXBSSXMLAndMappingSync(SSXMLBuffer, MappingBuffer, forExcel);
             // The sheet is named after the fill, so the template's own sheet name is replaced on
             // every load.
             SetFXBBH();
            if (this.LoadingFXB != null)
            {
                this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    LoadingFXB(false);
                }));
            } 
        }  
        //加载分析表
        public void LoadFXB(string biaoti2,  GcSpreadSheet gssheet, string scholdif, bool shengj, bool shij, bool xianj, string dqdm, 
                              string DBName, byte[] SSXMLBuffer, byte[] MappingBuffer, bool FXBwrite = false)
        {
            //1判断查询数据库表类型   
            strdqdm = dqdm;
            // TableName is the name printing uses. The data load uses TableDBName, which the
            // worker sets from the same argument.
            TableName = DBName;
            // TableNameEX is the print table name. For example, school type "5_1" with "F5F" gives
            // "F5_1F", and with "F5" gives "F5_1".
            if (scholdif == "")
            {
                TableNameEX = DBName;
            }
            else
            {
                if (DBName.EndsWith("F"))
                {
                    TableNameEX = "F" + scholdif + "F";
                }
                else
                {
                    TableNameEX = "F" + scholdif;
                }
            }
            
            // If no level flag is set, GuoLuJiCiOption keeps its previous value.
            if (shengj)
            {
                // The printer receives the option matching the first true flag, checked in the
                // same order as in the queries.
                GuoLuJiCiOption = IxvoLia.View.bbdy.GuoLuJiCiOption.Sheng;
            }
            else if (shij)
            {
                GuoLuJiCiOption = IxvoLia.View.bbdy.GuoLuJiCiOption.Shi;
            }
            else if (xianj)
            {
                GuoLuJiCiOption = IxvoLia.View.bbdy.GuoLuJiCiOption.Xian;
            }

            // The print fields above are already updated even when this second load is refused.
            if (this.ThreadLoad != null && this.ThreadLoad.IsAlive)
            {
                System.Windows.MessageBox.Show("正在加载！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // The query and arrangement run on this background thread. Every access to the sheet
            // control is marshalled to its dispatcher.
            this.ThreadLoad = new Thread(() =>
            {
                // The whole try block runs on the worker, and success, failure and abort all pass
                // through the finally block below.
                try
                {                   
                    //判断 读取或者输入
                    this.Writesheet = FXBwrite;
                    this.Readsheet = FXBwrite == true ? false : true;

                    //1判断查询数据库表类型               
                    this.DQDM = dqdm;
                    this.TableDBName = DBName;
                    this.ShengJ = shengj;
                    this.ShiJ = shij;
                    this.XianJ = xianj;
                    this.Scholdif = scholdif;
                    this.Biaoti2 = biaoti2;
                    this.SpreadSheet = gssheet;

                    // The indicator is shown through the dispatcher because this code runs on the
                    // worker.
                    if (this.LoadingFXB != null)
                    {
                        this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            LoadingFXB(true);
                        }));
                    }

                    // Template work is sent to the dispatcher inside this call, while the queries
                    // run here on the worker.
                    LoadFXBSSXMLAndMappingAsync(SSXMLBuffer, MappingBuffer);
                    SetFXBBH();
                    if (this.LoadingFXB != null)
                    {
                        this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            LoadingFXB(false);
                        }));
                    }
                }
                catch (ThreadAbortException ex)
                {
                    // Cancel aborts this thread, so LoadCancel tells the view that loading
                    // stopped, and the abort is only logged.
                    if (this.LoadCancel != null)
                    {
                        this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                        {
                            LoadCancel();
                        }));
                    }
                    log.Error("分析表加载出错", ex);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("分析表加载出错!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    log.Error("分析表加载出错!", ex);
                }
                finally
                {
                    IsLoadingFXBVisible = false;
                }
            });
            // Marked as a background thread, so it does not keep the application alive if the
            // window closes mid-load.
            ThreadLoad.IsBackground = true;
            ThreadLoad.Start();
        }

        //异步加载文件模版
        private void LoadFXBSSXMLAndMappingAsync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // Opening the template and changing protection or clipboard settings touch the
            // control, so they run on its dispatcher. The database work after that stays on the
            // worker thread.
            SpreadSheet.Dispatcher.Invoke(new Action(() =>
            {   
                // Opening the template loads the buffer into the control. The mapping is read in
                // the same dispatcher call, so both are ready before the data load starts.
                LoadSSXML(SSXMLBuffer);
                LoadMapping(MappingBuffer); 

                //分析表预览只读设置
                SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                // Protecting the workbook and the sheet locks every cell. In write mode
                // FillFXBSpreadSheet later unlocks only the input cells.
                SpreadSheet.Protect = true;
                SpreadSheet.AutoClipboard = true;
                // Paste is limited to values, so formats and formulas from the clipboard are not
                // carried into the sheet.
                SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;

                SpreadSheet.CanUserDragDrop = false;
                SpreadSheet.CanUserDragFill = false;
                SpreadSheet.CanUserEditFormula = false;
                SpreadSheet.ShowDragDropTip = false;
                SpreadSheet.ShowDragFillTip = false;
                SpreadSheet.TabStripEditable = false;
                SpreadSheet.TabStripInsertTab = false;
                SpreadSheet.TabStripVisibility = System.Windows.Visibility.Collapsed;
                SpreadSheet.ActiveSheet.Protect = true;
                //保证每次回到原始状态
                SpreadSheet.ActiveSheet.AutoGenerateColumns = false;
            }));
            // Runs back on the worker after the dispatcher call returns. It uses Dispatcher.Invoke
            // itself for the fill.
            LoadFXBDataOrTemporaryData();
        }

        /// <summary>
        /// The synchronous load runs entirely on the calling thread, so it must be called from the
        /// sheet's UI thread. With forExcel set, lookup failures show no message box.
        /// </summary>
        private void LoadFXBSSXMLAndMappingSync(byte[] SSXMLBuffer, byte[] MappingBuffer, bool forExcel=false)
        {
            // Same steps as LoadFXBSSXMLAndMappingAsync, done in place without a dispatcher call.
            LoadSSXML(SSXMLBuffer);
            LoadMapping(MappingBuffer);

            //分析表预览只读设置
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
            SpreadSheet.TabStripVisibility = System.Windows.Visibility.Collapsed;
            SpreadSheet.ActiveSheet.Protect = true;
            //保证每次回到原始状态
            SpreadSheet.ActiveSheet.AutoGenerateColumns = false;
            LoadFXBDataOrTemporaryDataSync(forExcel);
        }

        //同步加载填报数据
        private void LoadFXBDataOrTemporaryDataSync(bool forExcel = false)
        {
            // A table kept from an earlier load is shown again without querying. Only Init or a
            // new instance forces a reload.
            if (ReadDatatable == null)
            {
                // The success flag is ignored here, so an empty result shows no message on this
                // path. forExcel silences two of LoadFXBDataTable's messages, while CheckRow's
                // message still appears.
                LoadFXBDataTable(forExcel);
                // National names are set before sorting, so they are already in place when Sort
                // reads the table.
                SetQGZY();
                // Sorting is done only when real analysis data was merged (ReDataOnlyDQ false),
                // not for region rows alone.
                if (ReadDatatable != null && ReadDatatable.Rows.Count != 0 && ReDataOnlyDQ == false)
                {
                    Sort();
                }
            }

            if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count > 0)
            {
                this.IsEmptyGC = false;
                // The fill runs on the calling thread here, so the caller must be on the sheet's
                // UI thread.
                FillFXBSpreadSheet();       
            }
            else
            {
                FillFXBSpreadSheetEmpty();
            }
        }

        private void LoadFXBDataOrTemporaryData()
        {
            // Stays false when the table was already loaded, so reusing a table never shows the
            // empty-table message.
            bool loadre = false;
            if (ReadDatatable == null)
            {
                loadre = LoadFXBDataTable();
                // Adds the extra central-income rows to the loaded table before the national names
                // are set and before sorting.
                if (IsAddZhongYangQiTaShouRu)
                {
                    JyblrHelper.GetZongBiaoLuRu(ReadDatatable, TableDBName, DQDM);
                }
                SetQGZY();
                if (ReadDatatable != null && ReadDatatable.Rows.Count != 0 && ReDataOnlyDQ == false)
                {
                    Sort();
                }
            }

            if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count > 0)
            {
                // Written from the worker. Only the fill itself needs the dispatcher.
                IsEmptyGC = false;
                this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    FillFXBSpreadSheet();
                }));
            }
            else
            {
                // The empty fill still sets titles, the unit name and column widths from the
                // mapping.
                this.SpreadSheet.Dispatcher.Invoke(new Action(() =>
                {
                    FillFXBSpreadSheetEmpty(); 
                    // The empty-table message is shown only when the load itself succeeded.
                    // Failures have already shown their own message.
                    if (loadre)
                    {
                        System.Windows.MessageBox.Show("当前表数据为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }));
            }
        }

        //设置地区代码为00的行对应的地区名称
        private void SetQGZY()
        {
            // Called right after the query, before the table is sorted or shown.
            if (ReadDatatable != null)
            {
                if (ReadDatatable.Rows.Count > 0)
                {
                    // Names are set only when the first row is the national code "00". The ORDER
                    // BY on dqdm puts it first.
                    if (ReadDatatable.Rows[0]["dqdm"].ToString() == "00")
                    {
                        // National rows are the rows with levelnum -1. In the three-row case their
                        // lsjbdm decides each name, not their position.
                        DataRow[] quanguoDR = ReadDatatable.Select("levelnum = -1");

                        // With at least three national rows that all have an lsjbdm, lsjbdm 1 is
                        // named 中央, 2 is named 地方合计, and any other value is named 全国. Otherwise
                        // only the first national row is renamed to 合计.
                        if (quanguoDR.Length > 2 && ReadDatatable.Columns.Contains("lsjbdm")
                            && !string.IsNullOrWhiteSpace(quanguoDR[0]["lsjbdm"].ToString()) && !string.IsNullOrWhiteSpace(quanguoDR[1]["lsjbdm"].ToString()) && !string.IsNullOrWhiteSpace(quanguoDR[2]["lsjbdm"].ToString()))
                        {
                            for (int i = 0; i < quanguoDR.Length; i++)
                            {
                                if (Convert.ToInt32(quanguoDR[i]["lsjbdm"]) == 1)
                                {
                                    quanguoDR[i]["dqmc"] = "中央";
                                }
                                else if (Convert.ToInt32(quanguoDR[i]["lsjbdm"]) == 2)
                                {
                                    quanguoDR[i]["dqmc"] = "地方合计";
                                }
                                else
                                {
                                    quanguoDR[i]["dqmc"] = "全国";
                                }
                            }
                        }
                        else
                        {
                            quanguoDR[0]["dqmc"] = "合计";
                        }
                    }
                }
            }
        }

        //表格排序
        private void Sort()
        {
            // Sort reads only the DataCon entry. Without one, the defaults give a start row of 0,
            // and no sorted copy is built.
            ExcelOrgDBNameMapping item = null;
            //选中的列 开始列
            int SelectColumnStart = 1;
            //选中的列 开始行
            int SelectRowStart = 0;
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                item = Mapping.Mappings[i];
                if (item.DBName == "DataCon")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    SelectColumnStart = itemRange.Column;
                    SelectRowStart = itemRange.Row;
                }
            }

            // A DataCon row value of 0 means the template has no rank columns, so no sorted copy
            // is built.
            if (SelectRowStart != 0)
            {
                // The sort is given the extra column count, the group size minus that count, and
                // the selected level.
                SortReaddt = new SortDT(ReadDatatable, SelectRowStart, SelectColumnStart - SelectRowStart, FxbSelectNum);
                // SortDT is given ReadDatatable, and its result is read back with GetDT into the
                // field the fill uses.
                SortReaddt.Sort();
                SortReadDataTable = SortReaddt.GetDT();
            }

            // Clearing the summary flag here means the next load takes the ordinary per-region
            // path.
            FxbHelper.PresentForXZHZ = false;
        }

        /// <summary>
        /// 增加县级行
        /// </summary>
        /// <param name="dt"></param>
        private void AddRowXianJ(DataTable DTsign, string dqdm, DataTable dt)
        {
            // Used in two ways: with a province code it moves that province's levelnum 2 rows, and
            // with an empty code it copies every remaining row.
            if (dqdm != null && dqdm.Trim().Length > 0)
            {
                // i advances only when a row is not moved, because RemoveAt shifts the next row
                // into position i.
                for (int i = 0; i < dt.Rows.Count; )
                {
                    // County rows (levelnum 2) are matched to a province by the first two code
                    // characters.
                    if (dt.Rows[i]["levelnum"].ToString() == "2" && dt.Rows[i]["dqdm"].ToString().Substring(0, 2) == dqdm)
                    {
                        // Rows.Add with ItemArray creates a new row holding the values, because a
                        // DataRow cannot belong to two tables at once.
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
                // An empty code copies every remaining row as it is and removes nothing from dt.
                for (int i = 0; i < dt.Rows.Count;i++ )
                {
                    DTsign.Rows.Add(dt.Rows[i].ItemArray);
                }
            }
        }
        /// <summary>
        /// 增加市级和县级
        /// </summary>
        /// <param name="DTsign"></param>
        /// <param name="dr"></param>
        /// <param name="dt"></param>
        private void AddRowShiJXianJ(DataTable DTsign, DataRow dr, DataTable dt)
        {
            // The city row goes first, then its own 本级 row at XianJ level, then its counties, so
            // each city is followed by everything under it.
            DTsign.Rows.Add(dr.ItemArray);

            // At county level, the city's own row (four-digit prefix plus "00000") is placed right
            // after the city.
            if (FxbSelectNum == 2)
            {
                AddRow(DTsign, dr["dqdm"].ToString(), 1, dt);
            }
            // At ShiJ (FxbSelectNum 1) no county rows are listed, so only the city row itself is
            // added.
            if (FxbSelectNum != 1)
            {
                string dqdm = dr["dqdm"].ToString();

                string findDqdm = string.Empty;
                for (int i = 0; i < dt.Rows.Count;)
                {
                    if (dt.Rows[i]["levelnum"].ToString() == "2")
                    {
                        findDqdm = dt.Rows[i]["dqdm"].ToString();
                        // County rows belong to this city when their first four characters equal
                        // its code, so a city code must be four characters long.
                        if (findDqdm.Length < 4 || findDqdm.Substring(0, 4) != dqdm)
                        {
                            // Codes shorter than four characters cannot belong to a city and are
                            // passed over.
                            i++;
                        }
                        else
                        {
                            DTsign.Rows.Add(dt.Rows[i].ItemArray);
                            // Removing the row instead of advancing i keeps the loop on the row
                            // that shifted into this slot.
                            dt.Rows.RemoveAt(i);
                        }
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// 增加省级市级县级
        /// </summary>
        /// <param name="DTsign"></param>
        /// <param name="dr"></param>
        /// <param name="dt"></param>
        private void AddRowShengJShiJXianJ(DataTable DTsign, DataRow dr, DataTable dt)
        {
            // The province row goes first. At XianJ level its own 本级 row follows straight after
            // it.
            DTsign.Rows.Add(dr.ItemArray);
            if (FxbSelectNum == 2)
            {
                AddRow(DTsign, dr["dqdm"].ToString(), 0, dt);
            }
            // For a province, cities are gathered first and then each city pulls its counties.
            // Counties left under the province follow at the end.
            if (FxbSelectNum != 0)
            {
                string dqdm = dr["dqdm"].ToString();
                DataTable dt2 = new DataTable();
                // dt2 takes this province's city rows out of dt first, so AddRowShiJXianJ walks
                // them in query order while counties are still in dt.
                dt2 = dt.Clone();

                for (int i = 0; i < dt.Rows.Count; )
                {
                    // City rows are matched on the two-character province prefix, the same way
                    // counties are matched in AddRowXianJ.
                    if (dt.Rows[i]["levelnum"].ToString() == "1" && dt.Rows[i]["dqdm"].ToString().Substring(0, 2) == dqdm)
                    {
                        dt2.Rows.Add(dt.Rows[i].ItemArray);
                        dt.Rows.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    AddRowShiJXianJ(DTsign, dt2.Rows[i], dt);
                }

                // Counties of this province that no city claimed are appended after all of its
                // cities.
                AddRowXianJ(DTsign, dqdm, dt);
            }
        }

        private void AddRow(DataTable DTsign, string dqdm, int level, DataTable dt)
        {
            // AddRow looks for the nine-character "本级" code of a region. For example, province
            // "11" matches "110000000", and city "1101" matches "110100000".
            int len = level == 0 ? 2 : 4;
            // lingstr is the zero padding that completes a nine-character code: seven zeros after
            // a two-character prefix, and five after a four-character one.
            string lingstr = level == 0 ? "0000000" : "00000";
            string findDqdm = string.Empty;
            // The search starts at row 1, so row 0 is never taken. Only the first match is moved.
            for (int k = 1; k < dt.Rows.Count; k++)
            {
                if (dt.Rows[k]["levelnum"].ToString() == "2")
                {
                    findDqdm = dt.Rows[k]["dqdm"].ToString();
                    // Length 9 and an all-zero tail are both required. So "110100000" is not taken
                    // for province "11", because its tail "0100000" is not seven zeros.
                    if (findDqdm.Length == 9 && findDqdm.Length > len && findDqdm.Substring(0, len) == dqdm && findDqdm.Substring(len, findDqdm.Length - len) == lingstr)
                    {
                        DTsign.Rows.Add(dt.Rows[k].ItemArray);
                        // break stops after the first match, so removing the row cannot disturb
                        // the loop.
                        dt.Rows.RemoveAt(k);
                        break;
                    }
                }
            }
        }

        #region  加载分析表

        /// <summary>
        /// 得到分析表上年数据表
        /// </summary>
        /// <returns></returns>
        private DataTable LoadFXBDataTableFromFXB_LastYear()
        {
            bool IsF = false;
            TableNameLastYear = string.Empty;
            // The last-year table is the lowercased current table name plus "_lastyear", for
            // example "f1" becomes "f1_lastyear".
            TableNameLastYear = this.TableDBName.ToLower();
            // IsF is decided on the lower-cased name, so "F2_1F" and "f2_1f" are treated alike.
            if (TableNameLastYear.EndsWith("f"))
            {
                IsF = true;
            }
            FXBBeginn = 0;
            TableNameLastYear = TableNameLastYear + "_lastyear";

            StringBuilder sb = new StringBuilder();
            IDALZb daltemp = DALResolver.Instance.Resolve<IDALZb>();
            // GetLevelNum gives the level of DQDM itself. The filter below adds every level
            // between it and the selected one.
            int levelnumtemp = daltemp.GetLevelNum(DQDM);
            DQDMlevelnum = levelnumtemp;
            // The query keeps the last-year rows whose codes start with DQDM. "00" or a blank code
            // means no prefix filter.
            sb.AppendFormat("select f.*,r.dqmc from {0} f join regioninfo r on f.dqdm=r.dqdm where ", TableNameLastYear);
            //根据 地区代码
            if (this.DQDM != null && this.DQDM.Trim().Length != 0 && DQDM != "00")
            {
                // LIKE with the code as a prefix keeps the region and every code under it; for
                // example "11" keeps "1101" and "110100000".
                sb.AppendFormat("  f.dqdm like '{0}%' and", EscapeSql(this.DQDM));
            }
            if (Scholdif != string.Empty && Scholdif != null && Scholdif.Trim().Length != 0)
            {
                // Rows are filtered by schooldif only when a school type is given.
                sb.AppendFormat(" schooldif='{0}' and", EscapeSql(Scholdif));
            }
            sb.AppendFormat("{0}", " (");
            //根据省市县得到该地区的codevalue  
            if (ShengJ)
            {
                // Only one of the level branches runs, checked in ShengJ, ShiJ, XianJ order.
                sb.AppendFormat(" f.levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                sb.AppendFormat(" f.levelnum={0}", 1);
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                sb.AppendFormat(" f.levelnum={0}", 2);
                FxbSelectNum = 2;
            }
            // All levels from the region's own level down to the selected one are included. For a
            // province-level code (0) at county level, the filter is levelnum 2, 0 or 1.
            if (levelnumtemp < FxbSelectNum)
            {
                for (int i = levelnumtemp; i < FxbSelectNum; i++)
                {
                    sb.AppendFormat(" or f.levelnum={0}", i);
                }
            }
            // Rows come back sorted by level and then by lsjbdm.
            sb.Append(" ) ORDER BY f.levelnum,f.lsjbdm");
   
            DataTable dt = null;
            dt = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
            // Tables ending in "f" never use last-year data. The result is emptied and the name
            // cleared, which also stops a save.
            if (IsF)
            {
                TableNameLastYear = string.Empty;
                // Clear keeps the columns, so callers still receive a table shaped like the
                // last-year one.
                dt.Clear();
            }
            return dt;
        }

        /// <summary>
        /// 得到默认行
        /// </summary>
        /// <returns></returns>
        private DataTable LoadFXBDataTableFromRegion()
        {
            // Builds the list of regions to show, not their figures. The analysis values are
            // matched to it later by dqdm.
            StringBuilder sb = new StringBuilder();
            IDALZb daltemp = DALResolver.Instance.Resolve<IDALZb>();
            int levelnumtemp = daltemp.GetLevelNum(DQDM);
            DQDMlevelnum = levelnumtemp;
            sb.AppendFormat("select * from regioninfo where");
            //根据 地区代码
            if (this.DQDM != null && this.DQDM.Trim().Length != 0 && DQDM != "00")
            {
                sb.AppendFormat(" dqdm like '{0}%' and", EscapeSql(this.DQDM));
            }
            sb.Append(" (");
            //根据省市县得到该地区的codevalue  
            if (ShengJ)
            {
                sb.AppendFormat(" levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                // For the national code at ShiJ level, only city rows are listed and no 本级 row is
                // added.
                if (DQDM == "00")
                {
                    sb.AppendFormat(" levelnum={0}", 1);
                }
                else
                {
                    // At city level under a real region, that region's own row (code + "0000000")
                    // is added. The ORDER BY is on dqdm alone, so the row keeps its place among
                    // the cities.
                    sb.AppendFormat(" levelnum={0}  or DQDM='{1}'", 1, EscapeSql(DQDM + "0000000"));
                }
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                sb.AppendFormat(" levelnum={0}", 2);
                FxbSelectNum = 2;
            }
            // For example, if GetLevelNum gives 0 for "11" at ShiJ, the text becomes "select *
            // from regioninfo where dqdm like '11%' and ( levelnum=1  or DQDM='110000000' or
            // levelnum=0 ) ORDER BY dqdm".
            if (levelnumtemp < FxbSelectNum)
            {
                for (int i = levelnumtemp; i < FxbSelectNum; i++)
                {
                    sb.AppendFormat(" or levelnum={0}", i);
                }
            }
            if (DQDM != "00" && ShiJ)
            {
                sb.Append(" ) ORDER BY dqdm");
            }
            else
            {
                sb.Append(" ) ORDER BY levelnum,dqdm");
            }

            // The order of the result matters: LoadFXBDataTable requires the first row to be at
            // DQDM's own level when it regroups.
            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
        }

        /// <summary>
        /// 得到该地区分析表库
        /// </summary>
        /// <param name="fenXiBiaoMingCheng">分析表库名</param>
        /// <returns></returns>
        public DataTable LoadFXBDataTableFromFXB(string dqdm, string fenXiBiaoMingCheng, string schooldif)
        {
            // Public entry for callers that need one region's stored rows without a sheet. It
            // overwrites DQDM, TableDBName, Scholdif and the level flags with XianJ selected, so
            // the state kept for an open sheet changes too.
            DQDM = dqdm;
            TableDBName = fenXiBiaoMingCheng;
            Scholdif = schooldif;
            ShengJ = false;
            ShiJ = false;
            XianJ = true;
            return LoadFXBDataTableFromFXB();
        }     
        /// <summary>
        /// 得到该地区分析表库
        /// </summary>
        /// <returns></returns>
        private DataTable LoadFXBDataTableFromFXB()
        {
            StringBuilder sb = new StringBuilder();
            IDALZb daltemp = DALResolver.Instance.Resolve<IDALZb>();
            int levelnumtemp = daltemp.GetLevelNum(DQDM);
            DQDMlevelnum = levelnumtemp;
            // The inner join on regioninfo keeps only stored rows whose code exists there, and
            // dqmc is taken from regioninfo.
            sb.AppendFormat("select f.*,r.dqmc from {0} f join regioninfo r on f.dqdm=r.dqdm  where ", TableDBName.Trim());
            //根据 地区代码
            if (this.DQDM != null && this.DQDM.Trim().Length != 0 && DQDM != "00")
            {
                sb.AppendFormat("  f.dqdm like '{0}%' and", EscapeSql(this.DQDM));
            }
            if (Scholdif != string.Empty && Scholdif != null && Scholdif.Trim().Length != 0)
            {
                sb.AppendFormat(" schooldif='{0}' and", EscapeSql(Scholdif));
            }

            sb.AppendFormat("{0}", " (");
            //根据省市县得到该地区的codevalue  
            if (ShengJ)
            {
                sb.AppendFormat(" f.levelnum={0}", 0);
                FxbSelectNum = 0;
            }
            else if (ShiJ)
            {
                if (DQDM != "00")
                {
                    // At ShiJ level under a real region, that region's own nine-character row is
                    // included; for example "11" adds f.dqdm = '110000000'.
                    sb.AppendFormat(" f.levelnum={0} or f.dqdm = '{1}'", 1, EscapeSql(DQDM + "0000000"));
                }
                else
                {
                    sb.AppendFormat(" f.levelnum={0}", 1);
                }
                FxbSelectNum = 1;
            }
            else if (XianJ)
            {
                sb.AppendFormat(" f.levelnum={0}", 2);
                FxbSelectNum = 2;
            }
            if (levelnumtemp < FxbSelectNum)
            {
                for (int i = levelnumtemp; i < FxbSelectNum; i++)
                {
                    sb.AppendFormat(" or f.levelnum={0}", i);
                }
            }
            // Ordering by dqdm and then lsjbdm keeps repeated national rows together, which lets
            // the merge in LoadFXBDataTable consume them one by one.
            if (ShiJ && DQDM != "00")
            {
                sb.AppendFormat("{0}",") ORDER BY  f.dqdm");
            }
            else
            {
                sb.AppendFormat("{0}",") ORDER BY f.dqdm,f.lsjbdm");
            }

            return SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
        }
            
        /// <summary>
        /// Rejects a row if any f column, from f01 up to the first missing one, is blank. It shows
        /// a message box itself, so it must run where a message box can be shown.
        /// </summary>
        private bool CheckRow(DataRow dr)
        {
            // A DBNull value turns into an empty string through ToString, so a figure with no
            // value fails the blank check below.
            string findStr = string.Empty;
            int i = 1;

            while (true)
            {
                if (i < 10)
                {
                    findStr = "f0" + i;
                }
                else
                {
                    findStr = "f" + i;
                }
                if (!dr.Table.Columns.Contains(findStr))
                {
                    i--;
                    break;
                }
                // i is advanced before the checks, but findStr still names the column just found.
                i++;

                if (dr[findStr].ToString() == null)
                {
                    MessageBox.Show("分析表加载出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return false;
                }
                else
                {
                    if (dr[findStr].ToString() == string.Empty || dr[findStr].ToString().Trim().Length == 0)
                    {
                        MessageBox.Show("分析表加载出错！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return false;
                    }
                }

            }
            // Reaching the first missing column without finding a blank means every f column has a
            // value.
            return true;
        }
        /// <summary>
        /// 加载分析表 
        /// </summary>
        private bool LoadFXBDataTable(bool forexcel = false)
        {
            //选择汇总的情况
            if (FxbHelper.PresentForXZHZ)
            {
                // The summary path skips the region tree, the last-year table and write mode
                // entirely.
                ReDataOnlyDQ = false;

                StringBuilder sb = new StringBuilder();
                IDALZb daltemp = DALResolver.Instance.Resolve<IDALZb>();
                int levelnumtemp = daltemp.GetLevelNum(DQDM);
                DQDMlevelnum = levelnumtemp;

                // The left join keeps summary rows even when their code is absent from regioninfo,
                // in which case their name is null.
                sb.AppendFormat("select f.*,r.dqmc from {0} f left join regioninfo r on f.dqdm=r.dqdm  ", TableDBName + "_xzhz");
                //根据 地区代码
                if (DQDMS_xzhz != null)
                {
                    // For example, ["11","12","13"] gives " where (f.dqdm='11'  OR f.dqdm='12'  OR
                    // f.dqdm='13') ".
                    for (var i = 0; i < DQDMS_xzhz.Count; i++)
                    {
                        if (i == 0)
                        {
                            sb.AppendFormat(" where (f.dqdm='{0}' ", EscapeSql(DQDMS_xzhz[0]));
                            if (DQDMS_xzhz.Count == 1)
                            {
                                sb.Append(") ");
                            }
                        }
                        else if (i == DQDMS_xzhz.Count - 1)
                        {
                            sb.AppendFormat(" OR f.dqdm='{0}') ", EscapeSql(DQDMS_xzhz[i]));
                        }
                        else
                        {
                            sb.AppendFormat(" OR f.dqdm='{0}' ", EscapeSql(DQDMS_xzhz[i]));
                        }
                    }
                }


                // The school filter is appended with "and" after the code list.
                if (Scholdif != string.Empty && Scholdif != null && Scholdif.Trim().Length != 0)
                {
                    sb.AppendFormat(" and f.schooldif='{0}'", EscapeSql(Scholdif));
                }
                sb.AppendFormat("{0}", " ORDER BY f.dqdm");

                // The returned table becomes ReadDatatable directly, with no CheckRow pass and no
                // -1 filling.
                ReadDatatable = SqlHelper.DataBaseHelper.GetDataTable(CommandType.Text, sb.ToString(), null);
                if (ReadDatatable != null)
                {
                    DataRow[] quanguoDR = ReadDatatable.Select("levelnum=-1");
                    if (quanguoDR != null && quanguoDR.Length != 0)
                    {
                        // Only the first national row is renamed here. SetQGZY runs afterwards and
                        // may rename national rows again when the first row is "00".
                        quanguoDR[0]["dqmc"] = "合计";
                    }
                }
                // True is returned even for an empty result. In that case Sort does not run, so
                // PresentForXZHZ stays set for the next load.
                return true;
            }


            // Both queries set FxbSelectNum and DQDMlevelnum from the same flags, so the second
            // call repeats the values the first one set.
            DataTable dtRegion = LoadFXBDataTableFromRegion();
            // dtFXB holds the stored rows for the current table, with one or more rows per region
            // code.
            DataTable dtFXB = LoadFXBDataTableFromFXB();
            //上年 输出使用
            DataTable dtFXB_LastYear = null;

            //根据DQDM,查出某地市下面的所有县 成新的datatable
            DataTable regionCXN = null;
            // In write mode, current-year rows are dropped, so the sheet is seeded only from last
            // year's values or from -1.
            if (Writesheet)
            {
                // This query also sets TableNameLastYear and FXBBeginn, which the save depends on.
                dtFXB_LastYear = LoadFXBDataTableFromFXB_LastYear();
                // Clearing keeps the columns, so the write-mode branches can still clone dtFXB's
                // layout.
                dtFXB.Clear();
            }
            //有时候region为空
            if (dtRegion != null && dtRegion.Rows.Count > 0)
            {
                // regionCXN receives the region rows in display order. Clone gives it the same
                // columns with no rows.
                regionCXN = new DataTable();
                regionCXN = dtRegion.Clone();
                // When the selected level differs from the region's own level, the rows are
                // rebuilt in tree order: province, cities, the city's own row, counties.
                if (DQDMlevelnum != FxbSelectNum)
                {
                    DataTable selectsign = null;
                    //加上本 第一行市级
                    if (dtRegion.Rows[0]["levelnum"].ToString() != DQDMlevelnum.ToString())
                    {
                        // forExcel suppresses only this message; false is still returned.
                        if (forexcel==false)
                        {
                            MessageBox.Show("分析表查询失败！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        return false;
                    }

                    // The region's own row leads the list. It is removed from dtRegion so the
                    // walks below do not see it again.
                    regionCXN.Rows.Add(dtRegion.Rows[0].ItemArray);
                    dtRegion.Rows.RemoveAt(0);
                    //省
                    if (DQDMlevelnum == 0 || DQDMlevelnum == 1)
                    {
                        //加上市本级
                        if (FxbSelectNum == 2)
                        {
                            // DQDMlevelnum is passed as the level, so a province looks for its
                            // two-character 本级 code and a city for its four-character one.
                            AddRow(regionCXN, this.DQDM, DQDMlevelnum, dtRegion);
                        }
                    }

                    if (DQDMlevelnum == -1)
                    {
                        //增加省问题
                        DataRow[] tempDataRow = dtRegion.Select("levelnum = 0");

                        // For the national code every province is walked in query order, and each
                        // one pulls its own cities and counties.
                        for (int i = 0; i < tempDataRow.Length; i++)
                        {
                            AddRowShengJShiJXianJ(regionCXN, tempDataRow[i], dtRegion);
                        }
                    }
                    else if (DQDMlevelnum == 0)
                    {
                        // For example, if the codes follow that pattern, province "11" at XianJ
                        // lists "11", then "110000000", then each city such as "1101" followed by
                        // "110100000" and the "1101…" counties, then any leftover rows.
                        selectsign = new DataTable();
                        selectsign = dtRegion.Clone();
                        // Takes only the leading level-1 rows and stops at the first other level.
                        // This relies on the ORDER BY levelnum,dqdm in the region query.
                        for (int i = 0; i < dtRegion.Rows.Count; )
                        {
                            if (dtRegion.Rows[i]["levelnum"].ToString() == "1")
                            {
                                selectsign.Rows.Add(dtRegion.Rows[i].ItemArray);
                                dtRegion.Rows.RemoveAt(i);
                            }
                            else
                            {
                                break;
                            }
                        }

                        for (int i = 0; i < selectsign.Rows.Count; i++)
                        {
                            AddRowShiJXianJ(regionCXN, selectsign.Rows[i], dtRegion);
                        }
                        // Whatever is left, such as counties under no listed city, is appended in
                        // query order.
                        AddRowXianJ(regionCXN, string.Empty, dtRegion);
                    }
                    //增加市和县问题
                    else if (DQDMlevelnum == 1)
                    {
                        // For a city-level code every remaining row is copied after the city row,
                        // in query order.
                        AddRowXianJ(regionCXN, string.Empty, dtRegion);
                    }
                }
                else
                {
                    // The region is already at the selected level, so the rows are used as
                    // queried, with no regrouping.
                    regionCXN = dtRegion;
                }
            }

            bool forReadTableFound = false;

            if (regionCXN != null && regionCXN.Rows.Count > 0)
            {
                // Reached in read mode with stored data. In write mode dtFXB was cleared above, so
                // one of the next branches runs instead.
                if (dtFXB != null && dtFXB.Rows.Count > 0)
                {
                    ReDataOnlyDQ = false;
                    ReadDatatable = new DataTable();
                    //阅读分析表DataTable结构
                    ReadDatatable = dtFXB.Clone();

                    string findStr = string.Empty;
                    string findStr2 = string.Empty;

                    int kk = 1;
                    int kk2 = 3;
                    int index = 1;
                    while (true)
                    {
                        if (index < 10)
                        {
                            findStr = "f0" + index;
                        }
                        else
                        {
                            findStr = "f" + index;
                        }
                        if (!dtFXB.Columns.Contains(findStr))
                        {
                            index--;
                            break;
                        }
                        index++;
                    }
                    // Value groups are three columns wide, so znu is the number of groups; for
                    // example, f01..f12 gives 4.
                    int znu = index / 3;

                    findStr = string.Empty;

                    //前面单列
                    index = 1;
                    int countLevel = 0;
                    // i advances only by removing the matched region row. A national row stays at
                    // i until its last stored copy is consumed, so one stored row is taken per
                    // lsjbdm.
                    for (int i = 0; i < regionCXN.Rows.Count; )
                    {
                        forReadTableFound = false;
                        // A linear search for each region. The matched stored row is removed, so
                        // later regions scan fewer rows.
                        for (int j = 0; j < dtFXB.Rows.Count; j++)
                        {
                            // The count is taken before the matched row is removed. When it
                            // reaches 1, or is 0 for ordinary regions, the region row is dropped
                            // and the loop moves on.
                            countLevel = dtFXB.Select("levelnum = -1").Length;

                            if (regionCXN.Rows[i]["dqdm"].ToString() == dtFXB.Rows[j]["dqdm"].ToString())
                            {
                                forReadTableFound = true;
                                //地区代码相同
                                DataRow dr = ReadDatatable.NewRow();
                                dr["dqdm"] = dtFXB.Rows[j]["dqdm"];
                                // The name is taken from the region list, so it follows regioninfo
                                // rather than the dqmc from the join.
                                dr["dqmc"] = regionCXN.Rows[i]["DQMC"];
                                dr["levelnum"] = dtFXB.Rows[j]["levelnum"];
                                dr["lsjbdm"] = dtFXB.Rows[j]["lsjbdm"];
                                index = 1;
                                findStr = string.Empty;
                                //生成 新的内容

                                while (true)
                                {
                                    if (index < 10)
                                    {
                                        findStr = "f0" + index;
                                    }
                                    else
                                    {
                                        findStr = "f" + index;
                                    }

                                    if (!dtFXB.Columns.Contains(findStr))
                                    {
                                        break;
                                    }
                                    else
                                    {   
                                        // Every f column is copied as stored, and CheckRow below
                                        // rejects the row if any of them is blank.
                                        dr[findStr] = dtFXB.Rows[j][findStr];
                                         
                                    }
                                    index++;
                                }

                                // A single blank stored value abandons the whole load and leaves
                                // an empty table.
                                if (!CheckRow(dr))
                                {
                                    ReadDatatable.Clear(); 
                                    return false;
                                }
                                //小心指针问题
                                ReadDatatable.Rows.Add(dr);
                                // Removing the row is what lets a national code that appears
                                // several times pick its next stored row on the next pass.
                                dtFXB.Rows.RemoveAt(j);
                                break;
                            }
                        }
                        //
                        if (!forReadTableFound)
                        {
                            // Looks the region up in last year's rows when the current table has
                            // no row for it.
                            if (dtFXB_LastYear != null && dtFXB_LastYear.Rows.Count != 0)
                            {
                                //从上年分析表数据 找
                                for (int k = 0; k < dtFXB_LastYear.Rows.Count; k++)
                                {
                                    if (regionCXN.Rows[i]["dqdm"].ToString() == dtFXB_LastYear.Rows[k]["dqdm"].ToString())
                                    {
                                        forReadTableFound = true;
                                        //地区代码相同
                                        DataRow dr = ReadDatatable.NewRow();
                                        dr["dqdm"] = dtFXB_LastYear.Rows[k]["dqdm"];
                                        dr["dqmc"] = dtFXB_LastYear.Rows[k]["dqmc"];
                                        dr["levelnum"] = dtFXB_LastYear.Rows[k]["levelnum"];
                                        index = 1;
                                        findStr = string.Empty;
                                        //生成 新的内容
                                        findStr2 = string.Empty;
                                        kk = 1;
                                        kk2 = 3;
                                        while (true)
                                        {
                                            if (index + FXBBeginn < 10)
                                            {
                                                findStr = "f0" + (index + FXBBeginn);
                                            }
                                            else
                                            {
                                                findStr = "f" + (index + FXBBeginn);
                                            }
                                            if (kk < 10)
                                            {
                                                findStr2 = "f0" + kk;
                                            }
                                            else
                                            {
                                                findStr2 = "f" + kk;
                                            }
                                            if (!dtFXB_LastYear.Columns.Contains(findStr) || index > znu)
                                            {
                                                // For f1 the slot after the last copied value is
                                                // also set to -1, so CheckRow sees no blank column.
                                                if (TableDBName.ToLower() == "f1")
                                                {
                                                    dr[findStr2] = -1d;
                                                }

                                                break;
                                            }

                                            dr[findStr2] = dtFXB_LastYear.Rows[k][findStr];
                                            if (kk + 1 < 10)
                                            {
                                                findStr2 = "f0" + (kk + 1);
                                            }
                                            else
                                            {
                                                findStr2 = "f" + (kk + 1);
                                            }
                                            dr[findStr2] = -1d;
                                            if (kk + 2 < 10)
                                            {
                                                findStr2 = "f0" + (kk + 2);
                                            }
                                            else
                                            {
                                                findStr2 = "f" + (kk + 2);
                                            }
                                            dr[findStr2] = -1d;
                                            index++;
                                            kk = kk + kk2;
                                        }

                                        if (!CheckRow(dr))
                                        {
                                            ReadDatatable.Clear(); 
                                            return false;
                                        }
                                        //小心指针问题
                                        ReadDatatable.Rows.Add(dr);
                                        dtFXB_LastYear.Rows.RemoveAt(k);
                                        break;
                                    }
                                }

                            }

                        }
                        // A region with neither current nor last-year data stops the whole load.
                        // The table is cleared, and the user is told to generate the analysis
                        // table first.
                        if (!forReadTableFound)
                        {
                            // ReadDatatable is left empty but not null, so the caller shows the
                            // empty sheet without the empty-table message.
                            ReadDatatable.Clear();

                            if (forexcel==false)
                            {
                                // The application dispatcher is used because this code may run on
                                // the load worker.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                  {
                                      MessageBox.Show(Application.Current.MainWindow, "请先生成分析表！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                  }));
                            }
                            return false;
                        }
                        else
                        {
                            if (countLevel == 0 || countLevel == 1)
                            {
                                regionCXN.Rows.RemoveAt(i);
                            }
                        }
                    }
                }
                else if (dtFXB_LastYear != null && dtFXB_LastYear.Rows.Count != 0 && dtFXB != null)
                {
                    // Write mode with no current rows but with last-year rows: each region is
                    // seeded from last year's values and from -1.
                    ReDataOnlyDQ = false;
                    ReadDatatable = new DataTable();
                    // Cloning the cleared dtFXB gives the current table's columns, even though the
                    // values come from the last-year table.
                    ReadDatatable = dtFXB.Clone();

                    string findStr = string.Empty;
                    string findStr2 = string.Empty;
                    int kk2 = 3;

                    int kk = 3;
                    int index = 1;
                    while (true)
                    {
                        if (index < 10)
                        {
                            findStr = "f0" + index;
                        }
                        else
                        {
                            findStr = "f" + index;
                        }
                        if (!dtFXB.Columns.Contains(findStr))
                        {
                            index--;
                            break;
                        }
                        index++;
                    }
                    // znu comes from the current table's columns, so at most znu last-year values
                    // are copied into each row.
                    int znu = index / 3;

                    findStr = string.Empty;
                    //前面单列
                    index = 1;
                    // i advances only for regions with no last-year data, or when a matched region
                    // row is removed.
                    for (int i = 0; i < regionCXN.Rows.Count; )
                    {
                        forReadTableFound = false;
                        for (int j = 0; j < dtFXB_LastYear.Rows.Count; j++)
                        {
                            if (regionCXN.Rows[i]["dqdm"].ToString() == dtFXB_LastYear.Rows[j]["dqdm"].ToString())
                            {
                                // The national count is taken before the match is removed, so with
                                // three national rows the region row stays until the third of them
                                // is used.
                                kk2 = dtFXB_LastYear.Select("levelnum = -1").Length;

                                forReadTableFound = true;
                                //地区代码相同
                                DataRow dr = ReadDatatable.NewRow();
                                dr["dqdm"] = dtFXB_LastYear.Rows[j]["dqdm"];
                                dr["dqmc"] = dtFXB_LastYear.Rows[j]["dqmc"];
                                dr["levelnum"] = dtFXB_LastYear.Rows[j]["levelnum"];
                                // Unlike the fallback rows below, these rows keep last year's
                                // lsjbdm, which the save later writes back.
                                dr["lsjbdm"] = dtFXB_LastYear.Rows[j]["lsjbdm"];
                                index = 1;
                                findStr = string.Empty;
                                //生成 新的内容
                                findStr2 = string.Empty;
                                kk = 1;
                                int kk1 = 3;
                                while (true)
                                {
                                    if (index + FXBBeginn < 10)
                                    {
                                        findStr = "f0" + (index + FXBBeginn);
                                    }
                                    else
                                    {
                                        findStr = "f" + (index + FXBBeginn);
                                    }
                                    if (kk < 10)
                                    {
                                        findStr2 = "f0" + kk;
                                    }
                                    else
                                    {
                                        findStr2 = "f" + kk;
                                    }
                                    if (!dtFXB_LastYear.Columns.Contains(findStr) || index > znu)
                                    {
                                        if (TableDBName.ToLower() == "f1")
                                        {
                                            dr[findStr2] = -1d;
                                        }
                                        break;
                                    }
                                    // A blank last-year value is shown as -1.
                                    if (!string.IsNullOrWhiteSpace(dtFXB_LastYear.Rows[j][findStr].ToString()))
                                    {
                                        // For example, with FXBBeginn 0 and f01..f12 in the
                                        // current table, last-year f01..f04 go into f01, f04, f07
                                        // and f10, and the other eight columns get -1.
                                        dr[findStr2] = dtFXB_LastYear.Rows[j][findStr];
                                    }
                                    else
                                    { 
                                        dr[findStr2] = -1d;  
                                    }
                                    if (kk + 1 < 10)
                                    {
                                        findStr2 = "f0" + (kk + 1);
                                    }
                                    else
                                    {
                                        findStr2 = "f" + (kk + 1);
                                    }
                                    dr[findStr2] = -1d;
                                    if (kk + 2 < 10)
                                    {
                                        findStr2 = "f0" + (kk + 2);
                                    }
                                    else
                                    {
                                        findStr2 = "f" + (kk + 2);
                                    }
                                    dr[findStr2] = -1d;

                                    index++;
                                    // kk moves three columns for each value, while index moves
                                    // one.
                                    kk = kk + kk1;
                                }

                                if (!CheckRow(dr))
                                {
                                    ReadDatatable.Clear();
                                    return false;
                                }
                                //小心指针问题
                                ReadDatatable.Rows.Add(dr);
                                // The used last-year row is removed, so a repeated code takes its
                                // next row on the next pass.
                                dtFXB_LastYear.Rows.RemoveAt(j);
                                break;
                            }
                        }

                        // Regions missing from last year's data still get a row, with every value
                        // set to -1, and i advances directly.
                        if (!forReadTableFound)
                        {
                            // A region with no last-year data gets -1 in every f column and no
                            // lsjbdm. The save later writes 3 for that blank lsjbdm.
                            DataRow dr = ReadDatatable.NewRow();
                            dr["dqdm"] = regionCXN.Rows[i]["dqdm"];
                            dr["dqmc"] = regionCXN.Rows[i]["dqmc"];
                            dr["levelnum"] = regionCXN.Rows[i]["levelnum"];
                            index = 1;
                            findStr = string.Empty;
                            //生成 新的内容
                            while (true)
                            {

                                if (index < 10)
                                {
                                    findStr = "f0" + index;
                                }
                                else
                                {
                                    findStr = "f" + index;
                                }
                                if (!dtFXB.Columns.Contains(findStr))
                                {
                                    break;
                                }
                                else
                                {
                                    dr[findStr] = -1d;
                                }
                                index++;
                            }

                            if (!CheckRow(dr))
                            {
                                ReadDatatable.Clear();
                                return false;
                            }

                            //小心指针问题
                            ReadDatatable.Rows.Add(dr);
                            i++;
                            continue;
                        }
                        else
                        {
                            if (kk2 == 1 || kk2 == 0)
                            {
                                regionCXN.Rows.RemoveAt(i);
                            }
                        }
                    }
                }
                else if (dtFXB != null && Writesheet)
                {
                    // Write mode with neither current nor last-year rows: the sheet is seeded from
                    // the region list alone.
                    ReadDatatable = new DataTable();
                    ReadDatatable = dtFXB.Clone();

                    //为输入分析表用，生成分析表dt
                    string findStr = string.Empty;
                    // A national write sheet, except for tables starting with f4, f7 or f8, starts
                    // with two national rows with lsjbdm 0 and 1. The national region row then
                    // gets lsjbdm 2, and every other region gets 3.
                    if (DQDM.StartsWith("00") && !TableDBName.ToLower().StartsWith("f4") && !TableDBName.ToLower().StartsWith("f7") && !TableDBName.ToLower().StartsWith("f8"))
                    {
                        // These two rows carry only dqdm, levelnum and lsjbdm. They get no name
                        // and no f values, and they do not go through CheckRow.
                        DataRow drLevelNum = ReadDatatable.NewRow();
                        drLevelNum["dqdm"] = "00";
                        drLevelNum["levelnum"] = -1;
                        drLevelNum["lsjbdm"] = 0;

                        ReadDatatable.Rows.Add(drLevelNum); 
                        DataRow drLevelNum2 = ReadDatatable.NewRow();
                        drLevelNum2["dqdm"] = "00";
                        drLevelNum2["levelnum"] = -1;
                        drLevelNum2["lsjbdm"] = 1;
                        ReadDatatable.Rows.Add(drLevelNum2);
                    }    
                    for (int i = 0; i < regionCXN.Rows.Count; i++)
                    {
                        DataRow dr = ReadDatatable.NewRow();
                        dr["dqdm"] = regionCXN.Rows[i]["dqdm"];
                        dr["dqmc"] = regionCXN.Rows[i]["dqmc"];
                        dr["levelnum"] = regionCXN.Rows[i]["levelnum"];
                        if (dr["dqdm"].ToString() == "00")
                        {
                            dr["lsjbdm"] = 2;
                        }
                        else
                        {
                            dr["lsjbdm"] = 3;
                        }
                     
                      
                        int index = 1;
                        findStr = string.Empty;
                        //生成 新的内容
                        while (true)
                        {
                            if (index < 10)
                            {
                                findStr = "f0" + index;
                            }
                            else
                            {
                                findStr = "f" + index;
                            }
                            if (!dtFXB.Columns.Contains(findStr))
                            {
                                break;
                            }
                            else
                            {
                                // Every f column is filled with -1, the value that both the fill
                                // and the save treat as having no figure.
                                dr[findStr] = -1d;
                            }
                            index++;
                        }
                        if (!CheckRow(dr))
                        {
                            ReadDatatable.Clear();
                            return false;
                        }
                        //小心指针问题
                        ReadDatatable.Rows.Add(dr);
                    }
                }
                else
                {
                    // Read mode with no stored rows: any earlier table is emptied, so the
                    // empty-sheet fill runs.
                    if (ReadDatatable != null)
                    {
                        ReadDatatable.Clear();
                    }
                    else
                    {
                        // Reached only when regions exist but there is no data table and no write
                        // mode. The result is an empty table with the analysis columns.
                        ReadDatatable = new DataTable();
                        ReadDatatable = dtFXB.Clone();
                    }
                }
            }
            // With no region rows none of the branches run, and ReadDatatable stays null, which
            // both callers treat as an empty table.
            return true;
        }
        #endregion

        private CellRange ExcelRangeToCellRange(string[] ExcelRange)
        {
            if (ExcelRange != null && ExcelRange.Length >= 6)
            {
                // The mapping file stores a range as an array, and only indexes 2 to 5 are read
                // here: [4] becomes the row, [2] the column, [5] the row count and [3] the column
                // count. Arrays with fewer than six entries give null, and every caller
                // dereferences the result without a check.
                return new CellRange(
                    int.Parse(ExcelRange[4]), int.Parse(ExcelRange[2]),
                    int.Parse(ExcelRange[5]), int.Parse(ExcelRange[3]));
            }
            return null;
        }
        private void LoadSSXML(byte[] buffer)
        {
            // Loads the template from the buffer into the control on each load.
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                SpreadSheet.OpenXml(ms);
            }
        }
        private void LoadMapping(byte[] buffer)
        {
            string Content = string.Empty;
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                // The mapping buffer is read as UTF-8 text before it is deserialized.
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                {
                    Content = sr.ReadToEnd();
                }
            }
            // Both lookups ignore case, and the first entry for a key wins. The row-column key is
            // "row,column", for example "5,2".
            Mapping = XmlSerializerHelper.XmlToObject<ExcelMapping>(Content);
            // If deserialization yields no mapping list, both dictionaries keep their previous
            // values, which are null after Init.
            if (Mapping != null && Mapping.Mappings != null)
            {
                MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                Mapping.Mappings.ForEach((item) =>
                {
                    if (!MappingDic.ContainsKey(item.DBName))
                    {
                        MappingDic.Add(item.DBName, item);
                    }

                    // The key uses the raw strings at indexes 4 and 2, the same entries
                    // ExcelRangeToCellRange reads as the row and the column, without parsing them.
                    string str = item.ExcelRange[4] + "," + item.ExcelRange[2];
                    if (!MappingRowColumnDic.ContainsKey(str))
                    {
                        MappingRowColumnDic.Add(str, item);
                    }
                });
            }
        }

        //判断字符串是否为数字
        public  bool IsNum(string str)
        {
            // Returns true for an empty string.
            for (int i = 0; i < str.Length; i++)
            {
                // Only ASCII digits pass, so "-1", "1.5" and " 3" all return false.
                if (str[i] < '0' || str[i] > '9')
                {
                    return false;
                }
            }
            return true;
        }

        //输入分析表值改变事件
        void SpreadSheet_ValueChanged(object sender, CellEventArgs e)
        {
            bool IsCheck = true;
            // The cell is fetched before the try block, so the finally block can restore it.
            Cell cell = SpreadSheet.ActiveSheet.Cells[e.Row, e.Column];
            try
            {
                // Events are suspended so that writing the rounded value back does not raise this
                // handler again.
                SpreadSheet.SuspendEvent();
                if (cell != null)
                {
                    if (cell.Value != null)
                    {
                        string strValue = cell.Value.ToString();
                        // Accepted input is positive numeric text of at most 14 characters.
                        // Anything else is rejected, and the cell gets back the value saved when
                        // it was selected.
                        if (strValue.Trim().Length==0)
                        {
                            IsCheck = false;
                            MessageBox.Show(Application.Current.MainWindow, "不能输入空格！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);                            
                        }
                        else if (strValue.Length > 14)
                        {
                            IsCheck = false;
                            MessageBox.Show(Application.Current.MainWindow, "值不能超过14位！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }

                        if (IsCheck == true)
                        {
                            double objvalue = 0f; 
                            // Parsed with the current culture. Text that passes the blank and
                            // length checks but is not a number is rejected here.
                            if (double.TryParse(cell.Value.ToString(), out objvalue))
                            {
                                if(objvalue <=0)
                                {
                                    IsCheck = false;
                                    MessageBox.Show(Application.Current.MainWindow, "数据不能小于等于0！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                                else
                                {
                                    cell.Formatter = _InputSnfxbValueFormatter;
                                    // Stored rounded to two decimals, with halves rounded away
                                    // from zero, for example 3.14159 becomes 3.14.
                                    cell.Value = Math.Round(objvalue, 2, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                IsCheck =false;
                                MessageBox.Show(Application.Current.MainWindow, "只能输入数字！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            } 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("输入分析表值出错！", ex);
            }
            finally
            {
                SpreadSheet.ResumeEvent();
                //还原选定单元格原始值
                if (!IsCheck)
                {
                    // An empty SelectValue means the cell was empty before the edit, so it is
                    // emptied again.
                    if(!string.IsNullOrEmpty(SelectValue))
                    {
                         // The restored value is the text recorded when the cell was selected,
                         // right-aligned like the figures.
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

        //选定单元格改变事件
        void SpreadSheet_SelectionChanged(object sender, EventArgs e)
        {
            // Records the selected cell's value, which the change handler uses to undo an invalid
            // entry.
            if (SpreadSheet.ActiveSheet.ActiveCell.Value != null)
            {
                // Recorded as text, so a numeric cell is later restored as its string form.
                SelectValue = SpreadSheet.ActiveSheet.ActiveCell.Value.ToString();
            }
            else
            {
                SelectValue = string.Empty;
            }
        }

        /// <summary>
        /// Formatter applied to every accepted entry. It is created once for each view model.
        /// </summary>
        GeneralFormatter _InputSnfxbValueFormatter = new GeneralFormatter(FormatMode.StandardNumericMode, "n");
        //填报数据，不存在“暂存表”时，调入填报数据
        private void FillFXBSpreadSheet()
        {
           //如果是在写入，需要先清空一些属性，否则可能导致数据混乱
            if (this.Writesheet)
            {
                // Protection is applied again, so only the cells unlocked below accept input.
                this.SpreadSheet.ActiveSheet.Protect = true;
                // Handlers are removed before being added, so loading the sheet more than once
                // does not subscribe them twice.
                this.SpreadSheet.ValueChanged -= this.SpreadSheet_ValueChanged;
                this.SpreadSheet.SelectionChanged -= this.SpreadSheet_SelectionChanged;
                this.SpreadSheet.ValueChanged += this.SpreadSheet_ValueChanged;
                this.SpreadSheet.SelectionChanged += this.SpreadSheet_SelectionChanged;
            }

            // Tables whose names end in "f" use a different rule for hiding marker values.
            bool levelTrueFalse = false;
            // Set for each cell: true when the stored value is a real figure to write, false when
            // it is a marker and the cell keeps its template content.
            bool chabutt = false;

            if (TableDBName.ToLower().EndsWith("f"))
            {
                levelTrueFalse = true;
            }

            int beginrow = -1;
            int begincolumn = -1;
            int beginrow_biaoti = -1;
            int begincolumn_biaoti = -1;
            // Defaults used when there is no DataCon entry: one column per group and no rank
            // columns.
            int FXBMoRenGuangDu = 1;
            int DTCondition = 0;
            int row_2 = -1;
            int countRow = -1;
            int ttt = 0;
            string DBCondition = string.Empty;
            string driQian1 = string.Empty;
            Cell conlumtitle_Cell = null;

            ExcelOrgDBNameMapping item = null;
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                item = Mapping.Mappings[i];
                DBCondition = item.DBName;
                if (DBCondition == "BiaoTi")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    begincolumn_biaoti = itemRange.Column;
                    beginrow_biaoti = itemRange.Row;
                }
                else if (DBCondition == "DataCon")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    //下面的单元格（分析表数据）起始点
                    FXBMoRenGuangDu = itemRange.Column;
                    DTCondition = itemRange.Row;
                }
                else if (DBCondition == "dqmc")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    //下面的单元格（分析表数据）单元格（地区名称）起始点    
                    beginrow = itemRange.Row;
                    begincolumn = itemRange.Column;
                    // Freezes the rows above the data and the name and serial columns.
                    SpreadSheet.ActiveSheet.FrozenColumnCount = begincolumn + 2;
                    SpreadSheet.ActiveSheet.FrozenRowCount = beginrow;
                } 
                else if (DBCondition == "tbdw")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    // The unit cell is filled only when a region code is set; otherwise it keeps
                    // the template's text.
                    Cell tbdw_Cell = SpreadSheet.ActiveSheet.Cells[itemRange.Row, itemRange.Column];
                    if (this.DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                    {
                        IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dal != null)
                        {
                            // The looked-up name is written into the cell and read back as text
                            // for the export file name.
                            tbdw_Cell.Value = dal.SelectDQMC(DQDM);
                            TianBaoDanWei = tbdw_Cell.Value.ToString(); 
                        }

                       tbdw_Cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                    } 
                }
                else if (DBCondition == "FXBBH")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    Cell FXBBH_Cell = SpreadSheet.ActiveSheet.Cells[itemRange.Row, itemRange.Column];
                    // The FXBBH cell must hold a value in the template, because it is rewritten in
                    // place on every load.
                    string str = FXBBH_Cell.Value.ToString();
                    // Every occurrence of the table name's second character in the number text is
                    // replaced by a non-empty school type, and then "_" becomes "-". For example,
                    // "F5" with "5_2" turns each '5' into "5-2".
                    if (!string.IsNullOrWhiteSpace(Scholdif))
                    {
                        str = str.Replace(TableDBName[1].ToString(), Scholdif);
                    }
                    str = str.Replace("_", "-");

                    FXBBH_Cell.Value = str;
                }
            }

            // The subtitle replaces the BiaoTi cell only when the subtitle is not blank.
            if (beginrow_biaoti != -1 && begincolumn_biaoti != -1 && Biaoti2 != null)
            {
                if (Biaoti2 != string.Empty && Biaoti2.Trim().Length != 0)
                {
                    conlumtitle_Cell = SpreadSheet.ActiveSheet.Cells[beginrow_biaoti, begincolumn_biaoti];
                    conlumtitle_Cell.Value = Biaoti2;
                }
            }

            //118610当单位区划代码是“00”的时候，“表名称”后边的“（地方）”需要删掉！
            if (DQDM == "00")
            {
                conlumtitle_Cell = SpreadSheet.ActiveSheet.Cells[0, 0];
                conlumtitle_Cell.Value = conlumtitle_Cell.Value.ToString().Replace("（地方）", "");
            }

            // Default font for names and figures. It is replaced by the font of the template's
            // last row when rows are added.
            FontFamily songFontFamily = new FontFamily("宋体");
            //动态构建需要的数据行
            if (beginrow != -1 && begincolumn != -1)
            {
                // countRow is the sheet index of the last data row. Rows are added only when the
                // template ends before it.
                countRow = ReadDatatable.Rows.Count + beginrow - 1;

                int index = 0;
                int index2 = 0;
                // For example, 30 rows starting at row 5 end at row 34. A template of 20 rows then
                // gets 15 rows added, at indexes 20 to 34, and the border covers rows 19 to 34.
                if (countRow >= SpreadSheet.ActiveSheet.RowCount)
                {
                    index = SpreadSheet.ActiveSheet.RowCount;
                    index2 = countRow;
                    SpreadSheet.ActiveSheet.AddRows(SpreadSheet.ActiveSheet.RowCount, countRow - SpreadSheet.ActiveSheet.RowCount + 1);
                    double currHeight = 0;
                    // New rows copy the height and font of the template's last row. A font size of
                    // -1 falls back to 13.
                    currHeight = SpreadSheet.ActiveSheet.Rows[index - 1].Height;
                    //按最后一行设置新增行的行高和字体
                    var cfont = SpreadSheet.ActiveSheet.Rows[index - 1].FontSize;
                    var cFontStyle = SpreadSheet.ActiveSheet.Rows[index - 1].FontStyle;
                    songFontFamily = SpreadSheet.ActiveSheet.Rows[index - 1].FontFamily;
                    var ctched = SpreadSheet.ActiveSheet.Rows[index - 1].FontStretch;
                    var cfontwe = SpreadSheet.ActiveSheet.Rows[index - 1].FontWeight;
                   
                    for (int i = index; i <= index2; i++)
                    {
                        SpreadSheet.ActiveSheet.Rows[i].Height = currHeight;
                        if (cfont != -1)
                        {
                            SpreadSheet.ActiveSheet.Rows[i].FontSize = cfont;
                        }
                        else
                        {
                            SpreadSheet.ActiveSheet.Rows[i].FontSize = 13;
                        }
                        SpreadSheet.ActiveSheet.Rows[i].FontStyle = cFontStyle;
                        if (songFontFamily != null)
                        {
                            SpreadSheet.ActiveSheet.Rows[i].FontFamily = songFontFamily;
                        } 
                        SpreadSheet.ActiveSheet.Rows[i].FontStretch = ctched;
                        SpreadSheet.ActiveSheet.Rows[i].FontWeight = cfontwe; 
                    }
                    //添加边框 
                    SpreadSheet.ActiveSheet.SetBorder(new CellRange(index-1, 0, index2 - index + 2, SpreadSheet.ActiveSheet.ColumnCount), new BorderLine(Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);
                    // The left edge of column 0 and the right edge of the last column are drawn
                    // white from the last template row down, so the grid shows no outer vertical
                    // border there.
                    for (int i = index-1; i < SpreadSheet.ActiveSheet.RowCount;i++ )
                    {
                        SpreadSheet.ActiveSheet.Cells[i, 0].BorderLeft=new BorderLine(Colors.White,BorderLineStyle.Thin);
                        SpreadSheet.ActiveSheet.Cells[i, SpreadSheet.ActiveSheet.ColumnCount-1].BorderRight=new BorderLine(Colors.White,BorderLineStyle.Thin);
                    }
                }

                // Data columns are taken in steps of three, and only the first column of each
                // three is an input cell.
                int temp = 3;
                if (Writesheet == true)
                {
                    index = 1;
                    while (true)
                    {
                        if (index < 10)
                        {
                            driQian1 = "f0" + index;
                        }
                        else
                        {
                            driQian1 = "f" + index;
                        }
                        if (!ReadDatatable.Columns.Contains(driQian1))
                        {
                            index--;
                            break;
                        }
                        index++;
                    }
                    // This is the same count the save uses, so the unlocked cells and the cells
                    // the save reads line up.
                    int znu = index / 3;
                    //可输入的单元格标红框并解除锁定
                    for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                    {
                        ttt++;
                        countRow = beginrow + ttt - 1;
                        // row_2 holds a column index here: the first data column, two to the right
                        // of the name column.
                        row_2 = begincolumn + 2;
                        index = 1;
                        int groupCount = 0;
                        while (true)
                        {
                            if (index < 10)
                            {
                                driQian1 = "f0" + index;
                            }
                            else
                            {
                                driQian1 = "f" + index;
                            }
                            if (!ReadDatatable.Columns.Contains(driQian1) || index > (znu * 3))
                            {
                                break;
                            }

                            // Each input cell gets a red medium border on all four sides.
                            conlumtitle_Cell = SpreadSheet.ActiveSheet.Cells[countRow, row_2];
                            row_2 += temp;
                            conlumtitle_Cell.BorderBottom = new BorderLine(Colors.Red, BorderLineStyle.Medium);
                            conlumtitle_Cell.BorderLeft = new BorderLine(Colors.Red, BorderLineStyle.Medium);
                            conlumtitle_Cell.BorderRight = new BorderLine(Colors.Red, BorderLineStyle.Medium);
                            conlumtitle_Cell.BorderTop = new BorderLine(Colors.Red, BorderLineStyle.Medium);
                            // With the sheet protected, only these unlocked cells accept edits,
                            // and SpreadSheet_ValueChanged checks each entry.
                            conlumtitle_Cell.Locked = false;
                            index += temp;
                            groupCount += temp;
                            // After each full group the rank columns are skipped, the same way the
                            // save skips them.
                            if (groupCount == FXBMoRenGuangDu)
                            {
                                groupCount = 0;
                                row_2 += DTCondition;
                            }
                        }
                    }
                }

                // From here row_2 walks across the columns to set their widths.
                row_2 = begincolumn;
                // Name column 150 wide, serial column 50, each data column 150. After every group
                // the rank columns are 55, but only when a sorted table exists.
                SpreadSheet.ActiveSheet.Columns[row_2].Width = 150;

                row_2++;
                SpreadSheet.ActiveSheet.Columns[row_2].Width = 50;


                row_2++;
                index = 1;
                int ss = 0;

                while (true)
                {
                    if (index < 10)
                    {
                        driQian1 = "f0" + index;
                    }
                    else
                    {
                        driQian1 = "f" + index;
                    }

                    if (ReadDatatable == null || !ReadDatatable.Columns.Contains(driQian1))
                    {
                        break;
                    }
                    else
                    {
                        SpreadSheet.ActiveSheet.Columns[row_2].Width = 150;
                        row_2++;
                    }

                    index++;
                    ss++;

                    // ss counts single columns here, while the input loop counts in steps of
                    // three. Both reach FXBMoRenGuangDu after the same number of data columns.
                    if (ss == FXBMoRenGuangDu)
                    {
                        ss = 0;
                        if (DTCondition != 0)
                        {
                            // Rank columns keep their template width when no sorted copy with rows
                            // exists.
                            if (SortReadDataTable != null)
                            {
                                if (SortReadDataTable.Rows.Count != 0)
                                {
                                    for (int i = 0; i < DTCondition; i++)
                                    {
                                        SpreadSheet.ActiveSheet.Columns[row_2].Width = 55;
                                        row_2++;
                                    }
                                }
                            }
                        }

                    }

                }
                //填充单行式分析表的编号和数据（有上年数据的情况）
                ttt = 0;
                // Each table row i is written to sheet row beginrow + i, in table order.
                for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                {
                    ttt++;
                    if (ttt > 0)
                    {
                        row_2 = beginrow + ttt - 1;
                        countRow = begincolumn;
                        // An empty name leaves the template's name cell as it is.
                        driQian1 = ReadDatatable.Rows[i]["dqmc"].ToString();
                        conlumtitle_Cell = SpreadSheet.ActiveSheet.Cells[row_2, countRow];
                        countRow++;
                        if (driQian1 != null && driQian1.Trim().Length > 0)
                        {
                            string bianhao = ReadDatatable.Rows[i]["dqdm"].ToString();
                            // Names are indented by code length: two characters by 2 spaces, four
                            // by 4, six or more by 6. The national "00" row is not indented.
                            if (bianhao != "00")
                            {
                                if (bianhao.Trim().Length >= 6)
                                {
                                    driQian1 = "      " + driQian1;
                                }
                                else if (bianhao.Trim().Length == 4)
                                {
                                    driQian1 = "    " + driQian1;
                                }
                                else if (bianhao.Trim().Length == 2)
                                {
                                    driQian1 = "  " + driQian1;
                                }
                            }

                            conlumtitle_Cell.Value = driQian1;
                            conlumtitle_Cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            conlumtitle_Cell.FontFamily = songFontFamily;
                        }

                        conlumtitle_Cell = SpreadSheet.ActiveSheet.Cells[row_2, countRow];
                        countRow++;

                        // The serial column numbers the rows from 1 in table order.
                        conlumtitle_Cell.Value = ttt;
                        conlumtitle_Cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                        conlumtitle_Cell.FontFamily = songFontFamily;

                        // Figures are written only when analysis values were merged or the summary
                        // query ran. Tables with region rows alone get only names and serial
                        // numbers.
                        if (ReDataOnlyDQ == false)
                        {
                            DBCondition = string.Empty;
                            // countDatatableColumn counts the columns within the current group,
                            // and RowCount_SortReadDataTable counts the rank columns already
                            // written for this row.
                            int countDatatableColumn = 0;
                            int RowCount_SortReadDataTable = 0;

                            index = 1;
                            while (true)
                            {
                                if (index < 10)
                                {
                                    driQian1 = "f0" + index;
                                }
                                else
                                {
                                    driQian1 = "f" + index;
                                }
                                if (!ReadDatatable.Columns.Contains(driQian1))
                                {
                                    break;
                                }
                                //可沿用的数据
                                else
                                {
                                    Cell conlumtitle_Cell_t = SpreadSheet.ActiveSheet.Cells[row_2, countRow];
                                    conlumtitle_Cell_t.FontFamily = songFontFamily;
                                    countRow++;
                                    DBCondition = ReadDatatable.Rows[i][driQian1].ToString();


                                    // Marker values decide whether a figure is shown. For "f"
                                    // tables -1, 0 and -999999 are hidden. Elsewhere every third
                                    // column hides -99999 and -999999, and -1 only in write mode.
                                    // The other columns also hide -1 and DataBuild.DEF_DATA.
                                    if (levelTrueFalse == true)
                                    {
                                        // For example, in an "f" table the values -1, 0 and
                                        // -999999 leave the cell as the template has it, while
                                        // 12.5 is written.
                                        if (double.Parse(DBCondition) != -1f && double.Parse(DBCondition) != 0 && double.Parse(DBCondition) != -999999f)
                                        {
                                            chabutt = true;
                                        }
                                        else
                                        {
                                            chabutt = false;
                                        }
                                    }
                                    else
                                    {
                                        // index % 3 == 0 picks f03, f06, f09 …, the third column
                                        // of each group of three.
                                        if (index % 3 == 0)
                                        {
                                            if (double.Parse(DBCondition) != -99999f && double.Parse(DBCondition) != -999999f)
                                            {
                                                if (Writesheet && double.Parse(DBCondition)==-1f)
                                                {
                                                    chabutt =false ;
                                                }
                                                else
                                                {
                                                    chabutt = true;
                                                }
                                            }
                                            else
                                            {
                                                chabutt = false;
                                            }
                                        }
                                        else
                                        {
                                            if (double.Parse(DBCondition) != -99999f && double.Parse(DBCondition) != -1f && double.Parse(DBCondition) != DataBuild.DEF_DATA && double.Parse(DBCondition) != -999999f)
                                            {
                                                chabutt = true;
                                            }
                                            else
                                            {
                                                chabutt = false;
                                            }
                                        }
                                    }

                                    if (chabutt == true)
                                    {
                                        // Every third column of non-"f" tables is shown with two
                                        // decimals. Columns of f1 past the sixth and all of
                                        // f2_1/f2_1f are shown as whole numbers with grouping.
                                        if (index % 3 == 0 && TableDBName.ToLower().EndsWith("f") == false)
                                        {
                                            // Third columns of non-"f" tables show two decimals;
                                            // for example 2.456 shows as 2.46.
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("0.00");
                                            conlumtitle_Cell_t.Value = Math.Round(double.Parse(DBCondition), 2, MidpointRounding.AwayFromZero);
                                            conlumtitle_Cell_t.HorizontalAlignment = CellHorizontalAlignment.Right;
                                        }
                                        else if (TableDBName.ToLower() == "f1" && index>6)
                                        {
                                            // For example, 12345.6 is rounded to 12346 and shown
                                            // as 12,346.
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("###,###");
                                            conlumtitle_Cell_t.Value = Math.Round(double.Parse(DBCondition), 0, MidpointRounding.AwayFromZero);
                                            conlumtitle_Cell_t.HorizontalAlignment = CellHorizontalAlignment.Right;
                                        }
                                        else if (TableDBName.ToLower().ToString() == "f2_1" || TableDBName.ToLower().ToString() == "f2_1f")
                                        {
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("###,###");
                                            conlumtitle_Cell_t.Value = Math.Round(double.Parse(DBCondition), 0, MidpointRounding.AwayFromZero);
                                            conlumtitle_Cell_t.HorizontalAlignment = CellHorizontalAlignment.Right;
                                        }
                                        else
                                        {
                                            // Every other figure shows two decimals with grouping;
                                            // for example 1234.5 shows as 1,234.50.
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("###,##0.00");
                                            conlumtitle_Cell_t.Value = Math.Round(double.Parse(DBCondition), 2, MidpointRounding.AwayFromZero);
                                            conlumtitle_Cell_t.HorizontalAlignment = CellHorizontalAlignment.Right;
                                        }
                                    }
                                    else
                                    {
                                        // A hidden figure gets only a format, and the template's
                                        // cell value is left as it is.
                                        conlumtitle_Cell_t.HorizontalAlignment = CellHorizontalAlignment.Right;
                                        // For f1 the first six columns and column 13 use two
                                        // decimals.
                                        if (TableDBName.ToLower() == "f1" && (index <= 6 || index == 13))
                                        {
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("0.00");
                                        }
                                        else if (TableDBName.ToLower() == "f1x1" || TableDBName.ToLower() == "f1x2" || TableDBName.ToLower() == "f5" || TableDBName.ToLower() == "f7" || TableDBName.ToLower() == "f9" || TableDBName.ToLower() == "f2_2" || TableDBName.ToLower() == "f4"
                                        || TableDBName.ToLower() == "f6_1" || TableDBName.ToLower() == "f6_2" || TableDBName.ToLower() == "f8_1" || TableDBName.ToLower() == "f8_2" || TableDBName.ToLower() == "f10" || TableDBName.ToLower() == "f3_1" || TableDBName.ToLower() == "f3_2")
                                        {
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("0.00");
                                        }
                                        else if (TableDBName.ToLower().EndsWith("f"))
                                        {
                                            if (TableDBName.ToLower() == "f3_1f" || TableDBName.ToLower() == "f7f" || TableDBName.ToLower() == "f9f" || TableDBName.ToLower() == "f2_2f" || TableDBName.ToLower() == "f4f" || TableDBName.ToLower() == "f6_1f"
                                            || TableDBName.ToLower() == "f6_2f" || TableDBName.ToLower() == "f8_1f" || TableDBName.ToLower() == "f8_2f" || TableDBName.ToLower() == "f10f" || TableDBName.ToLower() == "f5f" || TableDBName.ToLower() == "f3_2f")
                                            {
                                                conlumtitle_Cell_t.Formatter = new GeneralFormatter("0.00");
                                            } 
                                            else  
                                            {
                                                conlumtitle_Cell_t.Formatter = new GeneralFormatter("0");
                                            }
                                        }
                                        else if (index % 3 == 0)
                                        {
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("0.00");
                                        }
                                        else
                                        {
                                            conlumtitle_Cell_t.Formatter = new GeneralFormatter("0");
                                        }
                                    }

                                    // index advances one column at a time here, unlike in the
                                    // input loop.
                                    index++;

                                    countDatatableColumn++;

                                    // After each group come DTCondition rank columns.
                                    if (countDatatableColumn == FXBMoRenGuangDu)
                                    {
                                        countDatatableColumn = 0;

                                        if (DTCondition != 0)
                                        {
                                            if (SortReadDataTable != null)
                                            {

                                                if (SortReadDataTable.Rows.Count != 0)
                                                {
                                                    for (int j = 0; j < DTCondition; j++)
                                                    {

                                                        conlumtitle_Cell = SpreadSheet.ActiveSheet.Cells[row_2, countRow];
                                                        conlumtitle_Cell.FontFamily = songFontFamily;
                                                        countRow++;
                                                        // Rank values come from the sorted copy. It holds
                                                        // two columns per group after the original columns,
                                                        // and the second of each pair is shown, for example
                                                        // at 16 then 18 for 15 original columns. Row i must
                                                        // line up with ReadDatatable row i, and -1 is left
                                                        // blank.
                                                        DBCondition = SortReadDataTable.Rows[i][ReadDatatable.Columns.Count + RowCount_SortReadDataTable * 2 + 1].ToString();
                                                        // Each rank column moves on to the next pair of
                                                        // columns in the sorted copy.
                                                        RowCount_SortReadDataTable++;

                                                        // int.Parse requires integer text, while the cell
                                                        // receives the rank as a double.
                                                        if (DBCondition != null && DBCondition.Trim().Length != 0 && int.Parse(DBCondition) != -1)
                                                        {
                                                            conlumtitle_Cell.Value = double.Parse(DBCondition);
                                                            conlumtitle_Cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }//while循环结束
                        }
                    }
                }
            }
        }

        private void FillFXBSpreadSheetEmpty()
        {
            // row_2 holds the DataCon row value, which here is the number of rank columns after
            // each group.
            int row_2 = 0;
            int begincolumn = -1;
            string DBCondition = string.Empty;

            ExcelOrgDBNameMapping item = null;
            //分析表编号行 
            int beginrow = -1;
            int begincolumn_1 = -1;
            int beginrow_2 = -1;
            int begincolumn_2 = -1;
            // Group size of one column when there is no DataCon entry.
            int FXBMoRenGuangDu_1 = 1;
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                item = Mapping.Mappings[i];

                DBCondition = item.DBName;
                if (DBCondition == "BiaoTi")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    begincolumn_2 = itemRange.Column;
                    beginrow_2 = itemRange.Row;
                }
                else if (DBCondition == "DataCon")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    //下面的单元格（分析表数据）起始点
                    FXBMoRenGuangDu_1 = itemRange.Column;
                    row_2 = itemRange.Row;
                }
                else if (DBCondition == "dqmc")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    //下面的单元格（分析表数据）单元格（地区名称）起始点    
                    beginrow = itemRange.Row;
                    begincolumn_1 = itemRange.Column;

                    // Freezes the same area that the filled sheet freezes.
                    SpreadSheet.ActiveSheet.FrozenColumnCount = begincolumn_1 + 2;
                    SpreadSheet.ActiveSheet.FrozenRowCount = beginrow;
                }
                else if (DBCondition == "tbdw")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    Cell tbdw_Cell = SpreadSheet.ActiveSheet.Cells[itemRange.Row, itemRange.Column];
                    if (this.DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                    {
                        IDALRegion dal = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dal != null)
                        {
                            // Same lookup as in FillFXBSpreadSheet, so export gets a unit name
                            // even for an empty sheet.
                            tbdw_Cell.Value = dal.SelectDQMC(DQDM);
                            TianBaoDanWei = tbdw_Cell.Value.ToString();
                        }
                        tbdw_Cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                    }
                }
                else if (DBCondition == "FXBBH")
                {
                    CellRange itemRange = ExcelRangeToCellRange(item.ExcelRange);
                    Cell FXBBH_Cell = SpreadSheet.ActiveSheet.Cells[itemRange.Row, itemRange.Column];
                    string str = FXBBH_Cell.Value.ToString();
                    if (!string.IsNullOrWhiteSpace(Scholdif))
                    {
                        str = str.Replace(TableDBName[1].ToString(), Scholdif);
                    }
                    str = str.Replace("_", "-");

                    FXBBH_Cell.Value = str;
                }
            }

            //分析表编号行 结束                   
            //单元格绑定结束

            if (beginrow_2 != -1 && begincolumn_2 != -1 && Biaoti2 != null)
            {
                if (Biaoti2 != string.Empty && Biaoti2.Trim().Length != 0)
                {
                    Cell cellLast2 = SpreadSheet.ActiveSheet.Cells[beginrow_2, begincolumn_2];
                    cellLast2.Value = Biaoti2;

                }
            }

            //118610当单位区划代码是“00”的时候，“表名称”后边的“（地方）”需要删掉！
            if (DQDM == "00")
            {
                Cell titleCell = SpreadSheet.ActiveSheet.Cells[0, 0];
                // Cell (0,0) must hold the title text for this replacement to work.
                titleCell.Value = titleCell.Value.ToString().Replace("（地方）", "");
            }

            //动态构建需要的数据行
            begincolumn = begincolumn_1;
            // The name and serial columns get the same widths as in the filled sheet.
            SpreadSheet.ActiveSheet.Columns[begincolumn].Width = 150;

            SpreadSheet.ActiveSheet.Columns[begincolumn + 1].Width = 50;

            begincolumn = begincolumn + 2;

            int index = 1;
            int groupCount = 0;
            string driQian1 = string.Empty;

            while (true)
            {
                if (index < 10)
                {
                    driQian1 = "f0" + index;
                }
                else
                {
                    driQian1 = "f" + index;
                }
                // When ReadDatatable is null, only the name and serial column widths are set.
                if (ReadDatatable == null || !ReadDatatable.Columns.Contains(driQian1))
                {
                    break;
                }

                // Each f column in the table's layout gets a data-column width, even though no
                // rows are written.
                SpreadSheet.ActiveSheet.Columns[begincolumn].Width = 150;
                begincolumn++;
                index++;
                groupCount++;

                if (groupCount == FXBMoRenGuangDu_1)
                {
                    groupCount = 0;
                    // Unlike the filled sheet, the rank columns are widened here whenever the
                    // template defines them, with no sorted data needed.
                    if (row_2 != 0)
                    {
                        for (int i = 0; i < row_2; i++)
                        {
                            SpreadSheet.ActiveSheet.Columns[begincolumn].Width = 55;
                            begincolumn++;
                        }
                    }
                }
            }
        }

    }
}
