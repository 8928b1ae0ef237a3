/*
 * Validates free-text input. After trimming it must be at least four characters long. It must
 * contain at least four characters above code 127 that are not in the listed punctuation, and
 * those characters joined must not be exactly 情况属实.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxvoLia.View.ValidateHelper
{
    public class CheckInputStringHelper
    {

        //检查输入的文本是否为四字及以上的汉字  非汉字不能算到总和里
        public static bool CheckInputString(string inputString, out string OutputMessage)
        {
            bool Check = true;
            if (inputString != null)
            {

                inputString = inputString.Trim();
            }

            if (string.IsNullOrEmpty(inputString) || (!string.IsNullOrEmpty(inputString) && inputString.Length < 4))
            {
                OutputMessage = "至少输入4个汉字";
                Check = false;
            }
            else
            {
                //标点符号
                List<char> punctuation = "[，。；？~！：‘“”’【】（）]".ToList();
                //去除标点符号
                List<char> chars = inputString.ToList().FindAll(e => e > 127 && !punctuation.Contains(e));
                // Any character above 127 counts, not only Chinese ones. For "ab情况。" only 情况
                // remains, so the count is 2 and the input fails.
                if (chars.Count < 4)
                {
                    OutputMessage = "至少输入4个汉字";
                    Check = false;

                }
                else if (new string(chars.ToArray()) == "情况属实")
                {
                    OutputMessage = "不得只是“情况属实”";
                    Check = false;
                }
                else
                {
                    // A null message means the input passed.
                    OutputMessage = null;
                    Check = true;
                }
            }
            return Check;
        }
    }
}
