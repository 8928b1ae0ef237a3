/*
 * Builds a GrapeCity workbook for one report table from an embedded layout, an embedded mapping
 * list and rows queried by region and level code. LoadPrint picks the two resources from the table
 * name. LoadPrintex stores the request in fields and creates the workbook on the UI dispatcher,
 * then loads the layout, the mapping and the data in that order. If any z column holds a positive
 * whole number, FillSpreadSheet writes units, titles, single fields, the grid and the
 * supplementary lines; otherwise FillSpreadSheetEmpty rewrites only labels and titles. Callers
 * then read the result through GetExcelWorkBook and GetEmptyGC.
 */
using GrapeCity.Windows.SpreadSheet.Data;
using AnnualReport.SSXML.Config;
using IxvoLia.Unity;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Beldevo.DataAccess.Zbinfor;
using Beldevo.DataAccess.Region;
using Beldevo.DataAccess;

namespace Beldevo.Module2015.PlanDialogs
{
    /// <summary>
    /// 综表管理类，目前主要是与Spreadsheet进行交互
    /// </summary>
    public class ZbForExcel
    {
        // 是否空表
        private bool IsEmptyGC = true;
        private bool Mesbo = true;
        /// <summary>
        /// Table name as passed to LoadPrintex, including any _xzhz suffix. It names the queried
        /// table, feeds the sheet name and the rebuilt title, and its second character selects the
        /// unit written into the Money cell.
        /// </summary>
        private string TableDBName = string.Empty;
        private string UserAccountID = string.Empty;
        /// <summary>
        /// Level code. When it is not blank it filters the query, and when it is "1" or "2" it
        /// selects the supplementary text templates for the listed Z2 tables.
        /// </summary>
        private string Lsjbdm = string.Empty;
        /// <summary>
        /// Changes only the leading indent of the second supplementary line. It is read while the
        /// sheet is filled, so set it before calling LoadPrint.
        /// </summary>
        public bool IsPrint { get; set; }
        /// <summary>
        /// Query result, read once and kept for the life of the instance. FillSpreadSheet takes
        /// single-value fields from Rows[0] and writes every row into the grid.
        /// </summary>
        private DataTable ReadDatatable;
        /// <summary>
        /// Created on the UI thread by LoadPrintex and null until then, so GetExcelWorkBook returns
        /// null if LoadPrint stopped earlier.
        /// </summary>
        private Workbook excelWorkBook;

        /// <summary>
        /// Deserialized mapping list. Each item pairs a DBName with an ExcelRange string array
        /// whose entries 4, 2, 5 and 3 are row, column, row count and column count.
        /// </summary>
        public ExcelMapping Mapping { get; private set; }

        /// <summary>
        /// Mapping items keyed by DBName, compared without case. When DBName repeats, the first
        /// item wins.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingDic { get; private set; }

        /// <summary>
        /// Mapping items keyed by "row,column" text built from ExcelRange[4] and [2], for example
        /// "12,3". Keys are compared without case and the first item for a position wins.
        /// </summary>
        public Dictionary<string, ExcelOrgDBNameMapping> MappingRowColumnDic { get; private set; }

        /// <summary>
        /// Region code. It is used in the WHERE clause and, in FillSpreadSheet, to look up the text
        /// written into the dqmc cell.
        /// </summary>
        private string DQDM = string.Empty;

        /// <summary>
        /// Scale factor applied to data values. Only 1, 0.001, 0.0001 and 0.00000001, matched by
        /// exact equality, also get a unit prefix: none, 千, 万 or 亿. Any other factor still scales
        /// and rounds values but leaves every label unchanged.
        /// </summary>
        private double MoneyChange = 0.001;


        /// <summary>
        /// Logger that LoadPrint's catch block writes errors to.
        /// </summary>
        protected static ILog log = LogManager.GetLogger(typeof(XzhzViewModel_2015));


        /// <summary>
        /// Returns the workbook, first renaming its active sheet from TableDBName. Z, J, F and _
        /// are replaced, then the last five characters are dropped: "Z2_1_2014" becomes
        /// "教财综2-1-2014" and then "教财综2-1". The name is rebuilt from TableDBName on each call, so
        /// repeated calls give the same result.
        /// </summary>
        public Workbook GetExcelWorkBook()
        {
            if (excelWorkBook != null)
            {
                // Only uppercase letters are replaced, so the lowercase xzhz suffix survives until
                // the cut: "Z2_2014_xzhz" becomes "教财综2-2014-xzhz" and then "教财综2-2014".
                string tableName = TableDBName;
                tableName = tableName.Replace("Z", "教财综");
                tableName = tableName.Replace("J", "简");
                tableName = tableName.Replace("F", "附");
                tableName = tableName.Replace("_", "-");
                excelWorkBook.ActiveSheet.Name = tableName.Substring(0,tableName.Length - 5);            
            }           
            return this.excelWorkBook;
        }

        /// <summary>
        /// True until LoadDataOrTemporaryDataPrint finds a qualifying z value. It also stays true
        /// when no rows came back or loading failed before that scan. Nothing in this class sets it
        /// back to true once it is false.
        /// </summary>
        public bool GetEmptyGC()
        {
            return IsEmptyGC;
        }

        /// <summary>
        /// Entry point for one load. It maps DBName to a resource key, fetches the layout and
        /// mapping resources, and runs the whole load synchronously. It returns false when either
        /// resource is missing or any step throws, after logging the exception. True means the load
        /// ran, not that data was found.
        /// </summary>
        public bool LoadPrint(string dqdm, string DBName, string lsjbdm,double Moneychange = 0.001,
            bool MessBo = true, bool xzhz = false)
        {
            try
            {
                string DBNameEx = string.Empty;
                //去掉DBName的附表关键字
                int Pname = 0;
                // Finds the first underscore. Pname stays 0 both when there is none and when the
                // name starts with one, and in both cases the whole name is used as the key.
                for (int i = 0; i < DBName.Length; i++)
                {
                    if (DBName[i] == '_')
                    {
                        Pname = i;
                        break;
                    }
                }
                if (Pname == 0)
                    DBNameEx = DBName;
                else
                {
                    // The key is the text before the first underscore, so "Z2_1_2014" gives "Z2".
                    DBNameEx = DBName.Substring(0, Pname);
                    
                    //更改可选表统计截取问题
                    if(DBName[DBName.Length-1]=='F' || DBName[DBName.Length-1] == 'f')
                    {
                        // A trailing F or f is appended to the key, so "Z3_1F" gives "Z3F" and
                        // loads its own resources.
                        DBNameEx += DBName[DBName.Length-1].ToString();
                    }
                }
                // For exactly Z7 or Z8 the key reverts to the full DBName, so each variant of
                // those tables needs its own resource pair.
                if (DBNameEx == "Z7" || DBNameEx == "Z8")
                {
                    DBNameEx = DBName;
                }
                // Resources are named "<key>ssxml" and "<key>mapping", for example "Z2ssxml" and
                // "Z2mapping". GetObject returns null for a missing name. A stored object that is
                // not a byte array makes the cast throw, which ends in the catch below.
                string ssxmlExcelModuleName = string.Format("{0}ssxml", DBNameEx);
                byte[] ssxmlBuffer = (byte[])Beldevo.Module2015.Properties.Resources.ResourceManager.GetObject(ssxmlExcelModuleName);
                string ssxmlExcelModuleName2 = string.Format("{0}mapping", DBNameEx);
                byte[] mappingBuffer = (byte[])Beldevo.Module2015.Properties.Resources.ResourceManager.GetObject(ssxmlExcelModuleName2);
                // Both resources are required. When either is missing, no workbook is created and
                // the fields keep their previous values.
                if (ssxmlBuffer == null)
                    return false;
                if (mappingBuffer == null)
                    return false;

                string recordDBName = string.Empty;
                // The name handed on becomes TableDBName. With xzhz set, "Z2_2014" turns into
                // "Z2_2014_xzhz", which is then the table queried and the source of titles.
                if (xzhz)
                    recordDBName = DBName + "_xzhz";
                else
                    recordDBName = DBName;

                // Layout loading, the query and both fill paths run inside this call, so any
                // exception they raise is caught below.
                LoadPrintex(recordDBName, lsjbdm, ssxmlBuffer, mappingBuffer, dqdm, Moneychange, MessBo);

                return true;
            }
            catch (Exception ex)
            {
                log.Error("综表选择汇总导出Excel出错,方法LoadPrint()", ex);
                return false;
            }
        }

        /// <summary>
        /// Stores the request in fields that every later step reads, then creates a new workbook
        /// with one empty sheet, replacing any earlier one. Layout, mapping and data are then
        /// loaded in that order.
        /// </summary>
        private void LoadPrintex(string DBName, string Lsjb, byte[] SSXMLBuffer, byte[] MappingBuffer, string dqdm, double Moneychange, bool Messagebo)
        {
            Mesbo = Messagebo;
            TableDBName = DBName;
            Lsjbdm = Lsjb;
            DQDM = dqdm;
            MoneyChange = Moneychange;

            //利用lambda表达式声明委托，让UI线程初始化
            Action invokingOneSheet = () =>
            {
                excelWorkBook = new Workbook();                             //实例　Workbook类
                Worksheet excelSheet = new Worksheet();                     //实例　Worksheet类
                excelWorkBook.Sheets.Add(excelSheet);                       //所新建　Worksheet类添加到　Sheets集合中
            };

            // Dispatcher.Invoke blocks until the UI thread has run the delegate, so excelWorkBook
            // is set before loading continues. Application.Current must exist. The loading that
            // follows runs on the calling thread.
            Application.Current.Dispatcher.Invoke(invokingOneSheet);

            //加载SSXML和Mapping信息
            LoadSSXMLAndMappingAsyncPrint(SSXMLBuffer, MappingBuffer);
        }

        /// <summary>
        /// 加载SSXML到SpreadSheet
        /// </summary>
        /// <param name="buffer"></param>
        private void LoadSSXML(byte[] buffer)
        {
            //从内存流中加载
            using (Stream stream = new MemoryStream(buffer))
            {
                // Loads the embedded layout into the workbook. The header labels, title and unit
                // cells that the fill methods later rewrite all come from this layout.
                excelWorkBook.OpenXml(stream);                              //从流中打开　XML
            }
        }

        /// <summary>
        /// 加载映射文件
        /// </summary>
        /// <param name="buffer">映射文件的流信息</param>
        private void LoadMapping(byte[] buffer)
        {
            string xml = string.Empty;
            // The mapping resource is decoded as UTF-8 text before being deserialized.
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    xml = reader.ReadToEnd();
                }
            }
            //将Excel的字段映射，转换到Excel的单元格映射
            Mapping = XmlSerializerHelper.XmlToObject<ExcelMapping>(xml);

            // When deserialization yields no list, both dictionaries keep what they held before
            // (null on first use). Both fill methods iterate Mapping.Mappings, so they need a
            // list.
            if (Mapping != null && Mapping.Mappings != null)
            {
                MappingDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                MappingRowColumnDic = new Dictionary<string, ExcelOrgDBNameMapping>(StringComparer.OrdinalIgnoreCase);
                Mapping.Mappings.ForEach(item =>
                {
                    // Repeated DBNames are skipped, so the first item for a name stays in the
                    // dictionary.
                    if (!MappingDic.ContainsKey(item.DBName))
                    {
                        MappingDic.Add(item.DBName, item);
                    }

                    // Row comes first, then column: entries 4 = "12" and 2 = "3" give "12,3".
                    // Reading entry 4 throws when ExcelRange has fewer than five entries.
                    string rc = item.ExcelRange[4] + "," + item.ExcelRange[2];
                    if (!MappingRowColumnDic.ContainsKey(rc))
                    {
                        MappingRowColumnDic.Add(rc, item);
                    }
                });
            }
        }

        /// <summary>
        /// The order matters. The layout must be in place before the fill step writes into it, and
        /// Mapping must be set before the fill step iterates it.
        /// </summary>
        private void LoadSSXMLAndMappingAsyncPrint(byte[] SSXMLBuffer, byte[] MappingBuffer)
        {
            // Fills the workbook created by LoadPrintex.
            LoadSSXML(SSXMLBuffer);     //加载SSXML到SpreadSheet
            LoadMapping(MappingBuffer);

            // Chooses between the data and empty fill paths based on the rows read.
            LoadDataOrTemporaryDataPrint();     //加载正式数据
        }


        /// <summary>
        /// Builds and runs a SELECT over TableDBName for the current region and optional level
        /// code, through the IDALZb resolved from DALResolver. For example, TableDBName "Z7_2014",
        /// DQDM "A01" and Lsjbdm "1" give: select * from `Z7_2014` WHERE  dqdm='A01' and lsjbdm=1
        /// order by xxdm.
        /// </summary>
        private DataTable LoadDataTable()
        {
            StringBuilder sbSelectSql = new StringBuilder();
            // Backticks in the name are doubled, so the whole name stays one quoted identifier.
            sbSelectSql.AppendFormat("select * from `{0}`", TableDBName.Replace("`", "``"));
            sbSelectSql.AppendFormat(" WHERE  dqdm='{0}'", EscapeSqlValue(DQDM));
            // A null or blank level code adds no level filter.
            if (Lsjbdm != null && Lsjbdm.Trim().Length > 0)
            {
                string lsjb = Lsjbdm.Trim();
                // A level code made only of digits is compared as a number without quotes, and
                // needs no escaping. Any other code is escaped and quoted.
                if (lsjb.All(c => c >= '0' && c <= '9'))
                {
                    sbSelectSql.AppendFormat(" and lsjbdm={0}", lsjb);
                }
                else
                {
                    sbSelectSql.AppendFormat(" and lsjbdm='{0}'", EscapeSqlValue(lsjb));
                }
            }
            // Tables starting with Z7, Z8, Z9, Z10 or Z14, in either case, are sorted by xxdm.
            // FillSpreadSheet numbers these rows by position, so this sort decides which line each
            // row lands on.
            if ((TableDBName.StartsWith("Z7") || TableDBName.StartsWith("Z8") || TableDBName.StartsWith("Z9") || TableDBName.StartsWith("Z10") || TableDBName.StartsWith("Z14") ||
                  TableDBName.StartsWith("z7") || TableDBName.StartsWith("z8") || TableDBName.StartsWith("z9") || TableDBName.StartsWith("z10") || TableDBName.StartsWith("z14")))
            {
                sbSelectSql.AppendFormat(" order by xxdm ");            
            }

            // The resolver supplies the data access object. This class only passes it finished SQL
            // text.
            IDALZb dbZb = DALResolver.Instance.Resolve<IDALZb>();
            return dbZb.selectdatarunsql(sbSelectSql.ToString());
        }

        /// <summary>
        /// 转义SQL字符串中的特殊字符
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null is returned unchanged. AppendFormat then writes it as an empty string, so a
            // null DQDM yields dqdm=''.
            if (value == null)
            {
                return null;
            }
            // Backslashes are doubled before quotes, so the quote step adds no backslashes. For
            // example, a'b\c becomes a''b\\c.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }


        /// <summary>
        /// 把Excel的行列值，转换成CellRange使用的值
        /// </summary>
        /// <param name="ExcelRange">Excel上下左右取到的值</param>
        /// <returns>CellRange</returns>
        private CellRange ExcelRangeToCellRange(string[] ExcelRange)
        {
            // Needs at least six entries, and each one used must parse as an int or int.Parse
            // throws. For {"", "", "3", "2", "7", "1"}, the range is row 7, column 3, one row and
            // two columns.
            if (ExcelRange != null && ExcelRange.Length >= 6)
            {
                return new CellRange(int.Parse(ExcelRange[4]), int.Parse(ExcelRange[2]), int.Parse(ExcelRange[5]), int.Parse(ExcelRange[3]));
            }

            // Callers read Row and Column from the result without a null check, so every mapping
            // item they reach needs a full range.
            return null;
        }

        /// <summary>
        /// 为spreadsheet填入空数据
        /// </summary>
        private void FillSpreadSheetEmpty()
        {
            // Templates for the two supplementary lines. They stay empty, and nothing is written
            // below the grid, unless the level code is "1" or "2" and the table is one of the
            // listed Z2 names.
            string gc = string.Empty;         //gcPrint中的补充资料
            string gCPrint = string.Empty;    //gcPrint中其他部分
            // The two level codes pick templates that differ only in wording. Both put amounts in
            // {0} to {8} and the unit prefix in {9}, and the second line puts its amount in {0}
            // and the prefix in {1}.
            if (Lsjbdm == "1")
            {
                if (TableDBName == "Z2_1_1_2014" || TableDBName == "Z2_1_2_2014" || TableDBName == "Z2_2_2014" || TableDBName == "Z2_2014" || TableDBName == "Z2_1_2014" ||
                     TableDBName == "Z2_1_1_xzhz_2014" || TableDBName == "Z2_1_2_xzhz_2014" || TableDBName == "Z2_2_xzhz_2014" || TableDBName == "Z2_xzhz_2014" || TableDBName == "Z2_1_xzhz_2014")
                {
                    gc = "补充资料：1、中央属学校地方共建经费   {0}   {9}元。其中：教育事业费   {1}   {9}元、基本建设经费   {2}   {9}元、教育费附加   {3}   {9}元、科研经费   {4}   {9}元、其他   {5}   {9}元、地方教育附加   {6}   {9}元、地方基金   {7}   {9}元、从土地出让收益中计提的教育资金   {8}   {9}元。";
                    // IsPrint only widens the leading indent of the second line.
                    if (IsPrint)
                    {
                        gCPrint = "                        2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                    }
                    else
                    {
                        gCPrint = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                    }
                }
            }
            if (Lsjbdm == "2")
            {
                if (TableDBName == "Z2_1_1_2014" || TableDBName == "Z2_1_2_2014" || TableDBName == "Z2_2_2014" || TableDBName == "Z2_2014" || TableDBName == "Z2_1_2014" ||
                     TableDBName == "Z2_1_1_xzhz_2014" || TableDBName == "Z2_1_2_xzhz_2014" || TableDBName == "Z2_2_xzhz_2014" || TableDBName == "Z2_xzhz_2014" || TableDBName == "Z2_1_xzhz_2014")
                {
                    gc = "补充资料：1、地方属学校中央共建经费   {0}   {9}元。其中：教育事业费   {1}   {9}元、基本建设经费   {2}   {9}元、教育费附加   {3}   {9}元、科研经费   {4}   {9}元、其他   {5}   {9}元、地方教育附加   {6}   {9}元、地方基金   {7}   {9}元、从土地出让收益中计提的教育资金   {8}   {9}元。";

                    if (IsPrint)
                    {
                        gCPrint = "                        2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                    }
                    else
                    {
                        gCPrint = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                    }
                }
            }

            // Anchor cell taken from the z01 mapping item. The supplementary lines are placed
            // relative to it, so they rely on z01 appearing in the mapping.
            int row = -1;
            int column = -1;
            int realrow = -1;
            int realcolumn = -1;

            // An empty sheet is shown without grid lines. FillSpreadSheet turns them back on.
            excelWorkBook.ActiveSheet.ShowGridLine = false;


            string DBName = string.Empty;
            ExcelOrgDBNameMapping MappingItem = null;
            CellRange tmpCellRange;
            Cell tmpCell;

            // Collects a message for each mapped field whose cell is not found.
            StringBuilder strHaveNoCell = new StringBuilder();
            // Mapping items are handled in list order. In the empty case, items named hide, ylb or
            // dqmc are left as the layout has them.
            for (int i = 0; i < Mapping.Mappings.Count; i++)
            {
                MappingItem = Mapping.Mappings[i];
                DBName = MappingItem.DBName;

                if (DBName == "hide")
                {

                }
                else if (DBName == "z01")
                {
                    // Only the anchor position is recorded here. The z01 cell itself gets no
                    // value.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    row = tmpCellRange.Row;
                    column = tmpCellRange.Column;
                }
                else if (DBName == "ylb")
                {

                }
                else if (DBName == "dqmc")
                {

                }
                else if (DBName == "InPFM")
                {
                    // Unit label rewrite. The text before the first full-width （ is kept and a new
                    // bracketed unit is appended: with MoneyChange 0.0001, a label ending （平方米）
                    // ends （万平方米）. The cell must hold a value. A label without （, or a factor
                    // outside the four known ones, is left as it is.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if(MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if(tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（平方米）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string str = tmpCell.Value.ToString();
                        int index = str.IndexOf("（");
                        if (index != -1)
                        {
                            tmpCell.Value = str.Substring(0, index) + "（千平方米）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万平方米）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿平方米）";
                        }
                    }
                }
                else if (DBName == "InREN")
                {
                    // Same rewrite for labels counted in 人.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（人）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string str = tmpCell.Value.ToString();
                        int index = str.IndexOf("（");
                        if (index != -1)
                        {
                            tmpCell.Value = str.Substring(0, index) + "（千人）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万人）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿人）";
                        }
                    }
                }
                else if (DBName == "InGE")
                {
                    // Same rewrite for labels counted in 个.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（个）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string str = tmpCell.Value.ToString();
                        int index = str.IndexOf("（");
                        if (index != -1)
                        {
                            tmpCell.Value = str.Substring(0, index) + "（千个）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万个）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿个）";
                        }
                    }
                }
                else if (DBName == "InCE")
                {
                    // Same rewrite for labels counted in 册.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（册）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（千册）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万册）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿册）";
                        }
                    }
                }
                else if (DBName == "InMoney")
                {
                    // Same rewrite for money labels: a label ending （元） becomes （千元） at factor
                    // 0.001 and （亿元） at 0.00000001.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（元）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（千元）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万元）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿元）";
                        }
                    }
                }
                else if (DBName == "Money")
                {
                    // The second character of the table name picks the unit text. '5' writes a
                    // person unit, '6' leaves the cell alone, and anything else writes a money
                    // unit, each with the prefix from MoneyChange. The table name must have at
                    // least two characters.
                    if(TableDBName[1] != '5' && TableDBName[1] != '6')
                    {
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                        if (MoneyChange == 1)
                        {
                            tmpCell.Value = "单    位：元";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            tmpCell.Value = "单    位：千元";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            tmpCell.Value = "单    位：万元";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            tmpCell.Value = "单    位：亿元";
                        }
                    }
                    else if(TableDBName[1] == '5')
                    {
                        // Tables whose second character is 5 get person units instead of money.
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                        if (MoneyChange == 1)
                        {
                            tmpCell.Value = "单    位：人";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            tmpCell.Value = "单    位：千人";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            tmpCell.Value = "单    位：万人";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            tmpCell.Value = "单    位：亿人";
                        }
                    }

                    // The title is rebuilt unless the table is one of the listed names or its
                    // second character is 7 or 8. The title cell is five rows above the Money cell
                    // and must hold a value.
                    if (TableDBName != "Z1_2014" && TableDBName != "Z1F_2014" && TableDBName[1] != '7' && TableDBName[1] != '8' && TableDBName != "Z9_2014" && TableDBName != "Z10_2014" && TableDBName != "ZB1_2014")
                    {
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row - 5, tmpCellRange.Column];
                        string tmpzb = tmpCell.Value.ToString();
                        //把原标题和模板标题进行比较，如果发现其中不含“—”，就换成模板标题（替换时要去掉模板标题的括号及下标）
                        if (!tmpzb.Contains('-'))
                        {
                            // For TableDBName "Z2_1_2014": dropping the last five characters gives
                            // "Z2_1". Removing Z, J, F, A, B and C gives "2_1", and _ becomes -,
                            // so tmpzb2 is "2-1".
                            string tmpzb2 = TableDBName.Substring(0, TableDBName.Length - 5);
                            tmpzb2 = tmpzb2.Replace("Z", "");
                            tmpzb2 = tmpzb2.Replace("J", "");
                            tmpzb2 = tmpzb2.Replace("F", "");
                            tmpzb2 = tmpzb2.Replace("A", "");
                            tmpzb2 = tmpzb2.Replace("B", "");
                            tmpzb2 = tmpzb2.Replace("C", "");
                            tmpzb2 = tmpzb2.Replace("_", "-");
                            // j stops at the first hyphen, or at the end of the text when there is
                            // none.
                            int j=0;
                            for(;j<tmpzb2.Length;j++)
                            {
                                if (tmpzb2[j] == '-' )
                                    break;
                            }
                            // tmpzb3 is the text before the hyphen, "2" in the example. Every
                            // occurrence of it in the title is replaced, so each 2 becomes 2-1.
                            // With no hyphen, as for "Z3_2014", tmpzb3 equals tmpzb2 and only the
                            // -xzhz removal can change the title.
                            string tmpzb3 = tmpzb2.Substring(0, j);
                            tmpzb = tmpzb.Replace(tmpzb3, tmpzb2);
                            tmpzb = tmpzb.Replace("-xzhz", "");
                            tmpCell.Value = tmpzb;
                        }
                    }
                }
                else
                {
                    // Every other mapped item, data fields included, gets the text Selectbiaoti2
                    // returns for the table prefix and level code. The arguments do not depend on
                    // the item, so each such cell receives the same text, fetched again for each
                    // item.
                    IDALZb dalzb = DALResolver.Instance.Resolve<IDALZb>();
                    // The last five characters are dropped before _xzhz is removed, so "Z2_1_2014"
                    // gives "Z2_1" and "Z2_2014_xzhz" gives "Z2_2014".
                    string Zong = dalzb.Selectbiaoti2((TableDBName.Substring(0, TableDBName.Length - 5)).Replace("_xzhz", ""), Lsjbdm);
                    object zdValue = Zong;
                    // zdValue holds a string, so only a null return skips the item.
                    if (zdValue != null && zdValue != System.DBNull.Value)
                    {
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                        if (tmpCell == null)
                        {
                            strHaveNoCell.Append("找不到字段名:" + DBName + " 的单元格\r\n");
                        }
                        else
                        {
                            tmpCell.Value = zdValue.ToString();
                        }
                    }
                }
            }

            // Supplementary lines get blank amounts and only the unit prefix. They go 32 and 33
            // rows below the anchor, two columns to its left.
            if (gc != string.Empty && gCPrint != string.Empty)
            {
                realrow = row + 32;
                realcolumn = column - 2;
                tmpCell = excelWorkBook.ActiveSheet.Cells[realrow, realcolumn];
                string strMonetaryUnit = string.Empty;                //单位前缀(千、万、亿)
                // Prefix by scale: none, 千, 万 or 亿. An unknown factor leaves it empty.
                if (MoneyChange == 1)
                {
                    strMonetaryUnit = "";
                }
                else if (MoneyChange == 0.001)
                {
                    strMonetaryUnit = "千";
                }
                else if (MoneyChange == 0.0001)
                {
                    strMonetaryUnit = "万";
                }
                else if (MoneyChange == 0.00000001)
                {
                    strMonetaryUnit = "亿";
                }

                // The ten arguments fill {0} to {9}: nine blanks, then the prefix.
                gc = string.Format(gc, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
                    , string.Empty, string.Empty, string.Empty, string.Empty, strMonetaryUnit);

                tmpCell.Value = gc;

                realrow = row + 33;
                realcolumn = column - 2;
                tmpCell = excelWorkBook.ActiveSheet.Cells[realrow, realcolumn];
                // The second line gets a blank amount and the prefix.
                gCPrint = string.Format(gCPrint, string.Empty, strMonetaryUnit);

                tmpCell.Value = gCPrint;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadDataOrTemporaryDataPrint()
        {
            if (ReadDatatable == null)
            {
                ReadDatatable = LoadDataTable();            //从数据库中读取数据          dataTable
            }

            // With no rows, neither fill method runs. The sheet keeps only its layout and
            // IsEmptyGC is left unchanged.
            if (ReadDatatable == null || ReadDatatable.Rows.Count == 0)
                return;

            foreach (DataRow dR in ReadDatatable.Rows)
            {
                foreach (DataColumn dc in ReadDatatable.Columns)
                {
                    long tmp;
                    // A row counts as data when any column whose name starts with z, in any case,
                    // parses as a whole number above zero. Values such as "12.5", "-3", "0" or the
                    // empty text of DBNull do not count. Both loops stop at the first match.
                    if (dc.ColumnName.StartsWith("z", StringComparison.CurrentCultureIgnoreCase) && long.TryParse(dR[dc.ColumnName].ToString(), out tmp) && tmp > 0)
                    {
                        IsEmptyGC = false;
                        break;
                    }
                }
                if (!IsEmptyGC)
                    break;
            }

            // One qualifying value anywhere in the table selects the data path for the whole
            // sheet.
            if (IsEmptyGC == false)
            {
                FillSpreadSheet();
            }
            else
            {
                FillSpreadSheetEmpty();
            }
        }

        /// <summary>
        /// Fills a sheet that has data. It rewrites units and titles as FillSpreadSheetEmpty does,
        /// writes the region name and single-value fields from the first row, and grows the sheet
        /// when the rows run past its end. It then writes every row into the grid below the z01
        /// anchor and formats the supplementary lines from the row whose xuhao is 0.
        /// </summary>
        private void FillSpreadSheet()
        {
            // Grid lines are shown again for a sheet with data.
            excelWorkBook.ActiveSheet.ShowGridLine = true;


            string gc = string.Empty;         //gcPrint中的补充资料
            string gCPrint = string.Empty;    //gcPrint中其他部分
            if (Lsjbdm == "1")
            {
                // Templates here are chosen only for the listed names without _xzhz.
                if (TableDBName == "Z2_1_1_2014" || TableDBName == "Z2_1_2_2014" || TableDBName == "Z2_2_2014" || TableDBName == "Z2_2014" || TableDBName == "Z2_1_2014")
                {
                    gc = "补充资料：1、中央属学校地方共建经费   {0}   {9}元。其中：教育事业费   {1}   {9}元、基本建设经费   {2}   {9}元、教育费附加   {3}   {9}元、科研经费   {4}   {9}元、其他   {5}   {9}元、地方教育附加   {6}   {9}元、地方基金   {7}   {9}元、从土地出让收益中计提的教育资金   {8}   {9}元。";

                    if (IsPrint)
                    {
                        gCPrint = "                        2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                    }
                    else
                    {
                        gCPrint = "          2、其他属于国家财政性教育经费中来源于地方   {0}   {1}元。";
                    }
                }
            }
            if (Lsjbdm == "2")
            {
                if (TableDBName == "Z2_1_1_2014" || TableDBName == "Z2_1_2_2014" || TableDBName == "Z2_2_2014" || TableDBName == "Z2_2014" || TableDBName == "Z2_1_2014")
                {
                    gc = "补充资料：1、地方属学校中央共建经费   {0}   {9}元。其中：教育事业费   {1}   {9}元、基本建设经费   {2}   {9}元、教育费附加   {3}   {9}元、科研经费   {4}   {9}元、其他   {5}   {9}元、地方教育附加   {6}   {9}元、地方基金   {7}   {9}元、从土地出让收益中计提的教育资金   {8}   {9}元。";

                    if (IsPrint)
                    {
                        gCPrint = "                        2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                    }
                    else
                    {
                        gCPrint = "          2、其他属于国家财政性教育经费中来源于中央   {0}   {1}元。";
                    }
                }
            }

            // IsShowDwn is set by a ylb mapping item. It enables the sheet growth and the writing
            // of xuhao and xxmc beside each grid row.
            bool IsShowDwn = false;
            int row = -1;
            int column = -1;
            // tableNumber first holds a column name such as z03, then that column's value for the
            // current row.
            string tableNumber = string.Empty;
            string DBName = string.Empty;
            ExcelOrgDBNameMapping MappingItem = null;
            CellRange tmpCellRange;
            Cell tmpCell;
            StringBuilder strHaveNoCell = new StringBuilder();
            for (int i=0;i<Mapping.Mappings.Count;i++)
            {
                MappingItem = Mapping.Mappings[i];
                DBName = MappingItem.DBName;

                if (DBName == "hide")
                {

                }
                else if(DBName == "z01")
                {
                    // Anchor of the grid: the first data row and the column where z01 is written.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    row = tmpCellRange.Row;
                    column = tmpCellRange.Column;
                }
                else if(DBName == "ylb")
                {
                    IsShowDwn = true;
                }
                else if (DBName == "InPFM")
                {
                    // Unit label rewrite, the same as in FillSpreadSheetEmpty.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（平方米）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string str = tmpCell.Value.ToString();
                        int index = str.IndexOf("（");
                        if (index != -1)
                        {
                            tmpCell.Value = str.Substring(0, index) + "（千平方米）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万平方米）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿平方米）";
                        }
                    }
                }
                else if (DBName == "InREN")
                {
                    // Person-count labels, rewritten as in FillSpreadSheetEmpty.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（人）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string str = tmpCell.Value.ToString();
                        int index = str.IndexOf("（");
                        if (index != -1)
                        {
                            tmpCell.Value = str.Substring(0, index) + "（千人）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万人）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿人）";
                        }
                    }
                }
                else if (DBName == "InGE")
                {
                    // Labels counted in 个, rewritten as in FillSpreadSheetEmpty.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（个）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string str = tmpCell.Value.ToString();
                        int index = str.IndexOf("（");
                        if (index != -1)
                        {
                            tmpCell.Value = str.Substring(0, index) + "（千个）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万个）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿个）";
                        }
                    }
                }
                else if (DBName == "InCE")
                {
                    // Labels counted in 册, rewritten as in FillSpreadSheetEmpty.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（册）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（千册）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万册）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿册）";
                        }
                    }
                }
                else if (DBName == "InMoney")
                {
                    // Money labels, rewritten as in FillSpreadSheetEmpty.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (MoneyChange == 1)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（元）";
                        }
                    }
                    else if (MoneyChange == 0.001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（千元）";
                        }
                    }
                    else if (MoneyChange == 0.0001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（万元）";
                        }
                    }
                    else if (MoneyChange == 0.00000001)
                    {
                        string tmpzc = tmpCell.Value.ToString();
                        int tmppzc = tmpzc.IndexOf("（");
                        if (tmppzc != -1)
                        {
                            tmpCell.Value = tmpzc.Substring(0, tmppzc) + "（亿元）";
                        }
                    }
                }
                else if(DBName == "Money")
                {
                    // Unit cell chosen by the second character of the table name, as in
                    // FillSpreadSheetEmpty.
                    if(TableDBName[1] != '5' && TableDBName[1] != '6')
                    {
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                        if (MoneyChange == 1)
                        {
                            tmpCell.Value = "单    位：元";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            tmpCell.Value = "单    位：千元";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            tmpCell.Value = "单    位：万元";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            tmpCell.Value = "单    位：亿元";
                        }
                    }
                    else if(TableDBName[1] == '5')
                    {
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                        if (MoneyChange == 1)
                        {
                            tmpCell.Value = "单    位：人";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            tmpCell.Value = "单    位：千人";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            tmpCell.Value = "单    位：万人";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            tmpCell.Value = "单    位：亿人";
                        }
                    }

                    // The title is rebuilt unless TableDBName equals one of these listed names or
                    // its second character is 7 or 8. The rebuild steps are the same as in
                    // FillSpreadSheetEmpty.
                    if (TableDBName != "Z1" && TableDBName != "Z1F" && TableDBName[1] != '7' && TableDBName[1] != '8' && TableDBName != "Z9" && TableDBName != "Z10" && TableDBName != "ZB1")
                    {
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row - 5, tmpCellRange.Column];
                        string tmpzb = tmpCell.Value.ToString();
                        //把原标题和模板标题进行比较，如果发现其中不含“—”，就换成模板标题（替换时要去掉模板标题的括号及下标）
                        if (!tmpzb.Contains('-'))
                        {
                            // For "Z3_2_2014" this gives "3-2". Each 3 in the title then becomes
                            // 3-2, and any -xzhz is removed.
                            string tmpzb2 = TableDBName.Substring(0, TableDBName.Length - 5);
                            tmpzb2 = tmpzb2.Replace("Z", "");
                            tmpzb2 = tmpzb2.Replace("J", "");
                            tmpzb2 = tmpzb2.Replace("F", "");
                            tmpzb2 = tmpzb2.Replace("A", "");
                            tmpzb2 = tmpzb2.Replace("B", "");
                            tmpzb2 = tmpzb2.Replace("C", "");
                            tmpzb2 = tmpzb2.Replace("_", "-");
                            int j=0;
                            for(;j<tmpzb2.Length;j++)
                            {
                                if (tmpzb2[j] == '-' )
                                    break;
                            }
                            string tmpzb3 = tmpzb2.Substring(0, j);
                            tmpzb = tmpzb.Replace(tmpzb3, tmpzb2);
                            tmpzb = tmpzb.Replace("-xzhz", "");
                            tmpCell.Value = tmpzb;
                        }
                    }
                }              
                else if (DBName == "dqmc")
                {
                    // The dqmc cell gets the text IDALRegion returns for a non-blank DQDM, aligned
                    // left. A blank code leaves the layout text.
                    tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                    tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                    if (tmpCell == null)
                    {
                        strHaveNoCell.Append("找不到字段名:" + DBName + " 的单元格\r\n");
                    }
                    else
                    {
                        if (DQDM != null && DQDM != string.Empty && DQDM.Trim().Length != 0)
                        {
                            IDALRegion dalRegoin = DALResolver.Instance.Resolve<IDALRegion>();
                            tmpCell.Value = dalRegoin.SelectDQMC(DQDM);
                            tmpCell.HorizontalAlignment = CellHorizontalAlignment.Left;
                        }
                    }
                }
                else if (!ReadDatatable.Columns.Contains(DBName))
                {
                    // A mapped name with no matching column is recorded as a message, and its cell
                    // keeps the layout content.
                    strHaveNoCell.Append("数据库不存在字段名:" + DBName + "\r\n");
                }
                //读取数据库的值，展现在Excle上
                else
                {   
                    // Single-value fields take their value from the first row only and are written
                    // as text. DBNull or null leave the cell unchanged.
                    object zdValue = ReadDatatable.Rows[0][DBName];
                    if (zdValue != null && zdValue != System.DBNull.Value)
                    {
                        tmpCellRange = ExcelRangeToCellRange(MappingItem.ExcelRange);
                        tmpCell = excelWorkBook.ActiveSheet.Cells[tmpCellRange.Row, tmpCellRange.Column];
                        if (tmpCell == null)
                        {
                            strHaveNoCell.Append("找不到字段名:" + DBName + " 的单元格\r\n");
                        }
                        else
                        {
                            tmpCell.Value = zdValue.ToString();
                        }
                    }
                }
            }

            int realRowStart = -1;
            int realColumnStart = -1;
            // Everything below needs the z01 anchor. Without it, no grid row and no supplementary
            // line is written.
            if (row != -1 && column != -1)
            {
                if (IsShowDwn)      //如果有单位行
                {
                    // Index of the last grid row, one line per data row starting at the anchor.
                    // For example, anchor row 6 and 40 rows give 45.
                    realRowStart = ReadDatatable.Rows.Count + row - 1;          //最后一个行索引
                    int startRowIndex = 0;                  //自动增加行的区域开始行
                    int endRowIndex = 0;                    //自动增加行的区域最后一行
                    // Rows are added only when that index is at or past RowCount. With RowCount
                    // 30, rows 30 to 45 are added, 16 in all.
                    if (realRowStart >= excelWorkBook.ActiveSheet.RowCount)
                    {
                        startRowIndex = excelWorkBook.ActiveSheet.RowCount;     //第一个无数据的行。 
                        endRowIndex = realRowStart;
                        excelWorkBook.ActiveSheet.AddRows(excelWorkBook.ActiveSheet.RowCount, realRowStart - excelWorkBook.ActiveSheet.RowCount + 1);          //往最后一个有数据的行后新增行

                        double rowheight = 0;                   //行高
                        // New rows copy the height of the last existing row (row 29 in the
                        // example), so the sheet needs at least one row.
                        rowheight = excelWorkBook.ActiveSheet.Rows[startRowIndex - 1].Height;       //获得行高

                        //创建了额外的新行 需要修正每行的高度
                        for (int j = startRowIndex; j <= endRowIndex; j++)
                        {
                            excelWorkBook.ActiveSheet.Rows[j].Height = rowheight;       //把当前行的高度设置为上一行
                        }
                        // The border starts one row above the new rows and covers them and that
                        // row across all columns. In the example this is rows 29 to 45, a count of
                        // 45 - 30 + 2 = 17.
                        excelWorkBook.ActiveSheet.SetBorder(new CellRange(startRowIndex - 1, 0, endRowIndex - startRowIndex + 2, excelWorkBook.ActiveSheet.ColumnCount),                 //增加边框
                            new BorderLine(Colors.Black, BorderLineStyle.Thin), SetBorderOptions.All);        //边框线的颜色和类型
                    }
                }

                // Each data row is placed by its xuhao, which must parse as an int. Rows with a
                // negative xuhao write nothing, and so does a xuhao 0 row when no templates were
                // chosen.
                for (int i = 0; i < ReadDatatable.Rows.Count; i++)
                {
                    //第一行显示汇总数
                    int xuhaoValue = int.Parse(ReadDatatable.Rows[i]["xuhao"].ToString());
                    // The xuhao 0 row supplies the supplementary amounts. Columns z01 to z10 must
                    // all exist in the table.
                    if (xuhaoValue == 0 &&  gc != string.Empty && gCPrint != string.Empty)
                    {
                        realRowStart = row + 32;
                        realColumnStart = column - 2;
                        tmpCell = excelWorkBook.ActiveSheet.Cells[realRowStart, realColumnStart];
                        string z01 = ReadDatatable.Rows[i]["z01"].ToString();               //z01：中央属地方共建经费
                        string z02 = ReadDatatable.Rows[i]["z02"].ToString();               //z02：其中教育事业费
                        string z03 = ReadDatatable.Rows[i]["z03"].ToString();               //z03：其中基本建设经费
                        string z04 = ReadDatatable.Rows[i]["z04"].ToString();               //z04:其中教育费附加
                        string z05 = ReadDatatable.Rows[i]["z05"].ToString();               //z05:其中科研经费
                        string z06 = ReadDatatable.Rows[i]["z06"].ToString();               //z06:其中其他
                        string z07 = ReadDatatable.Rows[i]["z07"].ToString();               //z07:其中地方教育附加
                        string z08 = ReadDatatable.Rows[i]["z08"].ToString();               //z08:其中地方基金
                        string z09 = ReadDatatable.Rows[i]["z09"].ToString();               //z09:其中土地出让收益中计提的教育资金           
                        string z10 = ReadDatatable.Rows[i]["z10"].ToString();               //z10:其他属于国家财政性教育经费中来源于地方的

                        // A DBNull value turns into empty text, which double.Parse rejects. The
                        // exception then ends the load in LoadPrint's catch.
                        double tmpz01 = double.Parse(z01);
                        double tmpz02 = double.Parse(z02);
                        double tmpz03 = double.Parse(z03);
                        double tmpz04 = double.Parse(z04);
                        double tmpz05 = double.Parse(z05);
                        double tmpz06 = double.Parse(z06);
                        double tmpz07 = double.Parse(z07);
                        double tmpz08 = double.Parse(z08);
                        double tmpz09 = double.Parse(z09);
                        double tmpz10 = double.Parse(z10);
                        string strMonetaryUnit = string.Empty;                //单位前缀(千、万、亿)
                        // Same prefix choice as for the empty sheet.
                        if (MoneyChange == 1)
                        {
                            strMonetaryUnit = "";
                        }
                        else if (MoneyChange == 0.001)
                        {
                            strMonetaryUnit = "千";
                        }
                        else if (MoneyChange == 0.0001)
                        {
                            strMonetaryUnit = "万";
                        }
                        else if (MoneyChange == 0.00000001)
                        {
                            strMonetaryUnit = "亿";
                        }

                        // Amounts are scaled before rounding: 123456789 with factor 0.00000001
                        // gives 1.23456789.
                        tmpz01 *= MoneyChange;
                        tmpz02 *= MoneyChange;
                        tmpz03 *= MoneyChange;
                        tmpz04 *= MoneyChange;
                        tmpz05 *= MoneyChange;
                        tmpz06 *= MoneyChange;
                        tmpz07 *= MoneyChange;
                        tmpz08 *= MoneyChange;
                        tmpz09 *= MoneyChange;
                        tmpz10 *= MoneyChange;

                        string tmpPrintz01 = string.Empty;
                        string tmpPrintz02 = string.Empty;
                        string tmpPrintz03 = string.Empty;
                        string tmpPrintz04 = string.Empty;
                        string tmpPrintz05 = string.Empty;
                        string tmpPrintz06 = string.Empty;
                        string tmpPrintz07 = string.Empty;
                        string tmpPrintz08 = string.Empty;
                        string tmpPrintz09 = string.Empty;
                        string tmpPrintz10 = string.Empty;
                        double tmpq;
                        // The 亿 case keeps two decimals, 1.23 in the example. All other factors
                        // round half away from zero to whole numbers, so 12345.5 becomes 12346.
                        if(strMonetaryUnit == "亿")
                        {
                            tmpq = Math.Round(tmpz01, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz01 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz02, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz02 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz03, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz03 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz04, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz04 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz05, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz05 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz06, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz06 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz07, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz07 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz08, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz08 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz09, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz09 = tmpq.ToString("0.00");
                            tmpq = Math.Round(tmpz10, 2, MidpointRounding.AwayFromZero);
                            tmpPrintz10 = tmpq.ToString("0.00");
                        }
                        else
                        {
                            tmpq = Math.Round(tmpz01, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz01 = tmpq.ToString();
                            tmpq = Math.Round(tmpz02, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz02 = tmpq.ToString();
                            tmpq = Math.Round(tmpz03, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz03 = tmpq.ToString();
                            tmpq = Math.Round(tmpz04, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz04 = tmpq.ToString();
                            tmpq = Math.Round(tmpz05, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz05 = tmpq.ToString();
                            tmpq = Math.Round(tmpz06, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz06 = tmpq.ToString();
                            tmpq = Math.Round(tmpz07, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz07 = tmpq.ToString();
                            tmpq = Math.Round(tmpz08, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz08 = tmpq.ToString();
                            tmpq = Math.Round(tmpz09, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz09 = tmpq.ToString();
                            tmpq = Math.Round(tmpz10, 0, MidpointRounding.AwayFromZero);
                            tmpPrintz10 = tmpq.ToString();
                        }

                        // gc is overwritten with the finished text. A later xuhao 0 row finds no
                        // placeholders left and writes the same text again.
                        gc = string.Format(gc, tmpPrintz01, tmpPrintz02, tmpPrintz03, tmpPrintz04, tmpPrintz05
                            , tmpPrintz06, tmpPrintz07, tmpPrintz08, tmpPrintz09, strMonetaryUnit);

                        tmpCell.Value = gc;

                        realRowStart = row + 33;
                        realColumnStart = column - 2;
                        tmpCell = excelWorkBook.ActiveSheet.Cells[realRowStart, realColumnStart];
                        // The second line takes z10 and the prefix.
                        gCPrint = string.Format(gCPrint, tmpPrintz10, strMonetaryUnit);

                        tmpCell.Value = gCPrint;
                    }
                    if (xuhaoValue > 0)
                    {
                        // For these tables xuhao is replaced by the row's position plus one. Rows
                        // sorted by xxdm in LoadDataTable therefore fill consecutive lines,
                        // whatever xuhao they hold, as long as it is above zero.
                        if (TableDBName.StartsWith("Z7") || TableDBName.StartsWith("Z8") || TableDBName.StartsWith("Z9") || TableDBName.StartsWith("Z10") || TableDBName.StartsWith("Z14") ||
                            TableDBName.StartsWith("z7") || TableDBName.StartsWith("z8") || TableDBName.StartsWith("z9") || TableDBName.StartsWith("z10") || TableDBName.StartsWith("z14"))
                        {
                            xuhaoValue = i + 1;
                        }
                        realRowStart = row + xuhaoValue - 1;                    //计算行索引,xuhao是当前行的序号
                        realColumnStart = column;
                        //从１开始,取数字段的增加
                        int colCountz = 1;

                        // With a ylb item, xuhao is written one column left of the anchor and xxmc
                        // two columns left. Each row must then have an xxmc column.
                        if (IsShowDwn)
                        {
                            tmpCell = excelWorkBook.ActiveSheet.Cells[realRowStart, realColumnStart - 1];     //获得指定单元格
                            tmpCell.Value = xuhaoValue;
                            tmpCell.HorizontalAlignment = CellHorizontalAlignment.Right;
                            tmpCell = excelWorkBook.ActiveSheet.Cells[realRowStart, realColumnStart - 2];     //获得指定单元格
                            tmpCell.Value = ReadDatatable.Rows[i]["xxmc"].ToString();
                            tmpCell.HorizontalAlignment = CellHorizontalAlignment.Right;
                        }

                        // Writes z01, z02 and so on into consecutive cells from the anchor column.
                        // It stops at the first missing column name, so a gap in the numbering
                        // ends the row there.
                        while (true)
                        {
                            // Numbers below 10 get a leading zero: 9 gives z09 and 10 gives z10.
                            if (colCountz < 10)
                            {
                                tableNumber = "z0" + colCountz;
                            }
                            else
                            {
                                tableNumber = "z" + colCountz;
                            }

                            if (!ReadDatatable.Columns.Contains(tableNumber))
                            {
                                break;
                            }

                            // The cell is taken before the column advances, so the next value goes
                            // one cell to the right.
                            tmpCell = excelWorkBook.ActiveSheet.Cells[realRowStart, realColumnStart];       //一个具体的单元格
                            realColumnStart++;

                            tableNumber = ReadDatatable.Rows[i][tableNumber].ToString();               //具体单元格的数值

                            // Only the exact text "0" skips writing a value: the cell keeps its
                            // layout content and only gets a formatter. Other zero texts such as
                            // "0.00" are written as 0. Text that is not a number, including the
                            // empty text of DBNull, makes double.Parse throw.
                            if (double.Parse(tableNumber) != 0 || tableNumber.Equals("0") == false)
                            {
                                // In tables whose second character is 5, the first column is
                                // rounded to a whole number without scaling, so 1234.5 shows as
                                // 1235.
                                if(TableDBName[1]=='5' && colCountz == 1)
                                {
                                    tmpCell.Formatter = new GeneralFormatter("0");
                                    double tmpO = Math.Round(double.Parse(tableNumber), 0, MidpointRounding.AwayFromZero);
                                    tmpCell.Value = tmpO;
                                }
                                else if (MoneyChange == 0.00000001)
                                {
                                    // 亿 scaling keeps two decimals: 250000000 × 0.00000001 = 2.5,
                                    // shown as 2.50.
                                    tmpCell.Formatter = new GeneralFormatter("0.00");
                                    double random = Math.Round((double.Parse(tableNumber) *MoneyChange), 2, MidpointRounding.AwayFromZero);
                                    tmpCell.Value = random;
                                }
                                else
                                {
                                    // Other factors scale and round to whole numbers: 1234567 ×
                                    // 0.001 = 1234.567, shown as 1235. An unknown factor takes
                                    // this branch as well.
                                    tmpCell.Formatter = new GeneralFormatter("0");
                                    double random = Math.Round((double.Parse(tableNumber) * MoneyChange), 0, MidpointRounding.AwayFromZero);
                                    tmpCell.Value = random;
                                }
                                tmpCell.HorizontalAlignment = CellHorizontalAlignment.Right;
                            }
                            else
                            {
                                // Skipped zero cells get the same formatter and alignment that a
                                // written value would get at this scale.
                                if (MoneyChange == 0.00000001)
                                {
                                    tmpCell.Formatter = new GeneralFormatter("0.00");
                                }
                                else
                                {
                                    tmpCell.Formatter = new GeneralFormatter("0");
                                }
                                tmpCell.HorizontalAlignment = CellHorizontalAlignment.Right;
                            }
                         
                            // Moves on to the next z column name.
                            colCountz++;
                        }
                    }
                }
            }
        }
    }
}
