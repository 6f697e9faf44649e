/*
 * Gathers one instrument's calibration into a single data contract: identity and audit fields plus
 * nine typed lists of calibration entries. The constructor gives every list an empty instance. The
 * Id override passes the base-class identifier through the contract, so it is exported with the
 * rest.
 */
namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The calibration data of one instrument with one pipettor head, as it is exported and
    /// imported.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalibratedInstrument : ObjectModelBase
    {
        /// <summary>
        /// Empty lists let a new instance be filled with Add without null checks.
        /// DataContractSerializer does not run this constructor, so after deserialization a list
        /// whose element is missing from the data stays null. A caller can also set any list to
        /// null through its public setter.
        /// </summary>
        public CalibratedInstrument()
        {
            AdapterXYCalibrationList = new List<AdapterXYCalibration>();
            AdapterZCalibrationList = new List<AdapterZCalibration>();
            VolumeCalibrationList = new List<VolumeCalibration>();
            PlateXYCalibrationList = new List<PlateXYCalibration>();
            PlateZCalibrationList = new List<PlateZCalibration>();
            SocketXYCalibrationList = new List<SocketXYCalibration>();
            TipRackXYCalibrationList = new List<TipRackXYCalibration>();
            TipOffsetList = new List<TipOffset>();
            EjectorPositionList = new List<EjectorPosition>();
        }

        /// <summary>
        /// Overridden only to attach DataMember; ObjectModelBase still stores the value, so reading
        /// Id through either type gives the same number.
        /// </summary>
        [DataMember(Name = "Id")]
        public override int Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        [DataMember(Name = "InstrumentSerialNumber")]
        public InstrumentSerialNumber InstrumentSerialNumber { get; set; }

        [DataMember(Name = "PipettorHeadId")]
        public string PipettorHeadId { get; set; }

        [DataMember(Name = "UserId")]
        public string UserId { get; set; }

        /// <summary>
        /// No DateTimeKind is fixed here, and the serializer keeps whatever Kind the assigned value
        /// carries.
        /// </summary>
        [DataMember(Name = "UpdatedOn")]
        public DateTime UpdatedOn { get; set; }

        [DataMember(Name = "AdapterXYCalibrationList")]
        public List<AdapterXYCalibration> AdapterXYCalibrationList { get; set; }

        [DataMember(Name = "AdapterZCalibrationList")]
        public List<AdapterZCalibration> AdapterZCalibrationList { get; set; }

        [DataMember(Name = "VolumeCalibrationList")]
        public List<VolumeCalibration> VolumeCalibrationList { get; set; }

        [DataMember(Name = "PlateXYCalibrationList")]
        public List<PlateXYCalibration> PlateXYCalibrationList { get; set; }

        [DataMember(Name = "PlateZCalibrationList")]
        public List<PlateZCalibration> PlateZCalibrationList { get; set; }

        [DataMember(Name = "SocketXYCalibrationList")]
        public List<SocketXYCalibration> SocketXYCalibrationList { get; set; }

        [DataMember(Name = "TipRackXYCalibrationList")]
        public List<TipRackXYCalibration> TipRackXYCalibrationList { get; set; }

        [DataMember(Name = "TipOffsetList")]
        public List<TipOffset> TipOffsetList { get; set; }

        [DataMember(Name = "EjectorPositionList")]
        public List<EjectorPosition> EjectorPositionList { get; set; }
    }
}
