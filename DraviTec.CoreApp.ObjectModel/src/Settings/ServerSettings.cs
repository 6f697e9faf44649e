/*
 * Holds one server's address, port, user, password and sender address, all unset until assigned,
 * and is used by both SmtpSettings and ProxySettings. The properties are plain stores: each setter
 * compares with the two-argument Equals and, only on a change, writes the field and calls
 * OnPropertyChanged with the property's name.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A server the application reaches by e-mail: the SMTP server or the proxy. Its validation is set from outside by the settings page (SetExternalValidationResult).
    /// </summary>
    [Serializable]
    public class ServerSettings : ObjectModelBase
    {
        /// <summary>
        /// Address and SenderAddress take any string; nothing here checks their format.
        /// </summary>
        private string address;
        /// <summary>
        /// No range check here: any int is accepted, including zero, negatives and values above
        /// 65535, the largest TCP port, and null means no port is given.
        /// </summary>
        private int? port;
        private string user;
        private string password;
        private string senderAddress;

        public string Address
        {
            get
            {
                return this.address;
            }

            set
            {
                // Strings compare by content, so assigning an equal string from another source
                // raises nothing.
                if (!Equals(this.address, value))
                {
                    this.address = value;
                    this.OnPropertyChanged("Address");
                }
            }
        }

        public int? Port
        {
            get
            {
                return this.port;
            }

            set
            {
                if (!Equals(this.port, value))
                {
                    this.port = value;
                    this.OnPropertyChanged("Port");
                }
            }
        }

        public string User
        {
            get
            {
                return this.user;
            }

            set
            {
                if (!Equals(this.user, value))
                {
                    this.user = value;
                    this.OnPropertyChanged("User");
                }
            }
        }

        public string Password
        {
            get
            {
                return this.password;
            }

            set
            {
                if (!Equals(this.password, value))
                {
                    this.password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }

        public string SenderAddress
        {
            get
            {
                return this.senderAddress;
            }

            set
            {
                if (!Equals(this.senderAddress, value))
                {
                    this.senderAddress = value;
                    this.OnPropertyChanged("SenderAddress");
                }
            }
        }
    }
}
