/*
 * Declares the user membership operations this code uses from System.Web.Security: listing,
 * fetching, creating, updating, deleting and validating users, plus two password rules.
 */
using System.Web.Security;

namespace Ralsatra.GalteLin.Wrapper
{
    public interface IMembershipWrapper
    {
        MembershipUserCollection GetAllUsers();

        MembershipUser GetUser(string userName);

        /// <summary>
        /// The outcome of creating a user comes back in the out status, alongside the returned
        /// user.
        /// </summary>
        MembershipUser CreateUser(string userName, string password, string email, string passwordQuestion, string passwordAnswer,bool isApproved, out MembershipCreateStatus status);

        void UpdateUser(MembershipUser user);

        void DeleteUser(string userName);

        bool ValidateUser(string username, string password);

        /// <summary>The provider's password rules, which it checks as a password is set.</summary>
        int MinRequiredPasswordLength { get; }

        int MinRequiredNonAlphanumericCharacters { get; }
    }
}
