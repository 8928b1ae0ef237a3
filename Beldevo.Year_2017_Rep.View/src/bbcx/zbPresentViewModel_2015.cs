/*
 * Loads an indicator report into a spreadsheet control and keeps the state needed to redraw, print
 * and export it. Each Load variant stores the table name, level code, region and unit factor. It
 * then opens the SSXML template, deserializes the mapping XML and locks the sheet down. After that
 * it fetches the DataTable once and hands it to FillSpreadSheet, or to FillSpreadSheetEmpty when
 * no rows come back. The mapping entries drive both fill methods: special DBName keys place the
 * frozen panes, unit labels, region name and table number, and the z01 entry anchors where data
 * rows land. ReFillSpreedSheet redraws from the cached table under a new unit factor, and Init
 * drops the cache so the next load starts over.
 */
using IxvoLia.Common;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
using IxvoLia.Model;
using IxvoLia.SSXML.Config;
using IxvoLia.Unity;
using Beldevo.Year_2017_Rep.View.xzhz;
using GalaSoft.MvvmLight.Command;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Beldevo.Year_2017_Rep.View.bbdy;
using log4net;
// Written for 004 from the 041 twin (IxvoLia.View.bbcx.zbPresentViewModel_2015): the indicator-table present
// view model, with the 2017 callers' two-decimal option and 指标解释 tooltips.
namespace Beldevo.Year_2017_Rep.View.bbcx
{

    /// <summary>
    /// 表页视图的ViewModel
    /// </summary>
    public class zbPresentViewModel_2015 : ViewModelBaseWithCommand
    {
        /// <summary>
        /// A single logger shared by every instance; in this class only the export command writes
        /// to it.
        /// </summary>
        protected static ILog log = LogManager.GetLogger(typeof(zbPresentViewModel_2015));
        #region 属性变量
        /// <summary>
        /// 是否需要添加中央其他收入
        /// </summary>
        public bool IsAddZhongYangQiTaShouRu { get; set; }

        /// <summary>
        /// 是否保留两位小数
        /// </summary>
        public bool IsRetainTwoDecimal { get; set; }

        /// <summary>
        /// 是否显示指标解释（查询条件中的勾选，打开时指标解释即为选中）
        /// </summary>
        public bool IsShowIndicatorExplain
        {
            // Both properties read and write the same backing field, so setting
            // IsShowIndicatorExplain raises the IndexInterpretationChecked change notification,
            // not one under its own name.
            get { return IndexInterpretationChecked; }
            set { IndexInterpretationChecked = value; }
        }

        /// <summary>
        /// Only stored and raised for binding; none of the shown methods read it.
        /// </summary>
        private bool _IndexInterpretationVisible;
        /// <summary>
        /// 指标解释是否可用（报表查询中打开时显示）
        /// </summary>
        public bool IndexInterpretationVisible
        {
            get { return _IndexInterpretationVisible; }
            set
            {
                _IndexInterpretationVisible = value;
                RaisePropertyChanged("IndexInterpretationVisible");
            }
        }

        /// <summary>
        /// Backing field behind both IndexInterpretationChecked and IsShowIndicatorExplain.
        /// </summary>
        private bool _IndexInterpretationChecked;
        /// <summary>
        /// 是否显示指标解释
        /// </summary>
        public bool IndexInterpretationChecked
        {
            get { return _IndexInterpretationChecked; }
            set
            {
                _IndexInterpretationChecked = value;
                RaisePropertyChanged("IndexInterpretationChecked");
            }
        }

        /// <summary>
        /// 指标解释的提示框（首次显示时在界面线程上创建：本模型也用于后台导出）
        /// </summary>
        private System.Windows.Controls.ToolTip CellToolTip;

        /// <summary>
        /// GC是否为空
        /// 默认是空的！
        /// </summary>
        public bool IsEmptyGC = true;

      
        #region 保存的数据
        /// <summary>
        /// 保存标表数据库名
        /// </summary>
        private string TableDBName = string.Empty;

        /// <summary>
        /// 保存地区代码
        /// </summary>
        private string DQDM = string.Empty;
        /// <summary>
        /// Unit code handed to the data access query. Only Load sets it (null when the argument is
        /// omitted), and Init clears it; the other load paths leave the previous value in place.
        /// </summary>
        private string DWDM = string.Empty;
        /// <summary>
        /// Level code. "1" and "2" choose between the two supplementary-note wordings in the fill
        /// methods, and the print command replaces an empty value with "3" before printing.
        /// </summary>
        private string Lsjbdm = string.Empty;
        /// <summary>
        /// Exposes the same field, so a value set here is what the next LoadDataTable or print call
        /// uses, unless a Load call overwrites it first.
        /// </summary>
        public string Lsjbdms
        {
            get { return Lsjbdm; }
            set { Lsjbdm = value; }
        }

        #region 金额单位折算
        /// <summary>
        /// 保存金额单位折算
        /// </summary>
        private double _MoneyChange = 1;

        /// <summary>
        /// 新的金额单位标
        /// </summary>
        public double MoneyChange
        {
            get { return this._MoneyChange; }
            set
            {
                // Records the factor being replaced before the new one is stored, even when the
                // value does not change. Example: setting 0.0001 while the factor is 1 leaves
                // OldMoneyChange at 1, and setting 0.0001 again makes it 0.0001.
                OldMoneyChange = this._MoneyChange;
                this._MoneyChange = value;
                this.RaisePropertyChanged("MoneyChange");
            }
        }
        #endregion

        #region 标表头
        /// <summary>
        /// 保存标表头
        /// </summary>
        private string _BiaoTou = string.Empty;

        /// <summary>
        /// 标表头的属性
        /// </summary>
        public string BiaoTou
        {
            get { return this._BiaoTou; }
            set
            {
                this._BiaoTou = value;
                this.RaisePropertyChanged("BiaoTou");
            }
        }

        /// <summary>
        /// 保存表表号
        /// </summary>
        private string _BiaoHao = string.Empty;

        /// <summary>
        /// 表表号的属性
        /// </summary>
        public string BiaoHao
        {
            get { return this._BiaoHao; }
            set
            {
                this._BiaoHao = value;
                this.RaisePropertyChanged("BiaoHao");
            }
        }

        /// <summary>
        /// 表填报单位的字段
        /// </summary>
        private string _TianBaoDanWei = string.Empty;

        /// <summary>
        /// Filled from the region name that the fill methods look up for the dqmc cell. The export
        /// file name embeds it, so it is empty until a fill has found a region name.
        /// </summary>
        public string TianBaoDanWei
        {
            get { return _TianBaoDanWei; }
            set
            {
                _TianBaoDanWei = value;
                this.RaisePropertyChanged("TianBaoDanWei");
            }
        }
        /// <summary>
        /// 获取或设置OldMoneyChange
        /// </summary>
        private double _OldMoneyChange = 1;

        /// <summary>
        /// Only the MoneyChange setter writes the backing field, so this value always lags one
        /// assignment behind MoneyChange.
        /// </summary>
        public double OldMoneyChange
        {
            get { return _OldMoneyChange; }
            private set { _OldMoneyChange = value; }
        }
        #endregion
        #endregion

        #region 属性
      
        /// <summary>
        /// Raised by the close command. With no subscriber, closing does nothing at all, not even
        /// Init.
        /// </summary>
        public event Action CloseexcelCmdHandler;

        /// <summary>
        /// 获取或设置Closeexcel
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _CloseexcelCmd;

        public RelayCommand<System.Windows.RoutedEventArgs> CloseexcelCmd
        {
            get
            {
                return _CloseexcelCmd;
            }
            set
            {
                _CloseexcelCmd = value;
                RaisePropertyChanged("CloseexcelCmd");
            }
        }

        /// <summary>
        /// 获取或设置Exportexcel
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _ExportexcelCmd;

        public RelayCommand<System.Windows.RoutedEventArgs> ExportexcelCmd
        {
            get
            {
                return _ExportexcelCmd;
            }
            set
            {
                _ExportexcelCmd = value;
                RaisePropertyChanged("ExportexcelCmd");
            }
        }

        /// <summary>
        /// 获取或设置Printexcel
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _SetPrintExcelCmd;

        public RelayCommand<System.Windows.RoutedEventArgs> SetPrintExcelCmd
        {
            get
            {
                return _SetPrintExcelCmd;
            }
            set
            {
                _SetPrintExcelCmd = value;
                RaisePropertyChanged("SetPrintExcelCmd");
            }
        }
        /// <summary>
        /// 获取或设置Printexcel
        /// </summary>
        private RelayCommand<System.Windows.RoutedEventArgs> _PrintExcelCmd;

        public RelayCommand<System.Windows.RoutedEventArgs> PrintExcelCmd
        {
            get
            {
                return _PrintExcelCmd;
            }
            set
            {
                _PrintExcelCmd = value;
                RaisePropertyChanged("PrintExcelCmd");
            }
        }
        private System.Windows.Visibility _btn_closeexcelvis;
        public System.Windows.Visibility btn_closeexcelvis
        {
            get { return _btn_closeexcelvis; }
            set
            {
                _btn_closeexcelvis = value;
                RaisePropertyChanged("btn_closeexcelvis");
            }
        }
        /// <summary>
        /// 获取或设置UnitVisible
        /// </summary>
        private System.Windows.Visibility _IsUnitVisible = System.Windows.Visibility.Collapsed;

        public System.Windows.Visibility IsUnitVisible
        {
            get { return _IsUnitVisible; }
            set
            {
                _IsUnitVisible = value;
                RaisePropertyChanged("IsUnitVisible");
            }
        }
        private bool _IsLoadingVisible;
        public bool IsLoadingVisible
        {
            get { return _IsLoadingVisible; }
            set
            {
                _IsLoadingVisible = value;
                RaisePropertyChanged("IsLoadingVisible");
                // Turning the indicator on resets the wait text. Callers that want their own text
                // must set LoadingWaitContent afterwards, as the load methods do.
                if (value)
                {
                    LoadingWaitContent = "正在处理...";// 设置等待加载的提示语
                }
            }
        }

        /// <summary>
        /// 获取或设置LoadingWaitContent
        /// </summary>
        private string _LoadingWaitContent = "正在处理...";

        public string LoadingWaitContent
        {
            get { return _LoadingWaitContent; }
            set
            {
                _LoadingWaitContent = value;
                RaisePropertyChanged("LoadingWaitContent");
            }
        }

        /// <summary>
        /// 获取总表Datatable信息
        /// </summary>
        public System.Data.DataTable ZongBiaoDataTable
        {
            // Returns the cached table itself, so callers see null before the first load and after
            // Init, and see any rows the fill steps added.
            get
            {
                return this.ReadDatatable;
            }
        }
        #region 从ssxml文件
        /// <summary>
        /// 反序列化出来，与业务对象映射的实体
        /// </summary>
        public ExcelMapping Mapping { get; private set; }

        /// <summary>
        /// 从数据库名到指标名的字典
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingDic { get; private set; }

        /// <summary>
        /// 从坐标位置到指标名的字典
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }

        #endregion

        #endregion

        #region Field

        /// <summary>
        /// 保存从文件中读取的表数据
        /// </summary>
        private System.Data.DataTable ReadDatatable;

        /// <summary>
        /// 保存选择的EXCEL名称与路径（初始Excel）
        /// </summary>
        public string OutExcelFilePathEX = string.Empty;

        /// <summary>
        /// spreadSheet控件
        /// </summary>
        private GcSpreadSheet SpreadSheet;

        /// <summary>
        /// SpreadSheet控件的当前Sheet活动页
        /// </summary>
        public Worksheet SpreadActiveSheet;

        /// <summary>
        /// Row whose collapsed group the export expands before saving and collapses afterwards;
        /// zero skips both steps.
        /// </summary>
        private int hiderow;
        private int hidestep;
        /// <summary>
        /// Only Init touches this table, and it clears it when present.
        /// </summary>
        private System.Data.DataTable SortReadDataTable;

        /// <summary>
        /// 是否提示消息
        /// </summary>
        private bool Mesbo = true;
        private string Scholdif = string.Empty;

        #endregion

  


        #region 构造函数
        /// <summary>
        /// Resets the view model to its pre-load state. Flags and codes return to their defaults,
        /// the cached data and both mapping dictionaries are emptied and dropped, and the control
        /// references are released, so the next Load fetches fresh data and parses the template
        /// again. MoneyChange, OldMoneyChange, the title properties, the two-decimal option and the
        /// commands are left as they are.
        /// </summary>
        public void Init()
        {
            IsEmptyGC = true;
            this.Mesbo = true;
            this.Scholdif = string.Empty;
            if (this.SortReadDataTable != null)
            {
                // Clear empties the rows before the reference is dropped, so any other holder of
                // the same table (for example a ZongBiaoDataTable caller) sees it empty.
                this.SortReadDataTable.Clear();
                this.SortReadDataTable = null;
            }
            this.TableDBName = string.Empty;
            this.Lsjbdm = string.Empty;
            this.DQDM = string.Empty;
            this.DWDM = string.Empty;
            this.IsLoadingVisible = false;
            this.LoadingWaitContent = "正在处理...";
            if (this.ReadDatatable != null)
            {
                this.ReadDatatable.Clear();
                this.ReadDatatable = null;
            }
            // With the control references gone, the export command returns at once until the next
            // Load, and ShowToolTip stops before its lookup.
            this.SpreadActiveSheet = null;
            this.SpreadSheet = null;
            this.Mapping = null;
            if (this.MappingDic != null)
            {
                this.MappingDic.Clear();
                this.MappingDic = null;
            }
            if (this.MappingRowColumnDic != null)
            {
                this.MappingRowColumnDic.Clear();
                this.MappingRowColumnDic = null;
            }
        }
        /// <summary>
        /// Each command is created from an execute delegate only, so it has no CanExecute condition
        /// and is always enabled.
        /// </summary>
        public zbPresentViewModel_2015()
        {
            this.CloseexcelCmd = new RelayCommand<RoutedEventArgs>(this.CloseexcelCmdExcute);
            this.ExportexcelCmd = new RelayCommand<RoutedEventArgs>(this.ExportexcelCmdHandler);
            this.PrintExcelCmd = new RelayCommand<RoutedEventArgs>(this.PrintExcelCmdHandler);
            this.SetPrintExcelCmd = new RelayCommand<RoutedEventArgs>(this.SetPrintExcelCmdHandler);
        }

        #endregion

  

        #region 方法
        /// <summary>
        /// 打印Excel
        /// </summary>
        private void PrintExcelCmdHandler(RoutedEventArgs evt)
        {
            // An empty level code becomes "3" and stays stored for later calls; a null code is not
            // replaced and is passed on as null.
            if (this.Lsjbdm == "")
            {
                this.Lsjbdm = "3";
            }
            // Printing goes through the printer helper with the stored table name, region, level
            // and unit factor. It does not use the sheet currently shown in the control.
            BaoBiaoPrinterInterface.PrintZb(TableDBName, DQDM,Lsjbdm,MoneyChange);
        }

        //设置纸张
        private void SetPrintExcelCmdHandler(RoutedEventArgs evt)
        {
            BaoBiaoPrinterInterface.SetPrintConfig();
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        private void ExportexcelCmdHandler(RoutedEventArgs evt)
        {
            try
            {
                // Nothing to export before a Load or after Init.
                if (this.SpreadSheet == null) return;
                // Only the first sheet is exported; with any other sheet active, the command does
                // nothing and shows no message.
                if (this.SpreadSheet.IsInitialized && this.SpreadSheet.ActiveSheetIndex == 0)
                {
                    Microsoft.Win32.SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx|Excel files (*.xls)|*.xls";
                    saveFileDialog.FilterIndex = 1;

                    // The default file name is built from the region name filled by the dqmc
                    // mapping, the region code and BiaoHao, so its parts are only complete after a
                    // fill has run.
                    saveFileDialog.FileName = string.Format("2016_{0}_{1}_{2}", this.TianBaoDanWei, this.DQDM, this.BiaoHao);
                    if (saveFileDialog.ShowDialog() == true)
                    {
                        // A nonzero hiderow marks a grouped row range. It is expanded for the save
                        // so the file contains those rows, and collapsed again after the stream is
                        // closed.
                        if (this.hiderow != 0)
                        {
                            var group = this.SpreadSheet.ActiveSheet.RowRangeGroup.Find(this.hiderow, 0);
                            if (group != null)
                            {
                                this.SpreadSheet.ActiveSheet.RowRangeGroup.Expand(group, true);
                            }
                        }
                        // The header rows above the table are hidden on screen. They are shown for
                        // the save and hidden again once the file is written, so the exported
                        // sheet keeps its full header.
                        SetBiaoTouVisible(true);
                        System.IO.Stream stream = saveFileDialog.OpenFile();
                        string sheetName = saveFileDialog.SafeFileName;
                        // The format follows the chosen file name: a name ending in .xlsx is saved
                        // as Xlsx, and anything else as Xls.
                        ExcelFileFormat saveFormat = ExcelFileFormat.Xls;
                        if (sheetName.EndsWith(".xlsx"))
                        {
                            saveFormat = ExcelFileFormat.Xlsx;
                        }
                        else
                        {
                            saveFormat = ExcelFileFormat.Xls;
                        }
                      
                        // The sheet name is derived from the table name. Example: z2_1_xzhz drops
                        // _xzhz, z becomes 教财综 and the underscore becomes a hyphen, giving 教财综2-1.
                        // Letters j and f become 简 and 附, and ToUpper only changes the Latin
                        // letters that remain, as in 教财综B1 for zb1.
                        string bh = this.TableDBName.ToLower().Replace("_xzhz", "");
                        bh = bh.ToLower().Replace("z", "教财综");

                        bh = bh.ToLower().Replace("j", "简");
                        bh = bh.ToLower().Replace("f", "附");

                        bh = bh.Replace("_", "-");
                        this.SpreadSheet.ActiveSheet.Name = bh.ToUpper();
                        this.SpreadSheet.SaveExcel(stream, saveFormat, ExcelSaveFlags.NoFlagsSet | ExcelSaveFlags.UseBookPrintSettings | ExcelSaveFlags.DoNotSaveExceedingSheetData);
                        stream.Close();


                        if (this.hiderow != 0)
                        {
                            var group = this.SpreadSheet.ActiveSheet.RowRangeGroup.Find(this.hiderow, 0);
                            if (group != null)
                            {
                                this.SpreadSheet.ActiveSheet.RowRangeGroup.Expand(group, false);
                            }
                        }
                        SetBiaoTouVisible(false);
                        MessageBox.Show("导出成功!", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the loading indicator is cleared; the user gets no message
                // box on this path.
                log.Error("导出Excel方法【ExportexcelCmdHandler】出错", ex);
                this.IsLoadingVisible = false;
            }
        }

        /// <summary>
        /// 关闭当前Excel的命令执行体
        /// </summary>
        /// <param name="obj">命令入参</param>
        private void CloseexcelCmdExcute(RoutedEventArgs obj)
        {
            // Init runs after the subscribers return, so they can still read the loaded table,
            // mapping and codes while handling the close.
            if (CloseexcelCmdHandler != null)
            {
                CloseexcelCmdHandler();
                this.Init();
            }
        }

        /// <summary>
        /// 加载更新表页
        /// </summary>
        /// <param name="gssheet">GC控件</param>
        /// <param name="DBName">指标数据库名</param>
        /// <param name="SSXMLBuffer">SSXML格式的附件内容（二进制）</param>
        /// <param name="MappingBuffer">导入导出文件内容（二进制）</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="Moneychange">金额单位折算</param>
        /// <param name="Messagebo">是否提示消息</param>
        /// <param name="dwdm">单位代码</param>
        public void Load(GcSpreadSheet gssheet, string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdm, double Moneychange, bool Messagebo, string dwdm = null)
        {
            this.Mesbo = Messagebo;
            // The name is lowercased here so that the prefix checks and the comparisons with
            // lowercase literals in the fill methods match.
            this.TableDBName = DBName.ToLower();
            this.Lsjbdm = Lsjb;
            this.DQDM = dqdm;
            this.DWDM = dwdm;
            // Tables whose name starts with z5 keep the current unit factor and ignore the one
            // passed in.
            if (!TableDBName.StartsWith("z5"))
            {
                this.MoneyChange = Moneychange;
            }
            this.SpreadSheet = gssheet;
            // BiaoHao depends only on the table name, so it is set before the sheet is built.
            SetBiaoHao();
            // Returns right away; the template, the settings and the data are applied later, in
            // one callback on the control's dispatcher.
            this.LoadSSXMLAndMappingAsync(SSXMLBuffer, MappingBuffer);
        }

        /// <summary>
        /// 异步加载SpreadSheet控件
        /// </summary>
        /// <param name="SSXMLBuffer">SSXML格式的附件内容</param>
        /// <param name="MappingBuffer">导入导出配置文件文件内容</param>
        private void LoadSSXMLAndMappingAsync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // 设置等待加载的提示语，并异步加载数据、SSXML数据
          
            this.SpreadSheet.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The queued work runs in this order: template, mapping, sheet settings,
                    // hidden header rows, then the data. Each step depends on the ones before it.
                    this.IsLoadingVisible = true;
                    this.LoadingWaitContent = "加载表数据";// 设置等待加载的提示语
                   
                    // The template has to be opened first, because the protection and layout
                    // settings below and the fill that follows act on the active sheet it
                    // produces.
                    this.LoadSSXML(SSXMLBuffer);
                    // The mapping has to be parsed before the data step, because both fill methods
                    // walk Mapping.Mappings.
                    this.LoadMapping(MappingBuffer);

                    this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                    // 增加了部分属性的初始化，2017年4月14日，修复农村教育资金等一些报表字符串打印后变成一个“`”
                    this.SpreadSheet.Protect = true;
                    // The control and its active sheet are protected, and drag-drop, drag-fill and
                    // formula editing are switched off. Clipboard copy stays on with all paste
                    // options.
                    this.SpreadSheet.AutoClipboard = true;
                    this.SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.All;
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
                    // Row and column headers are removed so that only the report's own layout is
                    // visible.
                    this.SpreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
                    this.SpreadSheet.ActiveSheet.ColumnHeader.RowCount = 0;
                    //将表头行前的几行隐藏
                    SetBiaoTouVisible(false);
                    // The data is queried only if no table is cached, so a template reload over a
                    // kept table skips the query and the extra-income step.
                    this.LoadDataOrTemporaryData();

                    this.IsLoadingVisible = false;
                
                }));
        }

        /// <summary>
        /// 加载表数据或临时数据
        /// </summary>
        private void LoadDataOrTemporaryData()
        {
            // The query runs once per load cycle; after Init drops the cache, the next load
            // queries again.
            if (this.ReadDatatable == null)
            {
                this.ReadDatatable = LoadDataTable();
                //只有综合业务系统第一次打开的时候添加，如果已经添加，就不要再加了，分UI形式，MDI形式
                if (IsAddZhongYangQiTaShouRu)
                {
                    // The extra income rows are added only right after a fresh query, so refilling
                    // from the cached table never adds them twice.
                    JyblrHelper.AddJiaoYuBuLuRu(ReadDatatable, TableDBName, Lsjbdm, DQDM);
                }
            }
            // A null result and a table without rows are treated alike: the template is filled
            // without data, and the user is told the table is empty.
            if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count > 0)
            {
                IsEmptyGC = false;
                this.FillSpreadSheet();
            }

            else
            {
                this.FillSpreadSheetEmpty();
                MessageBox.Show("当前表数据为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Summary-table version of Load. It stores no unit code, and its data comes from the
        /// summary query using the region code string given here.
        /// </summary>
        public void Load_XZHZ(GcSpreadSheet gssheet, string DBName,string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdms, double Moneychange, bool Messagebo)
        {
            
            this.Mesbo = Messagebo;
            this.TableDBName = DBName.ToLower();
            this.Lsjbdm = Lsjb;
            this.DQDM = dqdms;
            if (!TableDBName.StartsWith("z5"))
            {
                this.MoneyChange = Moneychange;
            }
            this.SpreadSheet = gssheet;
            SetBiaoHao();
            // Returns before the sheet is built; the work is queued on the control's dispatcher,
            // as in Load.
            this.LoadSSXMLAndMappingAsync_XZHZ(SSXMLBuffer, MappingBuffer,dqdms);
        }

        /// <summary>
        /// 异步加载SpreadSheet控件
        /// </summary>
        /// <param name="SSXMLBuffer">SSXML格式的附件内容</param>
        /// <param name="MappingBuffer">导入导出配置文件文件内容</param>
        private void LoadSSXMLAndMappingAsync_XZHZ(byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdms)
        {
                    // 设置等待加载的提示语，并异步加载数据、SSXML数据
                    this.SpreadSheet.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            this.IsLoadingVisible = true;
                            this.LoadingWaitContent = "加载表数据";// 设置等待加载的提示语
                            this.LoadSSXML(SSXMLBuffer);
                            this.LoadMapping(MappingBuffer);
                            this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;

                            // 增加了部分属性的初始化，2017年4月14日，修复农村教育资金等一些报表字符串打印后变成一个“`”
                            this.SpreadSheet.Protect = true;
                            this.SpreadSheet.AutoClipboard = true;
                            this.SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.All;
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
                            this.SpreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
                            this.SpreadSheet.ActiveSheet.ColumnHeader.RowCount = 0;
                            SetBiaoTouVisible(false);
                            // Unlike the plain path, this path never adds the extra income rows.
                            this.LoadDataOrTemporaryData_XZHZ(dqdms);
                            this.IsLoadingVisible = false;
                        }));
            
        }

        /// <summary>
        /// 加载表数据或临时数据
        /// </summary>
        private void LoadDataOrTemporaryData_XZHZ(string dqdms)
        {
            if (this.ReadDatatable == null)
            {
                // Summary data comes from ZbForExcel, not from the resolved data access object,
                // and is keyed by table name, region codes and level code.
                this.ReadDatatable = ZbForExcel.LoadDataTable_XZHZ(this.TableDBName,  dqdms, this.Lsjbdm);
            }

            // A null or empty result still fills the layout and shows the empty-table message.
            if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count > 0)
            {
                IsEmptyGC = false;
                this.FillSpreadSheet();
            }

            else
            {
                this.FillSpreadSheetEmpty();
                MessageBox.Show("当前表数据为空！", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// 加载更新表页
        /// </summary>
        /// <param name="gssheet">GC控件</param>
        /// <param name="DBName">指标数据库名</param>
        /// <param name="SSXMLBuffer">SSXML格式的附件内容（二进制）</param>
        /// <param name="MappingBuffer">导入导出文件内容（二进制）</param>
        /// <param name="dqdms">地区代码</param>
        /// <param name="Moneychange">金额单位折算</param>
        /// <param name="Messagebo">是否提示消息</param>
        public void Load_XZHZSyc(GcSpreadSheet gssheet, string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdms, double Moneychange, bool Messagebo)
        {
            // Synchronous summary load. It takes the same steps as Load_XZHZ, but they run on the
            // caller's thread and the loading indicator is never set.
            this.Mesbo = Messagebo;
            this.TableDBName = DBName.ToLower();
            this.Lsjbdm = Lsjb;
            this.DQDM = dqdms;
            if (!TableDBName.StartsWith("z5"))
            {
                this.MoneyChange = Moneychange;
            }
            this.SpreadSheet = gssheet;
            SetBiaoHao();
            this.LoadSSXMLAndMappingSync_XZHZ(SSXMLBuffer, MappingBuffer, dqdms);
        }

        /// <summary>
        /// 同步加载SpreadSheet控件
        /// </summary>
        /// <param name="SSXMLBuffer">SSXML格式的附件内容</param>
        /// <param name="MappingBuffer">导入导出配置文件文件内容</param>
        private void LoadSSXMLAndMappingSync_XZHZ(byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdms)
        {
    
                // This runs on the calling thread, which must own the control, since WPF controls
                // only accept calls from their own dispatcher thread.
                this.LoadSSXML(SSXMLBuffer);
                this.LoadMapping(MappingBuffer);
                this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;

                // 增加了部分属性的初始化，2017年4月14日，修复农村教育资金等一些报表字符串打印后变成一个“`”
                this.SpreadSheet.Protect = true;
                this.SpreadSheet.AutoClipboard = true;
                this.SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.All;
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
                this.SpreadSheet.ActiveSheet.RowHeader.ColumnCount = 0;
                this.SpreadSheet.ActiveSheet.ColumnHeader.RowCount = 0;

                // The header rows are not hidden on this path, so they stay visible in the sheet
                // it produces. An empty result still shows the message box.
                this.LoadDataOrTemporaryData_XZHZ(dqdms);
    
        }

        /// <summary>
        /// 加载更新表页
        /// </summary>
        /// <param name="gssheet">GC控件</param>
        /// <param name="DBName">指标数据库名</param>
        /// <param name="SSXMLBuffer">SSXML格式的附件内容（二进制）</param>
        /// <param name="MappingBuffer">导入导出文件内容（二进制）</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="Moneychange">金额单位折算</param>
        /// <param name="Messagebo">是否提示消息</param>
        public void LoadSync(GcSpreadSheet gssheet, string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdm, double Moneychange, bool Messagebo, bool isRetainTwoDecimal = false)
        {
            this.Mesbo = Messagebo;
            // Only this load path sets the two-decimal option; the other paths keep whatever value
            // it already had.
            this.IsRetainTwoDecimal = isRetainTwoDecimal;
            // Unlike Load, the name keeps its original case. The z5 check therefore ignores case,
            // and the fill methods lowercase their own copy of the name.
            this.TableDBName = DBName;
            this.Lsjbdm = Lsjb;
            this.DQDM = dqdm;
            if (!TableDBName.StartsWith("z5", StringComparison.CurrentCultureIgnoreCase))
            {
                this.MoneyChange = Moneychange;
            }
            this.SpreadSheet = gssheet;
            // BiaoHao is not recomputed on this path, so it keeps the value from an earlier load.
            this.LoadSSXMLAndMappingSync(SSXMLBuffer, MappingBuffer);
        }

        /// <summary>
        /// 同步加载SpreadSheet控件
        /// </summary>
        /// <param name="SSXMLBuffer">SSXML格式的附件内容</param>
        /// <param name="MappingBuffer">导入导出配置文件文件内容</param>
        private void LoadSSXMLAndMappingSync(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            
            // 设置等待加载的提示语，并加载数据、SSXML数据
                this.IsLoadingVisible = true;
                this.LoadingWaitContent = "加载表数据";// 设置等待加载的提示语
                this.LoadSSXML(SSXMLBuffer);
                this.LoadMapping(MappingBuffer);
                // 增加了部分属性的初始化，2017年4月14日，修复农村教育资金等一些报表字符串打印后变成一个“`”
                this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
               
                this.SpreadSheet.Protect = true;
                this.SpreadSheet.AutoClipboard = true;
                this.SpreadSheet.ClipBoardOptions = ClipboardPasteOptions.All;
                this.SpreadSheet.CanUserDragDrop = false;
                this.SpreadSheet.CanUserDragFill = false;
                this.SpreadSheet.CanUserEditFormula = false;
                this.SpreadSheet.ShowDragDropTip = false;
                this.SpreadSheet.ShowDragFillTip = false;
                this.SpreadSheet.TabStripEditable = false;
                this.SpreadSheet.TabStripInsertTab = false;
                this.SpreadSheet.TabStripVisibility = Visibility.Collapsed;
                this.SpreadSheet.ActiveSheet.Protect = true;
                // Unlike the asynchronous path, the row and column header counts are left as the
                // template sets them, and the header rows are not hidden.
                this.SpreadSheet.ActiveSheet.AutoGenerateColumns = false;

                this.LoadDataOrTemporaryDataSync();
                this.IsLoadingVisible = false;
            
        }

        /// <summary>
        /// 加载表数据或临时数据
        /// </summary>
        private void LoadDataOrTemporaryDataSync()
        {
            // No extra income rows are added on this path, and an empty table produces no prompt.
            if (this.ReadDatatable == null)
            {
                this.ReadDatatable = LoadDataTable();
            }
            if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count > 0)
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
        /// 设置标表头的显示或隐藏
        /// </summary>
        /// <param name="visible"></param>
        private void SetBiaoTouVisible(bool visible)
        {
            // Without a table name, the method returns and no rows change.
            if (string.IsNullOrEmpty(this.TableDBName))
            {
                return;
            }
            // Rows 0 through index are toggled, so most tables switch nine rows and the tables
            // listed below switch eight.
            int index = 8;
            string bh = this.TableDBName.ToLower().Replace("_xzhz", "");
            // The _xzhz suffix is removed first, so a summary table switches the same rows as its
            // plain table.
            if (bh == "z1" || bh == "z1f" || bh == "z8_1" || bh == "z8_2" || bh == "z9" || bh == "z10" || bh.StartsWith("z6"))
            {
                index = 7;
            }
            Worksheet sheet = this.SpreadSheet.ActiveSheet;
            for (int i = 0; i <= index; i++)
            {
                sheet.Rows[i].IsVisible = visible;
            }
        }

        /// <summary>
        /// 根据参数加载填充控件的数据
        /// </summary>
        public System.Data.DataTable LoadDataTable(string dqdm, string zongBiaoMingCheng)
        {
            // Public way to fetch a table without a sheet. It resets the unit factor to 1 (moving
            // the old one into OldMoneyChange), sets the region, clears the level code and sets
            // the table name before querying, and all of these stay stored afterwards.
            this.MoneyChange = 1;
            this.DQDM = dqdm;
            this.Lsjbdm = null;
            this.TableDBName = zongBiaoMingCheng;
            return this.LoadDataTable();
        }

        /// <summary>
        /// 加载DataTable信息
        /// </summary>
        private System.Data.DataTable LoadDataTable()
        {
            // Returns null when no data access object is registered; the load paths treat that the
            // same as an empty table.
            Beldevo.Year_2017_Rep.DataAccess.Zbinfor.IDALZb zbDA = Beldevo.Year_2017_Rep.DataAccess.DALResolver.Instance.Resolve<Beldevo.Year_2017_Rep.DataAccess.Zbinfor.IDALZb>();
            if (zbDA == null)
            {
                return null;
            }
            return zbDA.LoadDataTable(this.TableDBName, this.DQDM, Lsjbdm, DWDM);
        }

        /// <summary>
        /// 显示单元格的指标解释（setting_zbjs 中按表名与单元格坐标配置），位置为鼠标所在点
        /// </summary>
        public void ShowToolTip(int row, int column, double x, double y)
        {
            if (CellToolTip == null)
            {
                // Created once on first use, then reused for every later cell.
                CellToolTip = new System.Windows.Controls.ToolTip() { Background = new SolidColorBrush(Colors.AliceBlue), Placement = System.Windows.Controls.Primitives.PlacementMode.Relative };
            }
            // Any open tooltip is closed first, so moving to a cell with no explanation leaves
            // nothing showing.
            CellToolTip.IsOpen = false;
            if (this.SpreadSheet == null || string.IsNullOrEmpty(this.TableDBName))
            {
                return;
            }
            // The lookup uses the table name without _xzhz, so summary tables share the
            // explanations of the plain table. Blank text means there is no tooltip for the cell.
            string tooltip = ZbjsSettingHelper.Instance.GetTooltip(this.TableDBName.Replace("_xzhz", ""), row, column);
            if (string.IsNullOrWhiteSpace(tooltip))
            {
                return;
            }
            CellToolTip.Content = IndexInterpretationFormatHelper.GetToolTipFormatedString(tooltip);
            CellToolTip.PlacementTarget = this.SpreadSheet;
            // These offsets are measured from the spreadsheet control, because the tooltip uses
            // Relative placement with the control as its target.
            CellToolTip.HorizontalOffset = x;
            CellToolTip.VerticalOffset = y;
            CellToolTip.IsOpen = true;
        }

        /// <summary>
        /// 隐藏指标解释
        /// </summary>
        public void HideCellToolTip()
        {
            if (CellToolTip != null)
            {
                CellToolTip.IsOpen = false;
            }
        }

        /// <summary>
        /// Redraws with a new unit factor from the cached raw amounts. Each fill scales the stored
        /// values again, so switching units several times does not compound. Without cached rows
        /// only the labels are redrawn. The z5 exemption in Load does not apply here.
        /// </summary>
        public void ReFillSpreedSheet(double Moneychange)
        {
            if (this.ReadDatatable != null && this.ReadDatatable.Rows.Count > 0)
            {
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
        /// 空表填充
        /// </summary>
        private void FillSpreadSheetEmpty()
        {
            // Lays out a table that has no rows. It walks the mapping as FillSpreadSheet does,
            // writing the unit labels, region name, titles and table number, then writes the
            // supplementary notes with blank amounts.
            string bh = this.TableDBName.ToLower();//获取表名
            string xq1_1 = string.Empty;//补充资料1_1
            string xq1_2 = string.Empty;//补充资料1_2
            // Level codes 1 and 2 choose different note wordings for the z2 family. Any other code
            // leaves both templates empty, which skips the note block at the end.
            if (this.Lsjbdm == "1")
            {
                if (bh == "z2_1_1" || bh == "z2_1_2" || bh == "z2_2" || bh == "z2" || bh == "z2_1")
                {
                    xq1_1 = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    xq1_2 = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }

            }
            else if (this.Lsjbdm == "2")
            {
                if (bh == "z2_1_1" || bh == "z2_1_2" || bh == "z2_2" || bh == "z2" || bh == "z2_1")
                {
                    xq1_1 = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    xq1_2 = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                }
            }

            int firstRow = -1;
            int firstColumn = -1;
            int row = -1;
            int column = -1;

            string dbname = string.Empty;
            ExcelOrgDBNameMapping item = null;
            StringBuilder sb = new StringBuilder();
            // Each mapping entry is handled by the first branch whose DBName matches, and every
            // branch ends with continue. As a result, the order of the entries matters only for
            // z01, which sets the anchor used later.
            for (int j = 0; j < this.Mapping.Mappings.Count; j++)
            {
                item = this.Mapping.Mappings[j];
                dbname = item.DBName;

                if (dbname == "hide")
                {
                    continue;
                }
                // z01 marks the first data cell, and the rows above it and the columns to its left
                // are frozen. Example: z01 at row 6, column 2 freezes 6 rows and 2 columns.
                if (dbname == "z01")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    firstRow = range.Row;
                    firstColumn = range.Column;
                    this.SpreadSheet.ActiveSheet.FrozenColumnCount = firstColumn;
                    this.SpreadSheet.ActiveSheet.FrozenRowCount = firstRow;

                    continue;
                }
                // ylb only affects how data rows are placed, so the empty fill ignores it.
                if (dbname == "ylb")
                {
                    continue;
                }
                #region 地区名称
                if (dbname == "dqmc")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (cell == null)
                    {
                        sb.Append("找不到字段名:" + dbname + " 的单元格\r\n");
                        continue;
                    }
                    // A blank or whitespace region code leaves the template text in the cell, and
                    // TianBaoDanWei keeps its previous value.
                    if (this.DQDM == null || this.DQDM == string.Empty || this.DQDM.Trim().Length == 0)
                    {
                        continue;
                    }

                    var DA = DALResolver.Instance.Resolve<IDALRegion>();
                    if (DA != null)
                    {
                        // The looked-up name is also kept in TianBaoDanWei, which the export file
                        // name uses.
                        cell.Value = DA.SelectDQMC(this.DQDM);
                        TianBaoDanWei = cell.Value.ToString();
                    }
                    cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                    continue;
                }
                #endregion
                #region 面积单位替换
                // Unit label swap: the text up to the first full-width bracket is kept, and the
                // bracketed unit is replaced by the one matching MoneyChange. Example: 面积（平方米）
                // with a factor of 0.001 becomes 面积（千平方米）. A label without that bracket, or a
                // factor other than the four listed, is left unchanged.
                if (dbname == "InPFM")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（平方米）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千平方米）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万平方米）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿平方米）";

                    }
                    continue;
                }
                #endregion
                #region 人数单位替换
                // The same bracket replacement, for head-count labels.
                if (dbname == "InREN")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（人）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千人）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万人）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿人）";

                    }
                    continue;
                }
                #endregion
                #region 个数单位替换
                // The same bracket replacement, for count labels.
                if (dbname == "InGE")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（个）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千个）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万个）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿个）";

                    }
                    continue;
                }
                #endregion
                #region 册数单位替换
                // The same bracket replacement, for volume-count labels.
                if (dbname == "InCE")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（册）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千册）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万册）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿册）";

                    }
                    continue;
                }
                #endregion
                #region 金额单位替换
                // The same bracket replacement, for money labels. Example: 金额（元） at 0.0001 becomes
                // 金额（万元）.
                if (dbname == "InMoney")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（元）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千元）";

                    }

                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万元）";


                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿元）";

                    }
                    continue;
                }
                #endregion

                #region 财政决算报表
                if (dbname == "Money")
                {
                    // The second character of the table name chooses the wording of the unit line:
                    // 5 gives head-count units, 6 writes no unit line, and any other character
                    // gives money units. Example: z2_1 at 0.0001 writes 单    位：万元.
                    if (bh[1] != '5' && bh[1] != '6')
                    {
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (this.MoneyChange == 1)
                        {

                            cell.Value = "单    位：元";

                        }
                        else if (this.MoneyChange == 0.001)
                        {
                            cell.Value = "单    位：千元";

                        }

                        else if (this.MoneyChange == 0.0001)
                        {

                            cell.Value = "单    位：万元";


                        }
                        else if (this.MoneyChange == 0.00000001)
                        {
                            cell.Value = "单    位：亿元";

                        }

                    }
                    else if (bh[1] == '5')
                    {
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (this.MoneyChange == 1)
                        {

                            cell.Value = "单    位：人";

                        }
                        else if (this.MoneyChange == 0.001)
                        {
                            cell.Value = "单    位：千人";

                        }

                        else if (this.MoneyChange == 0.0001)
                        {

                            cell.Value = "单    位：万人";


                        }
                        else if (this.MoneyChange == 0.00000001)
                        {
                            cell.Value = "单    位：亿人";

                        }
                    }
                    //全校学生的已在前面导出,此处不再做限定
                    if (bh != "z1" && bh != "z1_xzhz" && bh != "z1f" && bh != "z1f_xzhz" && bh[1] != '7' && bh[1] != '8' && bh != "z9" && bh != "z9_xzhz" && bh != "z10" && bh != "z10_xzhz" && bh != "zb1" && bh != "zb1_xzhz")
                    {
                        // For tables outside the listed names and outside the z7 and z8 families,
                        // the table number is written five rows above the unit cell. Example: z3_1
                        // becomes 表    号：教财综3-1表.
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);

                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row - 5, range.Column];
                        string result = bh.ToLower().Replace("_xzhz", "").Replace("z", "教财综");
                        result = result.Replace("f", "附");
                        result = result.Replace("j", "简");
                        result = result.Replace("_", "-");
                        result = "表    号：" + result + "表";
                        cell.Value = result.ToUpper();

                    }
                    continue;
                }
                #endregion
                else
                {
                    string biaoti = string.Empty;
                    var zbDA = DALResolver.Instance.Resolve<IDALZb>();
                    if (zbDA != null)
                    {
                        // Any other entry names a title cell. The title is looked up by table name
                        // without _xzhz and by level code, and the cell keeps its template text
                        // when no data access object is registered or the lookup returns null.
                        biaoti = zbDA.Selectbiaoti2(this.TableDBName.ToLower().Replace("_xzhz", ""), this.Lsjbdm);
                    }
                    if (biaoti != null)
                    {
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (cell == null)
                        {
                            sb.Append("找不到字段名:" + dbname + " 的单元格\r\n");
                            continue;
                        }
                        cell.Value = biaoti.ToString();

                    }
                    continue;
                }



            }

            #region 本级收入数处理
            if (xq1_1 != string.Empty && xq1_2 != string.Empty)
            {
                // The notes go 32 and 33 rows below the first data row and two columns to its
                // left. Without a z01 entry, these offsets start from -1.
                row = firstRow + 32;
                column = firstColumn - 2;
                var lastcell = this.SpreadSheet.ActiveSheet.Cells[row, column];

                #region 补充资料
                string str = string.Empty;
                // Unit prefix placed before each 元 in the notes: 千, 万 or 亿 for the three smaller
                // factors, and nothing at a factor of 1 or at any unlisted factor.
                if (this.MoneyChange == 1)
                {
                    str = "";

                }
                else if (this.MoneyChange == 0.001)
                {
                    str = "千";

                }

                else if (this.MoneyChange == 0.0001)
                {
                    str = "万";

                }
                else if (this.MoneyChange == 0.00000001)
                {
                    str = "亿";

                }
                string z01 = string.Empty;
                string z02 = string.Empty;
                string z03 = string.Empty;
                string z04 = string.Empty;
                string z05 = string.Empty;
                string z06 = string.Empty;
                string z07 = string.Empty;
                string z08 = string.Empty;
                string z09 = string.Empty;
                string z10 = string.Empty;
                string z11 = string.Empty;
                // With no data, every amount slot is filled blank, so the notes show only the
                // wording and units. Example: at 0.0001, each {10}元 becomes 万元.
                xq1_1 = string.Format(xq1_1, z01, z02, z03, z04, z05, z06, z07, z08, z09, z10, str);
                lastcell.Value = xq1_1;
                #endregion



                row = firstRow + 33;
                column = firstColumn - 2;
                lastcell = this.SpreadSheet.ActiveSheet.Cells[row, column];
                // The second note line takes its own amount slot, which is blank here, plus the
                // same unit prefix.
                xq1_2 = string.Format(xq1_2, z11, str);
                lastcell.Value = xq1_2;
            }
            #endregion


        }

        /// <summary>
        /// 填充Excel数据
        /// </summary>
        private void FillSpreadSheet()
        {
            // Fills the template from ReadDatatable in two passes. The first pass over the
            // mappings sets the frozen panes, labels, region name, titles and table number. The
            // second pass writes each data row into the grid below z01, rescaling amounts by
            // MoneyChange.
            string bh = this.TableDBName.ToLower();//获取表名
            string xq1_1 = string.Empty;//补充资料1_1
            string xq1_2 = string.Empty;//补充资料1_2
            if (this.Lsjbdm == "1")
            {
                // Unlike the empty fill, the _xzhz versions of the z2 tables also get the
                // supplementary notes.
                if (bh == "z2_1_1" || bh == "z2_1_2" || bh == "z2_2" || bh == "z2" || bh == "z2_1" || bh == "z2_1_1_xzhz" || bh == "z2_1_2_xzhz" || bh == "z2_2_xzhz" || bh == "z2_xzhz" || bh == "z2_1_xzhz")
                {
                    xq1_1 = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    xq1_2 = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }

            }
            else if (this.Lsjbdm == "2")
            {
                if (bh == "z2_1_1" || bh == "z2_1_2" || bh == "z2_2" || bh == "z2" || bh == "z2_1" || bh == "z2_1_1_xzhz" || bh == "z2_1_2_xzhz" || bh == "z2_2_xzhz" || bh == "z2_xzhz" || bh == "z2_1_xzhz")
                {
                    xq1_1 = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    xq1_2 = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";

                }
            }

            // Set when the mapping has a ylb entry. The sheet then grows to fit every row, and
            // each row gets a sequence number and its xxmc text to the left of the data.
            bool yxsfhb = false;
            int firstRow = -1;
            int firstColumn = -1;
            int row = -1;
            int column = -1;

            string dbname = string.Empty;
            ExcelOrgDBNameMapping item = null;

            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < this.Mapping.Mappings.Count; j++)
            {
                item = this.Mapping.Mappings[j];
                dbname = item.DBName;
                #region 坐标等
                if (dbname == "hide")
                {
                    continue;
                }
                // As in the empty fill, z01 fixes the anchor and the frozen panes; every data row
                // is placed relative to firstRow and firstColumn.
                if (dbname == "z01")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    firstRow = range.Row;
                    firstColumn = range.Column;
                    this.SpreadSheet.ActiveSheet.FrozenColumnCount = firstColumn;
                    this.SpreadSheet.ActiveSheet.FrozenRowCount = firstRow;

                    continue;
                }
                if (dbname == "ylb")
                {
                    yxsfhb = true;
                    continue;
                }


                #endregion
                #region 面积单位替换
                // The same bracket replacement as in FillSpreadSheetEmpty. Running it again after
                // a unit change works because the cut is made at the bracket of the label
                // currently in the cell.
                if (dbname == "InPFM")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（平方米）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千平方米）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万平方米）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿平方米）";

                    }
                    continue;
                }
                #endregion
                #region 人数单位替换
                if (dbname == "InREN")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（人）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千人）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万人）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿人）";

                    }
                    continue;
                }
                #endregion
                #region 个数单位替换
                if (dbname == "InGE")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（个）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千个）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万个）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿个）";

                    }
                    continue;
                }
                #endregion
                #region 册数单位替换
                if (dbname == "InCE")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（册）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千册）";

                    }
                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万册）";

                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿册）";

                    }
                    continue;
                }
                #endregion
                #region 金额单位替换
                if (dbname == "InMoney")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (this.MoneyChange == 1)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（元）";

                    }
                    else if (this.MoneyChange == 0.001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（千元）";

                    }

                    else if (this.MoneyChange == 0.0001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（万元）";


                    }
                    else if (this.MoneyChange == 0.00000001)
                    {
                        string str = cell.Value.ToString();
                        int index = str.IndexOf('（');
                        if (index != -1)
                            cell.Value = str.Substring(0, index) + "（亿元）";

                    }
                    continue;
                }
                #endregion
                #region 财政决算金额单位替换
                // The same unit-line and table-number rules as in the empty fill; the excluded
                // names include the _xzhz versions because bh keeps the suffix here.
                if (dbname == "Money")
                {
                    if (bh[1] != '5' && bh[1] != '6')
                    {
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (this.MoneyChange == 1)
                        {
                            cell.Value = "单    位：元";
                        }
                        else if (this.MoneyChange == 0.001)
                        {
                            cell.Value = "单    位：千元";
                        }

                        else if (this.MoneyChange == 0.0001)
                        {

                            cell.Value = "单    位：万元";
                        }
                        else if (this.MoneyChange == 0.00000001)
                        {
                            cell.Value = "单    位：亿元";
                        }

                    }
                    else if (bh[1] == '5')
                    {
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (this.MoneyChange == 1)
                        {

                            cell.Value = "单    位：人";
                        }
                        else if (this.MoneyChange == 0.001)
                        {
                            cell.Value = "单    位：千人";
                        }

                        else if (this.MoneyChange == 0.0001)
                        {

                            cell.Value = "单    位：万人";
                        }
                        else if (this.MoneyChange == 0.00000001)
                        {
                            cell.Value = "单    位：亿人";
                        }
                    }
                    //全校学生的已在前面导出,此处不再做限定
                    if (bh != "z1" && bh != "z1_xzhz" && bh != "z1f" && bh != "z1f_xzhz" && bh[1] != '7' && bh[1] != '8' && bh != "z9" && bh != "z9_xzhz" && bh != "z10" && bh != "z10_xzhz" && bh != "zb1" && bh != "zb1_xzhz")
                    {
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row - 5, range.Column];
                        string result = bh.ToLower().Replace("_xzhz", "").Replace("z", "教财综");
                        result = result.Replace("f", "附");
                        result = result.Replace("j", "简");
                        result = result.Replace("_", "-");
                        result = "表    号：" + result + "表";
                        cell.Value = result.ToUpper();

                    }
                    continue;
                }
                #endregion
                #region 地区名称
                if (dbname == "dqmc")
                {
                    var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                    var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                    if (cell == null)
                    {
                        sb.Append("找不到字段名:" + dbname + " 的单元格\r\n");
                        continue;
                    }
                    // A blank region code leaves the template text in place and skips the lookup.
                    if (this.DQDM == null || this.DQDM == string.Empty || this.DQDM.Trim().Length == 0)
                    {
                        continue;
                    }

                    var DA = DALResolver.Instance.Resolve<IDALRegion>();
                    if (DA != null)
                    {
                        cell.Value = DA.SelectDQMC(this.DQDM);
                        TianBaoDanWei = cell.Value.ToString();
                    }
                    cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                    continue;
                }

                #endregion
                else
                {
                    // The title lookup uses the lowercased name without _xzhz and the level code;
                    // a null title leaves the template text in the cell.
                    object biaoti = DALResolver.Instance.Resolve<IDALZb>().Selectbiaoti2(bh.Replace("_xzhz", ""), this.Lsjbdm);
                    if (biaoti != null)
                    {
                        var range = ZbForExcel.ExcelRangeToCellRange(item.ExcelRange);
                        var cell = this.SpreadSheet.ActiveSheet.Cells[range.Row, range.Column];
                        if (cell == null)
                        {
                            sb.Append("找不到字段名:" + dbname + " 的单元格\r\n");
                            continue;
                        }
                        cell.Value = biaoti.ToString();

                    }
                    continue;
                }



            }

            #region 数据集数据遍历

            int lastRow = -1;
            int lastColumn = -1;
            string value = string.Empty;
            // Data is written only when a z01 anchor was found; without one, only the labels from
            // the first pass are set.
            if (firstRow != -1 && firstColumn != -1)
            {


                if (yxsfhb)
                {
                    // The last row needed is firstRow plus the row count minus one. Example: with
                    // firstRow 6 and 20 rows, row 25 is needed. A sheet with 22 rows gets 4 rows
                    // inserted at 22, those rows take the height and font size of row 21, and rows
                    // 21 to 25 get thin black borders across all columns.
                    lastRow = this.ReadDatatable.Rows.Count + firstRow - 1;
                    int oldLastRow = this.SpreadSheet.ActiveSheet.RowCount;
                    int newLastRow = 0;
                    if (lastRow >= oldLastRow)
                    {
                        newLastRow = lastRow;
                        this.SpreadSheet.ActiveSheet.AddRows(oldLastRow, lastRow - oldLastRow + 1);
                        var row2 = this.SpreadSheet.ActiveSheet.Rows[oldLastRow - 1];
                        double width = row2.Height;
                        double cellFontSize = row2.FontSize;
                        for (int i = oldLastRow; i <= newLastRow; i++)
                        {
                            var r1 = this.SpreadSheet.ActiveSheet.Rows[i];
                            r1.Height = width;
                            r1.FontSize = cellFontSize;

                        }

                        this.SpreadSheet.ActiveSheet.SetBorder(new CellRange(oldLastRow - 1, 0, newLastRow - oldLastRow + 2, this.SpreadSheet.ActiveSheet.ColumnCount), new BorderLine(Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);

                    }
                }
                for (int j = 0; j < this.ReadDatatable.Rows.Count; j++)
                {

                    #region 将某一行的补充资料填充到指定位置
                    // A xuhao of 0 marks the row that carries the note amounts, positive values
                    // are grid rows, and negative values are ignored. Every row needs a xuhao that
                    // parses as an integer.
                    int xh = int.Parse(this.ReadDatatable.Rows[j]["xuhao"].ToString());
                    // The notes are written only for the z2 tables at level 1 or 2, because the
                    // templates stay empty otherwise.
                    if (xh == 0 && xq1_1 != string.Empty && xq1_2 != string.Empty)
                    {
                        row = firstRow + 32;
                        column = firstColumn - 2;
                        var lastcell = this.SpreadSheet.ActiveSheet.Cells[row, column];
                        // The eleven note amounts come from columns z01 to z11 of that row, and
                        // each one has to parse as a number.
                        double z01 = double.Parse(this.ReadDatatable.Rows[j]["z01"].ToString());
                        double z02 = double.Parse(this.ReadDatatable.Rows[j]["z02"].ToString());
                        double z03 = double.Parse(this.ReadDatatable.Rows[j]["z03"].ToString());
                        double z04 = double.Parse(this.ReadDatatable.Rows[j]["z04"].ToString());
                        double z05 = double.Parse(this.ReadDatatable.Rows[j]["z05"].ToString());
                        double z06 = double.Parse(this.ReadDatatable.Rows[j]["z06"].ToString());
                        double z07 = double.Parse(this.ReadDatatable.Rows[j]["z07"].ToString());
                        double z08 = double.Parse(this.ReadDatatable.Rows[j]["z08"].ToString());
                        double z09 = double.Parse(this.ReadDatatable.Rows[j]["z09"].ToString());
                        double z10 = double.Parse(this.ReadDatatable.Rows[j]["z10"].ToString());
                        double z11 = double.Parse(this.ReadDatatable.Rows[j]["z11"].ToString());
                        #region 1_1
                        string str = string.Empty;
                        if (this.MoneyChange == 1)
                        {
                            str = "";

                        }
                        else if (this.MoneyChange == 0.001)
                        {
                            str = "千";

                        }

                        else if (this.MoneyChange == 0.0001)
                        {
                            str = "万";

                        }
                        else if (this.MoneyChange == 0.00000001)
                        {
                            str = "亿";

                        }
                        // Amounts are scaled by the factor. The hundred-million unit keeps two
                        // decimals, and the other units round to whole numbers away from zero.
                        // Example: 2,345,678 yuan at 0.0001 gives 234.5678, written as 235.
                        z01 = z01 * this.MoneyChange;
                        z02 = z02 * this.MoneyChange;
                        z03 = z03 * this.MoneyChange;
                        z04 = z04 * this.MoneyChange;
                        z05 = z05 * this.MoneyChange;
                        z06 = z06 * this.MoneyChange;
                        z07 = z07 * this.MoneyChange;
                        z08 = z08 * this.MoneyChange;
                        z09 = z09 * this.MoneyChange;
                        z10 = z10 * this.MoneyChange;
                        z11 = z11 * this.MoneyChange;
                        string s1 = string.Empty;
                        string s2 = string.Empty;
                        string s3 = string.Empty;
                        string s4 = string.Empty;
                        string s5 = string.Empty;
                        string s6 = string.Empty;
                        string s7 = string.Empty;
                        string s8 = string.Empty;
                        string s9 = string.Empty;
                        string s10 = string.Empty;
                        string s11 = string.Empty;
                        if (str == "亿")
                        {
                            s1 = Math.Round(z01, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s2 = Math.Round(z02, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s3 = Math.Round(z03, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s4 = Math.Round(z04, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s5 = Math.Round(z05, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s6 = Math.Round(z06, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s7 = Math.Round(z07, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s8 = Math.Round(z08, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s9 = Math.Round(z09, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s10 = Math.Round(z10, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                            s11 = Math.Round(z11, 2, (MidpointRounding.AwayFromZero)).ToString("0.00");
                        }
                        else
                        {
                            s1 = Math.Round(z01, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s2 = Math.Round(z02, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s3 = Math.Round(z03, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s4 = Math.Round(z04, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s5 = Math.Round(z05, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s6 = Math.Round(z06, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s7 = Math.Round(z07, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s8 = Math.Round(z08, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s9 = Math.Round(z09, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s10 = Math.Round(z10, 0, (MidpointRounding.AwayFromZero)).ToString();
                            s11 = Math.Round(z11, 0, (MidpointRounding.AwayFromZero)).ToString();
                        }
                        // Slot {10} receives the unit prefix, so each 元 in the wording becomes,
                        // for example, 万元.
                        xq1_1 = string.Format(xq1_1, s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, str);
                        lastcell.Value = xq1_1;
                        #endregion

                        row = firstRow + 33;
                        column = firstColumn - 2;
                        lastcell = this.SpreadSheet.ActiveSheet.Cells[row, column];
                        // The second note line shows the z11 amount with the same unit prefix.
                        xq1_2 = string.Format(xq1_2, s11, str);
                        lastcell.Value = xq1_2;
                    }
                    #endregion
                    #region 将数据集通过导入导出定义文件映射填充到指定单元格
                    if (xh > 0)
                    {
                        // For these table families, the grid position comes from the row's order
                        // in the table (j + 1), not from its xuhao.
                        if (bh.StartsWith("z7") || bh.StartsWith("z8") || bh.StartsWith("z9") || bh.StartsWith("z10") || bh.StartsWith("z14"))
                        {
                            xh = j + 1;
                        }
                        // The grid row is firstRow + xh - 1. Example: firstRow 6 and xuhao 3 land
                        // on row 8, and the first amount goes in the z01 column.
                        lastRow = firstRow + xh - 1;
                        lastColumn = firstColumn;
                        int num = 1;

                        if (yxsfhb)
                        {
                            var cell2 = this.SpreadSheet.ActiveSheet.Cells[lastRow, lastColumn - 1];
                            // In the ylb layout, the sequence number goes one column left of the
                            // data as two digits (3 becomes 03), and xxmc goes two columns left,
                            // aligned left with no left border.
                            cell2.Value = string.Format("{0:D2}", xh);
                            cell2.HorizontalAlignment = CellHorizontalAlignment.Center;
                            cell2 = this.SpreadSheet.ActiveSheet.Cells[lastRow, lastColumn - 2];
                            cell2.Value = this.ReadDatatable.Rows[j]["xxmc"].ToString();
                            cell2.HorizontalAlignment = CellHorizontalAlignment.Left;
                            cell2.BorderLeft = null;


                        }
                        // Walks z01, z02 and so on, each into the next column, until it reaches a
                        // name the table lacks. After z09 comes z10, because the zero padding
                        // stops at two digits.
                        while (true)
                        {
                            if (num < 10)
                            {
                                value = "z0" + num;
                            }
                            else
                            {
                                value = "z" + num;
                            }
                            if (!this.ReadDatatable.Columns.Contains(value))
                            {
                                break;
                            }

                            var cell = this.SpreadSheet.ActiveSheet.Cells[lastRow, lastColumn];
                            cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                            // In the ylb layout, the cell for the table column at index Count - 4
                            // has its right border removed.
                            if (yxsfhb && this.ReadDatatable.Columns.IndexOf(value) == this.ReadDatatable.Columns.Count - 4)
                            {
                                cell.BorderRight = null;
                            }
                            lastColumn = lastColumn + 1;
                            value = this.ReadDatatable.Rows[j][value].ToString();
                            // A zero amount leaves the template cell as it is, so zeros show as
                            // whatever the template holds there.
                            if (double.Parse(value) != 0)
                            {
                                // For tables whose second character is 5, the first column is
                                // written as a whole number without unit scaling.
                                if (bh[1] == '5' && num == 1)
                                {
                                    cell.Formatter = new GeneralFormatter("#,##0");
                                    cell.Value = Math.Round(double.Parse(value), 0, (MidpointRounding.AwayFromZero));
                                }
                                else
                                {
                                    // The hundred-million unit, or IsRetainTwoDecimal, keeps two
                                    // decimals; otherwise yuan, thousand and ten-thousand round to
                                    // whole numbers away from zero. Example: 123456 yuan × 0.0001
                                    // = 12.3456, shown as 12; × 0.00000001 = 0.00123456, shown as 0.00.
                                    if (this.MoneyChange == 0.00000001 || this.IsRetainTwoDecimal)
                                    {
                                        cell.Formatter = new GeneralFormatter("#,##0.00");
                                        cell.Value = Math.Round((double.Parse(value) * MoneyChange), 2, (MidpointRounding.AwayFromZero));
                                    }
                                    else
                                    {
                                        cell.Formatter = new GeneralFormatter("#,##0");
                                        cell.Value = Math.Round(double.Parse(value) * this.MoneyChange, 0, (MidpointRounding.AwayFromZero));
                                    }

                                }


                            }
                            num++;
                        }
                    }
                    #endregion
                }
            }
            #endregion

            #region 显示错误提示信息

            // Messages about missing cells, collected during the mapping pass, are shown together
            // in one box after the fill.
            if (sb.Length > 0)
            {

                MessageBox.Show(sb.ToString());
            }
            #endregion

        }
        #endregion





        /// <summary>
        /// 加载SSXML文件
        /// </summary>
        private void LoadSSXML(byte[] buffer)
        {
            // The stream wraps the buffer and is disposed once the control has read the template.
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                this.SpreadSheet.OpenXml(ms);
            }
        }

        /// <summary>
        /// 加载导入导出定义文件
        /// </summary>
        private void LoadMapping(byte[] buffer)
        {
            string str = string.Empty;
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                {
                    str = sr.ReadToEnd();
                }
            }
            // The mapping text is read as UTF-8 and deserialized. The lookup dictionaries are
            // rebuilt only when this produces a mapping list; otherwise they keep their previous
            // values, which are null after Init.
            this.Mapping = XmlSerializerHelper.XmlToObject<ExcelMapping>(str);

            if (this.Mapping != null && this.Mapping.Mappings != null)
            {
                // Both dictionaries ignore key case, and when two entries share a key, the first
                // one is kept.
                this.MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                this.MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                this.Mapping.Mappings.ForEach
                (
                    (ExcelOrgDBNameMapping item) =>
                    {
                        if (!this.MappingDic.ContainsKey(item.DBName))
                        {
                            this.MappingDic.Add(item.DBName, item);
                        }

                        // The position key is made of the characters at offsets 4 and 2 of
                        // ExcelRange, joined by a comma.
                        string strIndex = item.ExcelRange[4] + "," + item.ExcelRange[2];
                        if (!this.MappingRowColumnDic.ContainsKey(strIndex))
                        {
                            this.MappingRowColumnDic.Add(strIndex, item);
                        }
                    }
                );
            }
        }

        /// <summary>
        /// 根据TableDBName设置标表号
        /// </summary>
        private void SetBiaoHao()
        {
            // Without a table name, BiaoHao keeps its previous value.
            if (string.IsNullOrEmpty(this.TableDBName))
            {
                return;
            }
            string str = string.Empty;
            string bh = this.TableDBName.ToLower().Replace("_xzhz", "");
            // zb1 has a fixed number, and other names are mapped character by character. Example:
            // z1f_xzhz becomes z1f, then 教财综1f, then 教财综1附, and finally 教财综1附表.
            if (bh == "zb1")
            {
                str = "教财综补1表";
            }
            else
            {
                str = bh.Replace("z", "教财综");
                str = str.Replace("f", "附");
                str = str.Replace("j", "简");
                str = str.Replace("_", "-");
                str += "表";
            }


            // ToUpper changes only the Latin letters left over from the mapping and leaves the
            // Chinese text as it is.
            this.BiaoHao = str.ToUpper();
        }

        #endregion
    }
}
