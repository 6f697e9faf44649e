/*
 * Gives strongly typed access to four string resources and to a MessageKey for each of them, all
 * backed by one ResourceManager that is created lazily and shared. Each string property looks up
 * its key in that manager under Culture. When Culture is null, the manager falls back to the
 * current UI culture. Culture is a static, so setting it changes every later lookup in every
 * thread. The MessageKeys fields are built when that nested class is first used, and building them
 * creates the manager too.
 */
namespace DraviTec.CoreApp.Instrument.Resources
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Strongly typed access to the Labels resources of this assembly (Labels.restext).
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode()]
    public class Labels
    {
        private static ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static CultureInfo _resourceCulture;

        public static object InternalSyncObject
        {
            get
            {
                // CompareExchange stores a new object only while the field is still null, so
                // threads racing on first use all get the same lock object; the objects of the
                // losing threads are dropped.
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
                // The outer check skips the lock once the manager exists.
                if (ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        // The inner check stops a thread that waited on the lock from replacing a
                        // manager another thread has just created.
                        if (ReferenceEquals(_resourceManager, null))
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("DraviTec.CoreApp.Instrument.Resources.Labels", typeof(Labels).Assembly));
                    }
                }

                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return _resourceCulture; }
            set { _resourceCulture = value; }
        }

        /// <summary>
        /// GetString returns null when the key is found in no culture along the fallback chain.
        /// </summary>
        public static string CyclerEnvironment_ViewModel_DisplayName_lbl => ResourceManager.GetString(ResourceNames.CyclerEnvironment_ViewModel_DisplayName_lbl, _resourceCulture);

        public static string Experiment_Environment_Title_lbl => ResourceManager.GetString(ResourceNames.Experiment_Environment_Title_lbl, _resourceCulture);

        public static string Service_Environment_Title_lbl => ResourceManager.GetString(ResourceNames.Service_Environment_Title_lbl, _resourceCulture);

        public static string Information_lbl => ResourceManager.GetString(ResourceNames.Information_lbl, _resourceCulture);

        public class ResourceNames
        {
            /// <summary>
            /// Each value equals its constant's name and must stay equal to the key in
            /// Labels.restext.
            /// </summary>
            public const string CyclerEnvironment_ViewModel_DisplayName_lbl = "CyclerEnvironment_ViewModel_DisplayName_lbl";
            public const string Experiment_Environment_Title_lbl = "Experiment_Environment_Title_lbl";
            public const string Service_Environment_Title_lbl = "Service_Environment_Title_lbl";
            public const string Information_lbl = "Information_lbl";
        }

        public class MessageKeys
        {
            /// <summary>
            /// The numbers run from 2160000 to 2160003 in the order the labels are declared.
            /// </summary>
            private static readonly MessageKey _CyclerEnvironment_ViewModel_DisplayName_lbl = new MessageKey(Labels.ResourceManager, Labels.ResourceNames.CyclerEnvironment_ViewModel_DisplayName_lbl, 2160000);
            private static readonly MessageKey _Experiment_Environment_Title_lbl = new MessageKey(Labels.ResourceManager, Labels.ResourceNames.Experiment_Environment_Title_lbl, 2160001);
            private static readonly MessageKey _Service_Environment_Title_lbl = new MessageKey(Labels.ResourceManager, Labels.ResourceNames.Service_Environment_Title_lbl, 2160002);
            private static readonly MessageKey _Information_lbl = new MessageKey(Labels.ResourceManager, Labels.ResourceNames.Information_lbl, 2160003);

            /// <summary>
            /// Returns the same instance on every call.
            /// </summary>
            public static MessageKey CyclerEnvironment_ViewModel_DisplayName_lbl => _CyclerEnvironment_ViewModel_DisplayName_lbl;
            public static MessageKey Experiment_Environment_Title_lbl => _Experiment_Environment_Title_lbl;
            public static MessageKey Service_Environment_Title_lbl => _Service_Environment_Title_lbl;
            public static MessageKey Information_lbl => _Information_lbl;
        }
    }
}
