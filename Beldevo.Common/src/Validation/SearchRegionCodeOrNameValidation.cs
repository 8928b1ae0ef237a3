/*
 * Validates a search term that may be a region code or a name. It returns false only when DQDM is
 * set, is not exactly "00", CheckHelper.CheckForNumber accepts the value, and the value does not
 * start with DQDM.
 */
using System;
using Beldevo.Year_2017_Rep.Common;
using IxvoLia.Common.Validation;

namespace Beldevo.Common.Validation
{
    public class SearchRegionCodeOrNameValidation:ValidationBase
    {
        private string _DQDM = string.Empty;
        public  string DQDM {
            get
            {
                return _DQDM;
            }
            set
            {
                _DQDM = value;
            }
        
        }

        public override  bool Validate(string value)
        {
            // 全国
            if (CheckHelper.CheckForNumber99999(value))
                return true;

            // Unlike RegionCodeValidation, the value is not trimmed, and only an exact "00" lifts
            // the prefix rule.
            if (!string.IsNullOrEmpty(DQDM) && DQDM != "00" && CheckHelper.CheckForNumber(value) && (!(value.StartsWith(DQDM))))
            {
                Message = string.Format("地区代码需要以{0}开始", DQDM);
                return false;
            }
            return true;
        }
    }
}
