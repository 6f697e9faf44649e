using System;
using Ralsatra.ApplicationFramework.Foundation.Composite;
 namespace Ralsatra.ApplicationFramework.Foundation.Composite.Resources {
    using System.Reflection;
    
    
    /// <summary>
    ///   Ein stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Messages {
        
        public class ResourceNames
        {
            public const string ServiceUserAuthenticationService_FileNotFound = @"ServiceUserAuthenticationService_FileNotFound";
            public const string ServiceUserAuthenticationService_InvalidSignature = @"ServiceUserAuthenticationService_InvalidSignature";
            public const string ServiceUserAuthenticationService_InvalidXmlData = @"ServiceUserAuthenticationService_InvalidXmlData";
            public const string ServiceUserAuthenticationService_SignatureNotFound = @"ServiceUserAuthenticationService_SignatureNotFound";
            public const string ServiceUserAuthenticationService_UnauthorizedAccess = @"ServiceUserAuthenticationService_UnauthorizedAccess";
            public const string ServiceUserKey = @"ServiceUserKey";
        }

        public class MessageKeys
        {
            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceUserAuthenticationService_FileNotFound = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, @"ServiceUserAuthenticationService_FileNotFound", 1210000);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceUserAuthenticationService_FileNotFound
            {
                get { return _ServiceUserAuthenticationService_FileNotFound; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceUserAuthenticationService_InvalidSignature = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, @"ServiceUserAuthenticationService_InvalidSignature", 1210001);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceUserAuthenticationService_InvalidSignature
            {
                get { return _ServiceUserAuthenticationService_InvalidSignature; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceUserAuthenticationService_InvalidXmlData = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, @"ServiceUserAuthenticationService_InvalidXmlData", 1210002);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceUserAuthenticationService_InvalidXmlData
            {
                get { return _ServiceUserAuthenticationService_InvalidXmlData; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceUserAuthenticationService_SignatureNotFound = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, @"ServiceUserAuthenticationService_SignatureNotFound", 1210003);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceUserAuthenticationService_SignatureNotFound
            {
                get { return _ServiceUserAuthenticationService_SignatureNotFound; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceUserAuthenticationService_UnauthorizedAccess = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, @"ServiceUserAuthenticationService_UnauthorizedAccess", 1210004);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceUserAuthenticationService_UnauthorizedAccess
            {
                get { return _ServiceUserAuthenticationService_UnauthorizedAccess; }
            }

            private static readonly Ralsatra.ApplicationFramework.Internationalization.MessageKey _ServiceUserKey = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, @"ServiceUserKey", 1210005);
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ServiceUserKey
            {
                get { return _ServiceUserKey; }
            }

        }
        private static global::System.Resources.ResourceManager _resourceManager;
        private static global::System.Object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        public Messages()
        {
        }

        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
    
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager(@"Ralsatra.ApplicationFramework.Foundation.Composite.Resources.Messages", typeof(Messages).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcensuchen, die diese stark typisierte Ressourcenklasse verwenden.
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datei wurde nicht gefunden. Überprüfen Sie, ob der Dateipfad richtig ist. ähnelt.
        /// </summary>
        public static string ServiceUserAuthenticationService_FileNotFound {
            get {
                return ResourceManager.GetString("ServiceUserAuthenticationService_FileNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Signatur kann nicht validiert werden. Überprüfen Sie, ob der öffentliche Schlüssel richtig ist. ähnelt.
        /// </summary>
        public static string ServiceUserAuthenticationService_InvalidSignature {
            get {
                return ResourceManager.GetString("ServiceUserAuthenticationService_InvalidSignature", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die XML-Daten sind ungültig. ähnelt.
        /// </summary>
        public static string ServiceUserAuthenticationService_InvalidXmlData {
            get {
                return ResourceManager.GetString("ServiceUserAuthenticationService_InvalidXmlData", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Signatur wurde nicht gefunden. ähnelt.
        /// </summary>
        public static string ServiceUserAuthenticationService_SignatureNotFound {
            get {
                return ResourceManager.GetString("ServiceUserAuthenticationService_SignatureNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zugriff wurde verweigert. ähnelt.
        /// </summary>
        public static string ServiceUserAuthenticationService_UnauthorizedAccess {
            get {
                return ResourceManager.GetString("ServiceUserAuthenticationService_UnauthorizedAccess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programmierte Schlüssel ähnelt.
        /// </summary>
        public static string ServiceUserKey {
            get {
                return ResourceManager.GetString("ServiceUserKey", _resourceCulture);
            }
        }
    }
}
