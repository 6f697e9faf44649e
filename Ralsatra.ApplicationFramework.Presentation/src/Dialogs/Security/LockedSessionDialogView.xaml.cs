using System.Windows;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    ///     Interaction logic for LockedSessionDialogView.xaml.
    /// </summary>
    public partial class LockedSessionDialogView : MitavikViewBase, ILockedSessionDialogView
    {
        #region Constructors

        /// <summary>
        ///     Constructor.
        /// </summary>
        public LockedSessionDialogView()
        {
            // Must run before anything touches btnUnlock or txtDialogBody, and it also attaches
            // the DialogFrame_Loaded handler declared in the XAML.
            this.InitializeComponent();
        }

        #endregion

        #region Control Events

        /// <summary>
        ///     Sets focus to the unlock button.
        /// </summary>
        /// <param name="sender">The control that raises the event.</param>
        /// <param name="e">The arguments specific to the event being raised.</param>
        private void DialogFrame_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires once the frame is in the visual tree, so btnUnlock can take keyboard
            // focus here. Focus returns false, leaving focus where it was, if the button is
            // disabled or hidden.
            this.btnUnlock.Focus();
        }

        #endregion
    }
}
