/*
 * Holds profile property names as constants whose text matches their identifiers, for passing
 * wherever a property is named by string.
 */
namespace Ralsatra.GalteLin.Services
{
    public static class ProfileFields
    {
        public const string FirstName = "FirstName";
        public const string LastName = "LastName";
        public const string PasswordExpired = "PasswordExpired";
        public const string PasswordHistory = "PasswordHistory";
    }
}
