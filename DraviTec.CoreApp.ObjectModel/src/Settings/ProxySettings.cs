/*
 * Describes the proxy for e-mail notifications: its mode, whether it needs authentication, and a
 * ServerSettings with address, port and credentials. Setters store and notify only when the
 * two-argument Equals reports a change.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.CoreApp.ObjectModel.DataType;

    /// <summary>
    /// The proxy the e-mail notifications go through.
    /// </summary>
    [Serializable]
    public class ProxySettings : ObjectModelBase
    {
        /// <summary>
        /// Starts as None, the zero member of ProxyType.
        /// </summary>
        private ProxyType proxyType;
        /// <summary>
        /// Not linked to serverSettings: nothing here requires User or Password when this is true,
        /// or clears them when it is false.
        /// </summary>
        private bool requiresAuthentication;
        /// <summary>
        /// Null until assigned. SmtpSettings holds the same type, so one instance could be assigned
        /// to both, and edits would then show in both.
        /// </summary>
        private ServerSettings serverSettings;

        public ProxyType ProxyType
        {
            get
            {
                return this.proxyType;
            }

            set
            {
                if (!Equals(this.proxyType, value))
                {
                    this.proxyType = value;
                    this.OnPropertyChanged("ProxyType");
                }
            }
        }

        public bool RequiresAuthentication
        {
            get
            {
                return this.requiresAuthentication;
            }

            set
            {
                if (!Equals(this.requiresAuthentication, value))
                {
                    this.requiresAuthentication = value;
                    this.OnPropertyChanged("RequiresAuthentication");
                }
            }
        }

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
