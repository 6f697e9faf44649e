#define CODE_ANALYSIS

namespace Ralsatra.ApplicationFramework.DataExchange.Resources {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class Messages {
        
        private static System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public Messages() {
        }
        
        /// <summary>
        ///   Gets an object that can be used to synchronize access to the shared resource used by all static and instance methods of this class.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }

                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    System.Threading.Monitor.Enter(Messages.InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new System.Resources.ResourceManager("Ralsatra.ApplicationFramework.DataExchange.Resources.Messages", typeof(Messages).Assembly));
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(Messages.InternalSyncObject);
                    }
                }


                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }

        public static string Msg_CouldNotReadPlateFile {
            get {
                return ResourceManager.GetString("Msg_CouldNotReadPlateFile", _resourceCulture);
            }
        }
        public static string Msg_CouldNotWritePlateFile {
            get {
                return ResourceManager.GetString("Msg_CouldNotWritePlateFile", _resourceCulture);
            }
        }
        public static string Msg_CouldNotWriteTransformedPlateFile {
            get {
                return ResourceManager.GetString("Msg_CouldNotWriteTransformedPlateFile", _resourceCulture);
            }
        }
        public static string Msg_DuplicateLogId {
            get {
                return ResourceManager.GetString("Msg_DuplicateLogId", _resourceCulture);
            }
        }
        public static string Msg_DuplicateLogIssueId {
            get {
                return ResourceManager.GetString("Msg_DuplicateLogIssueId", _resourceCulture);
            }
        }
        public static string Msg_DuplicateModificationTimeStamp {
            get {
                return ResourceManager.GetString("Msg_DuplicateModificationTimeStamp", _resourceCulture);
            }
        }
        public static string Msg_DuplicatePositionIndex {
            get {
                return ResourceManager.GetString("Msg_DuplicatePositionIndex", _resourceCulture);
            }
        }
        public static string Msg_DuplicatePositionKitId {
            get {
                return ResourceManager.GetString("Msg_DuplicatePositionKitId", _resourceCulture);
            }
        }
        public static string Msg_DuplicatePositionLabel {
            get {
                return ResourceManager.GetString("Msg_DuplicatePositionLabel", _resourceCulture);
            }
        }
        public static string Msg_DuplicatePositionResultName {
            get {
                return ResourceManager.GetString("Msg_DuplicatePositionResultName", _resourceCulture);
            }
        }
        public static string Msg_DuplicatePositionRowCol {
            get {
                return ResourceManager.GetString("Msg_DuplicatePositionRowCol", _resourceCulture);
            }
        }
        public static string Msg_DuplicatePositionTargetId {
            get {
                return ResourceManager.GetString("Msg_DuplicatePositionTargetId", _resourceCulture);
            }
        }
        public static string Msg_DuplicateProcessStepIndex {
            get {
                return ResourceManager.GetString("Msg_DuplicateProcessStepIndex", _resourceCulture);
            }
        }
        public static string Msg_DuplicateValueName {
            get {
                return ResourceManager.GetString("Msg_DuplicateValueName", _resourceCulture);
            }
        }
        public static string Msg_FieldContainsNoValue {
            get {
                return ResourceManager.GetString("Msg_FieldContainsNoValue", _resourceCulture);
            }
        }
        public static string Msg_InvalidTalriTroSignature {
            get {
                return ResourceManager.GetString("Msg_InvalidTalriTroSignature", _resourceCulture);
            }
        }
        public static string Msg_MissingTalriTroSignature {
            get {
                return ResourceManager.GetString("Msg_MissingTalriTroSignature", _resourceCulture);
            }
        }
        public static string Msg_NoPlateIdInFile {
            get {
                return ResourceManager.GetString("Msg_NoPlateIdInFile", _resourceCulture);
            }
        }
        public static string Msg_PlateFileDuplicatePositionAttribute {
            get {
                return ResourceManager.GetString("Msg_PlateFileDuplicatePositionAttribute", _resourceCulture);
            }
        }
        public static string Msg_PlateFileGenericError {
            get {
                return ResourceManager.GetString("Msg_PlateFileGenericError", _resourceCulture);
            }
        }
        public static string Msg_PlateFileInvalidSampleStateValue {
            get {
                return ResourceManager.GetString("Msg_PlateFileInvalidSampleStateValue", _resourceCulture);
            }
        }
        public static string Msg_PlateFileInvalidValue {
            get {
                return ResourceManager.GetString("Msg_PlateFileInvalidValue", _resourceCulture);
            }
        }
        public static string Msg_PlateFileIssueIdNotFoundInLogs {
            get {
                return ResourceManager.GetString("Msg_PlateFileIssueIdNotFoundInLogs", _resourceCulture);
            }
        }
        public static string Msg_PlateFileIssueIdNotFoundInPos {
            get {
                return ResourceManager.GetString("Msg_PlateFileIssueIdNotFoundInPos", _resourceCulture);
            }
        }
        public static string Msg_PlateFileKitIdNotFoundInLogs {
            get {
                return ResourceManager.GetString("Msg_PlateFileKitIdNotFoundInLogs", _resourceCulture);
            }
        }
        public static string Msg_PlateFileKitIdNotFoundInPos {
            get {
                return ResourceManager.GetString("Msg_PlateFileKitIdNotFoundInPos", _resourceCulture);
            }
        }
        public static string Msg_PlateFileSchemaNotFound {
            get {
                return ResourceManager.GetString("Msg_PlateFileSchemaNotFound", _resourceCulture);
            }
        }
        public static string Msg_PlateFileTargetIdNotFoundInLogs {
            get {
                return ResourceManager.GetString("Msg_PlateFileTargetIdNotFoundInLogs", _resourceCulture);
            }
        }
        public static string Msg_PlateFileTargetIdNotFoundInPos {
            get {
                return ResourceManager.GetString("Msg_PlateFileTargetIdNotFoundInPos", _resourceCulture);
            }
        }
        public static string Msg_PlateFileUnexpectedError {
            get {
                return ResourceManager.GetString("Msg_PlateFileUnexpectedError", _resourceCulture);
            }
        }
        public static string Msg_PlateFileUnknownAlignment {
            get {
                return ResourceManager.GetString("Msg_PlateFileUnknownAlignment", _resourceCulture);
            }
        }
        public static string Msg_PlateFileXmlValidationFailed {
            get {
                return ResourceManager.GetString("Msg_PlateFileXmlValidationFailed", _resourceCulture);
            }
        }

        public class ResourceNames {
            
            public const string Msg_CouldNotReadPlateFile = "Msg_CouldNotReadPlateFile";
            
            public const string Msg_CouldNotWritePlateFile = "Msg_CouldNotWritePlateFile";
            
            public const string Msg_CouldNotWriteTransformedPlateFile = "Msg_CouldNotWriteTransformedPlateFile";
            
            public const string Msg_DuplicateLogId = "Msg_DuplicateLogId";
            
            public const string Msg_DuplicateLogIssueId = "Msg_DuplicateLogIssueId";
            
            public const string Msg_DuplicateModificationTimeStamp = "Msg_DuplicateModificationTimeStamp";
            
            public const string Msg_DuplicatePositionIndex = "Msg_DuplicatePositionIndex";
            
            public const string Msg_DuplicatePositionKitId = "Msg_DuplicatePositionKitId";
            
            public const string Msg_DuplicatePositionLabel = "Msg_DuplicatePositionLabel";
            
            public const string Msg_DuplicatePositionResultName = "Msg_DuplicatePositionResultName";
            
            public const string Msg_DuplicatePositionRowCol = "Msg_DuplicatePositionRowCol";
            
            public const string Msg_DuplicatePositionTargetId = "Msg_DuplicatePositionTargetId";
            
            public const string Msg_DuplicateProcessStepIndex = "Msg_DuplicateProcessStepIndex";
            
            public const string Msg_DuplicateValueName = "Msg_DuplicateValueName";
            
            public const string Msg_FieldContainsNoValue = "Msg_FieldContainsNoValue";
            
            public const string Msg_InvalidTalriTroSignature = "Msg_InvalidTalriTroSignature";
            
            public const string Msg_MissingTalriTroSignature = "Msg_MissingTalriTroSignature";
            
            public const string Msg_NoPlateIdInFile = "Msg_NoPlateIdInFile";
            
            public const string Msg_PlateFileDuplicatePositionAttribute = "Msg_PlateFileDuplicatePositionAttribute";
            
            public const string Msg_PlateFileGenericError = "Msg_PlateFileGenericError";
            
            public const string Msg_PlateFileInvalidSampleStateValue = "Msg_PlateFileInvalidSampleStateValue";
            
            public const string Msg_PlateFileInvalidValue = "Msg_PlateFileInvalidValue";
            
            public const string Msg_PlateFileIssueIdNotFoundInLogs = "Msg_PlateFileIssueIdNotFoundInLogs";
            
            public const string Msg_PlateFileIssueIdNotFoundInPos = "Msg_PlateFileIssueIdNotFoundInPos";
            
            public const string Msg_PlateFileKitIdNotFoundInLogs = "Msg_PlateFileKitIdNotFoundInLogs";
            
            public const string Msg_PlateFileKitIdNotFoundInPos = "Msg_PlateFileKitIdNotFoundInPos";
            
            public const string Msg_PlateFileSchemaNotFound = "Msg_PlateFileSchemaNotFound";
            
            public const string Msg_PlateFileTargetIdNotFoundInLogs = "Msg_PlateFileTargetIdNotFoundInLogs";
            
            public const string Msg_PlateFileTargetIdNotFoundInPos = "Msg_PlateFileTargetIdNotFoundInPos";
            
            public const string Msg_PlateFileUnexpectedError = "Msg_PlateFileUnexpectedError";
            
            public const string Msg_PlateFileUnknownAlignment = "Msg_PlateFileUnknownAlignment";
            
            public const string Msg_PlateFileXmlValidationFailed = "Msg_PlateFileXmlValidationFailed";
        }
        
        public class MessageKeys {
            
            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_CouldNotReadPlateFile = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_CouldNotReadPlateFile", 1220000);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_CouldNotWritePlateFile = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_CouldNotWritePlateFile", 1220001);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_CouldNotWriteTransformedPlateFile = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_CouldNotWriteTransformedPlateFile", 1220032);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicateLogId = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicateLogId", 1220002);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicateLogIssueId = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicateLogIssueId", 1220003);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicateModificationTimeStamp = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicateModificationTimeStamp", 1220004);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicatePositionIndex = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicatePositionIndex", 1220005);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicatePositionKitId = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicatePositionKitId", 1220006);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicatePositionLabel = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicatePositionLabel", 1220007);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicatePositionResultName = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicatePositionResultName", 1220008);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicatePositionRowCol = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicatePositionRowCol", 1220009);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicatePositionTargetId = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicatePositionTargetId", 1220031);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicateProcessStepIndex = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicateProcessStepIndex", 1220010);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_DuplicateValueName = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_DuplicateValueName", 1220011);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_FieldContainsNoValue = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_FieldContainsNoValue", 1220028);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_InvalidTalriTroSignature = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_InvalidTalriTroSignature", 1220025);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_MissingTalriTroSignature = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_MissingTalriTroSignature", 1220026);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_NoPlateIdInFile = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_NoPlateIdInFile", 1220012);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileDuplicatePositionAttribute = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileDuplicatePositionAttribute", 1220013);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileGenericError = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileGenericError", 1220014);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileInvalidSampleStateValue = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileInvalidSampleStateValue", 1220027);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileInvalidValue = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileInvalidValue", 1220015);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileIssueIdNotFoundInLogs = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileIssueIdNotFoundInLogs", 1220016);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileIssueIdNotFoundInPos = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileIssueIdNotFoundInPos", 1220017);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileKitIdNotFoundInLogs = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileKitIdNotFoundInLogs", 1220018);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileKitIdNotFoundInPos = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileKitIdNotFoundInPos", 1220019);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileSchemaNotFound = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileSchemaNotFound", 1220020);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileTargetIdNotFoundInLogs = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileTargetIdNotFoundInLogs", 1220029);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileTargetIdNotFoundInPos = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileTargetIdNotFoundInPos", 1220030);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileUnexpectedError = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileUnexpectedError", 1220021);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileUnknownAlignment = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileUnknownAlignment", 1220022);

            private static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey _Msg_PlateFileXmlValidationFailed = new global::Ralsatra.ApplicationFramework.Internationalization.MessageKey(Messages.ResourceManager, "Msg_PlateFileXmlValidationFailed", 1220023);

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_CouldNotReadPlateFile {
                get {
                    return _Msg_CouldNotReadPlateFile;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_CouldNotWritePlateFile {
                get {
                    return _Msg_CouldNotWritePlateFile;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_CouldNotWriteTransformedPlateFile {
                get {
                    return _Msg_CouldNotWriteTransformedPlateFile;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicateLogId {
                get {
                    return _Msg_DuplicateLogId;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicateLogIssueId {
                get {
                    return _Msg_DuplicateLogIssueId;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicateModificationTimeStamp {
                get {
                    return _Msg_DuplicateModificationTimeStamp;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicatePositionIndex {
                get {
                    return _Msg_DuplicatePositionIndex;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicatePositionKitId {
                get {
                    return _Msg_DuplicatePositionKitId;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicatePositionLabel {
                get {
                    return _Msg_DuplicatePositionLabel;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicatePositionResultName {
                get {
                    return _Msg_DuplicatePositionResultName;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicatePositionRowCol {
                get {
                    return _Msg_DuplicatePositionRowCol;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicatePositionTargetId {
                get {
                    return _Msg_DuplicatePositionTargetId;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicateProcessStepIndex {
                get {
                    return _Msg_DuplicateProcessStepIndex;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_DuplicateValueName {
                get {
                    return _Msg_DuplicateValueName;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_FieldContainsNoValue {
                get {
                    return _Msg_FieldContainsNoValue;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_InvalidTalriTroSignature {
                get {
                    return _Msg_InvalidTalriTroSignature;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_MissingTalriTroSignature {
                get {
                    return _Msg_MissingTalriTroSignature;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_NoPlateIdInFile {
                get {
                    return _Msg_NoPlateIdInFile;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileDuplicatePositionAttribute {
                get {
                    return _Msg_PlateFileDuplicatePositionAttribute;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileGenericError {
                get {
                    return _Msg_PlateFileGenericError;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileInvalidSampleStateValue {
                get {
                    return _Msg_PlateFileInvalidSampleStateValue;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileInvalidValue {
                get {
                    return _Msg_PlateFileInvalidValue;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileIssueIdNotFoundInLogs {
                get {
                    return _Msg_PlateFileIssueIdNotFoundInLogs;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileIssueIdNotFoundInPos {
                get {
                    return _Msg_PlateFileIssueIdNotFoundInPos;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileKitIdNotFoundInLogs {
                get {
                    return _Msg_PlateFileKitIdNotFoundInLogs;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileKitIdNotFoundInPos {
                get {
                    return _Msg_PlateFileKitIdNotFoundInPos;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileSchemaNotFound {
                get {
                    return _Msg_PlateFileSchemaNotFound;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileTargetIdNotFoundInLogs {
                get {
                    return _Msg_PlateFileTargetIdNotFoundInLogs;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileTargetIdNotFoundInPos {
                get {
                    return _Msg_PlateFileTargetIdNotFoundInPos;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileUnexpectedError {
                get {
                    return _Msg_PlateFileUnexpectedError;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileUnknownAlignment {
                get {
                    return _Msg_PlateFileUnknownAlignment;
                }
            }

            public static global::Ralsatra.ApplicationFramework.Internationalization.MessageKey Msg_PlateFileXmlValidationFailed {
                get {
                    return _Msg_PlateFileXmlValidationFailed;
                }
            }
        }
    }
}
