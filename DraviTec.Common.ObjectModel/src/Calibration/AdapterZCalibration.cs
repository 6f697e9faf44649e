/*
 * Carries one Z calibration record as a plain serializable object: a single PosZ height and a
 * method string, linked by ids to an adapter, segment, tube, accessory and calibrated instrument,
 * with user and update time.
 */
namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class AdapterZCalibration
    {
        public AdapterZCalibration()
        {
        }

        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "PosZ")]
        public double PosZ { get; set; }

        [DataMember(Name = "Method")]
        public string Method { get; set; }

        [DataMember(Name = "UserId")]
        public string UserId { get; set; }

        [DataMember(Name = "UpdatedOn")]
        public DateTime UpdatedOn { get; set; }

        [DataMember(Name = "CalibratedInstrumentId")]
        public int CalibratedInstrumentId { get; set; }

        [DataMember(Name = "AdapterId")]
        public string AdapterId { get; set; }

        /// <summary>
        /// Unlike the string ids here, the segment id is an int, so an unset value reads as 0
        /// rather than null.
        /// </summary>
        [DataMember(Name = "SegmentId")]
        public int SegmentId { get; set; }

        [DataMember(Name = "TubeId")]
        public string TubeId { get; set; }

        [DataMember(Name = "AccessoryId")]
        public string AccessoryId { get; set; }
    }
}
