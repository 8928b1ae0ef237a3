/*
 * Holds two counts and two table names, a plain pair and an f-suffixed pair, set once by the
 * constructor into public fields.
 */
namespace Beldevo.Year_2017_Rep.View.zbsc
{
    public class ZBInfor
    {
        public int Znum;
        public int Znumf;

        public string Tablename;
        public string Tablenamef;
        public ZBInfor(int znum, int znumf, string tablename, string tablenamef)
        {
            Znum = znum;
            Znumf = znumf;
            Tablename = tablename;
            Tablenamef = tablenamef;
        }
    }
}
