#pragma warning disable 1591

namespace DraviTec.CoreEngine.Service.Resources {
    /// <summary>
    ///   The log texts of the core engine service, with the keys the bootstrapper logs them by.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public class LogMessages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        /// <summary>
        ///  Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.CoreEngine.Service.Resources.LogMessages", typeof(LogMessages).Assembly), null);
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Contains constant references to message key instances defined in the underlying resource file.
        /// </summary>
        public class MessageKeys {
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey MachineName_OS { get; private set; }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey PC_IPSubnetGateway { get; private set; }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngineVersion { get; private set; }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey InstrumentInformation { get; private set; }
            
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey InstrumentInformation1 { get; private set; }

            static MessageKeys() {
                MachineName_OS = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "MachineName_OS", 750000);
                PC_IPSubnetGateway = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "PC_IPSubnetGateway", 750001);
                CoreEngineVersion = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "CoreEngineVersion", 750002);
                InstrumentInformation = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "InstrumentInformation", 750003);
                InstrumentInformation1 = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "InstrumentInformation1", 750004);
            }
        }
    }
}

#pragma warning restore 1591
