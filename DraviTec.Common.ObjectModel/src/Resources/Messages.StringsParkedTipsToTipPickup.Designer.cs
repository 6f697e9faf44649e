namespace DraviTec.Common.ObjectModel.Resources {
    public partial class Messages {
        
        public static string CoreEngine_ParkedTipsProceeding_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(33804), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ParkingTip {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(33880), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ParkTipCommand_ToString {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(33926), _resourceCulture);
            }
        }
        
        public static string CoreEngine_Pause_DuartionAndUntilConfirmation {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(33998), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PauseButtonPressed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34092), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PauseButtonPressed_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34154), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PauseButtonPressed_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34232), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PauseCommand_ToString {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34304), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateAccessoryMisMatch {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34372), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionFailure {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34442), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionFailure_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34510), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionFailure_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34594), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionFailureIgnored {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34672), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionFailureIgnored_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34754), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionFailureIgnored_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34852), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionManualInteraction {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(34944), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionManualInteraction_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35032), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionManualInteraction_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35136), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionTest {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35234), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionTest_MandatoryParameter_WithPressure {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35296), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateDetectionTest_NegativePressure {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35422), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateNotAvailable {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35518), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateNotMarkedAvailable {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35578), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateSocketMisMatch {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35650), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateXYCalibrationNotExists {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35714), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PlateZCalibrationNotExists {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35794), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PositionLabelNotAssignedForLiquid {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35872), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PositionNotAssignedForLiquid {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(35964), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PositionVerificationTestFailed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36046), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PositionVerificationTestFailed_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36132), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PositionVerificationTestFailed_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36234), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrePostMixCommand_TipError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(10018), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTip {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36330), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTipCannotBePostAspirate {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36374), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTipCannotBePostDispense {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36458), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTipCannotBePreDispense {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36542), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTipSpeed_MandatoryParameter {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36624), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTipSpeedError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36716), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTipVolume_MandatoryParameter {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36780), _resourceCulture);
            }
        }
        
        public static string CoreEngine_PrewetTipVolumeError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36874), _resourceCulture);
            }
        }
        
        public static string CoreEngine_QIAcubeHT_MissingSocket {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(36940), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RearrangeEjectAirForPreAspirateCommands {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37012), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RearrangeVacuumCommands {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37116), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RearrangeVacuumOffCommands {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37188), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RedoVacuumCommandNotSpecified {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37266), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RefillManualInteraction {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37350), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RefillManualInteraction_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37422), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RefillManualInteraction_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37510), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ReleasingVacuum {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37592), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RepetitionError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37648), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ReportLidClosed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37704), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ReportLidOpen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37760), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RequiredNumberOfTipsNotAvailable {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37812), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RobotConnectionFailed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37902), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunAlreadyStarted {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(10096), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunCompleted {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(37970), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunConfgurationError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38020), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunOutOfTips {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38086), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunOutOfTips_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38136), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunOutOfTips_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38202), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPaused {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38262), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPaused_capt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38306), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPaused_ForDuration_help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38360), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPaused_msg {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38438), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPaused_UntilConfirmation_help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38490), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPausedForDuration_msg {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38580), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPausedForDurationAndUntilConfirmation_msg {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38654), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPausedTillUserConfirmation_msg {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38768), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunPlanningFailed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38860), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunResumed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(10606), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunResumed_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38920), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunResumed_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(38982), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunscriptSyntaxError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(11160), _resourceCulture);
            }
        }
        
        public static string CoreEngine_RunStarted {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39038), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SafeShutdown {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39084), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SerialCommunicationError_capt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39134), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SerialCommunicationError_help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39218), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SerialCommunicationError_msg {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39302), _resourceCulture);
            }
        }
        
        public static string CoreEngine_Service_CurrentIteration {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39384), _resourceCulture);
            }
        }
        
        public static string CoreEngine_Service_TestEnded {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39458), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ShakeOffFilterplateDrips {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39518), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ShowCloggingWellDialog {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39592), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ShutDown_LidOpen {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39662), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ShutDown_LidOpen_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39720), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ShutDown_LidOpen_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39794), _resourceCulture);
            }
        }
        
        public static string CoreEngine_ShutdownComplete {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39862), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SocketPosition {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39920), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SourceLiquid {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(39974), _resourceCulture);
            }
        }
        
        public static string CoreEngine_StandalonePrewetTipCommandNotAllowed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40024), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchHEPAFilter_MandatoryParams {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40122), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchHEPAFilterOff {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40212), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchHEPAFilterOn {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40276), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchToSlowSpeedForWetTips_MandatoryParams {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40338), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchToSlowSpeedForWetTipsOff {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40450), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchToSlowSpeedForWetTipsOn {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40536), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchUVLamp_MandatoryParams {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40620), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchUVLampOff {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40702), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SwitchUVLampOn {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40758), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SystemCheck_LiquidLevel {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40812), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SystemCheck_LiquidLevel_capt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40884), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SystemCheck_LiquidLevel_help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(40966), _resourceCulture);
            }
        }
        
        public static string CoreEngine_SystemCheckProgressStatus {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41048), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TakeAir_MandatoryParameter_WithVolume {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41124), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TakeAirCommand_ToString {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41224), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TakeAirVolumeError {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41296), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TakeLiquid {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41358), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TakeTipCommand_ToString {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41404), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TakingAir {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41476), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TakingTipAt {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41520), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipAvailabilityChanged {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41568), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipCapacity {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41638), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipEjectionFailed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41686), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipEjectionFailed_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41746), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipEjectionFailed_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41822), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipEjectionManualInteraction {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41892), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipEjectionManualInteraction_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(41974), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipEjectionManualInteraction_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(42072), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipPickupFailed {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(42164), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipPickupFailed_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(42220), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipPickupFailed_Help {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(42292), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipPickupFailedMoreStepLoss {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(42358), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipPickupManualInteraction {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(42438), _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipPickupManualInteraction_Caption {
            get {
                return ResourceManager.GetString(StringDecoder.Decode(42516), _resourceCulture);
            }
        }
    }
}
