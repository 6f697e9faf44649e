namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced.Steps
{
    using System.Windows;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    
    /// <summary>
    /// LiquidLevelDetection View
    /// </summary>
    public partial class LiquidLevelDetectionView : QiaViewBase, ILiquidLevelDetectionView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LiquidLevelDetectionView"/> class.
        /// </summary>
        public LiquidLevelDetectionView()
        {
            // Builds the tree that the Loaded handler searches. That handler focuses the first
            // focusable child it finds, so this view must contain at least one focusable element.
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when the view is loaded.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Find the view within this view and focus it
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
