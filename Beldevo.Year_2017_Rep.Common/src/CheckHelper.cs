/*
 * Static input checks for form fields, each working on a plain string or on the Text of a WPF
 * TextBox. The checks chain: CheckForTelnum calls CheckForNumber(TextBox), which first rejects
 * blank text through CheckForNull(TextBox), and both string checks for digits start with
 * CheckForNull(string). Both CheckForSpecialChar overloads read the shared Specialchar array, so
 * changing that array changes what they report.
 */
using System;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.Common
{
    public class CheckHelper
    {
        //    以下字符是特殊字符：\  %
        public static Char[] Specialchar = new Char[] { '\\', '%' };

        /// <summary>
        /// 判断字符串是否为数字
        /// </summary>
        /// <param name="str_text">要检查的字符串</param>
        /// <returns>true为数字，false为非数字</returns>
        public static bool CheckForNumber(string str_text)
        {
            // Blank or whitespace-only input counts as not a number, so an empty string returns
            // false instead of passing the empty loop.
            if (CheckForNull(str_text))
            {
                return false;
            }
            else
            {
                for (int i = 0; i != str_text.Length; i++)
                {
                    // char.IsNumber accepts any Unicode numeric character, not only ASCII 0-9, and
                    // the text is not trimmed here, so " 12" fails on its leading space.
                    if (!char.IsNumber(str_text, i))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True only when the text is non-blank and every character is '9': "9" and "99999" pass,
        /// while "909" and "" fail.
        /// </summary>
        public static bool CheckForNumber99999(string str_text)
        {
            if (CheckForNull(str_text))
            {
                return false;
            }

            for (int i = 0; i != str_text.Length; i++)
            {
                if (str_text[i] != '9')
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 判断文本框中的内容是否为数字
        /// </summary>
        /// <param name="tb">需要检查的文本框</param>
        /// <returns>true为数字，false为非数字</returns>
        public static bool CheckForNumber(TextBox tb)
        {
            if (CheckForNull(tb))
            {
                return false;
            }

            // Blankness is judged after trimming, but the digit loop runs over the untrimmed text,
            // so "12 " passes CheckForNull and then fails here.
            string str_Obj = tb.Text;
            for (int i = 0; i != str_Obj.Length; i++)
            {
                if (!char.IsNumber(str_Obj, i))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 判断文本框中的输入是否为空,为空则返回True,不为空返回False
        /// </summary>
        /// <param name="str">字符串类型对象</param>
        /// <returns></returns>
        public static bool CheckForNull(string str)
        {
            if (str == null || str.Trim().Length == 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 判断文本框中的输入是否为空
        /// </summary>
        /// <param name="tb">需要检查的文本框</param>
        /// <returns></returns>
        public static bool CheckForNull(TextBox tb)
        {
            if (tb.Text.Trim().Length == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 判断文本框中是否含有特殊字符,选择true
        /// </summary>
        /// <param name="tb">需要检查的文本框</param>
        /// <returns></returns>
        public static bool CheckForSpecialChar(TextBox tb)
        {
            string str = tb.Text;
            for (int i = 0; i != str.Length; i++)
            {
                for (int j = 0; j < Specialchar.Length; j++)
                {
                    if (str[i] == Specialchar[j])
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans left to right and returns the first special character found as a string, or null
        /// when there is none; for the text a%b\ the result is "%".
        /// </summary>
        public static string CheckForSpecialChar(string strText)
        {
            for (int i = 0; i != strText.Length; i++)
            {
                for (int j = 0; j < Specialchar.Length; j++)
                {
                    if (strText[i] == Specialchar[j])
                        return Specialchar[j].ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// 检查文本框的长度是否超过length
        /// </summary>
        /// <param name="tb">需要检查的文本框</param>
        /// <param name="length">需要检查的长度</param>
        /// <returns>true为不超过，false为超过</returns>
        public static bool CheckForLength(TextBox tb, int length)
        {
            // Only the trimmed text is measured: with length 3, "  abc  " returns true and "abcd"
            // returns false.
            if (tb.Text.Trim().Length > length)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 获取当前日期
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentDate()
        {
            // Uses the local date with a four-digit year and a two-digit month and day, joined by
            // hyphens.
            return DateTime.Today.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 检测电话号码
        /// </summary>
        /// <param name="tb">电话号码文本框</param>
        /// <returns></returns>
        public static bool CheckForTelnum(TextBox tb)
        {
            if (!CheckForNumber(tb))
            {
                return false;
            }

            string telnum = tb.Text.Trim();
            // Requires exactly 11 characters with '1' first and '3', '5' or '8' second, so
            // "13000000000" passes and "17000000000" fails.
            if ((11 == telnum.Length) && (telnum[0] == '1'))
            {
                if (telnum[1] == '3' || telnum[1] == '5' || telnum[1] == '8')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 将对象转换为字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetString(object obj)
        {
            // Null becomes string.Empty, so callers can use the result without a null check.
            if (obj != null)
            {
                return obj.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
