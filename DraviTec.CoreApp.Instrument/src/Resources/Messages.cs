/*
 * Gives typed access to this assembly's Messages strings and to a MessageKey for each of them.
 * Both read one lazily created ResourceManager, which is guarded by a lazily created lock object.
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
    /// Strongly typed access to the Messages resources of this assembly (Messages.restext).
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode()]
    public class Messages
    {
        private static ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static CultureInfo _resourceCulture;

        public static object InternalSyncObject
        {
            get
            {
                // CompareExchange stores the new object only if the field is still null, so racing
                // threads all end up locking on the same object and the losers' objects are
                // dropped.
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
                if (ReferenceEquals(_resourceManager, null))
                {
                    lock (InternalSyncObject)
                    {
                        // The second null check, made under the lock, stops a thread that waited
                        // on the lock from creating another ResourceManager.
                        if (ReferenceEquals(_resourceManager, null))
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("DraviTec.CoreApp.Instrument.Resources.Messages", typeof(Messages).Assembly));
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
        /// When Culture is null, GetString uses the current UI culture.
        /// </summary>
        public static string AccessoryNotFound_msg => ResourceManager.GetString(ResourceNames.AccessoryNotFound_msg, _resourceCulture);

        public class ResourceNames
        {
            public const string AccessoryNotFound_msg = "AccessoryNotFound_msg";
        }

        public class MessageKeys
        {
            /// <summary>
            /// The constructor argument reads Messages.ResourceManager, so the first use of
            /// MessageKeys also creates the resource manager.
            /// </summary>
            private static readonly MessageKey _AccessoryNotFound_msg = new MessageKey(Messages.ResourceManager, Messages.ResourceNames.AccessoryNotFound_msg, 2161000);

            public static MessageKey AccessoryNotFound_msg => _AccessoryNotFound_msg;
        }
    }
}
