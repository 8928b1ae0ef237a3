namespace Beldevo.Year_2017_Rep.View
{
    public class IndexInterpretationFormatHelper
    {
        public static string GetToolTipFormatedString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            string fstr = string.Empty;
            char[] charArr = str.ToCharArray();
            for (int i = 0; i < charArr.Length; i++)
            {
                // A break follows the characters at indexes 20, 40 and so on, so a 45-character
                // string becomes lines of 21, 20 and 4.
                if (i != 0 && i % 20 == 0)
                {
                    fstr = fstr + charArr[i].ToString() + ("\r\n");
                }
                else
                {
                    fstr += charArr[i].ToString();
                }
            }
            return fstr;
        }
    }
}
