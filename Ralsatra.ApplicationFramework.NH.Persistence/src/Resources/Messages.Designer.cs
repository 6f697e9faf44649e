namespace Ralsatra.ApplicationFramework.NH.Persistence.Resources {
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Reflection.Obfuscation(ApplyToMembers=true, Exclude=true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Messages {

        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
    
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages() { }
        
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
							global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages", typeof(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages).Assembly));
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
        
        public static string CouldNotGetCurrentSession_Exception {
            get {
                return ResourceManager.GetString("CouldNotGetCurrentSession_Exception", _resourceCulture);
            }
        }
        
        public static string DbConnectionLost_Exception {
            get {
                return ResourceManager.GetString("DbConnectionLost_Exception", _resourceCulture);
            }
        }
        
        public static string OptimisticLockError_Exception {
            get {
                return ResourceManager.GetString("OptimisticLockError_Exception", _resourceCulture);
            }
        }
        
        public static string PersistenceError_Exception {
            get {
                return ResourceManager.GetString("PersistenceError_Exception", _resourceCulture);
            }
        }
        
        public static string TransactionCommitError_Exception {
            get {
                return ResourceManager.GetString("TransactionCommitError_Exception", _resourceCulture);
            }
        }
        
        public static string TransactionRollbackError_Exception {
            get {
                return ResourceManager.GetString("TransactionRollbackError_Exception", _resourceCulture);
            }
        }

        public class ResourceNames {
            public const string CouldNotGetCurrentSession_Exception = "CouldNotGetCurrentSession_Exception";
            public const string DbConnectionLost_Exception = "DbConnectionLost_Exception";
            public const string OptimisticLockError_Exception = "OptimisticLockError_Exception";
            public const string PersistenceError_Exception = "PersistenceError_Exception";
            public const string TransactionCommitError_Exception = "TransactionCommitError_Exception";
            public const string TransactionRollbackError_Exception = "TransactionRollbackError_Exception";
        }

        public class MessageKeys {
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CouldNotGetCurrentSession_Exception {
                get {
                    return _CouldNotGetCurrentSession_Exception;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey DbConnectionLost_Exception {
                get {
                    return _DbConnectionLost_Exception;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey OptimisticLockError_Exception {
                get {
                    return _OptimisticLockError_Exception;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PersistenceError_Exception {
                get {
                    return _PersistenceError_Exception;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TransactionCommitError_Exception {
                get {
                    return _TransactionCommitError_Exception;
                }
            }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey TransactionRollbackError_Exception {
                get {
                    return _TransactionRollbackError_Exception;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _CouldNotGetCurrentSession_Exception = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.ResourceManager, "CouldNotGetCurrentSession_Exception", 1180000);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _DbConnectionLost_Exception = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.ResourceManager, "DbConnectionLost_Exception", 1180001);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _OptimisticLockError_Exception = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.ResourceManager, "OptimisticLockError_Exception", 1180002);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _PersistenceError_Exception = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.ResourceManager, "PersistenceError_Exception", 1180006);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _TransactionCommitError_Exception = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.ResourceManager, "TransactionCommitError_Exception", 1180003);
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _TransactionRollbackError_Exception = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(global::Ralsatra.ApplicationFramework.NH.Persistence.Resources.Messages.ResourceManager, "TransactionRollbackError_Exception", 1180004);
        }
    }
}
