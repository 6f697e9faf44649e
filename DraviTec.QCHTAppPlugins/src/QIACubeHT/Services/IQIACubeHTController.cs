/*
 * Declares the contract for one controller, so that callers depend on this interface rather than
 * on a concrete class. The contract covers saving and loading Experiment objects and templates,
 * choosing a KitConfiguration, assigning SampleTO lists from input plates to output plates,
 * building WorkTableTO setups, and tracking run state, pauses and reports. Most members pass
 * transfer objects whose names end in TO. Many flags are get/set properties, so the implementer
 * holds state that several callers both read and change. The interface itself fixes no order of
 * calls.
 */
using DraviTec.CoreApp.Infrastructure.ReportGeneration;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using ExperimentStatus = DraviTec.CoreApp.ObjectModel.DataType.ExperimentStatus;
using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
using InputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.InputPlateAssignmentTO;
using Position = DraviTec.Common.ObjectModel.Worktable.Position;
using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using System;
using System.Collections.Generic;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.ObjectModel.Experiments;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using System.Windows.Media.Imaging;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public interface IQIACubeHTController
    {
        /// <summary>
        /// Callers can read the undo manager but cannot replace it, because the property has a
        /// getter only.
        /// </summary>
        IUndoManager UndoManager { get; }

        void ActivateUndoManager();

        void ClearOutputPlateFileName();

        /// <summary>
        /// These two overloads differ only in the description argument.
        /// </summary>
        void SaveExperimentToFileSystem(string path, string description);
        void SaveExperimentToFileSystem(string path);
        void SaveExperimentToFileSystemExtended(string path);
        void SaveAsExperimentTemplate(string path, string description);
        /// <summary>
        /// Only the non-template load takes a kit name; LoadExperimentFromTemplate receives just
        /// the Experiment.
        /// </summary>
        void LoadExperiment(Experiment loadExp, string kitName);
        void LoadExperimentFromTemplate(Experiment loadExp);
        void RefreshKitList();
        bool ValidateInstrument();
        /// <summary>
        /// One overload selects the kit by integer index and returns nothing. The other takes a
        /// product number and returns a string.
        /// </summary>
        void LoadKitConfigFile(int index);
        string LoadKitConfigFile(string productNumber);
        void LoadKit(SetupTO setupTO);
        string LoadToolTip(string kitFile);
        void UpdateKitConfigurationForSaveAs();
        bool IsFilterOutputSocket { get; }
        SetupTO LoadSetupTO();
        void UpdateSetupTO(SetupTO setupTO);
        void UpdatePlatesForRunscript();
        bool RefreshPlateSelection { get; set; }
        bool IsPlateSelectedCellsClear { get; set; }
        bool IsDefaultInputLabware { get; set; }
        /// <summary>
        /// This AddSampleTO overload takes a path and returns nothing. The overload further down
        /// takes plates and samples and returns a bool.
        /// </summary>
        void AddSampleTO(string path, PlateSelectionTO plateSelectionTO);
        void AddBlockedSampleList(string path);
        void PopulateDefaultOutputPlate(PlateSelectionTO plateSelectionTO);
        PlateSelectionTO LoadedPlateSelectionTO { get; set; }
        PlateSelectionTO LoadPlateSelection();
        void RefreshSampleList(PlateSelectionTO plateSelectionTO);
        /// <summary>
        /// Both overloads return the same observable list type; one starts from a LabwareTO and the
        /// other from a worktable Plate.
        /// </summary>
        IRalsatraObservableList<SampleTO> LoadSampleTOList(LabwareTO labwareTO);
        IRalsatraObservableList<SampleTO> LoadSampleTOList(Plate plate);
        void SaveOrUpdatePlateSelection(PlateSelectionTO plateSelectionTO);
        void UpdateSampleList(InputPlateAssignmentTO inputPlateAssignmentTO);
        /// <summary>
        /// The extra bool tells the implementer whether an undo is in progress when the list is
        /// cleared.
        /// </summary>
        void ClearSampleList(PlateSelectionTO plateSelectionTO, bool isUndoInProgress);
        void ClearPlateAssignment();
        void ClearPlateAssignmentForInput();
        void PopulateAssignedSamplesInfo(PlateSelectionTO plateSelectionTO);
        bool IsPlateAssignmentValid();
        void LoadInputPlateTO(InputPlateAssignmentTO inputPlateTO);
        void LoadOutputPlateTO(OutputPlateAssignmentTO outputPlateTO);
        /// <summary>
        /// Returns the column as a plain int.
        /// </summary>
        int GetNextAvailableOutputColumn(OutputPlateAssignmentTO outputPlateTO);
        bool CheckPositionAvailability(OutputPlateAssignmentTO outputPlateTO, List<SampleTO> samples);
        /// <summary>
        /// Unlike the void overload above, this one reports its outcome as a bool.
        /// </summary>
        bool AddSampleTO(OutputPlateAssignmentTO outputPlateTO, InputPlateAssignmentTO inputPlateTO, List<SampleTO> samples);
        void PopulatePlateObjectsAfterUndo(InputPlateAssignmentTO inputPlateTO, OutputPlateAssignmentTO outputPlateTO);
        bool DisableWarning(OutputPlateAssignmentTO outputPlateTO);
        void PopulateOutputPlateAfterRemove(OutputPlateAssignmentTO outputPlateTO, List<SampleTO> samples, List<int> assignmentOrder);
        bool IsInputPlateUsedByAssignment();
        bool IsPlateFileLoaded { get; }
        bool UpdateBlockedPositionsToAssaySetup(OutputPlateAssignmentTO outputPlateTO);
        bool IsReagentRequired();
        bool IsPageUpdatingRequired { get; set; }
        /// <summary>
        /// IsWasteEmpty and IsWasteNonempty are separate settable flags, and WasteStatus is a
        /// third. The interface does not tie them together, so any consistency between them depends
        /// on the implementer.
        /// </summary>
        bool IsWasteEmpty { get; set; }
        bool IsWasteNonempty { get; set; }
        WasteBottleStatus WasteStatus { get; set; }
        WorkTableTO LoadWorkTable();
        WorkTableTO LoadSavedAndExecutedWorkTable();
        bool IsWorktableInvalid { get; set; }
        TipRackTO GetPreviousRunWorkTableSetup(SocketTO tipRackSocketTO);
        List<WorktableSocket> UpdateWorkTableSetup();
        TipRackTO GetTipRackSocket(WorktableSocket worktableSocket);
        /// <summary>
        /// One overload saves a given WorkTableTO; the parameterless one leaves the choice of
        /// worktable to the implementer.
        /// </summary>
        void SaveOrUpdateWorkTable(WorkTableTO worktable);
        void SaveOrUpdateWorkTable();
        void SaveRunConfiguration(RunConfiguration runConfig);
        RunConfiguration LoadRunConfiguration();
        int SamplesCount();
        List<SocketTO> PlanReagents();
        List<Position> FetchAssignedSamplePosition();
        List<Position> FetchAssignedOutputPosition();
        double WasteBottleRequiredVolume();
        /// <summary>
        /// Each plate role has two loaders: one returns a bare Plate and the other an Adapter.
        /// </summary>
        Plate LoadInputPlate();
        Adapter LoadInputPlateWithAdapter();
        Plate LoadOutputPlate();
        Adapter LoadOutputPlateWithAdapter();
        Adapter LoadFilterAdapter();
        Plate LoadFilterPlate();
        WorkTableTO PrepareWorkTableSetup();
        IRalsatraObservableList<SampleTO> WorklistSampleList();
        /// <summary>
        /// RequiredTips and AvailableTips are independent settable ints, so the interface does not
        /// enforce any comparison between them.
        /// </summary>
        int RequiredTips { get; set; }
        int AvailableTips { get; set; }
        string CurrentRunningExperimentName { get; set; }
        void AddPauseDuringRun(PauseDuringRun pauseDuringRun);
        string NumberOfPausesAndExceptions();
        void ClearPauseDuringRun();
        void SaveExperimentRunDetails(DateTime startTime);
        RunInformation LoadRunInformation();
        /// <summary>
        /// The type Task here resolves through the imported namespaces. System.Threading.Tasks is
        /// not imported in this file.
        /// </summary>
        List<Task> LoadSavedRun();
        bool IsRunStarted { get; set; }
        bool IsRunPage { get; set; }
        void RunStarted();
        void SetStateToInvalid();
        void CancelRun();
        void UpdateContentState(LiquidInformation liquidInformation);
        void UpdateLidState(LidState lidException);
        PlateFile OutputPlateFileDetails(List<TaskTO> taskDetails, string fileName, string comment);
        void UpdateRunInformation(RunInformation runInformation);
        RunConfiguration RunConfiguration { get; set; }
        string PlateIDForBarcode { get; }
        string ExperimentFile { get; set; }
        /// <summary>
        /// This method has the same name as its parameter type and its return type. It takes an
        /// existing payload together with the task details and returns a
        /// ReportGenerationWorkerParameter.
        /// </summary>
        ReportGenerationWorkerParameter ReportGenerationWorkerParameter(List<TaskTO> taskDetails, ReportGenerationWorkerParameter payload);
        BitmapImage OutputPlateReport { get; set; }
        RunStatus RunStatus { get; set; }
        void CreateOrUpdatePackage();
        void ResetIntermediateSupportPackageFilePath();
        bool TipChuteStatus { get; set; }
        string ExperimentPath { get; }
        List<RalsatraMessageBase> CsvFileErrorMsg { get; }
        /// <summary>
        /// The property has the same name as its type. The type resolves through the
        /// ExperimentStatus alias at the top of the file.
        /// </summary>
        ExperimentStatus ExperimentStatus { get; set; }
        PluginSettings PluginSettings { get; }
        bool IsActiveExperiment { get; set; }
        Experiment CurrentExperiment { get; }
        bool IsRunViewModelInitialized { get; set; }
        KitConfiguration KitConfiguration { get;}
        /// <summary>
        /// The signature returns two ints as a Tuple but does not name them.
        /// </summary>
        Tuple<int, int> PopulateOutputPlateForReports(WellTargetSummaryTO wellTargetSummaryTO, ReportGenerationWorkerParameter payload);
        /// <summary>
        /// Unsubscribe and subscribe are declared as a pair.
        /// </summary>
        void UnsubscribeEvents();
        void SubscribeEvents();
        void ClearBlockedSampleListOfCSV();

        /// <summary>
        /// The name the plug-in is shown with.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Shows a notification in the notification area of the task bar; true once it was shown.
        /// </summary>
        bool ShowNotification(string title, string message, System.Drawing.Icon icon, EventHandler clicked);

        /// <summary>
        /// Plays the alert sound file; repeated for the time a notification is shown when repeatSound is set.
        /// </summary>
        void RunSoundBuzzer(string soundFilePath, bool repeatSound);
    }
}
