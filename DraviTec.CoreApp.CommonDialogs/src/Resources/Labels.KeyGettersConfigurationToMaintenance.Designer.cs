namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    using System.Resources;
    using System.Windows;
    using Microsoft.Practices.Composite.Modularity;
    using Ralsatra.ApplicationFramework.Internationalization;

    public partial class Labels
    {


        public partial class MessageKeys
        {
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_DisplayReportAfterSaving_chk {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_DisplayReportAfterSaving_chk;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_EMail_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_EMail_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Errors_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Errors_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_HEPAFilter_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_HEPAFilter_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Immediately_rad {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Immediately_rad;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_RunCompleted_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_RunCompleted_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SendNotificationOn_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SendNotificationOn_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Sound_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOffAfterRunIsCompleted_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOffAfterRunIsCompleted_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOnHEPAFilterDuringRun_chk {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_SwitchOnHEPAFilterDuringRun_chk;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_UserInteractionRequired_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_UserInteractionRequired_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Warnings_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_Warnings_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_EmailNotifications_WhenTheLidIsOpenedForTheFirstTime_rad {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_EmailNotifications_WhenTheLidIsOpenedForTheFirstTime_rad;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_ReportFormat_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_ReportFormat_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_ReportPath_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_ReportPath_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_ReportType_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_ReportType_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_SampleOutputFilePath_lbl {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_SampleOutputFilePath_lbl;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_SaveToOriginExperimentDirectory_rad {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_SaveToOriginExperimentDirectory_rad;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_ReportExport_SaveToStandardDirectory_rad {
                get {
                    return _Configuration_Settings_UserSettings_ReportExport_SaveToStandardDirectory_rad;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_StandardDirectories {
                get {
                    return _Configuration_Settings_UserSettings_StandardDirectories;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_StandardDirectories_Directory {
                get {
                    return _Configuration_Settings_UserSettings_StandardDirectories_Directory;
                }
            }
            
            public static MessageKey Configuration_Settings_UserSettings_StandardDirectories_Type {
                get {
                    return _Configuration_Settings_UserSettings_StandardDirectories_Type;
                }
            }
            
            public static MessageKey Confirmation_lbl {
                get {
                    return _Confirmation_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_CheckingConnection_Body_lbl {
                get {
                    return _ConnectionCheck_CheckingConnection_Body_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_CheckingConnection_Header_lbl {
                get {
                    return _ConnectionCheck_CheckingConnection_Header_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_CheckingConnection_Stop_btn {
                get {
                    return _ConnectionCheck_CheckingConnection_Stop_btn;
                }
            }
            
            public static MessageKey ConnectionCheck_CloseLidTemplate_Body {
                get {
                    return _ConnectionCheck_CloseLidTemplate_Body;
                }
            }
            
            public static MessageKey ConnectionCheck_CloseLidTemplate_Header {
                get {
                    return _ConnectionCheck_CloseLidTemplate_Header;
                }
            }
            
            public static MessageKey ConnectionCheck_ConnectionFailureTemplate_Body {
                get {
                    return _ConnectionCheck_ConnectionFailureTemplate_Body;
                }
            }
            
            public static MessageKey ConnectionCheck_ConnectionFailureTemplate_Header {
                get {
                    return _ConnectionCheck_ConnectionFailureTemplate_Header;
                }
            }
            
            public static MessageKey ConnectionCheck_Failure_Body_txt {
                get {
                    return _ConnectionCheck_Failure_Body_txt;
                }
            }
            
            public static MessageKey ConnectionCheck_Failure_Header_txt {
                get {
                    return _ConnectionCheck_Failure_Header_txt;
                }
            }
            
            public static MessageKey ConnectionCheck_Failure_Restart_btn {
                get {
                    return _ConnectionCheck_Failure_Restart_btn;
                }
            }
            
            public static MessageKey ConnectionCheck_Finished_Body_lbl {
                get {
                    return _ConnectionCheck_Finished_Body_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_Finished_Header_lbl {
                get {
                    return _ConnectionCheck_Finished_Header_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_Initial_Body_lbl {
                get {
                    return _ConnectionCheck_Initial_Body_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_Initial_Done_btn {
                get {
                    return _ConnectionCheck_Initial_Done_btn;
                }
            }
            
            public static MessageKey ConnectionCheck_Initial_Header_lbl {
                get {
                    return _ConnectionCheck_Initial_Header_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_InstrumentNotConnected_Body_txt {
                get {
                    return _ConnectionCheck_InstrumentNotConnected_Body_txt;
                }
            }
            
            public static MessageKey ConnectionCheck_InstrumentNotConnected_Header_txt {
                get {
                    return _ConnectionCheck_InstrumentNotConnected_Header_txt;
                }
            }
            
            public static MessageKey ConnectionCheck_LidOpen_Header {
                get {
                    return _ConnectionCheck_LidOpen_Header;
                }
            }
            
            public static MessageKey ConnectionCheck_LidOpenError_Body {
                get {
                    return _ConnectionCheck_LidOpenError_Body;
                }
            }
            
            public static MessageKey ConnectionCheck_Step_lbl {
                get {
                    return _ConnectionCheck_Step_lbl;
                }
            }
            
            public static MessageKey ConnectionCheck_Stop_Body_txt {
                get {
                    return _ConnectionCheck_Stop_Body_txt;
                }
            }
            
            public static MessageKey ConnectionCheck_Stop_Header_txt {
                get {
                    return _ConnectionCheck_Stop_Header_txt;
                }
            }
            
            public static MessageKey ConnectionCheck_Success_Restart_btn {
                get {
                    return _ConnectionCheck_Success_Restart_btn;
                }
            }
            
            public static MessageKey CyclePipettorHead_CloseLidTemplate_Body {
                get {
                    return _CyclePipettorHead_CloseLidTemplate_Body;
                }
            }
            
            public static MessageKey CyclePipettorHead_CloseLidTemplate_Header {
                get {
                    return _CyclePipettorHead_CloseLidTemplate_Header;
                }
            }
            
            public static MessageKey CyclePipettorHead_ConnectionFailureTemplate_Body {
                get {
                    return _CyclePipettorHead_ConnectionFailureTemplate_Body;
                }
            }
            
            public static MessageKey CyclePipettorHead_ConnectionFailureTemplate_Header {
                get {
                    return _CyclePipettorHead_ConnectionFailureTemplate_Header;
                }
            }
            
            public static MessageKey CyclePipettorHead_Cycling_Body_lbl {
                get {
                    return _CyclePipettorHead_Cycling_Body_lbl;
                }
            }
            
            public static MessageKey CyclePipettorHead_Cycling_Header_lbl {
                get {
                    return _CyclePipettorHead_Cycling_Header_lbl;
                }
            }
            
            public static MessageKey CyclePipettorHead_EmptyWorktable_QCHT_State_Body {
                get {
                    return _CyclePipettorHead_EmptyWorktable_QCHT_State_Body;
                }
            }
            
            public static MessageKey CyclePipettorHead_EmptyWorktable_QG_State_Body {
                get {
                    return _CyclePipettorHead_EmptyWorktable_QG_State_Body;
                }
            }
            
            public static MessageKey CyclePipettorHead_EmptyWorktable_State_Header {
                get {
                    return _CyclePipettorHead_EmptyWorktable_State_Header;
                }
            }
            
            public static MessageKey CyclePipettorHead_Finished_Body_lbl {
                get {
                    return _CyclePipettorHead_Finished_Body_lbl;
                }
            }
            
            public static MessageKey CyclePipettorHead_Finished_Header_lbl {
                get {
                    return _CyclePipettorHead_Finished_Header_lbl;
                }
            }
            
            public static MessageKey CyclePipettorHead_Initial_Body {
                get {
                    return _CyclePipettorHead_Initial_Body;
                }
            }
            
            public static MessageKey CyclePipettorHead_Initial_Header {
                get {
                    return _CyclePipettorHead_Initial_Header;
                }
            }
            
            public static MessageKey CyclePipettorHead_InstrumentNotConnected_Body_txt {
                get {
                    return _CyclePipettorHead_InstrumentNotConnected_Body_txt;
                }
            }
            
            public static MessageKey CyclePipettorHead_InstrumentNotConnected_Header_txt {
                get {
                    return _CyclePipettorHead_InstrumentNotConnected_Header_txt;
                }
            }
            
            public static MessageKey CyclePipettorHead_LidOpen_Header {
                get {
                    return _CyclePipettorHead_LidOpen_Header;
                }
            }
            
            public static MessageKey CyclePipettorHead_LidOpenError_Body {
                get {
                    return _CyclePipettorHead_LidOpenError_Body;
                }
            }
            
            public static MessageKey CyclePipettorHead_StoppedTemplate_Body {
                get {
                    return _CyclePipettorHead_StoppedTemplate_Body;
                }
            }
            
            public static MessageKey CyclePipettorHead_StoppedTemplate_Header {
                get {
                    return _CyclePipettorHead_StoppedTemplate_Header;
                }
            }
            
            public static MessageKey ErrorDialog_HeaderName_lbl {
                get {
                    return _ErrorDialog_HeaderName_lbl;
                }
            }
            
            public static MessageKey ExitApplication_CannotExitAtTheMoment_Header_lbl {
                get {
                    return _ExitApplication_CannotExitAtTheMoment_Header_lbl;
                }
            }
            
            public static MessageKey ExitApplication_PopUp_Open_ConfirmationDialog_Body_lbl {
                get {
                    return _ExitApplication_PopUp_Open_ConfirmationDialog_Body_lbl;
                }
            }
            
            public static MessageKey ExtendedSaveFileDialog_EnterUNCPath_lbl {
                get {
                    return _ExtendedSaveFileDialog_EnterUNCPath_lbl;
                }
            }
            
            public static MessageKey ExtendedSaveFileDialog_FilePath_TabHdr_lbl {
                get {
                    return _ExtendedSaveFileDialog_FilePath_TabHdr_lbl;
                }
            }
            
            public static MessageKey ExtendedSaveFileDialog_InfoUNCPath_lbl {
                get {
                    return _ExtendedSaveFileDialog_InfoUNCPath_lbl;
                }
            }
            
            public static MessageKey ExtendedSaveFileDialog_TestUNCPath_lbl {
                get {
                    return _ExtendedSaveFileDialog_TestUNCPath_lbl;
                }
            }
            
            public static MessageKey ExtendedSaveFileDialog_UNCPath_Invalid_lbl {
                get {
                    return _ExtendedSaveFileDialog_UNCPath_Invalid_lbl;
                }
            }
            
            public static MessageKey ExtendedSaveFileDialog_UNCPath_TabHdr_lbl {
                get {
                    return _ExtendedSaveFileDialog_UNCPath_TabHdr_lbl;
                }
            }
            
            public static MessageKey ExtendedSaveFileDialog_UNCPath_Valid_lbl {
                get {
                    return _ExtendedSaveFileDialog_UNCPath_Valid_lbl;
                }
            }
            
            public static MessageKey FavoriteTemplate_ViewModel_AddToFavorite_lbl {
                get {
                    return _FavoriteTemplate_ViewModel_AddToFavorite_lbl;
                }
            }
            
            public static MessageKey FileDialog_InstrumentCalibration_lbl {
                get {
                    return _FileDialog_InstrumentCalibration_lbl;
                }
            }
            
            public static MessageKey FileDialog_LabwareCalibration_lbl {
                get {
                    return _FileDialog_LabwareCalibration_lbl;
                }
            }
            
            public static MessageKey FileDialog_LabwareSubItem_lbl {
                get {
                    return _FileDialog_LabwareSubItem_lbl;
                }
            }
            
            public static MessageKey FileDialog_LabwareSubItem_QCHT_lbl {
                get {
                    return _FileDialog_LabwareSubItem_QCHT_lbl;
                }
            }
            
            public static MessageKey FileDialog_VolumeCalibration_lbl {
                get {
                    return _FileDialog_VolumeCalibration_lbl;
                }
            }
            
            public static MessageKey FileOptions_Header_lbl {
                get {
                    return _FileOptions_Header_lbl;
                }
            }
            
            public static MessageKey FileOptions_Lock_lbl {
                get {
                    return _FileOptions_Lock_lbl;
                }
            }
            
            public static MessageKey FileOptions_ShortDesc_lbl {
                get {
                    return _FileOptions_ShortDesc_lbl;
                }
            }
            
            public static MessageKey Help {
                get {
                    return _Help;
                }
            }
            
            public static MessageKey Help_btn {
                get {
                    return _Help_btn;
                }
            }
            
            public static MessageKey HomeEnvironment_CreateExperimentWizardViewModel_DisplayName_lbl {
                get {
                    return _HomeEnvironment_CreateExperimentWizardViewModel_DisplayName_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_ExperimentByWizard_lbl {
                get {
                    return _HomeEnvironment_ExperimentByWizard_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_ExperimentFromTemplate_lbl {
                get {
                    return _HomeEnvironment_ExperimentFromTemplate_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_Favorite_AddToList_HeadLine_lbl {
                get {
                    return _HomeEnvironment_Favorite_AddToList_HeadLine_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_Favorite_OtherTemplate_btn {
                get {
                    return _HomeEnvironment_Favorite_OtherTemplate_btn;
                }
            }
            
            public static MessageKey HomeEnvironment_FavoriteTemplatesExperimentViewModel_DisplayName_lbl {
                get {
                    return _HomeEnvironment_FavoriteTemplatesExperimentViewModel_DisplayName_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_FileAlreardyInFavorites_lbl {
                get {
                    return _HomeEnvironment_FileAlreardyInFavorites_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_MenuExperimentAsTemplate_lbl {
                get {
                    return _HomeEnvironment_MenuExperimentAsTemplate_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_MenuExperimentFromTemplate_lbl {
                get {
                    return _HomeEnvironment_MenuExperimentFromTemplate_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_MenuOpenExperiment_lbl {
                get {
                    return _HomeEnvironment_MenuOpenExperiment_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_MenuRemoveExperiment_lbl {
                get {
                    return _HomeEnvironment_MenuRemoveExperiment_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_MenuRemoveExpFromRecent_lbl {
                get {
                    return _HomeEnvironment_MenuRemoveExpFromRecent_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_MenuRemoveTemplate {
                get {
                    return _HomeEnvironment_MenuRemoveTemplate;
                }
            }
            
            public static MessageKey HomeEnvironment_RecentExp_OtherExperiment_btn {
                get {
                    return _HomeEnvironment_RecentExp_OtherExperiment_btn;
                }
            }
            
            public static MessageKey HomeEnvironment_RecentExp_OtherExpOpenDialog_HeadLine_lbl {
                get {
                    return _HomeEnvironment_RecentExp_OtherExpOpenDialog_HeadLine_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_RecentExperimentsViewModel_DisplayName_lbl {
                get {
                    return _HomeEnvironment_RecentExperimentsViewModel_DisplayName_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_RecentListHeader_lbl {
                get {
                    return _HomeEnvironment_RecentListHeader_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_RemoveRecentFile_lbl {
                get {
                    return _HomeEnvironment_RemoveRecentFile_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_TitleCreateExperiment_lbl {
                get {
                    return _HomeEnvironment_TitleCreateExperiment_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_TitleFavoriteTemplates_lbl {
                get {
                    return _HomeEnvironment_TitleFavoriteTemplates_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_TitleRecentExperiments_lbl {
                get {
                    return _HomeEnvironment_TitleRecentExperiments_lbl;
                }
            }
            
            public static MessageKey HomeEnvironment_ViewModel_DisplayName_lbl {
                get {
                    return _HomeEnvironment_ViewModel_DisplayName_lbl;
                }
            }
            
            public static MessageKey HomeOptoAlignment_AxisFailed_Body {
                get {
                    return _HomeOptoAlignment_AxisFailed_Body;
                }
            }
            
            public static MessageKey HomeOptoAlignment_Failed_Body {
                get {
                    return _HomeOptoAlignment_Failed_Body;
                }
            }
            
            public static MessageKey HomeOptoAlignment_InitialState_Header {
                get {
                    return _HomeOptoAlignment_InitialState_Header;
                }
            }
            
            public static MessageKey HomeOptoAlignment_StepLabel {
                get {
                    return _HomeOptoAlignment_StepLabel;
                }
            }
            
            public static MessageKey HomeOptoAlignment_StoppedTemplate_Body {
                get {
                    return _HomeOptoAlignment_StoppedTemplate_Body;
                }
            }
            
            public static MessageKey HomeOptoAlignment_SystemTest {
                get {
                    return _HomeOptoAlignment_SystemTest;
                }
            }
            
            public static MessageKey Liquid_Level_Detection_Advice_lbl {
                get {
                    return _Liquid_Level_Detection_Advice_lbl;
                }
            }
            
            public static MessageKey Liquid_Level_Detection_MoveFast_lbl {
                get {
                    return _Liquid_Level_Detection_MoveFast_lbl;
                }
            }
            
            public static MessageKey Liquid_Level_Detection_MoveSlow_lbl {
                get {
                    return _Liquid_Level_Detection_MoveSlow_lbl;
                }
            }
            
            public static MessageKey Liquid_Level_Detection_MoveToHome_lbl {
                get {
                    return _Liquid_Level_Detection_MoveToHome_lbl;
                }
            }
            
            public static MessageKey LossOfSteps_StepLabel {
                get {
                    return _LossOfSteps_StepLabel;
                }
            }
            
            public static MessageKey LossOfSteps_SystemTest {
                get {
                    return _LossOfSteps_SystemTest;
                }
            }
            
            public static MessageKey Maintenance_HEPA_Filter_StepMarker_lbl {
                get {
                    return _Maintenance_HEPA_Filter_StepMarker_lbl;
                }
            }
            
            public static MessageKey Maintenance_HEPA_Filter_ViewModel_lbl {
                get {
                    return _Maintenance_HEPA_Filter_ViewModel_lbl;
                }
            }
        }
    }
}
