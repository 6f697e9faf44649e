namespace Ralsatra.ApplicationFramework.DataExchange.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming","CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public class LogMessages
    {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject = null;

        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LogMessages()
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
                return  _internalSyncObject;
            }
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Ralsatra.ApplicationFramework.DataExchange.Resources.LogMessages", typeof(LogMessages).Assembly));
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
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item &quot;{0}&quot; mustn&apos;t be added twice..
        /// </summary>
        public static string Msg_DuplicateItem
        {
            get
            {
                return ResourceManager.GetString("Msg_DuplicateItem", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; is not allowed to be null..
        /// </summary>
        public static string Msg_ItemNotAllowedToBeNull
        {
            get
            {
                return ResourceManager.GetString("Msg_ItemNotAllowedToBeNull", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name mustn&apos;t be empty..
        /// </summary>
        public static string Msg_NameMustNotBeEmpty
        {
            get
            {
                return ResourceManager.GetString("Msg_NameMustNotBeEmpty", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position numbering of &apos;{0}&apos; doesn&apos;t match expected value &apos;{1}&apos;!.
        /// </summary>
        public static string Msg_WrongPositionNumberingScheme
        {
            get
            {
                return ResourceManager.GetString("Msg_WrongPositionNumberingScheme", _resourceCulture);
            }
        }
        
        /// <summary>
        /// This class can be used to qualify the resource names when using general-purpose methods 
        /// such as System.Resources.ResourceManager.GetObject() etc.
        /// </summary>
        public class ResourceNames
        {
            public const string Msg_DuplicateItem = @"Msg_DuplicateItem";
            public const string Msg_ItemNotAllowedToBeNull = @"Msg_ItemNotAllowedToBeNull";
            public const string Msg_NameMustNotBeEmpty = @"Msg_NameMustNotBeEmpty";
            public const string Msg_WrongPositionNumberingScheme = @"Msg_WrongPositionNumberingScheme";
        }

        /// <summary>
        /// List of message keys declared by this resource class.
        /// </summary>
        public class MessageKeys
        {
            public MessageKeys(){}
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicateItem = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ResourceManager, @"Msg_DuplicateItem", 1230000);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicateItem
            {
                get
                {
                    return _Msg_DuplicateItem;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_ItemNotAllowedToBeNull = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ResourceManager, @"Msg_ItemNotAllowedToBeNull", 1230001);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_ItemNotAllowedToBeNull
            {
                get
                {
                    return _Msg_ItemNotAllowedToBeNull;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_NameMustNotBeEmpty = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ResourceManager, @"Msg_NameMustNotBeEmpty", 1230002);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_NameMustNotBeEmpty
            {
                get
                {
                    return _Msg_NameMustNotBeEmpty;
                }
            }

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_WrongPositionNumberingScheme = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ResourceManager, @"Msg_WrongPositionNumberingScheme", 1230003);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_WrongPositionNumberingScheme
            {
                get
                {
                    return _Msg_WrongPositionNumberingScheme;
                }
            }
        }
    }
}
