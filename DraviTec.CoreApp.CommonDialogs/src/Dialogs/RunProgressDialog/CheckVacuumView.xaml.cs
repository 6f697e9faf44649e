/*
 * Code-behind for the vacuum check view. When the left mouse button is released over the plate
 * input control, it rebuilds the view model's SelectedWells from the plate's selected positions.
 * It then derives IsCurrentMarked and IsEnabledPositionsTable from that list. On load, it moves
 * focus to a focusable child when one exists. All state lives in the CheckVacuumViewModel reached
 * through the typed ViewModel property.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.PlateControls;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    /// <summary>
    /// Interaction logic for CheckVacuumView.xaml
    /// </summary>
    public partial class CheckVacuumView : QiaViewBase, ICheckVacuumView
    {
        #region Construction

        public CheckVacuumView()
        {
            InitializeComponent();
            // The handler is subscribed after InitializeComponent, because that call is what
            // creates plateInputRectangle.
            plateInputRectangle.MouseLeftButtonUp += PlateInputRectangle_MouseLeftButtonUp;
        }

        #endregion Construction

        #region PlateInputRectangle_MouseLeftButtonUp

        private void PlateInputRectangle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The list is cleared first so it holds only the current selection instead of piling
            // up across clicks.
            ViewModel.SelectedWells.Clear();
            //holds the plate as a whole
            PlateControlWithTargets plate = (PlateControlWithTargets)sender;
            //holds the single well or empty positions
            WellPositionControl position = new WellPositionControl();

            // Children is indexed [row][column] and must cover RowShapesInput by ColShapesInput
            // positions.
            for (int i = 0; i < ViewModel.RowShapesInput; i++)
            {
                for (int j = 0; j < ViewModel.ColShapesInput; j++)
                {
                    position = plate.Children[i][j];

                    if (position.IsSelected)
                    {
                        ViewModel.SelectedWells.Add(position);
                    }
                }
            }

            ViewModel.IsCurrentMarked = ViewModel.SelectedWells.Any(x => x.Legend == OrderType.Current);

            // With several wells the flag means all of them are Current. For two wells with one
            // Current, Any is true but All is false, so the flag is false. A single well keeps the
            // Any result, and no wells gives false.
            if (ViewModel.SelectedWells.Count > 1)
            {
                ViewModel.IsCurrentMarked = ViewModel.SelectedWells.All(x => x.Legend == OrderType.Current);
            }

            if (ViewModel.IsVisibleRedoVacuum)
            {
                ViewModel.IsEnabledPositionsTable = true;
            }
            else
            {
                ViewModel.IsEnabledPositionsTable = false;
            }
        }

        #endregion PlateInputRectangle_MouseLeftButtonUp

        #region Properties

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        private new CheckVacuumViewModel ViewModel
        {
            // Casts the base view model, so any other view model type throws InvalidCastException.
            get { return (CheckVacuumViewModel)base.ViewModel; }
        }

        #endregion Properties

        #region Event Handlers

        #region QiaViewBase_Loaded

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (FocusUtilities.FindFocusableChild(this) != null)
            {
                FocusUtilities.FindFocusableChild(this).Focus();
            }
        }

        #endregion QiaViewBase_Loaded

        #endregion Event Handlers
    }
}
