namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One entry of the PlateZCalibration list of a <see cref="CalibratedInstrument"/> as it is exported and
    /// imported, with the values the engine stores for it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PlateZCalibration
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "UserId")]
        public string UserId { get; set; }

        [DataMember(Name = "UpdatedOn")]
        public DateTime UpdatedOn { get; set; }

        [DataMember(Name = "CalibratedInstrumentId")]
        public int CalibratedInstrumentId { get; set; }

        [DataMember(Name = "PosZ")]
        public double PosZ { get; set; }

        [DataMember(Name = "Method")]
        public string Method { get; set; }

        [DataMember(Name = "PlateId")]
        public string PlateId { get; set; }

        [DataMember(Name = "AdapterId")]
        public string AdapterId { get; set; }

        [DataMember(Name = "AccessoryId")]
        public string AccessoryId { get; set; }
    }
}
