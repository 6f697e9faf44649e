namespace Ralsatra.ApplicationFramework.Foundation.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(ApplyToMembers=true, Exclude=true)]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    
    public class LogMessages      
    {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LogMessages() {
        }

        /// <summary>
        /// Object used for internal synchronization.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new global::System.Object(), null);
                }
                return LogMessages._internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(LogMessages._resourceManager, null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages", typeof(LogMessages).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref LogMessages._resourceManager, temp);
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return LogMessages._resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return LogMessages._resourceCulture;
            }
            set {
                LogMessages._resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed loading custom &lt;1&gt; for load error code &lt;0&gt;; configuration will be ignored..
        /// </summary>
        public static string EnterpriseLibraryLoggerAdapter_IgnoreException {
            get {
                return LogMessages.ResourceManager.GetString("EnterpriseLibraryLoggerAdapter_IgnoreException", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}.
        /// </summary>
        public static string PresentationTraceListener_Format {
            get {
                return LogMessages.ResourceManager.GetString("PresentationTraceListener_Format", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The TransferObject &apos;{0}&apos; contained one or more validation issues..
        /// </summary>
        public static string RalsatraException_Header {
            get {
                return LogMessages.ResourceManager.GetString("RalsatraException_Header", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current active session. Id: {0} Name: &apos;{1}&apos;..
        /// </summary>
        public static string Session_InformationString {
            get {
                return LogMessages.ResourceManager.GetString("Session_InformationString", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused obsolete corrupted StreamWriter signature file. FileName: &apos;{0}&apos;..
        /// </summary>
        public static string StreamWriterRollingHelper_SignatureCorruptNewFile {
            get {
                return LogMessages.ResourceManager.GetString("StreamWriterRollingHelper_SignatureCorruptNewFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused corrupted StreamWriter signature file. FileName: &apos;{0}&apos;..
        /// </summary>
        public static string StreamWriterRollingHelper_SignatureCorruptOldFile {
            get {
                return LogMessages.ResourceManager.GetString("StreamWriterRollingHelper_SignatureCorruptOldFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused obsolete missing StreamWriter signature file. FileName: &apos;{0}&apos;..
        /// </summary>
        public static string StreamWriterRollingHelper_SignatureMissingNewFile {
            get {
                return LogMessages.ResourceManager.GetString("StreamWriterRollingHelper_SignatureMissingNewFile", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused missing StreamWriter signature file. FileName: &apos;{0}&apos;..
        /// </summary>
        public static string StreamWriterRollingHelper_SignatureMissingOldFile {
            get {
                return LogMessages.ResourceManager.GetString("StreamWriterRollingHelper_SignatureMissingOldFile", _resourceCulture);
            }
        }

        public class ResourceNames
        {        
            public const string EnterpriseLibraryLoggerAdapter_IgnoreException = "EnterpriseLibraryLoggerAdapter_IgnoreException";

            public const string PresentationTraceListener_Format = "PresentationTraceListener_Format";

            public const string RalsatraException_Header = "RalsatraException_Header";

            public const string Session_InformationString = "Session_InformationString";

            public const string StreamWriterRollingHelper_SignatureCorruptNewFile = "StreamWriterRollingHelper_SignatureCorruptNewFile";

            public const string StreamWriterRollingHelper_SignatureCorruptOldFile = "StreamWriterRollingHelper_SignatureCorruptOldFile";

            public const string StreamWriterRollingHelper_SignatureMissingNewFile = "StreamWriterRollingHelper_SignatureMissingNewFile";

            public const string StreamWriterRollingHelper_SignatureMissingOldFile = "StreamWriterRollingHelper_SignatureMissingOldFile";
        }

        public class MessageKeys
        {        
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _EnterpriseLibraryLoggerAdapter_IgnoreException = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.EnterpriseLibraryLoggerAdapter_IgnoreException, 1100017);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey EnterpriseLibraryLoggerAdapter_IgnoreException {
                get {
                    return _EnterpriseLibraryLoggerAdapter_IgnoreException;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _PresentationTraceListener_Format = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.PresentationTraceListener_Format, 1100008);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PresentationTraceListener_Format {
                get {
                    return _PresentationTraceListener_Format;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _RalsatraException_Header = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.RalsatraException_Header, 1100009);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RalsatraException_Header {
                get {
                    return _RalsatraException_Header;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Session_InformationString = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.Session_InformationString, 1100012);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Session_InformationString {
                get {
                    return _Session_InformationString;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StreamWriterRollingHelper_SignatureCorruptNewFile = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.StreamWriterRollingHelper_SignatureCorruptNewFile, 1100013);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey StreamWriterRollingHelper_SignatureCorruptNewFile {
                get {
                    return _StreamWriterRollingHelper_SignatureCorruptNewFile;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StreamWriterRollingHelper_SignatureCorruptOldFile = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.StreamWriterRollingHelper_SignatureCorruptOldFile, 1100014);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey StreamWriterRollingHelper_SignatureCorruptOldFile {
                get {
                    return _StreamWriterRollingHelper_SignatureCorruptOldFile;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StreamWriterRollingHelper_SignatureMissingNewFile = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.StreamWriterRollingHelper_SignatureMissingNewFile, 1100015);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey StreamWriterRollingHelper_SignatureMissingNewFile {
                get {
                    return _StreamWriterRollingHelper_SignatureMissingNewFile;
                }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _StreamWriterRollingHelper_SignatureMissingOldFile = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceManager, global::Ralsatra.ApplicationFramework.Foundation.Resources.LogMessages.ResourceNames.StreamWriterRollingHelper_SignatureMissingOldFile, 1100016);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey StreamWriterRollingHelper_SignatureMissingOldFile {
                get {
                    return _StreamWriterRollingHelper_SignatureMissingOldFile;
                }
            }
        }
    }
}
