namespace DraviTec.CoreApp.Resources {
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public class ErrorMessages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        public ErrorMessages() {
        }
        
        public static object InternalSyncObject {
            get {
                if ((object.ReferenceEquals(_internalSyncObject, null))) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(_resourceManager, null))) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if ((object.ReferenceEquals(_resourceManager, null))) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.CoreApp.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string DefaultScreenSelector_NoActiveSession {
            get {
                return ResourceManager.GetString("DefaultScreenSelector_NoActiveSession", _resourceCulture);
            }
        }
        
        public static string DefaultScreenSelector_NoRolesAssigned {
            get {
                return ResourceManager.GetString("DefaultScreenSelector_NoRolesAssigned", _resourceCulture);
            }
        }
        
        public static string DefaultScreenSelector_RoleDatabaseValuesDiffer {
            get {
                return ResourceManager.GetString("DefaultScreenSelector_RoleDatabaseValuesDiffer", _resourceCulture);
            }
        }
        
        public static string Experiment_SaveFailed_msg {
            get {
                return ResourceManager.GetString("Experiment_SaveFailed_msg", _resourceCulture);
            }
        }
        
        public static string ExperimentStartedRun_msg {
            get {
                return ResourceManager.GetString("ExperimentStartedRun_msg", _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_NoPluginsInstalled_err {
            get {
                return ResourceManager.GetString("HomeEnvironment_NoPluginsInstalled_err", _resourceCulture);
            }
        }
        
        public static string PermissionProvider_FailedReadingFile {
            get {
                return ResourceManager.GetString("PermissionProvider_FailedReadingFile", _resourceCulture);
            }
        }
        
        public static string PermissionProvider_FileNotFound {
            get {
                return ResourceManager.GetString("PermissionProvider_FileNotFound", _resourceCulture);
            }
        }
        
        public static string PermissionProvider_SchemaValidationFailed {
            get {
                return ResourceManager.GetString("PermissionProvider_SchemaValidationFailed", _resourceCulture);
            }
        }
        
        public static string QIAcubeHTIsAlreadyStarted_msg {
            get {
                return ResourceManager.GetString("QIAcubeHTIsAlreadyStarted_msg", _resourceCulture);
            }
        }
        
        public static string DraviTec_BrokerServiceFailed {
            get {
                return ResourceManager.GetString("DraviTec_BrokerServiceFailed", _resourceCulture);
            }
        }
        
        public static string DraviTecIsAlreadyStarted_msg {
            get {
                return ResourceManager.GetString("DraviTecIsAlreadyStarted_msg", _resourceCulture);
            }
        }
        
        public class ResourceNames {
            
            public const string DefaultScreenSelector_NoActiveSession = "DefaultScreenSelector_NoActiveSession";
            
            public const string DefaultScreenSelector_NoRolesAssigned = "DefaultScreenSelector_NoRolesAssigned";
            
            public const string DefaultScreenSelector_RoleDatabaseValuesDiffer = "DefaultScreenSelector_RoleDatabaseValuesDiffer";
            
            public const string Experiment_SaveFailed_msg = "Experiment_SaveFailed_msg";
            
            public const string ExperimentStartedRun_msg = "ExperimentStartedRun_msg";
            
            public const string HomeEnvironment_NoPluginsInstalled_err = "HomeEnvironment_NoPluginsInstalled_err";
            
            public const string PermissionProvider_FailedReadingFile = "PermissionProvider_FailedReadingFile";
            
            public const string PermissionProvider_FileNotFound = "PermissionProvider_FileNotFound";
            
            public const string PermissionProvider_SchemaValidationFailed = "PermissionProvider_SchemaValidationFailed";
            
            public const string QIAcubeHTIsAlreadyStarted_msg = "QIAcubeHTIsAlreadyStarted_msg";
            
            public const string DraviTec_BrokerServiceFailed = "DraviTec_BrokerServiceFailed";
            
            public const string DraviTecIsAlreadyStarted_msg = "DraviTecIsAlreadyStarted_msg";
        }
        
        public class MessageKeys
        {
        
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DefaultScreenSelector_NoActiveSession = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "DefaultScreenSelector_NoActiveSession", 2020008);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DefaultScreenSelector_NoActiveSession {
                get {
                    return _DefaultScreenSelector_NoActiveSession;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DefaultScreenSelector_NoRolesAssigned = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "DefaultScreenSelector_NoRolesAssigned", 2020009);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DefaultScreenSelector_NoRolesAssigned {
                get {
                    return _DefaultScreenSelector_NoRolesAssigned;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DefaultScreenSelector_RoleDatabaseValuesDiffer = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "DefaultScreenSelector_RoleDatabaseValuesDiffer", 2020010);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DefaultScreenSelector_RoleDatabaseValuesDiffer {
                get {
                    return _DefaultScreenSelector_RoleDatabaseValuesDiffer;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Experiment_SaveFailed_msg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Experiment_SaveFailed_msg", 2020006);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Experiment_SaveFailed_msg {
                get {
                    return _Experiment_SaveFailed_msg;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExperimentStartedRun_msg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "ExperimentStartedRun_msg", 2020004);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ExperimentStartedRun_msg {
                get {
                    return _ExperimentStartedRun_msg;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _HomeEnvironment_NoPluginsInstalled_err = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "HomeEnvironment_NoPluginsInstalled_err", 2020005);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey HomeEnvironment_NoPluginsInstalled_err {
                get {
                    return _HomeEnvironment_NoPluginsInstalled_err;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _PermissionProvider_FailedReadingFile = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "PermissionProvider_FailedReadingFile", 2020000);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PermissionProvider_FailedReadingFile {
                get {
                    return _PermissionProvider_FailedReadingFile;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _PermissionProvider_FileNotFound = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "PermissionProvider_FileNotFound", 2020001);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PermissionProvider_FileNotFound {
                get {
                    return _PermissionProvider_FileNotFound;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _PermissionProvider_SchemaValidationFailed = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "PermissionProvider_SchemaValidationFailed", 2020002);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PermissionProvider_SchemaValidationFailed {
                get {
                    return _PermissionProvider_SchemaValidationFailed;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _QIAcubeHTIsAlreadyStarted_msg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "QIAcubeHTIsAlreadyStarted_msg", 2020011);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey QIAcubeHTIsAlreadyStarted_msg {
                get {
                    return _QIAcubeHTIsAlreadyStarted_msg;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DraviTec_BrokerServiceFailed = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "DraviTec_BrokerServiceFailed", 2020012);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DraviTec_BrokerServiceFailed {
                get {
                    return _DraviTec_BrokerServiceFailed;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DraviTecIsAlreadyStarted_msg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "DraviTecIsAlreadyStarted_msg", 2020003);
        
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DraviTecIsAlreadyStarted_msg {
                get {
                    return _DraviTecIsAlreadyStarted_msg;
                }
            }
        }
    }
}
