#pragma warning disable 1591

namespace DraviTec.CoreEngine.Service.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public class Messages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages() {
        }
        
        /// <summary>
        ///   Returns a lock object that can be used to synchronize access to the static resource manager of this instance. This property is
        ///   useful, if in addition to the localized resources within this class other static resources are declared in this class that must be
        ///   accessed in a thread-safe manner.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    object tempObj = new object();
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, tempObj, null);
                }
                return _internalSyncObject;
            }
        } // InternalSyncObject
        
        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Resources.ResourceManager tempManager = new global::System.Resources.ResourceManager("DraviTec.CoreEngine.Service.Resources.Messages", typeof(Messages).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, tempManager);
                        }
                    } finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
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
            get { return _resourceCulture; }
            set { _resourceCulture = value; }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are not enough decks to load the run..
        /// </summary>
        public static string Notification_RunOutOfTips {
            get {
                return ResourceManager.GetString("Notification_RunOutOfTips", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DraviTec Core Engine Service Started - {0}.
        /// </summary>
        public static string DraviTecCoreEngineServiceStarted {
            get {
                return ResourceManager.GetString("DraviTecCoreEngineServiceStarted", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Started of DraviTec Core Engine Service is successfully completed in simulation mode..
        /// </summary>
        public static string DraviTecCoreEngineServiceStartedInSimulation {
            get {
                return ResourceManager.GetString("DraviTecCoreEngineServiceStartedInSimulation", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to DraviTec Core Engine Service Stopped - {0}.
        /// </summary>
        public static string DraviTecCoreEngineServiceStopped {
            get {
                return ResourceManager.GetString("DraviTecCoreEngineServiceStopped", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to SiLabs driver version {0}..
        /// </summary>
        public static string SiLabsDriverVersion {
            get {
                return ResourceManager.GetString("SiLabsDriverVersion", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Tip pickup failed.
        /// </summary>
        public static string Warning_TipPickupFailed {
            get {
                return ResourceManager.GetString("Warning_TipPickupFailed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Contains string constants for the resource names defined in the underlying resource file.
        ///   This is intended as an alternative to hard-coding the resource keys or using literal values.
        /// </summary>
        public class ResourceNames {
            
            public const string Notification_RunOutOfTips = "Notification_RunOutOfTips";
            
            public const string DraviTecCoreEngineServiceStarted = "DraviTecCoreEngineServiceStarted";
            
            public const string DraviTecCoreEngineServiceStartedInSimulation = "DraviTecCoreEngineServiceStartedInSimulation";
            
            public const string DraviTecCoreEngineServiceStopped = "DraviTecCoreEngineServiceStopped";
            
            public const string SiLabsDriverVersion = "SiLabsDriverVersion";
            
            public const string Warning_TipPickupFailed = "Warning_TipPickupFailed";
        }

        /// <summary>
        ///   Contains constant references to message key instances defined in the underlying resource file.
        ///   The message keys provide additional information such as the message number, a unique identifier,
        ///   associated with a message.
        ///   This is intended as an alternative to hard-coding literal values.
        /// </summary>
        public class MessageKeys {
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _notificationRunOutOfTips;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Notification_RunOutOfTips {
                get {
                    return _notificationRunOutOfTips;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _coreEngineServiceStarted;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DraviTecCoreEngineServiceStarted {
                get {
                    return _coreEngineServiceStarted;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _coreEngineServiceStartedInSimulation;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DraviTecCoreEngineServiceStartedInSimulation {
                get {
                    return _coreEngineServiceStartedInSimulation;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _coreEngineServiceStopped;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DraviTecCoreEngineServiceStopped {
                get {
                    return _coreEngineServiceStopped;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _siLabsDriverVersion;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SiLabsDriverVersion {
                get {
                    return _siLabsDriverVersion;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _warningTipPickupFailed;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Warning_TipPickupFailed {
                get {
                    return _warningTipPickupFailed;
                }
            }

            static MessageKeys() {
                _notificationRunOutOfTips = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Notification_RunOutOfTips", 740000);
                _coreEngineServiceStarted = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "DraviTecCoreEngineServiceStarted", 740001);
                _coreEngineServiceStartedInSimulation = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "DraviTecCoreEngineServiceStartedInSimulation", 740002);
                _coreEngineServiceStopped = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "DraviTecCoreEngineServiceStopped", 740003);
                _siLabsDriverVersion = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "SiLabsDriverVersion", 740004);
                _warningTipPickupFailed = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Warning_TipPickupFailed", 740005);
            }
        }
    }
}

#pragma warning restore 1591
