namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

    /// <summary>
    /// Event args of the <see cref="ActivatePlateAssignmentStepEvent"/>.
    /// </summary>
    public class ActivatePlateAssignmentStepEventArgs : ActivateStepEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivatePlateAssignmentStepEventArgs"/> class.
        /// </summary>
        /// <param name="wizardPage">The wizard page that raises the event.</param>
        public ActivatePlateAssignmentStepEventArgs(IWizardPageViewModel wizardPage)
            : base(wizardPage)
        {
        }
    }
}
