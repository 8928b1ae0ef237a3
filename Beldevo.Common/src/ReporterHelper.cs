using Beldevo.Model.Enums;

namespace Beldevo.Common
{
    /// <summary>
    /// The kind of user a unit is, as the data transfer (DataTransferInfo) and the report/receive windows ask it.
    /// </summary>
    public static class ReporterHelper
    {
        /// <summary>
        /// A unit with a school category code (xxlbdm) is a school. Otherwise the region code tells the level
        /// ("获取地区类型：省级，市级，区县级"): its trailing zeros dropped, an empty code is the ministry, two digits
        /// a province (320000), four a city (320100), up to six a county (320102), longer a township.
        /// </summary>
        public static UserTypeDetailEnum GetUserTypeDetail(string xxlbdm, string dqdm)
        {
            if (!string.IsNullOrEmpty(xxlbdm))
            {
                return UserTypeDetailEnum.School;
            }
            string code = (dqdm ?? string.Empty).TrimEnd('0');
            if (code.Length == 0)
            {
                return UserTypeDetailEnum.JiaoYuBu;
            }
            if (code.Length <= 2)
            {
                return UserTypeDetailEnum.省级;
            }
            if (code.Length <= 4)
            {
                return UserTypeDetailEnum.市级;
            }
            if (code.Length <= 6)
            {
                return UserTypeDetailEnum.县级;
            }
            return UserTypeDetailEnum.乡级;
        }
        /// <summary>
        /// The administrative level of a region code, by the same rule: an empty code after its trailing zeros
        /// are dropped is the ministry, two digits a province, four a city, up to six a county, longer a
        /// township; a blank code is None.
        /// </summary>
        public static RegionAdministrationOptions RegionOption(string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm) || dqdm.Trim().Length == 0)
            {
                return RegionAdministrationOptions.None;
            }
            string code = dqdm.Trim().TrimEnd('0');
            if (code.Length == 0)
            {
                return RegionAdministrationOptions.JiaoYuBu;
            }
            if (code.Length <= 2)
            {
                return RegionAdministrationOptions.Sheng;
            }
            if (code.Length <= 4)
            {
                return RegionAdministrationOptions.Shi;
            }
            if (code.Length <= 6)
            {
                return RegionAdministrationOptions.Xian;
            }
            return RegionAdministrationOptions.Xiang;
        }

        /// <summary>
        /// The region a region chooser opens at: the code typed in the window when it lies within the user's own
        /// region (defaultDqdm), otherwise the user's own region.
        /// </summary>
        public static string GetCurrectDQDM(string defaultDqdm, string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm) || string.IsNullOrEmpty(defaultDqdm))
            {
                return defaultDqdm;
            }
            string own = defaultDqdm.Trim().TrimEnd('0');
            return dqdm.Trim().StartsWith(own) ? dqdm.Trim() : defaultDqdm;
        }
    }
}
