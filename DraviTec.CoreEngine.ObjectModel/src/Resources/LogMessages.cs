namespace DraviTec.CoreEngine.ObjectModel.Resources
{
    using System.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The log messages of the engine's object model, read from its LogMessages resources.
    /// </summary>
    public class LogMessages
    {
        private static ResourceManager resourceManager;

        /// <summary>
        /// Gets the resource manager of the log messages.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreEngine.ObjectModel.Resources.LogMessages", typeof(LogMessages).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// The keys of the log messages.
        /// </summary>
        public class MessageKeys
        {
            private static MessageKey configFileTampered_msg;

            /// <summary>
            /// Gets the key of the message logged when a configuration file fails its signature check.
            /// </summary>
            public static MessageKey ConfigFileTampered_msg
            {
                get
                {
                    if (configFileTampered_msg == null)
                    {
                        configFileTampered_msg = new MessageKey(LogMessages.ResourceManager, "ConfigFileTampered_msg");
                    }

                    return configFileTampered_msg;
                }
            }
        }
    }
}
