namespace DraviTec.CoreApp.CommonDialogs.Resources 
{
    using System.Resources;
    using System.ComponentModel;
    using System.Globalization;
    using System.Threading;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Internationalization;


    #region Class Messages
    /// <summary>
    /// Contains all message resource strings of the common dialogs.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode]
    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    public partial class Messages
    {

        #region Private Fields
        private static ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static CultureInfo _resourceCulture;
        #endregion Private Fields

        #region Construction
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages()
        {
        }
        #endregion Construction

        #region Public Properties
        public static object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            Interlocked.Exchange(ref _resourceManager, new ResourceManager("DraviTec.CoreApp.CommonDialogs.Resources.Messages", typeof(Messages).Assembly));
                        }
                    }
                    finally
                    {
                        Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }
        #endregion Public Properties

        #region Public Types

        /// <summary>
        /// List of resource names used by this resource class.
        /// </summary>
        public class ResourceNames
        {
            public const string Advance_StressTest_Iteration_Empty_msg                      = "Advance_StressTest_Iteration_Empty_msg";
            public const string Advance_StressTest_Iteration_Positive_msg                   = "Advance_StressTest_Iteration_Positive_msg";
            public const string Application_Close_AuditTrail_msg                            = "Application_Close_AuditTrail_msg";
            public const string Application_Close_NoUser_msg                                = "Application_Close_NoUser_msg";
            public const string ApplicationClose_Experiment_UnSave_msg                      = "ApplicationClose_Experiment_UnSave_msg";
            public const string ApplicationClose_NoActiveRun_NoUnSavedData_msg              = "ApplicationClose_NoActiveRun_NoUnSavedData_msg";
            public const string AuditTrailTable_UserName                                    = "AuditTrailTable_UserName";
            public const string BusyDialog_Caption                                          = "BusyDialog_Caption";
            public const string BusyDialog_UVLamp_CloseApplication                          = "BusyDialog_UVLamp_CloseApplication";
            public const string Calibration_TipEjector_TipEjection_msg                      = "Calibration_TipEjector_TipEjection_msg";
            public const string Calibration_TipRackCalib_Unsaved_msg                        = "Calibration_TipRackCalib_Unsaved_msg";
            public const string Calibration_Volume_PipettorId_Empty_msg                     = "Calibration_Volume_PipettorId_Empty_msg";
            public const string Calibration_Volume_PipettorId_Improper_NewFormat_msg        = "Calibration_Volume_PipettorId_Improper_NewFormat_msg";
            public const string Calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg= "Calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg";
            public const string Calibration_Volume_PipettorId_Improper_OldFormat_msg        = "Calibration_Volume_PipettorId_Improper_OldFormat_msg";
            public const string CheckVaccum_ShortInfo_msg                                   = "CheckVaccum_ShortInfo_msg";
            public const string CheckVaccum_StopRun_wrn                                     = "CheckVaccum_StopRun_wrn";
            public const string Configuration_Calibratin_CloseButton_IncompleteCalibration_msg= "Configuration_Calibratin_CloseButton_IncompleteCalibration_msg";
            public const string Configuration_Calibratin_Labware_DeleteWorklist             = "Configuration_Calibratin_Labware_DeleteWorklist";
            public const string Configuration_Calibratin_Labware_WorkListItemExist_msg      = "Configuration_Calibratin_Labware_WorkListItemExist_msg";
            public const string Configuration_Calibratin_Labware_WorkListt_msg              = "Configuration_Calibratin_Labware_WorkListt_msg";
            public const string Configuration_Perform                                       = "Configuration_Perform";
            public const string Confirmation                                                = "Confirmation";
            public const string Confirmation_msg                                            = "Confirmation_msg";
            public const string CoreApplication_SafeShutdown                                = "CoreApplication_SafeShutdown";
            public const string CreatedReport_AuditTrail_msg                                = "CreatedReport_AuditTrail_msg";
            public const string Enum_TestName_ChannelingBlockTest                           = "Enum_TestName_ChannelingBlockTest";
            public const string Enum_TestName_ElutionChamberBleedDownTime                   = "Enum_TestName_ElutionChamberBleedDownTime";
            public const string Enum_TestName_ElutionChamberClearanceTestElutionSide        = "Enum_TestName_ElutionChamberClearanceTestElutionSide";
            public const string Enum_TestName_ElutionChamberVacuumTest                      = "Enum_TestName_ElutionChamberVacuumTest";
            public const string Enum_TestName_OpenCircuitTest                               = "Enum_TestName_OpenCircuitTest";
            public const string Enum_TestName_OpenCircuitTestCompletelyLoaded               = "Enum_TestName_OpenCircuitTestCompletelyLoaded";
            public const string Enum_TestName_PlateDetectionTest                            = "Enum_TestName_PlateDetectionTest";
            public const string Enum_TestName_QIAplateSealingOrPlateDetectionTest           = "Enum_TestName_QIAplateSealingOrPlateDetectionTest";
            public const string Enum_TestName_TransferCarriageMoveTest                      = "Enum_TestName_TransferCarriageMoveTest";
            public const string Enum_TestName_TransferCarriagePostElutionShakeAndMoveTest   = "Enum_TestName_TransferCarriagePostElutionShakeAndMoveTest";
            public const string Enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest= "Enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest";
            public const string Enum_TestName_WasteBottleAndPolycapFilterSealingTest        = "Enum_TestName_WasteBottleAndPolycapFilterSealingTest";
            public const string Enum_TestName_WasteChamberBleedDownTime                     = "Enum_TestName_WasteChamberBleedDownTime";
            public const string Enum_TestName_WasteChamberVacuumTest                        = "Enum_TestName_WasteChamberVacuumTest";
            public const string Enum_TestResult_Failed                                      = "Enum_TestResult_Failed";
            public const string Enum_TestResult_Passed                                      = "Enum_TestResult_Passed";
            public const string Enum_TestStatus_Completed                                   = "Enum_TestStatus_Completed";
            public const string Enum_TestStatus_Pending                                     = "Enum_TestStatus_Pending";
            public const string Enum_TestStatus_Running                                     = "Enum_TestStatus_Running";
            public const string Enum_TestStatus_Skipped                                     = "Enum_TestStatus_Skipped";
            public const string Enum_TestStatus_Stopped                                     = "Enum_TestStatus_Stopped";
            public const string Error                                                       = "Error";
            public const string FavoriteTemplate_NotExists_msg                              = "FavoriteTemplate_NotExists_msg";
            public const string Information_msg                                             = "Information_msg";
            public const string LabwareStep_FetchLabwareData_msg                            = "LabwareStep_FetchLabwareData_msg";
            public const string Maintenance_Acknowledge_Fail_AuditTrail_msg                 = "Maintenance_Acknowledge_Fail_AuditTrail_msg";
            public const string Maintenance_Acknowledge_Success_AuditTrail_msg              = "Maintenance_Acknowledge_Success_AuditTrail_msg";
            public const string Maintenance_HEPA_Filter_Fail_msg                            = "Maintenance_HEPA_Filter_Fail_msg";
            public const string Maintenance_HEPA_Filter_Success_msg                         = "Maintenance_HEPA_Filter_Success_msg";
            public const string Maintenance_Vacuum_Filter_Fail_msg                          = "Maintenance_Vacuum_Filter_Fail_msg";
            public const string Maintenance_Vacuum_Filter_Success_msg                       = "Maintenance_Vacuum_Filter_Success_msg";
            public const string Move_Confirmation_msg                                       = "Move_Confirmation_msg";
            public const string OptoAlignment_Failed_msg                                    = "OptoAlignment_Failed_msg";
            public const string OptoAlignment_msg                                           = "OptoAlignment_msg";
            public const string OptoAlignment_Passed_msg                                    = "OptoAlignment_Passed_msg";
            public const string RecentExperiment_FileNotExists_msg                          = "RecentExperiment_FileNotExists_msg";
            public const string RecentExperiment_Menu_CreateTemplate_Open_msg              = "RecentExperiment_Menu_CreateTemplate_Open_msg";
            public const string RecentTemplate_FileExists_msg                               = "RecentTemplate_FileExists_msg";
            public const string ResetUsageCount_Confimation_msg                             = "ResetUsageCount_Confimation_msg";
            public const string SaveFileDialog_FileExists_msg                               = "SaveFileDialog_FileExists_msg";
            public const string Service_Maintenance_AckView_NoAcknowledgement_msg           = "Service_Maintenance_AckView_NoAcknowledgement_msg";
            public const string SupportPackage_InvalidEnddate_msg                           = "SupportPackage_InvalidEnddate_msg";
            public const string SupportPackage_InvalidStartAndEndDate_msg                   = "SupportPackage_InvalidStartAndEndDate_msg";
            public const string SupportPackage_InvalidStartdate_msg                         = "SupportPackage_InvalidStartdate_msg";
            public const string SystemTest_Failed_AuditTrail_msg                            = "SystemTest_Failed_AuditTrail_msg";
            public const string SystemTest_Finish_AuditTrail_msg                            = "SystemTest_Finish_AuditTrail_msg";
            public const string SystemTest_Start_AuditTrail_msg                             = "SystemTest_Start_AuditTrail_msg";
            public const string SystemTest_Stop_AuditTrail_msg                              = "SystemTest_Stop_AuditTrail_msg";
            public const string SystemTest_StoppedBySystem_AuditTrail_msg                   = "SystemTest_StoppedBySystem_AuditTrail_msg";
            public const string Volume_InconsistentValue_msg                                = "Volume_InconsistentValue_msg";
        
        #region Construction

            #region Public Member

            /// <summary>
            /// Initializes a new instance of ResourceNames.
            /// </summary>
            public ResourceNames()
            {
            }
            #endregion Public Methods
        #endregion Construction
        }
        #endregion Public Types

        #region Public Members

        #region Public Resources
        public static string Advance_StressTest_Iteration_Empty_msg
        {
            get
            {
                return ResourceManager.GetString("Advance_StressTest_Iteration_Empty_msg", _resourceCulture);
            }
        }
        
        public static string Advance_StressTest_Iteration_Positive_msg
        {
            get
            {
                return ResourceManager.GetString("Advance_StressTest_Iteration_Positive_msg", _resourceCulture);
            }
        }
        
        public static string Application_Close_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("Application_Close_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string Application_Close_NoUser_msg
        {
            get
            {
                return ResourceManager.GetString("Application_Close_NoUser_msg", _resourceCulture);
            }
        }
        
        public static string ApplicationClose_Experiment_UnSave_msg
        {
            get
            {
                return ResourceManager.GetString("ApplicationClose_Experiment_UnSave_msg", _resourceCulture);
            }
        }
        
        public static string ApplicationClose_NoActiveRun_NoUnSavedData_msg
        {
            get
            {
                return ResourceManager.GetString("ApplicationClose_NoActiveRun_NoUnSavedData_msg", _resourceCulture);
            }
        }
        
        public static string AuditTrailTable_UserName
        {
            get
            {
                return ResourceManager.GetString("AuditTrailTable_UserName", _resourceCulture);
            }
        }
        
        public static string BusyDialog_Caption
        {
            get
            {
                return ResourceManager.GetString("BusyDialog_Caption", _resourceCulture);
            }
        }
        
        public static string BusyDialog_UVLamp_CloseApplication
        {
            get
            {
                return ResourceManager.GetString("BusyDialog_UVLamp_CloseApplication", _resourceCulture);
            }
        }
        
        public static string Calibration_TipEjector_TipEjection_msg
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipEjector_TipEjection_msg", _resourceCulture);
            }
        }
        
        public static string Calibration_TipRackCalib_Unsaved_msg
        {
            get
            {
                return ResourceManager.GetString("Calibration_TipRackCalib_Unsaved_msg", _resourceCulture);
            }
        }
        
        public static string Calibration_Volume_PipettorId_Empty_msg
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_PipettorId_Empty_msg", _resourceCulture);
            }
        }
        
        public static string Calibration_Volume_PipettorId_Improper_NewFormat_msg
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_PipettorId_Improper_NewFormat_msg", _resourceCulture);
            }
        }
        
        public static string Calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg", _resourceCulture);
            }
        }
        
        public static string Calibration_Volume_PipettorId_Improper_OldFormat_msg
        {
            get
            {
                return ResourceManager.GetString("Calibration_Volume_PipettorId_Improper_OldFormat_msg", _resourceCulture);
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
        
        public static string Configuration_Calibratin_CloseButton_IncompleteCalibration_msg
        {
            get
            {
                return ResourceManager.GetString("Configuration_Calibratin_CloseButton_IncompleteCalibration_msg", _resourceCulture);
            }
        }
        
        public static string Configuration_Calibratin_Labware_DeleteWorklist
        {
            get
            {
                return ResourceManager.GetString("Configuration_Calibratin_Labware_DeleteWorklist", _resourceCulture);
            }
        }
        
        public static string Configuration_Calibratin_Labware_WorkListItemExist_msg
        {
            get
            {
                return ResourceManager.GetString("Configuration_Calibratin_Labware_WorkListItemExist_msg", _resourceCulture);
            }
        }
        
        public static string Configuration_Calibratin_Labware_WorkListt_msg
        {
            get
            {
                return ResourceManager.GetString("Configuration_Calibratin_Labware_WorkListt_msg", _resourceCulture);
            }
        }
        
        public static string Configuration_Perform
        {
            get
            {
                return ResourceManager.GetString("Configuration_Perform", _resourceCulture);
            }
        }
        
        public static string Confirmation
        {
            get
            {
                return ResourceManager.GetString("Confirmation", _resourceCulture);
            }
        }
        
        public static string Confirmation_msg
        {
            get
            {
                return ResourceManager.GetString("Confirmation_msg", _resourceCulture);
            }
        }
        
        public static string CoreApplication_SafeShutdown
        {
            get
            {
                return ResourceManager.GetString("CoreApplication_SafeShutdown", _resourceCulture);
            }
        }
        
        public static string CreatedReport_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("CreatedReport_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_ChannelingBlockTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_ChannelingBlockTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_ElutionChamberBleedDownTime
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_ElutionChamberBleedDownTime", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_ElutionChamberClearanceTestElutionSide
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_ElutionChamberClearanceTestElutionSide", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_ElutionChamberVacuumTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_ElutionChamberVacuumTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_OpenCircuitTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_OpenCircuitTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_OpenCircuitTestCompletelyLoaded
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_OpenCircuitTestCompletelyLoaded", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_PlateDetectionTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_PlateDetectionTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_QIAplateSealingOrPlateDetectionTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_QIAplateSealingOrPlateDetectionTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_TransferCarriageMoveTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_TransferCarriageMoveTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_TransferCarriagePostElutionShakeAndMoveTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_TransferCarriagePostElutionShakeAndMoveTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_WasteBottleAndPolycapFilterSealingTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_WasteBottleAndPolycapFilterSealingTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_WasteChamberBleedDownTime
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_WasteChamberBleedDownTime", _resourceCulture);
            }
        }
        
        public static string Enum_TestName_WasteChamberVacuumTest
        {
            get
            {
                return ResourceManager.GetString("Enum_TestName_WasteChamberVacuumTest", _resourceCulture);
            }
        }
        
        public static string Enum_TestResult_Failed
        {
            get
            {
                return ResourceManager.GetString("Enum_TestResult_Failed", _resourceCulture);
            }
        }
        
        public static string Enum_TestResult_Passed
        {
            get
            {
                return ResourceManager.GetString("Enum_TestResult_Passed", _resourceCulture);
            }
        }
        
        public static string Enum_TestStatus_Completed
        {
            get
            {
                return ResourceManager.GetString("Enum_TestStatus_Completed", _resourceCulture);
            }
        }
        
        public static string Enum_TestStatus_Pending
        {
            get
            {
                return ResourceManager.GetString("Enum_TestStatus_Pending", _resourceCulture);
            }
        }
        
        public static string Enum_TestStatus_Running
        {
            get
            {
                return ResourceManager.GetString("Enum_TestStatus_Running", _resourceCulture);
            }
        }
        
        public static string Enum_TestStatus_Skipped
        {
            get
            {
                return ResourceManager.GetString("Enum_TestStatus_Skipped", _resourceCulture);
            }
        }
        
        public static string Enum_TestStatus_Stopped
        {
            get
            {
                return ResourceManager.GetString("Enum_TestStatus_Stopped", _resourceCulture);
            }
        }
        
        public static string Error
        {
            get
            {
                return ResourceManager.GetString("Error", _resourceCulture);
            }
        }
        
        public static string FavoriteTemplate_NotExists_msg
        {
            get
            {
                return ResourceManager.GetString("FavoriteTemplate_NotExists_msg", _resourceCulture);
            }
        }
        
        public static string Information_msg
        {
            get
            {
                return ResourceManager.GetString("Information_msg", _resourceCulture);
            }
        }
        
        public static string LabwareStep_FetchLabwareData_msg
        {
            get
            {
                return ResourceManager.GetString("LabwareStep_FetchLabwareData_msg", _resourceCulture);
            }
        }
        
        public static string Maintenance_Acknowledge_Fail_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("Maintenance_Acknowledge_Fail_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string Maintenance_Acknowledge_Success_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("Maintenance_Acknowledge_Success_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string Maintenance_HEPA_Filter_Fail_msg
        {
            get
            {
                return ResourceManager.GetString("Maintenance_HEPA_Filter_Fail_msg", _resourceCulture);
            }
        }
        
        public static string Maintenance_HEPA_Filter_Success_msg
        {
            get
            {
                return ResourceManager.GetString("Maintenance_HEPA_Filter_Success_msg", _resourceCulture);
            }
        }
        
        public static string Maintenance_Vacuum_Filter_Fail_msg
        {
            get
            {
                return ResourceManager.GetString("Maintenance_Vacuum_Filter_Fail_msg", _resourceCulture);
            }
        }
        
        public static string Maintenance_Vacuum_Filter_Success_msg
        {
            get
            {
                return ResourceManager.GetString("Maintenance_Vacuum_Filter_Success_msg", _resourceCulture);
            }
        }
        
        public static string Move_Confirmation_msg
        {
            get
            {
                return ResourceManager.GetString("Move_Confirmation_msg", _resourceCulture);
            }
        }
        
        public static string OptoAlignment_Failed_msg
        {
            get
            {
                return ResourceManager.GetString("OptoAlignment_Failed_msg", _resourceCulture);
            }
        }
        
        public static string OptoAlignment_msg
        {
            get
            {
                return ResourceManager.GetString("OptoAlignment_msg", _resourceCulture);
            }
        }
        
        public static string OptoAlignment_Passed_msg
        {
            get
            {
                return ResourceManager.GetString("OptoAlignment_Passed_msg", _resourceCulture);
            }
        }
        
        public static string RecentExperiment_FileNotExists_msg
        {
            get
            {
                return ResourceManager.GetString("RecentExperiment_FileNotExists_msg", _resourceCulture);
            }
        }
        
        public static string RecentExperiment_Menu_CreateTemplate_Open_msg
        {
            get
            {
                return ResourceManager.GetString("RecentExperiment_Menu_CreateTemplate_Open_msg", _resourceCulture);
            }
        }
        
        public static string RecentTemplate_FileExists_msg
        {
            get
            {
                return ResourceManager.GetString("RecentTemplate_FileExists_msg", _resourceCulture);
            }
        }
        
        public static string ResetUsageCount_Confimation_msg
        {
            get
            {
                return ResourceManager.GetString("ResetUsageCount_Confimation_msg", _resourceCulture);
            }
        }
        
        public static string SaveFileDialog_FileExists_msg
        {
            get
            {
                return ResourceManager.GetString("SaveFileDialog_FileExists_msg", _resourceCulture);
            }
        }
        
        public static string Service_Maintenance_AckView_NoAcknowledgement_msg
        {
            get
            {
                return ResourceManager.GetString("Service_Maintenance_AckView_NoAcknowledgement_msg", _resourceCulture);
            }
        }
        
        public static string SupportPackage_InvalidEnddate_msg
        {
            get
            {
                return ResourceManager.GetString("SupportPackage_InvalidEnddate_msg", _resourceCulture);
            }
        }
        
        public static string SupportPackage_InvalidStartAndEndDate_msg
        {
            get
            {
                return ResourceManager.GetString("SupportPackage_InvalidStartAndEndDate_msg", _resourceCulture);
            }
        }
        
        public static string SupportPackage_InvalidStartdate_msg
        {
            get
            {
                return ResourceManager.GetString("SupportPackage_InvalidStartdate_msg", _resourceCulture);
            }
        }
        
        public static string SystemTest_Failed_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("SystemTest_Failed_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string SystemTest_Finish_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("SystemTest_Finish_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string SystemTest_Start_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("SystemTest_Start_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string SystemTest_Stop_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("SystemTest_Stop_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string SystemTest_StoppedBySystem_AuditTrail_msg
        {
            get
            {
                return ResourceManager.GetString("SystemTest_StoppedBySystem_AuditTrail_msg", _resourceCulture);
            }
        }
        
        public static string Volume_InconsistentValue_msg
        {
            get
            {
                return ResourceManager.GetString("Volume_InconsistentValue_msg", _resourceCulture);
            }
        }
        #endregion Public Resources
        #endregion Public Members

        #region Public Types

        /// <summary>
        /// List of MessageKeys defining all externalized items.
        /// </summary>
        public partial class MessageKeys 
        {
        
        #region Construction

            #region Public Member
        
            /// <summary>
            /// Initializes a new instance of MessageKeys.
            /// </summary>
            public MessageKeys()
            {
            }
            #endregion Public Members
        #endregion Construction

            #region Private Fields
            private static MessageKey _error = new MessageKey(Messages.ResourceManager, "Error", 2390026);
            private static MessageKey _advance_StressTest_Iteration_Empty_msg = new MessageKey(Messages.ResourceManager, "Advance_StressTest_Iteration_Empty_msg", 2390043);
            private static MessageKey _advance_StressTest_Iteration_Positive_msg = new MessageKey(Messages.ResourceManager, "Advance_StressTest_Iteration_Positive_msg", 2390044);
            private static MessageKey _application_Close_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "Application_Close_AuditTrail_msg", 2390055);
            private static MessageKey _application_Close_NoUser_msg = new MessageKey(Messages.ResourceManager, "Application_Close_NoUser_msg", 2390056);
            private static MessageKey _applicationClose_Experiment_UnSave_msg = new MessageKey(Messages.ResourceManager, "ApplicationClose_Experiment_UnSave_msg", 2390027);
            private static MessageKey _applicationClose_NoActiveRun_NoUnSavedData_msg = new MessageKey(Messages.ResourceManager, "ApplicationClose_NoActiveRun_NoUnSavedData_msg", 2390028);
            private static MessageKey _auditTrailTable_UserName = new MessageKey(Messages.ResourceManager, "AuditTrailTable_UserName", 2390045);
            private static MessageKey _busyDialog_Caption = new MessageKey(Messages.ResourceManager, "BusyDialog_Caption", 2390031);
            private static MessageKey _busyDialog_UVLamp_CloseApplication = new MessageKey(Messages.ResourceManager, "BusyDialog_UVLamp_CloseApplication", 2390032);
            private static MessageKey _calibration_TipEjector_TipEjection_msg = new MessageKey(Messages.ResourceManager, "Calibration_TipEjector_TipEjection_msg", 2390004);
            private static MessageKey _calibration_TipRackCalib_Unsaved_msg = new MessageKey(Messages.ResourceManager, "Calibration_TipRackCalib_Unsaved_msg", 2390003);
            private static MessageKey _calibration_Volume_PipettorId_Empty_msg = new MessageKey(Messages.ResourceManager, "Calibration_Volume_PipettorId_Empty_msg", 2390008);
            private static MessageKey _calibration_Volume_PipettorId_Improper_NewFormat_msg = new MessageKey(Messages.ResourceManager, "Calibration_Volume_PipettorId_Improper_NewFormat_msg", 2390017);
            private static MessageKey _calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg = new MessageKey(Messages.ResourceManager, "Calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg", 2390018);
            private static MessageKey _calibration_Volume_PipettorId_Improper_OldFormat_msg = new MessageKey(Messages.ResourceManager, "Calibration_Volume_PipettorId_Improper_OldFormat_msg", 2390016);
            private static MessageKey _checkVaccum_ShortInfo_msg = new MessageKey(Messages.ResourceManager, "CheckVaccum_ShortInfo_msg", 2390020);
            private static MessageKey _checkVaccum_StopRun_wrn = new MessageKey(Messages.ResourceManager, "CheckVaccum_StopRun_wrn", 2390021);
            private static MessageKey _configuration_Calibratin_CloseButton_IncompleteCalibration_msg = new MessageKey(Messages.ResourceManager, "Configuration_Calibratin_CloseButton_IncompleteCalibration_msg", 2390005);
            private static MessageKey _configuration_Calibratin_Labware_DeleteWorklist = new MessageKey(Messages.ResourceManager, "Configuration_Calibratin_Labware_DeleteWorklist", 2390001);
            private static MessageKey _configuration_Calibratin_Labware_WorkListItemExist_msg = new MessageKey(Messages.ResourceManager, "Configuration_Calibratin_Labware_WorkListItemExist_msg", 2390006);
            private static MessageKey _configuration_Calibratin_Labware_WorkListt_msg = new MessageKey(Messages.ResourceManager, "Configuration_Calibratin_Labware_WorkListt_msg", 2390007);
            private static MessageKey _configuration_Perform = new MessageKey(Messages.ResourceManager, "Configuration_Perform", 2390000);
            private static MessageKey _confirmation = new MessageKey(Messages.ResourceManager, "Confirmation", 2390022);
            private static MessageKey _confirmation_msg = new MessageKey(Messages.ResourceManager, "Confirmation_msg", 2390002);
            private static MessageKey _coreApplication_SafeShutdown = new MessageKey(Messages.ResourceManager, "CoreApplication_SafeShutdown", 2390029);
            private static MessageKey _createdReport_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "CreatedReport_AuditTrail_msg", 2390046);
            private static MessageKey _enum_TestName_ChannelingBlockTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_ChannelingBlockTest", 2390059);
            private static MessageKey _enum_TestName_ElutionChamberBleedDownTime = new MessageKey(Messages.ResourceManager, "Enum_TestName_ElutionChamberBleedDownTime", 2390060);
            private static MessageKey _enum_TestName_ElutionChamberClearanceTestElutionSide = new MessageKey(Messages.ResourceManager, "Enum_TestName_ElutionChamberClearanceTestElutionSide", 2390061);
            private static MessageKey _enum_TestName_ElutionChamberVacuumTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_ElutionChamberVacuumTest", 2390062);
            private static MessageKey _enum_TestName_OpenCircuitTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_OpenCircuitTest", 2390063);
            private static MessageKey _enum_TestName_OpenCircuitTestCompletelyLoaded = new MessageKey(Messages.ResourceManager, "Enum_TestName_OpenCircuitTestCompletelyLoaded", 2390064);
            private static MessageKey _enum_TestName_PlateDetectionTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_PlateDetectionTest", 2390065);
            private static MessageKey _enum_TestName_QIAplateSealingOrPlateDetectionTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_QIAplateSealingOrPlateDetectionTest", 2390066);
            private static MessageKey _enum_TestName_TransferCarriageMoveTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_TransferCarriageMoveTest", 2390067);
            private static MessageKey _enum_TestName_TransferCarriagePostElutionShakeAndMoveTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_TransferCarriagePostElutionShakeAndMoveTest", 2390068);
            private static MessageKey _enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest", 2390069);
            private static MessageKey _enum_TestName_WasteBottleAndPolycapFilterSealingTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_WasteBottleAndPolycapFilterSealingTest", 2390070);
            private static MessageKey _enum_TestName_WasteChamberBleedDownTime = new MessageKey(Messages.ResourceManager, "Enum_TestName_WasteChamberBleedDownTime", 2390071);
            private static MessageKey _enum_TestName_WasteChamberVacuumTest = new MessageKey(Messages.ResourceManager, "Enum_TestName_WasteChamberVacuumTest", 2390072);
            private static MessageKey _enum_TestResult_Failed = new MessageKey(Messages.ResourceManager, "Enum_TestResult_Failed", 2390073);
            private static MessageKey _enum_TestResult_Passed = new MessageKey(Messages.ResourceManager, "Enum_TestResult_Passed", 2390074);
            private static MessageKey _enum_TestStatus_Completed = new MessageKey(Messages.ResourceManager, "Enum_TestStatus_Completed", 2390075);
            private static MessageKey _enum_TestStatus_Pending = new MessageKey(Messages.ResourceManager, "Enum_TestStatus_Pending", 2390079);
            private static MessageKey _enum_TestStatus_Running = new MessageKey(Messages.ResourceManager, "Enum_TestStatus_Running", 2390076);
            private static MessageKey _enum_TestStatus_Skipped = new MessageKey(Messages.ResourceManager, "Enum_TestStatus_Skipped", 2390077);
            private static MessageKey _enum_TestStatus_Stopped = new MessageKey(Messages.ResourceManager, "Enum_TestStatus_Stopped", 2390078);
            private static MessageKey _favoriteTemplate_NotExists_msg = new MessageKey(Messages.ResourceManager, "FavoriteTemplate_NotExists_msg", 2390012);
            private static MessageKey _information_msg = new MessageKey(Messages.ResourceManager, "Information_msg", 2390014);
            private static MessageKey _labwareStep_FetchLabwareData_msg = new MessageKey(Messages.ResourceManager, "LabwareStep_FetchLabwareData_msg", 2390042);
            private static MessageKey _maintenance_Acknowledge_Fail_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "Maintenance_Acknowledge_Fail_AuditTrail_msg", 2390053);
            private static MessageKey _maintenance_Acknowledge_Success_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "Maintenance_Acknowledge_Success_AuditTrail_msg", 2390052);
            private static MessageKey _maintenance_HEPA_Filter_Fail_msg = new MessageKey(Messages.ResourceManager, "Maintenance_HEPA_Filter_Fail_msg", 2390049);
            private static MessageKey _maintenance_HEPA_Filter_Success_msg = new MessageKey(Messages.ResourceManager, "Maintenance_HEPA_Filter_Success_msg", 2390048);
            private static MessageKey _maintenance_Vacuum_Filter_Fail_msg = new MessageKey(Messages.ResourceManager, "Maintenance_Vacuum_Filter_Fail_msg", 2390051);
            private static MessageKey _maintenance_Vacuum_Filter_Success_msg = new MessageKey(Messages.ResourceManager, "Maintenance_Vacuum_Filter_Success_msg", 2390050);
            private static MessageKey _move_Confirmation_msg = new MessageKey(Messages.ResourceManager, "Move_Confirmation_msg", 2390009);
            private static MessageKey _optoAlignment_Failed_msg = new MessageKey(Messages.ResourceManager, "OptoAlignment_Failed_msg", 2390041);
            private static MessageKey _optoAlignment_msg = new MessageKey(Messages.ResourceManager, "OptoAlignment_msg", 2390057);
            private static MessageKey _optoAlignment_Passed_msg = new MessageKey(Messages.ResourceManager, "OptoAlignment_Passed_msg", 2390040);
            private static MessageKey _recentExperiment_FileNotExists_msg = new MessageKey(Messages.ResourceManager, "RecentExperiment_FileNotExists_msg", 2390011);
            private static MessageKey _recentExperiment_Menu_CreateTemplate_Open_msg = new MessageKey(Messages.ResourceManager, "RecentExperiment_Menu_CreateTemplate_Open_msg", 2390013);
            private static MessageKey _recentTemplate_FileExists_msg = new MessageKey(Messages.ResourceManager, "RecentTemplate_FileExists_msg", 2390010);
            private static MessageKey _resetUsageCount_Confimation_msg = new MessageKey(Messages.ResourceManager, "ResetUsageCount_Confimation_msg", 2390038);
            private static MessageKey _saveFileDialog_FileExists_msg = new MessageKey(Messages.ResourceManager, "SaveFileDialog_FileExists_msg", 2390058);
            private static MessageKey _service_Maintenance_AckView_NoAcknowledgement_msg = new MessageKey(Messages.ResourceManager, "Service_Maintenance_AckView_NoAcknowledgement_msg", 2390030);
            private static MessageKey _supportPackage_InvalidEnddate_msg = new MessageKey(Messages.ResourceManager, "SupportPackage_InvalidEnddate_msg", 2390023);
            private static MessageKey _supportPackage_InvalidStartAndEndDate_msg = new MessageKey(Messages.ResourceManager, "SupportPackage_InvalidStartAndEndDate_msg", 2390025);
            private static MessageKey _supportPackage_InvalidStartdate_msg = new MessageKey(Messages.ResourceManager, "SupportPackage_InvalidStartdate_msg", 2390024);
            private static MessageKey _systemTest_Failed_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "SystemTest_Failed_AuditTrail_msg", 2390036);
            private static MessageKey _systemTest_Finish_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "SystemTest_Finish_AuditTrail_msg", 2390034);
            private static MessageKey _systemTest_Start_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "SystemTest_Start_AuditTrail_msg", 2390033);
            private static MessageKey _systemTest_Stop_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "SystemTest_Stop_AuditTrail_msg", 2390035);
            private static MessageKey _systemTest_StoppedBySystem_AuditTrail_msg = new MessageKey(Messages.ResourceManager, "SystemTest_StoppedBySystem_AuditTrail_msg", 2390037);
            private static MessageKey _volume_InconsistentValue_msg = new MessageKey(Messages.ResourceManager, "Volume_InconsistentValue_msg", 2390019);

            #endregion Private Fields

            #region Public Properties

            #region

            public static MessageKey Advance_StressTest_Iteration_Empty_msg
            { 
                get
                {
                    return _advance_StressTest_Iteration_Empty_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Advance_StressTest_Iteration_Positive_msg
            { 
                get
                {
                    return _advance_StressTest_Iteration_Positive_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Application_Close_AuditTrail_msg
            { 
                get
                {
                    return _application_Close_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Application_Close_NoUser_msg
            { 
                get
                {
                    return _application_Close_NoUser_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey ApplicationClose_Experiment_UnSave_msg
            { 
                get
                {
                    return _applicationClose_Experiment_UnSave_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey ApplicationClose_NoActiveRun_NoUnSavedData_msg
            { 
                get
                {
                    return _applicationClose_NoActiveRun_NoUnSavedData_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey AuditTrailTable_UserName
            { 
                get
                {
                    return _auditTrailTable_UserName;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey BusyDialog_Caption
            { 
                get
                {
                    return _busyDialog_Caption;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey BusyDialog_UVLamp_CloseApplication
            { 
                get
                {
                    return _busyDialog_UVLamp_CloseApplication;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Calibration_TipEjector_TipEjection_msg
            { 
                get
                {
                    return _calibration_TipEjector_TipEjection_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Calibration_TipRackCalib_Unsaved_msg
            { 
                get
                {
                    return _calibration_TipRackCalib_Unsaved_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Calibration_Volume_PipettorId_Empty_msg
            { 
                get
                {
                    return _calibration_Volume_PipettorId_Empty_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Calibration_Volume_PipettorId_Improper_NewFormat_msg
            { 
                get
                {
                    return _calibration_Volume_PipettorId_Improper_NewFormat_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg
            { 
                get
                {
                    return _calibration_Volume_PipettorId_Improper_OldFormat_For_QIACube_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Calibration_Volume_PipettorId_Improper_OldFormat_msg
            { 
                get
                {
                    return _calibration_Volume_PipettorId_Improper_OldFormat_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey CheckVaccum_ShortInfo_msg
            { 
                get
                {
                    return _checkVaccum_ShortInfo_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey CheckVaccum_StopRun_wrn
            { 
                get
                {
                    return _checkVaccum_StopRun_wrn;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Configuration_Calibratin_CloseButton_IncompleteCalibration_msg
            { 
                get
                {
                    return _configuration_Calibratin_CloseButton_IncompleteCalibration_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Configuration_Calibratin_Labware_DeleteWorklist
            { 
                get
                {
                    return _configuration_Calibratin_Labware_DeleteWorklist;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Configuration_Calibratin_Labware_WorkListItemExist_msg
            { 
                get
                {
                    return _configuration_Calibratin_Labware_WorkListItemExist_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Configuration_Calibratin_Labware_WorkListt_msg
            { 
                get
                {
                    return _configuration_Calibratin_Labware_WorkListt_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Configuration_Perform
            { 
                get
                {
                    return _configuration_Perform;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Confirmation
            { 
                get
                {
                    return _confirmation;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Confirmation_msg
            { 
                get
                {
                    return _confirmation_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey CoreApplication_SafeShutdown
            { 
                get
                {
                    return _coreApplication_SafeShutdown;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey CreatedReport_AuditTrail_msg
            { 
                get
                {
                    return _createdReport_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_ChannelingBlockTest
            { 
                get
                {
                    return _enum_TestName_ChannelingBlockTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_ElutionChamberBleedDownTime
            { 
                get
                {
                    return _enum_TestName_ElutionChamberBleedDownTime;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_ElutionChamberClearanceTestElutionSide
            { 
                get
                {
                    return _enum_TestName_ElutionChamberClearanceTestElutionSide;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_ElutionChamberVacuumTest
            { 
                get
                {
                    return _enum_TestName_ElutionChamberVacuumTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_OpenCircuitTest
            { 
                get
                {
                    return _enum_TestName_OpenCircuitTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_OpenCircuitTestCompletelyLoaded
            { 
                get
                {
                    return _enum_TestName_OpenCircuitTestCompletelyLoaded;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_PlateDetectionTest
            { 
                get
                {
                    return _enum_TestName_PlateDetectionTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_QIAplateSealingOrPlateDetectionTest
            { 
                get
                {
                    return _enum_TestName_QIAplateSealingOrPlateDetectionTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_TransferCarriageMoveTest
            { 
                get
                {
                    return _enum_TestName_TransferCarriageMoveTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_TransferCarriagePostElutionShakeAndMoveTest
            { 
                get
                {
                    return _enum_TestName_TransferCarriagePostElutionShakeAndMoveTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest
            { 
                get
                {
                    return _enum_TestName_VacuumCalibrationAndTransferCarriageSealingTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_WasteBottleAndPolycapFilterSealingTest
            { 
                get
                {
                    return _enum_TestName_WasteBottleAndPolycapFilterSealingTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_WasteChamberBleedDownTime
            { 
                get
                {
                    return _enum_TestName_WasteChamberBleedDownTime;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestName_WasteChamberVacuumTest
            { 
                get
                {
                    return _enum_TestName_WasteChamberVacuumTest;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestResult_Failed
            { 
                get
                {
                    return _enum_TestResult_Failed;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestResult_Passed
            { 
                get
                {
                    return _enum_TestResult_Passed;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestStatus_Completed
            { 
                get
                {
                    return _enum_TestStatus_Completed;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestStatus_Pending
            { 
                get
                {
                    return _enum_TestStatus_Pending;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestStatus_Running
            { 
                get
                {
                    return _enum_TestStatus_Running;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestStatus_Skipped
            { 
                get
                {
                    return _enum_TestStatus_Skipped;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Enum_TestStatus_Stopped
            { 
                get
                {
                    return _enum_TestStatus_Stopped;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Error
            { 
                get
                {
                    return _error;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey FavoriteTemplate_NotExists_msg
            { 
                get
                {
                    return _favoriteTemplate_NotExists_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Information_msg
            { 
                get
                {
                    return _information_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey LabwareStep_FetchLabwareData_msg
            { 
                get
                {
                    return _labwareStep_FetchLabwareData_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Maintenance_Acknowledge_Fail_AuditTrail_msg
            { 
                get
                {
                    return _maintenance_Acknowledge_Fail_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Maintenance_Acknowledge_Success_AuditTrail_msg
            { 
                get
                {
                    return _maintenance_Acknowledge_Success_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Maintenance_HEPA_Filter_Fail_msg
            { 
                get
                {
                    return _maintenance_HEPA_Filter_Fail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Maintenance_HEPA_Filter_Success_msg
            { 
                get
                {
                    return _maintenance_HEPA_Filter_Success_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Maintenance_Vacuum_Filter_Fail_msg
            { 
                get
                {
                    return _maintenance_Vacuum_Filter_Fail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Maintenance_Vacuum_Filter_Success_msg
            { 
                get
                {
                    return _maintenance_Vacuum_Filter_Success_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Move_Confirmation_msg
            { 
                get
                {
                    return _move_Confirmation_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey OptoAlignment_Failed_msg
            { 
                get
                {
                    return _optoAlignment_Failed_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey OptoAlignment_msg
            { 
                get
                {
                    return _optoAlignment_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey OptoAlignment_Passed_msg
            { 
                get
                {
                    return _optoAlignment_Passed_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey RecentExperiment_FileNotExists_msg
            { 
                get
                {
                    return _recentExperiment_FileNotExists_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey RecentExperiment_Menu_CreateTemplate_Open_msg
            { 
                get
                {
                    return _recentExperiment_Menu_CreateTemplate_Open_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey RecentTemplate_FileExists_msg
            { 
                get
                {
                    return _recentTemplate_FileExists_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey ResetUsageCount_Confimation_msg
            { 
                get
                {
                    return _resetUsageCount_Confimation_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SaveFileDialog_FileExists_msg
            { 
                get
                {
                    return _saveFileDialog_FileExists_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Service_Maintenance_AckView_NoAcknowledgement_msg
            { 
                get
                {
                    return _service_Maintenance_AckView_NoAcknowledgement_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SupportPackage_InvalidEnddate_msg
            { 
                get
                {
                    return _supportPackage_InvalidEnddate_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SupportPackage_InvalidStartAndEndDate_msg
            { 
                get
                {
                    return _supportPackage_InvalidStartAndEndDate_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SupportPackage_InvalidStartdate_msg
            { 
                get
                {
                    return _supportPackage_InvalidStartdate_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SystemTest_Failed_AuditTrail_msg
            { 
                get
                {
                    return _systemTest_Failed_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SystemTest_Finish_AuditTrail_msg
            { 
                get
                {
                    return _systemTest_Finish_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SystemTest_Start_AuditTrail_msg
            { 
                get
                {
                    return _systemTest_Start_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SystemTest_Stop_AuditTrail_msg
            { 
                get
                {
                    return _systemTest_Stop_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey SystemTest_StoppedBySystem_AuditTrail_msg
            { 
                get
                {
                    return _systemTest_StoppedBySystem_AuditTrail_msg;
                }
            
            }
            #endregion Public Properties
            #region

            public static MessageKey Volume_InconsistentValue_msg
            { 
                get
                {
                    return _volume_InconsistentValue_msg;
                }
            
            }
            #endregion Public Properties
            #endregion Public Properties
        }
        #endregion Public Types
   }
  #endregion Class Messages
}
