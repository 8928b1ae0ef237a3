/*
 * Builds a printable spreadsheet workbook for one summary report table, filled with values summed
 * over one or more region codes. LoadPrint turns the table name into a resource key and loads the
 * embedded layout and cell-map bytes. It passes them to LoadPrintex, which stores the name, region
 * codes, level code and unit factor in fields, creates the workbook on the UI dispatcher, then
 * opens the layout, builds the mapping lookups and loads the data, in that order. The loaded rows
 * decide whether FillSpreadSheet writes labels, numbered rows and scaled values, or
 * FillSpreadSheetEmpty writes labels and blank notes only. Callers read the result through
 * GetExcelWorkBook, which also names the active sheet, and GetEmptyGC, and both depend on
 * LoadPrint having run first on the same instance.
 */
namespace Beldevo.Year_2017_Rep.View.xzhz {
    using Beldevo.Year_2017_Rep.DataAccess;
    using Beldevo.Year_2017_Rep.DataAccess.Region;
    using IxvoLia.Model;
    using IxvoLia.SSXML.Config;
    using IxvoLia.Unity;
    using log4net;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Windows;
    
    using GrapeCity.Windows.SpreadSheet.Data;
    using Beldevo.Year_2017_Rep.DataAccess.Zbinfor;
    using System.Windows.Media;
    using Beldevo.Year_2017_Rep.View.Properties;



    /// <summary>
    /// 综表Excel导出
    /// </summary>
    public class ZbForExcel
    {
        /// <summary>
        /// Shared by every instance. In this class it is written only from the catch block of
        /// LoadPrint, so failures in the layout load, the data query or either fill method all end
        /// up here.
        /// </summary>
        protected static ILog log = LogManager.GetLogger("Beldevo.Year_2017_Rep.View.xzhz.XzhzViewModel_2015");

        // Public Value
        private DataTable ReadDatatable;

        /// <summary>
        /// 导出的Excel对象
        /// </summary>
        private Workbook excelWorkBook;

        /// <summary>
        /// Starts true and is only ever set to false, when the scan finds a z value above zero.
        /// Nothing sets it back to true, so once an instance has seen data it takes the filled path
        /// on every later load.
        /// </summary>
        private bool IsEmptyGC = true;
        // Public Value
        public Boolean IsPrint { get; set; }
        //提示
        private bool Mesbo = true;
        /// <summary>
        /// Set by LoadPrintex to the name used for data, which carries the "_xzhz" suffix when
        /// LoadPrint was asked for it. GetExcelWorkBook, both fill methods and the title and
        /// table-number labels read it. The local of the same name inside LoadPrint is a different
        /// variable and only decides which resources are loaded.
        /// </summary>
        private string TableDBName = string.Empty;
        private string UserAccountID = string.Empty;
        /// <summary>
        /// Level code passed through to the data and title queries. The fill methods also compare
        /// it with "1" and "2" to choose between the two note texts for z2 tables; any other value
        /// leaves the notes unwritten.
        /// </summary>
        private string Lsjbdm = string.Empty;
        /// <summary>
        /// Region codes as given by the caller. Only the data query splits them at commas. The
        /// region-name lookup in the dqmc case receives the whole string, commas included.
        /// </summary>
        private string DQDM = string.Empty;
        /// <summary>
        /// Scale factor applied to every written value and used to choose the unit labels. Only 1,
        /// 0.001, 0.0001 and 0.00000001 match a label, and each match is an exact double
        /// comparison, so any other factor still scales the values but leaves the template's unit
        /// text unchanged.
        /// </summary>
        private double MoneyChange = 0.001;

        /// <summary>
        /// Deserialized cell map from the last LoadMapping call. Both fill methods walk its
        /// Mappings list from first to last and act on each entry's DBName key.
        /// </summary>
        public ExcelMapping Mapping { get; private set; }
        /// <summary>
        /// Mapping entries looked up by DBName, with case ignored; LoadMapping keeps only the first
        /// entry for each name.
        /// </summary>
        public Dictionary<string,ExcelOrgDBNameMapping> MappingDic { get; private set; }
        /// <summary>
        /// The same entries looked up by the text "top,left" of their range, so the entry whose
        /// range starts at a given cell can be found.
        /// </summary>
        public Dictionary<string ,ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }

        /// <summary>
        /// Returns the workbook that LoadPrint built, or null if none was created. Each call
        /// renames the active sheet again from the current TableDBName, so calling it more than
        /// once gives the same name.
        /// </summary>
        public Workbook GetExcelWorkBook()
        {
            // The workbook stays null when LoadPrint stopped before LoadPrintex, for example on a
            // missing resource. The rename is then skipped and null is returned.
            if (excelWorkBook != null)
            {
                //打印工作表名称

                string shhet = TableDBName;
                // Replacements run in order on the raw name. Any Z, J or F anywhere in it is
                // replaced, not only the prefix.
                shhet = shhet.Replace("Z", "教财综");
                shhet = shhet.Replace("J", "简");
                shhet = shhet.Replace("F", "附");

                // For a TableDBName of "Z2_1_xzhz" the steps give "教财综2_1_xzhz", then
                // "教财综2-1-xzhz", and the suffix check below trims it to "教财综2-1". Replace is
                // case-sensitive here, so lower-case z, j and f stay as they are.
                shhet = shhet.Replace("_", "-");
                // The sheet name drops the "_xzhz" suffix of the translated name, after its
                // underscore became "-". Names without that suffix are used whole.
                excelWorkBook.ActiveSheet.Name = shhet.EndsWith("-xzhz", StringComparison.Ordinal) ? shhet.Substring(0, shhet.Length - 5) : shhet;
            }

            return excelWorkBook;
        }

        /// <summary>
        /// True when no positive z value was found, and also when no data was loaded at all or
        /// LoadPrint returned before the scan ran.
        /// </summary>
        public bool GetEmptyGC()
        {
            return IsEmptyGC;
        }

        //综表选择汇总 导出打印excel
        public bool LoadPrint(string dqdms, string DBName, string lsjbdm, double Moneychange = 0.001, bool MessBo = true, bool xzhz = false)
        {
            //表名
            string TableDBName;
            // The dispatcher call, the layout load, the data query and the fill all run inside
            // this try. A failure at any stage returns false and can leave a partly filled
            // workbook in the field.
            try
            {

                // This local hides the field of the same name; only the resource key is built from
                // it. The field is set later by LoadPrintex from the full name.
                TableDBName = string.Empty;
                // Zero doubles as "no underscore found". Only the first underscore counts, so
                // "z2_1_1" and "z2_1_2" both stop at index 2 and share the base "z2" and its
                // resources.
                int _index = 0;
                // The base table name is the text before the first underscore. A name with no
                // underscore, or one starting with '_', is used whole.
                for (int i = 0; i < DBName.Length; i++)
                {
                    if (DBName[i] == '_')
                    {
                        _index = i;
                        break;
                    }
                }

                if (_index == 0)
                {
                    TableDBName = DBName;
                }
                else
                {
                    // The trailing-letter check below runs only when an underscore was found. A
                    // name such as "z3f" with no underscore keeps its f by being used whole.
                    TableDBName = DBName.Substring(0, _index);
                    // A trailing F or f is kept after the base name, so table variants get their
                    // own layout and mapping resources.
                    if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                    {
                        // For "z3_1f" the base "z3" becomes "z3f", so the lookup asks for
                        // "z3fssxml" and "z3fmapping".
                        TableDBName += DBName[DBName.Length - 1];
                    }
                }

                // Z7 and Z8 tables look up resources under their full name, not the base name.
                if (TableDBName == "Z7" || TableDBName == "Z8")
                {
                    // So "Z7_1" looks up "Z7_1ssxml", while "Z2_1" looks up "Z2ssxml". The
                    // comparison is case-sensitive, so "z7_1" keeps the base "z7".
                    TableDBName = DBName;
                }


                string ssxml = string.Format("{0}ssxml", TableDBName);
                // The layout and cell map are embedded resources named "<table>ssxml" and
                // "<table>mapping". If either is missing, nothing is built and false is returned.
                byte[] SSXMLBuffer = (byte[])Properties.Resources.ResourceManager.GetObject(ssxml);
                string mapping = string.Format("{0}mapping", TableDBName);
                byte[] MappingBuffer;
                MappingBuffer = (byte[])Properties.Resources.ResourceManager.GetObject(mapping);
                if (SSXMLBuffer == null || MappingBuffer == null)
                    return false;
                // Differs from the parameter DBName only in case. This variable carries the
                // optional suffix into LoadPrintex.
                string DBname = string.Empty;

                if (xzhz)
                {
                    // The suffix is added after the resource lookup. Only the data and label logic
                    // further on sees "_xzhz"; the resource names never do.
                    DBname = DBName + "_xzhz";
                }
                else
                {
                    DBname = DBName;
                }
                // LoadPrintex does the whole build before it returns, including the dispatcher
                // step, so by the time true is returned the workbook is already filled.
                LoadPrintex(DBname, lsjbdm, SSXMLBuffer, MappingBuffer, dqdms, Moneychange, MessBo);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with its stack and swallowed; callers see only the false
                // result.
                log.Error("综表选择汇总导出Excel出错,方法LoadPrint()", ex);
                return false;
            }
        }



        /// <summary>
        /// Copies the arguments into fields, because the later steps take no parameters and read
        /// their inputs from there. TableDBName is overwritten with the suffixed name, which
        /// GetExcelWorkBook and both fill methods then use.
        /// </summary>
        private void LoadPrintex(string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdm, double Moneychange, bool Messagebo)
        {
            Mesbo = Messagebo;
            TableDBName = DBName;
            Lsjbdm = Lsjb;
            DQDM = dqdm;
            MoneyChange = Moneychange;
            // Each call starts from a new Workbook holding one empty Worksheet, before the layout
            // is opened into it, so a workbook from an earlier call on this instance is dropped.
            Action action = delegate ()
            {
                excelWorkBook = new Workbook();
                Worksheet sheet = new Worksheet();
                excelWorkBook.Sheets.Add(sheet);
            };
            // The workbook is created on the UI dispatcher thread because the spreadsheet objects
            // belong to WPF. Later filling runs on the calling thread.
            System.Windows.Application.Current.Dispatcher.Invoke(action);

            LoadSSXMLAndMappingAsyncPrint(SSXMLBuffer, MappingBuffer);
        }



        /// <summary>
        /// Opens the layout bytes into the workbook that LoadPrintex created, so excelWorkBook must
        /// already be set. A layout that OpenXml cannot read throws, and LoadPrint returns false.
        /// </summary>
        private void LoadSSXML(byte[] buffer)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                excelWorkBook.OpenXml(memoryStream);
            }
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 XML and deserializes an ExcelMapping. Mapping takes whatever
        /// the deserializer returns, but the two lookups are rebuilt only when it has a Mappings
        /// list; otherwise they keep their earlier values, which are null on a new instance.
        /// </summary>
        private void LoadMapping(byte[] buffer)
        {
            string xmlStr = string.Empty;
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                {
                    xmlStr = sr.ReadToEnd();
                    Mapping = XmlSerializerHelper.XmlToObject<ExcelMapping>(xmlStr);
                    // The fill methods read Mapping.Mappings directly after this, so the layout
                    // flow relies on the mapping resource deserializing into a non-empty object.
                    if (Mapping != null && Mapping.Mappings != null)
                    {
                        // Both lookups ignore case. On a duplicate key the first mapping entry
                        // wins and later ones are dropped.
                        MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                        MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                        Mapping.Mappings.ForEach((item) =>
                        {
                            if (!MappingDic.ContainsKey(item.DBName))
                            {
                                MappingDic.Add(item.DBName, item);
                            }

                            // The second map is keyed by "top,left" of each entry's range.
                            string rowColumnStr = item.ExcelRange[(int)MappingRange.Top] + "," + item.ExcelRange[(int)MappingRange.Left];
                            // Only the first entry for each start cell is kept. The key uses the
                            // strings exactly as written, so a range with Top "5" and Left "3" is
                            // stored as "5,3", and "05,3" would be a different key. Every entry
                            // needs Top and Left parts, or the indexer throws and LoadPrint
                            // returns false.
                            if (!MappingRowColumnDic.ContainsKey(rowColumnStr))
                            {
                                MappingRowColumnDic.Add(rowColumnStr, item);
                            }
                        });
                    }
                }
            }
        }

        private void LoadSSXMLAndMappingAsyncPrint(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {

            // The layout must load before the mapping and data, because the fill reads and
            // overwrites cells in the opened template.
            LoadSSXML(SSXMLBuffer);
            LoadMapping(MappingBuffer);
            LoadDataOrTemporaryData_XZHZ();
        }

        //行政汇总取数
        public static DataTable LoadDataTable_XZHZ(string tableDBName, string dqdm, string lsjbdm)
        {
            // The service is resolved on every call; no instance is cached between calls.
            IDALZb dalService = DALResolver.Instance.Resolve<IDALZb>();
            if (dalService == null)
            {
                return null;
            }
            // dqdm may list several region codes separated by commas. All of them are passed
            // together to be summed.
            DataTable dt = dalService.LoadDataTable_XZHZ(tableDBName, dqdm.Trim().Split(','), lsjbdm);
            // No rows is reported as null, the same as having no data service. Callers treat both
            // as an empty table.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            // These table families get a leading 合计 row whose z columns are the sums of every row.
            // Each value is rounded to a whole number before adding, so 1.5 + 2.5 sums to 2 + 3 =
            // 5, not 4.
            if (tableDBName.StartsWith("z7", StringComparison.CurrentCultureIgnoreCase) || tableDBName.StartsWith("z8", StringComparison.CurrentCultureIgnoreCase) ||
                tableDBName.StartsWith("z9", StringComparison.CurrentCultureIgnoreCase) || tableDBName.StartsWith("z10", StringComparison.CurrentCultureIgnoreCase) || tableDBName.StartsWith("z14", StringComparison.CurrentCultureIgnoreCase))
            {
                // The table must have dqdm, xuhao, lsjbdm, levelnum and xxmc columns, or the
                // assignments below throw. Other non-z columns of the total row keep their
                // defaults.
                DataRow dr = dt.NewRow();
                // The total row copies xuhao, lsjbdm and levelnum from the first data row, so it
                // passes the same positive-xuhao filter when filled.
                dr["dqdm"] = "00";
                dr["xuhao"] = dt.Rows[0]["xuhao"];
                dr["lsjbdm"] = dt.Rows[0]["lsjbdm"];
                dr["levelnum"] = dt.Rows[0]["levelnum"];
                dr["xxmc"] = "合计";
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    if (dataColumn.ColumnName.StartsWith("z", StringComparison.CurrentCultureIgnoreCase))
                    {
                        double db = 0;
                        foreach (DataRow dataRow in dt.Rows)
                        {
                            db += Math.Round(System.Convert.ToDouble(dataRow[dataColumn]), MidpointRounding.AwayFromZero);
                        }
                        dr[dataColumn.ColumnName] = db;
                    }
                }
                // Inserted at position 0, so the fill loop numbers the total as row 1.
                dt.Rows.InsertAt(dr, 0);
            }
            return dt;
        }

        /// <summary>
        /// Builds a CellRange from the mapping's text parts in the order Top, Left, Bottom, Right.
        /// int.Parse throws on any part that is not integer text. Callers in this class read only
        /// Row and Column from the result.
        /// </summary>
        public static CellRange ExcelRangeToCellRange(string[] ExcelRange)
        {
            // The range must have at least six parts. Fewer gives null, and callers that read Row
            // on the result then throw.
            if (ExcelRange != null && ExcelRange.Length >= 6)
                return new CellRange(int.Parse(ExcelRange[(int)MappingRange.Top]),
                    int.Parse(ExcelRange[(int)MappingRange.Left]),
                    int.Parse(ExcelRange[(int)MappingRange.Bottom]),
                    int.Parse(ExcelRange[(int)MappingRange.Right])
                    );
            return null;
        }

        //加载行政汇总数据
        private void LoadDataOrTemporaryData_XZHZ()
        {

            // The data is fetched only once per instance, so reusing the object keeps the first
            // table's rows.
            if (ReadDatatable == null)
            {
                // The name passed here is TableDBName, so the data query sees the "_xzhz" suffix
                // whenever LoadPrint was asked for it.
                ReadDatatable = LoadDataTable_XZHZ(TableDBName, DQDM, Lsjbdm);

            }

            #region
            // LoadDataTable_XZHZ never returns an empty table, so a freshly loaded non-null table
            // always reaches the scan.
            if (ReadDatatable != null)
            {

                if (ReadDatatable.Rows.Count > 0)
                {

                    // The scan stops at the first positive value. Zeros and negative values do not
                    // count, so a table whose z values are all zero or below is laid out as empty.
                    foreach (DataRow row in ReadDatatable.Rows)
                    {
                        foreach (DataColumn col in ReadDatatable.Columns)
                        {
                            string strCol = col.ColumnName;
                            // The same z-prefixed columns, in either case, that the total row sums
                            // are the ones scanned here.
                            if (strCol.StartsWith("z", StringComparison.CurrentCultureIgnoreCase))
                            {
                                double d = System.Convert.ToDouble(row[strCol].ToString());
                                if (d > 0)
                                {
                                    IsEmptyGC = false;
                                    break;
                                }
                            }
                        }
                        if (!IsEmptyGC)
                            break;
                    }
                }
            }
            #endregion


            // With rows holding a positive value the data is drawn; otherwise only labels and
            // blank notes are written.
            if (!IsEmptyGC)
            {
                FillSpreadSheet();
            }
            else
            {
                FillSpreadSheetEmpty();
            }
        }

        /// <summary>
        /// Writes only labels into the opened layout: frozen panes, the region name, unit labels,
        /// the table number, titles and, for z2 tables, the two note lines with blank amounts. It
        /// walks the mapping entries from first to last, and each entry's key chooses what is
        /// written.
        /// </summary>
        private void FillSpreadSheetEmpty()
        {
            //表样备注部分
            string DBName = TableDBName.ToLower();

            string Add = string.Empty;
            string Add1 = string.Empty;
            if (Lsjbdm == "1")
            {
                if (DBName == "z2_1_1" || DBName == "z2_1_2" || DBName == "z2_2" || DBName == "z2" || DBName == "z2_1")
                {
                    // Placeholders {0} to {9} stand for amounts and {10} for the unit prefix,
                    // which is repeated after every amount.
                    Add = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    Add1 = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }
            }
            else if (Lsjbdm == "2")
            {
                if (DBName == "z2_1_1" || DBName == "z2_1_2" || DBName == "z2_2" || DBName == "z2" || DBName == "z2_1")
                {
                    Add = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    Add1 = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                }
            }


            // These stay -1 unless a z01 entry is met. Only the note placement after the loop
            // reads them, so the z01 entry may appear anywhere in the list.
            int row = -1;
            int column = -1;
            int add_row = -1;
            int add_column = -1;
            string key = string.Empty;
            ExcelOrgDBNameMapping excelOrgDBNameMapping;
            CellRange cellRange;
            StringBuilder msg = new StringBuilder();
            // Entries are handled in list order, so if two entries point at the same cell, the
            // later one's text is the one left in it.
            for (int index = 0; index < Mapping.Mappings.Count; index++)
            {
                excelOrgDBNameMapping = Mapping.Mappings[index];
                key = excelOrgDBNameMapping.DBName;
                switch (key)
                {
                    // "hide" entries are skipped in both layouts; "ylb" only has an effect in the
                    // filled one.
                    case "hide":

                        break;
                    // The top-left cell of the z01 range is the anchor for all data. Freezing at
                    // its row and column keeps the headers and label columns in view: with the
                    // anchor at row 6, column 3, rows 0 to 5 and columns 0 to 2 stay frozen.
                    case "z01":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        row = cellRange.Row;
                        column = cellRange.Column;

                        //工作表“冻结”列数。
                        excelWorkBook.ActiveSheet.FrozenColumnCount = column;

                        //工作表“冻结”行数。
                        excelWorkBook.ActiveSheet.FrozenRowCount = row;

                        break;
                    case "ylb":
                        break;

                    // With no region codes the cell keeps the template's text. The alignment is
                    // set even when the region service does not resolve and no name is written.
                    case "dqmc":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var dqmcCell = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (dqmcCell == null)
                        {
                            msg.Append("找不到字段名:" + key + " 的单元格\r\n");
                        }
                        else
                        {
                            if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length > 0)
                            {
                                IDALRegion dalService = DALResolver.Instance.Resolve<IDALRegion>();
                                if (dalService != null)
                                {
                                    dqmcCell.Value = dalService.SelectDQMC(DQDM);
                                }
                                dqmcCell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            }
                        }
                        break;
                    // The cell must already hold text, since a null value throws at ToString. A
                    // label "建筑面积（平方米）" with a factor of 0.0001 becomes "建筑面积（万平方米）"; a label
                    // without '（' is left as it is.
                    case "InPFM":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        // The unit text replaces everything from the first full-width parenthesis
                        // onward, so the label's prefix before '（' is kept. A factor other than
                        // these four leaves the template label as is.
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（平方米）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（千平方米）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {

                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（万平方米）";
                            }
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（亿平方米）";
                            }
                        }
                        break;
                    // Same rewrite as the area label, with person units: a factor of 0.001 turns
                    // "人数（人）" into "人数（千人）".
                    case "InREN":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell2 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（人）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（千人）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（万人）";
                            }
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（亿人）";
                            }
                        }
                        break;
                    // Same rewrite again, with units counted as 个.
                    case "InGE":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell3 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（个）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（千个）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（万个）";
                            }
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（亿个）";
                            }
                        }
                        break;
                    // Same rewrite, with volume units counted as 册.
                    case "InCE":

                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell5 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（册）";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（千册）";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（万册）";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（亿册）";
                        }
                        break;
                    // Same rewrite for money labels, giving 元, 千元, 万元 or 亿元 after the prefix.
                    case "InMoney":

                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell4 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell4.Value.ToString();

                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（元）";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell4.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（千元）";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell4.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（万元）";
                        }
                        else if (MoneyChange == 0.00000001)
                        {

                            string strCell = cell4.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（亿元）";
                        }
                        break;
                    case "Money":
                        #region
                        // The second character of the table name picks the unit kind: '6' gets no
                        // unit line, '5' gets person units, and all others get money units.
                        if (DBName[1] != '5' && DBName[1] != '6')
                        {

                            // Money units are written over the template text only for the four
                            // known factors; any other factor leaves the unit cell as the template
                            // has it.
                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            var cell1 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];

                            if (MoneyChange == 1.0d)
                            {
                                cell1.Value = "单    位：元";
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell1.Value = "单    位：千元";
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell1.Value = "单    位：万元";
                            }
                            else if (MoneyChange == 0.00000001)
                            {
                                cell1.Value = "单    位：亿元";
                            }
                        }
                        else if (DBName[1] == '5')
                        {
                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            var cell1 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];

                            if (MoneyChange == 1.0d)
                            {
                                cell1.Value = ("单    位：人");
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell1.Value = ("单    位：千人");
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell1.Value = ("单    位：万人");
                            }
                            else if (MoneyChange == 0.00000001)
                            {
                                cell1.Value = ("单    位：亿人");
                            }
                        }
                        //如果不是自定义报表，就把表号写一下啊
                        if (DBName != "z1" && DBName != "z1_xzhz" && DBName != "z1f" && DBName != "z1f_xzhz" &&
                            DBName[1] != '7' && DBName[1] != '8' && DBName != "z9" && DBName != "z9_xzhz" &&
                            DBName != "z10" && DBName != "z10_xzhz" && DBName != "zb1" && DBName != "zb1_xzhz")
                        {
                            // For "z2_1_xzhz" the steps below give "z2_1", then "教财综2_1" and
                            // "教财综2-1", and the cell reads "表    号：教财综2-1表". A name like "z3f"
                            // becomes "教财综3附". The mapping range must start at least five rows
                            // down, so that the row above stays on the sheet.
                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            // The table number goes five rows above the unit cell. The listed
                            // tables are skipped.
                            var tableNoCell = excelWorkBook.ActiveSheet.Cells[cellRange.Row - 5, cellRange.Column];
                            string strCell = TableDBName.ToLower().Replace("_xzhz", "").Replace("z", "教财综");
                            strCell = strCell.Replace("f", "附");
                            strCell = strCell.Replace("j", "简");
                            strCell = strCell.Replace("_", "-");
                            strCell = "表    号：" + strCell + "表";
                            // ToUpper runs after the Chinese replacements, so only the remaining
                            // Latin letters and digits change.
                            tableNoCell.Value = strCell.ToUpper();
                        }
#endregion
                        break;
                    default:
                        string cvalue = string.Empty;
                        // Every key not matched by the cases above is treated as a title cell
                        // here. Only the table name without suffix and the level code go to the
                        // query.
                        IDALZb service = DALResolver.Instance.Resolve<IDALZb>();
                        if (service != null)
                        {
                            // In the empty layout every unmapped key gets the same title text,
                            // which is written only when the data service resolves.
                            cvalue = service.Selectbiaoti2(TableDBName.ToLower().Replace("_xzhz", ""), Lsjbdm);

                        }
                        // A string held as object is never DBNull.
                        object val = cvalue;
                        if (val != null && val != DBNull.Value)
                        {

                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            var titleCell = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                            if (titleCell == null)
                            {
                                msg.Append("找不到字段名:" + key + " 的单元格\r\n");
                            }
                            else
                            {
                                titleCell.Value = val.ToString();
                            }
                        }
                        break;
                }
            }
            // Notes are written only when Add and Add1 were both set above, that is, for z2 tables
            // with a level code of "1" or "2".
            if (Add != string.Empty && Add1 != string.Empty)
            {

                // These are the same fixed offsets as in the filled layout: with the anchor at row
                // 6, column 3, the notes go to rows 38 and 39 in column 1.
                add_row = row + 32;
                add_column = column - 2;
                var cell = excelWorkBook.ActiveSheet.Cells[add_row, add_column];
                string compatible = string.Empty;

                // A factor outside the four known values leaves the prefix empty, so the notes
                // then read plain 元.
                if (MoneyChange == 1.0d)
                {
                    compatible = "";
                }
                else if (MoneyChange == 0.001)
                {
                    compatible = "千";
                }
                else if (MoneyChange == 0.0001)
                {
                    compatible = "万";
                }
                else if (MoneyChange == 0.00000001)
                {
                    compatible = "亿";
                }

                // With no data, every amount slot in the notes is left blank and only the unit
                // prefix is written in.
                Add = string.Format(Add, "", "", "", "", "", "", "", "", "", "", compatible);
                cell.Value = Add;

                add_row = row + 33;
                add_column = column - 2;
                cell = excelWorkBook.ActiveSheet.Cells[add_row, add_column];

                // In the second note, {0} is the blank amount and {1} the unit prefix.
                Add1 = string.Format(Add1, "", compatible);
                cell.Value = Add1;
            }
        }

        /// <summary>
        /// Writes the same labels as FillSpreadSheetEmpty and then the data. In ylb layouts it adds
        /// rows when needed and writes a row number and name beside each data row. It writes scaled
        /// values across the z columns and fills the z2 notes from the row whose xuhao is 0. It is
        /// chosen only when ReadDatatable holds a positive value, so the table is non-null
        /// throughout.
        /// </summary>
        private void FillSpreadSheet()
        {
            //表样备注部分
            string DBName = TableDBName.ToLower();

            string Add = string.Empty;
            string Add1 = string.Empty;
            if (Lsjbdm == "1")
            {
                // Unlike the empty layout, both the plain and the suffixed z2 names match here, so
                // summed tables also get their notes.
                if (DBName == "z2_1_1" || DBName == "z2_1_2" || DBName == "z2_2" || DBName == "z2" || DBName == "z2_1" || DBName == "z2_1_1_xzhz" || DBName == "z2_1_2_xzhz" || DBName == "z2_2_xzhz" || DBName == "z2_xzhz" || DBName == "z2_1_xzhz")
                {
                    Add = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    Add1 = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }
            }
            else if (Lsjbdm == "2")
            {
                if (DBName == "z2_1_1" || DBName == "z2_1_2" || DBName == "z2_2" || DBName == "z2" || DBName == "z2_1" || DBName == "z2_1_1_xzhz" || DBName == "z2_1_2_xzhz" || DBName == "z2_2_xzhz" || DBName == "z2_xzhz" || DBName == "z2_1_xzhz")
                {
                    Add = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    Add1 = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                }
            }


            // Set by a "ylb" entry anywhere in the mapping list. It is read only after the loop,
            // so the entry's position does not matter.
            bool isYLB = false;
            int row = -1;
            int column = -1;
            int add_row = -1;
            int add_column = -1;
            string key = string.Empty;
            ExcelOrgDBNameMapping excelOrgDBNameMapping;
            CellRange cellRange;
            StringBuilder msg = new StringBuilder();
            for (int index = 0; index < Mapping.Mappings.Count; index++)
            {
                excelOrgDBNameMapping = Mapping.Mappings[index];
                key = excelOrgDBNameMapping.DBName;
                switch (key)
                {
                    case "hide":
                        break;
                    // As in the empty layout, the anchor's row and column become the frozen counts
                    // and drive every later data position.
                    case "z01":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        row = cellRange.Row;
                        column = cellRange.Column;

                        //工作表“冻结”列数。
                        excelWorkBook.ActiveSheet.FrozenColumnCount = column;

                        //工作表“冻结”行数。
                        excelWorkBook.ActiveSheet.FrozenRowCount = row;

                        break;
                    case "ylb":
                        isYLB = true;
                        break;

                    // The four unit-label cases below rewrite the text after '（' exactly as the
                    // empty layout does, and they also need the cell to hold text.
                    case "InPFM":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（平方米）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（千平方米）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {

                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（万平方米）";
                            }
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell.Value = strCell.Substring(0, index1) + "（亿平方米）";
                            }
                        }
                        break;
                    case "InREN":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell2 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（人）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（千人）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（万人）";
                            }
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell2.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell2.Value = strCell.Substring(0, index1) + "（亿人）";
                            }
                        }
                        break;
                    case "InGE":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell3 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（个）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（千个）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（万个）";
                            }
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell3.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                            {
                                cell3.Value = strCell.Substring(0, index1) + "（亿个）";
                            }
                        }
                        break;
                    case "InCE":

                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell5 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（册）";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（千册）";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（万册）";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell5.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell5.Value = strCell.Substring(0, index1) + "（亿册）";
                        }
                        break;
                    case "InMoney":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var cell4 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];

                        if (MoneyChange == 1.0d)
                        {
                            string strCell = cell4.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（元）";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string strCell = cell4.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（千元）";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string strCell = cell4.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（万元）";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            string strCell = cell4.Value.ToString();
                            int index1 = strCell.IndexOf('（');
                            if (index1 != -1)
                                cell4.Value = strCell.Substring(0, index1) + "（亿元）";
                        }
                        break;

                    case "Money":

                        #region
                        // The unit and table-number rules match the empty layout: '6' gets no unit
                        // line, '5' gets person units, and all other tables get money units.
                        if (DBName[1] != '5' && DBName[1] != '6')
                        {
                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            var cell1 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];

                            if (MoneyChange == 1.0d)
                            {
                                cell1.Value = "单    位：元";
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell1.Value = "单    位：千元";
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell1.Value = "单    位：万元";
                            }
                            else if (MoneyChange == 0.00000001)
                            {
                                cell1.Value = "单    位：亿元";
                            }
                        }
                        else if (DBName[1] == '5')
                        {
                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            var cell1 = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];

                            if (MoneyChange == 1.0d)
                            {
                                cell1.Value = ("单    位：人");
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell1.Value = ("单    位：千人");
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell1.Value = ("单    位：万人");
                            }
                            else if (MoneyChange == 0.00000001)
                            {
                                cell1.Value = ("单    位：亿人");
                            }
                        }
                        //如果不是自定义报表，就把表号写一下啊
                        if (DBName != "z1" && DBName != "z1_xzhz" && DBName != "z1f" && DBName != "z1f_xzhz" && DBName[1] != '7' && DBName[1] != '8' &&
                            DBName != "z9" && DBName != "z9_xzhz" && DBName != "z10" && DBName != "z10_xzhz" && DBName != "zb1" && DBName != "zb1_xzhz")
                        {
                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            var tableNoCell = excelWorkBook.ActiveSheet.Cells[cellRange.Row - 5, cellRange.Column];
                            string strCell = TableDBName.ToLower().Replace("_xzhz", "").Replace("z", "教财综");
                            strCell = strCell.Replace("f", "附");
                            strCell = strCell.Replace("j", "简");
                            strCell = strCell.Replace("_", "-");
                            strCell = "表    号：" + strCell + "表";
                            tableNoCell.Value = strCell.ToUpper();
                        }
#endregion
                        break;

                    // The region name is written from the whole code string, left-aligned, only
                    // when codes were given.
                    case "dqmc":
                        cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                        var dqmcCell = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                        if (dqmcCell == null)
                        {
                            msg.Append("找不到字段名:" + key + " 的单元格\r\n");
                        }
                        else
                        {
                            if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length > 0)
                            {
                                IDALRegion dalService = DALResolver.Instance.Resolve<IDALRegion>();
                                if (dalService != null)
                                {
                                    dqmcCell.Value = dalService.SelectDQMC(DQDM);
                                }
                                dqmcCell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            }
                        }
                        break;
                    default:
                        // Here the service is used without a null check. If it does not resolve,
                        // the fill fails.
                        object val = DALResolver.Instance.Resolve<IDALZb>().Selectbiaoti2(DBName.Replace("_xzhz", ""), Lsjbdm);
                        if (val != null)
                        {

                            // The title query runs once per unmatched entry, so each such key
                            // causes its own query.
                            cellRange = ExcelRangeToCellRange(excelOrgDBNameMapping.ExcelRange);
                            var titleCell = excelWorkBook.ActiveSheet.Cells[cellRange.Row, cellRange.Column];
                            if (titleCell == null)
                            {
                                msg.Append("找不到字段名:" + key + " 的单元格\r\n");
                            }
                            else
                            {
                                titleCell.Value = val.ToString();
                            }
                        }
                        break;
                }
            }

            // These are sheet indexes of the current data cell. maxColumn moves right one column
            // per z field; col_s holds first a column name and then that column's cell text.
            int maxRow = -1;
            int maxColumn = -1;
            string col_s = string.Empty;
            // The data grid is only filled when the mapping supplied a z01 anchor. Without it the
            // sheet keeps only the labels.
            if (row != -1 && column != -1)
            {

                //字段数据检索要赋值
                if (isYLB)
                {
                    //计算宽度，要用原先规则区域的行，列信息。
                    maxRow = ReadDatatable.Rows.Count + row - 1;
                    // This is the layout's row count before any rows are added; the height and
                    // border steps start from it.
                    int lastCount = excelWorkBook.ActiveSheet.RowCount;

                 
                    int lastid = 0;

                    // Rows are added only when the data runs past the template's last row; a
                    // template with enough rows is left unchanged.
                    if (maxRow >= lastCount)
                    {
                        // lastid keeps the last needed index, so the height and border steps below
                        // still cover every added row.
                        lastid = maxRow;
                        // AddRows inserts at the current end of the sheet. Its count is maxRow -
                        // lastCount + 1, so maxRow becomes a valid index: with RowCount 20 and
                        // maxRow 25, six rows (20..25) are added.
                        excelWorkBook.ActiveSheet.AddRows(lastCount, maxRow - lastCount + 1);
                        double value = 0;
                        // The new rows take the height of the template's last row, so appended
                        // rows print the same as the ones above.
                        value = excelWorkBook.ActiveSheet.Rows[lastCount-1].Height;

                        for (int i = lastCount; i <= lastid; i++)
                        {
                            excelWorkBook.ActiveSheet.Rows[i].Height = value;
                        }


                        // The border covers the template's last row plus every appended row,
                        // across all columns. With lastCount 20 and lastid 25 it starts at row 19
                        // and spans 25 - 20 + 2 = 7 rows.
                        excelWorkBook.ActiveSheet.SetBorder(new CellRange(lastCount - 1, 0, lastid - lastCount + 2, excelWorkBook.ActiveSheet.ColumnCount), new BorderLine(Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);
                    }
                }

                //填充单元格
                for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                {
                    #region 单元格增行打补充资料

                    // xuhao holds the row's printed position. Zero marks the summary row that
                    // feeds the supplementary notes; only positive values are written into the
                    // grid.
                    int number = int.Parse(ReadDatatable.Rows[i]["xuhao"].ToString());

                    // The notes are only filled for the z2 family of tables (Add and Add1 set
                    // above), and only from the xuhao 0 row. Add is reformatted in place, so a
                    // second zero row would find no placeholders left and write the first row's
                    // text again.
                    if (number == 0 && Add != string.Empty && Add1 != string.Empty)
                    {

                        // The notes sit at fixed offsets from the z01 anchor cell: 32 and 33 rows
                        // below it, two columns to its left. The z01 mapping entry must exist, or
                        // row and column stay -1.
                        add_row = row + 32;
                        // An anchor in column 3 puts the notes in column 1.
                        add_column = column - 2;
                        var cell1 = excelWorkBook.ActiveSheet.Cells[add_row, add_column];


                        // Columns z01 to z11 must all exist on the summary row of z2 tables.
                        // double.Parse throws on DBNull or empty text.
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
                        string strz01 = string.Empty;
                        string strz02 = string.Empty;
                        string strz03 = string.Empty;
                        string strz04 = string.Empty;
                        string strz05 = string.Empty;
                        string strz06 = string.Empty;
                        string strz07 = string.Empty;
                        string strz08 = string.Empty;
                        string strz09 = string.Empty;
                        string strz10 = string.Empty;
                        string strz11 = string.Empty;
                        string compatible = string.Empty;

                        // A factor outside the four known values leaves the prefix empty, while
                        // the amounts are still scaled by that factor.
                        if (MoneyChange == 1.0d)
                        {
                            compatible = "";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            compatible = "千";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            compatible = "万";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            compatible = "亿";
                        }
                        // The scale factor turns raw yuan into the chosen unit. With MoneyChange
                        // 0.0001, 123456 yuan becomes 12.3456, which rounds to 12 (万元).
                        z01 = z01 * MoneyChange;
                        // The first amount is scaled on the line above; the others are scaled the
                        // same way, each on its own line.
                        z02 = z02 * MoneyChange;
                        z03 = z03 * MoneyChange;
                        z04 = z04 * MoneyChange;
                        z05 = z05 * MoneyChange;
                        z06 = z06 * MoneyChange;
                        z07 = z07 * MoneyChange;
                        z08 = z08 * MoneyChange;
                        z09 = z09 * MoneyChange;
                        z10 = z10 * MoneyChange;
                        z11 = z11 * MoneyChange;
                        // Only the 亿 unit keeps two decimals, because rounding to whole 亿 would
                        // hide most figures. 123456789 yuan gives 1.23456789, shown as 1.23.
                        if (compatible == "亿")
                        {
                            strz01 = Math.Round(z01, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz02 = Math.Round(z02, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz03 = Math.Round(z03, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz04 = Math.Round(z04, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz05 = Math.Round(z05, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz06 = Math.Round(z06, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz07 = Math.Round(z07, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz08 = Math.Round(z08, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz09 = Math.Round(z09, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz10 = Math.Round(z10, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                            strz11 = Math.Round(z11, 2, System.MidpointRounding.AwayFromZero).ToString("0.00");
                        }
                        else
                        {
                            // For the other factors the amounts are whole numbers: 123456 yuan at
                            // 0.001 is 123.456, shown as 123, and 123.5 would round up to 124.
                            strz01 = Math.Round(z01, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz02 = Math.Round(z02, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz03 = Math.Round(z03, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz04 = Math.Round(z04, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz05 = Math.Round(z05, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz06 = Math.Round(z06, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz07 = Math.Round(z07, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz08 = Math.Round(z08, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz09 = Math.Round(z09, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz10 = Math.Round(z10, 0, System.MidpointRounding.AwayFromZero).ToString();
                            strz11 = Math.Round(z11, 0, System.MidpointRounding.AwayFromZero).ToString();
                        }

                        // Placeholders {0} to {9} take z01 to z10, and {10} takes the unit prefix.
                        // z11 goes only into the second note line.
                        Add = string.Format(Add, strz01, strz02, strz03, strz04, strz05, strz06, strz07, strz08, strz09, strz10, compatible);
                        cell1.Value = Add;

                        add_row = row + 33;
                        add_column = column - 2;
                        cell1 = excelWorkBook.ActiveSheet.Cells[add_row, add_column];
                        // In the second note, {0} takes z11 and {1} the unit prefix.
                        Add1 = string.Format(Add1, strz11, compatible);

                        cell1.Value = Add1;
                    }
                    #endregion
                    // Rows with xuhao 0 or below are not drawn. The check uses xuhao before any
                    // renumbering, so the copied xuhao of the total row lets it pass.
                    if (number > 0)
                    {
                        // For these table families, LoadDataTable_XZHZ puts a 合计 row first. The
                        // row position then comes from the loop index, so the total and the detail
                        // rows are laid out 1, 2, 3... whatever xuhao they carry.
                        if (DBName.StartsWith("z7") || DBName.StartsWith("z8") || DBName.StartsWith("z9") || DBName.StartsWith("z10") || DBName.StartsWith("z14"))
                        {
                            // With the total row first, i = 0 gives number 1 and the first detail
                            // row (i = 1) gives 2.
                            number = i + 1;
                        }
                        // A row with number n goes n-1 rows below the z01 anchor. Values fill
                        // rightward from the anchor column, one column per z field.
                        maxRow = row + number - 1;
                        // With the anchor at row 6 and number 3, the row goes to sheet row 8, and
                        // its first value goes in the anchor column.
                        maxColumn = column;
                        // Last counts z fields from 1: 1 gives "z01", 9 gives "z09" and 10 gives
                        // "z10".
                        int Last = 1;
                        if (isYLB)
                        {
                            // In ylb layouts, the two columns left of the anchor take the
                            // two-digit row number (7 becomes "07") and the row name. The anchor
                            // column must therefore be at least 2.
                            var cell = excelWorkBook.ActiveSheet.Cells[maxRow, maxColumn - 1];
                            cell.Value = string.Format("{0:D2}", number);
                            cell.HorizontalAlignment = CellHorizontalAlignment.Center;
                            cell = excelWorkBook.ActiveSheet.Cells[maxRow, maxColumn - 2];
                            cell.Value = ReadDatatable.Rows[i]["xxmc"].ToString();
                            cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            // Only the name cell loses its left border; the number cell keeps the
                            // template's borders.
                            cell.BorderLeft = null;
                        }
                        // The z01, z02, ... columns are walked in order until the first missing
                        // one, so a gap in the numbering ends the row early. Names switch from
                        // "z0n" to "zn" at 10.
                        while (true)
                        {
                            if (Last < 10)
                            {
                                col_s = "z0" + Last;

                            }
                            else
                            {
                                col_s = "z" + Last;
                            }
                            if (ReadDatatable.Columns.Contains(col_s))
                            {
                                // The alignment is set before the zero check, so even a cell left
                                // unwritten for a zero value is right-aligned.
                                var cell = excelWorkBook.ActiveSheet.Cells[maxRow, maxColumn];
                                cell.HorizontalAlignment = CellHorizontalAlignment.Right;
                                if (isYLB)
                                {
                                    int asd = ReadDatatable.Columns.IndexOf(col_s);
                                    // The third-from-last column of the data table is treated as
                                    // the last value column, and its right border is removed. This
                                    // assumes two non-z columns follow the z columns.
                                    if (asd == ReadDatatable.Columns.Count - 3)
                                    {
                                        cell.BorderRight = null;

                                    }
                                }
                                // The column advances before the value is read, so a zero still
                                // uses up its column and later values stay under their own z
                                // numbers.
                                maxColumn++;
                                // col_s now holds the cell text; the loop builds the next column
                                // name again from Last at its top.
                                col_s = ReadDatatable.Rows[i][col_s].ToString();
                                // double.Parse throws on DBNull text, which ends the whole fill
                                // and makes LoadPrint return false.
                                double d = double.Parse(col_s);
                                // Zero values are skipped, so their cells keep whatever the
                                // template held.
                                if (d != 0)
                                {
                                    // For tables whose name has '5' as the second character, the
                                    // first value column is a count. It is written unscaled,
                                    // whatever the chosen unit.
                                    if (DBName[1] == '5' && Last == 1)
                                    {
                                        // The count is rounded to a whole number with this format:
                                        // 12.6 shows as 13.
                                        cell.Formatter = new GeneralFormatter("0");
                                        cell.Value = Math.Round(d, 0, System.MidpointRounding.AwayFromZero);
                                    }
                                    else if (MoneyChange == 0.00000001)
                                    {

                                        cell.Formatter = new GeneralFormatter("0.00");
                                        // 123456789 yuan at this factor is 1.23456789, stored as
                                        // 1.23 under a two-decimal format.
                                        cell.Value = Math.Round(d * MoneyChange, 2, System.MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        cell.Formatter = new GeneralFormatter("0");
                                        // With a factor of 0.001, 1234567 becomes 1234.567 and is
                                        // stored as 1235; with 1.0 the value is only rounded.
                                        cell.Value = Math.Round(d * MoneyChange, 0, System.MidpointRounding.AwayFromZero);
                                    }
                                }

                            }
                            else
                            {

                                // The first missing z column ends this row. The next row starts
                                // again at z01 in the anchor column.
                                break;
                            }
                            Last++;
                        }
                    }
                }
            }
        }
    }
}
