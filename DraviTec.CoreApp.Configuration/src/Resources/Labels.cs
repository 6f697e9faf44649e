/*
 * Exposes the assembly's Labels resource strings as static properties, each looking up its key
 * through one shared ResourceManager in the culture held by Culture. The manager is created on
 * first use, under a lock on a lazily created sync object, so threads that race on the first
 * lookup still share one instance. While Culture is null, lookups fall back to the thread's
 * current UI culture.
 */
namespace DraviTec.CoreApp.Configuration.Resources
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Threading;

    /// <summary>
    /// Strongly typed access to the Labels resources of this assembly (Labels.restext).
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode()]
    public class Labels
    {
        /// <summary>
        /// Created once by the ResourceManager getter and never replaced afterwards.
        /// </summary>
        private static ResourceManager _resourceManager;

        /// <summary>
        /// Lock object that guards the creation of _resourceManager; it is itself created lazily.
        /// </summary>
        private static object _internalSyncObject;

        /// <summary>
        /// Culture passed to every lookup; null means the current UI culture.
        /// </summary>
        private static CultureInfo _resourceCulture;

        public static object InternalSyncObject
        {
            get
            {
                // CompareExchange stores the new object only while the field is still null, so
                // when two threads race, both return the winner's object and the other is
                // discarded.
                if (ReferenceEquals(_internalSyncObject, null))
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);

                return _internalSyncObject;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                // The outer check skips the lock once the manager exists; the inner check stops a
                // thread that waited on the lock from creating a second manager.
                if (ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        // The base name must equal the embedded resource's full name (namespace
                        // plus file name without extension), or lookups throw
                        // MissingManifestResourceException.
                        if (ReferenceEquals(_resourceManager, null))
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("DraviTec.CoreApp.Configuration.Resources.Labels", typeof(Labels).Assembly));
                    }
                }

                return _resourceManager;
            }
        }

        /// <summary>
        /// A static field, so a new value applies to all later lookups on every thread.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return _resourceCulture; }
            set { _resourceCulture = value; }
        }

        /// <summary>
        /// Each property reads the resource again on every access, so a change of culture shows on
        /// the next read; a key missing from the resources yields null.
        /// </summary>
        public static string AdapterName_lbl => ResourceManager.GetString("AdapterName_lbl", _resourceCulture);

        public static string All_lbl => ResourceManager.GetString("All_lbl", _resourceCulture);

        public static string ApplicationName_lbl => ResourceManager.GetString("ApplicationName_lbl", _resourceCulture);

        public static string CalibrationTabItemHeader_ti => ResourceManager.GetString("CalibrationTabItemHeader_ti", _resourceCulture);

        public static string Calibration_CoreEngine_Service_NotAvailable => ResourceManager.GetString("Calibration_CoreEngine_Service_NotAvailable", _resourceCulture);

        public static string Calibration_CoreEngine_Service_NotAvailable_RunProgress => ResourceManager.GetString("Calibration_CoreEngine_Service_NotAvailable_RunProgress", _resourceCulture);

        public static string Calibration_NoPermission_lbl => ResourceManager.GetString("Calibration_NoPermission_lbl", _resourceCulture);

        public static string ConfigurationEnvironmentTabViewModel_DisplayName_lbl => ResourceManager.GetString("ConfigurationEnvironmentTabViewModel_DisplayName_lbl", _resourceCulture);

        public static string ConfigurationEnvironment_CalibrationViewModel_DisplayName_lbl => ResourceManager.GetString("ConfigurationEnvironment_CalibrationViewModel_DisplayName_lbl", _resourceCulture);

        public static string ConfirmationDialog_HeaderName_lbl => ResourceManager.GetString("ConfirmationDialog_HeaderName_lbl", _resourceCulture);

        public static string ErrorDialog_HeaderName_lbl => ResourceManager.GetString("ErrorDialog_HeaderName_lbl", _resourceCulture);

        public static string InformationDialog_HeaderName_lbl => ResourceManager.GetString("InformationDialog_HeaderName_lbl", _resourceCulture);

        public static string LabwareManagerTabItemHeader_ti => ResourceManager.GetString("LabwareManagerTabItemHeader_ti", _resourceCulture);

        public static string MageCube_AppName => ResourceManager.GetString("MageCube_AppName", _resourceCulture);

        public static string PlateName_lbl => ResourceManager.GetString("PlateName_lbl", _resourceCulture);

        public static string PlatesName_lbl => ResourceManager.GetString("PlatesName_lbl", _resourceCulture);

        public static string SettingsTabItemHeader_ti => ResourceManager.GetString("SettingsTabItemHeader_ti", _resourceCulture);

        public static string TubeName_lbl => ResourceManager.GetString("TubeName_lbl", _resourceCulture);

        public static string TubesName_lbl => ResourceManager.GetString("TubesName_lbl", _resourceCulture);

        public static string UserManagerTabItemHeader_ti => ResourceManager.GetString("UserManagerTabItemHeader_ti", _resourceCulture);

    }
}
