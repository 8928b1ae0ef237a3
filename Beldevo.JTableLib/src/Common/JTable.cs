/*
 * Shows one record of a report in a spreadsheet template and hands it back after editing. Init
 * loads a mapping and template, PreInit sets protection, clipboard rules, event handlers and the
 * Tab and Enter remapping, and ReanderFormat links each mapped data column to its sheet cell in
 * DataColumnNameToCellDic and in the two click tables. ShowData then fixes tempData, whose row 0
 * RenderData fills with Setting and reporter fields before pushing each mapped value through
 * SetValue, which divides Rate-scaled numbers. Edits run through ValueChaged, which rounds or
 * resets bad numbers and may notify JTableCellValueChangedHandler listeners, and AchieveData
 * copies cell values back into row 0, multiplying by Rate. The calls must come in the order Init,
 * ShowData, then AchieveData or RerenderDataToView, since each later step reads the mapping,
 * lookup tables and tempData that the earlier ones set.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using ValidationErrorEventArgs = GrapeCity.Windows.SpreadSheet.UI.ValidationErrorEventArgs;

using IxvoLia.Unity;

using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using IxvoLia.JTableLibUnity.Model;
using System.Diagnostics;
using System.Text.RegularExpressions;
using log4net;
#endregion

namespace Beldevo.JTableLib.Common
{
    /// <summary>
    /// One instance serves one template sheet and one record, exposed to the rest of the program
    /// through IJTableBase.
    /// </summary>
    public class JTable : GcSpreadSheet, IJTableBase
    {
        /// <summary>
        /// Only the Init overloads assign Mapping, so it is null until one of them runs. Every
        /// later method reads its Items and freeze settings.
        /// </summary>
        public ModelJTableMapping Mapping
        {
            get { return _Mapping; }
            private set { _Mapping = value; }
        }
        private ModelJTableMapping _Mapping;
        /// <summary>
        /// Carries the unit codes and names and the ReadOnly, JGS and DataTableName values that the
        /// methods below read. Init(setting) assigns it, while Init(mapping) leaves it as it was.
        /// </summary>
        public JTableSettingItem Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }
        private JTableSettingItem _Setting;

        private readonly ILog log = LogManager.GetLogger(typeof(JTable));

        /// <summary>
        /// Positions of the reporter cells (tbr, fzr, lxfs, tbrq) as {row, column}.
        /// JTable_CellClick looks them up with a freshly built array, so a match depends on the
        /// comparer given here, since arrays otherwise compare by reference.
        /// </summary>
        private readonly HashSet<Int32[]> CellTBR_FZR_LSFS_TBRQClickListened = new HashSet<int[]>(new ArrayIEqualityComparer());
        /// <summary>
        /// Maps the {row, column} of each clickable data cell to its data column name.
        /// ReanderFormat fills it and JTable_CellClick reads it. Adding the same position twice
        /// throws, as Dictionary.Add does on a duplicate key.
        /// </summary>
        private readonly Dictionary<Int32[], string> DataCellListened = new Dictionary<Int32[], string>(new ArrayIEqualityComparer());
        /// <summary>
        /// Central lookup from a data column name to its mapping item and sheet cell, where the
        /// cell is null for items kept only in tempData. Dictionary.Add throws on a repeated name,
        /// so each DataColumnName may be registered only once.
        /// </summary>
        private readonly Dictionary<string, ModelMappingCell<Cell>> DataColumnNameToCellDic;

        /// <summary>
        /// The record being shown. It is null until ShowData runs, and only its row 0 is used;
        /// RenderData, GetValue, SetValue and AchieveData all share it.
        /// </summary>
        private DataTable tempData;
        /// <summary>
        /// Cells that Mark painted, each with the background it had before, so ClearMark can
        /// restore them.
        /// </summary>
        private readonly List<GenericKV<Cell, Brush>> MarkedCell = new List<GenericKV<Cell, Brush>>();

        /// <summary>
        /// Matches a plain non-negative decimal: "12" and "12.5" match, while "-1", ".5", "12." and
        /// "1e3" do not.
        /// </summary>
        private static Regex ValueFloatRegex = new Regex(@"^[0-9]+([.]{1}[0-9]+){0,1}$");
        /// <summary>
        /// Matches digits only: "2500" matches, while "2500.0" and "-3" do not. AchieveData uses it
        /// to accept whole numbers only.
        /// </summary>
        private static Regex ValueLongRegex = new Regex(@"^\d+$");

        public JTable()
        {
            DataColumnNameToCellDic = new Dictionary<string, ModelMappingCell<Cell>>();
        }

        #region 初始化
        /// <summary>
        /// The mapping comes from the cached template entry under Setting.Sign. Its Key3 bytes
        /// supply the sheet for non-Excel templates, and its Key2 table is the schema that ShowData
        /// clones. The template must be open before PreInit and ReanderFormat touch ActiveSheet.
        /// </summary>
        public void Init(JTableSettingItem setting)
        {
            Setting = setting;
            Mapping = JTableContext.Instance.TempFile[setting.Sign].Key1;
            // The extension check is case-sensitive, so a path ending in ".XLS" takes the XML
            // branch.
            if (Mapping.TemplatePath.EndsWith(".xls") ||  Mapping.TemplatePath.EndsWith(".xlsx"))
            {
                this.OpenExcel(JTableContext.Instance.JTableSSXMLPath(Mapping.TemplatePath));
            }
            else
            {
                // Non-Excel templates are read from the cached bytes, not from disk.
                this.OpenXml(new System.IO.MemoryStream(JTableContext.Instance.TempFile[setting.Sign].Key3));
            }
             
            PreInit();
            // The sheet is renamed after PreInit and before ReanderFormat builds the lookups.
            this.ActiveSheet.Name = setting.Name;
            ReanderFormat();
        }
        /// <summary>
        /// Opens the template at the mapping's path instead of the cached bytes, then runs the same
        /// setup. Setting is not assigned here, so it keeps whatever value it had before.
        /// </summary>
        public void Init(ModelJTableMapping mapping)
        {
            Mapping = mapping;
            if (Mapping.TemplatePath.EndsWith(".xls") || Mapping.TemplatePath.EndsWith(".xlsx"))
            {
                this.OpenExcel(JTableContext.Instance.JTableSSXMLPath(Mapping.TemplatePath));
            }
            else
            {
                this.OpenXml(JTableContext.Instance.JTableSSXMLPath(Mapping.TemplatePath));
            }
            PreInit();
            ReanderFormat();
        }
        /// <summary>
        /// Column names that are not in DataColumnNameToCellDic are ignored without any message.
        /// </summary>
        private void SetValue(string dataColumnName, object value)
        {
            if (DataColumnNameToCellDic.ContainsKey(dataColumnName))
            {
                // Rate-scaled cells store raw units but show scaled ones; a positive value must
                // divide evenly by Rate or the write is refused with a message and the cell keeps
                // its old content. Example: Rate 10000 and value 25000000 shows 2500, while
                // 25000001 is refused.
                ModelMappingCell<Cell> cell = DataColumnNameToCellDic[dataColumnName];
                #region 检查百万元规则
                // A Rate of zero or less means no scaling, and the value passes through unchanged.
                if(cell.Item.Rate > 0 && value != null )
                {
                    string text = value.ToString();
                    if (!string.IsNullOrEmpty(text))
                    {
                        double d = 0.0d;
                        if(double.TryParse(value.ToString(), out d))
                        {
                            // Zero and negative numbers skip the division and are written as
                            // given; only positive values are scaled.
                            if(d>0d)
                            {
                                double newD = d / cell.Item.Rate;
                                if(newD==(long)newD)
                                {
                                    // After scaling, the value is passed on as text, so the sheet
                                    // cell holds a string such as "2500".
                                    value = newD.ToString();
                                }
                                else
                                {
                                    MessageBox.Show("单元格值出错");
                                    return;
                                }
                            }
                        }else
                        {
                            // When Rate is set, text that does not parse as a number, such as
                            // "abc", is refused in the same way.
                            MessageBox.Show("单元格值出错");
                            return;
                        }
                    }
                }
                #endregion
                // A mapping with no sheet cell has its value kept only in the row of tempData, so
                // GetValue and AchieveData still see it.
                if (cell != null && cell.TResult != null)
                {
                    // The fixed setting fields (dwmc, dqdm, dqmc, lsgx, xxlb) always take their
                    // value from Setting, so the incoming value is ignored for them.
                    if (!this.SetSpeadSheetCellValue(cell.Item, cell.TResult))
                    {
                        // The value is written with SetText, so the cell gets its text. A DBNull
                        // from the record becomes an empty cell, because DBNull.ToString() returns
                        // an empty string.
                        this.ActiveSheet.SetText(cell.Item.ExcelPosition[0], cell.Item.ExcelPosition[1], value.ToString());
                    }
                }
                else if (tempData != null)
                {
                    tempData.SetRow(0, cell.Item.DataColumnName, value);
                }
            }
        }
        /// <summary>
        /// Reads the sheet cell's current value for sheet-backed columns and row 0 of tempData
        /// otherwise. It returns null for unknown names or before ShowData. For Rate-scaled cells
        /// this is the shown, divided value; only AchieveData multiplies it back.
        /// </summary>
        private object GetValue(string dataColumnName)
        {
            object value = null;
            if (DataColumnNameToCellDic.ContainsKey(dataColumnName))
            {
                ModelMappingCell<Cell> cell = DataColumnNameToCellDic[dataColumnName];
                if (cell != null && cell.TResult != null)
                {
                    value = cell.TResult.Value;
                }
                else if (tempData != null)
                {
                    value = tempData.Achieve<Object>(0, cell.Item.DataColumnName);
                }
            }
            return value;
        }
        /// <summary>
        /// Builds the lookup tables that link data column names and cell positions to sheet cells.
        /// Both listener sets and DataColumnNameToCellDic are cleared first, so a second call on
        /// the same instance rebuilds them.
        /// </summary>
        public virtual void ReanderFormat()
        {
            DataCellListened.Clear();
            DataColumnNameToCellDic.Clear();
            CellTBR_FZR_LSFS_TBRQClickListened.Clear();
            List<ModelJTableMappingItem> items = Mapping.Items;
            ModelJTableMappingItem item = null;

            // Items are handled in mapping order. ExcelPosition is {row, column} in ActiveSheet's
            // cell area.
            for (int i = 0; i < items.Count; i++)
            {
                item = items[i];
                switch (item.DataOption)
                {
                    // spical items are filled from Setting only and never registered, so GetValue,
                    // SetValue, clicks and AchieveData all pass them by.
                    case ReadWriteOptions.spical:
                        if (item.ExcelPosition == null)
                            break;

                        Cell cell = this.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                        if (cell == null)
                            break;

                        this.SetSpeadSheetCellValue(item, cell);
                        break;
                    case ReadWriteOptions.addrow:
                    case ReadWriteOptions.ReadOnly:
                        // An addrow or readonly1 item with no sheet position is still registered
                        // with a null cell, so SetValue and GetValue route it to tempData instead
                        // of the sheet.
                        if (item.ExcelPosition == null)
                        {
                            DataColumnNameToCellDic.Add(item.DataColumnName, new ModelMappingCell<Cell>(item, null));
                            break;
                        }
                        Cell cell_w_a = this.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                        if (cell_w_a == null)
                            break;

                        // Reporter fields are tracked apart from data cells, so clicking them
                        // raises the reporter-info event rather than the cell-click event.
                        switch (item.DataColumnName)
                        {
                            case "tbr":
                            case "fzr":
                            case "lxfs":
                            case "tbrq":
                                this.CellTBR_FZR_LSFS_TBRQClickListened.Add(new Int32[] { cell_w_a.Row.Index, cell_w_a.Column.Index });
                                break;
                            default:
                                if (item.IsDataCell)
                                {
                                    this.DataCellListened.Add(new Int32[] { cell_w_a.Row.Index, cell_w_a.Column.Index }, item.DataColumnName);
                                }
                                break;
                        }
                       
                        if (item.IsDataCell)
                        {
                            // "#,##0" shows whole numbers with group separators and no decimals,
                            // so 1234567 appears as 1,234,567 where the culture groups with
                            // commas.
                            cell_w_a.Formatter = new GeneralFormatter("#,##0");
                        }
                        
                        DataColumnNameToCellDic.Add(item.DataColumnName, new ModelMappingCell<Cell>(item, cell_w_a));
                        // Fixed setting fields such as dwmc are filled at once, before any record
                        // is shown.
                        this.SetSpeadSheetCellValue(item, cell_w_a);
                        break;
                    case ReadWriteOptions.ReadWrite:
                        if (item.ExcelPosition == null)
                            break;
                        Cell cell_s = this.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                        if (cell_s == null)
                            break;
                        // Editable cells get the same whole-number display format.
                        cell_s.Formatter = new GeneralFormatter("#,##0");
                        DataColumnNameToCellDic.Add(item.DataColumnName, new ModelMappingCell<Cell>(item, cell_s));
                        // ReadWrite cells are listened to for clicks whether or not IsDataCell is
                        // set.
                        this.DataCellListened.Add(new Int32[] { cell_s.Row.Index, cell_s.Column.Index }, item.DataColumnName);
                        // Only editable formula-free cells are unlocked under sheet protection;
                        // formula cells stay locked and the validator rejects any number in the
                        // range 0 to float.MaxValue, so it stops negative numbers while allowing
                        // positive ones.
                        if (!Setting.ReadOnly && string.IsNullOrEmpty(cell_s.Formula))
                        {
                            DataValidator dataValidator = DataValidator.CreateNumberValidator(ComparisonOperator.NotBetween, 0d, float.MaxValue, false);
                            dataValidator.ErrorMessage = "不能输入整数，小数以为的数据";
                            dataValidator.ErrorStyle = ErrorStyle.Stop;
                            dataValidator.ErrorTitle = "警告";
                            dataValidator.IgnoreBlank = true;
                            dataValidator.ShowErrorMessage = true;
                            dataValidator.ShowInputMessage = true;
                            cell_s.DataValidator = dataValidator;
                            cell_s.Locked = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            // In read-only mode formulas are stripped from mapped cells, so the shown values stay
            // fixed as loaded rather than being recalculated.
            if (Setting.ReadOnly)
            {
                foreach (var item1 in DataColumnNameToCellDic.Values)
                {
                    if (item1.TResult != null && !string.IsNullOrEmpty(item1.TResult.Formula))
                    {
                        item1.TResult.Formula = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the column is one of the fixed setting fields and was filled from
        /// Setting; false tells the caller to write the value itself. The source code or name, when
        /// not empty, takes priority over the unit's own.
        /// </summary>
        private bool SetSpeadSheetCellValue(ModelJTableMappingItem item, Cell cell)
        {
            bool result = true;
            switch (item.DataColumnName)
            {
                case "dwmc":
                    cell.Value = Setting.DWMC;
                    break;
                case "dqdm":
                    // Example: an empty SourceDQDM shows DQDM, while a non-empty one replaces it.
                    cell.Value = string.IsNullOrEmpty(Setting.SourceDQDM) ? Setting.DQDM : Setting.SourceDQDM;
                    break;
                case "dqmc":
                    cell.Value = string.IsNullOrEmpty(Setting.SourceDQMC) ? Setting.DQMC : Setting.SourceDQMC;
                    break;
                case "lsgx":
                    cell.Value = Setting.LSGX;
                    break;
                case "xxlb":
                    cell.Value = Setting.XXLB;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }
        #endregion

        #region 显示数据
        /// <summary>
        /// No table starts a new blank record with RecordID 0 built from the template schema; more
        /// than one table is refused and the old data stays.
        /// </summary>
        public void ShowData(params System.Data.DataTable[] datas)
        {
            if (datas == null || (datas != null && datas.Length == 0))
            {
                // DataTable.Clone copies the columns and constraints but no rows, so a row is
                // added next for RenderData to read.
                tempData = JTableContext.Instance.TempFile[Setting.Sign].Key2.Clone();
                tempData.Rows.Add(tempData.NewRow());
                tempData.SetRow(0, "RecordID", 0);
            }
            else if (datas.Length > 1)
            {
                MessageBox.Show("可能存在重复数据,请联系开发商。");
                return;
            }
            else
            {
                // The caller's table is kept rather than copied, so later edits and AchieveData
                // write into that same table.
                tempData = datas[0];
            }            
            Trace.WriteLine(Setting.Name + Setting.LSGX + "tempdate:" + tempData);
            RenderData();
        }

        /// <summary>
        /// Expects tempData to hold at least one row; only row 0 is read and written.
        /// </summary>
        public void RenderData()
        {
            // Rows[0] throws when the table has no rows. A table made by ShowData with no
            // arguments always has one.
            DataRow tempRow = tempData.Rows[0];
            ModelJTableMappingItem item = null;
            for (int i = 0; i < this.Mapping.Items.Count; i++)
            {
                item = Mapping.Items[i];
                switch (item.DataOption)
                {
                    case ReadWriteOptions.ReadOnly:
                    case ReadWriteOptions.addrow:
                        // Each system field listed here is overwritten in the record from Setting
                        // or from the reporter state in JTableContext, whatever the stored row
                        // held. Other columns keep their stored value.
                        switch (item.DataColumnName)
                        {
                            case "dwdm":
                                tempRow["dwdm"] = Setting.DWDM;
                                break;
                            case "dqdm":
                                tempRow["dqdm"] = Setting.DQDM;
                                break;
                            case "lsgxdm":
                                tempRow["lsgxdm"] = Setting.LSGXDM;
                                break;
                            case "xxlbdm":
                                tempRow["xxlbdm"] = Setting.XXLBDM;
                                break;
                            case "cxfldm":
                                tempRow["cxfldm"] = Setting.CXFLDM;
                                break;
                            case "zxxcfxxlb":
                                tempRow["zxxcfxxlb"] = Setting.zxxcfxxlb;
                                break;
                            case "gjcf":
                                tempRow["gjcf"] = Setting.gjcf;
                                break;
                            case "reserved":
                                tempRow["reserved"] = Setting.Reserved;
                                break;
                            case "sourcedqdm":
                                tempRow["sourcedqdm"] = Setting.SourceDQDM;
                                break;
                            case "sourcelsgxdm":
                                tempRow["sourcelsgxdm"] = Setting.SourceLSGXDM;
                                break;
                            case "tbr":
                                tempRow["tbr"] = JTableContext.Instance.DataState.TBR;
                                break;
                            case "fzr":
                                tempRow["fzr"] = JTableContext.Instance.DataState.FZR;
                                break;
                            case "lxfs":
                                tempRow["lxfs"] = JTableContext.Instance.DataState.TEL;
                                break;
                            case "tbrq":
                                tempRow["tbrq"] = JTableContext.Instance.DataState.UpdateTime;
                                break;
                            default:
                                break;
                        }
                        #region
                        // JGS only grows: the larger of the stored value and the setting wins and
                        // is written back to both. Example: setting 3 and row 5 gives 5; setting 5
                        // and row 3 gives 5. A negative setting turns this off.
                        if (!string.IsNullOrEmpty(Mapping.JGSCell) && this.Setting.JGS >= 0)
                        {
                            // This block sits inside the per-item loop, so it runs again for every
                            // ReadOnly or addrow item. After the first pass JGS already holds the
                            // maximum, so the repeats change nothing.
                            if (tempRow.Table.Columns.Contains(Mapping.JGSCell) && tempRow[Mapping.JGSCell] != null && tempRow[Mapping.JGSCell] != DBNull.Value)
                            {
                                int n = 0;
                                string t = tempRow[Mapping.JGSCell].ToString();
                                if (int.TryParse(t, out n) && n > this.Setting.JGS)
                                {
                                    this.Setting.JGS = n;
                                }
                            }
                            tempRow[Mapping.JGSCell] = this.Setting.JGS;
                        }
                        #endregion
                        // Setting fields are written into the row before SetValue, so the sheet
                        // shows the setting values rather than those stored in the record.
                        SetValue(item.DataColumnName, tempRow[item.DataColumnName]);
                        break;
                    case ReadWriteOptions.ReadWrite:
                        // ReadWrite values go in as stored, apart from the Rate scaling that
                        // SetValue applies.
                        SetValue(item.DataColumnName, tempRow[item.DataColumnName]);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// Must run after a template is opened, since it sets up ActiveSheet. Editing handlers, key
        /// overrides and the reporter subscription are only wired when Setting exists and is not
        /// read-only; Init(mapping) leaves Setting unset, so only cell clicks are handled there.
        /// </summary>
        private void PreInit()
        {
            TabStripVisibility = System.Windows.Visibility.Collapsed;
            // Workbook and sheet protection together keep every cell locked unless ReanderFormat
            // unlocks it as an editable data cell.
            Protect = true;
            AutoClipboard = true;
            // Copy and paste carry values only, not formats or formulas.
            ClipBoardOptions = ClipboardPasteOptions.Values;
            CanUserDragDrop = false;
            CanUserDragFill = false;
            CanUserEditFormula = false;
            ShowDragDropTip = false;
            ShowDragFillTip = false;
            ShowColumnRangeGroup = false;
            ShowFreezeLine = false;
            ShowRowRangeGroup = false;
            TabStripEditable = false;
            TabStripInsertTab = false;
            TabStripVisibility = Visibility.Collapsed;
            CanUserUndo = true;
            CanUserZoom = true;
            Background = new SolidColorBrush(Colors.White);
            // Pasted values pass through the cells' validators, so the number validator from
            // ReanderFormat also applies to pastes.
            this.View.ValidateForPasting = true;
            this.ActiveSheet.ShowGridLine = true;
            this.ActiveSheet.Protect = true;
            this.ActiveSheet.AutoGenerateColumns = false;
            // Every column from 0 to the last can be resized by the user.
            this.ActiveSheet.Columns[0, this.ActiveSheet.ColumnCount - 1].CanUserResize = true;
            // Zero row-header columns and zero column-header rows hide both headers, so only the
            // template's own cells show.
            this.ActiveSheet.RowHeader.ColumnCount = 0;
            this.ActiveSheet.ColumnHeader.RowCount = 0;

            if (Setting != null && !Setting.ReadOnly)
            {
                // Wires paste checks, validation-error logging, value changes that feed
                // ValueChaged, and the scrolling that drives the floating header.
                this.ValidationDragDropBlock += new EventHandler<ValidationDragDropBlockEventArgs>(JTable_ValidationDragDropBlock);
                this.ValidationPasting += new EventHandler<ValidationPastingEventArgs>(JTable_ValidationPasting);
                this.ClipboardPasting += new EventHandler<ClipboardPastingEventArgs>(JTable_ClipboardPasting);
                this.ValidationError += new EventHandler<ValidationErrorEventArgs>(JTableBase_ValidationError);

                this.ActiveSheet.CellChanged += new EventHandler<CellChangedEventArgs>(ActiveSheet_CellChanged);
                this.TopRowChanged += new EventHandler<ViewportEventArgs>(SpreadSheet_TopRowChanged);
                this.LeftColumnChanged += new EventHandler<ViewportEventArgs>(SpreadSheet_LeftColumnChanged);

                // Tab and Enter are remapped so the cursor jumps only between mapped cells instead
                // of moving one cell at a time.
                KeyStroke tabCommandKey = new KeyStroke(Key.Tab, ModifierKeys.None);
                if (this.View.KeyMap.ContainsKey(tabCommandKey))
                {
                    this.View.KeyMap[tabCommandKey] = new SpreadAction(SpreadSheet_TabKeyDown);
                }
                else
                {
                    this.View.KeyMap.Add(tabCommandKey, new SpreadAction(SpreadSheet_TabKeyDown));
                }
                KeyStroke enterCommandKey = new KeyStroke(Key.Enter, ModifierKeys.None);
                if (this.View.KeyMap.ContainsKey(enterCommandKey))
                {
                    this.View.KeyMap[enterCommandKey] = new SpreadAction(SpreadSheet_EnterKeyDown);
                }
                else
                {
                    this.View.KeyMap.Add(enterCommandKey, new SpreadAction(SpreadSheet_EnterKeyDown));
                }

                this.View.MouseLeave += new System.Windows.Input.MouseEventHandler(View_MouseLeave);
                this.View.MouseEnter += new System.Windows.Input.MouseEventHandler(View_MouseEnter);
                this.CellClick += new EventHandler<CellClickEventArgs>(JTable_CellClick);
                JTableContext.Instance.OnReporterInfoChangedHandler += Instance_OnReporterInfoChangedHandler;
            }
            else
            {
                // Read-only tables and tables with no Setting still raise the cell-click and
                // reporter events.
                this.CellClick += new EventHandler<CellClickEventArgs>(JTable_CellClick);
            }

        }

        private void JTable_ClipboardPasting(object sender, ClipboardPastingEventArgs e)
        {
            // Cut-and-paste keeps only values, so formats and formulas are not moved between
            // template cells.
            if (e.IsCutting)
            {
                e.PasteOption = ClipboardPasteOptions.Values;
            }
        }

        /// <summary>
        /// Gives the view keyboard focus when the pointer enters, so keys reach the remapped Tab
        /// and Enter actions without a prior click.
        /// </summary>
        private void View_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as SpreadView).Focus();
        }

        /// <summary>
        /// Ends any running cell edit when the pointer leaves the view.
        /// </summary>
        private void View_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as SpreadView).StopCellEditing(false);
        }
        /// <summary>
        /// Expects fzr, tbr, lxfs and tbrq all to be mapped to sheet cells; if one is missing, the
        /// lookup throws.
        /// </summary>
        private void Instance_OnReporterInfoChangedHandler(object sender, ReporterInfoChangeEventArgs e)
        {
            DataColumnNameToCellDic["fzr"].TResult.Text = e.fzr;
            DataColumnNameToCellDic["tbr"].TResult.Text = e.tbr;
            DataColumnNameToCellDic["lxfs"].TResult.Text = e.lxfs;
            // The "/" in a .NET custom date format is the date separator placeholder, so it prints
            // as the current culture's separator.
            DataColumnNameToCellDic["tbrq"].TResult.Text = e.tbrq.ToString("yyyy/MM/dd");
        }
        private void JTable_CellClick(object sender, CellClickEventArgs e)
        {
            // A new array is built on every click. The lookups below find it only through the
            // ArrayIEqualityComparer given to both collections.
            Int32[] cellPosion = new int[] { e.Row, e.Column };

            if (DataCellListened.ContainsKey(cellPosion))
            {
                string dataColumnName = DataCellListened[cellPosion];
                if (DataColumnNameToCellDic.ContainsKey(dataColumnName))
                {
                    ModelMappingCell<Cell> cell = DataColumnNameToCellDic[dataColumnName];
                    CellEventArgs args = new CellEventArgs();
                    args.OriginalSource = this;
                    args.Setting = this.Setting;
                    args.Item = cell.Item;
                    // The value sent is the cell's shown value, already divided by Rate where one
                    // is set.
                    args.Value = cell.TResult.Value;
                    JTableContext.Instance.RaiseCellClick(this, args);
                }
            }
            // Any click outside the reporter cells raises the event with null arguments, so
            // listeners can tell the selection left those cells.
            if (CellTBR_FZR_LSFS_TBRQClickListened.Contains(cellPosion))
            {
                ReporterInfoChangeEventArgs rpeiArgs = new ReporterInfoChangeEventArgs();
                rpeiArgs.fzr = DataColumnNameToCellDic["fzr"].TResult.Text;
                rpeiArgs.tbr = DataColumnNameToCellDic["tbr"].TResult.Text;
                rpeiArgs.lxfs = DataColumnNameToCellDic["lxfs"].TResult.Text;
                DateTime dt = DateTime.Now;
                // Unreadable date text falls back to the current time.
                if (!DateTime.TryParse(DataColumnNameToCellDic["tbrq"].TResult.Text, out dt))
                {
                    dt = DateTime.Now;
                }
                rpeiArgs.tbrq = dt;
                JTableContext.Instance.RaiseReporterInfoWillChange(this, rpeiArgs);
            }else
            {
                JTableContext.Instance.RaiseReporterInfoWillChange(this, null);
            }
        }

        private void JTable_ValidationDragDropBlock(object sender, ValidationDragDropBlockEventArgs e)
        {
        }

        /// <summary>
        /// Only compares against the top-left cell of the target range; a paste is rejected unless
        /// it starts on a mapped cell.
        /// </summary>
        private void JTable_ValidationPasting(object sender, ValidationPastingEventArgs e)
        {
            CellRange cr = e.ToRange;

            ModelJTableMappingItem item = Mapping.Items.Find(itor =>
            { return itor.ExcelPosition != null && itor.ExcelPosition[0] == cr.Row && itor.ExcelPosition[1] == cr.Column; });
            if (item == null)
            {
                e.IsInvalid = true;
            }
        }

        /// <summary>
        /// Only value changes in the cell area reach ValueChaged; style changes and header edits
        /// are skipped.
        /// </summary>
        private void ActiveSheet_CellChanged(object sender, CellChangedEventArgs e)
        {
            if (e.PropertyName == "Value" && e.SheetArea == SheetArea.Cells)
            {
                ValueChaged(e.Row, e.Column);
            }
        }

        /// <summary>
        /// Rounds non-integer decimals to whole numbers away from zero (2.5 becomes 3, 2.4 becomes
        /// 2); anything that is not a plain non-negative decimal, such as "-1" or "1e3", is reset
        /// to 0. Events are suspended around the write so it does not fire this handler again.
        /// </summary>
        protected virtual void ValueChaged(int row, int column)
        {
            Trace.WriteLine("ValueChaged:" + row + "," + column);
            // Find returns the first mapping item at this position. Cells with no item are left
            // alone.
            ModelJTableMappingItem item = Mapping.Items.Find(itateror =>
            { return itateror.ExcelPosition!=null && itateror.ExcelPosition[0] == row && itateror.ExcelPosition[1] == column; });
            // Read-only data cells and non-data cells are neither normalized nor reported.
            if(item!= null && item.IsDataCell && item.DataOption != ReadWriteOptions.ReadOnly)
            {
                ModelMappingCell<Cell> cell = DataColumnNameToCellDic[item.DataColumnName];
                Object value = cell.TResult.Value;
                //校验浮点数
                if (value != null && value != DBNull.Value)
                {
                    string cellValue = value.ToString().Trim();
                    if(ValueFloatRegex.IsMatch(cellValue))
                    {
                        //校验整数
                        if(!ValueLongRegex.IsMatch(cellValue))
                        {
                            this.SuspendEvent();
                            float newValue = 0;
                            if(float.TryParse(cellValue, out newValue))
                            {
                                // Example: "2.5" is rounded to 3 and stored as a long. A whole "7"
                                // matches ValueLongRegex and skips this branch unchanged.
                                value = (long)Math.Round(newValue, 0, MidpointRounding.AwayFromZero);
                                cell.TResult.Value = value;
                                this.ResumeEvent();
                            }else
                            {
                                log.Error(string.Format("程序校验：数据科目\"{0} [{1},{2}]\"输入或粘贴的数值[{3}]不正确", cell.Item.Title, cell.Item.OrgPosition[0], cell.Item.OrgPosition[1], cellValue));
                                value = 0;
                                cell.TResult.Value = value;
                                this.ResumeEvent();
                            }
                        }
                    }else
                    {
                        this.SuspendEvent();
                        log.Error(string.Format("程序校验：数据科目\"{0} [{1},{2}]\"输入或粘贴的数值[{3}]不正确", cell.Item.Title, cell.Item.OrgPosition[0], cell.Item.OrgPosition[1], cellValue));
                        value = 0;
                        cell.TResult.Value = value;
                        this.ResumeEvent();
                    }
                }
                // Notification runs whether or not the value was normalized, and it reports the
                // value after normalization.
                if(!Setting.ReadOnly)
                {
                    // Change listeners get the old value from the cell monitor when one is stored;
                    // an empty cell is reported as 0.
                    if(JTableContext.Instance.JTableCellMonitorDic.ContainsKey(Setting.DataTableName) && bc != null)
                    {
                        // isOrgValueExist tells listeners whether orgValue means anything, since a
                        // missing key and a stored null both leave orgValue null.
                        bool isOrgValueExist = JTableContext.Instance.JTableCellMonitorDic[Setting.DataTableName].ContainsKey(cell.Item.DataColumnName);
                        object orgValue = null;
                        if(isOrgValueExist)
                        {
                            orgValue = JTableContext.Instance.JTableCellMonitorDic[Setting.DataTableName][cell.Item.DataColumnName];
                        }
                        if (value == null || value == DBNull.Value)
                        {
                            value = 0;
                        }
                        bc(this, new JTableCellValueChanged(this, Setting, cell.Item, value, isOrgValueExist, orgValue));
                    }
                }
            }
        }


        /// <summary>
        /// Entries rejected by the validator are logged and then discarded, so the cell keeps its
        /// previous value.
        /// </summary>
        private void JTableBase_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            string value = string.Empty;
            Object temp = this.ActiveSheet.Cells[e.Row, e.Column].Value;
            if (temp != null && temp != DBNull.Value)
            {
                value = temp.ToString().Trim();
            }

            ModelJTableMappingItem item = Mapping.Items.Find(itateror =>
            { return itateror.ExcelPosition != null && itateror.ExcelPosition[0] == e.Row && itateror.ExcelPosition[1] == e.Column; });
            if (item != null)
            {
                log.Error(string.Format("自动校验：数据科目\"{0} [{1},{2}]\"输入或粘贴的数值[{3}]不正确", item.Title, item.OrgPosition[0], item.OrgPosition[1], value));
            }
            else
            {
                // Cells with no mapping item are logged by position, using the raw value instead
                // of the trimmed text.
                log.Error(string.Format("自动校验：表格数据格\"[{0},{1}]\"输入或粘贴的数值[{2}]不正确", e.Row, e.Column, temp));
            }
            e.ValidationResult = GrapeCity.Windows.SpreadSheet.UI.UndoRedo.DataValidationResult.Discard;
        }

        /// <summary>
        /// Turns off refresh, recalculation, events and the calculation service together.
        /// SpreadSheetResume turns them back on in reverse order, so the two calls are meant to be
        /// paired.
        /// </summary>
        private void SpreadSheetSuspend()
        {
            this.AutoRefresh = false;
            this.AutoRecalculation = false;
            this.SuspendEvent();
            this.SuspendCalcService();
        }

        private void SpreadSheetResume()
        {
            this.ResumeCalcService();
            this.ResumeEvent();
            this.AutoRefresh = true;
            this.AutoRecalculation = true;
        }
        #endregion

        /// <summary>
        /// Copies sheet values back into row 0 of tempData. Data cells must hold whole non-negative
        /// numbers: any other text is logged, the cell is reset to "0" and the field keeps its
        /// earlier value. Accepted values are multiplied back by Rate, reversing the division in
        /// SetValue.
        /// </summary>
        public System.Data.DataTable[] AchieveData()
        {
            tempData.Tag(this);
            DataRow temp = tempData.Rows[0];
            // BeginEdit and EndEdit bracket all field writes on row 0, so they are committed as
            // one edit of the row.
            temp.BeginEdit();
            foreach (KeyValuePair<string, ModelMappingCell<Cell>> item in DataColumnNameToCellDic)
            {
                if (item.Value.Item.IsDataCell && item.Value.Item.DataOption != ReadWriteOptions.ReadOnly)//加载excel模板时已经填写好（数据格式化获取信息区域，dqdm,tbr,fzr,lxfs,tbrq）
                {
                    Object value = item.Value.TResult.Value;
                    if (value != null && value != DBNull.Value)
                    {
                        string cellValue = value.ToString().Trim();
                        // This whole-number check is stricter than ValueChaged's: text such as
                        // "12.5", "-3" or "1,000" is rejected here.
                        if (!ValueLongRegex.IsMatch(cellValue))
                        {
                            log.Error(string.Format(" {0} [{1}]输入或粘贴的数值[{2}]不正确", item.Value.Item.Title, item.Value.Item.OrgPos, item.Value.TResult.Value));
                            // The sheet cell is reset to the text "0", but the record field is
                            // skipped and keeps its earlier value.
                            item.Value.TResult.Value = "0";
                            continue;
                        }
                        long result = 0;
                        // A digit string too long for a long, such as twenty nines, passes the
                        // regex but fails TryParse, and the field stays unchanged.
                        if (long.TryParse(cellValue, out result))
                        {
                            if (item.Value.Item.Rate > 0)
                            {
                                // Example: with Rate 10000, a shown value of 2500 is stored as
                                // 25000000.
                                result = result * item.Value.Item.Rate;
                            }
                            temp.SetField<long>(item.Value.Item.DataColumnName, result);
                        }
                        continue;
                    }
                    // An empty data cell gets the column type's default from SystemTypeConverter.
                    temp[item.Value.Item.DataColumnName] = SystemTypeConverter.Converter(temp.Table.Columns[item.Value.Item.DataColumnName].DataType);
                }
                //表五母公司相关信息单位代码不允许修改
                else if (item.Value.Item.DataColumnName == "dqdm")
                {
                    // dqdm is always taken from Setting, so an edited value is never saved.
                    temp[item.Value.Item.DataColumnName] = Setting.DQDM;
                }
                else if (item.Value.TResult != null)
                {
                    // Other registered cells, such as reporter or read-only fields, are copied as
                    // they stand. Items with no sheet cell are skipped here, so their tempData
                    // value from SetValue stays.
                    temp[item.Value.Item.DataColumnName] = item.Value.TResult.Value;
                }
            }
            temp.EndEdit();
            // Returns the same tempData instance, not a copy.
            return new DataTable[] { tempData };
        }

        #region 表头悬浮实现
        /// <summary>
        /// Once scrolled past the frozen columns, it freezes them and hides the configured range;
        /// scrolling back unfreezes and shows it again.
        /// </summary>
        void SpreadSheet_LeftColumnChanged(object sender, ViewportEventArgs e)
        {
            // A negative FrozenColumnCount turns the feature off. Example with FrozenColumnCount
            // 3: scrolling the left column to 5 freezes three columns and hides the range, and
            // moving back to 1 unfreezes and shows it. Reaching exactly 3 from the right only
            // shows the range, and reaching 3 from the left changes nothing.
            if (Mapping.FrozenColumnCount >= 0)
            {
                if (e.NewIndex < Mapping.FrozenColumnCount)
                {
                    if (Mapping.HiddenColumnBeginIndex >= 0 && Mapping.HiddenColumnEndIndex >= 0)
                    {
                        this.ActiveSheet.Columns[Mapping.HiddenColumnBeginIndex, Mapping.HiddenColumnEndIndex].IsVisible = true;
                    }
                    this.ActiveSheet.FrozenColumnCount = 0;
                }
                if (e.NewIndex == Mapping.FrozenColumnCount && e.OldIndex > e.NewIndex)
                {
                    if (Mapping.HiddenColumnBeginIndex >= 0 && Mapping.HiddenColumnEndIndex >= 0)
                    {
                        // Unlike the branches around it, this shows rows using the hidden-column
                        // indices.
                        this.ActiveSheet.Rows[Mapping.HiddenColumnBeginIndex, Mapping.HiddenColumnEndIndex].IsVisible = true;
                    }
                }
                if (e.NewIndex > Mapping.FrozenColumnCount)
                {
                    this.ActiveSheet.FrozenColumnCount = Mapping.FrozenColumnCount;
                    if (Mapping.HiddenColumnBeginIndex >= 0 && Mapping.HiddenColumnEndIndex >= 0)
                    {
                        this.ActiveSheet.Columns[Mapping.HiddenColumnBeginIndex, Mapping.HiddenColumnEndIndex].IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rows behave the same way, also covering the single rows listed in HiddenRows.
        /// </summary>
        void SpreadSheet_TopRowChanged(object sender, ViewportEventArgs e)
        {
            // Both FrozenRowCount and FrozenRowBeginIndex must be non-negative.
            // FrozenRowBeginIndex is read only here, as this gate.
            if (Mapping.FrozenRowCount >= 0 && Mapping.FrozenRowBeginIndex >= 0)
            {
                if (e.NewIndex < Mapping.FrozenRowCount)
                {
                    if (Mapping.HiddenRowBeginIndex >= 0 && Mapping.HiddenRowEndIndex >= 0)
                    {
                        this.ActiveSheet.Rows[Mapping.HiddenRowBeginIndex, Mapping.HiddenRowEndIndex].IsVisible = true;
                    }
                    if (Mapping.HiddenRows != null)
                    {
                        for (int i = 0; i < Mapping.HiddenRows.Count; i++)
                        {
                            this.ActiveSheet.Rows[Mapping.HiddenRows[i]].IsVisible = true;
                        }
                    }
                    this.ActiveSheet.FrozenRowCount = 0;
                }
                if (e.NewIndex == Mapping.FrozenRowCount && e.OldIndex > e.NewIndex)
                {
                    if (Mapping.HiddenRowBeginIndex >= 0 && Mapping.HiddenRowEndIndex >= 0)
                    {
                        this.ActiveSheet.Rows[Mapping.HiddenRowBeginIndex, Mapping.HiddenRowEndIndex].IsVisible = true;
                    }
                    if (Mapping.HiddenRows != null)
                    {
                        for (int i = 0; i < Mapping.HiddenRows.Count; i++)
                        {
                            this.ActiveSheet.Rows[Mapping.HiddenRows[i]].IsVisible = true;
                        }
                    }
                }
                if (e.NewIndex > Mapping.FrozenRowCount)
                {
                    this.ActiveSheet.FrozenRowCount = Mapping.FrozenRowCount;
                    if (Mapping.HiddenRowBeginIndex >= 0 && Mapping.HiddenRowEndIndex >= 0)
                    {
                        this.ActiveSheet.Rows[Mapping.HiddenRowBeginIndex, Mapping.HiddenRowEndIndex].IsVisible = false;
                    }
                    if (Mapping.HiddenRows != null)
                    {
                        for (int i = 0; i < Mapping.HiddenRows.Count; i++)
                        {
                            this.ActiveSheet.Rows[Mapping.HiddenRows[i]].IsVisible = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region 快捷键实现
        /// <summary>
        /// Searches row by row for the next mapped cell, wrapping from the last row to the first;
        /// if nothing but the current cell is mapped, the loop never ends.
        /// </summary>
        void SpreadSheet_TabKeyDown(object sender, ActionEventArgs e)
        {
            // Ends the current edit before the active cell moves.
            this.View.StopCellEditing(false);
            int activeRowIndex = this.ActiveSheet.ActiveRowIndex;
            int activeColIndex = this.ActiveSheet.ActiveColumnIndex;
            int r = activeRowIndex;
            int c = activeColIndex;
            bool isEditCell = false;
            // The search starts just after the active cell in its row, then continues from column
            // 0 of each following row.
            while (r < this.ActiveSheet.RowCount)
            {
                while (c < this.ActiveSheet.ColumnCount)
                {
                    if (activeRowIndex == r && activeColIndex == c)
                    {
                        ++c; continue;
                    }
                    // Each candidate cell scans every mapping item, so a search costs the number
                    // of cells visited times the number of items.
                    if (Mapping.Items.Exists(item =>
                    { return item.ExcelPosition != null && item.ExcelPosition[0] == r && item.ExcelPosition[1] == c; }))
                    {
                        this.ActiveSheet.SetActiveCell(r, c);
                        isEditCell = true;
                        break;
                    }
                    else
                    {
                        ++c;
                        continue;
                    }
                }
                if (isEditCell)
                    break;
                else
                {
                    // After the last row the search wraps to row 0.
                    c = 0; ++r;
                    if (r == this.ActiveSheet.RowCount)
                        r = 0;
                    continue;
                }             
            }
            // Marking the action handled stops the control's default Tab move from also running.
            e.Handled = true;
        }

        /// <summary>
        /// Searches column by column for the next mapped cell, wrapping the same way as Tab.
        /// </summary>
        void SpreadSheet_EnterKeyDown(object sender, ActionEventArgs e)
        {
            this.View.StopCellEditing(false);
            int activeRowIndex = this.ActiveSheet.ActiveRowIndex;
            int activeColIndex = this.ActiveSheet.ActiveColumnIndex;
            int r = activeRowIndex;
            int c = activeColIndex;
            bool isEditCell = false;
            // The search goes down the active column from just below the active cell, then from
            // row 0 of each following column, wrapping after the last column.
            while (c < this.ActiveSheet.ColumnCount)
            {
                while (r < this.ActiveSheet.RowCount)
                {
                    if (activeRowIndex == r && activeColIndex == c)
                    {
                        ++r; continue;
                    }
                    if (Mapping.Items.Exists(item =>
                    { return item.ExcelPosition != null && item.ExcelPosition[0] == r && item.ExcelPosition[1] == c; }))
                    {
                        this.ActiveSheet.SetActiveCell(r, c);
                        isEditCell = true;
                        break;
                    }
                    else
                    {
                        ++r;
                        continue;
                    }
                }
                if (isEditCell)
                    break;
                else
                {
                    r = 0; ++c;
                    if (c == this.ActiveSheet.ColumnCount)
                        c = 0;
                    continue;
                }
                
            }
            // As with Tab, the default Enter move is suppressed.
            e.Handled = true;
        }
        #endregion

        #region IJTableBase Members
        /// <summary>
        /// The custom accessors keep handlers in bc, which ValueChaged calls directly after
        /// normalizing a cell.
        /// </summary>
        public event EventHandler<JTableCellValueChanged> JTableCellValueChangedHandler
        {
            add { bc += value; }
            remove { bc -= value; }
        }
        private EventHandler<JTableCellValueChanged> bc;

        public void SetValue(string datatableName, string dataColumnName, object value)
        {
            // A null or empty table name, or one equal to Setting.DataTableName ignoring case
            // ("T1" matches "t1"), reaches this table. Any other name is ignored.
            if (string.IsNullOrEmpty(datatableName) || string.Compare(Setting.DataTableName, datatableName, true) == 0)
            {
                SetValue(dataColumnName, value);
            }
        }

        public object GetValue(string datatableName, string dataColumnName)
        {
            if (string.IsNullOrEmpty(datatableName) || string.Compare(Setting.DataTableName, datatableName, true) == 0)
            {
                return GetValue(dataColumnName);
            }
            // Another table's name yields null, the same as an unknown column.
            return null;
        }


        /// <summary>
        /// Before ShowData there is no record, so the call does nothing. Afterwards the Setting
        /// fields and row values are pushed to the sheet again.
        /// </summary>
        public void RerenderDataToView()
        {
            if (tempData != null)
            {
                RenderData();
            }
        }
        #endregion

        public Stream[] AchieveExcel()
        {
            // The caller receives the stream and is left to dispose of it.
            MemoryStream memoryStream = new MemoryStream();
            // Saves as XLS as shown on screen; the stream is rewound so callers read from the
            // start.
            this.SaveExcel(memoryStream, ExcelFileFormat.XLS, ExcelSaveFlags.SaveAsViewed | ExcelSaveFlags.Exchangeable);
            memoryStream.Position = 0;
            return new Stream[] { memoryStream };
        }

        /// <summary>
        /// Only marks when all three keys match Setting, yet it always returns true. Each field may
        /// be "table.column", and only the part after the dot is used. The first marked cell is
        /// scrolled into view.
        /// </summary>
        public bool Mark(short ZXXCFXXLB, short GJCF, short Reserved, params string[] fieldCells)
        {
            if (Setting.zxxcfxxlb == ZXXCFXXLB && Setting.gjcf == GJCF && Setting.Reserved == Reserved)
            {
                int index = 0;//标记定位到pb中的第一个单元格
                foreach (string fieldName in fieldCells)
                {
                    // Examples: "tb.col1" and "col1" both mark col1, "a.b.c" uses "b", and "."
                    // splits into nothing and is skipped.
                    string[] fieldPosion = fieldName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    string destColumnName = string.Empty;
                    if (fieldPosion.Length == 0)
                    {
                        continue;
                    }
                    else if (fieldPosion.Length == 1)
                    {
                        destColumnName = fieldPosion[0];
                    }
                    else
                    {
                        destColumnName = fieldPosion[1];
                    }
                    if (DataColumnNameToCellDic.ContainsKey(destColumnName))
                    {
                        ModelMappingCell<Cell> cell = DataColumnNameToCellDic[destColumnName];
                        if (cell != null && cell.TResult != null)
                        {
                            //保存单元格原有颜色
                            MarkedCell.Add(new GenericKV<Cell, Brush>(cell.TResult, cell.TResult.ActualBackground));
                            //设置单元格颜色
                            cell.TResult.Background = new SolidColorBrush(Colors.Red);
                            if (index == 0)
                            {
                                //单元格定位到最近的一个pb单元格
                                this.ActiveSheet.SetActiveCell(cell.TResult.Row.Index, cell.TResult.Column.Index);
                                // Scrolls so the first marked row sits at the top of the view and
                                // its column at the right.
                                this.ShowRow(0, cell.TResult.Row.Index, VerticalPosition.Top);
                                this.ShowColumn(0, cell.TResult.Column.Index, HorizontalPosition.Right);
                                this.Invalidate();
                            }
                            ++index;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Restores each saved background in marking order and empties the list. With nothing
        /// marked it does nothing.
        /// </summary>
        public void ClearMark()
        {
            if (MarkedCell.Count > 0)
            {
                foreach (var kv in MarkedCell)
                {
                    kv.Key1.Background = kv.Key2;
                }
                MarkedCell.Clear();
            }
        }
        /// <summary>
        /// 把可写单元格赋值为0
        /// </summary>
        public void ClearWriteableCells()
        {

            List<ModelJTableMappingItem> items = Mapping.Items;
            ModelJTableMappingItem item = null;
            for (int i = 0; i < items.Count; i++)
            {
                item = items[i];
                // Only ReadWrite items with a sheet position are reset; addrow and read-only items
                // keep their values. The text "0" is a whole number, so ValueChaged leaves it as
                // is and AchieveData stores 0, which stays 0 after Rate scaling.
                if (item.DataOption == ReadWriteOptions.ReadWrite && item.ExcelPosition != null)
                {
                    this.ActiveSheet.SetValue(item.ExcelPosition[0], item.ExcelPosition[1], SheetArea.Cells, "0", true);
                }
            }
        }
    }
}
