/*
 * Declares the operations that check a user's credentials and change, set or reset a password,
 * each reporting its outcome in an AuthenticationResult.
 */
using Ralsatra.GalteLin.Model;
namespace Ralsatra.GalteLin.Services
{
    public interface IAuthenticationService
    {
        /// <summary>
        /// The password comes before the user name here.
        /// </summary>
        AuthenticationResult CheckCredentials(string password, string userName);
        AuthenticationResult ChangePassword(string oldPassword, string newPassword, string userName);
        AuthenticationResult SetPassword(string newPassword, string userName);
        AuthenticationResult ResetPassword(string newPassword, string userName);
    }
}
