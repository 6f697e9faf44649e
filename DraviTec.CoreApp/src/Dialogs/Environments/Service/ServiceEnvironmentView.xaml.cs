using Ralsatra.ApplicationFramework.Presentation.MVVM;

// MISRA C# Required Compiler Directives
#pragma warning disable 1591

namespace DraviTec.CoreApp.Dialogs.Environments.Service
{
    /// <summary>
    ///   Interaction logic for ServiceEnvironmentView.xaml.
    /// </summary>
    /// <remarks>
    ///   The ServiceEnvironmentView is an environment for diagnosis and service functions.
    /// </remarks>
    /// <Trace>
    ///   SRS_GUI_512
    /// </Trace>
    public partial class ServiceEnvironmentView : QiaViewBase, IServiceEnvironmentView
    {
        #region Constructors

        /// <summary>
        /// Initialize the view and register to the IOC.
        /// </summary>
        /// <remarks>
        /// Called through the view injection. The view needs to be registered to the IIoC.
        /// </remarks>
#pragma warning disable SA2002 // Do not lock this
        public ServiceEnvironmentView()
        {
            // Loads the markup from ServiceEnvironmentView.xaml. The markup declares no child
            // elements, so this view has no content of its own.
            this.InitializeComponent();
        }

#pragma warning restore SA2002 // Do not lock this

        #endregion Constructors
    }
}
#pragma warning restore 1591
