namespace DraviTec.Common.ObjectModel.Resources {
    
    
    /// <summary>
    ///   Klasa pomocnicza zasobu o silnym typie, przeznaczona do wyszukiwania zlokalizowanych zasobów itd.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie przez narzędzie StronglyTypedResourceBuilder.NET Framework.
    // Aby dodać lub usunąć składową, należy edytować plik ResX, a następnie ponownie uruchomić narzędzie ResGen
    // z opcją /str lub ponownie wygenerować projekt programu Visual Studio.
    // Aby bez problemów uaktualnić to okno, należy je ponownie wygenerować z projektu programu Visual Studio.
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public partial class ErrorMessages {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public ErrorMessages() {
        }
        
        /// <summary>
        ///   Object for internal synchronization.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie klasy ResourceManager, używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.Common.ObjectModel.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
                        }
                    } finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Nadpisuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów przy użyciu tej klasy zasobów o silnym typie.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Accessory not installed or not compatible..
        /// </summary>
        public static string CoreEngine_AccessoryMissing {
            get {
                return ResourceManager.GetString("CoreEngine_AccessoryMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Accessory Missing.
        /// </summary>
        public static string CoreEngine_AccessoryMissing_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_AccessoryMissing_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Install an accessory that is compatible with the selected run and try again..
        /// </summary>
        public static string CoreEngine_AccessoryMissing_Help {
            get {
                return ResourceManager.GetString("CoreEngine_AccessoryMissing_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Access rights not sufficient..
        /// </summary>
        public static string CoreEngine_AccessRightError {
            get {
                return ResourceManager.GetString("CoreEngine_AccessRightError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Access rights.
        /// </summary>
        public static string CoreEngine_AccessRightError_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_AccessRightError_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Log in with the required access right and try again..
        /// </summary>
        public static string CoreEngine_AccessRightError_Help {
            get {
                return ResourceManager.GetString("CoreEngine_AccessRightError_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Dispense volume has not been dispensed at the appropriate height..
        /// </summary>
        public static string CoreEngine_BadDispenseHeight {
            get {
                return ResourceManager.GetString("CoreEngine_BadDispenseHeight", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Incorrect Dispense Height.
        /// </summary>
        public static string CoreEngine_BadDispenseHeight_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_BadDispenseHeight_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to If dispense height is specified as For Best Handling then update the well with dispense height that is acceptable for the well. If the dispense is specified as per well then you should specify the well to dispense to with the proper dispense height value..
        /// </summary>
        public static string CoreEngine_BadDispenseHeight_Help {
            get {
                return ResourceManager.GetString("CoreEngine_BadDispenseHeight_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The Tip Offset [0] {0} exceeds the limits for the selected tip type..
        /// </summary>
        public static string CoreEngine_Calibration_TipOffset_Height_err {
            get {
                return ResourceManager.GetString("CoreEngine_Calibration_TipOffset_Height_err", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Calibration Validation.
        /// </summary>
        public static string CoreEngine_Calibration_TipOffset_Height_err_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_Calibration_TipOffset_Height_err_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please enter a tip offset value within the limits..
        /// </summary>
        public static string CoreEngine_Calibration_TipOffset_Height_err_Help {
            get {
                return ResourceManager.GetString("CoreEngine_Calibration_TipOffset_Height_err_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument calibration was not successful..
        /// </summary>
        public static string CoreEngine_CalibrationFailed {
            get {
                return ResourceManager.GetString("CoreEngine_CalibrationFailed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The tip offset value {0} exceeds the tip offset limits for the [TIP_LOAD_50] tip..
        /// </summary>
        public static string CoreEngine_Calibrationfor50_TipOffset_err {
            get {
                return ResourceManager.GetString("CoreEngine_Calibrationfor50_TipOffset_err", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Tip Offset Calibration.
        /// </summary>
        public static string CoreEngine_Calibrationfor50_TipOffset_err_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_Calibrationfor50_TipOffset_err_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please enter a tip offset value within the [TIP_LOAD_50] tip offset limits..
        /// </summary>
        public static string CoreEngine_Calibrationfor50_TipOffset_err_Help {
            get {
                return ResourceManager.GetString("CoreEngine_Calibrationfor50_TipOffset_err_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The tip offset value {0} exceeds the tip offset limits for the [TipType] tip..
        /// </summary>
        public static string CoreEngine_CalibrationforTipType_TipOffset_err {
            get {
                return ResourceManager.GetString("CoreEngine_CalibrationforTipType_TipOffset_err", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Tip Offset Calibration.
        /// </summary>
        public static string CoreEngine_CalibrationforTipType_TipOffset_err_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_CalibrationforTipType_TipOffset_err_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please enter a tip offset value within the [TipType] tip offset limits..
        /// </summary>
        public static string CoreEngine_CalibrationforTipType_TipOffset_err_Help {
            get {
                return ResourceManager.GetString("CoreEngine_CalibrationforTipType_TipOffset_err_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The Tip Offset [0] {0} exceeds the limits for the [TipType] tip..
        /// </summary>
        public static string CoreEngine_CalibrationForTipType_TipOffset_Height_err {
            get {
                return ResourceManager.GetString("CoreEngine_CalibrationForTipType_TipOffset_Height_err", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Calibration Validation.
        /// </summary>
        public static string CoreEngine_CalibrationForTipType_TipOffset_Height_err_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_CalibrationForTipType_TipOffset_Height_err_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please enter a tip offset value within the [TipType] tip offset limits..
        /// </summary>
        public static string CoreEngine_CalibrationForTipType_TipOffset_Height_err_Help {
            get {
                return ResourceManager.GetString("CoreEngine_CalibrationForTipType_TipOffset_Height_err_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The application cannot communicate with the instrument.
        ///The instrument may be switched off or its communication cable may be disconnected..
        /// </summary>
        public static string CoreEngine_ConnectionFailure {
            get {
                return ResourceManager.GetString("CoreEngine_ConnectionFailure", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Connection Error.
        /// </summary>
        public static string CoreEngine_ConnectionFailure_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_ConnectionFailure_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Switch on the instrument and try again.
        ///If the problem persist, check the communication cable..
        /// </summary>
        public static string CoreEngine_ConnectionFailure_Help {
            get {
                return ResourceManager.GetString("CoreEngine_ConnectionFailure_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument communication lost..
        /// </summary>
        public static string CoreEngine_ConnectionLost {
            get {
                return ResourceManager.GetString("CoreEngine_ConnectionLost", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Connection error.
        /// </summary>
        public static string CoreEngine_ConnectionLost_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_ConnectionLost_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Reconnect the cable.
        ///Switch the instrument power off, switch if on again with the one button..
        /// </summary>
        public static string CoreEngine_ConnectionLost_Help {
            get {
                return ResourceManager.GetString("CoreEngine_ConnectionLost_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware did not accept a necessary control message..
        /// </summary>
        public static string CoreEngine_ContinuationMessageFailed {
            get {
                return ResourceManager.GetString("CoreEngine_ContinuationMessageFailed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument communication error.
        /// </summary>
        public static string CoreEngine_ContinuationMessageFailed_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_ContinuationMessageFailed_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Re-start the instrument and retry the operation.
        ///If the problem persists, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_ContinuationMessageFailed_Help {
            get {
                return ResourceManager.GetString("CoreEngine_ContinuationMessageFailed_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument software is not synchronized..
        /// </summary>
        public static string CoreEngine_CoreApp_OutOfSync {
            get {
                return ResourceManager.GetString("CoreEngine_CoreApp_OutOfSync", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Some data cannot be read..
        /// </summary>
        public static string CoreEngine_DatabaseReadError {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseReadError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Data is unavailable.
        /// </summary>
        public static string CoreEngine_DatabaseReadError_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseReadError_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Try to refresh the applicable data..
        /// </summary>
        public static string CoreEngine_DatabaseReadError_Help {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseReadError_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Some data cannot be saved.
        ///Please retry saving later..
        /// </summary>
        public static string CoreEngine_DatabaseSaveError {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseSaveError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Data cannot be saved.
        /// </summary>
        public static string CoreEngine_DatabaseSaveError_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseSaveError_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Retry saving later..
        /// </summary>
        public static string CoreEngine_DatabaseSaveError_Help {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseSaveError_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Some data cannot be updated.
        ///Please retry updating later..
        /// </summary>
        public static string CoreEngine_DatabaseUpdateError {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseUpdateError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Data cannot be updated.
        /// </summary>
        public static string CoreEngine_DatabaseUpdateError_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseUpdateError_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Retry updating later..
        /// </summary>
        public static string CoreEngine_DatabaseUpdateError_Help {
            get {
                return ResourceManager.GetString("CoreEngine_DatabaseUpdateError_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The system encountered an internal error. Please contact support..
        /// </summary>
        public static string CoreEngine_Exception {
            get {
                return ResourceManager.GetString("CoreEngine_Exception", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Internal Error.
        /// </summary>
        public static string CoreEngine_Exception_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_Exception_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Stop the operation and restart the instrument. If the problem persists, please contact RALSATRA technical support with details about operation and instrument..
        /// </summary>
        public static string CoreEngine_Exception_Help {
            get {
                return ResourceManager.GetString("CoreEngine_Exception_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to One or more errors occurred: .
        /// </summary>
        public static string CoreEngine_ExceptionOccure {
            get {
                return ResourceManager.GetString("CoreEngine_ExceptionOccure", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Extractor missing alignment unit, the extraction labware is not possible. For more information please see the section Accessories in the Qiagilty Instrument User Manual..
        /// </summary>
        public static string CoreEngine_ExtractorMissingAccessory {
            get {
                return ResourceManager.GetString("CoreEngine_ExtractorMissingAccessory", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Extractor Alignment Unit.
        /// </summary>
        public static string CoreEngine_ExtractorMissingAccessory_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_ExtractorMissingAccessory_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Install an alignment unit that is compatible with the extration labware..
        /// </summary>
        public static string CoreEngine_ExtractorMissingAccessory_Help {
            get {
                return ResourceManager.GetString("CoreEngine_ExtractorMissingAccessory_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument software was not able to determine the communication state..
        /// </summary>
        public static string CoreEngine_HeartbeatFails {
            get {
                return ResourceManager.GetString("CoreEngine_HeartbeatFails", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Connection error.
        /// </summary>
        public static string CoreEngine_HeartbeatFails_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_HeartbeatFails_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to If the problem persists, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_HeartbeatFails_Help {
            get {
                return ResourceManager.GetString("CoreEngine_HeartbeatFails_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware is not compatible with instrument software..
        /// </summary>
        public static string CoreEngine_IncompatibleFirmware {
            get {
                return ResourceManager.GetString("CoreEngine_IncompatibleFirmware", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware version.
        /// </summary>
        public static string CoreEngine_IncompatibleFirmware_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_IncompatibleFirmware_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Restart the instrument and reconnect. 
        ///If the problem persists, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_IncompatibleFirmware_Help {
            get {
                return ResourceManager.GetString("CoreEngine_IncompatibleFirmware_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Software is not compatible with used instrument type..
        /// </summary>
        public static string CoreEngine_IncompatibleInstrument {
            get {
                return ResourceManager.GetString("CoreEngine_IncompatibleInstrument", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument type.
        /// </summary>
        public static string CoreEngine_IncompatibleInstrument_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_IncompatibleInstrument_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Restart the instrument and reconnect to trigger the startup procedure. 
        ///If the problem persist, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_IncompatibleInstrument_Help {
            get {
                return ResourceManager.GetString("CoreEngine_IncompatibleInstrument_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument was initialized successfully.
        ///
        ///Gripper finger arm is at home.
        ///Axes are at home.
        ///Doors are closed.
        ///Safety locked in..
        /// </summary>
        public static string CoreEngine_InitializationComplete {
            get {
                return ResourceManager.GetString("CoreEngine_InitializationComplete", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Unspecified error state..
        /// </summary>
        public static string CoreEngine_InstrumentError {
            get {
                return ResourceManager.GetString("CoreEngine_InstrumentError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument error.
        /// </summary>
        public static string CoreEngine_InstrumentError_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_InstrumentError_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Re-start the instrument and retry the operation. 
        ///If the problem persists, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_InstrumentError_Help {
            get {
                return ResourceManager.GetString("CoreEngine_InstrumentError_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument is missing insufficient information to run the selected...
        /// </summary>
        public static string CoreEngine_InsufficientPlanningInfo {
            get {
                return ResourceManager.GetString("CoreEngine_InsufficientPlanningInfo", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Invalid Run.
        /// </summary>
        public static string CoreEngine_InsufficientPlanningInfo_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_InsufficientPlanningInfo_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please set the tipwell dimensions and retry..
        /// </summary>
        public static string CoreEngine_InsufficientPlanningInfo_Help {
            get {
                return ResourceManager.GetString("CoreEngine_InsufficientPlanningInfo_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument waste bottle capacity not sufficient to execute the run..
        /// </summary>
        public static string CoreEngine_InsufficientWasteBottleCapacity {
            get {
                return ResourceManager.GetString("CoreEngine_InsufficientWasteBottleCapacity", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Internal software error..
        /// </summary>
        public static string CoreEngine_InternalSoftwareError {
            get {
                return ResourceManager.GetString("CoreEngine_InternalSoftwareError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Software problem.
        /// </summary>
        public static string CoreEngine_InternalSoftwareError_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_InternalSoftwareError_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Stop the operation and retry..
        /// </summary>
        public static string CoreEngine_InternalSoftwareError_Help {
            get {
                return ResourceManager.GetString("CoreEngine_InternalSoftwareError_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware did not accept the reported position..
        /// </summary>
        public static string CoreEngine_InvalidAxisPositionReading {
            get {
                return ResourceManager.GetString("CoreEngine_InvalidAxisPositionReading", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware error.
        /// </summary>
        public static string CoreEngine_InvalidAxisPositionReading_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_InvalidAxisPositionReading_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Try to initialize the instrument. 
        ///If this problem persists, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_InvalidAxisPositionReading_Help {
            get {
                return ResourceManager.GetString("CoreEngine_InvalidAxisPositionReading_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware was sent an invalid parameter..
        /// </summary>
        public static string CoreEngine_InvalidInstrumentParameter {
            get {
                return ResourceManager.GetString("CoreEngine_InvalidInstrumentParameter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument software error.
        /// </summary>
        public static string CoreEngine_InvalidInstrumentParameter_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_InvalidInstrumentParameter_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Source contains too few liquids.
        ///
        ///One or more source labwares are no longer populated with required liquids..
        /// </summary>
        public static string CoreEngine_InvNotEnoughLiquid {
            get {
                return ResourceManager.GetString("CoreEngine_InvNotEnoughLiquid", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Not enough liquid.
        /// </summary>
        public static string CoreEngine_InvNotEnoughLiquid_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_InvNotEnoughLiquid_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please fill required liquids and restart.
        ///
        ///At least one assigned labware is not populated anymore with a source liquid..
        /// </summary>
        public static string CoreEngine_InvNotEnoughLiquid_Help {
            get {
                return ResourceManager.GetString("CoreEngine_InvNotEnoughLiquid_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument was unable to update its labware library..
        /// </summary>
        public static string CoreEngine_LabwareLibraryUpdateFailed {
            get {
                return ResourceManager.GetString("CoreEngine_LabwareLibraryUpdateFailed", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Labwarer library out of date.
        /// </summary>
        public static string CoreEngine_LabwareLibraryUpdateFailed_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_LabwareLibraryUpdateFailed_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Restart the instrument and afterwards restart the application. 
        ///If the problem persists, contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_LabwareLibraryUpdateFailed_Help {
            get {
                return ResourceManager.GetString("CoreEngine_LabwareLibraryUpdateFailed_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument was unable to locate a carrier. .
        /// </summary>
        public static string CoreEngine_LabwareNotAvailable {
            get {
                return ResourceManager.GetString("CoreEngine_LabwareNotAvailable", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Cannot remove labware.
        /// </summary>
        public static string CoreEngine_LabwareNotAvailable_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_LabwareNotAvailable_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Possible mechanical error.
        ///Stop the operation and restart the instrument with the Restart Instrument button..
        /// </summary>
        public static string CoreEngine_LabwareNotAvailable_Help {
            get {
                return ResourceManager.GetString("CoreEngine_LabwareNotAvailable_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument detected a labware in an incorrect location..
        /// </summary>
        public static string CoreEngine_LabwarePositionFailure {
            get {
                return ResourceManager.GetString("CoreEngine_LabwarePositionFailure", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Unexpected labware position.
        /// </summary>
        public static string CoreEngine_LabwarePositionFailure_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_LabwarePositionFailure_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Check whether all labware is properly installed and try again..
        /// </summary>
        public static string CoreEngine_LabwarePositionFailure_Help {
            get {
                return ResourceManager.GetString("CoreEngine_LabwarePositionFailure_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument opens the lid for security reasons..
        /// </summary>
        public static string CoreEngine_LidOpenDuringUVLampOpertion {
            get {
                return ResourceManager.GetString("CoreEngine_LidOpenDuringUVLampOpertion", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Unspecified system error..
        /// </summary>
        public static string CoreEngine_LuaExceptionDuringRun {
            get {
                return ResourceManager.GetString("CoreEngine_LuaExceptionDuringRun", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument has no valid calibration data..
        /// </summary>
        public static string CoreEngine_MissingCalibrationData {
            get {
                return ResourceManager.GetString("CoreEngine_MissingCalibrationData", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Run not started..
        /// </summary>
        public static string CoreEngine_MixVolumeTooLarge {
            get {
                return ResourceManager.GetString("CoreEngine_MixVolumeTooLarge", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Run problem.
        /// </summary>
        public static string CoreEngine_MixVolumeTooLarge_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_MixVolumeTooLarge_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to At least one mix volume is too large, change tip well, tip well size, reduce the mix volume or number of mix cycles..
        /// </summary>
        public static string CoreEngine_MixVolumeTooLarge_Help {
            get {
                return ResourceManager.GetString("CoreEngine_MixVolumeTooLarge_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument aborted because a required asynchronous message never appeared..
        /// </summary>
        public static string CoreEngine_NoAsynchronousMessage {
            get {
                return ResourceManager.GetString("CoreEngine_NoAsynchronousMessage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument communication error.
        /// </summary>
        public static string CoreEngine_NoAsynchronousMessage_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NoAsynchronousMessage_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Restart the instrument and retry the operation.
        ///If the problem persists, contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_NoAsynchronousMessage_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NoAsynchronousMessage_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument was unable to connect to the database..
        /// </summary>
        public static string CoreEngine_NoDatabaseConnection {
            get {
                return ResourceManager.GetString("CoreEngine_NoDatabaseConnection", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to No connection to database.
        /// </summary>
        public static string CoreEngine_NoDatabaseConnection_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NoDatabaseConnection_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Set database connection to local database in instrument settings..
        /// </summary>
        public static string CoreEngine_NoDatabaseConnection_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NoDatabaseConnection_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Source cartridge is not defined..
        /// </summary>
        public static string CoreEngine_NoLabwareAssigned {
            get {
                return ResourceManager.GetString("CoreEngine_NoLabwareAssigned", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to No source cartridge defined.
        /// </summary>
        public static string CoreEngine_NoLabwareAssigned_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NoLabwareAssigned_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Assign a labware to the well after checking that the well is not empty..
        /// </summary>
        public static string CoreEngine_NoLabwareAssigned_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NoLabwareAssigned_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Source cartridge is not defined..
        /// </summary>
        public static string CoreEngine_NoPositionAssigned {
            get {
                return ResourceManager.GetString("CoreEngine_NoPositionAssigned", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to No source cartridge defined.
        /// </summary>
        public static string CoreEngine_NoPositionAssigned_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NoPositionAssigned_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Assign a labware to the well after checking that the well is not empty..
        /// </summary>
        public static string CoreEngine_NoPositionAssigned_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NoPositionAssigned_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware was not able to locate a valid adapter configuration..
        /// </summary>
        public static string CoreEngine_NoSuitableAdapterCombination {
            get {
                return ResourceManager.GetString("CoreEngine_NoSuitableAdapterCombination", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware error.
        /// </summary>
        public static string CoreEngine_NoSuitableAdapterCombination_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NoSuitableAdapterCombination_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Reinstall the instrument adapters and try again. 
        ///If the problem persists, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_NoSuitableAdapterCombination_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NoSuitableAdapterCombination_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument firmware aborted because a required synchronous response message was not received..
        /// </summary>
        public static string CoreEngine_NoSynchronousMessage {
            get {
                return ResourceManager.GetString("CoreEngine_NoSynchronousMessage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Instrument error.
        /// </summary>
        public static string CoreEngine_NoSynchronousMessage_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NoSynchronousMessage_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Restart the instrument and try again.
        ///If the problem persists, please contact RALSATRA technical support..
        /// </summary>
        public static string CoreEngine_NoSynchronousMessage_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NoSynchronousMessage_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The destination wells are not able to hold the requested volume..
        /// </summary>
        public static string CoreEngine_NotEnoughDestinationWellCapacity {
            get {
                return ResourceManager.GetString("CoreEngine_NotEnoughDestinationWellCapacity", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Target well error.
        /// </summary>
        public static string CoreEngine_NotEnoughDestinationWellCapacity_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NotEnoughDestinationWellCapacity_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Re-plan the run increasing the target quantity or reducing the Sample + sample carryover.
        ///If you are already using the maximum target quantity select a labware with larger wells. .
        /// </summary>
        public static string CoreEngine_NotEnoughDestinationWellCapacity_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NotEnoughDestinationWellCapacity_Help", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to The liquid was depleted during the run..
        /// </summary>
        public static string CoreEngine_NotEnoughLiquidInInventory {
            get {
                return ResourceManager.GetString("CoreEngine_NotEnoughLiquidInInventory", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Not enough source liquid.
        /// </summary>
        public static string CoreEngine_NotEnoughLiquidInInventory_Caption {
            get {
                return ResourceManager.GetString("CoreEngine_NotEnoughLiquidInInventory_Caption", _resourceCulture);
            }
        }
        
        /// <summary>
        ///    Looks up a localized string similar to Please verify the required volumes again and try again.
        ///If the volumes used were correct insert additional source labware or decrease target quantity..
        /// </summary>
        public static string CoreEngine_NotEnoughLiquidInInventory_Help {
            get {
                return ResourceManager.GetString("CoreEngine_NotEnoughLiquidInInventory_Help", _resourceCulture);
            }
        }
    }
}
