/*
 * Holds three on/off flags for the HEPA filter as a serializable object model. Each setter stores
 * a new value and calls the base OnPropertyChanged with the property's name, but only when the
 * value differs from the stored one.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    [Serializable]
    public class HEPAFilterSettings : ObjectModelBase
    {
        /// <summary>
        /// All three fields start false, since the empty constructor sets nothing.
        /// </summary>
        private bool isHepaFilterSwitchOn;
        private bool isImmediately;
        private bool isLidOpen;

        public HEPAFilterSettings()
        {
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Hepa", Justification = "RS : Needed.")]
        public bool IsHepaFilterSwitchOn
        {
            get 
            { 
                return this.isHepaFilterSwitchOn; 
            }

            set
            {
                // Skipping equal values limits notifications to real changes. With the flag false,
                // setting true calls OnPropertyChanged once, and setting true again calls nothing.
                if (this.isHepaFilterSwitchOn != value)
                {
                    this.isHepaFilterSwitchOn = value;
                    // The string passed must match the property name exactly, because it is the
                    // only link between this call and the property it reports.
                    this.OnPropertyChanged("IsHepaFilterSwitchOn");
                }
            }
        }

        public bool IsImmediately
        {
            get 
            { 
                return this.isImmediately; 
            }

            set
            {
                if (this.isImmediately != value)
                {
                    this.isImmediately = value;
                    this.OnPropertyChanged("IsImmediately");
                }
            }
        }

        public bool IsLidOpen
        {
            get 
            { 
                return this.isLidOpen; 
            }

            set
            {
                if (this.isLidOpen != value)
                {
                    this.isLidOpen = value;
                    this.OnPropertyChanged("IsLidOpen");
                }
            }
        }
    }
}
