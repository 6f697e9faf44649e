// Stand-in for the SQL Server Compact role provider (ErikEJ.SqlCeMembership): the roles of the
// Roles table and the users' roles in UsersInRoles.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Security;

namespace ErikEJ.SqlCeMembership
{
    public class SqlCeRoleProvider : RoleProvider
    {
        private MembershipDatabase database;

        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            this.database = new MembershipDatabase(config);
            this.ApplicationName = config["applicationName"];
        }

        public override string[] GetAllRoles()
        {
            return this.database.Query("SELECT RoleName FROM Roles ORDER BY RoleName").Select(row => (string)row[0]).ToArray();
        }

        public override string[] GetRolesForUser(string username)
        {
            return this.database.Query("SELECT RoleName FROM UsersInRoles WHERE UserName = @p0 ORDER BY RoleName", username).Select(row => (string)row[0]).ToArray();
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            foreach (string username in usernames)
            {
                foreach (string roleName in roleNames)
                {
                    this.database.Execute("INSERT INTO UsersInRoles (UserName, RoleName) VALUES (@p0, @p1)", username, roleName);
                }
            }
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            foreach (string username in usernames)
            {
                foreach (string roleName in roleNames)
                {
                    this.database.Execute("DELETE FROM UsersInRoles WHERE UserName = @p0 AND RoleName = @p1", username, roleName);
                }
            }
        }

        /// <summary>
        /// This stub throws NotSupportedException from CreateRole, DeleteRole, FindUsersInRole,
        /// GetUsersInRole, IsUserInRole and RoleExists, unlike the ErikEJ provider, which carries
        /// out these operations against its tables.
        /// </summary>
        public override void CreateRole(string roleName)
        {
            throw new NotSupportedException();
        }

        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            throw new NotSupportedException();
        }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            throw new NotSupportedException();
        }

        public override string[] GetUsersInRole(string roleName)
        {
            throw new NotSupportedException();
        }

        public override bool IsUserInRole(string username, string roleName)
        {
            throw new NotSupportedException();
        }

        public override bool RoleExists(string roleName)
        {
            throw new NotSupportedException();
        }
    }
}
