namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Input;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// Interaction logic for StressTestsView.xaml.
    /// </summary>
    public partial class StressTestsView : QiaViewBase, IStressTestsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StressTestsView" /> class.
        /// </summary>
        public StressTestsView()
        {
            // Also attaches the Loaded and PreviewKeyDown handlers declared in the XAML.
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded so the child controls already exist in the visual tree. The first
            // focusable one gets keyboard focus.
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        /// <summary>
        /// Restrict the input for entering Port Number
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void TxtPortNumber_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels before the text box handles the key, so marking Space as
            // handled here keeps it from ever reaching the port number field.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
