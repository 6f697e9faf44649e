using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.ObjectModel;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Represents the UI screen for the Movement.
    /// </summary>
    /// /// <remarks>
    ///In order to enable the system to instantiate and control your view, the name of this class must match the name of your ViewModel view with "View" substituted for "ViewModel".
    ///For more information, see <see cref="AutoWireViewModelAttribute" />.
    /// </remarks>
    public partial class MovementView : QiaViewBase, IMovementView
    {
        /// <summary>
        /// Initializes an object of type <see cref="MovementView" />.
        /// </summary>
        public MovementView()
        {
            InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded, once the visual tree exists, so the first usable control on the
            // screen gets keyboard focus.
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        /// <summary>
        /// Handle preview key down event to disable space,any . or . mark
        /// </summary>
        /// <param name="sender">Source Object.</param>
        /// <param name="e">Key Event Argument.</param>
        private void FixedDigitsNumericTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Both step-entry boxes share this handler. Decimal is the numeric-keypad key and
            // OemPeriod the main-keyboard period, so both are caught.
            if ((e.Key == Key.Space) || (e.Key == Key.Decimal) || (e.Key == Key.OemPeriod))
            {
                // Handling the key in the preview stage keeps it from reaching the text box.
                e.Handled = true;
            }
        }
    }
}
