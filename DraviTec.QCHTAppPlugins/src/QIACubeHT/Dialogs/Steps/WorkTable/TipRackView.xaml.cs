namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    #region using...

    using System.Windows;
    using System.Windows.Input;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using DraviTec.CoreApp.Controls.PlateControls;

    #endregion

    /// <summary>
    /// Interaction logic for TipRackView.xaml
    /// </summary>
    public partial class TipRackView : ITipRackView
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="TipRackView"/> class.
        /// </summary>
        public TipRackView()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(TipRackView_Loaded);
            Unloaded += new RoutedEventHandler(TipSelectionView_Unloaded);
        }


        /// <summary>
        /// Gets the view model.
        /// </summary>
        private TipRackViewModel ViewModel
        {
            get { return (TipRackViewModel)base.ViewModel; }
        }

        void TipRackView_Loaded(object sender, RoutedEventArgs e)
        {
            // The release is watched on the main window because a drag started on the rack can end
            // outside plateTipRack, where the control's own MouseUp never fires.
            Application.Current.MainWindow.MouseLeftButtonUp += new MouseButtonEventHandler(MainWindow_MouseLeftButtonUp);
            // The view model gets the rack control itself, not a binding, so it can read the
            // selection directly.
            ViewModel.TipControl = plateTipRack;
        }

        void TipSelectionView_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate for the same method and target is equal to the one added on Loaded,
            // so this removes it; otherwise the main window would keep calling this view after it
            // unloads.
            Application.Current.MainWindow.MouseLeftButtonUp -= new MouseButtonEventHandler(MainWindow_MouseLeftButtonUp);
        }

        protected override void OnCommitPendingChanges()
        {
            if (dagTipRack.IsBeingEdited)
            {
                dagTipRack.EndEdit();
            }
        }

        private void PlateTipRack_MouseUp(object sender, MouseButtonEventArgs e)
        {
            
            if (this.ViewModel != null)
                this.ViewModel.CheckPositionSelection();
        }

        ///<summary>
        /// this will ensure the mouse is up before all particular step commands are enabled.
        /// That would enable the particiular steps either due to a stray mouse up event in TipTubeSelectioView
        /// or due to the drag and drop of mouse on to the dummy tube hence avoiding the conflict  
        ///</summary>
        private void MainWindow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {            
            // Only a release that ends a selection running on the rack counts, so stray clicks
            // elsewhere in the window do not re-check the positions.
            if (this.ViewModel != null&&plateTipRack.IsSelectionInProgress)
            {
                this.ViewModel.CheckPositionSelection();
            }
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            if (FocusUtilities.FindFocusableChild(this) != null)
                FocusUtilities.FindFocusableChild(this).Focus();
        }

    }
}
