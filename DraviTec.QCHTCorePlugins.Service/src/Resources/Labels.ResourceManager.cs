/*
 * Holds the lazily built ResourceManager and the optional culture that every Labels getter passes
 * to its lookups. The manager is created at most once, under a lock, while Culture stays null
 * until set, so lookups follow the calling thread's UI culture.
 */
namespace DraviTec.QCHTCorePlugins.Service.Resources {
    
    /// <summary>
    ///   The ResourceManager piece of the Labels resource class, which the other pieces read.
    /// </summary>
    public partial class Labels {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        private static object _internalSyncObject;
        
        public static object InternalSyncObject {
            get {
                // CompareExchange stores the new object only if the field is still null, so
                // concurrent first callers all receive the same lock object and any losing
                // candidate is discarded.
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Double-checked: the outer test skips the lock once the manager exists, and the
                // inner test stops a thread that waited on the lock from replacing the manager
                // another thread just built.
                if (object.ReferenceEquals(_resourceManager, null)) {
                    lock (InternalSyncObject) {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.Service.Resources.Labels", typeof(Labels).Assembly));
                        }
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
            // The field is static, so a new value applies to later reads on every thread; setting
            // null returns lookups to each thread's UI culture.
            set {
                _resourceCulture = value;
            }
        }
    }
}
