/*
 * Keeps the work table's sockets and recomputes each socket's IsLoaded flag whenever something on
 * the sockets changes. Handlers are attached to each socket's PropertyChanged and to its tip
 * chutes, waste bottles, tip racks, adapter tubes, plates and wells. Most content handlers ignore
 * the sender and update the first socket whose IsSelected is set. The workflow name is read from
 * the application settings on each call and picks the HT or QC rules. A selection change detaches
 * every handler, rewrites the selection across the sockets, and then re-attaches handlers to
 * whatever the collections now hold.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DraviTec.CoreApp.Controls.Resources;
using static DraviTec.CoreApp.Controls.Resources.ErrorMessages;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.ObjectModel.Worktable;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using WasteBottleStatus = DraviTec.CoreApp.ObjectModel.DataType.WasteBottleStatus;
namespace DraviTec.CoreApp.Controls.TransferObject.WorkTable
{
    public class WorkTableTO : ObjectModelBase
    {
        #region [ Members ]

        private SocketTO _selectedSocket;
        private TubeTO _selectedLiquid;
        private WasteBottleStatus _wasteBottleStatus;
        private WasteBottleStatus _prevWasteBottleStatus;
        /// <summary>
        /// Snapshot of the first waste bottle, taken when it is marked emptied; it holds the
        /// bottle's volume from before the reset, so the emptying can be undone. It stays null
        /// until the first emptying.
        /// </summary>
        private WasteTO _copyWasteBottleTO;
        private bool _isTipCountChanged;
        private bool _closeDoorNeeded;
        private bool _wasteBottleVisible;
        /// <summary>
        /// Set once a socket has been selected through SocketSelectionForCircularPlates. After
        /// that, every selection event keeps the sender socket selected. Only ResetSelections
        /// clears it.
        /// </summary>
        private bool _isSocketSelected;
        private Adapter _socketAdapter;
        private RalsatraObservableList<SocketTO> _sockets;
        /// <summary>
        /// Refilled by CheckChangedTipsPosition with every position of the affected socket's tip
        /// racks, not only the positions that changed.
        /// </summary>
        private RalsatraObservableList<PositionTO> _tipPositionsChanged;
        private RalsatraObservableList<LiquidContainer> _emptyMasterMixTubePositions;
        private RalsatraObservableList<LiquidContainer> _emptyReagentTubePositions;
        private RalsatraObservableList<Tube> _emptyMasterMixTubeDiameters;
        private RalsatraObservableList<Tube> _emptyReagentTubeDiameters;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// Creates the empty lists but attaches no handlers. Sockets added later are not watched
        /// until RemoveAndAddHandlers is called.
        /// </summary>
        public WorkTableTO()
        {
            Sockets = new RalsatraObservableList<SocketTO>();
            TipPositionsChanged = new RalsatraObservableList<PositionTO>();
            EmptyMasterMixTubePositions = new RalsatraObservableList<LiquidContainer>();
            EmptyReagentTubePositions = new RalsatraObservableList<LiquidContainer>();
            EmptyMasterMixTubeDiameters = new RalsatraObservableList<Tube>();
            EmptyReagentTubeDiameters = new RalsatraObservableList<Tube>();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one subscribes to the sockets and their
        /// contents, so loaded-state tracking starts at once.
        /// </summary>
        public WorkTableTO(IRalsatraObservableList<SocketTO> sockets)
        {
            WasteBottleVisible = false;
            Sockets = new RalsatraObservableList<SocketTO>();
            TipPositionsChanged = new RalsatraObservableList<PositionTO>();
            EmptyMasterMixTubePositions = new RalsatraObservableList<LiquidContainer>();
            EmptyReagentTubePositions = new RalsatraObservableList<LiquidContainer>();
            EmptyMasterMixTubeDiameters = new RalsatraObservableList<Tube>();
            EmptyReagentTubeDiameters = new RalsatraObservableList<Tube>();

            // The given sockets are added one by one to a new list owned by this object; later
            // changes to the caller's list are not seen here.
            foreach (var socketTo in sockets)
            {
                Sockets.Add(socketTo);
            }

            // Runs after every socket is in Sockets, because AddHandler subscribes only to what
            // the collection holds at that moment.
            AddHandler();
        }
        #endregion

        #region [ Public Properties ]

        /// <summary>
        /// Gets or sets the waste bottle status.
        /// </summary>
        /// <value>
        /// The waste bottle status.
        /// </value>
        public WasteBottleStatus WasteBottleStatus
        {
            get
            {
                return _wasteBottleStatus;
            }

            set
            {
                // Notifies only on a real change. Assigning the same status again raises no
                // PropertyChanged.
                if (_wasteBottleStatus != value)
                {
                    _wasteBottleStatus = value;
                    OnPropertyChanged(PropertyHelper.GetPropertyName(() => WasteBottleStatus));
                }
            }
        }

        /// <summary>
        /// Gets or sets the previous waste bottle status.
        /// </summary>
        /// <value>
        /// The previous waste bottle status.
        /// </value>        
        public WasteBottleStatus PreviousWasteBottleStatus
        {
            get
            {
                return _prevWasteBottleStatus;
            }

            set
            {
                if (_prevWasteBottleStatus != value)
                {
                    _prevWasteBottleStatus = value;
                    OnPropertyChanged(PropertyHelper.GetPropertyName(() => PreviousWasteBottleStatus));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected socket.
        /// </summary>
        /// <value>
        /// The selected socket.
        /// </value>
        public SocketTO SelectedSocket
        {
            get
            {
                return _selectedSocket;
            }

            set
            {
                if (_selectedSocket != value)
                {
                    _selectedSocket = value;
                    OnPropertyChanged(PropertyHelper.GetPropertyName(() => SelectedSocket));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the waste bottle is visible or not.
        /// </summary>
        public bool WasteBottleVisible
        {
            get
            {
                return _wasteBottleVisible;
            }

            set
            {
                if (_wasteBottleVisible != value)
                {
                    _wasteBottleVisible = value;
                    OnPropertyChanged(PropertyHelper.GetPropertyName(() => WasteBottleVisible));
                }
            }
        }

        /// <summary>
        /// Gets or sets the worktable specific configuration.
        /// </summary>
        public Adapter SocketAdapter { get { return _socketAdapter; } set { _socketAdapter = value; } }

        /// <summary>
        /// Gets the worktable waste socket.
        /// </summary>
        public SocketTO Waste
        {
            get
            {
                // Returns the first socket whose name list contains the name, or null if none
                // does. A socket can carry several names, so one socket can answer more than one
                // of these lookups.
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.Waste)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable TC socket.
        /// </summary>
        public SocketTO TC
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.TC)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable module (heat plate) socket M1.
        /// </summary>
        public SocketTO M1
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.M1)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable module (heat plate) socket R1.
        /// </summary>
        public SocketTO R1
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.R1)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable plate/tube socket A1.
        /// </summary>
        public SocketTO A1
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.A1)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable plate/tube socket A2.
        /// </summary>
        public SocketTO A2
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.A2)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable plate/tube socket B1.
        /// </summary>
        public SocketTO B1
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.B1)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable plate/tube socket B2.
        /// </summary>
        public SocketTO B2
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.B2)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable plate/tube socket C1.
        /// </summary>
        public SocketTO C1
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.C1)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the worktable plate/tube socket C2.
        /// </summary>
        public SocketTO C2
        {
            get
            {
                return Sockets.Where(c => c.SocketName.Any(name => name == SocketName.C2)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets a socket coltents.
        /// </summary>
        public RalsatraObservableList<SocketTO> Sockets { get { return _sockets; } private set { _sockets = value; } } 

        /// <summary>
        /// Gets or sets a value indicating whether a Tip has been used or not.
        /// </summary>
        public bool IsTipCountChanged
        {
            get
            {
                return _isTipCountChanged;
            }

            set
            {
                if (_isTipCountChanged != value)
                {
                    _isTipCountChanged = value;
                    OnPropertyChanged(PropertyHelper.GetPropertyName(() => IsTipCountChanged));
                }
            }
        }

        /// <summary>
        /// Gets or sets the tip positions.
        /// </summary>
        /// <value>
        /// The tip positions.
        /// </value>
        public RalsatraObservableList<PositionTO> TipPositionsChanged
        {
            get
            {
                return _tipPositionsChanged;
            }

            private set
            {
                _tipPositionsChanged = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected liquid.
        /// </summary>
        /// <value>
        /// The selected liquid.
        /// </value>
        public TubeTO SelectedLiquid
        {
            get
            {
                return _selectedLiquid;
            }

            set
            {
                // No equality check here, so every assignment raises PropertyChanged, even when
                // the same tube is assigned again.
                _selectedLiquid = value;
                OnPropertyChanged(PropertyHelper.GetPropertyName(() => SelectedLiquid));
            }
        }

        /// <summary>
        /// Gets or sets the empty tube positions.
        /// </summary>
        /// <value>
        /// The empty tube positions.
        /// </value>
        public RalsatraObservableList<LiquidContainer> EmptyMasterMixTubePositions 
        {
            get
            {
                return _emptyMasterMixTubePositions;
            }

            private set
            {
                _emptyMasterMixTubePositions = value;
            }
        }

        /// <summary>
        /// Gets or sets the empty tube reagent positions.
        /// </summary>
        /// <value>
        /// The empty tube positions.
        /// </value>
        public RalsatraObservableList<LiquidContainer> EmptyReagentTubePositions
        {
            get
            {
                return _emptyReagentTubePositions;
            }
            private set
            {
                _emptyReagentTubePositions = value;
            }
        }

        /// <summary>
        /// Gets or sets the empty master mix tube diameters.
        /// </summary>
        /// <value>
        /// The empty master mix tube diameters.
        /// </value>
        public RalsatraObservableList<Tube> EmptyMasterMixTubeDiameters
        {
            get
            {
                return _emptyMasterMixTubeDiameters;
            }
            private set
            {
                _emptyMasterMixTubeDiameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the empty reagent tube diameters.
        /// </summary>
        /// <value>
        /// The empty reagent diameters.
        /// </value>
        public RalsatraObservableList<Tube> EmptyReagentTubeDiameters
        {
            get
            {
                return _emptyReagentTubeDiameters;
            }

            private set
            {
                _emptyReagentTubeDiameters = value;
            }
        }        
        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Resets the availability of the sockets.
        /// </summary>
        public void ResetAvailability()
        {
            // Only clears IsAvailable on every socket; selection and loaded state are left as they
            // are.
            foreach(var socket in Sockets)
            {
                socket.IsAvailable = false;
            }
        }

        /// <summary>
        /// Resets the selection of sockets.
        /// </summary>
        public void ResetSelections()
        {
            foreach (var socket in Sockets)
            {
                socket.IsSelected = false;
            }

            // The flag is cleared after the loop, so the next selection event goes through the
            // first-time branch of SocketSelectionForCircularPlates.
            _isSocketSelected = false;
        }
        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// Subscribes to each socket and, depending on what it holds, to its chutes, bottles,
        /// racks, tubes, plates and wells. RemoveHandler tests the same conditions so the two stay
        /// paired; calling this twice without RemoveHandler in between subscribes twice.
        /// </summary>
        private void AddHandler()
        {
            foreach (var socketTo in Sockets)
            {
                socketTo.PropertyChanged += Socket_PropertyChanged;
                if (socketTo.TipChuteTO != null && socketTo.TipChuteTO.Count > 0)
                {
                    AddHandlerTipChuteTO(socketTo);
                }

                if (socketTo.WasteBottleTO != null && socketTo.WasteBottleTO.Count > 0)
                {
                    AddHandlerWasteBottleTO(socketTo);
                }

                if (socketTo.TipRackTO != null)
                {
                    AddHandlerTipRackTO(socketTo);
                }

                if (socketTo.AdapterTO != null && socketTo.AdapterTO.Tubes.Count > 0)
                {
                    AddHandlerTubeTO(socketTo);
                }

                // Plate handlers are attached when either the socket itself or its adapter carries
                // at least one plate.
                if (socketTo.PlateTO.Count > 0 || (socketTo.AdapterTO != null && socketTo.AdapterTO.PlateTO.Count > 0))
                {
                    AddHandlerPlateTO(socketTo);
                    AddHandlerForPlateWells(socketTo);
                }
            }
        }

        /// <summary>
        /// Unsubscribes by the same per-socket conditions as AddHandler. Socket_PropertyChanged
        /// calls it before changing IsSelected on other sockets.
        /// </summary>
        private void RemoveHandler()
        {
            foreach (var socketTo in Sockets)
            {
                socketTo.PropertyChanged -= Socket_PropertyChanged;
                if (socketTo.TipChuteTO != null && socketTo.TipChuteTO.Count > 0)
                {
                    RemoveHandlerTipChuteTO(socketTo);
                }

                if (socketTo.WasteBottleTO != null && socketTo.WasteBottleTO.Count > 0)
                {
                    RemoveHandlerWasteBottleTO(socketTo);
                }

                if (socketTo.TipRackTO != null)
                {
                    RemoveHandlerTipRackTO(socketTo);
                }

                if (socketTo.AdapterTO != null && socketTo.AdapterTO.Tubes.Count > 0)
                {
                    RemoveHandlerTubeTO(socketTo);
                }

                if (socketTo.PlateTO.Count > 0 || (socketTo.AdapterTO != null && socketTo.AdapterTO.PlateTO.Count > 0))
                {
                    RemoveHandlerPlateTO(socketTo);
                    RemoveHandlerForPlateWells(socketTo);
                }
            }
        }

        private void AddHandlerTipChuteTO(SocketTO socket)
        {
            foreach (var tipChute in socket.TipChuteTO)
            {
                tipChute.PropertyChanged += TipChute_PropertyChanged;
            }
        }

        /// <summary>
        /// The change is credited to the selected socket, not to the chute's own socket. The socket
        /// counts as loaded only if all its chutes are valid.
        /// </summary>
        private void TipChute_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var socketTO = Sockets.Where(s => s.IsSelected).FirstOrDefault();
            socketTO.IsLoaded = socketTO.TipChuteTO.All(t => t.IsValid());
        }

        private void RemoveHandlerTipChuteTO(SocketTO socket)
        {
            foreach (var tipChute in socket.TipChuteTO)
            {
                tipChute.PropertyChanged -= TipChute_PropertyChanged;
            }
        }

        private void AddHandlerWasteBottleTO(SocketTO socket)
        {
            foreach (var wasteBottle in socket.WasteBottleTO)
            {
                wasteBottle.PropertyChanged += WasteBottle_PropertyChanged;
            }
        }

        /// <summary>
        /// The loaded state and the emptying or undo logic apply to the selected socket and its
        /// first bottle, whatever bottle raised the event.
        /// </summary>
        private void WasteBottle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var wasteSocket = Sockets.Where(s => s.IsSelected).FirstOrDefault();

            if (e.PropertyName == PropertyHelper.GetPropertyName<WasteTO>(t => t.IsEmptied))
            {
                // Detaches from the first bottle while its AvailableVolume and IsEmptied are
                // rewritten below, so those writes do not call back into this handler.
                wasteSocket.WasteBottleTO.FirstOrDefault().PropertyChanged -= WasteBottle_PropertyChanged;

                if (wasteSocket.WasteBottleTO.FirstOrDefault().IsEmptied)
                {
                    // The clone is taken before AvailableVolume is reset, so it keeps the
                    // pre-emptying volume. The current status is saved so an undo can restore it.
                    _copyWasteBottleTO = wasteSocket.WasteBottleTO.FirstOrDefault().DeepClone();
                    PreviousWasteBottleStatus = WasteBottleStatus;
                    // Emptying sets the available volume back to the full capacity. For example, a
                    // bottle with capacity 500 and available volume 120 now shows 500.
                    wasteSocket.WasteBottleTO.FirstOrDefault().AvailableVolume = wasteSocket.WasteBottleTO.FirstOrDefault().WasteBottleCapacity;
                    wasteSocket.IsWasteEmptied = wasteSocket.WasteBottleTO.FirstOrDefault().IsEmptied;
                    WasteBottleStatus = WasteBottleStatus.Reduce;
                }
                else if (_copyWasteBottleTO != null)
                {
                    // Undo path, taken only once a snapshot exists. The bottle in the collection
                    // is replaced by the snapshot, so the volume from before the emptying comes
                    // back.
                    WasteBottleStatus = PreviousWasteBottleStatus;
                    wasteSocket.IsLoaded = true;
                    wasteSocket.WasteBottleTO.Clear();
                    wasteSocket.WasteBottleTO.Add(_copyWasteBottleTO);
                    // IsEmptied is cleared on the snapshot before the handler is re-attached
                    // below, so this write raises no nested undo.
                    wasteSocket.WasteBottleTO.FirstOrDefault().IsEmptied = false;
                    wasteSocket.IsWasteEmptied = false;
                }

                // Re-attaches to whatever bottle is first now. After an undo, that is the restored
                // snapshot, not the object that raised this event.
                wasteSocket.WasteBottleTO.FirstOrDefault().PropertyChanged += WasteBottle_PropertyChanged;
            }

            // Runs for every property change, not only IsEmptied, so the loaded state always
            // follows the validity of all bottles.
            wasteSocket.IsLoaded = wasteSocket.WasteBottleTO.All(t => t.IsValid());
        }

        private void RemoveHandlerWasteBottleTO(SocketTO socket)
        {
            foreach (var wasteBottle in socket.WasteBottleTO)
            {
                wasteBottle.PropertyChanged -= WasteBottle_PropertyChanged;
            }
        }

        private void AddHandlerTipRackTO(SocketTO socket)
        {
            foreach (var tipRack in socket.TipRackTO)
            {
                tipRack.PropertyChanged += TipRack_PropertyChanged;
            }
        }

        /// <summary>
        /// Recomputes tip rack state for the selected socket. It goes through the workflow-specific
        /// validation, the tip-type load rule, and then tip-count tracking.
        /// </summary>
        private void TipRack_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var socketTO = Sockets.Where(s => s.IsSelected).FirstOrDefault();

            // A change of the rack's IsLoaded clears any wrong-tip flag already on the selected
            // socket.
            if (e.PropertyName == PropertyHelper.GetPropertyName<TipRackTO>(t => t.IsLoaded) && socketTO.IsWrongTip)
            {
                socketTO.IsWrongTip = false;
            }

            // The workflow comes from the app setting keyed by the DraviTec module name. The HT
            // workflow has its own validation path; every other value takes the DraviTec path.
            if (ConfigurationManager.AppSettings[ModuleNameType.DraviTecName.ToString()] == ApplicationConstants.HtWorkflow)
            {
                TiprackValidationForHT(socketTO);
            }
            else
            {
                // Sets IsLoaded on every socket whose racks all pass: each valid, at least one
                // tip, same tip type as planned. Sockets with no rack, or one failing rack, are
                // left unchanged rather than set false.
                if (Sockets.Any(s => s.TipRackTO.Any(t => t.IsValid() && t.AvailableTipCount >= 1 && t.IsSameTipTypePlanned)))
                {
                    foreach (var socket in Sockets.Where(s => s.TipRackTO.Count > 0 ? s.TipRackTO.All(t => t.IsValid() && t.AvailableTipCount >= 1 && t.IsSameTipTypePlanned) : false))
                    {
                        socket.IsLoaded = true;
                    }
                }

                // Runs after the bulk pass above, so its per-socket result can override the value
                // just set for the selected socket.
                ValidateLoadedForSameTipTypeDraviTec(socketTO);
            }

            // Only changes anything when the first rack is not of the planned tip type. In that
            // case it recomputes loaded state from validity and calibration.
            LoadTipRackSocket(socketTO);

            // Any property other than AvailableTipCount resets the tip-count flag. Only a count
            // change recomputes the changed positions.
            if (e.PropertyName != PropertyHelper.GetPropertyName<TipRackTO>(t => t.AvailableTipCount))
            {
                IsTipCountChanged = false;
            }
            else
            {
                CheckChangedTipsPosition(socketTO);
            }
        }

        /// <summary>
        /// Tips the rack validation for HT.
        /// </summary>
        /// <param name="socketTO">The socket to.</param>
        private void TiprackValidationForHT(SocketTO socketTO)
        {
            // Does nothing when the socket has no tip rack. Only the first rack is inspected for
            // loaded state and for free positions.
            if (socketTO.TipRackTO.Count > 0)
            {
                var tipRack = socketTO.TipRackTO.FirstOrDefault();

                var isAnyPositionAvailable = tipRack.Positions.Any(p => p.IsTipAvailable);

                // A rack flagged for a validation check goes to the calibration rules, which
                // compare against RequiredTipCount; the empty-rack check below is skipped.
                if (socketTO.TipRackTO != null && socketTO.TipRackTO.Count > 0 && socketTO.TipRackTO.FirstOrDefault().ValidationCheck)
                {
                    ValidateLoadedForCalibration(socketTO);
                    return;
                }

                // A rack marked loaded with no position holding a tip is reported as empty. The
                // message carries the rack's AvailableTipCount.
                if (tipRack.IsLoaded && !isAnyPositionAvailable)
                {
                    var message = new RalsatraMessage(MessageKeys.WorktablePlate_EmptyTipRackLoaded_msg, tipRack.AvailableTipCount);
                    var errors = new ValidationResults();
                    var result = new ValidationResult(message, tipRack, "OnPropertyChanged", null, null);
                    errors.AddResult(result);
                    tipRack.SetExternalValidationResult(this, errors);
                    // The socket's loaded state now also requires every rack to be of the planned
                    // tip type and the socket to be calibrated.
                    socketTO.IsLoaded = socketTO.TipRackTO.All(t => t.IsValid() && t.IsSameTipTypePlanned) && socketTO.IsSocketCalibrated;
                }
                else
                {
                    // Any other case, including a rack not marked loaded, falls through to the
                    // sample-transfer tip count rules.
                    ValidateLoaded(socketTO);
                }
            }
        }

        /// <summary>
        /// Publishes the tip positions of the socket's racks and sets IsTipCountChanged to show
        /// whether the racks hold enough tips.
        /// </summary>
        private void CheckChangedTipsPosition(SocketTO socketTO)
        {
            // Cleared first, so the list only ever holds the positions of the socket that raised
            // the latest count change.
            TipPositionsChanged.Clear();
            if (ConfigurationManager.AppSettings[ModuleNameType.DraviTecName.ToString()] == ApplicationConstants.HtWorkflow)
            {
                IsTipCountChanged = false;
                // IsTipCountChanged was set false just above and is then assigned its real value.
                // Because the setter notifies only on change, a result of true still raises a
                // false-then-true pair of notifications.
                TipPositionsChanged.AddRange(socketTO.TipRackTO.SelectMany(t => t.Positions));

                // With the validation check on the first rack, every rack needs at least
                // RequiredTipCount tips. For example, 6 available against 8 required gives false.
                if (socketTO.TipRackTO != null && socketTO.TipRackTO.Count > 0 && socketTO.TipRackTO.FirstOrDefault().ValidationCheck)
                {
                    IsTipCountChanged = socketTO.TipRackTO.All(t => t.AvailableTipCount >= t.RequiredTipCount);
                }
                else
                {
                    // Without the check, every rack needs just one tip. For example, racks with 3
                    // and 0 tips give false.
                    IsTipCountChanged = socketTO.TipRackTO.All(t => t.AvailableTipCount > 0);
                }
            }
            else
            {
                IsTipCountChanged = false;
                TipPositionsChanged.AddRange(socketTO.TipRackTO.SelectMany(t => t.Positions));
                // Outside the HT workflow the condition passes for any count of zero or more. So
                // racks with 3 and 0 tips give true here, and the flag acts as a change pulse.
                IsTipCountChanged = socketTO.TipRackTO.All(t => t.AvailableTipCount >= 0);
            }
        }

        /// <summary>
        /// Validates the loaded for same tip type qi agility.
        /// </summary>
        /// <param name="socketTO">The socket to.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "PP:private Need this design.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP:Can't avoid")]
        private void ValidateLoadedForSameTipTypeDraviTec(SocketTO socketTO)
        {
            // Only the first rack decides the message and the selected socket's state. The
            // same-tip-type pass at the end still runs whenever the socket has a rack.
            if (socketTO.TipRackTO.Count > 0)
            {
                var tipRack = socketTO.TipRackTO.FirstOrDefault();

                bool isAnyPositionAvailable = tipRack.Positions.Any(p => p.IsTipAvailable);

                // These checks apply only to racks of the planned tip type. Racks of another type
                // are handled by LoadTipRackSocket.
                if (tipRack.IsSameTipTypePlanned)
                {
                    // A rack that is not marked loaded yet still has tip positions gets a load-tip
                    // message naming the tip.
                    if (!tipRack.IsLoaded && isAnyPositionAvailable != false)
                    {
                        var message = new RalsatraMessage(MessageKeys.QCHT_TipRack_LoadTip_msg, tipRack.TipName);
                        var errors = new ValidationResults();
                        var result = new ValidationResult(message, tipRack, "OnPropertyChanged", null, null);
                        errors.AddResult(result);
                        tipRack.SetExternalValidationResult(this, errors);
                        socketTO.IsLoaded = socketTO.TipRackTO.All(t => t.IsValid() && t.IsSameTipTypePlanned) && socketTO.IsSocketCalibrated;
                    }
                    else
                    {
                        // Loaded with no tip positions is the empty-rack case; the message shows
                        // the available count.
                        if (tipRack.IsLoaded && !isAnyPositionAvailable)
                        {
                            var message = new RalsatraMessage(MessageKeys.WorktablePlate_EmptyTipRackLoaded_msg, tipRack.AvailableTipCount);
                            var errors = new ValidationResults();
                            var result = new ValidationResult(message, tipRack, "OnPropertyChanged", null, null);
                            errors.AddResult(result);
                            tipRack.SetExternalValidationResult(this, errors);
                            socketTO.IsLoaded = socketTO.TipRackTO.All(t => t.IsValid() && t.IsSameTipTypePlanned) && socketTO.IsSocketCalibrated;
                        }
                        else
                        {
                            // Passing null clears the error set earlier by this object, so the
                            // rack's own validity decides IsLoaded.
                            tipRack.SetExternalValidationResult(this, null);
                            socketTO.IsLoaded = socketTO.TipRackTO.All(t => t.IsValid()) && socketTO.IsSocketCalibrated;
                        }
                    }
                }

                // Runs last, so sockets that pass the same-tip-type rules can be set loaded again
                // after the per-socket result above.
                ValidateTipRackSocketSameTipType();
            }
        }

        /// <summary>
        /// Sets IsLoaded on every socket whose racks are all valid, hold at least one tip and match
        /// the planned tip type. It never sets false on sockets that fail.
        /// </summary>
        private void ValidateTipRackSocketSameTipType()
        {
            if (Sockets.Any(s => s.TipRackTO.Any(t => t.IsValid() && t.AvailableTipCount >= 1 && t.IsSameTipTypePlanned)))
                {
                    // The Any clause is always true when the All clause holds for a non-empty rack
                    // list, so the All clause alone decides which sockets are chosen.
                    foreach (var socket in Sockets.Where(s => (s.TipRackTO.Any(t => t.IsValid() && t.AvailableTipCount >= 1 && t.IsSameTipTypePlanned)) && (s.TipRackTO.Count>0 ? s.TipRackTO.All(t => t.IsValid() && t.AvailableTipCount >= 1 && t.IsSameTipTypePlanned):false)))
                    {
                        socket.IsLoaded = true;
                        // A chosen socket that still has tip positions but is not calibrated goes
                        // back to not loaded. An uncalibrated socket whose first rack has no tip
                        // positions stays loaded.
                        if (socket.TipRackTO.FirstOrDefault().Positions.Any(p => p.IsTipAvailable) && !socket.IsSocketCalibrated)
                        {
                            socket.IsLoaded = false;
                        }
                    }
                }
        }

        /// <summary>
        /// Loads the tip rack socket.
        /// </summary>
        /// <param name="socketTO">The socket to.</param>
        public void LoadTipRackSocket(SocketTO socketTO)
        {
            // No-op when the first rack is of the planned tip type or there is no rack. Otherwise
            // loaded means all racks valid and the socket calibrated.
            if (socketTO.TipRackTO.Count > 0 && !socketTO.TipRackTO.FirstOrDefault().IsSameTipTypePlanned)
            {
                socketTO.IsLoaded = socketTO.TipRackTO.All(t => t.IsValid()) && socketTO.IsSocketCalibrated;
            }
        }

        /// <summary>
        /// Validates the loaded.
        /// </summary>
        /// <param name="socketTO">The socket to.</param>
        public void ValidateLoaded(SocketTO socketTO)
        {
            // The calibration condition is tested on each socket being set loaded.
            if (Sockets.Any(s => s.TipRackTO.Any(t => t.IsValid() && !(t.AvailableTipCount < t.RequiredTipsForSampleTransfer)) && s.IsSocketCalibrated))
            {
                // The negated comparison means available is at least the number needed for sample
                // transfer. For example, 8 against 8 marks the socket loaded; 7 leaves it as it
                // was.
                foreach (var socket in Sockets.Where(s => s.IsSocketCalibrated && (s.TipRackTO.Count > 0 ? s.TipRackTO.All(t => t.IsValid() && !(t.AvailableTipCount < t.RequiredTipsForSampleTransfer)) : false)))
                {
                    socket.IsLoaded = true;
                }
            }
            // The message step always concerns the given socket and its first rack, whatever the
            // bulk pass above did.
            if (socketTO.TipRackTO.Count > 0)
            {
                // The load-tip error is set only when the rack is not marked loaded and still has
                // a tip position. The early return keeps that error from being cleared below.
                if (!socketTO.TipRackTO.FirstOrDefault().IsLoaded)
                {
                    if (socketTO.TipRackTO.FirstOrDefault().Positions.Any(p => p.IsTipAvailable))
                    {
                        var message = new RalsatraMessage(MessageKeys.QCHT_TipRack_LoadTip_msg, socketTO.TipRackTO.FirstOrDefault().Name);
                        var errors = new ValidationResults();
                        var result = new ValidationResult(message, socketTO.TipRackTO.FirstOrDefault(), "OnPropertyChanged", null, null);
                        errors.AddResult(result);
                        socketTO.TipRackTO.FirstOrDefault().SetExternalValidationResult(this, errors);
                        return;
                    }
                }

                // Every other case clears this object's external validation result on the first
                // rack.
                socketTO.TipRackTO.FirstOrDefault().SetExternalValidationResult(this, null);
            }
        }

        /// <summary>
        /// Validates the loaded for calibration.
        /// </summary>
        /// <param name="socketTO">The socket to.</param>
        public void ValidateLoadedForCalibration(SocketTO socketTO)
        {
            // Same as ValidateLoaded, but it compares against RequiredTipCount and does not
            // require calibration before setting sockets loaded.
            if (Sockets.Any(s => s.TipRackTO.Any(t => t.IsValid() && !(t.AvailableTipCount < t.RequiredTipCount))))
            {
                foreach (var socket in Sockets.Where(s => s.TipRackTO.Count > 0 ? s.TipRackTO.All(t => t.IsValid() && !(t.AvailableTipCount < t.RequiredTipCount)) : false))
                {
                    socket.IsLoaded = true;
                }
            }
            // The message logic for the given socket matches ValidateLoaded.
            if (socketTO.TipRackTO.Count > 0)
            {
                if (!socketTO.TipRackTO.FirstOrDefault().IsLoaded)
                {
                    if (socketTO.TipRackTO.FirstOrDefault().Positions.Any(p => p.IsTipAvailable))
                    {
                        var message = new RalsatraMessage(MessageKeys.QCHT_TipRack_LoadTip_msg, socketTO.TipRackTO.FirstOrDefault().Name);
                        var errors = new ValidationResults();
                        var result = new ValidationResult(message, socketTO.TipRackTO.FirstOrDefault(), "OnPropertyChanged", null, null);
                        errors.AddResult(result);
                        socketTO.TipRackTO.FirstOrDefault().SetExternalValidationResult(this, errors);
                        return;
                    }
                }

                socketTO.TipRackTO.FirstOrDefault().SetExternalValidationResult(this, null);
            }
        }

        private void RemoveHandlerTipRackTO(SocketTO socket)
        {
            foreach (var tipRack in socket.TipRackTO)
            {
                tipRack.PropertyChanged -= TipRack_PropertyChanged;
            }
        }

        /// <summary>
        /// Only tubes on the socket's adapter are watched; a socket without an adapter gets no tube
        /// handlers.
        /// </summary>
        private void AddHandlerTubeTO(SocketTO socket)
        {
            foreach (var tube in socket.AdapterTO.Tubes)
            {
                tube.PropertyChanged += Tube_PropertyChanged;
            }
        }

        /// <summary>
        /// Recomputes the selected socket's tube state on any tube change. Selecting a tube also
        /// makes it the selected liquid.
        /// </summary>
        private void Tube_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var socketTO = Sockets.Where(s => s.IsSelected).FirstOrDefault();
            LoadTubeSocket(socketTO);

            if (e.PropertyName == PropertyHelper.GetPropertyName<TubeTO>(t => t.SelectedTube))
            {
                // The sender is cast to TubeTO because this handler is attached only to adapter
                // tubes.
                SelectedLiquid = (TubeTO)sender;
            }
        }

        /// <summary>
        /// Static because it uses only the given socket. It is a no-op without an adapter or tubes.
        /// </summary>
        private static void LoadTubeSocket(SocketTO socketTO)
        {
            if (socketTO.AdapterTO != null && socketTO.AdapterTO.Tubes.Count > 0)
            {
                // Calibration is tested inside the lambda, which on a non-empty tube list gives
                // the same result as testing it once.
                socketTO.IsLoaded = socketTO.AdapterTO.Tubes.All(t => t.IsValid() && socketTO.IsSocketCalibrated);
            }
        }

        private void RemoveHandlerTubeTO(SocketTO socket)
        {
            foreach (var tube in socket.AdapterTO.Tubes)
            {
                tube.PropertyChanged -= Tube_PropertyChanged;
            }
        }

        /// <summary>
        /// Wells are watched only on Plate sockets, and only on the first plate of the socket and
        /// the first plate of its adapter.
        /// </summary>
        private void AddHandlerForPlateWells(SocketTO socket)
        {
            // Other socket types rely on the plate-level handlers from AddHandlerPlateTO.
            if (socket.SocketType == SocketType.Plate)
            {
                if (socket.PlateTO.FirstOrDefault() != null)
                {
                    foreach (var well in socket.PlateTO.FirstOrDefault().Wells)
                    {
                        well.PropertyChanged += PlateWells_PropertyChanged;
                    }
                }

                if (socket.AdapterTO != null && socket.AdapterTO.PlateTO.FirstOrDefault() != null)
                {
                    foreach (var well in socket.AdapterTO.PlateTO.FirstOrDefault().Wells)
                    {
                        well.PropertyChanged += PlateWells_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Every plate on the socket and on its adapter is watched, unlike the wells, where only
        /// first plates are watched.
        /// </summary>
        private void AddHandlerPlateTO(SocketTO socket)
        {
            foreach (var plate in socket.PlateTO)
            {
                plate.PropertyChanged += Plate_PropertyChanged;
            }

            if (socket.AdapterTO != null)
            {
                foreach (var plate in socket.AdapterTO.PlateTO)
                {
                    plate.PropertyChanged += Plate_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// A plate change recomputes the loaded state of the selected socket, not necessarily the
        /// plate's own socket.
        /// </summary>
        private void Plate_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var socketTO = Sockets.Where(s => s.IsSelected).FirstOrDefault();
            LoadPlateSocket(socketTO);
        }

        /// <summary>
        /// Well changes use the same recomputation as plate changes, also on the selected socket.
        /// </summary>
        private void PlateWells_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var socketTO = Sockets.Where(s => s.IsSelected).FirstOrDefault();
            LoadPlateSocket(socketTO);
        }

        /// <summary>
        /// The three blocks below run one after another. A later block can overwrite the IsLoaded
        /// that an earlier one gave the same socket.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM : required")]
        private void LoadPlateSocket(SocketTO socketTO)
        {
            // In the QC workflow a socket with more than one name occupies several positions.
            // Every socket sharing any of those names gets the same loaded state from the adapter
            // plates, or from the socket's own plates when there is no adapter.
            if (socketTO.SocketName.Count > 1 && ConfigurationManager.AppSettings[ModuleNameType.DraviTecName.ToString()] == ApplicationConstants.QcWorkflow)
            {
                //enable socket plate2 in case of Plate holder equal to socket occupies 2 sockets
                var linkedSockets = Sockets.Where(s => s.SocketName.Any(s1 => socketTO.SocketName.Any(s2 => s2 == s1))).ToList();

                // The linked set includes socketTO itself, since it shares all of its own names.
                foreach (var item in linkedSockets)
                {
                    // An adapter with an empty plate list counts as valid here, because All over
                    // an empty list is true. Only calibration then decides.
                    item.IsLoaded = (socketTO.AdapterTO != null ? socketTO.AdapterTO.PlateTO.All(t => t.IsValid()) : socketTO.PlateTO.All(t => t.IsValid())) && socketTO.IsSocketCalibrated;
                }
            }

            // Applies to plate holders in QC and to every socket in HT. Adapter plates take
            // priority only when the adapter has at least one plate.
            if ((ConfigurationManager.AppSettings[ModuleNameType.DraviTecName.ToString()] == ApplicationConstants.QcWorkflow && socketTO.SocketType == SocketType.PlateHolder) || ConfigurationManager.AppSettings[ModuleNameType.DraviTecName.ToString()] == ApplicationConstants.HtWorkflow)
            {
                if (socketTO.AdapterTO != null && socketTO.AdapterTO.PlateTO != null && socketTO.AdapterTO.PlateTO.Count > 0)
                {
                    socketTO.IsLoaded = socketTO.AdapterTO.PlateTO.All(t => t.IsValid()) && socketTO.IsSocketCalibrated;
                }
                else
                {
                    socketTO.IsLoaded = socketTO.PlateTO.All(t => t.IsValid()) && socketTO.IsSocketCalibrated;
                }
            }

            // For QC Plate sockets, validity is judged well by well on the first plate, overriding
            // any plate-level result above. For example, a socket named A1 and B1 gets its linked
            // value from the first block, and then this block sets it again.
            if (socketTO.SocketType == SocketType.Plate && ConfigurationManager.AppSettings[ModuleNameType.DraviTecName.ToString()] == ApplicationConstants.QcWorkflow)
            {
                if (socketTO.AdapterTO != null && socketTO.AdapterTO.PlateTO != null && socketTO.AdapterTO.PlateTO.Count > 0)
                {
                    socketTO.IsLoaded = socketTO.AdapterTO.PlateTO.FirstOrDefault().Wells.All(t => t.IsValid()) && socketTO.IsSocketCalibrated;
                }
                else
                {
                    socketTO.IsLoaded = socketTO.PlateTO.FirstOrDefault().Wells.All(t => t.IsValid()) && socketTO.IsSocketCalibrated;
                }
            }
        }

        /// <summary>
        /// Detaches plate handlers from the socket's own plates.
        /// </summary>
        private void RemoveHandlerPlateTO(SocketTO socket)
        {
            foreach (var plate in socket.PlateTO)
            {
                plate.PropertyChanged -= Plate_PropertyChanged;
            }
        }

        /// <summary>
        /// Detaches well handlers from the first plate of the socket.
        /// </summary>
        private void RemoveHandlerForPlateWells(SocketTO socket)
        {
            if (socket.PlateTO.FirstOrDefault() != null)
            {
                foreach (var well in socket.PlateTO.FirstOrDefault().Wells)
                {
                    well.PropertyChanged -= PlateWells_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Handles two socket properties: IsSelected, which rewrites the selection, and
        /// IsSocketCalibrated, which recomputes the loaded state of the sender itself.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM : required")]
        private void Socket_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var socket = sender as SocketTO;
            if (e.PropertyName == PropertyHelper.GetPropertyName<SocketTO>(s => s.IsSelected))
            {
                // Socket_PropertyChanged is detached from every socket first, so the IsSelected
                // writes below do not call back into this handler. AddHandler at the end
                // re-attaches it.
                RemoveHandler();
                // Captured before the loops below overwrite IsSelected on the sockets, including
                // this one.
                var isSocketChecked = socket.IsSelected;
                if (this.SocketAdapter != null)
                {
                    // An adapter with a Y extension spans two rows, so sockets are selected in
                    // pairs. Without an adapter or extension, one socket is selected.
                    if (this.SocketAdapter.SocketExtensionY > 0)
                    {
                        if (socket != null)
                        {
                            SelectedSocket = socket;
                            // Only the first name of each socket is compared. A1 selects A1 and
                            // B1; B1 selects B1 and C1; C1 also selects B1 and C1. All others are
                            // cleared, whether the event was a selection or a deselection.
                            if (SelectedSocket.SocketName[0].Equals(SocketName.A1))
                            {
                                foreach (var tempSocket in Sockets)
                                {
                                    if (tempSocket.SocketName[0].Equals(SocketName.A1))
                                    {
                                        tempSocket.IsSelected = true;
                                    }
                                    else if (tempSocket.SocketName[0].Equals(SocketName.B1))
                                    {
                                        tempSocket.IsSelected = true;
                                    }
                                    else
                                    {
                                        tempSocket.IsSelected = false;
                                    }
                                }
                            }
                            else if (SelectedSocket.SocketName[0].Equals(SocketName.B1))
                            {
                                // B1 pairs downward with C1.
                                foreach (var tempSocket in Sockets)
                                {
                                    if (tempSocket.SocketName[0].Equals(SocketName.B1))
                                    {
                                        tempSocket.IsSelected = true;
                                    }
                                    else if (tempSocket.SocketName[0].Equals(SocketName.C1))
                                    {
                                        tempSocket.IsSelected = true;
                                    }
                                    else
                                    {
                                        tempSocket.IsSelected = false;
                                    }
                                }
                            }
                            else if (SelectedSocket.SocketName[0].Equals(SocketName.C1))
                            {
                                // C1 pairs upward with B1, the same pair as for B1, because there
                                // is no row beyond C.
                                foreach (var tempSocket in Sockets)
                                {
                                    if (tempSocket.SocketName[0].Equals(SocketName.B1))
                                    {
                                        tempSocket.IsSelected = true;
                                    }
                                    else if (tempSocket.SocketName[0].Equals(SocketName.C1))
                                    {
                                        tempSocket.IsSelected = true;
                                    }
                                    else
                                    {
                                        tempSocket.IsSelected = false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Adapter present but without a Y extension: single selection.
                        SocketSelectionForCircularPlates(socket, isSocketChecked);
                    }
                }
                else
                {
                    // No adapter: single selection as well.
                    SocketSelectionForCircularPlates(socket, isSocketChecked);
                }

                // Selecting a socket with adapter tubes makes its first tube the selected liquid.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.Tubes.Count > 0)
                {
                    SelectedLiquid = SelectedSocket.AdapterTO.Tubes.FirstOrDefault();
                }

                // Re-attaches all handlers against the current contents, so items added or
                // replaced since the last attach are watched from now on.
                AddHandler();
            }

            // Calibration changes recompute the sender socket, not the selected one.
            if (e.PropertyName == PropertyHelper.GetPropertyName<SocketTO>(s => s.IsSocketCalibrated))
            {
                // A plate-and-tube holder is recomputed both ways; the tube result is applied
                // last.
                if (socket.SocketType == SocketType.PlateTubeHolder)
                {
                    LoadPlateSocket(socket);
                    LoadTubeSocket(socket);
                }
                else
                {
                    // Otherwise only the first matching content kind is recomputed: adapter tubes,
                    // then adapter plates, then own plates, then tip racks.
                    if (socket.AdapterTO != null && socket.AdapterTO.Tubes != null && socket.AdapterTO.Tubes.Count > 0)
                    {
                        LoadTubeSocket(socket);
                    }
                    else if (socket.AdapterTO != null && socket.AdapterTO.PlateTO != null && socket.AdapterTO.PlateTO.Count > 0)
                    {
                        LoadPlateSocket(socket);
                    }
                    else if (socket.PlateTO != null && socket.PlateTO.Count > 0)
                    {
                        LoadPlateSocket(socket);
                    }
                    else if (socket.TipRackTO != null && socket.TipRackTO.Count > 0)
                    {
                        LoadTipRackSocket(socket);
                    }
                }
            }
        }

        /// <summary>
        /// To remove and add handlers
        /// </summary>
        public void RemoveAndAddHandlers()
        {
            // Detaches before attaching so existing items are not subscribed twice. Newly added
            // items get their handlers at this point.
            RemoveHandler();
            AddHandler();
        }

        /// <summary>
        /// Handles the socket selection when the adapter has no Y extension.
        /// </summary>
        /// <param name="socket"></param>
        private void SocketSelectionForCircularPlates(SocketTO socket, bool checkSocketSelection)
        {
            // A null sender changes nothing.
            if (socket != null)
            {
                SelectedSocket = socket;
                // Every socket is cleared first, so at most the chosen socket ends up selected.
                foreach (var tmpSocket in Sockets)
                {
                    tmpSocket.IsSelected = false;
                }

                // First selection since construction or ResetSelections. The socket takes the
                // event's value, and the flag records it.
                if (!_isSocketSelected)
                {
                    socket.IsSelected = checkSocketSelection;
                    _isSocketSelected = checkSocketSelection;
                    // A Waste socket stays selected even when the event was a deselection, while
                    // the flag keeps the event's value.
                    if (SelectedSocket.SocketName.FirstOrDefault().Equals(SocketName.Waste))
                    {
                        SelectedSocket.IsSelected = true;
                    }
                }
                else
                {
                    // Once the flag is set, the sender is selected again even when the event was a
                    // deselection. For example, unchecking B1 after A1 was chosen leaves B1
                    // selected.
                    if (SelectedSocket != null)
                        SelectedSocket.IsSelected = true;
                }
            }
        }
        #endregion

        #region [ Overrides ]
        /// <summary>
        /// Returns the base Clone result cast to this type.
        /// </summary>
        public WorkTableTO DeepClone()
        {
            return (WorkTableTO)Clone();
        }

        /// <summary>
        /// Same cast over the base clone that leaves out persistence information.
        /// </summary>
        public WorkTableTO DeepCloneWithoutPersistenceInformation()
        {
            return (WorkTableTO)CloneWithoutPersistenceInformation();
        }
        #endregion
    }
}
