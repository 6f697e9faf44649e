#pragma warning disable 1591

namespace Ralsatra.ApplicationFramework.TestSupport.Resources {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    public class Strings {

        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Strings() {
        }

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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Ralsatra.ApplicationFramework.TestSupport.Resources.Strings", typeof(Strings).Assembly));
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
        
        public static string LogMessage_ExceptionFormat {
            get {
                return ResourceManager.GetString("LogMessage_ExceptionFormat", _resourceCulture);
            }
        }

        public static string PropertyChangedValidator_PropertyAlreadyRegisteredException {
            get {
                return ResourceManager.GetString("PropertyChangedValidator_PropertyAlreadyRegisteredException", _resourceCulture);
            }
        }

        public static string PropertyChangedValidator_UnexpectedChangeOfPropertyException {
            get {
                return ResourceManager.GetString("PropertyChangedValidator_UnexpectedChangeOfPropertyException", _resourceCulture);
            }
        }

        public static string RegionMock_ViewAlreadyRegisteredException {
            get {
                return ResourceManager.GetString("RegionMock_ViewAlreadyRegisteredException", _resourceCulture);
            }
        }

        public static string RegionMock_ViewIsNotContainedInViewMapException {
            get {
                return ResourceManager.GetString("RegionMock_ViewIsNotContainedInViewMapException", _resourceCulture);
            }
        }
        
        public static string EnterpriseLibraryLoggerAdapter_IgnoreException {
            get {
                return ResourceManager.GetString("EnterpriseLibraryLoggerAdapter_IgnoreException", _resourceCulture);
            }
        }

        public class ResourceNames {
            
            public const string EnterpriseLibraryLoggerAdapter_IgnoreException = "EnterpriseLibraryLoggerAdapter_IgnoreException";

            public const string LogMessage_ExceptionFormat = "LogMessage_ExceptionFormat";

            public const string PropertyChangedValidator_PropertyAlreadyRegisteredException = "PropertyChangedValidator_PropertyAlreadyRegisteredException";

            public const string PropertyChangedValidator_UnexpectedChangeOfPropertyException = "PropertyChangedValidator_UnexpectedChangeOfPropertyException";

            public const string RegionMock_ViewAlreadyRegisteredException = "RegionMock_ViewAlreadyRegisteredException";

            public const string RegionMock_ViewIsNotContainedInViewMapException = "RegionMock_ViewIsNotContainedInViewMapException";
        }

        public class MessageKeys {
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey EnterpriseLibraryLoggerAdapter_IgnoreException {
                get { return _EnterpriseLibraryLoggerAdapter_IgnoreException; }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LogMessage_ExceptionFormat {
                get { return _LogMessage_ExceptionFormat; }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PropertyChangedValidator_PropertyAlreadyRegisteredException {
                get { return _PropertyChangedValidator_PropertyAlreadyRegisteredException; }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PropertyChangedValidator_UnexpectedChangeOfPropertyException {
                get { return _PropertyChangedValidator_UnexpectedChangeOfPropertyException; }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RegionMock_ViewAlreadyRegisteredException {
                get { return _RegionMock_ViewAlreadyRegisteredException; }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey RegionMock_ViewIsNotContainedInViewMapException {
                get { return _RegionMock_ViewIsNotContainedInViewMapException; }
            }

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _EnterpriseLibraryLoggerAdapter_IgnoreException = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.TestSupport.Resources.Strings.ResourceManager, "EnterpriseLibraryLoggerAdapter_IgnoreException");

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _LogMessage_ExceptionFormat = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.TestSupport.Resources.Strings.ResourceManager, "LogMessage_ExceptionFormat");

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _PropertyChangedValidator_PropertyAlreadyRegisteredException = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.TestSupport.Resources.Strings.ResourceManager, "PropertyChangedValidator_PropertyAlreadyRegisteredException");

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _PropertyChangedValidator_UnexpectedChangeOfPropertyException = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.TestSupport.Resources.Strings.ResourceManager, "PropertyChangedValidator_UnexpectedChangeOfPropertyException");

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _RegionMock_ViewAlreadyRegisteredException = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.TestSupport.Resources.Strings.ResourceManager, "RegionMock_ViewAlreadyRegisteredException");

            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _RegionMock_ViewIsNotContainedInViewMapException = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Ralsatra.ApplicationFramework.TestSupport.Resources.Strings.ResourceManager, "RegionMock_ViewIsNotContainedInViewMapException");
        }
    }
}
#pragma warning restore 1591
