#define CODE_ANALYSIS

namespace DraviTec.Common.ObjectModel.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public partial class Messages {
        
         
        /// <summary>
        ///   Provides strong-type access to message keys.
        /// </summary>
        public partial class MessageKeys {
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PlateSocketMisMatch
            {
                get { return coreEngine_PlateSocketMisMatch; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PlateXYCalibrationNotExists
            {
                get { return coreEngine_PlateXYCalibrationNotExists; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PlateZCalibrationNotExists
            {
                get { return coreEngine_PlateZCalibrationNotExists; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PositionLabelNotAssignedForLiquid
            {
                get { return coreEngine_PositionLabelNotAssignedForLiquid; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PositionNotAssignedForLiquid
            {
                get { return coreEngine_PositionNotAssignedForLiquid; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PositionVerificationTestFailed
            {
                get { return coreEngine_PositionVerificationTestFailed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PositionVerificationTestFailed_Caption
            {
                get { return coreEngine_PositionVerificationTestFailed_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PositionVerificationTestFailed_Help
            {
                get { return coreEngine_PositionVerificationTestFailed_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrePostMixCommand_TipError
            {
                get { return coreEngine_PrePostMixCommand_TipError; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTip
            {
                get { return coreEngine_PrewetTip; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTipCannotBePostAspirate
            {
                get { return coreEngine_PrewetTipCannotBePostAspirate; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTipCannotBePostDispense
            {
                get { return coreEngine_PrewetTipCannotBePostDispense; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTipCannotBePreDispense
            {
                get { return coreEngine_PrewetTipCannotBePreDispense; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTipSpeed_MandatoryParameter
            {
                get { return coreEngine_PrewetTipSpeed_MandatoryParameter; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTipSpeedError
            {
                get { return coreEngine_PrewetTipSpeedError; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTipVolume_MandatoryParameter
            {
                get { return coreEngine_PrewetTipVolume_MandatoryParameter; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_PrewetTipVolumeError
            {
                get { return coreEngine_PrewetTipVolumeError; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_QIAcubeHT_MissingSocket
            {
                get { return coreEngine_QIAcubeHT_MissingSocket; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RearrangeEjectAirForPreAspirateCommands
            {
                get { return coreEngine_RearrangeEjectAirForPreAspirateCommands; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RearrangeVacuumCommands
            {
                get { return coreEngine_RearrangeVacuumCommands; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RearrangeVacuumOffCommands
            {
                get { return coreEngine_RearrangeVacuumOffCommands; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RedoVacuumCommandNotSpecified
            {
                get { return coreEngine_RedoVacuumCommandNotSpecified; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RefillManualInteraction
            {
                get { return coreEngine_RefillManualInteraction; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RefillManualInteraction_Caption
            {
                get { return coreEngine_RefillManualInteraction_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RefillManualInteraction_Help
            {
                get { return coreEngine_RefillManualInteraction_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ReleasingVacuum
            {
                get { return coreEngine_ReleasingVacuum; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RepetitionError
            {
                get { return coreEngine_RepetitionError; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ReportLidClosed
            {
                get { return coreEngine_ReportLidClosed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ReportLidOpen
            {
                get { return coreEngine_ReportLidOpen; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RequiredNumberOfTipsNotAvailable
            {
                get { return coreEngine_RequiredNumberOfTipsNotAvailable; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RobotConnectionFailed
            {
                get { return coreEngine_RobotConnectionFailed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunAlreadyStarted
            {
                get { return coreEngine_RunAlreadyStarted; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunCompleted
            {
                get { return coreEngine_RunCompleted; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunConfgurationError
            {
                get { return coreEngine_RunConfgurationError; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunOutOfTips
            {
                get { return coreEngine_RunOutOfTips; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunOutOfTips_Caption
            {
                get { return coreEngine_RunOutOfTips_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunOutOfTips_Help
            {
                get { return coreEngine_RunOutOfTips_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPaused
            {
                get { return coreEngine_RunPaused; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPaused_capt
            {
                get { return coreEngine_RunPaused_capt; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPaused_ForDuration_help
            {
                get { return coreEngine_RunPaused_ForDuration_help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPaused_msg
            {
                get { return coreEngine_RunPaused_msg; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPaused_UntilConfirmation_help
            {
                get { return coreEngine_RunPaused_UntilConfirmation_help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPausedForDuration_msg
            {
                get { return coreEngine_RunPausedForDuration_msg; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPausedForDurationAndUntilConfirmation_msg
            {
                get { return coreEngine_RunPausedForDurationAndUntilConfirmation_msg; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPausedTillUserConfirmation_msg
            {
                get { return coreEngine_RunPausedTillUserConfirmation_msg; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunPlanningFailed
            {
                get { return coreEngine_RunPlanningFailed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunResumed
            {
                get { return coreEngine_RunResumed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunResumed_Caption
            {
                get { return coreEngine_RunResumed_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunResumed_Help
            {
                get { return coreEngine_RunResumed_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunscriptSyntaxError
            {
                get { return coreEngine_RunscriptSyntaxError; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_RunStarted
            {
                get { return coreEngine_RunStarted; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SafeShutdown
            {
                get { return coreEngine_SafeShutdown; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationError_capt
            {
                get { return coreEngine_SerialCommunicationError_capt; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationError_help
            {
                get { return coreEngine_SerialCommunicationError_help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SerialCommunicationError_msg
            {
                get { return coreEngine_SerialCommunicationError_msg; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Service_CurrentIteration
            {
                get { return coreEngine_Service_CurrentIteration; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Service_TestEnded
            {
                get { return coreEngine_Service_TestEnded; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ShakeOffFilterplateDrips
            {
                get { return coreEngine_ShakeOffFilterplateDrips; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ShowCloggingWellDialog
            {
                get { return coreEngine_ShowCloggingWellDialog; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ShutDown_LidOpen
            {
                get { return coreEngine_ShutDown_LidOpen; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ShutDown_LidOpen_Caption
            {
                get { return coreEngine_ShutDown_LidOpen_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ShutDown_LidOpen_Help
            {
                get { return coreEngine_ShutDown_LidOpen_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ShutdownComplete
            {
                get { return coreEngine_ShutdownComplete; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SocketPosition
            {
                get { return coreEngine_SocketPosition; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SourceLiquid
            {
                get { return coreEngine_SourceLiquid; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_StandalonePrewetTipCommandNotAllowed
            {
                get { return coreEngine_StandalonePrewetTipCommandNotAllowed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchHEPAFilter_MandatoryParams
            {
                get { return coreEngine_SwitchHEPAFilter_MandatoryParams; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchHEPAFilterOff
            {
                get { return coreEngine_SwitchHEPAFilterOff; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchHEPAFilterOn
            {
                get { return coreEngine_SwitchHEPAFilterOn; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchToSlowSpeedForWetTips_MandatoryParams
            {
                get { return coreEngine_SwitchToSlowSpeedForWetTips_MandatoryParams; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchToSlowSpeedForWetTipsOff
            {
                get { return coreEngine_SwitchToSlowSpeedForWetTipsOff; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchToSlowSpeedForWetTipsOn
            {
                get { return coreEngine_SwitchToSlowSpeedForWetTipsOn; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchUVLamp_MandatoryParams
            {
                get { return coreEngine_SwitchUVLamp_MandatoryParams; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchUVLampOff
            {
                get { return coreEngine_SwitchUVLampOff; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SwitchUVLampOn
            {
                get { return coreEngine_SwitchUVLampOn; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SystemCheck_LiquidLevel
            {
                get { return coreEngine_SystemCheck_LiquidLevel; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SystemCheck_LiquidLevel_capt
            {
                get { return coreEngine_SystemCheck_LiquidLevel_capt; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SystemCheck_LiquidLevel_help
            {
                get { return coreEngine_SystemCheck_LiquidLevel_help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_SystemCheckProgressStatus
            {
                get { return coreEngine_SystemCheckProgressStatus; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TakeAir_MandatoryParameter_WithVolume
            {
                get { return coreEngine_TakeAir_MandatoryParameter_WithVolume; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TakeAirCommand_ToString
            {
                get { return coreEngine_TakeAirCommand_ToString; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TakeAirVolumeError
            {
                get { return coreEngine_TakeAirVolumeError; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TakeLiquid
            {
                get { return coreEngine_TakeLiquid; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TakeTipCommand_ToString
            {
                get { return coreEngine_TakeTipCommand_ToString; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TakingAir
            {
                get { return coreEngine_TakingAir; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TakingTipAt
            {
                get { return coreEngine_TakingTipAt; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipAvailabilityChanged
            {
                get { return coreEngine_TipAvailabilityChanged; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipCapacity
            {
                get { return coreEngine_TipCapacity; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectionFailed
            {
                get { return coreEngine_TipEjectionFailed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectionFailed_Caption
            {
                get { return coreEngine_TipEjectionFailed_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectionFailed_Help
            {
                get { return coreEngine_TipEjectionFailed_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectionManualInteraction
            {
                get { return coreEngine_TipEjectionManualInteraction; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectionManualInteraction_Caption
            {
                get { return coreEngine_TipEjectionManualInteraction_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipEjectionManualInteraction_Help
            {
                get { return coreEngine_TipEjectionManualInteraction_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipPickupFailed
            {
                get { return coreEngine_TipPickupFailed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipPickupFailed_Caption
            {
                get { return coreEngine_TipPickupFailed_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipPickupFailed_Help
            {
                get { return coreEngine_TipPickupFailed_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipPickupFailedMoreStepLoss
            {
                get { return coreEngine_TipPickupFailedMoreStepLoss; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipPickupManualInteraction
            {
                get { return coreEngine_TipPickupManualInteraction; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipPickupManualInteraction_Caption
            {
                get { return coreEngine_TipPickupManualInteraction_Caption; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipPickupManualInteraction_Help
            {
                get { return coreEngine_TipPickupManualInteraction_Help; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipRackNotAvailable
            {
                get { return coreEngine_TipRackNotAvailable; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipRackNotMarkedAvailable
            {
                get { return coreEngine_TipRackNotMarkedAvailable; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipRackSocketMisMatch
            {
                get { return coreEngine_TipRackSocketMisMatch; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipRackXYCalibrationNotExists
            {
                get { return coreEngine_TipRackXYCalibrationNotExists; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TipsNotAvailable
            {
                get { return coreEngine_TipsNotAvailable; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_To
            {
                get { return coreEngine_To; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ToDestinationsLiquid
            {
                get { return coreEngine_ToDestinationsLiquid; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_ToDestinationWellLog
            {
                get { return coreEngine_ToDestinationWellLog; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TouchOffFilterplateDrips
            {
                get { return coreEngine_TouchOffFilterplateDrips; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TransferLiquid_AspirationSpeed
            {
                get { return coreEngine_TransferLiquid_AspirationSpeed; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TransferLiquid_MandatoryParameter_WithVolume
            {
                get { return coreEngine_TransferLiquid_MandatoryParameter_WithVolume; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TransferLiquid_WithVolume
            {
                get { return coreEngine_TransferLiquid_WithVolume; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TransferLiquidCompleted
            {
                get { return coreEngine_TransferLiquidCompleted; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Transferring
            {
                get { return coreEngine_Transferring; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TransferringLiquid
            {
                get { return coreEngine_TransferringLiquid; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TubeIdCannotBeNull
            {
                get { return coreEngine_TubeIdCannotBeNull; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TubeIsNotSuitableForThePosition
            {
                get { return coreEngine_TubeIsNotSuitableForThePosition; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TubeNotAvailable
            {
                get { return coreEngine_TubeNotAvailable; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_TubeNotMarkedAvailable
            {
                get { return coreEngine_TubeNotMarkedAvailable; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UpdatingVolumes
            {
                get { return coreEngine_UpdatingVolumes; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UpdatingWorktable
            {
                get { return coreEngine_UpdatingWorktable; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_UVLampCompleted
            {
                get { return coreEngine_UVLampCompleted; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Vacuum_MandatoryParameter_ForDuration
            {
                get { return coreEngine_Vacuum_MandatoryParameter_ForDuration; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Vacuum_MandatoryParameter_WithPressure
            {
                get { return coreEngine_Vacuum_MandatoryParameter_WithPressure; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Vacuum_NegativeHoldVacuumDuartion
            {
                get { return coreEngine_Vacuum_NegativeHoldVacuumDuartion; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Vacuum_NegativeTimeOut
            {
                get { return coreEngine_Vacuum_NegativeTimeOut; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_Vacuum_NegativeVacuumPressure
            {
                get { return coreEngine_Vacuum_NegativeVacuumPressure; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumCommand_ToString
            {
                get { return coreEngine_VacuumCommand_ToString; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumErrorMoveCarriageManualInteraction
            {
                get { return coreEngine_VacuumErrorMoveCarriageManualInteraction; }
            }
            
            public static Ralsatra.ApplicationFramework.Internationalization.MessageKey CoreEngine_VacuumErrorMoveCarriageManualInteraction_Caption
            {
                get { return coreEngine_VacuumErrorMoveCarriageManualInteraction_Caption; }
            }
        }
    }
}
