namespace DraviTec.QCHTAppPlugins.QIACubeHT.Resources {
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using Ralsatra.ApplicationFramework.Internationalization;


    [GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    [DebuggerNonUserCode]
    public class LogMessages {
        private static System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static System.Globalization.CultureInfo _resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LogMessages() {
        }
        /// <summary>
        ///   Returns the object used to synchronize creation of the ResourceManager.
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
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages", typeof(LogMessages).Assembly);
                            System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally {
                        System.Threading.Monitor.Exit(InternalSyncObject);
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

        public static string ActivatedView_log {
            get {
                return ResourceManager.GetString(ResourceNames.ActivatedView_log, _resourceCulture);
            }
        }

        public static string ButtonClicked_log {
            get {
                return ResourceManager.GetString(ResourceNames.ButtonClicked_log, _resourceCulture);
            }
        }

        public static string CompletePrepareWorktableMessage {
            get {
                return ResourceManager.GetString(ResourceNames.CompletePrepareWorktableMessage, _resourceCulture);
            }
        }

        public static string ConfirmAllForSocketCompleted {
            get {
                return ResourceManager.GetString(ResourceNames.ConfirmAllForSocketCompleted, _resourceCulture);
            }
        }

        public static string ConfirmAllForSocketStarted {
            get {
                return ResourceManager.GetString(ResourceNames.ConfirmAllForSocketStarted, _resourceCulture);
            }
        }

        public static string CreatingControlNodes {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingControlNodes, _resourceCulture);
            }
        }

        public static string CreatingNode {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingNode, _resourceCulture);
            }
        }

        public static string CreatingNodeMasterMix {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingNodeMasterMix, _resourceCulture);
            }
        }

        public static string CreatingNodePassiveReference {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingNodePassiveReference, _resourceCulture);
            }
        }

        public static string CreatingNodeReagent {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingNodeReagent, _resourceCulture);
            }
        }

        public static string CreatingPremadeTargetNode {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingPremadeTargetNode, _resourceCulture);
            }
        }

        public static string CreatingPrimerNode {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingPrimerNode, _resourceCulture);
            }
        }

        public static string CreatingProbeNode {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingProbeNode, _resourceCulture);
            }
        }

        public static string CreatingReactionMixIC {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingReactionMixIC, _resourceCulture);
            }
        }

        public static string CreatingWaterNode {
            get {
                return ResourceManager.GetString(ResourceNames.CreatingWaterNode, _resourceCulture);
            }
        }

        public static string DeactivatedView_log {
            get {
                return ResourceManager.GetString(ResourceNames.DeactivatedView_log, _resourceCulture);
            }
        }

        public static string EndCalibrationStatusCheckMessage {
            get {
                return ResourceManager.GetString(ResourceNames.EndCalibrationStatusCheckMessage, _resourceCulture);
            }
        }

        public static string EndGozintoGraph {
            get {
                return ResourceManager.GetString(ResourceNames.EndGozintoGraph, _resourceCulture);
            }
        }

        public static string EndingVolumeCalculation {
            get {
                return ResourceManager.GetString(ResourceNames.EndingVolumeCalculation, _resourceCulture);
            }
        }

        public static string EndLabwareCheckAvailabilityMessage {
            get {
                return ResourceManager.GetString(ResourceNames.EndLabwareCheckAvailabilityMessage, _resourceCulture);
            }
        }

        public static string EndPlanReagentMessage {
            get {
                return ResourceManager.GetString(ResourceNames.EndPlanReagentMessage, _resourceCulture);
            }
        }

        public static string EndPlanRunMessage {
            get {
                return ResourceManager.GetString(ResourceNames.EndPlanRunMessage, _resourceCulture);
            }
        }

        public static string EndPlanWorktableMessage {
            get {
                return ResourceManager.GetString(ResourceNames.EndPlanWorktableMessage, _resourceCulture);
            }
        }

        public static string EndPreviousWorktableMessage {
            get {
                return ResourceManager.GetString(ResourceNames.EndPreviousWorktableMessage, _resourceCulture);
            }
        }

        public static string EndSequenceNumbers {
            get {
                return ResourceManager.GetString(ResourceNames.EndSequenceNumbers, _resourceCulture);
            }
        }

        public static string ExecuteRun_Completed {
            get {
                return ResourceManager.GetString(ResourceNames.ExecuteRun_Completed, _resourceCulture);
            }
        }

        public static string ExecuteRun_Started {
            get {
                return ResourceManager.GetString(ResourceNames.ExecuteRun_Started, _resourceCulture);
            }
        }

        public static string GozintographStart {
            get {
                return ResourceManager.GetString(ResourceNames.GozintographStart, _resourceCulture);
            }
        }

        public static string GraphVizFile {
            get {
                return ResourceManager.GetString(ResourceNames.GraphVizFile, _resourceCulture);
            }
        }

        public static string ICNodeCreated {
            get {
                return ResourceManager.GetString(ResourceNames.ICNodeCreated, _resourceCulture);
            }
        }

        public static string Information {
            get {
                return ResourceManager.GetString(ResourceNames.Information, _resourceCulture);
            }
        }

        public static string InputPlateNodes {
            get {
                return ResourceManager.GetString(ResourceNames.InputPlateNodes, _resourceCulture);
            }
        }

        public static string InstrumentDisconnected_wrn {
            get {
                return ResourceManager.GetString(ResourceNames.InstrumentDisconnected_wrn, _resourceCulture);
            }
        }

        public static string NegativeConcentration_Error {
            get {
                return ResourceManager.GetString(ResourceNames.NegativeConcentration_Error, _resourceCulture);
            }
        }

        public static string NegativeControlNodes {
            get {
                return ResourceManager.GetString(ResourceNames.NegativeControlNodes, _resourceCulture);
            }
        }

        public static string NoOfDilutionsForStandards {
            get {
                return ResourceManager.GetString(ResourceNames.NoOfDilutionsForStandards, _resourceCulture);
            }
        }

        public static string NoSamplesContainIC {
            get {
                return ResourceManager.GetString(ResourceNames.NoSamplesContainIC, _resourceCulture);
            }
        }

        public static string NoStandardSeriesFound {
            get {
                return ResourceManager.GetString(ResourceNames.NoStandardSeriesFound, _resourceCulture);
            }
        }

        public static string OutputPlateNodes {
            get {
                return ResourceManager.GetString(ResourceNames.OutputPlateNodes, _resourceCulture);
            }
        }

        public static string PlanWorktableMessage {
            get {
                return ResourceManager.GetString(ResourceNames.PlanWorktableMessage, _resourceCulture);
            }
        }

        public static string PositiveControlNodes {
            get {
                return ResourceManager.GetString(ResourceNames.PositiveControlNodes, _resourceCulture);
            }
        }

        public static string PrepareWorktableMessage {
            get {
                return ResourceManager.GetString(ResourceNames.PrepareWorktableMessage, _resourceCulture);
            }
        }

        public static string RunCompletedMessage {
            get {
                return ResourceManager.GetString(ResourceNames.RunCompletedMessage, _resourceCulture);
            }
        }

        public static string RunValidationCompletedMessage {
            get {
                return ResourceManager.GetString(ResourceNames.RunValidationCompletedMessage, _resourceCulture);
            }
        }

        public static string SaveAsExperimentCompleted {
            get {
                return ResourceManager.GetString(ResourceNames.SaveAsExperimentCompleted, _resourceCulture);
            }
        }

        public static string SaveAsExperimentStarted {
            get {
                return ResourceManager.GetString(ResourceNames.SaveAsExperimentStarted, _resourceCulture);
            }
        }

        public static string SaveExperimentCompleted {
            get {
                return ResourceManager.GetString(ResourceNames.SaveExperimentCompleted, _resourceCulture);
            }
        }

        public static string SaveExperimentRunDetails_Completed {
            get {
                return ResourceManager.GetString(ResourceNames.SaveExperimentRunDetails_Completed, _resourceCulture);
            }
        }

        public static string SaveExperimentRunDetails_Started {
            get {
                return ResourceManager.GetString(ResourceNames.SaveExperimentRunDetails_Started, _resourceCulture);
            }
        }

        public static string SaveExperimentStarted {
            get {
                return ResourceManager.GetString(ResourceNames.SaveExperimentStarted, _resourceCulture);
            }
        }

        public static string SaveOrUpdateWorkTable_Completed {
            get {
                return ResourceManager.GetString(ResourceNames.SaveOrUpdateWorkTable_Completed, _resourceCulture);
            }
        }

        public static string SaveOrUpdateWorkTable_Started {
            get {
                return ResourceManager.GetString(ResourceNames.SaveOrUpdateWorkTable_Started, _resourceCulture);
            }
        }

        public static string ShowCloggingWellDialog_SelectedOption {
            get {
                return ResourceManager.GetString(ResourceNames.ShowCloggingWellDialog_SelectedOption, _resourceCulture);
            }
        }

        public static string ShowCloggingWellDialog_SelectedOption_IsNull {
            get {
                return ResourceManager.GetString(ResourceNames.ShowCloggingWellDialog_SelectedOption_IsNull, _resourceCulture);
            }
        }

        public static string StartCalibrationStatusCheckMessage {
            get {
                return ResourceManager.GetString(ResourceNames.StartCalibrationStatusCheckMessage, _resourceCulture);
            }
        }

        public static string StartingVolumeCalculation {
            get {
                return ResourceManager.GetString(ResourceNames.StartingVolumeCalculation, _resourceCulture);
            }
        }

        public static string StartLabwareCheckAvailabilityMessage {
            get {
                return ResourceManager.GetString(ResourceNames.StartLabwareCheckAvailabilityMessage, _resourceCulture);
            }
        }

        public static string StartPlanReagentMessage {
            get {
                return ResourceManager.GetString(ResourceNames.StartPlanReagentMessage, _resourceCulture);
            }
        }

        public static string StartPlanRunMessage {
            get {
                return ResourceManager.GetString(ResourceNames.StartPlanRunMessage, _resourceCulture);
            }
        }

        public static string StartPreviousWorktableMessage {
            get {
                return ResourceManager.GetString(ResourceNames.StartPreviousWorktableMessage, _resourceCulture);
            }
        }

        public static string StartRunMessage {
            get {
                return ResourceManager.GetString(ResourceNames.StartRunMessage, _resourceCulture);
            }
        }

        public static string StartSequenceNumbers {
            get {
                return ResourceManager.GetString(ResourceNames.StartSequenceNumbers, _resourceCulture);
            }
        }

        public static string StartWorktableRePlanMessage {
            get {
                return ResourceManager.GetString(ResourceNames.StartWorktableRePlanMessage, _resourceCulture);
            }
        }

        public static string TargetReactionMixLink {
            get {
                return ResourceManager.GetString(ResourceNames.TargetReactionMixLink, _resourceCulture);
            }
        }

        public static string UserSelection_log {
            get {
                return ResourceManager.GetString(ResourceNames.UserSelection_log, _resourceCulture);
            }
        }

        public static string VolumeCalculationValidation {
            get {
                return ResourceManager.GetString(ResourceNames.VolumeCalculationValidation, _resourceCulture);
            }
        }

        public static string VolumeForNode {
            get {
                return ResourceManager.GetString(ResourceNames.VolumeForNode, _resourceCulture);
            }
        }

        public static string WorktablePlanCompletedMessage {
            get {
                return ResourceManager.GetString(ResourceNames.WorktablePlanCompletedMessage, _resourceCulture);
            }
        }

        public class ResourceNames {
            public const string ActivatedView_log = "ActivatedView_log";
            public const string ButtonClicked_log = "ButtonClicked_log";
            public const string CompletePrepareWorktableMessage = "CompletePrepareWorktableMessage";
            public const string ConfirmAllForSocketCompleted = "ConfirmAllForSocketCompleted";
            public const string ConfirmAllForSocketStarted = "ConfirmAllForSocketStarted";
            public const string CreatingControlNodes = "CreatingControlNodes";
            public const string CreatingNode = "CreatingNode";
            public const string CreatingNodeMasterMix = "CreatingNodeMasterMix";
            public const string CreatingNodePassiveReference = "CreatingNodePassiveReference";
            public const string CreatingNodeReagent = "CreatingNodeReagent";
            public const string CreatingPremadeTargetNode = "CreatingPremadeTargetNode";
            public const string CreatingPrimerNode = "CreatingPrimerNode";
            public const string CreatingProbeNode = "CreatingProbeNode";
            public const string CreatingReactionMixIC = "CreatingReactionMixIC";
            public const string CreatingWaterNode = "CreatingWaterNode";
            public const string DeactivatedView_log = "DeactivatedView_log";
            public const string EndCalibrationStatusCheckMessage = "EndCalibrationStatusCheckMessage";
            public const string EndGozintoGraph = "EndGozintoGraph";
            public const string EndingVolumeCalculation = "EndingVolumeCalculation";
            public const string EndLabwareCheckAvailabilityMessage = "EndLabwareCheckAvailabilityMessage";
            public const string EndPlanReagentMessage = "EndPlanReagentMessage";
            public const string EndPlanRunMessage = "EndPlanRunMessage";
            public const string EndPlanWorktableMessage = "EndPlanWorktableMessage";
            public const string EndPreviousWorktableMessage = "EndPreviousWorktableMessage";
            public const string EndSequenceNumbers = "EndSequenceNumbers";
            public const string ExecuteRun_Completed = "ExecuteRun_Completed";
            public const string ExecuteRun_Started = "ExecuteRun_Started";
            public const string GozintographStart = "GozintographStart";
            public const string GraphVizFile = "GraphVizFile";
            public const string ICNodeCreated = "ICNodeCreated";
            public const string Information = "Information";
            public const string InputPlateNodes = "InputPlateNodes";
            public const string InstrumentDisconnected_wrn = "InstrumentDisconnected_wrn";
            public const string NegativeConcentration_Error = "NegativeConcentration_Error";
            public const string NegativeControlNodes = "NegativeControlNodes";
            public const string NoOfDilutionsForStandards = "NoOfDilutionsForStandards";
            public const string NoSamplesContainIC = "NoSamplesContainIC";
            public const string NoStandardSeriesFound = "NoStandardSeriesFound";
            public const string OutputPlateNodes = "OutputPlateNodes";
            public const string PlanWorktableMessage = "PlanWorktableMessage";
            public const string PositiveControlNodes = "PositiveControlNodes";
            public const string PrepareWorktableMessage = "PrepareWorktableMessage";
            public const string RunCompletedMessage = "RunCompletedMessage";
            public const string RunValidationCompletedMessage = "RunValidationCompletedMessage";
            public const string SaveAsExperimentCompleted = "SaveAsExperimentCompleted";
            public const string SaveAsExperimentStarted = "SaveAsExperimentStarted";
            public const string SaveExperimentCompleted = "SaveExperimentCompleted";
            public const string SaveExperimentRunDetails_Completed = "SaveExperimentRunDetails_Completed";
            public const string SaveExperimentRunDetails_Started = "SaveExperimentRunDetails_Started";
            public const string SaveExperimentStarted = "SaveExperimentStarted";
            public const string SaveOrUpdateWorkTable_Completed = "SaveOrUpdateWorkTable_Completed";
            public const string SaveOrUpdateWorkTable_Started = "SaveOrUpdateWorkTable_Started";
            public const string ShowCloggingWellDialog_SelectedOption = "ShowCloggingWellDialog_SelectedOption";
            public const string ShowCloggingWellDialog_SelectedOption_IsNull = "ShowCloggingWellDialog_SelectedOption_IsNull";
            public const string StartCalibrationStatusCheckMessage = "StartCalibrationStatusCheckMessage";
            public const string StartingVolumeCalculation = "StartingVolumeCalculation";
            public const string StartLabwareCheckAvailabilityMessage = "StartLabwareCheckAvailabilityMessage";
            public const string StartPlanReagentMessage = "StartPlanReagentMessage";
            public const string StartPlanRunMessage = "StartPlanRunMessage";
            public const string StartPreviousWorktableMessage = "StartPreviousWorktableMessage";
            public const string StartRunMessage = "StartRunMessage";
            public const string StartSequenceNumbers = "StartSequenceNumbers";
            public const string StartWorktableRePlanMessage = "StartWorktableRePlanMessage";
            public const string TargetReactionMixLink = "TargetReactionMixLink";
            public const string UserSelection_log = "UserSelection_log";
            public const string VolumeCalculationValidation = "VolumeCalculationValidation";
            public const string VolumeForNode = "VolumeForNode";
            public const string WorktablePlanCompletedMessage = "WorktablePlanCompletedMessage";
        }
    
        public class MessageKeys
        {
            public static MessageKey ActivatedView_log { get { return _msgActivatedView_log; } }
            private static MessageKey _msgActivatedView_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.ActivatedView_log, 5160000);

            public static MessageKey ButtonClicked_log { get { return _msgButtonClicked_log; } }
            private static MessageKey _msgButtonClicked_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.ButtonClicked_log, 5160001);

            public static MessageKey CompletePrepareWorktableMessage { get { return _msgCompletePrepareWorktableMessage; } }
            private static MessageKey _msgCompletePrepareWorktableMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.CompletePrepareWorktableMessage, 5160042);

            public static MessageKey ConfirmAllForSocketCompleted { get { return _msgConfirmAllForSocketCompleted; } }
            private static MessageKey _msgConfirmAllForSocketCompleted = new MessageKey(LogMessages.ResourceManager, ResourceNames.ConfirmAllForSocketCompleted, 5160065);

            public static MessageKey ConfirmAllForSocketStarted { get { return _msgConfirmAllForSocketStarted; } }
            private static MessageKey _msgConfirmAllForSocketStarted = new MessageKey(LogMessages.ResourceManager, ResourceNames.ConfirmAllForSocketStarted, 5160066);

            public static MessageKey CreatingControlNodes { get { return _msgCreatingControlNodes; } }
            private static MessageKey _msgCreatingControlNodes = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingControlNodes, 5160002);

            public static MessageKey CreatingNode { get { return _msgCreatingNode; } }
            private static MessageKey _msgCreatingNode = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingNode, 5160003);

            public static MessageKey CreatingNodeMasterMix { get { return _msgCreatingNodeMasterMix; } }
            private static MessageKey _msgCreatingNodeMasterMix = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingNodeMasterMix, 5160004);

            public static MessageKey CreatingNodePassiveReference { get { return _msgCreatingNodePassiveReference; } }
            private static MessageKey _msgCreatingNodePassiveReference = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingNodePassiveReference, 5160005);

            public static MessageKey CreatingNodeReagent { get { return _msgCreatingNodeReagent; } }
            private static MessageKey _msgCreatingNodeReagent = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingNodeReagent, 5160006);

            public static MessageKey CreatingPremadeTargetNode { get { return _msgCreatingPremadeTargetNode; } }
            private static MessageKey _msgCreatingPremadeTargetNode = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingPremadeTargetNode, 5160007);

            public static MessageKey CreatingPrimerNode { get { return _msgCreatingPrimerNode; } }
            private static MessageKey _msgCreatingPrimerNode = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingPrimerNode, 5160008);

            public static MessageKey CreatingProbeNode { get { return _msgCreatingProbeNode; } }
            private static MessageKey _msgCreatingProbeNode = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingProbeNode, 5160009);

            public static MessageKey CreatingReactionMixIC { get { return _msgCreatingReactionMixIC; } }
            private static MessageKey _msgCreatingReactionMixIC = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingReactionMixIC, 5160010);

            public static MessageKey CreatingWaterNode { get { return _msgCreatingWaterNode; } }
            private static MessageKey _msgCreatingWaterNode = new MessageKey(LogMessages.ResourceManager, ResourceNames.CreatingWaterNode, 5160011);

            public static MessageKey DeactivatedView_log { get { return _msgDeactivatedView_log; } }
            private static MessageKey _msgDeactivatedView_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.DeactivatedView_log, 5160012);

            public static MessageKey EndCalibrationStatusCheckMessage { get { return _msgEndCalibrationStatusCheckMessage; } }
            private static MessageKey _msgEndCalibrationStatusCheckMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndCalibrationStatusCheckMessage, 5160044);

            public static MessageKey EndGozintoGraph { get { return _msgEndGozintoGraph; } }
            private static MessageKey _msgEndGozintoGraph = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndGozintoGraph, 5160013);

            public static MessageKey EndingVolumeCalculation { get { return _msgEndingVolumeCalculation; } }
            private static MessageKey _msgEndingVolumeCalculation = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndingVolumeCalculation, 5160014);

            public static MessageKey EndLabwareCheckAvailabilityMessage { get { return _msgEndLabwareCheckAvailabilityMessage; } }
            private static MessageKey _msgEndLabwareCheckAvailabilityMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndLabwareCheckAvailabilityMessage, 5160054);

            public static MessageKey EndPlanReagentMessage { get { return _msgEndPlanReagentMessage; } }
            private static MessageKey _msgEndPlanReagentMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndPlanReagentMessage, 5160056);

            public static MessageKey EndPlanRunMessage { get { return _msgEndPlanRunMessage; } }
            private static MessageKey _msgEndPlanRunMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndPlanRunMessage, 5160050);

            public static MessageKey EndPlanWorktableMessage { get { return _msgEndPlanWorktableMessage; } }
            private static MessageKey _msgEndPlanWorktableMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndPlanWorktableMessage, 5160046);

            public static MessageKey EndPreviousWorktableMessage { get { return _msgEndPreviousWorktableMessage; } }
            private static MessageKey _msgEndPreviousWorktableMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndPreviousWorktableMessage, 5160048);

            public static MessageKey EndSequenceNumbers { get { return _msgEndSequenceNumbers; } }
            private static MessageKey _msgEndSequenceNumbers = new MessageKey(LogMessages.ResourceManager, ResourceNames.EndSequenceNumbers, 5160015);

            public static MessageKey ExecuteRun_Completed { get { return _msgExecuteRun_Completed; } }
            private static MessageKey _msgExecuteRun_Completed = new MessageKey(LogMessages.ResourceManager, ResourceNames.ExecuteRun_Completed, 5160059);

            public static MessageKey ExecuteRun_Started { get { return _msgExecuteRun_Started; } }
            private static MessageKey _msgExecuteRun_Started = new MessageKey(LogMessages.ResourceManager, ResourceNames.ExecuteRun_Started, 5160060);

            public static MessageKey GozintographStart { get { return _msgGozintographStart; } }
            private static MessageKey _msgGozintographStart = new MessageKey(LogMessages.ResourceManager, ResourceNames.GozintographStart, 5160016);

            public static MessageKey GraphVizFile { get { return _msgGraphVizFile; } }
            private static MessageKey _msgGraphVizFile = new MessageKey(LogMessages.ResourceManager, ResourceNames.GraphVizFile, 5160017);

            public static MessageKey ICNodeCreated { get { return _msgICNodeCreated; } }
            private static MessageKey _msgICNodeCreated = new MessageKey(LogMessages.ResourceManager, ResourceNames.ICNodeCreated, 5160018);

            public static MessageKey Information { get { return _msgInformation; } }
            private static MessageKey _msgInformation = new MessageKey(LogMessages.ResourceManager, ResourceNames.Information, 5160019);

            public static MessageKey InputPlateNodes { get { return _msgInputPlateNodes; } }
            private static MessageKey _msgInputPlateNodes = new MessageKey(LogMessages.ResourceManager, ResourceNames.InputPlateNodes, 5160020);

            public static MessageKey InstrumentDisconnected_wrn { get { return _msgInstrumentDisconnected_wrn; } }
            private static MessageKey _msgInstrumentDisconnected_wrn = new MessageKey(LogMessages.ResourceManager, ResourceNames.InstrumentDisconnected_wrn, 5160021);

            public static MessageKey NegativeConcentration_Error { get { return _msgNegativeConcentration_Error; } }
            private static MessageKey _msgNegativeConcentration_Error = new MessageKey(LogMessages.ResourceManager, ResourceNames.NegativeConcentration_Error, 5160022);

            public static MessageKey NegativeControlNodes { get { return _msgNegativeControlNodes; } }
            private static MessageKey _msgNegativeControlNodes = new MessageKey(LogMessages.ResourceManager, ResourceNames.NegativeControlNodes, 5160023);

            public static MessageKey NoOfDilutionsForStandards { get { return _msgNoOfDilutionsForStandards; } }
            private static MessageKey _msgNoOfDilutionsForStandards = new MessageKey(LogMessages.ResourceManager, ResourceNames.NoOfDilutionsForStandards, 5160024);

            public static MessageKey NoSamplesContainIC { get { return _msgNoSamplesContainIC; } }
            private static MessageKey _msgNoSamplesContainIC = new MessageKey(LogMessages.ResourceManager, ResourceNames.NoSamplesContainIC, 5160025);

            public static MessageKey NoStandardSeriesFound { get { return _msgNoStandardSeriesFound; } }
            private static MessageKey _msgNoStandardSeriesFound = new MessageKey(LogMessages.ResourceManager, ResourceNames.NoStandardSeriesFound, 5160026);

            public static MessageKey OutputPlateNodes { get { return _msgOutputPlateNodes; } }
            private static MessageKey _msgOutputPlateNodes = new MessageKey(LogMessages.ResourceManager, ResourceNames.OutputPlateNodes, 5160027);

            public static MessageKey PlanWorktableMessage { get { return _msgPlanWorktableMessage; } }
            private static MessageKey _msgPlanWorktableMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.PlanWorktableMessage, 5160045);

            public static MessageKey PositiveControlNodes { get { return _msgPositiveControlNodes; } }
            private static MessageKey _msgPositiveControlNodes = new MessageKey(LogMessages.ResourceManager, ResourceNames.PositiveControlNodes, 5160028);

            public static MessageKey PrepareWorktableMessage { get { return _msgPrepareWorktableMessage; } }
            private static MessageKey _msgPrepareWorktableMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.PrepareWorktableMessage, 5160041);

            public static MessageKey RunCompletedMessage { get { return _msgRunCompletedMessage; } }
            private static MessageKey _msgRunCompletedMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.RunCompletedMessage, 5160037);

            public static MessageKey RunValidationCompletedMessage { get { return _msgRunValidationCompletedMessage; } }
            private static MessageKey _msgRunValidationCompletedMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.RunValidationCompletedMessage, 5160038);

            public static MessageKey SaveAsExperimentCompleted { get { return _msgSaveAsExperimentCompleted; } }
            private static MessageKey _msgSaveAsExperimentCompleted = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveAsExperimentCompleted, 5160067);

            public static MessageKey SaveAsExperimentStarted { get { return _msgSaveAsExperimentStarted; } }
            private static MessageKey _msgSaveAsExperimentStarted = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveAsExperimentStarted, 5160068);

            public static MessageKey SaveExperimentCompleted { get { return _msgSaveExperimentCompleted; } }
            private static MessageKey _msgSaveExperimentCompleted = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveExperimentCompleted, 5160069);

            public static MessageKey SaveExperimentRunDetails_Completed { get { return _msgSaveExperimentRunDetails_Completed; } }
            private static MessageKey _msgSaveExperimentRunDetails_Completed = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveExperimentRunDetails_Completed, 5160063);

            public static MessageKey SaveExperimentRunDetails_Started { get { return _msgSaveExperimentRunDetails_Started; } }
            private static MessageKey _msgSaveExperimentRunDetails_Started = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveExperimentRunDetails_Started, 5160064);

            public static MessageKey SaveExperimentStarted { get { return _msgSaveExperimentStarted; } }
            private static MessageKey _msgSaveExperimentStarted = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveExperimentStarted, 5160070);

            public static MessageKey SaveOrUpdateWorkTable_Completed { get { return _msgSaveOrUpdateWorkTable_Completed; } }
            private static MessageKey _msgSaveOrUpdateWorkTable_Completed = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveOrUpdateWorkTable_Completed, 5160061);

            public static MessageKey SaveOrUpdateWorkTable_Started { get { return _msgSaveOrUpdateWorkTable_Started; } }
            private static MessageKey _msgSaveOrUpdateWorkTable_Started = new MessageKey(LogMessages.ResourceManager, ResourceNames.SaveOrUpdateWorkTable_Started, 5160062);

            public static MessageKey ShowCloggingWellDialog_SelectedOption { get { return _msgShowCloggingWellDialog_SelectedOption; } }
            private static MessageKey _msgShowCloggingWellDialog_SelectedOption = new MessageKey(LogMessages.ResourceManager, ResourceNames.ShowCloggingWellDialog_SelectedOption, 5160057);

            public static MessageKey ShowCloggingWellDialog_SelectedOption_IsNull { get { return _msgShowCloggingWellDialog_SelectedOption_IsNull; } }
            private static MessageKey _msgShowCloggingWellDialog_SelectedOption_IsNull = new MessageKey(LogMessages.ResourceManager, ResourceNames.ShowCloggingWellDialog_SelectedOption_IsNull, 5160058);

            public static MessageKey StartCalibrationStatusCheckMessage { get { return _msgStartCalibrationStatusCheckMessage; } }
            private static MessageKey _msgStartCalibrationStatusCheckMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartCalibrationStatusCheckMessage, 5160043);

            public static MessageKey StartingVolumeCalculation { get { return _msgStartingVolumeCalculation; } }
            private static MessageKey _msgStartingVolumeCalculation = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartingVolumeCalculation, 5160029);

            public static MessageKey StartLabwareCheckAvailabilityMessage { get { return _msgStartLabwareCheckAvailabilityMessage; } }
            private static MessageKey _msgStartLabwareCheckAvailabilityMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartLabwareCheckAvailabilityMessage, 5160053);

            public static MessageKey StartPlanReagentMessage { get { return _msgStartPlanReagentMessage; } }
            private static MessageKey _msgStartPlanReagentMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartPlanReagentMessage, 5160055);

            public static MessageKey StartPlanRunMessage { get { return _msgStartPlanRunMessage; } }
            private static MessageKey _msgStartPlanRunMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartPlanRunMessage, 5160049);

            public static MessageKey StartPreviousWorktableMessage { get { return _msgStartPreviousWorktableMessage; } }
            private static MessageKey _msgStartPreviousWorktableMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartPreviousWorktableMessage, 5160047);

            public static MessageKey StartRunMessage { get { return _msgStartRunMessage; } }
            private static MessageKey _msgStartRunMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartRunMessage, 5160039);

            public static MessageKey StartSequenceNumbers { get { return _msgStartSequenceNumbers; } }
            private static MessageKey _msgStartSequenceNumbers = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartSequenceNumbers, 5160030);

            public static MessageKey StartWorktableRePlanMessage { get { return _msgStartWorktableRePlanMessage; } }
            private static MessageKey _msgStartWorktableRePlanMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.StartWorktableRePlanMessage, 5160035);

            public static MessageKey TargetReactionMixLink { get { return _msgTargetReactionMixLink; } }
            private static MessageKey _msgTargetReactionMixLink = new MessageKey(LogMessages.ResourceManager, ResourceNames.TargetReactionMixLink, 5160031);

            public static MessageKey UserSelection_log { get { return _msgUserSelection_log; } }
            private static MessageKey _msgUserSelection_log = new MessageKey(LogMessages.ResourceManager, ResourceNames.UserSelection_log, 5160032);

            public static MessageKey VolumeCalculationValidation { get { return _msgVolumeCalculationValidation; } }
            private static MessageKey _msgVolumeCalculationValidation = new MessageKey(LogMessages.ResourceManager, ResourceNames.VolumeCalculationValidation, 5160033);

            public static MessageKey VolumeForNode { get { return _msgVolumeForNode; } }
            private static MessageKey _msgVolumeForNode = new MessageKey(LogMessages.ResourceManager, ResourceNames.VolumeForNode, 5160034);

            public static MessageKey WorktablePlanCompletedMessage { get { return _msgWorktablePlanCompletedMessage; } }
            private static MessageKey _msgWorktablePlanCompletedMessage = new MessageKey(LogMessages.ResourceManager, ResourceNames.WorktablePlanCompletedMessage, 5160036);
        }
    }
}
