/*
 * Groups VolumeCalibrationValue points under an instrument id and a head id as one data contract;
 * the constructor gives the point list an empty instance.
 */
namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The volume calibration of a pipettor head: the plunger value for each target volume.
    /// </summary>
    [Serializable]
    [DataContract]
    public class VolumeCalibration : ObjectModelBase
    {
        /// <summary>
        /// DataContractSerializer skips this constructor, so a deserialized object whose data has
        /// no VolumeCalibrationValues element ends up with a null list.
        /// </summary>
        public VolumeCalibration()
        {
            VolumeCalibrationValues = new List<VolumeCalibrationValue>();
        }

        [DataMember(Name = "CalibratedInstrumentId")]
        public int CalibratedInstrumentId { get; set; }

        [DataMember(Name = "PipettorHeadId")]
        public string PipettorHeadId { get; set; }

        [DataMember(Name = "UpdatedOn")]
        public DateTime UpdatedOn { get; set; }

        [DataMember(Name = "VolumeCalibrationValues")]
        public List<VolumeCalibrationValue> VolumeCalibrationValues { get; set; }
    }
}
