/*
 * Defines a message-less exception built only through its parameterless constructor.
 */
namespace Alsafen.Data
{
	public class AccountNotFoundException : System.Exception
	{
		public AccountNotFoundException()
		{
		}
	}
}
