#define CODE_ANALYSIS

namespace DraviTec.Common.ObjectModel.Resources {
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public partial class ErrorMessages {

        public partial class MessageKeys {
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrePostMixCommand_TipError {
                get {
                    return coreEngine_PrePostMixCommand_TipError;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunAlreadyStarted {
                get {
                    return coreEngine_RunAlreadyStarted;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunAlreadyStarted_Caption {
                get {
                    return coreEngine_RunAlreadyStarted_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunAlreadyStarted_Help {
                get {
                    return coreEngine_RunAlreadyStarted_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunFailed {
                get {
                    return coreEngine_RunFailed;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPlanningCannotBeStarted {
                get {
                    return coreEngine_RunPlanningCannotBeStarted;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPlanningCannotBeStarted_Caption {
                get {
                    return coreEngine_RunPlanningCannotBeStarted_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPlanningCannotBeStarted_Help {
                get {
                    return coreEngine_RunPlanningCannotBeStarted_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunResumed {
                get {
                    return coreEngine_RunResumed;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptGenerationFailed {
                get {
                    return coreEngine_RunscriptGenerationFailed;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptGenerationFailed_Caption {
                get {
                    return coreEngine_RunscriptGenerationFailed_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptGenerationFailed_Help {
                get {
                    return coreEngine_RunscriptGenerationFailed_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptParameterMissing {
                get {
                    return coreEngine_RunscriptParameterMissing;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptParameterMissing_Caption {
                get {
                    return coreEngine_RunscriptParameterMissing_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptParameterMissing_Help {
                get {
                    return coreEngine_RunscriptParameterMissing_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptSyntaxError {
                get {
                    return coreEngine_RunscriptSyntaxError;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptSyntaxError_Caption {
                get {
                    return coreEngine_RunscriptSyntaxError_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptSyntaxError_Help {
                get {
                    return coreEngine_RunscriptSyntaxError_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunStopped {
                get {
                    return coreEngine_RunStopped;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunStoppedByUser {
                get {
                    return coreEngine_RunStoppedByUser;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunStoppedByUser_Caption {
                get {
                    return coreEngine_RunStoppedByUser_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunStoppedByUser_Help {
                get {
                    return coreEngine_RunStoppedByUser_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationError {
                get {
                    return coreEngine_SerialCommunicationError;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationError_Caption {
                get {
                    return coreEngine_SerialCommunicationError_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationError_Help {
                get {
                    return coreEngine_SerialCommunicationError_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationWithPossibleConnectionLostError {
                get {
                    return coreEngine_SerialCommunicationWithPossibleConnectionLostError;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationWithPossibleConnectionLostError_Caption {
                get {
                    return coreEngine_SerialCommunicationWithPossibleConnectionLostError_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationWithPossibleConnectionLostError_Help {
                get {
                    return coreEngine_SerialCommunicationWithPossibleConnectionLostError_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorCalibration_err1 {
                get {
                    return coreEngine_TipEjectorCalibration_err1;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorCalibration_err1_Caption {
                get {
                    return coreEngine_TipEjectorCalibration_err1_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorCalibration_err1_Help {
                get {
                    return coreEngine_TipEjectorCalibration_err1_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorCalibration_err2 {
                get {
                    return coreEngine_TipEjectorCalibration_err2;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorCalibration_err2_Caption {
                get {
                    return coreEngine_TipEjectorCalibration_err2_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorCalibration_err2_Help {
                get {
                    return coreEngine_TipEjectorCalibration_err2_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorUncalibrated {
                get {
                    return coreEngine_TipEjectorUncalibrated;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorUncalibrated_Caption {
                get {
                    return coreEngine_TipEjectorUncalibrated_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectorUncalibrated_Help {
                get {
                    return coreEngine_TipEjectorUncalibrated_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipRackPlacementFailed {
                get {
                    return coreEngine_TipRackPlacementFailed;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipRackPlacementFailed_Caption {
                get {
                    return coreEngine_TipRackPlacementFailed_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipRackPlacementFailed_Help {
                get {
                    return coreEngine_TipRackPlacementFailed_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipTypeUnavailable {
                get {
                    return coreEngine_TipTypeUnavailable;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipTypeUnavailable_Caption {
                get {
                    return coreEngine_TipTypeUnavailable_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipTypeUnavailable_Help {
                get {
                    return coreEngine_TipTypeUnavailable_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UncalibratedLabware {
                get {
                    return coreEngine_UncalibratedLabware;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UncalibratedLabware_Caption {
                get {
                    return coreEngine_UncalibratedLabware_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UncalibratedLabware_Help {
                get {
                    return coreEngine_UncalibratedLabware_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UncalibratedPosition {
                get {
                    return coreEngine_UncalibratedPosition;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UncalibratedPosition_Caption {
                get {
                    return coreEngine_UncalibratedPosition_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UncalibratedPosition_Help {
                get {
                    return coreEngine_UncalibratedPosition_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UndefinedLiquidId {
                get {
                    return coreEngine_UndefinedLiquidId;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UndefinedLiquidId_Caption {
                get {
                    return coreEngine_UndefinedLiquidId_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UndefinedLiquidId_Help {
                get {
                    return coreEngine_UndefinedLiquidId_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UnknownExceptionDuringRun {
                get {
                    return coreEngine_UnknownExceptionDuringRun;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UnknownWellIdentifier {
                get {
                    return coreEngine_UnknownWellIdentifier;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UnknownWellIdentifier_Caption {
                get {
                    return coreEngine_UnknownWellIdentifier_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UnknownWellIdentifier_Help {
                get {
                    return coreEngine_UnknownWellIdentifier_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UVLampOperationStoppedByUser {
                get {
                    return coreEngine_UVLampOperationStoppedByUser;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumConnection_Failed {
                get {
                    return coreEngine_VacuumConnection_Failed;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumErrorMoveCarriage {
                get {
                    return coreEngine_VacuumErrorMoveCarriage;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumErrorMoveCarriage_Caption {
                get {
                    return coreEngine_VacuumErrorMoveCarriage_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumErrorMoveCarriage_Help {
                get {
                    return coreEngine_VacuumErrorMoveCarriage_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotRelease {
                get {
                    return coreEngine_VacuumNotRelease;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotRelease_Caption {
                get {
                    return coreEngine_VacuumNotRelease_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumNotRelease_Help {
                get {
                    return coreEngine_VacuumNotRelease_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumSafetyOff {
                get {
                    return coreEngine_VacuumSafetyOff;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumSafetyOff_Caption {
                get {
                    return coreEngine_VacuumSafetyOff_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumSafetyOff_Help {
                get {
                    return coreEngine_VacuumSafetyOff_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumStoppedByUser {
                get {
                    return coreEngine_VacuumStoppedByUser;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumStoppedByUser_Caption {
                get {
                    return coreEngine_VacuumStoppedByUser_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumStoppedByUser_Help {
                get {
                    return coreEngine_VacuumStoppedByUser_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ViolationOfInstrumentPipettingLimit {
                get {
                    return coreEngine_ViolationOfInstrumentPipettingLimit;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ViolationOfInstrumentPipettingLimit_Caption {
                get {
                    return coreEngine_ViolationOfInstrumentPipettingLimit_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ViolationOfInstrumentPipettingLimit_Help {
                get {
                    return coreEngine_ViolationOfInstrumentPipettingLimit_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WellCapacityExceeded {
                get {
                    return coreEngine_WellCapacityExceeded;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WellCapacityExceeded_Caption {
                get {
                    return coreEngine_WellCapacityExceeded_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WellCapacityExceeded_Help {
                get {
                    return coreEngine_WellCapacityExceeded_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WrongFirmware {
                get {
                    return coreEngine_WrongFirmware;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WrongFirmware_Caption {
                get {
                    return coreEngine_WrongFirmware_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WrongFirmware_Help {
                get {
                    return coreEngine_WrongFirmware_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WrongInstrumentType {
                get {
                    return coreEngine_WrongInstrumentType;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WrongInstrumentType_Caption {
                get {
                    return coreEngine_WrongInstrumentType_Caption;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_WrongInstrumentType_Help {
                get {
                    return coreEngine_WrongInstrumentType_Help;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_Failed_Generic_err {
                get {
                    return run_Failed_Generic_err;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_Internal_Software_err {
                get {
                    return run_Internal_Software_err;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_MoveCarriage_Failed_err {
                get {
                    return run_MoveCarriage_Failed_err;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_Out_of_Tips_Of_Type_1_Per_err {
                get {
                    return run_Out_of_Tips_Of_Type_1_Per_err;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Run_Tip_Pickup_Failed_Type_1_Per_err {
                get {
                    return run_Tip_Pickup_Failed_Type_1_Per_err;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey String1 {
                get {
                    return string1;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey Tip_Ejection_Failed_err {
                get {
                    return tip_Ejection_Failed_err;
                }
            }

            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey User_Interrupted_Run_By_Pressing_Pause_Button_err {
                get {
                    return user_Interrupted_Run_By_Pressing_Pause_Button_err;
                }
            }
        }
    }
}
