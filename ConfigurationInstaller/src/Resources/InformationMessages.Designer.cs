namespace ConfigurationInstaller.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    public class InformationMessages {
        static System.Resources.ResourceManager _resourceManager;
        
        static object _internalSyncObject;
        
        static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public InformationMessages() {
        }

        #region Class members
        /// <summary>
        /// Used to synchronize internals of this class (.NET 3.5 compatible).
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        #endregion

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("ConfigurationInstaller.Resources.InformationMessages", typeof(InformationMessages).Assembly));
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
        ///   Returns the cached CultureInfo instance used by this class.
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
        /// Looks up a localized string similar to Added Binding For KIT File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Adapter_Add_msg {
            get {
                return ResourceManager.GetString("Adapter_Add_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Updated Binding For KIT File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Adapter_update_msg {
            get {
                return ResourceManager.GetString("Adapter_update_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Core Engine Service has been Started..
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Core_Engine_service_started {
            get {
                return ResourceManager.GetString("Core_Engine_service_started", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Core Engine Service has been Stopped..
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Core_Engine_service_stopped {
            get {
                return ResourceManager.GetString("Core_Engine_service_stopped", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Added New Cycler File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string CyclerFile_added {
            get {
                return ResourceManager.GetString("CyclerFile_added", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Added New Image Icon File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string IconFile_added {
            get {
                return ResourceManager.GetString("IconFile_added", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Added New KIT File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string KitFile_added {
            get {
                return ResourceManager.GetString("KitFile_added", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Revert Changes For KIT File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string PateTubeAdapter_RevertChanges_msg {
            get {
                return ResourceManager.GetString("PateTubeAdapter_RevertChanges_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Added Plate Type File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Plate_Add_msg {
            get {
                return ResourceManager.GetString("Plate_Add_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Updated Plate Type File :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Plate_update_msg {
            get {
                return ResourceManager.GetString("Plate_update_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to v1_1.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string soft_version {
            get {
                return ResourceManager.GetString("soft_version", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Added Tube-Adapter Binding :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Tube_Add_msg {
            get {
                return ResourceManager.GetString("Tube_Add_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        /// Looks up a localized string similar to Updated Tube-Adapter Binding :.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public static string Tube_update_msg {
            get {
                return ResourceManager.GetString("Tube_update_msg", _resourceCulture);
            }
        }
        /// <summary>
        ///   Contains strongly typed message keys.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        public class MessageKeys {
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Adapter_Add_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Adapter_Add_msg, 3040001);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Adapter_update_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Adapter_update_msg, 3040002);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Core_Engine_service_started = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Core_Engine_service_started, 3040006);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Core_Engine_service_stopped = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Core_Engine_service_stopped, 3040007);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _CyclerFile_added = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.CyclerFile_added, 3040008);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _IconFile_added = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.IconFile_added, 3040012);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _KitFile_added = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.KitFile_added, 3040009);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _PateTubeAdapter_RevertChanges_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.PateTubeAdapter_RevertChanges_msg, 3040011);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Plate_Add_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Plate_Add_msg, 3040003);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Plate_update_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Plate_update_msg, 3040004);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _soft_version = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.soft_version, 3040010);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Tube_Add_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Tube_Add_msg, 3040005);
            
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _Tube_update_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(InformationMessages.ResourceManager, ResourceNames.Tube_update_msg, 3040000);
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public MessageKeys() {
            }
            
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Adapter_Add_msg."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Adapter_Add_msg {
                get {
                    return _Adapter_Add_msg;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Adapter_update_msg."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Adapter_update_msg {
                get {
                    return _Adapter_update_msg;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Core_Engine_service_started."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Core_Engine_service_started {
                get {
                    return _Core_Engine_service_started;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Core_Engine_service_stopped."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Core_Engine_service_stopped {
                get {
                    return _Core_Engine_service_stopped;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "CyclerFile_added."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CyclerFile_added {
                get {
                    return _CyclerFile_added;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "IconFile_added."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey IconFile_added {
                get {
                    return _IconFile_added;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "KitFile_added."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey KitFile_added {
                get {
                    return _KitFile_added;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "PateTubeAdapter_RevertChanges_msg."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PateTubeAdapter_RevertChanges_msg {
                get {
                    return _PateTubeAdapter_RevertChanges_msg;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Plate_Add_msg."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Plate_Add_msg {
                get {
                    return _Plate_Add_msg;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Plate_update_msg."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Plate_update_msg {
                get {
                    return _Plate_update_msg;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "soft_version."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey soft_version {
                get {
                    return _soft_version;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Tube_Add_msg."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Tube_Add_msg {
                get {
                    return _Tube_Add_msg;
                }
            }
        
            /// <summary>
            /// Returns the strongly typed message key representing the resource "Tube_update_msg."
            /// </summary>
            /// <value>
            /// Message key.
            /// </value>
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Tube_update_msg {
                get {
                    return _Tube_update_msg;
                }
            }
        }
        /// <summary>
        ///   Contains constant resource names that correspond to the symbolic resource identifiers
        ///   in the corresponding *.resx file.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        public class ResourceNames {
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public ResourceNames() {
            }

            /// <summary>
            /// "Added Binding For KIT File :"
            /// (English Default)
            /// </summary>
            public const string Adapter_Add_msg = "Adapter_Add_msg";
        
            /// <summary>
            /// "Updated Binding For KIT File :"
            /// (English Default)
            /// </summary>
            public const string Adapter_update_msg = "Adapter_update_msg";
        
            /// <summary>
            /// "Core Engine Service has been Started."
            /// (English Default)
            /// </summary>
            public const string Core_Engine_service_started = "Core_Engine_service_started";
        
            /// <summary>
            /// "Core Engine Service has been Stopped."
            /// (English Default)
            /// </summary>
            public const string Core_Engine_service_stopped = "Core_Engine_service_stopped";
        
            /// <summary>
            /// "Added New Cycler File :"
            /// (English Default)
            /// </summary>
            public const string CyclerFile_added = "CyclerFile_added";
        
            /// <summary>
            /// "Added New Image Icon File :"
            /// (English Default)
            /// </summary>
            public const string IconFile_added = "IconFile_added";
        
            /// <summary>
            /// "Added New KIT File :"
            /// (English Default)
            /// </summary>
            public const string KitFile_added = "KitFile_added";
        
            /// <summary>
            /// "Revert Changes For KIT File :"
            /// (English Default)
            /// </summary>
            public const string PateTubeAdapter_RevertChanges_msg = "PateTubeAdapter_RevertChanges_msg";
        
            /// <summary>
            /// "Added Plate Type File :"
            /// (English Default)
            /// </summary>
            public const string Plate_Add_msg = "Plate_Add_msg";
        
            /// <summary>
            /// "Updated Plate Type File :"
            /// (English Default)
            /// </summary>
            public const string Plate_update_msg = "Plate_update_msg";
        
            /// <summary>
            /// "v1_1"
            /// (English Default)
            /// </summary>
            public const string soft_version = "soft_version";
        
            /// <summary>
            /// "Added Tube-Adapter Binding :"
            /// (English Default)
            /// </summary>
            public const string Tube_Add_msg = "Tube_Add_msg";
        
            /// <summary>
            /// "Updated Tube-Adapter Binding :"
            /// (English Default)
            /// </summary>
            public const string Tube_update_msg = "Tube_update_msg";
        }
    }
}
