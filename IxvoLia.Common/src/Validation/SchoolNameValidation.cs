/*
 * Requires a nonblank school name, recording an error message otherwise.
 */
using System;

namespace IxvoLia.Common.Validation
{
	public class SchoolNameValidation : ValidationBase
	{
		public override bool Validate(string value)
		{
			bool result;
			// Trimming makes a whitespace-only name count as empty.
			value = value.Trim();
			if (value.Length == 0)
			{
				this.Message = "学校名称不能为空";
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
