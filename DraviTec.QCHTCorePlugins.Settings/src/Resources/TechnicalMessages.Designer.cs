#define CODE_ANALYSIS
#pragma warning disable 1591

namespace DraviTec.QCHTCorePlugins.Settings.Resources {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    
    
    /// <summary>
    ///  Provides strongly typed resources for using within the application.
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class TechnicalMessages {
        private static ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static CultureInfo _resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public TechnicalMessages() {
        }
        
        /// <summary>
        ///   Used internally for monitor lock object
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (ReferenceEquals(_internalSyncObject, null)) {
#pragma warning disable SS001
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
#pragma warning restore SS001
                }

                return _internalSyncObject;
            }
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(_resourceManager, null)) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (ReferenceEquals(_resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new ResourceManager("DraviTec.QCHTCorePlugins.Settings.Resources.TechnicalMessages", typeof(TechnicalMessages).Assembly));
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }

                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return _resourceCulture;
            }

            set {
                _resourceCulture = value;
            }
        }

        public class ResourceNames {
        }
        
        public class MessageKeys {
        }
    }
}

#pragma warning restore 1591
