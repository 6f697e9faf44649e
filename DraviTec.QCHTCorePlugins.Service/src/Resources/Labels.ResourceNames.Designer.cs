namespace DraviTec.QCHTCorePlugins.Service.Resources {
    /// <summary>
    ///   A strongly-typed resource class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]    
    public partial class Labels {
        
        public class ResourceNames {
            
            public const string Advanced_General_StepName_lbl = "Advanced_General_StepName_lbl";
            
            public const string Advanced_General_ViewModel_DisplayName_lbl = "Advanced_General_ViewModel_DisplayName_lbl";
            
            public const string Advanced_ViewModel_DisplayName_lbl = "Advanced_ViewModel_DisplayName_lbl";
            
            public const string CheckVacuum_InitialState_Header = "CheckVacuum_InitialState_Header";
            
            public const string CheckVacuumPressure_SaveResult = "CheckVacuumPressure_SaveResult";
            
            public const string CheckVacuumPressure_StepLabel = "CheckVacuumPressure_StepLabel";
            
            public const string CheckVacuumStep_Initial_Body = "CheckVacuumStep_Initial_Body";
            
            public const string Cleaning_Procedure_ViewModel_DisplayName_lbl = "Cleaning_Procedure_ViewModel_DisplayName_lbl";
            
            public const string CleaningAfterRun_CleaningWorkTableTemplate_Body = "CleaningAfterRun_CleaningWorkTableTemplate_Body";
            
            public const string CleaningAfterRun_CleaningWorkTableTemplate_CancelButton = "CleaningAfterRun_CleaningWorkTableTemplate_CancelButton";
            
            public const string CleaningAfterRun_CleaningWorkTableTemplate_DoneButton = "CleaningAfterRun_CleaningWorkTableTemplate_DoneButton";
            
            public const string CleaningAfterRun_CleaningWorkTableTemplate_Header = "CleaningAfterRun_CleaningWorkTableTemplate_Header";
            
            public const string CleaningAfterRun_FinishedTemplate_Body = "CleaningAfterRun_FinishedTemplate_Body";
            
            public const string CleaningAfterRun_FinishedTemplate_Header = "CleaningAfterRun_FinishedTemplate_Header";
            
            public const string CleaningAfterRun_FinishedTemplate_RestartButton = "CleaningAfterRun_FinishedTemplate_RestartButton";
            
            public const string CleaningAfterRun_Initial_Body = "CleaningAfterRun_Initial_Body";
            
            public const string CleaningAfterRun_Initial_DoneButton = "CleaningAfterRun_Initial_DoneButton";
            
            public const string CleaningAfterRun_Initial_Header = "CleaningAfterRun_Initial_Header";
            
            public const string CleaningAfterRun_RemovingOutputPlate_Body = "CleaningAfterRun_RemovingOutputPlate_Body";
            
            public const string CleaningAfterRun_RemovingOutputPlate_CancelButton = "CleaningAfterRun_RemovingOutputPlate_CancelButton";
            
            public const string CleaningAfterRun_RemovingOutputPlate_DoneButton = "CleaningAfterRun_RemovingOutputPlate_DoneButton";
            
            public const string CleaningAfterRun_RemovingOutputPlate_Header = "CleaningAfterRun_RemovingOutputPlate_Header";
            
            public const string CleaningAfterRun_StoppedTemplate_Body = "CleaningAfterRun_StoppedTemplate_Body";
            
            public const string CleaningAfterRun_StoppedTemplate_Header = "CleaningAfterRun_StoppedTemplate_Header";
            
            public const string CleaningAfterRun_StoppedTemplate_RestartButton = "CleaningAfterRun_StoppedTemplate_RestartButton";
            
            public const string DailyCleaning_ConnectionFailedTemplate_Body = "DailyCleaning_ConnectionFailedTemplate_Body";
            
            public const string DailyCleaning_ConnectionFailedTemplate_Header = "DailyCleaning_ConnectionFailedTemplate_Header";
            
            public const string DailyCleaning_ConnectionFailedTemplate_RestartButton = "DailyCleaning_ConnectionFailedTemplate_RestartButton";
            
            public const string DailyCleaning_CoveringUnusedTipsTemplate_Body = "DailyCleaning_CoveringUnusedTipsTemplate_Body";
            
            public const string DailyCleaning_CoveringUnusedTipsTemplate_CancelButton = "DailyCleaning_CoveringUnusedTipsTemplate_CancelButton";
            
            public const string DailyCleaning_CoveringUnusedTipsTemplate_DoneButton = "DailyCleaning_CoveringUnusedTipsTemplate_DoneButton";
            
            public const string DailyCleaning_CoveringUnusedTipsTemplate_Header = "DailyCleaning_CoveringUnusedTipsTemplate_Header";
            
            public const string DailyCleaning_FailureTemplate_RestartButton = "DailyCleaning_FailureTemplate_RestartButton";
            
            public const string DailyCleaning_FinishedTemplate_Body = "DailyCleaning_FinishedTemplate_Body";
            
            public const string DailyCleaning_FinishedTemplate_Header = "DailyCleaning_FinishedTemplate_Header";
            
            public const string DailyCleaning_FinishedTemplate_RestartButton = "DailyCleaning_FinishedTemplate_RestartButton";
            
            public const string DailyCleaning_FlushingLinesTemplate_Body = "DailyCleaning_FlushingLinesTemplate_Body";
            
            public const string DailyCleaning_FlushingLinesTemplate_Header = "DailyCleaning_FlushingLinesTemplate_Header";
            
            public const string DailyCleaning_FlushingLinesTemplate_StopButton = "DailyCleaning_FlushingLinesTemplate_StopButton";
            
            public const string DailyCleaning_Initial_Body = "DailyCleaning_Initial_Body";
            
            public const string DailyCleaning_Initial_DoneButton = "DailyCleaning_Initial_DoneButton";
            
            public const string DailyCleaning_Initial_Header = "DailyCleaning_Initial_Header";
            
            public const string DailyCleaning_InstrumentNotConnectedTemplate_Body = "DailyCleaning_InstrumentNotConnectedTemplate_Body";
            
            public const string DailyCleaning_InstrumentNotConnectedTemplate_Header = "DailyCleaning_InstrumentNotConnectedTemplate_Header";
            
            public const string DailyCleaning_PouringWaterTemplate_Body = "DailyCleaning_PouringWaterTemplate_Body";
            
            public const string DailyCleaning_PouringWaterTemplate_CancelButton = "DailyCleaning_PouringWaterTemplate_CancelButton";
            
            public const string DailyCleaning_PouringWaterTemplate_DoneButton = "DailyCleaning_PouringWaterTemplate_DoneButton";
            
            public const string DailyCleaning_PouringWaterTemplate_Header = "DailyCleaning_PouringWaterTemplate_Header";
            
            public const string DailyCleaning_RemovingUsedReagentsTemplate_Body = "DailyCleaning_RemovingUsedReagentsTemplate_Body";
            
            public const string DailyCleaning_RemovingUsedReagentsTemplate_CancelButton = "DailyCleaning_RemovingUsedReagentsTemplate_CancelButton";
            
            public const string DailyCleaning_RemovingUsedReagentsTemplate_DoneButton = "DailyCleaning_RemovingUsedReagentsTemplate_DoneButton";
            
            public const string DailyCleaning_RemovingUsedReagentsTemplate_Header = "DailyCleaning_RemovingUsedReagentsTemplate_Header";
            
            public const string DailyCleaning_Stop_msg = "DailyCleaning_Stop_msg";
            
            public const string DailyCleaning_StoppedTemplate_Body = "DailyCleaning_StoppedTemplate_Body";
            
            public const string DailyCleaning_StoppedTemplate_Header = "DailyCleaning_StoppedTemplate_Header";
            
            public const string DailyCleaning_VacuumFailure_Body = "DailyCleaning_VacuumFailure_Body";
            
            public const string DailyCleaning_VacuumFailure_Header = "DailyCleaning_VacuumFailure_Header";
            
            public const string DailyCleaning_WaitingTemplate_Body = "DailyCleaning_WaitingTemplate_Body";
            
            public const string DailyCleaning_WaitingTemplate_Header = "DailyCleaning_WaitingTemplate_Header";
            
            public const string DailyCleaning_WaitingTemplate_StopButton = "DailyCleaning_WaitingTemplate_StopButton";
            
            public const string DailyCleaning_WipingExcessLiquidTemplate_Body = "DailyCleaning_WipingExcessLiquidTemplate_Body";
            
            public const string DailyCleaning_WipingExcessLiquidTemplate_DoneButton = "DailyCleaning_WipingExcessLiquidTemplate_DoneButton";
            
            public const string DailyCleaning_WipingExcessLiquidTemplate_Header = "DailyCleaning_WipingExcessLiquidTemplate_Header";
            
            public const string DailyCleaning_WipingWasteChamberTemplate_Body = "DailyCleaning_WipingWasteChamberTemplate_Body";
            
            public const string DailyCleaning_WipingWasteChamberTemplate_CancelButton = "DailyCleaning_WipingWasteChamberTemplate_CancelButton";
            
            public const string DailyCleaning_WipingWasteChamberTemplate_DoneButton = "DailyCleaning_WipingWasteChamberTemplate_DoneButton";
            
            public const string DailyCleaning_WipingWasteChamberTemplate_Header = "DailyCleaning_WipingWasteChamberTemplate_Header";
            
            public const string DailyCleaningProcedure_Test_lbl = "DailyCleaningProcedure_Test_lbl";
            
            public const string Empty_WasteBottle_Instruction_lbl = "Empty_WasteBottle_Instruction_lbl";
            
            public const string EmptyWasteBottle_Step_lbl = "EmptyWasteBottle_Step_lbl";
            
            public const string HEPAFilter_Finished_Body = "HEPAFilter_Finished_Body";
            
            public const string HEPAFilter_Finished_Header = "HEPAFilter_Finished_Header";
            
            public const string HEPAFilter_InitialState_Body = "HEPAFilter_InitialState_Body";
            
            public const string HEPAFilter_InitialState_Header = "HEPAFilter_InitialState_Header";
            
            public const string HEPAFilter_InstrumentConnected_Body = "HEPAFilter_InstrumentConnected_Body";
            
            public const string HEPAFilter_InstrumentConnected_Header = "HEPAFilter_InstrumentConnected_Header";
            
            public const string HEPAFilter_InstrumentDisconnectError_Body = "HEPAFilter_InstrumentDisconnectError_Body";
            
            public const string HEPAFilter_InstrumentDisconnectError_HeaderText = "HEPAFilter_InstrumentDisconnectError_HeaderText";
            
            public const string HEPAFilter_ReplacingHEPAFilter_Body = "HEPAFilter_ReplacingHEPAFilter_Body";
            
            public const string HEPAFilter_ReplacingHEPAFilter_Header = "HEPAFilter_ReplacingHEPAFilter_Header";
            
            public const string HEPAFilter_Stopped_Body = "HEPAFilter_Stopped_Body";
            
            public const string HEPAFilter_Stopped_Header = "HEPAFilter_Stopped_Header";
            
            public const string HomeOptoAlignment_CheckingSteps_Body = "HomeOptoAlignment_CheckingSteps_Body";
            
            public const string HomeOptoAlignment_CheckingSteps_Finish_Body = "HomeOptoAlignment_CheckingSteps_Finish_Body";
            
            public const string HomeOptoAlignment_CheckingSteps_Finish_Header = "HomeOptoAlignment_CheckingSteps_Finish_Header";
            
            public const string HomeOptoAlignment_CheckingSteps_Header = "HomeOptoAlignment_CheckingSteps_Header";
            
            public const string HomeOptoAlignment_CloseLidTemplate_Body = "HomeOptoAlignment_CloseLidTemplate_Body";
            
            public const string HomeOptoAlignment_CloseLidTemplate_Header = "HomeOptoAlignment_CloseLidTemplate_Header";
            
            public const string HomeOptoAlignment_ConnectionFailedTemplate_Body = "HomeOptoAlignment_ConnectionFailedTemplate_Body";
            
            public const string HomeOptoAlignment_ConnectionFailedTemplate_Header = "HomeOptoAlignment_ConnectionFailedTemplate_Header";
            
            public const string HomeOptoAlignment_EmptyWorktable_State_Body = "HomeOptoAlignment_EmptyWorktable_State_Body";
            
            public const string HomeOptoAlignment_EmptyWorktable_State_Header = "HomeOptoAlignment_EmptyWorktable_State_Header";
            
            public const string HomeOptoAlignment_Failed_Body = "HomeOptoAlignment_Failed_Body";
            
            public const string HomeOptoAlignment_Failed_Header = "HomeOptoAlignment_Failed_Header";
            
            public const string HomeOptoAlignment_InitialState_Body = "HomeOptoAlignment_InitialState_Body";
            
            public const string HomeOptoAlignment_InitialState_Header = "HomeOptoAlignment_InitialState_Header";
            
            public const string HomeOptoAlignment_InstrumentNotConnected_Body_txt = "HomeOptoAlignment_InstrumentNotConnected_Body_txt";
            
            public const string HomeOptoAlignment_InstrumentNotConnected_Header_txt = "HomeOptoAlignment_InstrumentNotConnected_Header_txt";
            
            public const string HomeOptoAlignment_LidOpen_Header = "HomeOptoAlignment_LidOpen_Header";
            
            public const string HomeOptoAlignment_LidOpenError_Body = "HomeOptoAlignment_LidOpenError_Body";
            
            public const string HomeOptoAlignment_StoppedTemplate_Header = "HomeOptoAlignment_StoppedTemplate_Header";
            
            public const string Liquid_Level_Detection_Advice_lbl = "Liquid_Level_Detection_Advice_lbl";
            
            public const string Liquid_Level_Detection_Clear_btn = "Liquid_Level_Detection_Clear_btn";
            
            public const string Liquid_Level_Detection_EjectTip_btn = "Liquid_Level_Detection_EjectTip_btn";
            
            public const string Liquid_Level_Detection_HeaderName_lbl = "Liquid_Level_Detection_HeaderName_lbl";
            
            public const string Liquid_Level_Detection_HomeAllAxes_btn = "Liquid_Level_Detection_HomeAllAxes_btn";
            
            public const string Liquid_Level_Detection_Information_lbl = "Liquid_Level_Detection_Information_lbl";
            
            public const string Liquid_Level_Detection_MoveFast_lbl = "Liquid_Level_Detection_MoveFast_lbl";
            
            public const string Liquid_Level_Detection_MoveSlow_lbl = "Liquid_Level_Detection_MoveSlow_lbl";
            
            public const string Liquid_Level_Detection_MoveToHome_lbl = "Liquid_Level_Detection_MoveToHome_lbl";
            
            public const string Liquid_Level_Detection_ReportedStatus_lbl = "Liquid_Level_Detection_ReportedStatus_lbl";
            
            public const string Liquid_Level_Detection_Start_btn = "Liquid_Level_Detection_Start_btn";
            
            public const string Liquid_Level_Detection_StepName_lbl = "Liquid_Level_Detection_StepName_lbl";
            
            public const string LiquidLevel_Detection_ViewModel_DisplayName_lbl = "LiquidLevel_Detection_ViewModel_DisplayName_lbl";
            
            public const string Maintenance_Vacuum_Filter_StepMarker_lbl = "Maintenance_Vacuum_Filter_StepMarker_lbl";
            
            public const string Page_CleaningAfterRun = "Page_CleaningAfterRun";
            
            public const string Page_DailyCleaning = "Page_DailyCleaning";
            
            public const string Reuse_CancelButton = "Reuse_CancelButton";
            
            public const string Reuse_DoneButton = "Reuse_DoneButton";
            
            public const string StepLoss_CheckingSteps_Body = "StepLoss_CheckingSteps_Body";
            
            public const string StepLoss_CheckingSteps_Finish_Body = "StepLoss_CheckingSteps_Finish_Body";
            
            public const string StepLoss_CheckingSteps_Finish_Header = "StepLoss_CheckingSteps_Finish_Header";
            
            public const string StepLoss_CheckingSteps_Header = "StepLoss_CheckingSteps_Header";
            
            public const string StepLoss_CloseLidTemplate_Body = "StepLoss_CloseLidTemplate_Body";
            
            public const string StepLoss_CloseLidTemplate_Header = "StepLoss_CloseLidTemplate_Header";
            
            public const string StepLoss_ConnectionFailedTemplate_Body = "StepLoss_ConnectionFailedTemplate_Body";
            
            public const string StepLoss_ConnectionFailedTemplate_Header = "StepLoss_ConnectionFailedTemplate_Header";
            
            public const string StepLoss_EmptyWorktable_State_Body = "StepLoss_EmptyWorktable_State_Body";
            
            public const string StepLoss_EmptyWorktable_State_Header = "StepLoss_EmptyWorktable_State_Header";
            
            public const string StepLoss_Failed_Body = "StepLoss_Failed_Body";
            
            public const string StepLoss_Failed_Header = "StepLoss_Failed_Header";
            
            public const string StepLoss_InitialState_Body = "StepLoss_InitialState_Body";
            
            public const string StepLoss_InitialState_Header = "StepLoss_InitialState_Header";
            
            public const string StepLoss_InstrumentNotConnected_Body_txt = "StepLoss_InstrumentNotConnected_Body_txt";
            
            public const string StepLoss_InstrumentNotConnected_Header_txt = "StepLoss_InstrumentNotConnected_Header_txt";
            
            public const string StepLoss_LidOpen_Header = "StepLoss_LidOpen_Header";
            
            public const string StepLoss_LidOpenError_Body = "StepLoss_LidOpenError_Body";
            
            public const string StepLoss_StoppedTemplate_Body = "StepLoss_StoppedTemplate_Body";
            
            public const string StepLoss_StoppedTemplate_Header = "StepLoss_StoppedTemplate_Header";
            
            public const string SystemCheck_ChcekLiquidLevel_Detection_Body = "SystemCheck_ChcekLiquidLevel_Detection_Body";
            
            public const string SystemCheck_ChcekLiquidLevel_Detection_Header = "SystemCheck_ChcekLiquidLevel_Detection_Header";
            
            public const string SystemCheck_Prepare_Worktable_Body = "SystemCheck_Prepare_Worktable_Body";
            
            public const string SystemCheck_Prepare_Worktable_Header = "SystemCheck_Prepare_Worktable_Header";
            
            public const string UVLamp_ConnectionFailedTemplate_Body = "UVLamp_ConnectionFailedTemplate_Body";
            
            public const string UVLamp_ConnectionFailedTemplate_Header = "UVLamp_ConnectionFailedTemplate_Header";
            
            public const string UVLamp_FinishedAndShuttingDown_Body = "UVLamp_FinishedAndShuttingDown_Body";
            
            public const string UVLamp_FinishedAndShuttingDown_Header = "UVLamp_FinishedAndShuttingDown_Header";
            
            public const string UVLamp_FinishedState_Body = "UVLamp_FinishedState_Body";
            
            public const string UVLamp_FinishedState_Header = "UVLamp_FinishedState_Header";
            
            public const string UVLamp_InitialState_Body = "UVLamp_InitialState_Body";
            
            public const string UVLamp_InitialState_Header = "UVLamp_InitialState_Header";
            
            public const string UVLamp_InstrumentDisconnectionError_Body = "UVLamp_InstrumentDisconnectionError_Body";
            
            public const string UVLamp_InstrumentNotConnectedTemplate_Body = "UVLamp_InstrumentNotConnectedTemplate_Body";
            
            public const string UVLamp_LidOpen_Header = "UVLamp_LidOpen_Header";
            
            public const string UVLamp_LidOpenError_Body = "UVLamp_LidOpenError_Body";
            
            public const string UVLamp_PleaseWait_Header_txt = "UVLamp_PleaseWait_Header_txt";
            
            public const string UVLamp_Stopeed_Body = "UVLamp_Stopeed_Body";
            
            public const string UVLamp_Stopeed_Header = "UVLamp_Stopeed_Header";
            
            public const string UVLamp_SwitchedOnState_Body = "UVLamp_SwitchedOnState_Body";
            
            public const string UVLamp_SwitchedOnState_Header = "UVLamp_SwitchedOnState_Header";
            
            public const string VacuumFilter_CheckingSteps_Success_Body = "VacuumFilter_CheckingSteps_Success_Body";
            
            public const string VacuumFilter_CheckingSteps_Success_Header = "VacuumFilter_CheckingSteps_Success_Header";
            
            public const string VacuumFilter_CloseLidTemplate_Body = "VacuumFilter_CloseLidTemplate_Body";
            
            public const string VacuumFilter_CloseLidTemplate_Header = "VacuumFilter_CloseLidTemplate_Header";
            
            public const string VacuumFilter_ConnectionFailedTemplate_Body = "VacuumFilter_ConnectionFailedTemplate_Body";
            
            public const string VacuumFilter_ConnectionFailedTemplate_Header = "VacuumFilter_ConnectionFailedTemplate_Header";
            
            public const string VacuumFilter_ExceptionFailed_Body = "VacuumFilter_ExceptionFailed_Body";
            
            public const string VacuumFilter_Failed_Body = "VacuumFilter_Failed_Body";
            
            public const string VacuumFilter_FailedHeader = "VacuumFilter_FailedHeader";
            
            public const string VacuumFilter_Finished_Body = "VacuumFilter_Finished_Body";
            
            public const string VacuumFilter_Finished_Header = "VacuumFilter_Finished_Header";
            
            public const string VacuumFilter_InitialState_Body = "VacuumFilter_InitialState_Body";
            
            public const string VacuumFilter_InitialState_Header = "VacuumFilter_InitialState_Header";
            
            public const string VacuumFilter_InitialStep_Start_lbl = "VacuumFilter_InitialStep_Start_lbl";
            
            public const string VacuumFilter_InstrumentConnected_Body = "VacuumFilter_InstrumentConnected_Body";
            
            public const string VacuumFilter_InstrumentConnected_Header = "VacuumFilter_InstrumentConnected_Header";
            
            public const string VacuumFilter_InstrumentDisconnectError_Body = "VacuumFilter_InstrumentDisconnectError_Body";
            
            public const string VacuumFilter_InstrumentDisconnectError_HeaderText = "VacuumFilter_InstrumentDisconnectError_HeaderText";
            
            public const string VacuumFilter_InstrumentNotConnected_Body_txt = "VacuumFilter_InstrumentNotConnected_Body_txt";
            
            public const string VacuumFilter_InstrumentNotConnected_Header_txt = "VacuumFilter_InstrumentNotConnected_Header_txt";
            
            public const string VacuumFilter_LidOpenError_Body = "VacuumFilter_LidOpenError_Body";
            
            public const string VacuumFilter_LidOpenError_Header = "VacuumFilter_LidOpenError_Header";
            
            public const string VacuumFilter_ReplacingVacuumFilter_Body = "VacuumFilter_ReplacingVacuumFilter_Body";
            
            public const string VacuumFilter_ReplacingVacuumFilter_Header = "VacuumFilter_ReplacingVacuumFilter_Header";
            
            public const string VacuumFilter_Restart_lbl = "VacuumFilter_Restart_lbl";
            
            public const string VacuumFilter_Stop_lbl = "VacuumFilter_Stop_lbl";
            
            public const string VacuumFilter_Stopped_Body = "VacuumFilter_Stopped_Body";
            
            public const string VacuumFilter_Stopped_Header = "VacuumFilter_Stopped_Header";
            
            public const string VacuumFilter_StoppedTemplate_Body = "VacuumFilter_StoppedTemplate_Body";
            
            public const string VacuumFilter_StoppedTemplate_Header = "VacuumFilter_StoppedTemplate_Header";
            
            public const string VacuumFilter_VacuumPressureFailed_Body = "VacuumFilter_VacuumPressureFailed_Body";
            
            public const string WasteBottle_Bottle_Empty_btn = "WasteBottle_Bottle_Empty_btn";
            
            public const string WasteBottle_Empty_msg = "WasteBottle_Empty_msg";
            
            public const string WasteBottle_Full_msg = "WasteBottle_Full_msg";
            
            public const string WasteBottle_Header_lbl = "WasteBottle_Header_lbl";
            
            public const string WasteBottle_NearlyFull_msg = "WasteBottle_NearlyFull_msg";
            
            public const string WasteBottle_NotConnected_msg = "WasteBottle_NotConnected_msg";
        }
    }
}
