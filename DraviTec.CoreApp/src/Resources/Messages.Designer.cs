namespace DraviTec.CoreApp.Resources {
    /// <summary>
    ///   Describes a strongly typed resource class for resources
    ///   used for tracing, exception handling, errors, messages, and message boxes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Messages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        public Messages() {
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
								new global::System.Resources.ResourceManager("DraviTec.CoreApp.Resources.Messages", typeof(Messages).Assembly));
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
        ///   Looks up a localized string similar to Accessory profile for Serial Number: {0} was not found in db. A default profile will be added..
        /// </summary>
        public static string AccessoryNotFound_msg {
            get {
                return ResourceManager.GetString("AccessoryNotFound_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Software started at: {0} on Machine: {1} by User: {2}.
        /// </summary>
        public static string Application_Start_AuditTrail_msg {
            get {
                return ResourceManager.GetString("Application_Start_AuditTrail_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to An experiment is still running and its changes are not saved.
        ///Please return to the instrument screen and stop the experiment, and you will be asked to save the changes before closing the program..
        /// </summary>
        public static string ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg {
            get {
                return ResourceManager.GetString("ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to An experiment is still running. Please return to the instrument screen and stop the experiment.
        /// </summary>
        public static string ApplicationClose_ExperimentRunning_msg {
            get {
                return ResourceManager.GetString("ApplicationClose_ExperimentRunning_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Software Started.
        /// </summary>
        public static string AuditTrail_SoftwareStarted {
            get {
                return ResourceManager.GetString("AuditTrail_SoftwareStarted", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to The Configuration file has been tampered and will not be processed.
        ///Please contact Technical Service if you need assistance in fixing your system..
        /// </summary>
        public static string ConfigFileTampered_msg {
            get {
                return ResourceManager.GetString("ConfigFileTampered_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Unable to connect to the local database.
        ///Please contact your representative for assistance..
        /// </summary>
        public static string DatabaseConnectionError_msg {
            get {
                return ResourceManager.GetString("DatabaseConnectionError_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Application Errors.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Save changes to &apos;{0}&apos;?.
        /// </summary>
        public static string Experiment_UnSave_msg {
            get {
                return ResourceManager.GetString("Experiment_UnSave_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to File {0} not found. Removing from the list of recently used experiments..
        /// </summary>
        public static string ExperimentEnvironment_File_NotFound_msg {
            get {
                return ResourceManager.GetString("ExperimentEnvironment_File_NotFound_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to File not found. Removing from the list of recently used experiments..
        /// </summary>
        public static string ExperimentEnvironment_File_NotFound_Remove_msg {
            get {
                return ResourceManager.GetString("ExperimentEnvironment_File_NotFound_Remove_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to File already open, moving to the opened experiment document..
        /// </summary>
        public static string ExperimentEnvironment_File_Opened_InTab_msg {
            get {
                return ResourceManager.GetString("ExperimentEnvironment_File_Opened_InTab_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Invalid Resource training experiment document..
        /// </summary>
        public static string ExperimentEnvironment_ResourceInavalid_Document_msg {
            get {
                return ResourceManager.GetString("ExperimentEnvironment_ResourceInavalid_Document_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to OBRIRIA.Core App does not allow more than {0} experiments opened at the same time, please close some.
        /// </summary>
        public static string ExperimentEnvironmentTabViewModel_TooManyTabs_msg {
            get {
                return ResourceManager.GetString("ExperimentEnvironmentTabViewModel_TooManyTabs_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to Membership not found..
        /// </summary>
        public static string MembershipNotFound_msg {
            get {
                return ResourceManager.GetString("MembershipNotFound_msg", _resourceCulture);
            }
        }

  /// <summary>
        ///   Looks up a localized string similar to The Sales Legal Notice file is missing from the Installation folder. Please re-install the software..
        /// </summary>
        public static string SalesDisclaimerFileCorrupt_msg {
            get {
                return ResourceManager.GetString("SalesDisclaimerFileCorrupt_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   A strongly-typed resource class, for looking up localized strings.
        /// </summary>
        [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
        public class ResourceNames {

            public const string AccessoryNotFound_msg = "AccessoryNotFound_msg";
            
            public const string Application_Start_AuditTrail_msg = "Application_Start_AuditTrail_msg";
            
            public const string ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg = "ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg";
            
            public const string ApplicationClose_ExperimentRunning_msg = "ApplicationClose_ExperimentRunning_msg";
            
            public const string AuditTrail_SoftwareStarted = "AuditTrail_SoftwareStarted";
            
            public const string ConfigFileTampered_msg = "ConfigFileTampered_msg";
            
            public const string DatabaseConnectionError_msg = "DatabaseConnectionError_msg";
            
            public const string Error = "Error";
            
            public const string Experiment_UnSave_msg = "Experiment_UnSave_msg";
            
            public const string ExperimentEnvironment_File_NotFound_msg = "ExperimentEnvironment_File_NotFound_msg";
            
            public const string ExperimentEnvironment_File_NotFound_Remove_msg = "ExperimentEnvironment_File_NotFound_Remove_msg";
            
            public const string ExperimentEnvironment_File_Opened_InTab_msg = "ExperimentEnvironment_File_Opened_InTab_msg";
            
            public const string ExperimentEnvironment_ResourceInavalid_Document_msg = "ExperimentEnvironment_ResourceInavalid_Document_msg";
            
            public const string ExperimentEnvironmentTabViewModel_TooManyTabs_msg = "ExperimentEnvironmentTabViewModel_TooManyTabs_msg";
            
            public const string MembershipNotFound_msg = "MembershipNotFound_msg";
            
            public const string SalesDisclaimerFileCorrupt_msg = "SalesDisclaimerFileCorrupt_msg";
            
            public ResourceNames() {
            }
        }

        /// <summary>
        ///   A strongly-typed message key class, for looking up localized strings.
        /// </summary>
		public class MessageKeys {

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey AccessoryNotFound_msg {
                get {
                    return _AccessoryNotFound_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Application_Start_AuditTrail_msg {
                get {
                    return _Application_Start_AuditTrail_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg {
                get {
                    return _ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ApplicationClose_ExperimentRunning_msg {
                get {
                    return _ApplicationClose_ExperimentRunning_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey AuditTrail_SoftwareStarted {
                get {
                    return _AuditTrail_SoftwareStarted;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ConfigFileTampered_msg {
                get {
                    return _ConfigFileTampered_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DatabaseConnectionError_msg {
                get {
                    return _DatabaseConnectionError_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Error {
                get {
                    return _Error;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Experiment_UnSave_msg {
                get {
                    return _Experiment_UnSave_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentEnvironment_File_NotFound_msg {
                get {
                    return _ExperimentEnvironment_File_NotFound_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentEnvironment_File_NotFound_Remove_msg {
                get {
                    return _ExperimentEnvironment_File_NotFound_Remove_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentEnvironment_File_Opened_InTab_msg {
                get {
                    return _ExperimentEnvironment_File_Opened_InTab_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentEnvironment_ResourceInavalid_Document_msg {
                get {
                    return _ExperimentEnvironment_ResourceInavalid_Document_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentEnvironmentTabViewModel_TooManyTabs_msg {
                get {
                    return _ExperimentEnvironmentTabViewModel_TooManyTabs_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey MembershipNotFound_msg {
                get {
                    return _MembershipNotFound_msg;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SalesDisclaimerFileCorrupt_msg {
                get {
                    return _SalesDisclaimerFileCorrupt_msg;
                }
            }

            public MessageKeys() {
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _AccessoryNotFound_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "AccessoryNotFound_msg", 2040016);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Application_Start_AuditTrail_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Application_Start_AuditTrail_msg", 2040017);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ApplicationClose_ExperimentRunning_And_HasUnsavedChanges_msg", 2040009);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ApplicationClose_ExperimentRunning_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ApplicationClose_ExperimentRunning_msg", 2040008);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _AuditTrail_SoftwareStarted = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "AuditTrail_SoftwareStarted", 2040014);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ConfigFileTampered_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ConfigFileTampered_msg", 2040015);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DatabaseConnectionError_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "DatabaseConnectionError_msg", 2040011);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Error = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Error", 2040003);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Experiment_UnSave_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Experiment_UnSave_msg", 2040006);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentEnvironment_File_NotFound_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ExperimentEnvironment_File_NotFound_msg", 2040001);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentEnvironment_File_NotFound_Remove_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ExperimentEnvironment_File_NotFound_Remove_msg", 2040002);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentEnvironment_File_Opened_InTab_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ExperimentEnvironment_File_Opened_InTab_msg", 2040005);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentEnvironment_ResourceInavalid_Document_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ExperimentEnvironment_ResourceInavalid_Document_msg", 2040004);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentEnvironmentTabViewModel_TooManyTabs_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "ExperimentEnvironmentTabViewModel_TooManyTabs_msg", 2040000);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _MembershipNotFound_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "MembershipNotFound_msg", 2040012);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _SalesDisclaimerFileCorrupt_msg = 
                new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "SalesDisclaimerFileCorrupt_msg", 2040019);
        }
    }
}
