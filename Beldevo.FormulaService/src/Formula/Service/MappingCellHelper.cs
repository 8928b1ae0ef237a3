/*
 * Builds formula cell names from a mapping's DataTableName and a cell's two OrgPosition values,
 * padding each value to two digits or replacing it with FormulaCommentString.All.
 * CellNameToMapping parses such a name back into a new ModelJTableMapping that holds only the
 * matching cells. The parse takes the table name from the leading underscore-separated parts and
 * selects one cell, a whole row, a whole column, or the item named by the serial marker. Failures
 * come back through msg, and the list overload gathers them for many names.
 */
using IxvoLia.JTableLibUnity.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Beldevo.Model;

namespace Beldevo.Formula.Service
{
    /// <summary>
    /// 单元格的解析。
    /// </summary>
    public class  MappingCellHelper
    {
        /// <summary>
        /// 起始单元格
        /// </summary>
         public static string Start_0 = "0";
        #region 方法

        public static string GetCellName(ModelJTableMapping mapping,ModelJTableMappingItem cell)
        {
            // OrgPosition[0] is passed before OrgPosition[1]; for positions {3, 12} this gives
            // "03" and "12".
            string jc = cell.OrgPosition[0] >= 10 ? cell.OrgPosition[0].ToString() : Start_0 + cell.OrgPosition[0].ToString();
            string yd = cell.OrgPosition[1] >= 10 ? cell.OrgPosition[1].ToString() : Start_0 + cell.OrgPosition[1].ToString();
            string cellName = string.Format(FormulaCommentString.CellNameFormat, mapping.DataTableName,jc,yd);
            return cellName;
        }

        public static string GetCellRowNameWithAll(ModelJTableMapping mapping,ModelJTableMappingItem cell)
        {
            string jc = cell.OrgPosition[0] >= 10 ? cell.OrgPosition[0].ToString() : Start_0 + cell.OrgPosition[0].ToString();
            // All takes the place of the column position, so the name covers every cell in row jc.
            string cellName = string.Format(FormulaCommentString.CellNameFormat, mapping.DataTableName, jc, FormulaCommentString.All);
            return cellName;
        }

        public static string GetCellColumnNameWithAll(ModelJTableMapping mapping, ModelJTableMappingItem cell)
        {
            string yd = cell.OrgPosition[1] >= 10 ? cell.OrgPosition[1].ToString() : Start_0 + cell.OrgPosition[1].ToString();
            // Here All takes the place of the row position, so the name covers every cell in
            // column yd.
            string cellName = string.Format(FormulaCommentString.CellNameFormat, mapping.DataTableName,FormulaCommentString.All, yd);
            return cellName;
        }


        /// <summary>
        /// Out index is 1 after a whole-row or serial-marker match and 0 after a whole-column
        /// match. It stays -1 for a single cell or when parsing stops early. msg is null only when
        /// a new mapping is returned.
        /// </summary>
        public static ModelJTableMapping CellNameToMapping(IEnumerable<ModelJTableMapping> mappings, string cellname,out string msg,out int index)
        {
            msg = null;
            index = -1;
            cellname = cellname.Trim();
            string cellColumnOrRow = null;
            string cellColumn = null;       
              string[] paramList = cellname.Split('_');
              if (paramList.Length < 2)
              {
                  msg = string.Format("{0}参数组成个数错误", cellname);
                  return null;
              }
              string tableName = string.Empty;

              int iIndex = paramList.Length - 2;//项目表名的最后索引
              // When the name contains the serial marker anywhere, every part but the last forms
              // the table name and the item is looked up by that marker instead of by position.
              if (cellname.Contains(FormulaCommentString.Sourcelsgxdm) == true)//流水表名
              {
                  iIndex = paramList.Length - 1;
                  cellColumnOrRow = FormulaCommentString.Sourcelsgxdm;
              }
              else
              {
                   // Otherwise the last two parts are positions: for "T_A_03_12" the table is
                   // "T_A", cellColumn is "03" and cellColumnOrRow is "12".
                   cellColumnOrRow = paramList[paramList.Length - 1];
                   cellColumn = paramList[paramList.Length - 2];
              }             
              for (int i = 0; i < iIndex; i++)
              {
                  tableName = tableName + paramList[i] + "_";
              }
              // Joining leaves a trailing underscore, which Trim removes along with any leading
              // ones.
              tableName = tableName.Trim('_');

              int count = mappings.Where(s => s.DataTableName == tableName).Count();
              if (count == 0)
              {

                  msg = string.Format("{0}参数中找不到表名{1}", cellname, tableName);
                  return null;
              }
         
               // When several mappings share the table name only the first is used; the new
               // mapping copies its Sign and DataTableName and starts with an empty Items list.
               ModelJTableMapping mapfirst = mappings.Where(s => s.DataTableName == tableName).First();                         
               ModelJTableMapping mapnew = new ModelJTableMapping() { Sign = mapfirst.Sign,DataTableName= mapfirst.DataTableName};

               mapnew.Items = new List<ModelJTableMappingItem>();
               // Last part All means a whole row, matched on OrgPosition[0] against the
               // second-to-last part.
               if (cellColumnOrRow == FormulaCommentString.All)//单行
               {
                   index = 0;                  
                 msg=  MutiCell(cellname, msg, cellColumn, mapfirst, mapnew, index);
                 index = 1;
               }
               else if (cellColumnOrRow == FormulaCommentString.Sourcelsgxdm)//只有流水号的
               {
                   index = 0;
                   msg = SingCell(FormulaCommentString.Sourcelsgxdm, msg, mapfirst, mapnew);
                   index = 1;
               }
               else if (cellColumn == FormulaCommentString.All)//单列
               {
                   index = 1;
                   msg = MutiCell(cellname, msg, cellColumnOrRow, mapfirst, mapnew, index);
                   index = 0;
               }
               else
               {
                    // The last part is matched against OrgPosition[1] and the second-to-last
                    // against OrgPosition[0], the argument order GetCellName uses; "T_03_12" finds
                    // the cell at {3, 12}.
                    msg = SingCell(cellname, msg, cellColumnOrRow, cellColumn, mapfirst, mapnew);
               }
           if (msg != null)
           {
               mapnew = null;
           } 
              return mapnew;
        }

        /// <summary>
        /// Adds to mapnew every item with a two-element OrgPosition whose entry at index equals the
        /// parsed number. A non-numeric part or no match returns an error message; otherwise msg
        /// comes back unchanged.
        /// </summary>
        private static string MutiCell(string cellname, string msg, string cellColumnOrRow, ModelJTableMapping map, ModelJTableMapping mapnew, int index)
        {
            int cellColumnValue = 0;
            if (int.TryParse(cellColumnOrRow, out cellColumnValue) == false)
            {
                msg = string.Format("{0}参数中找不到单元格", cellname);
                return msg;
            }
            var rowCells = map.Items.Where(c => c.OrgPosition != null && c.OrgPosition.Length == 2 && c.OrgPosition[index] == cellColumnValue);
                              
            if (rowCells.Count() == 0)
            {
                msg = string.Format("{0}参数中找不到单元格", cellname);
                return msg;
            }
            foreach(var item in rowCells)
            {
                mapnew.Items.Add(item);
            }
            return msg;
        }

        /// <summary>
        /// The third argument is matched against OrgPosition[1] and the fourth against
        /// OrgPosition[0]; only the first matching item is added.
        /// </summary>
        private static string SingCell(string cellname, string msg, string cellColumn, string cellRow,ModelJTableMapping map, ModelJTableMapping mapnew)
        {
            int cellColumnValue = 0;
            int cellRowValue=0;
            if (int.TryParse(cellColumn, out cellColumnValue) == false ||  int.TryParse(cellRow, out cellRowValue) == false)
            {
                msg = string.Format("{0}参数中找不到单元格{1}，{2}", cellname,cellColumn,cellRow);
                return msg;
            }
            var rowCells = map.Items.Where(c => c.OrgPosition != null && c.OrgPosition.Length == 2 && c.OrgPosition[0] == cellRowValue && c.OrgPosition[1] == cellColumnValue);
                              
            if (rowCells.Count() == 0)
            {
                msg = string.Format("{0}参数中找不到单元格{1}，{2}", cellname,cellColumn,cellRow);
                return msg;
            }
            ModelJTableMappingItem item = rowCells.First();
            mapnew.Items.Add(item);
            return msg;
        }

        /// <summary>
        /// Serial-marker lookup: matches on DataColumnName instead of position and adds the first
        /// match.
        /// </summary>
        private static string SingCell(string cellname, string msg, ModelJTableMapping map, ModelJTableMapping mapnew)
        {
            var rowCells = map.Items.Where(c => c.DataColumnName== cellname);
                              
            if (rowCells.Count() == 0)
            {
                msg = string.Format("参数中找不到单元格{0}", cellname);
                return msg;
            }
            ModelJTableMappingItem item = rowCells.First();
            mapnew.Items.Add(item);
            return msg;
        }
        /// <summary>
        /// Each trimmed name is parsed once into a dictionary keyed by that name. Each failure
        /// appends its message and a line break, so msg is an empty string, not null, when all
        /// names resolve. A failed name is not stored, so a repeat of it is parsed and reported
        /// again.
        /// </summary>
        public static Dictionary<string, ModelJTableMapping> CellNameToMapping(IEnumerable<ModelJTableMapping> mappings, List<string> cellNameList, out string msg)
        {
            msg = null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            Dictionary<string, ModelJTableMapping> result = new Dictionary<string, ModelJTableMapping>();
            string msgDc = null;
            foreach (var item in cellNameList)
            {
                string param = item.Trim();
                if (result.Keys.Contains(param) == false)
                {
                    int index = 0;
                    ModelJTableMapping map = CellNameToMapping(mappings, param, out msgDc, out index);
                    if (map != null)
                    {
                        result.Add(param, map);
                    }
                    else
                    {
                        builder.Append(msgDc);
                        builder.AppendLine();
                    }
                }
            }
            msg = builder.ToString();
            return result;
        }
        #endregion
    }
}
