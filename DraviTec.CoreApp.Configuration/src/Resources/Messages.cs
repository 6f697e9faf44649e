/*
 * Gives typed access to the localized message texts embedded in this assembly. One ResourceManager
 * is created lazily, under a lock on a sync object that is itself created lazily. Every text
 * property and message key reads through that manager. Text properties look up their string on
 * each access, using Culture, which stays null until set. ResourceNames holds the resource keys,
 * and MessageKeys wraps five of them, each with its own number, in MessageKey objects.
 */
namespace DraviTec.CoreApp.Configuration.Resources
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Strongly typed access to the Messages resources of this assembly (Messages.restext): texts shown to the user and the keys of the messages.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode()]
    public class Messages
    {
        /// <summary>
        /// Null until ResourceManager is first read; after that it holds the one shared instance.
        /// </summary>
        private static ResourceManager _resourceManager;

        /// <summary>
        /// Lock object for creating the resource manager, made on first use.
        /// </summary>
        private static object _internalSyncObject;

        /// <summary>
        /// While null, the lookups use the calling thread's current UI culture.
        /// </summary>
        private static CultureInfo _resourceCulture;

        public static object InternalSyncObject
        {
            get
            {
                // CompareExchange stores the new object only while the field is still null, so
                // racing threads all return the same instance.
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
                // Double-checked creation: the outer test skips the lock once the manager exists,
                // and the inner test stops a thread that waited on the lock from replacing it.
                if (ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        if (ReferenceEquals(_resourceManager, null))
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("DraviTec.CoreApp.Configuration.Resources.Messages", typeof(Messages).Assembly));
                    }
                }

                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return _resourceCulture; }
            // The field is static, so this changes the culture of every later lookup on all
            // threads.
            set { _resourceCulture = value; }
        }

        /// <summary>
        /// Looks the string up again on every read; a key missing from the resources gives null.
        /// </summary>
        public static string LabwareNotAvailable_msg => ResourceManager.GetString(ResourceNames.LabwareNotAvailable_msg, _resourceCulture);

        public static string QCHTAdapterNotAvailable_msg => ResourceManager.GetString(ResourceNames.QCHTAdapterNotAvailable_msg, _resourceCulture);

        public static string QGAdapterNotAvailable_msg => ResourceManager.GetString(ResourceNames.QGAdapterNotAvailable_msg, _resourceCulture);

        /// <summary>
        /// The first three keys are read by the text properties above, the last five by
        /// MessageKeys.
        /// </summary>
        public class ResourceNames
        {
            public const string LabwareNotAvailable_msg = "LabwareNotAvailable_msg";
            public const string QCHTAdapterNotAvailable_msg = "QCHTAdapterNotAvailable_msg";
            public const string QGAdapterNotAvailable_msg = "QGAdapterNotAvailable_msg";
            public const string CompatibleAdapterNotAvailable = "CompatibleAdapterNotAvailable";
            public const string DeleteAdapter_msg = "DeleteAdapter_msg";
            public const string FilterResultsEmpty_msg = "FilterResultsEmpty_msg";
            public const string LabwareManager_SaveChanges_msg = "LabwareManager_SaveChanges_msg";
            public const string LabwareManager_UnsavedChanges_msg = "LabwareManager_UnsavedChanges_msg";
        }

        public class MessageKeys
        {
            /// <summary>
            /// Built when MessageKeys is initialized, which also creates the shared resource
            /// manager; the numbers run from 2071000 to 2071004, one per key.
            /// </summary>
            private static readonly MessageKey _CompatibleAdapterNotAvailable = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.CompatibleAdapterNotAvailable, 2071000);
            private static readonly MessageKey _DeleteAdapter_msg = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.DeleteAdapter_msg, 2071001);
            private static readonly MessageKey _FilterResultsEmpty_msg = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.FilterResultsEmpty_msg, 2071002);
            private static readonly MessageKey _LabwareManager_SaveChanges_msg = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.LabwareManager_SaveChanges_msg, 2071003);
            private static readonly MessageKey _LabwareManager_UnsavedChanges_msg = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.LabwareManager_UnsavedChanges_msg, 2071004);

            /// <summary>
            /// Each getter returns the same instance on every call.
            /// </summary>
            public static MessageKey CompatibleAdapterNotAvailable => _CompatibleAdapterNotAvailable;

            public static MessageKey DeleteAdapter_msg => _DeleteAdapter_msg;

            public static MessageKey FilterResultsEmpty_msg => _FilterResultsEmpty_msg;

            public static MessageKey LabwareManager_SaveChanges_msg => _LabwareManager_SaveChanges_msg;

            public static MessageKey LabwareManager_UnsavedChanges_msg => _LabwareManager_UnsavedChanges_msg;

        }
    }
}
