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
    }
}
