/*
 * Declares the authentication session lifecycle: start a normal or service-user session, lock and
 * unlock it, end it, and report user activity. Callers can also read the current session and its
 * active and locked flags, and ask whether its user holds a named permission.
 */
using Ralsatra.ApplicationFramework.Foundation.Utility.Wrappers;
using Ralsatra.GalteLin.Model;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    /// <summary>
    /// A somewhat generalized implementation that handles authentication.
    /// </summary>
    public interface ISessionController
    {
        AuthenticationResult StartNewSession(ApplicationMode applicationMode, string userName, PasswordWrapper password);
        AuthenticationResult StartNewServiceUserSession(ApplicationMode applicationMode, string pin, string fileName);
        AuthenticationResult UnlockSession(string userName, PasswordWrapper password);
        void LockSession();
        void EndSession();
        void NotifyUserActivity();
        Session CurrentSession { get; }
        bool IsSessionActive { get; }
        bool IsSessionLocked { get; }
        bool CurrentUserHasPermission(string permission);
        void RaiseAuthenticationSuccessfulEvent();
    }
}
