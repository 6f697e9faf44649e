namespace DraviTec.CoreApp.CommonDialogs.Resources {
    
    
    public partial class Labels {

        public static string Service_Maintenance_View_Header_title => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(63942), _resourceCulture);

        public static string Service_Movement_Axis_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64020), _resourceCulture);

        public static string Service_Movement_Enable_chk => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64074), _resourceCulture);

        public static string Service_Movement_GetTip_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64132), _resourceCulture);

        public static string Service_Movement_HomeAllAxis_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64190), _resourceCulture);

        public static string Service_Movement_P_Axis_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64258), _resourceCulture);

        public static string Service_Movement_PAxis_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64316), _resourceCulture);

        public static string Service_Movement_PerformTest_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64386), _resourceCulture);

        public static string Service_Movement_PipettorPosition_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64454), _resourceCulture);

        public static string Service_Movement_Result_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64546), _resourceCulture);

        public static string Service_Movement_XAxis_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64604), _resourceCulture);

        public static string Service_Movement_XY_Axis_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64674), _resourceCulture);

        public static string Service_Movement_YAxis_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64734), _resourceCulture);

        public static string Service_Movement_Z_Axis_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64804), _resourceCulture);

        public static string Service_Movement_ZAxis_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64862), _resourceCulture);

        public static string Service_Service_AuditTrail_Time_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(64932), _resourceCulture);

        public static string Service_StateMachine_Reuse_Cancel_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65006), _resourceCulture);

        public static string Service_StateMachine_Reuse_Done_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65084), _resourceCulture);

        public static string Service_StateMachine_Reuse_Restart_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65158), _resourceCulture);

        public static string Service_StateMachine_Reuse_Start_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65238), _resourceCulture);

        public static string Service_StateMachine_Reuse_Stop_btn =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65314), _resourceCulture);

        public static string Service_StressTest_CurrentIteration_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65388), _resourceCulture);

        public static string Service_StressTest_Header_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65470), _resourceCulture);

        public static string Service_StressTest_Iterations_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65532), _resourceCulture);

        public static string Service_StressTest_Start_btn =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65602), _resourceCulture);

        public static string Service_StressTest_Stop_btn =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65662), _resourceCulture);

        public static string Service_StressTest_TestDetails_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65720), _resourceCulture);

        public static string Service_SupportPackage_ApplyFilter_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65792), _resourceCulture);

        public static string Service_SupportPackage_EndDate_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65872), _resourceCulture);

        public static string Service_SupportPackage_ExportSelectedPackage_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(65944), _resourceCulture);

        public static string Service_SupportPackage_FilterOption_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66044), _resourceCulture);

        public static string Service_SupportPackage_LogFiles_txt => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66126), _resourceCulture);

        public static string Service_SupportPackage_ResetFilter_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66200), _resourceCulture);

        public static string Service_SupportPackage_StartDate_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66280), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromExperiment_DG_Date_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66356), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromExperiment_DG_ExperimentName_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66488), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromExperiment_DG_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(66640), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromExperiment_DG_Status_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66762), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromExperiment_DG_Time_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(66898), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromSystemCheck_DG_Date_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(67030), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromSystemCheck_DG_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(67164), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromSystemCheck_DG_Result_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(67288), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromSystemCheck_DG_TestName_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(67426), _resourceCulture);

        public static string Service_SupportPackage_SupportPackagesFromSystemCheck_DG_Time_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(67568), _resourceCulture);

        public static string Service_TroubleShootingTests_Advice_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(67702), _resourceCulture);

        public static string Service_TroubleshootingTests_ApplyVacuum_Button_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(67784), _resourceCulture);

        public static string Service_TroubleshootingTests_CurrentCarriagePosition_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(67890), _resourceCulture);

        public static string Service_TroubleshootingTests_CurrentPinchValvePosition_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(68006), _resourceCulture);

        public static string Service_TroubleshootingTests_CurrentPressure_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68126), _resourceCulture);

        public static string Service_TroubleshootingTests_CustomPressure_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68226), _resourceCulture);

        public static string Service_TroubleshootingTests_DG_Result_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68324), _resourceCulture);

        public static string Service_TroubleshootingTests_DG_Status_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68426), _resourceCulture);

        public static string Service_TroubleshootingTests_DG_Test_Header_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68528), _resourceCulture);

        public static string Service_TroubleshootingTests_Elution_Button_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68626), _resourceCulture);

        public static string Service_TroubleshootingTests_Home_Button_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68724), _resourceCulture);

        public static string Service_TroubleshootingTests_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68816), _resourceCulture);

        public static string Service_TroubleshootingTests_PumpEffort_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68884), _resourceCulture);

        public static string Service_TroubleshootingTests_PumpState_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(68974), _resourceCulture);

        public static string Service_TroubleshootingTests_Run_Button_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69062), _resourceCulture);

        public static string Service_TroubleshootingTests_Stop_Button_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69152), _resourceCulture);

        public static string Service_TroubleshootingTests_StopVacuum_Button_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69244), _resourceCulture);

        public static string Service_TroubleshootingTests_TargetPressure_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69348), _resourceCulture);

        public static string Service_TroubleshootingTests_Waste_Button_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69446), _resourceCulture);

        public static string Service_UnJam_Axis_Information_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69540), _resourceCulture);

        public static string Service_UV_Lamp_StartAndShutDown_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69612), _resourceCulture);

        public static string StartRun_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69688), _resourceCulture);

        public static string StepLoss_AxisFailed_Body =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69716), _resourceCulture);

        public static string StepLoss_ExceptionFailed_Body => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69768), _resourceCulture);

        public static string StepLoss_Failed_Body =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69830), _resourceCulture);

        public static string StepLoss_InitialState_Header =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69874), _resourceCulture);

        public static string StepLoss_StoppedTemplate_Body =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69934), _resourceCulture);

        public static string StopRun_btn => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(69996), _resourceCulture);

        public static string SupportPackage_SaveDialog_Caption_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70022), _resourceCulture);

        public static string TestSetup_ButtonInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70100), _resourceCulture);

        public static string TestSetup_ChannelingBlockTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70152), _resourceCulture);

        public static string TestSetup_DialogHeader_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70230), _resourceCulture);

        public static string TestSetup_ElutionChamberBleedDownTimeInfo_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70286), _resourceCulture);

        public static string TestSetup_ElutionChamberClearanceTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70380), _resourceCulture);

        public static string TestSetup_ElutionChamberVacuumTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70474), _resourceCulture);

        public static string TestSetup_OkButton_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70562), _resourceCulture);

        public static string TestSetup_OpenCircuitTestCompletelyLoadedInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70610), _resourceCulture);

        public static string TestSetup_OpenCircuitTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70712), _resourceCulture);

        public static string TestSetup_PlateDetectionTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70782), _resourceCulture);

        public static string TestSetup_QIAplateSealingOrPlateDetectionTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70858), _resourceCulture);

        public static string TestSetup_SkipTest_Btn_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(70968), _resourceCulture);

        public static string TestSetup_StartTest_Btn_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71024), _resourceCulture);

        public static string TestSetup_Stop_Btn_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71082), _resourceCulture);

        public static string TestSetup_TransferCarriageMoveTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71130), _resourceCulture);

        public static string TestSetup_TransferCarriagePostElutionShakeAndMoveTestInfo_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(71218), _resourceCulture);

        public static string TestSetup_VacuumCalibrationAndTransferCarriageSealingTestInfo_lbl => ResourceManager
                    .GetString(global::StringDecryptor.Decrypt(71344), _resourceCulture);

        public static string TestSetup_WasteBottleAndPolycapFilterSealingTest_PostTestInfo_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71478), _resourceCulture);

        public static string TestSetup_WasteBottleAndPolycapFilterSealingTestInfo_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71612), _resourceCulture);

        public static string TestSetup_WasteChamberBleedDownTimeInfo_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71728), _resourceCulture);

        public static string TestSetup_WasteChamberVacuumTestInfo_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71818), _resourceCulture);

        public static string UTCDateFormat_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71902), _resourceCulture);

        public static string UV_Lamp_StepLabel_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71940), _resourceCulture);

        public static string UV_Lamp_ViewModel_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(71986), _resourceCulture);

        public static string Warning_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(72032), _resourceCulture);

        public static string WarningDialog_lbl =>
            ResourceManager.GetString(
                global::StringDecryptor.Decrypt(72058), _resourceCulture);

        public static string XAxis_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(72096), _resourceCulture);

        public static string YAxis_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(72118), _resourceCulture);

        public static string ZAxis_lbl => ResourceManager.GetString(
                global::StringDecryptor.Decrypt(72140), _resourceCulture);
    }
}
