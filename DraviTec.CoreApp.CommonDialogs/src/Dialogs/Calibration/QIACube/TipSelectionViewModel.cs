/*
 * Drives a tip-availability grid for the racks on the selected worktable socket. On activation it
 * flattens that socket's racks into TipsList, one entry per tip position, with 1-based rows and
 * columns taken from the order in which distinct Y and X coordinates first appear. Four
 * always-enabled commands walk the RowShapes by ColShapes grid of well controls held in TipControl
 * and match each control to a rack position by label. They then flip the position's availability,
 * mirror it into TipsList by exact coordinates, recolour the control's legend and adjust tip
 * counts. Worktable must hold a selected socket before activation and TipControl must be set
 * before any command runs, because SelectedSocket and every grid walk read them.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Controls.ObjectModel;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using SocketName = DraviTec.Common.ObjectModel.Worktable.SocketName;

    /// <summary>
    /// Calibration view model.
    /// </summary>
    public class TipSelectionViewModel : ViewModelBase, ITipSelectionViewModel
    {
        /// <summary>
        /// Define row count as private variable.
        /// </summary>
        private int rowShape;

        /// <summary>
        /// Define column count as private variable.
        /// </summary>
        private int colShape;
        
        /// <summary>
        /// Define tip control as private variable.
        /// </summary>
        private object tipControl;

        /// <summary>
        /// Define tip rack summary as private variable.
        /// </summary>
        private WellTipRackSummaryTO tipRackSummary;
        
        /// <summary>
        /// Define work table as private variable.
        /// </summary>
        private WorkTableTO workTable;

        /// <summary>
        /// Defines whether tip position is selected or not.
        /// </summary>
        private bool isPositionSelected;

        /// <summary>
        /// Define RalsatraCommand as private variable.
        /// </summary>
        private RalsatraCommand setAllTipsAvailableCommand;

        /// <summary>
        /// Define RalsatraCommand as private variable.
        /// </summary>
        private RalsatraCommand setAllTipsUnavailableCommand;

        /// <summary>
        /// Define RalsatraCommand as private variable.
        /// </summary>
        private RalsatraCommand setSelectedTipsAvailableCommand;

        /// <summary>
        /// Define RalsatraCommand as private variable.
        /// </summary>
        private RalsatraCommand setSelectedTipsUnavailableCommand;

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="container">
        /// Holds Unity Container.
        /// </param>
        public TipSelectionViewModel(IUnityContainer container)
            : base(container)
        {
            // Commands are built first so the four command properties hold instances once
            // construction completes; ReevaluateCommandsCanExecute dereferences all four without a
            // null check.
            this.CreateLocalCommands();
            // The title is also the argument of the activate and deactivate log messages.
            this.DisplayName = CommonDialogs.Resources.Name.Calibration_Title;
        }

        /// <summary>
        /// Prepare tip selection window.
        /// </summary>
        protected override void OnPrepare()
        {
            // Adds nothing to the base preparation; the grid is set up at activation instead.
            base.OnPrepare();
        }

        /// <summary>
        /// Activates tip selection window.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            RalsatraMessage logMessage = new RalsatraMessage(MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, logMessage);

            // Default grid size, kept only when the selected socket has no racks; ConvertData
            // overwrites both with a rack's distinct Y and X coordinate counts.
            this.RowShapes = NumberConstants.EIGHT;
            this.ColShapes = NumberConstants.TWELVE;

            // A fresh summary is built on every activation, so entries from an earlier activation
            // are dropped and the handler removal in ConvertData finds nothing attached to this
            // instance.
            this.TipsList = new WellTipRackSummaryTO();
            // ConvertData reads SelectedSocket, so Worktable must already be assigned with a
            // socket flagged IsSelected; with none selected, SelectedSocket is null and its racks
            // cannot be enumerated.
            this.ConvertData();
        }

        /// <summary>
        /// Deactivate method.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            RalsatraMessage logMessage = new RalsatraMessage(MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, logMessage);
        }

        /// <summary>
        /// Releases the view model.
        /// </summary>   
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        /// <summary>
        /// Gets or sets a value indicating whether tip position is selected or not.
        /// </summary>
        public bool IsPositionSelected
        {
            get
            {
                return this.isPositionSelected;
            }

            set
            {
                if (this.isPositionSelected != value)
                {
                    this.isPositionSelected = value;
                    this.OnPropertyChanged("IsPositionSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets property RowShapes.
        /// </summary>
        public int RowShapes
        {
            get 
            {
                return this.rowShape;
            }

            set 
            {
                if (this.rowShape != value)
                {
                    this.rowShape = value;
                    this.OnPropertyChanged("RowShapes");
                }
            }
        }

        /// <summary>
        /// Gets or sets property ColShapes.
        /// </summary>
        public int ColShapes 
        {
            get
            {
                return this.colShape;
            }

            set 
            {
                if (this.colShape != value)
                {
                    this.colShape = value;
                    this.OnPropertyChanged("ColShapes");
                }
            }
        }

        /// <summary>
        /// Gets or sets property TipControl.
        /// </summary>
        public object TipControl
        {
            get
            {
                return this.tipControl;
            }

            set
            {
                // Null is ignored, so once a control is stored it cannot be cleared through this
                // setter; the grid methods cast whatever is stored to TipRackColumnControl.
                if (value != null)
                {
                    this.tipControl = value;
                    this.OnPropertyChanged("TipControl");
                }
            }
        }

        /// <summary>
        /// Gets property SelectedSocket.
        /// </summary>
        public SocketTO SelectedSocket
        {
            get
            {
                // Returns the first socket flagged IsSelected, or null when none is; it is
                // re-queried on each read, so it follows selection changes, and it fails if
                // Worktable is unset.
                return this.Worktable.Sockets.Where(c => c.IsSelected).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets property WorkTable.
        /// </summary>
        public WorkTableTO Worktable
        {
            get
            {
                return this.workTable;
            }

            set
            {
                // Assigning an equal value raises nothing; SelectedSocket and TipRackName are
                // derived from Worktable, so their bindings are told to refresh as well.
                if (this.workTable != value)
                {
                    this.workTable = value;
                    this.OnPropertyChanged("Worktable");
                    this.OnPropertyChanged("SelectedSocket");
                    this.OnPropertyChanged("TipRackName");
                }
            }
        }

        /// <summary>
        /// Gets the socket name.
        /// </summary>
        public string SelectedSocketName
        {
            get
            {
                // Takes the first entry of the selected socket's SocketName sequence and returns
                // its enum member name; Enum.GetName returns null for a value with no named
                // member, and the call fails when no socket is selected.
                return Enum.GetName(typeof(SocketName), this.SelectedSocket.SocketName.FirstOrDefault());
            }
        }

        /// <summary>
        /// Gets the TipRackName
        /// </summary>
        public string TipRackName
        {
            get
            {
                // Name of the selected socket's first rack, or null when the socket has no racks.
                return this.SelectedSocket.TipRackTO.Select(c => c.Name).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets property TipsList.
        /// </summary>
        public WellTipRackSummaryTO TipsList
        {
            get
            {
                return this.tipRackSummary;
            }

            set
            {
                // Null is ignored, keeping the previous summary and its event subscription in
                // place.
                if (value != null)
                {
                    this.tipRackSummary = value;
                    this.OnPropertyChanged("TipsList");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SetAllTipsAvailableCommand.
        /// </summary>
        public RalsatraCommand SetAllTipsAvailableCommand
        {
            get
            {
                return this.setAllTipsAvailableCommand;
            }

            private set
            {
                this.setAllTipsAvailableCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the SetAllTipsUnavailableCommand.
        /// </summary>
        public RalsatraCommand SetAllTipsUnavailableCommand
        {
            get
            {
                return this.setAllTipsUnavailableCommand;
            }

            private set
            {
                this.setAllTipsUnavailableCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the SetSelectedTipsAvailableCommand.
        /// </summary>
        public RalsatraCommand SetSelectedTipsAvailableCommand
        {
            get
            {
                return this.setSelectedTipsAvailableCommand;
            }

            private set
            {
                this.setSelectedTipsAvailableCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the SetSelectedTipsUnavailableCommand.
        /// </summary>
        public RalsatraCommand SetSelectedTipsUnavailableCommand
        {
            get
            {
                return this.setSelectedTipsUnavailableCommand;
            }

            private set
            {
                this.setSelectedTipsUnavailableCommand = value;
            }
        }

        /// <summary>
        /// Check whether position is selected or not.
        /// </summary>
        public void CheckPositionSelection()
        {
            // Scans the RowShapes by ColShapes block of the control's Children, indexed row first
            // then column, and reports whether any well control in it is selected; the stored
            // control must be a TipRackColumnControl with at least that many rows and columns, or
            // the cast or the indexing throws.
            TipRackColumnControl ctrl = (TipRackColumnControl)TipControl;
            WellPositionControl wellControl = new WellPositionControl();
            // Resetting first makes the result reflect only the current grid; if it was true and a
            // well is still selected, listeners see a change to false followed by one back to
            // true.
            this.IsPositionSelected = false;
            for (int i = 0; i < this.RowShapes; i++)
            {
                for (int j = 0; j < this.ColShapes; j++)
                {
                    wellControl = ctrl.Children[i][j];
                    if (wellControl.IsSelected)
                    {
                        // There is no early exit, so every cell is visited even after a selected
                        // one is found.
                        this.IsPositionSelected = true;
                    }   
                }
            }
        }

        /// <summary>
        /// Convert tip rack.
        /// </summary>
        private void ConvertData()
        {
            // un-tag events
            this.TipsList.PropertyChanged -= this.Tips_PropertyChanged;
            // The entries are rebuilt from the socket's racks on each call, so clearing first
            // keeps positions from appearing twice.
            this.TipsList.WellTipRackSummary.Clear();
            List<double> xAxis, yAxis;
            WellTipRackTO wellTipRackTO;

            foreach (var tipRackSummary in this.SelectedSocket.TipRackTO)
            {
                // Distinct keeps first-appearance order rather than sorted order and compares
                // doubles exactly; for example, positions with X 10, 19, 10, 28 give xAxis [10,
                // 19, 28].
                xAxis = tipRackSummary.Positions.Select(p => p.PositionX).Distinct().ToList();
                yAxis = tipRackSummary.Positions.Select(p => p.PositionY).Distinct().ToList();
                // With several racks these are overwritten per rack, so the grid ends up sized for
                // the last rack; with no racks the activation defaults stay.
                this.RowShapes = yAxis.Count;
                this.ColShapes = xAxis.Count;

                // Each position becomes its own WellTipRackTO holding a single PositionTO tagged
                // with the rack's Id, so a rack yields as many summary entries as it has
                // positions.
                foreach (var position in tipRackSummary.Positions)
                {
                    wellTipRackTO = new WellTipRackTO();
                    wellTipRackTO.Id = tipRackSummary.Id;

                    var wellPositionTO = new PositionTO();
                    wellPositionTO.Label = position.Label;
                    wellPositionTO.PositionX = position.PositionX;
                    wellPositionTO.PositionY = position.PositionY;
                    // IndexOf gives the first-appearance slot, plus one for a 1-based index:
                    // continuing the example, X 28 sits at index 2 and becomes Column 3.
                    wellPositionTO.Row = yAxis.IndexOf(position.PositionY) + 1;
                    wellPositionTO.Column = xAxis.IndexOf(position.PositionX) + 1;
                    wellPositionTO.IsTipAvailable = position.IsTipAvailable;
                    // Availability is copied to both the entry and its position, but the commands
                    // later update only the position's IsTipAvailable.
                    wellTipRackTO.IsAvailable = position.IsTipAvailable;

                    wellTipRackTO.WellPosition.Add(wellPositionTO);
                    this.TipsList.WellTipRackSummary.Add(wellTipRackTO);
                }

                // Raised once per rack, so bindings refresh after each rack's entries are added.
                this.OnPropertyChanged("TipsList");
            }

            // tag events
            this.TipsList.PropertyChanged += this.Tips_PropertyChanged;
        }

        /// <summary>
        /// Handles OnSetAllTipsAvailableCommand event.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        private void OnSetAllTipsAvailableCommand(EmptyCommandArgument parameter)
        {
            // Walks every grid cell whose legend is not IgnoreThisWell and matches it by WellName
            // against the label of every position in every rack on the selected socket, making an
            // unavailable match available; IgnoreThisWell is the legend these commands give an
            // available tip, so cells already shown as available are skipped.
            TipRackColumnControl ctrl = (TipRackColumnControl)TipControl;
            WellPositionControl wellControl = new WellPositionControl();
            for (int i = 0; i < this.RowShapes; i++)
            {
                for (int j = 0; j < this.ColShapes; j++)
                {
                    wellControl = ctrl.Children[i][j];
                    // Set on every visited cell, whether or not its tip changes.
                    wellControl.IsInputPlate = true;

                    if (wellControl.Legend != OrderType.IgnoreThisWell)
                    {
                        foreach (var tipRack in this.SelectedSocket.TipRackTO)
                        {
                            List<double> xAxis, yAxis;
                            // Axes are recomputed per rack and Row and Column written back onto
                            // each source position by the same first-appearance rule ConvertData
                            // uses, so source positions and TipsList entries agree.
                            xAxis = tipRack.Positions.Select(p => p.PositionX).Distinct().ToList();
                            yAxis = tipRack.Positions.Select(p => p.PositionY).Distinct().ToList();

                            foreach (var pos in tipRack.Positions)
                            {
                                pos.Row = yAxis.IndexOf(pos.PositionY) + 1;
                                pos.Column = xAxis.IndexOf(pos.PositionX) + 1;

                                // The control is matched to a position by label, while its
                                // TipsList mirror is found by exact X and Y; a position with no
                                // summary entry at those coordinates changes only in the rack.
                                if (wellControl.WellName == pos.Label && pos.IsTipAvailable == false)
                                {
                                    pos.IsTipAvailable = true;
                                    var well = this.TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY).FirstOrDefault();

                                    if (well != null)
                                    {
                                        well.IsTipAvailable = true;
                                    }

                                    wellControl.Legend = OrderType.IgnoreThisWell;
                                    // The rack's own count rises by one, but SetAvailableTips
                                    // right after overwrites the first rack of each socket with a
                                    // worktable-wide total, so the increment persists only on
                                    // racks after the first.
                                    tipRack.AvailableTipCount += NumberConstants.ONE;
                                }
                            }

                            // Runs once per rack for every cell that passed the legend check, even
                            // when nothing in that rack changed.
                            this.SetAvailableTips();
                        }
                    }
                }

                // Validate runs on the first rack only, once for each grid row. A socket without
                // racks has none to validate.
                if (this.SelectedSocket.TipRackTO.Count > 0)
                {
                    this.SelectedSocket.TipRackTO.FirstOrDefault().Validate();
                }

                this.OnPropertyChanged("TipsList");
            }
        }

        /// <summary>
        /// Determines whether the OnSetAllTipsAvailableCommand is enabled or not.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        /// <returns>true, the command can always be executed.</returns>
        private bool OnSetAllTipsAvailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Handles OnSetAllTipsUnavailableCommand event.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        private void OnSetAllTipsUnavailableCommand(EmptyCommandArgument parameter)
        {
            // Mirror of the all-available command: only cells showing IgnoreThisWell are
            // processed, matching available positions become unavailable, the legend becomes
            // RequestedSample and the rack count drops by one.
            TipRackColumnControl ctrl = (TipRackColumnControl)TipControl;
            WellPositionControl wellControl = new WellPositionControl();
            for (int i = 0; i < this.RowShapes; i++)
            {
                for (int j = 0; j < this.ColShapes; j++)
                {
                    wellControl = ctrl.Children[i][j];
                    wellControl.IsInputPlate = true;

                    if (wellControl.Legend == OrderType.IgnoreThisWell)
                    {
                        foreach (var tipRack in this.SelectedSocket.TipRackTO)
                        {
                            List<double> xAxis, yAxis;
                            xAxis = tipRack.Positions.Select(p => p.PositionX).Distinct().ToList();
                            yAxis = tipRack.Positions.Select(p => p.PositionY).Distinct().ToList();

                            foreach (var pos in tipRack.Positions)
                            {
                                pos.Row = yAxis.IndexOf(pos.PositionY) + 1;
                                pos.Column = xAxis.IndexOf(pos.PositionX) + 1;

                                // Requiring the tip to be available stops a repeated run from
                                // counting the same position down twice.
                                if (wellControl.WellName == pos.Label && pos.IsTipAvailable == true)
                                {
                                    pos.IsTipAvailable = false;
                                    var well = this.TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY).FirstOrDefault();
                                    if (well != null)
                                    {
                                        well.IsTipAvailable = false;
                                    }

                                    wellControl.Legend = OrderType.RequestedSample;
                                    // Example: a rack at 5 drops to 4 here, then SetAvailableTips
                                    // replaces the first rack's value with the total of available
                                    // positions across all sockets.
                                    tipRack.AvailableTipCount -= NumberConstants.ONE;
                                }
                            }

                            this.SetAvailableTips();
                        }
                    }
                }
            }

            // Validate runs on the first rack only, whatever number of racks the socket holds. A
            // socket without racks has none to validate or to flag.
            if (this.SelectedSocket.TipRackTO.Count > 0)
            {
                this.SelectedSocket.TipRackTO.FirstOrDefault().Validate();
            }

            this.OnPropertyChanged("TipsList");

            // After SetAvailableTips has run, the first rack's count is the worktable-wide total
            // rather than the rack's own; falling short of its required count marks it unloaded,
            // and nothing in this class sets IsLoaded back to true.
            if (this.SelectedSocket.TipRackTO.Count > 0 && this.SelectedSocket.TipRackTO[0].AvailableTipCount < this.SelectedSocket.TipRackTO[0].RequiredTipCount)
            {
                this.SelectedSocket.TipRackTO[0].IsLoaded = false;
            }
        }

        /// <summary>
        /// Determines whether the OnSetAllTipsUnavailableCommand is enabled or not.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        /// <returns>true, the command can always be executed.</returns>
        private bool OnSetAllTipsUnavailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Handles OnSetSelectedTipsAvailableCommand event.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        private void OnSetSelectedTipsAvailableCommand(EmptyCommandArgument parameter)
        {
            // Same matching as the all-available command but limited to selected cells; every
            // visited cell is deselected afterwards, whether or not its tip changed.
            TipRackColumnControl ctrl = (TipRackColumnControl)TipControl;
            WellPositionControl wellControl = new WellPositionControl();
            for (int i = 0; i < this.RowShapes; i++)
            {
                for (int j = 0; j < this.ColShapes; j++)
                {
                    wellControl = ctrl.Children[i][j];
                    wellControl.IsInputPlate = true;

                    if (wellControl.IsSelected && wellControl.Legend != OrderType.IgnoreThisWell)
                    {
                        foreach (var tipRack in this.SelectedSocket.TipRackTO)
                        {
                            List<double> xAxis, yAxis;
                            xAxis = tipRack.Positions.Select(p => p.PositionX).Distinct().ToList();
                            yAxis = tipRack.Positions.Select(p => p.PositionY).Distinct().ToList();

                            foreach (var pos in tipRack.Positions)
                            {
                                pos.Row = yAxis.IndexOf(pos.PositionY) + 1;
                                pos.Column = xAxis.IndexOf(pos.PositionX) + 1;

                                if (wellControl.WellName == pos.Label && pos.IsTipAvailable == false)
                                {
                                    pos.IsTipAvailable = true;
                                    var well = this.TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY).FirstOrDefault();
                                    if (well != null)
                                    {
                                        well.IsTipAvailable = true;
                                    }

                                    wellControl.Legend = OrderType.IgnoreThisWell;
                                    tipRack.AvailableTipCount += NumberConstants.ONE;
                                }
                            }

                            this.SetAvailableTips();
                        }
                    }

                    wellControl.IsSelected = false;
                }
            }

            // Runs after every scanned cell has been deselected, so IsPositionSelected ends false
            // for this grid.
            this.CheckPositionSelection();
            if (this.SelectedSocket.TipRackTO.Count > 0)
            {
                // Only the first rack is validated, once after the walk; unlike the unavailable
                // commands, IsLoaded is not rechecked here, as counts only rise.
                this.SelectedSocket.TipRackTO.FirstOrDefault().Validate();
            }

            this.OnPropertyChanged("TipsList");
        }

        /// <summary>
        /// set available for tips for all sockets.
        /// </summary>
        private void SetAvailableTips()
        {          
            // Counts available positions over every rack of every socket on the worktable, not
            // only the selected one, and writes that single total into the first rack of each
            // socket with racks; for example, sockets holding 4 and 5 available tips both get
            // AvailableTipCount 9.
            var tipFullCount = this.Worktable.Sockets.Where(s => s.TipRackTO != null && s.TipRackTO.Count > 0).SelectMany(t => t.TipRackTO).SelectMany(t1 => t1.Positions).Where(t2 => t2.IsTipAvailable).Count();
            // Sockets with a null or empty rack list are skipped here just as they are in the
            // count.
            foreach (var socket in this.Worktable.Sockets)
            {
                if (null != socket.TipRackTO)
                {
                    if (socket.TipRackTO.Count > 0)
                    {
                        socket.TipRackTO.FirstOrDefault().AvailableTipCount = tipFullCount;
                    }
                }
            }
        }

        /// <summary>
        /// Tip rack property changed.
        /// </summary>
        /// <param name="sender">tip rack object.</param>
        /// <param name="e">property event args.</param>
        private void Tips_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the summary re-scans the grid, which requires TipControl to
            // be set, since the scan casts and indexes it.
            this.CheckPositionSelection();
        }

        /// <summary>
        /// Determines whether the OnSetSelectedTipsAvailableCommand is enabled or not.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        /// <returns>true, the command can always be executed.</returns>
        private bool OnSetSelectedTipsAvailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Handles OnSetSelectedTipsUnavailableCommand event.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        private void OnSetSelectedTipsUnavailableCommand(EmptyCommandArgument parameter)
        {
            // Selected cells showing IgnoreThisWell get their matching available positions made
            // unavailable, the legend set to RequestedSample and the rack count lowered; every
            // visited cell is then deselected.
            TipRackColumnControl ctrl = (TipRackColumnControl)TipControl;
            WellPositionControl wellControl = new WellPositionControl();
            for (int i = 0; i < this.RowShapes; i++)
            {
                for (int j = 0; j < this.ColShapes; j++)
                {
                    wellControl = ctrl.Children[i][j];
                    wellControl.IsInputPlate = true;

                    if (wellControl.IsSelected && wellControl.Legend == OrderType.IgnoreThisWell)
                    {
                        foreach (var tipRack in this.SelectedSocket.TipRackTO)
                        {
                            List<double> xAxis, yAxis;
                            xAxis = tipRack.Positions.Select(p => p.PositionX).Distinct().ToList();
                            yAxis = tipRack.Positions.Select(p => p.PositionY).Distinct().ToList();

                            foreach (var pos in tipRack.Positions)
                            {
                                pos.Row = yAxis.IndexOf(pos.PositionY) + 1;
                                pos.Column = xAxis.IndexOf(pos.PositionX) + 1;
                                if (wellControl.WellName == pos.Label && pos.IsTipAvailable == true)
                                {
                                    pos.IsTipAvailable = false;
                                    var well = this.TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY).FirstOrDefault();
                                    if (well != null)
                                    {
                                        well.IsTipAvailable = false;
                                    }

                                    wellControl.Legend = OrderType.RequestedSample;
                                    tipRack.AvailableTipCount -= NumberConstants.ONE;
                                }
                            }

                            this.SetAvailableTips();
                        }
                    }

                    wellControl.IsSelected = false;
                }
            }

            if (this.SelectedSocket.TipRackTO.Count > 0)
            {
                this.SelectedSocket.TipRackTO.FirstOrDefault().Validate();
            }

            // Runs after deselection, so it reports false for the scanned grid.
            this.CheckPositionSelection();
            this.OnPropertyChanged("TipsList");

            // Same loaded check as the all-unavailable command: the first rack's count, replaced
            // by the worktable-wide total whenever a cell qualified, is compared with its required
            // count.
            if (this.SelectedSocket.TipRackTO.Count > 0 && this.SelectedSocket.TipRackTO[0].AvailableTipCount < this.SelectedSocket.TipRackTO[0].RequiredTipCount)
            {
                this.SelectedSocket.TipRackTO[0].IsLoaded = false;
            }
        }

        /// <summary>
        /// Determines whether the OnSetSelectedTipsUnavailableCommand is enabled or not.
        /// </summary>
        /// <param name="parameter">null parameter.</param>
        /// <returns>true, the command can always be executed.</returns>
        private bool OnSetSelectedTipsUnavailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Creates local commands used in the view.
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command gets its execute handler and an always-true predicate, with this view
            // model as the first argument.
            this.SetAllTipsAvailableCommand = new RalsatraCommand(this, this.OnSetAllTipsAvailableCommand, this.OnSetAllTipsAvailableCommandCanExecute);
            this.SetAllTipsUnavailableCommand = new RalsatraCommand(this, this.OnSetAllTipsUnavailableCommand, this.OnSetAllTipsUnavailableCommandCanExecute);
            this.SetSelectedTipsAvailableCommand = new RalsatraCommand(this, this.OnSetSelectedTipsAvailableCommand, this.OnSetSelectedTipsAvailableCommandCanExecute);
            this.SetSelectedTipsUnavailableCommand = new RalsatraCommand(this, this.OnSetSelectedTipsUnavailableCommand, this.OnSetSelectedTipsUnavailableCommandCanExecute);
        }

        /// <summary>
        /// Reevaluates the CanExecute part of each command hold by this object and all of its sub view models. Changes
        /// to state that might influence the results of the CanExecute delegate needs to be propagated to the UI by refiring
        /// this method.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            // All four predicates return true, so these events never change a command's enabled
            // state; they only make bound controls query it again.
            this.SetAllTipsAvailableCommand.RaiseCanExecuteChanged();
            this.SetAllTipsUnavailableCommand.RaiseCanExecuteChanged();
            this.SetSelectedTipsAvailableCommand.RaiseCanExecuteChanged();
            this.SetSelectedTipsUnavailableCommand.RaiseCanExecuteChanged();
        }
    }
}
