/*
 * Drives a calibration wizard page that shows the worktable's tip rack sockets, lets the user edit
 * tip positions, and sends the edited racks back to the run control service. Initialize supplies
 * the calibration work list. OnActivate asks the calibration proxy which tip sockets are required.
 * OnViewLoaded builds SocketTO objects from the last run's tip racks, or from the required
 * sockets, adds six fixed sockets, wraps them in a WorkTableTO and loads the tip selection view.
 * Property-change handlers on the table and its sockets keep the selection, the tip rack view and
 * page validity current, and record edited tip positions. On deactivation the stored racks for
 * loaded tip detector sockets are sent back through a run control proxy.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.DataType;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using WorktableSetup = DraviTec.Common.ObjectModel.Worktable.WorktableSetup;
using WorktableSocket = DraviTec.Common.ObjectModel.Worktable.WorktableSocket;
using TipRack = DraviTec.Common.ObjectModel.Worktable.TipRack;
using Position = DraviTec.Common.ObjectModel.Worktable.Position;
using SocketName = DraviTec.Common.ObjectModel.Worktable.SocketName;
 
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    /// <summary>
    /// The 'RefillTipsForQIACubeViewModel' class is a Viewmodel holding the logic for the Calibration OnDeck.
    /// </summary>
    [HasSelfValidation]
    public partial class RefillTipsForQIACubeViewModel : FixedPageViewModelBase, IRefillTipsForQIACubeViewModel
    {
        #region LocalFields
 
        /// <summary>
        /// Incremented by CheckTipRackDetails for each tip marked available in a matching socket.
        /// It is static, so the count is shared by every instance of this class.
        /// </summary>
        private static int availableTipCount;
        /// <summary>
        /// Static and shared by every instance. CheckTipRackDetails and ShowTipsOfNewWorktable
        /// write it, and GetTipRackSockets reads it, so each write must come before the
        /// GetTipRackSockets call for the same socket.
        /// </summary>
        private static int requiredTipCount;
        private ITipSelectionViewModel tipSelectionViewModel;
        /// <summary>
        /// SocketTO list that is rebuilt on every view load and handed to the WorkTableTO
        /// constructor.
        /// </summary>
        private RalsatraObservableList<SocketTO> PreviousRunWorkTableSetup;
        private WorkTableTO workTableTO ;
        /// <summary>
        /// Socket under construction. GetTipRackSockets appends its rack to whatever this points
        /// to, so it must be assigned first.
        /// </summary>
        private SocketTO currentSocketTO;
        private WorktableSetup oldCalibratedTableSetup ;
        private ICoreEngineCalibrationProxy calibrationProxy;
        private ICoreEngineCalibrationProxy CalibrationProxy
        {
            get
            {
                // Resolved from the container on first use and cached for later calls.
                if (this.calibrationProxy == null)
                {
                     this.calibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
                }
                return this.calibrationProxy;
            }
        }
 
        private  ICoreEngineRunControlProxy runControlProxy;
        private ICoreEngineRunControlProxy RunControlProxy
        {
            get
            {
                // Resolved lazily like the calibration proxy and used by
                // GetPreviousRunWorkTableSetup. OnDeactivate resolves its own instance instead.
                if (this.runControlProxy == null)
                {
                    this.runControlProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
                }
                return this.runControlProxy;
            } 
        }
        
        /// <summary>
        /// Gets the Socket list 
        /// </summary>
        public RalsatraObservableList<SocketTO> Sockets { get; private set; }
        
        /// <summary>
        /// Edited tip racks, one entry per socket name. AvailableTipChange replaces the entry for a
        /// socket, and OnDeactivate picks entries from here to send.
        /// </summary>
        List<WorktableSocket> worktabSockets;
        /// <summary>
        /// Cleared and refilled on every deactivation with the sockets to send to the run control
        /// service.
        /// </summary>
        List<WorktableSocket> updateWorktab;
        /// <summary>
        /// Scratch rack. AvailableTipChange assigns a new TipRack on each pass, so entries stored
        /// in worktabSockets do not share one object.
        /// </summary>
        TipRack tipRack;
        /// <summary>
        /// Tip rack sockets from the last run, refreshed on every view load.
        /// </summary>
        List<WorktableSocket> worktabSuppliers;
        /// <summary>
        /// Result of the required-tips calculation in OnActivate. ShowTipsOfNewWorktable walks the
        /// whole list, and CheckTipRackDetails compares against it.
        /// </summary>
        List<WorktableSocket> requiredWorktableSockets;
        WorktableSocket requiredTipDetectorSocket;
        WorktableSocket worktableSupplierIcon1;
        #endregion
 
        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RefillTipsForQIACubeViewModel"/>.
        /// </summary>
        public RefillTipsForQIACubeViewModel(IUnityContainer container)
            : base(container)
        {
            this.CreateLocalCommands();
            this.DisplayName = "Calibration OnDeck";
            oldCalibratedTableSetup = new WorktableSetup();
            this.worktabSockets = new List<WorktableSocket>();
            this.updateWorktab = new List<WorktableSocket>();
            this.worktabSuppliers = new List<WorktableSocket>();
            this.Sockets = new RalsatraObservableList<SocketTO>();
            // The page starts valid. CheckSelfValidation recomputes this once a table exists.
            this.IsPageValid = true;
            this.PreviousRunWorkTableSetup = new RalsatraObservableList<SocketTO>();
        }
        #endregion
 
        #region Properties
        
        /// <summary>
        /// Gets the calibration work list used to calculate the required tips
        /// </summary>
        public List<CalibrationWorkList> CalibrationWorkListForCalibration { get; private set; }
 
        /// <summary>
        /// Gets and Sets the Worktable TransferObject
        /// </summary>
        public WorkTableTO WorktableTO
        {
            get
            {
                return this.workTableTO;
            }
            set
            {
                // Unhooks the handlers from the old table and its sockets before replacing it,
                // then hooks the new table. This keeps events from a discarded table from reaching
                // this view model.
                RemoveHandler();
                this.workTableTO = value;
                AddHandler();
                this.OnPropertyChanged("WorktableTO");
            }
        }
        #endregion Properties 
 
 
        #region Private Methods
        
        /// <summary>
        /// Raised when the page is prepared.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }
 
        /// <summary>
        /// Raised when the view is loaded.
        /// </summary>
        protected override void OnViewLoaded()
        { 
            base.OnViewLoaded();
            // Cleared first because the list is rebuilt from scratch each time the view loads.
            this.PreviousRunWorkTableSetup.Clear();
            worktabSuppliers = GetPreviousRunWorkTableSetup();
            
            #region logic to build worktable 
            // With two or more tip rack sockets from the last run, only those named
            // ReagentPosition1 or ReagentPosition2 are shown. With zero or one, the required
            // sockets from OnActivate are shown instead.
            if (worktabSuppliers.Count > 1)
            {
                List<WorktableSocket> localWorktableSocketList = new List<WorktableSocket>();
                foreach (WorktableSocket wrkChange in worktabSuppliers)
                {
                    if (wrkChange.SocketName.Equals(ReagentPosition1) || wrkChange.SocketName.Equals(ReagentPosition2))
                    {
                        localWorktableSocketList.Add(wrkChange);
                    }
                }
                // Pads a single match with the second required socket so that two rack sockets
                // appear. For example, a last run with three rack sockets where only
                // ReagentPosition1 matches gives that socket plus worktableSupplierIcon1. With no
                // match, nothing is added here.
                if (localWorktableSocketList.Count == 1)
                {
                    localWorktableSocketList.Add(this.worktableSupplierIcon1);
                }
                foreach (WorktableSocket wrkTableChange in localWorktableSocketList)
                {
                    this.currentSocketTO = new SocketTO();
                    this.currentSocketTO.SocketName.Add((SocketName)Enum.Parse(typeof(SocketName), wrkTableChange.SocketName));
                    // Sets the static requiredTipCount from the same-named required socket, which
                    // GetTipRackSockets copies into the rack just below.
                    CheckTipRackDetails(wrkTableChange, requiredWorktableSockets);
                    // This is an exact type check, so content of a TipRack subclass gets no
                    // TipRackTO.
                    if (wrkTableChange.SocketContent.GetType() == typeof(TipRack))
                    {
                        this.GetTipRackSockets(wrkTableChange);
                    }
                    this.currentSocketTO.IsSocketCalibrated = true;
                    this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
                }
            }
            else
            {
                this.ShowTipsOfNewWorktable();
            }
            // Six fixed sockets follow, all marked unavailable. CheckSelfValidation skips
            // unavailable sockets, so only the tip rack sockets decide whether the page is valid.
            this.currentSocketTO = new SocketTO { IsAvailable = false };
            this.currentSocketTO.SocketName.Add(SocketName.WasteTipDetector);
            this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
 
            this.currentSocketTO = new SocketTO { IsAvailable = false };
            this.currentSocketTO.SocketName.Add(SocketName.DiluentTipDetector);
            this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
 
            this.currentSocketTO = new SocketTO { IsAvailable = false };
            this.currentSocketTO.SocketName.Add(SocketName.Supplier6Wash);
            this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
 
            this.currentSocketTO = new SocketTO { IsAvailable = false };
            this.currentSocketTO.SocketName.Add(SocketName.Supplier6);
            this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
 
            this.currentSocketTO = new SocketTO { IsAvailable = false };
            this.currentSocketTO.SocketName.Add(SocketName.Door);
            this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
 
            this.currentSocketTO = new SocketTO { IsAvailable = false };
            this.currentSocketTO.SocketName.Add(SocketName.Supplier5);
            this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
 
            #endregion logic to build worktable
 
            // Create Worktable
            this.WorktableTO = new WorkTableTO(this.PreviousRunWorkTableSetup);
            // The setter call above has already hooked the handlers. The first socket is selected
            // because LoadViewModel takes the first selected socket and throws if none is
            // selected.
            this.WorktableTO.SelectedSocket = this.WorktableTO.Sockets[0];
            this.WorktableTO.SelectedSocket.IsSelected = true;
 
            this.WorktableTO.WasteBottleVisible = false;
 
 
            // Load Tip Rack View
            this.LoadViewModel();
 
            //Update Available Tip Count
            foreach (SocketTO sock in this.WorktableTO.Sockets)
            {
                // Each socket holding racks is marked validated and calibrated, then passed to the
                // table's validation and load routines.
                if (sock.TipRackTO != null && sock.TipRackTO.Count > 0)
                {
                    sock.TipRackTO.FirstOrDefault().ValidationCheck = true;
                    sock.IsSocketCalibrated = true;
                    this.WorktableTO.ValidateLoadedForCalibration(sock);
                    this.WorktableTO.LoadTipRackSocket(sock);
                }
            }
            // In worktable control called onEditCommand which will create new socketTO object
            this.WorktableTO.SelectedSocket.IsSelected = false;
            this.WorktableTO.SelectedSocket.IsSelected = true;
            
            // Counts available tip positions across every rack of every socket. For example, two
            // racks with 30 and 12 available tips give 42.
            var containsTipRack = this.WorktableTO.Sockets
                                  .Where(s => s.TipRackTO != null && s.TipRackTO.Count > 0)
                                  .SelectMany(t => t.TipRackTO)
                                  .SelectMany(t1 => t1.Positions)
                                  .Where(t2 => t2.IsTipAvailable);
            int count = containsTipRack.Count(); 
            foreach (SocketTO sock in this.WorktableTO.Sockets)
            {
                if(sock.TipRackTO != null && sock.TipRackTO.Count > 0)
                {
                    // The same total is written to the first rack of each socket, replacing the
                    // per-rack count from GetTipRackSockets. In the example above, both racks show
                    // 42.
                    sock.TipRackTO.FirstOrDefault().AvailableTipCount = count;
                }
            }
            // Re-subscribes to the socket objects the table holds now. AddHandler unhooks first,
            // so sockets that are already hooked are not subscribed twice.
            AddHandler();
        }
        private void ShowTipsOfNewWorktable()
        {
            // Relies on requiredWorktableSockets from OnActivate. Here requiredTipCount is taken
            // straight from each required rack before its TipRackTO is built.
            foreach (WorktableSocket wrkTable in this.requiredWorktableSockets)
            {
                this.currentSocketTO = new SocketTO();
                this.currentSocketTO.SocketName.Add((SocketName)Enum.Parse(typeof(SocketName), wrkTable.SocketName));
                requiredTipCount = ((TipRack)wrkTable.SocketContent).RequiredTipCount;
                if (wrkTable.SocketContent.GetType() == typeof(TipRack))
                {
                    this.GetTipRackSockets(wrkTable);
                }
                this.currentSocketTO.IsSocketCalibrated = true;
                this.PreviousRunWorkTableSetup.Add(this.currentSocketTO);
            }
        }
        /// <summary>
        /// Raised when the page is activated.
        /// </summary>
        protected override void OnActivate()
        {
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName));
            base.OnActivate();
            if (this.WorktableTO != null)
            {
                // Empties the old table's sockets before the required tips are recalculated.
                this.WorktableTO.Sockets.Clear();
            }
            // Passes the work list set by Initialize. The result must hold at least two sockets,
            // since indexes 0 and 1 are read next.
            this.requiredWorktableSockets = this.CalibrationProxy.CalculateRequiredTipsForCalibration(CalibrationWorkListForCalibration);
            this.requiredTipDetectorSocket = this.requiredWorktableSockets[0];
            this.worktableSupplierIcon1 = this.requiredWorktableSockets[1];
            // When the page is activated again, the existing table is handed back to the tip
            // selection view.
            if (this.WorktableTO != null && this.tipSelectionViewModel != null)
            {
                this.tipSelectionViewModel.Worktable = this.WorktableTO;
            }
        }
        /// <summary>
        /// Raised when the page is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName));
            // A separate proxy is resolved here rather than the cached RunControlProxy, and it is
            // closed in the finally block.
            ICoreEngineRunControlProxy runControlProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
            try 
            { 
                // Only loaded detector sockets are sent. A loaded diluent detector maps to the
                // rack stored under ReagentPosition1, and a loaded waste detector maps to
                // ReagentPosition2. A socket with no stored rack in worktabSockets is skipped.
                updateWorktab.Clear();
                foreach (SocketTO socket in this.WorktableTO.Sockets)
                {
                    if (socket.IsLoaded)
                    {
                        if (socket.SocketName[0].Equals(SocketName.TipDetectorDiluent))
                        {
                            WorktableSocket diluentSocket = this.worktabSockets.Where(s => s.SocketName == ReagentPosition1).FirstOrDefault();
                            if (diluentSocket != null)
                            {
                                updateWorktab.Add(diluentSocket);
                            }
                        }
                        if (socket.SocketName[0].Equals(SocketName.TipDetectorWaste))
                        {
                            WorktableSocket wasteSocket = this.worktabSockets.Where(s => s.SocketName == ReagentPosition2).FirstOrDefault();
                            if (wasteSocket != null)
                            {
                                updateWorktab.Add(wasteSocket);
                            }
                        }
                    }
                }                          
                // The list is sent even when it is empty.
                runControlProxy.UpdateWorkTableWithSocketList(updateWorktab);
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // Communication failures are logged and not rethrown, so base.OnDeactivate still
                // runs. Other exceptions propagate after the proxy is closed, and
                // base.OnDeactivate is then not reached.
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, endpointNotFoundException);
            }
            catch (TimeoutException timeoutException)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, timeoutException);
            }
            catch (CommunicationException communicationException)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, communicationException);
            }
            finally
            {
                this.CloseConnection(runControlProxy);
            }
            base.OnDeactivate();
        }
        /// <summary>
        /// Method seleting the selected socket to create Tiprack View
        /// </summary>
        private void LoadViewModel()
        {
            // Takes the first selected socket. First throws if none is selected, so a selection
            // must exist beforehand.
            var result = from s in this.WorktableTO.Sockets
                         where s.IsSelected == true
                         select s;
            // The tip rack view is loaded only when that socket has a rack list.
            if (result.First().TipRackTO != null)
            {
                this.LoadTipRackSocketView();
            }
        }
 
        /// <summary>
        /// Method to Display Tip Rack View
        /// </summary>
        private void LoadTipRackSocketView()
        {
            // Resolves a tip selection view model on each call, shows it in the transport section
            // region and gives it the current table. It is activated only when it reports that it
            // can be.
            this.tipSelectionViewModel = this.Container.Resolve<ITipSelectionViewModel>();
            this.tipSelectionViewModel.Prepare(this.ScopedRegionManager, RegionViewNames.TransportSection);
            this.tipSelectionViewModel.Worktable = this.WorktableTO;
            if (this.tipSelectionViewModel.CanActivate)
            {
                this.tipSelectionViewModel.Activate();
            }
        }
        /// <summary>
        /// Method to get the Tip rack sockets.
        /// </summary>
        /// <param name="worktableSocket"></param>
        private void GetTipRackSockets(WorktableSocket worktableSocket)
        {
            // Copies rack identity, tip and capacity from the domain TipRack into a TipRackTO.
            // RequiredTipCount comes from the static field rather than from the rack itself.
            TipRackTO tipRackTo = new TipRackTO();
            tipRackTo.TipRackId = (worktableSocket.SocketContent as TipRack).TipRackId;
            tipRackTo.Name = (worktableSocket.SocketContent as TipRack).Name;
            tipRackTo.TipId = (worktableSocket.SocketContent as TipRack).TipId;
            tipRackTo.TipName = (worktableSocket.SocketContent as TipRack).TipName;
            tipRackTo.Capacity = (worktableSocket.SocketContent as TipRack).TipCapacity;
            tipRackTo.RequiredTipCount = requiredTipCount;
            tipRackTo.Positions.AddRange((worktableSocket.SocketContent as TipRack).PositionList.Select(t => new PositionTO { IsTipAvailable = t.IsTipAvailable, Row = t.Row, Label = t.Label, Column = t.Column, PositionX = t.PosX, PositionY = t.PosY }));
            
            // Counts the available positions. For example, a rack with 40 positions marked
            // available gets an AvailableTipCount of 40, and the result is appended to
            // currentSocketTO.
            foreach (PositionTO pos in tipRackTo.Positions)
            {
                if (pos.IsTipAvailable)
                {
                    tipRackTo.AvailableTipCount = tipRackTo.AvailableTipCount + 1;
                }
            }
            this.currentSocketTO.TipRackTO.Add(tipRackTo);
        }
        /// <summary>
        /// Method has logic to save tipSocket of TipRack whose has tip loaded in calibration socket
        /// </summary>
        /// <param name="workTableTOChange"></param>
        private void AvailableTipChange(WorkTableTO workTableTOChange)
        {
            WorktableSocket updateCalibrationSocket;
            // Runs only when the table reports a tip count change and the selected socket holds at
            // least one rack.
            if (this.WorktableTO.IsTipCountChanged && this.WorktableTO.SelectedSocket.TipRackTO != null && this.WorktableTO.SelectedSocket.TipRackTO.Count > 0)
            {
                this.WorktableTO.SelectedSocket.TipRackTO.FirstOrDefault().IsLoaded = false;
                foreach (TipRackTO tipRackSel in this.WorktableTO.SelectedSocket.TipRackTO)
                {
                    updateCalibrationSocket = new WorktableSocket();
                    this.tipRack = new TipRack();
                    this.tipRack.Name = tipRackSel.Name;
                    this.tipRack.TipRackId = tipRackSel.TipRackId;
                    this.tipRack.TipId = tipRackSel.TipId;
                    this.tipRack.TipName = tipRackSel.TipName;
                    this.tipRack.RequiredTipCount = tipRackSel.RequiredTipCount;
                    this.tipRack.TipCapacity = tipRackSel.Capacity;
                    // Every rack of the socket takes its positions from the table's
                    // TipPositionsChanged set, not from its own positions.
                    var set = workTableTOChange.TipPositionsChanged;
                    this.tipRack.PositionList.Clear();
                    this.tipRack.PositionList.AddRange(set.Select(p => new Position { IsTipAvailable = p.IsTipAvailable, Label = p.Label, PosY = p.PositionY, PosX = p.PositionX, Row = p.Row, Column = p.Column }));
                    // The socket name is the enum name of the selected socket's first name, which
                    // is the same key OnDeactivate looks up.
                    updateCalibrationSocket.SocketName = Enum.GetName(typeof(SocketName), this.WorktableTO.SelectedSocket.SocketName.FirstOrDefault());
                    updateCalibrationSocket.SocketContent = this.tipRack;
                    // Any older entry with the same socket name is removed before the new one is
                    // added, so worktabSockets keeps one entry per name. When a socket holds
                    // several racks, each pass replaces the entry from the pass before.
                    if (this.worktabSockets.Exists(t => t.SocketName == Enum.GetName(typeof(SocketName), this.WorktableTO.SelectedSocket.SocketName.FirstOrDefault())))
                    {
                        this.worktabSockets.Remove(this.worktabSockets.Where(t => t.SocketName == Enum.GetName(typeof(SocketName), this.WorktableTO.SelectedSocket.SocketName.FirstOrDefault())).FirstOrDefault());
                    }
                    this.worktabSockets.Add(updateCalibrationSocket);
                }
            }
        }
        /// <summary>
        /// Event triggered after property in Socket Class is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Socket_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is unhooked from this socket while the selection is applied and the view
            // loads. That way, property changes raised on the same socket during that work do not
            // re-enter it.
            SocketTO sTO = sender as SocketTO;
            if (e.PropertyName == PropertyHelper.GetPropertyName<SocketTO>(x => x.IsSelected))
            {
                sTO.PropertyChanged -= this.Socket_PropertyChanged;
                if (sTO.IsSelected)
                {
                    this.WorktableTO.SelectedSocket = sTO;
                    if (this.WorktableTO.SelectedSocket.TipRackTO != null && this.WorktableTO.SelectedSocket.TipRackTO.Count > 0)
                    {
                        this.LoadTipRackSocketView();
                    }
                }
                sTO.PropertyChanged += this.Socket_PropertyChanged;
            }
            // All handlers stay unhooked while Validate runs, so changes made during validation do
            // not trigger validation again.
            if (e.PropertyName == PropertyHelper.GetPropertyName<SocketTO>(x => x.IsLoaded))
            {         
                RemoveHandler();  
                this.Validate();
                AddHandler();
            }
            // Call while events like textbox changes 
            this.ReevaluateCommandsCanExecute();
        }      
 
        /// <summary>
        /// Subscribes to the property changes of the worktable and its sockets.
        /// </summary>
        private void AddHandler()
        {
            // Unhooks first, so calling this repeatedly leaves one subscription per current socket
            // and one on the table.
            RemoveHandler();
            if (this.WorktableTO != null)
            {
                foreach (SocketTO socket in this.WorktableTO.Sockets)
                {
                    socket.PropertyChanged += this.Socket_PropertyChanged;
                }
                this.WorktableTO.PropertyChanged += this.WorktableTO_PropertyChanged;
            }
        }
 
        /// <summary>
        /// Unsubscribes from the property changes of the worktable and its sockets.
        /// </summary>
        private void RemoveHandler()
        {
            // Does nothing when no table is set.
            if (this.WorktableTO != null)
            {
                foreach (SocketTO socket in this.WorktableTO.Sockets)
                {
                    socket.PropertyChanged -= this.Socket_PropertyChanged;
                }
                this.WorktableTO.PropertyChanged -= this.WorktableTO_PropertyChanged;
            }
        }
 
        /// <summary>
        /// Event triggered after property in WorkTableTO Class is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorktableTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Handlers stay unhooked while tip changes are stored and the page is validated, and
            // they are hooked again at the end.
            this.RemoveHandler();  
            WorkTableTO worktableTO = (WorkTableTO)sender;
            // Reacts only to IsTipCountChanged. SelectedSocket must be set, since it is
            // dereferenced here.
            if (e.PropertyName == PropertyHelper.GetPropertyName<WorkTableTO>(x => x.IsTipCountChanged) && this.WorktableTO.SelectedSocket.TipRackTO != null)
            {
                this.AvailableTipChange(worktableTO);
                this.Validate();
            }
            AddHandler();
        }
        #region Previous Run Worktable
        /// <summary>
        ///  Gets the running worktable setup from previous worktable
        /// </summary>
        /// <returns>worktable sockets</returns>
        private List<WorktableSocket> GetPreviousRunWorkTableSetup()
        {
            WorktableSetup previousrunWorktableSetup = new WorktableSetup();
            // Fetches the last run's worktable setup from the run control service.
            previousrunWorktableSetup =  this.RunControlProxy.GetWorktableSetupFromLastRun();
            List<WorktableSocket> previousList = previousrunWorktableSetup.GetAllSockets();
            // Keeps only sockets holding a tip rack. The is check also accepts subclasses of
            // TipRack.
            List<WorktableSocket> worktabSocket = previousList.Where(m => m.SocketContent is TipRack).ToList();
            return worktabSocket;
        }
        #endregion
        #endregion Private Methods
 
 
        #region Commands
        /// <summary>
        /// Creates all local commands that are used in this view.
        /// </summary>
        private void CreateLocalCommands()
        {
        }
        /// <summary>
        /// Force re-evaluation of all commands this ViewModel is using
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion Commands
 
 
        #region IWizardPageViewModel
        /// <summary>
        /// Gets the property whether the page can be directly navigated to from the beginning and later, resulting in calling the
        /// OnLeaving method.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // The page may be opened directly at any point in the wizard.
                return true;
            }
        }
        /// <summary>
        /// Gets the page name 
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Labels.Actions_lbl;
            }
        }
        #endregion IWizardPageViewModel
 
 
        #region Validation
        /// <summary>
        /// Checks if all required fields are filled in and sets the property <see cref="FixedPageViewModelBase.IsPageValid"/> accordingly.
        /// </summary>
        /// <param name="validationResult">
        /// Specifies the list that stores the validation errors.
        /// </param>
        [SelfValidation]
        public void CheckSelfValidation(ValidationResults validationResult)
        {
            // Validity is recomputed only with a results list, an enabled page and a table. With
            // no table the page counts as valid; otherwise IsPageValid keeps its last value. No
            // entries are ever added to the results.
            if (validationResult != null && this.IsPageEnabled && this.WorktableTO != null)
            {
                // Valid when every available socket is loaded. For example, two available rack
                // sockets with one loaded gives false. If no socket is available, All returns
                // true.
                if (this.WorktableTO.Sockets.Where(s => s.IsAvailable).All(s => s.IsLoaded))
                {
                    this.IsPageValid = true;
                }
                else
                {
                    this.IsPageValid = false;
                }
            }
            else if (this.WorktableTO == null)
            {
                this.IsPageValid = true;
            }
        }
        /// <summary>
        /// Indicated in case this control is currently active whether its validation result has influence to the result of the whole
        /// wizard's validation result. If false, this control's validation result will be neglected. Otherwise, it will be evaluated.
        /// </summary>
        /// <returns>If true, this control's validation is active and therefor will be used for overall validation. If false, it will
        /// be ignored.</returns>
        protected override bool IsValidationActive()
        {
            // This page's validation always counts toward the wizard's overall result.
            return true;
        }
 
        #endregion Validation
 
        #region private methods
        /// <summary>
        /// Closes the communication connection.
        /// </summary>
        /// <param name="proxy">
        /// Defines the proxy instance.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped. Otherwise closing is left to ProxyCloseConnection, using
            // this page's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }  
 
        #endregion
 
        /// <summary>
        /// Sets the calibration work list used to calculate the required tips.
        /// </summary>
        /// <param name="calibrationWorkList"></param>
        public void Initialize(List<CalibrationWorkList> calibrationWorkList)
        {
            // OnActivate passes this list to the required-tips calculation, so it should be set
            // before the page is activated.
            this.CalibrationWorkListForCalibration = calibrationWorkList;
        }
 
        /// <summary>
        /// Compares the tip rack of a socket with the same socket of the given list and reads its tip details.
        /// </summary>
        /// <param name="worktableSocket">The socket to check.</param>
        /// <param name="previousRunWorktableSocketList">The sockets to compare with.</param>
        /// <returns>A socket telling whether a wrong tip is loaded.</returns>
        public static SocketTO CheckTipRackDetails(WorktableSocket worktableSocket, IList<WorktableSocket> previousRunWorktableSocketList)
        {
            // Matches by socket name and takes the first hit. With no match, the result is a
            // default SocketTO and the static counts are left unchanged.
            WorktableSocket previousSocket = previousRunWorktableSocketList.Where(s => s.SocketName == worktableSocket.SocketName).FirstOrDefault();
            SocketTO socketTO = new SocketTO();
            // Only exact TipRack content counts. The tip is flagged wrong when the two tip ids
            // differ, and the other list's tip id is kept as the message value.
            if (previousSocket != null && previousSocket.SocketContent.GetType() == typeof(TipRack))
            {
                bool isWrongTip = ((TipRack)worktableSocket.SocketContent).TipId != ((TipRack)previousSocket.SocketContent).TipId;
                socketTO.IsWrongTip = isWrongTip;
                socketTO.WrongTipIdMessage = ((TipRack)previousSocket.SocketContent).TipId;
                // Side effects on the static fields: requiredTipCount is overwritten, and
                // availableTipCount grows by the number of available positions. For example, a
                // rack with 24 available tips adds 24.
                requiredTipCount = ((TipRack)previousSocket.SocketContent).RequiredTipCount;
                foreach (Position position in ((TipRack)previousSocket.SocketContent).PositionList)
                {
                    if (position.IsTipAvailable)
                    {
                        availableTipCount++;
                    }
                }
            }
            return socketTO;
        }
    }
}
