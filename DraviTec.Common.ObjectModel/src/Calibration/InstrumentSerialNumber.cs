using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;
using DraviTec.Common.ObjectModel.Worktable;
using System.Diagnostics.CodeAnalysis;

namespace DraviTec.Common.ObjectModel.Calibration
{
    /// <summary>
    /// Represents an instrument with calibration data
    /// </summary>
    [Serializable]
    [DataContract]
    public class InstrumentSerialNumber
    {
        /// <summary>
        /// Gets or sets the calibrated instrument list.
        /// </summary>
        [DataMember(Name = "calibratedInstrumentList")]
        private List<CalibratedInstrument> calibratedInstrumentList;

        /// <summary>
        /// Initializes a new instance of the InstrumentSerialNumber class.
        /// </summary>
        public InstrumentSerialNumber()
        {
            // The constructor guarantees an empty list rather than null. DataContractSerializer
            // does not run constructors, so a deserialized instance gets its list only from the
            // payload and may hold null.
            this.calibratedInstrumentList = new List<CalibratedInstrument>();
        }

        /// <summary>
        /// Gets or sets the database ID
        /// </summary>
        [DataMember(Name = "Id")]
        public Int32 Id { get; set; }

        /// <summary>
        /// ShouldSerializeIsDravitec emits this flag only when it is true. Where the flag is
        /// missing, a reader falls back to the default false. Serializers that use the
        /// ShouldSerialize pattern, such as XmlSerializer or Json.NET, honor it;
        /// DataContractSerializer ignores it.
        /// </summary>
        [DataMember(Name = "IsDravitec")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dravitec", Justification = "Needed.")]
        public Boolean IsDravitec { get; set; }

        /// <summary>
        /// Gets or sets the instrument
        /// </summary>
        [DataMember(Name = "Instrument")]
        public virtual Worktable.Instrument Instrument { get; set; }

        /// <summary>
        /// Gets or sets the serial number for this instrument
        /// </summary>
        [DataMember(Name = "SerialNumber")]
        public String SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the instrument's waste bottle volume (ml)
        /// </summary>
        [DataMember(Name = "WasteBottleVolume")]
        public Double WasteBottleVolume { get; set; }

        /// <summary>
        /// Gets or sets the X axis counter
        /// </summary>
        [DataMember(Name = "XCounter")]
        public int XCounter { get; set; }

        /// <summary>
        /// Gets or sets the Y axis counter
        /// </summary>
        [DataMember(Name = "YCounter")]
        public int YCounter { get; set; }

        /// <summary>
        /// Gets or sets the Z axis counter
        /// </summary>
        [DataMember(Name = "ZCounter")]
        public int ZCounter { get; set; }

        /// <summary>
        /// Gets or sets the P axis counter
        /// </summary>
        [DataMember(Name = "PCounter")]
        public int PCounter { get; set; }

        /// <summary>
        /// Gets or sets the Pinch valve counter
        /// </summary>
        [DataMember(Name = "PinchValveCounter")]
        public int PinchValveCounter { get; set; }             

        /// <summary>
        /// Gets or sets the HEPA filter last service date
        /// </summary>        
        [DataMember(Name = "HEPAFilterLastService")]
        public DateTime HEPAFilterLastService { get; set; }

        /// <summary>
        /// Gets or sets the Vacuum filter last service date
        /// </summary>        
        [DataMember(Name = "VacuumFilterLastService")]
        public DateTime VacuumFilterLastService { get; set; }

        /// <summary>
        /// Gets or sets the Pipettor head last service date
        /// </summary>       
        [DataMember(Name = "PipettorHeadLastService")]
        public DateTime PipettorHeadLastService { get; set; }

        /// <summary>
        /// Gets or sets the Pinch valve last service date
        /// </summary>       
        [DataMember(Name = "PinchValveLastService")]
        public DateTime PinchValveLastService { get; set; }

        /// <summary>
        /// Gets or sets the calibrated instrument.
        /// </summary>
        [DataMember(Name = "CalibratedInstrument")]
        public CalibratedInstrument CalibratedInstrument { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether last connected instrument
        /// </summary>
        [DataMember(Name = "LastConnectedInstrument")]
        public bool LastConnectedInstrument { get; set; }

        /// <summary>
        /// Gets or sets the calibrated instrument list.
        /// </summary>
        [DataMember(Name = "CalibratedInstrumentList")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "RS : Only NHibernate but not external world should change this value.")]
        public List<CalibratedInstrument> CalibratedInstrumentList
        {
            // The same list is also a data member through the private field, under the lower-case
            // name "calibratedInstrumentList". Renaming either member changes the contract.
            get
            {
                return this.calibratedInstrumentList;
            }

            // The setter is protected so that only the persistence layer or a subclass can swap
            // the list; other callers can only change its contents.
            protected set
            {
                // This is a reference comparison only. Assigning the same list does nothing, and
                // null is accepted.
                if (this.calibratedInstrumentList != value)
                {
                    this.calibratedInstrumentList = value;
                }
            }
        }
                
        #region ShouldSerialize

        /// <summary>
        /// Should serialize pinch valve counter.
        /// </summary>
        public Boolean ShouldSerializePinchValveCounter()
        {
            // When IsDravitec is true, the pinch valve counter and the service dates below are
            // left out. A reader then keeps their defaults, which are 0 and DateTime.MinValue.
            return !this.IsDravitec;
        }

        /// <summary>
        /// Should serialize HEPAFilter last service.
        /// </summary>
        public Boolean ShouldSerializeHEPAFilterLastService()
        {
            // This follows the same rule as the pinch valve counter and is left out for
            // IsDravitec instruments.
            return !this.IsDravitec;
        }

        /// <summary>
        /// Should serialize vacuum filter last service.
        /// </summary>
        public Boolean ShouldSerializeVacuumFilterLastService()
        {
            // This follows the same rule and is left out for IsDravitec instruments.
            return !this.IsDravitec;
        }

        /// <summary>
        /// Should serialize pipettor head last service.
        /// </summary>
        public Boolean ShouldSerializePipettorHeadLastService()
        {
            // This follows the same rule and is left out for IsDravitec instruments.
            return !this.IsDravitec;
        }

        /// <summary>
        /// Should serialize pinch valve PinchValveLastService.
        /// </summary>
        public Boolean ShouldSerializePinchValveLastService()
        {
            // This follows the same rule and is left out for IsDravitec instruments.
            return !this.IsDravitec;
        }

        /// <summary>
        /// Should serialize is dravitec.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dravitec", Justification = "Needed.")]
        public Boolean ShouldSerializeIsDravitec()
        {
            // The flag is written only when true. A missing flag reads back as the default false.
            return this.IsDravitec;
        }

        /// <summary>
        /// Should serialize waste bottel volume.
        /// </summary>
        public Boolean ShouldSerializeWasteBottleVolume()
        {
            // The waste bottle volume is never written by serializers that honor this pattern,
            // whatever its value.
            return false;
        }

        #endregion ShouldSerialize
    }
}
