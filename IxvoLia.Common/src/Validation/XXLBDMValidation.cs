/*
 * Validates a school category code, recording a length message on failure; null or empty values
 * pass.
 */
namespace IxvoLia.Common.Validation
{
	public class XXLBDMValidation : ValidationBase
	{
		public override bool Validate(string value)
		{
			bool result;
			// Null is handled here, before any length is read.
			if (string.IsNullOrEmpty(value))
			{
				result = true;
			}
			else
			{
				if (!string.IsNullOrEmpty(value) && value.Length < 1)
				{
					this.Message = "学校类别代码长度不小于1位";
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}
	}
}
