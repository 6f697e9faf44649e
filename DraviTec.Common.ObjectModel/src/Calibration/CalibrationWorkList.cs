namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One labware item to calibrate: the labware, the adapter it sits in and the socket it is on.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalibrationWorkList
    {
        [DataMember]
        public string LabwareID { get; set; }

        [DataMember]
        public string AdapterID { get; set; }

        [DataMember]
        public string SocketPosition { get; set; }

        [DataMember]
        public bool IsCoolingBlockUsed { get; set; }

        [DataMember]
        public bool IsPlate { get; set; }

        [DataMember]
        public bool IsTube { get; set; }

        [DataMember]
        public bool IsTipRack { get; set; }
    }
}
