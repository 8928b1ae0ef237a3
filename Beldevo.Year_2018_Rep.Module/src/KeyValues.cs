namespace Beldevo.Year_2018_Rep.Module
{
    /// <summary>
    /// Values the module's workers hand back. CodeImportProcesser2 sets eResult.OK as its result;
    /// CodeImporter2 reads a result of 1 as a finished import.
    /// </summary>
    public static class KeyValues
    {
        public enum eResult
        {
            OK = 1
        }
    }
}
