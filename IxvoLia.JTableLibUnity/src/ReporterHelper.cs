namespace IxvoLia.JTableLibUnity
{
    /// <summary>
    /// The report kind of a filer (JTableCollection.CheckReporter): a region by the level of its
    /// code, a school by its category code.
    /// </summary>
    public static class ReporterHelper
    {
        /// <summary>
        /// "00" (or all zeros) is the ministry; otherwise the code without its trailing zeros tells
        /// the level: two digits a province, four a city, more a county.
        /// </summary>
        public static Reporters RegionOption(string dqdm)
        {
            if (string.IsNullOrEmpty(dqdm))
            {
                return Reporters.None;
            }
            string code = dqdm.Trim().TrimEnd('0');
            if (code.Length == 0)
            {
                return Reporters.JiaoYuBu;
            }
            if (code.Length <= 2)
            {
                return Reporters.Sheng;
            }
            if (code.Length <= 4)
            {
                return Reporters.Shi;
            }
            return Reporters.Xian;
        }

        /// <summary>
        /// School category codes of higher education begin with 1 (高校); every other category is
        /// a non-higher-education school.
        /// </summary>
        public static Reporters SchoolOption(string xxlbdm)
        {
            if (string.IsNullOrEmpty(xxlbdm))
            {
                return Reporters.None;
            }
            return xxlbdm.Trim().StartsWith("1") ? Reporters.Gaoxiao : Reporters.FeiGaoxiao;
        }
    }
}
