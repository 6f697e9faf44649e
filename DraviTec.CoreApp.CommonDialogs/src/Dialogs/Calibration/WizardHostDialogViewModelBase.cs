namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration
{
    using System;
    using System.ComponentModel;
    using System.Windows;

    using Unity;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// A modal dialog that hosts a calibration wizard: it shows the wizard in its region and closes when the
    /// wizard sets Close.
    /// </summary>
    public abstract class WizardHostDialogViewModelBase : ModalDialogViewModelBase
    {
        private readonly string wizardRegionName;

        private IViewModel wizardViewModel;

        private Func<bool> isWizardClosed;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardHostDialogViewModelBase"/> class.
        /// </summary>
        protected WizardHostDialogViewModelBase(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher, string wizardRegionName)
            : base(container, dispatcher, componentDispatcher)
        {
            this.wizardRegionName = wizardRegionName;
        }

        /// <summary>
        /// Shows the initialized wizard until it closes.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="wizard">The wizard.</param>
        /// <param name="isClosed">Reads the wizard's Close.</param>
        /// <returns>The result the dialog closed with.</returns>
        protected MessageBoxResult ShowWizard(string title, IViewModel wizard, Func<bool> isClosed)
        {
            this.DisplayName = title;
            this.wizardViewModel = wizard;
            this.isWizardClosed = isClosed;
            this.wizardViewModel.PropertyChanged += this.OnWizardPropertyChanged;
            try
            {
                return this.ShowModal();
            }
            finally
            {
                this.wizardViewModel.PropertyChanged -= this.OnWizardPropertyChanged;
                this.wizardViewModel = null;
            }
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();
            if (this.wizardViewModel.CanPrepare)
            {
                this.wizardViewModel.Prepare(this.ScopedRegionManager, this.wizardRegionName);
            }

            if (this.wizardViewModel.CanActivate)
            {
                this.wizardViewModel.Activate();
            }
        }

        /// <inheritdoc />
        protected override void OnDeactivate()
        {
            if (this.wizardViewModel != null && this.wizardViewModel.CanDeactivate)
            {
                this.wizardViewModel.Deactivate();
            }

            base.OnDeactivate();
        }

        /// <inheritdoc />
        protected override void OnRelease()
        {
            if (this.wizardViewModel != null && this.wizardViewModel.CanRelease)
            {
                this.wizardViewModel.Release();
            }

            base.OnRelease();
        }

        /// <inheritdoc />
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            this.Close();
        }

        /// <inheritdoc />
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        private void OnWizardPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Close" && this.isWizardClosed() && this.State == ViewModelState.Active)
            {
                this.Close();
            }
        }
    }
}
