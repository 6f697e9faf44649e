using System.Collections.Generic;

namespace Ralsatra.GalteLin.Model
{
    /// <summary>
    /// The outcome of an authentication request: its status and, when the user was signed in, the
    /// user and the user's roles.
    /// </summary>
    public class AuthenticationResult
    {
        public AuthenticationResult(AuthenticationStatus status)
            : this(status, null, new string[0])
        {
        }

        public AuthenticationResult(AuthenticationStatus status, UserInfo userInformation, IEnumerable<string> roles)
        {
            this.Status = status;
            this.UserInformation = userInformation;
            this.Roles = roles;
        }

        public AuthenticationStatus Status { get; private set; }

        public UserInfo UserInformation { get; private set; }

        public IEnumerable<string> Roles { get; private set; }
    }
}
