/*
 * Builds an Excel workbook for one summary table from an embedded sheet template, an XML cell
 * mapping and data queried from the database. LoadPrint turns the table name into a resource key,
 * loads both resources and passes them to LoadPrintex. LoadPrintex stores the request settings in
 * fields, creates the workbook on the UI dispatcher, opens the template, parses the mapping into
 * two case-insensitive lookups and queries the data. If some z column holds a positive whole
 * number, FillSpreadSheet writes captions, notes and scaled values; otherwise FillSpreadSheetEmpty
 * writes only captions, title and notes. GetExcelWorkBook then names the active sheet from the
 * stored table name and returns the workbook, so it is meant to be called after a successful
 * LoadPrint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using GrapeCity.Windows.SpreadSheet;
using GrapeCity.Windows.SpreadSheet.Data;
using System.Windows.Media;
using System.Data;
using System.Windows.Threading;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Region;
using IxvoLia.SSXML.Config;
using IxvoLia.Unity;
using IxvoLia.DataAccess.Zbinfor;
namespace IxvoLia.View.Summary
{
    /// <summary>
    /// 综表导出Excel
    /// </summary>
    public class ZbForExcel
    {
        /// <summary>
        /// Creates an instance with no workbook. Until LoadPrint succeeds, GetExcelWorkBook returns
        /// null and GetEmptyGC returns true.
        /// </summary>
        public ZbForExcel()
        {
        }

        /// <summary>
        /// 是否为打印输出版式
        /// </summary>
        public bool IsPrint
        {
            get;
            set;
        }
        /// <summary>
        /// Starts true. LoadDataOrTemporaryData_XZHZ sets it to false at the first z value that
        /// parses as a positive whole number, and GetEmptyGC reports it to callers.
        /// </summary>
        private bool IsEmptyGC = true;
        private bool Mesbo = true;
        /// <summary>
        /// Holds the query result for the current table. It is loaded only while it is null, and
        /// FillSpreadSheet reads the row values, xuhao, xxmc and the z columns from it.
        /// </summary>
        private DataTable ReadDatatable;
        /// <summary>
        /// Holds the document name given to LoadPrintex, including the _xzhz suffix when
        /// selected-summary output was requested. The query, the title lookups, the table-number
        /// text and the sheet name are all derived from it.
        /// </summary>
        private string TableDBName = string.Empty;
        private string UserAccountID = string.Empty;
        /// <summary>
        /// This code is passed to the query and to the title lookup. The values "1" and "2" also
        /// choose which wording the supplementary notes use.
        /// </summary>
        private string Lsjbdm = string.Empty;
        /// <summary>
        /// Holds region codes separated by commas. The query receives them split into a list, while
        /// SelectDQMC receives the whole string for the region caption.
        /// </summary>
        private string DQDM = string.Empty;
        /// <summary>
        /// Every stored amount is multiplied by this factor before it is shown. For example, 0.001
        /// turns 2500000 into 2500, which is shown under the 千元 caption.
        /// </summary>
        private double MoneyChange = 0.001;//单位 1 元 ，0.001 千元 ， 0.0001 万元， 0.00000001 亿元
        /// <summary>
        /// This logger is shared by all instances. LoadPrint writes any exception to it and returns
        /// false instead of throwing.
        /// </summary>
        protected static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ZbForExcel));
        #region 属性
        /// <summary>
        /// Parsed by LoadMapping from the mapping resource. Each entry names a field (DBName) and a
        /// cell position (ExcelRange), and both fill methods walk this list in order.
        /// </summary>
        public ExcelMapping Mapping { get; private set; }
        /// <summary>
        /// Maps a field name to its mapping entry. LoadMapping builds it and exposes it to callers.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingDic { get; private set; }
        /// <summary>
        /// Holds the same entries keyed by "row,column" text. For example, an entry whose row part
        /// is "7" and column part is "3" is stored under "7,3".
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }
        /// <summary>
        /// Created on the UI dispatcher by LoadPrintex and replaced on each load. It is null before
        /// the first load.
        /// </summary>
        private Workbook excelWorkBook;
        public Workbook GetExcelWorkBook()
        {
            // The rename runs on every call and uses the table name of the most recent load.
            // Before any load, null is returned and no rename happens.
            if (excelWorkBook != null)
            {
                // The sheet name is built from the table name. For example, "Z2_1_xzhz" becomes
                // "教财综2-1-xzhz", and cutting the last 5 characters leaves "教财综2-1".
                string SheetName = this.TableDBName;
                // Replace is case sensitive. Only the upper-case Z, J and F of the table name are
                // translated, and the lower-case "xzhz" suffix stays intact so it can be cut off.
                SheetName=SheetName.Replace("Z", "教财综");
                //表名称中以f为结尾的(附表)，以f-为结尾的(附简表) 为结尾的，需要去掉f      例如：教财综兵5-附表
                SheetName = SheetName.Replace("J","简");
                // An upper-case F marks a supplementary table. For example, "Z5_1F" becomes
                // "教财综5_1F", then "教财综5_1附", and after the underscore step "教财综5-1附".
                SheetName = SheetName.Replace("F","附");
                // Underscores are replaced only after all the letter replacements, so the number
                // parts of the name end up separated by hyphens, as in 2-1.
                SheetName = SheetName.Replace("_", "-");

                // The "_xzhz" suffix added in LoadPrint (now "-xzhz") is dropped; names without it
                // are used whole.
                excelWorkBook.ActiveSheet.Name = SheetName.EndsWith("-xzhz", StringComparison.Ordinal) ? SheetName.Substring(0, SheetName.Length - 5) : SheetName;// 去掉_xzxh
            }
            return excelWorkBook;
        }
        /// <summary>
        /// 获取收否为空的工厂信息
        /// </summary>
        /// <returns></returns>
        public bool GetEmptyGC()
        {
            // The result is meaningful only after LoadPrint. A true result means the sheet got the
            // empty layout: captions and title without data values.
            return IsEmptyGC;
        }
        #endregion
        #region 加载SSXML和Mapping
        /// <summary>
        /// 加载某表
        /// </summary>
        /// <param name="DBName">该表名称</param>
        /// <returns>是否加载成功,加载不成功返回false</returns>
        public bool LoadPrint(string dqdms, string DBName, string lsjbdm, double Moneychange = 0.001, bool MessBo = true, bool xzhz = false)
        {
            // Loads the template and mapping for DBName and, when both exist, runs the whole
            // load-and-fill chain synchronously. Moneychange sets the display scale, MessBo is
            // stored, and xzhz adds the _xzhz suffix to the stored document name. Any exception
            // from the resource lookup, template parsing, data access or filling is logged and
            // turned into false, so callers see a single failure result.
            try
            {
                string dbname = string.Empty;
                // Holds the position of the first underscore. It stays 0 when the name has no
                // underscore.
                int xhlindex = 0;
                //筛选出表名称
                for (int i = 0; i < DBName.Length; i++)
                {
                    // The loop stops at the first underscore, so "Z2_1_1" keeps only "Z2" as its
                    // base name.
                    if (DBName[i] == '_')
                    {
                        xhlindex = i;
                        break;
                    }
                }
                // An index of 0 means no underscore was found, or that the name starts with one.
                // In both cases the whole name is used as the resource key.
                if (xhlindex == 0)
                {
                    dbname = DBName;
                }
                else//截取表名出来
                {
                    // Keeps the text before the first underscore. For example, "Z5_1" gives "Z5".
                    dbname = DBName.Substring(0, xhlindex);
                    // A trailing F or f marks the supplementary-table variant and is kept on the
                    // key. For example, "Z2_1F" gives "Z2F".
                    if (DBName[DBName.Length - 1] == 'F' || DBName[DBName.Length - 1] == 'f')
                    {
                        dbname += DBName[DBName.Length - 1].ToString();
                    }
                }

                //特殊表
                if (dbname == "Z7" || dbname == "Z8")
                {
                    // Z7 and Z8 tables are looked up by their whole name. For example, "Z7_1"
                    // stays "Z7_1" and its resources are "Z7_1ssxml" and "Z7_1mapping". The
                    // comparison is case sensitive, so only upper-case Z matches.
                    dbname = DBName;
                }

                // Resources are looked up as "<name>ssxml" and "<name>mapping". Both must exist,
                // otherwise nothing is loaded and false is returned.
                string resssxml = string.Format("{0}ssxml", dbname);

                // GetObject returns null for an unknown resource name, and the null check below
                // turns that into false. A resource of another type makes the cast throw, and the
                // catch handles it.
                byte[] SSXMLbuffer = (byte[])Properties.Resources.ResourceManager.GetObject(resssxml);

                string resnssxml = string.Format("{0}mapping", dbname);
                byte[] Mappingbuffer = (byte[])Properties.Resources.ResourceManager.GetObject(resnssxml);

                if (SSXMLbuffer == null || Mappingbuffer == null)
                {
                    return false;
                }
                else
                {
                    string DocumentName = string.Empty;
                    // The "_xzhz" suffix marks selected-summary output. GetExcelWorkBook and the
                    // fill methods strip it again when they build titles.
                    if (xzhz)
                    {
                        DocumentName = DBName + "_xzhz";
                    }
                    else
                    {
                        DocumentName = DBName;
                    }

                    // Loading and filling happen inside this call, so a true result means the
                    // workbook is ready for GetExcelWorkBook.
                    LoadPrintex(DocumentName, lsjbdm, SSXMLbuffer, Mappingbuffer, dqdms, Moneychange, MessBo);
                    return true;

                }
            }
            catch (Exception ex)
            {
                log.Error("综表选择汇总导出Excel出错,方法LoadPrint()", ex);
                return false;
            }

        }
        /// <summary>
        /// 加载某表
        /// </summary>
        /// <param name="DBName">该表名称</param>

        /// <param name="Lsjb">隶属级表</param>
        /// <param name="SSXMLBuffer">SSXML字节流</param>
        /// <param name="MappingBuffer">映射文件字节流</param>
        private void LoadPrintex(string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdm, double Moneychange, bool Messagebo)
        {
            // Each load overwrites these stored settings, so the instance reflects only the most
            // recent LoadPrint.
            Mesbo = Messagebo;
            // TableDBName receives the document name, which may carry the _xzhz suffix, and not
            // the resource key. The data query and the titles therefore see the full table name.
            TableDBName = DBName;
            // The values are kept in fields because the fill methods read them after loading, with
            // no parameters passed along.
            Lsjbdm = Lsjb;
            DQDM = dqdm;
            MoneyChange = Moneychange;


            // The workbook and sheet are created through the application dispatcher because
            // GrapeCity sheet objects belong to the WPF UI thread. Invoke is synchronous, so
            // excelWorkBook exists before the template is opened below.
            Action softLoad = () =>
                {
                    // A new workbook replaces any earlier one, so every load starts from a fresh
                    // workbook before the template is opened into it.
                    excelWorkBook = new Workbook();
                    //new一个spreadsheet
                    Worksheet workSheet = new Worksheet();
                    //将spreadsheet添加到excel的sheets集合中
                    excelWorkBook.Sheets.Add(workSheet);
                };
            //主线程 
            System.Windows.Application.Current.Dispatcher.Invoke(softLoad);

            // The order is fixed: the template must be open before the mapping is applied, and the
            // mapping must be loaded before the data is filled.
            LoadSSXMLAndMappingAsyncPrint(SSXMLBuffer, MappingBuffer);
        }
        /// <summary>
        /// 加载SSXML
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadSSXML(byte[] buffer)
        {
            // OpenXml reads the template into the workbook created in LoadPrintex, so that
            // workbook must already exist. The memory stream is disposed once reading ends.
            using (MemoryStream ssxmlStream = new MemoryStream(buffer))
            {
                excelWorkBook.OpenXml(ssxmlStream);
            }
        }
        /// <summary>
        /// 加载映射文件
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadMapping(byte[] buffer)
        {
            // The whole resource is decoded as UTF-8 text and then deserialized into ExcelMapping.
            // If the result is null or has no Mappings list, both dictionaries keep whatever they
            // held before.
            string mapping = string.Empty;
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    mapping = reader.ReadToEnd();
                }
            }
            Mapping = IxvoLia.Unity.XmlSerializerHelper.XmlToObject<ExcelMapping>(mapping);
            if (Mapping != null && Mapping.Mappings != null)
            {
                // Both lookups ignore case. On duplicate keys the first mapping entry wins and
                // later ones are skipped.
                MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                Mapping.Mappings.ForEach(item =>
                {
                    // Entries are still added to the row-column lookup even when their DBName is
                    // already present in the name lookup.
                    if (!MappingDic.ContainsKey(item.DBName))
                    {
                        MappingDic.Add(item.DBName, item);
                    }
                    // The key is "row,column", taken from ExcelRange[4] and ExcelRange[2], the
                    // same positions that ExcelRangeToCellRange reads as row and column.
                    string key = item.ExcelRange[4] + "," + item.ExcelRange[2];
                    if (!MappingRowColumnDic.ContainsKey(key))
                    {
                        MappingRowColumnDic.Add(key, item);
                    }
                }
                );
            }
        }

        /// <summary>
        /// 加载SSXML和映射文件
        /// </summary>
        /// <param name="SSXMLBuffer"></param>
        /// <param name="MappingBuffer"></param>
        private void LoadSSXMLAndMappingAsyncPrint(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {

            LoadSSXML(SSXMLBuffer);
            LoadMapping(MappingBuffer);
            // Loading the data also chooses between the filled and the empty layout, so the sheet
            // is complete when this call returns.
            LoadDataOrTemporaryData_XZHZ();
        }
        #endregion

        /// <summary>
        /// 选择汇总加载数据
        /// </summary>
        /// <param name="tableDBName">选择表名称</param>
        /// <param name="dqdm">地区代码</param>
        /// <param name="lsjbdm">隶属级表达麦</param>
        /// <returns>数据集</returns>
        public static DataTable LoadDataTable_XZHZ(string tableDBName, string dqdm, string lsjbdm)
        {
            // This returns null when no data access is registered or the query yields no rows.
            // Callers treat null as "no data".
            IDALZb zb = DALResolver.Instance.Resolve<IDALZb>();
            if (zb == null)
            {
                return null;
            }
            // dqdm may list several region codes separated by commas, and the rows for all of them
            // are summed by the query.
            DataTable dt = zb.LoadDataTable_XZHZ(tableDBName, dqdm.Trim().Split(','), lsjbdm);
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }



            //教育经费补充资料表计算合计行，先固定形式，形成合计行
            if (tableDBName.StartsWith("z7", StringComparison.CurrentCultureIgnoreCase) ||
                tableDBName.StartsWith("z8", StringComparison.CurrentCultureIgnoreCase) ||
                tableDBName.StartsWith("z9", StringComparison.CurrentCultureIgnoreCase) ||
                tableDBName.StartsWith("z10", StringComparison.CurrentCultureIgnoreCase) ||
                tableDBName.StartsWith("z14", StringComparison.CurrentCultureIgnoreCase))
            {
                // The total row copies xuhao, lsjbdm and levelnum from the first query row. dqdm
                // "00" and the name 合计 mark it as the total row.
                DataRow sumRow = dt.NewRow();
                sumRow["dqdm"] = "00";
                sumRow["xuhao"] = dt.Rows[0]["xuhao"];//合计行序号
                sumRow["lsjbdm"] = dt.Rows[0]["lsjbdm"];
                sumRow["levelnum"] = dt.Rows[0]["levelnum"];
                sumRow["xxmc"] = "合计";
                //计算合计
                foreach (DataColumn column in dt.Columns)
                {
                    // Only columns whose names start with z are summed, and the other columns of
                    // the total row keep their default values. For example, rows with z01 values 5
                    // and 7 give the total row a z01 of 12.
                    if (column.ColumnName.StartsWith("z", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Compute runs over all rows present before the insert, so the sum row
                        // never counts itself.
                        double sum = Convert.ToDouble((dt.Compute(string.Format("sum({0})", column.ColumnName), string.Empty)));
                        sumRow[column.ColumnName] = sum;
                    }
                }
                // Because the sum row is inserted first, FillSpreadSheet places rows of these
                // tables by position and not by xuhao.
                dt.Rows.InsertAt(sumRow, 0);
            }

            // For the z7, z8, z9, z10 and z14 tables, the returned table holds one more row than
            // the query produced, with the total row first.
            return dt;
        }
        /// <summary>
        /// ExcelRanger转CellRange
        /// </summary>
        /// <param name="ExcelRange"></param>
        /// <returns></returns>
        public static CellRange ExcelRangeToCellRange(string[] ExcelRange)
        {
            // ExcelRange must hold at least 6 parts. Index 4 is the row, 2 the column, 5 the row
            // count and 3 the column count. Shorter arrays give null.
            if (ExcelRange != null && ExcelRange.Length >= 6)
            {
                // int.Parse throws on parts that are not numbers. Example: an array whose parts at
                // indexes 2 to 5 are "3", "10", "7" and "1" gives row 7, column 3, 1 row and 10
                // columns.
                return new CellRange(
                            int.Parse(ExcelRange[4])//row
                            , int.Parse(ExcelRange[2])//col
                            , int.Parse(ExcelRange[5])//rowcount
                            , int.Parse(ExcelRange[3])//colcount:
                            );
            }
            return null;
        }

        /// <summary>
        /// 加载数据或者加载临时数据
        /// </summary>
        private void LoadDataOrTemporaryData_XZHZ()
        {
            //读取综表数据
            if (ReadDatatable == null)
            {
                // Only the first load on an instance runs the query. Later calls find
                // ReadDatatable already set and use it as it is.
                ReadDatatable = LoadDataTable_XZHZ(TableDBName, DQDM, Lsjbdm);
            }

            //直接循环
            if (ReadDatatable != null && ReadDatatable.Rows.Count > 0)
            {
                // A null or empty table skips this scan, and IsEmptyGC keeps its current value.
                foreach (DataRow row in ReadDatatable.Rows)
                {
                    foreach (DataColumn column in ReadDatatable.Columns)
                    {
                        long tlevel;
                        // A table counts as non-empty only when some z column holds a positive
                        // whole number. Zero, negative and fractional text such as "12.5" fail
                        // this test.
                        if (column.ColumnName.StartsWith("z", StringComparison.CurrentCultureIgnoreCase) && long.TryParse(row[column.ColumnName].ToString(), out tlevel) && tlevel > 0)//z0,z1,z2,z3,z4...
                        {
                            IsEmptyGC = false;
                            // The first positive value ends both loops, because one hit is enough
                            // to choose the filled layout.
                            break;
                        }
                    }
                    if (!IsEmptyGC)
                    {
                        break;
                    }
                }
            }
            // Empty data still gets captions, title and notes, through FillSpreadSheetEmpty, so
            // the exported sheet keeps its header.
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
        /// 当数据为空的时候,填入初始化数据
        /// </summary>
        private void FillSpreadSheetEmpty()
        {
            // This compares against the lower-cased name. Here only the plain z2 variants get
            // notes, without the "_xzhz" forms that FillSpreadSheet also accepts.
            string ltableDBName = TableDBName.ToLower();

            string FinanceText = string.Empty;
            string OtherFinanceText = string.Empty;
            // Lsjbdm "1" and "2" choose the wording of the supplementary note. Any other value
            // leaves both texts empty, and then no note is written.
            if (Lsjbdm == "1")
            {
                // The name is compared after lower-casing, so "Z2_1" and "z2_1" both match here.
                if (ltableDBName == "z2_1_1" || ltableDBName == "z2_1_2" || ltableDBName == "z2_2" || ltableDBName == "z2" || ltableDBName == "z2_1")
                {
                    // Placeholders {0} to {9} take the ten amounts and {10} takes the scale prefix
                    // (千, 万, 亿 or nothing), so every amount reads in the chosen unit.
                    FinanceText = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    // The second note has its own placeholders: {0} takes the amount and {1} takes
                    // the scale prefix.
                    OtherFinanceText = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }
            }
            if (Lsjbdm == "2")
            {

                if (ltableDBName == "z2_1_1" || ltableDBName == "z2_1_2" || ltableDBName == "z2_2" || ltableDBName == "z2" || ltableDBName == "z2_1")
                {
                    // This wording swaps the 中央 and 地方 roles of the Lsjbdm "1" text and keeps the
                    // same eleven placeholders, so both texts are formatted with the same argument
                    // list.
                    FinanceText = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    OtherFinanceText = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                }
            }

            int FirstRow = -1;
            int FirstColumn = -1;
            int otherTop = -1;
            int otherLeft = -1;
            string k = string.Empty;
            ExcelOrgDBNameMapping item1 = null;
            CellRange Range;
            Cell cell;
            // Collects one line for each mapping field whose target cell is missing.
            StringBuilder messagebuilder = new StringBuilder();
            // Walks the mapping entries in file order. Each DBName picks one handler below, and
            // any name not listed falls through to the title handler.
            for (int j = 0; j < Mapping.Mappings.Count; j++)
            {
                item1 = Mapping.Mappings[j];
                k = item1.DBName;
                switch (k)
                {
                    #region 隐藏列
                    // Entries named hide write nothing.
                    case "hide":
                        break;
                    #endregion
                    #region 形
                    // The z01 mapping marks the first data cell. Rows above it and columns left of
                    // it are frozen, and later steps take their offsets from FirstRow and
                    // FirstColumn.
                    case "z01"://格式锁定
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // FirstRow and FirstColumn stay -1 until the z01 entry has been processed.
                        // The note positions and the data fill both rely on them.
                        FirstRow = Range.Row;
                        FirstColumn = Range.Column;
                        // The frozen counts equal the indexes of the anchor cell. For example, z01
                        // at row 7 and column 3 freezes rows 0 to 6 and columns 0 to 2.
                        excelWorkBook.ActiveSheet.FrozenColumnCount = FirstColumn;
                        excelWorkBook.ActiveSheet.FrozenRowCount = FirstRow;
                        break;
                    #endregion
                    #region 形
                    // The ylb entry has no effect in the empty layout. In FillSpreadSheet the same
                    // entry switches on the print layout.
                    case "ylb":
                        break;
                    #endregion
                    case "dqmc":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // The region name goes into the single cell at the mapped row and column.
                        // Any row and column counts in the range are not used here.
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (cell == null)
                        {
                            messagebuilder.Append("找不到字段名:" + k + " 的单元格\r\n");
                        }
                        else
                        {
                            // The region name is filled only when region codes were given. Left
                            // alignment is applied even when no region service resolves.
                            if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                            {
                                IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
                                if (region != null)
                                {
                                    // SelectDQMC receives the full comma-separated code string,
                                    // not the split list that the query uses.
                                    cell.Value = region.SelectDQMC(DQDM);
                                }

                                cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            }
                        }
                        break;
                    case "InPFM":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        // Scale matching uses exact double equality against the four literal
                        // values. Any other scale leaves the caption as it is in the template.
                        if (MoneyChange == 1d)
                        {
                            // Everything from the first full-width '（' onward is replaced with the
                            // unit. A caption without that bracket is left unchanged.
                            string str = cell.Value.ToString();
                            // Example: at scale 0.0001 a caption "建筑面积（平方米）" becomes "建筑面积（万平方米）".
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（平方米）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千平方米）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万平方米）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿平方米）";
                            }
                        }
                        break;
                    case "InREN":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // Headcount captions follow the same bracket rule. For example, at scale
                        // 0.001 the bracket becomes "（千人）".
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（人）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千人）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万人）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿人）";
                            }
                        }
                        break;
                    case "InGE":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // Count captions measured in 个 follow the same bracket rule. At scale 1
                        // the bracket becomes "（个）".
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（个）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千个）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万个）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿个）";
                            }
                        }
                        break;
                    case "InCE":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // Captions measured in 册 follow the same bracket rule. At scale 1e-08 the
                        // bracket becomes "（亿册）".
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（册）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千册）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万册）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿册）";
                            }
                        }
                        break;
                    case "InMoney":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // Money captions follow the same bracket rule. For example, at scale
                        // 0.0001 the bracket becomes "（万元）".
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（元）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千元）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万元）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿元）";
                            }
                        }
                        break;

                    #region
                    // The second character of the table name picks the caption. '5' is the
                    // staffing table and is measured in people. '6' gets no unit caption. All
                    // other tables are in money.
                    case "Money":
                        if (!(
                            ltableDBName[1] == '5'
                            || ltableDBName[1] == '6'))
                        {
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];

                            // The unit caption replaces the whole cell text, unlike the bracket
                            // rule used by the In* captions. An unrecognised scale leaves the
                            // template text in place.
                            if (MoneyChange == 1d)
                            {
                                cell.Value = "单    位：元";
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell.Value = "单    位：千元";
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell.Value = "单    位：万元";
                            }
                            else if (MoneyChange == 1e-08)
                            {
                                cell.Value = "单    位：亿元";
                            }
                        }
                        //人员情况表
                        else if (ltableDBName[1] == '5')
                        {
                            // Staffing tables use the same four scale values but with person
                            // units.
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                            if (MoneyChange == 1d)
                            {
                                cell.Value = "单    位：人";
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell.Value = "单    位：千人";
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell.Value = "单    位：万人";
                            }
                            else if (MoneyChange == 1e-08)
                            {
                                cell.Value = "单    位：亿人";
                            }
                        }

                        //表号
                        if (ltableDBName != "z1" && ltableDBName != "z1_xzhz"
                            && ltableDBName != "z1f" && ltableDBName != "z1f_xzhz"
                            && ltableDBName[1] != '7' && ltableDBName[1] != '8'
                            && ltableDBName != "z9" && ltableDBName != "z9_xzhz"
                            && ltableDBName != "z10" && ltableDBName != "z10_xzhz"
                            && ltableDBName != "zb1" && ltableDBName != "zb1_xzhz"//字段改为ZB1
                            )
                        {
                            // The table-number cell sits five rows above the unit caption, in the
                            // same column. Tables z1, z1f, z9, z10 and zb1 (with or without _xzhz)
                            // get no table number, and neither does any name whose second
                            // character is 7 or 8.
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row - 5, Range.Column];
                            // For example, "z5_1_xzhz" becomes "z5_1", then "教财综5_1", then
                            // "教财综5-1", giving "表    号：教财综5-1表". f is turned into 附 before j is
                            // turned into 简.
                            string title = ltableDBName.ToLower().Replace("_xzhz", "").Replace("z", "教财综");
                            title = title.Replace("f", "附");
                            title = title.Replace("j", "简");
                            title = title.Replace("_", "-");
                            title = "表    号：" + title + "表";
                            // ToUpper only affects Latin letters left in the text, such as the b
                            // in a zb table.
                            cell.Value = title.ToUpper();
                        }
                        break;
                    #endregion
                    // Every mapping name not handled above receives the table title from
                    // Selectbiaoti2, queried with the name stripped of "_xzhz".
                    default:
                        string titleValue = string.Empty;
                        // The title depends only on the table name and Lsjbdm. Every unmatched
                        // entry repeats the same lookup and writes the same title into its own
                        // cell.
                        IDALZb reportDataAccess = DALResolver.Instance.Resolve<IDALZb>();
                        if (reportDataAccess != null)
                        {
                            titleValue = reportDataAccess.Selectbiaoti2(TableDBName.ToLower().Replace("_xzhz", ""), Lsjbdm);
                        }
                        object titleObject = titleValue;
                        // If no data access resolves, titleValue stays an empty string and the
                        // cell is cleared. Only a null from Selectbiaoti2 skips the write.
                        if (titleObject != null && titleObject != DBNull.Value)
                        {
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                            if (cell == null)
                            {
                                messagebuilder.Append("找不到字段名:" + k + " 的单元格\r\n");
                            }
                            else
                            {
                                cell.Value = titleObject.ToString();
                            }
                        }
                        break;
                }
            }
            // The notes go 32 and 33 rows below the first data row, two columns to its left. With
            // no data, the amount slots are filled with empty strings and only the unit prefix
            // shows.
            if (FinanceText != string.Empty && OtherFinanceText != string.Empty)
            {
                otherTop = FirstRow + 32;
                otherLeft = FirstColumn - 2;

                cell = excelWorkBook.ActiveSheet.Cells[otherTop, otherLeft];
                string MoneyString = string.Empty;
                // Only the unit prefix is filled in here. An unrecognised scale leaves it empty,
                // the same as scale 1.
                if (MoneyChange == 1d)
                {
                    MoneyString = "";
                }
                else if (MoneyChange == 0.001)
                {
                    MoneyString = "千";
                }
                else if (MoneyChange == 0.0001)
                {
                    MoneyString = "万";
                }
                else if (MoneyChange == 1e-08)
                {
                    MoneyString = "亿";
                }


                string cell1 = string.Empty;
                string cell2 = string.Empty;
                string cell3 = string.Empty;
                string cell4 = string.Empty;
                string cell5 = string.Empty;
                string cell6 = string.Empty;
                string cell7 = string.Empty;
                string cell8 = string.Empty;
                string cell9 = string.Empty;
                string cell10 = string.Empty;
                string cell11 = string.Empty;

                // The eleventh value belongs to the second note line. It is formatted separately
                // into OtherFinanceText as {0}.
                FinanceText = string.Format(FinanceText, cell1, cell2, cell3, cell4, cell5, cell6, cell7, cell8, cell9, cell10, MoneyString);
                cell.Value = FinanceText;
                otherTop = FirstRow + 33;
                otherLeft = FirstColumn - 2;
                cell = excelWorkBook.ActiveSheet.Cells[otherTop, otherLeft];
                // Example at scale 0.001: the second line ends with "来源于地方", six spaces and "千元。",
                // because the amount slot is empty.
                OtherFinanceText = string.Format(OtherFinanceText, cell11, MoneyString);
                cell.Value = OtherFinanceText;
            }
        }

        /// <summary>
        /// 有数据时填入数据
        /// </summary>
        private void FillSpreadSheet()
        {
            // Unlike the empty layout, both plain and "_xzhz" names of the z2 tables get
            // supplementary notes here.
            string ltableDBName = TableDBName.ToLower();

            string FinanceText = string.Empty;
            string OtherFinanceText = string.Empty;
            if (Lsjbdm == "1")
            {
                if (ltableDBName == "z2_1_1" || ltableDBName == "z2_1_2" || ltableDBName == "z2_2" || ltableDBName == "z2" || ltableDBName == "z2_1" || ltableDBName == "z2_1_1_xzhz" || ltableDBName == "z2_1_2_xzhz" || ltableDBName == "z2_2_xzhz" || ltableDBName == "z2_xzhz" || ltableDBName == "z2_1_xzhz")
                {
                    FinanceText = "补充资料：1、中央属学校地方共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    OtherFinanceText = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                }
            }
            if (Lsjbdm == "2")
            {

                if (ltableDBName == "z2_1_1" || ltableDBName == "z2_1_2" || ltableDBName == "z2_2" || ltableDBName == "z2" || ltableDBName == "z2_1" || ltableDBName == "z2_1_1_xzhz" || ltableDBName == "z2_1_2_xzhz" || ltableDBName == "z2_2_xzhz" || ltableDBName == "z2_xzhz" || ltableDBName == "z2_1_xzhz")
                {
                    FinanceText = "补充资料：1、地方属学校中央共建经费   {0}   {10}元。其中：教育事业费   {1}    {10}元、基本建设经费   {2}   {10}元、教育费附加   {3}   {10}元、地方教育附加   {4}   {10}元、从土地出让收益中计提的教育资金   {5}   {10}元、科研经费   {6}   {10}元、其他   {7}   {10}元、政府性基金预算安排的教育经费   {8}   {10}元、彩票公益金   {9}   {10}元。";
                    OtherFinanceText = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                }
            }

            //是否为打印输出版式
            bool IsPrint = false;
            // FirstRow and FirstColumn come from the z01 entry. Every data cell, the print-row
            // extension and both note cells are placed relative to them.
            int FirstRow = -1;
            int FirstColumn = -1;
            string k = string.Empty;
            ExcelOrgDBNameMapping item1 = null;
            CellRange Range;
            Cell cell;
            StringBuilder messagebuilder = new StringBuilder();
            // Captions are set for all mapping entries first. Data rows are written only
            // afterwards, once the z01 anchor and the print flag are both known.
            for (int j = 0; j < Mapping.Mappings.Count; j++)
            {
                item1 = Mapping.Mappings[j];
                k = item1.DBName;
                switch (k)
                {
                    #region 隐藏列
                    case "hide":
                        break;
                    #endregion
                    #region
                    case "z01"://格式锁定
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        FirstRow = Range.Row;
                        FirstColumn = Range.Column;

                        excelWorkBook.ActiveSheet.FrozenColumnCount = FirstColumn;
                        excelWorkBook.ActiveSheet.FrozenRowCount = FirstRow;
                        break;
                    #endregion
                    #region 形
                    case "ylb":
                        // A ylb entry anywhere in the mapping turns on the print layout. The data
                        // pass then adds rows if needed, writes sequence numbers and names, and
                        // clears some borders.
                        IsPrint = true;
                        break;
                    case "InPFM":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // Example at scale 1e-08: "面积（平方米）" becomes "面积（亿平方米）". Text without a
                        // full-width bracket stays as it is.
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（平方米）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千平方米）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万平方米）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿平方米）";
                            }
                        }
                        break;
                    #endregion
                    #region 形
                    case "InREN":
                        // Same bracket rule as the empty layout. At scale 1 a headcount caption
                        // becomes "（人）".
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（人）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千人）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万人）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿人）";
                            }
                        }
                        break;
                    #endregion
                    #region 形
                    case "InGE":
                        // Same bracket rule for counts. For example, at scale 0.0001 the bracket
                        // becomes "（万个）".
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（个）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千个）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万个）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿个）";
                            }
                        }
                        break;
                    #endregion
                    #region 形
                    case "InCE":
                        // Same bracket rule for captions in 册. For example, at scale 0.001 the
                        // bracket becomes "（千册）".
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（册）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千册）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万册）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿册）";
                            }
                        }
                        break;
                    #endregion
                    #region 形
                    case "InMoney":
                        // Same bracket rule for money captions. At scale 1 the bracket becomes
                        // "（元）".
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (MoneyChange == 1d)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（元）";
                            }
                        }
                        else if (MoneyChange == 0.001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（千元）";
                            }
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（万元）";
                            }
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            string str = cell.Value.ToString();
                            int index = str.IndexOf('（');
                            if (index != -1)
                            {
                                cell.Value = str.Substring(0, index) + "（亿元）";
                            }
                        }
                        break;
                    #endregion
                    #region
                    case "Money":
                        if (!(
                            ltableDBName[1] == '5'
                            || ltableDBName[1] == '6'))
                        {
                            // Names whose second character is 6 pass neither branch and get no
                            // unit caption, but they can still receive a table number below.
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];

                            if (MoneyChange == 1d)
                            {
                                cell.Value = "单    位：元";
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell.Value = "单    位：千元";
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell.Value = "单    位：万元";
                            }
                            else if (MoneyChange == 1e-08)
                            {
                                cell.Value = "单    位：亿元";
                            }
                        }
                        //人员情况表
                        else if (ltableDBName[1] == '5')
                        {
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                            if (MoneyChange == 1d)
                            {
                                cell.Value = "单    位：人";
                            }
                            else if (MoneyChange == 0.001)
                            {
                                cell.Value = "单    位：千人";
                            }
                            else if (MoneyChange == 0.0001)
                            {
                                cell.Value = "单    位：万人";
                            }
                            else if (MoneyChange == 1e-08)
                            {
                                cell.Value = "单    位：亿人";
                            }
                        }

                        //表号
                        if (ltableDBName != "z1" && ltableDBName != "z1_xzhz"
                            && ltableDBName != "z1f" && ltableDBName != "z1f_xzhz"
                            && ltableDBName[1] != '7' && ltableDBName[1] != '8'
                            && ltableDBName != "z9" && ltableDBName != "z9_xzhz"
                            && ltableDBName != "z10" && ltableDBName != "z10_xzhz"
                            && ltableDBName != "zb1" && ltableDBName != "zb1_xzhz"//字段改为ZB1
                            )
                        {
                            // Example: "z2_1f" gives "表    号：教财综2-1附表", and "z2_1_xzhz" gives "表
                            // 号：教财综2-1表".
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row - 5, Range.Column];
                            string title = ltableDBName.ToLower().Replace("_xzhz", "").Replace("z", "教财综");
                            title = title.Replace("f", "附");
                            title = title.Replace("j", "简");
                            title = title.Replace("_", "-");
                            title = "表    号：" + title + "表";
                            cell.Value = title.ToUpper();//表编号改为大写
                        }

                        break;
                    #endregion
                    #region 形
                    case "dqmc":
                        Range = ExcelRangeToCellRange(item1.ExcelRange);
                        // Same region caption as in the empty layout. It is left-aligned only when
                        // region codes were given.
                        cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                        if (cell == null)
                        {
                            messagebuilder.Append("找不到字段名:" + k + " 的单元格\r\n");
                        }
                        else
                        {
                            if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                            {
                                IDALRegion region = DALResolver.Instance.Resolve<IDALRegion>();
                                if (region != null)
                                {
                                    cell.Value = region.SelectDQMC(DQDM);
                                }

                                cell.HorizontalAlignment = CellHorizontalAlignment.Left;
                            }
                        }
                        break;
                    #endregion
                    default:
                        // The title lookup uses the lower-cased name with _xzhz removed. A null
                        // result leaves the cell untouched.
                        object titleValue = DALResolver.Instance.Resolve<IDALZb>().Selectbiaoti2(ltableDBName.Replace("_xzhz", ""), Lsjbdm);
                        if (titleValue != null)
                        {
                            Range = ExcelRangeToCellRange(item1.ExcelRange);
                            cell = excelWorkBook.ActiveSheet.Cells[Range.Row, Range.Column];
                            if (cell == null)
                            {
                                messagebuilder.Append("找不到字段名:" + k + " 的单元格\r\n");
                            }
                            else
                            {
                                cell.Value = titleValue.ToString();
                            }
                        }
                        break;
                }
            }

            // Scratch positions shared by the print-row extension, the note cells and the data
            // cells.
            int row = -1;
            int rowend = -1;
            int column = -1;
            string key = string.Empty;
            // Without a z01 mapping there is no anchor cell, so no data is written.
            if (FirstRow != -1 && FirstColumn != -1)
            {
                // In print layout the template may have fewer rows than the data. Example:
                // FirstRow 7 and 30 rows need sheet rows up to 36. With RowCount 30, rows 30 to 36
                // (7 rows) are appended, copy the height of row 29 and get thin borders from row
                // 29 on.
                if (IsPrint)//添加主要考虑到以前的表是否允许加一行数据
                {
                    row = ReadDatatable.Rows.Count + FirstRow - 1;
                    int rowCount = excelWorkBook.ActiveSheet.RowCount;
                    int lastRowCount = 0;
                    if (row >= rowCount)
                    {
                        lastRowCount = row;
                        excelWorkBook.ActiveSheet.AddRows(rowCount, (row - rowCount + 1));
                        double lastHeight = 0;
                        lastHeight = excelWorkBook.ActiveSheet.Rows[rowCount - 1].Height;

                        for (int i = rowCount; i <= lastRowCount; i++)
                        {
                            excelWorkBook.ActiveSheet.Rows[i].Height = lastHeight;
                        }

                        // 加入这句，表格的边框会显示出来
                        excelWorkBook.ActiveSheet.SetBorder(new CellRange(rowCount - 1, 0, lastRowCount - rowCount + 2, excelWorkBook.ActiveSheet.ColumnCount), new BorderLine(Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);
                    }
                }
                // Rows are taken in table order, and each row's xuhao decides its role. A value of
                // 0 feeds the notes when a note text is set, a positive value makes a data line,
                // and negative values write nothing.
                for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                {
                    //序号 即行数
                    int xuhao = int.Parse(ReadDatatable.Rows[i]["xuhao"].ToString());
                    //判断为0赋值的小令
                    if (xuhao == 0 && FinanceText != string.Empty && OtherFinanceText != string.Empty)
                    {
                        // This row carries the note amounts in z01 to z11. It is not written as a
                        // data line.
                        rowend = FirstRow + 32;
                        column = FirstColumn - 2;

                        cell = excelWorkBook.ActiveSheet.Cells[rowend, column];



                        double cellz01 = double.Parse(ReadDatatable.Rows[i]["z01"].ToString());
                        double cellz02 = double.Parse(ReadDatatable.Rows[i]["z02"].ToString());
                        double cellz03 = double.Parse(ReadDatatable.Rows[i]["z03"].ToString());
                        double cellz04 = double.Parse(ReadDatatable.Rows[i]["z04"].ToString());
                        double cellz05 = double.Parse(ReadDatatable.Rows[i]["z05"].ToString());
                        double cellz06 = double.Parse(ReadDatatable.Rows[i]["z06"].ToString());
                        double cellz07 = double.Parse(ReadDatatable.Rows[i]["z07"].ToString());
                        double cellz08 = double.Parse(ReadDatatable.Rows[i]["z08"].ToString());
                        double cellz09 = double.Parse(ReadDatatable.Rows[i]["z09"].ToString());
                        double cellz10 = double.Parse(ReadDatatable.Rows[i]["z10"].ToString());
                        double cellz11 = double.Parse(ReadDatatable.Rows[i]["z11"].ToString());



                        string MoneyString = string.Empty;
                        if (MoneyChange == 1d)
                        {
                            MoneyString = "";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            MoneyString = "千";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            MoneyString = "万";
                        }
                        else if (MoneyChange == 1e-08)
                        {
                            MoneyString = "亿";
                        }

                        // The amounts are scaled before rounding. Example: 123456789 × 1e-08 =
                        // 1.23456789, shown as "1.23". At 0.001 it becomes 123456.789, shown as
                        // "123457".
                        cellz01 = cellz01 * MoneyChange;
                        cellz02 = cellz02 * MoneyChange;
                        cellz03 = cellz03 * MoneyChange;
                        cellz04 = cellz04 * MoneyChange;
                        cellz05 = cellz05 * MoneyChange;
                        cellz06 = cellz06 * MoneyChange;
                        cellz07 = cellz07 * MoneyChange;
                        cellz08 = cellz08 * MoneyChange;
                        cellz09 = cellz09 * MoneyChange;
                        cellz10 = cellz10 * MoneyChange;
                        cellz11 = cellz11 * MoneyChange;


                        string cell1 = string.Empty;
                        string cell2 = string.Empty;
                        string cell3 = string.Empty;
                        string cell4 = string.Empty;
                        string cell5 = string.Empty;
                        string cell6 = string.Empty;
                        string cell7 = string.Empty;
                        string cell8 = string.Empty;
                        string cell9 = string.Empty;
                        string cell10 = string.Empty;
                        string cell11 = string.Empty;

                        // Only the 亿 scale keeps two decimals. All other scales round to whole
                        // numbers, with midpoints away from zero.
                        if (MoneyString == "亿")
                        {
                            cell1 = Math.Round(cellz01, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell2 = Math.Round(cellz02, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell3 = Math.Round(cellz03, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell4 = Math.Round(cellz04, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell5 = Math.Round(cellz05, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell6 = Math.Round(cellz06, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell7 = Math.Round(cellz07, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell8 = Math.Round(cellz08, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell9 = Math.Round(cellz09, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell10 = Math.Round(cellz10, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                            cell11 = Math.Round(cellz11, 2, MidpointRounding.AwayFromZero).ToString("0.00");
                        }
                        else
                        {
                            cell1 = Math.Round(cellz01, 0, MidpointRounding.AwayFromZero).ToString();
                            cell2 = Math.Round(cellz02, 0, MidpointRounding.AwayFromZero).ToString();
                            cell3 = Math.Round(cellz03, 0, MidpointRounding.AwayFromZero).ToString();
                            cell4 = Math.Round(cellz04, 0, MidpointRounding.AwayFromZero).ToString();
                            cell5 = Math.Round(cellz05, 0, MidpointRounding.AwayFromZero).ToString();
                            cell6 = Math.Round(cellz06, 0, MidpointRounding.AwayFromZero).ToString();
                            cell7 = Math.Round(cellz07, 0, MidpointRounding.AwayFromZero).ToString();
                            cell8 = Math.Round(cellz08, 0, MidpointRounding.AwayFromZero).ToString();
                            cell9 = Math.Round(cellz09, 0, MidpointRounding.AwayFromZero).ToString();
                            cell10 = Math.Round(cellz10, 0, MidpointRounding.AwayFromZero).ToString();
                            cell11 = Math.Round(cellz11, 0, MidpointRounding.AwayFromZero).ToString();
                        }

                        // FinanceText is overwritten with the formatted text. A second row with
                        // xuhao 0 would therefore format text with no placeholders left and write
                        // the first note again.
                        FinanceText = string.Format(FinanceText, cell1, cell2, cell3, cell4, cell5, cell6, cell7, cell8, cell9, cell10, MoneyString);
                        cell.Value = FinanceText;
                        rowend = FirstRow + 33;
                        column = FirstColumn - 2;
                        cell = excelWorkBook.ActiveSheet.Cells[rowend, column];
                        // The second line uses the eleventh amount and the same unit prefix.
                        // Example at scale 0.0001: a z11 of 36000 gives 3.6, which rounds to 4 and
                        // is shown as "4   万元".
                        OtherFinanceText = string.Format(OtherFinanceText, cell11, MoneyString);
                        cell.Value = OtherFinanceText;
                    }


                    if (xuhao > 0)
                    {

                        // The summary tables place rows by position. The inserted 合计 row at index
                        // 0 lands on the first data row, and the others follow in order.
                        if (ltableDBName.StartsWith("z7") || ltableDBName.StartsWith("z8") || ltableDBName.StartsWith("z9") || ltableDBName.StartsWith("z10") || ltableDBName.StartsWith("z14"))
                        {
                            xuhao = i + 1;
                        }

                        // Example: FirstRow 7 and xuhao 3 give sheet row 9.
                        row = FirstRow + xuhao - 1;
                        column = FirstColumn;
                        // j counts data columns from 1, so key z01 goes to the anchor column and
                        // each later key goes one column further right.
                        int j = 1;

                        // The print layout also writes a two-digit sequence number one column left
                        // of the data ("3" becomes "03"), and the school or region name two
                        // columns left.
                        if (IsPrint)
                        {
                            //序号
                            cell = excelWorkBook.ActiveSheet.Cells[row, column - 1];
                            cell.Value = string.Format("{0:D2}", xuhao);
                            cell.HorizontalAlignment = CellHorizontalAlignment.Center;

                            cell = excelWorkBook.ActiveSheet.Cells[row, column - 2];
                            cell.Value = ReadDatatable.Rows[i]["xxmc"].ToString();
                            cell.HorizontalAlignment = CellHorizontalAlignment.Left;//
                            cell.BorderLeft = null;
                        }

                        // Columns are read as z01, z02 … z09, z10 … until a name is missing. Each
                        // one goes to the next sheet column, so the data columns must be
                        // consecutive from z01.
                        while (true)
                        {
                            if (j < 10)
                            {
                                key = "z0" + j;
                            }
                            else
                            {
                                key = "z" + j;
                            }
                            if (!ReadDatatable.Columns.Contains(key))
                            {
                                break;
                            }
                            cell = excelWorkBook.ActiveSheet.Cells[row, column];
                            // Every visited cell is right-aligned, including cells whose zero
                            // value is skipped below.
                            cell.HorizontalAlignment = CellHorizontalAlignment.Right;

                            // In print layout the right border is cleared on the column whose
                            // position is third from the end of the data table.
                            if (IsPrint && ReadDatatable.Columns.IndexOf(key) == ReadDatatable.Columns.Count - 3)
                            {
                                cell.BorderRight = null;
                            }
                            column++;//移动列
                            string text = ReadDatatable.Rows[i][key].ToString();
                            // Every z value in a data row must parse as a number. A null cell
                            // gives empty text, double.Parse throws on it, and the load ends in
                            // LoadPrint's catch.
                            double d = double.Parse(text);
                            // Zero values are skipped, so those cells keep whatever the template
                            // holds.
                            if (d != 0)
                            {
                                // The first column of the staffing table is written unscaled as a
                                // whole number. Every other value is multiplied by the scale.
                                // Example: 2500000 at 0.0001 gives 250.
                                if (ltableDBName[1] == '5' && j == 1)
                                {
                                    cell.Formatter = new GeneralFormatter("0");
                                    cell.Value = Math.Round(d, 0, MidpointRounding.AwayFromZero);
                                }
                                else if (MoneyChange == 1e-08)
                                {
                                    // Example at scale 1e-08: 250000000 becomes 2.5, which is
                                    // shown as "2.50" through the 0.00 format.
                                    cell.Formatter = new GeneralFormatter("0.00");
                                    cell.Value = Math.Round(d * MoneyChange, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    cell.Formatter = new GeneralFormatter("0");
                                    // Example at scale 0.001: 1499 becomes 1.499 and is shown as
                                    // 1, while 1501 becomes 1.501 and is shown as 2.
                                    cell.Value = Math.Round(d * MoneyChange, 0, MidpointRounding.AwayFromZero);
                                }
                            }
                            j++;//相当于z01列
                        }
                    }
                }
            }
        }


    }
}
