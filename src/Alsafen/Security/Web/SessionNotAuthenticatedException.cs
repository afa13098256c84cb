/*
 * Defines an exception type that only forwards an optional message to Exception.
 */
using System;

namespace Alsafen.Security.Web
{
	public class SessionNotAuthenticatedException : Exception
	{
		public SessionNotAuthenticatedException() : base() {}
		public SessionNotAuthenticatedException(string message) : base(message) {}
	}
}
