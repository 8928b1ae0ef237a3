namespace IxvoLia.Common.Validation
{
	/// <summary>
	/// 隶属关系代码: empty is accepted; otherwise the code is a number that fits the short the
	/// lsgxdm column holds, since the controls look it up with short.Parse once it passes.
	/// </summary>
	public class LSGXDMValidation : ValidationBase
	{
		public override bool Validate(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return true;
			}
			short code;
			if (!short.TryParse(value, out code))
			{
				this.Message = "隶属关系代码格式错误";
				return false;
			}
			return true;
		}
	}
}
