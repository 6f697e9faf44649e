namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;

    using Unity;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.CoreApp.Controls;

    /// <summary>
    /// The modal dialog that hosts the CalibrateItemWizardViewModel: it hands the wizard the calibration work list,
    /// shows it in its region and closes when the wizard sets Close.
    /// </summary>
    public class CalibrateItemManagerViewModel : ModalDialogViewModelBase, ICalibrateItemManagerViewModel
    {
        /// <summary>
        /// The region of the dialog's view the wizard is shown in.
        /// </summary>
        public const string WizardRegionName = "CalibrateItemManagerWizardRegion";

        private ICalibrateItemWizardViewModel wizardViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateItemManagerViewModel"/> class.
        /// </summary>
        public CalibrateItemManagerViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
        }

        /// <summary>
        /// Shows the wizard for the work list until it closes.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="calibrationWorkTableTO">The calibration work table entries.</param>
        /// <param name="calibrationWorkList">The calibration work list.</param>
        /// <returns>The result the dialog closed with.</returns>
        public MessageBoxResult ShowDialog(string title, IRalsatraObservableList<CalibrationWorkTableTO> calibrationWorkTableTO, List<CalibrationWorkList> calibrationWorkList)
        {
            this.DisplayName = title;
            this.wizardViewModel = this.Container.Resolve<ICalibrateItemWizardViewModel>();
            this.wizardViewModel.Initialize(title, calibrationWorkTableTO, calibrationWorkList);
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
                this.wizardViewModel.Prepare(this.ScopedRegionManager, WizardRegionName);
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
            if (e.PropertyName == "Close" && this.wizardViewModel.Close && this.State == ViewModelState.Active)
            {
                this.Close();
            }
        }
    }
}
