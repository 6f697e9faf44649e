namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One entry of the TipOffset list of a <see cref="CalibratedInstrument"/> as it is exported and
    /// imported, with the values the engine stores for it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TipOffset
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "UserId")]
        public string UserId { get; set; }

        [DataMember(Name = "UpdatedOn")]
        public DateTime UpdatedOn { get; set; }

        [DataMember(Name = "CalibratedInstrumentId")]
        public int CalibratedInstrumentId { get; set; }

        [DataMember(Name = "OffsetValue")]
        public double OffsetValue { get; set; }

        [DataMember(Name = "OffsetZ")]
        public int OffsetZ { get; set; }

        [DataMember(Name = "TipLength")]
        public int TipLength { get; set; }

        [DataMember(Name = "TipId")]
        public string TipId { get; set; }
    }
}
