#define CODE_ANALYSIS
using Ralsatra.ApplicationFramework.Internationalization;
namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources
{
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LogMessages
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LogMessages()
        {
        }

        public static object InternalSyncObject
        {
            get
            {
                if (_internalSyncObject == null)
                {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    lock (InternalSyncObject)
                    {
                        if (_resourceManager == null)
                        {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.LogMessages", typeof(LogMessages).Assembly));
                        }
                    }
                }
                return _resourceManager;
            }
        }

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

        public static string Calibration_ButtonClicked_log
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibration_ButtonClicked_log, _resourceCulture);
            }
        }

        public static string Calibration_OnActivate_Called_log
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibration_OnActivate_Called_log, _resourceCulture);
            }
        }

        public static string Calibration_OnDeactivate_Called_log
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibration_OnDeactivate_Called_log, _resourceCulture);
            }
        }

        public static string Calibration_UserSelection_log
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibration_UserSelection_log, _resourceCulture);
            }
        }

        public class ResourceNames
        {
            public const string Calibration_ButtonClicked_log = "Calibration_ButtonClicked_log";

            public const string Calibration_OnActivate_Called_log = "Calibration_OnActivate_Called_log";

            public const string Calibration_OnDeactivate_Called_log = "Calibration_OnDeactivate_Called_log";

            public const string Calibration_UserSelection_log = "Calibration_UserSelection_log";
        }

        private static MessageKey calibration_ButtonClicked_log;

        private static MessageKey calibration_OnActivate_Called_log;

        private static MessageKey calibration_OnDeactivate_Called_log;

        private static MessageKey calibration_UserSelection_log;

        public class MessageKeys
        {
            public static MessageKey Calibration_ButtonClicked_log
            {
                get
                {
                    return calibration_ButtonClicked_log;
                }
            }

            public static MessageKey Calibration_OnActivate_Called_log
            {
                get
                {
                    return calibration_OnActivate_Called_log;
                }
            }

            public static MessageKey Calibration_OnDeactivate_Called_log
            {
                get
                {
                    return calibration_OnDeactivate_Called_log;
                }
            }

            public static MessageKey Calibration_UserSelection_log
            {
                get
                {
                    return calibration_UserSelection_log;
                }
            }

            static MessageKeys()
            {
                calibration_ButtonClicked_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.Calibration_ButtonClicked_log, 3310003);
                calibration_OnActivate_Called_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.Calibration_OnActivate_Called_log, 3310000);
                calibration_OnDeactivate_Called_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.Calibration_OnDeactivate_Called_log, 3310001);
                calibration_UserSelection_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.Calibration_UserSelection_log, 3310002);
            }
        }
    }
}
