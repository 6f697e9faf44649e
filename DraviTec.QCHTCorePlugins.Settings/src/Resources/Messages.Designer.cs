namespace DraviTec.QCHTCorePlugins.Settings.Resources
{
    using Ralsatra.ApplicationFramework.Internationalization;
    
    
    /// <summary>
    /// A strongly-typed resource class containing message strings and message keys for displaying
    /// localized text in the user interface.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Messages
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages()
        {
        }
        
        /// <summary>
        /// Gets an identifier for thread syncronization.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="System.Resources.ResourceManager"/> to look up localized message strings with.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, 
                                new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Settings.Resources.Messages", typeof(Messages).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        /// Gets or sets the culture of the current thread for message retrieving by 
        /// the <see cref="ResourceManager"/>.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_Advanced_confirmationDialog_lbl message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_Advanced_confirmationDialog_lbl
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_Advanced_confirmationDialog_lbl", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_Port_RangeValidation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_Port_RangeValidation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_Port_RangeValidation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_Port_validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_Port_validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_Port_validation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_ProxyPassword_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_ProxyPassword_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyPassword_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_ProxyUser_validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_ProxyUser_validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_ProxyUser_validation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_SMTPUser_validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_SMTPUser_validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_SMTPUser_validation_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg
        {
            get {
                return ResourceManager.GetString("Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg", _resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized message string for the Password_Setings_Changed message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Password_Setings_Changed
        {
            get {
                return ResourceManager.GetString("Password_Setings_Changed", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Setings_Changed message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Setings_Changed
        {
            get {
                return ResourceManager.GetString("Setings_Changed", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Setings_DeactivateUserAttemptsChanged message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Setings_DeactivateUserAttemptsChanged
        {
            get {
                return ResourceManager.GetString("Setings_DeactivateUserAttemptsChanged", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized message string for the Settings_DeactivateUserAccount_hdr message.
        /// </summary>
        /// <returns>
        /// A localized message string.
        /// </returns>
        public static string Settings_DeactivateUserAccount_hdr
        {
            get {
                return ResourceManager.GetString("Settings_DeactivateUserAccount_hdr", _resourceCulture);
            }
        }

        /// <summary>
        /// A strongly-typed resource class containing resource names for defining resource devices in 
        /// an Application Framework composite application.
        /// </summary>
        public class ResourceNames
        {
            /// <summary>
            /// Gets the resource name "Configuration_Settings_Advanced_confirmationDialog_lbl".
            /// </summary>
            public const string Configuration_Settings_Advanced_confirmationDialog_lbl = "Configuration_Settings_Advanced_confirmationDialog_lbl";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg = "Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_Port_RangeValidation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_Port_RangeValidation_msg = "Configuration_Settings_GlobalSettings_Port_RangeValidation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_Port_validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_Port_validation_msg = "Configuration_Settings_GlobalSettings_Port_validation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_ProxyPassword_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_ProxyPassword_msg = "Configuration_Settings_GlobalSettings_ProxyPassword_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg = "Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_ProxyUser_validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_ProxyUser_validation_msg = "Configuration_Settings_GlobalSettings_ProxyUser_validation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg = "Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg = "Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_SMTPUser_validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_SMTPUser_validation_msg = "Configuration_Settings_GlobalSettings_SMTPUser_validation_msg";
            
            /// <summary>
            /// Gets the resource name "Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg".
            /// </summary>
            public const string Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg = "Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg";
            
            /// <summary>
            /// Gets the resource name "Password_Setings_Changed".
            /// </summary>
            public const string Password_Setings_Changed = "Password_Setings_Changed";
            
            /// <summary>
            /// Gets the resource name "Setings_Changed".
            /// </summary>
            public const string Setings_Changed = "Setings_Changed";
            
            /// <summary>
            /// Gets the resource name "Setings_DeactivateUserAttemptsChanged".
            /// </summary>
            public const string Setings_DeactivateUserAttemptsChanged = "Setings_DeactivateUserAttemptsChanged";
            
            /// <summary>
            /// Gets the resource name "Settings_DeactivateUserAccount_hdr".
            /// </summary>
            public const string Settings_DeactivateUserAccount_hdr = "Settings_DeactivateUserAccount_hdr";

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public ResourceNames()
            {
            }
        }
        
        /// <summary>
        /// A strongly-typed resource class containing message keys for retrieving 
        /// localized message strings in the user interface.
        /// </summary>
        public class MessageKeys
        {
            private static readonly MessageKey _Configuration_Settings_Advanced_confirmationDialog_lbl;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_Port_RangeValidation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_Port_validation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_ProxyPassword_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_ProxyUser_validation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_SMTPUser_validation_msg;
            
            private static readonly MessageKey _Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg;
            
            private static readonly MessageKey _Password_Setings_Changed;
            
            private static readonly MessageKey _Setings_Changed;
            
            private static readonly MessageKey _Setings_DeactivateUserAttemptsChanged;
            
            private static readonly MessageKey _Settings_DeactivateUserAccount_hdr;
            
            static MessageKeys() 
            {
                _Configuration_Settings_Advanced_confirmationDialog_lbl = new MessageKey(Messages.ResourceManager, "Configuration_Settings_Advanced_confirmationDialog_lbl", 3240016);
                _Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg", 3240008);
                _Configuration_Settings_GlobalSettings_Port_RangeValidation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_Port_RangeValidation_msg", 3240003);
                _Configuration_Settings_GlobalSettings_Port_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_Port_validation_msg", 3240002);
                _Configuration_Settings_GlobalSettings_ProxyPassword_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_ProxyPassword_msg", 3240007);
                _Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg", 3240006);
                _Configuration_Settings_GlobalSettings_ProxyUser_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_ProxyUser_validation_msg", 3240009);
                _Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg", 3240005);
                _Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg", 3240001);
                _Configuration_Settings_GlobalSettings_SMTPUser_validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_SMTPUser_validation_msg", 3240004);
                _Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg = new MessageKey(Messages.ResourceManager, "Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg", 3240012);
                _Password_Setings_Changed = new MessageKey(Messages.ResourceManager, "Password_Setings_Changed", 3240018);
                _Setings_Changed = new MessageKey(Messages.ResourceManager, "Setings_Changed", 3240017);
                _Setings_DeactivateUserAttemptsChanged = new MessageKey(Messages.ResourceManager, "Setings_DeactivateUserAttemptsChanged", 3240013);
                _Settings_DeactivateUserAccount_hdr = new MessageKey(Messages.ResourceManager, "Settings_DeactivateUserAccount_hdr", 3240014);
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_Advanced_confirmationDialog_lbl" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_Advanced_confirmationDialog_lbl"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_Advanced_confirmationDialog_lbl
            {
                get {
                    return _Configuration_Settings_Advanced_confirmationDialog_lbl;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_AfterFailedLogin_validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_Port_RangeValidation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_Port_RangeValidation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_Port_RangeValidation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_Port_RangeValidation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_Port_validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_Port_validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_Port_validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_Port_validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_ProxyPassword_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_ProxyPassword_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_ProxyPassword_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_ProxyPassword_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_ProxyServerAddress_validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_ProxyUser_validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_ProxyUser_validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_ProxyUser_validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_ProxyUser_validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_SMTPPassword_validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_SMTPServerAddress_validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_SMTPUser_validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_SMTPUser_validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_SMTPUser_validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_SMTPUser_validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg" and a unique message 
            /// identifier (see <see cref="Messages.Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg"/>).
            /// </summary>
            public static MessageKey Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg
            {
                get {
                    return _Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Password_Setings_Changed" and a unique message 
            /// identifier (see <see cref="Messages.Password_Setings_Changed"/>).
            /// </summary>
            public static MessageKey Password_Setings_Changed
            {
                get {
                    return _Password_Setings_Changed;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Setings_Changed" and a unique message 
            /// identifier (see <see cref="Messages.Setings_Changed"/>).
            /// </summary>
            public static MessageKey Setings_Changed
            {
                get {
                    return _Setings_Changed;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Setings_DeactivateUserAttemptsChanged" and a unique message 
            /// identifier (see <see cref="Messages.Setings_DeactivateUserAttemptsChanged"/>).
            /// </summary>
            public static MessageKey Setings_DeactivateUserAttemptsChanged
            {
                get {
                    return _Setings_DeactivateUserAttemptsChanged;
                }
            }
            
            /// <summary>
            /// Gets a message key composed of the resource manager, the resource key 
            /// "Settings_DeactivateUserAccount_hdr" and a unique message 
            /// identifier (see <see cref="Messages.Settings_DeactivateUserAccount_hdr"/>).
            /// </summary>
            public static MessageKey Settings_DeactivateUserAccount_hdr
            {
                get {
                    return _Settings_DeactivateUserAccount_hdr;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public MessageKeys()
            {
            }
        }
    }
}
