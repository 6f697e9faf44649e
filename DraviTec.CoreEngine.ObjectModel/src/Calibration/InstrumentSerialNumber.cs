/*
 * Holds one physical instrument's serial number, axis and valve counters, waste bottle volume and
 * last service dates. It links to both a calibrated instrument and a worktable instrument, and the
 * second constructor fills both links from one argument.
 */
namespace DraviTec.CoreEngine.ObjectModel.Calibration
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A physical instrument (serial number) with its usage counters and service dates.
    /// </summary>
    [Serializable]
    public class InstrumentSerialNumber : ObjectModelBase
    {
        /// <summary>
        /// Leaves both instrument links null, unlike the constructor below.
        /// </summary>
        public InstrumentSerialNumber()
        {
        }

        /// <summary>
        /// A serial number entry that belongs to the given calibrated instrument.
        /// </summary>
        public InstrumentSerialNumber(CalibratedInstrument calibratedInstrument)
        {
            this.CalibratedInstrument = calibratedInstrument;
            // The worktable instrument is read once from the argument, so later changes to
            // calibratedInstrument.Instrument are not seen here. A null argument throws a
            // NullReferenceException on this line.
            this.Instrument = calibratedInstrument.Instrument;
        }

        public string SerialNumber { get; set; }

        public double WasteBottleVolume { get; set; }

        public int XCounter { get; set; }

        public int YCounter { get; set; }

        public int ZCounter { get; set; }

        public int PCounter { get; set; }

        public int PinchValveCounter { get; set; }

        public DateTime HEPAFilterLastService { get; set; }

        public DateTime VacuumFilterLastService { get; set; }

        public DateTime PipettorHeadLastService { get; set; }

        public DateTime PinchValveLastService { get; set; }

        public bool LastConnectedInstrument { get; set; }

        public DraviTec.CoreEngine.ObjectModel.Worktable.Instrument Instrument { get; set; }

        public CalibratedInstrument CalibratedInstrument { get; set; }
    }
}
