namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One entry of the PlateXYCalibration list of a <see cref="CalibratedInstrument"/> as it is exported and
    /// imported, with the values the engine stores for it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PlateXYCalibration
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "UserId")]
        public string UserId { get; set; }

        [DataMember(Name = "UpdatedOn")]
        public DateTime UpdatedOn { get; set; }

        [DataMember(Name = "CalibratedInstrumentId")]
        public int CalibratedInstrumentId { get; set; }

        [DataMember(Name = "PosX")]
        public double PosX { get; set; }

        [DataMember(Name = "PosY")]
        public double PosY { get; set; }

        [DataMember(Name = "SocketId")]
        public string SocketId { get; set; }

        [DataMember(Name = "PlateId")]
        public string PlateId { get; set; }
    }
}
