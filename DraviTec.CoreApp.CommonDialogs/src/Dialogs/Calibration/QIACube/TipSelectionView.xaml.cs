#define CODE_ANALYSIS

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    #region Using

    using System.Windows;
    using System.Windows.Diagnostics;
    using System.Windows.Input;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    #endregion

    /// <summary>
    /// Interaction logic for TipSelectionView.xaml
    /// </summary>
    public partial class TipSelectionView : QiaViewBase, ITipSelectionView, IView
    {
        #region Construction and Finalization

        /// <summary>
        /// Initializes a new instance of the <see cref="TipSelectionView"/> class.
        /// </summary>
        public TipSelectionView()
        {
            InitializeComponent();

            this.Loaded += this.TipRackView_Loaded;
            this.Unloaded += this.TipSelectionView_Unloaded;
        }

        #endregion

        #region private methods

        #region Event Handling

        /// <summary>
        /// Handle the event PlateTipRack_MouseUp.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void PlateTipRack_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.ViewModel != null)
            {
                this.ViewModel.CheckPositionSelection();
            }
        }

        /// <summary>
        /// if tip Selection is InProgress (i.e  left button was mouseDown) and after that, the user release the mouse outside tip rack, 
        /// we must capture this event because selection must be stopped despite the mouse is released outside of the tip rack.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a selection already in progress is ended, so ordinary clicks elsewhere on the
            // main window leave the view model untouched.
            if ((this.ViewModel != null) && this.plateTipRack.IsSelectionInProgress)
            {
                this.ViewModel.CheckPositionSelection();
            }
        }

        /// <summary>
        /// Handle the event TipSelectionView_Unloaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void TipSelectionView_Unloaded(object sender, RoutedEventArgs e)
        {
            // The main window outlives this view, so the handler must be removed here. Otherwise
            // the window keeps the view alive and ends selections on a rack that is gone.
            Application.Current.MainWindow.MouseLeftButtonUp -= this.MainWindow_MouseLeftButtonUp;
        }

        /// <summary>
        /// Handles the Loaded event of the TipRackView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void TipRackView_Loaded(object sender, RoutedEventArgs e)
        {
            // This subscribes on Loaded, not in the constructor, so each load is paired with the
            // unsubscribe in Unloaded even if the view loads more than once.
            Application.Current.MainWindow.MouseLeftButtonUp += this.MainWindow_MouseLeftButtonUp;
            // The view model must be assigned before the view loads, as it is used here without a
            // null check.
            this.ViewModel.TipControl = this.plateTipRack;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Ends a running edit of the tip rack grid.
        /// </summary>
        protected override void OnCommitPendingChanges()
        {
            // A cell still being edited is committed so that saving includes its value.
            if (this.dagTipRack.IsBeingEdited)
            {
                this.dagTipRack.EndEdit();
            }
        }

        /// <summary>
        /// Perform action based on Loaded event of View
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (FocusUtilities.FindFocusableChild(this) != null)
            {
                FocusUtilities.FindFocusableChild(this).Focus();
            }
        }

        #endregion

        #endregion

        new private TipSelectionViewModel ViewModel
        {
            get
            {
                // A null base view model passes through, but one of another type throws
                // InvalidCastException.
                return (TipSelectionViewModel)base.ViewModel;
            }
        }
    }
}
