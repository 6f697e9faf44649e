/*
 * Passes each call straight to the static Membership class, which uses the provider set in the
 * application's configuration. This lets the services work against IMembershipWrapper and be given
 * another implementation.
 */
#region Using Directives

using System.Web.Security;

#endregion

namespace Ralsatra.GalteLin.Wrapper
{
    /// <summary>
    /// Hands the calls on to the configured membership provider through <see cref="Membership"/>.
    /// </summary>
    public class MembershipWrapper : IMembershipWrapper
    {
        #region IMembershipWrapper Members

        public MembershipUserCollection GetAllUsers()
        {
            return Membership.GetAllUsers();
        }

        public MembershipUser GetUser(string userName)
        {
            // Membership.GetUser returns null for an unknown name, and the services check for that
            // rather than catching an exception.
            return Membership.GetUser(userName);
        }

        public MembershipUser CreateUser(string userName, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, out MembershipCreateStatus status)
        {
            return Membership.CreateUser(userName, password, email, passwordQuestion, passwordAnswer, isApproved, out status);
        }

        public void UpdateUser(MembershipUser user)
        {
            Membership.UpdateUser(user);
        }

        public void DeleteUser(string userName)
        {
            Membership.DeleteUser(userName);
        }

        public bool ValidateUser(string username, string password)
        {
            return Membership.ValidateUser(username, password);
        }

        /// <summary>
        /// Both minimums are read from the configured provider on each get. AuthenticationService
        /// checks new passwords against them before it resets a password.
        /// </summary>
        public int MinRequiredPasswordLength
        {
            get { return Membership.MinRequiredPasswordLength; }
        }

        public int MinRequiredNonAlphanumericCharacters
        {
            get { return Membership.MinRequiredNonAlphanumericCharacters; }
        }

        #endregion
    }
}
