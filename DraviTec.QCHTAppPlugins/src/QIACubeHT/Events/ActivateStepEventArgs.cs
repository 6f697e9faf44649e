namespace DraviTec.QCHTAppPlugins.QIACubeHT.Events
{
    using System;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

    /// <summary>
    /// Event args naming the wizard step to activate.
    /// </summary>
    public class ActivateStepEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivateStepEventArgs"/> class.
        /// </summary>
        /// <param name="wizardPage">The wizard page to activate.</param>
        public ActivateStepEventArgs(IWizardPageViewModel wizardPage)
        {
            this.WizardPage = wizardPage;
        }

        /// <summary>
        /// Gets the wizard page to activate.
        /// </summary>
        public IWizardPageViewModel WizardPage { get; private set; }
    }
}
