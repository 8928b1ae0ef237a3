/*
 * Checks one region code with the same rules as the list check: a digit prefix, a length of 2, 4,
 * 6 or 9, and a DQDM prefix unless DQDM is empty or begins with "00". ValidateContains99A
 * separately rejects 9-character codes ending in 99A, 99B or 99C. SearchRegionCodeOrNameValidation
 * checks search-box text, which may be a code or a name. All-nines input passes, and numeric input
 * must begin with DQDM unless DQDM is empty or exactly "00". Non-numeric text passes unchecked.
 */
using System;
using System.Text.RegularExpressions;
using IxvoLia.Common.Validation;

namespace Beldevo.Year_2017_Rep.Common.Validation
{
    public class RegionCodeValidation : ValidationBase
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
                // Trimming lets surrounding spaces through, so " 1101 " is checked as "1101".
                value = value.Trim();
                int length = value.Length;
                if (length >= 1)
                {
                    string preCode = value.Substring(0, length > 2 ? 2 : length);
                    if (!preRegex.IsMatch(preCode))
                    {
                        Message = "地区代码起始两位必须为数字";
                        return false;
                    }
                }
                if (length > 9)
                {
                    Message = "地区代码最长为9位";
                    return false;
                }
                switch (length)
                {
                    case 2:
                    case 4:
                    case 6:
                    case 9:
                        //本级获取到的地区代码开头两位有县区、副省级、省级、国务院判断
                        if (!string.IsNullOrEmpty(this.DQDM) && !this.DQDM.StartsWith("00") && !value.StartsWith(this.DQDM))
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
            return true;
        }

        public bool ValidateContains99A(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value = value.Trim();
                int length = value.Length;
                // Only 9-character codes are tested: "12345699A" is rejected, while the
                // 8-character "1234599A" passes.
                if (value.Length == 9)
                {
                    if ((value.EndsWith("99A") || value.EndsWith("99B") || value.EndsWith("99C")))
                    {
                        Message = string.Format("地区代码错误");
                        return false;
                    }
                }
            }
            return true;
        }
    }

    //用于 查询的搜索框验证
    public class SearchRegionCodeOrNameValidation : ValidationBase
    {
        public string DQDM
        {
            get { return _DQDM; }
            set { _DQDM = value; }
        }
        /// <summary>
        /// Starts empty, so the prefix rule is skipped until DQDM is assigned.
        /// </summary>
        private string _DQDM = string.Empty;

        public override bool Validate(string value)
        {
            // Blank input makes CheckForNumber99999 false, so it falls through; "999" passes here
            // whatever DQDM is.
            if (CheckHelper.CheckForNumber99999(value))
            {
                return true;
            }

            // Only the exact value "00" switches the rule off here, unlike the StartsWith("00")
            // test in RegionCodeValidation; with DQDM "11", "1201" fails and "abc" passes because
            // it is not numeric.
            if (!string.IsNullOrEmpty(DQDM) && DQDM != "00" && CheckHelper.CheckForNumber(value) && !value.StartsWith(this.DQDM))
            {
                Message = string.Format("地区代码需要以{0}开始", DQDM);
                return false;
            }
            return true;
        }
    }
}
