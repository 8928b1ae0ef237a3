using IxvoLia.Model.Enums;

namespace IxvoLia.Common
{
    /// <summary>
    /// The kind of user a unit is, as the data transfer (DataTransferInfo) and the report/receive windows ask it.
    /// The IxvoLia twin of Beldevo.Common.ReporterHelper, on IxvoLia's UserTypeDetailEnum.
    /// </summary>
    public static class ReporterHelper
    {
        /// <summary>
        /// A unit with a school category code (xxlbdm) is a school. Otherwise the region code tells the level:
        /// its trailing zeros dropped, an empty code is the ministry, two digits a province (320000), four a city
        /// (320100), up to six a county (320102), longer a township.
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
                return UserTypeDetailEnum.教育部;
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
        /// The administrative level of a region code (the views of 041), by the same rule as GetUserTypeDetail:
        /// no code is None, all zeros the ministry, then province, city, county and township by the length
        /// of the code without its trailing zeros.
        /// </summary>
        public static RegionAdministrationOptions RegionOption(string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm))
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
        /// The region the region dialog opens under, so that the region picked stays within the login region
        /// (保证界面选择的地区始终和登录地区保持相同级别): the chosen code while it lies inside the login region,
        /// else the login region's code.
        /// </summary>
        public static string GetCurrectDQDM(string defaultDqdm, string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm) || string.IsNullOrEmpty(defaultDqdm))
            {
                return defaultDqdm;
            }
            string prefix = defaultDqdm.Trim().TrimEnd('0');
            return dqdm.Trim().StartsWith(prefix) ? dqdm : defaultDqdm;
        }
    }
}
