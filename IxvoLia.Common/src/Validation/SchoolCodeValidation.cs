/*
 * Checks a school code's length and records an error message when it fails.
 */
using System;

namespace IxvoLia.Common.Validation
{
	public class SchoolCodeValidation : ValidationBase
	{
		public override bool Validate(string value)
		{
			bool result;
			value = value.Trim();
			// A code that is empty after trimming passes; a 10-character code fails.
			if (!string.IsNullOrEmpty(value) && value.Length != 11)
			{
				this.Message = "学校代码格式错误";
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
	}
}
