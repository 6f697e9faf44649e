namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment
{
    using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
    using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
    using InputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.InputPlateAssignmentTO;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Comparer;
    using Dialogs;
    using Events;
    using CoreApp.Controls.ObjectModel.PlateControl;
    using CoreApp.Controls.PlateControls;
    using CoreApp.Controls.TransferObject.PlateControl;
    using CoreApp.Infrastructure.Undo;
    using CoreApp.Infrastructure.Undo.Events;
    using Common.ObjectModel.Worktable;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Undo;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using Resources;
    using Services;
    using TransferObjects;

    /// <summary>
    /// Represents the view model class of the PlateAssignment page.
    /// </summary>
    /// <remarks>Adherence to coding standards will be checked during code review, the class will then be  updated with the suppress messages. </remarks>
    [HasSelfValidation]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Work in progress")]
    public partial class PlateAssignmentViewModel : FlexiblePageViewModelBase, IPlateAssignmentViewModel
    {
        #region Fields

        /// <summary>
        /// Instance holding a collection of assigned cells on board.
        /// </summary>
        private readonly List<OutputPlateItemTO> _selectedCellsForOutputPlate;

        /// <summary>
        /// Instance holding a collection of selected wells on board.
        /// </summary>
        private readonly List<WellPositionControl> _selectedWellsForOutputPlate;

        /// <summary>
        /// Flag used to know if the sample list is changing to manage the data context change.
        /// </summary>
        private bool _isSampleListChanging;

        /// <summary>
        /// Flag to store if the default sample is sorted row wise.
        /// </summary>
        private bool _isFirstDefaultSampleSortedRowWise;

        /// <summary>
        /// Flag to store if the default target is sorted row wise.
        /// </summary>
        private bool _isFirstDefaultTargetSortedRowWise;

        /// <summary>
        /// Flag to store if the output and input plates are arranged Horizontal / vertical i.e. Row-wise or Column wise.
        /// </summary>
        private bool _isSortedRowWise;

        /// <summary>
        /// Flag to store if the selected output positions can be blocked.
        /// </summary>
        private bool _isThisWellEmpty;

        /// <summary>
        /// Flag to store if the selected output positions can be made assignable.
        /// </summary>
        private bool _isThisWellForTest;

        /// <summary>
        /// Holds the number of Rows in the Output Plate.
        /// </summary>
        private int _rowShapesOutput;

        /// <summary>
        /// Holds the number of Columns in the Output Plate.
        /// </summary>
        private int _colShapesOutput;

        /// <summary>
        /// Holds the number of Rows in the Input Plate.
        /// </summary>
        private int _rowShapesInput;

        /// <summary>
        /// Holds the number of Columns in the Input Plate.
        /// </summary>
        private int _colShapesInput;

        /// <summary>
        /// Holds the Worklist Sample Typer of the selected n number of wells.
        /// </summary>
        private WellControlSummaryTO _inputSampleList;

        /// <summary>
        /// Holds the Target of the selected n number of wells.
        /// </summary>
        private WellTargetSummaryTO _outputTargetList;

        /// <summary>
        /// Holds the Selected Wells.
        /// </summary>
        private List<WellPositionControl> _selectedWells;

        /// <summary>
        /// Holds the list of Plate used.
        /// </summary>
        private List<Plate> _availablePlates;

        /// <summary>
        /// Holds the list of Worklist plates.
        /// </summary>
        private List<Plate> _worklistPlates;

        /// <summary>
        /// Local event aggregator.
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Holds the Output Plate Data.
        /// </summary>
        private OutputPlateAssignmentTO _outputPlateAssignmentTO;

        /// <summary>
        /// Holds the Input Plate Data.
        /// </summary>
        private InputPlateAssignmentTO _inputPlateAssignmentTO;

        /// <summary>
        /// Local instance of input TO.
        /// </summary>
        private InputPlateAssignmentTO _plateAssignmentTempInputBuffer;

        /// <summary>
        /// Local instance of output TO.
        /// </summary>
        private OutputPlateAssignmentTO _outputPlateAssignmentPrevBuffer;

        /// <summary>
        /// Warning flag
        /// </summary>
        private bool _isWarningVisible;

        /// <summary>
        /// Holds the warning message.
        /// </summary>
        private StringBuilder _warningMessage;

        /// <summary>
        /// Local string to store the tool tip for rectangular plate
        /// </summary>
        private string _outputPlatePanelTooltip;

        /// <summary>
        /// Local string to store the tool tip for the blocked positions
        /// </summary>
        private string _blockedTooltip;

        /// <summary>
        /// Local string to store the tool tip for the assignable positions
        /// </summary>
        private string _assignableTooltip;

        /// <summary>
        /// Bool value to know whether the output panel of the input plate has to be enabled or not
        /// </summary>
        private bool _isOutputPlatePanelEnable;

        /// <summary>
        /// Flag to store the view enable status
        /// </summary>
        private bool _isViewEnabled;

        /// <summary>
        /// Holds the origin X of the input plate.
        /// </summary>
        private double _originXInput;

        /// <summary>
        /// Holds the origin Y of the input plate.
        /// </summary>
        private double _originYInput;

        /// <summary>
        /// Flag to store the validation status
        /// </summary>
        private bool _isValidationInProgress;

        /// <summary>
        /// Flag to store the input plate panel visibility
        /// </summary>
        private bool _isPlateCleared;

        /// <summary>
        /// Flag to store the output plate panel visibility
        /// </summary>
        private bool _isVisibleOutputRectanglePlate;

        /// <summary>
        /// Flag used to know whether the selected samples can be assigned
        /// </summary>
        private bool _isThisPositionSampleList;

        #endregion Fields

        // <summary>
        // Constructor for the view model
        // </summary>
        // <param name="container">Instance of the Unity Container</param>
        // <param name="eventAggregator">Instance of the event aggregator</param>
        public PlateAssignmentViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // The plate lists and the warning builder are created here once; the TOs may later be
            // replaced through their property setters, but the selection lists are readonly and
            // stay the same instances for the view model's lifetime.
            this._worklistPlates = new List<Plate>();
            this._inputPlateAssignmentTO = new InputPlateAssignmentTO();
            this._outputPlateAssignmentTO = new OutputPlateAssignmentTO();
            this._warningMessage = new StringBuilder();
            this.CreateLocalCommands();
            this._eventAggregator = eventAggregator;
            this.DisplayName = Labels.PlateAssignment_lbl;
            this._selectedWells = new List<WellPositionControl>();
            this._availablePlates = new List<Plate>();
            this._selectedCellsForOutputPlate = new List<OutputPlateItemTO>();
            this._selectedWellsForOutputPlate = new List<WellPositionControl>();
        }

        #region Protected Methods

        /// <summary>
        /// Subscribes to the undo start and end events. OnRelease removes exactly these two
        /// subscriptions, so the pair must be kept in step.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            this._eventAggregator.GetEvent<EndUndoEvent>().Subscribe(this.OnUndoEnd);
            this._eventAggregator.GetEvent<StartUndoEvent>().Subscribe(this.OnUndoStart);
        }

        /// <summary>
        /// Called when this view model should be initialized after its view is loaded.
        /// </summary>       
        protected override void OnViewLoaded()
        {
            // Every view load starts with an empty output selection, and the remove button is
            // recomputed from it, which leaves the button disabled.
            this.SelectedCellsForOutputPlate.Clear();
            this.SelectedWellsForOutputPlate.Clear();
            this.EnableRemoveButton();
        }

        /// <summary>
        /// Called when this ViewModel should activate itself.  
        /// </summary>        
        protected override void OnActivate()
        {
            base.OnActivate();
            this.IsVisibleInputRectanglePlate = true;
            this.IsVisibleOutputRectanglePlate = true;
            this.Controller.IsPageUpdatingRequired = true;          
            // The input selection is always dropped on activation. The output selection is dropped
            // only when the controller requests it, and the flag is reset so each request is
            // honoured once.
            this.InputPlateAssignmentTO.SelectedCells.Clear();
            if (this.Controller.IsPlateSelectedCellsClear)
            {
                this.SelectedCellsForOutputPlate.Clear();
                this.Controller.IsPlateSelectedCellsClear = false;
                this.EnableRemoveButton();
            }

            using (new WaitCursorBlock())
            {
                // The summaries start empty, the controller loads both plates, and the plate
                // shapes set visibility and dimensions before the data is converted for rendering.
                this._inputSampleList = new WellControlSummaryTO();
                this._outputTargetList = new WellTargetSummaryTO();
                this.Controller.LoadInputPlateTO(this.InputPlateAssignmentTO);
                this.Controller.LoadOutputPlateTO(this.OutputPlateAssignmentTO);
                this.SetPlateVisibilityInput(this.InputPlateAssignmentTO.Plate.Shape);
                this.SetPlateVisibilityOutput(this.OutputPlateAssignmentTO.Plate.Shape);
                this.ConvertInputData();
                this.ConvertOutputData();
            }

            // This sets the field directly, so no IsWarningVisible change notification is raised
            // here.
            this._isWarningVisible = true;
            this.ShowWarningMessages();
            this.UpdateTooltip();
            // The undo baseline is taken after loading, so ChangeComplete compares later edits
            // against the state just shown rather than against an earlier activation.
            this._plateAssignmentTempInputBuffer = this.InputPlateAssignmentTO.DeepCloneWithoutPersistenceInformation();
            this._outputPlateAssignmentPrevBuffer = this.OutputPlateAssignmentTO.DeepCloneWithoutPersistenceInformation();
            this.Controller.ActivateUndoManager();
            this.ReevaluateCommandsCanExecute();

            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.ActivatedView_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, message);
        }

        /// <summary>
        ///  Called when the view model should deactivate itself.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // Disable the observer
            if (this.InputPlateAssignmentTO != null)
            {
                // Removing a handler that is not subscribed does nothing, so repeating the removal
                // detaches up to 20 subscriptions of the same handler.
                for (int position = 0; position < 20; position++)
                {
                    this.InputPlateAssignmentTO.PropertyChanged -= this.InputPlateAssignmentTO_PropertyChanged;
                }
            }

            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.DeactivatedView_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, message);
        }

        /// <summary>
        /// Called by the base class when this ViewModel needs to release its memory.        
        /// </summary>
        protected override void OnRelease()
        {
            // These two calls undo the subscriptions made in OnPrepare.
            this._eventAggregator.GetEvent<StartUndoEvent>().Unsubscribe(this.OnUndoStart);
            this._eventAggregator.GetEvent<EndUndoEvent>().Unsubscribe(this.OnUndoEnd);

            // Disable the observer
            if (this.InputPlateAssignmentTO != null)
            {
                for (int position = 0; position < 20; position++)
                {
                    this.InputPlateAssignmentTO.PropertyChanged -= this.InputPlateAssignmentTO_PropertyChanged;
                }
            }

            base.OnRelease();
        }

        #endregion Protected Methods

        #region Public Methods

        /// <summary>
        /// On Undo start method
        /// </summary>
        /// <param name="args">undo arguments</param>
        public void OnUndoStart(StartUndoEventArgs args)
        {
            if (this.Controller.IsActiveExperiment)
            {
            }
        }

        /// <summary>
        /// On Undo end method
        /// </summary>       
        /// <param name="args">undo arguments</param>
        public void OnUndoEnd(EndUndoEventArgs args)
        {
            // Undo results are handled only while an experiment is active.
            if (!this.Controller.IsActiveExperiment)
            {
                return;
            }

            if (args.UndoType == typeof(UndoItem<InputPlateAssignmentTO>))
            {
                // The baseline is retaken after the undo, so the next ChangeComplete does not
                // record the undone state as a new change.
                this.InputPlateAssignmentTO.IsValidationRequired = true;
                this._plateAssignmentTempInputBuffer = this.InputPlateAssignmentTO.DeepCloneWithoutPersistenceInformation();
                this._eventAggregator.GetEvent<ActivateStepEvent>().Publish(new ActivateStepEventArgs(this));
            }

            if (args.UndoType == typeof(UndoItem<OutputPlateAssignmentTO>))
            {
                // Same baseline refresh for the output TO. The controller then rebuilds its plate
                // objects from both restored TOs.
                this._outputPlateAssignmentPrevBuffer = this.OutputPlateAssignmentTO.DeepCloneWithoutPersistenceInformation();
                this.Controller.PopulatePlateObjectsAfterUndo(this.InputPlateAssignmentTO, this.OutputPlateAssignmentTO);
                this._eventAggregator.GetEvent<ActivateStepEvent>().Publish(new ActivateStepEventArgs(this));
            }

            if (args.UndoType == typeof(UndoItem<InputPlateAssignmentTO>) || args.UndoType == typeof(UndoItem<OutputPlateAssignmentTO>))
            {
                // After either kind of undo, the assign state and both rendered plates are rebuilt
                // and the page is validated again.
                this.EnableAssignButton();
                this.ConvertInputData();
                this.ConvertOutputData();
                this.ReevaluateCommandsCanExecute();
                this.Validate();
            }
        }

        /// <summary>
        /// Method to record change
        /// </summary>  
        public void ChangeComplete()
        {
            // Records one undo step only when either TO differs from its baseline. Both TOs go
            // into one composite item even if only one changed, so a single undo restores input
            // and output together. The baselines are then retaken, so the next call compares
            // against the state just recorded.
            if (!this.InputPlateAssignmentTO.DeepEquals(this._plateAssignmentTempInputBuffer) || !this.OutputPlateAssignmentTO.DeepEquals(this._outputPlateAssignmentPrevBuffer))
            {
                CompositeUndoItem outputAssignSummaryUndoComposite = new CompositeUndoItem(Labels.PlateAssignment_lbl);
                UndoItem<InputPlateAssignmentTO> inputPlateAssignmentUndoItem = new UndoItem<InputPlateAssignmentTO>(this.InputPlateAssignmentTO, this._plateAssignmentTempInputBuffer, null, this.Container);
                UndoItem<OutputPlateAssignmentTO> outputAssignSummaryUndoItem = new UndoItem<OutputPlateAssignmentTO>(this.OutputPlateAssignmentTO, this._outputPlateAssignmentPrevBuffer, null, this.Container);
                outputAssignSummaryUndoComposite.AddUndoItem(inputPlateAssignmentUndoItem);
                outputAssignSummaryUndoComposite.AddUndoItem(outputAssignSummaryUndoItem);
                this.Controller.UndoManager.AddUndoItem(outputAssignSummaryUndoComposite);
                this._plateAssignmentTempInputBuffer = this.InputPlateAssignmentTO.DeepCloneWithoutPersistenceInformation();
                this._outputPlateAssignmentPrevBuffer = this.OutputPlateAssignmentTO.DeepCloneWithoutPersistenceInformation();
            }
        }

        /// <summary>
        /// Sets the visibility and the dimensions of the input plate
        /// </summary>
        /// <param name="shape">plate shape</param>
        private void SetPlateVisibilityInput(PlateShape shape)
        {
            // Visibility defaults to false, so any shape other than the 96 and 384 types hides the
            // rectangular plate and keeps the old input dimensions. The dimensions are the highest
            // column and row among the wells: if columns run 1 to 12 and rows 1 to 8, they become
            // 12 and 8. Max throws on a plate with no wells.
            this.IsVisibleInputRectanglePlate = false;
            if (shape == Constants.PLATE_TYPE_96 || shape == Constants.PLATE_TYPE_384)
            {
                this.IsVisibleInputRectanglePlate = true;
                this.ColShapesInput = this.InputPlateAssignmentTO.Plate.Wells.Select(a => a.Position.Column).Max();
                this.RowShapesInput = this.InputPlateAssignmentTO.Plate.Wells.Select(a => a.Position.Row).Max();
            }
        }

        /// <summary>
        /// Sets the visibility and the dimensions of the output plate
        /// </summary>
        /// <param name="shape">plate shape</param>
        private void SetPlateVisibilityOutput(PlateShape shape)
        {
            // Same rules as SetPlateVisibilityInput, applied to the output plate.
            this.IsVisibleOutputRectanglePlate = false;
            if (shape == Constants.PLATE_TYPE_96 || shape == Constants.PLATE_TYPE_384)
            {
                this.IsVisibleOutputRectanglePlate = true;
                this.ColShapesOutput = this.OutputPlateAssignmentTO.Plate.Wells.Select(a => a.Position.Column).Max();
                this.RowShapesOutput = this.OutputPlateAssignmentTO.Plate.Wells.Select(a => a.Position.Row).Max();
            }
        }

        /// <summary>
        /// Method called when property changed 
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event arguments</param>
        private void InputPlateAssignmentTO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the input TO may add an undo step, so the command states are
            // refreshed after it.
            this.ChangeComplete();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Method to convert the input data into a format suitable for rendering input control
        /// </summary>
        public void ConvertInputData()
        {
            string sampleName = string.Empty;
            string sampleDescription = string.Empty;
            // The summary is replaced, not patched, so samples removed from the worklist also
            // disappear from the control.
            this._inputSampleList = new WellControlSummaryTO();
            this.InputSampleList.WellControlSummary.Clear();
            foreach (SampleTO sample in this.InputPlateAssignmentTO.WorklistSampleList)
            {
                WellControlTO wellControlTO = new WellControlTO();
                wellControlTO.Id = sample.Id;
                wellControlTO.WellPosition = sample.WellPosition;
                // A sample counts as assigned once it has at least one output column.
                wellControlTO.IsAssigned = sample.OutputColumn.Count > 0 ? true : false;
                wellControlTO.IsSelected = false;
                wellControlTO.Legend = OrderType.Sample;
                wellControlTO.Name = sample.Name;
                sampleName = string.Empty;
                sampleDescription = string.Empty;
                // Tooltip is the well label followed by the name and the description where
                // present; for example, label A1, name S1 and no description give "A1: S1".
                if (sample.Name != null && sample.Name.Length > 0)
                {
                    sampleName = ": " + sample.Name;
                }

                if (sample.Description != null && sample.Description.Length > 0)
                {
                    sampleDescription = ": " + sample.Description;
                }

                wellControlTO.WellToolTip = sample.WellPosition.Label + sampleName + sampleDescription;
                wellControlTO.WellDiameter = sample.WellPosition.Diameter;
                // Selection survives the rebuild by matching well labels against SelectedWells.
                foreach (WellPositionControl controlWell in this.SelectedWells)
                {
                    if (controlWell.WellName == wellControlTO.WellPosition.Label && controlWell.IsSelected)
                    {
                        wellControlTO.IsSelected = true;
                    }
                }
                // The "SOL B1" position, compared after trimming and upper-casing with the
                // invariant culture, is left out of the rendered list, as on the worktable's input
                // plate.
                if (wellControlTO.WellPosition.Label.Trim().ToUpper(CultureInfo.InvariantCulture) != "SOL B1")
                {
                    this.InputSampleList.WellControlSummary.Add(wellControlTO);
                }
            }

            // The field was replaced directly, so one notification covers the whole new list.
            this.OnPropertyChanged("InputSampleList");
        }

        /// <summary>
        /// Method to convert the output data into a format suitable for rendering output control
        /// </summary>
        public void ConvertOutputData()
        {
            string sampleName = string.Empty;
            string sampleDescription = string.Empty;
            // A new summary is built on every call, so output positions are never listed twice.
            this._outputTargetList = new WellTargetSummaryTO();

            foreach (OutputPlateItemTO sample in this.OutputPlateAssignmentTO.OutputPlateItemLists)
            {
                WellTargetTO wellTargetTO = new WellTargetTO();
                wellTargetTO.Id = sample.Id;
                wellTargetTO.WellPosition = sample.WellPosition;
                wellTargetTO.OriginColumn = sample.OriginColumn;
                // OriginColumn is nullable. A null or zero origin both leave the target
                // unassigned, because a lifted comparison with null yields false.
                wellTargetTO.IsAssigned = sample.OriginColumn > 0 ? true : false;
                wellTargetTO.WellDiameter = sample.WellPosition.Diameter;
                sampleName = string.Empty;
                sampleDescription = string.Empty;
                if (sample.Name != null && sample.Name.Length > 0)
                {
                    sampleName = ": " + sample.Name;
                }

                if (sample.Description != null && sample.Description.Length > 0)
                {
                    sampleDescription = ": " + sample.Description;
                }

                wellTargetTO.WellToolTip = wellTargetTO.WellPosition.Label + sampleName + sampleDescription;
                wellTargetTO.Legend = sample.OrderType;
                // Output selection is carried over by matching labels against
                // SelectedWellsForOutputPlate.
                foreach (WellPositionControl well in this.SelectedWellsForOutputPlate)
                {
                    if (well.WellName == wellTargetTO.WellPosition.Label && well.IsSelected)
                    {
                        wellTargetTO.IsSelected = true;
                    }
                }

                this.OutputTargetList.WellTargetSummary.Add(wellTargetTO);
            }

            this.OnPropertyChanged("OutputTargetList");
            // The warning flag on the input TO is recomputed after every rebuild of the output
            // list.
            this.InputPlateAssignmentTO.IsWarningVisible = this.Controller.DisableWarning(this.OutputPlateAssignmentTO);
        }

        /// <summary>
        /// Method called to sort the samples.       
        /// </summary>
        public void SortSamples()
        {
            // Only 96-well plates are sorted. This sets IsSortedRowWise to true and SortTargets
            // sets it to false, so the flag reflects whichever list was sorted last.
            if (this.InputPlateAssignmentTO.Plate != null && this.InputPlateAssignmentTO.Plate.Shape == Constants.PLATE_TYPE_96)
            {
                this.InputPlateAssignmentTO.WorklistSampleList.Sort(new VerticalPositionComparer<SampleTO>());
                this.IsSortedRowWise = true;
            }
        }

        /// <summary>
        /// Method called to sort the targets.   
        /// </summary>
        public void SortTargets()
        {
            if (this.OutputPlateAssignmentTO.Plate != null && this.OutputPlateAssignmentTO.Plate.Shape == Constants.PLATE_TYPE_96)
            {
                this.OutputPlateAssignmentTO.OutputPlateItemLists.Sort(new VerticalPositionComparer<OutputPlateItemTO>());
                this.IsSortedRowWise = false;
            }
        }

        #endregion Public Methods

        #region Validation

        /// <summary>
        /// Determines whether the validation is active.       
        /// </summary>
        /// <returns>true if is enabled, false otherwise.</returns>
        protected override bool IsValidationActive()
        {
            // Validation is always active on this page.
            return true;
        }

        /// <summary>
        /// Check the validation of the page input
        /// </summary>
        /// <param name="results">Validation results to store the result found</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "results", Justification = "CN : Validation results not required ")]
        [SelfValidation]
        public void CheckValidation(ValidationResults results)
        {
            // Every worklist sample first has its external result cleared, then each sample in
            // CurrentSampleList with an empty name gets the error again. An empty worklist skips
            // both passes and leaves isValid true. A null Name throws at the length check.
            bool isValid = true;
            this.IsValidationInProgress = true;
            RalsatraMessageBase noSamplesAssignedRule = new RalsatraMessage(ErrorMessages.MessageKeys.PlateAssignment_LessSamples_Error);
            if (this.InputPlateAssignmentTO.WorklistSampleList.Count > 0)
            {
                foreach (SampleTO sample in this.InputPlateAssignmentTO.WorklistSampleList)
                {
                    sample.SetExternalValidationResult(noSamplesAssignedRule, null);
                    // The flag is set whenever samples exist and is cleared by any unnamed one.
                    // EnableAssignButton then recomputes it from the current input selection.
                    this._isThisPositionSampleList = true;
                }

                foreach (SampleTO sample in this.InputPlateAssignmentTO.CurrentSampleList)
                {
                    if (sample.Name.Length < 1)
                    {
                        results = new ValidationResults();
                        results.AddResult(new ValidationResult(noSamplesAssignedRule, this, PropertyHelper.GetPropertyName<SampleTO>(x => x.Name), string.Empty, null));
                        sample.SetExternalValidationResult(noSamplesAssignedRule, results);
                        isValid = false;
                        this._isThisPositionSampleList = false;
                    }
                }

                this.EnableAssignButton();
            }

            if (this.IsPageEnabled)
            {
                // The non-short-circuit & always runs the controller's check. A disabled page
                // always counts as valid.
                this.IsPageValid = this.Controller.IsPlateAssignmentValid() & isValid;
            }
            else
            {
                this.IsPageValid = true;
            }

            this.ReevaluateCommandsCanExecute();
            this.IsValidationInProgress = false;
        }

        /// <summary>
        /// Updates the samples after the datacontext is changed
        /// </summary>
        /// <param name="unsubscribeObserver">true to unsubscribe the controller events during the update</param>
        public void UpdateSamples(bool unsubscribeObserver)
        {
            // With true, the controller events are detached while the sample list is updated and
            // attached again afterwards. The context-menu naming passes false and keeps them
            // attached.
            if (unsubscribeObserver)
            {
                this.Controller.UnsubscribeEvents();
            }

            this.Controller.UpdateSampleList(this.InputPlateAssignmentTO);

            if (unsubscribeObserver)
            {
                this.Controller.SubscribeEvents();
            }

            this.ReevaluateCommandsCanExecute();
        }

        #endregion Validation

        private void ShowWarningMessages()
        {
            // The builder is cleared first, so repeated activations show one warning, not one per
            // activation.
            this._warningMessage.Clear();
            string message = Messages.PlateAssignment_SettingNotRecommended_wrn;
            this._warningMessage.AppendLine(StringFormatter.Format(CultureInfo.CurrentCulture, message));
            this.OnPropertyChanged("WarningMessage");
        }
    }
}
