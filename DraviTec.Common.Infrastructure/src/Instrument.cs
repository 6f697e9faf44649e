using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// The instrument the engine is connected to, as the engine keeps it and hands it to the
    /// application over the service contracts.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Instrument
    {
        /// <summary>
        /// Gets or sets the database id of the instrument.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the display name of the instrument.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type of the instrument.
        /// </summary>
        [DataMember]
        public InstrumentType InstrumentType { get; set; }

        /// <summary>
        /// Gets or sets the current state of the instrument.
        /// </summary>
        [DataMember]
        public InstrumentState InstrumentState { get; set; }

        /// <summary>
        /// Gets or sets the serial number the robot reports.
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the id of the pipettor head mounted on the instrument.
        /// </summary>
        [DataMember]
        public string PipettorHeadId { get; set; }

        /// <summary>
        /// Gets or sets the firmware version the robot reports.
        /// </summary>
        [DataMember]
        public double FirmwareVersion { get; set; }

        /// <summary>
        /// Gets the instrument type as the text stored with a calibrated instrument.
        /// </summary>
        public string used_instrument_type
        {
            get { return InstrumentType.ToString(); }
        }
    }
}
