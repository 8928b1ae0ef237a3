namespace Beldevo.Year_2018_Rep.DataTransService
{
    /// <summary>
    /// The "codeinfo" entry of a code package (XML): the year the codes are for and how many region
    /// and school codes the package holds. The importers compare it with the year they import and the
    /// rows they wrote, and refuse an incomplete package.
    /// </summary>
    public class CodeInfo
    {
        public string Year { get; set; }

        public int RegionCount { get; set; }

        public int SchoolCount { get; set; }
    }
}
