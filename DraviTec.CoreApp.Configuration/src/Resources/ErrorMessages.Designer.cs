namespace DraviTec.CoreApp.Configuration.Resources {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
  [System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
  public class ErrorMessages {
    private static global::System.Resources.ResourceManager _resourceManager;

    private static object _internalSyncObject;

      private static global::System.Globalization.CultureInfo _resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    public ErrorMessages() {
    }

    public static object InternalSyncObject {
    get {
      if (object.ReferenceEquals(_internalSyncObject, null)) {
        global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
      }
      return _internalSyncObject;
    }
    }
      
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      public static global::System.Resources.ResourceManager ResourceManager {
        get {
          if (object.ReferenceEquals(_resourceManager, null)) {
            System.Threading.Monitor.Enter(InternalSyncObject);
            try {
              if (object.ReferenceEquals(_resourceManager, null)) {
                global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.CoreApp.Configuration.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
              }
            } finally {
              System.Threading.Monitor.Exit(InternalSyncObject);
            }
          }
          return _resourceManager;
        }
      }

      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      public static global::System.Globalization.CultureInfo Culture {
        get {
          return _resourceCulture;
        }
        set {
          _resourceCulture = value;
        }
      }

      public static string CoreEngine_Connection_Failed_msg {
        get {
          return ResourceManager.GetString("CoreEngine_Connection_Failed_msg", _resourceCulture);
        }
      }

      public static string CoreEngine_Connection_FailedOnSave_msg {
        get {
          return ResourceManager.GetString("CoreEngine_Connection_FailedOnSave_msg", _resourceCulture);
        }
      }

      public static string LabwareBrowserLoad_Failed_msg {
        get {
          return ResourceManager.GetString("LabwareBrowserLoad_Failed_msg", _resourceCulture);
        }
      }

      public static string LabwareManager_SaveFailed_msg {
        get {
          return ResourceManager.GetString("LabwareManager_SaveFailed_msg", _resourceCulture);
        }
      }

      public class ResourceNames {

        public const string CoreEngine_Connection_Failed_msg = "CoreEngine_Connection_Failed_msg";
        
        public const string CoreEngine_Connection_FailedOnSave_msg = "CoreEngine_Connection_FailedOnSave_msg";
        
        public const string LabwareBrowserLoad_Failed_msg = "LabwareBrowserLoad_Failed_msg";
        
        public const string LabwareManager_SaveFailed_msg = "LabwareManager_SaveFailed_msg";
      }

      public class MessageKeys {
        
        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _coreEngineConnectionFailedMsg;
        
        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _coreEngineConnectionFailedOnSaveMsg;
        
        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareBrowserLoadFailedMsg;
        
        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareManagerSaveFailedMsg;

        static MessageKeys() {
          _coreEngineConnectionFailedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "CoreEngine_Connection_Failed_msg", 2070001);
          _coreEngineConnectionFailedOnSaveMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "CoreEngine_Connection_FailedOnSave_msg", 2070002);
          _labwareBrowserLoadFailedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "LabwareBrowserLoad_Failed_msg", 2070000);
          _labwareManagerSaveFailedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "LabwareManager_SaveFailed_msg", 2070003); }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Connection_Failed_msg {
          get {
            return _coreEngineConnectionFailedMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Connection_FailedOnSave_msg {
          get {
            return _coreEngineConnectionFailedOnSaveMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareBrowserLoad_Failed_msg {
          get {
            return _labwareBrowserLoadFailedMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareManager_SaveFailed_msg {
          get {
            return _labwareManagerSaveFailedMsg;
          }
        }
      }
  }
}
