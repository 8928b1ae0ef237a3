/*
 * Passed to a split's tokenHandler after each saved file. Item is that file, and setting Cancel to
 * true stops the split, which then returns the items saved so far.
 */
namespace IxvoLia.ExcelSpliter
{
    public class ExcelSpliterToken
    {
        private bool _Cancel;
        private ExcelAfterSplitItem _Item;

        public bool Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }

        public ExcelAfterSplitItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
    }
}
