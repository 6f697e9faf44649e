namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    using System.Windows.Input;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Xceed.Wpf.Controls;

    /// <summary>
    /// Interaction logic for AxisMovementView.xaml
    /// </summary>
    public partial class AxisMovementView : QiaViewBase, IAxisMovementView
    {
        /// <summary>
        /// AxisMovementView constructor.
        /// </summary>
        public AxisMovementView()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles keydown event to allow only digits in the textbox
        /// </summary>
        /// <param name="sender">Object of sender</param>
        /// <param name="e">KeyEvent Args</param>
        private void FixedDigitsNumericTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Space and both period keys are swallowed before the box handles them, so whole
            // numbers without a decimal part can still be typed.
            if (e.Key == Key.Space || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
            {
                e.Handled = true;
            }
        }
    }
}
