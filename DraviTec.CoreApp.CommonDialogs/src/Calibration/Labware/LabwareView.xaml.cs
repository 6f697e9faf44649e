namespace DraviTec.CoreApp.CommonDialogs.Calibration.Labware
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// Interaction logic for LabwareView.xaml
    /// </summary>
    public partial class LabwareView : QiaViewBase, ILabwareView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the LabwareView class.
        /// </summary>
        public LabwareView()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Wired through Loaded in the XAML, so the visual tree exists when this runs. The result
        /// is used without a null check, so the view needs a focusable child.
        /// </summary>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
