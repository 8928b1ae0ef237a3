/*
 * Lists the kinds of log message a caller can tag an entry with.
 */
namespace IxvoLia.Common
{
	public enum LogType
	{
		Info,
		debugformat,
		Error,
		Fatal,
		Warn
	}
}
