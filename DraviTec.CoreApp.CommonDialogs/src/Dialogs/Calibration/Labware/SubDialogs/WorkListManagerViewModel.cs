namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    using System.Collections.Generic;
    using System.Windows;

    using Unity;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration;
    using DraviTec.CoreApp.Controls;

    /// <summary>
    /// The modal dialog that hosts the WorkListWizardViewModel: it hands the wizard the calibration work list,
    /// shows it in its region and closes when the wizard sets Close.
    /// </summary>
    public class WorkListManagerViewModel : WizardHostDialogViewModelBase, IWorkListManagerViewModel
    {
        /// <summary>
        /// The region of the dialog's view the wizard is shown in.
        /// </summary>
        public const string WizardRegionName = "WorkListManagerWizardRegion";

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkListManagerViewModel"/> class.
        /// </summary>
        public WorkListManagerViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher, WizardRegionName)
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
            IWorkListWizardViewModel wizardViewModel = this.Container.Resolve<IWorkListWizardViewModel>();
            wizardViewModel.Initialize(title, calibrationWorkTableTO, calibrationWorkList);
            return this.ShowWizard(title, wizardViewModel, () => wizardViewModel.Close);
        }
    }
}
