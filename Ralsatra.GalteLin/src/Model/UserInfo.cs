/*
 * Carries one account's data from the stores to callers. The name, last sign-in, activation and
 * service-user flag are fixed when it is built, while names, e-mail and password history are set
 * afterwards.
 */
using System;

namespace Ralsatra.GalteLin.Model
{
    /// <summary>
    /// A user account as the user management gives it out.
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// Makes an ordinary account, so the service-user flag is false.
        /// </summary>
        public UserInfo(string userName, DateTime lastLoginDate, bool isActivated)
            : this(userName, lastLoginDate, isActivated, false)
        {
        }

        public UserInfo(string userName, DateTime lastLoginDate, bool isActivated, bool isServiceUser)
        {
            this.UserName = userName;
            this.LastLoginDate = lastLoginDate;
            this.IsActivated = isActivated;
            this.IsServiceUser = isServiceUser;
        }

        public string UserName { get; private set; }

        public DateTime LastLoginDate { get; private set; }

        public bool IsActivated { get; private set; }

        public bool IsServiceUser { get; private set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Stays null unless a caller sets it.
        /// </summary>
        public PasswordHistory PasswordHistory { get; set; }
    }
}
