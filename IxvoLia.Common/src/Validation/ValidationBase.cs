/*
 * Base validator whose Validate accepts everything; subclasses override it and set Message.
 */
namespace IxvoLia.Common.Validation
{
	public abstract class ValidationBase
	{
		public string Message
		{
			get;
			set;
		}

		public virtual bool Validate(string value)
		{
			return true;
		}
	}
}
