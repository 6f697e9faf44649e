namespace DraviTec.CoreApp.Infrastructure.Services
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Mail;
    using DraviTec.CoreApp.ObjectModel.Settings;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.GalteLin.Model;
    using Ralsatra.GalteLin.Services;
    using Unity;
    using PresentationMessages = Ralsatra.ApplicationFramework.Presentation.Resources.Messages;

    /// <summary>
    /// Sends the e-mail notifications through the SMTP server of the global settings, from the
    /// settings' sender address to the e-mail address of the user of the current session.
    /// </summary>
    public class EmailNotification : IEmailNotification
    {
        private const int DefaultSmtpPort = 25;

        private readonly IUnityContainer container;

        private readonly IRalsatraLoggerFacade logger;

        public EmailNotification(IUnityContainer container, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.logger = logger;
        }

        /// <summary>
        /// Sends the notification. Nothing is sent while the notifications are switched off in the
        /// global settings. The proxy settings are not used: the SMTP client connects directly.
        /// </summary>
        /// <returns>The error message when the mail could not be sent; otherwise null.</returns>
        public RalsatraMessage SendMail(GlobalSettings settings, string instrument, ExperimentStatusForEmail status, string experimentName, string subject, string message)
        {
            if (!settings.EnableEmailNotifications)
            {
                return null;
            }

            ServerSettings server = settings.EmailSettings.SmtpSettings.ServerSettings;
            string recipient = this.GetRecipient();
            if (string.IsNullOrEmpty(server.Address) || string.IsNullOrEmpty(server.SenderAddress) || string.IsNullOrEmpty(recipient))
            {
                return new RalsatraMessage(PresentationMessages.MessageKeys.EmailRequestFailed_msg);
            }

            try
            {
                using (MailMessage mail = new MailMessage(server.SenderAddress, recipient))
                {
                    mail.Subject = string.IsNullOrEmpty(subject) ? instrument + ": " + status : subject;
                    mail.Body = BuildBody(instrument, status, experimentName, message);

                    using (SmtpClient client = this.CreateSmtpClient(server))
                    {
                        client.Send(mail);
                    }
                }

                return null;
            }
            catch (Exception exception) when (exception is SmtpException || exception is FormatException)
            {
                // A malformed address, or the server could not be reached or refused the mail.
                this.logger.Log(RalsatraLogCategory.Exception, exception);
                return new RalsatraMessage(PresentationMessages.MessageKeys.EmailRequestFailed_msg);
            }
        }

        /// <summary>
        /// Creates the client of the SMTP server; a server that asks for a user gets its credentials.
        /// </summary>
        protected virtual SmtpClient CreateSmtpClient(ServerSettings server)
        {
            SmtpClient client = new SmtpClient(server.Address, server.Port ?? DefaultSmtpPort);
            if (!string.IsNullOrEmpty(server.User))
            {
                client.Credentials = new NetworkCredential(server.User, server.Password);
            }

            return client;
        }

        private static string BuildBody(string instrument, ExperimentStatusForEmail status, string experimentName, string message)
        {
            List<string> lines = new List<string> { instrument };
            if (!string.IsNullOrEmpty(experimentName))
            {
                lines.Add(experimentName);
            }

            lines.Add(status.ToString());
            if (!string.IsNullOrEmpty(message))
            {
                lines.Add(message);
            }

            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Gets the e-mail address of the user of the current session.
        /// </summary>
        private string GetRecipient()
        {
            Session session = this.container.Resolve<ISessionController>().CurrentSession;
            if (session == null || session.CurrentUser == null)
            {
                return null;
            }

            UserInfo user = this.container.Resolve<IUserManagementService>().GetUser(session.CurrentUser.UserName);
            return user == null ? null : user.Email;
        }
    }
}
