/*
 * Message keys are looked up through one ResourceManager over this assembly's embedded
 * TechnicalMessages resource.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources
{
    using System.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The plug-in's technical messages.
    /// </summary>
    public class TechnicalMessages
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on the first read and cached for later reads.
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.QCHTAppPlugins.QIACubeHT.Resources.TechnicalMessages", typeof(TechnicalMessages).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// The message keys of the technical messages.
        /// </summary>
        public class MessageKeys
        {
            /// <summary>
            /// This static initializer reads ResourceManager the first time MessageKeys is touched,
            /// so the manager exists before the key is built.
            /// </summary>
            private static MessageKey _UnknowPageToActivate = new MessageKey(TechnicalMessages.ResourceManager, "UnknowPageToActivate");

            public static MessageKey UnknowPageToActivate
            {
                get { return _UnknowPageToActivate; }
            }
        }
    }
}
