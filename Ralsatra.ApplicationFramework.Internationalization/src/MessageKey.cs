using System;
using System.Resources;

namespace Ralsatra.ApplicationFramework.Internationalization {
    //--------------------------------------------------------------------
    /// <summary>
    /// Identifies one message text: the resources it is read from, the name of the resource and
    /// the numeric id of the message.
    /// </summary>
    [Serializable]
    public sealed class MessageKey : IEquatable<MessageKey> {
        /// <summary>
        /// The key of no message: no resources, an empty name and the id 0.
        /// </summary>
        public static readonly MessageKey Empty = new MessageKey(null, string.Empty, 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageKey" /> class without an id.
        /// </summary>
        public MessageKey(ResourceManager resourceManager, string key)
            : this(resourceManager, key, 0) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageKey" /> class.
        /// </summary>
        public MessageKey(ResourceManager resourceManager, string key, int id) {
            ResourceManager = resourceManager;
            Key = key;
            Id = id;
        }

        /// <summary>Gets the resources the message text is read from.</summary>
        public ResourceManager ResourceManager { get; private set; }

        /// <summary>Gets the name of the resource that holds the message text.</summary>
        public string Key { get; private set; }

        /// <summary>Gets the numeric id of the message.</summary>
        public int Id { get; private set; }

        /// <summary>
        /// Reads the message text in the given culture. A key the resources do not hold gives
        /// the key itself, so the message still says which text is missing.
        /// </summary>
        internal string GetText(System.Globalization.CultureInfo cultureInfo) {
            if (ResourceManager == null) {
                return Key;
            }
            return ResourceManager.GetString(Key, cultureInfo) ?? Key;
        }

        //--------------------------------------------------------------------
        public bool Equals(MessageKey other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            return Id == other.Id && string.Equals(Key, other.Key, StringComparison.Ordinal)
                && ReferenceEquals(ResourceManager, other.ResourceManager);
        }

        public override bool Equals(object obj) {
            return Equals(obj as MessageKey);
        }

        public override int GetHashCode() {
            return Id ^ (Key == null ? 0 : Key.GetHashCode());
        }

        public static bool operator ==(MessageKey left, MessageKey right) {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(MessageKey left, MessageKey right) {
            return !(left == right);
        }

        /// <summary>Returns the name of the resource.</summary>
        public override string ToString() {
            return Key;
        }
    }
    //--------------------------------------------------------------------
}
