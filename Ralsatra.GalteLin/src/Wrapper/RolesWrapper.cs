/*
 * Forwards each call unchanged to the static Roles class, which acts through the role provider
 * named in the configuration; the wrapper keeps no state of its own.
 */
#region Using Directives

using System.Collections.Generic;
using System.Web.Security;

#endregion

namespace Ralsatra.GalteLin.Wrapper
{
    /// <summary>
    /// Hands the calls on to the configured role provider through <see cref="Roles"/>.
    /// </summary>
    public class RolesWrapper : IRolesWrapper
    {
        #region IRolesWrapper Members

        public IEnumerable<string> GetAllRoles()
        {
            // The string array from Roles is returned as the enumerable, without a copy.
            return Roles.GetAllRoles();
        }

        public void AddUserToRole(string userName, string role)
        {
            Roles.AddUserToRole(userName, role);
        }

        public void RemoveUserFromRole(string userName, string role)
        {
            Roles.RemoveUserFromRole(userName, role);
        }

        public IEnumerable<string> GetRolesForUser(string userName)
        {
            return Roles.GetRolesForUser(userName);
        }

        #endregion
    }
}
