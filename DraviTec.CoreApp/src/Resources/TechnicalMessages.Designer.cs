namespace DraviTec.CoreApp.Resources
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Runtime.CompilerServices;
    using Ralsatra.ApplicationFramework.Internationalization;
    
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0"), 
    DebuggerNonUserCode, 
    System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    public class TechnicalMessages
    {
        
        private static ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static CultureInfo _resourceCulture;
        
        public TechnicalMessages()
        {
        }

        public static object InternalSyncObject
        {
            get
            {
                if (ReferenceEquals(_internalSyncObject, null))
                {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(_resourceManager, null))
                {
                    Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (ReferenceEquals(_resourceManager, null))
                        {
                            Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.CoreApp.Resources.TechnicalMessages", typeof(TechnicalMessages).Assembly));
                        }
                    }
                    finally
                    {
                        Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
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
        
        public static string ServiceCallLogging_LogMessage
        {
            get
            {
                return ResourceManager.GetString("ServiceCallLogging_LogMessage", _resourceCulture);
            }
        }
        
        public static string ServiceCallLogging_Parameters
        {
            get
            {
                return ResourceManager.GetString("ServiceCallLogging_Parameters", _resourceCulture);
            }
        }
        
        public class ResourceNames
        {
            public const string ServiceCallLogging_LogMessage = "ServiceCallLogging_LogMessage";
            public const string ServiceCallLogging_Parameters = "ServiceCallLogging_Parameters";
    
            public ResourceNames()
            {
            }
        }

        public class MessageKeys
        {
            private static MessageKey _ServiceCallLogging_LogMessage = new MessageKey(DraviTec.CoreApp.Resources.TechnicalMessages.ResourceManager, "ServiceCallLogging_LogMessage", 2030000);
            
            private static MessageKey _ServiceCallLogging_Parameters = new MessageKey(DraviTec.CoreApp.Resources.TechnicalMessages.ResourceManager, "ServiceCallLogging_Parameters", 2030001);

            public MessageKeys()
            {
                
            }
            
            public static MessageKey ServiceCallLogging_LogMessage
            {
                get
                {
                    return _ServiceCallLogging_LogMessage;
                }
            }
                
            public static MessageKey ServiceCallLogging_Parameters
            {
                get
                {
                    return _ServiceCallLogging_Parameters;
                }
            }
        }
    }
}
