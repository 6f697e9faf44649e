/*
 * Gives each of the object model's localized message texts a lookup key. ResourceManager creates
 * one System.Resources.ResourceManager on first read, bound to the base name
 * DraviTec.CoreApp.ObjectModel.Resources.Messages in the assembly that contains Messages, and
 * returns that same instance afterwards. The nested MessageKeys class pairs that manager with one
 * resource name per static field. Its field initializers read ResourceManager, so the manager
 * exists at the latest once MessageKeys is first used.
 */
namespace DraviTec.CoreApp.ObjectModel.Resources
{
    using System.Resources;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// The messages of the application's object model (the settings' validation messages).
    /// </summary>
    public class Messages
    {
        /// <summary>
        /// Null until the getter first runs; the getter is the only place that assigns it.
        /// </summary>
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    // Constructing the manager reads no resources yet; a missing Messages resource
                    // in the assembly shows up only when a string is first looked up, as a
                    // MissingManifestResourceException.
                    resourceManager = new ResourceManager("DraviTec.CoreApp.ObjectModel.Resources.Messages", typeof(Messages).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// Each key's resource name is a literal spelled like its field name, so renaming a field
        /// does not change which text it looks up, while renaming a resource entry requires
        /// changing the string here.
        /// </summary>
        public class MessageKeys
        {
            /// <summary>
            /// The port has two keys, RangeValidation and validation; they are distinct resource
            /// names and can hold different texts.
            /// </summary>
            public static readonly MessageKey Configuration_Settings_GlobalSettings_Port_RangeValidation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_Port_RangeValidation_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_Port_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_Port_validation_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_ProxyPassword_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_ProxyPassword_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_ProxyUser_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_ProxyUser_validation_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_SMTPUser_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_SMTPUser_validation_msg");

            public static readonly MessageKey Configuration_Settings_GlobalSettings_SenderAddress_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_SenderAddress_validation_msg");

            /// <summary>
            /// These keys end in _txt rather than _msg, and each of the three settings has a plain
            /// key and a matching Range key.
            /// </summary>
            public static readonly MessageKey Configuration_Settings_AdvancedSettings_HEPAFilterServiceRange_txt = new MessageKey(Messages.ResourceManager, "Configuration_Settings_AdvancedSettings_HEPAFilterServiceRange_txt");

            public static readonly MessageKey Configuration_Settings_AdvancedSettings_HEPAFilterServices_txt = new MessageKey(Messages.ResourceManager, "Configuration_Settings_AdvancedSettings_HEPAFilterServices_txt");

            public static readonly MessageKey Configuration_Settings_AdvancedSettings_OperationBetweenPipettorHeadRange_txt = new MessageKey(Messages.ResourceManager, "Configuration_Settings_AdvancedSettings_OperationBetweenPipettorHeadRange_txt");

            public static readonly MessageKey Configuration_Settings_AdvancedSettings_OperationBetweenPipettorHead_txt = new MessageKey(Messages.ResourceManager, "Configuration_Settings_AdvancedSettings_OperationBetweenPipettorHead_txt");

            public static readonly MessageKey Configuration_Settings_AdvancedSettings_PipettorHeadServiceRange_txt = new MessageKey(Messages.ResourceManager, "Configuration_Settings_AdvancedSettings_PipettorHeadServiceRange_txt");

            public static readonly MessageKey Configuration_Settings_AdvancedSettings_PipettorHeadServices_txt = new MessageKey(Messages.ResourceManager, "Configuration_Settings_AdvancedSettings_PipettorHeadServices_txt");
        }
    }
}
