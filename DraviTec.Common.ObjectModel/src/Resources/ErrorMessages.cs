#define CODE_ANALYSIS

namespace DraviTec.Common.ObjectModel.Resources
{
    /// <summary>
    /// This is a strongly typed message key access class for the "ErrorMessages" resource binary data file.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public partial class ErrorMessages
    {
        /// <summary>
        /// This is a strongly typed message key access class for the "ErrorMessages" resource binary data file.
        /// </summary>
        public partial class MessageKeys
        {
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryMissing
            {
			  get 
			  {
				return coreEngine_AccessoryMissing;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryMissing_Caption
            {
			  get 
			  {
				return coreEngine_AccessoryMissing_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryMissing_Help
            {
			  get 
			  {
				return coreEngine_AccessoryMissing_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessRightError
            {
			  get 
			  {
				return coreEngine_AccessRightError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessRightError_Caption
            {
			  get 
			  {
				return coreEngine_AccessRightError_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessRightError_Help
            {
			  get 
			  {
				return coreEngine_AccessRightError_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_BadDispenseHeight
            {
			  get 
			  {
				return coreEngine_BadDispenseHeight;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_BadDispenseHeight_Caption
            {
			  get 
			  {
				return coreEngine_BadDispenseHeight_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_BadDispenseHeight_Help
            {
			  get 
			  {
				return coreEngine_BadDispenseHeight_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipOffset_Height_err
            {
			  get 
			  {
				return coreEngine_Calibration_TipOffset_Height_err;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipOffset_Height_err_Caption
            {
			  get 
			  {
				return coreEngine_Calibration_TipOffset_Height_err_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipOffset_Height_err_Help
            {
			  get 
			  {
				return coreEngine_Calibration_TipOffset_Height_err_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalibrationFailed
            {
			  get 
			  {
				return coreEngine_CalibrationFailed;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibrationfor50_TipOffset_err
            {
			  get 
			  {
				return coreEngine_Calibrationfor50_TipOffset_err;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibrationfor50_TipOffset_err_Caption
            {
			  get 
			  {
				return coreEngine_Calibrationfor50_TipOffset_err_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibrationfor50_TipOffset_err_Help
            {
			  get 
			  {
				return coreEngine_Calibrationfor50_TipOffset_err_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalibrationforTipType_TipOffset_err
            {
			  get 
			  {
				return coreEngine_CalibrationforTipType_TipOffset_err;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalibrationforTipType_TipOffset_err_Caption
            {
			  get 
			  {
				return coreEngine_CalibrationforTipType_TipOffset_err_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalibrationforTipType_TipOffset_err_Help
            {
			  get 
			  {
				return coreEngine_CalibrationforTipType_TipOffset_err_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalibrationForTipType_TipOffset_Height_err
            {
			  get 
			  {
				return coreEngine_CalibrationForTipType_TipOffset_Height_err;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalibrationForTipType_TipOffset_Height_err_Caption
            {
			  get 
			  {
				return coreEngine_CalibrationForTipType_TipOffset_Height_err_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalibrationForTipType_TipOffset_Height_err_Help
            {
			  get 
			  {
				return coreEngine_CalibrationForTipType_TipOffset_Height_err_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ConnectionFailure
            {
			  get 
			  {
				return coreEngine_ConnectionFailure;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ConnectionFailure_Caption
            {
			  get 
			  {
				return coreEngine_ConnectionFailure_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ConnectionFailure_Help
            {
			  get 
			  {
				return coreEngine_ConnectionFailure_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ConnectionLost
            {
			  get 
			  {
				return coreEngine_ConnectionLost;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ConnectionLost_Caption
            {
			  get 
			  {
				return coreEngine_ConnectionLost_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ConnectionLost_Help
            {
			  get 
			  {
				return coreEngine_ConnectionLost_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ContinuationMessageFailed
            {
			  get 
			  {
				return coreEngine_ContinuationMessageFailed;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ContinuationMessageFailed_Caption
            {
			  get 
			  {
				return coreEngine_ContinuationMessageFailed_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ContinuationMessageFailed_Help
            {
			  get 
			  {
				return coreEngine_ContinuationMessageFailed_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CoreApp_OutOfSync
            {
			  get 
			  {
				return coreEngine_CoreApp_OutOfSync;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseReadError
            {
			  get 
			  {
				return coreEngine_DatabaseReadError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseReadError_Caption
            {
			  get 
			  {
				return coreEngine_DatabaseReadError_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseReadError_Help
            {
			  get 
			  {
				return coreEngine_DatabaseReadError_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseSaveError
            {
			  get 
			  {
				return coreEngine_DatabaseSaveError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseSaveError_Caption
            {
			  get 
			  {
				return coreEngine_DatabaseSaveError_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseSaveError_Help
            {
			  get 
			  {
				return coreEngine_DatabaseSaveError_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseUpdateError
            {
			  get 
			  {
				return coreEngine_DatabaseUpdateError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseUpdateError_Caption
            {
			  get 
			  {
				return coreEngine_DatabaseUpdateError_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DatabaseUpdateError_Help
            {
			  get 
			  {
				return coreEngine_DatabaseUpdateError_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Exception
            {
			  get 
			  {
				return coreEngine_Exception;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Exception_Caption
            {
			  get 
			  {
				return coreEngine_Exception_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Exception_Help
            {
			  get 
			  {
				return coreEngine_Exception_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ExceptionOccure
            {
			  get 
			  {
				return coreEngine_ExceptionOccure;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ExtractorMissingAccessory
            {
			  get 
			  {
				return coreEngine_ExtractorMissingAccessory;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ExtractorMissingAccessory_Caption
            {
			  get 
			  {
				return coreEngine_ExtractorMissingAccessory_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ExtractorMissingAccessory_Help
            {
			  get 
			  {
				return coreEngine_ExtractorMissingAccessory_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_HeartbeatFails
            {
			  get 
			  {
				return coreEngine_HeartbeatFails;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_HeartbeatFails_Caption
            {
			  get 
			  {
				return coreEngine_HeartbeatFails_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_HeartbeatFails_Help
            {
			  get 
			  {
				return coreEngine_HeartbeatFails_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_IncompatibleFirmware
            {
			  get 
			  {
				return coreEngine_IncompatibleFirmware;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_IncompatibleFirmware_Caption
            {
			  get 
			  {
				return coreEngine_IncompatibleFirmware_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_IncompatibleFirmware_Help
            {
			  get 
			  {
				return coreEngine_IncompatibleFirmware_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_IncompatibleInstrument
            {
			  get 
			  {
				return coreEngine_IncompatibleInstrument;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_IncompatibleInstrument_Caption
            {
			  get 
			  {
				return coreEngine_IncompatibleInstrument_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_IncompatibleInstrument_Help
            {
			  get 
			  {
				return coreEngine_IncompatibleInstrument_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InitializationComplete
            {
			  get 
			  {
				return coreEngine_InitializationComplete;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InstrumentError
            {
			  get 
			  {
				return coreEngine_InstrumentError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InstrumentError_Caption
            {
			  get 
			  {
				return coreEngine_InstrumentError_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InstrumentError_Help
            {
			  get 
			  {
				return coreEngine_InstrumentError_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientPlanningInfo
            {
			  get 
			  {
				return coreEngine_InsufficientPlanningInfo;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientPlanningInfo_Caption
            {
			  get 
			  {
				return coreEngine_InsufficientPlanningInfo_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientPlanningInfo_Help
            {
			  get 
			  {
				return coreEngine_InsufficientPlanningInfo_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientWasteBottleCapacity
            {
			  get 
			  {
				return coreEngine_InsufficientWasteBottleCapacity;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InternalSoftwareError
            {
			  get 
			  {
				return coreEngine_InternalSoftwareError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InternalSoftwareError_Caption
            {
			  get 
			  {
				return coreEngine_InternalSoftwareError_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InternalSoftwareError_Help
            {
			  get 
			  {
				return coreEngine_InternalSoftwareError_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidAxisPositionReading
            {
			  get 
			  {
				return coreEngine_InvalidAxisPositionReading;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidAxisPositionReading_Caption
            {
			  get 
			  {
				return coreEngine_InvalidAxisPositionReading_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidAxisPositionReading_Help
            {
			  get 
			  {
				return coreEngine_InvalidAxisPositionReading_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidInstrumentParameter
            {
			  get 
			  {
				return coreEngine_InvalidInstrumentParameter;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidInstrumentParameter_Caption
            {
			  get 
			  {
				return coreEngine_InvalidInstrumentParameter_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvNotEnoughLiquid
            {
			  get 
			  {
				return coreEngine_InvNotEnoughLiquid;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvNotEnoughLiquid_Caption
            {
			  get 
			  {
				return coreEngine_InvNotEnoughLiquid_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvNotEnoughLiquid_Help
            {
			  get 
			  {
				return coreEngine_InvNotEnoughLiquid_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwareLibraryUpdateFailed
            {
			  get 
			  {
				return coreEngine_LabwareLibraryUpdateFailed;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwareLibraryUpdateFailed_Caption
            {
			  get 
			  {
				return coreEngine_LabwareLibraryUpdateFailed_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwareLibraryUpdateFailed_Help
            {
			  get 
			  {
				return coreEngine_LabwareLibraryUpdateFailed_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwareNotAvailable
            {
			  get 
			  {
				return coreEngine_LabwareNotAvailable;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwareNotAvailable_Caption
            {
			  get 
			  {
				return coreEngine_LabwareNotAvailable_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwareNotAvailable_Help
            {
			  get 
			  {
				return coreEngine_LabwareNotAvailable_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwarePositionFailure
            {
			  get 
			  {
				return coreEngine_LabwarePositionFailure;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwarePositionFailure_Caption
            {
			  get 
			  {
				return coreEngine_LabwarePositionFailure_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwarePositionFailure_Help
            {
			  get 
			  {
				return coreEngine_LabwarePositionFailure_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpenDuringUVLampOpertion
            {
			  get 
			  {
				return coreEngine_LidOpenDuringUVLampOpertion;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LuaExceptionDuringRun
            {
			  get 
			  {
				return coreEngine_LuaExceptionDuringRun;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_MissingCalibrationData
            {
			  get 
			  {
				return coreEngine_MissingCalibrationData;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_MixVolumeTooLarge
            {
			  get 
			  {
				return coreEngine_MixVolumeTooLarge;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_MixVolumeTooLarge_Caption
            {
			  get 
			  {
				return coreEngine_MixVolumeTooLarge_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_MixVolumeTooLarge_Help
            {
			  get 
			  {
				return coreEngine_MixVolumeTooLarge_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoAsynchronousMessage
            {
			  get 
			  {
				return coreEngine_NoAsynchronousMessage;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoAsynchronousMessage_Caption
            {
			  get 
			  {
				return coreEngine_NoAsynchronousMessage_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoAsynchronousMessage_Help
            {
			  get 
			  {
				return coreEngine_NoAsynchronousMessage_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoDatabaseConnection
            {
			  get 
			  {
				return coreEngine_NoDatabaseConnection;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoDatabaseConnection_Caption
            {
			  get 
			  {
				return coreEngine_NoDatabaseConnection_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoDatabaseConnection_Help
            {
			  get 
			  {
				return coreEngine_NoDatabaseConnection_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoLabwareAssigned
            {
			  get 
			  {
				return coreEngine_NoLabwareAssigned;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoLabwareAssigned_Caption
            {
			  get 
			  {
				return coreEngine_NoLabwareAssigned_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoLabwareAssigned_Help
            {
			  get 
			  {
				return coreEngine_NoLabwareAssigned_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoPositionAssigned
            {
			  get 
			  {
				return coreEngine_NoPositionAssigned;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoPositionAssigned_Caption
            {
			  get 
			  {
				return coreEngine_NoPositionAssigned_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoPositionAssigned_Help
            {
			  get 
			  {
				return coreEngine_NoPositionAssigned_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoSuitableAdapterCombination
            {
			  get 
			  {
				return coreEngine_NoSuitableAdapterCombination;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoSuitableAdapterCombination_Caption
            {
			  get 
			  {
				return coreEngine_NoSuitableAdapterCombination_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoSuitableAdapterCombination_Help
            {
			  get 
			  {
				return coreEngine_NoSuitableAdapterCombination_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoSynchronousMessage
            {
			  get 
			  {
				return coreEngine_NoSynchronousMessage;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoSynchronousMessage_Caption
            {
			  get 
			  {
				return coreEngine_NoSynchronousMessage_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoSynchronousMessage_Help
            {
			  get 
			  {
				return coreEngine_NoSynchronousMessage_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NotEnoughDestinationWellCapacity
            {
			  get 
			  {
				return coreEngine_NotEnoughDestinationWellCapacity;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NotEnoughDestinationWellCapacity_Caption
            {
			  get 
			  {
				return coreEngine_NotEnoughDestinationWellCapacity_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NotEnoughDestinationWellCapacity_Help
            {
			  get 
			  {
				return coreEngine_NotEnoughDestinationWellCapacity_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NotEnoughLiquidInInventory
            {
			  get 
			  {
				return coreEngine_NotEnoughLiquidInInventory;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NotEnoughLiquidInInventory_Caption
            {
			  get 
			  {
				return coreEngine_NotEnoughLiquidInInventory_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NotEnoughLiquidInInventory_Help
            {
			  get 
			  {
				return coreEngine_NotEnoughLiquidInInventory_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoVolumeCalibration
            {
			  get 
			  {
				return coreEngine_NoVolumeCalibration;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoVolumeCalibration_Caption
            {
			  get 
			  {
				return coreEngine_NoVolumeCalibration_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_NoVolumeCalibration_Help
            {
			  get 
			  {
				return coreEngine_NoVolumeCalibration_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_OpenCircuitFailed
            {
			  get 
			  {
				return coreEngine_OpenCircuitFailed;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_OpenCircuitFailed_Caption
            {
			  get 
			  {
				return coreEngine_OpenCircuitFailed_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_OpenCircuitFailed_Help
            {
			  get 
			  {
				return coreEngine_OpenCircuitFailed_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PipettingParametersNull
            {
			  get 
			  {
				return coreEngine_PipettingParametersNull;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PipettingParametersNull_Caption
            {
			  get 
			  {
				return coreEngine_PipettingParametersNull_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PipettingParametersNull_Help
            {
			  get 
			  {
				return coreEngine_PipettingParametersNull_Help;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PostAspirateCommandError
            {
			  get 
			  {
				return coreEngine_PostAspirateCommandError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PostDispenseCommandError
            {
			  get 
			  {
				return coreEngine_PostDispenseCommandError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PreAspirateCommandError
            {
			  get 
			  {
				return coreEngine_PreAspirateCommandError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PreDispenseCommandError
            {
			  get 
			  {
				return coreEngine_PreDispenseCommandError;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrePostCommandError_Caption
            {
			  get 
			  {
				return coreEngine_PrePostCommandError_Caption;
			  }
            }
            
			/// <summary>
            /// Gets an instance of the MessageKey class.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrePostCommandError_Help
            {
			  get 
			  {
				return coreEngine_PrePostCommandError_Help;
			  }
            }
        }
    }
}
