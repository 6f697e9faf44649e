namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel.Settings;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
    using Ralsatra.ApplicationFramework.Internationalization;

    /// <summary>
    /// Mails the messages of a run that ask the user to intervene, through the application's
    /// e-mail notification and the SMTP server of the global settings.
    /// </summary>
    public class ExchangeService
    {
        private readonly IEmailNotification emailNotification;

        private readonly GlobalSettings globalSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangeService"/> class.
        /// </summary>
        /// <param name="emailNotification">The e-mail notification that sends the mail.</param>
        /// <param name="globalSettings">The global settings with the mail server.</param>
        public ExchangeService(IEmailNotification emailNotification, GlobalSettings globalSettings)
        {
            this.emailNotification = emailNotification;
            this.globalSettings = globalSettings;
        }

        /// <summary>
        /// Mails the message to the user as a user interaction of the instrument. Whether the
        /// message's class is mailed at all is the caller's check of the notification settings;
        /// the alert sound file is played by the run view, not mailed.
        /// </summary>
        /// <returns>The error message when the mail could not be sent; otherwise null.</returns>
        public RalsatraMessage SendMail(MailNotificationSettings mailNotificationSettings, Instrument instrument, string message, string soundFilePath)
        {
            string instrumentName = instrument != null ? instrument.Name : string.Empty;
            return this.emailNotification.SendMail(this.globalSettings, instrumentName, ExperimentStatusForEmail.UserInteraction, string.Empty, string.Empty, message);
        }
    }
}
