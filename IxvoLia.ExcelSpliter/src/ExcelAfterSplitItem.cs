/*
 * Describes one workbook saved by a split. Name holds the sign the files are grouped under,
 * FileName is the name without the year prefix or extension, and FilePath is the full path of the
 * saved xlsx file.
 */
namespace IxvoLia.ExcelSpliter
{
    public class ExcelAfterSplitItem
    {
        private string _Name;
        private string _FileName;
        private string _FilePath;
        private string _ChineseName;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        public string ChineseName
        {
            get { return _ChineseName; }
            set { _ChineseName = value; }
        }
    }
}
