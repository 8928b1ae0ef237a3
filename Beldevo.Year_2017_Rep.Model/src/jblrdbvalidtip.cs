/*
 * Holds one row of the year-on-year change explanations for base-table indicators. The reader
 * constructor walks the current row's columns and passes each non-null value to SetColumn under
 * its lower-cased name, which converts it to the property's type. Columns without a matching case
 * are ignored, and properties whose column is null or absent stay null.
 */
using System;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 基表录入与上年对比的变化说明（jblrdbvalidtip 的一行）
    /// </summary>
    public class jblrdbvalidtip
    {
        public jblrdbvalidtip()
        {
        }

        /// <summary>
        /// 从DataReader的当前行读取；列名不区分大小写，空值保留null
        /// </summary>
        public jblrdbvalidtip(DbDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (!reader.IsDBNull(i))
                {
                    SetColumn(reader.GetName(i).ToLower(), reader.GetValue(i));
                }
            }
        }

        /// <summary>
        /// Virtual, so a derived row type can map extra columns; a name with no case falls through
        /// untouched.
        /// </summary>
        protected virtual void SetColumn(string name, object value)
        {
            switch (name)
            {
                case "dwdm": DWDM = Convert.ToString(value); break;
                case "dqdm": DQDM = Convert.ToString(value); break;
                case "jbdm": JBDM = Convert.ToString(value); break;
                case "zbdm": ZBDM = Convert.ToString(value); break;
                case "zbmc": ZBMC = Convert.ToString(value); break;
                // Numeric strings also convert, for example "12.5" gives 12.5; a non-numeric value
                // throws and fails the constructor.
                case "lastvalue": LastValue = Convert.ToDouble(value); break;
                case "currentvalue": CurrentValue = Convert.ToDouble(value); break;
                case "zengjian": ZengJian = Convert.ToDouble(value); break;
                // Holds ChangeType.Id, so ChangeType.GetModelById turns it into the named type.
                case "changetype": ChangeType = Convert.ToInt32(value); break;
                case "changereason": ChangeReason = Convert.ToString(value); break;
                case "changeexplain": ChangeExplain = Convert.ToString(value); break;
                case "state": State = Convert.ToInt32(value); break;
            }
        }

        public string DWDM { get; set; }
        public string DQDM { get; set; }
        /// <summary>基表代码</summary>
        public string JBDM { get; set; }
        /// <summary>指标代码</summary>
        public string ZBDM { get; set; }
        /// <summary>指标名称</summary>
        public string ZBMC { get; set; }
        public double? LastValue { get; set; }
        public double? CurrentValue { get; set; }
        public double? ZengJian { get; set; }
        /// <summary>1 增加，2 减少</summary>
        public int? ChangeType { get; set; }
        public string ChangeReason { get; set; }
        public string ChangeExplain { get; set; }
        public int? State { get; set; }
    }
}
