namespace Alsafen.Security
{
	/// <summary>
	/// The user of an authenticated session.
	/// </summary>
	public interface IUser
	{
	}
}
