namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Shows the error report of an exception to the user.
    /// </summary>
    public interface IExceptionDialogUIViewModel
    {
        /// <summary>
        /// Shows the message of the error report.
        /// </summary>
        /// <param name="ralsatraMessage">The message of the error.</param>
        void ShowErrorReport(RalsatraMessage ralsatraMessage);
    }
}
