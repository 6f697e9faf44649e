/*
 * Stores one calibration point in two backing fields whose setters raise OnPropertyChanged, so a
 * bound view refreshes when either number changes.
 */
namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// One point of a volume calibration: the plunger value (PValue) that gives the target volume.
    /// </summary>
    [Serializable]
    [DataContract]
    public class VolumeCalibrationValue : ObjectModelBase
    {
        private double targetVolume;
        private double pValue;

        [DataMember(Name = "TargetVolume")]
        public double TargetVolume
        {
            get { return this.targetVolume; }
            // The notification fires on every assignment, including an unchanged value. It also
            // fires for each member set during deserialization, because DataMember sits on the
            // property.
            set
            {
                this.targetVolume = value;
                this.OnPropertyChanged("TargetVolume");
            }
        }

        [DataMember(Name = "PValue")]
        public double PValue
        {
            get { return this.pValue; }
            set
            {
                this.pValue = value;
                this.OnPropertyChanged("PValue");
            }
        }
    }
}
