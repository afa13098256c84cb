/*
 * Exception, with or without a message; GetSingleEntryModel throws it when several rows are
 * parsed.
 */
namespace Alsafen.Data
{
	public class TooManyEntriesFoundException : System.Exception
	{
		public TooManyEntriesFoundException()
		{
		}

		public TooManyEntriesFoundException(string message)
			: base(message)
		{
		}
	}
}
