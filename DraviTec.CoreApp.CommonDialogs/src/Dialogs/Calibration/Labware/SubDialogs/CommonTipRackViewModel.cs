/*
 * Backs a calibration sub-dialog that shows the tip rack on the selected worktable socket as a
 * grid of well controls and lets the user mark tips available or unavailable. On activation it
 * sets the grid to 8 rows by 12 columns and copies every available tip position of the selected
 * socket's racks into TipsList. Each of the four commands walks the TipRackControl held in
 * TipControl and matches cells to rack positions by label. For each match it flips the position's
 * IsTipAvailable flag, updates the cell legend and the rack's AvailableTipCount, and mirrors the
 * flag into TipsList. Worktable must be set with a socket selected, and TipControl must hold a
 * TipRackControl, before activation or any command runs.
 */
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.PlateControls;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel.DataType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SocketName = DraviTec.Common.ObjectModel.Worktable.SocketName;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
	/// <Summary>
	///Handles all the logic 
	/// </Summary>
	public class CommonTipRackViewModel : ViewModelBase, ICommonTipRackViewModel
	{
		public CommonTipRackViewModel(IUnityContainer container)
			: base(container)
		{
			// The commands are built here, before the view can bind to them, so the four command
			// properties are not null after construction.
			CreateLocalCommands();
			this.DisplayName = DraviTec.CoreApp.CommonDialogs.Resources.Labels.Calibration_CommonTipRack_ViewModel_DisplayName_lbl;
		}

		protected override void OnActivate()
		{
			var logMessage = new RalsatraMessage((MessageKeys.Calibration_OnActivate_Called_log), this.DisplayName);
			GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Diagnostic, logMessage);
			base.OnActivate();
			// The grid size is reset on each activation; of the four commands, only the
			// set-all-available one reads these properties as its loop bounds.
			RowShapes = 8;
			ColShapes = 12;
			// A new summary is assigned before ConvertData clears and refills it, so entries from
			// a previously shown socket don't carry over.
			this.TipsList = new WellTipRackSummaryTO();
			this.ConvertData();
		}

		protected override void OnDeactivate()
		{
			var logMessage = new RalsatraMessage((MessageKeys.Calibration_OnDeactivate_Called_log), this.DisplayName);
			GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Diagnostic, logMessage);
			base.OnDeactivate();
		}

		private int _rowShapes;
		/// <Summary>
		///Rows of the plate
		/// </Summary>
		public int RowShapes
		{
			get { return _rowShapes; }
			set
			{
				// A change notification is raised only when the value differs, so re-setting 8 on
				// each activation stays silent.
				if (_rowShapes != value)
				{
					_rowShapes = value;
					OnPropertyChanged("RowShapes");
				}
			}
		}

		private int _colShapes;
		/// <Summary>
		///Columns of the plate
		/// </Summary>
		public int ColShapes
		{
			get { return _colShapes; }
			set
			{
				if (_colShapes != value)
				{
					_colShapes = value;
					OnPropertyChanged("ColShapes");
				}
			}
		}

		private object _TipControl;
		/// <Summary>
		///UIControl to display the selected tip rack
		/// </Summary>
		public object TipControl
		{
			get { return _TipControl; }
			set
			{
				// Null is ignored, so once a control is assigned it can't be cleared through this
				// setter; the commands cast this value to TipRackControl.
				if ((value) != null)
				{
					_TipControl = value;
					OnPropertyChanged("TipControl");
				}
			}
		}
		/// <Summary>
		///Property to hold details of the Selected Socket
		/// </Summary>
		public SocketTO SelectedSocket
		{
			get
			{
				// This is computed on each read. It returns null when no socket is selected, and
				// it returns the first selected socket when several are selected.
				return Worktable.Sockets.Where(c => c.IsSelected).FirstOrDefault();
			}
		}

		private WorkTableTO _Worktable;
		/// <Summary>
		///Property to hold the details of the worktable
		/// </Summary>
		public WorkTableTO Worktable
		{
			get { return _Worktable; }
			set
			{
				if (_Worktable != value)
				{
					// SelectedSocket and SelectedSocketName are derived from the worktable and
					// have no setters, so their change notifications are raised here.
					_Worktable = value;
					OnPropertyChanged("Worktable");
					OnPropertyChanged("SelectedSocket");
					OnPropertyChanged("SelectedSocketName");
				}
			}
		}
		/// <Summary>
		///Property to hold the SelectedSocket Name
		/// </Summary>
		public string SelectedSocketName
		{
			get
			{
				// This takes the first entry of the socket's SocketName collection and returns its
				// name in the SocketName enum. It needs a selected socket, because SelectedSocket
				// is null otherwise.
				return Enum.GetName(typeof(SocketName), SelectedSocket.SocketName.FirstOrDefault());
			}
		}

		/// <Summary>
		///Property to  hol TipRack Name
		/// </Summary>

		public string TipRackName
		{
			get
			{
				// This returns the name of the first rack on the selected socket, or null when the
				// socket has no racks.
				return SelectedSocket.TipRackTO.Select(l => l.Name).FirstOrDefault();
			}
		}

		private WellTipRackSummaryTO _TipsList;
		/// <Summary>
		///Property to hold all the available non available tip locations
		/// </Summary>
		public WellTipRackSummaryTO TipsList
		{
			get { return _TipsList; }
			set
			{
				// Null is ignored here as well, so TipsList keeps its previous summary.
				if ((value) != null)
				{
					_TipsList = value;
					OnPropertyChanged("TipsList");
				}
			}
		}

		private RalsatraCommand _SetAllTipsAvailableCommand;
		/// <Summary>
		///Command to achieve SetAllTipsAvailableCommand
		/// </Summary>
		public RalsatraCommand SetAllTipsAvailableCommand
		{
			get { return _SetAllTipsAvailableCommand; }
			private set { _SetAllTipsAvailableCommand = (value); }
		}

		private RalsatraCommand _SetAllTipsUnavailableCommand;
		/// <Summary>
		///Command to achieve SetAllTipsUnavailableCommand
		/// </Summary>
		public RalsatraCommand SetAllTipsUnavailableCommand
		{
			get { return _SetAllTipsUnavailableCommand; }
			private set { _SetAllTipsUnavailableCommand = (value); }
		}
		private RalsatraCommand _SetSelectedTipsAvailableCommand;
		/// <Summary>
		///Command to achieve SetSelectedTipsAvailableCommand
		/// </Summary>
		public RalsatraCommand SetSelectedTipsAvailableCommand
		{
			get { return _SetSelectedTipsAvailableCommand; }
			private set { _SetSelectedTipsAvailableCommand = (value); }
		}

		private RalsatraCommand _SetSelectedTipsUnavailableCommand;
		/// <Summary>
		///Command to achieve SetSelectedTipsUnavailableCommand
		/// </Summary>
		public RalsatraCommand SetSelectedTipsUnavailableCommand
		{
			get { return _SetSelectedTipsUnavailableCommand; }
			private set { _SetSelectedTipsUnavailableCommand = (value); }
		}

		/// <Summary>
		///Method to convert  the transfer object to UI control(TipRackTO to WellTipRackTO)
		/// </Summary>
		public void ConvertData()
		{
			// Each available position becomes its own WellTipRackTO, carrying the rack Id and one
			// copied PositionTO. Unavailable positions are skipped, so a rack with 96 positions
			// and 90 available tips yields 90 entries.
			TipsList.WellTipRackSummary.Clear();
			foreach (TipRackTO tipRack in SelectedSocket.TipRackTO)
			{
				foreach (PositionTO positions in tipRack.Positions)
				{
					var wellTipRack = new WellTipRackTO();
					wellTipRack.Id = tipRack.Id;
					// The position is copied rather than shared, so the commands find the copy by
					// coordinates to keep it in step; IsTipAvailable is not set on the copy here.
					var wellPOsition = new PositionTO();
					wellPOsition.PositionX = positions.PositionX;
					wellPOsition.PositionY = positions.PositionY;
					wellPOsition.Row = positions.Row;
					wellPOsition.Label = positions.Label;
					wellPOsition.Column = positions.Column;
					wellTipRack.IsAvailable = positions.IsTipAvailable;
					wellTipRack.WellPosition.Add(wellPOsition);
					if (positions.IsTipAvailable)
						TipsList.WellTipRackSummary.Add(wellTipRack);
				}
			}
		}
		/// <Summary>
		///To implement set all tips available
		/// </Summary>
		private void OnSetAllTipsAvailableCommandExecute(EmptyCommandArgument args)
		{
			#region code to get details and get selected tips
			// Children is indexed as [row][col], and the control needs at least RowShapes rows and
			// ColShapes columns.
			var tiprackcontrol = (TipRackControl)TipControl;
			WellPositionControl wellPosition = new WellPositionControl();
			for (int row = 0; row < RowShapes; row++)
			{
				for (int col = 0; col < ColShapes; col++)
				{
					wellPosition = tiprackcontrol.Children[row][col];
					wellPosition.IsInputPlate = true;
					// Only cells whose legend is not UnavailableTip are processed. A cell that
					// changes is given the UnavailableTip legend, so a second run skips it.
					if (wellPosition.Legend != OrderType.UnavailableTip)
					{
						foreach (TipRackTO rack in SelectedSocket.TipRackTO)
						{
							// The distinct X and Y lists are rebuilt for every rack and every
							// processed cell, so positions are renumbered from the current data
							// each time.
							List<double> distinctX = rack.Positions.Select(p => p.PositionX).Distinct().ToList();
							List<double> distinctY = rack.Positions.Select(p => p.PositionY).Distinct().ToList();
							foreach (var pos in rack.Positions)
							{
								#region Code to get location cooridinates to get details of the selected and modify them accordingly

								// Row and Column become 1-based indexes of the position's Y and X
								// among the rack's distinct values. For example, with Y values 10,
								// 19 and 28 listed in that order, a position at Y 19 gets Row 2.
								// Comparison uses exact double equality.
								pos.Row = distinctY.IndexOf(pos.PositionY) + 1;
								pos.Column = distinctX.IndexOf(pos.PositionX) + 1;
								// Cells and rack positions are matched by label alone, so every
								// rack on the socket with that label is updated.
								if (wellPosition.WellName == pos.Label)
								{
									// The count changes only when the flag actually flips, so
									// repeated runs don't inflate AvailableTipCount.
									if (!pos.IsTipAvailable)
									{
										pos.IsTipAvailable = true;
										// This finds the copy made by ConvertData by exact X and
										// Y. Positions that were unavailable at activation have no
										// copy, so null is possible and is skipped.
										var selectedWellPosition = TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY).FirstOrDefault();
										if (selectedWellPosition != null)
										{
											selectedWellPosition.IsTipAvailable = true;
										}
										wellPosition.Legend = OrderType.UnavailableTip;
										rack.AvailableTipCount += 1;
									}
								}
								#endregion
							}
						}
					}
				}
				// This call sits inside the row loop, so one run raises the notification once per
				// grid row.
				OnPropertyChanged("TipsList");
			}
			#endregion
		}
		/// <Summary>
		///CanExecute method to implement Set all tips available
		/// </Summary>
		private bool OnSetAllTipsAvailableCommandCanExecute(EmptyCommandArgument args)
		{
			// Always true, so the button bound to this command is always enabled; the other three
			// CanExecute methods return true in the same way.
			return true;
		}
		/// <Summary>
		///To implement set all Tips unavailable
		/// </Summary>

		private void OnSetAllTipsUnavailableCommandCommandExecute(EmptyCommandArgument args)
		{
			#region Code to get details and get selected tips
			var tiprackcontrol = (TipRackControl)TipControl;
			WellPositionControl wellPosition = new WellPositionControl();
			// The bounds here are 8 rows by 12 columns, regardless of RowShapes and ColShapes.
			for (int row = 0; row < 8; row++)
			{
				for (int col = 0; col < 12; col++)
				{
					wellPosition = tiprackcontrol.Children[row][col];
					wellPosition.IsInputPlate = true;
					// Only cells whose legend is UnavailableTip are processed. Each changed cell
					// is given the AvailableTip legend and lowers the rack's AvailableTipCount by
					// one.
					if (wellPosition.Legend == OrderType.UnavailableTip)
					{
						foreach (TipRackTO rack in SelectedSocket.TipRackTO)
						{
							List<double> distinctX = rack.Positions.Select(p => p.PositionX).Distinct().ToList();
							List<double> distinctY = rack.Positions.Select(p => p.PositionY).Distinct().ToList();
							foreach (var pos in rack.Positions)
							{
								pos.Row = distinctY.IndexOf(pos.PositionY) + 1;
								pos.Column = distinctX.IndexOf(pos.PositionX) + 1;
								if (wellPosition.WellName == pos.Label)
								{
									if (pos.IsTipAvailable)
									{
										pos.IsTipAvailable = false;
										var selectedWellPosition = TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY).FirstOrDefault();
										if (selectedWellPosition != null)
										{
											selectedWellPosition.IsTipAvailable = false;
										}
										wellPosition.Legend = OrderType.AvailableTip;
										rack.AvailableTipCount -= 1;
									}
								}
							}
						}
					}
				}
			}
			#endregion
			// This notification is raised once, after the whole grid is walked.
			OnPropertyChanged("TipsList");
			/** Requirement: To handle after SetAllTips UnavailableCommand, 
            *  if available tip count is less than the required the tip rack 
            *  (Eg: required 96 , available tip is 40) should be made unavailable. */
			if (SelectedSocket.TipRackTO[0].AvailableTipCount < SelectedSocket.TipRackTO[0].RequiredTipCount)
			{
				// Only the first rack is checked. For example, with 8 tips required and 7 left
				// available, IsLoaded becomes false; nothing in this class sets it back to true.
				SelectedSocket.TipRackTO[0].IsLoaded = false;
			}
		}

		/// <Summary>
		///CanExecute method to implement Set all tips unavailable
		/// </Summary>
		private bool OnSetAllTipsUnavailableCommandCanExecute(EmptyCommandArgument args)
		{
			return true;
		}
		/// <Summary>
		///To implement SetSelectedTipsAvailable
		/// </Summary>

		private void OnSetSelectedTipsAvailableCommandExecute(EmptyCommandArgument args)
		{
			#region Code to get details and get selected tips
			var tiprackcontrol = (TipRackControl)TipControl;
			WellPositionControl wellPosition = new WellPositionControl();

			for (int row = 0; row < 8; row++)
			{
				for (int col = 0; col < 12; col++)
				{
					wellPosition = tiprackcontrol.Children[row][col];
					wellPosition.IsInputPlate = true;
					// Besides the legend check, the cell must also be selected in the control, so
					// only the user's chosen wells are touched.
					if (wellPosition.IsSelected && wellPosition.Legend != OrderType.UnavailableTip)
					{
						foreach (TipRackTO rack in SelectedSocket.TipRackTO)
						{
							List<double> distinctX = rack.Positions.Select(p => p.PositionX).Distinct().ToList();
							List<double> distinctY = rack.Positions.Select(p => p.PositionY).Distinct().ToList();
							
							foreach (var pos in rack.Positions)
							{
								pos.Row = distinctY.IndexOf(pos.PositionY) + 1;
								pos.Column = distinctX.IndexOf(pos.PositionX) + 1;
								if (wellPosition.WellName == pos.Label)
								{
									if (!pos.IsTipAvailable)
									{
										pos.IsTipAvailable = true;
										// This lookup also compares Row and Column. The copy holds
										// the row and column the position had when ConvertData
										// ran, while pos has just been renumbered, so both must
										// agree for the copy to be updated.
										var selectedWellPosition = TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY && w.Row == pos.Row && w.Column == pos.Column).FirstOrDefault();
										if (selectedWellPosition != null)
										{
											selectedWellPosition.IsTipAvailable = true;
										}
										wellPosition.Legend = OrderType.UnavailableTip;
										rack.AvailableTipCount += 1;
									}
								}
							}
						}
					}
				}
				// As in the set-all-available command, this notification is raised once per grid
				// row.
				OnPropertyChanged("TipsList");
			}
			#endregion
		}
		/// <Summary>
		///CanExecute method to implement SetSelectedTipsAvailable
		/// </Summary>
		private bool OnSetSelectedTipsAvailableCommandCanExecute(EmptyCommandArgument args)
		{
			return true;
		}
		/// <Summary>
		///To implement SetSelectedTipsUnavailable
		/// </Summary>

		private void OnSetSelectedTipsUnavailableCommandExecute(EmptyCommandArgument args)
		{
			#region code to get details and get selected tips
			var tiprackcontrol = (TipRackControl)TipControl;
			WellPositionControl wellPosition = new WellPositionControl();

			for (int row = 0; row < 8; row++)
			{
				for (int col = 0; col < 12; col++)
				{
					wellPosition = tiprackcontrol.Children[row][col];
					wellPosition.IsInputPlate = true;
					// Only selected cells that carry the UnavailableTip legend are processed; each
					// changed cell lowers the rack's AvailableTipCount by one.
					if (wellPosition.IsSelected && wellPosition.Legend == OrderType.UnavailableTip)
					{
						foreach (TipRackTO rack in SelectedSocket.TipRackTO)
						{
							List<double> distinctX = rack.Positions.Select(p => p.PositionX).Distinct().ToList();
							List<double> distinctY = rack.Positions.Select(p => p.PositionY).Distinct().ToList();
							foreach (var pos in rack.Positions)
							{
								pos.Row = distinctY.IndexOf(pos.PositionY) + 1;
								pos.Column = distinctX.IndexOf(pos.PositionX) + 1;
								if (wellPosition.WellName == pos.Label)
								{
									if (pos.IsTipAvailable)
									{
										pos.IsTipAvailable = false;
										var selectedWellPosition = TipsList.WellTipRackSummary.SelectMany(t => t.WellPosition).Where(w => w.PositionX == pos.PositionX && w.PositionY == pos.PositionY).FirstOrDefault();
										if (selectedWellPosition != null)
										{
											selectedWellPosition.IsTipAvailable = false;
										}
										wellPosition.Legend = OrderType.AvailableTip;
										rack.AvailableTipCount -= 1;
									}
								}
							}
						}
					}
				}
				OnPropertyChanged("TipsList");
			}
			#endregion

			/** Requirement: To handle after set selected tips unavailable, 
             *  if available tip count is less than the required the tip rack 
             *  (Eg: required 96 , available tip is 40) should be made unavailable. */
			if (SelectedSocket.TipRackTO[0].AvailableTipCount < SelectedSocket.TipRackTO[0].RequiredTipCount)
			{
				// As after set-all-unavailable, only the first rack's counts decide whether it is
				// marked as not loaded.
				SelectedSocket.TipRackTO[0].IsLoaded = false;
			}
		}
		/// <Summary>
		///CanExecute method to implement SetSelectedTipsUnavailable
		/// </Summary>
		private bool OnSetSelectedTipsUnavailableCommandCanExecute(EmptyCommandArgument args)
		{
			return true;
		}
		/// <Summary>
		///Prepare commands
		/// </Summary>
		private void CreateLocalCommands()
		{
			// Each command pairs its execute handler with its CanExecute handler, and the view
			// model is passed as the first argument.
			SetAllTipsAvailableCommand = new RalsatraCommand(this, OnSetAllTipsAvailableCommandExecute, OnSetAllTipsAvailableCommandCanExecute);
			SetAllTipsUnavailableCommand = new RalsatraCommand(this, OnSetAllTipsUnavailableCommandCommandExecute, OnSetAllTipsUnavailableCommandCanExecute);
			SetSelectedTipsAvailableCommand = new RalsatraCommand(this, OnSetSelectedTipsAvailableCommandExecute, OnSetSelectedTipsAvailableCommandCanExecute);
			SetSelectedTipsUnavailableCommand = new RalsatraCommand(this, OnSetSelectedTipsUnavailableCommandExecute, OnSetSelectedTipsUnavailableCommandCanExecute);
		}
		protected override void ReevaluateCommandsCanExecute()
		{
			// Only the base behaviour runs here, because no extra command state is reevaluated in
			// this class.
			base.ReevaluateCommandsCanExecute();
		}
	}
}
