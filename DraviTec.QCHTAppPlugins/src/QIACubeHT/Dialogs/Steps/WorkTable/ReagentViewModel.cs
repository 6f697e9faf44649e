#pragma warning disable 1591    // we want to ignore non-documented stuff
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;

using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.PlateControls;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.CommonDialogs;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
#endregion Using Directives

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// Represents the ViewModel for the Worktable
    /// </summary>
    public class ReagentViewModel : ViewModelBase, IReagentViewModel
    {
        #region Private Variables
        /// <summary>
        /// Container containing the reagent information
        /// </summary>
        private DraviTec.CoreApp.Controls.TransferObject.PlateControl.TroughAdapterTO reagentTroughtAssignment;

        /// <summary>
        /// Worktable transfer object
        /// </summary>        
        private WorkTableTO worktable;

        /// <summary>
        /// Core Engine adapter data
        /// </summary>        

        private Adapter coreEngineAdapter;

        /// <summary>
        /// Used for Core Engine adapter DB
        /// </summary>
        private ICoreEngineLabwareManagementProxy coreEngineAdapterService;

        /// <summary>
        /// Original x position of the element
        /// </summary>
        private double originX;

        /// <summary>
        /// Original y position of the element
        /// </summary>
        private double originY;

        /// <summary>
        /// Controller instance for QIACubeHT
        /// </summary>
        private IQIACubeHTController controller;

        #endregion

        /// <summary>
        /// Initializes a new instance of Reagents in Worktable selections class
        /// </summary>
        /// <param name="container">Instance of the IUnityContainer</param>
        public ReagentViewModel(IUnityContainer container)
            : base(container)
        {
            this.CreateLocalCommands();
            // Starts as an empty Adapter so the property is never null before the first activation
            // replaces it.
            this.CoreEngineAdapter = new Adapter();
            this.DisplayName = Resources.Labels.DisplayName_Reagent_Worktable;
        }
        #region Methods

        /// <summary>
        /// OnPrepare action
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// OnActivate action
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // The trough list is rebuilt from the adapter database each time the step is
            // activated. Worktable must already be set here, because ConvertData reads its
            // selected socket.
            this.ConvertData();
        }

        /// <summary>
        /// OnRelease action
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the Core Engine labware data
        /// </summary>
        public Adapter CoreEngineAdapter
        {
            get
            {
                return this.coreEngineAdapter;
            }

            set
            {
                if (this.coreEngineAdapter != value)
                {
                    this.coreEngineAdapter = value;
                }
            }
        }

        /// <summary>
        /// Gets the service for the CoreEngine Labware db
        /// </summary>
        private ICoreEngineLabwareManagementProxy CoreEngineLabwareService
        {
            get
            {
                // The proxy is resolved from the container on first use and then reused for the
                // life of this view model.
                if (this.coreEngineAdapterService == null)
                {
                    this.coreEngineAdapterService = this.Container.Resolve<ICoreEngineLabwareManagementProxy>();
                }

                return this.coreEngineAdapterService;
            }
        }

        /// <summary>
        /// Gets or sets the x position of the element relative to origin
        /// This is used for drag and drop of elements along x-axis.
        /// </summary>
        public virtual double OriginX
        {
            get
            {
                return this.originX;
            }

            set
            {
                this.originX = value;
            }
        }

        /// <summary>
        /// Gets or sets the y position of the element relative to origin
        /// This is used for drag and drop of elements along y-axis.
        /// </summary>
        public virtual double OriginY
        {
            get
            {
                return this.originY;
            }

            set
            {
                this.originY = value;
            }
        }

        /// <summary>
        /// Gets the selected socket in the worktable
        /// </summary>
        public SocketTO SelectedSocket
        {
            get
            {
                // Gives null when no socket is selected. If several are flagged as selected, the
                // first in Sockets order is used.
                return Worktable.Sockets.Where(c => c.IsSelected == true).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the name of the selected socket 
        /// </summary>
        public string SelectedSocketName
        {
            get
            {
                // Only the first entry of the socket's SocketName collection is named.
                // Enum.GetName returns null for a value not defined in SocketName.
                return Enum.GetName(typeof(SocketName), this.SelectedSocket.SocketName.FirstOrDefault());
            }
        }

        /// <summary>
        /// Gets or Sets the worktable Transfer object data
        /// </summary>
        public WorkTableTO Worktable
        {
            get
            {
                return this.worktable;
            }

            set
            {
                // Both visibility flags are computed from the worktable, so their change
                // notifications are raised here as well.
                this.worktable = value;
                this.OnPropertyChanged("Worktable");
                this.OnPropertyChanged("IsVisibleReagentTroughLabware");
                this.OnPropertyChanged("IsVisibleReagentTroughAdapter");
            }
        }

        /// <summary>
        /// Gets the labware
        /// </summary>
        public string Labware
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets DetectedVolume in Microlitre
        /// </summary>
        public string DetectedVolume
        {
            get
            {
                return StringFormatter.Format(CultureInfo.CurrentCulture, Resources.Labels.ReagentBlockLiqiudVolume);
            }
        }

        /// <summary>
        /// Gets the visibility of Reagent Trough Control for DraviTec Labware   
        /// </summary>
        public bool IsVisibleReagentTroughLabware
        {
            get
            {
                if (string.IsNullOrEmpty(this.Labware))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets the visibility of Reagent Trough Control for DraviTec Adapter  
        /// </summary>
        public bool IsVisibleReagentTroughAdapter
        {
            get
            {
                if (this.SelectedSocket.AdapterTO != null)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the controller instance for device communication
        /// </summary>
        public IQIACubeHTController Controller
        {
            get
            {
                return this.controller;
            }

            set
            {
                this.controller = value;
            }
        }

        /// <summary>
        /// Gets or sets the reagentTroughtAssignment
        /// </summary>       
        public DraviTec.CoreApp.Controls.TransferObject.PlateControl.TroughAdapterTO InputTroughAssignment
        {
            get
            {
                return this.reagentTroughtAssignment;
            }

            set
            {
                // Notifies only when the reference changes. ConvertData always assigns a new
                // instance, so the view refreshes on every activation.
                if (this.reagentTroughtAssignment != value)
                {
                    this.reagentTroughtAssignment = value;
                    this.OnPropertyChanged("InputTroughAssignment");
                }
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Create local command actions
        /// </summary>
        private void CreateLocalCommands()
        {
        }

        /// <summary>
        /// Re evaluate the commands can execute on property changed
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion
        #region Private Method

        /// <summary>
        /// Converts the Core Engine Labware data to transfer object based on the selected socket
        /// </summary>
        private void ConvertData()
        {
            // The adapter definition is looked up by the id stored on the socket. Its AdapterId is
            // then used to filter the combination positions below.
            this.CoreEngineAdapter = Worktable.SelectedSocket.AdapterTO != null
                ? this.CoreEngineLabwareService.GetAdapterFromDB(Worktable.SelectedSocket.AdapterTO.AdapterId)
                : new Adapter();

            this.InputTroughAssignment = new TroughAdapterTO();

            this.InputTroughAssignment.TroughAdapterSummaryTO.Clear();
                       
            // The extended layout is used when any combination position for this adapter is
            // flagged extended. Otherwise every tube is drawn at its own size.
            if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.AdapterCombination.Positions.Any(x => x.IsExtended == true && x.AdapterId == this.CoreEngineAdapter.AdapterId))
            {
                this.ExtendedTrough();
            }
            else
            {                
                this.NotExtendedTrough();
            }            
        }

        private void NotExtendedTrough()
        {
            foreach (Tube tube in this.CoreEngineAdapter.Tubes)
            {
                TroughControlTO troughSummaryTO = new TroughControlTO();

                troughSummaryTO.TroughWidth = tube.ExtendX;
                troughSummaryTO.TroughHeight = tube.ExtendY;
                troughSummaryTO.TroughName = tube.Position.Label;
                troughSummaryTO.IsShowToolTip = true;
                troughSummaryTO.TroughBackgroundColor = System.Windows.Media.Colors.White;

                if (this.SelectedSocket.AdapterTO != null)
                {
                    // A tube with the same label on the socket's adapter greys out that trough.
                    // Troughs with no matching tube stay white.
                    TubeTO absentTube = this.SelectedSocket.AdapterTO.Tubes.Where(x => x.Position.Label == tube.Position.Label).FirstOrDefault();

                    if (absentTube != null)
                    {
                        troughSummaryTO.TroughBackgroundColor = System.Windows.Media.Colors.LightGray;
                    }
                }

                // PosX is shifted to the trough centre only when it is positive. For example, PosX
                // 10 with ExtendX 8 gives 14, but PosX 0 stays 0 rather than 4. PosY is always
                // shifted: PosY 5 with ExtendY 6 gives 8.
                double posX = 0;
                if (tube.Position.PosX > 0)
                {
                    posX = tube.Position.PosX + (tube.ExtendX / 2);
                }

                double posY = tube.Position.PosY + (tube.ExtendY / 2);

                troughSummaryTO.TroughPosition = new Position(){ PosX = posX, PosY = posY };

                // Every trough is tagged as output and read-only, so the control only displays
                // them.
                troughSummaryTO.Legend = OrderType.Output;
                troughSummaryTO.IsExtended = false;
                troughSummaryTO.IsReadOnly = true;

                this.InputTroughAssignment.TroughAdapterSummaryTO.Add(troughSummaryTO);
            }
        }

        private void ExtendedTrough()
        {
            foreach (Tube tube in this.CoreEngineAdapter.Tubes)
            {
                // IndexOf returns the first equal entry, so a tube listed twice would be paired
                // with the neighbour of its first occurrence.
                int indexOfTube = this.CoreEngineAdapter.Tubes.IndexOf(tube);

                Tube nextTube = null;
                // The last tube has no successor, so nextTube stays null for it.
                if (this.CoreEngineAdapter.Tubes.Count > (indexOfTube + 1))
                {
                    nextTube = (Tube)this.CoreEngineAdapter.Tubes[indexOfTube + 1];
                }

                TroughControlTO troughSummaryTO = new TroughControlTO();
                troughSummaryTO.IsShowToolTip = true;
                troughSummaryTO.TroughBackgroundColor = System.Windows.Media.Colors.White;
                troughSummaryTO.Legend = OrderType.Output;

                // The position is matched on both label and adapter id, so positions belonging to
                // other adapters in the combination are ignored. The first match wins.
                TroughPosition pos = this.SelectedSocket.AdapterTO.AdapterCombination.Positions.Where(x => x.PositionLabel == tube.Position.Label && x.AdapterId == CoreEngineAdapter.AdapterId).FirstOrDefault();

                if (pos != null && pos.IsExtended)
                {
                    // An extended trough covers this tube and the next one. Width is the sum of
                    // both, for example 8 + 8 = 16, and height comes from the next tube. The
                    // centre, however, is still computed from this tube's own extent.
                    troughSummaryTO.TroughWidth = tube.ExtendX + nextTube.ExtendX;
                    troughSummaryTO.TroughHeight = nextTube.ExtendY;
                    troughSummaryTO.TroughName = tube.Position.Label;

                    troughSummaryTO.IsExtended = pos.IsExtended;

                    double posX = 0;
                    if (tube.Position.PosX > 0)
                    {
                        posX = tube.Position.PosX + (tube.ExtendX / 2);
                    }

                    double posY = tube.Position.PosY + (tube.ExtendY / 2);

                    troughSummaryTO.TroughPosition = new Position() { PosX = posX, PosY = posY };

                }
                else
                {
                    // Positions that are not extended are drawn exactly as in NotExtendedTrough.
                    troughSummaryTO.TroughWidth = tube.ExtendX;
                    troughSummaryTO.TroughHeight = tube.ExtendY;
                    troughSummaryTO.TroughName = tube.Position.Label;

                    double posX = 0;
                    if (tube.Position.PosX > 0)
                    {
                        posX = tube.Position.PosX + (tube.ExtendX / 2);
                    }

                    double posY = tube.Position.PosY + (tube.ExtendY / 2);

                    troughSummaryTO.TroughPosition = new Position() { PosX = posX, PosY = posY };

                }

                if (this.SelectedSocket.AdapterTO != null)
                {
                    TubeTO absentTube = this.SelectedSocket.AdapterTO.Tubes.Where(x => x.Position.Label == tube.Position.Label).FirstOrDefault();

                    if (absentTube != null)
                    {
                        troughSummaryTO.TroughBackgroundColor = System.Windows.Media.Colors.LightGray;
                    }
                }

                troughSummaryTO.IsReadOnly = true;

                // Tubes whose label has no position for this adapter in the combination are left
                // out entirely. NotExtendedTrough, by contrast, adds every tube.
                if (pos != null)
                {
                    this.InputTroughAssignment.TroughAdapterSummaryTO.Add(troughSummaryTO);
                }
            }
        }
        #endregion
    }
}
#pragma warning restore 1591    // we want to ignore non-documented stuff
