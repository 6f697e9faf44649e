/*
 * Stores mail notification choices for four kinds of event: errors, warnings, user interaction and
 * completed runs. Each kind has a pair of flags (a Mail flag and a Send flag) and one string. All
 * of these are plain stored values, and no rule here links one to another. Every setter compares
 * the new value with the stored one and, only on a change, writes it and calls the base
 * OnPropertyChanged with the matching property name, so listeners get one call per real change.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    using System;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// [Serializable] lets the runtime serializer write the private fields, so renaming a field
    /// changes what such serialization produces.
    /// </summary>
    [Serializable]
    public class MailNotificationSettings : ObjectModelBase 
    {
        /// <summary>
        /// Flags start false. No setter checks one flag against another, so any mix of Mail and
        /// Send values can be stored.
        /// </summary>
        private bool isErrorMail;
        private bool isErrorSend;
        private bool isWarningMail;
        private bool isWarningSend;
        private bool isUserInteractionMail;
        private bool isUserInteractionSend;
        private bool isRunCompletedMail;
        private bool isRunCompletedSend;

        /// <summary>
        /// The four strings start null because the constructor assigns nothing, so readers must
        /// allow for null as well as empty.
        /// </summary>
        private string sendErrorNotification;
        private string sendWarningNotification;
        private string sendUserNotification;
        private string sendRunNotification;

        public MailNotificationSettings()
        {
        }

        public bool IsErrorMail
        {
            get 
            { 
                return this.isErrorMail; 
            }

            set
            {
                // Comparing before writing avoids a notification when the same value is assigned
                // again. For example, setting IsErrorMail to false on a fresh object calls
                // nothing.
                if (this.isErrorMail != value)
                {
                    this.isErrorMail = value;
                    this.OnPropertyChanged("IsErrorMail");
                }
            }
        }

        public bool IsErrorSend
        {
            get 
            { 
                return this.isErrorSend; 
            }

            set
            {
                if (this.isErrorSend != value)
                {
                    this.isErrorSend = value;
                    this.OnPropertyChanged("IsErrorSend");
                }
            }
        }

        public bool IsWarningMail
        {
            get 
            { 
                return this.isWarningMail; 
            }

            set
            {
                if (this.isWarningMail != value)
                {
                    this.isWarningMail = value;
                    this.OnPropertyChanged("IsWarningMail");
                }
            }
        }

        public bool IsWarningSend
        {
            get 
            { 
                return this.isWarningSend; 
            }

            set
            {
                if (this.isWarningSend != value)
                {
                    this.isWarningSend = value;
                    this.OnPropertyChanged("IsWarningSend");
                }
            }
        }

        public bool IsUserInteractionMail
        {
            get 
            { 
                return this.isUserInteractionMail; 
            }

            set
            {
                if (this.isUserInteractionMail != value)
                {
                    this.isUserInteractionMail = value;
                    this.OnPropertyChanged("IsUserInteractionMail");
                }
            }
        }

        public bool IsUserInteractionSend
        {
            get 
            { 
                return this.isUserInteractionSend; 
            }

            set
            {
                if (this.isUserInteractionSend != value)
                {
                    this.isUserInteractionSend = value;
                    this.OnPropertyChanged("IsUserInteractionSend");
                }
            }
        }

        public bool IsRunCompletedMail
        {
            get 
            { 
                return this.isRunCompletedMail; 
            }

            set
            {
                if (this.isRunCompletedMail != value)
                {
                    this.isRunCompletedMail = value;
                    this.OnPropertyChanged("IsRunCompletedMail");
                }
            }
        }

        public bool IsRunCompletedSend
        {
            get 
            { 
                return this.isRunCompletedSend; 
            }

            set
            {
                // IsRunCompletedSend and IsRunCompletedMail are separate fields, and setting one
                // never changes the other.
                if (this.isRunCompletedSend != value)
                {
                    this.isRunCompletedSend = value;
                    this.OnPropertyChanged("IsRunCompletedSend");
                }
            }
        }
        
        public string SendErrorNotification
        {
            get 
            { 
                return this.sendErrorNotification; 
            }

            set
            {
                // For strings, != compares content rather than reference, so assigning an equal
                // string built elsewhere raises no notification. Null and the empty string count
                // as different, so changing null to an empty string does notify.
                if (this.sendErrorNotification != value)
                {
                    this.sendErrorNotification = value;
                    // The name passed must equal the property name exactly, because the string is
                    // the only link between this call and the property it reports.
                    this.OnPropertyChanged("SendErrorNotification");
                }
            }
        }

        public string SendWarningNotification
        {
            get 
            { 
                return this.sendWarningNotification; 
            }

            set
            {
                if (this.sendWarningNotification != value)
                {
                    this.sendWarningNotification = value;
                    this.OnPropertyChanged("SendWarningNotification");
                }
            }
        }

        public string SendUserNotification
        {
            get 
            { 
                return this.sendUserNotification; 
            }

            set
            {
                if (this.sendUserNotification != value)
                {
                    this.sendUserNotification = value;
                    this.OnPropertyChanged("SendUserNotification");
                }
            }
        }

        public string SendRunNotification
        {
            get 
            { 
                return this.sendRunNotification; 
            }

            set
            {
                // SendRunNotification follows the same change check. The string setters do no
                // trimming or validation, so whatever is assigned is kept as is.
                if (this.sendRunNotification != value)
                {
                    this.sendRunNotification = value;
                    this.OnPropertyChanged("SendRunNotification");
                }
            }
        }
    }
}
