/*
 * Gives out one shared ResourceManager for the infrastructure messages, created the first time it
 * is used. The nested MessageKeys holds one MessageKey for each message, and each key pairs that
 * manager with a resource name.
 */
namespace DraviTec.CoreApp.Infrastructure.Resources
{
    using System.Globalization;
    using System.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The messages of the application infrastructure.
    /// </summary>
    public class Messages
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreApp.Infrastructure.Resources.Messages", typeof(Messages).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// The fields are static readonly, so they are set when MessageKeys is first used, and
        /// setting them creates the shared manager if nothing has done so yet. Each resource name
        /// equals its field name, so renaming a field means renaming its resource entry too.
        /// </summary>
        public class MessageKeys
        {
            public static readonly MessageKey Workflow_StateLeft_log = new MessageKey(Messages.ResourceManager, "Workflow_StateLeft_log");

            public static readonly MessageKey Workflow_StateEntered_log = new MessageKey(Messages.ResourceManager, "Workflow_StateEntered_log");

            public static readonly MessageKey SupportPackage_DiskFull_msg = new MessageKey(Messages.ResourceManager, "SupportPackage_DiskFull_msg");

            public static readonly MessageKey XmlSerialization_UnauthorisedChanges_msg = new MessageKey(Messages.ResourceManager, "XmlSerialization_UnauthorisedChanges_msg");

            public static readonly MessageKey XmlSerialization_InvalidDocument_msg = new MessageKey(Messages.ResourceManager, "XmlSerialization_InvalidDocument_msg");
        }
    }
}
