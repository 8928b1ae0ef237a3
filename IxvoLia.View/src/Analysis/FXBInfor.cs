/*
 * Holds six values in public fields, one per constructor argument; the only constructor sets every
 * field, so the zero, empty-string and false field defaults are always overwritten.
 */
using IxvoLia.DataAccess;

namespace IxvoLia.View.Analysis
{
    public class FXBInfor
    {
        public int Znum=0;
        public int Znumlastyear = 0;
        public string Tablename = string.Empty;
        public string Tablenamelastyear = string.Empty;
        public string Schooldif = string.Empty;
        public bool Fubiao = false;
        public FXBInfor(int znum, int znumlastyear, string tablename,
          string tablenamelastyear, string schooldif, bool fubiao)
        {
            this.Znum = znum;
            this.Znumlastyear = znumlastyear;
            this.Tablename = tablename;
            this.Tablenamelastyear = tablenamelastyear;
            this.Schooldif = schooldif;
            this.Fubiao = fubiao;
        }
    }
}
