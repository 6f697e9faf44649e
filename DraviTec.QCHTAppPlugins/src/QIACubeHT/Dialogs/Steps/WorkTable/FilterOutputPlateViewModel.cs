/*
 * Drives the worktable output-plate step by exposing the sample-assay socket's adapter, labware
 * and plate list, plus a per-well summary of the output plate. On activation it asks the
 * controller for the output plate, takes the grid size from its wells, and converts the
 * controller's assignment data into well targets. On first activation it also reverses the
 * adapter's plate order and inserts a transfer-carriage entry into the plate list. Worktable and
 * Controller must both be set before activation, since nearly every getter and OnActivate read
 * them.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;

    /// <summary>
    /// This class is a view model class for Step Filter Plate in Start New Run
    /// </summary>
    public class FilterOutputPlateViewModel : ViewModelBase, IFilterOutputPlateViewModel
    {
        #region  Private Members

        /// <summary>
        /// Private instance member for TransferObject and ObjectModel 
        /// </summary>
        private WorkTableTO m_Worktable;
        /// <summary>
        /// Filled by OnActivate from the controller; while it is null, ConvertOutputData does
        /// nothing.
        /// </summary>
        private DraviTec.Common.ObjectModel.Worktable.Plate m_OutputPlate = null;

        /// <summary>
        /// Rebuilt by OnActivate and ConvertOutputData, which write the field directly and bypass
        /// the setter's null check.
        /// </summary>
        private DraviTec.CoreApp.Controls.TransferObject.PlateControl.WellTargetSummaryTO m_OutputTargetList;

        private int m_RowShapesOutput;
        private int m_ColShapesOutput;
        private IQIACubeHTController m_Controller;
        #endregion

        #region  Public Members
        public int RowShapesOutput
        {
            get
            {
                return m_RowShapesOutput;
            }
            set
            {
                // Notifies only on a real change, so setting the same dimension again raises no
                // event.
                if (m_RowShapesOutput != value)
                {
                    m_RowShapesOutput = value;
                    OnPropertyChanged("RowShapesOutput");
                }
            }
        }
        public int ColShapesOutput
        {
            get
            {
                return m_ColShapesOutput;
            }
            set
            {
                if (m_ColShapesOutput != value)
                {
                    m_ColShapesOutput = value;
                    OnPropertyChanged("ColShapesOutput");
                }
            }
        }
        public DraviTec.CoreApp.Controls.TransferObject.PlateControl.WellTargetSummaryTO OutputTargetList
        {
            get
            {
                return m_OutputTargetList;
            }
            set
            {
                // A null assignment is silently ignored, so once set this property can never be
                // cleared back to null through the setter.
                if (value != null)
                {
                    m_OutputTargetList = value;
                    OnPropertyChanged("OutputTargetList");
                }
            }
        }
        /// <summary>
        /// Gets the selected socket.
        /// </summary>
        /// <value>The selected socket.</value>
        public SocketTO SelectedSocket
        {
            get
            { 
                // Picks the first socket whose type is SampleAssay, or null if none exists; every
                // getter below dereferences it, so the worktable needs such a socket.
                return Worktable.Sockets.Where(c => c.SocketType == SocketType.SampleAssay).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the visibility for labware.
        /// </summary>
        /// <value><c>true</c> if this instance is visible labware; otherwise, <c>false</c>.</value>
        public Boolean IsVisibleOutputLabware
        {
            get
            {
                // Order matters: each check guards the next, and Labware reads the first plate's
                // name, so it is only safe once Count > 0 has passed.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.PlateTO != null &&
                    SelectedSocket.AdapterTO.PlateTO.Count > 0 && !String.IsNullOrEmpty(this.Labware))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets the visibility for adapter.
        /// </summary>
        /// <value><c>true</c> if this instance is visible adapter; otherwise, <c>false</c>.</value>
        public Boolean IsVisibleOutputAdapter
        {
            get
            {
                // True for any adapter-bearing socket whose first name is not LeftOutput, or for a
                // Carriage-type socket whose first name is LeftOutput.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.SocketName.FirstOrDefault() != SocketName.LeftOutput)
                    return true;
                else if (SelectedSocket.SocketType == SocketType.Carriage && SelectedSocket.SocketName.FirstOrDefault() == SocketName.LeftOutput)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Gets the filter plate.
        /// </summary>
        /// <value>The filter plate.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
        Justification = "CN : required for different cases for plate name")]
        public string FilterPlate
        {
            get
            {
                // Reads the last plate in the adapter's list; because OnActivate reverses that
                // list, which plate is last depends on whether activation has run.
                return SelectedSocket.AdapterTO.PlateTO.LastOrDefault().Name;
            }
        }

        /// <summary>
        /// Gets the labware.
        /// </summary>
        /// <value>The labware.</value>
        public string Labware
        {
            get
            {
                // Reads the first plate's name and throws if the adapter or its plate list is
                // missing or empty.
                return SelectedSocket.AdapterTO.PlateTO.FirstOrDefault().Name;
            }
        }

        /// <summary>
        /// Gets the plate source.
        /// </summary>
        /// <value>The plate source.</value>
        public Ralsatra.ApplicationFramework.Foundation.Utility.Collections.RalsatraObservableList<PlateTO> OutputPlateSource
        {
            get
            {
                // Uses the adapter's plates when present, otherwise the socket's own plates;
                // OnActivate inserts into whichever list this returns.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.PlateTO != null)
                    return SelectedSocket.AdapterTO.PlateTO;
                else
                    return SelectedSocket.PlateTO;
            }
        }

        /// <summary>
        /// Gets the name of the selected socket.
        /// </summary>
        /// <value>The name of the selected socket.</value>
        public string SelectedSocketName
        {
            get
            {
                // Joins every socket name with a bare comma, so a socket with two names yields
                // "first,second" with no space.
                return String.Join(",", SelectedSocket.SocketName.ToArray());
            }
        }

        /// <summary>
        /// Gets the adapter.
        /// </summary>
        /// <value>The adapter.</value>
        public string Adapter
        {
            get
            {
                return SelectedSocket.AdapterTO.Name;
            }
        }

        /// <summary>
        /// Determines whether [is adapter tube output plate visible].
        /// </summary>
        public Boolean IsAdapterTubeOutputPlateVisible
        {
            get
            {
                // Hidden only when a Carriage-type socket carries an adapter holding at least one
                // tube; otherwise visible.
                if (SelectedSocket.AdapterTO != null && SelectedSocket.AdapterTO.Tubes.Count > 0 &&
                                    SelectedSocket.SocketType == SocketType.Carriage)
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Gets or sets the worktable.
        /// </summary>
        /// <value>The worktable.</value>
        public WorkTableTO Worktable
        {
            get
            {
                return m_Worktable;
            }
            set
            {
                // Assigns and notifies unconditionally, even when the same worktable is set again.
                m_Worktable = value;
                OnPropertyChanged("Worktable");
                OnPropertyChanged("RowShapes");
                OnPropertyChanged("ColShapes");
            }
        }

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>The controller.</value>
        public IQIACubeHTController Controller
        {
            get
            {
                return m_Controller;
            }
            set
            {
                // Must be set before activation, because OnActivate and ConvertOutputData call
                // into it.
                m_Controller = value;
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Convert output data.
        /// </summary>
        private void ConvertOutputData()
        {
            if (m_OutputPlate == null)
                return;

            m_OutputTargetList = new DraviTec.CoreApp.Controls.TransferObject.PlateControl.WellTargetSummaryTO();
            OutputPlateAssignmentTO CompletedPlateAssignmentTO = new OutputPlateAssignmentTO();
            // The controller fills the freshly created assignment object; its item list is then
            // mapped one-to-one onto well targets.
            Controller.LoadOutputPlateTO(CompletedPlateAssignmentTO);
            //Convert From OutputPlateItemTO to WellTargetTO
            foreach (OutputPlateItemTO item in CompletedPlateAssignmentTO.OutputPlateItemLists)
            {
                var wellTarget = new WellTargetTO();
                wellTarget.Id = item.Id;
                wellTarget.WellPosition = item.WellPosition;
                wellTarget.OriginColumn = item.OriginColumn;
                // A well counts as assigned only when its origin column is positive, e.g.
                // OriginColumn 3 gives true and 0 gives false.
                wellTarget.IsAssigned = (item.OriginColumn > 0 ? true : false);
                wellTarget.WellDiameter = item.WellPosition.Diameter;
                // The tooltip joins item name and well label with a hyphen, e.g. name "S1" and
                // label "A1" give "S1-A1".
                wellTarget.WellToolTip = item.Name + "-" + item.WellPosition.Label;
                wellTarget.Legend = item.OrderType;
                m_OutputTargetList.WellTargetSummary.Add(wellTarget);
            }

            // Needed because the list was replaced through the field, so the setter's notification
            // never fired.
            this.OnPropertyChanged("OutputTargetList");
        }
        #endregion

        #region  Commands
        private void CreateLocalCommands()
        {
        }
        #endregion

        #region  Relay Handlers
        /// <summary>
        /// Common test whether reevaluate commands CanExecute or not
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }
        #endregion

        #region  Constructor

        public FilterOutputPlateViewModel(IUnityContainer container)
            : base(container)
        {
            CreateLocalCommands();
            // The step's display name comes from the localized resource labels.
            base.DisplayName = Resources.Labels.DisplayName_OutputPlate_Worktable;
        }
        #endregion

        #region  States

        /// <summary>
        ///  Pre-activation telling current page saying current view prepares to be activated.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// Loads the output plate when the page is activated.
        /// </summary>
        protected override void OnActivate()
        {
            // Without a worktable the whole activation is skipped, including the base call.
            if (this.Worktable != null)
            {
                base.OnActivate();
                m_OutputTargetList = new WellTargetSummaryTO();
                m_OutputPlate = Controller.LoadOutputPlate();
                // The grid size is the highest column and row index among the wells, e.g. wells
                // reaching row 8 and column 12 give 8 rows by 12 columns; Max throws if the plate
                // has no wells.
                ColShapesOutput = m_OutputPlate.Wells.Select(a => a.Position.Column).Max();
                RowShapesOutput = m_OutputPlate.Wells.Select(a => a.Position.Row).Max();
                // Runs after m_OutputPlate is loaded, since ConvertOutputData returns early while
                // it is still null.
                this.ConvertOutputData();
                //Add in Transfer Carriage
                if (OutputPlateSource.Where(x => x.Name == Labels.WorktableTransferCarriage).Count() == 0)
                {
                    // The presence check on the carriage entry makes the reversal and insertion
                    // happen only once, even if the step is activated again.
                    List<PlateTO> tempList = new List<PlateTO>();
                    if (this.SelectedSocket.AdapterTO != null && this.SelectedSocket.AdapterTO.PlateTO != null)
                    {
                        // The reversed order is copied into a separate list before Clear, because
                        // clearing first would leave nothing to re-add.
                        tempList = this.SelectedSocket.AdapterTO.PlateTO.Reverse().ToList();
                        this.SelectedSocket.AdapterTO.PlateTO.Clear();
                        this.SelectedSocket.AdapterTO.PlateTO.AddRange(tempList);
                    }
                    // Inserted at the middle index by integer division, e.g. with two plates it
                    // lands at index 1, between them; with three, also at index 1.
                    this.OutputPlateSource.Insert(this.OutputPlateSource.Count / 2, new PlateTO
                    { Name = Labels.WorktableTransferCarriage, PlateType = SocketType.Carriage });
                }
            }
        }

        /// <summary>
        /// Common handler that deal with when page deactivate
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }
        #endregion
    }
}
