namespace DraviTec.CoreApp.Resources {
    /// <summary>
    ///   Describes a strongly typed resource class for resources
    ///   used for tracing, exception handling, errors, messages, and message boxes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LogMessages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public LogMessages() {
        }

        /// <summary>
        ///   Returns a lock used to guarantee consistency of the ResourceManager and Culture properties.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    lock (InternalSyncObject) {
						if (object.ReferenceEquals(_resourceManager, null)) {
							global::System.Threading.Interlocked.Exchange(ref _resourceManager, 
								new global::System.Resources.ResourceManager("DraviTec.CoreApp.Resources.LogMessages", typeof(LogMessages).Assembly));
						}
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to AutoImportTalriTroWorklist process, (listen for and import worklists sent from TalriTro), has thrown an exception..
        /// </summary>
        public static string AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg {
            get {
                return ResourceManager.GetString("AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to User clicked &apos;{0}&apos; button..
        /// </summary>
        public static string ButtonClicked_log {
            get {
                return ResourceManager.GetString("ButtonClicked_log", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Unknown help context for current view..
        /// </summary>
        public static string HelpWrapService_ContextUnknown_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_ContextUnknown_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Requested culture does not match system culture, english used as default..
        /// </summary>
        public static string HelpWrapService_CultureDoesNotMatchSystem_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_CultureDoesNotMatchSystem_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Context or chapter must not be empty..
        /// </summary>
        public static string HelpWrapService_EmptyContextOrChapter_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_EmptyContextOrChapter_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to An error occurred: {0}.
        /// </summary>
        public static string HelpWrapService_ErrorOccurred_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_ErrorOccurred_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Could not find file &quot;{0}&quot;..
        /// </summary>
        public static string HelpWrapService_FileNotFound_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_FileNotFound_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Context &quot;{0}&quot; already exists, using first occurrence..
        /// </summary>
        public static string HelpWrapService_HelpContextDublicated_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_HelpContextDublicated_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to HelpPool must not be empty..
        /// </summary>
        public static string HelpWrapService_HelpPoolEmpty_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_HelpPoolEmpty_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Requested culture is invalid, english used as default..
        /// </summary>
        public static string HelpWrapService_InvalidCulture_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_InvalidCulture_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Successfully opened help file.
        /// </summary>
        public static string HelpWrapService_Success_msg {
            get {
                return ResourceManager.GetString("HelpWrapService_Success_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to OBRIRIA.CoreApp.Plugin {0} activated..
        /// </summary>
        public static string OnActivate_Called_log {
            get {
                return ResourceManager.GetString("OnActivate_Called_log", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to OBRIRIA.CoreApp.Plugin &apos;{0}&apos; deactivated..
        /// </summary>
        public static string OnDeactivate_Called_log {
            get {
                return ResourceManager.GetString("OnDeactivate_Called_log", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to User selected item &apos;{0}&apos;.
        /// </summary>
        public static string UserSelection_log {
            get {
                return ResourceManager.GetString("UserSelection_log", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings.
        /// </summary>
        [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
        public class ResourceNames {

            public const string AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg = "AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg";
            
            public const string ButtonClicked_log = "ButtonClicked_log";
            
            public const string HelpWrapService_ContextUnknown_msg = "HelpWrapService_ContextUnknown_msg";
            
            public const string HelpWrapService_CultureDoesNotMatchSystem_msg = "HelpWrapService_CultureDoesNotMatchSystem_msg";
            
            public const string HelpWrapService_EmptyContextOrChapter_msg = "HelpWrapService_EmptyContextOrChapter_msg";
            
            public const string HelpWrapService_ErrorOccurred_msg = "HelpWrapService_ErrorOccurred_msg";
            
            public const string HelpWrapService_FileNotFound_msg = "HelpWrapService_FileNotFound_msg";
            
            public const string HelpWrapService_HelpContextDublicated_msg = "HelpWrapService_HelpContextDublicated_msg";
            
            public const string HelpWrapService_HelpPoolEmpty_msg = "HelpWrapService_HelpPoolEmpty_msg";
            
            public const string HelpWrapService_InvalidCulture_msg = "HelpWrapService_InvalidCulture_msg";
            
            public const string HelpWrapService_Success_msg = "HelpWrapService_Success_msg";
            
            public const string OnActivate_Called_log = "OnActivate_Called_log";
            
            public const string OnDeactivate_Called_log = "OnDeactivate_Called_log";
            
            public const string UserSelection_log = "UserSelection_log";
            
            public ResourceNames() {
            }
        }

        /// <summary>
        ///   A strongly-typed message key class, for looking up localized strings.
        /// </summary>
		public class MessageKeys {

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg {
                get {
                    return _AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ButtonClicked_log {
                get {
                    return _ButtonClicked_log;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_ContextUnknown_msg {
                get {
                    return _HelpWrapService_ContextUnknown_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_CultureDoesNotMatchSystem_msg {
                get {
                    return _HelpWrapService_CultureDoesNotMatchSystem_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_EmptyContextOrChapter_msg {
                get {
                    return _HelpWrapService_EmptyContextOrChapter_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_ErrorOccurred_msg {
                get {
                    return _HelpWrapService_ErrorOccurred_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_FileNotFound_msg {
                get {
                    return _HelpWrapService_FileNotFound_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_HelpContextDublicated_msg {
                get {
                    return _HelpWrapService_HelpContextDublicated_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_HelpPoolEmpty_msg {
                get {
                    return _HelpWrapService_HelpPoolEmpty_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_InvalidCulture_msg {
                get {
                    return _HelpWrapService_InvalidCulture_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HelpWrapService_Success_msg {
                get {
                    return _HelpWrapService_Success_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey OnActivate_Called_log {
                get {
                    return _OnActivate_Called_log;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey OnDeactivate_Called_log {
                get {
                    return _OnDeactivate_Called_log;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey UserSelection_log {
                get {
                    return _UserSelection_log;
                }
            }

            public MessageKeys() {
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "AutoImportService_AutoImportTalriTroWorklistExceptionOccured_msg", 2010006);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ButtonClicked_log = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "ButtonClicked_log", 2010003);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_ContextUnknown_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_ContextUnknown_msg", 2010007);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_CultureDoesNotMatchSystem_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_CultureDoesNotMatchSystem_msg", 2010008);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_EmptyContextOrChapter_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_EmptyContextOrChapter_msg", 2010009);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_ErrorOccurred_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_ErrorOccurred_msg", 2010010);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_FileNotFound_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_FileNotFound_msg", 2010011);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_HelpContextDublicated_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_HelpContextDublicated_msg", 2010012);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_HelpPoolEmpty_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_HelpPoolEmpty_msg", 2010013);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_InvalidCulture_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_InvalidCulture_msg", 2010014);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HelpWrapService_Success_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "HelpWrapService_Success_msg", 2010015);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _OnActivate_Called_log = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "OnActivate_Called_log", 2010000);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _OnDeactivate_Called_log = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "OnDeactivate_Called_log", 2010001);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _UserSelection_log = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "UserSelection_log", 2010002);
        }
    }
}
