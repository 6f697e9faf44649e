#pragma warning disable 1591

namespace DraviTec.CoreEngine.Service.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public class TechnicalMessages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public TechnicalMessages() {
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
                            global::System.Resources.ResourceManager tempManager = new global::System.Resources.ResourceManager("DraviTec.CoreEngine.Service.Resources.TechnicalMessages", typeof(TechnicalMessages).Assembly);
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
        ///   Looks up a localized string similar to WCF service call &apos;{1}&apos; with parameters &apos;{2}&apos;..
        /// </summary>
        public static string ServiceCallLogging_LogMessage {
            get {
                return ResourceManager.GetString("ServiceCallLogging_LogMessage", _resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to {0}, ..
        /// </summary>
        public static string ServiceCallLogging_Parameters {
            get {
                return ResourceManager.GetString("ServiceCallLogging_Parameters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Contains string constants for the resource names defined in the underlying resource file.
        ///   This is intended as an alternative to hard-coding the resource keys or using literal values.
        /// </summary>
        public class ResourceNames {
            
            public const string ServiceCallLogging_LogMessage = "ServiceCallLogging_LogMessage";
            
            public const string ServiceCallLogging_Parameters = "ServiceCallLogging_Parameters";
        }

        /// <summary>
        ///   Contains constant references to message key instances defined in the underlying resource file.
        ///   The message keys provide additional information such as the message number, a unique identifier,
        ///   associated with a message.
        ///   This is intended as an alternative to hard-coding literal values.
        /// </summary>
        public class MessageKeys {
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _serviceCallLoggingLogMessage;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceCallLogging_LogMessage {
                get {
                    return _serviceCallLoggingLogMessage;
                }
            }
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _serviceCallLoggingParameters;
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceCallLogging_Parameters {
                get {
                    return _serviceCallLoggingParameters;
                }
            }

            static MessageKeys() {
                _serviceCallLoggingLogMessage = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, "ServiceCallLogging_LogMessage", 730000);
                _serviceCallLoggingParameters = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(TechnicalMessages.ResourceManager, "ServiceCallLogging_Parameters", 730001);
            }
        }
    }
}

#pragma warning restore 1591
