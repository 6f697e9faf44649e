using System;
using Ralsatra.GalteLin.Model;

namespace Ralsatra.GalteLin.Services
{
    public interface ISecurityConfiguration
    {
        string ApplicationName { get; }
        string ApplicationVersion { get; }
        Uri ApplicationLogoIcon { get; }
        string LoginApplicationName { get; }
        /// <summary>
        /// How long a session may stay idle before it is locked.
        /// </summary>
        TimeSpan AutoLockTimeSpan { get; }
        string LastLoggedInUser { get; set; }
        PasswordPolicyType PasswordPolicyType { get; }
        /// <summary>
        /// How many earlier passwords are kept per user for the reuse check.
        /// </summary>
        int PasswordHistoryCount { get; }
    }
}
