namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Labels = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;

    /// <summary>
    /// Shows the error report in the application's error dialog.
    /// </summary>
    public class ExceptionDialogUIViewModel : IConcreteExceptionDialogUIViewModel
    {
        private readonly IErrorDialogViewModel errorDialogViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionDialogUIViewModel"/> class.
        /// </summary>
        /// <param name="errorDialogViewModel">The error dialog that shows the report.</param>
        public ExceptionDialogUIViewModel(IErrorDialogViewModel errorDialogViewModel)
        {
            this.errorDialogViewModel = errorDialogViewModel;
        }

        /// <inheritdoc />
        public void ShowErrorReport(RalsatraMessage ralsatraMessage)
        {
            this.errorDialogViewModel.ShowError(ralsatraMessage, Labels.ErrorDialog_HeaderName_lbl);
        }
    }
}
