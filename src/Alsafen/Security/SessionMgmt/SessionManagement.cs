using System.Collections.Concurrent;
using Alsafen.Security.Web;

namespace Alsafen.Security.SessionMgmt
{
	/// <summary>
	/// Keeps the users of the authenticated sessions in memory, shared by all requests.
	/// </summary>
	public static class SessionManagement
	{
		/// <summary>
		/// There is one map for the whole process, and concurrent requests read and write it
		/// without explicit locks.
		/// </summary>
		private static readonly ConcurrentDictionary<string, IUser> users = new ConcurrentDictionary<string, IUser>();

		/// <summary>
		/// Records the user that logged in to the session.
		/// </summary>
		public static void Set(string sessionID, IUser user)
		{
			// The indexer adds or replaces, so a second login to a session replaces its user. A
			// null sessionID throws.
			users[sessionID] = user;
		}

		/// <summary>
		/// Gets the user authenticated for the session.
		/// </summary>
		/// <exception cref="SessionNotAuthenticatedException">Nobody logged in to the session.</exception>
		public static IUser Get(string sessionID)
		{
			IUser user;
			// Null is checked first because TryGetValue throws on a null key.
			if (sessionID == null || !users.TryGetValue(sessionID, out user))
				throw new SessionNotAuthenticatedException("Session " + sessionID + " is not authenticated");
			return user;
		}
	}
}
