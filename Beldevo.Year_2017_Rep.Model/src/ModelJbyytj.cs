/*
 * Extends a jblrdbvalidtip row with the school, region and code names that a statistics query
 * adds. The reader constructor leaves reading to the base class. SetColumn overrides the base
 * mapping: it takes the five name columns and passes every other column on to the base.
 */
using System;
using System.Data.Common;

namespace Beldevo.Year_2017_Rep.Model
{
    /// <summary>
    /// 基表原因统计的一行：jblrdbvalidtip 的列，加上学校、地区和代码的名称
    /// </summary>
    public partial class ModelJbyytj : jblrdbvalidtip
    {
        public ModelJbyytj()
        {
        }

        public ModelJbyytj(DbDataReader reader) : base(reader)
        {
        }

        protected override void SetColumn(string name, object value)
        {
            // This switch is case-sensitive, unlike ModelFXBCheck.Set: only the exact lower-case
            // names match here, and a column named "XXMC" goes on to the base mapping.
            switch (name)
            {
                case "xxmc": XXMC = Convert.ToString(value); break;
                case "dqmc": DQMC = Convert.ToString(value); break;
                case "xxlbmc": XXLBMC = Convert.ToString(value); break;
                case "lsgxmc": LSGXMC = Convert.ToString(value); break;
                case "cxflmc": CXFLMC = Convert.ToString(value); break;
                // Each column not listed above keeps the base class's mapping.
                default: base.SetColumn(name, value); break;
            }
        }

        public string XXMC { get; set; }
        public string DQMC { get; set; }
        public string XXLBMC { get; set; }
        public string LSGXMC { get; set; }
        public string CXFLMC { get; set; }
    }
}
