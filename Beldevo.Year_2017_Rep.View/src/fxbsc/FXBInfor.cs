/*
 * Holds six public fields, a current-year and a last-year integer and table name plus a further
 * string and flag, all set by the constructor in argument order.
 */
namespace Beldevo.Year_2017_Rep.View.fxbsc
{
    public class FXBInfor
    {
        public int Znum;
        public int Znumlastyear;
        public string Tablename;
        public string Tablenamelastyear;
        public string Schooldif;
        public bool Fubiao;
        public FXBInfor(int znum, int znumlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao)
        {
            Znum = znum;
            Znumlastyear = znumlastyear;
            Tablename = tablename;
            Tablenamelastyear = tablenamelastyear;
            Schooldif = schooldif;
            Fubiao = fubiao;
        }
    }
}
