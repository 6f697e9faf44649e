using System.Collections.Generic;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    public interface IPermissionProvider
    {
        /// <summary>
        /// Returns the permissions for the given set of roles.
        /// </summary>
        IEnumerable<string> GetPermissions(IEnumerable<string> roles);

        /// <summary>
        /// Returns true if the user with the specified roles is required to specify an email address. False
        /// if the email can be omitted.
        /// </summary>
        /// <param name="roles">The roles of the user</param>
        bool IsEmailMandatory(IEnumerable<string> roles);

        /// <summary>
        /// Takes no permission name, unlike ISessionController.CurrentUserHasPermission.
        /// </summary>
        bool CurrentUserHasPermission();
    }
}
