using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.CommonDialogs.Resources;
using System.Windows;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance
{
    /// <summary>
    /// Interaction logic for RegularScheduleView.xaml
    /// </summary>
    public partial class RegularScheduleView : QiaViewBase, IRegularScheduleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegularScheduleView"/> class.
        /// </summary>
        public RegularScheduleView()
        {
            this.InitializeComponent();
        }

        #region Hendlers
        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded, when the visual tree exists, so a focusable child can be found. The
            // view then takes keyboard input without a click.
            FocusUtilities.FindFocusableChild(this).Focus();
        }
        #endregion
    }
}
