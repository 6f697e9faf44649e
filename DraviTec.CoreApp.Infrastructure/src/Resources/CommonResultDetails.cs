/*
 * Supplies the common result detail texts through a single ResourceManager. It is created on first
 * access over the embedded resources named after this class in this class's own assembly, and the
 * same instance is reused afterwards.
 */
namespace DraviTec.CoreApp.Infrastructure.Resources
{
    using System.Globalization;
    using System.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The texts of the common result details.
    /// </summary>
    public class CommonResultDetails
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // Nothing is loaded until the first read of the property.
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreApp.Infrastructure.Resources.CommonResultDetails", typeof(CommonResultDetails).Assembly);
                }

                return resourceManager;
            }
        }
    }
}
