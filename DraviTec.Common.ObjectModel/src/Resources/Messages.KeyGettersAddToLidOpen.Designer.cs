#define CODE_ANALYSIS

namespace DraviTec.Common.ObjectModel.Resources {
    using System.Resources;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom.Compiler;
    
    
    [DebuggerNonUserCode()]
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public partial class Messages {
        
        /// <summary>
        ///        This class was auto-generated to handle strongly typed messages.
        /// </summary>
        public partial class MessageKeys {

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddACBToSamples {
                get {
                    return addACBToSamplesKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddAEToOutput {
                get {
                    return addAEToOutputKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddAW1ToOutput {
                get {
                    return addAW1ToOutputKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddAW2ToOutput {
                get {
                    return addAW2ToOutputKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddBindingReagentToSamples {
                get {
                    return addBindingReagentToSamplesKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddEtoHToOutput {
                get {
                    return addEtoHToOutputKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddRNaseToSamples {
                get {
                    return addRNaseToSamplesKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddSamplesToFilterPlate {
                get {
                    return addSamplesToFilterPlateKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddTopEluteToOutput {
                get {
                    return addTopEluteToOutputKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AddVXLToSamples {
                get {
                    return addVXLToSamplesKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Advance_LiquidDetection_Falied {
                get {
                    return advance_LiquidDetection_FaliedKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Advance_LiquidDetection_Success {
                get {
                    return advance_LiquidDetection_SuccessKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Application_Close_Caption_msg {
                get {
                    return application_Close_Caption_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Application_Close_Information_msg {
                get {
                    return application_Close_Information_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_AttachTip_capt {
                get {
                    return calibration_AttachTip_captKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_AttachTip_help {
                get {
                    return calibration_AttachTip_helpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_TakeTip_capt {
                get {
                    return calibration_TakeTip_captKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_TakeTip_help {
                get {
                    return calibration_TakeTip_helpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_TakeTip_msg {
                get {
                    return calibration_TakeTip_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_TipEjection_msg {
                get {
                    return calibration_TipEjection_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_Volume_Has_EmptyValues_msg {
                get {
                    return calibration_Volume_Has_EmptyValues_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_Volume_Invalid_msg {
                get {
                    return calibration_Volume_Invalid_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_Volume_PipettorId_Empty_msg {
                get {
                    return calibration_Volume_PipettorId_Empty_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ContinuationLogMessage {
                get {
                    return continuationLogMessageKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Core_Engine_Simulator_Msg {
                get {
                    return core_Engine_Simulator_MsgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccesorySocketMisMatch {
                get {
                    return coreEngine_AccesorySocketMisMatchKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryAdaperZCalibrationNotExists {
                get {
                    return coreEngine_AccessoryAdaperZCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryAdapterPlateXYCalibrationNotExists {
                get {
                    return coreEngine_AccessoryAdapterPlateXYCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryAdapterPlateZCalibrationNotExists {
                get {
                    return coreEngine_AccessoryAdapterPlateZCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryAdapterXYCalibrationNotExists {
                get {
                    return coreEngine_AccessoryAdapterXYCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryNotAvailable {
                get {
                    return coreEngine_AccessoryNotAvailableKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryPlateXYCalibrationNotExists {
                get {
                    return coreEngine_AccessoryPlateXYCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AccessoryPlateZCalibrationNotExists {
                get {
                    return coreEngine_AccessoryPlateZCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterAccessoryMisMatch {
                get {
                    return coreEngine_AdapterAccessoryMisMatchKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterNotAvailable {
                get {
                    return coreEngine_AdapterNotAvailableKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterNotMarkedAvailable {
                get {
                    return coreEngine_AdapterNotMarkedAvailableKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterPlateMisMatch {
                get {
                    return coreEngine_AdapterPlateMisMatchKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterPlateXYCalibrationNotExists {
                get {
                    return coreEngine_AdapterPlateXYCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterPlateZCalibrationNotExists {
                get {
                    return coreEngine_AdapterPlateZCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterSocketMisMatch {
                get {
                    return coreEngine_AdapterSocketMisMatchKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterXYCalibrationNotExists {
                get {
                    return coreEngine_AdapterXYCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AdapterZCalibrationNotExists {
                get {
                    return coreEngine_AdapterZCalibrationNotExistsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ApplyingLiquidGrouping {
                get {
                    return coreEngine_ApplyingLiquidGroupingKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ApplyingVacuum {
                get {
                    return coreEngine_ApplyingVacuumKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AspirationModeOutOfRange {
                get {
                    return coreEngine_AspirationModeOutOfRangeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AspirationSpeed_MandatoryParameter {
                get {
                    return coreEngine_AspirationSpeed_MandatoryParameterKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AssignedLabwareNotExist {
                get {
                    return coreEngine_AssignedLabwareNotExistKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AssigningPosForTipRacks {
                get {
                    return coreEngine_AssigningPosForTipRacksKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AssigningPositionsForPlate {
                get {
                    return coreEngine_AssigningPositionsForPlateKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AtPositionModeOutOfRange {
                get {
                    return coreEngine_AtPositionModeOutOfRangeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_AttachCarriage {
                get {
                    return coreEngine_AttachCarriageKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_BreakCarriageSeal {
                get {
                    return coreEngine_BreakCarriageSealKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CalculateReqTips {
                get {
                    return coreEngine_CalculateReqTipsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_AutomaticHeight {
                get {
                    return coreEngine_Calibration_AutomaticHeightKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_AutomaticHeight_Caption {
                get {
                    return coreEngine_Calibration_AutomaticHeight_CaptionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_AutomaticHeight_Help {
                get {
                    return coreEngine_Calibration_AutomaticHeight_HelpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_OnSave_MoveToRest {
                get {
                    return coreEngine_Calibration_OnSave_MoveToRestKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_OnSave_MoveToRest_capt {
                get {
                    return coreEngine_Calibration_OnSave_MoveToRest_captKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_OnSave_MoveToRest_help {
                get {
                    return coreEngine_Calibration_OnSave_MoveToRest_helpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_PipettorHeadPosition {
                get {
                    return coreEngine_Calibration_PipettorHeadPositionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_PipettorHeadPosition_capt {
                get {
                    return coreEngine_Calibration_PipettorHeadPosition_captKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_PipettorHeadPosition_help {
                get {
                    return coreEngine_Calibration_PipettorHeadPosition_helpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_RunOutOfTips {
                get {
                    return coreEngine_Calibration_RunOutOfTipsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_RunOutOfTips_Caption {
                get {
                    return coreEngine_Calibration_RunOutOfTips_CaptionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_RunOutOfTips_Help {
                get {
                    return coreEngine_Calibration_RunOutOfTips_HelpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipEjection_TipAttachStatus {
                get {
                    return coreEngine_Calibration_TipEjection_TipAttachStatusKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipEjection_TipAttachStatus_Caption {
                get {
                    return coreEngine_Calibration_TipEjection_TipAttachStatus_CaptionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipEjection_TipAttachStatus_Help {
                get {
                    return coreEngine_Calibration_TipEjection_TipAttachStatus_HelpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipPickupFailed {
                get {
                    return coreEngine_Calibration_TipPickupFailedKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipPickupFailed_Caption {
                get {
                    return coreEngine_Calibration_TipPickupFailed_CaptionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipPickupFailed_Help {
                get {
                    return coreEngine_Calibration_TipPickupFailed_HelpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Calibration_TipPickupFailedMoreStepLoss {
                get {
                    return coreEngine_Calibration_TipPickupFailedMoreStepLossKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CheckingCalibrationStatus {
                get {
                    return coreEngine_CheckingCalibrationStatusKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CheckingLabwareAvailability {
                get {
                    return coreEngine_CheckingLabwareAvailabilityKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CheckingTipAvailability {
                get {
                    return coreEngine_CheckingTipAvailabilityKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_CreatingAdapterCombination {
                get {
                    return coreEngine_CreatingAdapterCombinationKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Database_NotFound {
                get {
                    return coreEngine_Database_NotFoundKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DestinationLiquid {
                get {
                    return coreEngine_DestinationLiquidKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DestinationsLiquid {
                get {
                    return coreEngine_DestinationsLiquidKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DetachCarriage {
                get {
                    return coreEngine_DetachCarriageKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DispenceSpeed {
                get {
                    return coreEngine_DispenceSpeedKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DispenceSpeed_MandatoryParameter {
                get {
                    return coreEngine_DispenceSpeed_MandatoryParameterKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DispenseLiquid {
                get {
                    return coreEngine_DispenseLiquidKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DispenseModeOutOfRange {
                get {
                    return coreEngine_DispenseModeOutOfRangeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DisposeTip {
                get {
                    return coreEngine_DisposeTipKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DisposingTip {
                get {
                    return coreEngine_DisposingTipKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DisposingTipWithCapacity {
                get {
                    return coreEngine_DisposingTipWithCapacityKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_DisposingUsedTips {
                get {
                    return coreEngine_DisposingUsedTipsKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EjectAirVolumeNegative {
                get {
                    return coreEngine_EjectAirVolumeNegativeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EjectingAir {
                get {
                    return coreEngine_EjectingAirKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EjectionModeOutOfRange {
                get {
                    return coreEngine_EjectionModeOutOfRangeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EmptyAspirationMode {
                get {
                    return coreEngine_EmptyAspirationModeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EmptyAtPositionMode {
                get {
                    return coreEngine_EmptyAtPositionModeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EmptyDispenseMode {
                get {
                    return coreEngine_EmptyDispenseModeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EmptyEjectionMode {
                get {
                    return coreEngine_EmptyEjectionModeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EmptyMixingPosition {
                get {
                    return coreEngine_EmptyMixingPositionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_EstimatingTimes {
                get {
                    return coreEngine_EstimatingTimesKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ExtractorMissingValve_capt {
                get {
                    return coreEngine_ExtractorMissingValve_captKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ExtractorMissingValve_help {
                get {
                    return coreEngine_ExtractorMissingValve_helpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ExtractorMissingValve_msg {
                get {
                    return coreEngine_ExtractorMissingValve_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_HoldingVacuum {
                get {
                    return coreEngine_HoldingVacuumKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_HoldVacuum_capt {
                get {
                    return coreEngine_HoldVacuum_captKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_HoldVacuum_help {
                get {
                    return coreEngine_HoldVacuum_helpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_HoldVacuum_msg {
                get {
                    return coreEngine_HoldVacuum_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InconsistendLL {
                get {
                    return coreEngine_InconsistendLLKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InconsistendLL_Caption {
                get {
                    return coreEngine_InconsistendLL_CaptionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InconsistendLL_Help {
                get {
                    return coreEngine_InconsistendLL_HelpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InitializeRobot {
                get {
                    return coreEngine_InitializeRobotKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InstrumentError_capt {
                get {
                    return coreEngine_InstrumentError_captKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InstrumentError_help {
                get {
                    return coreEngine_InstrumentError_helpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InstrumentError_msg {
                get {
                    return coreEngine_InstrumentError_msgKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InstrumentNotConnectedOrNotCalibrated {
                get {
                    return coreEngine_InstrumentNotConnectedOrNotCalibratedKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientLiquidVolume {
                get {
                    return coreEngine_InsufficientLiquidVolumeKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientVolume {
                get {
                    return coreEngine_InsufficientVolumeKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientVolume_Caption {
                get {
                    return coreEngine_InsufficientVolume_CaptionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InsufficientVolume_Help {
                get {
                    return coreEngine_InsufficientVolume_HelpKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InternalSoftwareError {
                get {
                    return coreEngine_InternalSoftwareErrorKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidLiquidPosition {
                get {
                    return coreEngine_InvalidLiquidPositionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidModeForTakeAirCommand {
                get {
                    return coreEngine_InvalidModeForTakeAirCommandKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidPostAspirateCommand {
                get {
                    return coreEngine_InvalidPostAspirateCommandKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidPostDispenseCommand {
                get {
                    return coreEngine_InvalidPostDispenseCommandKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidPreAspirateCommand {
                get {
                    return coreEngine_InvalidPreAspirateCommandKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidPreDispenseCommand {
                get {
                    return coreEngine_InvalidPreDispenseCommandKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_InvalidTipCapacity {
                get {
                    return coreEngine_InvalidTipCapacityKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LabwareNotAssignedToLiquid {
                get {
                    return coreEngine_LabwareNotAssignedToLiquidKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpen {
                get {
                    return coreEngine_LidOpenKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpen_Caption {
                get {
                    return coreEngine_LidOpen_CaptionKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpen_Help {
                get {
                    return coreEngine_LidOpen_HelpKey;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpen_Help_PlanRun {
                get {
                    return coreEngine_LidOpen_Help_PlanRunKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpen_PlanRun {
                get {
                    return coreEngine_LidOpen_PlanRunKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpenDuringServiceTask {
                get {
                    return coreEngine_LidOpenDuringServiceTaskKey;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_LidOpenIdeal {
                get {
                    return coreEngine_LidOpenIdealKey;
                }
            }
        }
    }
}
