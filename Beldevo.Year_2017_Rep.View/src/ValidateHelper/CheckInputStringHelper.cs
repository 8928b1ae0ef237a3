/*
 * Checks a free-text entry after trimming. It needs at least four characters at code point 128 or
 * above that are not in a fixed punctuation set, and those characters together must not equal one
 * fixed phrase. On failure it returns false with a message; on success it returns true with a null
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Beldevo.Year_2017_Rep.View.ValidateHelper
{
    public class CheckInputStringHelper
    {//计算所有文字个数，
        public static bool CheckInputString(string inputString, out string OutputMessage)
        {
            bool flag = true;
            if (inputString != null)
            {
                inputString = inputString.Trim();
            }
            if (string.IsNullOrEmpty(inputString) || (!(string.IsNullOrEmpty(inputString)) && inputString.Length < 4))
            {
                OutputMessage = "至少输入4个汉字";
                flag = false;
            }
            else
            {
                List<char> punctuation = "[，。；？~！：‘“”’【】（）]".ToList();
                // Characters below 128 are not counted. For example, "abcd中文" has eight characters
                // but yields two counted ones, so it fails with the first message.
                List<char> lettercount = inputString.ToList().FindAll(e => e >= 128 && (punctuation.Contains(e) == false));
                if (lettercount.Count < 4)
                {
                    OutputMessage = "至少输入4个汉字";
                    flag = false;
                }
                else if (new string(lettercount.ToArray()) == "情况属实")
                {
                    OutputMessage = "不得只是“情况属实”";
                    flag = false;
                }
                else
                {
                    OutputMessage = null;
                    flag = true;
                }

            }
            return flag;
        }
    }
}
