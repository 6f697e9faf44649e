/*
 * Declares service-user authentication: checking a PIN against a file name, unlocking a session
 * with two PINs, and hashing a PIN.
 */
using Ralsatra.GalteLin.Model;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    public interface IServiceUserAuthenticationService
    {
        AuthenticationResult CheckCredentials(string pin, string fileName);

        AuthenticationResult UnlockServiceUserSession(string unlockPin, string sessionPin);

        string GetHashedPin(string pin);
    }
}
