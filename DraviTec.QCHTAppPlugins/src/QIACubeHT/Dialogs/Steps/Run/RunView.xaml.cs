/*
 * Code-behind for the run step view. When loaded, it passes its plate report control to the view
 * model. A second load handler records its first focusable child in the shared focus helper and
 * focuses it, and the unload handler clears that record.
 */
using System;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    /// <summary>
    /// Interaction logic for RunView.xaml
    /// </summary>
    public partial class RunView : MitavikViewBase, IRunView, IDisposable
    {
        /// <summary>
        /// Casts the base view model, so it throws if a view model of another type is assigned.
        /// </summary>
        private new RunViewModel ViewModel => (RunViewModel)base.ViewModel;

        private bool disposed;

        public RunView()
        {
            InitializeComponent();
            Loaded += RunView_Loaded;
        }

        private void RunView_Loaded(object sender, RoutedEventArgs e)
        {
            // Reads ViewModel at load time, so the view model must be set by then.
            ViewModel.PlateControlReports = plateReport;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless; nothing else is released.
            if(!disposed)
            {
                disposed = true;
            }
        }

        ~RunView()
        {
            Dispose(false);
        }

        private void MitavikViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusViewHelper.FocusedControl = (UIElement)FocusUtilities.FindFocusableChild(this);

            var focusableChild = FocusUtilities.FindFocusableChild(this);
            focusableChild.Focus();
        }

        private void MitavikViewBase_Unloaded(object sender, RoutedEventArgs e)
        {
            // Clears the shared focus target so it no longer points into this unloaded view.
            FocusViewHelper.FocusedControl = null;
        }
    }
}
