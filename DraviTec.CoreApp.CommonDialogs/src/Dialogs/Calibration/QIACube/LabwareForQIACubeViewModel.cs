#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.DataType;
using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;
#endregion

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// Code Behind class of the Labware selection view model.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
         Justification = "Needed.")]
    public partial class LabwareForQIACubeViewModel : FlexiblePageViewModelBase, ILabwareForQIACubeViewModel
    {
        #region Member Variables
        /// <summary>
        ///  variable defined to carry eventAggregator
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Flag field for checking selected labware is availability
        /// </summary>
        private bool listAvailabilityFlag;

        /// <summary>
        /// variable defined to carry the indication for cooling block status.
        /// </summary>
        private bool coolingBlockStatus;

        /// <summary>
        /// For Adapter check box availability
        /// </summary>
        private bool neededAdapterFlag;

        /// <summary>
        /// To Store work table TO status before making any changes
        /// </summary>
        private WorkTableTO oldWorkTableTO;

        /// <summary>
        /// To store the status of cooling block required status.
        /// </summary>
        private bool coolingBlockRequired;

        /// <summary>
        /// To hold the labware list
        /// </summary>
        private IRalsatraObservableList<LabwareTO> labwareTO;

        /// <summary>
        /// To store selected index of combo box
        /// </summary>
        private int selectIndex;

        /// <summary>
        /// To store the instrument type
        /// </summary>
        private string instrumentType;

        /// <summary>
        /// To invoke BusyIndicator
        /// </summary>
        private IBusyDialogViewModel busyDialog;

        /// <summary>
        /// To store select labware
        /// </summary>
        private LabwareTO selectLabware;

        /// <summary>
        /// To store select adapter
        /// </summary>
        private Adapter selectAdapter;

        /// <summary>
        /// To hold sockets
        /// </summary>
        private RalsatraObservableList<SocketTO> sockets;

        /// <summary>
        /// Get the start calibration worktable TO
        /// </summary>
        private WorkTableTO workTableTO;

        /// <summary>
        /// To store Calibration CalibrationHistory
        /// </summary>
        private IRalsatraObservableList<CalibrationHistory> calibratedHistoryData;

        /// <summary>
        /// To store Calibration CalibrationWorkTable
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTO;

        /// <summary>
        /// To collect Calibration CalibrationPick instances
        /// </summary>
        private List<CalibrationWorkList> calibrationWorkListCollection;

        /// <summary>
        /// To record running calibration table
        /// </summary>
        private CalibrationWorkList calibtable;

        /// <summary>
        /// To store plate list
        /// </summary>
        private IList<Plate> plates;

        /// <summary>
        /// To store tube list
        /// </summary>
        private IList<Tube> tubes;

        /// <summary>
        /// Get the Socket TO details
        /// </summary>
        private SocketTO socketTO;

        #endregion Member Variables

        #region Methods

        /// <summary>
        /// Registers the socket event handlers.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            this.AddHandler();
        }

        /// <summary>
        /// Invoked when the view model is being released. This can happen for example, if the view that this view
        /// model is the data context for, is being unloaded. 
        /// This method must reverse the event subscription done in the <see cref="OnPrepare"/> method.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            this.RemoveHandler();
        }

        /// <summary>
        /// This method is invoked when this view model's TabParent got selected in TabbedDocument.
        /// Allocates BusyIndicator instance and invokes FetchLabwareData method.
        ///</summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            //// Listening to the WorklistRemove event with singleArgType generic delegate referenced. 
            this.eventAggregator.GetEvent<WorkListItemRemoveEvent>().Subscribe(
                                                            this.OnWorklistRemove);

            //// Listening to the ShowLabware event with singleArgType generic delegate referenced. 
            this.eventAggregator.GetEvent<ShowLabwareEvent>().Subscribe(
                                                            this.OnCloseDailog);

            this.busyDialog = this.Container.Resolve<IBusyDialogViewModel>();
            this.busyDialog.Show(Resources.Messages.LabwareStep_FetchLabwareData_msg);

            // ShowLabwareEvent is subscribed above before the task starts, so the publish at the
            // end of FetchLabwareData is not missed. That handler fills LabwareTO and closes the
            // busy dialog shown just before. The load runs as a task so the calling thread is not
            // held during the service calls.
            Task backgroundWorker = new Task(() =>
            {
                this.FetchLabwareData();
            });

            backgroundWorker.Start();
        }

        private void FetchLabwareData()
        {
            // Nothing is loaded once a snapshot exists. The same null check gates most actions on
            // this page.
            if (this.oldWorkTableTO == null)
            {
                IRalsatraObservableList<LabwareTO> labwareTO = new RalsatraObservableList<LabwareTO>();

                RalsatraMessage qiaMsg = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName);
                this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qiaMsg);

                // These calls replace this.plates and this.tubes. When a service error is caught,
                // the list is left cleared, so the published list simply lacks that kind of
                // labware.
                this.GetLabwareForPlates();
                this.GetLabwareForTubes();

                labwareTO.Clear();

                foreach (var item in this.plates)
                {
                    // Only currently available adapters are passed on, so ListAvailability later
                    // reflects adapters that can be used. Plates also carry their compatible
                    // sockets, their adapter need and their cooling-block support.
                    labwareTO.Add(
                        new LabwareTO(
                            item.CompatibleAdapter.Where(m => m.IsCurrentlyAvailable).ToList(),
                            item.Image,
                            item.CompatibleSockets)
                        {
                            LabwareName = item.Name,
                            LabwareID = item.PlateId,
                            NeededAdapter = item.NeedsAdapter,
                            CoolingBlockRequired = item.IsCoolingBlockSupported,
                            LabwareType = Messages.LabwareType_Plate,
                            AllowAutomaticHeightCalibration = item.AllowAutomaticHeightCalibration,
                            AllowHeightCalibration = item.AllowHeightCalibration
                        });
                }

                foreach (var item in this.tubes)
                {
                    // Tubes get no compatible sockets, adapter need or cooling-block flag here,
                    // and AllowHeightCalibration is always true for them.
                    labwareTO.Add(
                        new LabwareTO(
                            item.CompatibleAdapter.Where(m => m.IsCurrentlyAvailable).ToList(),
                            item.Image)
                        {
                            LabwareName = item.Name,
                            LabwareID = item.TubeId,
                            LabwareType = Messages.LabwareType_Tube,
                            AllowAutomaticHeightCalibration = item.AllowAutomaticHeightCalibration,
                            AllowHeightCalibration = true
                        });
                }

                // History is loaded before the publish because the publish closes the busy dialog.
                // Swapping the two would close the dialog while history is still loading.
                this.GetCalibrationHistoryData();

                // The local list is handed over through the event, and OnCloseDailog copies it
                // into the LabwareTO property.
                this.eventAggregator.GetEvent<ShowLabwareEvent>().Publish(new ShowLabwareEventArgs(labwareTO));
            }
        }

        private void GetCalibrationHistoryData()
        {
            ICoreEngineCalibrationProxy coreEngineProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
            // EndpointNotFoundException derives from CommunicationException, so it has to be
            // caught first to get its own branch. Any other exception type is not caught and
            // passes to the caller.
            try
            {
                // The list is cleared before the call, so if the call fails the history grid stays
                // empty instead of showing the previous rows.
                this.CalibratedHistoryData.Clear();
                this.CalibratedHistoryData.AddRange(coreEngineProxy.CalibrationHistoryData());
            }
            catch (EndpointNotFoundException epEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.Application, epEx);
            }
            catch (CommunicationException comEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.Application, comEx);
            }
            catch (TimeoutException timeEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.Application, timeEx);
            }
            finally
            {
                // The proxy is closed whether or not the call succeeded.
                this.CloseConnection(coreEngineProxy);
            }
        }

        /// <summary>
        /// Fetch Tube Details from Core
        /// </summary>
        private void GetLabwareForTubes()
        {
            if (this.oldWorkTableTO == null)
            {
                ICoreEngineLabwareManagementProxy coreEngineProxy =
                    this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
                try
                {
                    LabwareManagerFilterOption labwareManagerFilterOption = new LabwareManagerFilterOption
                    {
                        AvailableLabwareOnly = true,
                        CategoryId = -1,
                        ManufacturerId = -1,
                        SocketName = Messages.Empty,
                        Name = string.Empty,
                        PartNumber = string.Empty
                    };

                    // The list is cleared before the call, so a failure leaves it empty instead of
                    // holding the previous load. On success it is replaced outright.
                    this.tubes.Clear();
                    // The service is asked for available labware only, and the result is filtered
                    // again on IsCurrentlyAvailable before it is used.
                    var temp = coreEngineProxy.GetAllTubeForLabwareManager(labwareManagerFilterOption, false);
                    this.tubes = temp.Where(m => m.IsCurrentlyAvailable).ToList();
                }
                catch (EndpointNotFoundException epEx)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Application, epEx);
                }
                catch (CommunicationException comEx)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Application, comEx);
                }
                catch (TimeoutException timeEx)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Application, timeEx);
                }
                finally
                {
                    this.CloseConnection(coreEngineProxy);
                }
            }
        }

        /// <summary>
        /// Fetch Plate Details from Core
        /// </summary>
        private void GetLabwareForPlates()
        {
            if (this.oldWorkTableTO == null)
            {
                ICoreEngineLabwareManagementProxy coreEngineProxy =
                    this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
                try
                {
                    LabwareManagerFilterOption labwareManagerFilterOption = new LabwareManagerFilterOption
                    {
                        AvailableLabwareOnly = true,
                        CategoryId = -1,
                        ManufacturerId = -1,
                        SocketName = Messages.Empty,
                        Name = string.Empty,
                        PartNumber = string.Empty
                    };

                    // The list is cleared before the call, so a failure leaves it empty instead of
                    // holding the previous load. On success it is replaced outright.
                    this.plates.Clear();
                    // The service is asked for available labware only, and the result is filtered
                    // again on IsCurrentlyAvailable before it is used.
                    var temp = coreEngineProxy.GetAllPlateForLabwareManager(labwareManagerFilterOption, false);
                    this.plates = temp.Where(m => m.IsCurrentlyAvailable).ToList();
                }
                catch (EndpointNotFoundException epEx)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Application, epEx);
                }
                catch (CommunicationException comEx)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Application, comEx);
                }
                catch (TimeoutException timeEx)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Application, timeEx);
                }
                finally
                {
                    this.CloseConnection(coreEngineProxy);
                }
            }
        }

        /// <summary>
        /// This method is invoked when <see cref="ViewModelBase.ParentWindow"/> property gets reset.
        /// It resets adapter feature after leaving the view.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            RalsatraMessage qiaMsg = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qiaMsg);

            // This subscription is taken again in OnActivate each time the page is entered.
            this.eventAggregator.GetEvent<ShowLabwareEvent>().Unsubscribe(
                                                            this.OnCloseDailog);

            // Leaving the page clears socket availability, socket selection and the cooling-block
            // status, so returning starts from a plain worktable.
            this.workTableTO.ResetAvailability();
            this.workTableTO.ResetSelections();
            this.CoolingBlockStatus = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether list availability.
        /// </summary>
        /// <value>The list availability.</value>
        public bool ListAvailability
        {
            get
            {
                return this.listAvailabilityFlag;
            }

            set
            {
                if (this.listAvailabilityFlag != value)
                {
                    this.listAvailabilityFlag = value;
                    this.OnPropertyChanged(Messages.ListAvailability);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  needed adapter.
        /// </summary>
        /// <value>The needed adapter.</value>
        public bool NeededAdapter
        {
            get
            {
                return this.neededAdapterFlag;
            }

            set
            {
                if (this.neededAdapterFlag != value)
                {
                    this.neededAdapterFlag = value;
                    this.OnPropertyChanged(Messages.NeededAdapter);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected index
        /// </summary>
        /// <value>Selected index</value>
        public int SelectIndex
        {
            get
            {
                return this.selectIndex;
            }

            set
            {
                this.selectIndex = value;
                this.OnPropertyChanged(Messages.SelectedtipRack);
            }
        }

        /// <summary>
        /// Gets CalibratedHistoryData with GridView
        /// </summary>
        public IRalsatraObservableList<CalibrationHistory> CalibratedHistoryData
        {
            get
            {
                return this.calibratedHistoryData;
            }
        }

        /// <summary>
        /// Gets WorkListGridView data collection
        /// </summary>
        public IRalsatraObservableList<CalibrationWorkTableTO> CalibrationWorkTableTO
        {
            get
            {
                return this.calibrationWorkTableTO;
            }
        }

        /// <summary>
        /// Gets or sets a value of work labware
        /// </summary>
        /// <value>Work labware</value>
        public LabwareTO SelectLabware
        {
            get
            {
                return this.selectLabware;
            }

            set
            {
                if (this.selectLabware != value)
                {
                    // Socket handlers are detached while the worktable is reset and new sockets
                    // are offered. Otherwise each IsSelected change made here would re-enter
                    // Socket_PropertyChanged. The AddHandler call below must run on every path
                    // that reaches this call, or socket clicks stop being tracked.
                    this.RemoveHandler();
                    this.selectLabware = value;

                    this.WorktableTO.ResetSelections();
                    this.ChooseSocketPositionsForWithoutAdapter();

                    foreach (SocketTO item in this.WorktableTO.Sockets)
                    {
                        this.SetOldWorktableTO(item);
                    }

                    this.AddHandler();

                    this.OnPropertyChanged(Messages.SelectLabware);
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        /// <summary>
        /// Gets or sets the _selectAdapter field
        /// </summary>
        /// <value>The select adapter.</value>
        public Adapter SelectAdapter
        {
            get
            {
                return this.selectAdapter;
            }

            set
            {
                if (this.selectAdapter != value)
                {
                    this.RemoveHandler();

                    this.selectAdapter = value;
                    this.WorktableTO.SocketAdapter = value;
                    this.WorktableTO.ResetSelections();

                    // When no snapshot exists, ChooseSocketPositionsForAdapter refreshes command
                    // state, which is why this setter does not call ReevaluateCommandsCanExecute
                    // itself.
                    this.ChooseSocketPositionsForAdapter();

                    foreach (SocketTO item in this.WorktableTO.Sockets)
                    {
                        this.SetOldWorktableTO(item);
                    }

                    this.AddHandler();

                    this.OnPropertyChanged(Messages.SelectAdapter);
                    // SelectLabware is raised as well, so bindings that depend on the labware
                    // refresh after an adapter change.
                    this.OnPropertyChanged(Messages.SelectLabware);
                }
            }
        }

        /// <summary>
        /// Gets or sets the sockets.
        /// </summary>
        /// <value>The sockets.</value>
        public RalsatraObservableList<SocketTO> Sockets
        {
            get
            {
                return this.sockets;
            }

            private set
            {
                this.sockets = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether  is cooling block required.
        /// </summary>
        /// <value><c>true</c> if this instance is cooling block required; otherwise, <c>false</c>.</value>
        public bool IsCoolingBlockRequired
        {
            get
            {
                return this.coolingBlockRequired;
            }

            set
            {
                if (this.coolingBlockRequired != value)
                {
                    this.coolingBlockRequired = value;
                    this.OnPropertyChanged(Messages.IsCoolingBlockRequired);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether cooling block status
        /// </summary>
        public bool CoolingBlockStatus
        {
            get
            {
                return this.coolingBlockStatus;
            }

            set
            {
                if (this.coolingBlockStatus != value)
                {
                    this.coolingBlockStatus = value;
                    this.OnPropertyChanged(Messages.CoolingBlockStatus);
                }
            }
        }

        /// <summary>
        /// Gets or sets the  field works table TO
        /// </summary>
        /// <value>The works table TO.</value>
        public WorkTableTO WorktableTO
        {
            get
            {
                return this.workTableTO;
            }

            set
            {
                this.workTableTO = value;
            }
        }

        /// <summary>
        /// Gets the _startCalibration
        /// </summary>
        /// <value>The command.</value>
        public RalsatraCommand StartCalibration { get; private set; }

        /// <summary>
        /// Gets the command that get executed when the Add to worklist button gets pressed
        /// </summary>
        /// <value>The command.</value>
        public RalsatraCommand AddToWorkList { get; private set; }

        /// <summary>
        /// Gets the command that deletes a worklist item
        /// </summary>
        /// <value>The command.</value>
        public RalsatraParameterCommand<CalibrationWorkTableTO> DeleteWorkListItem { get; private set; }

        /// <summary>
        /// Gets the "LabwareForQIACubeViewModel" observable collection of labware TO.
        /// </summary>
        /// <value>The labware to.</value>
        public IRalsatraObservableList<LabwareTO> LabwareTO
        {
            get
            {
                return this.labwareTO;
            }
        }

        /// <summary>
        /// added the property changed eventhandler for all the sockets in socketTOlist
        /// </summary>
        private void AddHandler()
        {
            // Each AddHandler must be matched by one RemoveHandler before the next AddHandler.
            // Attaching twice makes every socket change run Socket_PropertyChanged twice. Removing
            // a handler that is not attached does nothing.
            foreach (var item in this.Sockets)
            {
                item.PropertyChanged += this.Socket_PropertyChanged;
            }
        }

        /// <summary>
        /// Removed the handler for the property changed event in sockettolist
        /// </summary>
        private void RemoveHandler()
        {
            foreach (var item in this.Sockets)
            {
                item.PropertyChanged -= this.Socket_PropertyChanged;
            }
        }

        /// <summary>
        /// Polls workTableTO's property for any update
        /// </summary>
        /// <param name="sender">Sender object for the event</param>
        /// <param name="e">Event arguement</param>
        private void Socket_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string propertyname = e.PropertyName;
            // Only IsSelected changes are handled. The name is taken from the lambda, so it stays
            // in step if the property is renamed.
            if (propertyname == PropertyHelper.GetPropertyName<SocketTO>(q => q.IsSelected))
            {
                // Handlers stay detached while the snapshot is taken, so no IsSelected change
                // during it re-enters this method.
                this.RemoveHandler();

                SocketTO tempsocketTO = sender as SocketTO;
                this.SetOldWorktableTO(tempsocketTO);

                this.AddHandler();
            }
        }

        /// <summary>
        /// Set the oldWorkTableTO value.
        /// </summary>
        /// <param name="socket">SocketTO instance.</param>
        private void SetOldWorktableTO(SocketTO socket)
        {
            // SetOldSocketValues takes the snapshot, a deep clone of the worktable as it is now, and
            // it is cleared once the socket values are set: the page's other actions run only while
            // no snapshot is held.
            this.SetOldSocketValues(socket);
            this.oldWorkTableTO = null;
        }

        /// <summary>
        /// Get sockets of workTableTO's and compare with original workTableTO with sockets get from core
        /// </summary>
        /// <param name="socket">Get sockets of oldWorkTableTO and compare with original workTableTO 
        /// with sockets get from core</param>
        private void SetOldSocketValues(SocketTO socket)
        {
            if (this.oldWorkTableTO == null)
            {
                this.oldWorkTableTO = this.WorktableTO.DeepCloneWithoutPersistenceInformation();
                if (this.SelectAdapter != null)
                {
                    // With no adapter, or with an adapter whose Y extension is not positive, the
                    // snapshot keeps only the chosen socket. Every socket is made unavailable
                    // except those whose name starts with the same character, and those become
                    // available, selected and loaded. With a positive Y extension the clone is
                    // left exactly as taken.
                    if (this.SelectAdapter.SocketExtensionY <= 0)
                    {
                        foreach (var item in this.oldWorkTableTO.Sockets)
                        {
                            item.IsAvailable = false;
                            // Only the first character of each name is compared, so sockets whose
                            // names share a first character are treated as the same position.
                            if (socket.SocketName.FirstOrDefault().Equals(item.SocketName.FirstOrDefault()))
                            {
                                item.IsAvailable = true;
                                item.IsSelected = true;
                                item.IsLoaded = true;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var item in this.oldWorkTableTO.Sockets)
                    {
                        item.IsAvailable = false;
                        if (socket.SocketName.FirstOrDefault().Equals(item.SocketName.FirstOrDefault()))
                        {
                            item.IsAvailable = true;
                            item.IsSelected = true;
                            item.IsLoaded = true;
                        }
                    }
                }

                if (socket.IsSelected)
                {
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        /// <summary>
        /// Starts the Calibration
        /// </summary>
        /// <param name="args">null as this a command without argument</param>
        private void OnStartCalibrationExecute(EmptyCommandArgument args)
        {
            RalsatraMessage qiaMsg = new RalsatraMessage(
               LogMessages.MessageKeys.Calibration_UserSelection_log,
               Labels.Calibration_Labware_StartCalibration_btn);
            this.GetLogger().Log(
                        RalsatraLogLevel.Trace,
                        RalsatraLogCategory.Application,
                        qiaMsg);

            // The grid rows and the pick list are passed together, so they must be kept in step
            // everywhere they change.
            ICalibrateItemManagerViewModel calibrateItemManagerViewModel = Container.Resolve<ICalibrateItemManagerViewModel>();
            calibrateItemManagerViewModel.ShowDialog(Messages.Calibration, this.CalibrationWorkTableTO, this.calibrationWorkListCollection);
            // History is reloaded once ShowDialog returns, so the grid includes calibrations that
            // were just run.
            this.GetCalibrationHistoryData();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Determines whether this instance can Start Calibration execute
        /// </summary>
        /// <param name="args">null as this a command without argument</param>
        /// <returns><c>true</c> if this instance can Start Calibration execute ;otherwise, <c>false</c></returns>
        private bool OnStartCalibrationCanExecute(EmptyCommandArgument args)
        {
            // Start is enabled only when the worklist has at least one row.
            return  this.CalibrationWorkTableTO.Count > 0;
        }

        /// <summary>
        /// Start AddToWorkList button execute
        /// </summary>
        /// <param name="args">null as this is a command without argument</param>
        private void OnAddToWorkListExecute(EmptyCommandArgument args)
        {
            if (this.oldWorkTableTO == null)
            {
                //// Log who initiates the action
                RalsatraMessage qiaMsg = new RalsatraMessage(
                    LogMessages.MessageKeys.Calibration_UserSelection_log,
                    Labels.Calibration_Labware_AddtoWorklist_btn);
                this.GetLogger().Log(
                            RalsatraLogLevel.Trace,
                            RalsatraLogCategory.Application,
                            qiaMsg);

                // FirstOrDefault gives null when no socket is selected. The socket and
                // SelectLabware are both dereferenced below, so AddToWorkList's CanExecute, which
                // requires a selected socket in Sockets, and a set labware are preconditions. The
                // position is the first character of the socket name; for example, a socket named
                // "B2" gives position "B".
                this.socketTO = this.WorktableTO.Sockets.Where(s => s.IsSelected).FirstOrDefault();
                CalibrationWorkTableTO calibrationWorkTableTOObj = new CalibrationWorkTableTO(this.SelectLabware.LabwareImage)
                {
                    LabwareName = this.SelectLabware.LabwareName,
                    LabwareID = this.SelectLabware.LabwareID,
                    CoolingBlockRequired = this.IsCoolingBlockRequired,
                    CalibrateWorkTablePosition = Convert.ToString(this.socketTO.SocketName[0], CultureInfo.CurrentCulture),
                    WorkTableTO = this.oldWorkTableTO,
                    SelectedLabwareType = this.SelectLabware.LabwareType,
                    AllowAutomaticHeightCalibration = this.SelectLabware.AllowAutomaticHeightCalibration,
                    AllowHeightCalibration = this.SelectLabware.AllowHeightCalibration
                };

                // With no adapter, the name becomes Messages.Empty but the ID becomes
                // string.Empty. OnWorklistRemove matches on AdapterID, so the ID form is the one
                // matching relies on.
                calibrationWorkTableTOObj.AdapterName = this.SelectAdapter != null ? this.SelectAdapter.Name : Messages.Empty;
                calibrationWorkTableTOObj.AdapterID = this.SelectAdapter != null ? this.SelectAdapter.AdapterId : string.Empty;
                if (this.SelectAdapter != null)
                {
                    calibrationWorkTableTOObj.AdapterImage.AddRange(this.SelectAdapter.Image);
                }

                // IsPlate and IsTube come from comparing the localized type text set at load time.
                // LabwareType must therefore hold exactly Messages.LabwareType_Plate or
                // Messages.LabwareType_Tube for either flag to be set.
                this.calibtable = new CalibrationWorkList()
                {
                    LabwareID = this.SelectLabware.LabwareID,
                    IsCoolingBlockUsed = this.IsCoolingBlockRequired,
                    SocketPosition = Convert.ToString(this.socketTO.SocketName[0], CultureInfo.CurrentCulture),
                    IsPlate = this.SelectLabware.LabwareType.Equals(Messages.LabwareType_Plate) ? true : false,
                    IsTube = this.SelectLabware.LabwareType.Equals(Messages.LabwareType_Tube) ? true : false,
                };

                this.calibtable.AdapterID = this.SelectAdapter != null ? this.SelectAdapter.AdapterId : string.Empty;

                // Add if the calibrationWorkTableTO item is not having a duplicate before.
                if (!this.CalibrationWorkTableTO.Contains(calibrationWorkTableTOObj))
                {
                    // The grid row and the pick entry are added together or not at all, which
                    // keeps the two lists parallel. Duplicate detection relies on
                    // CalibrationWorkTableTO's own equality.
                    this.CalibrationWorkTableTO.Add(calibrationWorkTableTOObj);
                    this.calibrationWorkListCollection.Add(this.calibtable);
                }
                else
                {
                    RalsatraMessage qiaMsg1 = new RalsatraMessage(Messages.MessageKeys.Configuration_Calibratin_Labware_WorkListItemExist_msg);

                    IInformationDialogViewModel information = this.Container.Resolve<IInformationDialogViewModel>();
                    information.ShowInformation(qiaMsg1, Messages.Configuration_Calibratin_Labware_WorkListt_msg);

                    this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qiaMsg1);
                }

                // These are raised whether the item was added or not, so the view re-reads the
                // current selection.
                this.OnPropertyChanged(Messages.SelectLabware);
                this.OnPropertyChanged(Messages.SelectAdapter);
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Determines  whether the addToWorklist button can be executed
        /// </summary>
        /// <param name="args">null as this is a command without argument</param>
        /// <returns><c>true</c> if this instance can execute the addToWorklist command; 
        /// otherwise, <c>false</c></returns>
        private bool OnAddToWorkListCanExecute(EmptyCommandArgument args)
        {
            return this.Sockets.Any(m => m.IsSelected);
        }

        /// <summary>
        /// Deletes CalibrateItem from WokrList
        /// </summary>
        /// <param name="args">CalibrationWorkTableTO</param>
        private void OnDeleteWorkListItemExecute(CalibrationWorkTableTO args)
        {
            if (this.oldWorkTableTO != null)
            {
                return;
            }

            RalsatraMessage qiaMsg =
                new RalsatraMessage(
                LogMessages.MessageKeys.ButtonClickedFor_DeleteWorkList_Item_log,
                Labels.Calibration_Labware_DelteWorkListItem_btn,
                args.AdapterName);

            this.GetLogger().Log(
                        RalsatraLogLevel.Trace,
                        RalsatraLogCategory.Application,
                        qiaMsg);

            this.CalibrationWorkTableTO.Remove(args);
            // The pick entry of the deleted row is matched on labware ID, position and adapter.
            for (int index = 0; index < this.calibrationWorkListCollection.Count; index++)
            {
                if (this.calibrationWorkListCollection[index].LabwareID.Equals(args.LabwareID) && this.calibrationWorkListCollection[index].SocketPosition.Equals(args.CalibrateWorkTablePosition) && string.Equals(this.calibrationWorkListCollection[index].AdapterID, args.AdapterID))
                {
                    this.calibrationWorkListCollection.RemoveAt(index);
                    break;
                }
            }

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Determines  whether the Delete Worklist item button can be executed
        /// </summary>
        /// <param name="args">CalibrationWorkTableTO</param>
        /// <returns><c>true</c> if this instance can execute the Delete Worklist item command; 
        /// otherwise, <c>false</c></returns>
        private bool OnDeleteWorkListItemCanExecute(CalibrationWorkTableTO args)
        {
            return true;
        }

        /// <summary>
        /// Select Socket positions for the selected labware.
        /// </summary>
        public void ChooseSocketPositions()
        {
            if (this.oldWorkTableTO != null)
            {
                return;
            }

            if (this.SelectLabware != null)
            {
                // This method only ever sets IsAvailable to true, so callers reset availability
                // first. Every socket ends unselected. Adapter source, adapter destination and
                // DiTip sockets are never offered for labware without an adapter. A null
                // CompatibleSocket offers no socket at all.
                foreach (SocketTO worktableItem in this.Sockets)
                {
                    if (this.selectLabware.CompatibleSocket != null)
                    {
                        foreach (Socket item in this.selectLabware.CompatibleSocket)
                        {
                            if (Convert.ToString(worktableItem.SocketName[0], CultureInfo.CurrentCulture) == item.Name)
                            {
                                if (!Convert.ToString(worktableItem.SocketName[0], CultureInfo.CurrentCulture).Equals(Messages.SrcAdapterSocket)
                                    && !Convert.ToString(worktableItem.SocketName[0], CultureInfo.CurrentCulture).Equals(Messages.DestAdapterSocket)
                                    && !Convert.ToString(worktableItem.SocketName[0], CultureInfo.CurrentCulture).Equals(Messages.DiTipSocket))
                                {
                                    worktableItem.IsAvailable = true;
                                }
                            }
                        }
                    }

                    worktableItem.IsSelected = false;
                }
            }

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Method to choose socket positions if adapter get selected.
        /// </summary>
        public void ChooseSocketPositionsForAdapter()
        {
            if (this.oldWorkTableTO == null)
            {
                if (this.SelectAdapter != null)
                {
                    // Availability is reset first, so sockets offered for the previous labware or
                    // adapter drop out.
                    this.WorktableTO.ResetAvailability();
                    foreach (var item in this.WorktableTO.Sockets)
                    {
                        foreach (var adapterItem in this.SelectAdapter.CompatibleSockets)
                        {
                            // Sockets are offered for an adapter only when the instrument type
                            // text equals InstrumentType.Generic. On any other type, only
                            // BoardPosition07 can become available. Source and destination adapter
                            // sockets stay excluded, but the DiTip socket is not excluded here.
                            // instrumentType must be non-null.
                            if (Convert.ToString(item.SocketName[0], CultureInfo.CurrentCulture) == adapterItem.Name
                                && this.instrumentType.Equals(Convert.ToString(InstrumentType.Generic, CultureInfo.CurrentCulture)))
                            {
                                if (!Convert.ToString(item.SocketName[0], CultureInfo.CurrentCulture).Equals(Messages.SrcAdapterSocket)
                                    && !Convert.ToString(item.SocketName[0], CultureInfo.CurrentCulture).Equals(Messages.DestAdapterSocket))
                                {
                                    item.IsAvailable = true;
                                }
                            }
                        }

                        //// Ignore adapters which does not have y axis extention value greater than 0. 
                        //// because adapter will occupy the sockets adjacent to the target socket only in vertical manner.
                        if (this.SelectAdapter.SocketExtensionY > 0)
                        {
                            //// To add Additional socket for the target socket position.
                            if (Convert.ToString(item.SocketName[0], CultureInfo.CurrentCulture).Equals(Messages.Worktable_BoardPosition07))
                            {
                                item.IsAvailable = true;
                            }
                        }

                        item.IsSelected = false;
                    }
                }

                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Choose the sockets if no adapter got selected.
        /// </summary>
        private void ChooseSocketPositionsForWithoutAdapter()
        {
            if (this.oldWorkTableTO != null)
            {
                return;
            }

            if (this.SelectLabware != null)
            {
                this.NeededAdapter = this.SelectLabware.NeededAdapter;

                // With cooling-block support, the status is shown and IsCoolingBlockRequired keeps
                // the user's choice. Without it, both are cleared, so an earlier true is not
                // carried into the worklist.
                if (this.SelectLabware.CoolingBlockRequired)
                {
                    this.CoolingBlockStatus = true;
                }
                else
                {
                    this.CoolingBlockStatus = false;
                    this.IsCoolingBlockRequired = false;
                }

                // Labware that needs an adapter offers no sockets until an adapter is picked,
                // which runs ChooseSocketPositionsForAdapter.
                if (!this.NeededAdapter)
                {
                    this.WorktableTO.ResetAvailability();
                    this.WorktableTO.ResetSelections();
                    this.ChooseSocketPositions();
                }
                else
                {
                    this.WorktableTO.ResetAvailability();
                    this.WorktableTO.ResetSelections();
                }

                // The adapter list is shown only when there is at least one compatible adapter.
                // For loaded labware these were already filtered to currently available adapters.
                if (this.SelectLabware.CompatibleAdapter != null
                    && 0 < this.SelectLabware.CompatibleAdapter.Count)
                {
                    this.ListAvailability = true;
                }
                else
                {
                    this.ListAvailability = false;
                }
            }

            // This is raised even when SelectLabware is null.
            this.OnPropertyChanged(Messages.NeededAdapter);
        }

        /// <summary>
        /// On worklist remove
        /// </summary>
        /// <param name="args"> WorkListItemRemoveEventArgs instance.</param>
        private void OnWorklistRemove(WorkListItemRemoveEventArgs args)
        {
            if (this.oldWorkTableTO == null)
            {
                //// Labware Item
                for (int item = 0; item < args.RemoveCalibrationItems.Count; item++)
                {
                    for (int index = 0;
                        index < this.CalibrationWorkTableTO.Count;
                        index++)
                    {
                        if (args.RemoveCalibrationItems[item].LabwareID.Equals(this.CalibrationWorkTableTO[index].LabwareID)
                            && args.RemoveCalibrationItems[item].AdapterID.Equals(this.CalibrationWorkTableTO[index].AdapterID)
                            && this.CalibrationWorkTableTO.Count > 0)
                        {
                            this.CalibrationWorkTableTO.Remove(this.CalibrationWorkTableTO[index]);
                            // Removing an item shifts every later item down by one, so the scan
                            // starts over after each removal. Setting -1 makes the loop's
                            // increment land on 0. For example, removing index 2 of five rows
                            // leaves four, and the next pass checks again from index 0. A labware
                            // item matches on labware ID and adapter ID at any position, so one
                            // event can remove several rows.
                            index = -1;
                        }
                    }
                }

                if (args.RemoveTipRackLabware)
                {
                    //// Tip rack item
                    for (int item = 0; item < args.RemoveTipRackCalibrationItems.Count; item++)
                    {
                        ////To Remove TipRack Tip item from the worklist if item added to the worklist.
                        if (!args.RemoveTipRackCalibrationItems[item].AllowHeightCalibration)
                        {
                            for (int index = 0;
                                index < this.CalibrationWorkTableTO.Count;
                                index++)
                            {
                                if (args.RemoveTipRackCalibrationItems[item].LabwareID.Equals(this.CalibrationWorkTableTO[index].LabwareID)
                                    && args.RemoveTipRackCalibrationItems[item].AdapterID.Equals(this.CalibrationWorkTableTO[index].AdapterID)
                                    && args.RemoveTipRackCalibrationItems[item].CalibrateWorkTablePosition.Equals(this.CalibrationWorkTableTO[index].CalibrateWorkTablePosition)
                                    && this.CalibrationWorkTableTO.Count > 0)
                                {
                                    this.CalibrationWorkTableTO.Remove(this.CalibrationWorkTableTO[index]);
                                    // This restarts the scan the same way as above. Tip rack rows
                                    // must also match the worktable position, and only entries
                                    // whose AllowHeightCalibration is false are removed here.
                                    index = -1;
                                }
                            }
                        }
                    }
                }

                // The pick list is rebuilt from the grid instead of being edited in place. After
                // this handler both lists hold one entry per grid row, in the same order.
                this.calibrationWorkListCollection.Clear();
                for (int index = 0;
                index < this.CalibrationWorkTableTO.Count;
                index++)
                {
                    this.calibrationWorkListCollection.Add(new CalibrationWorkList()
                    {
                        AdapterID = this.CalibrationWorkTableTO[index].AdapterID,
                        LabwareID = this.CalibrationWorkTableTO[index].LabwareID,
                        SocketPosition = this.CalibrationWorkTableTO[index].CalibrateWorkTablePosition,
                        IsPlate = this.CalibrationWorkTableTO[index].SelectedLabwareType.Equals(Messages.LabwareType_Plate) ? true : false,
                        IsTube = this.CalibrationWorkTableTO[index].SelectedLabwareType.Equals(Messages.LabwareType_Tube) ? true : false,
                    });
                }
            }
        }

        /// <summary>
        /// Method to close show labware dialog view
        /// </summary>
        /// <param name="args"><see cref="ShowLabwareEventArgs"/> instance</param>
        private void OnCloseDailog(ShowLabwareEventArgs args)
        {
            // The contents are replaced, not appended, so a repeated load does not duplicate
            // labware.
            this.LabwareTO.Clear();
            this.LabwareTO.AddRange(args.LabwareTO);

            // The busy dialog is closed only when it is a ViewModelBase and is still active, so a
            // later publish does not close it a second time.
            ViewModelBase viewModelBase = this.busyDialog as ViewModelBase;

            if (viewModelBase != null)
            {
                if (viewModelBase.IsActive)
                {
                    this.busyDialog.Close();
                }
            }
        }

        /// <summary>
        /// Create the local commands
        /// </summary>
        private void CreateLocalCommands()
        {
            this.StartCalibration = new RalsatraCommand(
                                this,
                                this.OnStartCalibrationExecute,
                                this.OnStartCalibrationCanExecute);

            this.AddToWorkList = new RalsatraCommand(
                            this,
                            this.OnAddToWorkListExecute,
                            this.OnAddToWorkListCanExecute);

            this.DeleteWorkListItem = new RalsatraParameterCommand<CalibrationWorkTableTO>(
                                        this,
                                        this.OnDeleteWorkListItemExecute,
                                        this.OnDeleteWorkListItemCanExecute);
        }

        /// <summary>
        /// Asks each local command to re-evaluate its CanExecute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // CreateLocalCommands must have run before anything calls this, since all three
            // commands are used here.
            base.ReevaluateCommandsCanExecute();

            this.StartCalibration.RaiseCanExecuteChanged();
            this.AddToWorkList.RaiseCanExecuteChanged();
            this.DeleteWorkListItem.RaiseCanExecuteChanged();
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets a value indicating whether it can navigate directly to page in the wizard.
        /// </summary>
        /// <value>
        /// <c>true</c> if it can navigate directly to page; otherwise, <c>false</c>.
        /// </value>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets that, Calibration labware step the marker will be shown in the current wizard.
        /// </summary>
        /// <value>
        /// The step label is Calibration_Labware_StepMarker_DisplayName_lbl.
        /// </value>
        public override string StepLabel
        {
            get
            {
                return Labels.Calibration_Labware_StepMarker_DisplayName_lbl;
            }
        }
        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Method to call the CloseConnection method in proxyCloseConnection.
        /// </summary>
        /// <param name="proxy">Proxy object.</param> 
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            if (proxy != null)
            {
                // A null proxy is skipped, so callers can pass whatever the container resolved.
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }
        #endregion
    }
}
