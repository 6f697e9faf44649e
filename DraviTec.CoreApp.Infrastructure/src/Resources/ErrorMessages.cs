/*
 * Exposes localized error texts from the embedded ErrorMessages resources of this assembly. A
 * property reads its text at once in the current UI culture, while the nested keys pair a resource
 * name with the shared manager for lookup elsewhere.
 */
namespace DraviTec.CoreApp.Infrastructure.Resources
{
    using System.Globalization;
    using System.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The error messages of the application infrastructure.
    /// </summary>
    public class ErrorMessages
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The manager is made on the first read and then reused by every property and key.
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreApp.Infrastructure.Resources.ErrorMessages", typeof(ErrorMessages).Assembly);
                }

                return resourceManager;
            }
        }

        public static string Exception_Persistence_error
        {
            get { return ResourceManager.GetString("Exception_Persistence_error", CultureInfo.CurrentUICulture); }
        }

        public class MessageKeys
        {
            /// <summary>
            /// Initializing this field reads ResourceManager, so the manager may be created here.
            /// </summary>
            public static readonly MessageKey FailedToGenerateReport = new MessageKey(ErrorMessages.ResourceManager, "FailedToGenerateReport");

            public static readonly MessageKey Report_FailedToGenerateReport = new MessageKey(ErrorMessages.ResourceManager, "Report_FailedToGenerateReport");
        }
    }
}
