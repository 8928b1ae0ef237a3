/*
 * Converts between formula cell names and table mapping items. The GetCell methods build a name
 * from a mapping's DataTableName and an item's two-part OrgPosition, padding each part to two
 * digits, with FormulaCommentString.All standing for a whole row or column. CellNameToMapping
 * parses such a name back, finds the mapping with that DataTableName, and returns a new mapping
 * holding only the matching items, or null with a message; MutiCell and SingCell do the item
 * matching. The list overload maps many names at once and gathers their messages.
 */
namespace IxvoLia.Formula.Service
{
    using Beldevo.Model;
    using IxvoLia.JTableLibUnity.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class MappingCellHelper
    {
        /// <summary>
        /// Prefix for one-digit positions, so position 5 becomes "05" while 12 stays "12".
        /// </summary>
        public static string Start_0 = "0";

        public static string GetCellName(ModelJTableMapping mapping, ModelJTableMappingItem cell)
        {
            // OrgPosition[0] fills the first position slot of CellNameFormat and OrgPosition[1]
            // the second, so [3,12] gives "03" and "12".
            string cellColumn = cell.OrgPosition[0] >= 10 ? cell.OrgPosition[0].ToString() : Start_0 + cell.OrgPosition[0].ToString();
            string cellRow = cell.OrgPosition[1] >= 10 ? cell.OrgPosition[1].ToString() : Start_0 + cell.OrgPosition[1].ToString();
            return string.Format(FormulaCommentString.CellNameFormat, mapping.DataTableName, cellColumn, cellRow);
        }

        /// <summary>
        /// Keeps the padded OrgPosition[0] in the first slot and puts All in the second.
        /// </summary>
        public static string GetCellRowNameWithAll(ModelJTableMapping mapping, ModelJTableMappingItem cell)
        {
            string cellColumn = cell.OrgPosition[0] >= 10 ? cell.OrgPosition[0].ToString() : Start_0 + cell.OrgPosition[0].ToString();
            return string.Format(FormulaCommentString.CellNameFormat, mapping.DataTableName, cellColumn, FormulaCommentString.All);
        }

        /// <summary>
        /// Puts All in the first slot and the padded OrgPosition[1] in the second.
        /// </summary>
        public static string GetCellColumnNameWithAll(ModelJTableMapping mapping, ModelJTableMappingItem cell)
        {
            string cellColumn = cell.OrgPosition[1] >= 10 ? cell.OrgPosition[1].ToString() : Start_0 + cell.OrgPosition[1].ToString();
            return string.Format(FormulaCommentString.CellNameFormat, mapping.DataTableName, FormulaCommentString.All, cellColumn);
        }

        /// <summary>
        /// The name is split on '_': the last part is cellColumnOrRow, the one before it is
        /// cellColumn, and all earlier parts, rejoined with '_', form the table name, so
        /// "tb_a_05_12" gives table "tb_a" with 05 and 12. For a name containing Sourcelsgxdm or
        /// Sourcedqdm (lsgxdm is checked first), only the last part is dropped, and an item is
        /// matched by DataColumnName. index stays -1 for a single cell, ends at 1 when the last
        /// part is All or a source name, and ends at 0 when the part before it is All.
        /// </summary>
        public static ModelJTableMapping CellNameToMapping(IEnumerable<ModelJTableMapping> mappings, string cellname, out string msg, out int index)
        {
            msg = null;
            index = -1;
            cellname = cellname.Trim();
            //获取所在列名或行名
            string cellColumnOrRow = null;
            string cellColumn = null;
            string[] arry = cellname.Split('_');
            // Fewer than two parts cannot hold both a table name and a position.
            if (arry.Length < 2)
            {
                msg = string.Format("{0}参数组成个数错误", cellname);
                return null;
            }
            string DataTableName = string.Empty;
            int len = arry.Length - 2;//表名+列+行  这里将列先排除

            if (cellname.Contains(FormulaCommentString.Sourcelsgxdm))
            {
                len = arry.Length - 1;//表名+列  这里将列先排除
                cellColumnOrRow = FormulaCommentString.Sourcelsgxdm;
            }
            else if (cellname.Contains(FormulaCommentString.Sourcedqdm))
            {
                len = arry.Length - 1;//表名+列  这里将列先排除
                cellColumnOrRow = FormulaCommentString.Sourcedqdm;
            }
            else
            {
                cellColumnOrRow = arry[arry.Length - 1];//列
                cellColumn = arry[arry.Length - 2];//行
            }

            // len leaves out the position parts: two for a cell and one for a source name.
            for (int ia = 0; ia < len; ia++)
            {
                DataTableName = DataTableName + arry[ia] + "_";
            }
            DataTableName = DataTableName.Trim('_');

            var mls = mappings.Where(m => m.DataTableName == DataTableName);
            if (mls.Count() == 0)
            {
                msg = string.Format("{0}参数中找不到表名{1}", cellname, DataTableName);
                return null;
            }
            var map = mls.First();
            // The new mapping keeps Sign and DataTableName but starts with its own empty list, so
            // only matched items are returned and the found mapping's Items are left as they were.
            var mapnew = new ModelJTableMapping() { Sign = map.Sign, DataTableName = map.DataTableName };
            mapnew.Items = new List<ModelJTableMappingItem>();
            // When the last part is All, every item whose OrgPosition[0] equals the part before it
            // is taken.
            if (cellColumnOrRow == FormulaCommentString.All)
            {
                index = 0;
                msg = MutiCell(cellname, msg, cellColumn, map, mapnew, index);
                index = 1;
            }
            else
            if (cellColumnOrRow == FormulaCommentString.Sourcelsgxdm)
            {
              
                index = 0;
                msg = SingCell(FormulaCommentString.Sourcelsgxdm, msg, map, mapnew);
                index = 1;
               
            }
            else
                if (cellColumnOrRow == FormulaCommentString.Sourcedqdm)
                {

                    index = 0;
                    msg = SingCell(FormulaCommentString.Sourcedqdm, msg, map, mapnew);
                    index = 1;

                }
            else
            if (cellColumn == FormulaCommentString.All)
            {
                index = 1;
                msg = MutiCell(cellname, msg, cellColumnOrRow, map, mapnew, index);
                index = 0;
            }
            else
            {
                // The last part is passed as cellColumn and the one before it as cellRow, so
                // "tb_a_05_12" selects the item at OrgPosition [5,12].
                msg = SingCell(cellname, msg, cellColumnOrRow, cellColumn, map, mapnew);
            }

            // Any message means failure, so no partly filled mapping is returned.
            if (msg != null)
            {
                mapnew = null;
            }
            return mapnew;
        }

        private static string MutiCell(string cellname, string msg, string cellColumnOrRow, ModelJTableMapping map, ModelJTableMapping mapnew, int index)
        {
            int cellColumnValue = 0;
            // A non-numeric position, or no item whose OrgPosition[index] equals it, yields an
            // error; items without a two-part OrgPosition are skipped.
            if (!int.TryParse(cellColumnOrRow, out cellColumnValue))
            {
                msg = string.Format("{0}参数中找不到单元格", cellname);
                return msg;
            }
            var cells = map.Items.Where(c => c.OrgPosition != null && c.OrgPosition.Length == 2 && c.OrgPosition[index] == cellColumnValue);
            if (cells.Count() == 0)
            {
                msg = string.Format("{0}参数中找不到单元格", cellname);
                return msg;
            }
            foreach (var cell in cells)
            {
                mapnew.Items.Add(cell);
            }
            return msg;
        }

        private static string SingCell(string cellname, string msg, string cellColumn, string cellRow, ModelJTableMapping map, ModelJTableMapping mapnew)
        {
            int cellColumnValue = 0;
            int cellRowValue = 0;
            if (!int.TryParse(cellColumn, out cellColumnValue) || !int.TryParse(cellRow, out cellRowValue))
            {
                msg = string.Format("{0}参数中找不到单元格{1}，{2}", cellname, cellColumn, cellRow);
                return msg;
            }
            // Only the first match is taken when several items share the position.
            var cells = map.Items.Where(c => c.OrgPosition != null && c.OrgPosition.Length == 2 && c.OrgPosition[0] == cellRowValue && c.OrgPosition[1] == cellColumnValue);
            if (cells.Count() == 0)
            {
                msg = string.Format("{0}参数中找不到单元格{1}，{2}", cellname, cellColumn, cellRow);
                return msg;
            }
            var cell = cells.First();
            mapnew.Items.Add(cell);
            return msg;
        }

        private static string SingCell(string cellname, string msg, ModelJTableMapping map, ModelJTableMapping mapnew)
        {
            // Matches the source name against DataColumnName; the first match wins.
            var cells = map.Items.Where(c => c.DataColumnName == cellname);
            if (cells.Count() == 0)
            {
                msg = string.Format("参数中找不到单元格{0}", cellname);
                return msg;
            }
            var cell = cells.First();
            mapnew.Items.Add(cell);
            return msg;
        }

        public static Dictionary<string, ModelJTableMapping> CellNameToMapping(IEnumerable<ModelJTableMapping> mappings, List<string> cellNameList, out string msg)
        {
            msg = null;
            StringBuilder sb = new StringBuilder();
            Dictionary<string, ModelJTableMapping> re = new Dictionary<string, ModelJTableMapping>();
            string msg1 = null;
            foreach (string cellNamel in cellNameList)
            {
                string cellName = cellNamel.Trim();
                // Names are trimmed before the duplicate check, and only names that mapped become
                // keys, so a repeated failing name is tried again and its message is repeated.
                if (!re.Keys.Contains(cellName))
                {
                    int index = 0;
                    ModelJTableMapping mode = CellNameToMapping(mappings, cellName, out msg1, out index);
                    if (mode != null)
                    {
                        re.Add(cellName, mode);
                    }
                    else
                    {
                        sb.Append(msg1);
                        sb.AppendLine();
                    }
                }
            }
            // msg is an empty string, not null, when every name mapped; each failure adds one
            // line.
            msg = sb.ToString();
            return re;
        }
    }
}
