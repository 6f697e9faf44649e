using System;
using System.Windows;
using System.ComponentModel;

namespace ConfigurationInstaller
{
    /// <summary>
    /// The MainWindow of Configuration Installer
    /// </summary>
    public partial class MainWindow : Window
    {
        private MainWindowViewModel viewModel;
        BackgroundWorker worker = new BackgroundWorker();

        /// <summary>
        /// Initializes a new instance of MainWindow
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            viewModel = new MainWindowViewModel();
            // The view model must exist before it is assigned, so the bindings resolve against it.
            this.DataContext = ViewModel;
        }

        /// <summary>
        /// Gets Viewmodel from MainWindow
        /// </summary>
        private MainWindowViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// cancel button Click
        /// </summary>
        /// <param name="sender">OjectSender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (true == worker.IsBusy)
            {
                worker.Dispose();
                worker.CancelAsync();
            }

            ViewModel.OnCancelExecute();
        }

        /// <summary>
        /// back button Click
        /// </summary>
        /// <param name="sender">OjectSender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            InitialSetupWindowView initialSetup = new InitialSetupWindowView();

            //Hide the MainWindow view
            Hide();
            
            //Cancel the Background worker
            worker.CancelAsync();

            //Execute the back call
            ViewModel.OnBackExecute();
            
            //Relaunch Initial Setup Window
            initialSetup.Show(); 
            // Show comes before Close so a window stays open and the application is not ended by
            // the last window closing.
            Close();            
        }

        /// <summary>
        /// Window Loaded
        /// </summary>
        /// <param name="sender">OjectSender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // This must be set before any CancelAsync call, or CancelAsync throws
            // InvalidOperationException.
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            // The work starts only once the window has loaded, so progress is visible from the
            // start.
            worker.RunWorkerAsync();
        }

        /// <summary>
        ///  Background Worker-Worker_RunWorkerCompleted
        /// </summary>
        /// <param name="sender">OjectSender</param>
        /// <param name="e">RunWorkerCompletedEventArgs</param>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shutdown runs only when no cancellation was requested and no error occurred, so a run
            // stopped by Back or by closing the window leaves the application running. The exit
            // code passed is 1.
            if (null != e.Error)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            if (false == worker.CancellationPending)
            {
                Application.Current.Shutdown(1);
            }
        }

        /// <summary>
        /// Background Worker-Worker_DoWork
        /// </summary>
        /// <param name="sender">OjectSender</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a worker thread, so it must not touch UI elements. The worker is passed
            // along so the view model can check CancellationPending.
            viewModel.OnOkExecute(worker);
        }

        /// <summary>
        /// Click event handler for next button
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// window Closed
        /// </summary>
        /// <param name="sender">OjectSender</param>
        /// <param name="e">EventArgs</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // CancelAsync only requests a stop. The pending flag it sets also keeps the completed
            // handler from shutting the application down.
            if (true == worker.IsBusy)
            {
                worker.CancelAsync();
            }

            viewModel.OnCloseExecute();
        }
    }
}
