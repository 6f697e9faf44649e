using System.Diagnostics;
using Ralsatra.ApplicationFramework.Internationalization;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Globalization;
using System.Resources;
using System.ComponentModel;
using System.Threading;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources
{
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode]
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public class Labels
    {
        public class ResourceNames
        {
            public const string Calibration_ErrorDialog_HeaderName_lbl = "Calibration_ErrorDialog_HeaderName_lbl";
            public const string Calibration_ExportCalibration_Popup_lbl = "Calibration_ExportCalibration_Popup_lbl";
            public const string Calibration_ImportCalibration_Popup_lbl = "Calibration_ImportCalibration_Popup_lbl";
            public const string Calibration_Pipettor_SerialNumber_lbl = "Calibration_Pipettor_SerialNumber_lbl";
            public const string Calibration_TipRack_Calibration_lbl = "Calibration_TipRack_Calibration_lbl";
            public const string Calibration_TipRack_Cancel_btn = "Calibration_TipRack_Cancel_btn";
            public const string Calibration_TipRack_CatalogNumber_lbl = "Calibration_TipRack_CatalogNumber_lbl";
            public const string Calibration_TipRack_Name_lbl = "Calibration_TipRack_Name_lbl";
            public const string Calibration_TipRack_RackDetails_lbl = "Calibration_TipRack_RackDetails_lbl";
            public const string Calibration_TipRack_SavePos_btn = "Calibration_TipRack_SavePos_btn";
            public const string Calibration_TipRack_TestTipPickUp_btn = "Calibration_TipRack_TestTipPickUp_btn";
            public const string Calibration_TipRackCalibration_Description_lbl = "Calibration_TipRackCalibration_Description_lbl";
            public const string Calibration_TipRacks_DisplayName_lbl = "Calibration_TipRacks_DisplayName_lbl";
            public const string Calibration_TipRacks_Info_lbl = "Calibration_TipRacks_Info_lbl";
            public const string Calibration_TipRacks_StepMarker_DisplayName_lbl = "Calibration_TipRacks_StepMarker_DisplayName_lbl";
            public const string Calibration_Volume_Cancel_btn = "Calibration_Volume_Cancel_btn";
            public const string Calibration_Volume_DG_TgtVolume_lbl = "Calibration_Volume_DG_TgtVolume_lbl";
            public const string Calibration_Volume_DG_Value_lbl = "Calibration_Volume_DG_Value_lbl";
            public const string Calibration_Volume_DisplayName_lbl = "Calibration_Volume_DisplayName_lbl";
            public const string Calibration_Volume_SaveValues_btn = "Calibration_Volume_SaveValues_btn";
            public const string Calibration_Volume_StepMarker_DisplayName_lbl = "Calibration_Volume_StepMarker_DisplayName_lbl";
            public const string Calibration_Volume_SuffixValue_lbl = "Calibration_Volume_SuffixValue_lbl";
            public const string Calibration_VolumeCalibration_Description_lbl = "Calibration_VolumeCalibration_Description_lbl";
            public const string Calibration_VolumeCalibration_lbl = "Calibration_VolumeCalibration_lbl";
            public const string Calibration_Wizard_Back_btn = "Calibration_Wizard_Back_btn";
            public const string Calibration_Wizard_ExportCalibrationData_btn = "Calibration_Wizard_ExportCalibrationData_btn";
            public const string Calibration_Wizard_Import_btn = "Calibration_Wizard_Import_btn";
            public const string Calibration_Wizard_Next_btn = "Calibration_Wizard_Next_btn";
        }

        public class MessageKeys
        {
            public static MessageKey Calibration_ErrorDialog_HeaderName_lbl {get; private set;}
            public static MessageKey Calibration_ExportCalibration_Popup_lbl {get; private set;}
            public static MessageKey Calibration_ImportCalibration_Popup_lbl {get; private set;}
            public static MessageKey Calibration_Pipettor_SerialNumber_lbl {get; private set;}
            public static MessageKey Calibration_TipRack_Calibration_lbl {get; private set;}
            public static MessageKey Calibration_TipRack_Cancel_btn {get; private set;}
            public static MessageKey Calibration_TipRack_CatalogNumber_lbl {get; private set;}
            public static MessageKey Calibration_TipRack_Name_lbl {get; private set;}
            public static MessageKey Calibration_TipRack_RackDetails_lbl {get; private set;}
            public static MessageKey Calibration_TipRack_SavePos_btn {get; private set;}
            public static MessageKey Calibration_TipRack_TestTipPickUp_btn {get; private set;}
            public static MessageKey Calibration_TipRackCalibration_Description_lbl {get; private set;}
            public static MessageKey Calibration_TipRacks_DisplayName_lbl {get; private set;}
            public static MessageKey Calibration_TipRacks_Info_lbl {get; private set;}
            public static MessageKey Calibration_TipRacks_StepMarker_DisplayName_lbl {get; private set;}
            public static MessageKey Calibration_Volume_Cancel_btn {get; private set;}
            public static MessageKey Calibration_Volume_DG_TgtVolume_lbl {get; private set;}
            public static MessageKey Calibration_Volume_DG_Value_lbl {get; private set;}
            public static MessageKey Calibration_Volume_DisplayName_lbl {get; private set;}
            public static MessageKey Calibration_Volume_SaveValues_btn {get; private set;}
            public static MessageKey Calibration_Volume_StepMarker_DisplayName_lbl {get; private set;}
            public static MessageKey Calibration_Volume_SuffixValue_lbl {get; private set;}
            public static MessageKey Calibration_VolumeCalibration_Description_lbl {get; private set;}
            public static MessageKey Calibration_VolumeCalibration_lbl {get; private set;}
            public static MessageKey Calibration_Wizard_Back_btn {get; private set;}
            public static MessageKey Calibration_Wizard_ExportCalibrationData_btn {get; private set;}
            public static MessageKey Calibration_Wizard_Import_btn {get; private set;}
            public static MessageKey Calibration_Wizard_Next_btn {get; private set;}

            static MessageKeys()
            {
                Calibration_ErrorDialog_HeaderName_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_ErrorDialog_HeaderName_lbl, 3300021);
                Calibration_ExportCalibration_Popup_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_ExportCalibration_Popup_lbl, 3300020);
                Calibration_ImportCalibration_Popup_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_ImportCalibration_Popup_lbl, 3300022);
                Calibration_Pipettor_SerialNumber_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Pipettor_SerialNumber_lbl, 3300002);
                Calibration_TipRack_Calibration_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRack_Calibration_lbl, 3300010);
                Calibration_TipRack_Cancel_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRack_Cancel_btn, 3300014);
                Calibration_TipRack_CatalogNumber_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRack_CatalogNumber_lbl, 3300029);
                Calibration_TipRack_Name_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRack_Name_lbl, 3300030);
                Calibration_TipRack_RackDetails_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRack_RackDetails_lbl, 3300012);
                Calibration_TipRack_SavePos_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRack_SavePos_btn, 3300015);
                Calibration_TipRack_TestTipPickUp_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRack_TestTipPickUp_btn, 3300013);
                Calibration_TipRackCalibration_Description_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRackCalibration_Description_lbl, 3300011);
                Calibration_TipRacks_DisplayName_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRacks_DisplayName_lbl, 3300016);
                Calibration_TipRacks_Info_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRacks_Info_lbl, 3300019);
                Calibration_TipRacks_StepMarker_DisplayName_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_TipRacks_StepMarker_DisplayName_lbl, 3300017);
                Calibration_Volume_Cancel_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Volume_Cancel_btn, 3300005);
                Calibration_Volume_DG_TgtVolume_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Volume_DG_TgtVolume_lbl, 3300003);
                Calibration_Volume_DG_Value_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Volume_DG_Value_lbl, 3300004);
                Calibration_Volume_DisplayName_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Volume_DisplayName_lbl, 3300008);
                Calibration_Volume_SaveValues_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Volume_SaveValues_btn, 3300007);
                Calibration_Volume_StepMarker_DisplayName_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Volume_StepMarker_DisplayName_lbl, 3300009);
                Calibration_Volume_SuffixValue_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Volume_SuffixValue_lbl, 3300006);
                Calibration_VolumeCalibration_Description_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_VolumeCalibration_Description_lbl, 3300001);
                Calibration_VolumeCalibration_lbl = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_VolumeCalibration_lbl, 3300000);
                Calibration_Wizard_Back_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Wizard_Back_btn, 3300024);
                Calibration_Wizard_ExportCalibrationData_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Wizard_ExportCalibrationData_btn, 3300023);
                Calibration_Wizard_Import_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Wizard_Import_btn, 3300026);
                Calibration_Wizard_Next_btn = new MessageKey(Labels.ResourceManager, ResourceNames.Calibration_Wizard_Next_btn, 3300025);
            }
        }

        private static System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Labels()
        {}

        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            Interlocked.Exchange(ref _resourceManager, new System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.Labels", typeof(Labels).Assembly));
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
        public static CultureInfo Culture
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

        public static string Calibration_ErrorDialog_HeaderName_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_ErrorDialog_HeaderName_lbl", _resourceCulture);
            }
        }

        public static string Calibration_ExportCalibration_Popup_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_ExportCalibration_Popup_lbl", _resourceCulture);
            }
        }

        public static string Calibration_ImportCalibration_Popup_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_ImportCalibration_Popup_lbl", _resourceCulture);
            }
        }

        public static string Calibration_Pipettor_SerialNumber_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_Pipettor_SerialNumber_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRack_Calibration_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRack_Calibration_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRack_Cancel_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRack_Cancel_btn", _resourceCulture);
            }
        }

        public static string Calibration_TipRack_CatalogNumber_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRack_CatalogNumber_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRack_Name_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRack_Name_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRack_RackDetails_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRack_RackDetails_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRack_SavePos_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRack_SavePos_btn", _resourceCulture);
            }
        }

        public static string Calibration_TipRack_TestTipPickUp_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRack_TestTipPickUp_btn", _resourceCulture);
            }
        }

        public static string Calibration_TipRackCalibration_Description_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRackCalibration_Description_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRacks_DisplayName_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRacks_DisplayName_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRacks_Info_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRacks_Info_lbl", _resourceCulture);
            }
        }

        public static string Calibration_TipRacks_StepMarker_DisplayName_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRacks_StepMarker_DisplayName_lbl", _resourceCulture);
            }
        }

        public static string Calibration_Volume_Cancel_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_Cancel_btn", _resourceCulture);
            }
        }

        public static string Calibration_Volume_DG_TgtVolume_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_DG_TgtVolume_lbl", _resourceCulture);
            }
        }

        public static string Calibration_Volume_DG_Value_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_DG_Value_lbl", _resourceCulture);
            }
        }

        public static string Calibration_Volume_DisplayName_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_DisplayName_lbl", _resourceCulture);
            }
        }

        public static string Calibration_Volume_SaveValues_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_SaveValues_btn", _resourceCulture);
            }
        }

        public static string Calibration_Volume_StepMarker_DisplayName_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_StepMarker_DisplayName_lbl", _resourceCulture);
            }
        }

        public static string Calibration_Volume_SuffixValue_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_SuffixValue_lbl", _resourceCulture);
            }
        }

        public static string Calibration_VolumeCalibration_Description_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_VolumeCalibration_Description_lbl", _resourceCulture);
            }
        }

        public static string Calibration_VolumeCalibration_lbl
        {
            get
            {
                return ResourceManager.GetString("Calibration_VolumeCalibration_lbl", _resourceCulture);
            }
        }

        public static string Calibration_Wizard_Back_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_Wizard_Back_btn", _resourceCulture);
            }
        }

        public static string Calibration_Wizard_ExportCalibrationData_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_Wizard_ExportCalibrationData_btn", _resourceCulture);
            }
        }

        public static string Calibration_Wizard_Import_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_Wizard_Import_btn", _resourceCulture);
            }
        }

        public static string Calibration_Wizard_Next_btn
        {
            get
            {
                return ResourceManager.GetString("Calibration_Wizard_Next_btn", _resourceCulture);
            }
        }
    }
}
