namespace DraviTec.CoreApp.Configuration.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class LogMessages {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LogMessages() {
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.CoreApp.Configuration.Resources.LogMessages", typeof(LogMessages).Assembly));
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
      public static string Configuration_OnActivate_Called_log {
        get {
          return ResourceManager.GetString("Configuration_OnActivate_Called_log", _resourceCulture);
        }
      }

      public static string Configuration_OnDeactivate_Called_log {
        get {
          return ResourceManager.GetString("Configuration_OnDeactivate_Called_log", _resourceCulture);
        }
      }

      public static string LabwareBrowser_ApplyFilter_button_Clicked_msg {
        get {
          return ResourceManager.GetString("LabwareBrowser_ApplyFilter_button_Clicked_msg", _resourceCulture);
        }
      }

      public static string LabwareBrowser_Cancel_button_Clicked_msg {
        get {
          return ResourceManager.GetString("LabwareBrowser_Cancel_button_Clicked_msg", _resourceCulture);
        }
      }

      public static string LabwareBrowser_Ok_button_Clicked_msg {
        get {
          return ResourceManager.GetString("LabwareBrowser_Ok_button_Clicked_msg", _resourceCulture);
        }
      }

      public static string LabwareBrowser_OnActivate_msg {
        get {
          return ResourceManager.GetString("LabwareBrowser_OnActivate_msg", _resourceCulture);
        }
      }

      public static string LabwareBrowser_OnDeactivate_msg {
        get {
          return ResourceManager.GetString("LabwareBrowser_OnDeactivate_msg", _resourceCulture);
        }
      }

      public static string LabwareBrowser_ResetFilter_button_Clicked_msg {
        get {
          return ResourceManager.GetString("LabwareBrowser_ResetFilter_button_Clicked_msg", _resourceCulture);
        }
      }

      public static string LabwareManager_AddButton_Clicked_msg {
        get {
          return ResourceManager.GetString("LabwareManager_AddButton_Clicked_msg", _resourceCulture);
        }
      }

      public static string UserInput_msg {
        get {
          return ResourceManager.GetString("UserInput_msg", _resourceCulture);
        }
      }

      public class ResourceNames {
        public const string Configuration_OnActivate_Called_log = "Configuration_OnActivate_Called_log";

        public const string Configuration_OnDeactivate_Called_log = "Configuration_OnDeactivate_Called_log";

        public const string LabwareBrowser_ApplyFilter_button_Clicked_msg = "LabwareBrowser_ApplyFilter_button_Clicked_msg";

        public const string LabwareBrowser_Cancel_button_Clicked_msg = "LabwareBrowser_Cancel_button_Clicked_msg";

        public const string LabwareBrowser_Ok_button_Clicked_msg = "LabwareBrowser_Ok_button_Clicked_msg";

        public const string LabwareBrowser_OnActivate_msg = "LabwareBrowser_OnActivate_msg";

        public const string LabwareBrowser_OnDeactivate_msg = "LabwareBrowser_OnDeactivate_msg";

        public const string LabwareBrowser_ResetFilter_button_Clicked_msg = "LabwareBrowser_ResetFilter_button_Clicked_msg";

        public const string LabwareManager_AddButton_Clicked_msg = "LabwareManager_AddButton_Clicked_msg";

        public const string UserInput_msg = "UserInput_msg";
      }

      public class MessageKeys {
        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _configurationOnActivateCalledLog;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _configurationOnDeactivateCalledLog;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareBrowserApplyFilterButtonClickedMsg;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareBrowserCancelButtonClickedMsg;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareBrowserOkButtonClickedMsg;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareBrowserOnActivateMsg;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareBrowserOnDeactivateMsg;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareBrowserResetFilterButtonClickedMsg;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _labwareManagerAddButtonClickedMsg;

        private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _userInputMsg;

        static MessageKeys() {
          _configurationOnActivateCalledLog = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "Configuration_OnActivate_Called_log", 2060012);
          _configurationOnDeactivateCalledLog = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "Configuration_OnDeactivate_Called_log", 2060013);
          _labwareBrowserApplyFilterButtonClickedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "LabwareBrowser_ApplyFilter_button_Clicked_msg", 2060000);
          _labwareBrowserCancelButtonClickedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "LabwareBrowser_Cancel_button_Clicked_msg", 2060001);
          _labwareBrowserOkButtonClickedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "LabwareBrowser_Ok_button_Clicked_msg", 2060002);
          _labwareBrowserOnActivateMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "LabwareBrowser_OnActivate_msg", 2060003);
          _labwareBrowserOnDeactivateMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "LabwareBrowser_OnDeactivate_msg", 2060004);
          _labwareBrowserResetFilterButtonClickedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "LabwareBrowser_ResetFilter_button_Clicked_msg", 2060005);
          _labwareManagerAddButtonClickedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "LabwareManager_AddButton_Clicked_msg", 2060006);
          _userInputMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(LogMessages.ResourceManager, "UserInput_msg", 2060007); }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Configuration_OnActivate_Called_log {
          get {
            return _configurationOnActivateCalledLog;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Configuration_OnDeactivate_Called_log {
          get {
            return _configurationOnDeactivateCalledLog;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareBrowser_ApplyFilter_button_Clicked_msg {
          get {
            return _labwareBrowserApplyFilterButtonClickedMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareBrowser_Cancel_button_Clicked_msg {
          get {
            return _labwareBrowserCancelButtonClickedMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareBrowser_Ok_button_Clicked_msg {
          get {
            return _labwareBrowserOkButtonClickedMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareBrowser_OnActivate_msg {
          get {
            return _labwareBrowserOnActivateMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareBrowser_OnDeactivate_msg {
          get {
            return _labwareBrowserOnDeactivateMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareBrowser_ResetFilter_button_Clicked_msg {
          get {
            return _labwareBrowserResetFilterButtonClickedMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey LabwareManager_AddButton_Clicked_msg {
          get {
            return _labwareManagerAddButtonClickedMsg;
          }
        }

        public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey UserInput_msg {
          get {
            return _userInputMsg;
          }
        }
      }
  }
}
