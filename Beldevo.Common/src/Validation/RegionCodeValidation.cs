/*
 * Checks a region code against length and prefix rules, storing a reason in Message on failure.
 * Null, empty or whitespace-only input passes, since all checks sit inside the non-empty branch.
 * The value is trimmed first. Its leading digits, its length of 2, 4, 6 or 9, and the DQDM prefix
 * are then checked in that order.
 */
using System;
using System.Text.RegularExpressions;
using IxvoLia.Common.Validation;

namespace Beldevo.Common.Validation
{
    public class RegionCodeValidation : ValidationBase
    {
        /// <summary>
        /// Matches one or more digits; it is applied only to the first two characters.
        /// </summary>
        public static Regex preRegex = new Regex(@"^\d+$");
        public string DQDM { get; set; }

        public override  bool Validate(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value = value.Trim();
                var len = value.Length;

                if (len >= 1)
                {
                    // Takes at most two characters, so "5" yields "5" and "110105" yields "11".
                    var pre = value.Substring(0, len > 2 ? 2 : len);
                    if (!preRegex.IsMatch(pre))
                    {
                        Message = "地区代码起始两位必须为数字";
                        return false;
                    }
                }

                // Runs before the length switch, so a ten-digit code gets this message rather than
                // the generic format message.
                if (len > 9)
                {
                    Message = "地区代码最长为9位";
                    return false;
                }

                // A single-digit code passes the prefix check but fails here.
                switch (len)
                {
                    case 2:
                    case 4:
                    case 6:
                    case 9:
                        if (!string.IsNullOrEmpty(DQDM))
                        {
                            // A DQDM beginning with "00" disables the prefix check. For example,
                            // with DQDM "11", "110105" passes and "120105" fails.
                            if (!DQDM.StartsWith("00"))
                            {
                                if (!value.StartsWith(DQDM))
                                {
                                    Message = string.Format("地区代码需要以{0}开始", DQDM);
                                    return false;
                                }
                            }
                        }

                        break;
                    default:
                        Message = "地区代码格式不正确";
                        return false;
                }
            }

            return true;
        }
    }
}
