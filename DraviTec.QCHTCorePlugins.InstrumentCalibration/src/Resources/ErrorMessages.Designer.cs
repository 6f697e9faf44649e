namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public class ErrorMessages {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public ErrorMessages() {
        }

        /// <summary>
        ///   Gets the object used to synchronize the creation of the ResourceManager instance.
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
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.ErrorMessages", typeof(ErrorMessages).Assembly));
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property, for all
        ///   resource lookups using this strongly typed resource class.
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
        ///   Looks up a localized string similar to Calibration failed - The connection with Core Action Engine failed..
        /// </summary>
        public static string Calibration_Call_CoreEngine_Connection_Failed_msg {
            get {
                return ResourceManager.GetString("Calibration_Call_CoreEngine_Connection_Failed_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No labware available for calibration..
        /// </summary>
        public static string Calibration_CoreEngine_NoLabware_Available_msg {
            get {
                return ResourceManager.GetString("Calibration_CoreEngine_NoLabware_Available_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while exporting calibration data: {0}.
        /// </summary>
        public static string Calibration_ExportFailed_msg {
            get {
                return ResourceManager.GetString("Calibration_ExportFailed_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The process cannot access the file &apos;{0}&apos; because it is being used by another process.
        /// </summary>
        public static string Calibration_ExportFailed_NoAccess_msg {
            get {
                return ResourceManager.GetString("Calibration_ExportFailed_NoAccess_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while importing calibration data: {0}.
        /// </summary>
        public static string Calibration_ImportFailed_msg {
            get {
                return ResourceManager.GetString("Calibration_ImportFailed_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The calibration data is incomplete..
        /// </summary>
        public static string Calibration_Incomplete_CalibrationData_err {
            get {
                return ResourceManager.GetString("Calibration_Incomplete_CalibrationData_err", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibration failed - Instrument not connected..
        /// </summary>
        public static string Calibration_Instrument_NotConnected_err {
            get {
                return ResourceManager.GetString("Calibration_Instrument_NotConnected_err", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected file is not containing calibration details..
        /// </summary>
        public static string Calibration_InvalidXml_msg {
            get {
                return ResourceManager.GetString("Calibration_InvalidXml_msg", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument Data is not matching. Please try with another file..
        /// </summary>
        public static string Instrument_Data_DoesNotMatch {
            get {
                return ResourceManager.GetString("Instrument_Data_DoesNotMatch", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No calibration support in Simulation..
        /// </summary>
        public static string No_Calibration_Simulation_err {
            get {
                return ResourceManager.GetString("No_Calibration_Simulation_err", _resourceCulture);
            }
        }
        
        public class ResourceNames {
            
            public const string Calibration_Call_CoreEngine_Connection_Failed_msg = "Calibration_Call_CoreEngine_Connection_Failed_msg";
            
            public const string Calibration_CoreEngine_NoLabware_Available_msg = "Calibration_CoreEngine_NoLabware_Available_msg";
            
            public const string Calibration_ExportFailed_msg = "Calibration_ExportFailed_msg";
            
            public const string Calibration_ExportFailed_NoAccess_msg = "Calibration_ExportFailed_NoAccess_msg";
            
            public const string Calibration_ImportFailed_msg = "Calibration_ImportFailed_msg";
            
            public const string Calibration_Incomplete_CalibrationData_err = "Calibration_Incomplete_CalibrationData_err";
            
            public const string Calibration_Instrument_NotConnected_err = "Calibration_Instrument_NotConnected_err";
            
            public const string Calibration_InvalidXml_msg = "Calibration_InvalidXml_msg";
            
            public const string Error = "Error";
            
            public const string Instrument_Data_DoesNotMatch = "Instrument_Data_DoesNotMatch";
            
            public const string No_Calibration_Simulation_err = "No_Calibration_Simulation_err";
        }

        /// <summary>
        /// Provides a set of MessageKey instances that allow strongly typed
        /// verification of message keys.
        /// </summary>
        public class MessageKeys
        {
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationCallCoreEngineConnectionFailedMsg;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationCoreEngineNoLabwareAvailableMsg;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationExportFailedMsg;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationExportFailedNoAccessMsg;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationImportFailedMsg;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationIncompleteCalibrationDataErr;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationInstrumentNotConnectedErr;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _calibrationInvalidXmlMsg;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _error;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _instrumentDataDoesNotMatch;
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _noCalibrationSimulationErr;

            /// <summary>
            /// Localize this message. Backed by the Calibration_Call_CoreEngine_Connection_Failed_msg resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_Call_CoreEngine_Connection_Failed_msg
            {
                get { return _calibrationCallCoreEngineConnectionFailedMsg; }
            }

            /// <summary>
            /// Localize this message. Backed by the Calibration_CoreEngine_NoLabware_Available_msg resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_CoreEngine_NoLabware_Available_msg
            {
                get { return _calibrationCoreEngineNoLabwareAvailableMsg; }
            }

            /// <summary>
            /// Localize this message. Backed by the Calibration_ExportFailed_msg resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_ExportFailed_msg
            {
                get { return _calibrationExportFailedMsg; }
            }

            /// <summary>
            /// Localize this message. Backed by the Calibration_ExportFailed_NoAccess_msg resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_ExportFailed_NoAccess_msg
            {
                get { return _calibrationExportFailedNoAccessMsg; }
            }

            /// <summary>
            /// Localize this message. Backed by the Calibration_ImportFailed_msg resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_ImportFailed_msg
            {
                get { return _calibrationImportFailedMsg; }
            }

            /// <summary>
            /// Localize this message. Backed by the Calibration_Incomplete_CalibrationData_err resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_Incomplete_CalibrationData_err
            {
                get { return _calibrationIncompleteCalibrationDataErr; }
            }

            /// <summary>
            /// Localize this message. Backed by the Calibration_Instrument_NotConnected_err resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_Instrument_NotConnected_err
            {
                get { return _calibrationInstrumentNotConnectedErr; }
            }

            /// <summary>
            /// Localize this message. Backed by the Calibration_InvalidXml_msg resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Calibration_InvalidXml_msg
            {
                get { return _calibrationInvalidXmlMsg; }
            }

            /// <summary>
            /// Localize this message. Backed by the Error resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Error
            {
                get { return _error; }
            }

            /// <summary>
            /// Localize this message. Backed by the Instrument_Data_DoesNotMatch resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Instrument_Data_DoesNotMatch
            {
                get { return _instrumentDataDoesNotMatch; }
            }

            /// <summary>
            /// Localize this message. Backed by the No_Calibration_Simulation_err resource property.
            /// </summary>
            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey No_Calibration_Simulation_err
            {
                get { return _noCalibrationSimulationErr; }
            }

            static MessageKeys()
            {
                _calibrationCallCoreEngineConnectionFailedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_Call_CoreEngine_Connection_Failed_msg", 3320006);
                _calibrationCoreEngineNoLabwareAvailableMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_CoreEngine_NoLabware_Available_msg", 3320007);
                _calibrationExportFailedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_ExportFailed_msg", 3320004);
                _calibrationExportFailedNoAccessMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_ExportFailed_NoAccess_msg", 3320010);
                _calibrationImportFailedMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_ImportFailed_msg", 3320003);
                _calibrationIncompleteCalibrationDataErr = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_Incomplete_CalibrationData_err", 3320002);
                _calibrationInstrumentNotConnectedErr = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_Instrument_NotConnected_err", 3320000);
                _calibrationInvalidXmlMsg = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Calibration_InvalidXml_msg", 3320005);
                _error = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Error", 3320001);
                _instrumentDataDoesNotMatch = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "Instrument_Data_DoesNotMatch", 3320008);
                _noCalibrationSimulationErr = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(ErrorMessages.ResourceManager, "No_Calibration_Simulation_err", 3320009);
            }
        }
    }
}
