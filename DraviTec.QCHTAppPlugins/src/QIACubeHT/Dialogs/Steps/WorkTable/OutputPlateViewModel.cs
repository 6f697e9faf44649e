/*
 * Drives the worktable output-plate step. On activation it loads the output plate and its
 * assignment data from the controller, sizes a grid from the largest well row and column, and
 * builds a well target list for display. Most other properties are computed on each read from the
 * socket in Worktable whose IsSelected flag is set. They choose labels and visibility by socket
 * type, by whether the first socket name is S4, and by whether an adapter carrying plates or tubes
 * is present. Worktable and Controller must be set, and one socket selected, before activation or
 * any socket-derived read.
 */
using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using OMWorktable = DraviTec.Common.ObjectModel.Worktable;
using OMDataType = DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
	public class OutputPlateViewModel : ViewModelBase, IOutputPlateViewModel
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="OutputPlateViewModel"/> class
		/// </summary>
		/// <param name="container">Unity container instance</param>
		public OutputPlateViewModel(Unity.IUnityContainer container)
			: base(container)
		{
			CreateLocalCommands();

			DisplayName = Labels.DisplayName_OutputPlate_Worktable;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Common logic prior to the Activate phase of Prism navigation.
		/// This method should always be called at the start of the overriden <c>method</c>.
		/// </summary>
		protected override void OnPrepare()
		{
			base.OnPrepare();
		}

		/// <summary>
		/// Common logic during the Activate phase of Prism navigation.
		/// This method should always be called at the start of the overriden <c>method</c>.
		/// </summary>
		protected override void OnActivate()
		{
			base.OnActivate();

			// The output plate starts enabled and is turned off only when the selected socket's
			// first name is S4. The backing field is written directly, so no change notification
			// for IsVisibleOutputPlate is raised here.
			_isEnableOutputPlate = true;
            if (SelectedSocket.SocketName.FirstOrDefault() == OMDataType.SocketName.S4)
            {
                _isEnableOutputPlate = false;
            }
            
            _targetList = new WellTargetSummaryTO();
            
            // Max throws on an empty sequence, so the loaded plate must have at least one well.
            // For example, if the highest column is 12 and the highest row is 8, the grid is 12
            // columns by 8 rows.
            _outputPlate = Controller.LoadOutputPlate();
            
            ColShapesOutput = _outputPlate.Wells.Select(x => x.Position.Column).Max();
            
            RowShapesOutput = _outputPlate.Wells.Select(x => x.Position.Row).Max();

            // Replaces the summary created above with a freshly filled one and announces it.
            ConvertOutputData();

        }

        /// <summary>
        /// Common logic for releasing the ViewModel during Prism navigation.
        /// This method should always be called at the start of the overriden <c>method</c>.
        /// </summary>
        protected override void OnRelease()
		{
			base.OnRelease();
		}
		#endregion

		#region Properties

        /// <summary>
        /// Row and column setters raise a change only when the value actually differs.
        /// </summary>
        public int RowShapesOutput
        {
            get { return _rowShapesOutput; }
            set
            {
                if (_rowShapesOutput != value)
                {
                    _rowShapesOutput = value;
                    base.OnPropertyChanged(() => this.RowShapesOutput);
                }
            }
        }
        public int ColShapesOutput
        {
            get { return _colShapesOutput; }
            set
            {
                if (_colShapesOutput != value)
                {
                    _colShapesOutput = value;
                    base.OnPropertyChanged(() => this.ColShapesOutput);
                }
            }
        }
        public WellTargetSummaryTO OutputTargetList
        {
            get { return _targetList; }
            set
            {
                // A null assignment is ignored and the previous list is kept.
                if (value != null)
                {
                    _targetList = value;
                    base.OnPropertyChanged(() => this.OutputTargetList);
                }
            }
        }
        public SocketTO SelectedSocket
        {
            // Re-queried on every read and null when no socket is selected. Each getter below
            // dereferences it directly, so they rely on a selection existing.
            get { return Worktable.Sockets.Where(c => c.IsSelected).FirstOrDefault(); }
        }

        public bool IsVisibleOutputLabware
        {
            get 
            {
                // Visible whenever Labware resolves to a non-empty name.
                return !string.IsNullOrEmpty(Labware);
            }
        }
        public bool IsVisibleOutputAdapter
        {
            get
            {
                // An attached adapter shows on any socket except S4. On S4, a PlateAdaptor socket
                // type alone is enough, whether or not an adapter object exists.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.SocketName.FirstOrDefault() != OMDataType.SocketName.S4)
                {
                    return true;
                }
                else if (SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor
                    && SelectedSocket.SocketName.FirstOrDefault() == OMDataType.SocketName.S4)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CN : required for different cases for plate name")]
        public string PlateName
        {
            get
            {
                // Checks run in a fixed order: adapter plates, then adapter tubes, then the S4
                // case, then the socket's own plates. A plate "P96" on adapter "A1" gives "P96 on
                // A1".
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.PlateTO != null && SelectedSocket.AdapterTO.PlateTO.Count > 0
                    && SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor)
                {
                    return SelectedSocket.AdapterTO.PlateTO.Select(p => p.Name).FirstOrDefault() + " on " + SelectedSocket.AdapterTO.Name;
                }

                // Tubes are only null-checked here. An empty tube list makes the first name null,
                // leaving " on " followed by the adapter name.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.Tubes != null
                    && SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor)
                {
                    return SelectedSocket.AdapterTO.Tubes.Select(t => t.Name).FirstOrDefault() + " on " + SelectedSocket.AdapterTO.Name;
                }
                
                if (SelectedSocket.PlateTO.Count > 0 && SelectedSocket.SocketName.FirstOrDefault() == OMDataType.SocketName.S4) 
                {
                    // On S4 the plate name is wrapped in the localized output-plate-type pattern,
                    // formatted with the current culture.
                    return StringFormatter.Format(CultureInfo.CurrentCulture, Labels.QCHT_Worktable_OutputPlateType_lbl, 
                        SelectedSocket.PlateTO.Select(l => l.Name).FirstOrDefault());
                }

                // Yields null when the socket has no plates.
                return SelectedSocket.PlateTO.Select(l => l.Name).FirstOrDefault();
            }
        }
        public string Labware
        {
            get
            {
                // Uses the same precedence as PlateName, but without the " on " suffix or S4
                // formatting.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.PlateTO != null && SelectedSocket.AdapterTO.PlateTO.Count > 0
                   && SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor)
                {
                    return SelectedSocket.AdapterTO.PlateTO.Select(p => p.Name).FirstOrDefault();
                }

                else if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.Tubes != null
                   && SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor)
                {
                    return SelectedSocket.AdapterTO.Tubes.Select(t => t.Name).FirstOrDefault();
                }

                return SelectedSocket.PlateTO.Select(l => l.Name).FirstOrDefault();
            }
        }

        public RalsatraObservableList<PlateTO> OutputPlateSource
        {
            get
            {
                // The adapter's plate list is preferred whenever it is non-null, even if it is
                // empty.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.PlateTO != null)
                {
                    return SelectedSocket.AdapterTO.PlateTO;
                }
                return SelectedSocket.PlateTO;
            }
        }
        public string SelectedSocketName
        {
            get
            {
                // All socket names are joined with spaces, so a socket named S3 and S4 shows as
                // "S3 S4".
                return string.Join(" ", SelectedSocket.SocketName);
            }
        }
        public string Adapter
        {
            get
            {
                // The S4 case is tested first, so it gets the fixed localized label even when an
                // adapter is attached.
                if (SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor
                  && SelectedSocket.SocketName.FirstOrDefault() == OMDataType.SocketName.S4)
                {
                    return Labels.QCHT_Worktable_Socket4OutputPlate_lbl;
                }
                else if (SelectedSocket.AdapterTO != null
                    && SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor)
                {
                     return SelectedSocket.AdapterTO.Name;
                }
                else
                    return SelectedSocket.PlateTO.Select(l => l.AdapterName).FirstOrDefault();
            }
        }
        
        public bool IsAdapterTubeOutputPlateVisible
        {
            get
            {
                // Hidden only when a PlateAdaptor socket's adapter holds at least one tube. Tubes
                // is read without a null check once an adapter exists.
                if(SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.Tubes.Count > 0
                    && SelectedSocket.SocketType == OMWorktable.SocketType.PlateAdaptor)
                {
                        return false;
                }
                return true;
            }
        }
        public WorkTableTO Worktable
        {
            get { return _worktable; }
            set 
            { 
                // Besides itself, only the plate source and socket name are announced. Other
                // socket-derived getters get no notification from this setter.
                _worktable = value;
                base.OnPropertyChanged(() => this.Worktable);
                base.OnPropertyChanged(() => this.OutputPlateSource);
                base.OnPropertyChanged(() => this.SelectedSocketName);
            }
        }
        public IQIACubeHTController Controller
        {
            get { return _controller; }
            set { _controller = value; }
        }
        public bool IsVisibleOutputPlate
        {
            get { return _isEnableOutputPlate; }
            set
            {
                if (_isEnableOutputPlate != value)
                {
                    _isEnableOutputPlate = value;
                    base.OnPropertyChanged(() => this.IsVisibleOutputPlate);
                }
            }
        }
        #endregion

        #region Methods
        private void ConvertOutputData()
        {
            // A new summary is built on each call so entries from earlier activations do not
            // accumulate.
            _targetList = new WellTargetSummaryTO();
            OutputPlateAssignmentTO outputWell = new OutputPlateAssignmentTO();
            // The controller fills the passed assignment object, and its OutputPlateItemLists is
            // then iterated.
            Controller.LoadOutputPlateTO(outputWell);
            foreach (OutputPlateItemTO _outputItem in outputWell.OutputPlateItemLists)
            {
                WellTargetTO summary = new WellTargetTO()
                {
                    Id = _outputItem.Id,
                    WellPosition = _outputItem.WellPosition,
                    OriginColumn = _outputItem.OriginColumn,
                    IsAssigned = _outputItem.OriginColumn > 0 ? true : false,
                    WellDiameter = _outputItem.WellPosition.Diameter,
                    WellToolTip = _outputItem.Name + " " + _outputItem.WellPosition.Label,
                    Legend = _outputItem.OrderType
                };
                // Adds through OutputTargetList, which returns the summary just created above.
                OutputTargetList.WellTargetSummary.Add(summary);
            }
            // A single notification is raised after the whole list is built, not one per well.
            base.OnPropertyChanged(() => this.OutputTargetList);
        }
        private void CreateLocalCommands()
        {
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion

        #region Fields
        private WorkTableTO _worktable;
        /// <summary>
        /// In the shown code, the loaded plate is used only to derive the grid's row and column
        /// counts.
        /// </summary>
        private OMWorktable.Plate _outputPlate;
        private WellTargetSummaryTO _targetList;
        private int _rowShapesOutput;
        private int _colShapesOutput;
        /// <summary>
        /// Backs IsVisibleOutputPlate. It is set in OnActivate from the selected socket's name.
        /// </summary>
        private bool _isEnableOutputPlate;
        private IQIACubeHTController _controller;
        #endregion
    }
}
