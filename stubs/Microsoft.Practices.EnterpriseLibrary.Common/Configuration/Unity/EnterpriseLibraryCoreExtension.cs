// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Common.Configuration.Unity.EnterpriseLibraryCoreExtension
// (not served), as a Unity 5 container extension. The real extension lets the container build Enterprise
// Library objects from the application's configuration. In these stand-ins no Enterprise Library object is
// built from configuration (the logging sinks and the validators are created in code), and nothing in the
// program resolves one from the container, so there is nothing to register.
using Unity.Extension;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration.Unity
{
    /// <summary>
    /// Container extension that joins Enterprise Library to the container.
    /// </summary>
    public class EnterpriseLibraryCoreExtension : UnityContainerExtension
    {
        /// <summary>
        /// Initializes the extension.
        /// </summary>
        protected override void Initialize()
        {
        }
    }
}
