/*
 * Holds one analysis-table check tip read from a database row. The DbDataReader and DataRow
 * constructors both walk the row's columns, skip nulls and pass each name and value to Set. Set
 * matches the lower-cased column name to a property and converts the value. Columns with no
 * matching case are ignored, so extra joined columns do no harm. A property whose column is
 * missing or null keeps its default: null for strings and ChangType, 0 for numbers.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 分析表校验提示（fxbvalidtip 的一行）
    /// </summary>
    public partial class ModelFXBCheck
    {
        public ModelFXBCheck()
        {
        }

        /// <summary>
        /// 从DataReader的当前行读取；列名不区分大小写，空值保留默认值，未知列忽略
        /// </summary>
        public ModelFXBCheck(DbDataReader reader)
        {
            // Only the reader's current row is read, so the caller must have called Read first and
            // moves the reader on afterwards.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.IsDBNull(i)) continue;
                Set(reader.GetName(i), reader.GetValue(i));
            }
        }

        /// <summary>
        /// 从 fxbvalidtip 的一行 DataRow 读取，与 DataReader 同样的列
        /// </summary>
        public ModelFXBCheck(DataRow row)
        {
            // This walks the columns of the row's table, so a row from any query works as long as
            // it uses these column names.
            foreach (DataColumn column in row.Table.Columns)
            {
                if (row.IsNull(column)) continue;
                Set(column.ColumnName, row[column]);
            }
        }

        private void Set(string name, object value)
        {
            // Lower-casing the name lets "RecordID", "recordid" and "RECORDID" all match, so every
            // case label below must be written in lower case.
            switch (name.ToLower())
            {
                // The record key column is recordid; its value is stored in ID.
                case "recordid": ID = Convert.ToInt64(value); break;
                case "fxbdm": FXBDM = Convert.ToString(value); break;
                case "fxbzb": FXBZB = Convert.ToString(value); break;
                case "dqdm": DQDM = Convert.ToString(value); break;
                case "dqmc": DQMC = Convert.ToString(value); break;
                case "lastnum": LastNum = Convert.ToDouble(value); break;
                case "currentnum": CurrentNum = Convert.ToDouble(value); break;
                case "zengjian": ZENGJIAN = Convert.ToDouble(value); break;
                // A known id returns the shared instance, for example 2 gives ChangeType.Decrease
                // named 减少. An unknown id such as 7 gets a new ChangeType with Id 7 and a null
                // Name, so its ToString gives null.
                case "changtype": ChangType = ChangeType.GetModelById(Convert.ToInt32(value)) ?? new ChangeType(Convert.ToInt32(value)); break;
                case "changreason": ChangReason = Convert.ToString(value); break;
                // The column changExplain fills the property spelled ChangExlain.
                case "changexplain": ChangExlain = Convert.ToString(value); break;
                case "xuhao": XuHao = Convert.ToString(value); break;
                case "lsjbdm": Lsjbdm = Convert.ToInt32(value); break;
                case "fxbname": FXBName = Convert.ToString(value); break;
                case "tablenameex": TableNameEx = Convert.ToString(value); break;
                case "isvalid": IsValid = Convert.ToInt32(value); break;
                case "tjzj": TJZJ = Convert.ToInt32(value); break;
                case "isexplain": IsExplain = Convert.ToInt32(value); break;
                case "sort": Sort = Convert.ToString(value); break;
            }
        }

        /// <summary>RecordID</summary>
        public long ID { get; set; }
        /// <summary>分析表代码</summary>
        public string FXBDM { get; set; }
        /// <summary>分析表指标</summary>
        public string FXBZB { get; set; }
        /// <summary>
        /// DQDM and DQMC are filled from the columns dqdm and dqmc.
        /// </summary>
        public string DQDM { get; set; }
        public string DQMC { get; set; }
        /// <summary>上年数</summary>
        public double LastNum { get; set; }
        /// <summary>本年数</summary>
        public double CurrentNum { get; set; }
        /// <summary>增减</summary>
        public double ZENGJIAN { get; set; }
        /// <summary>变化类型</summary>
        public ChangeType ChangType { get; set; }
        /// <summary>变化原因</summary>
        public string ChangReason { get; set; }
        /// <summary>原因说明（changExplain）</summary>
        public string ChangExlain { get; set; }
        /// <summary>指标序号</summary>
        public string XuHao { get; set; }
        /// <summary>隶属级别代码</summary>
        public int Lsjbdm { get; set; }
        public string FXBName { get; set; }
        public string TableNameEx { get; set; }
        /// <summary>1：已校验通过</summary>
        public int IsValid { get; set; }
        public int TJZJ { get; set; }
        /// <summary>0：未说明</summary>
        public int IsExplain { get; set; }
        public string Sort { get; set; }
        /// <summary>列表中的行号（从1起，不存库）</summary>
        public long LieBiao { get; set; }
    }
}
