using Ralsatra.ApplicationFramework.Presentation.MVVM;

// MISRA C# Required Compiler Directives
#pragma warning disable 1591

namespace DraviTec.CoreApp.Dialogs
{
    /// <summary>
    /// Interaction logic for StatusBarView.xaml.
    /// </summary>
    /// <remarks>
    ///   The StatusBarView displays a global status of the instrument.
    /// </remarks>
    /// <Trace>
    ///   SRS_GUI_822
    /// </Trace>
    public partial class StatusBarView : QiaViewBase, IStatusBarView
    {
        /// <summary>
        /// Initialize the view and register to the IOC.
        /// </summary>
        /// <remarks>
        /// Called through the view injection. The view needs to be registered to the IIoC.
        /// </remarks>
#pragma warning disable SA2002 // Do not lock this
        public StatusBarView()
        {
            // Loads the markup from StatusBarView.xaml, which holds the layout grid and the
            // btnLogout button.
            this.InitializeComponent();
        }
#pragma warning restore SA2002 // Do not lock this

    }
}
#pragma warning restore 1591
