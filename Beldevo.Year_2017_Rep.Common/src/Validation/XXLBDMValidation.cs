/*
 * Validates a school category code: null or empty input returns true at once, and other values are
 * compared against a minimum length of one before returning true.
 */
using IxvoLia.Common.Validation;

namespace Beldevo.Year_2017_Rep.Common.Validation
{
    /// <summary>
    /// 学校类别代码 长度不小于1位,不检查重复，因此冉是可以重复
    /// </summary>
    public class XXLBDMValidation : ValidationBase
    {
        public override bool Validate(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(value))
            {
                if (value.Length < 1)
                {
                    Message = "学校类别代码长度不小于1位";
                    return false;
                }
            }

            return true;
        }
    }
}
