using System.Collections.Generic;
using IxvoLia.Unity;

// Written for 004 from the 023 twin (Beldevo.Module2015.jblr.GJCFContainFilter).
namespace Beldevo.Year_2017_Rep.View.jblr
{
    /// <summary>
    /// 非同级拆分资金来源部门的范围：feitongjilsgx.xlsx 的行（schoollsgxdm 学校隶属关系, same 资金来源地区是否与学校同县,
    /// lsgxdm 可选的资金来源部门）按学校隶属关系与所选地区找出可选部门。
    /// </summary>
    public static class GJCFContainFilter
    {
        /// <summary>
        /// A region inside the school's county is taken as the county itself (same = 1, and dqdm becomes
        /// the county code); any other region is another one (same = 0). Returns the allowed department
        /// codes of the row for the school's department and that case, or "" (any department) when no
        /// row is given.
        /// </summary>
        public static string Filter(List<GenericKV<string, int, string>> configSettings, string schoolXianDQDM, short schoolLSGXDM, ref string dqdm)
        {
            int same = 0;
            if (!string.IsNullOrEmpty(dqdm) && !string.IsNullOrEmpty(schoolXianDQDM) && dqdm.StartsWith(schoolXianDQDM))
            {
                dqdm = schoolXianDQDM;
                same = 1;
            }
            if (configSettings == null)
            {
                return string.Empty;
            }
            GenericKV<string, int, string> setting = configSettings.Find(kv => kv.Key1 != null && kv.Key1.Trim() == schoolLSGXDM.ToString() && kv.Key2 == same);
            return setting == null || setting.Key3 == null ? string.Empty : setting.Key3;
        }
    }
}
