/*
 * View model for a worktable dialog step that shows the tip rack on the selected socket and lets
 * the user mark tips as available or unavailable. Each time the step activates, it copies the
 * selected socket's rack positions into TipsList and derives the grid size (RowShapes by
 * ColShapes) from the distinct Y and X coordinates. Each of the four commands walks TipControl's
 * grid of well controls and matches each well to a rack position by name and label. It then flips
 * the availability on the rack position and on its summary copy and updates the well's legend.
 * After that it recomputes tip totals across the worktable and validates the socket's first rack.
 * Worktable and TipControl must be assigned, and a socket must be selected, before activation or
 * any command runs.
 */
using SocketName = DraviTec.Common.ObjectModel.Worktable.SocketName;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.PlateControls;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel.DataType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Labels = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    [HasSelfValidation]
    public class TipRackViewModel : ViewModelBase, ITipRackViewModel, IViewModel
    {
        /// <summary>
        /// Grid size of the shown rack: the number of distinct Y coordinates (rows) and distinct X
        /// coordinates (columns). Every loop over TipControl.Children uses these as bounds, so the
        /// control must have at least this many rows and columns.
        /// </summary>
        private int _rowShapes;
        private int _colShapes;
        /// <summary>
        /// Holds all sockets; selection and worktable-wide tip totals are both read from here.
        /// </summary>
        private WorkTableTO _worktable;
        /// <summary>
        /// Summary copy of the rack positions, rebuilt on every activation; the commands keep it in
        /// step with the rack's own positions.
        /// </summary>
        private WellTipRackSummaryTO _tipsList;
        /// <summary>
        /// Grid of well controls indexed [row][column]. It is only read here, so it must be
        /// assigned from outside before a command or CheckPositionSelection runs.
        /// </summary>
        private TipRackColumnControl _tipControl;
        private bool _isViewEnabled;
        private bool _isPositionSelected;
        private RalsatraCommand _setAllTipsAvailableCommand;
        private RalsatraCommand _setAllTipsUnavailableCommand;
        private RalsatraCommand _setSelectedTipsAvailableCommand;
        private RalsatraCommand _setSelectedTipsUnavailableCommand;
        /// <summary>
        /// Commands are created here, so they exist before any binding reads them; the view starts
        /// enabled.
        /// </summary>
        public TipRackViewModel(IUnityContainer container) : base(container)
        {
            _isViewEnabled = true;
            CreateLocalCommands();

            base.DisplayName = Labels.DisplayName_TipRack_Worktable;
        }


        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // A fresh summary object on each activation, so entries from a previous activation are
            // not carried over. The setter ignores null.
            TipsList = new WellTipRackSummaryTO();

            // Must run after TipsList is assigned, because ConvertData clears and fills it.
            ConvertData();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
        }

        public bool IsViewEnabled
        {
            get
            {
                return _isViewEnabled;
            }
            set
            {
                if (_isViewEnabled != value)
                {
                    _isViewEnabled = value;
                    OnPropertyChanged("");
                }
            }
        }

        public bool IsPositionSelected
        {
            get
            {
                return _isPositionSelected;
            }
            set
            {
                if (_isPositionSelected != value)
                {
                    _isPositionSelected = value;
                    OnPropertyChanged("");
                }
            }
        }

        public TipRackColumnControl TipControl
        {
            get
            {
                return _tipControl;
            }
            set
            {
                // A null value is ignored, so once a control is assigned it cannot be cleared
                // through this property.
                if (value != null)
                {
                    _tipControl = value;
                    OnPropertyChanged("");
                }
            }
        }

        public int RowShapes
        {
            get
            {
                return _rowShapes;
            }
            set
            {
                if (_rowShapes != value)
                {
                    _rowShapes = value;
                    OnPropertyChanged("");
                }
            }
        }

        public int ColShapes
        {
            get
            {
                return _colShapes;
            }
            set
            {
                if (_colShapes != value)
                {
                    _colShapes = value;
                    OnPropertyChanged("");
                }
            }
        }
        /// <summary>
        /// First socket flagged IsSelected, or null when none is. The members that read
        /// SelectedSocket then throw, so a selected socket is a precondition.
        /// </summary>
        public SocketTO SelectedSocket
        {
            get
            {
                return Worktable.Sockets.Where(c => c.IsSelected).FirstOrDefault();
            }
        }

        /// <summary>
        /// Name of the enum value for the first entry of the selected socket's SocketName sequence.
        /// </summary>
        public string SelectedSocketName
        {
            get
            {
                return Enum.GetName(typeof(SocketName), SelectedSocket.SocketName.FirstOrDefault());
            }
        }

        public WorkTableTO Worktable
        {
            get
            {
                return _worktable;
            }
            set
            {
                // Change notification is raised only when a different object is assigned.
                if (_worktable != value)
                {
                    _worktable = value;
                    OnPropertyChanged("");
                    OnPropertyChanged("");
                    OnPropertyChanged("");
                }
            }
        }

        /// <summary>
        /// Name of the first rack on the selected socket, or null if that socket has no racks.
        /// </summary>
        public string TipRackName
        {
            get
            {
                return SelectedSocket.TipRackTO.Select(l => l.Name).FirstOrDefault();
            }
        }

        public WellTipRackSummaryTO TipsList
        {
            get
            {
                return _tipsList;
            }
            set
            {
                // Null is ignored, so TipsList keeps its previous object rather than becoming
                // null.
                if (value != null)
                {
                    _tipsList = value;
                    OnPropertyChanged("");
                }
            }
        }

        public RalsatraCommand SetAllTipsAvailableCommand
        {
            get
            {
                return _setAllTipsAvailableCommand;
            }
            private set
            {
                _setAllTipsAvailableCommand = value;
            }
        }

        public RalsatraCommand SetAllTipsUnavailableCommand
        {
            get
            {
                return _setAllTipsUnavailableCommand;
            }
            private set
            {
                _setAllTipsUnavailableCommand = value;
            }
        }

        public RalsatraCommand SetSelectedTipsAvailableCommand
        {
            get
            {
                return _setSelectedTipsAvailableCommand;
            }
            private set
            {
                _setSelectedTipsAvailableCommand = value;
            }
        }

        public RalsatraCommand SetSelectedTipsUnavailableCommand
        {
            get
            {
                return _setSelectedTipsUnavailableCommand;
            }
            private set
            {
                _setSelectedTipsUnavailableCommand = value;
            }
        }

        /// <summary>
        /// Sets IsPositionSelected to true if any well in the RowShapes by ColShapes grid is
        /// selected, otherwise false. It starts from false, so the result reflects only the current
        /// selection.
        /// </summary>
        public void CheckPositionSelection()
        {
            TipRackColumnControl tipControl = TipControl;
            WellPositionControl well = new WellPositionControl();
            IsPositionSelected = false;
            for (int i = 0; i < RowShapes; i++)
            {
                for (int j = 0; j < ColShapes; j++)
                {
                    well = tipControl.Children[i][j];
                    if (well.IsSelected)
                    {
                        IsPositionSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds TipsList from the selected socket's racks. Each position becomes its own
        /// WellTipRackTO holding one new PositionTO copy that carries 1-based Row and Column
        /// numbers.
        /// </summary>
        private void ConvertData()
        {
            // Detaching the handler keeps Tips_PropertyChanged, and with it
            // CheckPositionSelection, from running while the list is rebuilt. Reattaching at the
            // end leaves exactly one subscription even when the same object is rebuilt twice.
            TipsList.PropertyChanged -= new PropertyChangedEventHandler(Tips_PropertyChanged);

            TipsList.WellTipRackSummary.Clear();
            foreach (TipRackTO tipRack in SelectedSocket.TipRackTO)
            {
                // Distinct X values give the columns and distinct Y values give the rows. With X
                // values 10, 19, 28 and Y values 5, 14, ColShapes becomes 3 and RowShapes 2.
                List<double> horizonDel = tipRack.Positions.Select(p => p.PositionX).Distinct().ToList();
                List<double> list = tipRack.Positions.Select(p => p.PositionY).Distinct().ToList();
                // With more than one rack on the socket, each rack overwrites these counts, so the
                // last rack's grid size remains.
                RowShapes = list.Count;
                ColShapes = horizonDel.Count;
                foreach (PositionTO element in tipRack.Positions)
                {
                    WellTipRackTO tips = new WellTipRackTO();

                    tips.Id = tipRack.Id;

                    // A new object rather than the rack's own position, so the commands must
                    // update both this copy and the rack position.
                    PositionTO positions2 = new PositionTO();
                    positions2.Label = element.Label;
                    positions2.PositionX = element.PositionX;
                    positions2.PositionY = element.PositionY;
                    // Row is 1 plus the index of this Y value among the distinct Y values, found
                    // by exact double equality. In the example above, a position at X 19, Y 14
                    // gets Row 2 and Column 2.
                    positions2.Row = list.IndexOf(element.PositionY) + 1;
                    positions2.Column = horizonDel.IndexOf(element.PositionX) + 1;
                    positions2.IsTipAvailable = element.IsTipAvailable;
                    tips.IsAvailable = element.IsTipAvailable;
                    tips.WellPosition.Add(positions2);

                    TipsList.WellTipRackSummary.Add(tips);
                }

                OnPropertyChanged("");
            }

            TipsList.PropertyChanged += new PropertyChangedEventHandler(Tips_PropertyChanged);
        }

        /// <summary>
        /// Marks every well in the grid as holding a tip. Only wells whose legend is not already
        /// TipAvailable, and positions not already available, are changed, so no tip is counted
        /// twice.
        /// </summary>
        private void OnSetAllTipsAvailableCommand(EmptyCommandArgument parameter)
        {
            TipRackColumnControl tipControl = TipControl;
            WellPositionControl well = new WellPositionControl();
            for (int i = 0; i < RowShapes; i++)
            {
                for (int j = 0; j < ColShapes; j++)
                {
                    well = tipControl.Children[i][j];
                    // Set on every visited well, whether or not its state changes.
                    well.IsInputPlate = true;
                    if (well.Legend != OrderType.TipAvailable)
                    {
                        // The rack position is found by matching the well's name to the position's
                        // label in every rack on the selected socket.
                        foreach (TipRackTO item in SelectedSocket.TipRackTO)
                        {
                            List<double> horizonDel = item.Positions.Select(p => p.PositionX).Distinct().ToList();
                            List<double> list = item.Positions.Select(p => p.PositionY).Distinct().ToList();
                            foreach (PositionTO pos in item.Positions)
                            {
                                // Row and Column are recomputed on the rack position with the same
                                // rule ConvertData uses, so they can be matched against the
                                // summary copies.
                                pos.Row = list.IndexOf(pos.PositionY) + 1;
                                pos.Column = horizonDel.IndexOf(pos.PositionX) + 1;
                                if (well.WellName == pos.Label && !pos.IsTipAvailable)
                                {
                                    pos.IsTipAvailable = true;

                                    // Finds the summary copy at the same row and column. If
                                    // several racks share a row and column, only the first match
                                    // is updated; a missing copy is skipped.
                                    PositionTO position2 = TipsList.WellTipRackSummary
                                        .SelectMany(t => t.WellPosition)
                                        .Where(w => w.Column == pos.Column && w.Row == pos.Row)
                                        .FirstOrDefault();

                                    if (position2 != null)
                                    {
                                        position2.IsTipAvailable = true;
                                    }

                                    well.Legend = OrderType.TipAvailable;
                                    // Counts up on the matched rack, but SetAvailableTips then
                                    // overwrites the first rack of each socket with the
                                    // worktable-wide total.
                                    item.AvailableTipCount++;
                                }
                            }

                            // Runs once per rack for each well that passes the legend check,
                            // whether or not a position matched.
                            SetAvailableTips();
                        }
                    }
                }

                // Runs inside the row loop, so the first rack is validated and change notification
                // is raised once per row. Validate throws if the socket has no racks.
                SelectedSocket.TipRackTO.FirstOrDefault().Validate();

                OnPropertyChanged("");
            }
        }

        private bool OnSetAllTipsAvailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Mirror of the all-available command. It touches only wells whose legend is TipAvailable
        /// and positions currently available, sets their legend to TipUnavailable and counts down.
        /// </summary>
        private void OnSetAllTipsUnavailableCommand(EmptyCommandArgument parameter)
        {
            TipRackColumnControl tipControl = TipControl;
            WellPositionControl well = new WellPositionControl();
            for (int i = 0; i < RowShapes; i++)
            {
                for (int j = 0; j < ColShapes; j++)
                {
                    well = tipControl.Children[i][j];
                    well.IsInputPlate = true;
                    if (well.Legend == OrderType.TipAvailable)
                    {
                        foreach (TipRackTO item in SelectedSocket.TipRackTO)
                        {
                            List<double> horizonDel = item.Positions.Select(p => p.PositionX).Distinct().ToList();
                            List<double> list = item.Positions.Select(p => p.PositionY).Distinct().ToList();
                            foreach (PositionTO pos in item.Positions)
                            {
                                pos.Row = list.IndexOf(pos.PositionY) + 1;
                                pos.Column = horizonDel.IndexOf(pos.PositionX) + 1;
                                if (well.WellName == pos.Label && pos.IsTipAvailable)
                                {
                                    pos.IsTipAvailable = false;

                                    PositionTO position2 = TipsList.WellTipRackSummary
                                        .SelectMany(t => t.WellPosition)
                                        .Where(w => w.Column == pos.Column && w.Row == pos.Row)
                                        .FirstOrDefault();

                                    if (position2 != null)
                                    {
                                        position2.IsTipAvailable = false;
                                    }

                                    well.Legend = OrderType.TipUnavailable;
                                    item.AvailableTipCount--;
                                }
                            }

                            SetAvailableTips();
                        }
                    }
                }
            }

            // Validates the first rack once, after the whole grid has been processed.
            SelectedSocket.TipRackTO.FirstOrDefault().Validate();

            OnPropertyChanged("");
        }

        private bool OnSetAllTipsUnavailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Like the all-available command, but it only changes wells the user has selected and
        /// clears every well's selection as it goes.
        /// </summary>
        private void OnSetSelectedTipsAvailableCommand(EmptyCommandArgument parameter)
        {
            TipRackColumnControl tipControl = TipControl;
            WellPositionControl well = new WellPositionControl();
            for (int i = 0; i < RowShapes; i++)
            {
                for (int j = 0; j < ColShapes; j++)
                {
                    well = tipControl.Children[i][j];
                    well.IsInputPlate = true;
                    // Both checks are needed: a selected well that already shows TipAvailable is
                    // left unchanged apart from being deselected.
                    if (well.IsSelected && well.Legend != OrderType.TipAvailable)
                    {
                        foreach (TipRackTO item in SelectedSocket.TipRackTO)
                        {
                            List<double> horizonDel = item.Positions.Select(p => p.PositionX).Distinct().ToList();
                            List<double> list = item.Positions.Select(p => p.PositionY).Distinct().ToList();
                            foreach (PositionTO pos in item.Positions)
                            {
                                pos.Row = list.IndexOf(pos.PositionY) + 1;
                                pos.Column = horizonDel.IndexOf(pos.PositionX) + 1;

                                if (well.WellName == pos.Label && !pos.IsTipAvailable)
                                {
                                    pos.IsTipAvailable = true;

                                    PositionTO position2 = TipsList.WellTipRackSummary
                                        .SelectMany(t => t.WellPosition)
                                        .Where(w => w.Column == pos.Column && w.Row == pos.Row)
                                        .FirstOrDefault();

                                    if (position2 != null)
                                    {
                                        position2.IsTipAvailable = true;
                                    }

                                    well.Legend = OrderType.TipAvailable;
                                    item.AvailableTipCount++;
                                }
                            }

                            SetAvailableTips();
                        }
                    }
                    // Every visited well is deselected, changed or not, so after the loop no well
                    // in the grid remains selected.
                    well.IsSelected = false;
                }
            }

            // Runs after the deselection loop, so IsPositionSelected ends up false for the wells
            // in the grid.
            CheckPositionSelection();

            SelectedSocket.TipRackTO.FirstOrDefault().Validate();

            OnPropertyChanged("");
        }

        /// <summary>
        /// Counts every available position in all racks of all sockets and writes that one total to
        /// the first rack of every socket that has racks. For example, sockets with 96 and 40
        /// available tips both get 136; any other racks on a socket keep their own counts.
        /// </summary>
        private void SetAvailableTips()
        {
            // Sockets whose TipRackTO is null or empty are filtered out before the SelectMany,
            // which would otherwise fail on a null collection.
            int tipRackAvailableTip = Worktable.Sockets
                .Where(s => s.TipRackTO != null && s.TipRackTO.Count > 0)
                .SelectMany(t => t.TipRackTO)
                .SelectMany(t1 => t1.Positions)
                .Where(t2 => t2.IsTipAvailable)
                .Count();
            foreach (SocketTO item in Worktable.Sockets)
            {
                if (item.TipRackTO != null && item.TipRackTO.Count > 0)
                {
                    item.TipRackTO.FirstOrDefault().AvailableTipCount = tipRackAvailableTip;
                }
            }
        }

        /// <summary>
        /// Any property change on the summary list recomputes whether a grid position is selected.
        /// </summary>
        private void Tips_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CheckPositionSelection();
        }

        private bool OnSetSelectedTipsAvailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Mirror of the selected-available command. Selected wells showing TipAvailable become
        /// TipUnavailable, their rack and summary positions turn unavailable, and every visited
        /// well is deselected.
        /// </summary>
        private void OnSetSelectedTipsUnavailableCommand(EmptyCommandArgument parameter)
        {
            TipRackColumnControl tipControl = TipControl;
            WellPositionControl well = new WellPositionControl();
            for (int i = 0; i < RowShapes; i++)
            {
                for (int j = 0; j < ColShapes; j++)
                {
                    well = tipControl.Children[i][j];
                    well.IsInputPlate = true;
                    if (well.IsSelected && well.Legend == OrderType.TipAvailable)
                    {
                        foreach (TipRackTO item in SelectedSocket.TipRackTO)
                        {
                            List<double> horizonDel = item.Positions.Select(p => p.PositionX).Distinct().ToList();
                            List<double> list = item.Positions.Select(p => p.PositionY).Distinct().ToList();
                            foreach (PositionTO pos in item.Positions)
                            {
                                pos.Row = list.IndexOf(pos.PositionY) + 1;
                                pos.Column = horizonDel.IndexOf(pos.PositionX) + 1;
                                if (well.WellName == pos.Label && pos.IsTipAvailable)
                                {
                                    pos.IsTipAvailable = false;

                                    PositionTO position2 = TipsList.WellTipRackSummary
                                        .SelectMany(t => t.WellPosition)
                                        .Where(w => w.Column == pos.Column && w.Row == pos.Row)
                                        .FirstOrDefault();

                                    if (position2 != null)
                                    {
                                        position2.IsTipAvailable = false;
                                    }

                                    well.Legend = OrderType.TipUnavailable;
                                    item.AvailableTipCount--;
                                }
                            }

                            SetAvailableTips();
                        }
                    }

                    // Deselection happens for every visited well, so the CheckPositionSelection
                    // call below sees no selected wells in the grid.
                    well.IsSelected = false;
                }
            }

            // Here validation comes before the selection check, the reverse of the
            // selected-available command; neither step reads what the other changes.
            SelectedSocket.TipRackTO.FirstOrDefault().Validate();
            CheckPositionSelection();

            OnPropertyChanged("");
        }

        private bool OnSetSelectedTipsUnavailableCommandCanExecute(EmptyCommandArgument parameter)
        {
            return true;
        }

        /// <summary>
        /// Each command pairs its action with a can-execute function that always returns true, so
        /// all four stay enabled.
        /// </summary>
        private void CreateLocalCommands()
        {
            SetAllTipsAvailableCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(OnSetAllTipsAvailableCommand), new Func<EmptyCommandArgument, bool>(OnSetAllTipsAvailableCommandCanExecute));
            SetAllTipsUnavailableCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(OnSetAllTipsUnavailableCommand), new Func<EmptyCommandArgument, bool>(OnSetAllTipsUnavailableCommandCanExecute));
            SetSelectedTipsAvailableCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(OnSetSelectedTipsAvailableCommand), new Func<EmptyCommandArgument, bool>(OnSetSelectedTipsAvailableCommandCanExecute));
            SetSelectedTipsUnavailableCommand = new RalsatraCommand(this, new Action<EmptyCommandArgument>(OnSetSelectedTipsUnavailableCommand), new Func<EmptyCommandArgument, bool>(OnSetSelectedTipsUnavailableCommandCanExecute));
        }

        /// <summary>
        /// Along with the base commands, raises CanExecuteChanged on the four tip commands so bound
        /// controls query their state again.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            SetAllTipsAvailableCommand.RaiseCanExecuteChanged();
            SetAllTipsUnavailableCommand.RaiseCanExecuteChanged();
            SetSelectedTipsAvailableCommand.RaiseCanExecuteChanged();
            SetSelectedTipsUnavailableCommand.RaiseCanExecuteChanged();
        }
    }
}
