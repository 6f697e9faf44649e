/*
 * Groups the SMTP and proxy settings of the e-mail notifications; both references are null until
 * assigned.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// How the e-mail notifications are sent.
    /// </summary>
    [Serializable]
    public class EmailSettings : ObjectModelBase
    {
        /// <summary>
        /// The setters replace the whole object and notify under the property's name; later edits
        /// inside the held SmtpSettings or ProxySettings go through those objects' own setters, not
        /// through this class.
        /// </summary>
        private SmtpSettings smtpSettings;
        private ProxySettings proxySettings;

        public SmtpSettings SmtpSettings
        {
            get
            {
                return this.smtpSettings;
            }

            set
            {
                if (!Equals(this.smtpSettings, value))
                {
                    this.smtpSettings = value;
                    this.OnPropertyChanged("SmtpSettings");
                }
            }
        }

        public ProxySettings ProxySettings
        {
            get
            {
                return this.proxySettings;
            }

            set
            {
                if (!Equals(this.proxySettings, value))
                {
                    this.proxySettings = value;
                    this.OnPropertyChanged("ProxySettings");
                }
            }
        }
    }
}
