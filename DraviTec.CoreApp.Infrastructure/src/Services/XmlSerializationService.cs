/*
 * Writes objects as UTF-8 XML files, optionally followed by the signer's signature line, and reads
 * them back after checking that signature. Serializers are built once per root type and kept in a
 * static cache shared by all instances under a lock. Each serializer gets extra types, found by
 * walking the property graph from the root type: the loaded concrete public classes that derive
 * from an abstract member type, or the known types its class names. The walk runs only when a type
 * is first used, so a cached serializer never sees classes from assemblies loaded later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Internationalization;
using Messages = DraviTec.CoreApp.Infrastructure.Resources.Messages;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Writes objects to XML files and reads them back; a signed file carries the checksum of
    /// <see cref="TalritroSignerService"/> after its document. A member typed as an abstract class
    /// (a plug-in's settings or assay) takes the classes of the loaded assemblies that derive from it.
    /// </summary>
    public class XmlSerializationService : IXmlSerializationService
    {
        /// <summary>
        /// Static, so every instance shares it; it is only read or written inside SerializerFor's
        /// lock.
        /// </summary>
        private static readonly Dictionary<Type, XmlSerializer> Serializers = new Dictionary<Type, XmlSerializer>();

        private readonly ITalritroSignerService signerService;

        public XmlSerializationService()
            : this(new TalritroSignerService())
        {
        }

        public XmlSerializationService(ITalritroSignerService signerService)
        {
            this.signerService = signerService;
        }

        public void Serialize<T>(T item, string filePath, bool sign)
        {
            string content;
            using (StringWriter writer = new Utf8StringWriter())
            {
                // Uses the runtime type, not T, so an item passed as its base class is written
                // with its derived class's serializer; reading it back needs that derived type as
                // T.
                SerializerFor(item.GetType()).Serialize(writer, item);
                content = writer.ToString();
            }

            if (sign)
            {
                // The signature is computed over the finished XML text and appended after it, so
                // the file is the document followed by the signature line.
                content += this.signerService.GetTalriTroSignatureLine(content);
            }

            // GetFullPath comes first because a bare name such as "a.xml" has an empty directory
            // name, which CreateDirectory would reject; the full path yields the current directory
            // instead.
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            // UTF8Encoding(false) writes no byte order mark.
            File.WriteAllText(filePath, content, new UTF8Encoding(false));
        }

        public T Deserialize<T>(string filePath, bool ignoreSignature)
        {
            string content = File.ReadAllText(filePath, Encoding.UTF8);
            if (!ignoreSignature)
            {
                bool signatureValid;
                try
                {
                    // The signer checks the file by its path, not the text read above. A missing
                    // signature is reported with the same unauthorised-changes message as a failed
                    // check, keeping the signer's exception as the inner one.
                    signatureValid = this.signerService.VerifySignature(filePath);
                }
                catch (SignatureNotFoundException exception)
                {
                    throw new XmlSerializationServiceException(new RalsatraMessage(Messages.MessageKeys.XmlSerialization_UnauthorisedChanges_msg), exception);
                }

                if (!signatureValid)
                {
                    throw new XmlSerializationServiceException(new RalsatraMessage(Messages.MessageKeys.XmlSerialization_UnauthorisedChanges_msg));
                }
            }

            try
            {
                // StripSignature runs in both modes, so a signed file can also be read when the
                // check is skipped.
                using (StringReader reader = new StringReader(this.signerService.StripSignature(content)))
                {
                    return (T)SerializerFor(typeof(T)).Deserialize(reader);
                }
            }
            catch (InvalidOperationException exception)
            {
                // XmlSerializer reports malformed XML, or a root element that does not match T, as
                // InvalidOperationException.
                throw new XmlSerializationServiceException(new RalsatraMessage(Messages.MessageKeys.XmlSerialization_InvalidDocument_msg), exception);
            }
        }

        /// <summary>
        /// One serializer per type (one made with extra types is not cached by the framework).
        /// </summary>
        private static XmlSerializer SerializerFor(Type type)
        {
            lock (Serializers)
            {
                XmlSerializer serializer;
                if (!Serializers.TryGetValue(type, out serializer))
                {
                    // The first call for a type runs the whole reflection walk while the lock is
                    // held, so concurrent first calls wait for it.
                    serializer = new XmlSerializer(type, DerivedTypesOfAbstractMembers(type));
                    Serializers.Add(type, serializer);
                }

                return serializer;
            }
        }

        /// <summary>
        /// The public classes of the loaded assemblies (with a parameterless constructor) that derive
        /// from an abstract class among the property types reached from <paramref name="root"/>.
        /// </summary>
        private static Type[] DerivedTypesOfAbstractMembers(Type root)
        {
            List<Type> classes = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(LoadableTypes)
                .Where(t => t.IsPublic && t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters).ToList();
            List<Type> derived = new List<Type>();
            HashSet<Type> seen = new HashSet<Type>();
            // A depth-first walk; the seen set stops cycles, such as a class with a property of
            // its own type.
            Stack<Type> pending = new Stack<Type>(new[] { root });
            while (pending.Count > 0)
            {
                Type type = pending.Pop();
                if (!seen.Add(type))
                {
                    continue;
                }

                // Array element types and generic arguments are pushed before the System check, so
                // List<SomeAbstract> still reaches SomeAbstract.
                foreach (Type inner in type.HasElementType ? new[] { type.GetElementType() } : type.GetGenericArguments())
                {
                    pending.Push(inner);
                }

                // Framework types are neither expanded nor matched against subclasses.
                if ((type.Namespace ?? string.Empty).StartsWith("System", StringComparison.Ordinal))
                {
                    continue;
                }

                if (type.IsClass && type.IsAbstract)
                {
                    // Except keeps each subclass once; pushing it walks its own properties too.
                    foreach (Type subclass in classes.Where(c => DerivesFrom(c, type)).Except(derived).ToList())
                    {
                        derived.Add(subclass);
                        pending.Push(subclass);
                    }
                }

                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => !p.IsDefined(typeof(XmlIgnoreAttribute), true)))
                {
                    // A member that names the classes it holds (its XML elements' types, which the
                    // serializer takes from it, or the known types of its class's data contract)
                    // takes those, not every loaded class that derives from its type.
                    Type[] elementTypes = property.GetCustomAttributes(typeof(XmlElementAttribute), true).Cast<XmlElementAttribute>().Select(a => a.Type).Where(t => t != null).ToArray();
                    // Only known types that are strict subtypes of this property's type apply to
                    // it.
                    Type[] knownTypes = type.GetCustomAttributes(typeof(KnownTypeAttribute), true).Cast<KnownTypeAttribute>().Select(a => a.Type)
                        .Where(t => t != property.PropertyType && property.PropertyType.IsAssignableFrom(t)).ToArray();
                    // With [XmlElement(typeof(X))] only X is walked; with no attributes the
                    // property type itself is walked, and its subclasses come from the
                    // abstract-class branch; with only known types nothing is pushed here.
                    foreach (Type inner in elementTypes.Length + knownTypes.Length == 0 ? new[] { property.PropertyType } : elementTypes)
                    {
                        pending.Push(inner);
                    }

                    foreach (Type subclass in knownTypes.Except(derived).ToList())
                    {
                        derived.Add(subclass);
                        pending.Push(subclass);
                    }
                }
            }

            return derived.ToArray();
        }

        private static bool DerivesFrom(Type type, Type baseType)
        {
            try
            {
                // The serializer needs a parameterless constructor to create a class when reading,
                // so classes without one are left out.
                return baseType.IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null;
            }
            catch (TypeLoadException)
            {
                // A type whose base or fields are in an assembly that is not there (WPF under Mono).
                return false;
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                // Types holds null for each class that failed to load; the rest are kept.
                return exception.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// A plain StringWriter reports UTF-16, which would go into the XML declaration; this one
        /// reports UTF-8 to match the bytes written to the file.
        /// </summary>
        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
