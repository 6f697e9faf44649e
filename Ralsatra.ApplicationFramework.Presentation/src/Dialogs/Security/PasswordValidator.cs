using System.Linq;
using Ralsatra.GalteLin.Model;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    /// Checks a new password against the password policy: the strict policy asks for at least
    /// eight characters with an upper-case letter, a lower-case letter and a digit; the soft
    /// policy for at least four characters; no policy, and the policy that allows no password,
    /// accept any password.
    /// </summary>
    public static class PasswordValidator
    {
        public static bool Validate(string password, PasswordPolicyType passwordPolicyType)
        {
            switch (passwordPolicyType)
            {
                case PasswordPolicyType.Strict:
                    return password.Length >= 8
                        && password.Any(char.IsUpper)
                        && password.Any(char.IsLower)
                        && password.Any(char.IsDigit);
                case PasswordPolicyType.Soft:
                    return password.Length >= 4;
                default:
                    return true;
            }
        }
    }
}
