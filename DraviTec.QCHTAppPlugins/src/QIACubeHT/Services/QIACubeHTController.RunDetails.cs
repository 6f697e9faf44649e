/*
 * Holds the run-detail part of the QIACubeHT controller: it gathers lid events, run information,
 * kit configuration, calibration and maintenance data into the shared `_qiacubeHTAssay` object,
 * then reads that object back to fill a report payload. During a run, callers push data in through
 * `UpdateLidState`, `UpdateRunInformation`, `RunStarted` and `SetStateToInvalid`.
 * `SaveExperimentRunDetails` pulls volume calibration and service-task acknowledgements from two
 * lazily resolved service proxies and closes both proxies afterwards.
 * `ReportGenerationWorkerParameter` expects that data to be present, so it should run after
 * `SaveExperimentRunDetails` has filled the service-task list.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    #region using directives

    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using InterceptionExtension = Microsoft.Practices.Unity.InterceptionExtension;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows.Media.Imaging;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    #endregion using directives
    /// <summary>
    ///  The service that provides access to the QIACubeHT parser plugin for other plugins.
    /// </summary>
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        /// <summary>
        /// Method to update Lid state message.
        /// </summary>
        /// <param name="lidException">LidException.</param>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void UpdateLidState(LidState lidException)
        {
            // Does nothing unless the assay, the lid state and its status message all exist, so an
            // early or empty notification is dropped rather than throwing.
            if (this._qiacubeHTAssay != null && lidException != null && lidException.StatusMessage != null)
            {
                var ralsatraCaptionMessage = lidException.StatusMessage.RalsatraCaptionMessage;
                List<SocketError> exceptionList = this._qiacubeHTAssay.SocketExceptionList;
                // Each call appends one new entry and never checks for duplicates, so repeated lid
                // events for the same timestamp produce repeated rows.
                SocketError cubeHTExceptionmessages = new SocketError();
                cubeHTExceptionmessages.Exception = ralsatraCaptionMessage.ToStringUI();
                // The lid event's timestamp goes into the `Position` field, formatted with the
                // current UI culture, so the text depends on the machine's regional settings.
                cubeHTExceptionmessages.Position = lidException.TimeStamp.ToString(System.Globalization.CultureInfo.CurrentCulture);
                // When the user picked no option, the response is stored as an empty string rather
                // than null.
                cubeHTExceptionmessages.UserResponse = lidException.StatusMessage.SelectedOption != null ? lidException.StatusMessage.SelectedOption.ToString() : string.Empty;
                exceptionList.Add(cubeHTExceptionmessages);
            }
        }

        /// <summary>
        /// Method to update process Run information after run is completed.
        /// </summary>
        /// <param name="runInformation">Run Information.</param>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void UpdateRunInformation(RunInformation runInformation)
        {
            // Stores a deep clone, so later changes the caller makes to its own `RunInformation`
            // do not leak into the assay. Unlike `UpdateLidState`, nothing here checks
            // `_qiacubeHTAssay` for null.
            this._qiacubeHTAssay.RunInformation = runInformation.DeepClone<RunInformation>();

            // Set serial number on assay run information.
            if (this._dataService.Instrument != null && string.IsNullOrEmpty(this._qiacubeHTAssay.RunInformation.SerialNumber))
            {
                // The instrument's serial number and pipettor head id are copied together, and
                // only when the run information carries no serial number yet; an existing value is
                // kept.
                this._qiacubeHTAssay.RunInformation.SerialNumber = this._dataService.Instrument.SerialNumber;
                this._qiacubeHTAssay.RunInformation.PipettorHeadId = this._dataService.Instrument.PipettorHeadId;
            }
        }

        /// <summary>
        /// Method to set serial number on process log and run information file.
        /// </summary>
        /// <param name="processLog">process log.</param>
        private void SetProcessLogSerialNumber(Ralsatra.ApplicationFramework.DataExchange.ObjectModel.ProcessLog processLog)
        {
            // Reads the serial number from `RunInformation`, so `UpdateRunInformation` must have
            // set that object first.
            processLog.MetaData.SerialNumber = this._qiacubeHTAssay.RunInformation.SerialNumber;
        }

        /// <summary>
        /// Method to set the state of the reactions in processing to invalid.
        /// </summary>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void SetStateToInvalid()
        {
            var reactionList = this._qiacubeHTAssay.QGAssay.ReactionList;
            // Only reactions still `InProcessing` are selected; reactions already finished or in
            // any other state keep their state. `ToList` evaluates the filter once before any
            // state is changed.
            var invalidReactions = reactionList.Where(reaction => reaction.State == LiquidState.InProcessing).ToList();
            foreach (var invalidReaction in invalidReactions)
            {
                // Example: of three reactions in states InProcessing, Processed and InProcessing,
                // the first and third become `Invalid` and the second is left alone.
                invalidReaction.State = LiquidState.Invalid;
            }
        }

        /// <summary>
        /// Gets or sets the RunConfiguration to Run the experiment.
        /// </summary>
        public RunConfiguration RunConfiguration
        {
            get
            {
                return this._runConfiguration;
            }

            set
            {
                this._runConfiguration = value;
            }
        }

        /// <summary>
        /// Method to notify that the user has accepted to run the experiment.
        /// </summary>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void RunStarted()
        {
            // Marks the run as accepted and takes the kit configuration currently held by the
            // config data service as the assay's kit configuration.
            this.IsRunStarted = true;
            this._qiacubeHTAssay.KitConfiguration = this._configDataService.KitConfiguration;
        }

        /// <summary>
        /// Method to update Current kit configuration for saveas.
        /// </summary>
        [Microsoft.Practices.Unity.InterceptionExtension.Tag("ServiceCall")]
        public void UpdateKitConfigurationForSaveAs()
        {
            // The name is read before the configuration is replaced, because the new empty
            // configuration would otherwise lose it. This requires an existing kit configuration.
            var selectedKitConfigurationName = this._qiacubeHTAssay.KitConfiguration.Name;
            // Every setting except the name is reset to the defaults of a fresh
            // `KitConfiguration`.
            this._qiacubeHTAssay.KitConfiguration = new QIACubeHT.ObjectModel.KitConfigurations.KitConfiguration();
            this._qiacubeHTAssay.KitConfiguration.Name = selectedKitConfigurationName;
        }

        /// <summary>
        /// Services responsible to save process run log.
        /// </summary>
        /// <param name="startTime">Time at the start of the run.</param>
        public void SaveExperimentRunDetails(DateTime startTime)
        {
            // Metadata is created outside the try block, so it exists even when the remote calls
            // below fail.
            if (this.RunConfiguration.RunMetadata == null)
            {
                this.RunConfiguration.RunMetadata = new RunMetadata();
            }

            try
            {
                // If this call fails, the assay's calibration list, service-task list and HEPA
                // flag all keep their previous values.
                VolumeCalibration volumeCalibration = this.CalibrationProxy.GetCurrentVolumeCalibration();
                this.RunConfiguration.RunMetadata.StartTime = startTime;
                this.RunConfiguration.RunMetadata.ExperimentName = System.IO.Path.GetFileNameWithoutExtension(this._experiment.Name);
                //// get volumecalibration and update
                this._qiacubeHTAssay.QGAssay.VolumeCalibrationList.Clear();
                this._qiacubeHTAssay.QGAssay.VolumeCalibrationList.AddRange(volumeCalibration.VolumeCalibrationValues);
                this._qiacubeHTAssay.QGAssay.VolumeCalibrationUpdatedOn = volumeCalibration.UpdatedOn;

                ////get the acknowledge details and store it in capp internally for report generation.
                var acknowledgeDetails = this.MaintenanceProxy.GetListOfAcknowledgeDetails(this._dataService.Instrument);
                // The service-task list is replaced in the same way. If the maintenance call
                // throws, the calibration data above is already updated but this list keeps its
                // old contents.
                this._qiacubeHTAssay.ServiceTaskInfoList.Clear();
                this._qiacubeHTAssay.ServiceTaskInfoList.AddRange(acknowledgeDetails);
                // `PluginSettings` fetches the settings on every access, and its `as` cast gives
                // null when the returned settings are of another type.
                this._qiacubeHTAssay.IsHEPAFilterOn = this.PluginSettings.HEPAFilterSettings.IsHepaFilterSwitchOn;
            }
            catch (System.ServiceModel.EndpointNotFoundException ex)
            {
                // Only these three communication-related exception types are caught and logged;
                // any other exception propagates after the finally block runs.
                Logger.Log(RalsatraLogCategory.Exception, ex);
            }
            catch (CommunicationException ex)
            {
                // `EndpointNotFoundException` derives from `CommunicationException`, so its catch
                // must come first for the more specific handler to be reachable.
                Logger.Log(RalsatraLogCategory.Exception, ex);
            }
            catch (TimeoutException ex)
            {
                Logger.Log(RalsatraLogCategory.Exception, ex);
            }
            finally
            {
                // Each proxy is closed and its field cleared, so the next access through the lazy
                // property resolves a new proxy from the container. If a proxy was never resolved,
                // its getter resolves one here just to close it.
                this.CloseConnection(this.CalibrationProxy);
                this._calibrationServiceProxy = null;
                this.CloseConnection(this.MaintenanceProxy);
                this._maintenanceServiceProxy = null;
            }
        }

        /// <summary>
        /// Closes a service proxy through the shared infrastructure helper, which logs through
        /// `Logger`; a null proxy is skipped.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AB: The behavior is same for all exception types.")]
        private void CloseConnection(System.ServiceModel.ICommunicationObject proxy)
        {
            if (proxy != null)
            {
                DraviTec.CoreApp.Infrastructure.Utility.ProxyCloseConnection.CloseConnection(proxy, Logger);
            }
        }

        /// <summary>
        /// Resolved from the Unity container on first access and cached until
        /// `SaveExperimentRunDetails` clears the field.
        /// </summary>
        private Common.Infrastructure.ICoreEngineMaintenanceProxy MaintenanceProxy
        {
            get
            {
                if (null == this._maintenanceServiceProxy)
                {
                    this._maintenanceServiceProxy = this._container.Resolve<Common.Infrastructure.ICoreEngineMaintenanceProxy>();
                }

                return this._maintenanceServiceProxy;
            }
        }

        /// <summary>
        /// Resolved lazily from the container in the same way as the maintenance proxy, and cleared
        /// by the same finally block.
        /// </summary>
        private Common.Infrastructure.ICoreEngineCalibrationProxy CalibrationProxy
        {
            get
            {
                if (null == this._calibrationServiceProxy)
                {
                    this._calibrationServiceProxy = this._container.Resolve<Common.Infrastructure.ICoreEngineCalibrationProxy>();
                }

                return this._calibrationServiceProxy;
            }
        }

        /// <summary>
        /// Gets the plate serial number for the plate being run from Application default.
        /// </summary>
        public string PlateIDForBarcode
        {
            get
            {
                // Returns the string form of the output plate's `PlateIdForQDef`, as currently
                // held by the assay.
                return this._qiacubeHTAssay.OutputPlateDetails.PlateIdForQDef.ToString();
            }
        }

        /// <summary>
        /// Gets or sets Experiment file name.
        /// </summary>
        public string ExperimentFile
        {
            get
            {
                return this._plateIdForBarcode;
            }

            set
            {
                this._plateIdForBarcode = value;
            }
        }

        /// <summary>
        /// Gets Experiment file path.
        /// </summary>
        public string ExperimentPath
        {
            get
            {
                return this._experiment.Name;
            }
        }

        /// <summary>
        /// Gets qdef upload Error messages.
        /// </summary>
        public List<Ralsatra.ApplicationFramework.Internationalization.RalsatraMessageBase> CsvFileErrorMsg
        {
            get
            {
                return this._csvFileErrors;
            }
        }

        /// <summary>
        /// Resolved once from the container and cached for the controller's lifetime; it is never
        /// cleared.
        /// </summary>
        private DraviTec.CoreApp.Infrastructure.Services.IUserSettingService UserSettingService
        {
            get
            {
                if (null == this._dataServiceUser)
                {
                    this._dataServiceUser = this._container.Resolve<DraviTec.CoreApp.Infrastructure.Services.IUserSettingService>();
                }

                return this._dataServiceUser;
            }
        }

        /// <summary>
        /// Gets the reference to the PluginSettings.
        /// </summary>
        public DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings.PluginSettings PluginSettings
        {
            get
            {
                // Asks the user setting service for the QIACubeHT settings each time, so the
                // result reflects the current stored settings rather than a cached copy.
                return this.UserSettingService.FetchUserSettings(Common.Infrastructure.InstrumentType.QIACubeHT)
                    as DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings.PluginSettings;
            }
        }

        /// <summary>
        /// Gets or Sets OutputPlateReport.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage OutputPlateReport
        {
            get
            {
                return this._imgSource;
            }

            set
            {
                this._imgSource = value;
            }
        }

        /// <summary>
        /// Method to fill the report generation payload.
        /// </summary>
        /// <param name="taskDetails">Task Details.</param>
        /// <param name="payload">payload</param>
        /// <returns>payload</returns>
        public DraviTec.CoreApp.Infrastructure.ReportGeneration.ReportGenerationWorkerParameter ReportGenerationWorkerParameter(List<TaskTO> taskDetails, DraviTec.CoreApp.Infrastructure.ReportGeneration.ReportGenerationWorkerParameter payload)
        {
            // Fills the caller's payload in place and returns that same instance; no new payload
            // is created.
            this.FillWorktableSocketInformation(payload);
            this.FillGeneralInformation(payload);
            this.FillExceptions(payload);
            this.FillSampleInformation(payload);

            // The waste row appears only when a waste bottle is set. Its text is the mapped
            // status, the required volume and a percentage of total capacity rounded to two
            // decimals in invariant culture. Example: 450 of 1200 gives 450*100/1200 = 37.5, shown
            // as "(37.5%)".
            if (this._qiacubeHTAssay.QGAssay.WasteBottle != null)
            {
                payload.WorktableInformationList.Add(
                    new DraviTec.CoreApp.ObjectModel.ReportTO.WorktableInformationTO
                    {
                        Position = "Waste Tower",
                        TypeInformation = this.MapWasteStatus(this._qiacubeHTAssay.QGAssay.WasteStatus) + " " + this._qiacubeHTAssay.QGAssay.WasteBottle.RequiredVolume + "(" + Math.Round((double)this._qiacubeHTAssay.QGAssay.WasteBottle.RequiredVolume.Value * 100 / (double)this._qiacubeHTAssay.QGAssay.WasteBottle.TotalCapacity.Value, 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + "%)",
                        Description = "Waste Bottle"
                    });
            }

            // Any tip chute status other than true, including an unset one, is reported as "Not
            // Full".
            payload.WorktableInformationList.Add(
                new DraviTec.CoreApp.ObjectModel.ReportTO.WorktableInformationTO
                {
                    Position = "Tip Chute",
                    TypeInformation = this._qiacubeHTAssay.QGAssay.TipChuteStatus == true ? "Full" : "Not Full",
                    Description = "Tip Chute Status"
                });

            // The seven sockets are added in a fixed order, A1 through C2 and then R1, after the
            // waste and tip chute rows, so the report rows follow this sequence.
            payload.WorktableInformationList.Add(this.FillWorktableInformationTO(this._qiacubeHTAssay.QGAssay.WorktableSetup.SocketA1));
            payload.WorktableInformationList.Add(this.FillWorktableInformationTO(this._qiacubeHTAssay.QGAssay.WorktableSetup.SocketA2));
            payload.WorktableInformationList.Add(this.FillWorktableInformationTO(this._qiacubeHTAssay.QGAssay.WorktableSetup.SocketB1));
            payload.WorktableInformationList.Add(this.FillWorktableInformationTO(this._qiacubeHTAssay.QGAssay.WorktableSetup.SocketB2));
            payload.WorktableInformationList.Add(this.FillWorktableInformationTO(this._qiacubeHTAssay.QGAssay.WorktableSetup.SocketC1));
            payload.WorktableInformationList.Add(this.FillWorktableInformationTO(this._qiacubeHTAssay.QGAssay.WorktableSetup.SocketC2));
            payload.WorktableInformationList.Add(this.FillWorktableInformationTO(this._qiacubeHTAssay.QGAssay.WorktableSetup.SocketR1));

            this.FillRunInformation(payload, taskDetails);
            // Looks up four service-task entries by fixed Id in the list that
            // `SaveExperimentRunDetails` filled. All four entries, and their scheduled due dates,
            // are dereferenced directly below, so they must be present.
            var acknowledgeDetailsPipettorHead = this._qiacubeHTAssay.ServiceTaskInfoList.Where(x => x.Id == 7003).FirstOrDefault();
            var acknowledgeDetailsPinch = this._qiacubeHTAssay.ServiceTaskInfoList.Where(x => x.Id == 7017).FirstOrDefault();
            var acknowledgeDetailsVacuum = this._qiacubeHTAssay.ServiceTaskInfoList.Where(x => x.Id == 7015).FirstOrDefault();
            var acknowledgeDetailsHepaFilterDetails = this._qiacubeHTAssay.ServiceTaskInfoList.Where(x => x.Id == 7025).FirstOrDefault();
            // When a task's status is not `DueDate`, only its short due date is shown; otherwise
            // the status is appended, for example a date followed by ", " and the status text.
            var dueDateofHEPAfilter = acknowledgeDetailsHepaFilterDetails.ServiceTaskStatus != Common.ObjectModel.TaskState.DueDate ? acknowledgeDetailsHepaFilterDetails.ScheduledDueDate.Value.ToShortDateString() : acknowledgeDetailsHepaFilterDetails.ScheduledDueDate.Value.ToShortDateString() + ", " + acknowledgeDetailsHepaFilterDetails.Status;
            var dueDateofPipetorHead = acknowledgeDetailsPipettorHead.ServiceTaskStatus != Common.ObjectModel.TaskState.DueDate ? acknowledgeDetailsPipettorHead.ScheduledDueDate.Value.ToShortDateString() : acknowledgeDetailsPipettorHead.ScheduledDueDate.Value.ToShortDateString() + ", " + acknowledgeDetailsPipettorHead.Status;
            var dueDateofPinchValve = acknowledgeDetailsPinch.ServiceTaskStatus != Common.ObjectModel.TaskState.DueDate ? acknowledgeDetailsPinch.ScheduledDueDate.Value.ToShortDateString() : acknowledgeDetailsPinch.ScheduledDueDate.Value.ToShortDateString() + ", " + acknowledgeDetailsPinch.Status;
            var dueDateofVacuumFilter = acknowledgeDetailsVacuum.ServiceTaskStatus != Common.ObjectModel.TaskState.DueDate ? acknowledgeDetailsVacuum.ScheduledDueDate.Value.ToShortDateString() : acknowledgeDetailsVacuum.ScheduledDueDate.Value.ToShortDateString() + ", " + acknowledgeDetailsVacuum.Status;
            payload.InstrumentInformationList.Add(

                            new DraviTec.CoreApp.ObjectModel.ReportTO.InstrumentInformationTO()
                            {
                                HEPAFilter = this._qiacubeHTAssay.IsHEPAFilterOn ? "On" : "Off",
                                PipettorHeadScheduled = dueDateofPipetorHead,
                                HEPAFilterScheduled = dueDateofHEPAfilter,
                                PinchValveScheduled = dueDateofPinchValve,
                                VacuumFilterScheduled = dueDateofVacuumFilter,
                                IsDisplayMultipleRows = this._qiacubeHTAssay.ServiceTaskInfoList.Any(x => x.ServiceTaskStatus == Common.ObjectModel.TaskState.DueDate),
                            });

            // Copies only `TargetVolume` and `PValue` into new objects for the report, so other
            // fields of the stored calibration values are not carried over.
            foreach (var volCalvalue in this._qiacubeHTAssay.QGAssay.VolumeCalibrationList)
            {
                payload.VolumeCalibrationValues.Add(new Common.ObjectModel.Calibration.VolumeCalibrationValue()
                {
                    TargetVolume = volCalvalue.TargetVolume,
                    PValue = volCalvalue.PValue,
                });
            }

            return payload;
        }
    }
}
