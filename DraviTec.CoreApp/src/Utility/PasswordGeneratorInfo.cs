/*
 * Decides whether a user may ask for a password by mail by resolving the user-management service
 * and permission provider from the container on each call, gathering the user's roles and checking
 * their permissions for one named entry. It also exposes an application ID that the constructor
 * sets and nothing later changes.
 */
namespace DraviTec.CoreApp.Utility
{
    using System.Collections.Generic;
    using System.Linq;
    using Unity; using Unity.Lifetime;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Security;
    using Ralsatra.GalteLin.Services;

    public class PasswordGeneratorInfo : IPasswordGeneratorInfo
    {
        private string applicationId;
        private IUnityContainer container;

        public PasswordGeneratorInfo(IUnityContainer container)
        {
            this.container = container;
            this.applicationId = "00000000-0000-0000-0000-000000000000";
        }

        public string ApplicationID
        {
            get
            {
                return this.applicationId;
            }
        }

        public bool CanRequestPasswordViaMail(string userName)
        {
            var roles = new List<string>();
            // Both services are resolved here rather than in the constructor, so each call uses
            // the container's registrations as they stand at that moment.
            roles.AddRange(this.container.Resolve<IUserManagementService>().GetRoles(userName));
            if (this.container.Resolve<IPermissionProvider>().GetPermissions(roles).Contains("mayRequestPasswordViaMail"))
            {
                return true;
            }
            return false;
        }
    }
}
