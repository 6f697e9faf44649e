namespace DraviTec.CoreApp.Infrastructure.Services
{
    using DraviTec.CoreApp.ObjectModel.Settings;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Sends the e-mail notifications set up in the global settings.
    /// </summary>
    public interface IEmailNotification
    {
        /// <summary>
        /// Sends a notification mail about a run.
        /// </summary>
        /// <param name="settings">The global settings that hold the mail and proxy server settings.</param>
        /// <param name="instrument">The name of the instrument.</param>
        /// <param name="status">The outcome of the run.</param>
        /// <param name="experimentName">The name of the experiment.</param>
        /// <param name="subject">The subject of the mail.</param>
        /// <param name="message">The text of the mail.</param>
        /// <returns>The error message when the mail could not be sent; otherwise null.</returns>
        RalsatraMessage SendMail(GlobalSettings settings, string instrument, ExperimentStatusForEmail status, string experimentName, string subject, string message);
    }
}
