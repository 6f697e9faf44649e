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
    /// engine's entities. The volume calibration always goes with it; the labware calibration of
    /// the adapters (XY and height) when asked for. The other lists (plates, sockets, tip racks,
    /// tip offsets, ejector) are not carried: their common types hold no positions.
    /// </summary>
    public class CalibrationDataTransformationService : ICalibrationDataTransformationService
    {
        private readonly IUnityContainer _container;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationDataTransformationService"/> class.
        /// </summary>
        /// <param name="container">The container of the engine, for the repositories.</param>
        public CalibrationDataTransformationService(IUnityContainer container)
        {
            _container = container;
        }

        private ICalibrationDataRepository CalibrationDataRepository
        {
            get { return _container.Resolve<ICalibrationDataRepository>(); }
        }

        private Instrument ConnectedInstrument
        {
            get { return _container.Resolve<IMonitoringManager>().Instrument; }
        }

        public Common.CalibratedInstrument ConvertToCommonObjectModel(EO.CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            Common.CalibratedInstrument result = new Common.CalibratedInstrument
            {
                Id = calibratedInstrument.Id,
                InstrumentSerialNumber = DataTransformation.ConvertInstrumentSerialNumber(calibratedInstrument.InstrumentSerialNumber),
                PipettorHeadId = calibratedInstrument.PipettorHeadId,
                UserId = calibratedInstrument.UserId,
                UpdatedOn = calibratedInstrument.UpdatedOn ?? DateTime.MinValue
            };
            result.VolumeCalibrationList.AddRange(calibratedInstrument.VolumeCalibrationList.Select(v => DataTransformation.ConvertVolumeCalibration(v, calibratedInstrument.PipettorHeadId)));
            if (withLabwareCalibration)
            {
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

            return result;
        }

        /// <summary>
        /// The calibration data of a file as calibrations of the connected instrument's
        /// calibration set, the labware they name read from the database.
        /// </summary>
        public EO.CalibratedInstrument ConvertToCoreEngineObjectModel(Common.CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            EO.CalibratedInstrument stored = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument);
            string instrumentName = ConnectedInstrument.InstrumentType.ToString();
            EO.CalibratedInstrument result = new EO.CalibratedInstrument
            {
                Id = stored.Id,
                InstrumentSerialNumber = stored.InstrumentSerialNumber,
                PipettorHeadId = calibratedInstrument.PipettorHeadId,
                UserId = calibratedInstrument.UserId,
                UpdatedOn = calibratedInstrument.UpdatedOn
            };
            foreach (Common.VolumeCalibration volumeCalibration in calibratedInstrument.VolumeCalibrationList)
            {
                EO.VolumeCalibration converted = DataTransformation.ConvertVolumeCalibration(volumeCalibration);
                converted.CalibratedInstrument = stored;
                converted.UserId = calibratedInstrument.UserId;
                result.VolumeCalibrationList.Add(converted);
            }

            if (withLabwareCalibration)
            {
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
                    ObjectModel.Worktable.Adapter adapter = CalibrationDataRepository.GetAdapterDetails(calibration.AdapterId);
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

            return result;
        }
    }
}
