/*
 * Validates a comma-separated list of region codes, splitting on both the ASCII comma and the
 * full-width comma. Each item must begin with digits in its first two characters and have a length
 * of 2, 4, 6 or 9. When DQDM is set and does not begin with "00", each item must also begin with
 * DQDM. The first failing item sets Message and stops the check, and null or empty input passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLia.Common.Validation;
using System.Text.RegularExpressions;

namespace Beldevo.Year_2017_Rep.Common.Validation
{
    public class MultiSelectedRegionCodeValidation : ValidationBase
    {
        public static Regex preRegex = new Regex(@"^\d+$"); 
        /// <summary>
        /// 用本地存储替代
        /// </summary>
        /// 
        public string DQDM { get; set; }

        /// <summary>
        /// 一般需求 2/4/6级地区，地方则是顺序添加，如果全是99唯一，冉是可以重复
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool Validate(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // Only the whole string is trimmed, so items keep their inner spaces: in "11, 12"
                // the second item " 12" fails the digit check.
                List<string> list = value.Trim().Split(new Char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (string item in list)
                {
                    int length = item.Length;
                    if (length >= 1)
                    {
                        // Takes up to two characters, so a one-character item such as "5" is
                        // checked alone and then fails on length.
                        string preCode = item.Substring(0, length > 2 ? 2 : length);
                        if (!preRegex.IsMatch(preCode))
                        {
                            Message = "地区代码起始两位必须为数字";
                            return false;
                        }
                    }
                    // The prefix check runs before the length checks, so "A1" reports the digit
                    // message, not the format message.
                    if (length > 9)
                    {
                        Message = "地区代码最长为9位";
                        return false;
                    }
                    // Lengths 1, 3, 5, 7 and 8 fall to the default branch; a 9-character item has
                    // only its first two characters checked for digits.
                    switch (length)
                    {
                        case 2:
                        case 4:
                        case 6:
                        case 9:
                            //本级获取到的地区代码开头两位有县区、副省级、省级、国务院判断
                            if (!string.IsNullOrEmpty(this.DQDM) && !this.DQDM.StartsWith("00") && !item.StartsWith(this.DQDM))
                            {
                                Message = string.Format("地区代码需要以{0}开始", DQDM);
                                return false;
                            }
                            break;
                        default:
                            Message = "地区代码格式不正确";
                            return false;
                    }
                }
            }
            return true;
        }
   
    
    }
}
