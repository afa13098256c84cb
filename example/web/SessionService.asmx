<%@ WebService Language="C#" Class="Alsafen.Example.Web.SessionService" %>

using System.Web.Services;
using Alsafen.Security;
using Alsafen.Security.SessionMgmt;
using Alsafen.Security.Web.Generic;

namespace Alsafen.Example.Web
{
	/// <summary>
	/// The example's user: a name.
	/// </summary>
	public class ExampleUser : IUser
	{
		public string Name;
	}

	/// <summary>
	/// An example web service whose Whoami needs a logged-in session.
	/// </summary>
	public class SessionService : WebServiceBase<ExampleUser>
	{
		/// <summary>
		/// Records the user of this session.
		/// </summary>
		[WebMethod(EnableSession = true)]
		public string Login(string name)
		{
			SessionManagement.Set(Session.SessionID, new ExampleUser { Name = name });
			return name;
		}

		/// <summary>
		/// Gets the name of the user logged in to this session.
		/// </summary>
		[WebMethod(EnableSession = true)]
		public string Whoami()
		{
			return AuthenticateSession().Name;
		}
	}
}
