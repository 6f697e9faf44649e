namespace DraviTec.Common.ObjectModel.Resources {
    public partial class Messages {
        
        public static string CoreEngine_TipPickupManualInteraction_Help {
            get {
                return ResourceManager.GetString("CoreEngine_TipPickupManualInteraction_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipRackNotAvailable {
            get {
                return ResourceManager.GetString("CoreEngine_TipRackNotAvailable", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipRackNotMarkedAvailable {
            get {
                return ResourceManager.GetString("CoreEngine_TipRackNotMarkedAvailable", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipRackSocketMisMatch {
            get {
                return ResourceManager.GetString("CoreEngine_TipRackSocketMisMatch", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipRackXYCalibrationNotExists {
            get {
                return ResourceManager.GetString("CoreEngine_TipRackXYCalibrationNotExists", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TipsNotAvailable {
            get {
                return ResourceManager.GetString("CoreEngine_TipsNotAvailable", _resourceCulture);
            }
        }
        
        public static string CoreEngine_To {
            get {
                return ResourceManager.GetString("CoreEngine_To", _resourceCulture);
            }
        }
        
        public static string CoreEngine_ToDestinationsLiquid {
            get {
                return ResourceManager.GetString("CoreEngine_ToDestinationsLiquid", _resourceCulture);
            }
        }
        
        public static string CoreEngine_ToDestinationWellLog {
            get {
                return ResourceManager.GetString("CoreEngine_ToDestinationWellLog", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TouchOffFilterplateDrips {
            get {
                return ResourceManager.GetString("CoreEngine_TouchOffFilterplateDrips", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TransferLiquid_AspirationSpeed {
            get {
                return ResourceManager.GetString("CoreEngine_TransferLiquid_AspirationSpeed", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TransferLiquid_MandatoryParameter_WithVolume {
            get {
                return ResourceManager.GetString("CoreEngine_TransferLiquid_MandatoryParameter_WithVolume", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TransferLiquid_WithVolume {
            get {
                return ResourceManager.GetString("CoreEngine_TransferLiquid_WithVolume", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TransferLiquidCompleted {
            get {
                return ResourceManager.GetString("CoreEngine_TransferLiquidCompleted", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Transferring {
            get {
                return ResourceManager.GetString("CoreEngine_Transferring", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TransferringLiquid {
            get {
                return ResourceManager.GetString("CoreEngine_TransferringLiquid", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TubeIdCannotBeNull {
            get {
                return ResourceManager.GetString("CoreEngine_TubeIdCannotBeNull", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TubeIsNotSuitableForThePosition {
            get {
                return ResourceManager.GetString("CoreEngine_TubeIsNotSuitableForThePosition", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TubeNotAvailable {
            get {
                return ResourceManager.GetString("CoreEngine_TubeNotAvailable", _resourceCulture);
            }
        }
        
        public static string CoreEngine_TubeNotMarkedAvailable {
            get {
                return ResourceManager.GetString("CoreEngine_TubeNotMarkedAvailable", _resourceCulture);
            }
        }
        
        public static string CoreEngine_UpdatingVolumes {
            get {
                return ResourceManager.GetString("CoreEngine_UpdatingVolumes", _resourceCulture);
            }
        }
        
        public static string CoreEngine_UpdatingWorktable {
            get {
                return ResourceManager.GetString("CoreEngine_UpdatingWorktable", _resourceCulture);
            }
        }
        
        public static string CoreEngine_UVLampCompleted {
            get {
                return ResourceManager.GetString("CoreEngine_UVLampCompleted", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Vacuum_MandatoryParameter_ForDuration {
            get {
                return ResourceManager.GetString("CoreEngine_Vacuum_MandatoryParameter_ForDuration", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Vacuum_MandatoryParameter_WithPressure {
            get {
                return ResourceManager.GetString("CoreEngine_Vacuum_MandatoryParameter_WithPressure", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Vacuum_NegativeHoldVacuumDuartion {
            get {
                return ResourceManager.GetString("CoreEngine_Vacuum_NegativeHoldVacuumDuartion", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Vacuum_NegativeTimeOut {
            get {
                return ResourceManager.GetString("CoreEngine_Vacuum_NegativeTimeOut", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Vacuum_NegativeVacuumPressure {
            get {
                return ResourceManager.GetString("CoreEngine_Vacuum_NegativeVacuumPressure", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumCommand_ToString {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumCommand_ToString", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumErrorMoveCarriageManualInteraction {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumErrorMoveCarriageManualInteraction", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumErrorMoveCarriageManualInteraction_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumErrorMoveCarriageManualInteraction_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumErrorMoveCarriageManualInteraction_Help {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumErrorMoveCarriageManualInteraction_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotEstablished {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotEstablished", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotEstablished_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotEstablished_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotEstablished_Help {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotEstablished_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotEstablishedManualInteraction {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotEstablishedManualInteraction", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotEstablishedManualInteraction_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotEstablishedManualInteraction_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotEstablishedManualInteraction_Help {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotEstablishedManualInteraction_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotRelease {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotRelease", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotRelease_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotRelease_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumNotRelease_Help {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumNotRelease_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumOffCommand_ToString {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumOffCommand_ToString", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumStatus_capt {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumStatus_capt", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumStatus_help {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumStatus_help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VacuumStatus_msg {
            get {
                return ResourceManager.GetString("CoreEngine_VacuumStatus_msg", _resourceCulture);
            }
        }
        
        public static string CoreEngine_ValidateRunscript {
            get {
                return ResourceManager.GetString("CoreEngine_ValidateRunscript", _resourceCulture);
            }
        }
        
        public static string CoreEngine_ValidatingMandatoryCalibration {
            get {
                return ResourceManager.GetString("CoreEngine_ValidatingMandatoryCalibration", _resourceCulture);
            }
        }
        
        public static string CoreEngine_VolumeGreaterThanTubeCapacity {
            get {
                return ResourceManager.GetString("CoreEngine_VolumeGreaterThanTubeCapacity", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Warning_RefillTips {
            get {
                return ResourceManager.GetString("CoreEngine_Warning_RefillTips", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Warning_RefillTips_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_Warning_RefillTips_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_Warning_RefillTips_Help {
            get {
                return ResourceManager.GetString("CoreEngine_Warning_RefillTips_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WasteBottleFull {
            get {
                return ResourceManager.GetString("CoreEngine_WasteBottleFull", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WasteBottleFull_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_WasteBottleFull_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WasteBottleFull_Help {
            get {
                return ResourceManager.GetString("CoreEngine_WasteBottleFull_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WorktableCannotBePlanned {
            get {
                return ResourceManager.GetString("CoreEngine_WorktableCannotBePlanned", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WorktableCannotBePlanned_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_WorktableCannotBePlanned_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WorktableCannotBePlanned_Help {
            get {
                return ResourceManager.GetString("CoreEngine_WorktableCannotBePlanned_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WorktablePlanningFailed {
            get {
                return ResourceManager.GetString("CoreEngine_WorktablePlanningFailed", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WorktablePlanningFailed_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_WorktablePlanningFailed_Caption", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WorktablePlanningFailed_Help {
            get {
                return ResourceManager.GetString("CoreEngine_WorktablePlanningFailed_Help", _resourceCulture);
            }
        }
        
        public static string CoreEngine_WrongUserMessageId_err {
            get {
                return ResourceManager.GetString("CoreEngine_WrongUserMessageId_err", _resourceCulture);
            }
        }
        
        public static string DistributeBufferToOutputPlate {
            get {
                return ResourceManager.GetString("DistributeBufferToOutputPlate", _resourceCulture);
            }
        }
        
        public static string DistributeDilutionLiquidToOutputPlate {
            get {
                return ResourceManager.GetString("DistributeDilutionLiquidToOutputPlate", _resourceCulture);
            }
        }
        
        public static string DistributeMixesToOutputPlate {
            get {
                return ResourceManager.GetString("DistributeMixesToOutputPlate", _resourceCulture);
            }
        }
        
        public static string DistributeToAssayPoints {
            get {
                return ResourceManager.GetString("DistributeToAssayPoints", _resourceCulture);
            }
        }
        
        public static string DistributeVXL_ACB_SampleToOutput {
            get {
                return ResourceManager.GetString("DistributeVXL_ACB_SampleToOutput", _resourceCulture);
            }
        }
        
        public static string DummyMessage_1 {
            get {
                return ResourceManager.GetString("DummyMessage_1", _resourceCulture);
            }
        }
        
        public static string DummyMessage_2 {
            get {
                return ResourceManager.GetString("DummyMessage_2", _resourceCulture);
            }
        }
        
        public static string DummyMessage_3 {
            get {
                return ResourceManager.GetString("DummyMessage_3", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_Experiment {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_Experiment", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_Installation {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_Installation", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_None {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_None", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_Profile {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_Profile", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_Session {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_Session", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_Settings {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_Settings", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_System {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_System", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_User {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_User", _resourceCulture);
            }
        }
        
        public static string Enum_AuditTrailContext_Worklist {
            get {
                return ResourceManager.GetString("Enum_AuditTrailContext_Worklist", _resourceCulture);
            }
        }
        
        public static string HelpMessage_dummy {
            get {
                return ResourceManager.GetString("HelpMessage_dummy", _resourceCulture);
            }
        }
        
        public static string InSimulationMode {
            get {
                return ResourceManager.GetString("InSimulationMode", _resourceCulture);
            }
        }
        
        public static string LogMessage {
            get {
                return ResourceManager.GetString("LogMessage", _resourceCulture);
            }
        }
        
        public static string ManualTask {
            get {
                return ResourceManager.GetString("ManualTask", _resourceCulture);
            }
        }
        
        public static string NonContinuationLogMessage {
            get {
                return ResourceManager.GetString("NonContinuationLogMessage", _resourceCulture);
            }
        }
        
        public static string Position {
            get {
                return ResourceManager.GetString("Position", _resourceCulture);
            }
        }
        
        public static string PrepareDilutionPlate {
            get {
                return ResourceManager.GetString("PrepareDilutionPlate", _resourceCulture);
            }
        }
        
        public static string PrepareMixes {
            get {
                return ResourceManager.GetString("PrepareMixes", _resourceCulture);
            }
        }
        
        public static string PrepareStandardSeries {
            get {
                return ResourceManager.GetString("PrepareStandardSeries", _resourceCulture);
            }
        }
        
        public static string ReactionMixBase {
            get {
                return ResourceManager.GetString("ReactionMixBase", _resourceCulture);
            }
        }
        
        public static string ReactionMixIC {
            get {
                return ResourceManager.GetString("ReactionMixIC", _resourceCulture);
            }
        }
        
        public static string ReactionMixRT {
            get {
                return ResourceManager.GetString("ReactionMixRT", _resourceCulture);
            }
        }
        
        public static string Run_CurrentEdgeForCommand {
            get {
                return ResourceManager.GetString("Run_CurrentEdgeForCommand", _resourceCulture);
            }
        }
        
        public static string Run_NoMoreTips_msg {
            get {
                return ResourceManager.GetString("Run_NoMoreTips_msg", _resourceCulture);
            }
        }
        
        public static string Run_Task_Finished_msg {
            get {
                return ResourceManager.GetString("Run_Task_Finished_msg", _resourceCulture);
            }
        }
        
        public static string Run_Task_Started_msg {
            get {
                return ResourceManager.GetString("Run_Task_Started_msg", _resourceCulture);
            }
        }
        
        public static string Service_Maintenance_AckViewTask_EmptyComment_msg {
            get {
                return ResourceManager.GetString("Service_Maintenance_AckViewTask_EmptyComment_msg", _resourceCulture);
            }
        }
        
        public static string SocketPosition {
            get {
                return ResourceManager.GetString("SocketPosition", _resourceCulture);
            }
        }
        
        public static string StandardSeries {
            get {
                return ResourceManager.GetString("StandardSeries", _resourceCulture);
            }
        }
        
        public static string SwitchHEPAFilterOff {
            get {
                return ResourceManager.GetString("SwitchHEPAFilterOff", _resourceCulture);
            }
        }
        
        public static string SwitchHEPAFilterOn {
            get {
                return ResourceManager.GetString("SwitchHEPAFilterOn", _resourceCulture);
            }
        }
        
        public static string SystemTest_Stopped {
            get {
                return ResourceManager.GetString("SystemTest_Stopped", _resourceCulture);
            }
        }
        
        public static string TargetReactionMixes {
            get {
                return ResourceManager.GetString("TargetReactionMixes", _resourceCulture);
            }
        }
        
        public static string TestName_WasteBottleAndPolycapFilterSealingTest {
            get {
                return ResourceManager.GetString("TestName_WasteBottleAndPolycapFilterSealingTest", _resourceCulture);
            }
        }
        
        public static string Vacuum_Pressure_Test_Falied {
            get {
                return ResourceManager.GetString("Vacuum_Pressure_Test_Falied", _resourceCulture);
            }
        }
        
        public static string VacuumCommand_VaccumOFF {
            get {
                return ResourceManager.GetString("VacuumCommand_VaccumOFF", _resourceCulture);
            }
        }
        
        public static string VacuumCommand_VaccumON {
            get {
                return ResourceManager.GetString("VacuumCommand_VaccumON", _resourceCulture);
            }
        }
        
        public static string Volume_Has_NegitiveValues_msg {
            get {
                return ResourceManager.GetString("Volume_Has_NegitiveValues_msg", _resourceCulture);
            }
        }
    }
}
