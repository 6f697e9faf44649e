using System.Windows;
using System.Windows.Controls;

using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using System.Diagnostics.CodeAnalysis;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareBrowser
{
    /// <summary>
    /// View for Labware browser.
    /// </summary>
    /// <description>
    /// <para>This class has been created for the view LabwareManager browser Plate/MasterChannel dialog.</para>
    /// </description>
    public partial class LabwareBrowserView : ILabwareBrowserView
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the LabwareBrowserView class.
        /// </summary>
        public LabwareBrowserView()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Gets the view model of the labware browser.
        /// </summary>
        private new LabwareBrowserViewModel ViewModel
        {
            // Narrows the base ViewModel; throws InvalidCastException if another view model type
            // is bound, and yields null if none is.
            get { return (LabwareBrowserViewModel)base.ViewModel; }
        }

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void LabwareBrowserView_Loaded(object sender, RoutedEventArgs e)
        {
            // labwarePlate exists after InitializeComponent, but the view model must already be
            // assigned or this throws NullReferenceException.
            this.ViewModel.MixPlateControl = this.labwarePlate;
        }

        /// <summary>
        /// Called when [page loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is requested on Loaded because an element not yet in the visual tree cannot
            // take keyboard focus.
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
