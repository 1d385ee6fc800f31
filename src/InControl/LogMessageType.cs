/*
 * Severity levels for log messages: Info, Warning and Error.
 */
namespace InControl
{
	public enum LogMessageType
	{
		Info,
		Warning,
		Error
	}
}
