/*
 * Plain data holder that pairs a current and a last-year number and table name with a Schooldif
 * string and a Fubiao flag; the constructor sets every field.
 */
namespace Beldevo.Module2015.FxbAnalysis
{
    public class FXBInfor
    {
        public int Znum;
        public int Znumlastyear;
        public string Tablename;
        public string Tablenamelastyear;
        public string Schooldif;
        public bool Fubiao;

        /// <summary>
        /// Fubiao is false when the caller leaves it out.
        /// </summary>
        public FXBInfor(int znum, int znumlastyear, string tablename, string tablenamelastyear, string schooldif, bool fubiao = false)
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
