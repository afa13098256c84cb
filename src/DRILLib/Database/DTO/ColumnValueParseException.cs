/*
 * Exception whose only constructor requires a message, passed to System.Exception.
 */
namespace DRILLib.Database.DTO
{
	public class ColumnValueParseException : System.Exception
	{
		public ColumnValueParseException(string message)
			: base(message)
		{
		}
	}
}
