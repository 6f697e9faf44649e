namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// A message as it crosses the service boundary: the id of its message key and its
    /// parameters. The receiver resolves the id to the key of a loaded resource class
    /// (<see cref="ToRalsatraMessage"/>). Some exceptions give a whole parameter list as one
    /// parameter (<see cref="KnownTypeAttribute"/>).
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(List<string>))]
    public class DraviTecMessage
    {
        private static readonly object syncRoot = new object();
        private static Dictionary<int, MessageKey> messageKeysById;
        private static int scannedAssemblyCount;

        /// <summary>
        /// A message read back from an experiment file (the XML serializer sets its members).
        /// </summary>
        public DraviTecMessage()
            : this(0)
        {
        }

        public DraviTecMessage(int messageId, params object[] parameters)
        {
            MessageId = messageId;
            MessageParameters = new List<object>(parameters ?? new object[0]);
        }

        /// <summary>
        /// The exceptions hand their parameter lists on as they are: each item is one parameter.
        /// </summary>
        public DraviTecMessage(int messageId, List<string> parameters)
            : this(messageId, parameters == null ? null : parameters.ToArray())
        {
        }

        /// <summary>
        /// The id of the message key.
        /// </summary>
        [DataMember(Name = "MessageId")]
        public int MessageId { get; set; }

        /// <summary>
        /// The values for the placeholders of the message text.
        /// </summary>
        [DataMember(Name = "MessageParameters")]
        public List<object> MessageParameters { get; set; }

        /// <summary>
        /// The message with the key of <see cref="MessageId"/>; null when no loaded resource class
        /// has a key with that id.
        /// </summary>
        public RalsatraMessage ToRalsatraMessage()
        {
            MessageKey messageKey = FindMessageKey(MessageId);
            return messageKey == null ? null : new RalsatraMessage(messageKey, MessageParameters == null ? new object[0] : MessageParameters.ToArray());
        }

        public override string ToString()
        {
            RalsatraMessage message = ToRalsatraMessage();
            return message == null ? MessageId.ToString(System.Globalization.CultureInfo.InvariantCulture) : message.ToString();
        }

        /// <summary>
        /// Finds the message key with the given id among the public static MessageKey members of the
        /// MessageKeys classes of the loaded assemblies.
        /// </summary>
        public static MessageKey FindMessageKey(int messageId)
        {
            lock (syncRoot)
            {
                MessageKey messageKey;
                if (messageKeysById != null && messageKeysById.TryGetValue(messageId, out messageKey))
                {
                    return messageKey;
                }

                // The keys are collected again only when assemblies were loaded since the last
                // collection, so an unknown id does not cost a new scan each time.
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (messageKeysById == null || assemblies.Length != scannedAssemblyCount)
                {
                    messageKeysById = CollectMessageKeys(assemblies);
                    scannedAssemblyCount = assemblies.Length;
                }

                messageKeysById.TryGetValue(messageId, out messageKey);
                return messageKey;
            }
        }

        private static Dictionary<int, MessageKey> CollectMessageKeys(IEnumerable<Assembly> assemblies)
        {
            var keys = new Dictionary<int, MessageKey>();
            foreach (Assembly assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                foreach (Type type in types.Where(t => t.Name == "MessageKeys"))
                {
                    foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(MessageKey)))
                    {
                        MessageKey messageKey;
                        try
                        {
                            messageKey = property.GetValue(null, null) as MessageKey;
                        }
                        catch (TargetInvocationException)
                        {
                            continue;
                        }

                        if (messageKey != null && messageKey.Id != 0 && !keys.ContainsKey(messageKey.Id))
                        {
                            keys.Add(messageKey.Id, messageKey);
                        }
                    }
                }
            }

            return keys;
        }
    }
}
