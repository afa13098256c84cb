/*
 * Checks that a user stored in SessionManagement under a session ID comes back as the same object
 * from WebServiceBase's AuthenticateSession. An unknown ID must throw
 * SessionNotAuthenticatedException. NamedUserService exposes AuthenticateSession through a public
 * static method so the test can call it.
 */
using Alsafen.Security;
using Alsafen.Security.SessionMgmt;
using Alsafen.Security.Web;
using Alsafen.Security.Web.Generic;
using Xunit;

namespace Alsafen.Tests
{
    public class NamedUser : IUser
    {
        public string Name;
    }

    public class NamedUserService : WebServiceBase<NamedUser>
    {
        public static NamedUser Authenticate(string sessionID)
        {
            return AuthenticateSession(sessionID);
        }
    }

    public class WebServiceTests
    {
        [Fact]
        public void AuthenticateSessionGivesTheSessionsUser()
        {
            var user = new NamedUser { Name = "ada" };
            SessionManagement.Set("session-of-ada", user);

            Assert.Same(user, NamedUserService.Authenticate("session-of-ada"));
            Assert.Throws<SessionNotAuthenticatedException>(() => NamedUserService.Authenticate("session-of-nobody"));
        }
    }
}
