/*
 * Saves, loads and converts QIACubeHT experiments for the controller, sharing three pieces of
 * state: currentExperiment, its QIACubeHTAssay cached in qiacubeHTAssay, and the
 * experimentObserver watching it. Each save or load follows the same order: detach the observer,
 * change or replace the experiment, then attach a new ChangeObserver to the current experiment.
 * The first change that observer reports publishes UnsavedChangesEvent and detaches the handler,
 * so later edits publish nothing until another save or load re-creates the observer. The remaining
 * methods import sample CSV files into plate selections or the blocked sample list, and build
 * SampleTO lists from the assay's samples.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using LabwareTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.LabwareTO;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Experiments;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.QCHTCorePlugins;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Presentation.Undo;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.Common.Infrastructure.Constants;
    using System.Windows.Documents;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Controls;
    using DraviTec.CoreApp.Infrastructure.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
    using DraviTec.Common.ObjectModel.Worktable;
    using ZXing;
    using ZXing.QrCode;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// QIACubeHT Controller
    /// </summary>
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Service Operations

        /// <summary>
        /// Saves the current experiment as a template
        /// </summary>
        /// <param name="path">Experiment Template Path</param>
        /// <param name="description">Experiment Template Description</param>
        public void SaveAsExperimentTemplate(string path, string description)
        {
            // Unsubscribe events before saving
            UnsubscribeEvents();
            // When the assay is not a QIACubeHTAssay, nothing is written, but the observer is
            // still re-created below.
            var assayBase = this.currentExperiment.AssayBase as QIACubeHTAssay;
            if (assayBase != null)
            {
                // Deepcloning
                MemoryStream memStream = new MemoryStream();
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // A serialize-and-deserialize round trip gives an independent copy, so stripping
                // run data from the template leaves the open experiment untouched; every object
                // the experiment reaches must be binary-serializable.
                binaryFormatter.Serialize(memStream, this.currentExperiment);
                memStream.Position = 0;
                Experiment cloned = (Experiment)binaryFormatter.Deserialize(memStream);
                memStream.Close();

                // Deepcloning ends
                QIACubeHTAssay templateAssay = new QIACubeHTAssay();
                templateAssay = cloned.AssayBase as QIACubeHTAssay;
                if (templateAssay != null && templateAssay.QGAssay != null)
                {
                    // The template keeps its setup but loses run-specific data: reactions, each
                    // sample's output columns, pause exceptions and socket exceptions.
                    templateAssay.IsTemplate = true;
                    if (templateAssay.QGAssay.ReactionList != null)
                    {
                        templateAssay.QGAssay.ReactionList.Clear();
                    }

                    if (templateAssay.QGAssay.SampleList != null)
                    {
                        for (int item = 0; item < templateAssay.QGAssay.SampleList.Count; item++)
                        {
                            templateAssay.QGAssay.SampleList[item].OutputColumn.Clear();
                        }
                    }

                    // PauseExceptions and SocketExceptionList are cleared without the null checks
                    // used for ReactionList and SampleList.
                    templateAssay.QGAssay.PauseExceptions.Clear();
                    templateAssay.SocketExceptionList.Clear();
                }

                cloned.AssayBase = templateAssay;
                cloned.Description = description;
                cloned.ExperimentStatus = CoreApp.ObjectModel.Experiments.ExperimentStatus.Preparing;
                // The clone's Name becomes the template path, and its status goes back to
                // Preparing so a loaded template starts unprepared.
                cloned.Name = path;
                cloned.IntermediateSupportPackageFilePath = null;
                this.xmlSerializationSrv.Serialize<Experiment>(cloned, path, true);
                // Undo history is discarded once the template is written.
                this.UndoManager.InvalidateUndoItems();
            }

            // Subscribe events after saving
            this.experimentObserver = new ChangeObserver(this.currentExperiment);
            // The new observer watches currentExperiment, not the clone, so edits after this point
            // still report unsaved changes.
            this.experimentObserver.ObservedInstanceChanged += this.ExperimentObserver_ObservedInstanceChanged;
        }

        /// <summary>
        /// Subscribes to Experiment observer event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">The event arguments</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Console.WriteLine(System.String)", Justification = "GL: Test")]
        private void ExperimentObserver_ObservedInstanceChanged(object sender, ObservedInstanceChangedEventArgs e)
        {
            // While not running, any change counts as unsaved; while running, only a change at
            // path "OutputPlateDetails.DevicePosition" counts. For example, a running experiment
            // whose Name changes publishes nothing.
            if (this.ExperimentStatus != CoreApp.ObjectModel.DataType.ExperimentStatus.Running || this.ExperimentStatus == CoreApp.ObjectModel.DataType.ExperimentStatus.Running && e.ChangedPath == "OutputPlateDetails.DevicePosition")
            {
                // The handler detaches itself first, so one burst of edits yields a single
                // UnsavedChangesEvent.
                this.UnsubscribeEvents();
                this.EventAggregator.GetEvent<UnsavedChangesEvent>().Publish(new UnsavedChangesEventArgs(this.currentExperiment.Name));
            }
        }

        /// <summary>
        /// Clears out the value of Output Plate File Name
        /// </summary>
        public void ClearOutputPlateFileName()
        {
            this.qiacubeHTAssay.OutputPlateDetails.OutputPlateFileName = null;
        }

        /// <summary>
        /// Save the current Experiment to the file system without any warning
        /// </summary>
        /// <param name="path">Experiment Path</param>
        [TagAttribute("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Required.")]
        public void SaveExperimentToFileSystem(string path)
        {
            // Maps the controller status to the status stored in the file: Prepared becomes
            // Preparing, Running becomes Paused, and Terminated becomes Completed or Error
            // according to RunStatus. Any other controller status, and Terminated with another
            // RunStatus, leave the stored status as it is.
            switch (this.ExperimentStatus)
            {
                case CoreApp.ObjectModel.DataType.ExperimentStatus.Prepared:
                    {
                        this.currentExperiment.ExperimentStatus = CoreApp.ObjectModel.Experiments.ExperimentStatus.Preparing;
                        break;
                    }

                case CoreApp.ObjectModel.DataType.ExperimentStatus.Running:
                    {
                        this.currentExperiment.ExperimentStatus = CoreApp.ObjectModel.Experiments.ExperimentStatus.Paused;
                        break;
                    }

                case CoreApp.ObjectModel.DataType.ExperimentStatus.Terminated:
                    {
                        if (this.RunStatus == RunStatus.Successful)
                        {
                            this.currentExperiment.ExperimentStatus = CoreApp.ObjectModel.Experiments.ExperimentStatus.Completed;
                        }
                        else if (this.RunStatus == RunStatus.Failed)
                        {
                            this.currentExperiment.ExperimentStatus = CoreApp.ObjectModel.Experiments.ExperimentStatus.Error;
                        }

                        break;
                    }
            }

            // The observer is detached before the background write so the write's own changes to
            // the experiment are not reported as edits.
            this.UnsubscribeEvents();

            // The file is written on a background task, so this method returns before writing
            // finishes; SaveExperiment reports the outcome with SaveExperimentEvent, and other
            // errors go to a crash log.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The intermediate support package path is cleared on the background task,
                    // just before SaveExperiment writes the file.
                    this.currentExperiment.IntermediateSupportPackageFilePath = null;
                    this.SaveExperiment(path);
                }
                catch (Exception ex)
                {
                    // The CrashLogs folder under the current directory is created when missing.
                    // Names have one-second resolution, so two failures in the same second write
                    // to the same file.
                    Directory.CreateDirectory(Environment.CurrentDirectory + @"\CrashLogs\");
                    // The name is "CrashLog" followed by an underscore, an eight-digit date,
                    // another underscore and a six-digit time, then ".txt".
                    string errorDir = Environment.CurrentDirectory + @"\CrashLogs\" + "CrashLog" + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + ".txt";
                    using (StreamWriter sw = new StreamWriter(errorDir))
                    {
                        sw.WriteLine("Exception: " + ex);
                    }
                }
            });

            // The observer is re-attached as soon as the task starts, not when it finishes, so
            // edits made while the file is still being written are watched.
            this.experimentObserver = new ChangeObserver(this.currentExperiment);
            this.experimentObserver.ObservedInstanceChanged += this.ExperimentObserver_ObservedInstanceChanged;
        }

        /// <summary>
        /// Save the current Experiment to the file system without any warning
        /// </summary>
        /// <param name="path">Experiment Path</param>
        public void SaveExperimentToFileSystemExtended(string path)
        {
            // Writes no file: it adopts the path as the experiment's name, clears undo history,
            // re-creates the observer, and adds the path to the recent list.
            this.UnsubscribeEvents();
            this.currentExperiment.Name = path;
            this.UndoManager.InvalidateUndoItems();
            this.experimentObserver = new ChangeObserver(this.currentExperiment);
            this.experimentObserver.ObservedInstanceChanged += this.ExperimentObserver_ObservedInstanceChanged;

            // Path.GetExtension includes the leading dot and the comparison is case-sensitive, so
            // only paths ending exactly in ".tmplt" stay off the recent list.
            if (Path.GetExtension(path) != ".tmplt")
            {
                AddExperimentToRecentEventArgs args = new AddExperimentToRecentEventArgs(path);
                args.CurrentExperiment = this.currentExperiment;
                // The event carries both the path and the experiment object itself.
                this.EventAggregator.GetEvent<AddExperimentToRecentEvent>().Publish(args);
            }
        }

        /// <summary>
        /// Save the current Experiment to the file system
        /// </summary>
        /// <param name="path">Experiment Path</param>
        /// <param name="description">Experiment Description</param>
        [TagAttribute("ServiceCall")]
        public void SaveExperimentToFileSystem(string path, string description)
        {
            // The description is set before the status mapping and the save, so the written file
            // includes it.
            this.currentExperiment.Description = description;
            this.SaveExperimentToFileSystem(path);
        }

        /// <summary>
        /// Loads experiment
        /// </summary>
        /// <param name="loadExp">Assay object</param>
        /// <param name="kitName">kit name to load</param>
        [TagAttribute("ServiceCall")]
        public void LoadExperiment(Experiment loadExp, string kitName)
        {
            this.UnsubscribeEvents();
            // The loaded experiment becomes the current one; an experiment with no assay gets an
            // empty QIACubeHTAssay.
            this.currentExperiment = loadExp;
            if (this.currentExperiment.AssayBase == null)
            {
                this.currentExperiment.AssayBase = new QIACubeHTAssay();
            }

            this.qiacubeHTAssay = this.currentExperiment.AssayBase as QIACubeHTAssay;
            // A null or empty kitName keeps the kit name already stored in the loaded assay.
            if (!string.IsNullOrEmpty(kitName))
            {
                this.qiacubeHTAssay.KitConfiguration.Name = kitName;
            }

            // Undo history from the previous experiment is discarded so undo cannot reach into an
            // experiment that is no longer loaded.
            this.UndoManager.InvalidateUndoItems();
            this.experimentObserver = new ChangeObserver(this.currentExperiment);
            this.experimentObserver.ObservedInstanceChanged += this.ExperimentObserver_ObservedInstanceChanged;
        }

        /// <summary>
        /// This method unsubscribes events that needs to be unsubscribed after new experiment is created or existing experiment has been loaded.
        /// </summary>
        public void UnsubscribeEvents()
        {
            // Does nothing when no observer is attached. Otherwise it detaches the handler, ends
            // the observer's subscription and drops it, so a later save or load can create a fresh
            // one.
            if (this.experimentObserver != null)
            {
                this.experimentObserver.ObservedInstanceChanged -= this.ExperimentObserver_ObservedInstanceChanged;
                this.experimentObserver.Unsubscribe();
                this.experimentObserver = null;
            }
        }

        /// <summary>
        /// This method subscribes events that needs to be subscribed after new experiment is created or existing experiment has been loaded.
        /// </summary>
        public void SubscribeEvents()
        {
            // A new observer is created only when none exists; an existing one is reused and gets
            // the handler attached again.
            if (this.experimentObserver == null)
            {
                this.experimentObserver = new ChangeObserver(this.currentExperiment);
            }

            this.experimentObserver.ObservedInstanceChanged += this.ExperimentObserver_ObservedInstanceChanged;
        }

        /// <summary>
        /// Gets or sets experiment status
        /// </summary>
        public CoreApp.ObjectModel.DataType.ExperimentStatus ExperimentStatus
        {
            get
            {
                return this.experimentStatus;
            }

            set
            {
                // Assigning the current value does nothing; neither branch raises a change
                // notification.
                if (this.experimentStatus != value)
                {
                    this.experimentStatus = value;
                }
            }
        }

        /// <summary>
        /// Sample CSVFile parsing is done.
        /// </summary>
        /// <param name="path">The path of the csv file</param>
        /// <param name="plateSelectionTO">PlateSelectionTO object</param>
        [TagAttribute("ServiceCall")]
        public void AddSampleTO(string path, PlateSelectionTO plateSelectionTO)
        {
            // A reader is resolved from the container on every call, and its error list replaces
            // the controller's ErrorList.
            ICSVReaderService csvReader = this.unityContainer.Resolve<ICSVReaderService>();
            List<SampleTO> samples = csvReader.ParseCSV(path);
            // The old list object is emptied before it is replaced, so any code still holding it
            // sees an empty list.
            this.ErrorList.Clear();
            this.ErrorList = csvReader.GetErrorList();
            // The plate selection's samples are replaced only when parsing produced no errors;
            // otherwise they stay as they were and the errors remain in ErrorList.
            if (this.ErrorList.Count == 0)
            {
                plateSelectionTO.SampleList.Clear();
                plateSelectionTO.SampleList.AddRange(samples);
            }
        }

        /// <summary>
        /// Sample CSVFile parsing is done.
        /// </summary>
        /// <param name="path">The path of the csv file</param>
        [TagAttribute("ServiceCall")]
        public void AddBlockedSampleList(string path)
        {
            ICSVReaderService csvReader = this.unityContainer.Resolve<ICSVReaderService>();
            List<SampleTO> sampleTo = csvReader.ParseCSV(path);
            this.ErrorList.Clear();
            this.ErrorList = csvReader.GetErrorList();
            if (this.ErrorList.Count == 0)
            {
                // Once the CSV parses without errors, plate assignments are cleared and the
                // blocked list is rebuilt entirely from the file.
                this.ClearPlateAssignment();
                this.qiacubeHTAssay.QGAssay.BlockedSampleList.Clear();
                foreach (SampleTO sample in sampleTo)
                {
                    Sample temp = new Sample()
                    {
                        Name = sample.Name,
                        Concentration = sample.Concentration,
                        Description = sample.Description,
                        Position = new DraviTec.Common.ObjectModel.Worktable.Position() { Label = sample.WellPosition.Label }
                    };
                    Sample blockedSample = temp;
                    // Each sample is matched to an output plate well by label; a label with no
                    // matching well is dropped without an error. On a match, the well's column is
                    // copied onto the blocked sample's position.
                    LiquidContainer outputContainer = this.qiacubeHTAssay.OutputPlateDetails.Plate.Wells.Where(x => x.Position.Label == temp.Position.Label).FirstOrDefault();
                    if (outputContainer != null)
                    {
                        blockedSample.Position.Column = outputContainer.Position.Column;
                        this.qiacubeHTAssay.QGAssay.BlockedSampleList.Add(blockedSample);
                    }
                }
            }
        }

        /// <summary>
        /// Loads Experiment Template
        /// </summary>
        /// <param name="loadExp">Experiment to be loaded</param>
        [TagAttribute("ServiceCall")]
        public void LoadExperimentFromTemplate(Experiment loadExp)
        {
            this.UnsubscribeEvents();
            this.currentExperiment = loadExp;
            // Unlike LoadExperiment, a template load resets the support package path and pause
            // data and turns the assay into a normal, non-template experiment.
            this.currentExperiment.IntermediateSupportPackageFilePath = null;
            if (this.currentExperiment.AssayBase == null)
            {
                this.currentExperiment.AssayBase = new QIACubeHTAssay();
            }

            this.qiacubeHTAssay = this.currentExperiment.AssayBase as QIACubeHTAssay;
            this.qiacubeHTAssay.IsTemplate = false;
            this.ClearPauseDuringRun();
            if (this.qiacubeHTAssay != null && this.qiacubeHTAssay.QGAssay != null)
            {
                if (this.qiacubeHTAssay.QGAssay.ReactionList != null)
                {
                    // Reactions and output columns are cleared again in case the template file
                    // still contains run data.
                    this.qiacubeHTAssay.QGAssay.ReactionList.Clear();
                }

                for (int item = 0; item < this.qiacubeHTAssay.QGAssay.SampleList.Count; item++)
                {
                    this.qiacubeHTAssay.QGAssay.SampleList[item].OutputColumn.Clear();
                }
            }

            // Kit configurations are requested before the template's material number is used to
            // load its kit configuration file.
            this.kitConfigSrv.GiveKitConfigurations();
            this.LoadKitConfigFile(this.qiacubeHTAssay.MaterialNumber);

            // IsDefaultInputLabware is only ever set to true here; when the plate differs or is
            // missing, the flag keeps its earlier value.
            if (this.qiacubeHTAssay.InputPlateDetails.Plate != null && this.qiacubeHTAssay.InputPlateDetails.Plate.PlateId == this.GetDefaultInputPlateId())
            {
                this.IsDefaultInputLabware = true;
            }

            // Undo history is cleared and a fresh observer is attached, so the template load
            // itself does not count as an unsaved change.
            this.UndoManager.InvalidateUndoItems();
            this.experimentObserver = new ChangeObserver(this.currentExperiment);
            this.experimentObserver.ObservedInstanceChanged += this.ExperimentObserver_ObservedInstanceChanged;
        }

        /// <summary>
        /// Gets or sets loaded plateSelectionTO.
        /// </summary>
        public PlateSelectionTO LoadedPlateSelectionTO
        {
            get
            {
                return this.loadedPlateSelectionTO;
            }

            set
            {
                // Assigning the same instance does nothing; no notification is raised either way.
                if (this.loadedPlateSelectionTO != value)
                {
                    this.loadedPlateSelectionTO = value;
                }
            }
        }

        /// <summary>
        /// LoadSampleTOList
        /// </summary>
        /// <param name="labwareTO">Labware TO</param>
        /// <returns>SampleTO List</returns>
        [TagAttribute("ServiceCall")]
        public IRalsatraObservableList<SampleTO> LoadSampleTOList(LabwareTO labwareTO)
        {
            // The assay's list is referenced rather than copied, so samples created from the
            // labware below are also included in the conversion that follows.
            IRalsatraObservableList<Sample> sample = this.qiacubeHTAssay.QGAssay.SampleList;
            // Samples are built from the labware positions only when the assay has no samples yet;
            // existing samples are never replaced.
            if (sample != null && sample.Count == 0 && labwareTO != null && labwareTO.Positions != null && labwareTO.Positions.Count > 0)
            {
                foreach (var pos in labwareTO.Positions)
                {
                    IRalsatraObservableList<Sample> samples = this.qiacubeHTAssay.QGAssay.SampleList;
                    var sampleobj = new Sample();
                    sampleobj.Position = new DraviTec.Common.ObjectModel.Worktable.Position()
                    {
                        Label = pos.Position.Label.Replace(QIACubeHTDefaultConstants.INPUTPLATE, string.Empty),
                        Column = Convert.ToInt16(pos.Position.Column),
                        Row = Convert.ToInt16(pos.Position.Row),
                        PosX = pos.Position.PosX,
                        PosY = pos.Position.PosY
                    };
                    // A position with no liquid gives a sample with a null concentration and an
                    // empty name.
                    sampleobj.Concentration = pos.Liquid == null ? (decimal?)null : pos.Liquid.Concentration;
                    sampleobj.Description = string.Empty;
                    sampleobj.Name = pos.Liquid != null ? pos.Liquid.Name : string.Empty;
                    samples.Add(sampleobj);
                }
            }

            // Sample liquid IDs are initialized before LiquidID is copied into the transfer
            // objects.
            this.InitializeSamplesLiquidId();
            IRalsatraObservableList<SampleTO> sampleTOList = new RalsatraObservableList<SampleTO>();
            foreach (var temp in sample)
            {
                Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position position = null;
                if (this.qiacubeHTAssay.InputPlateDetails.PlateFile != null)
                {
                    // The plate file is searched for a position whose PositionId equals the
                    // sample's label; the result is used only as a fallback description.
                    position = this.qiacubeHTAssay.InputPlateDetails.PlateFile.PlateContent.Positions.Where(o => o.PositionId == temp.Position.Label).FirstOrDefault();
                }

                var sampleTO = new SampleTO();
                sampleTO.Name = temp.Name;
                sampleTO.Volume = temp.Volume;
                sampleTO.LiquidID = temp.LiquidID;
                sampleTO.WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position()
                {
                    Label = temp.Position.Label.Replace(QIACubeHTDefaultConstants.INPUTPLATE, string.Empty),
                    Column = temp.Position.Column,
                    Row = temp.Position.Row,
                    PosX = temp.Position.PosX,
                    PosY = temp.Position.PosY
                };
                sampleTO.Concentration = temp.Concentration;

                // The sample's own description wins. The plate file's description is used only
                // when the sample's is null or empty and a matching position exists, so an empty
                // description next to a plate position described as "control" becomes "control".
                sampleTO.Description = string.IsNullOrEmpty(temp.Description) && position != null ? position.Description : temp.Description;
                sampleTOList.Add(sampleTO);
            }

            // The list is new on each call and is not tied to the assay, so editing the returned
            // objects does not change the stored samples.
            return sampleTOList;
        }
        #endregion
    }
}
