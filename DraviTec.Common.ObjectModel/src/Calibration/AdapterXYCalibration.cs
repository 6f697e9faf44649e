/*
 * Carries one XY calibration record as a plain serializable object: PosX and PosY tied to a
 * socket, an adapter and a calibrated instrument, and stamped with the user and time of the
 * update.
 */
namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class AdapterXYCalibration
    {
        public AdapterXYCalibration()
        {
        }

        /// <summary>
        /// Each contract Name repeats its property name, so renaming a property alone leaves the
        /// serialized form unchanged.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "PosX")]
        public double PosX { get; set; }

        [DataMember(Name = "PosY")]
        public double PosY { get; set; }

        [DataMember(Name = "UserId")]
        public string UserId { get; set; }

        [DataMember(Name = "UpdatedOn")]
        public DateTime UpdatedOn { get; set; }

        [DataMember(Name = "CalibratedInstrumentId")]
        public int CalibratedInstrumentId { get; set; }

        [DataMember(Name = "SocketId")]
        public string SocketId { get; set; }

        [DataMember(Name = "AdapterId")]
        public string AdapterId { get; set; }
    }
}
