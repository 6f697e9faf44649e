/*
 * WPF window that creates its own view model, sets it as the DataContext, and passes its button
 * clicks and closing event to that view model. Next hides the window, runs the view model's next
 * step, then closes it. Closing sets a static flag before calling the view model's close action.
 */
namespace ConfigurationInstaller
{
    using System.Windows;
    using System.ComponentModel;

    /// <summary>
    /// Interaction logic for InitialSetupWindowView.xaml
    /// </summary>
    public partial class InitialSetupWindowView : Window
    {
        /// <summary>
        /// Static, so one value is shared by every instance; it is set to true when closing starts
        /// and never reset in this class.
        /// </summary>
        public static bool IsClosed;

        /// <summary>
        /// Initializes a new instance of the <see cref="InitialSetupWindowView"/> class.
        /// </summary>
        public InitialSetupWindowView()
        {
            this.InitializeComponent();
            this.initialViewModel = new InitialSetupWindowViewModel();

            this.DataContext = this.InitialViewModel;
        }

        #region Presentation model property accessors
        InitialSetupWindowViewModel initialViewModel;

        /// <summary>
        /// Gets Presentation model readonly property.
        /// </summary>
        private InitialSetupWindowViewModel InitialViewModel
        {
            get
            {
                return initialViewModel;
            }
        }
        #endregion Presentation model property accessors

        #region EVENT HANDLER
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Hiding first keeps the window out of sight while OnNextExecute runs, and Close is
            // called only after that call returns.
            this.Hide();
            this.InitialViewModel.OnNextExecute();
            this.Close();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.InitialViewModel.OnCancelExecute();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            IsClosed = true;
            this.InitialViewModel.OnCloseExecute();
        }
        #endregion
    }
}
