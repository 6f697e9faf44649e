namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources {
    public partial class Labels {
        
        public static string PlateView_lbl {
            get {
                return ResourceManager.GetString("PlateView_lbl", _resourceCulture);
            }
        }
        
        public static string PositionAssigned_lbl {
            get {
                return ResourceManager.GetString("PositionAssigned_lbl", _resourceCulture);
            }
        }
        
        public static string PostionBlocked_lbl {
            get {
                return ResourceManager.GetString("PostionBlocked_lbl", _resourceCulture);
            }
        }
        
        public static string PrintBarCode_lbl {
            get {
                return ResourceManager.GetString("PrintBarCode_lbl", _resourceCulture);
            }
        }
        
        public static string QCHT_Worktable_OutputPlateType_lbl {
            get {
                return ResourceManager.GetString("QCHT_Worktable_OutputPlateType_lbl", _resourceCulture);
            }
        }
        
        public static string QCHT_Worktable_ReagentTrough_lbl {
            get {
                return ResourceManager.GetString("QCHT_Worktable_ReagentTrough_lbl", _resourceCulture);
            }
        }
        
        public static string QCHT_Worktable_WasteVol_Unit_lbl {
            get {
                return ResourceManager.GetString("QCHT_Worktable_WasteVol_Unit_lbl", _resourceCulture);
            }
        }
        
        public static string QCHTWorkTable_PlateType_lbl {
            get {
                return ResourceManager.GetString("QCHTWorkTable_PlateType_lbl", _resourceCulture);
            }
        }
        
        public static string QIACubeHT_DisplayName {
            get {
                return ResourceManager.GetString("QIACubeHT_DisplayName", _resourceCulture);
            }
        }
        
        public static string QIAcubeHTSerialNumber {
            get {
                return ResourceManager.GetString("QIAcubeHTSerialNumber", _resourceCulture);
            }
        }
        
        public static string ReactionSetup_SelectKit_lbl {
            get {
                return ResourceManager.GetString("ReactionSetup_SelectKit_lbl", _resourceCulture);
            }
        }
        
        public static string Reagentblock_lbl {
            get {
                return ResourceManager.GetString("Reagentblock_lbl", _resourceCulture);
            }
        }
        
        public static string ReagentBlockLiqiudVolume {
            get {
                return ResourceManager.GetString("ReagentBlockLiqiudVolume", _resourceCulture);
            }
        }
        
        public static string ReagentVolumeUnit_lbl {
            get {
                return ResourceManager.GetString("ReagentVolumeUnit_lbl", _resourceCulture);
            }
        }
        
        public static string RemoveAssignment_lbl {
            get {
                return ResourceManager.GetString("RemoveAssignment_lbl", _resourceCulture);
            }
        }
        
        public static string Report_lbl {
            get {
                return ResourceManager.GetString("Report_lbl", _resourceCulture);
            }
        }
        
        public static string Report_NumberOfOperationsExceeded {
            get {
                return ResourceManager.GetString("Report_NumberOfOperationsExceeded", _resourceCulture);
            }
        }
        
        public static string ReportType_lbl {
            get {
                return ResourceManager.GetString("ReportType_lbl", _resourceCulture);
            }
        }
        
        public static string Run_OutputPlate_lbl {
            get {
                return ResourceManager.GetString("Run_OutputPlate_lbl", _resourceCulture);
            }
        }
        
        public static string RunProgress_lbl {
            get {
                return ResourceManager.GetString("RunProgress_lbl", _resourceCulture);
            }
        }
        
        public static string RunView_Comment_lbl {
            get {
                return ResourceManager.GetString("RunView_Comment_lbl", _resourceCulture);
            }
        }
        
        public static string RunView_Operator_lbl {
            get {
                return ResourceManager.GetString("RunView_Operator_lbl", _resourceCulture);
            }
        }
        
        public static string RunView_RunInfo_lbl {
            get {
                return ResourceManager.GetString("RunView_RunInfo_lbl", _resourceCulture);
            }
        }
        
        public static string Save_Dialog {
            get {
                return ResourceManager.GetString("Save_Dialog", _resourceCulture);
            }
        }
        
        public static string Mru_StartupExperiment_Lbl {
            get {
                return ResourceManager.GetString("Mru_StartupExperiment_Lbl", _resourceCulture);
            }
        }
        
        public static string SavePlate_Dialog {
            get {
                return ResourceManager.GetString("SavePlate_Dialog", _resourceCulture);
            }
        }
        
        public static string SavePlate_lbl {
            get {
                return ResourceManager.GetString("SavePlate_lbl", _resourceCulture);
            }
        }
        
        public static string SaveReport_Dialog {
            get {
                return ResourceManager.GetString("SaveReport_Dialog", _resourceCulture);
            }
        }
        
        public static string ScanPlateBarcode_lbl {
            get {
                return ResourceManager.GetString("ScanPlateBarcode_lbl", _resourceCulture);
            }
        }
        
        public static string SelectedPositions_lbl {
            get {
                return ResourceManager.GetString("SelectedPositions_lbl", _resourceCulture);
            }
        }
        
        public static string SelectKit_lbl {
            get {
                return ResourceManager.GetString("SelectKit_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_AdvancedOptions_lbl {
            get {
                return ResourceManager.GetString("Setup_AdvancedOptions_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_BasicExperimentInformation_lbl {
            get {
                return ResourceManager.GetString("Setup_BasicExperimentInformation_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ElutionParameter_lbl {
            get {
                return ResourceManager.GetString("Setup_ElutionParameter_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ElutionSteps_lbl {
            get {
                return ResourceManager.GetString("Setup_ElutionSteps_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_Header_KitInformation_lbl {
            get {
                return ResourceManager.GetString("Setup_Header_KitInformation_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_Header_VolumeDefinitions_lbl {
            get {
                return ResourceManager.GetString("Setup_Header_VolumeDefinitions_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_KitExpDate_lbl {
            get {
                return ResourceManager.GetString("Setup_KitExpDate_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_kPa {
            get {
                return ResourceManager.GetString("Setup_kPa", _resourceCulture);
            }
        }
        
        public static string Setup_LotNumber_lbl {
            get {
                return ResourceManager.GetString("Setup_LotNumber_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_OptionalSteps {
            get {
                return ResourceManager.GetString("Setup_OptionalSteps", _resourceCulture);
            }
        }
        
        public static string Setup_OptionalSteps_lbl {
            get {
                return ResourceManager.GetString("Setup_OptionalSteps_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_PassiveReference_lbl {
            get {
                return ResourceManager.GetString("Setup_PassiveReference_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_Pretreatment_lbl {
            get {
                return ResourceManager.GetString("Setup_Pretreatment_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ProductNum_lbl {
            get {
                return ResourceManager.GetString("Setup_ProductNum_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_SampleType_lbl {
            get {
                return ResourceManager.GetString("Setup_SampleType_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_SampleVolume_lbl {
            get {
                return ResourceManager.GetString("Setup_SampleVolume_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_Scan_lbl {
            get {
                return ResourceManager.GetString("Setup_Scan_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ScanBarcode_lbl {
            get {
                return ResourceManager.GetString("Setup_ScanBarcode_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ScanKit_KitBarcode_lbl {
            get {
                return ResourceManager.GetString("Setup_ScanKit_KitBarcode_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ScanKit_KitExpiryDate_lbl {
            get {
                return ResourceManager.GetString("Setup_ScanKit_KitExpiryDate_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ScanKit_KitLotNumber_lbl {
            get {
                return ResourceManager.GetString("Setup_ScanKit_KitLotNumber_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ScanKit_MaterialNumber_lbl {
            get {
                return ResourceManager.GetString("Setup_ScanKit_MaterialNumber_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ScanKit_TitleScanQIAGENkit_lbl {
            get {
                return ResourceManager.GetString("Setup_ScanKit_TitleScanQIAGENkit_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ScanKitBarCode {
            get {
                return ResourceManager.GetString("Setup_ScanKitBarCode", _resourceCulture);
            }
        }
        
        public static string Setup_sec {
            get {
                return ResourceManager.GetString("Setup_sec", _resourceCulture);
            }
        }
        
        public static string Setup_SelectedRunscript_lbl {
            get {
                return ResourceManager.GetString("Setup_SelectedRunscript_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_Today_lbl {
            get {
                return ResourceManager.GetString("Setup_Today_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_TopElute_lbl {
            get {
                return ResourceManager.GetString("Setup_TopElute_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_TotalElutionVolume_lbl {
            get {
                return ResourceManager.GetString("Setup_TotalElutionVolume_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_ulRange0_01_100_lbl {
            get {
                return ResourceManager.GetString("Setup_ulRange0_01_100_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_UsedKit_lbl {
            get {
                return ResourceManager.GetString("Setup_UsedKit_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_UserConfirmation_lbl {
            get {
                return ResourceManager.GetString("Setup_UserConfirmation_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_UseTopElute_lbl {
            get {
                return ResourceManager.GetString("Setup_UseTopElute_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_VacuumIntensity_lbl {
            get {
                return ResourceManager.GetString("Setup_VacuumIntensity_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_VacuumParameter_lbl {
            get {
                return ResourceManager.GetString("Setup_VacuumParameter_lbl", _resourceCulture);
            }
        }
        
        public static string Setup_VacuumTime_lbl {
            get {
                return ResourceManager.GetString("Setup_VacuumTime_lbl", _resourceCulture);
            }
        }
        
        public static string ShortInfo_Worktable_TipChute_lbl {
            get {
                return ResourceManager.GetString("ShortInfo_Worktable_TipChute_lbl", _resourceCulture);
            }
        }
        
        public static string ShortInfo_Worktable_WasteBottle_lbl {
            get {
                return ResourceManager.GetString("ShortInfo_Worktable_WasteBottle_lbl", _resourceCulture);
            }
        }
        
        public static string TipChute_lbl {
            get {
                return ResourceManager.GetString("TipChute_lbl", _resourceCulture);
            }
        }
        
        public static string TipChuteHeader_lbl {
            get {
                return ResourceManager.GetString("TipChuteHeader_lbl", _resourceCulture);
            }
        }
        
        public static string TipChuteType_lbl {
            get {
                return ResourceManager.GetString("TipChuteType_lbl", _resourceCulture);
            }
        }
        
        public static string TipRack_lbl {
            get {
                return ResourceManager.GetString("TipRack_lbl", _resourceCulture);
            }
        }
        
        public static string TOTAL_ELUTION_VOLUME {
            get {
                return ResourceManager.GetString("TOTAL_ELUTION_VOLUME", _resourceCulture);
            }
        }
        
        public static string USE_TOPELUTE {
            get {
                return ResourceManager.GetString("USE_TOPELUTE", _resourceCulture);
            }
        }
        
        public static string UseCoolingBlock_lbl {
            get {
                return ResourceManager.GetString("UseCoolingBlock_lbl", _resourceCulture);
            }
        }
        
        public static string UserSettings_Directories_Browse_btn {
            get {
                return ResourceManager.GetString("UserSettings_Directories_Browse_btn", _resourceCulture);
            }
        }
        
        public static string UserSettings_SelectFile_lb {
            get {
                return ResourceManager.GetString("UserSettings_SelectFile_lb", _resourceCulture);
            }
        }
        
        public static string UserSettings_SelectFolder_lbl {
            get {
                return ResourceManager.GetString("UserSettings_SelectFolder_lbl", _resourceCulture);
            }
        }
        
        public static string VACUUM_INTENSITY {
            get {
                return ResourceManager.GetString("VACUUM_INTENSITY", _resourceCulture);
            }
        }
        
        public static string VACUUM_STEPS {
            get {
                return ResourceManager.GetString("VACUUM_STEPS", _resourceCulture);
            }
        }
        
        public static string VACUUM_TIME {
            get {
                return ResourceManager.GetString("VACUUM_TIME", _resourceCulture);
            }
        }
        
        public static string VolumeUnit_lbl {
            get {
                return ResourceManager.GetString("VolumeUnit_lbl", _resourceCulture);
            }
        }
        
        public static string WasteBottle_Emptied_lbl {
            get {
                return ResourceManager.GetString("WasteBottle_Emptied_lbl", _resourceCulture);
            }
        }
        
        public static string WasteBottle_lbl {
            get {
                return ResourceManager.GetString("WasteBottle_lbl", _resourceCulture);
            }
        }
        
        public static string WasteBottleVolume_lbl {
            get {
                return ResourceManager.GetString("WasteBottleVolume_lbl", _resourceCulture);
            }
        }
        
        public static string Workdeck_Header_lbl {
            get {
                return ResourceManager.GetString("Workdeck_Header_lbl", _resourceCulture);
            }
        }
        
        public static string Workdeck_Preparation_lbl {
            get {
                return ResourceManager.GetString("Workdeck_Preparation_lbl", _resourceCulture);
            }
        }
        
        public static string WorklistSamples_ContextMenu_AssignIds_lbl {
            get {
                return ResourceManager.GetString("WorklistSamples_ContextMenu_AssignIds_lbl", _resourceCulture);
            }
        }
        
        public static string WorklistSamples_ContextMenu_Cancel_lbl {
            get {
                return ResourceManager.GetString("WorklistSamples_ContextMenu_Cancel_lbl", _resourceCulture);
            }
        }
        
        public static string WorklistSamples_ContextMenu_Copy_lbl {
            get {
                return ResourceManager.GetString("WorklistSamples_ContextMenu_Copy_lbl", _resourceCulture);
            }
        }
        
        public static string WorklistSamples_ContextMenu_Paste_lbl {
            get {
                return ResourceManager.GetString("WorklistSamples_ContextMenu_Paste_lbl", _resourceCulture);
            }
        }
        
        public static string WorklistSamples_ContextMenu_Replicate_lbl {
            get {
                return ResourceManager.GetString("WorklistSamples_ContextMenu_Replicate_lbl", _resourceCulture);
            }
        }
        
        public static string WorklistSamples_ContextMenu_Unique_lbl {
            get {
                return ResourceManager.GetString("WorklistSamples_ContextMenu_Unique_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_Accessory_lbl {
            get {
                return ResourceManager.GetString("WorkTable_Accessory_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_Available_lbl {
            get {
                return ResourceManager.GetString("Worktable_Available_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_Calibrate_lbl {
            get {
                return ResourceManager.GetString("WorkTable_Calibrate_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_FilterPlate_lbl {
            get {
                return ResourceManager.GetString("WorkTable_FilterPlate_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_FilterPlateType_lbl {
            get {
                return ResourceManager.GetString("WorkTable_FilterPlateType_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_InputPlate_lbl {
            get {
                return ResourceManager.GetString("WorkTable_InputPlate_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_InputPlateRequired_lbl {
            get {
                return ResourceManager.GetString("Worktable_InputPlateRequired_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_Liquid_Content_lbl {
            get {
                return ResourceManager.GetString("Worktable_Liquid_Content_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_Liquid_Position_lbl {
            get {
                return ResourceManager.GetString("Worktable_Liquid_Position_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_Liquid_Required_Volume_lbl {
            get {
                return ResourceManager.GetString("WorkTable_Liquid_Required_Volume_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_Liquid_Volume_lbl {
            get {
                return ResourceManager.GetString("Worktable_Liquid_Volume_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_Loaded_lbl {
            get {
                return ResourceManager.GetString("Worktable_Loaded_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_OutputPlate_lbl {
            get {
                return ResourceManager.GetString("WorkTable_OutputPlate_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_PlateType_lbl {
            get {
                return ResourceManager.GetString("WorkTable_PlateType_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_Required_lbl {
            get {
                return ResourceManager.GetString("Worktable_Required_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_TipRack_AllTips_lbl {
            get {
                return ResourceManager.GetString("Worktable_TipRack_AllTips_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_TipRack_AvailableTips_lbl {
            get {
                return ResourceManager.GetString("Worktable_TipRack_AvailableTips_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_TipRack_Required_lbl {
            get {
                return ResourceManager.GetString("Worktable_TipRack_Required_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_TipRack_SelectedTips_lbl {
            get {
                return ResourceManager.GetString("Worktable_TipRack_SelectedTips_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_TipRack_TipType_lbl {
            get {
                return ResourceManager.GetString("Worktable_TipRack_TipType_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_TipRack_UnAvailableTips_lbl {
            get {
                return ResourceManager.GetString("Worktable_TipRack_UnAvailableTips_lbl", _resourceCulture);
            }
        }
        
        public static string Worktable_Tube_lbl {
            get {
                return ResourceManager.GetString("Worktable_Tube_lbl", _resourceCulture);
            }
        }
        
        public static string WorkTable_WrongTip_lbl {
            get {
                return ResourceManager.GetString("WorkTable_WrongTip_lbl", _resourceCulture);
            }
        }
        
        public static string WorktableAdapter_lbl {
            get {
                return ResourceManager.GetString("WorktableAdapter_lbl", _resourceCulture);
            }
        }
        
        public static string WorktableFilterLabware_lbl {
            get {
                return ResourceManager.GetString("WorktableFilterLabware_lbl", _resourceCulture);
            }
        }
        
        public static string WorktableFilterOutput_lbl {
            get {
                return ResourceManager.GetString("WorktableFilterOutput_lbl", _resourceCulture);
            }
        }
        
        public static string WorktableLabware_lbl {
            get {
                return ResourceManager.GetString("WorktableLabware_lbl", _resourceCulture);
            }
        }
        
        public static string WorktableTransferCarriage {
            get {
                return ResourceManager.GetString("WorktableTransferCarriage", _resourceCulture);
            }
        }
    }
}
