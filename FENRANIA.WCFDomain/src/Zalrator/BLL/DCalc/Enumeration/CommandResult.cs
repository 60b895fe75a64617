/*
 * Holds an operation's outcome: Result is 0 by default, or -1 with Message when built from an
 * error text.
 */
namespace Zalrator.BLL.DCalc.Enumeration
{
	public class CommandResult
	{
		public CommandResult()
		{
			Result = 0;
		}

		public CommandResult(string errorMessage)
		{
			Result = -1;
			Message = errorMessage;
		}

		public int Result { get; set; }
		public string Message { get; set; }
		public string Source { get; set; }
	}
}
