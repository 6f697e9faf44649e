/*
 * Declares the account queries and changes used for user management. GetUser gives a UserInfo,
 * while AllUserNames, AllRoles and GetRoles give plain names.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsatra.GalteLin.Model;

namespace Ralsatra.GalteLin.Services
{
    public interface IUserManagementService
    {
        ReadOnlyCollection<UserInfo> AllUsers { get; }
        IEnumerable<string> AllUserNames { get; }
        IEnumerable<string> AllRoles { get; }
        UserInfo GetUser(string userName);
        IEnumerable<string> GetRoles(string userName);
        bool IsUserApproved(string userName);
        void ActivateUser(string userName);
        void ForcePasswordExpiration(string userName);
        void DeleteAccount(string userName);
    }
}
