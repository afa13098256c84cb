/*
 * Exception with a caller-given message; GetSingleEntryModel throws it when no rows are parsed.
 */
namespace Alsafen.Data
{
	public class EntryNotFoundException : System.Exception
	{
		public EntryNotFoundException(string message)
			: base(message)
		{
		}
	}
}
