/*
 * Wraps the ServerSettings of the SMTP server; the reference is null until set, and the setter
 * stores and notifies only when the two-argument Equals reports a change.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The SMTP server the e-mail notifications are sent with.
    /// </summary>
    [Serializable]
    public class SmtpSettings : ObjectModelBase
    {
        private ServerSettings serverSettings;

        public ServerSettings ServerSettings
        {
            get
            {
                return this.serverSettings;
            }

            set
            {
                if (!Equals(this.serverSettings, value))
                {
                    this.serverSettings = value;
                    this.OnPropertyChanged("ServerSettings");
                }
            }
        }
    }
}
