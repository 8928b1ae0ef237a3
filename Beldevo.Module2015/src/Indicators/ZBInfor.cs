/*
 * Holds an indicator number, a sub-indicator number and two table names, all set once by the
 * constructor and kept in public fields that any caller can change.
 */
namespace Beldevo.Module2015.Indicators
{
    public class ZBInfor
    {
        public int IndicatorNumber;
        public int SubIndicatorNumber;
        public string Tablename;
        public string Tablenamef;

        public ZBInfor(int znum, int znumf, string tablename, string tablenamef)
        {
            IndicatorNumber = znum;
            SubIndicatorNumber = znumf;
            Tablename = tablename;
            Tablenamef = tablenamef;
        }
    }
}
