namespace DraviTec.CoreApp.CommonDialogs.Calibration.Labware
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using Resources = DraviTec.CoreApp.CommonDialogs.Resources;

    #endregion

    /// <summary>
    ///  This view model contains the logic for the Calibration labware UI.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
    public partial class LabwareViewModel : FlexiblePageViewModelBase, ILabwareViewModel
    {
        #region Events

        /// <summary>
        /// The Event Aggregator used to communicate between View models.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// The enable cooling block
        /// </summary>
        private bool enableCoolingBlock;

        /// <summary>
        /// The enable list          
        /// </summary>
        private bool enableList;

        /// <summary>
        /// The enable needed adapter
        /// </summary>
        private bool enberNeededAdapter;

        /// <summary>
        /// The old socket
        /// </summary>
        private SocketTO oldSocket;

        /// <summary>
        /// The old worktableTo
        /// </summary>
        private WorkTableTO oldWorktableTo;

        /// <summary>
        /// The Is Cooling block required check box checked value
        /// </summary>
        private bool isCoolingBlockRequired;

        /// <summary>
        /// The selected labware from the labware list
        /// </summary>
        private LabwareTO selectedLabware;

        /// <summary>
        /// The  adapter
        /// </summary>
        private Adapter selectedAdapter;

        /// <summary>
        /// The plates list
        /// </summary>
        private IList<Plate> plates;

        /// <summary>
        /// The Tubes list
        /// </summary>
        private IList<Tube> tubes;

        /// <summary>
        /// The TipRack list
        /// </summary>
        private List<TipRack> tipRacks;

        /// <summary>
        /// The available labware list
        /// </summary>
        private IRalsatraObservableList<LabwareTO> labwareList;

        /// <summary>
        /// The  WorktableTo
        /// </summary>
        private WorkTableTO worktableTo;

        /// <summary>
        /// The Calibration WorkTableTo
        /// </summary>
        private IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorktableTo;

        /// <summary>
        /// The Calibration workList
        /// </summary>
        private List<CalibrationWorkList> calibrationWorkList;

        /// <summary>
        /// The Calibrated history data
        /// </summary>
        private IRalsatraObservableList<CalibrationHistory> calibratedHistoryData;

        /// <summary>
        /// The Save calibration labware to database instance
        /// </summary>
        private CalibrationWorkList saveLabware;

        /// <summary>
        /// The Selected index.
        /// </summary>
        private int selectedIndex;

        /// <summary>
        /// The Sockets
        /// </summary>
        private string socketPosition;

        /// <summary>
        /// The busy dialog view model
        /// </summary>
        private IBusyDialogViewModel busyDialogViewModel;

        /// <summary>
        /// The sockets
        /// </summary>
        private RalsatraObservableList<SocketTO> sockets;

        /// <summary>
        /// The start calibration
        /// </summary>
        private RalsatraCommand startCalibration;

        /// <summary>
        /// The add to  work list
        /// </summary>
        private RalsatraCommand addToWorkList;

        /// <summary>
        /// The delete  work list item
        /// </summary>
        private RalsatraParameterCommand<CalibrationWorkTableTO> deleteWorkListItem;

        #endregion

        #region Overrides

        /// <summary>
        ///  Called when [prepare].
        /// </summary>
        protected override void OnPrepare()
        {
            // The base preparation runs first, then socket change handlers are attached.
            base.OnPrepare();
            this.AddHandler();
        }

        /// <summary>
        ///  Called when [release].
        /// </summary>
        protected override void OnRelease()
        {
            // The base release runs first, then the handlers attached in OnPrepare are detached.
            base.OnRelease();
            this.RemoveHandler();
        }

        /// <summary>
        ///  Called when [activate].     
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Subscribed on every activation. OnDeactivate unsubscribes only ShowLabwareEvent.
            this.eventAggregator.GetEvent<WorkListItemRemoveEvent>().Subscribe(this.OnWorklistRemove);

            // Subscribe for the event.
            this.eventAggregator.GetEvent<ShowLabwareEvent>().Subscribe(this.OnCloseDailog);
            this.busyDialogViewModel = this.Container.Resolve<IBusyDialogViewModel>();
            // The busy dialog stays open until OnCloseDailog receives the published labware list.
            this.busyDialogViewModel.Show(DraviTec.CoreApp.CommonDialogs.Resources.Messages.LabwareStep_FetchLabwareData_msg);

            RalsatraMessage qmTrace = new RalsatraMessage(
                                DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_OnActivate_Called_log,
                                this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qmTrace);
            // The fetch runs off the calling thread. Its only way back to this view model is the
            // ShowLabwareEvent it publishes at the end.
            new System.Threading.Tasks.Task(() => this.FetchLabwareData()).Start();
        }

        /// <summary>
        /// Fetches the labware data through core engine proxy.
        /// </summary>       
        private void FetchLabwareData()
        {
            IRalsatraObservableList<LabwareTO> labwareTO = new RalsatraObservableList<LabwareTO>();

            // Each fetch logs and swallows endpoint, communication and timeout failures. The plate
            // and tip rack lists are cleared before the call, so after such a failure that kind of
            // labware is simply absent from the list.
            this.GetLabwareForPlates();
            this.GetLabwareForTubes();
            this.GetLabwareForTipRacks();

            // Populating the labwareTO for plates data                           
            labwareTO.Clear();
            foreach (Plate platemanufacturer in this.plates)
            {
                    // Only adapters currently available are passed on. Plates are the only labware
                    // given adapters, sockets, NeededAdapter and CoolingBlockRequired together.
                    labwareTO.Add(new LabwareTO(
                        platemanufacturer.CompatibleAdapter.Where(m => m.IsCurrentlyAvailable).ToList(),
                        platemanufacturer.Image,
                        platemanufacturer.CompatibleSockets)
                    {
                        LabwareName = platemanufacturer.Name,
                        LabwareID = platemanufacturer.PlateId,
                        NeededAdapter = platemanufacturer.NeedsAdapter,
                        CoolingBlockRequired = platemanufacturer.IsCoolingBlockSupported,
                        LabwareType = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Plate_DisplayName_lbl,
                        AllowAutomaticHeightCalibration = platemanufacturer.AllowAutomaticHeightCalibration
                    });
            }

            // Populating the labwareTO for Tubes data
            foreach (Tube platemanufacturer in this.tubes)
            {
                // Tubes get adapters but no compatible sockets. NeededAdapter and
                // CoolingBlockRequired keep their LabwareTO defaults.
                labwareTO.Add(new LabwareTO(
                    platemanufacturer.CompatibleAdapter.Where(m => m.IsCurrentlyAvailable).ToList(),
                    platemanufacturer.Image)
                {
                    LabwareName = platemanufacturer.Name,
                    LabwareID = platemanufacturer.TubeId,
                    LabwareType = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Tube_DisplayName_lbl,
                    AllowAutomaticHeightCalibration = platemanufacturer.AllowAutomaticHeightCalibration
                });
            }

            // Populating the labwareTO for TipracK data
            foreach (TipRack manufacturer in this.tipRacks)
            {
                // Tip racks get compatible sockets but no adapter list.
                labwareTO.Add(new LabwareTO(
                                         manufacturer.Image, manufacturer.CompatibleSockets)
                {
                    LabwareName = manufacturer.Name,
                    LabwareID = manufacturer.TipRackId,
                    LabwareType = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_TipRack_DisplayName_lbl 
                });
            }

            // History is reloaded before the publish, so it is current when the busy dialog
            // closes.
            this.GetCalibrationHistoryData();

            // The new list is handed to OnCloseDailog, which copies it into LabwareTO.
            this.eventAggregator.GetEvent<ShowLabwareEvent>().Publish(new ShowLabwareEventArgs(labwareTO));
        }

        private void GetCalibrationHistoryData()
        {
            var asyncProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                CalibratedHistoryData.Clear();
                CalibratedHistoryData.AddRange(asyncProxy.CalibrationHistoryData());
            }
            catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, endpointNotFoundException);
            }
            catch (System.ServiceModel.CommunicationException communicationException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, timeoutException);
            }
            finally
            {
                // The proxy is closed whether the call succeeded or failed. Exception types other
                // than the three caught ones propagate to the caller.
                this.CloseConnection(asyncProxy);
            }
        }

        /// <summary>
        ///  This function gets the tubes list from the core         
        /// </summary>
        private void GetLabwareForTubes()
        {
            // Calling core engine get method to get the Tube List information and store in the global tubes variable.
            var asyncProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                LabwareManagerFilterOption filteroption = new LabwareManagerFilterOption
                {
                    AvailableLabwareOnly = true,
                    CategoryId = -1,
                    ManufacturerId = -1,
                    SocketName = SocketName.Deck.ToString(),
                    Name = string.Empty,
                    PartNumber = string.Empty
                };
                this.tubes.Clear();
                // The list reference is replaced, so the Clear above affects only the previous
                // list. Results are filtered on IsCurrentlyAvailable again on the client, in
                // addition to AvailableLabwareOnly.
                this.tubes = asyncProxy.GetAllTubeForLabwareManager(filteroption, false).Where(m => m.IsCurrentlyAvailable).ToList();
            }
            catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, endpointNotFoundException);
            }
            catch (System.ServiceModel.CommunicationException communicationException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, timeoutException);
            }
            finally
            {
                this.CloseConnection(asyncProxy);
            }
        }

        /// <summary>
        /// This function gets the plates from the core.
        /// </summary>
        private void GetLabwareForPlates()
        {
            // Calling core engine get method to get the Plate List information and store in the global plate variable.
            var asyncProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                 LabwareManagerFilterOption filteroption = new LabwareManagerFilterOption
                            {
                                AvailableLabwareOnly = true,
                                CategoryId = -1,
                                ManufacturerId = -1,
                                SocketName = SocketName.Deck.ToString(),
                                Name = string.Empty,
                                PartNumber = string.Empty
                            };
                        
                       this.plates.Clear();
                       // The reference is replaced with the newly filtered list, as for tubes.
                       this.plates = asyncProxy.GetAllPlateForLabwareManager(filteroption, false).Where(m => m.IsCurrentlyAvailable).ToList();
            }
            catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, endpointNotFoundException);
            }
            catch (System.ServiceModel.CommunicationException communicationException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, timeoutException);
            }
            finally
            {
                this.CloseConnection(asyncProxy);
            }
        }      
            
        /// <summary>
        /// This function gets the tipRack from the core.
        /// </summary>
        private void GetLabwareForTipRacks()
        {
            var asyncProxy = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                this.tipRacks.Clear();
                // Unlike plates and tubes, tip racks are taken for the connected instrument with
                // no filter option and no availability filter.
                this.tipRacks.AddRange(asyncProxy.GetAllTipRacksFromDBForConnectedInstrument());
            }
            catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, endpointNotFoundException);
            }
            catch (System.ServiceModel.CommunicationException communicationException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                //Log the error message;
                this.GetLogger().Log(RalsatraLogCategory.Application, timeoutException);
            }
            finally
            {
                this.CloseConnection(asyncProxy);
            }
        }

        /// <summary>
        ///  Called when [deactivate].
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
             RalsatraMessage qmTrace = new RalsatraMessage(
                                DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log,
                                this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qmTrace);

            // Unsubscribe for the event.
           this.eventAggregator.GetEvent<ShowLabwareEvent>().Unsubscribe(this.OnCloseDailog);
           // Availability, selections and the cooling block enable flag are cleared, so the next
           // activation starts from an empty worktable state.
           this.worktableTo.ResetAvailability();
            this.worktableTo.ResetSelections();
            this.CoolingBlockStatus = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [list availability].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [list availability]; otherwise, <c>false</c>.
        /// </value>
        public bool ListAvailability
        {
            get
            {
                return this.enableList;
            }

            set
            {
                if (this.enableList != value)
                {
                    this.enableList = value;
                    this.OnPropertyChanged("ListAvailability");
                }
            }
        }

        /// <summary>
        /// Gets or sets the needed adapter.
        /// </summary>
        /// <value>
        /// The needed adapter.
        /// </value>
        public bool NeededAdapter
        {
            get
            {
                return this.enberNeededAdapter;
            }

            set
            {
                if (this.enberNeededAdapter != value)
                {
                    this.enberNeededAdapter = value;
                    this.OnPropertyChanged("NeededAdapter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the received Calibration.
        /// </summary>
        /// <value>The received Calibration.</value>
        public int SelectIndex
        {
            get
            {
                return this.selectedIndex;
            }

            set
            {
                // Raises the notification on every set, even when the value is unchanged.
                this.selectedIndex = value;
                this.OnPropertyChanged("SelectIndex");
            }
        }

        /// <summary>
        /// Gets or sets the calibrated history data.
        /// </summary>
        /// <value>
        /// The calibrated history data.
        /// </value>
        public IRalsatraObservableList<CalibrationHistory> CalibratedHistoryData
        {
            get
            {
                return this.calibratedHistoryData;
            }
        }

        /// <summary>
        /// Gets or sets the calibration work table TO.
        /// </summary>
        /// <value>
        /// The calibration work table TO.
        /// </value>
        public IRalsatraObservableList<CalibrationWorkTableTO> CalibrationWorkTableTO
        {
            get
            {
                return this.calibrationWorktableTo;
            }
        }

        /// <summary>
        /// Gets or sets labware type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public LabwareTO SelectLabware
        {
            get
            {
                return this.selectedLabware;
            }

            set
            {
                if (this.selectedLabware != value)
                {
                    // Handlers are detached while the selection is rebuilt. Otherwise each
                    // IsSelected change raised by ResetSelections would re-enter
                    // Socket_PropertyChanged and take a new snapshot mid-update. They are
                    // reattached only after every socket has been processed.
                    this.RemoveHandler();
                    this.selectedLabware = value;
                    this.WorktableTO.ResetSelections();
                    this.ChooseSocketPositionsForWithoutAdapter();
                    foreach (SocketTO sock in this.WorktableTO.Sockets)
                    {
                        this.SetOldWorktableTO(sock);
                    }
                    this.AddHandler();
                    this.OnPropertyChanged("SelectLabware");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating what type of adapter how many dock does it supports.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public Adapter SelectAdapter
        {
            get
            {
                return this.selectedAdapter;
            }

            set
            {
                // A null adapter is ignored, so clearing the adapter in the UI keeps the previous
                // adapter and the worktable state.
                if (value == null)
                {
                    return;
                }

                if (this.selectedAdapter != value)
                {
                    this.RemoveHandler();
                    this.selectedAdapter = value;
                    // The adapter is assigned to the worktable before socket positions are
                    // computed from it.
                    this.WorktableTO.SocketAdapter = value;
                    this.WorktableTO.ResetSelections();
                    this.ChooseSocketPositionsForAdapter();
                    // Re-evaluates the cooling block checkbox against the adapter, overriding what
                    // the labware selection set.
                    this.ChooseCoolingBlock();
                    foreach (SocketTO sock in this.WorktableTO.Sockets)
                    {
                        this.SetOldWorktableTO(sock);
                    }

                    this.AddHandler();
                    this.OnPropertyChanged("SelectAdapter");
                    // Also raised for SelectLabware, so bindings on it refresh after an adapter
                    // change.
                    this.OnPropertyChanged("SelectLabware");
                }
            }
        }

        /// <summary>
        /// Gets or sets the socket collection that have to be processed.
        /// </summary>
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
        /// Gets or sets CoolingBlock CheckBox value
        /// </summary>
        public bool IsCoolingBlockRequired
        {
            get
            {
                return this.isCoolingBlockRequired;
            }

            set
            {
                if (this.isCoolingBlockRequired != value)
                {
                    this.isCoolingBlockRequired = value;
                    this.OnPropertyChanged("IsCoolingBlockRequired");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cooling block status].
        /// selected labware is enabled with cooling block.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [cooling block status]; otherwise, <c>false</c>.
        /// </value>
        public bool CoolingBlockStatus
        {
            get
            {
                return this.enableCoolingBlock;
            }

            set
            {
                if (this.enableCoolingBlock != value)
                {
                    this.enableCoolingBlock = value;
                    this.OnPropertyChanged("CoolingBlockStatus");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected worktable  TO.
        /// </summary>
        public WorkTableTO WorktableTO
        {
            get
            {
                return this.worktableTo;
            }

            set
            {
                this.worktableTo = value;
            }
        }

        #endregion

        #region Commands
        
        /// <summary>
        /// Gets the command to start calibration
        /// </summary>
        public RalsatraCommand StartCalibration
        {
            get
            {
                return this.startCalibration;
            }

            private set
            {
                this.startCalibration = value;
            }
        }

        /// <summary>
        /// Gets the command to confirm labware selection
        /// </summary>
        public RalsatraCommand AddToWorkList
        {
            get
            {
                return this.addToWorkList;
            }

            private set
            {
                this.addToWorkList = value;
            }
        }

        /// <summary>
        /// Gets the command to delete the worklist item
        /// called when the the delete button is clicked
        /// in the worklist display
        /// </summary>
        public RalsatraParameterCommand<CalibrationWorkTableTO> DeleteWorkListItem
        {
            get
            {
                return this.deleteWorkListItem;
            }

            private set
            {
                this.deleteWorkListItem = value;
            }
        }

        /// <summary>
        /// Gets or sets labwareTO.
        /// </summary>
        /// <value>The labwareto.</value>
        public IRalsatraObservableList<LabwareTO> LabwareTO
        {
            get
            {
                return this.labwareList;
            }
        }

        #endregion

        #region Methods

       /// <summary>
        /// Adds the handler.
        /// </summary>
       private void AddHandler()
       {
           // Sockets must be set before OnPrepare, which attaches the handlers. OnRelease detaches
           // them.
           foreach (SocketTO socket in this.Sockets)
           {
               socket.PropertyChanged += this.Socket_PropertyChanged;
           }
       }

       /// <summary>
       /// Removes the handler.
       /// </summary>
        private void RemoveHandler()
        {
            foreach (SocketTO socket in this.Sockets)
            {
                socket.PropertyChanged -= this.Socket_PropertyChanged;
            }
        }

        /// <summary>
        /// Socket on Property Changed Eventhandler.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Contains event data</param>
        private void Socket_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string sockName = e.PropertyName;
            if (sockName == Ralsatra.ApplicationFramework.Foundation.Utility.PropertyHelper.GetPropertyName<SocketTO>(e1 => e1.IsSelected))
            {
                // Detaching first stops the changes made while snapshotting from re-entering this
                // handler.
                this.RemoveHandler();
                SocketTO socket = sender as SocketTO;
                this.SetOldWorktableTO(socket);
                this.AddHandler();
            }
        }

        /// <summary>
        /// Sets according to Socket selection
        /// </summary>
        /// <param name="socket">Socket object.</param>
        private void SetOldWorktableTO(SocketTO socket)
        {
            // The snapshot is a deep clone taken before SetOldSocketValues marks sockets on it.
            // Those marks change only the clone, never the live WorktableTO.
            this.oldWorktableTo = this.WorktableTO.DeepCloneWithoutPersistenceInformation();
            this.SetOldSocketValues(socket);
        }

        /// <summary>
        /// Sets the old sockets.
        /// </summary>
        /// <param name="socket">Socket objects.</param>
        private void SetOldSocketValues(SocketTO socket)
        {
             if (socket == null)
                {
                    return;
                }

            if (this.SelectAdapter != null)
            {
                // For an adapter with SocketExtensionY of zero or less, the snapshot keeps only
                // the socket whose first name entry matches the given socket. That socket is
                // marked available, selected and loaded. For a positive extension, the snapshot
                // stays as cloned.
                if (this.SelectAdapter.SocketExtensionY <= 0)
                {
                    foreach (SocketTO socketTo in this.oldWorktableTo.Sockets)
                    {
                        socketTo.IsAvailable = false;
                        // Sockets are matched on the first entry of SocketName only.
                        if (socket.SocketName.FirstOrDefault().Equals(socketTo.SocketName.FirstOrDefault()))
                        {
                            socketTo.IsAvailable = true;
                            socketTo.IsSelected = true;
                            socketTo.IsLoaded = true;
                        }
                    }
                }
            }
            else
            {
                foreach (SocketTO socketTo in this.oldWorktableTo.Sockets)
                {
                    socketTo.IsAvailable = false;
                    if (socket.SocketName.FirstOrDefault().Equals(socketTo.SocketName.FirstOrDefault()))
                    {
                        socketTo.IsAvailable = true;
                        socketTo.IsSelected = true;
                        socketTo.IsLoaded = true;
                    }
                }
            }

            // Commands are re-evaluated only when the socket became selected. A deselection does
            // not re-evaluate them here.
            if (socket.IsSelected)
            {
                this.ReevaluateCommandsCanExecute();
            }
        }

        #region Command Handlers

        /// <summary>
        /// Processes the command to start calibration.
        /// </summary>        
        /// /// <param name="args">The command argument.</param>
        private void OnStartCalibrationExecute(EmptyCommandArgument args)
        {
            RalsatraMessage qmTrace = new RalsatraMessage(
                               DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_UserSelection_log,
                               Resources.Labels.Calibration_Labware_StartCalibration_btn);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qmTrace);
            var worklistManagerViewModel = this.Container.Resolve<IWorkListManagerViewModel>();
            // Both the displayed items and the parallel work list are passed to the work list
            // manager.
            worklistManagerViewModel.ShowDialog("StartCalibration", this.CalibrationWorkTableTO, this.calibrationWorkList);
            // History is reloaded after ShowDialog returns, so it reflects any calibration just
            // run.
            this.GetCalibrationHistoryData();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when [start execute can execute].
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>Returns true or false</returns>
        private bool OnStartCalibrationCanExecute(EmptyCommandArgument args)
        {
            // return a value indicating whether the command can execute.
           return this.CalibrationWorkTableTO.Count > 0;
        }

        /// <summary>
        /// Processes the command to save selections and add to the work list.
        /// </summary>        
        /// /// <param name="args">The command argument.</param>
        private void OnAddToWorkListExecute(EmptyCommandArgument args)
        {
            RalsatraMessage qmTrace = new RalsatraMessage(
                               DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.Calibration_UserSelection_log,
                               Resources.Labels.Calibration_Labware_AddtoWorklist_btn);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qmTrace);

            // The command is enabled only when some socket in Sockets is selected. This picks the
            // first selected socket of WorktableTO.
            this.oldSocket = this.WorktableTO.Sockets.Where(se => se.IsSelected).FirstOrDefault();
            CalibrationWorkTableTO worktable = new CalibrationWorkTableTO(this.SelectLabware.LabwareImage)
            {
                LabwareName = this.SelectLabware.LabwareName,
                LabwareID = this.SelectLabware.LabwareID,
                CoolingBlockRequired = this.IsCoolingBlockRequired,
                CalibrateWorkTablePosition = Convert.ToString(this.oldSocket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture),
                WorkTableTO = this.oldWorktableTo,
                SelectedLabwareType = this.SelectLabware.LabwareType,
                AllowAutomaticHeightCalibration = this.SelectLabware.AllowAutomaticHeightCalibration
            };

            // With no adapter, the name is the literal "NoAdapter" and the ID is an empty string.
            worktable.AdapterName = this.SelectAdapter != null ? this.SelectAdapter.Name : "NoAdapter";
            worktable.AdapterID = this.SelectAdapter != null ? this.SelectAdapter.AdapterId : string.Empty;
            if (this.SelectAdapter != null)
            {
                worktable.AdapterImage.AddRange(this.SelectAdapter.Image);
            }

            this.saveLabware = new CalibrationWorkList()
            {
                LabwareID = this.SelectLabware.LabwareID,                
                IsCoolingBlockUsed = this.IsCoolingBlockRequired,
                SocketPosition = Convert.ToString(this.oldSocket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture),
                IsPlate = this.SelectLabware.LabwareType.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Plate_DisplayName_lbl) ? true : false,
                IsTube = this.SelectLabware.LabwareType.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Tube_DisplayName_lbl) ? true : false,
                IsTipRack = this.SelectLabware.LabwareType.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_TipRack_DisplayName_lbl) ? true : false
            };
            this.saveLabware.AdapterID = this.SelectAdapter != null ? this.SelectAdapter.AdapterId : string.Empty;
            // A duplicate is added to neither list and shows an information dialog instead. This
            // keeps CalibrationWorkTableTO and calibrationWorkList in step, entry for entry.
            if (!this.CalibrationWorkTableTO.Contains(worktable))
            {
                this.CalibrationWorkTableTO.Add(worktable);
                this.calibrationWorkList.Add(this.saveLabware);
            }
            else
            {
                RalsatraMessage qmsg = new RalsatraMessage(Resources.Messages.MessageKeys.Configuration_Calibratin_Labware_WorkListItemExist_msg);
                var dialogViewModel = this.Container.Resolve<IInformationDialogViewModel>();
                dialogViewModel.ShowInformation(qmsg, Resources.Messages.Configuration_Calibratin_Labware_WorkListt_msg);
                this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qmsg);
            }

            this.OnPropertyChanged("SelectLabware");
            this.OnPropertyChanged("SelectAdapter");
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when [add to work list can execute].
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>Returns true or false</returns>
        private bool OnAddToWorkListCanExecute(EmptyCommandArgument args)
        {
            // return a value indicating whether the command can execute.
            return this.Sockets.Any(m => m.IsSelected);
        }

       /// <summary>
        /// On delete worklist item to execute.
        /// </summary>
        /// <param name="args">Command argument.</param>
        private void OnDeleteWorkListItemExecute(CalibrationWorkTableTO args)
        {
            // Null arguments are ignored, because CanExecute always returns true.
            if (args == null)
            {
                return;
            }

            RalsatraMessage qmTrace = new RalsatraMessage(
                 DraviTec.CoreApp.CommonDialogs.Resources.LogMessages.MessageKeys.ButtonClickedFor_DeleteWorkList_Item_log,
                 Resources.Labels.Calibration_Labware_DelteWorkListItem_btn,
                 args.AdapterName);
            this.GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Application, qmTrace);

            // remove worklist item from the work list table
            this.CalibrationWorkTableTO.Remove(args);

            // Removes only the first entry matching labware, position and adapter ID.
            // string.Equals also matches when both adapter IDs are null.
            for (int i = 0; i < this.calibrationWorkList.Count; i++)
            {
                if (this.calibrationWorkList[i].LabwareID.Equals(args.LabwareID) &&  
                 this.calibrationWorkList[i].SocketPosition.Equals(args.CalibrateWorkTablePosition) &&
                 string.Equals(this.calibrationWorkList[i].AdapterID, args.AdapterID))
                {
                    this.calibrationWorkList.RemoveAt(i);
                    break;
                }
            }
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when [delete work list item can execute].
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <returns>Returns true or false</returns>
        private bool OnDeleteWorkListItemCanExecute(CalibrationWorkTableTO args)
        {
            // return a value indicating whether the command can execute.
            return true;
        }

        #endregion

        /// <summary>
        /// This function is used to select available socket position with or without adapter
        /// </summary>
        public void ChooseSocketPositions()
        {
            if (this.SelectLabware != null)
            {
                foreach (SocketTO socket in this.Sockets)
                {
                    if (this.selectedLabware.CompatibleSocket != null)
                    {                        
                         foreach (Socket compatiblesocket in this.selectedLabware.CompatibleSocket)
                         {
                             // Deck and Cold are never made available, even when listed as
                             // compatible. Availability is only ever set to true here, so callers
                             // reset it first.
                             if (Convert.ToString(socket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture) == compatiblesocket.Name && !Convert.ToString(socket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture).Equals("Deck") && !Convert.ToString(socket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture).Equals("Cold"))
                             {
                                 socket.IsAvailable = true;
                             }
                         }
                     }
                    // Every socket is deselected on each pass, including those that are not
                    // compatible.
                    socket.IsSelected = false;
                }
            }

            this.ReevaluateCommandsCanExecute();
        }
        
        /// <summary>
        /// Choose Socket Position when Adapter is available for labware.
        /// </summary>
        public void ChooseSocketPositionsForAdapter()
        {
            if (this.SelectAdapter != null)
            {
                // Availability is cleared first because the loop below only sets it to true.
                // Without this, sockets from a previous adapter would stay available.
                this.WorktableTO.ResetAvailability();
                foreach (SocketTO socket in this.WorktableTO.Sockets)
                {
                    foreach (Socket compatiblesocket in this.SelectAdapter.CompatibleSockets)
                    {
                       if (Convert.ToString(socket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture) == compatiblesocket.Name && !Convert.ToString(socket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture).Equals("Deck") && !Convert.ToString(socket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture).Equals("Cold"))                      
                       {
                            socket.IsAvailable = true;
                        }
                    }

                    // An adapter with a positive SocketExtensionY also makes any socket whose
                    // first name entry is "S" available, whether or not it is in the adapter's
                    // compatible list.
                    if (this.SelectAdapter.SocketExtensionY > 0 && Convert.ToString(socket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture).Equals("S"))
                    {
                        socket.IsAvailable = true;
                    }
                    
                    socket.IsSelected = false;
                }
            }

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Enables the cooling block.
        /// </summary>
        private void ChooseSocketPositionsForWithoutAdapter()
        {  
            if (this.selectedLabware != null)
            {
                // NeededAdapter is copied before the branch below, which reads it.
                this.NeededAdapter = this.SelectLabware.NeededAdapter;
                if (this.SelectLabware.CoolingBlockRequired)
                {
                      // Enables the cooling block checkbox but does not tick it.
                      this.CoolingBlockStatus = true;
                   }
                else
                {
                       // When cooling is not supported, the checkbox value is cleared too, so an
                       // earlier tick is not carried to this labware.
                       this.CoolingBlockStatus = false;
                       this.IsCoolingBlockRequired = false;
                }

                if (!this.NeededAdapter)
                {
                    this.WorktableTO.ResetAvailability();
                    this.WorktableTO.ResetSelections();
                    // Without an adapter, positions come from the labware's own compatible
                    // sockets.
                    this.ChooseSocketPositions();
                }
                else
                {
                    // Labware that needs an adapter gets no available sockets until an adapter is
                    // chosen in SelectAdapter.
                    this.WorktableTO.ResetAvailability();
                    this.WorktableTO.ResetSelections();
                }

                // The adapter list is enabled only when at least one currently available adapter
                // exists.
                if (this.selectedLabware.CompatibleAdapter != null && this.selectedLabware.CompatibleAdapter.Count > 0)
                {
                    this.ListAvailability = true;
                }
                else
                {
                    this.ListAvailability = false;
                }
            }

            // Raised even when no labware is selected.
            this.OnPropertyChanged("NeededAdapter");
        }

       /// <summary>
        ///  This function is also called from the start calibration button
        ///  which is called form clicking the remove button in the worklist table
        ///  and the selected labwareTo that should be removed is sent to this function.
        /// </summary>
        /// <param name="args">The args to be removed.</param>
        private void OnWorklistRemove(WorkListItemRemoveEventArgs args)
        {
            for (int i = 0; i < args.RemoveCalibrationItems.Count; i++)
            {
                for (int j = 0; j < this.CalibrationWorkTableTO.Count; j++)
                {
                    // This pass matches on LabwareID and AdapterID only, so entries at every
                    // worktable position are removed. The tip rack pass below also requires the
                    // same CalibrateWorkTablePosition.
                    if (args.RemoveCalibrationItems[i].LabwareID.Equals(this.CalibrationWorkTableTO[j].LabwareID) &&
                        args.RemoveCalibrationItems[i].AdapterID.Equals(this.CalibrationWorkTableTO[j].AdapterID) && this.CalibrationWorkTableTO.Count > 0)
                    {
                        this.CalibrationWorkTableTO.Remove(this.CalibrationWorkTableTO[j]);
                        // Removing shifts later items down one index, so setting j to -1 makes the
                        // loop's j++ restart the scan at 0. Every matching entry is removed, not
                        // just the first. For example, removing A from [A, B, A]: index 0 matches
                        // and leaves [B, A]; the rescan finds A at index 1 and leaves [B].
                        j = -1;
                    }
                }
            }

            if (args.RemoveTipRackLabware)
            {
                for (int i = 0; i < args.RemoveTipRackCalibrationItems.Count; i++)
                {
                    // Only items whose type label equals the localized tip rack display label are
                    // considered here.
                    if (args.RemoveTipRackCalibrationItems[i].SelectedLabwareType == Resources.Labels.Calibration_TipRack_DisplayName_lbl)
                    {
                        for (int j = 0; j < this.CalibrationWorkTableTO.Count; j++)
                        {
                            if (args.RemoveTipRackCalibrationItems[i].LabwareID.Equals(this.CalibrationWorkTableTO[j].LabwareID) && 
                                args.RemoveTipRackCalibrationItems[i].AdapterID.Equals(this.CalibrationWorkTableTO[j].AdapterID) && 
                                args.RemoveTipRackCalibrationItems[i].CalibrateWorkTablePosition.Equals(this.CalibrationWorkTableTO[j].CalibrateWorkTablePosition) && this.CalibrationWorkTableTO.Count > 0)
                            {
                                this.CalibrationWorkTableTO.Remove(this.CalibrationWorkTableTO[j]);
                                // Restarts the scan at index 0 after a removal, as in the loop
                                // above, so every matching tip rack entry at that position is
                                // removed.
                                j = -1;
                            }
                        }
                    }
                }
            }

            //// Clear out the lists and add source from the updated UI.
            this.calibrationWorkList.Clear();

            for (int i = 0; i < this.CalibrationWorkTableTO.Count; i++)
            {
                this.calibrationWorkList.Add(new CalibrationWorkList()
                {
                    AdapterID = this.CalibrationWorkTableTO[i].AdapterID,
                    LabwareID = this.CalibrationWorkTableTO[i].LabwareID,
                    SocketPosition = this.CalibrationWorkTableTO[i].CalibrateWorkTablePosition,
                    IsPlate = this.CalibrationWorkTableTO[i].SelectedLabwareType.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Plate_DisplayName_lbl) ? true : false,
                    IsTube = this.CalibrationWorkTableTO[i].SelectedLabwareType.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Tube_DisplayName_lbl) ? true : false,
                    IsTipRack = this.CalibrationWorkTableTO[i].SelectedLabwareType.Equals(DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_TipRack_DisplayName_lbl) ? true : false
                });
            }
        }

        /// <summary>
        /// Checks whether the cooling check box needs to be enabled or not.
        /// </summary>
        public void ChooseCoolingBlock()
        {
            if (this.SelectAdapter != null)
            {
                // An adapter that does not support cooling clears the checkbox value as well, as
                // for labware.
                if (this.SelectAdapter.IsCoolingBlockSupported)
                {
                    this.CoolingBlockStatus = true;
                }
                else
                {
                    this.CoolingBlockStatus = false;
                    this.IsCoolingBlockRequired = false;
                }
            }
        }

        /// <summary>
        /// This is a call back event from the core for close the UI.
        /// </summary>
        /// <param name="args">Args which will be used to update the labware based on the availability</param>
        private void OnCloseDailog(ShowLabwareEventArgs args)
        {
            this.LabwareTO.Clear();
            this.LabwareTO.AddRange(args.LabwareTO);
            // The busy dialog is closed only if it is a ViewModelBase that is still active.
            if (this.busyDialogViewModel is ViewModelBase && (this.busyDialogViewModel as ViewModelBase).IsActive == true)
            {
                this.busyDialogViewModel.Close();
            }
        }

        /// <summary>
        /// Initializes the commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.StartCalibration = new RalsatraCommand(this, this.OnStartCalibrationExecute, this.OnStartCalibrationCanExecute);

            this.AddToWorkList = new RalsatraCommand(this, this.OnAddToWorkListExecute, this.OnAddToWorkListCanExecute);

            this.DeleteWorkListItem = new RalsatraParameterCommand<CalibrationWorkTableTO>(this, this.OnDeleteWorkListItemExecute, this.OnDeleteWorkListItemCanExecute);
        }

        /// <summary>
        /// This method re-evaluates the can execute methods of commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            this.StartCalibration.RaiseCanExecuteChanged();
            this.AddToWorkList.RaiseCanExecuteChanged();
            this.DeleteWorkListItem.RaiseCanExecuteChanged();
        }

        #region IFlexiblePageViewModel Members

        /// <summary>
        /// Gets a value indicating whether this view model allows to navigate the wizard directly to "this" page from e.g. the progress series.
        /// </summary>
        /// <returns>Return true or false whether direct page navigation is needed</returns>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the step label.
        /// </summary>
        /// <value>
        /// The step label.
        /// </value>
        public override string StepLabel
        {
            get
            {
                return DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_Labware_StepMarker_DisplayName_lbl;
            }
        }
        #endregion

        /// <summary>
        /// Closes the connection in a safe way.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(System.ServiceModel.ICommunicationObject proxy)
        {
            // A null proxy is skipped. Otherwise the close, and logging of any failure, is left to
            // ProxyCloseConnection.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }
        #endregion
    }
}
