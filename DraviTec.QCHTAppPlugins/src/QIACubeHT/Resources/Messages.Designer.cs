namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Strongly-typed resource class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public class Messages
    {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;

        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages()
        {
        }

        /// <summary>
        /// Internal synchronization object.
        /// Useful if it is necessary to make a set
        /// of calls atomic against the ResourceManager.
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                // NOTE: no lock is required here; in the worst case scenario, multiple instances of the sync object will
                // quickly be allocated, the first one to be stored will be used as the sync object, the rest discarded.
                if (object.ReferenceEquals(Messages._internalSyncObject, null))
                {
                    System.Threading.Interlocked.CompareExchange(ref Messages._internalSyncObject, new object(), null);
                }
                return Messages._internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(Messages._resourceManager, null))
                {
                    System.Threading.Monitor.Enter(Messages.InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(Messages._resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref Messages._resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages", typeof(Messages).Assembly));
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(Messages.InternalSyncObject);
                    }
                }
                return Messages._resourceManager;
            }
        }
        
        /// <summary>
        ///   overrides the current thread's CurrentUICulture property for all resource lookups.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return Messages._resourceCulture;
            }
            set
            {
                Messages._resourceCulture = value;
            }
        }

        public static string Assignable_tooltip
        {
            get
            {
                return ResourceManager.GetString("Assignable_tooltip", _resourceCulture);
            }
        }
        
        public static string Label_1000RackSingleTip
        {
            get
            {
                return ResourceManager.GetString("Label_1000RackSingleTip", _resourceCulture);
            }
        }
        
        public static string Label_LinearPickupPlate
        {
            get
            {
                return ResourceManager.GetString("Label_LinearPickupPlate", _resourceCulture);
            }
        }
        
        public static string Label_TubeAdpater
        {
            get
            {
                return ResourceManager.GetString("Label_TubeAdpater", _resourceCulture);
            }
        }
        
        public static string Label_Position1
        {
            get
            {
                return ResourceManager.GetString("Label_Position1", _resourceCulture);
            }
        }
        
        public static string Label_Position2
        {
            get
            {
                return ResourceManager.GetString("Label_Position2", _resourceCulture);
            }
        }
        
        public static string Label_Empty
        {
            get
            {
                return ResourceManager.GetString("Label_Empty", _resourceCulture);
            }
        }
        
        public static string PlusSymbol
        {
            get
            {
                return ResourceManager.GetString("PlusSymbol", _resourceCulture);
            }
        }
        
        public static string NotificationsMessageBox_Body_RunCompleted
        {
            get
            {
                return ResourceManager.GetString("NotificationsMessageBox_Body_RunCompleted", _resourceCulture);
            }
        }
        
        public static string Blocked_tooltip
        {
            get
            {
                return ResourceManager.GetString("Blocked_tooltip", _resourceCulture);
            }
        }
        
        public static string BusyDialog_Caption
        {
            get
            {
                return ResourceManager.GetString("BusyDialog_Caption", _resourceCulture);
            }
        }
        
        public static string ChangeInTotalReactionVolume_wrn
        {
            get
            {
                return ResourceManager.GetString("ChangeInTotalReactionVolume_wrn", _resourceCulture);
            }
        }
        
        public static string CheckVaccum_ShortInfo_msg
        {
            get
            {
                return ResourceManager.GetString("CheckVaccum_ShortInfo_msg", _resourceCulture);
            }
        }
        
        public static string CheckVaccum_StopRun_wrn
        {
            get
            {
                return ResourceManager.GetString("CheckVaccum_StopRun_wrn", _resourceCulture);
            }
        }
        
        public static string ConcentrationEmpty_Error
        {
            get
            {
                return ResourceManager.GetString("ConcentrationEmpty_Error", _resourceCulture);
            }
        }
        
        public static string ConcentrationNotInRange_Error
        {
            get
            {
                return ResourceManager.GetString("ConcentrationNotInRange_Error", _resourceCulture);
            }
        }
        
        public static string ConcentrationStockConcentration_Error
        {
            get
            {
                return ResourceManager.GetString("ConcentrationStockConcentration_Error", _resourceCulture);
            }
        }
        
        public static string ConfigFileTampered_msg
        {
            get
            {
                return ResourceManager.GetString("ConfigFileTampered_msg", _resourceCulture);
            }
        }
        
        public static string Confirmation
        {
            get
            {
                return ResourceManager.GetString("Confirmation", _resourceCulture);
            }
        }
        
        public static string Control_SelectAtLeastOneTarget
        {
            get
            {
                return ResourceManager.GetString("Control_SelectAtLeastOneTarget", _resourceCulture);
            }
        }
        
        public static string CreatedReport_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("CreatedReport_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string DilutionEmpty_Error
        {
            get
            {
                return ResourceManager.GetString("DilutionEmpty_Error", _resourceCulture);
            }
        }
        
        public static string Email_Message_ShowClogging
        {
            get
            {
                return ResourceManager.GetString("Email_Message_ShowClogging", _resourceCulture);
            }
        }
        
        public static string Email_Subject_RunCompleted
        {
            get
            {
                return ResourceManager.GetString("Email_Subject_RunCompleted", _resourceCulture);
            }
        }
        
        public static string Enum_ControlType_None
        {
            get
            {
                return ResourceManager.GetString("Enum_ControlType_None", _resourceCulture);
            }
        }
        
        public static string Enum_PipettingPattern_Horizontal
        {
            get
            {
                return ResourceManager.GetString("Enum_PipettingPattern_Horizontal", _resourceCulture);
            }
        }
        
        public static string Enum_PipettingPattern_Vertical
        {
            get
            {
                return ResourceManager.GetString("Enum_PipettingPattern_Vertical", _resourceCulture);
            }
        }
        
        public static string Enum_ReportFormat_A4
        {
            get
            {
                return ResourceManager.GetString("Enum_ReportFormat_A4", _resourceCulture);
            }
        }
        
        public static string Enum_ReportFormat_USLetter
        {
            get
            {
                return ResourceManager.GetString("Enum_ReportFormat_USLetter", _resourceCulture);
            }
        }
        
        public static string Enum_ReportType_AdvancedReport
        {
            get
            {
                return ResourceManager.GetString("Enum_ReportType_AdvancedReport", _resourceCulture);
            }
        }
        
        public static string Enum_ReportType_BasicReport
        {
            get
            {
                return ResourceManager.GetString("Enum_ReportType_BasicReport", _resourceCulture);
            }
        }
        
        public static string Error
        {
            get
            {
                return ResourceManager.GetString("Error", _resourceCulture);
            }
        }
        
        public static string Error_CopyAdjacent
        {
            get
            {
                return ResourceManager.GetString("Error_CopyAdjacent", _resourceCulture);
            }
        }
        
        public static string Error_PasteAdjacent
        {
            get
            {
                return ResourceManager.GetString("Error_PasteAdjacent", _resourceCulture);
            }
        }
        
        public static string Error_TargetAreaNotSelected
        {
            get
            {
                return ResourceManager.GetString("Error_TargetAreaNotSelected", _resourceCulture);
            }
        }
        
        public static string Information
        {
            get
            {
                return ResourceManager.GetString("Information", _resourceCulture);
            }
        }
        
        public static string Output_File_Loaded_tooltip
        {
            get
            {
                return ResourceManager.GetString("Output_File_Loaded_tooltip", _resourceCulture);
            }
        }
        
        public static string PipettingOrder_Delete_wrn
        {
            get
            {
                return ResourceManager.GetString("PipettingOrder_Delete_wrn", _resourceCulture);
            }
        }
        
        public static string PipettingOrder_File_Deleted_msg
        {
            get
            {
                return ResourceManager.GetString("PipettingOrder_File_Deleted_msg", _resourceCulture);
            }
        }
        
        public static string PipettingOrder_File_exists_Error
        {
            get
            {
                return ResourceManager.GetString("PipettingOrder_File_exists_Error", _resourceCulture);
            }
        }
        
        public static string PipettingOrder_Not_Saved_wrn
        {
            get
            {
                return ResourceManager.GetString("PipettingOrder_Not_Saved_wrn", _resourceCulture);
            }
        }
        
        public static string PipettingOrder_Save_msg
        {
            get
            {
                return ResourceManager.GetString("PipettingOrder_Save_msg", _resourceCulture);
            }
        }
        
        public static string PlateAssignment_AllReplicatesRemoved_wrn
        {
            get
            {
                return ResourceManager.GetString("PlateAssignment_AllReplicatesRemoved_wrn", _resourceCulture);
            }
        }
        
        public static string PlateAssignment_SettingNotRecommended_wrn
        {
            get
            {
                return ResourceManager.GetString("PlateAssignment_SettingNotRecommended_wrn", _resourceCulture);
            }
        }
        
        public static string PlateSelection_AssignmentRemove_wrn
        {
            get
            {
                return ResourceManager.GetString("PlateSelection_AssignmentRemove_wrn", _resourceCulture);
            }
        }
        
        public static string PlateSelection_InputPlate_NotSelected
        {
            get
            {
                return ResourceManager.GetString("PlateSelection_InputPlate_NotSelected", _resourceCulture);
            }
        }
        
        public static string PlateSelection_InputPlateAdapter_NotSelected
        {
            get
            {
                return ResourceManager.GetString("PlateSelection_InputPlateAdapter_NotSelected", _resourceCulture);
            }
        }
        
        public static string PlateSelection_NoRotorPlateForInput_msg
        {
            get
            {
                return ResourceManager.GetString("PlateSelection_NoRotorPlateForInput_msg", _resourceCulture);
            }
        }
        
        public static string PlateSelection_OutputPlate_NotSelected
        {
            get
            {
                return ResourceManager.GetString("PlateSelection_OutputPlate_NotSelected", _resourceCulture);
            }
        }
        
        public static string PlateSelection_OutputPlateAdapter_NotSelected
        {
            get
            {
                return ResourceManager.GetString("PlateSelection_OutputPlateAdapter_NotSelected", _resourceCulture);
            }
        }
        
        public static string PlateSelection_SampleFileEmpty
        {
            get
            {
                return ResourceManager.GetString("PlateSelection_SampleFileEmpty", _resourceCulture);
            }
        }
        
        public static string QCHT_Worktable_Filter_UncoveredWells_wrn
        {
            get
            {
                return ResourceManager.GetString("QCHT_Worktable_Filter_UncoveredWells_wrn", _resourceCulture);
            }
        }
        
        public static string Replicate_Validation
        {
            get
            {
                return ResourceManager.GetString("Replicate_Validation", _resourceCulture);
            }
        }
        
        public static string Run_ConfirmCleaningProcedure_msg
        {
            get
            {
                return ResourceManager.GetString("Run_ConfirmCleaningProcedure_msg", _resourceCulture);
            }
        }
        
        public static string RunCompleted_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("RunCompleted_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string RunController_Run_Finished_Successfully
        {
            get
            {
                return ResourceManager.GetString("RunController_Run_Finished_Successfully", _resourceCulture);
            }
        }
        
        public static string RunController_Run_Finished_With_Error
        {
            get
            {
                return ResourceManager.GetString("RunController_Run_Finished_With_Error", _resourceCulture);
            }
        }
        
        public static string RunController_Run_In_Progress
        {
            get
            {
                return ResourceManager.GetString("RunController_Run_In_Progress", _resourceCulture);
            }
        }
        
        public static string RunController_Run_Started
        {
            get
            {
                return ResourceManager.GetString("RunController_Run_Started", _resourceCulture);
            }
        }
        
        public static string RunController_Run_Stopped_By_Operator
        {
            get
            {
                return ResourceManager.GetString("RunController_Run_Stopped_By_Operator", _resourceCulture);
            }
        }
        
        public static string RunController_Run_Stopped_Unknown_Reasons
        {
            get
            {
                return ResourceManager.GetString("RunController_Run_Stopped_Unknown_Reasons", _resourceCulture);
            }
        }
        
        public static string RunFailed_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("RunFailed_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string RunProgress_msg
        {
            get
            {
                return ResourceManager.GetString("RunProgress_msg", _resourceCulture);
            }
        }
        
        public static string RunStart_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("RunStart_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string RunStopped_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("RunStopped_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string Samples_NotEnoughRegion
        {
            get
            {
                return ResourceManager.GetString("Samples_NotEnoughRegion", _resourceCulture);
            }
        }
        
        public static string Samples_Overwrite_Confirmation
        {
            get
            {
                return ResourceManager.GetString("Samples_Overwrite_Confirmation", _resourceCulture);
            }
        }
        
        public static string SaveExpAsTemplate_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("SaveExpAsTemplate_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string SaveExperiment_wrn
        {
            get
            {
                return ResourceManager.GetString("SaveExperiment_wrn", _resourceCulture);
            }
        }
        
        public static string ScanKitBarcode_BarcodeLotNumberHasInvalidChars_msg
        {
            get
            {
                return ResourceManager.GetString("ScanKitBarcode_BarcodeLotNumberHasInvalidChars_msg", _resourceCulture);
            }
        }
        
        public static string ScanKitBarcode_LotNumberNotProvided_msg
        {
            get
            {
                return ResourceManager.GetString("ScanKitBarcode_LotNumberNotProvided_msg", _resourceCulture);
            }
        }
        
        public static string ScanKitBarcode_MaterialNumberHasInvalidChars_msg
        {
            get
            {
                return ResourceManager.GetString("ScanKitBarcode_MaterialNumberHasInvalidChars_msg", _resourceCulture);
            }
        }
        
        public static string ScanKitBarcode_MaterialNumberNotProvided_msg
        {
            get
            {
                return ResourceManager.GetString("ScanKitBarcode_MaterialNumberNotProvided_msg", _resourceCulture);
            }
        }
        
        public static string SerializeCommands_mixParam_msg
        {
            get
            {
                return ResourceManager.GetString("SerializeCommands_mixParam_msg", _resourceCulture);
            }
        }
        
        public static string SerializeCommands_moveCarriageParam_msg
        {
            get
            {
                return ResourceManager.GetString("SerializeCommands_moveCarriageParam_msg", _resourceCulture);
            }
        }
        
        public static string SerializeCommands_pauseParam_msg
        {
            get
            {
                return ResourceManager.GetString("SerializeCommands_pauseParam_msg", _resourceCulture);
            }
        }
        
        public static string SerializeCommands_prewetTipParam_msg
        {
            get
            {
                return ResourceManager.GetString("SerializeCommands_prewetTipParam_msg", _resourceCulture);
            }
        }
        
        public static string SerializeCommands_takeAirParam_msg
        {
            get
            {
                return ResourceManager.GetString("SerializeCommands_takeAirParam_msg", _resourceCulture);
            }
        }
        
        public static string SerializeGozintographCommands_msg
        {
            get
            {
                return ResourceManager.GetString("SerializeGozintographCommands_msg", _resourceCulture);
            }
        }
        
        public static string Setings_Changed
        {
            get
            {
                return ResourceManager.GetString("Setings_Changed", _resourceCulture);
            }
        }
        
        public static string Setup_Validation_MasterMixVolume
        {
            get
            {
                return ResourceManager.GetString("Setup_Validation_MasterMixVolume", _resourceCulture);
            }
        }
        
        public static string Setup_Validation_SampleInputVolume
        {
            get
            {
                return ResourceManager.GetString("Setup_Validation_SampleInputVolume", _resourceCulture);
            }
        }
        
        public static string Setup_Validation_TotalReactionVolume
        {
            get
            {
                return ResourceManager.GetString("Setup_Validation_TotalReactionVolume", _resourceCulture);
            }
        }
        
        public static string Setup_Validation_UsedKit_NotSelected
        {
            get
            {
                return ResourceManager.GetString("Setup_Validation_UsedKit_NotSelected", _resourceCulture);
            }
        }
        
        public static string SetupModifiedWarning
        {
            get
            {
                return ResourceManager.GetString("SetupModifiedWarning", _resourceCulture);
            }
        }
        
        public static string SetupModifiedWarningMessages
        {
            get
            {
                return ResourceManager.GetString("SetupModifiedWarningMessages", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_ConcentrationInvalid
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_ConcentrationInvalid", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_ControlName_BlankSpaces
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_ControlName_BlankSpaces", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_ControlName_NotSelected
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_ControlName_NotSelected", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_ControlType_NotSelected
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_ControlType_NotSelected", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_DeleteControl_wrn
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_DeleteControl_wrn", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_DeleteStandard_wrn
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_DeleteStandard_wrn", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_DilutionRatioInvalid
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_DilutionRatioInvalid", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_SeriesName_BlankSpaces
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_SeriesName_BlankSpaces", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_SeriesName_InvalidCharacters
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_SeriesName_InvalidCharacters", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_SeriesName_NotSelected
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_SeriesName_NotSelected", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_SeriesName_Whitespaces
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_SeriesName_Whitespaces", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_StockConcentration
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_StockConcentration", _resourceCulture);
            }
        }
        
        public static string StandardsAndControls_Target_NotSelected
        {
            get
            {
                return ResourceManager.GetString("StandardsAndControls_Target_NotSelected", _resourceCulture);
            }
        }
        
        public static string StartRun_CommandExecute
        {
            get
            {
                return ResourceManager.GetString("StartRun_CommandExecute", _resourceCulture);
            }
        }
        
        public static string StartRun_CommandExecuteComplete
        {
            get
            {
                return ResourceManager.GetString("StartRun_CommandExecuteComplete", _resourceCulture);
            }
        }
        
        public static string StartRunTip_wrn
        {
            get
            {
                return ResourceManager.GetString("StartRunTip_wrn", _resourceCulture);
            }
        }
        
        public static string StockConcentrationEmpty_Error
        {
            get
            {
                return ResourceManager.GetString("StockConcentrationEmpty_Error", _resourceCulture);
            }
        }
        
        public static string StopRunConfirmation_wrn
        {
            get
            {
                return ResourceManager.GetString("StopRunConfirmation_wrn", _resourceCulture);
            }
        }
        
        public static string Target_Deleted_Wrn
        {
            get
            {
                return ResourceManager.GetString("Target_Deleted_Wrn", _resourceCulture);
            }
        }
        
        public static string Target_Edited_wrn
        {
            get
            {
                return ResourceManager.GetString("Target_Edited_wrn", _resourceCulture);
            }
        }
        
        public static string Targets_DeletePrimer_wrn
        {
            get
            {
                return ResourceManager.GetString("Targets_DeletePrimer_wrn", _resourceCulture);
            }
        }
        
        public static string Targets_DeleteProbe_wrn
        {
            get
            {
                return ResourceManager.GetString("Targets_DeleteProbe_wrn", _resourceCulture);
            }
        }
        
        public static string Targets_DeleteReagent_wrn
        {
            get
            {
                return ResourceManager.GetString("Targets_DeleteReagent_wrn", _resourceCulture);
            }
        }
        
        public static string Targets_DeleteTarget_wrn
        {
            get
            {
                return ResourceManager.GetString("Targets_DeleteTarget_wrn", _resourceCulture);
            }
        }
        
        public static string Unassign_Sample_tooltip
        {
            get
            {
                return ResourceManager.GetString("Unassign_Sample_tooltip", _resourceCulture);
            }
        }
        
        public static string Warning
        {
            get
            {
                return ResourceManager.GetString("Warning", _resourceCulture);
            }
        }
        
        public static string WorkTable_ExitApp_wrn
        {
            get
            {
                return ResourceManager.GetString("WorkTable_ExitApp_wrn", _resourceCulture);
            }
        }
        
        public static string WorkTable_Recompute_wrn
        {
            get
            {
                return ResourceManager.GetString("WorkTable_Recompute_wrn", _resourceCulture);
            }
        }
        
        public static string Worktable_Undo_msg
        {
            get
            {
                return ResourceManager.GetString("Worktable_Undo_msg", _resourceCulture);
            }
        }
        
        public static string Worktable_VolumeCheck_msg
        {
            get
            {
                return ResourceManager.GetString("Worktable_VolumeCheck_msg", _resourceCulture);
            }
        }
        
        public static string Worktable_Xml_Invalid_LineNumber_msg
        {
            get
            {
                return ResourceManager.GetString("Worktable_Xml_Invalid_LineNumber_msg", _resourceCulture);
            }
        }
        
        public static string Worktable_Xml_Validation_msg
        {
            get
            {
                return ResourceManager.GetString("Worktable_Xml_Validation_msg", _resourceCulture);
            }
        }
        
        public static string WorkTableAndRun_ExitApp_wrn
        {
            get
            {
                return ResourceManager.GetString("WorkTableAndRun_ExitApp_wrn", _resourceCulture);
            }
        }
        
        public static string WorkTableAndRun_Recompute_wrn
        {
            get
            {
                return ResourceManager.GetString("WorkTableAndRun_Recompute_wrn", _resourceCulture);
            }
        }
        
        public static string WorktablePlanning_CheckCalibration_Msg
        {
            get
            {
                return ResourceManager.GetString("WorktablePlanning_CheckCalibration_Msg", _resourceCulture);
            }
        }
        
        public static string WorktablePlanning_CoreEnginePlanRun_Msg
        {
            get
            {
                return ResourceManager.GetString("WorktablePlanning_CoreEnginePlanRun_Msg", _resourceCulture);
            }
        }
        
        public static string WorktablePlanning_PlanReagent_Msg
        {
            get
            {
                return ResourceManager.GetString("WorktablePlanning_PlanReagent_Msg", _resourceCulture);
            }
        }
        
        public class ResourceNames
        {
            
            public const string Assignable_tooltip = "Assignable_tooltip";
            
            public const string Blocked_tooltip = "Blocked_tooltip";
            
            public const string BusyDialog_Caption = "BusyDialog_Caption";
            
            public const string ChangeInTotalReactionVolume_wrn = "ChangeInTotalReactionVolume_wrn";
            
            public const string CheckVaccum_ShortInfo_msg = "CheckVaccum_ShortInfo_msg";
            
            public const string CheckVaccum_StopRun_wrn = "CheckVaccum_StopRun_wrn";
            
            public const string ConcentrationEmpty_Error = "ConcentrationEmpty_Error";
            
            public const string ConcentrationNotInRange_Error = "ConcentrationNotInRange_Error";
            
            public const string ConcentrationStockConcentration_Error = "ConcentrationStockConcentration_Error";
            
            public const string ConfigFileTampered_msg = "ConfigFileTampered_msg";
            
            public const string Confirmation = "Confirmation";
            
            public const string Control_SelectAtLeastOneTarget = "Control_SelectAtLeastOneTarget";

            public const string CreatedReport_AuditTrail_msg = "CreatedReport_AuditTrail_msg";
            
            public const string DilutionEmpty_Error = "DilutionEmpty_Error";
            
            public const string Email_Message_ShowClogging = "Email_Message_ShowClogging";
            
            public const string Email_Subject_RunCompleted = "Email_Subject_RunCompleted";
            
            public const string Enum_ControlType_None = "Enum_ControlType_None";
            
            public const string Enum_PipettingPattern_Horizontal = "Enum_PipettingPattern_Horizontal";
            
            public const string Enum_PipettingPattern_Vertical = "Enum_PipettingPattern_Vertical";
            
            public const string Enum_ReportFormat_A4 = "Enum_ReportFormat_A4";
            
            public const string Enum_ReportFormat_USLetter = "Enum_ReportFormat_USLetter";
            
            public const string Enum_ReportType_AdvancedReport = "Enum_ReportType_AdvancedReport";
            
            public const string Enum_ReportType_BasicReport = "Enum_ReportType_BasicReport";
            
            public const string Error = "Error";
            
            public const string Error_CopyAdjacent = "Error_CopyAdjacent";
            
            public const string Error_PasteAdjacent = "Error_PasteAdjacent";
            
            public const string Error_TargetAreaNotSelected = "Error_TargetAreaNotSelected";
            
            public const string Information = "Information";
            
            public const string Output_File_Loaded_tooltip = "Output_File_Loaded_tooltip";
            
            public const string PipettingOrder_Delete_wrn = "PipettingOrder_Delete_wrn";
            
            public const string PipettingOrder_File_Deleted_msg = "PipettingOrder_File_Deleted_msg";
            
            public const string PipettingOrder_File_exists_Error = "PipettingOrder_File_exists_Error";
            
            public const string PipettingOrder_Not_Saved_wrn = "PipettingOrder_Not_Saved_wrn";
            
            public const string PipettingOrder_Save_msg = "PipettingOrder_Save_msg";
            
            public const string PlateAssignment_AllReplicatesRemoved_wrn = "PlateAssignment_AllReplicatesRemoved_wrn";
            
            public const string PlateAssignment_SettingNotRecommended_wrn = "PlateAssignment_SettingNotRecommended_wrn";
            
            public const string PlateSelection_AssignmentRemove_wrn = "PlateSelection_AssignmentRemove_wrn";
            
            public const string PlateSelection_InputPlate_NotSelected = "PlateSelection_InputPlate_NotSelected";
            
            public const string PlateSelection_InputPlateAdapter_NotSelected = "PlateSelection_InputPlateAdapter_NotSelected";
            
            public const string PlateSelection_NoRotorPlateForInput_msg = "PlateSelection_NoRotorPlateForInput_msg";
            
            public const string PlateSelection_OutputPlate_NotSelected = "PlateSelection_OutputPlate_NotSelected";
            
            public const string PlateSelection_OutputPlateAdapter_NotSelected = "PlateSelection_OutputPlateAdapter_NotSelected";
            
            public const string PlateSelection_SampleFileEmpty = "PlateSelection_SampleFileEmpty";
            
            public const string QCHT_Worktable_Filter_UncoveredWells_wrn = "QCHT_Worktable_Filter_UncoveredWells_wrn";
            
            public const string Replicate_Validation = "Replicate_Validation";
            
            public const string Run_ConfirmCleaningProcedure_msg = "Run_ConfirmCleaningProcedure_msg";
            
            public const string RunCompleted_AuditTrail_msg = "RunCompleted_AuditTrail_msg";
            
            public const string RunController_Run_Finished_Successfully = "RunController_Run_Finished_Successfully";
            
            public const string RunController_Run_Finished_With_Error = "RunController_Run_Finished_With_Error";
            
            public const string RunController_Run_In_Progress = "RunController_Run_In_Progress";
            
            public const string RunController_Run_Started = "RunController_Run_Started";
            
            public const string RunController_Run_Stopped_By_Operator = "RunController_Run_Stopped_By_Operator";
            
            public const string RunController_Run_Stopped_Unknown_Reasons = "RunController_Run_Stopped_Unknown_Reasons";
            
            public const string RunFailed_AuditTrail_msg = "RunFailed_AuditTrail_msg";
            
            public const string RunProgress_msg = "RunProgress_msg";
            
            public const string RunStart_AuditTrail_msg = "RunStart_AuditTrail_msg";
            
            public const string RunStopped_AuditTrail_msg = "RunStopped_AuditTrail_msg";
            
            public const string Samples_NotEnoughRegion = "Samples_NotEnoughRegion";
            
            public const string Samples_Overwrite_Confirmation = "Samples_Overwrite_Confirmation";
            
            public const string SaveExpAsTemplate_AuditTrail_msg = "SaveExpAsTemplate_AuditTrail_msg";
            
            public const string SaveExperiment_wrn = "SaveExperiment_wrn";
            
            public const string AskPersistCurrentWizardState_msg = "AskPersistCurrentWizardState_msg";
            
            public const string ScanKitBarcode_BarcodeLotNumberHasInvalidChars_msg = "ScanKitBarcode_BarcodeLotNumberHasInvalidChars_msg";
            
            public const string ScanKitBarcode_LotNumberNotProvided_msg = "ScanKitBarcode_LotNumberNotProvided_msg";
            
            public const string ScanKitBarcode_MaterialNumberHasInvalidChars_msg = "ScanKitBarcode_MaterialNumberHasInvalidChars_msg";
            
            public const string ScanKitBarcode_MaterialNumberNotProvided_msg = "ScanKitBarcode_MaterialNumberNotProvided_msg";
            
            public const string SerializeCommands_mixParam_msg = "SerializeCommands_mixParam_msg";
            
            public const string SerializeCommands_moveCarriageParam_msg = "SerializeCommands_moveCarriageParam_msg";
            
            public const string SerializeCommands_pauseParam_msg = "SerializeCommands_pauseParam_msg";
            
            public const string SerializeCommands_prewetTipParam_msg = "SerializeCommands_prewetTipParam_msg";
            
            public const string SerializeCommands_takeAirParam_msg = "SerializeCommands_takeAirParam_msg";
            
            public const string SerializeGozintographCommands_msg = "SerializeGozintographCommands_msg";
            
            public const string Setings_Changed = "Setings_Changed";
            
            public const string Setup_Validation_MasterMixVolume = "Setup_Validation_MasterMixVolume";
            
            public const string Setup_Validation_SampleInputVolume = "Setup_Validation_SampleInputVolume";
            
            public const string Setup_Validation_TotalReactionVolume = "Setup_Validation_TotalReactionVolume";
            
            public const string Setup_Validation_UsedKit_NotSelected = "Setup_Validation_UsedKit_NotSelected";
            
            public const string SetupModifiedWarning = "SetupModifiedWarning";
            
            public const string SetupModifiedWarningMessages = "SetupModifiedWarningMessages";
            
            public const string StandardsAndControls_ConcentrationInvalid = "StandardsAndControls_ConcentrationInvalid";
            
            public const string StandardsAndControls_ControlName_BlankSpaces = "StandardsAndControls_ControlName_BlankSpaces";
            
            public const string StandardsAndControls_ControlName_NotSelected = "StandardsAndControls_ControlName_NotSelected";
            
            public const string StandardsAndControls_ControlType_NotSelected = "StandardsAndControls_ControlType_NotSelected";
            
            public const string StandardsAndControls_DeleteControl_wrn = "StandardsAndControls_DeleteControl_wrn";
            
            public const string StandardsAndControls_DeleteStandard_wrn = "StandardsAndControls_DeleteStandard_wrn";
            
            public const string StandardsAndControls_DilutionRatioInvalid = "StandardsAndControls_DilutionRatioInvalid";
            
            public const string StandardsAndControls_SeriesName_BlankSpaces = "StandardsAndControls_SeriesName_BlankSpaces";
            
            public const string StandardsAndControls_SeriesName_InvalidCharacters = "StandardsAndControls_SeriesName_InvalidCharacters";
            
            public const string StandardsAndControls_SeriesName_NotSelected = "StandardsAndControls_SeriesName_NotSelected";
            
            public const string StandardsAndControls_SeriesName_Whitespaces = "StandardsAndControls_SeriesName_Whitespaces";
            
            public const string StandardsAndControls_StockConcentration = "StandardsAndControls_StockConcentration";
            
            public const string StandardsAndControls_Target_NotSelected = "StandardsAndControls_Target_NotSelected";
            
            public const string StartRun_CommandExecute = "StartRun_CommandExecute";
            
            public const string StartRun_CommandExecuteComplete = "StartRun_CommandExecuteComplete";
            
            public const string StartRunTip_wrn = "StartRunTip_wrn";
            
            public const string StockConcentrationEmpty_Error = "StockConcentrationEmpty_Error";
            
            public const string StopRunConfirmation_wrn = "StopRunConfirmation_wrn";
            
            public const string Target_Deleted_Wrn = "Target_Deleted_Wrn";
            
            public const string Target_Edited_wrn = "Target_Edited_wrn";
            
            public const string Targets_DeletePrimer_wrn = "Targets_DeletePrimer_wrn";
            
            public const string Targets_DeleteProbe_wrn = "Targets_DeleteProbe_wrn";
            
            public const string Targets_DeleteReagent_wrn = "Targets_DeleteReagent_wrn";
            
            public const string Targets_DeleteTarget_wrn = "Targets_DeleteTarget_wrn";
            
            public const string Unassign_Sample_tooltip = "Unassign_Sample_tooltip";
            
            public const string Warning = "Warning";
            
            public const string WorkTable_ExitApp_wrn = "WorkTable_ExitApp_wrn";
            
            public const string WorkTable_Recompute_wrn = "WorkTable_Recompute_wrn";
            
            public const string Worktable_Undo_msg = "Worktable_Undo_msg";
            
            public const string Worktable_VolumeCheck_msg = "Worktable_VolumeCheck_msg";
            
            public const string Worktable_Xml_Invalid_LineNumber_msg = "Worktable_Xml_Invalid_LineNumber_msg";
            
            public const string Worktable_Xml_Validation_msg = "Worktable_Xml_Validation_msg";
            
            public const string WorkTableAndRun_ExitApp_wrn = "WorkTableAndRun_ExitApp_wrn";
            
            public const string WorkTableAndRun_Recompute_wrn = "WorkTableAndRun_Recompute_wrn";
            
            public const string WorktablePlanning_CheckCalibration_Msg = "WorktablePlanning_CheckCalibration_Msg";
            
            public const string WorktablePlanning_CoreEnginePlanRun_Msg = "WorktablePlanning_CoreEnginePlanRun_Msg";
            
            public const string WorktablePlanning_PlanReagent_Msg = "WorktablePlanning_PlanReagent_Msg";
        }
        
        public class MessageKeys
        {
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _assignable_tooltip;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _blocked_tooltip;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _busyDialog_Caption;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _changeInTotalReactionVolume_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _checkVaccum_ShortInfo_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _checkVaccum_StopRun_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _concentrationEmpty_Error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _concentrationNotInRange_Error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _concentrationStockConcentration_Error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _configFileTampered_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _confirmation;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _control_SelectAtLeastOneTarget;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _createdReport_AuditTrail_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _dilutionEmpty_Error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _email_Message_ShowClogging;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _email_Subject_RunCompleted;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _enum_ControlType_None;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _enum_PipettingPattern_Horizontal;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _enum_PipettingPattern_Vertical;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _enum_ReportFormat_A4;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _enum_ReportFormat_USLetter;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _enum_ReportType_AdvancedReport;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _enum_ReportType_BasicReport;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _error_CopyAdjacent;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _error_PasteAdjacent;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _error_TargetAreaNotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _information;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _output_File_Loaded_tooltip;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _pipettingOrder_Delete_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _pipettingOrder_File_Deleted_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _pipettingOrder_File_exists_Error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _pipettingOrder_Not_Saved_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _pipettingOrder_Save_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateAssignment_AllReplicatesRemoved_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateAssignment_SettingNotRecommended_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateSelection_AssignmentRemove_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateSelection_InputPlate_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateSelection_InputPlateAdapter_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateSelection_NoRotorPlateForInput_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateSelection_OutputPlate_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateSelection_OutputPlateAdapter_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _plateSelection_SampleFileEmpty;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _qcht_Worktable_Filter_UncoveredWells_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _replicate_Validation;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _run_ConfirmCleaningProcedure_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runCompleted_AuditTrail_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runController_Run_Finished_Successfully;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runController_Run_Finished_With_Error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runController_Run_In_Progress;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runController_Run_Started;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runController_Run_Stopped_By_Operator;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runController_Run_Stopped_Unknown_Reasons;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runFailed_AuditTrail_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runProgress_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runStart_AuditTrail_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _runStopped_AuditTrail_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _samples_NotEnoughRegion;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _samples_Overwrite_Confirmation;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _saveExpAsTemplate_AuditTrail_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _saveExperiment_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _askPersistCurrentWizardState_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _scanKitBarcode_BarcodeLotNumberHasInvalidChars_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _scanKitBarcode_LotNumberNotProvided_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _scanKitBarcode_MaterialNumberHasInvalidChars_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _scanKitBarcode_MaterialNumberNotProvided_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _serializeCommands_mixParam_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _serializeCommands_moveCarriageParam_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _serializeCommands_pauseParam_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _serializeCommands_prewetTipParam_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _serializeCommands_takeAirParam_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _serializeGozintographCommands_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _setings_Changed;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _setup_Validation_MasterMixVolume;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _setup_Validation_SampleInputVolume;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _setup_Validation_TotalReactionVolume;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _setup_Validation_UsedKit_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _setupModifiedWarning;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _setupModifiedWarningMessages;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_ConcentrationInvalid;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_ControlName_BlankSpaces;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_ControlName_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_ControlType_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_DeleteControl_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_DeleteStandard_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_DilutionRatioInvalid;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_SeriesName_BlankSpaces;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_SeriesName_InvalidCharacters;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_SeriesName_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_SeriesName_Whitespaces;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_StockConcentration;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _standardsAndControls_Target_NotSelected;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _startRun_CommandExecute;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _startRun_CommandExecuteComplete;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _startRunTip_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _stockConcentrationEmpty_Error;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _stopRunConfirmation_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _target_Deleted_Wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _target_Edited_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _targets_DeletePrimer_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _targets_DeleteProbe_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _targets_DeleteReagent_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _targets_DeleteTarget_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _unassign_Sample_tooltip;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _warning;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _workTable_ExitApp_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _workTable_Recompute_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _worktable_Undo_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _worktable_VolumeCheck_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _worktable_Xml_Invalid_LineNumber_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _worktable_Xml_Validation_msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _workTableAndRun_ExitApp_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _workTableAndRun_Recompute_wrn;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _worktablePlanning_CheckCalibration_Msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _worktablePlanning_CoreEnginePlanRun_Msg;
            private static Ralsatra.ApplicationFramework.Internationalization.MessageKey _worktablePlanning_PlanReagent_Msg;

            static MessageKeys()
            {
                _assignable_tooltip = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Assignable_tooltip, 5190100);
                _blocked_tooltip = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Blocked_tooltip, 5190101);
                _busyDialog_Caption = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.BusyDialog_Caption, 5190067);
                _changeInTotalReactionVolume_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ChangeInTotalReactionVolume_wrn, 5190043);
                _checkVaccum_ShortInfo_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.CheckVaccum_ShortInfo_msg, 5190076);
                _checkVaccum_StopRun_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.CheckVaccum_StopRun_wrn, 5190077);
                _concentrationEmpty_Error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ConcentrationEmpty_Error, 5190038);
                _concentrationNotInRange_Error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ConcentrationNotInRange_Error, 5190039);
                _concentrationStockConcentration_Error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ConcentrationStockConcentration_Error, 5190040);
                _configFileTampered_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ConfigFileTampered_msg, 5190107);
                _confirmation = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Confirmation, 5190000);
                _control_SelectAtLeastOneTarget = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Control_SelectAtLeastOneTarget, 5190001);
                _createdReport_AuditTrail_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.CreatedReport_AuditTrail_msg, 5190092);
                _dilutionEmpty_Error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.DilutionEmpty_Error, 5190042);
                _email_Message_ShowClogging = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Email_Message_ShowClogging, 5190084);
                _email_Subject_RunCompleted = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Email_Subject_RunCompleted, 5190083);
                _enum_ControlType_None = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_ControlType_None, 5190002);
                _enum_PipettingPattern_Horizontal = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_PipettingPattern_Horizontal, 5190035);
                _enum_PipettingPattern_Vertical = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_PipettingPattern_Vertical, 5190036);
                _enum_ReportFormat_A4 = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_ReportFormat_A4, 5190087);
                _enum_ReportFormat_USLetter = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_ReportFormat_USLetter, 5190088);
                _enum_ReportType_AdvancedReport = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_ReportType_AdvancedReport, 5190086);
                _enum_ReportType_BasicReport = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Enum_ReportType_BasicReport, 5190085);
                _error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Error, 5190003);
                _error_CopyAdjacent = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Error_CopyAdjacent, 5190004);
                _error_PasteAdjacent = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Error_PasteAdjacent, 5190005);
                _error_TargetAreaNotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Error_TargetAreaNotSelected, 5190006);
                _information = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Information, 5190071);
                _output_File_Loaded_tooltip = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Output_File_Loaded_tooltip, 5190102);
                _pipettingOrder_Delete_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PipettingOrder_Delete_wrn, 5190054);
                _pipettingOrder_File_Deleted_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PipettingOrder_File_Deleted_msg, 5190056);
                _pipettingOrder_File_exists_Error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PipettingOrder_File_exists_Error, 5190053);
                _pipettingOrder_Not_Saved_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PipettingOrder_Not_Saved_wrn, 5190057);
                _pipettingOrder_Save_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PipettingOrder_Save_msg, 5190055);
                _plateAssignment_AllReplicatesRemoved_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateAssignment_AllReplicatesRemoved_wrn, 5190058);
                _plateAssignment_SettingNotRecommended_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateAssignment_SettingNotRecommended_wrn, 5190074);
                _plateSelection_AssignmentRemove_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateSelection_AssignmentRemove_wrn, 5190116);
                _plateSelection_InputPlate_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateSelection_InputPlate_NotSelected, 5190008);
                _plateSelection_InputPlateAdapter_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateSelection_InputPlateAdapter_NotSelected, 5190007);
                _plateSelection_NoRotorPlateForInput_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateSelection_NoRotorPlateForInput_msg, 5190081);
                _plateSelection_OutputPlate_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateSelection_OutputPlate_NotSelected, 5190010);
                _plateSelection_OutputPlateAdapter_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateSelection_OutputPlateAdapter_NotSelected, 5190009);
                _plateSelection_SampleFileEmpty = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.PlateSelection_SampleFileEmpty, 5190011);
                _qcht_Worktable_Filter_UncoveredWells_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.QCHT_Worktable_Filter_UncoveredWells_wrn, 5190073);
                _replicate_Validation = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Replicate_Validation, 5190037);
                _run_ConfirmCleaningProcedure_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Run_ConfirmCleaningProcedure_msg, 5190082);
                _runCompleted_AuditTrail_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunCompleted_AuditTrail_msg, 5190094);
                _runController_Run_Finished_Successfully = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunController_Run_Finished_Successfully, 5190112);
                _runController_Run_Finished_With_Error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunController_Run_Finished_With_Error, 5190113);
                _runController_Run_In_Progress = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunController_Run_In_Progress, 5190110);
                _runController_Run_Started = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunController_Run_Started, 5190115);
                _runController_Run_Stopped_By_Operator = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunController_Run_Stopped_By_Operator, 5190114);
                _runController_Run_Stopped_Unknown_Reasons = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunController_Run_Stopped_Unknown_Reasons, 5190111);
                _runFailed_AuditTrail_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunFailed_AuditTrail_msg, 5190095);
                _runProgress_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunProgress_msg, 5190108);
                _runStart_AuditTrail_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunStart_AuditTrail_msg, 5190093);
                _runStopped_AuditTrail_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.RunStopped_AuditTrail_msg, 5190096);
                _samples_NotEnoughRegion = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Samples_NotEnoughRegion, 5190012);
                _samples_Overwrite_Confirmation = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Samples_Overwrite_Confirmation, 5190013);
                _saveExpAsTemplate_AuditTrail_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SaveExpAsTemplate_AuditTrail_msg, 5190097);
                _saveExperiment_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SaveExperiment_wrn, 5190069);
                _askPersistCurrentWizardState_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.AskPersistCurrentWizardState_msg, 5190117);
                _scanKitBarcode_BarcodeLotNumberHasInvalidChars_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ScanKitBarcode_BarcodeLotNumberHasInvalidChars_msg, 5190046);
                _scanKitBarcode_LotNumberNotProvided_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ScanKitBarcode_LotNumberNotProvided_msg, 5190047);
                _scanKitBarcode_MaterialNumberHasInvalidChars_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ScanKitBarcode_MaterialNumberHasInvalidChars_msg, 5190048);
                _scanKitBarcode_MaterialNumberNotProvided_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.ScanKitBarcode_MaterialNumberNotProvided_msg, 5190049);
                _serializeCommands_mixParam_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SerializeCommands_mixParam_msg, 5190061);
                _serializeCommands_moveCarriageParam_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SerializeCommands_moveCarriageParam_msg, 5190063);
                _serializeCommands_pauseParam_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SerializeCommands_pauseParam_msg, 5190062);
                _serializeCommands_prewetTipParam_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SerializeCommands_prewetTipParam_msg, 5190064);
                _serializeCommands_takeAirParam_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SerializeCommands_takeAirParam_msg, 5190065);
                _serializeGozintographCommands_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SerializeGozintographCommands_msg, 5190066);
                _setings_Changed = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Setings_Changed, 5190109);
                _setup_Validation_MasterMixVolume = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Setup_Validation_MasterMixVolume, 5190014);
                _setup_Validation_SampleInputVolume = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Setup_Validation_SampleInputVolume, 5190015);
                _setup_Validation_TotalReactionVolume = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Setup_Validation_TotalReactionVolume, 5190016);
                _setup_Validation_UsedKit_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Setup_Validation_UsedKit_NotSelected, 5190045);
                _setupModifiedWarning = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SetupModifiedWarning, 5190072);
                _setupModifiedWarningMessages = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.SetupModifiedWarningMessages, 5190104);
                _standardsAndControls_ConcentrationInvalid = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_ConcentrationInvalid, 5190017);
                _standardsAndControls_ControlName_BlankSpaces = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_ControlName_BlankSpaces, 5190018);
                _standardsAndControls_ControlName_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_ControlName_NotSelected, 5190019);
                _standardsAndControls_ControlType_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_ControlType_NotSelected, 5190020);
                _standardsAndControls_DeleteControl_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_DeleteControl_wrn, 5190021);
                _standardsAndControls_DeleteStandard_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_DeleteStandard_wrn, 5190022);
                _standardsAndControls_DilutionRatioInvalid = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_DilutionRatioInvalid, 5190023);
                _standardsAndControls_SeriesName_BlankSpaces = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_SeriesName_BlankSpaces, 5190024);
                _standardsAndControls_SeriesName_InvalidCharacters = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_SeriesName_InvalidCharacters, 5190025);
                _standardsAndControls_SeriesName_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_SeriesName_NotSelected, 5190026);
                _standardsAndControls_SeriesName_Whitespaces = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_SeriesName_Whitespaces, 5190027);
                _standardsAndControls_StockConcentration = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_StockConcentration, 5190028);
                _standardsAndControls_Target_NotSelected = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StandardsAndControls_Target_NotSelected, 5190029);
                _startRun_CommandExecute = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StartRun_CommandExecute, 5190105);
                _startRun_CommandExecuteComplete = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StartRun_CommandExecuteComplete, 5190106);
                _startRunTip_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StartRunTip_wrn, 5190075);
                _stockConcentrationEmpty_Error = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StockConcentrationEmpty_Error, 5190041);
                _stopRunConfirmation_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.StopRunConfirmation_wrn, 5190070);
                _target_Deleted_Wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Target_Deleted_Wrn, 5190044);
                _target_Edited_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Target_Edited_wrn, 5190068);
                _targets_DeletePrimer_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Targets_DeletePrimer_wrn, 5190032);
                _targets_DeleteProbe_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Targets_DeleteProbe_wrn, 5190033);
                _targets_DeleteReagent_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Targets_DeleteReagent_wrn, 5190034);
                _targets_DeleteTarget_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Targets_DeleteTarget_wrn, 5190030);
                _unassign_Sample_tooltip = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Unassign_Sample_tooltip, 5190103);
                _warning = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Warning, 5190050);
                _workTable_ExitApp_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.WorkTable_ExitApp_wrn, 5190078);
                _workTable_Recompute_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.WorkTable_Recompute_wrn, 5190031);
                _worktable_Undo_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Worktable_Undo_msg, 5190060);
                _worktable_VolumeCheck_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Worktable_VolumeCheck_msg, 5190059);
                _worktable_Xml_Invalid_LineNumber_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Worktable_Xml_Invalid_LineNumber_msg, 5190052);
                _worktable_Xml_Validation_msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.Worktable_Xml_Validation_msg, 5190051);
                _workTableAndRun_ExitApp_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.WorkTableAndRun_ExitApp_wrn, 5190080);
                _workTableAndRun_Recompute_wrn = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.WorkTableAndRun_Recompute_wrn, 5190079);
                _worktablePlanning_CheckCalibration_Msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.WorktablePlanning_CheckCalibration_Msg, 5190091);
                _worktablePlanning_CoreEnginePlanRun_Msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.WorktablePlanning_CoreEnginePlanRun_Msg, 5190090);
                _worktablePlanning_PlanReagent_Msg = new Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, ResourceNames.WorktablePlanning_PlanReagent_Msg, 5190089);
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Assignable_tooltip
            {
                get
                {
                    return MessageKeys._assignable_tooltip;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Blocked_tooltip
            {
                get
                {
                    return MessageKeys._blocked_tooltip;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey BusyDialog_Caption
            {
                get
                {
                    return MessageKeys._busyDialog_Caption;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ChangeInTotalReactionVolume_wrn
            {
                get
                {
                    return MessageKeys._changeInTotalReactionVolume_wrn;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CheckVaccum_ShortInfo_msg
            {
                get
                {
                    return MessageKeys._checkVaccum_ShortInfo_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CheckVaccum_StopRun_wrn
            {
                get
                {
                    return MessageKeys._checkVaccum_StopRun_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ConcentrationEmpty_Error
            {
                get
                {
                    return MessageKeys._concentrationEmpty_Error;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ConcentrationNotInRange_Error
            {
                get
                {
                    return MessageKeys._concentrationNotInRange_Error;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ConcentrationStockConcentration_Error
            {
                get
                {
                    return MessageKeys._concentrationStockConcentration_Error;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ConfigFileTampered_msg
            {
                get
                {
                    return MessageKeys._configFileTampered_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Confirmation
            {
                get
                {
                    return MessageKeys._confirmation;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Control_SelectAtLeastOneTarget
            {
                get
                {
                    return MessageKeys._control_SelectAtLeastOneTarget;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CreatedReport_AuditTrail_msg
            {
                get
                {
                    return MessageKeys._createdReport_AuditTrail_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey DilutionEmpty_Error
            {
                get
                {
                    return MessageKeys._dilutionEmpty_Error;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Email_Message_ShowClogging
            {
                get
                {
                    return MessageKeys._email_Message_ShowClogging;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Email_Subject_RunCompleted
            {
                get
                {
                    return MessageKeys._email_Subject_RunCompleted;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_ControlType_None
            {
                get
                {
                    return MessageKeys._enum_ControlType_None;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_PipettingPattern_Horizontal
            {
                get
                {
                    return MessageKeys._enum_PipettingPattern_Horizontal;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_PipettingPattern_Vertical
            {
                get
                {
                    return MessageKeys._enum_PipettingPattern_Vertical;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_ReportFormat_A4
            {
                get
                {
                    return MessageKeys._enum_ReportFormat_A4;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_ReportFormat_USLetter
            {
                get
                {
                    return MessageKeys._enum_ReportFormat_USLetter;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_ReportType_AdvancedReport
            {
                get
                {
                    return MessageKeys._enum_ReportType_AdvancedReport;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Enum_ReportType_BasicReport
            {
                get
                {
                    return MessageKeys._enum_ReportType_BasicReport;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Error
            {
                get
                {
                    return MessageKeys._error;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Error_CopyAdjacent
            {
                get
                {
                    return MessageKeys._error_CopyAdjacent;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Error_PasteAdjacent
            {
                get
                {
                    return MessageKeys._error_PasteAdjacent;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Error_TargetAreaNotSelected
            {
                get
                {
                    return MessageKeys._error_TargetAreaNotSelected;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Information
            {
                get
                {
                    return MessageKeys._information;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Output_File_Loaded_tooltip
            {
                get
                {
                    return MessageKeys._output_File_Loaded_tooltip;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PipettingOrder_Delete_wrn
            {
                get
                {
                    return MessageKeys._pipettingOrder_Delete_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PipettingOrder_File_Deleted_msg
            {
                get
                {
                    return MessageKeys._pipettingOrder_File_Deleted_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PipettingOrder_File_exists_Error
            {
                get
                {
                    return MessageKeys._pipettingOrder_File_exists_Error;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PipettingOrder_Not_Saved_wrn
            {
                get
                {
                    return MessageKeys._pipettingOrder_Not_Saved_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PipettingOrder_Save_msg
            {
                get
                {
                    return MessageKeys._pipettingOrder_Save_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateAssignment_AllReplicatesRemoved_wrn
            {
                get
                {
                    return MessageKeys._plateAssignment_AllReplicatesRemoved_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateAssignment_SettingNotRecommended_wrn
            {
                get
                {
                    return MessageKeys._plateAssignment_SettingNotRecommended_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateSelection_AssignmentRemove_wrn
            {
                get
                {
                    return MessageKeys._plateSelection_AssignmentRemove_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateSelection_InputPlate_NotSelected
            {
                get
                {
                    return MessageKeys._plateSelection_InputPlate_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateSelection_InputPlateAdapter_NotSelected
            {
                get
                {
                    return MessageKeys._plateSelection_InputPlateAdapter_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateSelection_NoRotorPlateForInput_msg
            {
                get
                {
                    return MessageKeys._plateSelection_NoRotorPlateForInput_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateSelection_OutputPlate_NotSelected
            {
                get
                {
                    return MessageKeys._plateSelection_OutputPlate_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateSelection_OutputPlateAdapter_NotSelected
            {
                get
                {
                    return MessageKeys._plateSelection_OutputPlateAdapter_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey PlateSelection_SampleFileEmpty
            {
                get
                {
                    return MessageKeys._plateSelection_SampleFileEmpty;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey QCHT_Worktable_Filter_UncoveredWells_wrn
            {
                get
                {
                    return MessageKeys._qcht_Worktable_Filter_UncoveredWells_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Replicate_Validation
            {
                get
                {
                    return MessageKeys._replicate_Validation;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_ConfirmCleaningProcedure_msg
            {
                get
                {
                    return MessageKeys._run_ConfirmCleaningProcedure_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunCompleted_AuditTrail_msg
            {
                get
                {
                    return MessageKeys._runCompleted_AuditTrail_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunController_Run_Finished_Successfully
            {
                get
                {
                    return MessageKeys._runController_Run_Finished_Successfully;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunController_Run_Finished_With_Error
            {
                get
                {
                    return MessageKeys._runController_Run_Finished_With_Error;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunController_Run_In_Progress
            {
                get
                {
                    return MessageKeys._runController_Run_In_Progress;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunController_Run_Started
            {
                get
                {
                    return MessageKeys._runController_Run_Started;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunController_Run_Stopped_By_Operator
            {
                get
                {
                    return MessageKeys._runController_Run_Stopped_By_Operator;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunController_Run_Stopped_Unknown_Reasons
            {
                get
                {
                    return MessageKeys._runController_Run_Stopped_Unknown_Reasons;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunFailed_AuditTrail_msg
            {
                get
                {
                    return MessageKeys._runFailed_AuditTrail_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunProgress_msg
            {
                get
                {
                    return MessageKeys._runProgress_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunStart_AuditTrail_msg
            {
                get
                {
                    return MessageKeys._runStart_AuditTrail_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey RunStopped_AuditTrail_msg
            {
                get
                {
                    return MessageKeys._runStopped_AuditTrail_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Samples_NotEnoughRegion
            {
                get
                {
                    return MessageKeys._samples_NotEnoughRegion;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Samples_Overwrite_Confirmation
            {
                get
                {
                    return MessageKeys._samples_Overwrite_Confirmation;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SaveExpAsTemplate_AuditTrail_msg
            {
                get
                {
                    return MessageKeys._saveExpAsTemplate_AuditTrail_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SaveExperiment_wrn
            {
                get
                {
                    return MessageKeys._saveExperiment_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey AskPersistCurrentWizardState_msg
            {
                get
                {
                    return MessageKeys._askPersistCurrentWizardState_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ScanKitBarcode_BarcodeLotNumberHasInvalidChars_msg
            {
                get
                {
                    return MessageKeys._scanKitBarcode_BarcodeLotNumberHasInvalidChars_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ScanKitBarcode_LotNumberNotProvided_msg
            {
                get
                {
                    return MessageKeys._scanKitBarcode_LotNumberNotProvided_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ScanKitBarcode_MaterialNumberHasInvalidChars_msg
            {
                get
                {
                    return MessageKeys._scanKitBarcode_MaterialNumberHasInvalidChars_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey ScanKitBarcode_MaterialNumberNotProvided_msg
            {
                get
                {
                    return MessageKeys._scanKitBarcode_MaterialNumberNotProvided_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SerializeCommands_mixParam_msg
            {
                get
                {
                    return MessageKeys._serializeCommands_mixParam_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SerializeCommands_moveCarriageParam_msg
            {
                get
                {
                    return MessageKeys._serializeCommands_moveCarriageParam_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SerializeCommands_pauseParam_msg
            {
                get
                {
                    return MessageKeys._serializeCommands_pauseParam_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SerializeCommands_prewetTipParam_msg
            {
                get
                {
                    return MessageKeys._serializeCommands_prewetTipParam_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SerializeCommands_takeAirParam_msg
            {
                get
                {
                    return MessageKeys._serializeCommands_takeAirParam_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SerializeGozintographCommands_msg
            {
                get
                {
                    return MessageKeys._serializeGozintographCommands_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Setings_Changed
            {
                get
                {
                    return MessageKeys._setings_Changed;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Setup_Validation_MasterMixVolume
            {
                get
                {
                    return MessageKeys._setup_Validation_MasterMixVolume;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Setup_Validation_SampleInputVolume
            {
                get
                {
                    return MessageKeys._setup_Validation_SampleInputVolume;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Setup_Validation_TotalReactionVolume
            {
                get
                {
                    return MessageKeys._setup_Validation_TotalReactionVolume;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Setup_Validation_UsedKit_NotSelected
            {
                get
                {
                    return MessageKeys._setup_Validation_UsedKit_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SetupModifiedWarning
            {
                get
                {
                    return MessageKeys._setupModifiedWarning;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey SetupModifiedWarningMessages
            {
                get
                {
                    return MessageKeys._setupModifiedWarningMessages;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_ConcentrationInvalid
            {
                get
                {
                    return MessageKeys._standardsAndControls_ConcentrationInvalid;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_ControlName_BlankSpaces
            {
                get
                {
                    return MessageKeys._standardsAndControls_ControlName_BlankSpaces;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_ControlName_NotSelected
            {
                get
                {
                    return MessageKeys._standardsAndControls_ControlName_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_ControlType_NotSelected
            {
                get
                {
                    return MessageKeys._standardsAndControls_ControlType_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_DeleteControl_wrn
            {
                get
                {
                    return MessageKeys._standardsAndControls_DeleteControl_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_DeleteStandard_wrn
            {
                get
                {
                    return MessageKeys._standardsAndControls_DeleteStandard_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_DilutionRatioInvalid
            {
                get
                {
                    return MessageKeys._standardsAndControls_DilutionRatioInvalid;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_SeriesName_BlankSpaces
            {
                get
                {
                    return MessageKeys._standardsAndControls_SeriesName_BlankSpaces;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_SeriesName_InvalidCharacters
            {
                get
                {
                    return MessageKeys._standardsAndControls_SeriesName_InvalidCharacters;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_SeriesName_NotSelected
            {
                get
                {
                    return MessageKeys._standardsAndControls_SeriesName_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_SeriesName_Whitespaces
            {
                get
                {
                    return MessageKeys._standardsAndControls_SeriesName_Whitespaces;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_StockConcentration
            {
                get
                {
                    return MessageKeys._standardsAndControls_StockConcentration;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StandardsAndControls_Target_NotSelected
            {
                get
                {
                    return MessageKeys._standardsAndControls_Target_NotSelected;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StartRun_CommandExecute
            {
                get
                {
                    return MessageKeys._startRun_CommandExecute;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StartRun_CommandExecuteComplete
            {
                get
                {
                    return MessageKeys._startRun_CommandExecuteComplete;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StartRunTip_wrn
            {
                get
                {
                    return MessageKeys._startRunTip_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StockConcentrationEmpty_Error
            {
                get
                {
                    return MessageKeys._stockConcentrationEmpty_Error;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey StopRunConfirmation_wrn
            {
                get
                {
                    return MessageKeys._stopRunConfirmation_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Target_Deleted_Wrn
            {
                get
                {
                    return MessageKeys._target_Deleted_Wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Target_Edited_wrn
            {
                get
                {
                    return MessageKeys._target_Edited_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Targets_DeletePrimer_wrn
            {
                get
                {
                    return MessageKeys._targets_DeletePrimer_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Targets_DeleteProbe_wrn
            {
                get
                {
                    return MessageKeys._targets_DeleteProbe_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Targets_DeleteReagent_wrn
            {
                get
                {
                    return MessageKeys._targets_DeleteReagent_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Targets_DeleteTarget_wrn
            {
                get
                {
                    return MessageKeys._targets_DeleteTarget_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Unassign_Sample_tooltip
            {
                get
                {
                    return MessageKeys._unassign_Sample_tooltip;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Warning
            {
                get
                {
                    return MessageKeys._warning;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WorkTable_ExitApp_wrn
            {
                get
                {
                    return MessageKeys._workTable_ExitApp_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WorkTable_Recompute_wrn
            {
                get
                {
                    return MessageKeys._workTable_Recompute_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Worktable_Undo_msg
            {
                get
                {
                    return MessageKeys._worktable_Undo_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Worktable_VolumeCheck_msg
            {
                get
                {
                    return MessageKeys._worktable_VolumeCheck_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Worktable_Xml_Invalid_LineNumber_msg
            {
                get
                {
                    return MessageKeys._worktable_Xml_Invalid_LineNumber_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Worktable_Xml_Validation_msg
            {
                get
                {
                    return MessageKeys._worktable_Xml_Validation_msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WorkTableAndRun_ExitApp_wrn
            {
                get
                {
                    return MessageKeys._workTableAndRun_ExitApp_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WorkTableAndRun_Recompute_wrn
            {
                get
                {
                    return MessageKeys._workTableAndRun_Recompute_wrn;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WorktablePlanning_CheckCalibration_Msg
            {
                get
                {
                    return MessageKeys._worktablePlanning_CheckCalibration_Msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WorktablePlanning_CoreEnginePlanRun_Msg
            {
                get
                {
                    return MessageKeys._worktablePlanning_CoreEnginePlanRun_Msg;
                }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey WorktablePlanning_PlanReagent_Msg
            {
                get
                {
                    return MessageKeys._worktablePlanning_PlanReagent_Msg;
                }
            }
        }
    }
}
