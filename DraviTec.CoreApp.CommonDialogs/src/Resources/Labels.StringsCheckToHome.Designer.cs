namespace DraviTec.CoreApp.CommonDialogs.Resources {
    public partial class Labels {
        
        public static string CheckVaccum_FilterPlate_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(43982), _resourceCulture);
            }
        }
        
        public static string CheckVaccum_Position_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44040), _resourceCulture);
            }
        }
        
        public static string CheckVaccum_Proceed_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44092), _resourceCulture);
            }
        }
        
        public static string CheckVaccum_Redo_vaccum_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44142), _resourceCulture);
            }
        }
        
        public static string CheckVaccum_Stop_vaccum_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44200), _resourceCulture);
            }
        }
        
        public static string CheckVaccum_StopRun_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44258), _resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(6076), _resourceCulture);
            }
        }
        
        public static string Close_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44308), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_GeneExpressionUserSettings_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44330), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_GlobalSettings_Cancel_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44440), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_GlobalSettings_NoPrinter_rad {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44540), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_GlobalSettings_OK_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44646), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_GlobalSettings_SelectPrinter_rad {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44738), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_GlobalSettings_SelectPrinter_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44852), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_QIAcubeHTUserSettings_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(44966), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_DisplayReportAfterSaving_chk {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(45066), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_EMail_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(45224), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Errors_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(45382), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_HEPAFilter_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(45542), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Immediately_rad {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(45710), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(45880), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_RunCompleted_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(46026), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SendNotificationOn_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(46198), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(46382), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOffAfterRunIsCompleted_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(46540), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOnHEPAFilterDuringRun_chk {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(46744), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_UserInteractionRequired_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(46946), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Warnings_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(47140), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_EmailNotifications_WhenTheLidIsOpenedForTheFirstTime_rad {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(47304), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(47518), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_ReportFormat_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(47626), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_ReportPath_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(47760), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_ReportType_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(47890), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_SampleOutputFilePath_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48020), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_SaveToOriginExperimentDirectory_rad {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48170), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_ReportExport_SaveToStandardDirectory_rad {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48342), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_StandardDirectories {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48498), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_StandardDirectories_Directory {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48612), _resourceCulture);
            }
        }
        
        public static string Configuration_Settings_UserSettings_StandardDirectories_Type {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48746), _resourceCulture);
            }
        }
        
        public static string Confirmation_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48870), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_CheckingConnection_Body_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48906), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_CheckingConnection_Header_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(48996), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_CheckingConnection_Stop_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49090), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_CloseLidTemplate_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49180), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_CloseLidTemplate_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49258), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_ConnectionFailureTemplate_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49340), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_ConnectionFailureTemplate_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49436), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Failure_Body_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49536), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Failure_Header_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49604), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Failure_Restart_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49676), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Finished_Body_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49750), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Finished_Header_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49820), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Initial_Body_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49894), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Initial_Done_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(49962), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Initial_Header_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50030), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_InstrumentNotConnected_Body_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50102), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_InstrumentNotConnected_Header_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50200), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_LidOpen_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50302), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_LidOpenError_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50366), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Step_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50436), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Stop_Body_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50488), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Stop_Header_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50550), _resourceCulture);
            }
        }
        
        public static string ConnectionCheck_Success_Restart_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50616), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_CloseLidTemplate_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50690), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_CloseLidTemplate_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50772), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_ConnectionFailureTemplate_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50858), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_ConnectionFailureTemplate_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(50958), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_Cycling_Body_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51062), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_Cycling_Header_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51134), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_EmptyWorktable_QCHT_State_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51210), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_EmptyWorktable_QG_State_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51310), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_EmptyWorktable_State_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51406), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_Finished_Body_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51500), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_Finished_Header_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51574), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_Initial_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51652), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_Initial_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51716), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_InstrumentNotConnected_Body_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51784), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_InstrumentNotConnected_Header_txt {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51886), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_LidOpen_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(51992), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_LidOpenError_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52060), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_StoppedTemplate_Body {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52134), _resourceCulture);
            }
        }
        
        public static string CyclePipettorHead_StoppedTemplate_Header {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52214), _resourceCulture);
            }
        }
        
        public static string ErrorDialog_HeaderName_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52298), _resourceCulture);
            }
        }
        
        public static string ExitApplication_CannotExitAtTheMoment_Header_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52354), _resourceCulture);
            }
        }
        
        public static string ExitApplication_PopUp_Open_ConfirmationDialog_Body_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52454), _resourceCulture);
            }
        }
        
        public static string ExtendedSaveFileDialog_EnterUNCPath_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52566), _resourceCulture);
            }
        }
        
        public static string ExtendedSaveFileDialog_FilePath_TabHdr_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52648), _resourceCulture);
            }
        }
        
        public static string ExtendedSaveFileDialog_InfoUNCPath_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52736), _resourceCulture);
            }
        }
        
        public static string ExtendedSaveFileDialog_TestUNCPath_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52816), _resourceCulture);
            }
        }
        
        public static string ExtendedSaveFileDialog_UNCPath_Invalid_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52896), _resourceCulture);
            }
        }
        
        public static string ExtendedSaveFileDialog_UNCPath_TabHdr_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(52984), _resourceCulture);
            }
        }
        
        public static string ExtendedSaveFileDialog_UNCPath_Valid_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53070), _resourceCulture);
            }
        }
        
        public static string FavoriteTemplate_ViewModel_AddToFavorite_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53154), _resourceCulture);
            }
        }
        
        public static string FileDialog_InstrumentCalibration_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53246), _resourceCulture);
            }
        }
        
        public static string FileDialog_LabwareCalibration_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53322), _resourceCulture);
            }
        }
        
        public static string FileDialog_LabwareSubItem_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53392), _resourceCulture);
            }
        }
        
        public static string FileDialog_LabwareSubItem_QCHT_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53454), _resourceCulture);
            }
        }
        
        public static string FileDialog_VolumeCalibration_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53526), _resourceCulture);
            }
        }
        
        public static string FileOptions_Header_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53594), _resourceCulture);
            }
        }
        
        public static string FileOptions_Lock_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53642), _resourceCulture);
            }
        }
        
        public static string FileOptions_ShortDesc_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53686), _resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53740), _resourceCulture);
            }
        }
        
        public static string Help_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53752), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_CreateExperimentWizardViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53772), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_ExperimentByWizard_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53902), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_ExperimentFromTemplate_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(53982), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_Favorite_AddToList_HeadLine_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54070), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_Favorite_OtherTemplate_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54168), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_FavoriteTemplatesExperimentViewModel_DisplayName_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54256), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_FileAlreardyInFavorites_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54396), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_MenuExperimentAsTemplate_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54486), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_MenuExperimentFromTemplate_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54578), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_MenuOpenExperiment_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54674), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_MenuRemoveExperiment_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54754), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_MenuRemoveExpFromRecent_lbl {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54838), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_MenuRemoveTemplate {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(54928), _resourceCulture);
            }
        }
        
        public static string HomeEnvironment_RecentExp_OtherExperiment_btn {
            get {
                return ResourceManager.GetString(ObfuscatedStrings.StringTable.Get(55000), _resourceCulture);
            }
        }
    }
}
