/*
 * Holds instrument-wide settings as change-notifying properties: UV lamp cleaning duration,
 * password policy, deactivation of users after failed attempts, support-package export path,
 * barcode type and printer, encryption format, and the e-mail notification switch with its
 * EmailSettings. Every setter follows one pattern. It compares with the two-argument Equals and,
 * only on a difference, stores the field and then calls OnPropertyChanged with the property's
 * name. DeepClone and DeepCloneWithoutPersistenceInformation return the base class's clone results
 * cast to GlobalSettings.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using Ralsatra.GalteLin.Model;

    /// <summary>
    /// The settings that hold for every user of the instrument; a core plug-in derives its own from them.
    /// </summary>
    [Serializable]
    public class GlobalSettings : ObjectModelBase
    {
        /// <summary>
        /// No range check; zero and negatives are accepted, and null means no duration is set.
        /// </summary>
        private int? uVLampCleaningDuration;
        private PasswordPolicyType passwordPolicy;
        /// <summary>
        /// Independent of deactivateUserAttempts: nothing here requires a count when this is true
        /// or clears the count when it is false.
        /// </summary>
        private bool deactivateUserAfterFailedAttempts;
        private int? deactivateUserAttempts;
        private string supportPackageExportPath;
        private BarcodeType barcodeType;
        private string barcodePrinter;
        /// <summary>
        /// Starts as None, the only member of EncryptionFormat.
        /// </summary>
        private EncryptionFormat encryptionFormat;
        /// <summary>
        /// The switch and emailSettings are independent; turning notifications off leaves
        /// emailSettings as it is, and emailSettings can be null while the switch is on.
        /// </summary>
        private bool enableEmailNotifications;
        private EmailSettings emailSettings;

        public int? UVLampCleaningDuration
        {
            get
            {
                return this.uVLampCleaningDuration;
            }

            set
            {
                if (!Equals(this.uVLampCleaningDuration, value))
                {
                    // The field is written before OnPropertyChanged runs, so code run by that call
                    // reads the new duration.
                    this.uVLampCleaningDuration = value;
                    this.OnPropertyChanged("UVLampCleaningDuration");
                }
            }
        }

        public PasswordPolicyType PasswordPolicy
        {
            get
            {
                return this.passwordPolicy;
            }

            set
            {
                if (!Equals(this.passwordPolicy, value))
                {
                    this.passwordPolicy = value;
                    this.OnPropertyChanged("PasswordPolicy");
                }
            }
        }

        public bool DeactivateUserAfterFailedAttempts
        {
            get
            {
                return this.deactivateUserAfterFailedAttempts;
            }

            set
            {
                // Boxed bools compare by value, so setting the flag to its current value raises no
                // notification.
                if (!Equals(this.deactivateUserAfterFailedAttempts, value))
                {
                    this.deactivateUserAfterFailedAttempts = value;
                    this.OnPropertyChanged("DeactivateUserAfterFailedAttempts");
                }
            }
        }

        /// <summary>
        /// Accepts null, zero or negatives; the count is only a stored value here.
        /// </summary>
        public int? DeactivateUserAttempts
        {
            get
            {
                return this.deactivateUserAttempts;
            }

            set
            {
                if (!Equals(this.deactivateUserAttempts, value))
                {
                    this.deactivateUserAttempts = value;
                    this.OnPropertyChanged("DeactivateUserAttempts");
                }
            }
        }

        /// <summary>
        /// The path is stored as given and is not checked for existence, format or null.
        /// </summary>
        public string SupportPackageExportPath
        {
            get
            {
                return this.supportPackageExportPath;
            }

            set
            {
                if (!Equals(this.supportPackageExportPath, value))
                {
                    this.supportPackageExportPath = value;
                    this.OnPropertyChanged("SupportPackageExportPath");
                }
            }
        }

        public BarcodeType BarcodeType
        {
            get
            {
                return this.barcodeType;
            }

            set
            {
                if (!Equals(this.barcodeType, value))
                {
                    this.barcodeType = value;
                    this.OnPropertyChanged("BarcodeType");
                }
            }
        }

        public string BarcodePrinter
        {
            get
            {
                return this.barcodePrinter;
            }

            set
            {
                if (!Equals(this.barcodePrinter, value))
                {
                    this.barcodePrinter = value;
                    this.OnPropertyChanged("BarcodePrinter");
                }
            }
        }

        public EncryptionFormat EncryptionFormat
        {
            get
            {
                return this.encryptionFormat;
            }

            set
            {
                // Enum values box and compare by value, so setting the current member again is a
                // no-op.
                if (!Equals(this.encryptionFormat, value))
                {
                    this.encryptionFormat = value;
                    this.OnPropertyChanged("EncryptionFormat");
                }
            }
        }

        public bool EnableEmailNotifications
        {
            get
            {
                return this.enableEmailNotifications;
            }

            set
            {
                if (!Equals(this.enableEmailNotifications, value))
                {
                    this.enableEmailNotifications = value;
                    this.OnPropertyChanged("EnableEmailNotifications");
                }
            }
        }

        public EmailSettings EmailSettings
        {
            get
            {
                return this.emailSettings;
            }

            set
            {
                if (!Equals(this.emailSettings, value))
                {
                    this.emailSettings = value;
                    this.OnPropertyChanged("EmailSettings");
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if Clone returns something other than a
        /// GlobalSettings; a derived settings object passes it.
        /// </summary>
        public GlobalSettings DeepClone()
        {
            return (GlobalSettings)this.Clone();
        }

        /// <summary>
        /// Differs from DeepClone only in calling CloneWithoutPersistenceInformation.
        /// </summary>
        public GlobalSettings DeepCloneWithoutPersistenceInformation()
        {
            return (GlobalSettings)this.CloneWithoutPersistenceInformation();
        }
    }
}
