namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment
{
    using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
    using InputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.InputPlateAssignmentTO;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Dialogs;
    using Common.ObjectModel.Worktable;
    using CoreApp.Controls.ObjectModel.PlateControl;
    using CoreApp.Controls.PlateControls;
    using CoreApp.Controls.TransferObject.PlateControl;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Resources;
    using Services;
    using TransferObjects;

    /// <summary>
    /// Partial class to hold all the widget properties.
    /// </summary>
    public partial class PlateAssignmentViewModel : FlexiblePageViewModelBase
    { 
        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether the validation is in progress
        /// </summary>
        public bool IsValidationInProgress
        {
            get
            {
                return this._isValidationInProgress;
            }

            // No change notification is raised, so bindings do not see this flag change.
            set
            {
                if (this._isValidationInProgress != value)
                {
                    this._isValidationInProgress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the warning is visible
        /// </summary>
        public bool IsWarningVisible
        {
            get
            {
                return this._isWarningVisible;
            }

            set
            {
                if (this._isWarningVisible != value)
                {
                    this._isWarningVisible = value;
                    this.OnPropertyChanged("IsWarningVisible");
                }
            }
        }

        /// <summary>
        /// Gets or sets the InputSampleList property.  Returns the worklist sample type
        /// </summary>
        public WellControlSummaryTO InputSampleList
        {
            get
            {
                return this._inputSampleList;
            }

            set
            {
                // A null value is ignored and the previous list is kept.
                if (value != null)
                {
                    this._inputSampleList = value;
                    this.OnPropertyChanged("InputSampleList");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OutputTargetList property.  Returns the worklist sample type
        /// </summary>
        public WellTargetSummaryTO OutputTargetList
        {
            get
            {
                return this._outputTargetList;
            }

            set
            {
                // A null value is ignored and the previous list is kept.
                if (value != null)
                {
                    this._outputTargetList = value;
                    this.OnPropertyChanged("OutputTargetList");
                }
            }
        }

        /// <summary>
        /// Gets the list of selected wells.
        /// </summary>      
        public List<WellPositionControl> SelectedWells
        {
            // This is the live list. ConvertInputData marks a well as selected only when a
            // selected entry here has the same label.
            get { return this._selectedWells; }
        }

        /// <summary>
        /// Gets the list of selected wells on board.
        /// </summary>      
        public List<OutputPlateItemTO> SelectedCellsForOutputPlate
        {
            // This is the live list read by the remove, block and assignable commands and by their
            // CanExecute checks.
            get { return this._selectedCellsForOutputPlate; }
        }

        /// <summary>
        /// Gets selected Wells for the Output Plate.
        /// </summary>
        public List<WellPositionControl> SelectedWellsForOutputPlate
        {
            get
            {
                // This is the live list. ConvertOutputData restores selection from it by label,
                // and remove assignment deselects every entry in it.
                return this._selectedWellsForOutputPlate;
            }
        }

        /// <summary>
        /// Gets or sets Input TO Instance.
        /// </summary>
        public InputPlateAssignmentTO InputPlateAssignmentTO
        {
            get
            {
                return this._inputPlateAssignmentTO;
            }

            set
            {
                // The change handler moves from the old TO to the new one, so only the current TO
                // records undo steps. Assigning the same instance does nothing and avoids a second
                // subscription.
                if (this._inputPlateAssignmentTO != value)
                {
                    if (this._inputPlateAssignmentTO != null)
                    {
                        this._inputPlateAssignmentTO.PropertyChanged -= this.InputPlateAssignmentTO_PropertyChanged;
                    }

                    this._inputPlateAssignmentTO = value;
                    this.OnPropertyChanged("InputPlateAssignmentTO");

                    if (this._inputPlateAssignmentTO != null)
                    {
                        this._inputPlateAssignmentTO.PropertyChanged += this.InputPlateAssignmentTO_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets Output TO Instance.
        /// </summary>
        public OutputPlateAssignmentTO OutputPlateAssignmentTO
        {
            get
            {
                return this._outputPlateAssignmentTO;
            }

            set
            {
                if (this._outputPlateAssignmentTO != value)
                {
                    this._outputPlateAssignmentTO = value;
                    this.OnPropertyChanged("OutputPlateAssignmentTO");                   
                }
            }
        }

        /// <summary>
        /// Gets or sets the RowShapesOutput property.  Returns the Shape of the Rows
        /// </summary>
        public int RowShapesOutput
        {
            get
            {
                return this._rowShapesOutput;
            }

            set
            {
                if (this._rowShapesOutput != value)
                {
                    this._rowShapesOutput = value;
                    // An empty property name tells WPF that all properties changed, so every
                    // binding on the view model refreshes, not just this one.
                    this.OnPropertyChanged(string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ColShapesOutput property.  Returns the Shape of the Columns
        /// </summary>
        public int ColShapesOutput
        {
            get
            {
                return this._colShapesOutput;
            }

            set
            {
                if (this._colShapesOutput != value)
                {
                    this._colShapesOutput = value;
                    // As with RowShapesOutput, the empty name refreshes all bindings.
                    this.OnPropertyChanged(string.Empty);
                }
            }
        }


        /// <summary>
        /// Gets or sets the RowShapesInput property.  Returns the Shape of the Row
        /// </summary>
        public int RowShapesInput
        {
            get
            {
                return this._rowShapesInput;
            }

            set
            {
                if (this._rowShapesInput != value)
                {
                    this._rowShapesInput = value;
                    // The input dimensions notify only their own property, unlike the output
                    // dimensions.
                    this.OnPropertyChanged("RowShapesInput");
                }
            }
        }

        /// <summary>
        /// Gets or sets the ColShapesInput property.  Returns the Shape of the Column
        /// </summary>
        public int ColShapesInput
        {
            get
            {
                return this._colShapesInput;
            }

            set
            {
                if (this._colShapesInput != value)
                {
                    this._colShapesInput = value;
                    this.OnPropertyChanged("ColShapesInput");
                }
            }
        }

        /// <summary>
        /// Gets or sets the OriginXInput property.  Returns the origin X of the measuring plate
        /// </summary>
        public double OriginXInput
        {
            get
            {
                return this._originXInput;
            }

            set
            {
                // The origin is stored without any change notification.
                this._originXInput = value;
            }
        }

        /// <summary>
        /// Gets or sets the OriginYInput property.  Returns the origin Y of the measuring plate
        /// </summary>
        public double OriginYInput
        {
            get
            {
                return this._originYInput;
            }

            set
            {
                // The origin is stored without any change notification.
                this._originYInput = value;
            }
        }

        /// <summary>
        /// Gets or sets the property for the enable state of the view
        /// </summary>
        public bool IsViewEnabled
        {
            get
            {
                return this._isViewEnabled;
            }

            set
            {
                if (this._isViewEnabled != value)
                {
                    this._isViewEnabled = value;
                    this.OnPropertyChanged("IsViewEnabled");
                }
            }
        }

        /// <summary>
        /// Gets whether the sample list is changing
        /// </summary>
        public bool IsSampleListChanging
        {
            get
            {
                return this._isSampleListChanging;
            }
        }

        /// <summary>
        /// Gets or sets to know the input plate panel visibility info.
        /// </summary>
        public bool IsVisibleInputRectanglePlate
        {
            get
            {
                return this._isPlateCleared;
            }

            set
            {
                if (this._isPlateCleared != value)
                {
                    this._isPlateCleared = value;
                    this.OnPropertyChanged("IsVisibleInputRectanglePlate");
                }
            }
        }

        /// <summary>
        /// Gets or sets to know the output plate panel visibility info.
        /// </summary>
        public bool IsVisibleOutputRectanglePlate
        {
            get
            {
                return this._isVisibleOutputRectanglePlate;
            }

            set
            {
                if (this._isVisibleOutputRectanglePlate != value)
                {
                    this._isVisibleOutputRectanglePlate = value;
                    this.OnPropertyChanged("IsVisibleOutputRectanglePlate");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the plates are sorted row wise or column wise
        /// </summary>
        public bool IsSortedRowWise
        {
            get
            {
                return this._isSortedRowWise;
            }

            set
            {
                // This is true after SortSamples and false after SortTargets.
                if (this._isSortedRowWise != value)
                {
                    this._isSortedRowWise = value;
                    this.OnPropertyChanged("IsSortedRowWise");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default sample is sorted row wise or column wise when the step is entered in the edit mode
        /// </summary>
        public bool IsFirstDefaultSampleSortedRowWise
        {
            get
            {
                return this._isFirstDefaultSampleSortedRowWise;
            }

            set
            {
                if (this._isFirstDefaultSampleSortedRowWise != value)
                {
                    this._isFirstDefaultSampleSortedRowWise = value;
                    this.OnPropertyChanged("IsFirstDefaultSampleSortedRowWise");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the default target is sorted row wise or column wise when the step is entered in the edit mode
        /// </summary>
        public bool IsFirstDefaultTargetSortedRowWise
        {
            get
            {
                return this._isFirstDefaultTargetSortedRowWise;
            }

            set
            {
                if (this._isFirstDefaultTargetSortedRowWise != value)
                {
                    this._isFirstDefaultTargetSortedRowWise = value;
                    this.OnPropertyChanged("IsFirstDefaultTargetSortedRowWise");
                }
            }
        }

        /// <summary>
        /// Gets the warning message
        /// </summary>
        public string WarningMessage
        {
            get
            {
                // The string is built from the builder on each read. ShowWarningMessages raises
                // the notification after refilling it.
                return this._warningMessage.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the tooltip for output plate.
        /// </summary>           
        public string OutputPlatePanelTooltip
        {
            get
            {
                return this._outputPlatePanelTooltip;
            }

            set
            {
                // Null means no tooltip. UpdateTooltip resets all three tooltips to null before
                // choosing new ones.
                if (this._outputPlatePanelTooltip != value)
                {
                    this._outputPlatePanelTooltip = value;
                    this.OnPropertyChanged("OutputPlatePanelTooltip");
                }
            }
        }

        /// <summary>
        /// Gets or sets the tooltip for the blocked positions.
        /// </summary>       
        public string BlockedTooltip
        {
            get
            {
                return this._blockedTooltip;
            }

            set
            {
                if (this._blockedTooltip != value)
                {
                    this._blockedTooltip = value;
                    this.OnPropertyChanged("BlockedTooltip");
                }
            }
        }

        /// <summary>
        /// Gets or sets the tooltip for the assignable positions.
        /// </summary>    
        public string AssignableTooltip
        {
            get
            {
                return this._assignableTooltip;
            }

            set
            {
                if (this._assignableTooltip != value)
                {
                    this._assignableTooltip = value;
                    this.OnPropertyChanged("AssignableTooltip");
                }
            }
        }

        /// <summary> 
        /// Gets or sets a value indicating whether the output plate panel is enabled   
        /// </summary>
        public bool IsOutputPlatePanelEnable
        {
            get
            {
                return this._isOutputPlatePanelEnable;
            }

            set
            {
                // UpdateTooltip recomputes this from the plate-file state and the calibration
                // positions.
                if (this._isOutputPlatePanelEnable != value)
                {
                    this._isOutputPlatePanelEnable = value;
                    this.OnPropertyChanged("IsOutputPlatePanelEnable");
                }
            }
        }

        #endregion Public Properties
    }
}
