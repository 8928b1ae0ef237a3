/*
 * Holds one change-explanation row with its last and current values. It is filled either through
 * the setters or from the current row of a DbDataReader. The reader constructor expects the reader
 * to be already positioned on a row by Read.
 */
using System;
using System.Data.Common;

namespace Beldevo.Year_2020_Rep.Model
{
    /// <summary>
    /// 基表录入与上年对比的变化说明（jblrdbvalidtip 的一行），及上年对比的表和指标
    /// </summary>
    public class ValidTip3
    {
        /// <summary>
        /// Leaves every property at its default, for callers that set the values themselves.
        /// </summary>
        public ValidTip3()
        {
        }

        /// <summary>
        /// 从DataReader的当前行读取；列名不区分大小写，空值保留默认值，未知列忽略
        /// </summary>
        public ValidTip3(DbDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Skipping a NULL cell keeps null for the string and double? properties and 0 for
                // the short and int ones.
                if (reader.IsDBNull(i)) continue;
                object value = reader.GetValue(i);
                switch (reader.GetName(i).ToLower())
                {
                    case "dwdm": DWDM = Convert.ToString(value); break;
                    case "xxmc": DWMC = Convert.ToString(value); break;
                    case "dqdm": DQDM = Convert.ToString(value); break;
                    // Convert.ToInt16 throws OverflowException outside -32768 to 32767, so a value
                    // of 40000 aborts the whole constructor.
                    case "lsgxdm": LSGXDM = Convert.ToInt16(value); break;
                    case "xxlbdm": XXLBDM = Convert.ToInt16(value); break;
                    case "jbdm": JBDM = Convert.ToString(value); break;
                    case "zbdm": ZBDM = Convert.ToString(value); break;
                    case "zbmc": ZBMC = Convert.ToString(value); break;
                    case "lastvalue": LastValue = Convert.ToDouble(value); break;
                    case "currentvalue": CurrentValue = Convert.ToDouble(value); break;
                    case "zengjian": ZengJian = Convert.ToDouble(value); break;
                    // Convert.ToInt32 rounds a fractional value to the nearest even integer, so
                    // 2.5 becomes 2 and 3.5 becomes 4.
                    case "changetype": ChangeType = Convert.ToInt32(value); break;
                    case "changereason": ChangeReason = Convert.ToString(value); break;
                    case "changeexplain": ChangeExplain = Convert.ToString(value); break;
                    case "state": State = Convert.ToInt32(value); break;
                }
            }
        }

        public string DWDM { get; set; }
        /// <summary>单位名称（schoolinfo.XXMC）</summary>
        public string DWMC { get; set; }
        public string DQDM { get; set; }
        public short LSGXDM { get; set; }
        public short XXLBDM { get; set; }
        /// <summary>基表代码</summary>
        public string JBDM { get; set; }
        /// <summary>指标代码</summary>
        public string ZBDM { get; set; }
        /// <summary>指标名称</summary>
        public string ZBMC { get; set; }
        /// <summary>上年库中对应的表名</summary>
        public string LastJBDM { get; set; }
        /// <summary>上年表中对应的列名</summary>
        public string LastZBDM { get; set; }
        /// <summary>
        /// No column maps to LastJBDM or LastZBDM, so the reader constructor leaves them null.
        /// These three values are nullable, so a missing value stays null instead of reading as 0.
        /// </summary>
        public double? LastValue { get; set; }
        public double? CurrentValue { get; set; }
        public double? ZengJian { get; set; }
        /// <summary>1 增加，2 减少</summary>
        public int ChangeType { get; set; }
        public string ChangeReason { get; set; }
        public string ChangeExplain { get; set; }
        /// <summary>批注状态</summary>
        public int State { get; set; }
    }
}
