namespace DraviTec.Common.ObjectModel.Resources {

    public partial class ErrorMessages
    {
        public static string CoreEngine_NoVolumeCalibration
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(8906), _resourceCulture);
            }
        }

        public static string CoreEngine_NoVolumeCalibration_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(8970), _resourceCulture);
            }
        }

        public static string CoreEngine_NoVolumeCalibration_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9050), _resourceCulture);
            }
        }

        public static string CoreEngine_OpenCircuitFailed
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9124), _resourceCulture);
            }
        }

        public static string CoreEngine_OpenCircuitFailed_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9184), _resourceCulture);
            }
        }

        public static string CoreEngine_OpenCircuitFailed_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9260), _resourceCulture);
            }
        }

        public static string CoreEngine_PipettingParametersNull
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9330), _resourceCulture);
            }
        }

        public static string CoreEngine_PipettingParametersNull_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9402), _resourceCulture);
            }
        }

        public static string CoreEngine_PipettingParametersNull_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9490), _resourceCulture);
            }
        }

        public static string CoreEngine_PostAspirateCommandError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9572), _resourceCulture);
            }
        }

        public static string CoreEngine_PostDispenseCommandError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9646), _resourceCulture);
            }
        }

        public static string CoreEngine_PreAspirateCommandError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9720), _resourceCulture);
            }
        }

        public static string CoreEngine_PreDispenseCommandError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9792), _resourceCulture);
            }
        }

        public static string CoreEngine_PrePostCommandError_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9864), _resourceCulture);
            }
        }

        public static string CoreEngine_PrePostCommandError_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(9944), _resourceCulture);
            }
        }

        public static string CoreEngine_PrePostMixCommand_TipError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10018), _resourceCulture);
            }
        }

        public static string CoreEngine_RunAlreadyStarted
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10096), _resourceCulture);
            }
        }

        public static string CoreEngine_RunAlreadyStarted_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10156), _resourceCulture);
            }
        }

        public static string CoreEngine_RunAlreadyStarted_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10232), _resourceCulture);
            }
        }

        public static string CoreEngine_RunFailed
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10302), _resourceCulture);
            }
        }

        public static string CoreEngine_RunPlanningCannotBeStarted
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10346), _resourceCulture);
            }
        }

        public static string CoreEngine_RunPlanningCannotBeStarted_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10424), _resourceCulture);
            }
        }

        public static string CoreEngine_RunPlanningCannotBeStarted_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10518), _resourceCulture);
            }
        }

        public static string CoreEngine_RunResumed
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10606), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptGenerationFailed
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10652), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptGenerationFailed_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10728), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptGenerationFailed_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10820), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptParameterMissing
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10906), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptParameterMissing_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(10982), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptParameterMissing_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11074), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptSyntaxError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11160), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptSyntaxError_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11226), _resourceCulture);
            }
        }

        public static string CoreEngine_RunscriptSyntaxError_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11308), _resourceCulture);
            }
        }

        public static string CoreEngine_RunStopped
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11384), _resourceCulture);
            }
        }

        public static string CoreEngine_RunStoppedByUser
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11430), _resourceCulture);
            }
        }

        public static string CoreEngine_RunStoppedByUser_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11488), _resourceCulture);
            }
        }

        public static string CoreEngine_RunStoppedByUser_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11562), _resourceCulture);
            }
        }

        public static string CoreEngine_SerialCommunicationError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11630), _resourceCulture);
            }
        }

        public static string CoreEngine_SerialCommunicationError_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11704), _resourceCulture);
            }
        }

        public static string CoreEngine_SerialCommunicationError_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11794), _resourceCulture);
            }
        }

        public static string CoreEngine_SerialCommunicationWithPossibleConnectionLostError
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(11878), _resourceCulture);
            }
        }

        public static string CoreEngine_SerialCommunicationWithPossibleConnectionLostError_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12004), _resourceCulture);
            }
        }

        public static string CoreEngine_SerialCommunicationWithPossibleConnectionLostError_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12146), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorCalibration_err1
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12282), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorCalibration_err1_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12360), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorCalibration_err1_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12454), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorCalibration_err2
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12542), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorCalibration_err2_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12620), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorCalibration_err2_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12714), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorUncalibrated
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12802), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorUncalibrated_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12872), _resourceCulture);
            }
        }

        public static string CoreEngine_TipEjectorUncalibrated_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(12958), _resourceCulture);
            }
        }

        public static string CoreEngine_TipRackPlacementFailed
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13038), _resourceCulture);
            }
        }

        public static string CoreEngine_TipRackPlacementFailed_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13108), _resourceCulture);
            }
        }

        public static string CoreEngine_TipRackPlacementFailed_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13194), _resourceCulture);
            }
        }

        public static string CoreEngine_TipTypeUnavailable
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13274), _resourceCulture);
            }
        }

        public static string CoreEngine_TipTypeUnavailable_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13336), _resourceCulture);
            }
        }

        public static string CoreEngine_TipTypeUnavailable_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13414), _resourceCulture);
            }
        }

        public static string CoreEngine_UncalibratedLabware
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13486), _resourceCulture);
            }
        }

        public static string CoreEngine_UncalibratedLabware_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13550), _resourceCulture);
            }
        }

        public static string CoreEngine_UncalibratedLabware_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13630), _resourceCulture);
            }
        }

        public static string CoreEngine_UncalibratedPosition
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13704), _resourceCulture);
            }
        }

        public static string CoreEngine_UncalibratedPosition_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13770), _resourceCulture);
            }
        }

        public static string CoreEngine_UncalibratedPosition_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13852), _resourceCulture);
            }
        }

        public static string CoreEngine_UndefinedLiquidId
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13928), _resourceCulture);
            }
        }

        public static string CoreEngine_UndefinedLiquidId_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(13988), _resourceCulture);
            }
        }

        public static string CoreEngine_UndefinedLiquidId_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14064), _resourceCulture);
            }
        }

        public static string CoreEngine_UnknownExceptionDuringRun
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14134), _resourceCulture);
            }
        }

        public static string CoreEngine_UnknownWellIdentifier
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14210), _resourceCulture);
            }
        }

        public static string CoreEngine_UnknownWellIdentifier_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14278), _resourceCulture);
            }
        }

        public static string CoreEngine_UnknownWellIdentifier_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14362), _resourceCulture);
            }
        }

        public static string CoreEngine_UVLampOperationStoppedByUser
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14440), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumConnection_Failed
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14522), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumErrorMoveCarriage
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14594), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumErrorMoveCarriage_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14666), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumErrorMoveCarriage_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14754), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumNotRelease
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14836), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumNotRelease_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14894), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumNotRelease_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(14968), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumSafetyOff
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15036), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumSafetyOff_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15092), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumSafetyOff_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15164), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumStoppedByUser
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15230), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumStoppedByUser_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15294), _resourceCulture);
            }
        }

        public static string CoreEngine_VacuumStoppedByUser_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15374), _resourceCulture);
            }
        }

        public static string CoreEngine_ViolationOfInstrumentPipettingLimit
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15448), _resourceCulture);
            }
        }

        public static string CoreEngine_ViolationOfInstrumentPipettingLimit_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15544), _resourceCulture);
            }
        }

        public static string CoreEngine_ViolationOfInstrumentPipettingLimit_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15656), _resourceCulture);
            }
        }

        public static string CoreEngine_WellCapacityExceeded
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15762), _resourceCulture);
            }
        }

        public static string CoreEngine_WellCapacityExceeded_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15828), _resourceCulture);
            }
        }

        public static string CoreEngine_WellCapacityExceeded_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15910), _resourceCulture);
            }
        }

        public static string CoreEngine_WrongFirmware
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(15986), _resourceCulture);
            }
        }

        public static string CoreEngine_WrongFirmware_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16038), _resourceCulture);
            }
        }

        public static string CoreEngine_WrongFirmware_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16106), _resourceCulture);
            }
        }

        public static string CoreEngine_WrongInstrumentType
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16168), _resourceCulture);
            }
        }

        public static string CoreEngine_WrongInstrumentType_Caption
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16232), _resourceCulture);
            }
        }

        public static string CoreEngine_WrongInstrumentType_Help
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16312), _resourceCulture);
            }
        }

        public static string Run_Failed_Generic_err
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16386), _resourceCulture);
            }
        }

        public static string Run_Internal_Software_err
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16434), _resourceCulture);
            }
        }

        public static string Run_MoveCarriage_Failed_err
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16488), _resourceCulture);
            }
        }

        public static string Run_Out_of_Tips_Of_Type_1_Per_err
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16546), _resourceCulture);
            }
        }

        public static string Run_Tip_Pickup_Failed_Type_1_Per_err
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16616), _resourceCulture);
            }
        }

        public static string String1
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16692), _resourceCulture);
            }
        }

        public static string Tip_Ejection_Failed_err
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16710), _resourceCulture);
            }
        }

        public static string User_Interrupted_Run_By_Pressing_Pause_Button_err
        {
            get
            {
                return ResourceManager.GetString(StringDecryptor.Get(16760), _resourceCulture);
            }
        }
    }
}
