namespace DraviTec.CoreEngine.RunPlanning
{
    using System;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using static DraviTec.Common.ObjectModel.Resources.ErrorMessages;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Unity;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;

    /// <summary>
    /// Run Planning Manager class.
    /// Exposes the services needed by the library clients(GUI etc.) to exchange
    /// information with it
    /// </summary>
    public class RunPlanningManager : IRunPlanningManager
    {
        /// <summary>
        /// Field for storing the global Monitoring Manager
        /// </summary>
        private IMonitoringManager _monitoringMgr;

        /// <summary>
        /// Initializes a new instance of the RunPlanningManager class.
        /// </summary>
        /// <param name="container">injected containter</param>
        public RunPlanningManager(IUnityContainer container)
        {
            // A new manager starts out free to accept a planning request.
            this.RunPlanningStatus = true;

            this.Container = container;

            // Both services are resolved once at construction, so they must be registered in the
            // container before this class is built.
            this._monitoringMgr = container.Resolve<IMonitoringManager>();

            this._runProcessor = this.Container.Resolve<IRunProcessing>();
        }

        /// <summary>
        /// The dependency injection container
        /// </summary>
        public IUnityContainer Container { get; set; }

        #region Fields

        private IRunProcessing _runProcessor;

        /// <summary>
        /// Private Variable for RunPlanningStatus
        /// </summary>
        private bool _runPlanningStatus;

        #endregion Fields

        #region <Properties>

        /// <summary>
        /// Gets or sets RunPlanningStatus
        /// Flag to store the free status of run planning manager
        /// </summary>
        public bool RunPlanningStatus
        {
            get
            {
                return this._runPlanningStatus;
            }

            set
            {
                this._runPlanningStatus = value;
            }
        }

        #endregion < / Properties >

        /// <summary>
        /// Validate the script
        /// </summary>
        /// <param name="runConfiguration">The run configuration</param>
        /// <param name="isSimulation">if true, simulation mode to be considered</param>
        /// <returns>List of validated messages.
        /// Null means no validation issue and DraviTec can continue run</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "DV : Needed optional parameter.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "DV: All other exceptions are handled the same way.")]
        public RalsatraObservableList<DraviTecMessage> ValidateScript(RunConfiguration runConfiguration, bool isSimulation = false)
        {
            try
            {
                bool isScanned = false;
                if (isSimulation)
                {
                    // The simulation flag is only ever set here, never cleared. A later call with
                    // isSimulation false leaves it set.
                    RobotState.IsSimulation = true;
                    RobotState.RobotControlManager.ScanUsbPort(out isScanned);
                }
                // Null from this method can mean either no validation issues or a caught failure
                // that has already been reported or logged.
                return this._runProcessor.ValidateRunscript(runConfiguration);
            }
            catch (DraviTecException qre)
            {
                // DraviTec exceptions are shown to the user as non-continuation messages; all
                // other exceptions are only logged.
                this._monitoringMgr.ReportNonContinuationMessage(qre.GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                return null;
            }
            catch (Exception ex)
            {
                this._monitoringMgr.Log(CoreEngineLogCategory.RunPlanning, ex);
                return null;
            }
        }

        /// <summary>
        /// Waits for the thread completion.
        /// </summary>
        /// <param name="robotThread">The robot thread.</param>
        private void WaitForThread(System.Threading.Thread robotThread)
        {
            // A null thread is ignored. Join blocks with no timeout until the thread ends.
            if (robotThread != null)
            {
                robotThread.Join();
            }
        }

        /// <summary>
        /// Executes the run on an actual instrument.This actions makes the request for actions. the CommandCorrelationId will be filled at the caller of this interface
        /// </summary>
        /// <param name="runConfiguration">The run configuration.</param>
        /// <returns>
        /// Value of type <see cref="RunTasksAndResults" />
        /// depending on the outcome of the attempt
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "DV: All other exceptions are handled the same way.")]
        [Tag("ServiceCall")]
        public RunTasksAndResults ExecuteRun(RunConfiguration runConfiguration)
        {
            try
            {
                this.RunPlanningStatus = false;
                // The archive copy is written before the run starts, so a failure to write it
                // means the run never starts.
                this.SerializeRunscriptAndWorktable(runConfiguration);
                return this._runProcessor.ExecuteRun(runConfiguration);
            }
            catch (DraviTecException qre)
            {
                // If the connection to the instrument was lost, the user gets a connection-lost
                // continuation message instead of the original error. The caller always gets null
                // on failure.
                if (RobotState.ConnectionState == ConnectionState.Disconnected || RobotState.ConnectionState == ConnectionState.LostSinceStartOfRun)
                {
                    this._monitoringMgr.ReportContinuationMessage(new ConnectionLostException().GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                    return null;
                }
                this._monitoringMgr.ReportNonContinuationMessage(qre.GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                return null;
            }
            catch (Exception ex)
            {
                if (RobotState.ConnectionState == ConnectionState.Disconnected || RobotState.ConnectionState == ConnectionState.LostSinceStartOfRun)
                {
                    this._monitoringMgr.ReportContinuationMessage(new ConnectionLostException().GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                    return null;
                }
                this._monitoringMgr.Log(CoreEngineLogCategory.RunPlanning, ex);
                return null;
            }
            finally
            {
                // The status flag goes back to free however the run ends, so RunPlanningStatus is
                // false only while a run is in progress.
                this.RunPlanningStatus = true;
            }
        }

        /// <summary>
        /// Plans the run: the worktable planning assigns the sockets and positions of the run
        /// configuration and writes its run script.
        /// </summary>
        /// <param name="runConfiguration">The run configuration to plan.</param>
        /// <returns>The planned run configuration; null when the planning failed, which has then
        /// been reported or logged.</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All other exceptions are handled the same way.")]
        public RunConfiguration PlanRun(RunConfiguration runConfiguration)
        {
            try
            {
                this.RunPlanningStatus = false;

                // The experiment wizard sends its worktable and an empty graph: the run processing
                // makes the graph of its samples and plans it.
                if (runConfiguration != null && runConfiguration.WorktableSetup != null && runConfiguration.Gozintograph != null && runConfiguration.Gozintograph.Nodes.Count == 0)
                {
                    return this._runProcessor.PlanWorktableForQIAcubeHT(runConfiguration);
                }

                var worktablePlanningAlgorithm = this.Container.Resolve<IWorktablePlanningAlgorithm>();
                return worktablePlanningAlgorithm.PlanWorktable(runConfiguration);
            }
            catch (LidOpenException loe)
            {
                this._monitoringMgr.ReportNonContinuationMessage(loe.GetStatusMessageForPlanRun(), CoreEngineLogCategory.RunPlanning);
                return null;
            }
            catch (DraviTecException qre)
            {
                this._monitoringMgr.ReportNonContinuationMessage(qre.GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                return null;
            }
            catch (Exception ex)
            {
                this._monitoringMgr.Log(CoreEngineLogCategory.RunPlanning, ex);
                return null;
            }
            finally
            {
                this.RunPlanningStatus = true;
            }
        }

        /// <summary>
        /// Simulates a the run.
        /// </summary>
        /// <param name="runConfiguration">The run configuration for Run execution</param>
        /// <returns>
        /// <see cref="RunTasksAndResults" />depending the outcome of the attempt
        /// </returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "DV: All other exceptions are handled the same way.")]
        public RunTasksAndResults SimulateRun(RunConfiguration runConfiguration)
        {
            bool isScanned = false;
            try
            {
                // The subscription lasts only for the simulation and is removed in the finally
                // block, even when the run fails.
                this._monitoringMgr.Subscribe(MessageClass.CoreEngine);
                this.RunPlanningStatus = false;
                // The USB scan comes before serialisation and execution. The scan result is not
                // checked here.
                RobotState.RobotControlManager.ScanUsbPort(out isScanned);
                this.SerializeRunscriptAndWorktable(runConfiguration);
                return this._runProcessor.ExecuteRun(runConfiguration);
            }
            catch (DraviTecException qre)
            {
                // Failures are handled the same way as in ExecuteRun: a connection-lost message if
                // the connection to the instrument was lost, and null in every case.
                if (RobotState.ConnectionState == ConnectionState.Disconnected || RobotState.ConnectionState == ConnectionState.LostSinceStartOfRun)
                {
                    this._monitoringMgr.ReportContinuationMessage(new ConnectionLostException().GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                    return null;
                }
                this._monitoringMgr.ReportNonContinuationMessage(qre.GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                return null;
            }
            catch (Exception ex)
            {
                if (RobotState.ConnectionState == ConnectionState.Disconnected || RobotState.ConnectionState == ConnectionState.LostSinceStartOfRun)
                {
                    this._monitoringMgr.ReportContinuationMessage(new ConnectionLostException().GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
                    return null;
                }
                this._monitoringMgr.Log(CoreEngineLogCategory.RunPlanning, ex);
                return null;
            }
            finally
            {
                this.RunPlanningStatus = true;
                this._monitoringMgr.Unsubscribe(MessageClass.CoreEngine);
            }
        }

        /// <summary>
        /// Gets the message returned when a user tries to run planning process while it is busy.
        /// </summary>
        public StatusMessage RunPlanningNotStartedStatusMessage
        {
            get
            {
                // A new message is built on every read, so callers can change it without affecting
                // the next one.
                var statusMessage = new StatusMessage();
                statusMessage.IsUserInterventionMessage = true;                
                statusMessage.AddAvailableOption(new DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.OkOption());
                statusMessage.MessageClass = MessageClass.Error;
                statusMessage.Message = new DraviTecMessage(MessageKeys.CoreEngine_RunPlanningCannotBeStarted.Id);
                statusMessage.HelpMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunPlanningCannotBeStarted_Help.Id);
                statusMessage.CaptionMessage = new DraviTecMessage(MessageKeys.CoreEngine_RunPlanningCannotBeStarted_Caption.Id);
                return statusMessage;
            }
        }

        /// <summary>
        /// Serializes the runscript and worktable.
        /// </summary>
        [Tag("ServiceCall")]
        public void SerializeRunscriptAndWorktable(RunConfiguration runConfiguration)
        {
            // The archive path comes from app settings. A missing key gives a null path, and the
            // Directory calls below then throw.
            string archivePath = ConfigurationManager.AppSettings["ConsumerArchivePath"];
            if (!Directory.Exists(archivePath))
            {
                Directory.CreateDirectory(archivePath);
            }

            // Each run gets a folder named from the local time in the runscript's timestamp
            // format. Two calls that produce the same string share one folder, and their files
            // overwrite each other.
            string dateTimeString = DateTime.Now.ToString(Runscript.RunscriptName_DateTimeString.ToString(), CultureInfo.InvariantCulture);
            string runFolderPath = Path.Combine(archivePath, dateTimeString);
            string fileName = "Run_" + dateTimeString + ".xml";

            // CreateDirectory also creates any missing parents and does nothing if the folder
            // already exists.
            Directory.CreateDirectory(runFolderPath);

            // The default worktable target is "Run_<timestamp>.xml" in the run folder. It is used
            // when there is no runscript or the runscript names no worktable file.
            string runFilePath = Path.Combine(runFolderPath, fileName);

            if (runConfiguration.Runscript != null)
            {
                // create runscript file
                var runscriptFilePath = CombineInFolder(runFolderPath, runConfiguration.Runscript.ScriptName);

                // create worktable file
                if (!string.IsNullOrEmpty(runConfiguration.Runscript.WorkTableFileName))
                {
                    fileName = runConfiguration.Runscript.WorkTableFileName;
                    runFilePath = CombineInFolder(runFolderPath, fileName);
                }
                else
                {
                    // This path changes the caller's RunConfiguration. The script gets a header
                    // that points at the generated worktable file name, and WorkTableFileName is
                    // set to it. Callers such as ExecuteRun then run the modified script.
                    runConfiguration.Runscript.Script = "!This runscript includes inline content for the worktable and is generally not directly editable. Edit the worktable" + Environment.NewLine +
                  "Script Native Contents:" + fileName + ";" + Environment.NewLine + ";" + Environment.NewLine + Environment.NewLine +
                  runConfiguration.Runscript.Script;

                    runConfiguration.Runscript.WorkTableFileName = fileName;
                }

                // StreamWriter creates or overwrites the runscript file, so a repeated name in the
                // same folder replaces the earlier copy.
                using (var file = new StreamWriter(runscriptFilePath))
                {
                    file.Write(runConfiguration.Runscript.Script);
                }
            }

            // serialize worktable
            var worktableSerializationManager = this.Container.Resolve<IWorkTableSerializationService>();
            // The worktable is written even when Runscript is null.
            worktableSerializationManager.SerializeWorktableTO(runConfiguration.WorktableSetup, runFilePath);
        }

        /// <summary>
        /// Combines a folder path and a file name, requiring the result to lie inside the folder.
        /// </summary>
        private static string CombineInFolder(string folderPath, string name)
        {
            string combinedPath = Path.Combine(folderPath, name);
            string folderFullPath = Path.GetFullPath(folderPath);
            // Append a trailing separator before the prefix test. Otherwise a folder
            // "C:\Archive\Run1" would also accept paths in a sibling "C:\Archive\Run10".
            if (!folderFullPath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                folderFullPath += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(combinedPath);
            // The comparison ignores case because Windows paths are case-insensitive. Only the
            // full paths are compared; the un-normalised combined path is what gets returned.
            if (!fullPath.StartsWith(folderFullPath, StringComparison.OrdinalIgnoreCase))
            {
                // Reject any name that resolves outside the run folder, such as "..\other.xml" or
                // a rooted path. The caller gets an ArgumentException and nothing is written for
                // it.
                throw new ArgumentException("The file name must refer to a file inside the run folder.", "name");
            }

            return combinedPath;
        }

        /// <summary>
        /// Checks the availability of the consumables
        /// </summary>
        public void CheckLabwareAvailability(RunConfiguration runConfiguration)
        {
            try
            {                
                // Only LabwareNotAvailableException is turned into a user message. Any other
                // exception reaches the caller.
                var worktablePlanningAlgorithm = this.Container.Resolve<IWorktablePlanningAlgorithm>();
                worktablePlanningAlgorithm.CheckLabwareAvailability(runConfiguration);
            }
            catch (LabwareNotAvailableException ex)
            {
                this._monitoringMgr.ReportContinuationMessage(ex.GetStatusMessage(), CoreEngineLogCategory.RunPlanning);
            }
        }
    }
}
