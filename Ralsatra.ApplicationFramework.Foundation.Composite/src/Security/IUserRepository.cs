/*
 * Extends the generic user repository with a lookup of one user by user name.
 */
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.GalteLin.Model;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security
{
    public interface IUserRepository : IRepository<UserInfo>
    {
        UserInfo GetByUserName(string userName);
    }
}
