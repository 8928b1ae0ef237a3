/*
 * Previews one summary report table in a GrapeCity spreadsheet control. The control is loaded from
 * a template workbook (SSXML bytes) and an XML mapping that ties template cells to database field
 * names. Rows come from a data-access interface for a table, region code and level code. Captions,
 * unit labels, supplementary notes and scaled numbers are then written into the active sheet. Load
 * queues the template, mapping and fill steps on the control's dispatcher, while LoadSync runs the
 * same steps inline. The fields TableDBName, DQDM, Lsjbdm, MoneyChange and the cached
 * ReadDatatable link loading, refilling, export and print, and Init clears them before the
 * instance is reused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using AnnualReport.SSXML.Config;
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.Model;
using Beldevo.Module2015.bbdy;
using IxvoLia.Unity;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using log4net;
using Microsoft.Win32;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;


namespace Beldevo.Module2015.ReportQuery
{
    /// <summary>
    /// One instance can serve several previews, but the query result is cached, so Init must run
    /// between tables. Closing through CloseexcelCmd calls Init when a handler is subscribed. All
    /// work touches the spreadsheet control, so calls must come on that control's UI thread.
    /// </summary>
    public class ZongBiaoPresentViewModel : ViewModelBaseWithCommand
    {

        /*日志*/
        protected static ILog log = LogManager.GetLogger(typeof(ZongBiaoPresentViewModel));

        /// <summary>
        /// Starts true and becomes false when a load finds at least one data row. Init restores
        /// true. ReFillSpreedSheet does not change it.
        /// </summary>
        public bool IsEmptyGC = true;
        /// <summary>
        /// Holds the Messagebo argument of the last Load or LoadSync call. Init resets it to true.
        /// </summary>
        private bool Mesbo = true;
        /// <summary>
        /// Row index used by export to look up a row range group; while it is 0, export skips the
        /// expand and collapse steps entirely.
        /// </summary>
        private int hiderow = new int();
        private int hidestep = new int();
        /// <summary>
        /// Report table name that picks the query, the header row count, the note layout and the
        /// table-number caption. Load stores it lower-cased and LoadSync stores it as given, so
        /// readers that compare names call ToLower themselves.
        /// </summary>
        private string TableDBName = string.Empty;
        /// <summary>
        /// Level code passed to the query and the title lookup. "1" and "2" turn on the
        /// supplementary notes for the z2 family, and PrintExcelCmdHandler turns an empty code into
        /// "3".
        /// </summary>
        private string Lsjbdm = string.Empty;
        /// <summary>
        /// Region code used for the query and, when it holds non-blank text, for the region-name
        /// lookup in FillSpreadSheet.
        /// </summary>
        private string DQDM = string.Empty;
        /// <summary>
        /// The fill code recognises only the factors 1, 0.001, 0.0001 and 0.00000001, tested by
        /// exact double equality; any other value keeps the template units and rounds to whole
        /// numbers.
        /// </summary>
        private double _MoneyChange = 1;
        public double MoneyChange
        {
            get
            {
                return this._MoneyChange;
            }
            set
            {
                // OldMoneyChange always holds the previous factor, even when the same value is set
                // again.
                OldMoneyChange = this._MoneyChange;
                this._MoneyChange = value;
                base.RaisePropertyChanged("MoneyChange");
            }
        }

        private string _BiaoTou = string.Empty;
        public string BiaoTou
        {
            get { return _BiaoTou; }
            set { _BiaoTou = value; RaisePropertyChanged("BiaoTou"); }
        }

        /// <summary>
        /// Set by SetBiaoHao during Load to the display form of the table number, for example
        /// "z2_1" gives "教财综2-1表".
        /// </summary>
        private string _BiaoHao = string.Empty;
        public string BiaoHao
        {
            get { return _BiaoHao; }
            set { _BiaoHao = value; RaisePropertyChanged("BiaoHao"); }
        }

        /// <summary>
        /// Receives the region name each time FillSpreadSheet resolves DQDM. The empty-table path
        /// does not change it, so it can still show a region from an earlier load.
        /// </summary>
        private string _TianBaoDanWei = string.Empty;
        public string TianBaoDanWei
        {
            get { return _TianBaoDanWei; }
            set { _TianBaoDanWei = value; RaisePropertyChanged("TianBaoDanWei"); }
        }

        /// <summary>
        /// Changed by the MoneyChange setter and by Init. The private setter keeps callers outside
        /// this class from writing it, so it always reflects the factor in force before the latest
        /// assignment.
        /// </summary>
        private double _OldMoneyChange = 1;
        public double OldMoneyChange
        {
            get
            {
                return this._OldMoneyChange;
            }
            private set
            {
                this._OldMoneyChange = value;
            }
        }
        private string Scholdif = string.Empty;
        private DataTable SortReadDataTable;

        public string OutExcelFilePathEX = string.Empty;

        /// <summary>
        /// Raised by the close command. Its presence also decides whether Init runs afterwards, so
        /// a view that closes the preview must subscribe before the command fires.
        /// </summary>
        public event Action CloseexcelCmdHandler;
        /// <summary>
        /// Each command property raises change notification, so a binding made before the
        /// constructor finishes still picks up the instance assigned there.
        /// </summary>
        private RelayCommand<RoutedEventArgs> _CloseexcelCmd;
        public RelayCommand<RoutedEventArgs> CloseexcelCmd
        {
            get { return _CloseexcelCmd; }
            set { _CloseexcelCmd = value; this.RaisePropertyChanged("CloseexcelCmd"); }
        }
        private RelayCommand<RoutedEventArgs> _ExportexcelCmd;
        public RelayCommand<RoutedEventArgs> ExportexcelCmd
        {
            get { return _ExportexcelCmd; }
            set { _ExportexcelCmd = value; this.RaisePropertyChanged("ExportexcelCmd"); }
        }

        private RelayCommand<RoutedEventArgs> _SetPrintExcelCmd;
        public RelayCommand<RoutedEventArgs> SetPrintExcelCmd
        {
            get { return _SetPrintExcelCmd; }
            set { _SetPrintExcelCmd = value; this.RaisePropertyChanged("SetPrintExcelCmd"); }
        }
        private RelayCommand<RoutedEventArgs> _PrintExcelCmd;
        public RelayCommand<RoutedEventArgs> PrintExcelCmd
        {
            get { return _PrintExcelCmd; }
            set { _PrintExcelCmd = value; this.RaisePropertyChanged("PrintExcelCmd"); }
        }



        /// <summary>
        /// Has no initialiser, so it starts as Visibility.Visible, the enum's zero value.
        /// </summary>
        private Visibility _btn_closeexcelvis;
        public Visibility btn_closeexcelvis
        {
            get { return _btn_closeexcelvis; }
            set { _btn_closeexcelvis = value; this.RaisePropertyChanged("btn_closeexcelvis"); }
        }


        private bool _IsLoadingVisible = false;
        private Visibility _IsUnitVisible = Visibility.Collapsed;
        public Visibility IsUnitVisible
        {
            get { return _IsUnitVisible; }
            set { _IsUnitVisible = value; this.RaisePropertyChanged("IsUnitVisible"); }
        }
        /// <summary>
        /// Setting it raises change notification before the wait text is touched, so a bound
        /// indicator appears first and then shows the reset message.
        /// </summary>
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
                // Each switch to true resets the wait text to the generic message. Callers that
                // want their own text, such as the load paths with "加载表数据", must set
                // LoadingWaitContent after turning the flag on.
                if (value)
                {
                    LoadingWaitContent = "正在处理...";
                }
            }
        }
        private string _LoadingWaitContent = "正在处理...";
        public string LoadingWaitContent
        {
            get { return _LoadingWaitContent; }
            set { _LoadingWaitContent = value; RaisePropertyChanged("LoadingWaitContent"); }
        }

        /// <summary>
        /// Raw query result in database units. It is never scaled in place: both fill methods
        /// multiply by MoneyChange as they write cells, so the same rows can be shown again at
        /// another unit. It stays cached until Init clears it.
        /// </summary>
        private DataTable ReadDatatable;
        /// <summary>
        /// Control passed to Load or LoadSync. Every fill, header toggle and export works on its
        /// ActiveSheet, so a call before a load, or after Init, throws on the null reference.
        /// </summary>
        private GcSpreadSheet SpreadSheet;
        public Worksheet SpreadActiveSheet;
        /*
         * 获取Excel映射文件
         */
        public ExcelMapping Mapping { get; private set; }

        /// <summary>
        /// Maps each DBName to its first mapping entry, ignoring case. LoadMapping rebuilds it from
        /// scratch on every load that has mapping entries.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingDic { get; private set; }

        //Excel行列和数据库字段映射
        public Dictionary<string, ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }

        /// <summary>
        /// Returns the instance to its state before any load. Cached tables and dictionaries are
        /// emptied and then dropped. The spreadsheet control is only released, not cleared, so the
        /// view keeps showing its last content until another load.
        /// </summary>
        public void Init()
        {
            IsEmptyGC = true;
            Mesbo = true;
            Scholdif = string.Empty;
            if (SortReadDataTable != null)
            {
                SortReadDataTable.Clear();
                SortReadDataTable = null;
            }
            TableDBName = string.Empty;
            Lsjbdm = string.Empty;
            DQDM = string.Empty;
            MoneyChange = 1;
            // The MoneyChange assignment just above stores the old factor through its setter; this
            // line then forces the previous-factor record back to 1.
            OldMoneyChange = 1;
            // Turning the flag off leaves the wait text alone, which is why the next line resets
            // it explicitly.
            IsLoadingVisible = false;
            LoadingWaitContent = "正在处理...";
            if (ReadDatatable != null)
            {
                ReadDatatable.Clear();
                ReadDatatable = null;
            }
            SpreadActiveSheet = null;
            SpreadSheet = null;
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
        /// Only the four commands are created here. There is no sheet, mapping or data until Load
        /// or LoadSync runs, so export and fill need a load first.
        /// </summary>
        public ZongBiaoPresentViewModel()
        {
            this.CloseexcelCmd = new RelayCommand<RoutedEventArgs>(CloseexcelCmdExcute);
            this.ExportexcelCmd = new RelayCommand<RoutedEventArgs>(ExportexcelCmdHandler);
            this.PrintExcelCmd = new RelayCommand<RoutedEventArgs>(PrintExcelCmdHandler);
            this.SetPrintExcelCmd = new RelayCommand<RoutedEventArgs>(SetPrintExcelCmdHandler);
        }

        private void PrintExcelCmdHandler(RoutedEventArgs evt)
        {
            // With an empty level code, printing defaults to "3". A null code set by
            // LoadDataTable(dqdm, …) is not equal to "" and is passed on unchanged.
            if (Lsjbdm == "")
            {
                Lsjbdm = "3";
            }
            // Printing receives only the current table name, region, level and unit factor, not
            // the on-screen sheet, so it reflects the last loaded parameters rather than any
            // view-only changes.
            BaoBiaoPrinterInterface.PrintZb(TableDBName, DQDM, Lsjbdm, MoneyChange);
        }

        private void SetPrintExcelCmdHandler(RoutedEventArgs evt)
        {
            BaoBiaoPrinterInterface.SetPrintConfig();
        }

        /// <summary>
        /// Exports the preview to an Excel file the user chooses. The sheet is put into its export
        /// form: row group expanded, header rows shown and sheet renamed. After saving, the group
        /// is collapsed and the header rows hidden again. The new sheet name stays on the sheet
        /// after the export.
        /// </summary>
        private void ExportexcelCmdHandler(RoutedEventArgs evt)
        {
            try
            {
                // IsInitialized stops a repeated trigger; only the first sheet is exported.
                if (this.SpreadSheet != null && this.SpreadSheet.IsInitialized && SpreadSheet.ActiveSheetIndex == 0)//这儿增加 this.SpreadSheet.IsInitialized  条件避免多次触发！
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "Excel File (.xls,.xlsx)|*.xls; *.xlsx";
                    sfd.FilterIndex = 1;
                    // ShowDialog returns true only when the user confirms a file; false or null
                    // from a cancel ends the handler without touching the sheet.
                    bool? dialogResult = sfd.ShowDialog();
                    if (dialogResult == true)
                    {
                        // A collapsed row group is expanded before saving and collapsed again
                        // afterwards, because SaveAsViewed writes the sheet as it is displayed.
                        if (hiderow != 0)
                        {
                            RangeGroupInfo rgi = SpreadSheet.ActiveSheet.RowRangeGroup.Find(hiderow, 0);
                            if (rgi != null)
                            {
                                SpreadSheet.ActiveSheet.RowRangeGroup.Expand(rgi, true);
                            }
                        }

                        // Shows rows 0 to 8 (or 0 to 7 for z1 and z1f), which the preview keeps
                        // hidden. This way the title block is part of the saved file.
                        SetBiaoTouVisible(true);

                        // The file the user picked is opened through the dialog, so the save
                        // writes to that stream rather than to a path.
                        Stream reader = sfd.OpenFile();
                        string filename = sfd.SafeFileName;
                        ExcelFileFormat file = new ExcelFileFormat();
                        // The format follows the chosen name's extension, and the check is
                        // case-sensitive. For example "report.XLSX" does not end in ".xlsx" and is
                        // saved with the XLS format value.
                        if (filename.EndsWith(".xlsx"))
                        {
                            file = ExcelFileFormat.XLSX;
                        }
                        else
                        {
                            file = ExcelFileFormat.XLS;
                        }
                        string OutExcelName = TableDBName;
                        // Lower-casing first means upper-case letters in TableDBName are mapped
                        // too. Unlike SetBiaoHao, 'j' is replaced before 'f'.
                        OutExcelName = OutExcelName.ToLower().Replace("z", "教财综");
                        OutExcelName = OutExcelName.ToLower().Replace("j", "简");
                        OutExcelName = OutExcelName.ToLower().Replace("f", "附");
                        // For example "z2_1f" becomes "教财综2_1f", then "教财综2_1附", and finally
                        // "教财综2-1附" as the sheet name.
                        OutExcelName = OutExcelName.Replace("_", "-");
                        SpreadSheet.ActiveSheet.Name = OutExcelName;
                        SpreadSheet.SaveExcel(reader, file, ExcelSaveFlags.UseOOXMLFormat | ExcelSaveFlags.SaveAsViewed);
                        reader.Close();

                        // If SaveExcel throws, the catch skips this step and the group stays
                        // expanded with the header rows still shown.
                        if (hiderow != 0)
                        {
                            RangeGroupInfo rgi = SpreadSheet.ActiveSheet.RowRangeGroup.Find(hiderow, 0);
                            if (rgi != null)
                            {
                                SpreadSheet.ActiveSheet.RowRangeGroup.Expand(rgi, false);
                            }
                        }

                        SetBiaoTouVisible(false);

                        MessageBox.Show("导出成功!", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the loading flag is turned off; the user gets no
                // message and the success box is not shown.
                log.Error("导出Excel方法【ExportexcelCmdHandler】出错", ex);
                this.IsLoadingVisible = false;
            }
        }


        /// <summary>
        /// 关闭Excel预览方法
        /// </summary>
        /// <param name="obj"></param>
        private void CloseexcelCmdExcute(RoutedEventArgs obj)
        {
            // Init runs only when someone has subscribed, so without a handler closing keeps all
            // loaded state.
            if (this.CloseexcelCmdHandler != null)
            {
                this.CloseexcelCmdHandler();
                Init();
            }
        }

        /// <summary>
        /// Excel预览调用方法
        /// </summary>
        public void Load(GcSpreadSheet gssheet, string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdm, double Moneychange, bool Messagebo)
        {
            // Load lower-cases DBName, so a null DBName throws before any field after Mesbo is
            // set. Assigning MoneyChange here also records the previous factor in OldMoneyChange.
            Mesbo = Messagebo;
            // Load lower-cases the name, but LoadSync keeps the caller's casing and never sets
            // BiaoHao. The fill methods lower-case it again themselves.
            TableDBName = DBName.ToLower();
            Lsjbdm = Lsjb;
            DQDM = dqdm;
            MoneyChange = Moneychange;
            SpreadSheet = gssheet;

            SetBiaoHao();  //设置表号
            LoadSSXMLAndMappingAsync(SSXMLBuffer, MappingBuffer);
        }

        /// <summary>
        /// Runs the same load inline and returns only after the sheet is filled, so the caller can
        /// use the sheet right away. On an empty result it writes the headers without showing the
        /// "empty data" message that the queued path shows.
        /// </summary>
        public void LoadSync(GcSpreadSheet gssheet, string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdm, double Moneychange, bool Messagebo)
        {
            Mesbo = Messagebo;
            TableDBName = DBName;
            Lsjbdm = Lsjb;
            DQDM = dqdm;
            MoneyChange = Moneychange;
            SpreadSheet = gssheet;

            LoadSSXMLAndMappingSync(SSXMLBuffer, MappingBuffer);
        }

        /// <summary>
        /// 加载电子表格数据文件和映射文件
        /// </summary>
        private void LoadSSXMLAndMappingAsync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // The work is queued on the sheet's dispatcher, so Load returns before the sheet is
            // filled; the loading flag covers the time in between.
            this.SpreadSheet.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Both loading texts are set inside the queued action. The indicator therefore
                // appears only when the dispatcher runs the work, not when Load returns.
                this.IsLoadingVisible = true;
                LoadingWaitContent = "加载表数据";
                LoadSSXML(SSXMLBuffer);
                LoadMapping(MappingBuffer);

                //基本控制
                this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                // Protection is set on both the control and the active sheet, and dragging, fill
                // and formula editing are turned off, which keeps the preview read-only. Automatic
                // clipboard copying stays on, and pasting is limited to values.
                this.SpreadSheet.Protect = true;
                this.SpreadSheet.AutoClipboard = true;
                this.SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;
                this.SpreadSheet.CanUserDragDrop = false;
                this.SpreadSheet.CanUserDragFill = false;
                this.SpreadSheet.CanUserEditFormula = false;
                this.SpreadSheet.ShowDragDropTip = false;
                this.SpreadSheet.ShowDragFillTip = false;
                this.SpreadSheet.TabStripEditable = false;
                this.SpreadSheet.TabStripInsertTab = false;
                this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                this.SpreadSheet.ActiveSheet.Protect = true;
                this.SpreadSheet.ActiveSheet.AutoGenerateColumns = false;
                // Header rows and columns are removed only on the asynchronous path.
                this.SpreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
                this.SpreadSheet.ActiveSheet.ColumnHeader.RowCount = 0;
                // The header block starts hidden, so the preview opens on the data area. Export
                // shows it only for the time of the save.
                SetBiaoTouVisible(false);

                // Filling must come after LoadSSXML. OpenXml replaces the workbook with the
                // template, and it would overwrite any values written before it.
                LoadDataOrTemporaryData();

                // If any earlier step in the action throws, this line is not reached and the
                // loading indicator stays visible.
                this.IsLoadingVisible = false;
            }));
        }


        /// <summary>
        /// 加载电子表格数据文件和映射文件
        /// </summary>
        private void LoadSSXMLAndMappingSync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // Runs on the caller's thread, which must own the spreadsheet control since every step
            // below touches it directly.
            this.IsLoadingVisible = true;
            LoadingWaitContent = "加载表数据";
            LoadSSXML(SSXMLBuffer);
            LoadMapping(MappingBuffer);

            //基本控制
            this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
            this.SpreadSheet.Protect = true;
            this.SpreadSheet.AutoClipboard = true;
            this.SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.Values;
            this.SpreadSheet.CanUserDragDrop = false;
            this.SpreadSheet.CanUserDragFill = false;
            this.SpreadSheet.CanUserEditFormula = false;
            this.SpreadSheet.ShowDragDropTip = false;
            this.SpreadSheet.ShowDragFillTip = false;
            this.SpreadSheet.TabStripEditable = false;
            this.SpreadSheet.TabStripInsertTab = false;
            this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
            this.SpreadSheet.ActiveSheet.Protect = true;
            this.SpreadSheet.ActiveSheet.AutoGenerateColumns = false;

            // On this path the template's row and column headers are left as they are, and the
            // header block is not hidden.
            LoadDataOrTemporaryDataSync();

            this.IsLoadingVisible = false;
        }

        /// <summary>
        /// 设置SpreadSheeet表头单元格可视性
        /// </summary>
        /// <param name="visible"></param>
        private void SetBiaoTouVisible(bool visible)
        {
            // After Init, or before any load, the name is empty and the header rows are not
            // toggled.
            if (string.IsNullOrEmpty(TableDBName))
            {
                return;
            }
            // Rows 0 through 8 hold the header block, or 0 through 7 for z1 and z1f; they are
            // hidden in preview and shown only while exporting.
            int row = 8;
            if (TableDBName.ToLower() == "z1" || TableDBName.ToLower() == "z1f")
            {
                row = 7;
            }
            Worksheet sheet = SpreadSheet.ActiveSheet;
            // The loop bound is inclusive, so 9 rows are toggled for most tables and 8 for z1 and
            // z1f. The template must have at least that many rows.
            for (int i = 0; i <= row; i++)
            {
                sheet.Rows[i].IsVisible = visible;
            }
        }

        /// <summary>
        /// 根据行政地区查询某个表的数据
        /// 用于全省汇总
        /// </summary>
        /// <param name="dqdm"></param>
        /// <param name="zongBiaoMingCheng"></param>
        /// <returns></returns>
        public DataTable LoadDataTable(string dqdm, string zongBiaoMingCheng)
        {
            // This resets the unit and sets the level to null, so the query asks for all levels of
            // the region; the fields stay changed for later calls.
            MoneyChange = 1;
            DQDM = dqdm;
            Lsjbdm = null;
            TableDBName = zongBiaoMingCheng;
            // The result is returned directly and not stored in ReadDatatable, so the cached
            // preview data stays as it was even though DQDM, Lsjbdm, TableDBName and MoneyChange
            // have been changed.
            return LoadDataTable();
        }

        /// <summary>
        /// 从数据库里获得数据集
        /// </summary>
        /// <returns></returns>
        private DataTable LoadDataTable()
        {
            // No registered IDALZb implementation gives null. The callers in this class treat null
            // the same as a table with no rows.
            IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();
            if (dal == null)
            {
                return null;
            }
            return dal.LoadDataTable(TableDBName, DQDM, Lsjbdm);
        }

        /// <summary>
        /// 填充控件SpreadSheet的表头信息和表格主体数据
        /// </summary>
        private void LoadDataOrTemporaryData()
        {
            // ReadDatatable is cached until Init, so a second Load on the same instance reuses the
            // earlier query whatever the new table or region.
            if (ReadDatatable == null)
            {
                // The query runs with the current TableDBName, DQDM and Lsjbdm. Load and LoadSync
                // set all three just before this point.
                ReadDatatable = LoadDataTable();      //查询出某个综合表的全部数据存到ReadDatatable表中
            }
            // A null or row-less result takes the empty path. That path still writes the titles,
            // unit labels and blank notes, then tells the user the table has no data.
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0)
            {
                IsEmptyGC = false;
                this.FillSpreadSheet();
            }
            else
            {
                this.FillSpreadSheetEmpty();
                // The message box opens after the empty fill, on the dispatcher, so the sheet
                // already shows its headers behind it.
                MessageBox.Show("当前表数据为空！", "提示", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 填充控件SpreadSheet的表头信息和表格主体数据
        /// </summary>
        private void LoadDataOrTemporaryDataSync()
        {
            // Same caching rule as the queued version: a table cached from an earlier load is
            // reused without querying again.
            if (ReadDatatable == null)
            {
                ReadDatatable = LoadDataTable();      //查询出某个综合表的全部数据存到ReadDatatable表中
            }
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0)
            {
                IsEmptyGC = false;
                this.FillSpreadSheet();
            }
            else
            {
                this.FillSpreadSheetEmpty();
            }
        }

        /// <summary>
        /// Shows the cached rows again at a new unit factor without querying the database. The
        /// factor is stored first because both fill methods read MoneyChange. For example,
        /// ReFillSpreedSheet(0.0001) turns a raw 1234567 into 123 under a "万元" label.
        /// </summary>
        public void ReFillSpreedSheet(double Moneychange)
        {
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0)
            {
                // The template is not reloaded. Cells are overwritten in place, and rows appended
                // by an earlier fill already count in RowCount, so they are not added a second
                // time.
                this.MoneyChange = Moneychange;
                this.FillSpreadSheet();
            }
            else
            {
                this.MoneyChange = Moneychange;
                this.FillSpreadSheetEmpty();
            }
        }

        /// <summary>
        /// 当取出某综合表的数据为空时，按数据库中的表头信息给无数据的表格赋予空值。
        /// </summary>
        private void FillSpreadSheetEmpty()
        {
            // Mirrors FillSpreadSheet for an empty result: the headers, units and captions are
            // set, and the notes are shown with blank amounts and only the unit prefix.
            string TableName = TableDBName.ToLower();
            // Here the empty-table checks compare the lower-cased name, so the name's case from
            // LoadSync does not matter.
            string wuj_sz = string.Empty;
            string gjhzcy_sz = string.Empty;
            // Notes are prepared only for Lsjbdm "1" or "2" together with a plain z2-family name.
            // In every other case both templates stay empty and the note block at the end is
            // skipped.
            if (Lsjbdm == "1")
            {
                if (TableName == "z2_1_1" || TableName == "z2_1_2" || TableName == "z2_2" || TableName == "z2" || TableName == "z2_1")
                {//中央属地方
                    wuj_sz = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    gjhzcy_sz = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }
            }
            else if (Lsjbdm == "2")
            {
                if (TableName == "z2_1_1" || TableName == "z2_1_2" || TableName == "z2_2" || TableName == "z2" || TableName == "z2_1")
                {//地方属中央
                    wuj_sz = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    gjhzcy_sz = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                }
            }
            // Row and column come only from the z01 mapping entry. Without that entry they stay
            // -1, and nothing is frozen.
            int wuj_row = -1;
            int wuj_column = -1;
            int gjhzcy_row = -1;
            int gjhzcy_column = -1;
            string DBName = string.Empty;
            ExcelOrgDBNameMapping item = null;
            CellRange range;
            Cell CRange;
            StringBuilder msg = new StringBuilder();

            // Each mapping entry matches at most one branch, because every branch ends in
            // continue. Entries that match none fall through to the title assignment at the bottom
            // of the loop.
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                item = Mapping.Mappings[i];
                DBName = item.DBName;
                if (DBName == ExcelMacros.hide)
                {//过
                    continue;
                }
                if (DBName == ExcelMacros.z01)
                {//冻结表格的行和列
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    wuj_row = range.Row;
                    wuj_column = range.Column;
                    SpreadSheet.ActiveSheet.FrozenColumnCount = wuj_column;
                    SpreadSheet.ActiveSheet.FrozenRowCount = wuj_row;
                    continue;
                }
                // On the empty path the ylb layout and the region name are both skipped. No rows
                // are appended, and the region cell keeps its template text.
                if (DBName == ExcelMacros.ylb || DBName == ExcelMacros.dqmc)
                {//过滤掉药卷表，共后面填充，都不用处理
                    continue;
                }
                // For example a caption "面积（平方米）" with factor 0.0001 keeps "面积" and becomes
                // "面积（万平方米）".
                if (DBName == ExcelMacros.InPFM)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        // The caption cell must hold a value; Value.ToString() on an empty cell
                        // throws, so every unit-suffix entry has to point at a filled caption.
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（平方米）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千平方米）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万平方米）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿平方米）";
                        }
                    }
                    continue;
                }
                // Person-count captions get 人, 千人, 万人 or 亿人 for the four known factors.
                if (DBName == ExcelMacros.InREN)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（人）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千人）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万人）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿人）";
                        }
                    }
                    continue;
                }
                // Item-count captions get 个, 千个, 万个 or 亿个 for the four known factors.
                if (DBName == ExcelMacros.InGE)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（个）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千个）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万个）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿个）";
                        }
                    }
                    continue;
                }
                // Volume-count captions get 册, 千册, 万册 or 亿册 for the four known factors.
                if (DBName == ExcelMacros.InCE)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（册）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千册）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万册）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿册）";
                        }
                    }
                    continue;
                }
                // Money captions get 元, 千元, 万元 or 亿元 for the four known factors.
                if (DBName == ExcelMacros.InMoney)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（元）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千元）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万元）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿元）";
                        }
                    }
                    continue;
                }
                // For example "z5_1" has '5' as its second character, so factor 0.0001 writes "单
                // 位：万人". A name like "z6" gets no unit label at all.
                if (DBName == ExcelMacros.Money)
                {
                    if (TableName[1] != '5' && TableName[1] != '6')
                    {
                        range = ExcelRangeToCellRange(item.ExcelRange);
                        CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (MoneyChange == 1)
                        {
                            CRange.Value = "单    位：元";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            CRange.Value = "单    位：千元";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            CRange.Value = "单    位：万元";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            CRange.Value = "单    位：亿元";
                        }
                    }
                    if (TableName[1] == '5')
                    {
                        range = ExcelRangeToCellRange(item.ExcelRange);
                        CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (MoneyChange == 1)
                        {
                            CRange.Value = "单    位：人";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            CRange.Value = "单    位：千人";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            CRange.Value = "单    位：万人";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            CRange.Value = "单    位：亿人";
                        }
                    }
                    // TableName[1] needs a name of at least two characters; a shorter one throws
                    // IndexOutOfRange.
                    if (TableName != "z1" && TableName != "z1f" && TableName[1] != '7' && TableName[1] != '8' && TableName != "z9" && TableName != "z10" && TableName != "zb1")
                    {
                        range = ExcelRangeToCellRange(item.ExcelRange);
                        // The caption is read five rows above the unit label, so the Money cell
                        // must be at least five rows down and the caption cell must hold text.
                        CRange = SpreadSheet.ActiveSheet.Cells[range.Row - 5, range.Column];
                        string WZ = CRange.Value.ToString();
                        if (!WZ.Contains('-'))
                        {
                            // Lower-case stripping, for example "z3j_1" becomes "3_1" and then
                            // "3-1". The part before the first '-' is "3", so a caption "教财综3表"
                            // becomes "教财综3-1表".
                            string Biao = TableName.Replace("_xzhz", "");
                            Biao = Biao.Replace("z", "");
                            Biao = Biao.Replace("j", "");
                            Biao = Biao.Replace("f", "");
                            Biao = Biao.Replace("a", "");
                            Biao = Biao.Replace("b", "");
                            Biao = Biao.Replace("c", "");
                            Biao = Biao.Replace("_", "-");
                            int k;
                            // k stops at the first '-' or at the length. For a name with no
                            // underscore, such as "z4", s is the whole "4" and the caption is
                            // replaced by itself.
                            for (k = 0; k < Biao.Length; k++)
                            {
                                if (Biao[k] == '-')
                                {
                                    break;
                                }
                            }
                            string s = Biao.Substring(0, k);
                            // String.Replace changes every occurrence of s in the caption, not
                            // only the first one.
                            WZ = WZ.Replace(s, Biao);
                            WZ = WZ.Replace("-xzhz", "");
                            CRange.Value = WZ;
                        }
                    }
                    continue;
                }

                //综合表名称 全部跳转到这部分赋值
                string biaoti = string.Empty;
                // A null data-access resolution leaves biaoti empty, which is not null, so the
                // cell is still overwritten with empty text.
                IDALZb dal = DALResolver.Instance.Resolve<IDALZb>();
                if (dal != null)
                {
                    // The title lookup gets the stored name with "_xzhz" removed but its case
                    // kept. FillSpreadSheet instead passes the lower-case name with the suffix
                    // still on.
                    biaoti = dal.Selectbiaoti2(TableDBName.Replace("_xzhz", ""), this.Lsjbdm);
                }
                object values = biaoti;
                if (values != null && values != DBNull.Value)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (CRange == null)
                    {
                        // Missing cells are collected here, but this method never shows the
                        // collected text.
                        msg.Append("找不到字段名:" + DBName + " 的单元格\r\n");
                    }
                    else
                    {
                        CRange.Value = values.ToString();
                    }
                }
            }

            //补充资料在无数据时只显示单位
            if (wuj_sz != string.Empty && gjhzcy_sz != string.Empty)
            {
                // Note positions are the same offsets used for data tables: 32 and 33 rows below
                // the start cell, 2 columns left.
                gjhzcy_row = wuj_row + 32;
                gjhzcy_column = wuj_column - 2;
                CRange = SpreadSheet.ActiveSheet.Cells[gjhzcy_row, gjhzcy_column];
                string Danweish = string.Empty;
                if (MoneyChange == 1)
                {
                    Danweish = "";
                }
                else if (MoneyChange == 0.001)
                {
                    Danweish = "千";
                }
                else if (MoneyChange == 0.0001)
                {
                    Danweish = "万";
                }
                else if (MoneyChange == 0.00000001)
                {
                    Danweish = "亿";
                }
                // For a factor outside the four known ones, Danweish stays empty and the notes
                // read plain 元, matching the unchanged captions.
                string emptyValue = string.Empty;
                // Ten empty amounts fill {0} through {9}, and {10} still takes the unit prefix.
                wuj_sz = string.Format(wuj_sz, emptyValue, emptyValue, emptyValue, emptyValue, emptyValue, emptyValue, emptyValue, emptyValue, emptyValue, emptyValue, Danweish);
                CRange.Value = wuj_sz;
                gjhzcy_row = wuj_row + 33;
                CRange = SpreadSheet.ActiveSheet.Cells[gjhzcy_row, gjhzcy_column];
                // The second sentence gets an empty amount and the same prefix. For example,
                // factor 0.0001 ends it with "      万元。".
                gjhzcy_sz = string.Format(gjhzcy_sz, emptyValue, Danweish);
                CRange.Value = gjhzcy_sz;
            }
        }

        /// <summary>
        /// 填充控件SpreadSheet的表头信息和表格主体数据
        /// </summary>
        private void FillSpreadSheet()
        {
            // Expects Mapping to have been loaded by LoadMapping; a null Mapping throws on the
            // first loop.
            string TableName = TableDBName.ToLower();
            // The lower-cased name drives every comparison below. The title lookup also uses it,
            // so a suffixed name keeps "_xzhz" there.
            string wuj_sz = string.Empty;
            string gjhzcy_sz = string.Empty;
            if (Lsjbdm == "1")
            {
                // The "_xzhz" variants also get the notes here, but FillSpreadSheetEmpty checks
                // only the plain names.
                if (TableName == "z2_1_1" || TableName == "z2_1_2" || TableName == "z2_2" || TableName == "z2" || TableName == "z2_1" || TableName == "z2_1_1_xzhz" || TableName == "z2_1_2_xzhz" || TableName == "z2_2_xzhz" || TableName == "z2_xzhz" || TableName == "z2_1_xzhz")
                {//中央属地方
                    wuj_sz = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    gjhzcy_sz = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }
            }
            else if (Lsjbdm == "2")
            {
                if (TableName == "z2_1_1" || TableName == "z2_1_2" || TableName == "z2_2" || TableName == "z2" || TableName == "z2_1" || TableName == "z2_1_1_xzhz" || TableName == "z2_1_2_xzhz" || TableName == "z2_2_xzhz" || TableName == "z2_xzhz" || TableName == "z2_1_xzhz")
                {//地方属中央
                    wuj_sz = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    gjhzcy_sz = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                }

            }

            // Set by a "ylb" mapping entry. It turns on row growth past the template and writes
            // the sequence-number and name columns beside each data row.
            bool wusji = false;
            int wuj_row = -1;
            int wuj_column = -1;
            string DBName = string.Empty;
            ExcelOrgDBNameMapping item = null;
            CellRange range;
            Cell CRange;
            // Collects every mapping entry whose cell could not be found; after the loop it is
            // shown in one message box.
            StringBuilder msg = new StringBuilder();

            // Rows are written only after this loop. The z01 and ylb entries can therefore appear
            // anywhere in the mapping list and still affect the data placement.
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                item = Mapping.Mappings[i];
                DBName = item.DBName;
                if (DBName == ExcelMacros.hide)
                {//过
                    continue;
                }
                // The z01 entry gives the top-left data cell. Rows and columns before it are
                // frozen, and every data and note position is taken relative to it; when it is
                // absent, no data is written.
                if (DBName == ExcelMacros.z01)
                {//冻结表格的行和列
                    // Freezing uses the start cell's row and column as counts. A start cell at row
                    // 9, column 3 freezes rows 0 to 8 and columns 0 to 2, so the title block and
                    // row labels stay in view.
                    range = ExcelRangeToCellRange(item.ExcelRange);     //表格起始单元格、表格起始行列位置信息
                    wuj_row = range.Row;
                    wuj_column = range.Column;
                    SpreadSheet.ActiveSheet.FrozenColumnCount = wuj_column;
                    SpreadSheet.ActiveSheet.FrozenRowCount = wuj_row;
                    continue;
                }
                // This only flags the row-expansion layout; the "ylb" entry itself writes no cell.
                if (DBName == ExcelMacros.ylb)
                {//记住药卷表，后面填充
                    wusji = true;
                    continue;
                }
                if (DBName == ExcelMacros.InPFM)
                {
                    // Unit-suffix entries rewrite the text after the first full-width '（' and
                    // leave captions without one unchanged. A MoneyChange outside the four known
                    // factors leaves the caption as it is.
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（平方米）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千平方米）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万平方米）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿平方米）";
                        }
                    }
                    continue;
                }
                if (DBName == ExcelMacros.InREN)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（人）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千人）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万人）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿人）";
                        }
                    }
                    continue;
                }
                if (DBName == ExcelMacros.InGE)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（个）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千个）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万个）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿个）";
                        }
                    }
                    continue;
                }
                if (DBName == ExcelMacros.InCE)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（册）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千册）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万册）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿册）";
                        }
                    }
                    continue;
                }
                if (DBName == ExcelMacros.InMoney)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    // For example "经费合计（元）" with factor 0.001 becomes "经费合计（千元）", which matches
                    // the values written at that factor.
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (MoneyChange == 1)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（元）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（千元）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（万元）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string WZ = CRange.Value.ToString();
                        int k = WZ.IndexOf('（');
                        if (k != -1)
                        {
                            CRange.Value = WZ.Substring(0, k) + "（亿元）";
                        }
                    }
                    continue;
                }
                if (DBName == ExcelMacros.Money)
                {
                    // Tables whose second character is '6' get no "单位" text here, and those with
                    // '5' get people units instead of money.
                    if (TableName[1] != '5' && TableName[1] != '6')
                    {
                        range = ExcelRangeToCellRange(item.ExcelRange);
                        CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (MoneyChange == 1)
                        {
                            CRange.Value = "单    位：元";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            CRange.Value = "单    位：千元";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            CRange.Value = "单    位：万元";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            CRange.Value = "单    位：亿元";
                        }
                    }
                    // This check is separate from the one above, so only one of the two label
                    // blocks can apply to a given name.
                    if (TableName[1] == '5')
                    {
                        range = ExcelRangeToCellRange(item.ExcelRange);
                        CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (MoneyChange == 1)
                        {
                            CRange.Value = "单    位：人";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            CRange.Value = "单    位：千人";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            CRange.Value = "单    位：万人";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            CRange.Value = "单    位：亿人";
                        }
                    }
                    // The cell 5 rows above the unit label holds the table-number caption. Unless
                    // it already has a '-', its leading number is swapped for the full dashed
                    // number; for example, "z2_1_1" turns into "2-1-1", and the "2" in the caption
                    // is replaced by it.
                    if (TableName != "z1" && TableName != "z1f" && TableName[1] != '7' && TableName[1] != '8' && TableName != "z9" && TableName != "z10" && TableName != "zb1")
                    {
                        range = ExcelRangeToCellRange(item.ExcelRange);
                        CRange = SpreadSheet.ActiveSheet.Cells[range.Row - 5, range.Column];
                        string WZ = CRange.Value.ToString();
                        if (!WZ.Contains('-'))
                        {
                            // This uses upper case; the "_xzhz" suffix is removed before the
                            // letters are stripped, as on the empty-table path
                            // (FillSpreadSheetEmpty), which works in lower case.
                            string Biao = TableName.Replace("_xzhz", "").ToUpper();
                            Biao = Biao.Replace("Z", "");
                            Biao = Biao.Replace("J", "");
                            Biao = Biao.Replace("F", "");
                            Biao = Biao.Replace("A", "");
                            Biao = Biao.Replace("B", "");
                            Biao = Biao.Replace("C", "");
                            Biao = Biao.Replace("_", "-");
                            int k;
                            for (k = 0; k < Biao.Length; k++)
                            {
                                if (Biao[k] == '-')
                                {
                                    break;
                                }
                            }
                            // If the stripped name has no '-', k ends at its length and s is the
                            // whole number, so the caption is replaced by itself.
                            string s = Biao.Substring(0, k);
                            // Every occurrence of s in the caption is replaced, not just the first
                            // one.
                            WZ = WZ.Replace(s, Biao);
                            WZ = WZ.Replace("-xzhz", "");
                            CRange.Value = WZ;
                        }
                    }
                    continue;
                }
                // The region name replaces the template text in this cell. Left alignment is
                // applied whenever DQDM has text, even when no IDALRegion is resolved and the cell
                // keeps its template value.
                if (DBName == ExcelMacros.dqmc)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (CRange == null)
                    {
                        msg.Append("找不到字段名:" + DBName + " 的单元格\r\n");
                        continue;
                    }
                    // The region name is looked up only when DQDM has non-blank text; otherwise
                    // the template cell stays as it is and TianBaoDanWei is not changed.
                    if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                    {
                        //从数据库取地区代码的全称
                        IDALRegion dao = DALResolver.Instance.Resolve<IDALRegion>();
                        if (dao != null)
                        {
                            CRange.Value = dao.SelectDQMC(DQDM);
                            TianBaoDanWei = CRange.Value.ToString();
                        }
                        CRange.HorizontalAlignment = CellHorizontalAlignment.Left;
                    }
                    continue;
                }
                //综合表名称 全部跳转到这部分赋值
                object values = DALResolver.Instance.Resolve<IDALZb>().Selectbiaoti2(TableName, Lsjbdm);
                // Only a null title skips the write. An empty title still overwrites the template
                // cell with empty text.
                if (values != null)
                {
                    range = ExcelRangeToCellRange(item.ExcelRange);
                    // Every remaining mapping entry receives the same title text from
                    // Selectbiaoti2, whatever its DBName is.
                    CRange = SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (CRange == null)
                    {
                        msg.Append("找不到字段名:" + DBName + " 的单元格\r\n");
                        continue;
                    }
                    CRange.Value = values.ToString();
                }
            }
            // wuj_r is reused as a scratch row index, first for the row-growth check and then for
            // each written row.
            int wuj_r = -1;
            int wuj_c = -1;
            string StrColumn = string.Empty;
            if (wuj_row != -1 && wuj_column != -1)
            {
                if (wusji)
                {
                    // When the "ylb" mapping is present, rows are placed by data row count from
                    // the start cell; if the last target row (start row + row count - 1) reaches
                    // past the template, rows are appended. For example, with a start row of 10,
                    // 50 data rows and a 40-row template, row 59 is the last one, so 20 rows are
                    // added at index 40.
                    wuj_r = ReadDatatable.Rows.Count + wuj_row - 1;
                    // RowCount before growth. Target row indices at or past it do not exist yet in
                    // the template.
                    int caij = SpreadSheet.ActiveSheet.RowCount;
                    int zuihj = 0;
                    if (wuj_r >= caij)
                    {
                        zuihj = wuj_r;
                        // AddRows inserts at the current end, so the appended block covers indices
                        // caij through wuj_r, the last data row.
                        SpreadSheet.ActiveSheet.AddRows(caij, wuj_r - caij + 1);
                        double height = 0;
                        // New rows copy the height of the last template row, so that row must
                        // exist (RowCount of at least 1) before rows are appended.
                        height = SpreadSheet.ActiveSheet.Rows[caij - 1].Height;
                        for (int k = caij; k <= zuihj; k++)
                        {
                            // Each appended row gets the template's last row height, so the grown
                            // area matches the existing layout.
                            SpreadSheet.ActiveSheet.Rows[k].Height = height;
                        }
                        // The border range starts one row above the appended block so the joint
                        // with the template's last row is drawn too; its row count is (last row -
                        // old count + 2).
                        SpreadSheet.ActiveSheet.SetBorder(new CellRange(caij - 1, 0, zuihj - caij + 2, SpreadSheet.ActiveSheet.ColumnCount), new BorderLine(Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);
                    }
                }
                for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                {
                    // xuhao must parse as an integer in every row. A DBNull value gives an empty
                    // string, which throws a FormatException and stops the fill partway through
                    // the sheet.
                    int xh = int.Parse(ReadDatatable.Rows[i]["xuhao"].ToString());
                    // The row with xuhao 0 carries no grid values; it only feeds the two
                    // supplementary-note sentences, and only for the z2 family of tables with
                    // Lsjbdm "1" or "2".
                    if (xh == 0 && wuj_sz != string.Empty && gjhzcy_sz != string.Empty)
                    {
                        // The notes sit at fixed offsets from the frozen start cell: 32 and 33
                        // rows down, 2 columns left. The template layout must keep that gap, or
                        // the sentences overwrite grid cells.
                        wuj_r = wuj_row + 32;
                        wuj_c = wuj_column - 2;
                        CRange = SpreadSheet.ActiveSheet.Cells[wuj_r, wuj_c];
                        // double.Parse throws on an empty or DBNull cell, so z01 through z11 must
                        // all hold numbers in the xuhao-0 row.
                        double z01 = double.Parse(ReadDatatable.Rows[i]["z01"].ToString());
                        double z02 = double.Parse(ReadDatatable.Rows[i]["z02"].ToString());
                        double z03 = double.Parse(ReadDatatable.Rows[i]["z03"].ToString());
                        double z04 = double.Parse(ReadDatatable.Rows[i]["z04"].ToString());
                        double z05 = double.Parse(ReadDatatable.Rows[i]["z05"].ToString());
                        double z06 = double.Parse(ReadDatatable.Rows[i]["z06"].ToString());
                        double z07 = double.Parse(ReadDatatable.Rows[i]["z07"].ToString());
                        double z08 = double.Parse(ReadDatatable.Rows[i]["z08"].ToString());
                        double z09 = double.Parse(ReadDatatable.Rows[i]["z09"].ToString());
                        double z10 = double.Parse(ReadDatatable.Rows[i]["z10"].ToString());
                        double z11 = double.Parse(ReadDatatable.Rows[i]["z11"].ToString());

                        string Danweish = string.Empty;
                        if (MoneyChange == 1)
                        {
                            Danweish = "";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            Danweish = "千";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            Danweish = "万";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            Danweish = "亿";
                        }
                        // The note amounts are scaled by the same factor as the grid. For example,
                        // a raw 25000 at factor 0.001 becomes 25, shown as "25   千元".
                        z01 *= MoneyChange;
                        z02 *= MoneyChange;
                        z03 *= MoneyChange;
                        z04 *= MoneyChange;
                        z05 *= MoneyChange;
                        z06 *= MoneyChange;
                        z07 *= MoneyChange;
                        z08 *= MoneyChange;
                        z09 *= MoneyChange;
                        z10 *= MoneyChange;
                        z11 *= MoneyChange;

                        string z01Value = string.Empty;
                        string z02Value = string.Empty;
                        string z03Value = string.Empty;
                        string z04Value = string.Empty;
                        string z05Value = string.Empty;
                        string z06Value = string.Empty;
                        string z07Value = string.Empty;
                        string z08Value = string.Empty;
                        string z09Value = string.Empty;
                        string z10Value = string.Empty;
                        string z11Value = string.Empty;
                        // In hundred-million units, values keep two decimals; for example,
                        // 123456789 yuan × 0.00000001 gives "1.23". Every other unit rounds to a
                        // whole number, with halves rounded away from zero.
                        if (Danweish == "亿")
                        {
                            z01Value = Math.Round(z01, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z02Value = Math.Round(z02, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z03Value = Math.Round(z03, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z04Value = Math.Round(z04, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z05Value = Math.Round(z05, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z06Value = Math.Round(z06, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z07Value = Math.Round(z07, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z08Value = Math.Round(z08, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z09Value = Math.Round(z09, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z10Value = Math.Round(z10, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            z11Value = Math.Round(z11, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                        }
                        else
                        {
                            z01Value = Math.Round(z01, 0, MidpointRounding.AwayFromZero).ToString();
                            z02Value = Math.Round(z02, 0, MidpointRounding.AwayFromZero).ToString();
                            z03Value = Math.Round(z03, 0, MidpointRounding.AwayFromZero).ToString();
                            z04Value = Math.Round(z04, 0, MidpointRounding.AwayFromZero).ToString();
                            z05Value = Math.Round(z05, 0, MidpointRounding.AwayFromZero).ToString();
                            z06Value = Math.Round(z06, 0, MidpointRounding.AwayFromZero).ToString();
                            z07Value = Math.Round(z07, 0, MidpointRounding.AwayFromZero).ToString();
                            z08Value = Math.Round(z08, 0, MidpointRounding.AwayFromZero).ToString();
                            z09Value = Math.Round(z09, 0, MidpointRounding.AwayFromZero).ToString();
                            z10Value = Math.Round(z10, 0, MidpointRounding.AwayFromZero).ToString();
                            z11Value = Math.Round(z11, 0, MidpointRounding.AwayFromZero).ToString();
                        }
                        // Placeholders {0} through {9} take z01 through z10, and {10} is the unit
                        // prefix. z11 goes only into the second sentence as {0}.
                        wuj_sz = string.Format(wuj_sz, z01Value, z02Value, z03Value, z04Value, z05Value, z06Value, z07Value, z08Value, z09Value, z10Value, Danweish);
                        CRange.Value = wuj_sz;
                        wuj_r = wuj_row + 33;
                        wuj_c = wuj_column - 2;
                        CRange = SpreadSheet.ActiveSheet.Cells[wuj_r, wuj_c];
                        // After formatting, both note strings no longer hold placeholders. A
                        // second xuhao-0 row would format the finished text again and write the
                        // same sentences.
                        gjhzcy_sz = string.Format(gjhzcy_sz, z11Value, Danweish);
                        CRange.Value = gjhzcy_sz;
                    }
                    // Rows with a negative xuhao are skipped along with the note row.
                    if (xh > 0)
                    {
                        // For these table families, xuhao is not in sheet order, so the position
                        // comes from the data row index instead. This depends on the query
                        // returning rows already in display order.
                        if (TableName.StartsWith("z7") || TableName.StartsWith("z8") || TableName.StartsWith("z9") || TableName.StartsWith("z10") || TableName.StartsWith("z14"))
                        {//这几个表格的xh不按顺序，所以用当前行数
                            xh = i + 1;
                        }

                        // xuhao is 1-based. xuhao 1 lands on the frozen start row, and xuhao n
                        // lands n-1 rows below it.
                        wuj_r = wuj_row + xh - 1;
                        // Data starts at the frozen start column. For example, xuhao 3 with start
                        // cell (10, 4) writes row 12 from column 4 rightward.
                        wuj_c = wuj_column;
                        // num counts from 1 and builds the names z01 to z09, then z10, z11 and so
                        // on, so at most 99 columns fit the two-digit pattern before names grow to
                        // three digits.
                        int num = 1;
                        if (wusji)
                        {
                            // With the "ylb" layout, the two columns left of the data hold a
                            // two-digit sequence number (for example, 7 becomes "07") and the xxmc
                            // name.
                            CRange = SpreadSheet.ActiveSheet.Cells[wuj_r, wuj_c - 1];
                            // The D2 format pads to two digits: 7 becomes "07", and 123 stays
                            // "123".
                            CRange.Value = string.Format("{0:D2}", xh);
                            CRange.HorizontalAlignment = CellHorizontalAlignment.Center;
                            CRange = SpreadSheet.ActiveSheet.Cells[wuj_r, wuj_c - 2];
                            // When the ylb layout is used, the result must contain an xxmc column;
                            // the DataRow indexer throws for a missing column name.
                            CRange.Value = ReadDatatable.Rows[i]["xxmc"].ToString();
                            CRange.HorizontalAlignment = CellHorizontalAlignment.Left;
                        }
                        // Columns are read as z01, z02, … until the first missing name, so a gap
                        // in the numbering ends the row early. The cell column advances in step
                        // with the number.
                        while (true)
                        {
                            if (num < 10)
                            {
                                StrColumn = "z0" + num;
                            }
                            else
                            {
                                StrColumn = "z" + num;
                            }
                            if (!ReadDatatable.Columns.Contains(StrColumn))
                            {
                                break;
                            }
                            CRange = SpreadSheet.ActiveSheet.Cells[wuj_r, wuj_c];
                            // Alignment is set before the value check, so a zero-valued cell is
                            // still right-aligned even though its content is left unchanged.
                            CRange.HorizontalAlignment = CellHorizontalAlignment.Right;
                            wuj_c++;
                            // StrColumn now holds the cell text, which must parse as a double. A
                            // DBNull value becomes an empty string and makes double.Parse throw.
                            StrColumn = ReadDatatable.Rows[i][StrColumn].ToString();
                            // Values of exactly zero are skipped and leave the template cell as it
                            // was, which shows as blank instead of 0.
                            double temp = double.Parse(StrColumn);
                            if (temp != 0)
                            {
                                // In tables whose second character is '5', the first column is a
                                // count shown unscaled, whatever the unit.
                                if (TableName[1] == '5' && num == 1)
                                {
                                    // For example a '5' table at factor 0.0001 still shows its
                                    // first column as the full count, while later columns are
                                    // scaled.
                                    CRange.Formatter = new GeneralFormatter("0");
                                    CRange.Value = Math.Round(temp, 0, MidpointRounding.AwayFromZero);
                                }
                                else if (MoneyChange == 0.00000001)
                                {
                                    CRange.Formatter = new GeneralFormatter("0.00");
                                    // Scaling happens at display time from the raw ReadDatatable
                                    // values, so ReFillSpreedSheet can change units without
                                    // querying again.
                                    CRange.Value = Math.Round(temp * MoneyChange, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    // Every other factor stores a whole number with a "0" format.
                                    // For example, a raw 2.5 at factor 1 becomes 3 and -2.5
                                    // becomes -3.
                                    CRange.Formatter = new GeneralFormatter("0");
                                    CRange.Value = Math.Round(temp * MoneyChange, 0, MidpointRounding.AwayFromZero);
                                }
                            }
                            num++;
                        }
                    }
                }
            }
            // Missing-cell messages are shown together after all writes, so the sheet is already
            // filled when the box appears.
            if (msg.Length > 0)
            {
                MessageBox.Show(msg.ToString());
            }
        }

        #region 转Excel区域处理行列
        /// <summary>
        /// 关于SSXML的Excel区域的一些操做
        /// </summary>
        /// <param name="ExcelRange"></param>
        /// <returns></returns>
        private CellRange ExcelRangeToCellRange(string[] ExcelRange)
        {
            // Callers read only Row and Column of the result, so parts [4] and [2] alone decide
            // where a value goes. A part that is not a whole number makes int.Parse throw.
            if (ExcelRange != null && ExcelRange.Length >= 6)
            {
                // ExcelRange is read as [2] first column, [3] last column, [4] first row, [5] last
                // row, all 0-based. Fewer than six parts returns null, and the caller then throws
                // on range.Row.
                return new CellRange(int.Parse(ExcelRange[4]), int.Parse(ExcelRange[2]), int.Parse(ExcelRange[5]), int.Parse(ExcelRange[3]));
            }

            // A null or short ExcelRange gives null here. Every caller then reads range.Row and
            // throws.
            return null;
        }

        #endregion

        #region 加载电子表格，加载映射

        /// <summary>
        /// 加载电子表格
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadSSXML(byte[] buffer)
        {
            // The buffer must not be null, since the MemoryStream constructor throws on a null
            // array. OpenXml replaces the control's workbook with the template read from it.
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                SpreadSheet.OpenXml(ms);
            }
        }

        /// <summary>
        /// 加载映射配置文件
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadMapping(byte[] buffer)
        {
            // The mapping bytes are decoded as UTF-8 text before deserialisation, so the XML must
            // be stored in that encoding.
            string mappingXml = string.Empty;
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                {
                    mappingXml = sr.ReadToEnd();
                }
            }
            // Mapping takes whatever XmlToObject returns, including null. Both fill methods loop
            // over Mapping.Mappings and need it non-null.
            Mapping = XmlSerializerHelper.XmlToObject<ExcelMapping>(mappingXml);
            if (Mapping != null && Mapping.Mappings != null)
            {
                // These dictionaries are built only when the XML has Mappings; otherwise they keep
                // their previous value, which is null after Init.
                MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                // Each entry needs an ExcelRange with at least five parts, or the key build throws
                // and the second dictionary is left half built.
                Mapping.Mappings.ForEach(item =>
                {
                    if (!MappingDic.ContainsKey(item.DBName))
                    {
                        MappingDic.Add(item.DBName, item);
                    }
                    // The row,column key uses the same [4]/[2] order as ExcelRangeToCellRange. For
                    // both dictionaries the first entry wins on a duplicate key, and keys ignore
                    // case.
                    string rowColumn = item.ExcelRange[4] + "," + item.ExcelRange[2];
                    if (!MappingRowColumnDic.ContainsKey(rowColumn))
                    {
                        MappingRowColumnDic.Add(rowColumn, item);
                    }
                });
            }
        }

        #endregion


        /// <summary>
        /// 设置表号
        /// </summary>
        private void SetBiaoHao()
        {
            // An empty name leaves BiaoHao unchanged, so it can still show the number from an
            // earlier Load.
            if (string.IsNullOrEmpty(TableDBName))
            {
                return;
            }
            string temp = string.Empty;
            // Lower-casing and removing "_xzhz" come first, so "Z2_XZHZ" and "z2" both become
            // "教财综2表".
            string biaoM = TableDBName.ToLower().Replace("_xzhz", "");
            if (biaoM == "zb1")
            {
                temp = "教财综补1表";
            }
            else
            {
                // Letters are replaced in order z, f, j, so "z3j_1" becomes "教财综3简-1表". "zb1" is
                // handled separately because otherwise its 'b' would stay.
                temp = biaoM.Replace("z", "教财综");
                temp = temp.Replace("f", "附");
                temp = temp.Replace("j", "简");
                temp = temp.Replace("_", "-");
                temp += "表";
            }
            // The property setter raises change notification, so a bound table-number label
            // updates as soon as Load runs, before the queued fill.
            this.BiaoHao = temp;
        }

    }
}
