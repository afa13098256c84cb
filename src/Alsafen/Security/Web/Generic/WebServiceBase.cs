using System.Web.Services;
using System.Web;
using Alsafen.Security.SessionMgmt;
using System.Web.Services.Protocols;

namespace Alsafen.Security.Web.Generic
{
	/// <summary>
	/// This class is used as a basis for all other Web Services which require a session.
	/// To implement the session you can choose between sql session management or web managed (out of the box or your own code).
	/// Each web service function which inherits this class requires an authenticated session. (Web service functions 
	/// which allow unauthenticated access should not inherit this class.)
	/// </summary>
	public class WebServiceBase<T> : WebService where T : IUser
	{
		protected static T AuthenticateSession(string sessionID)
		{
			// Throws SessionNotAuthenticatedException for an unknown session, and
			// InvalidCastException when the stored user is not a T.
			return (T)SessionManagement.Get(sessionID);
		}

		protected T AuthenticateSession()
		{
			// Session is only available when session state is enabled for the calling web method.
			return AuthenticateSession(Session.SessionID);
		}
	}
}
