#define CODE_ANALYSIS
using Ralsatra.ApplicationFramework.Internationalization;
namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources
{
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public class Messages
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages()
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
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.Messages", typeof(Messages).Assembly));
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

        public static string Calibartion_OverWrite_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibartion_OverWrite_msg, _resourceCulture);
            }
        }

        public static string Calibration_ResourceInavalid_Document_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibration_ResourceInavalid_Document_msg, _resourceCulture);
            }
        }

        public static string Calibration_TipRackCalib_Unsaved_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibration_TipRackCalib_Unsaved_msg, _resourceCulture);
            }
        }

        public static string Calibrattion_ExportSuccess_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibrattion_ExportSuccess_msg, _resourceCulture);
            }
        }

        public static string Calibrattion_ImportFailed_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibrattion_ImportFailed_msg, _resourceCulture);
            }
        }

        public static string Calibrattion_ImportSuccess_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Calibrattion_ImportSuccess_msg, _resourceCulture);
            }
        }

        public static string Configuration_Calibratin_Labware_DeleteWorklist
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Configuration_Calibratin_Labware_DeleteWorklist, _resourceCulture);
            }
        }

        public static string Configuration_Perform
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Configuration_Perform, _resourceCulture);
            }
        }

        public static string Confirmation_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Confirmation_msg, _resourceCulture);
            }
        }

        public static string Information_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Information_msg, _resourceCulture);
            }
        }

        public static string Move_Confirmation_msg
        {
            get
            {
                return ResourceManager.GetString(ResourceNames.Move_Confirmation_msg, _resourceCulture);
            }
        }

        public class ResourceNames
        {
            public const string Calibartion_OverWrite_msg = "Calibartion_OverWrite_msg";

            public const string Calibration_ResourceInavalid_Document_msg = "Calibration_ResourceInavalid_Document_msg";

            public const string Calibration_TipRackCalib_Unsaved_msg = "Calibration_TipRackCalib_Unsaved_msg";

            public const string Calibrattion_ExportSuccess_msg = "Calibrattion_ExportSuccess_msg";

            public const string Calibrattion_ImportFailed_msg = "Calibrattion_ImportFailed_msg";

            public const string Calibrattion_ImportSuccess_msg = "Calibrattion_ImportSuccess_msg";

            public const string Configuration_Calibratin_Labware_DeleteWorklist = "Configuration_Calibratin_Labware_DeleteWorklist";

            public const string Configuration_Perform = "Configuration_Perform";

            public const string Confirmation_msg = "Confirmation_msg";

            public const string Information_msg = "Information_msg";

            public const string Move_Confirmation_msg = "Move_Confirmation_msg";
        }

        private static MessageKey calibartion_OverWrite_msg;

        private static MessageKey calibration_ResourceInavalid_Document_msg;

        private static MessageKey calibration_TipRackCalib_Unsaved_msg;

        private static MessageKey calibrattion_ExportSuccess_msg;

        private static MessageKey calibrattion_ImportFailed_msg;

        private static MessageKey calibrattion_ImportSuccess_msg;

        private static MessageKey configuration_Calibratin_Labware_DeleteWorklist;

        private static MessageKey configuration_Perform;

        private static MessageKey confirmation_msg;

        private static MessageKey information_msg;

        private static MessageKey move_Confirmation_msg;

        public class MessageKeys
        {
            public static MessageKey Calibartion_OverWrite_msg
            {
                get
                {
                    return calibartion_OverWrite_msg;
                }
            }

            public static MessageKey Calibration_ResourceInavalid_Document_msg
            {
                get
                {
                    return calibration_ResourceInavalid_Document_msg;
                }
            }

            public static MessageKey Calibration_TipRackCalib_Unsaved_msg
            {
                get
                {
                    return calibration_TipRackCalib_Unsaved_msg;
                }
            }

            public static MessageKey Calibrattion_ExportSuccess_msg
            {
                get
                {
                    return calibrattion_ExportSuccess_msg;
                }
            }

            public static MessageKey Calibrattion_ImportFailed_msg
            {
                get
                {
                    return calibrattion_ImportFailed_msg;
                }
            }

            public static MessageKey Calibrattion_ImportSuccess_msg
            {
                get
                {
                    return calibrattion_ImportSuccess_msg;
                }
            }

            public static MessageKey Configuration_Calibratin_Labware_DeleteWorklist
            {
                get
                {
                    return configuration_Calibratin_Labware_DeleteWorklist;
                }
            }

            public static MessageKey Configuration_Perform
            {
                get
                {
                    return configuration_Perform;
                }
            }

            public static MessageKey Confirmation_msg
            {
                get
                {
                    return confirmation_msg;
                }
            }

            public static MessageKey Information_msg
            {
                get
                {
                    return information_msg;
                }
            }

            public static MessageKey Move_Confirmation_msg
            {
                get
                {
                    return move_Confirmation_msg;
                }
            }

            static MessageKeys()
            {
                calibartion_OverWrite_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Calibartion_OverWrite_msg, 3340006);
                calibration_ResourceInavalid_Document_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Calibration_ResourceInavalid_Document_msg, 3340010);
                calibration_TipRackCalib_Unsaved_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Calibration_TipRackCalib_Unsaved_msg, 3340003);
                calibrattion_ExportSuccess_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Calibrattion_ExportSuccess_msg, 3340009);
                calibrattion_ImportFailed_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Calibrattion_ImportFailed_msg, 3340008);
                calibrattion_ImportSuccess_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Calibrattion_ImportSuccess_msg, 3340007);
                configuration_Calibratin_Labware_DeleteWorklist = new MessageKey(Messages.ResourceManager, ResourceNames.Configuration_Calibratin_Labware_DeleteWorklist, 3340001);
                configuration_Perform = new MessageKey(Messages.ResourceManager, ResourceNames.Configuration_Perform, 3340000);
                confirmation_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Confirmation_msg, 3340002);
                information_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Information_msg, 3340004);
                move_Confirmation_msg = new MessageKey(Messages.ResourceManager, ResourceNames.Move_Confirmation_msg, 3340005);
            }
        }
    }
}
