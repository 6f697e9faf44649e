namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Unity;

    /// <summary>
    /// The experiment service the run handlers ask for the session: the wizard itself, which reaches the
    /// session controller through its container.
    /// </summary>
    public partial class ExperimentWizardViewModel
    {
        private ExperimentWizardViewModel _experimentService
        {
            get { return this; }
        }

        private ISessionController SessionController
        {
            get { return this.Container.Resolve<ISessionController>(); }
        }
    }
}
