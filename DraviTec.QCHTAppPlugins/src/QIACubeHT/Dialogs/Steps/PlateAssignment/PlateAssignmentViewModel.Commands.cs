namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment
{
    using SampleTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.SampleTO;
    using OutputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.OutputPlateAssignmentTO;
    using InputPlateAssignmentTO = DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects.InputPlateAssignmentTO;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.ObjectModel.Worktable;
    using CoreApp.Controls.ObjectModel.PlateControl;
    using CoreApp.Controls.PlateControls;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Resources;
    using TransferObjects;

    /// <summary>
    /// Partial class to hold all the widget commands.
    /// </summary>
    public partial class PlateAssignmentViewModel
    {
        #region Properties

        /// <summary>
        /// Gets the ContextMenuUniqueCommand
        /// </summary>
        public RalsatraCommand ContextMenuUniqueCommand { get; private set; }

        /// <summary>
        /// Gets the AssignCommand
        /// </summary>
        public RalsatraCommand AssignCommand { get; private set; }

        /// <summary>
        /// Gets the RemoveAssignmentCommand
        /// </summary>
        public RalsatraCommand RemoveAssignmentCommand { get; private set; }

        /// <summary>
        /// Gets the BlockedPositionsCommand
        /// </summary>
        public RalsatraCommand BlockedPositionsCommand { get; private set; }

        /// <summary>
        /// Gets the AssignablePositionsCommand
        /// </summary>
        public RalsatraCommand AssignablePositionsCommand { get; private set; }

        /// <summary>
        /// Method to create local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // The context menu's CanExecute is static and always true; the other four depend on
            // the selection and TO state.
            this.ContextMenuUniqueCommand = new RalsatraCommand(this, this.OnContextMenuUniqueCommand, OnContextMenuUniqueCommandCanExecute);
            this.AssignCommand = new RalsatraCommand(this, this.OnAssignCommand, this.OnAssignCommandCanExecute);
            this.RemoveAssignmentCommand = new RalsatraCommand(this, this.OnRemoveAssignmentCommand, this.OnRemoveAssignmentCommandCanExecute);
            this.BlockedPositionsCommand = new RalsatraCommand(this, this.OnBlockedPositionsCommand, this.OnBlockedPositionsCommandCanExecute);
            this.AssignablePositionsCommand = new RalsatraCommand(this, this.OnAssignablePositionsCommand, this.OnAssignablePositionsCommandCanExecute);            
        }

        /// <summary>
        /// Method to re evaluate if the command can execute
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Besides refreshing the buttons, the block and assignable CanExecute checks set
            // _isThisWellEmpty and _isThisWellForTest, which UpdateTooltip reads. The tooltips
            // follow the last evaluation.
            base.ReevaluateCommandsCanExecute();
            this.AssignCommand.RaiseCanExecuteChanged();
            this.RemoveAssignmentCommand.RaiseCanExecuteChanged();
            this.ContextMenuUniqueCommand.RaiseCanExecuteChanged();
            this.BlockedPositionsCommand.RaiseCanExecuteChanged();
            this.AssignablePositionsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks if the context menu item ContextMenuUniqueCommand can be executed.
        /// </summary>           
        /// <param name="args">EmptyCommandArgument</param>
        /// <returns>True if command can be executed, otherwise false</returns>
        public static bool OnContextMenuUniqueCommandCanExecute(EmptyCommandArgument args)
        {
            // This is always enabled. With an empty input selection the handler names nothing.
            return true;
        }

        /// <summary>
        /// Handles context menu item ContextMenuUniqueCommand command.
        /// </summary>
        /// <param name="args">EmptyCommandArgument</param>      
        public void OnContextMenuUniqueCommand(EmptyCommandArgument args)
        {
            // Empty names take the first selected sample's name, and every selected sample gets a
            // running suffix. For example, selected names A, empty and B become and B-3.
            string tempName = this.InputPlateAssignmentTO.SelectedCells.Select(s => s.Name).FirstOrDefault();
            int count = 1;
            foreach (SampleTO sample in this.InputPlateAssignmentTO.SelectedCells)
            {
                if (string.IsNullOrEmpty(sample.Name))
                {
                    sample.Name = tempName;
                }

                // The worklist entry is found with ==. A selected sample that is not in the
                // worklist makes FirstOrDefault return null, and the assignment then throws.
                this.InputPlateAssignmentTO.WorklistSampleList.Where(s => s == sample).FirstOrDefault().Name = sample.Name + "-" + count;
                count++;
            }

            // The selection is dropped before the undo step is recorded. The controller events
            // stay attached while the samples are updated.
            this.InputPlateAssignmentTO.SelectedCells.Clear();              
            this.ChangeComplete();
            this.UpdateSamples(false);
        }

        /// <summary>
        /// Checks if the Assign Command can be executed
        /// </summary>
        /// <param name="args">Notused.</param>        
        /// <returns>true if the Assign Command can be executed, otherwise false.</returns>
        public bool OnAssignCommandCanExecute(EmptyCommandArgument args)
        {
            if (this.InputPlateAssignmentTO != null)
            {
                // Assign needs a valid input TO, a valid view and the flag set by
                // EnableAssignButton and CheckValidation.
                bool assignButtonEnabled = this.InputPlateAssignmentTO.Validate().IsValid && this.IsViewValid() && this._isThisPositionSampleList;
                return assignButtonEnabled;
            }

            return false;
        }

        /// <summary>
        /// Handles assign command.
        /// </summary>
        /// <param name="args">Notused.</param>
        public void OnAssignCommand(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.Assign_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, message);
            // Only named selected samples reach the controller. Unnamed ones are skipped without a
            // message.
            List<SampleTO> selectedWells = this.InputPlateAssignmentTO.SelectedCells.Where(s => !string.IsNullOrEmpty(s.Name)).ToList();
            bool availabilityStatus = this.Controller.CheckPositionAvailability(this.OutputPlateAssignmentTO, selectedWells);

            // Both failures show the same error and return before any redraw or undo record.
            if (!availabilityStatus)
            {
                IErrorDialogViewModel errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
                this.GetLogger().Log(RalsatraLogLevel.Exception, RalsatraLogCategory.User, new RalsatraMessage(ErrorMessages.MessageKeys.PlateAssignment_PositionUnavailable_Error));
                errorDialog.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.PlateAssignment_PositionUnavailable_Error), Messages.Error);
                return;
            }

            bool isAssigned = this.Controller.AddSampleTO(this.OutputPlateAssignmentTO, this.InputPlateAssignmentTO, selectedWells);
            if (!isAssigned)
            {
                IErrorDialogViewModel errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
                this.GetLogger().Log(RalsatraLogLevel.Exception, RalsatraLogCategory.User, new RalsatraMessage(ErrorMessages.MessageKeys.PlateAssignment_PositionUnavailable_Error));
                errorDialog.ShowError(new RalsatraMessage(ErrorMessages.MessageKeys.PlateAssignment_PositionUnavailable_Error), Messages.Error);
                return;
            }

            // The plates are redrawn first, then the remove state is set, and only then is the
            // undo step recorded.
            this.ConvertInputData();
            this.ConvertOutputData();
            this.EnableRemoveButton();
            this.ChangeComplete();
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Checks if the Remove Assignment Command can be executed
        /// </summary>
        /// <param name="args">Notused.</param>        
        /// <returns>true if the Remove Assignment Command can be executed, otherwise false.</returns>
        public bool OnRemoveAssignmentCommandCanExecute(EmptyCommandArgument args)
        {
            // The state is held on the output TO and set by EnableRemoveButton.
            return this.OutputPlateAssignmentTO.IsRemoveAssignmentEnabled;           
        }

        /// <summary>
        /// Handles Remove Assignment command.
        /// </summary>
        /// <param name="args">Notused.</param>
        public void OnRemoveAssignmentCommand(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, Labels.RemoveAssignment_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, message);
            // Only assigned selections (those with an OriginColumn) choose the columns, but every
            // selected well in those columns is reset. For example, selecting an assigned A1 and
            // an unassigned B1 clears both.
            IEnumerable<OutputPlateItemTO> selectedWells = this.SelectedCellsForOutputPlate.Where(op => op.OriginColumn != null).ToList();
            IEnumerable<int> selectedColumns = selectedWells.Select(x => x.WellPosition.Column).Distinct();
            foreach (int column in selectedColumns)
            {
                IEnumerable<OutputPlateItemTO> selectedOutputwells = this.SelectedCellsForOutputPlate.Where(x => x.WellPosition.Column == column);
                foreach (OutputPlateItemTO output in selectedOutputwells)
                {
                    output.OriginColumn = null;
                    output.Name = null;
                    output.OrderType = OrderType.Sample;
                    output.Description = string.Empty;
                    output.LiquidID = null;
                }
            }

            // One origin column is kept per run of consecutive items whose label, with its first
            // character dropped, is the same. For example, A1, B1 and C1 with origin 3 followed by
            // A2 with origin 5 give the list 3, 5.
            List<int> list = new List<int>();         
            {
                string previousSampleName = string.Empty;
                foreach (OutputPlateItemTO output in this.OutputPlateAssignmentTO.OutputPlateItemLists.Where(x => (x.OriginColumn != null)))
                {
                    string currentSampleName = output.WellPosition.Label.Substring(1, output.WellPosition.Label.Length - 1);
                    if (previousSampleName != currentSampleName)
                    {
                        previousSampleName = currentSampleName;
                        list.Add((int)output.OriginColumn);
                    }
                }

                // The assignment is cleared, the output TO is reloaded, and then it is repopulated
                // from samples that still have output columns plus the kept origins. This order
                // must hold.
                this.Controller.ClearPlateAssignment();
                this.Controller.LoadOutputPlateTO(this.OutputPlateAssignmentTO);
                this.Controller.PopulateOutputPlateAfterRemove(this.OutputPlateAssignmentTO, this.InputPlateAssignmentTO.WorklistSampleList.Where(x => x.OutputColumn.Count() > 0).ToList(), list);
                // The deselection and emptied selection must match the rebuilt plate before it is
                // converted for rendering.
                foreach (WellPositionControl well in this.SelectedWellsForOutputPlate)
                {
                    well.IsSelected = false;
                }

                this.SelectedCellsForOutputPlate.Clear();
                this.ConvertInputData();
                this.ConvertOutputData();
                this.EnableAssignButton();
                this.EnableRemoveButton();
                this.ReevaluateCommandsCanExecute();
                // Validation runs before the undo step is recorded, so the recorded state includes
                // the validation flags.
                this.Validate();
                this.ChangeComplete();
            }
        }

        /// <summary>
        /// Checks if the Blocked Positions Command can be executed
        /// </summary>
        /// <param name="args">Notused.</param>        
        /// <returns>true if the Blocked Positions Command can be executed, otherwise false.</returns>
        public bool OnBlockedPositionsCommandCanExecute(EmptyCommandArgument args)
        {
            // Blocking is allowed when every selected position is a sample position. A mixed
            // selection of Empty and Sample positions qualifies only above 8 wells. For example, 9
            // mixed wells enable it and 8 do not.
            this._isThisWellEmpty = false;
            if (this.SelectedCellsForOutputPlate.Count > 0)
            {
                if (this.SelectedCellsForOutputPlate.All(op => op.OrderType == OrderType.Sample))
                {
                    this._isThisWellEmpty = true;
                }
                else
                {
                    // The assignable check uses the same over-8 mixed rule, so 9 or more mixed
                    // wells enable both commands and 2 to 8 enable neither.
                    if (this.SelectedCellsForOutputPlate.Count > 8)
                    {
                        if (this.SelectedCellsForOutputPlate.Any(op => op.OrderType == OrderType.Empty) && this.SelectedCellsForOutputPlate.Any(op => op.OrderType == OrderType.Sample))
                        {
                            this._isThisWellEmpty = true;
                        }
                    }
                }
            }

            return this._isThisWellEmpty;
        }

        /// <summary>
        /// Checks if the Available Positions Command can be executed
        /// </summary>
        /// <param name="args">Notused.</param>        
        /// <returns>true if the Available Positions Command can be executed, otherwise false.</returns>
        public bool OnAssignablePositionsCommandCanExecute(EmptyCommandArgument args)
        {
            // Making positions assignable is allowed when every selected position is Empty, or
            // under the same over-8 mixed rule as blocking.
            this._isThisWellForTest = false;
            if (this.SelectedCellsForOutputPlate.Count > 0)
            {
                if (this.SelectedCellsForOutputPlate.All(op => op.OrderType == OrderType.Empty))
                {
                    this._isThisWellForTest = true;
                }
                else
                {
                    if (this.SelectedCellsForOutputPlate.Count > 8)
                    {
                        if (this.SelectedCellsForOutputPlate.Any(op => op.OrderType == OrderType.Empty) && this.SelectedCellsForOutputPlate.Any(op => op.OrderType == OrderType.Sample))
                        {
                            this._isThisWellForTest = true;
                        }
                    }
                }
            }

            return this._isThisWellForTest;
        }

        /// <summary>
        /// Handles blocked positions Command.
        /// </summary>
        /// <param name="args">Notused.</param>
        public void OnBlockedPositionsCommand(EmptyCommandArgument args)
        {
            this.BlockUnblockPositions(OrderType.Empty);
        }

        /// <summary>
        /// Handles available positions Command.
        /// </summary>
        /// <param name="args">Notused.</param>
        public void OnAssignablePositionsCommand(EmptyCommandArgument args)
        {
            this.BlockUnblockPositions(OrderType.Sample);
        }

        /// <summary>
        /// Method to handle Enabling the Assign button.
        /// </summary>
        public void EnableAssignButton()
        {
            bool isEnabled = false;
            // Enabled when at least one selected column has a name on every selected sample in it.
            // For example, column 1 fully named and column 2 with one blank still enables it. An
            // empty selection leaves it disabled. A null Name counts as blank.
            IEnumerable<int> selectedColumns = this.InputPlateAssignmentTO.SelectedCells.Select(x => x.WellPosition.Column).Distinct();
            foreach (int column in selectedColumns)
            {
                IEnumerable<SampleTO> selectedInputwells = this.InputPlateAssignmentTO.SelectedCells.Where(x => x.WellPosition.Column == column);
                bool nameComplete = true;
                foreach (SampleTO input in selectedInputwells)
                {
                    if (string.IsNullOrEmpty(input.Name))
                    {
                        nameComplete = false;
                    }
                }

                if (nameComplete)
                {
                    isEnabled = true;
                }
            }

            // Any already assigned sample in the selection disables assign, whatever the names.
            this._isThisPositionSampleList = isEnabled && !this.InputPlateAssignmentTO.SelectedCells.Any(x => x.IsAssigned);
            this.AssignCommand.RaiseCanExecuteChanged();                    
        }

        /// <summary>
        /// Positions are matched by well label and only those whose type differs are changed. The
        /// controller then pushes the blocked positions to the assay setup, and the plate, tooltips
        /// and undo record follow.
        /// </summary>
        private void BlockUnblockPositions(OrderType ordertype)
        {
            foreach (OutputPlateItemTO output in this.SelectedCellsForOutputPlate)
            {
                OutputPlateItemTO outputWell = this.OutputPlateAssignmentTO.OutputPlateItemLists.FirstOrDefault(OutputWell => OutputWell.WellPosition.Label == output.WellPosition.Label);
                if (output != null && outputWell.OrderType != ordertype)
                {
                    outputWell.OrderType = ordertype;
                }
            }

            this.Controller.UpdateBlockedPositionsToAssaySetup(this.OutputPlateAssignmentTO);
            this.ConvertOutputData();
            this.UpdateTooltip();
            this.ChangeComplete();
        }

        /// <summary>
        /// Method to handle enable of the remove assignment button
        /// </summary>
        public void EnableRemoveButton()
        {
            // Remove is enabled only when at least one selected output position has an origin
            // column.
            if (this.SelectedCellsForOutputPlate.Count > 0 && this.SelectedCellsForOutputPlate.Any(op => op.OriginColumn != null))
            {
                this.OutputPlateAssignmentTO.IsRemoveAssignmentEnabled = true;
            }
            else
            {
                this.OutputPlateAssignmentTO.IsRemoveAssignmentEnabled = false;
            }

            this.ReevaluateCommandsCanExecute();
            this.UpdateTooltip();
        }

        /// <summary>
        /// Updates the enable state and the tooltips of the output plate panel
        /// </summary>
        public void UpdateTooltip()
        {
            // The output panel is disabled while a plate file is loaded or any position has the
            // Cal order type.
            if (!this.Controller.IsPlateFileLoaded)
            {
                this.IsOutputPlatePanelEnable = !this.OutputPlateAssignmentTO.OutputPlateItemLists.Any(op => op.OrderType == OrderType.Cal);
            }
            else
            {
                this.IsOutputPlatePanelEnable = false;
            }

            // All tooltips are reset first, so a tooltip left over from an earlier state never
            // remains.
            this.OutputPlatePanelTooltip = null;
            this.BlockedTooltip = null;
            this.AssignableTooltip = null;
            if (this.Controller.IsPlateFileLoaded)
            {
                this.OutputPlatePanelTooltip = Messages.Output_File_Loaded_tooltip;
            }
            else
            {
                if (this.OutputPlateAssignmentTO.OutputPlateItemLists.Any(op => op.OrderType == OrderType.Cal))
                {
                    this.OutputPlatePanelTooltip = Messages.Unassign_Sample_tooltip;
                }
            }

            // The block and assignable tooltips appear only on an enabled panel, and only when the
            // matching command is unavailable.
            if (this.IsOutputPlatePanelEnable)
            {
                if (!this._isThisWellEmpty)
                {
                    this.BlockedTooltip = Messages.Blocked_tooltip;
                }

                if (!this._isThisWellForTest)
                {
                    this.AssignableTooltip = Messages.Assignable_tooltip;
                }
            }
        }
        #endregion Properties
    }
}
