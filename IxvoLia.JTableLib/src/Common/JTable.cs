/*
 * A spreadsheet control that binds one worksheet template to the first row of a DataTable, through
 * a mapping whose items give a column name, a sheet position and a read/write option. Init loads
 * the mapping and template, and PreInit locks down the control and attaches edit and navigation
 * handlers. ReanderFormat then builds the lookups from column name to cell and from cell position
 * to column name, which every later call shares. ShowData picks the DataTable held in tempData and
 * RenderData pushes its row into the cells; AchieveData reads the edited cells back into that same
 * row. User edits pass through ActiveSheet_CellChanged into ValueChaged, which normalizes the
 * number and raises JTableCellValueChangedHandler, so Init must come before ShowData, and ShowData
 * before RenderData or AchieveData.
 */
using IxvoLia.JTableLibUnity;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using GrapeCity.Windows.SpreadSheet.Data;
using GrapeCity.Windows.SpreadSheet.UI;
using GrapeCity.Windows.SpreadSheet.UI.UndoRedo;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace IxvoLia.JTableLib.Common
{
    /// <summary>
    /// 实现基表的基本功能，提供数据的接收，填充，单元是修改等操作
    /// </summary>
    public class JTable : GcSpreadSheet, IJTableBase, IDisposable
    {
        /// <summary>
        /// Matches unsigned digits with an optional dot and one or two decimals: "12.34" matches
        /// but "12.345", "-1" and ".5" do not. ValueChaged uses it for columns that
        /// FenColumnConfigHelper.IsFenColumn reports, to decide whether to round to two places.
        /// </summary>
        private static Regex ValueFloat2Regex = new Regex(@"^[0-9]+([.]{1}[0-9]{1,2}){0,1}$");

        /// <summary>
        /// Matches unsigned digits with an optional fraction of any length. Text with a sign, a
        /// leading dot or exponent form fails it, and ValueChaged then resets the cell to 0.
        /// </summary>
        private static Regex ValueFloatRegex = new Regex(@"^[0-9]+([.]{1}[0-9]+){0,1}$");

        /// <summary>
        /// Only digits are accepted, so when AchieveData formats a negative number as "-5", the
        /// text fails this check and the cell is reset to "0".
        /// </summary>
        private static Regex ValueLongRegex = new Regex(@"^\d+$");

        /// <summary>
        /// 映射
        /// </summary>
        private ModelJTableMapping _Mapping;

        /// <summary>
        /// 数据设置
        /// </summary>
        private JTableSettingItem _Setting;

        /// <summary>
        /// Holds the [row, column] pairs of the four reporter cells that ReanderFormat finds.
        /// Lookups rely on the ArrayIEqualityComparer, because JTable_EnterCell builds a new int[]
        /// for each check, and reference equality would never match it.
        /// </summary>
        private HashSet<int[]> CellTBR_FZR_LSFS_TBRQClickListened = new HashSet<int[]>(new ArrayIEqualityComparer());

        /// <summary>
        /// Maps the [row, column] of each listened data cell to its column name. ReanderFormat
        /// fills it and JTable_EnterCell reads it to raise CellEnterEvent. Add throws if two items
        /// share a position.
        /// </summary>
        private Dictionary<int[], string> DataCellListened = new Dictionary<int[], string>(new ArrayIEqualityComparer());

        /// <summary>
        /// cell 连接
        /// </summary>
        private Dictionary<string, ModelMappingCell<Cell>> DataColumnNameToCellDic;

        /// <summary>
        /// 临时数据状态
        /// </summary>
        private DataTable tempData;

        #region log

        /// <summary>
        /// Records rejected input in AchieveData and JTableBase_ValidationError.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(JTable));

        #endregion log

        /// <summary>
        /// Each entry pairs a cell highlighted by Mark with the background it showed before.
        /// ClearMark uses the pairs to restore the backgrounds, and ShowNextMarkCell searches them
        /// for the next target.
        /// </summary>
        private List<GenericKV<Cell, Brush>> MarkedCell = new List<GenericKV<Cell, Brush>>();

        /// <summary>
        /// The lookup dictionary is created here because ReanderFormat clears it and adds to it.
        /// The Unloaded hook removes the context subscription that PreInit makes.
        /// </summary>
        public JTable()
            : base()
        {
            //设置列表数据库根据表名和字段名
            DataColumnNameToCellDic = new Dictionary<string, ModelMappingCell<Cell>>();
            this.Unloaded += JTable_Unloaded;
        }

        /// <summary>
        /// 数据单元格发生改变
        /// </summary>
        public event EventHandler<JTableCellValueChanged> JTableCellValueChangedHandler;

        /// <summary>
        /// 基表映射
        /// </summary>
        public ModelJTableMapping Mapping
        {
            get { return _Mapping; }
            // Only the two Init overloads assign the mapping.
            private set { _Mapping = value; }
        }

        /// <summary>
        /// 当前映射的设置
        /// </summary>
        public JTableSettingItem Setting
        {
            get { return _Setting; }
            // Init(JTableSettingItem) assigns this; Init(ModelJTableMapping) does not.
            // ReanderFormat reads Setting.ReadOnly, so Setting has to be set before that overload
            // is called.
            set { _Setting = value; }
        }

        #region 基表初始化

        /// <summary>
        /// 允许用户获取当前工作薄内的数据
        /// </summary>
        public DataTable[] AchieveData()
        {
            // 得到当前存储的单元格数据库
            tempData.Tag(this); //标记用于SetValue定义
            // Requires ShowData to have run, so that tempData holds at least one row. Only row 0
            // is read or written.
            DataRow reDataRow = tempData.Rows[0];
            // BeginEdit and EndEdit group all the field writes below into a single row edit.
            reDataRow.BeginEdit();
            foreach (var kv in DataColumnNameToCellDic)
            {
                // Cells that are not data cells, and ReadOnly data cells, skip the numeric
                // conversion and are handled by the switch below.
                if (kv.Value.Item.IsDataCell)
                {
                    if (kv.Value.Item.DataOption != ReadWriteOptions.ReadOnly)
                    {
                        // A data cell's value becomes a whole number before it is written. For
                        // example, "12.34" in a column IsFenColumn reports becomes 1234, and
                        // "12.7" elsewhere becomes 13 after the F0 formatting.
                        var value = kv.Value.TResult.Value;
                        if (value != null && value != DBNull.Value)
                        {
                            // On a failed parse, TryParse leaves this at 0, so the error is logged
                            // and 0 is written.
                            double dbvalued = 0;
                            if (double.TryParse(value.ToString(), out dbvalued))
                            {
                                // IsFenColumn columns are shown with two decimals and scaled by
                                // 100 when stored; SetValue divides by 100 when the value is
                                // loaded back.
                                if (FenColumnConfigHelper.IsFenColumn(kv.Value.Item.DataColumnName, Mapping.Sign))
                                {
                                    dbvalued = Convert.ToDouble(value) * 100;
                                }
                                else
                                {
                                    dbvalued = Convert.ToDouble(value);
                                }
                            }
                            else
                            {
                                log.Error(String.Format(" {0} [{1}]输入或粘贴的数值[{2}]不正确", kv.Value.Item.Title, kv.Value.Item.OrgPos, kv.Value.TResult.Value));
                            }
                            // F0 rounds to a whole number with no decimals. A negative result
                            // keeps its minus sign and is caught by the regex check that follows.
                            string strvalue = dbvalued.ToString("F0").Trim();
                            if (!ValueLongRegex.IsMatch(strvalue))
                            {
                                log.Error(String.Format(" {0} [{1}]输入或粘贴的数值[{2}]不正确", kv.Value.Item.Title, kv.Value.Item.OrgPos, kv.Value.TResult.Value));
                                // The bad text in the cell is replaced with "0", and continue
                                // leaves the row field unchanged.
                                kv.Value.TResult.Value = "0";
                                continue;
                            }
                            long toWriteValue = 0;
                            // Text such as "100000000000000000000" passes the digits check but
                            // does not fit a long. TryParse then fails, and the field keeps its
                            // old value.
                            if (!long.TryParse(strvalue, out toWriteValue)) continue;
                            // Rate reverses the division in SetValue. A cell showing 3 with Rate
                            // 1000 is stored as 3000; a Rate of 0 or less leaves the number
                            // unscaled.
                            if (kv.Value.Item.Rate > 0)
                            {
                                toWriteValue *= kv.Value.Item.Rate;
                            }
                            reDataRow.SetField<long>(kv.Value.Item.DataColumnName, toWriteValue);
                            continue;
                        }
                        // An empty or DBNull cell stores whatever SystemTypeConverter.Converter
                        // returns for the column's DataType.
                        reDataRow[kv.Value.Item.DataColumnName] = SystemTypeConverter.Converter(reDataRow.Table.Columns[kv.Value.Item.DataColumnName].DataType);
                        continue;
                    }
                }

                // Reached only by non-data cells and ReadOnly data cells.
                switch (kv.Value.Item.DataColumnName)
                {
                    case "dqdm":
                        // This column always takes Setting.DQDM, whatever the cell shows.
                        reDataRow[kv.Value.Item.DataColumnName] = Setting.DQDM;
                        break;
                    case "tbrq":
                        // Items with no sheet position have no cell, and their row value is kept.
                        if (kv.Value.TResult == null) break;
                        DateTime dtm = DateTime.Now; ;
                        // Date text that will not parse is replaced by today's date. The row
                        // stores the date as a "yyyy-MM-dd" string, not a DateTime.
                        if (!DateTime.TryParse(kv.Value.TResult.Value.ToString(), out dtm))
                        {
                            dtm = DateTime.Now;
                        }
                        reDataRow[kv.Value.Item.DataColumnName] = dtm.ToString("yyyy-MM-dd");
                        break;
                    default:
                        // Any other column copies the cell's raw value. Columns with no cell keep
                        // whatever the row already holds.
                        if (kv.Value.TResult != null)
                        {
                            reDataRow[kv.Value.Item.DataColumnName] = kv.Value.TResult.Value;
                        }
                        break;
                }
            }
            reDataRow.EndEdit();
            // Returns the tempData instance itself, not a copy; that is the same table ShowData
            // received from the caller.
            return new DataTable[] { tempData };
        }

        /// <summary>
        /// 基表转换成Excel流
        /// </summary>
        /// <returns>流数据，调用关闭流对象</returns>
        public Stream[] AchieveExcel()
        {
            // The caller owns this stream and must close it.
            MemoryStream Reval = new MemoryStream();
            base.SaveExcel(Reval, ExcelFileFormat.XLS, (ExcelSaveFlags)136);
            // Rewinding to 0 lets the caller read the workbook from the start; without it a reader
            // would begin at the end of the written data.
            Reval.Position = 0;
            return new Stream[] { Reval };
        }

        /// <summary>
        /// 撤销校验高亮
        /// </summary>
        public void ClearMark()
        {
            // Restores the saved background of every highlighted cell and empties the list, after
            // which ShowNextMarkCell returns false.
            if (MarkedCell.Count > 0)
            {
                foreach (var cell in MarkedCell)
                {
                    cell.Key1.Background = cell.Key2;
                }
                MarkedCell.Clear();
            }
        }

        /// <summary>
        /// 清空可修改的单元格的值（不重新计算）
        /// </summary>
        public void ClearWriteableCells()
        {
            // Only ReadWrite items that have a sheet position are reset, each to the text "0".
            // Option, ReadOnly and Formula cells keep their values.
            var items = Mapping.Items;
            ModelJTableMappingItem item = null;
            for (int i = 0; i < items.Count; i++)
            {
                item = items[i];
                switch (item.DataOption)
                {
                    case ReadWriteOptions.ReadWrite:
                        if (item.ExcelPosition == null) break;
                        base.ActiveSheet.SetValue(item.ExcelPosition[0], item.ExcelPosition[1], SheetArea.Cells, "0", true);
                        break;
                }
            }
        }

        /// <summary>
        /// 根据行和列的编号获取在DataTable的列名
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        /// <returns>DataTable的列名</returns>
        public string GetCellColumnName(int row, int column)
        {
            // Searches the mapping items in order and returns the first match for the position, or
            // null if no item sits there.
            var item = Mapping.Items.Find((e) => e.ExcelPosition != null && e.ExcelPosition[0] == row && e.ExcelPosition[1] == column);
            if (item != null)
            {
                return item.DataColumnName;
            }
            return null;
        }

        /// <summary>
        /// 按名称获取单元格数据
        /// </summary>
        /// <param name="datatableName">基表名称，为空表示获取任何基表</param>
        /// <param name="dataColumnName">字段名称</param>
        public object GetValue(string datatableName, string dataColumnName)
        {
            // An empty table name matches any table, and the comparison ignores case. A name for
            // another table returns null without looking anything up.
            if (string.IsNullOrEmpty(datatableName) || string.Compare(Setting.DataTableName, datatableName, true) == 0)
            {
                return this.GetValue(dataColumnName);
            }
            return null;
        }

        /// <summary>
        /// 初始化基表,利用缓存的映射
        /// </summary>
        /// <param name="setting">设置</param>
        public void Init(JTableSettingItem setting)
        {
            // Setting is assigned first because PreInit reads Setting.ReadOnly to decide which
            // edit handlers to attach.
            this.Setting = setting;

            // The cached entry for this sign supplies the mapping here (Key1), the empty DataTable
            // that ShowData clones (Key2), and the template bytes used below (Key3).
            Mapping = JTableContext.Instance.TempFile[setting.Sign].Key1;

            // EndsWith is case-sensitive here, so a path ending in ".XLS" would take the XML
            // branch.
            if (Mapping.TemplatePath.EndsWith(".xls") || Mapping.TemplatePath.EndsWith(".xlsx"))
            {
                base.OpenExcel(JTableContext.Instance.JTableSSXMLPath(Mapping.TemplatePath));
            }
            else
            {
                base.OpenXml(new MemoryStream(JTableContext.Instance.TempFile[setting.Sign].Key3));
            }

            // PreInit runs after the workbook is opened because it sets properties on ActiveSheet
            // and attaches CellChanged to that sheet.
            PreInit();

            base.ActiveSheet.Name = setting.Name;

            // Formatting comes after the sheet is renamed and configured, as the summary of
            // ReanderFormat requires.
            ReanderFormat();

            // This runs after ReanderFormat because ReanderFormat unlocks ReadWrite cells.
            // SetCellDisabled has to lock the chosen cells again afterwards.
            SetSpecialCellValue();
        }

        /// <summary>
        /// 初始化基表,利用缓存的映射
        /// </summary>
        /// <param name="mapping">映射</param>
        public void Init(ModelJTableMapping mapping)
        {
            // Unlike the other overload, this one leaves Setting untouched and skips
            // SetSpecialCellValue. For non-Excel templates it opens the XML file by path instead
            // of using cached bytes.
            Mapping = mapping;
            if (Mapping.TemplatePath.EndsWith(".xls") || Mapping.TemplatePath.EndsWith(".xlsx"))
            {
                base.OpenExcel(JTableContext.Instance.JTableSSXMLPath(Mapping.TemplatePath));
            }
            else
            {
                base.OpenXml(JTableContext.Instance.JTableSSXMLPath(Mapping.TemplatePath));
            }

            PreInit();

            ReanderFormat();
        }

        /// <summary>
        /// Highlights the named fields only when all three codes equal the current Setting;
        /// otherwise it does nothing. Either way it returns true.
        /// </summary>
        public bool Mark(Int16 ZXXCFXXLB, Int16 GJCF, Int16 Reserved, params string[] fieldCells)
        {
            if (Setting.zxxcfxxlb == ZXXCFXXLB && Setting.gjcf == GJCF && Setting.Reserved == Reserved)
            {
                int index = 0;

                // Each name is "table.column" or just "column". For example, "j1_1.j_sl_ts" looks
                // up "j_sl_ts", and a name made only of dots is skipped. With three or more parts,
                // the second part is used.
                foreach (var cellname in fieldCells)
                {
                    //table.column
                    var column = cellname.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    string findedColumn = string.Empty;
                    if (column.Length == 0) continue;
                    else if (column.Length == 1)
                    {
                        findedColumn = column[0];
                    }
                    else
                    {
                        findedColumn = column[1];
                    }
                    if (DataColumnNameToCellDic.ContainsKey(findedColumn))
                    {
                        ModelMappingCell<Cell> mapingCell = DataColumnNameToCellDic[findedColumn];
                        if (mapingCell != null)
                        {
                            if (mapingCell.TResult != null)
                            {
                                //Mark
                                MarkedCell.Add(new GenericKV<Cell, Brush>(mapingCell.TResult, mapingCell.TResult.ActualBackground));
                                mapingCell.TResult.Background = new SolidColorBrush(Colors.Red);

                                // index counts only cells that were found, so the first name that
                                // resolves becomes the active cell and is scrolled into view, even
                                // when earlier names were missing.
                                if (index == 0)
                                {
                                    base.ActiveSheet.SetActiveCell(mapingCell.TResult.Row.Index, mapingCell.TResult.Column.Index);
                                    base.ShowRow(0, mapingCell.TResult.Row.Index, VerticalPosition.Top);
                                    base.ShowColumn(0, mapingCell.TResult.Column.Index, HorizontalPosition.Right);
                                    base.Invalidate();
                                }
                                index++;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 渲染基表,必须在用户所有设置之后调用，否者基表的格式会被重置
        /// </summary>
        public virtual void ReanderFormat()
        {
            //清除的鼠标绑定
            DataCellListened.Clear();
            // All three lookups are rebuilt from scratch, so calling this again does not hit
            // duplicate-key errors from Add. Each column name may still appear only once among the
            // items added below. MarkedCell is not cleared here.
            DataColumnNameToCellDic.Clear();
            CellTBR_FZR_LSFS_TBRQClickListened.Clear();
            // 逻辑开始
            var items = Mapping.Items;
            ModelJTableMappingItem item = null;
            for (int i = 0; i < items.Count; i++)
            {
                item = items[i];
                switch (item.DataOption)
                {
                    // Formula items only get identity values from SetSpeadSheetCellValue. They are
                    // never added to the lookups, so GetValue, SetValue and AchieveData skip them.
                    case ReadWriteOptions.Formula:
                        if (item.ExcelPosition == null) continue;
                        Cell _formedCell = base.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                        if (_formedCell == null) continue;
                        SetSpeadSheetCellValue(item, _formedCell);
                        break;

                    case ReadWriteOptions.Option:
                    case ReadWriteOptions.ReadOnly:
                        // A positionless item is stored with a null cell; GetValue and SetValue
                        // then read and write the tempData row instead.
                        if (item.ExcelPosition == null)
                        {
                            DataColumnNameToCellDic.Add(item.DataColumnName, new ModelMappingCell<Cell>(item, null));
                            continue;
                        }
                        var currentCell = base.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                        if (currentCell == null) continue;
                        switch (item.DataColumnName)
                        {
                            // These four reporter cells go into the click set rather than
                            // DataCellListened, so entering them raises the reporter-info event
                            // instead of CellEnterEvent.
                            case "tbr":
                            case "fzr":
                            case "lxfs":
                            case "tbrq":
                                CellTBR_FZR_LSFS_TBRQClickListened.Add(new int[] { currentCell.Row.Index, currentCell.Column.Index });
                                break;

                            default:
                                if (item.IsDataCell)
                                {
                                    DataCellListened.Add(new int[] { currentCell.Row.Index, currentCell.Column.Index }, item.DataColumnName);
                                }
                                break;
                        }
                        // Data cells show thousands separators. IsFenColumn columns get two
                        // decimals, so 1234.5 shows as "1,234.50"; other columns show "1,235".
                        if (item.IsDataCell)
                        {
                            if (FenColumnConfigHelper.IsFenColumn(item.DataColumnName, Mapping.Sign))
                            {
                                currentCell.Formatter =
                                    new GeneralFormatter("#,##0.00");
                            }
                            else
                            {
                                currentCell.Formatter =
                                    new GeneralFormatter("#,##0");
                            }
                        }
                        DataColumnNameToCellDic.Add(item.DataColumnName, new ModelMappingCell<Cell>(item, currentCell));
                        // Identity columns are filled from Setting; any other column name leaves
                        // the cell as it is.
                        SetSpeadSheetCellValue(item, currentCell);
                        break;

                    case ReadWriteOptions.ReadWrite:

                        if (item.ExcelPosition != null)
                        {
                            Cell _currentCell = base.ActiveSheet.Cells[item.ExcelPosition[0], item.ExcelPosition[1]];
                            if (_currentCell != null)
                            {
                                if (FenColumnConfigHelper.IsFenColumn(item.DataColumnName, Mapping.Sign))
                                {
                                    _currentCell.Formatter =
                                        new GeneralFormatter("#,##0.00");
                                }
                                else
                                {
                                    _currentCell.Formatter =
                                        new GeneralFormatter("#,##0");
                                }

                                DataColumnNameToCellDic.Add(item.DataColumnName, new ModelMappingCell<Cell>(item, _currentCell));
                                DataCellListened.Add(new int[] { _currentCell.Row.Index, _currentCell.Column.Index }, item.DataColumnName);
                                // The sheet is protected in PreInit, so only cells unlocked here
                                // can be typed into. That happens only when the table is editable
                                // and the cell has no formula.
                                if (!Setting.ReadOnly && string.IsNullOrEmpty(_currentCell.Formula))
                                    _currentCell.Locked = false;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            // In read-only tables every mapped cell loses its formula, so shown values are no
            // longer recalculated from other cells.
            if (Setting.ReadOnly)
            {
                foreach (ModelMappingCell<Cell> mappingCell in DataColumnNameToCellDic.Values)
                {
                    if (mappingCell.TResult != null && !string.IsNullOrEmpty(mappingCell.TResult.Formula))
                    {
                        mappingCell.TResult.Formula = string.Empty;
                    }
                }
            }
        }

        public void RenderData()
        {
            // Requires tempData with a row, as ShowData provides. Before copying each item into
            // its cell, identity and reporter columns in the row are overwritten from Setting or
            // JTableContext.DataState, so the row always carries the current values.
            DataRow reDataRow = tempData.Rows[0];
            ModelJTableMappingItem item = null;
            for (int i = 0; i < Mapping.Items.Count; i++)
            {
                item = Mapping.Items[i];
                switch (item.DataOption)
                {
                    case ReadWriteOptions.Option:
                    case ReadWriteOptions.ReadOnly:
                        switch (item.DataColumnName)
                        {
                            case "dwdm":
                                reDataRow["dwdm"] = Setting.DWDM;
                                break;

                            case "dqdm":
                                reDataRow["dqdm"] = Setting.DQDM;
                                break;

                            case "lsgxdm":
                                reDataRow["lsgxdm"] = Setting.LSGXDM;
                                break;

                            case "xxlbdm":
                                reDataRow["xxlbdm"] = Setting.XXLBDM;
                                break;

                            case "cxfldm":
                                reDataRow["cxfldm"] = Setting.CXFLDM;
                                break;

                            case "zxxcfxxlb":
                                reDataRow["zxxcfxxlb"] = Setting.zxxcfxxlb;
                                break;

                            case "gjcf":
                                reDataRow["gjcf"] = Setting.gjcf;
                                break;

                            case "reserved":
                                reDataRow["reserved"] = Setting.Reserved;
                                break;

                            case "sourcedqdm":
                                reDataRow["sourcedqdm"] = Setting.SourceDQDM;
                                break;

                            case "sourcelsgxdm":
                                reDataRow["sourcelsgxdm"] = Setting.SourceLSGXDM;
                                break;

                            case "bzsm":
                                reDataRow["bzsm"] = Setting.BZSM;
                                break;

                            case "tbr":
                                reDataRow["tbr"] = JTableContext.Instance.DataState.TBR;
                                break;

                            case "fzr":
                                reDataRow["fzr"] = JTableContext.Instance.DataState.FZR;
                                break;

                            case "lxfs":
                                reDataRow["lxfs"] = JTableContext.Instance.DataState.TEL;
                                break;

                            case "tbrq":
                                reDataRow["tbrq"] = JTableContext.Instance.DataState.UpdateTime.ToString("yyyy-MM-dd");
                                break;
                        }
                        // Runs for each Option or ReadOnly item and keeps the larger of the row
                        // value and Setting.JGS. A row holding 5 with Setting.JGS 3 raises
                        // Setting.JGS to 5; a row holding 2 is overwritten with 3. A negative
                        // Setting.JGS turns this off.
                        if (!string.IsNullOrEmpty(Mapping.JGSCell) && Setting.JGS >= 0)
                        {
                            if (reDataRow.Table.Columns.Contains(Mapping.JGSCell) && reDataRow[Mapping.JGSCell] != null && reDataRow[Mapping.JGSCell] != DBNull.Value)
                            {
                                int aa = 0;
                                if (int.TryParse(reDataRow[Mapping.JGSCell].ToString(), out aa))
                                {
                                    if (aa > Setting.JGS)
                                    {
                                        Setting.JGS = aa;
                                    }
                                }
                            }
                            reDataRow[Mapping.JGSCell] = Setting.JGS;
                        }
                        // Goes through the private SetValue, which applies Rate, the division by
                        // 100 and the identity overrides.
                        SetValue(item.DataColumnName, reDataRow[item.DataColumnName]);
                        break;

                    case ReadWriteOptions.ReadWrite:
                        SetValue(item.DataColumnName, reDataRow[item.DataColumnName]);
                        break;
                }
            }
        }

        public void RerenderDataToView()
        {
            // Does nothing until ShowData has set tempData.
            if (tempData != null) RenderData();
        }

        /// <summary>
        /// 将获得焦点单元格定位到单一无公式单元格，防止出现意外修改
        /// </summary>
        public void ResetActiveCell()
        {
            // Moves the focus back to the top-left cell.
            base.ActiveSheet.SetActiveCell(0, 0);
        }

        /// <summary>
        /// 按名称设置单元格数据
        /// </summary>
        /// <param name="datatableName">基表名称，为空表示设置任何基表</param>
        /// <param name="dataColumnName">字段名称</param>
        /// <param name="value">设置的数值</param>
        public void SetValue(string datatableName, string dataColumnName, object value)
        {
            // Uses the same table-name rule as GetValue; a call for another table is ignored
            // without an error.
            if (string.IsNullOrEmpty(datatableName) || string.Compare(Setting.DataTableName, datatableName, true) == 0)
            {
                this.SetValue(dataColumnName, value);
            }
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="datas">数据</param>
        public void ShowData(params DataTable[] datas)
        {
            //Step 1:如果datas参数为null或者长度等于0，创建tempdate，并初始化数据
            if (datas == null || (datas != null && datas.Length == 0))
            {
                // With no data, an empty copy of the cached table's schema gets one new row with
                // RecordID 0. This needs Setting, so it applies after Init(JTableSettingItem).
                this.tempData = JTableContext.Instance.TempFile[this.Setting.Sign].Key2.Clone();
                this.tempData.Rows.Add(this.tempData.NewRow());
                this.tempData.SetRow<int>(0, "RecordID", 0);
            }
            else if (datas.Length > 1)
            {
                // With several tables, the one chosen has the largest value in the item at
                // original position (2,1) for j1_1 and j2_1, or (1,1) otherwise. Values 3, 7, 7
                // pick index 1; if none is above 0, index 0 is kept. The mapping must contain that
                // item.
                ModelJTableMappingItem item = null;
                switch (this.Mapping.Sign)
                {
                    case "j1_1":
                    case "j2_1":
                        item = this.Mapping.Items.Find((itor) => itor.OrgPosition != null && itor.OrgPosition[0] == 2 && itor.OrgPosition[1] == 1);
                        break;

                    default:
                        item = this.Mapping.Items.Find((itor) => itor.OrgPosition != null && itor.OrgPosition[0] == 1 && itor.OrgPosition[1] == 1);
                        break;
                }

                int cc = 0;
                double ma = 0.0;
                for (int i = 0; i < datas.Length; ++i)
                {
                    if (datas[i].Achieve<double>(0, item.DataColumnName) > ma)
                    {
                        ma = datas[i].Achieve<double>(0, item.DataColumnName);
                        cc = i;
                    }
                }
                tempData = datas[cc];
            }
            else
            {
                // A single table is used as is, not copied, so AchieveData writes into the
                // caller's table and Dispose disposes it.
                tempData = datas[0];
            }
            System.Diagnostics.Trace.WriteLine(Setting.Name + Setting.LSGX + @"tempdate:" + tempData);
            RenderData();
        }

        /// <summary>
        /// 定位到最近一个需要校验的单元格
        /// </summary>
        public bool ShowNextMarkCell()
        {
            // Commits any open edit first. The search then runs row by row from the cell right of
            // the active one to the end of the sheet, without wrapping, and stops at the first
            // cell that is both mapped and marked.
            base.View.StopCellEditing(cancel: false);
            if (MarkedCell.Count == 0) return false;
            int row = base.ActiveSheet.ActiveRowIndex, column = base.ActiveSheet.ActiveColumnIndex, i = row, j = column + 1;
            bool findIt = false;
            while (!findIt && i < base.ActiveSheet.RowCount)
            {
                while (!findIt && j < base.ActiveSheet.ColumnCount)
                {
                    if (Mapping.Items.Exists((item) => item.ExcelPosition != null && item.ExcelPosition[0] == i && item.ExcelPosition[1] == j)
                         && MarkedCell.Exists((e) => e.Key1.Row.Index == i && e.Key1.Column.Index == j))
                    {
                        base.ActiveSheet.SetActiveCell(i, j);
                        base.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                        findIt = true;
                        break;
                    }
                    j++;
                }
                // Rows after the starting row are scanned from column 0.
                j = 0;
                i++;
                if (i == base.ActiveSheet.RowCount) break;
            }
            return findIt;
        }

        private void SetCellDisabled(string columnName)
        {
            // Finds the item by its Sign, not its DataColumnName, then grays and locks its cell.
            // The name must exist in the mapping and have a sheet position, or this throws.
            var result = Mapping.Items.Find((e) => e.Sign == columnName);
            var currentCell = base.ActiveSheet.Cells[result.ExcelPosition[0], result.ExcelPosition[1]];
            currentCell.Background = new SolidColorBrush(Color.FromArgb(255, 192, 192, 192));
            currentCell.Locked = true;
        }

        private void SetSpecialCellValue()
        {
            // Locks cells only for the j2_1 and j2_2 signs. For j2_1, codes 412 and 414 each lock
            // six cells, 415 locks none, and any other code locks all eighteen.
            List<int> lsgxNotAlterLocksList = new List<int> { 11, 12, 21, 22 };
            if (Setting.Sign == "j2_1")
            {
                switch (Setting.zxxcfxxlb)
                {
                    case 412:
                        SetCellDisabled("j_sl_ncxx");
                        SetCellDisabled("j_sl_ncxxsbjd");
                        SetCellDisabled("j_sl_ncxxjsxs");
                        SetCellDisabled("j_sl_nmxx");
                        SetCellDisabled("j_sl_nmxxsbjd");
                        SetCellDisabled("j_sl_nmxxjsxs");
                        break;

                    case 414:
                        SetCellDisabled("j_sl_ncgz");
                        SetCellDisabled("j_sl_ncgzsbjd");
                        SetCellDisabled("j_sl_ncgzjsxs");
                        SetCellDisabled("j_sl_nmgz");
                        SetCellDisabled("j_sl_nmgzsbjd");
                        SetCellDisabled("j_sl_nmgzjsxs");
                        break;

                    case 415:
                        break;

                    default:
                        SetCellDisabled("j_sl_ncgz");
                        SetCellDisabled("j_sl_nccz");
                        SetCellDisabled("j_sl_ncxx");
                        SetCellDisabled("j_sl_ncgzsbjd");
                        SetCellDisabled("j_sl_ncczsbjd");
                        SetCellDisabled("j_sl_ncxxsbjd");
                        SetCellDisabled("j_sl_ncgzjsxs");
                        SetCellDisabled("j_sl_ncczjsxs");
                        SetCellDisabled("j_sl_ncxxjsxs");
                        SetCellDisabled("j_sl_nmgz");
                        SetCellDisabled("j_sl_nmcz");
                        SetCellDisabled("j_sl_nmxx");
                        SetCellDisabled("j_sl_nmgzsbjd");
                        SetCellDisabled("j_sl_nmczsbjd");
                        SetCellDisabled("j_sl_nmxxsbjd");
                        SetCellDisabled("j_sl_nmgzjsxs");
                        SetCellDisabled("j_sl_nmczjsxs");
                        SetCellDisabled("j_sl_nmxxjsxs");

                        break;
                }
                //   ZXXCFXXLB 412"特约农副产品收购站", 414"定点专项服务站", 415学校, 421托幼机构, 422"养老服务机构", 423"医疗卫生机构"
            }
            if (Setting.Sign == "j2_2")
            {
                // In effect, the two cells stay editable only when XXLBDM is 8 and LSGXDM is in
                // the list. XXLBDM 8 with LSGXDM 21 keeps them open; LSGXDM 30 or any other XXLBDM
                // locks them.
                if (Setting.XXLBDM != 8 || (Setting.XXLBDM == 8 && !lsgxNotAlterLocksList.Contains(Setting.LSGXDM)))
                {
                    SetCellDisabled("j_bnsr_gbyeybyf");
                    SetCellDisabled("j_bnsr_gbyeyzsf");
                }
            }
        }

        /// <summary>
        /// 是否所有科目均为0
        /// </summary>
        public bool IsAllZero
        {
            get
            {
                // Re-evaluated on every read from the current cell values.
                return IsJ1J2TableZero();
            }
        }

        /// <summary>
        /// cell 是否被编辑的过
        /// </summary>
        public bool IsDirty
        {
            // ValueChaged sets this to true on any value change in the cells area; nothing in this
            // class resets it.
            get;
            set;
        }

        private double GetDoubleValue(string dataColumnName)
        {
            object o = null;
            if (DataColumnNameToCellDic.ContainsKey(dataColumnName))
            {
                ModelMappingCell<Cell> modelCell = DataColumnNameToCellDic[dataColumnName];
                if (modelCell != null && modelCell.TResult != null)
                {
                    o = modelCell.TResult.Value;
                }
                else if (tempData != null)
                {
                    o = tempData.Achieve<object>(0, modelCell.Item.DataColumnName);
                }
            }
            return Convert.ToDouble(o == null || string.IsNullOrEmpty(o.ToString()) ? "0" : o);
        }

        /// <summary>
        /// Uses the same cell-or-row lookup as GetDoubleValue but returns the raw value, or null
        /// for unknown names.
        /// </summary>
        private object GetValue(string dataColumnName)
        {
            object o = null;
            if (DataColumnNameToCellDic.ContainsKey(dataColumnName))
            {
                ModelMappingCell<Cell> modelCell = DataColumnNameToCellDic[dataColumnName];
                if (modelCell != null && modelCell.TResult != null)
                {
                    o = modelCell.TResult.Value;
                }
                else if (tempData != null)
                {
                    o = tempData.Achieve<object>(0, modelCell.Item.DataColumnName);
                }
            }
            return o;
        }

        /// <summary>
        /// Copies the context's reporter info into the four reporter cells. All four names must map
        /// to cells, or this throws. The subscription exists only for editable tables.
        /// </summary>
        private void Instance_OnReporterInfoChangedHandler(object sender, ReporterInfoChangeEventArgs e)
        {
            DataColumnNameToCellDic["fzr"].TResult.Text = e.fzr;
            DataColumnNameToCellDic["tbr"].TResult.Text = e.tbr;
            DataColumnNameToCellDic["lxfs"].TResult.Text = e.lxfs;
            DataColumnNameToCellDic["tbrq"].TResult.Text = e.tbrq.ToString("yyyy-MM-dd");
        }

        private void JTable_ClipboardPasting(object sender, ClipboardPastingEventArgs e)
        {
            // A cut pastes values only, so formats and formulas from the source are not carried
            // across.
            if (e.IsCutting) e.PasteOption = ClipboardPasteOptions.Values;//剪贴有效
        }

        /// <summary>
        /// Entering a data cell raises CellEnterEvent with its item and value, and entering a
        /// reporter cell hands the current reporter texts to the context. Any other cell raises
        /// both with null. This handler is attached for read-only tables too.
        /// </summary>
        private void JTable_EnterCell(object sender, EnterCellEventArgs e)
        {
            //区域内点击
            int[] location = new int[] { e.Row, e.Column };
            if (DataCellListened.ContainsKey(location))
            {
                string ColumnName = DataCellListened[location];
                if (DataColumnNameToCellDic.ContainsKey(ColumnName))
                {
                    ModelMappingCell<Cell> modelCell = DataColumnNameToCellDic[ColumnName];
                    CellEventArgs arg = new CellEventArgs();
                    arg.Column = e.Column;
                    arg.Row = e.Row;
                    arg.OriginalSource = this;
                    arg.Setting = this.Setting;
                    arg.Item = modelCell.Item;
                    arg.Value = modelCell.TResult.Value;
                    if (CellEnterEvent != null)
                    {
                        CellEnterEvent(this, arg);
                    }
                }
            }
            else
            {
                if (CellTBR_FZR_LSFS_TBRQClickListened.Contains(location))
                {
                    ReporterInfoChangeEventArgs arg = new ReporterInfoChangeEventArgs();
                    arg.fzr = DataColumnNameToCellDic["fzr"].TResult.Text;
                    arg.tbr = DataColumnNameToCellDic["tbr"].TResult.Text;
                    arg.lxfs = DataColumnNameToCellDic["lxfs"].TResult.Text;
                    DateTime dtm = DateTime.Now;
                    // Date text that will not parse is sent as the current time.
                    if (!DateTime.TryParse(DataColumnNameToCellDic["tbrq"].TResult.Text, out dtm)) dtm = DateTime.Now;
                    arg.tbrq = dtm;
                    JTableContext.Instance.RaiseReporterInfoWillChange(this, arg);
                }
                else
                {
                    if (CellEnterEvent != null)
                    {
                        CellEnterEvent(this, null);
                    }
                    JTableContext.Instance.RaiseReporterInfoWillChange(this, null);
                }
            }
        }

        /// <summary>
        /// Attached but does nothing, so drag-drop validation falls back to the control's default.
        /// </summary>
        private void JTable_ValidationDragDropBlock(object sender, ValidationDragDropBlockEventArgs e)
        {
        }

        /// <summary>
        /// Only the top-left cell of the target range is checked, so a paste starting on a mapped
        /// cell is accepted even if it spills onto unmapped cells.
        /// </summary>
        private void JTable_ValidationPasting(object sender, ValidationPastingEventArgs e)
        {
            CellRange r = e.ToRange;
            var resut = Mapping.Items.Find((itor) => itor.ExcelPosition != null && itor.ExcelPosition[0] == r.Row && itor.ExcelPosition[1] == r.Column);
            if (resut == null)
            {
                e.IsInvalid = true;//禁用未设置
            }
        }

        /// <summary>
        /// Logs the rejected text with the item's title and original position when the cell is
        /// mapped, or with the sheet position otherwise.
        /// </summary>
        private void JTableBase_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            string originalValue = String.Empty;
            var objorigin = base.ActiveSheet.Cells[e.Row, e.Column].Value;
            if (objorigin != null && objorigin != DBNull.Value)
            {
                originalValue = objorigin.ToString().Trim();
            }
            var findResult = Mapping.Items.Find((itateror) => itateror.ExcelPosition != null && itateror.ExcelPosition[0] == e.Row && itateror.ExcelPosition[1] == e.Column);
            if (findResult != null)
            {
                log.Error(String.Format("自动校验：数据科目\"{0} [{1},{2}]\"输入或粘贴的数值[{3}]不正确", findResult.Title, findResult.OrgPosition[0], findResult.OrgPosition[1], originalValue));
            }
            else
            {
                log.Error(String.Format("自动校验：表格数据格\"[{0},{1}]\"输入或粘贴的数值[{2}]不正确", e.Row, e.Column, objorigin));
            }

            // Discard drops the invalid entry instead of keeping it in the cell.
            e.ValidationResult = DataValidationResult.Discard;
        }

        /// <summary>
        /// Both Protect flags together mean only cells unlocked in ReanderFormat can be edited.
        /// Drag, fill, formula editing and tab editing are switched off.
        /// </summary>
        private void PreInit()
        {
            //全局设置
            base.TabStripVisibility = Visibility.Collapsed;
            base.Protect = true;
            base.AutoClipboard = true;
            base.ClipBoardOptions = ClipboardPasteOptions.Values;
            base.CanUserDragDrop = false;
            base.CanUserDragFill = false;
            base.CanUserEditFormula = false;
            base.ShowDragDropTip = false;
            base.ShowDragFillTip = false;
            base.ShowColumnRangeGroup = false;
            base.ShowFreezeLine = false;
            base.ShowRowRangeGroup = false;
            base.TabStripEditable = false;
            base.TabStripInsertTab = false;
            base.TabStripVisibility = Visibility.Collapsed;
            base.CanUserUndo = true;
            base.CanUserZoom = true;
            base.Background = new SolidColorBrush(Colors.White);

            base.View.ValidateForPasting = true;

            //本地设置
            base.ActiveSheet.ShowGridLine = true;
            base.ActiveSheet.Protect = true;
            base.ActiveSheet.AutoGenerateColumns = false;
            base.ActiveSheet.Columns[0, base.ActiveSheet.ColumnCount - 1].CanUserResize = true;
            // Zero header counts hide the row and column headers.
            base.ActiveSheet.RowHeader.ColumnCount = 0;
            base.ActiveSheet.ColumnHeader.RowCount = 0;
            // Edit, paste, scroll and key handlers, and the context subscription, are attached
            // only for editable tables; read-only tables get just EnterCell.
            if (Setting != null && !Setting.ReadOnly)
            {
                this.ValidationDragDropBlock += this.JTable_ValidationDragDropBlock;
                this.ValidationPasting += this.JTable_ValidationPasting;
                this.ClipboardPasting += this.JTable_ClipboardPasting;
                this.ValidationError += this.JTableBase_ValidationError;
                base.ActiveSheet.CellChanged += this.ActiveSheet_CellChanged;
                this.TopRowChanged += this.SpreadSheet_TopRowChanged;
                this.LeftColumnChanged += this.SpreadSheet_LeftColumnChanged;

                // Tab and Enter are bound to this class's navigation, replacing any existing
                // binding for those keys.
                KeyStroke tb = new KeyStroke(Key.Tab, ModifierKeys.None);
                if (base.View.KeyMap.ContainsKey(tb))
                {
                    base.View.KeyMap[tb] = this.SpreadSheet_TabKeyDown;

                }
                else
                {
                    base.View.KeyMap.Add(tb, this.SpreadSheet_TabKeyDown);
                }
                KeyStroke ent = new KeyStroke(Key.Enter, ModifierKeys.None);
                if (base.View.KeyMap.ContainsKey(ent))
                {
                    base.View.KeyMap[ent] = this.SpreadSheet_EnterKeyDown;

                }
                else
                {
                    base.View.KeyMap.Add(ent, this.SpreadSheet_EnterKeyDown);
                }
                // Entering the view takes focus, and leaving it commits the open edit.
                base.View.MouseLeave += new MouseEventHandler(View_MouseLeave);
                base.View.MouseEnter += new MouseEventHandler(View_MouseEnter);
                // Removed again in JTable_Unloaded.
                JTableContext.Instance.OnReporterInfoChangedHandler += Instance_OnReporterInfoChangedHandler;
            }
            base.EnterCell += new EventHandler<EnterCellEventArgs>(JTable_EnterCell);
        }

        /// <summary>
        /// Returns true only for the five identity columns, after writing the Setting value into
        /// the cell. A non-empty SourceDQDM or SourceDQMC wins over the plain value. SetValue
        /// relies on the result to skip its own write.
        /// </summary>
        private bool SetSpeadSheetCellValue(ModelJTableMappingItem item, Cell cell)
        {
            bool beProcessed = true;
            switch (item.DataColumnName)
            {
                case "dwmc":
                    cell.Value = Setting.DWMC;
                    break;

                case "dqdm":
                    cell.Value = (string.IsNullOrEmpty(Setting.SourceDQDM)) ? Setting.DQDM : Setting.SourceDQDM;
                    break;

                case "dqmc":
                    cell.Value = (string.IsNullOrEmpty(Setting.SourceDQMC)) ? Setting.DQMC : Setting.SourceDQMC;
                    break;

                case "lsgx":
                    cell.Value = Setting.LSGX;
                    break;

                case "xxlb":
                    cell.Value = Setting.XXLB;
                    break;

                default:
                    beProcessed = false;
                    break;
            }
            return beProcessed;
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="dataColumnName">数据单元格名称</param>
        /// <param name="value">数据</param>
        private void SetValue(string dataColumnName, object value)
        {
            // Unknown column names are ignored. A positive Rate requires a positive value to
            // divide evenly: 3000 with Rate 1000 becomes "3", while 2500 shows an error box and
            // writes nothing. Zero and negative values are not divided.
            if (DataColumnNameToCellDic.ContainsKey(dataColumnName))
            {
                ModelMappingCell<Cell> modelCell = DataColumnNameToCellDic[dataColumnName];
                if (modelCell.Item.Rate > 0 && value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    double tempValue = 0;
                    if (double.TryParse(value.ToString(), out tempValue))
                    {
                        if (tempValue > 0)
                        {
                            var rateValue = tempValue / modelCell.Item.Rate;
                            if (rateValue == Math.Floor(rateValue))
                            {
                                value = rateValue.ToString();
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("单元格值出错");
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Non-empty text that is not a number is rejected when Rate is set.
                        System.Windows.MessageBox.Show("单元格值出错");
                        return;
                    }
                }
                // A mapped cell gets the value, except for identity columns, which are overwritten
                // from Setting. Otherwise the tempData row is updated.
                if (modelCell != null && modelCell.TResult != null)
                {
                    //判断是否类似单位代码等一类的数据
                    if (!SetSpeadSheetCellValue(modelCell.Item, modelCell.TResult))
                    {
                        //判断是否是加工后的数据，是则直接给userControl赋值
                        if (!Setting.IsDataCopy && FenColumnConfigHelper.IsFenColumn(dataColumnName, this.Mapping.Sign))
                        {
                            // Unless the data is a copy, stored IsFenColumn values are in
                            // hundredths. For example, 1234 shows as 12.34, and text that will not
                            // parse shows as 0.
                            double tempDoubleValue = 0;
                            if (double.TryParse(value.ToString(), out tempDoubleValue)) tempDoubleValue /= 100;
                            modelCell.TResult.Value = tempDoubleValue;
                        }
                        else
                        {
                            modelCell.TResult.Value = value;
                        }
                    }
                }
                else if (tempData != null)
                {
                    // Items with no cell keep their value in row 0, where AchieveData leaves it.
                    tempData.SetRow<object>(0, modelCell.Item.DataColumnName, value);
                }
            }
        }

        /// <summary>
        /// Commits the open edit, then looks down each column for the next mapped cell other than
        /// the current one, moving to the next column and wrapping from the last column to column
        /// 0. From (3,2) it checks (4,2), (5,2)…, then (0,3).
        /// </summary>
        private void SpreadSheet_EnterKeyDown(object sender, ActionEventArgs e)
        {
            base.View.StopCellEditing(cancel: false);
            int roldw = base.ActiveSheet.ActiveRowIndex, colold = base.ActiveSheet.ActiveColumnIndex, row = roldw, col = colold;
            bool turnIn = false;
            while (!turnIn && col < base.ActiveSheet.ColumnCount)
            {
                while (!turnIn && row < base.ActiveSheet.RowCount)
                {
                    if (roldw != row || colold != col)
                    {
                        if (Mapping.Items.Exists((item) => item.ExcelPosition != null && item.ExcelPosition[0] == row && item.ExcelPosition[1] == col))
                        {
                            base.ActiveSheet.SetActiveCell(row, col);
                            turnIn = true;
                            break;
                        }
                    }
                    row = row + 1;
                }
                row = 0;
                col = col + 1;
                if (col == base.ActiveSheet.ColumnCount)
                {
                    col = 0;
                }
            }
            // Marking the action handled stops the control's default Enter movement.
            e.Handled = true;
        }

        /// <summary>
        /// 平滑滚动时就调用
        /// </summary>
        private void SpreadSheet_LeftColumnChanged(object sender, ViewportEventArgs e)
        {
            // With FrozenColumnCount 2, scrolling so column 1 is leftmost removes the freeze and
            // shows the hidden column range. Scrolling so column 3 is leftmost freezes two columns
            // and hides the range again. Landing on column 2 while moving left only shows the
            // range.
            if (Mapping.FrozenColumnCount >= 0)
            {
                if (e.NewIndex < Mapping.FrozenColumnCount)
                {
                    if (Mapping.HiddenColumnBeginIndex >= 0 && Mapping.HiddenColumnEndIndex >= 0)
                    {
                        base.ActiveSheet.Columns[Mapping.HiddenColumnBeginIndex, Mapping.HiddenColumnEndIndex].IsVisible = true;
                    }
                    base.ActiveSheet.FrozenColumnCount = 0;
                }
                if (e.NewIndex == Mapping.FrozenColumnCount && e.OldIndex > e.NewIndex)
                {
                    if (Mapping.HiddenColumnBeginIndex >= 0 && Mapping.HiddenColumnEndIndex >= 0) base.ActiveSheet.Columns[Mapping.HiddenColumnBeginIndex, Mapping.HiddenColumnEndIndex].IsVisible = true;
                }
                if (e.NewIndex > Mapping.FrozenColumnCount)
                {
                    base.ActiveSheet.FrozenColumnCount = Mapping.FrozenColumnCount;
                    if (Mapping.HiddenColumnBeginIndex >= 0 && Mapping.HiddenColumnEndIndex >= 0)
                    {
                        base.ActiveSheet.Columns[Mapping.HiddenColumnBeginIndex, Mapping.HiddenColumnEndIndex].IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the Enter handler but row-major: it moves right along the row, then to the next
        /// row, wrapping from the last row to row 0.
        /// </summary>
        private void SpreadSheet_TabKeyDown(object sender, ActionEventArgs e)
        {
            base.View.StopCellEditing(cancel: false);
            int roldw = base.ActiveSheet.ActiveRowIndex, colold = base.ActiveSheet.ActiveColumnIndex, row = roldw, col = colold;
            bool turnIn = false;
            while (!turnIn && row < base.ActiveSheet.RowCount)
            {
                while (!turnIn && col < base.ActiveSheet.ColumnCount)
                {
                    if (roldw != row || colold != col)
                    {
                        if (Mapping.Items.Exists((item) => item.ExcelPosition != null && item.ExcelPosition[0] == row && item.ExcelPosition[1] == col))
                        {
                            base.ActiveSheet.SetActiveCell(row, col);
                            turnIn = true;
                            break;
                        }
                    }
                    col = col + 1;
                }
                col = 0;
                row = row + 1;
                if (row == base.ActiveSheet.RowCount)
                {
                    row = 0;
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// The row counterpart of SpreadSheet_LeftColumnChanged, which also shows or hides each
        /// index in HiddenRows. It acts only when FrozenRowBeginIndex is non-negative as well.
        /// </summary>
        private void SpreadSheet_TopRowChanged(object sender, ViewportEventArgs e)
        {
            if (Mapping.FrozenRowCount >= 0 && Mapping.FrozenRowBeginIndex >= 0)
            {
                if (e.NewIndex < Mapping.FrozenRowCount)
                {
                    if (Mapping.HiddenRowBeginIndex >= 0 && Mapping.HiddenRowEndIndex >= 0) base.ActiveSheet.Rows[Mapping.HiddenRowBeginIndex, Mapping.HiddenRowEndIndex].IsVisible = true;
                    if (Mapping.HiddenRows != null)
                    {
                        for (int i = 0; i < Mapping.HiddenRows.Count; i++)
                        {
                            base.ActiveSheet.Rows[Mapping.HiddenRows[i]].IsVisible = true;
                        }
                    }
                    base.ActiveSheet.FrozenRowCount = 0;
                }
                if (e.NewIndex == Mapping.FrozenRowCount && e.OldIndex > e.NewIndex)
                {
                    if (Mapping.HiddenRowBeginIndex >= 0 && Mapping.HiddenRowEndIndex >= 0) base.ActiveSheet.Rows[Mapping.HiddenRowBeginIndex, Mapping.HiddenRowEndIndex].IsVisible = true;
                    if (Mapping.HiddenRows != null)
                    {
                        for (int i = 0; i < Mapping.HiddenRows.Count; i++)
                        {
                            base.ActiveSheet.Rows[Mapping.HiddenRows[i]].IsVisible = true;
                        }
                    }
                }
                if (e.NewIndex > Mapping.FrozenRowCount)
                {
                    base.ActiveSheet.FrozenRowCount = Mapping.FrozenRowCount;
                    if (Mapping.HiddenRowBeginIndex >= 0 && Mapping.HiddenRowEndIndex >= 0)
                    {
                        base.ActiveSheet.Rows[Mapping.HiddenRowBeginIndex, Mapping.HiddenRowEndIndex].IsVisible = false;
                    }
                    if (Mapping.HiddenRows != null)
                    {
                        for (int i = 0; i < Mapping.HiddenRows.Count; i++)
                        {
                            base.ActiveSheet.Rows[Mapping.HiddenRows[i]].IsVisible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 恢复运算
        /// </summary>
        private void SpreadSheetResume()
        {
            // Undoes SpreadSheetSuspend in the reverse order of its steps.
            this.ResumeCalcService();
            this.ResumeEvent();
            this.AutoRefresh = true;
            this.AutoRecalculation = true;
        }

        /// <summary>
        /// 暂停运算
        /// </summary>
        private void SpreadSheetSuspend()
        {
            this.AutoRefresh = false;
            this.AutoRecalculation = false;
            this.SuspendEvent();
            this.SuspendCalcService();
        }

        /// <summary>
        /// Focuses the view the pointer enters, so keys reach it without a click.
        /// </summary>
        private void View_MouseEnter(object sender, MouseEventArgs e)
        {
            ((sender as SpreadView)).Focus();
        }

        private void View_MouseLeave(object sender, MouseEventArgs e)
        {
            ((sender as SpreadView)).StopCellEditing(cancel: false);
        }

        #endregion 基表初始化

        #region 基表编辑

        // 单元格发生改变
        private void ActiveSheet_CellChanged(object sender, CellChangedEventArgs e)
        {
            // Only value changes in the cell area trigger normalization; changes such as the
            // background set by Mark are ignored.
            if (e.PropertyName == "Value" && e.SheetArea == SheetArea.Cells)
            {
                ValueChaged(e.Row, e.Column);
            }
        }

        public bool IsJ1J2TableZero()
        {
            double db = 0;
            // Sums the listed fields for the current table. A table name not listed sets 1, so it
            // never counts as all zero.
            switch (Setting.DataTableName)
            {
                case "j1_1":
                    db = GetDoubleValue("j_sl_nczzjzg") + GetDoubleValue("j_sl_nmzzjzg") + GetDoubleValue("j_sl_nmbzpyry")
                  + GetDoubleValue("j_sl_nmltxry") + GetDoubleValue("j_sl_ncxss") + GetDoubleValue("j_sl_nmxss") + GetDoubleValue("j_sl_nmcqjzmj")
                  + GetDoubleValue("j_sl_nmfcqjzmj") + GetDoubleValue("j_sl_nmwfmj") + GetDoubleValue("j_sl_ts") + GetDoubleValue("j_sl_nmgdzcyj")
                  + GetDoubleValue("j_sl_gdzcljzj") + GetDoubleValue("j_sl_wxzcyj") + GetDoubleValue("j_sl_wxzcljtx") + GetDoubleValue("j_sl_nczhxss")
                  + GetDoubleValue("j_sl_nmzhxss");
                    break;

                case "j1_2":
                    db = GetDoubleValue("j_bnsr_zj") + GetDoubleValue("j_bnsr_ggczysjbjszjf") + GetDoubleValue("j_bnsr_bnsjsqxf")
                  + GetDoubleValue("j_bnsr_bnsjsqzsf") + GetDoubleValue("j_bnsr_bnsjsqpxf") + GetDoubleValue("j_bnsr_bnsjgkk") + GetDoubleValue("j_bnsr_bnsjjsjzsr")
                  + GetDoubleValue("j_bnsr_ftjgbkyjgkyjf");
                    break;

                case "j1_2f1":
                    db = GetDoubleValue("j_j_bnsr") + GetDoubleValue("j_j_bnzc") + GetDoubleValue("j_j_ljjzjy");
                    break;

                case "j1_2f2":
                    db = GetDoubleValue("j_bnsr_zj");
                    break;

                case "j1_3":
                    db = GetDoubleValue("j_hj_zj") + GetDoubleValue("j_hj_sjsjzc") + GetDoubleValue("j_hj_dfsdwbz") + GetDoubleValue("j_hj_jyzc") + GetDoubleValue("j_hj_qtzc") + GetDoubleValue("j_hj_bnjzjy") + GetDoubleValue("j_hj_syxxmzc");
                    break;

                case "j1_3f1":
                    db = GetDoubleValue("j_hj_syxjfzc") + GetDoubleValue("j_hj_jzbxzc") + GetDoubleValue("j_hj_jbqjtzj") + GetDoubleValue("j_hj_cbfyhj");
                    break;

                case "j1_3f2":
                    db = GetDoubleValue("j_fczbz_zj") + GetDoubleValue("j_fczbz_qtzc") + GetDoubleValue("j_fczbz_bnjzjy") + GetDoubleValue("j_fczbz_syxxmzc");
                    break;

                case "j1_4":
                    db = GetDoubleValue("j_zj_zwzjly") + GetDoubleValue("j_zj_zwzjyt") + GetDoubleValue("j_zj_bnhbfx");
                    break;

                case "j2_1":
                    db = GetDoubleValue("j_sl_nczzjzg") + GetDoubleValue("j_sl_nmzzjzg") + GetDoubleValue("j_sl_nmbzwry") + GetDoubleValue("j_sl_nmltxry") + GetDoubleValue("j_sl_ncxss")
                  + GetDoubleValue("j_sl_ncsbjd") + GetDoubleValue("j_sl_ncjsxs") + GetDoubleValue("j_sl_nmxss") + GetDoubleValue("j_sl_nmsbjd") + GetDoubleValue("j_sl_nmjsxs")
                  + GetDoubleValue("j_sl_nmcqjzmj") + GetDoubleValue("j_sl_nmfcqjzmj") + GetDoubleValue("j_sl_nmwfmj") + GetDoubleValue("j_sl_ts") + GetDoubleValue("j_sl_nmgdzczz")
                  + GetDoubleValue("j_sl_wxzc") + GetDoubleValue("j_sl_ffqrzxlxsrs") + GetDoubleValue("j_sl_fdqpxrs");
                    break;

                case "j2_2":
                    db = GetDoubleValue("j_bnsr_zj") + GetDoubleValue("j_bnsr_ggczysjbjszjf") + GetDoubleValue("j_bnsr_bnsjsqbjf") + GetDoubleValue("j_bnsr_bnsjsqzsf") + GetDoubleValue("j_bnsr_bnsjgkk")
                  + GetDoubleValue("j_bnsr_bnsjjsjz") + GetDoubleValue("j_bnsr_czapsbjf") + GetDoubleValue("j_bnsr_czapjssgy");
                    break;

                case "j2_2f":
                    db = GetDoubleValue("j_bnsr_zj");
                    break;

                case "j2_3":
                    db = GetDoubleValue("j_hj_zj") + GetDoubleValue("j_hj_bnjzjy") + GetDoubleValue("j_hj_syxxmzc");
                    break;

                case "j2_3f":
                    db = GetDoubleValue("j_fczbz_zj") + GetDoubleValue("j_fczbz_bnjzjy") + GetDoubleValue("j_fczbz_syxxmzc");
                    break;

                case "j2_4":
                    db = GetDoubleValue("j_zj_zwzjly") + GetDoubleValue("j_zj_zwzjyt") + GetDoubleValue("j_zj_bnhbfx");
                    break;

                default:
                    db = 1;
                    break;
            }
            return db == 0;
        }

        /// <summary>
        /// 单元格发生改变
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="column">列</param>
        protected virtual void ValueChaged(int row, int column)
        {
            // Any value change marks the table dirty, even in unmapped cells. Normalization
            // applies only to mapped, non-ReadOnly data cells without a formula.
            IsDirty = true;
            var resut = Mapping.Items.Find((itateror) => itateror.ExcelPosition != null && itateror.ExcelPosition[0] == row && itateror.ExcelPosition[1] == column);
            if (resut != null && resut.IsDataCell && resut.DataOption != ReadWriteOptions.ReadOnly)
            {
                Cell currentCell = base.ActiveSheet.Cells[row, column];
                if (string.IsNullOrEmpty(currentCell.Formula))
                {
                    if (currentCell.Value != null)
                    {
                        var strCurrValue = currentCell.Value.ToString().Trim();
                        // Text that is not an unsigned number, including exponent text such as
                        // "1E+16", is replaced by 0. SuspendEvent stops that write from
                        // re-entering this method through CellChanged.
                        if (!ValueFloatRegex.IsMatch(strCurrValue))
                        {
                            base.SuspendEvent();
                            currentCell.Value = 0;
                            base.ResumeEvent();
                        }
                        else
                        {
                            // IsFenColumn columns keep two decimals, so "12.3456" becomes 12.35.
                            // Other columns use Math.Round's default to-even rounding: "7.6"
                            // becomes 8 and "2.5" becomes 2.
                            if (FenColumnConfigHelper.IsFenColumn(resut.DataColumnName, this.Mapping.Sign))
                            {
                                if (!ValueFloat2Regex.IsMatch(strCurrValue))
                                {
                                    double tempValueFloat = 0;
                                    if (double.TryParse(strCurrValue, out tempValueFloat))
                                    {
                                        double tempValue = Math.Round(tempValueFloat, 2);
                                        base.SuspendEvent();
                                        currentCell.Value = tempValue;
                                        base.ResumeEvent();
                                    }
                                }
                            }
                            else
                            {
                                double tempValueFloat = 0;
                                if (double.TryParse(strCurrValue, out tempValueFloat))
                                {
                                    double tempValue = Math.Round(tempValueFloat);
                                    base.SuspendEvent();
                                    currentCell.Value = tempValue;
                                    base.ResumeEvent();
                                }
                            }
                        }
                    }
                    else
                    {
                        // A cleared cell is set back to 0.
                        base.SuspendEvent();
                        currentCell.Value = 0;
                        base.ResumeEvent();
                    }
                }
                // Raised only for editable tables whose name appears in the context's monitor
                // dictionary and that have a subscriber. It passes the normalized value, plus the
                // monitored old value when the column is listed.
                if (!Setting.ReadOnly && JTableContext.Instance.JTableCellMonitorDic.ContainsKey(this.Setting.DataTableName) && this.JTableCellValueChangedHandler != null)
                {
                    bool ishave = JTableContext.Instance.JTableCellMonitorDic[this.Setting.DataTableName].ContainsKey(resut.DataColumnName);
                    object oldValue = null;
                    if (ishave) oldValue = JTableContext.Instance.JTableCellMonitorDic[this.Setting.DataTableName][resut.DataColumnName];
                    this.JTableCellValueChangedHandler(this, new JTableCellValueChanged(this, Setting, resut, currentCell.Value, ishave, oldValue));
                }
            }
        }

        #endregion 基表编辑

        #region IDisposable Support

        /// <summary>
        /// Raised by JTable_EnterCell, with null arguments when the entered cell is neither a data
        /// cell nor a reporter cell.
        /// </summary>
        public event System.Action<object, CellEventArgs> CellEnterEvent;

        /// <summary>
        /// Disposes tempData, which may be the caller's own table passed to ShowData. It also
        /// empties every lookup and detaches the context handler. ShowData must run again before
        /// RenderData or AchieveData.
        /// </summary>
        public void Dispose()
        {
            if (tempData != null)
            {
                tempData.Dispose();
                tempData = null;
            }
            DataCellListened.Clear();
            DataColumnNameToCellDic.Clear();
            CellTBR_FZR_LSFS_TBRQClickListened.Clear();
            MarkedCell.Clear();
            JTable_Unloaded(this, null);
        }

        #endregion IDisposable Support

        /// <summary>
        /// Removing its own subscription first means later unloads, or a later Dispose, find
        /// nothing left to detach.
        /// </summary>
        private void JTable_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Unloaded -= JTable_Unloaded;
            JTableContext.Instance.OnReporterInfoChangedHandler -= Instance_OnReporterInfoChangedHandler;
        }
    }
}
