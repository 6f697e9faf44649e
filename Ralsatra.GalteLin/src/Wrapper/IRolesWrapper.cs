/*
 * Declares role operations: listing every role or one user's roles, and adding a user to a role or
 * removing them from it.
 */
using System.Collections.Generic;

namespace Ralsatra.GalteLin.Wrapper
{
    public interface IRolesWrapper
    {
        IEnumerable<string> GetAllRoles();
        void AddUserToRole(string userName, string role);
        void RemoveUserFromRole(string userName, string role);
        IEnumerable<string> GetRolesForUser(string userName);
    }
}
