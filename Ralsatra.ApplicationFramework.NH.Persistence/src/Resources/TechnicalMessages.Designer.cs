namespace Ralsatra.ApplicationFramework.NH.Persistence.Resources {
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Reflection.Obfuscation(ApplyToMembers=true, Exclude=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TechnicalMessages {

        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
    
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public TechnicalMessages() { }
        
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
					global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
						if (object.ReferenceEquals(_resourceManager, null)) {
							global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages", typeof(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages).Assembly));
						}
                    }
                    finally {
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
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        public static string BindSession_LogMessage {
            get {
                return ResourceManager.GetString("BindSession_LogMessage", _resourceCulture);
            }
        }
        
        public static string ExpectedSameSession_Assertion {
            get {
                return ResourceManager.GetString("ExpectedSameSession_Assertion", _resourceCulture);
            }
        }
        
        public static string InvalidSessionRefCountDetected_Assertion {
            get {
                return ResourceManager.GetString("InvalidSessionRefCountDetected_Assertion", _resourceCulture);
            }
        }
        
        public static string InvalidSessionState_Assertion {
            get {
                return ResourceManager.GetString("InvalidSessionState_Assertion", _resourceCulture);
            }
        }
        
        public static string SessionCannotBeNull_Assertion {
            get {
                return ResourceManager.GetString("SessionCannotBeNull_Assertion", _resourceCulture);
            }
        }
        
        public static string UnbindSession_LogMessage {
            get {
                return ResourceManager.GetString("UnbindSession_LogMessage", _resourceCulture);
            }
        }
        
        public static string UnbindSession_SessionAlreadyClosed_LogMessage {
            get {
                return ResourceManager.GetString("UnbindSession_SessionAlreadyClosed_LogMessage", _resourceCulture);
            }
        }
        
        public static string UnitOfWork_Count {
            get {
                return ResourceManager.GetString("UnitOfWork_Count", _resourceCulture);
            }
        }
        
        public static string UnitOfWork_NestingNHibernateTransactionsNotSupportedException {
            get {
                return ResourceManager.GetString("UnitOfWork_NestingNHibernateTransactionsNotSupportedException", _resourceCulture);
            }
        }

        public class ResourceNames {
            public const string BindSession_LogMessage = "BindSession_LogMessage";
            public const string ExpectedSameSession_Assertion = "ExpectedSameSession_Assertion";
            public const string InvalidSessionRefCountDetected_Assertion = "InvalidSessionRefCountDetected_Assertion";
            public const string InvalidSessionState_Assertion = "InvalidSessionState_Assertion";
            public const string SessionCannotBeNull_Assertion = "SessionCannotBeNull_Assertion";
            public const string UnbindSession_LogMessage = "UnbindSession_LogMessage";
            public const string UnbindSession_SessionAlreadyClosed_LogMessage = "UnbindSession_SessionAlreadyClosed_LogMessage";
            public const string UnitOfWork_Count = "UnitOfWork_Count";
            public const string UnitOfWork_NestingNHibernateTransactionsNotSupportedException = "UnitOfWork_NestingNHibernateTransactionsNotSupportedException";
        }

        public class MessageKeys {
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey BindSession_LogMessage {
                get {
                    return _BindSession_LogMessage;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey ExpectedSameSession_Assertion {
                get {
                    return _ExpectedSameSession_Assertion;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey InvalidSessionRefCountDetected_Assertion {
                get {
                    return _InvalidSessionRefCountDetected_Assertion;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey InvalidSessionState_Assertion {
                get {
                    return _InvalidSessionState_Assertion;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey SessionCannotBeNull_Assertion {
                get {
                    return _SessionCannotBeNull_Assertion;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey UnbindSession_LogMessage {
                get {
                    return _UnbindSession_LogMessage;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey UnbindSession_SessionAlreadyClosed_LogMessage {
                get {
                    return _UnbindSession_SessionAlreadyClosed_LogMessage;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey UnitOfWork_Count {
                get {
                    return _UnitOfWork_Count;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey UnitOfWork_NestingNHibernateTransactionsNotSupportedException {
                get {
                    return _UnitOfWork_NestingNHibernateTransactionsNotSupportedException;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _BindSession_LogMessage = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "BindSession_LogMessage", 1140000);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _ExpectedSameSession_Assertion = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "ExpectedSameSession_Assertion", 1140001);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _InvalidSessionRefCountDetected_Assertion = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "InvalidSessionRefCountDetected_Assertion", 1140002);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _InvalidSessionState_Assertion = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "InvalidSessionState_Assertion", 1140003);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _SessionCannotBeNull_Assertion = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "SessionCannotBeNull_Assertion", 1140004);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _UnbindSession_LogMessage = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "UnbindSession_LogMessage", 1140005);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _UnbindSession_SessionAlreadyClosed_LogMessage = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "UnbindSession_SessionAlreadyClosed_LogMessage", 1140006);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _UnitOfWork_Count = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "UnitOfWork_Count", 1140008);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _UnitOfWork_NestingNHibernateTransactionsNotSupportedException = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.TechnicalMessages.ResourceManager, "UnitOfWork_NestingNHibernateTransactionsNotSupportedException", 1140009);
        }
    }
}
