namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    using System;

    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// How the alert sound of a run event is played.
    /// </summary>
    [Serializable]
    public class AlertSettings : ObjectModelBase
    {
        private bool repeatSound;

        public AlertSettings()
        {
        }

        /// <summary>
        /// Whether the alert sound is repeated rather than played once.
        /// </summary>
        public bool RepeatSound
        {
            get
            {
                return this.repeatSound;
            }

            set
            {
                if (this.repeatSound != value)
                {
                    this.repeatSound = value;
                    this.OnPropertyChanged("RepeatSound");
                }
            }
        }
    }
}
