/*
 * Converts a calibration set between the engine's entity model and the common object model, in
 * both directions. ConvertToCommonObjectModel copies values and flattens each linked entity to its
 * id. ConvertToCoreEngineObjectModel takes the id and serial number from the connected
 * instrument's stored calibration set and turns each id back into an entity through the
 * calibration repository. Volume calibrations are converted in both directions regardless of the
 * flags; the instrument groups and the labware groups are included only when their flag is true.
 * The repository and the monitoring manager are resolved from the container on every access rather
 * than kept in fields.
 */
namespace DraviTec.CoreEngine.InventoryManagement
{
    using System;
    using System.Linq;
    using Unity;
    using Common.Infrastructure;
    using Infrastructure.Interfaces;
    using Common = Common.ObjectModel.Calibration;
    using EO = ObjectModel.Calibration;

    /// <summary>
    /// Turns the calibration set of the connected instrument into the calibration data the
    /// application exports to its file, and the data it imports from a file back into the
    /// engine's entities. The volume calibration always goes with it; as asked for, the
    /// instrument calibration (sockets, tip racks, tip offsets, ejector) and the labware
    /// calibration (adapters and plates, XY and height), the groups the calibration plug-in
    /// clears from a file it imports.
    /// </summary>
    public class CalibrationDataTransformationService : ICalibrationDataTransformationService
    {
        /// <summary>
        /// The only state the service holds; the repository and the connected instrument are both
        /// looked up through it each time they are needed.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationDataTransformationService"/> class.
        /// </summary>
        /// <param name="container">The container of the engine, for the repositories.</param>
        public CalibrationDataTransformationService(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Resolved anew on every read, so one import resolves it once per lookup. What instance
        /// comes back depends on how the container registers the repository.
        /// </summary>
        private ICalibrationDataRepository CalibrationDataRepository
        {
            get { return _container.Resolve<ICalibrationDataRepository>(); }
        }

        /// <summary>
        /// Reads the instrument the monitoring manager currently reports, so the import targets
        /// whatever instrument is connected at the time of the call.
        /// </summary>
        private Instrument ConnectedInstrument
        {
            get { return _container.Resolve<IMonitoringManager>().Instrument; }
        }

        /// <summary>
        /// Builds a new common calibration set from the entity graph and never changes the input; a
        /// null set fails on the first property read. Each group is appended with AddRange onto the
        /// result's own lists.
        /// </summary>
        public Common.CalibratedInstrument ConvertToCommonObjectModel(EO.CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            // A set with no UpdatedOn is written with DateTime.MinValue, because the common
            // model's timestamp takes no null.
            Common.CalibratedInstrument result = new Common.CalibratedInstrument
            {
                Id = calibratedInstrument.Id,
                InstrumentSerialNumber = DataTransformation.ConvertInstrumentSerialNumber(calibratedInstrument.InstrumentSerialNumber),
                PipettorHeadId = calibratedInstrument.PipettorHeadId,
                UserId = calibratedInstrument.UserId,
                UpdatedOn = calibratedInstrument.UpdatedOn ?? DateTime.MinValue
            };
            // Every volume calibration is tagged with the set's pipettor head id, so the file
            // keeps the head even per item.
            result.VolumeCalibrationList.AddRange(calibratedInstrument.VolumeCalibrationList.Select(v => DataTransformation.ConvertVolumeCalibration(v, calibratedInstrument.PipettorHeadId)));
            if (withInstrumentCalibration)
            {
                // The socket name comes from the loaded Socket when present and from the stored
                // SocketName otherwise; a missing UpdatedOn falls back to the CalibrationDate.
                result.SocketXYCalibrationList.AddRange(calibratedInstrument.SocketXYCalibrationList.Select(c => new Common.SocketXYCalibration
                {
                    PosX = c.PosX,
                    PosY = c.PosY,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn ?? c.CalibrationDate,
                    CalibratedInstrumentId = calibratedInstrument.Id,
                    SocketId = c.Socket == null ? c.SocketName : c.Socket.SocketName
                }));
                // Socket and TipRack are read with no null check, so both must be loaded for every
                // tip rack calibration; UpdatedOn is copied as it is.
                result.TipRackXYCalibrationList.AddRange(calibratedInstrument.TipRackXYCalibrationList.Select(c => new Common.TipRackXYCalibration
                {
                    PosX = c.PosX,
                    PosY = c.PosY,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn,
                    CalibratedInstrumentId = calibratedInstrument.Id,
                    SocketId = c.Socket.SocketName,
                    TipRackId = c.TipRack.TipRackId
                }));
                // Tip must be loaded; a missing UpdatedOn falls back to the CalibrationTimeStamp.
                result.TipOffsetList.AddRange(calibratedInstrument.TipOffsetList.Select(c => new Common.TipOffset
                {
                    OffsetValue = c.OffsetValue,
                    OffsetZ = c.OffsetZ,
                    TipLength = c.TipLength,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn ?? c.CalibrationTimeStamp,
                    CalibratedInstrumentId = calibratedInstrument.Id,
                    TipId = c.Tip.TipId
                }));
                // The ejector position links to no labware, so only coordinates and audit fields
                // go across, with DateTime.MinValue for a missing timestamp.
                result.EjectorPositionList.AddRange(calibratedInstrument.EjectorPositionList.Select(c => new Common.EjectorPosition
                {
                    PosX = c.PosX,
                    PosY = c.PosY,
                    PosZ = c.PosZ,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn ?? DateTime.MinValue,
                    CalibratedInstrumentId = calibratedInstrument.Id
                }));
            }

            // The labware groups are plate XY, plate Z, adapter XY and adapter Z.
            if (withLabwareCalibration)
            {
                // Socket and plate both prefer the loaded entity and fall back to the scalar name
                // or id kept on the row.
                result.PlateXYCalibrationList.AddRange(calibratedInstrument.PlateXYCalibrationList.Select(c => new Common.PlateXYCalibration
                {
                    PosX = c.PosX,
                    PosY = c.PosY,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn,
                    CalibratedInstrumentId = calibratedInstrument.Id,
                    SocketId = c.Socket == null ? c.SocketName : c.Socket.SocketName,
                    PlateId = c.Plate == null ? c.PlateId : c.Plate.PlateId
                }));
                // Adapter and accessory are optional for a plate height and become null ids when
                // absent.
                result.PlateZCalibrationList.AddRange(calibratedInstrument.PlateZCalibrationList.Select(c => new Common.PlateZCalibration
                {
                    PosZ = c.PosZ,
                    Method = c.Method,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn,
                    CalibratedInstrumentId = calibratedInstrument.Id,
                    PlateId = c.Plate == null ? c.PlateId : c.Plate.PlateId,
                    AdapterId = c.Adapter == null ? null : c.Adapter.AdapterId,
                    AccessoryId = c.Accessory == null ? null : c.Accessory.AccessoryId
                }));
                result.AdapterXYCalibrationList.AddRange(calibratedInstrument.AdapterXYCalibrationList.Select(c => new Common.AdapterXYCalibration
                {
                    PosX = c.PosX,
                    PosY = c.PosY,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn,
                    CalibratedInstrumentId = calibratedInstrument.Id,
                    SocketId = c.Socket == null ? c.SocketName : c.Socket.SocketName,
                    AdapterId = c.Adapter == null ? c.AdapterId : c.Adapter.AdapterId
                }));
                // Adapter must be loaded. A missing Segment becomes 0, so a segment with index 2
                // is written as 2 and no segment as 0; on import, 0 is matched against a segment
                // with index 0.
                result.AdapterZCalibrationList.AddRange(calibratedInstrument.AdapterZCalibrationList.Select(c => new Common.AdapterZCalibration
                {
                    PosZ = c.PosZ,
                    UserId = c.UserId,
                    UpdatedOn = c.UpdatedOn,
                    CalibratedInstrumentId = calibratedInstrument.Id,
                    AdapterId = c.Adapter.AdapterId,
                    SegmentId = c.Segment == null ? 0 : c.Segment.Index,
                    TubeId = c.Tube == null ? null : c.Tube.TubeId,
                    AccessoryId = c.Accessory == null ? null : c.Accessory.AccessoryId
                }));
            }

            // The lists that were not asked for are left as the common object creates them.
            return result;
        }

        /// <summary>
        /// The calibration data of a file as calibrations of the connected instrument's
        /// calibration set, the labware they name read from the database.
        /// </summary>
        public EO.CalibratedInstrument ConvertToCoreEngineObjectModel(Common.CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            // Id and serial number come from the stored set of the connected instrument, not from
            // the file, so imported data always lands on this instrument's set, whatever
            // instrument wrote the file.
            EO.CalibratedInstrument stored = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument);
            // The enum name of the instrument type is the second argument of every socket lookup
            // below.
            string instrumentName = ConnectedInstrument.InstrumentType.ToString();
            EO.CalibratedInstrument result = new EO.CalibratedInstrument
            {
                Id = stored.Id,
                InstrumentSerialNumber = stored.InstrumentSerialNumber,
                PipettorHeadId = calibratedInstrument.PipettorHeadId,
                UserId = calibratedInstrument.UserId,
                UpdatedOn = calibratedInstrument.UpdatedOn
            };
            // The file's volume calibrations are converted whatever the flags.
            foreach (Common.VolumeCalibration volumeCalibration in calibratedInstrument.VolumeCalibrationList)
            {
                EO.VolumeCalibration converted = DataTransformation.ConvertVolumeCalibration(volumeCalibration);
                // Each child links to the stored entity, not to the new result object.
                converted.CalibratedInstrument = stored;
                // The per-item user is replaced by the user of the whole set.
                converted.UserId = calibratedInstrument.UserId;
                result.VolumeCalibrationList.Add(converted);
            }

            if (withInstrumentCalibration)
            {
                // Each socket calibration keeps the socket name and also gets the socket entity;
                // the file's UpdatedOn fills both UpdatedOn and CalibrationDate.
                foreach (Common.SocketXYCalibration calibration in calibratedInstrument.SocketXYCalibrationList)
                {
                    result.SocketXYCalibrationList.Add(new EO.SocketXYCalibration
                    {
                        CalibratedInstrument = stored,
                        SocketName = calibration.SocketId,
                        Socket = CalibrationDataRepository.GetSocketDetails(calibration.SocketId, instrumentName),
                        PosX = calibration.PosX,
                        PosY = calibration.PosY,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn,
                        CalibrationDate = calibration.UpdatedOn
                    });
                }

                // Tip rack and socket are both looked up by id; the file's UpdatedOn also fills
                // Date.
                foreach (Common.TipRackXYCalibration calibration in calibratedInstrument.TipRackXYCalibrationList)
                {
                    result.TipRackXYCalibrationList.Add(new EO.TipRackXYCalibration
                    {
                        CalibratedInstrument = stored,
                        TipRack = CalibrationDataRepository.GetTipRackDetails(calibration.TipRackId),
                        Socket = CalibrationDataRepository.GetSocketDetails(calibration.SocketId, instrumentName),
                        PosX = calibration.PosX,
                        PosY = calibration.PosY,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn,
                        Date = calibration.UpdatedOn
                    });
                }

                // The tip is looked up by id; UpdatedOn also fills the CalibrationTimeStamp that
                // the export falls back to.
                foreach (Common.TipOffset calibration in calibratedInstrument.TipOffsetList)
                {
                    result.TipOffsetList.Add(new EO.TipOffset
                    {
                        CalibratedInstrument = stored,
                        Tip = CalibrationDataRepository.GetTipDetails(calibration.TipId),
                        OffsetValue = calibration.OffsetValue,
                        OffsetZ = calibration.OffsetZ,
                        TipLength = calibration.TipLength,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn,
                        CalibrationTimeStamp = calibration.UpdatedOn
                    });
                }

                // Ejector positions need no lookup and are copied field by field.
                foreach (Common.EjectorPosition calibration in calibratedInstrument.EjectorPositionList)
                {
                    result.EjectorPositionList.Add(new EO.EjectorPosition
                    {
                        CalibratedInstrument = stored,
                        PosX = calibration.PosX,
                        PosY = calibration.PosY,
                        PosZ = calibration.PosZ,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn
                    });
                }
            }

            if (withLabwareCalibration)
            {
                // Scalar ids and looked-up entities are both set, matching the export, which reads
                // the entity first and the scalar second.
                foreach (Common.PlateXYCalibration calibration in calibratedInstrument.PlateXYCalibrationList)
                {
                    result.PlateXYCalibrationList.Add(new EO.PlateXYCalibration
                    {
                        CalibratedInstrument = stored,
                        SocketName = calibration.SocketId,
                        PlateId = calibration.PlateId,
                        Plate = CalibrationDataRepository.GetPlateDetails(calibration.PlateId),
                        Socket = CalibrationDataRepository.GetSocketDetails(calibration.SocketId, instrumentName),
                        PosX = calibration.PosX,
                        PosY = calibration.PosY,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn,
                        CalibrationDate = calibration.UpdatedOn
                    });
                }

                // A null or empty adapter or accessory id skips the lookup and leaves the link
                // null, the inverse of the null ids the export writes.
                foreach (Common.PlateZCalibration calibration in calibratedInstrument.PlateZCalibrationList)
                {
                    result.PlateZCalibrationList.Add(new EO.PlateZCalibration
                    {
                        CalibratedInstrument = stored,
                        PlateId = calibration.PlateId,
                        Plate = CalibrationDataRepository.GetPlateDetails(calibration.PlateId),
                        Adapter = string.IsNullOrEmpty(calibration.AdapterId) ? null : CalibrationDataRepository.GetAdapterDetails(calibration.AdapterId),
                        Accessory = string.IsNullOrEmpty(calibration.AccessoryId) ? null : CalibrationDataRepository.GetAccessoryDetails(calibration.AccessoryId),
                        Method = calibration.Method,
                        PosZ = calibration.PosZ,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn,
                        CalibrationDate = calibration.UpdatedOn
                    });
                }

                // Adapter and socket are looked up by their ids, and the scalar ids are kept as
                // well.
                foreach (Common.AdapterXYCalibration calibration in calibratedInstrument.AdapterXYCalibrationList)
                {
                    result.AdapterXYCalibrationList.Add(new EO.AdapterXYCalibration
                    {
                        CalibratedInstrument = stored,
                        SocketName = calibration.SocketId,
                        AdapterId = calibration.AdapterId,
                        Adapter = CalibrationDataRepository.GetAdapterDetails(calibration.AdapterId),
                        Socket = CalibrationDataRepository.GetSocketDetails(calibration.SocketId, instrumentName),
                        PosX = calibration.PosX,
                        PosY = calibration.PosY,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn,
                        CalibrationDate = calibration.UpdatedOn
                    });
                }

                foreach (Common.AdapterZCalibration calibration in calibratedInstrument.AdapterZCalibrationList)
                {
                    // The adapter is loaded once per row and must be found, since its segment list
                    // is read next to match SegmentId.
                    ObjectModel.Worktable.Adapter adapter = CalibrationDataRepository.GetAdapterDetails(calibration.AdapterId);
                    // The segment is the adapter's first segment whose Index equals the file's
                    // SegmentId, or null if none matches. A tube id that is null or empty gives no
                    // tube; otherwise the tube repository is called with string.Empty as its
                    // second argument.
                    result.AdapterZCalibrationList.Add(new EO.AdapterZCalibration
                    {
                        CalibratedInstrument = stored,
                        Adapter = adapter,
                        Segment = adapter.SegmentList.FirstOrDefault(s => s.Index == calibration.SegmentId),
                        Tube = string.IsNullOrEmpty(calibration.TubeId) ? null : _container.Resolve<ITubeRepository>().GetTubeFromDB(calibration.TubeId, string.Empty),
                        Accessory = string.IsNullOrEmpty(calibration.AccessoryId) ? null : CalibrationDataRepository.GetAccessoryDetails(calibration.AccessoryId),
                        PosZ = calibration.PosZ,
                        UserId = calibration.UserId,
                        UpdatedOn = calibration.UpdatedOn,
                        CalibrationDate = calibration.UpdatedOn
                    });
                }
            }

            // The result is returned unsaved; storing it is up to the caller.
            return result;
        }
    }
}
