using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.Infrastructure;
using Ralsatra.ApplicationFramework.NH.Persistence;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Instrument = DraviTec.Common.Infrastructure.Instrument;
using SocketAdapterMapping =
    DraviTec.CoreEngine.ObjectModel.Worktable.SocketAdapterMapping;
using SocketTipRackMapping = DraviTec.CoreEngine.ObjectModel.Worktable.SocketTipRackMapping;

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    /// <summary>
    /// Repository to handle <see cref="CalibrationData"/> object.
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>,
        ICalibrationDataRepository
    {
        #region "ICalibrationDataRepository - Worktable Calibration"
        /// <summary>
        /// This function is used to find the calibrated instrument id for given instrument and socket.
        /// </summary>
        /// <param name="socketId">socket Id string.</param>
        /// <param name="instrument">instrument type.</param>
        /// <returns>Returns calibrated instrument id.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        public int UpdatePlateXYCalibrationPipettorheads(Instrument instrument, string socketId)
        {
            int calibratedInstrumentId = GetCalibratedInstrumentId(instrument);
            // The query is built and run only for a positive id. The id is returned either way, so
            // zero or less reaches the caller unchanged.
            if (calibratedInstrumentId > 0)
            {
                var hql =
                    @"from PlateXYCalibration com 
                where com.Socket.Name = :socketId  and com.CalibratedInstrument.Id = :calibratedInstrumentId";

                Session.CreateQuery(hql).SetParameter("socketId", socketId)
                    .SetParameter("calibratedInstrumentId", calibratedInstrumentId).List();
            }
            return calibratedInstrumentId;
        }

        /// <summary>
        /// This function is used to find and return PlateZ calibration data for given instrument, pipettorhead.
        /// </summary>
        /// <param name="instrument">instrument type.</param>
        /// <param name="adapterId">Adapter id string.</param>
        /// <param name="accessoryId">Accessory id string.</param>
        /// <returns>Returns plate z data.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS: Validated.")]
        public IList<PlateZCalibration> FindPlateZCalibrations(Instrument instrument, string adapterId,
            string accessoryId)
        {
            int calibratedInstrumentId = GetCalibratedInstrumentId(instrument);
            if (calibratedInstrumentId > 0)
            {
                // A positive id returns only the calibrations without an adapter or an accessory.
                // All PlateZCalibration rows are loaded and then filtered in memory.
                return Session.QueryOver<PlateZCalibration>().List()
                    .Where(m =>
                        m.CalibratedInstrument.Id == calibratedInstrumentId && m.Adapter == null && m.Accessory == null)
                    .ToList();
            }
            // Reached only when the id above is zero or less. The branches are tried in order:
            // adapter only, then accessory only, then both. Each branch excludes rows carrying the
            // other attachment, so their result sets never overlap.
            if (WorktableHelper.IsValid(instrument, adapterId, null))
            {
                return Session.QueryOver<PlateZCalibration>().List()
                    .Where(
                        m =>
                            m.Adapter != null && m.Adapter.AdapterId.ToUpperInvariant().Equals(adapterId.ToUpperInvariant())
                            && m.Accessory == null && m.CalibratedInstrument.Id == calibratedInstrumentId).ToList();
            }
            if (WorktableHelper.IsValid(instrument, null, accessoryId))
            {
                return Session.QueryOver<PlateZCalibration>().List()
                    .Where(
                        m =>
                            m.Accessory != null && m.Adapter == null
                            && m.Accessory.AccessoryId.ToUpperInvariant().Equals( accessoryId.ToUpperInvariant())
                            && m.CalibratedInstrument.Id == calibratedInstrumentId).ToList();
            }
            // Both ids are compared here, so neither may be null once a row with an adapter and an
            // accessory is checked, or ToUpperInvariant throws.
            return Session.QueryOver<PlateZCalibration>().List()
                .Where(
                    m =>
                        m.Adapter != null && m.Accessory != null
                        && m.Adapter.AdapterId.ToUpperInvariant().Equals(adapterId.ToUpperInvariant())
                        && m.Accessory.AccessoryId.ToUpperInvariant().Equals(accessoryId.ToUpperInvariant())
                        && m.CalibratedInstrument.Id == calibratedInstrumentId).ToList();
        }

        /// <summary>
        /// This function is used to find and return socket xy calibration data for given socket, instrument, pipettorhead.
        /// </summary>
        /// <param name="socketId">socket Id string.</param>
        /// <param name="instrument">instrument type.</param>
        /// <returns>Returns socket xy calibration data.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS: Validated.")]
        public IList<SocketXYCalibration> FindSocketXYCalibrations(Instrument instrument, string socketId)
        {
            int calibratedInstrumentId = GetCalibratedInstrumentId(instrument);
            // As in the other XY lookups, a non-positive id gives null rather than an empty list,
            // so callers must check for null before iterating.
            if (calibratedInstrumentId > 0)
            {
                // Socket names are compared case-insensitively; socketId must not be null when any
                // row is checked.
                return Session.QueryOver<SocketXYCalibration>().List()
                    .Where(
                        m =>
                            m.Socket.Name.ToUpperInvariant().Equals(socketId.ToUpperInvariant()) &&
                            m.CalibratedInstrument.Id == instrument.Id).ToList();
            }
            return null;
        }

        /// <summary>
        /// This function is used to find and return plate xy calibration data for given plate.
        /// </summary>
        /// <param name="instrument">instrument type.</param>
        /// <param name="socketId">socket Id string.</param>
        /// <returns>Returns plate xy calibration.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "TS: Validated.")]
        public IList<PlateXYCalibration> FindPlateXYCalibrations(Instrument instrument, string socketId)
        {
            int calibratedInstrumentId = GetCalibratedInstrumentId(instrument);
            if (calibratedInstrumentId > 0)
            {
                // All plate XY rows are loaded and filtered in memory by socket name, ignoring
                // case, and by calibrated instrument id.
                return Session.QueryOver<PlateXYCalibration>().List()
                    .Where(
                        m =>
                            m.Socket.Name.ToUpperInvariant().Equals(socketId.ToUpperInvariant()) &&
                            m.CalibratedInstrument.Id == calibratedInstrumentId)
                    .ToList();
            }
            return null;
        }

        /// <summary>
        /// This function is used to find and return tip rack xy calibration data for given tiprack.
        /// </summary>
        /// <param name="instrument">instrument type.</param>
        /// <param name="socketId">socket Id string.</param>
        /// <returns>Returns tip rack xy calibration.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "TS: Validated.")]
        public IList<TipRackXYCalibration> FindTipRackXYCalibrations(Instrument instrument, string socketId)
        {
            int calibratedInstrumentId = GetCalibratedInstrumentId(instrument);
            if (calibratedInstrumentId > 0)
            {
                // Same filtering as the plate XY lookup, applied to tip rack calibrations.
                return Session.QueryOver<TipRackXYCalibration>().List()
                    .Where(
                        m =>
                            m.Socket.Name.ToUpperInvariant().Equals(socketId.ToUpperInvariant()) &&
                            m.CalibratedInstrument.Id == calibratedInstrumentId)
                    .ToList();
            }
            return null;
        }

        /// <summary>
        /// This function is used to find and return adapter z calibration data for given instrument, pipettorhead.
        /// </summary>
        /// <param name="instrument">instrument type.</param>
        /// <param name="tubeId">Tube Id string.</param>
        /// <param name="positionLabel">Tube position label string.</param>
        /// <param name="accessoryId">Accessory Id string.</param>
        /// <returns>Returns adapater ZCalibration.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS: Validated.")]
        public IList<AdapterZCalibration> FindAdapterZCalibrations(Instrument instrument, string tubeId,
            string positionLabel,
            string accessoryId)
        {
            int calibratedInstrumentId = GetCalibratedInstrumentId(instrument);
            if (calibratedInstrumentId > 0 && string.IsNullOrEmpty(accessoryId))
            {
                // With a positive id and no accessory given, only calibrations without an accessory match. A row matches
                // when any position in its segment carries the label, compared case-insensitively.
                return
                    Session.QueryOver<AdapterZCalibration>().List()
                        .Where(
                            m =>
                                m.Accessory == null
                                && m.CalibratedInstrument.Id == calibratedInstrumentId
                                && m.Tube.TubeId.ToUpperInvariant().Equals(tubeId.ToUpperInvariant()) &&
                                m.Segment.AdapterPositionList.Any(
                                    k => k.Label.ToUpperInvariant().Equals(positionLabel.ToUpperInvariant())))
                        .ToList();
            }
            // Otherwise the accessory must be present and match accessoryId. tubeId, positionLabel
            // and accessoryId must not be null when a row reaches their comparison.
            return
                Session.QueryOver<AdapterZCalibration>().List()
                    .Where(
                        m =>
                            m.CalibratedInstrument.Id == calibratedInstrumentId
                            && m.Tube.TubeId.ToUpperInvariant().Equals(tubeId.ToUpperInvariant())
                            && m.Accessory != null && m.Accessory.AccessoryId.ToUpperInvariant().Equals(accessoryId.ToUpperInvariant())
                            && m.Segment.AdapterPositionList.Any(
                                k => k.Label.ToUpperInvariant().Equals(positionLabel.ToUpperInvariant())))
                    .ToList();
        }

        /// <summary>
        /// This function is used to find and return adapter xy calibration data for given adapter, instrument, pipettorhead.
        /// </summary>
        /// <param name="instrument">instrument type.</param>
        /// <param name="socketId">Socket Id string.</param>
        /// <returns>Returns adapter xy calibration.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS: Validated.")]
        public IList<AdapterXYCalibration> FindAdapterXYCalibrations(Instrument instrument, string socketId)
        {
            int calibratedInstrumentId = GetCalibratedInstrumentId(instrument);
            if (calibratedInstrumentId > 0)
            {
                // The socket name comparison ignores case. Every matching row is returned, not
                // only the first.
                return
                    Session.QueryOver<AdapterXYCalibration>().List()
                        .Where(
                            m =>
                                m.CalibratedInstrument.Id == calibratedInstrumentId &&
                                m.Socket.Name.ToUpperInvariant().Equals(socketId.ToUpperInvariant())).ToList();
            }
            return null;
        }

        /// <summary>
        /// This function is used to find and return calibrated instruments for given instrument.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <returns>Returns calibrated instruments.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS: Validated.")]
        public List<CalibratedInstrument> FindCalibratedInstruments(Instrument connectedInstrument)
        {
            // The enum is cast to int to match the stored instrument type. The pipettor head and
            // serial number must also match, and every calibrated instrument meeting all three is
            // returned.
            return Session.QueryOver<CalibratedInstrument>()
                .List()
                .Where(
                    m =>
                        m.InstrumentSerialNumber.Instrument.InstrumentType ==
                        (int)connectedInstrument.InstrumentType
                        && m.PipettorHeadId.Equals(connectedInstrument.PipettorHeadId)
                        && m.InstrumentSerialNumber.SerialNumber.Equals(connectedInstrument.SerialNumber))
                .ToList();
        }

        #endregion"

        #region "Automatic Adjustment - Calibration"
        /// <summary>
        /// This function is used to find and return ejector positions data for given ejector.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <returns>Returns ejector position.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public IList<EjectorPosition> FindEjectorPositions(Instrument connectedInstrument)
        {
            // The instrument name must equal the enum member name exactly and case-sensitively,
            // unlike the ToUpperInvariant matches in the worktable region, and the calibrated
            // instrument id must equal the connected instrument's Id.
            return
                Session.QueryOver<EjectorPosition>().List()
                    .Where(
                        m =>
                            m.CalibratedInstrument.InstrumentSerialNumber.Instrument.Name
                                == connectedInstrument.InstrumentType.ToString()
                            &&
                            m.CalibratedInstrument.Id ==
                            connectedInstrument.Id).ToList();
        }

        /// <summary>
        /// This function is used to find and return socket xy calibration data for given instrument.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <param name="socketName">Socket Name string.</param>
        /// <returns>returns Socket XYC alibration.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public SocketXYCalibration FindSocketXYCalibration(Instrument connectedInstrument, string socketName)
        {
            // The socket name is compared case-sensitively with ==. The first match is returned,
            // or null when none exists.
            return
                Session.QueryOver<SocketXYCalibration>().List()
                    .Where(
                        m =>
                            m.Socket.Name == socketName
                            &&
                            m.Socket.Instrument.Name ==
                                connectedInstrument.InstrumentType.ToString()
                            &&
                            m.CalibratedInstrument.Id == connectedInstrument.Id).FirstOrDefault();
        }

        /// <summary>
        /// This function is used to find and return tip rackxy calibration data for given instrument and socket.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <param name="socketName">Socket Name string.</param>
        /// <returns>Returns tip rackxy calibration.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public TipRackXYCalibration FindTipRackXYCalibration(Instrument connectedInstrument, string socketName)
        {
            // Same rule as the socket XY lookup: exact socket name, instrument name equal to the
            // enum member name, and null when nothing matches.
            return
                Session.QueryOver<TipRackXYCalibration>().List()
                    .Where(
                        m =>
                            m.Socket.Name == socketName
                            &&
                            m.Socket.Instrument.Name ==
                                connectedInstrument.InstrumentType.ToString()
                            &&
                            m.CalibratedInstrument.Id == connectedInstrument.Id).FirstOrDefault();
        }

        /// <summary>
        /// This function is used to find and return tip offset data for given instrument.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <returns>Returns Tip off set.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS : Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public IList<TipOffset> FindTipOffsets(Instrument connectedInstrument)
        {
            // Every tip offset for the instrument is returned, whatever its tip or length.
            // FindTipOffsetZ narrows this to one value.
            return
                Session.QueryOver<TipOffset>().List()
                    .Where(
                        m =>
                            m.CalibratedInstrument.InstrumentSerialNumber.Instrument.Name ==
                                connectedInstrument.InstrumentType.ToString()
                            &&
                            m.CalibratedInstrument.Id == connectedInstrument.Id).ToList();
        }

        /// <summary>
        /// This function is used to find and return tip rack.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <param name="socketName">socket name string.</param>
        /// <returns>Returns tip rack object.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS : Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public TipRack FindTipRack(Instrument connectedInstrument, string socketName)
        {
            // No calibration record is involved here. The first tip rack mapped to a socket of
            // that name on an instrument of that type is returned; with several such racks, the
            // result depends on list order.
            return
                Session.QueryOver<TipRack>().List()
                    .Where(
                        s =>
                            s.SocketTipRackMappingList.Any(
                                m =>
                                    m.Socket.Name == socketName
                                    &&
                                    m.Socket.Instrument.Name ==
                                        connectedInstrument.InstrumentType.ToString())).FirstOrDefault();
        }

        /// <summary>
        /// This function is used to find and return adapter.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <param name="socketName">socket name string.</param>
        /// <returns>Returns adapter object.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS : Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public Adapter FindAdapter(Instrument connectedInstrument, string socketName)
        {
            // Same rule as FindTipRack, applied to the socket-to-adapter mappings. Null is
            // returned when no adapter is mapped to the socket.
            return
                Session.QueryOver<Adapter>().List()
                    .Where(
                        s =>
                            s.SocketAdapterMappingList.Any(
                                m =>
                                    m.Socket.Name == socketName
                                    &&
                                    m.Socket.Instrument.Name ==
                                        connectedInstrument.InstrumentType.ToString())).FirstOrDefault();
        }

        /// <summary>
        /// This function is used to find and return Volume calibration for given tube, tip and volume.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <param name="tubeId">tube Id string.</param>
        /// <param name="tipId">tip Id string.</param>
        /// <param name="targetVolume">target volume value.</param>
        /// <param name="volumeCalibrationParameter">volume calibrationparameter object.</param>
        /// <returns>Returns volume calibration.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS: Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public VolumeCalibration FindVolumeCalibration(Instrument connectedInstrument, string tubeId, string tipId,
            int targetVolume, VolumeCalibrationParameter volumeCalibrationParameter)
        {
            // Only rows whose instrument name equals the enum member name exactly, and whose
            // calibrated instrument id equals the connected instrument's Id, are kept before the
            // tip and tube search.
            IList<VolumeCalibration> volumeCalibrations =
                Session.QueryOver<VolumeCalibration>().List()
                    .Where(
                        m =>
                            m.CalibratedInstrument.InstrumentSerialNumber.Instrument.Name ==
                                    connectedInstrument.InstrumentType.ToString()
                            &&
                            m.CalibratedInstrument.Id == connectedInstrument.Id).ToList();
            // An empty list means nothing is stored for this instrument, and null is returned.
            if (volumeCalibrations != null && volumeCalibrations.Count > 0)
            {
                // The tip and tube ids are matched case-insensitively, so "ab" and "AB" select the
                // same calibration. If several calibrations match, the first in list order wins.
                VolumeCalibration volumeCalibration = volumeCalibrations.FirstOrDefault(
                    m =>
                        m.Tip.TipId.ToUpperInvariant().Equals(tipId.ToUpperInvariant()) &&
                        m.Tube.TubeId.ToUpperInvariant().Equals(tubeId.ToUpperInvariant()));
                if (volumeCalibration != null)
                {
                    VolumeCalibrationValue item = volumeCalibration.VolumeCalibrationValueList.FirstOrDefault(
                        t => t.TargetVolume == targetVolume);
                    if (item == null)
                    {
                        // A missing target volume is added to the loaded calibration's value list
                        // with the given parameters; this method does not call save itself. If an
                        // entry for that volume already exists, it is left as it is and
                        // volumeCalibrationParameter is ignored.
                        volumeCalibration.VolumeCalibrationValueList.Add(new VolumeCalibrationValue
                        { TargetVolume = targetVolume, Parameters = volumeCalibrationParameter });
                    }
                    // This repeats the search above over the same list with the same condition, so
                    // it returns the same instance as volumeCalibration, which now holds an entry
                    // for targetVolume.
                    return volumeCalibrations.FirstOrDefault(
                        m =>
                            m.Tip.TipId.ToUpperInvariant().Equals( tipId.ToUpperInvariant()) &&
                            m.Tube.TubeId.ToUpperInvariant().Equals(tubeId.ToUpperInvariant()));
                }
            }
            return null;
        }

        /// <summary>
        /// This function is used to find and return tip offset data for given instrument, tip length and tip.
        /// </summary>
        /// <param name="connectedInstrument">connected instrument type.</param>
        /// <param name="tipLength">Tip length.</param>
        /// <param name="tipId">tipId string.</param>
        /// <returns>Returns tip offset.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TS : Required.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "TS : Validated.")]
        public int FindTipOffsetZ(Instrument connectedInstrument, int tipLength, string tipId)
        {
            // As in the other lookups, every row is loaded with List and then filtered in memory
            // with LINQ.
            IList<TipOffset> tipOffsets =
                Session.QueryOver<TipOffset>().List()
                    .Where(
                        m =>
                            m.Tip.TipId.ToUpperInvariant().Equals(tipId.ToUpperInvariant()) &&
                            m.TipLength == tipLength &&
                            m.CalibratedInstrument.InstrumentSerialNumber.Instrument.Name.Equals(
                                    connectedInstrument.InstrumentType.ToString())
                            &&
                            m.CalibratedInstrument.Id == connectedInstrument.Id).ToList();
            if (tipOffsets != null && tipOffsets.Count > 0)
            {
                // If several offsets match, the first row returned wins. No ordering is requested,
                // so which row that is depends on the database.
                return tipOffsets[0].OffsetZ;
            }
            // Zero is returned when no offset matches, so callers cannot tell a stored offset of
            // zero from a missing one.
            return 0;
        }
        #endregion
    }
}
