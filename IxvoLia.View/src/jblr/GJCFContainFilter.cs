using System.Collections.Generic;
using IxvoLia.Unity;

namespace IxvoLia.View.jblr
{
    /// <summary>
    /// The rule of the non-same-level split (非同级拆分) fund source, read from the year's workbook
    /// jtable/{year}/feitongjilsgx.xlsx that GJCFSelectWindow loads: each row names a school affiliation
    /// (schoollsgxdm, Key1), whether the fund-source region must be the school's own county (same, Key2: 1)
    /// and the fund-source departments allowed for it (lsgxdm, Key3). Filter gives the allowed departments
    /// ("" when the school's affiliation has no row: no restriction) and, where the row says so, sets the
    /// region to the school's county.
    /// </summary>
    public static class GJCFContainFilter
    {
        public static string Filter(List<GenericKV<string, int, string>> configSettings, string schoolXianDQDM, short schoolLSGXDM, ref string dqdm)
        {
            if (configSettings == null)
            {
                return string.Empty;
            }
            foreach (GenericKV<string, int, string> setting in configSettings)
            {
                if (setting.Key1 != null && setting.Key1.Trim() == schoolLSGXDM.ToString())
                {
                    if (setting.Key2 == 1)
                    {
                        dqdm = schoolXianDQDM;
                    }
                    return setting.Key3 ?? string.Empty;
                }
            }
            return string.Empty;
        }
    }
}
