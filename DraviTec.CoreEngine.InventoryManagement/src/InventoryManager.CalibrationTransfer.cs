namespace DraviTec.CoreEngine.InventoryManagement
{
    using Unity;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Infrastructure.Interfaces;
    using Common = Common.ObjectModel.Calibration;
    using EO = ObjectModel.Calibration;

    /// <summary>
    /// The calibration data of the connected instrument as the application exports it to a file
    /// and imports it from one.
    /// </summary>
    public partial class InventoryManager
    {
        private ICalibrationDataTransformationService CalibrationDataTransformationService
        {
            get { return _container.Resolve<ICalibrationDataTransformationService>(); }
        }

        /// <summary>
        /// The latest calibration set of the connected instrument, with the volume calibration and,
        /// as asked for, the instrument and the labware calibration.
        /// </summary>
        public Common.CalibratedInstrument ExportCalibratedData(bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            using (_container.Resolve<IUnitOfWorkFactory>().Create())
            {
                EO.CalibratedInstrument stored = CalibrationDataRepository.GetLatestCalibratedInstrument(ConnectedInstrument);
                return stored == null ? null : CalibrationDataTransformationService.ConvertToCommonObjectModel(stored, withInstrumentCalibration, withLabwareCalibration);
            }
        }

        /// <summary>
        /// Saves the calibration data of a file as calibrations of the connected instrument, all in
        /// one transaction.
        /// </summary>
        public bool ImportCalibratedData(Common.CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            using (IUnitOfWork unitOfWork = _container.Resolve<IUnitOfWorkFactory>().Create())
            {
                EO.CalibratedInstrument imported = CalibrationDataTransformationService.ConvertToCoreEngineObjectModel(calibratedInstrument, withInstrumentCalibration, withLabwareCalibration);
                CalibrationDataRepository.SaveOrUpdateCalibratedInstrument(imported, unitOfWork);
            }

            return true;
        }
    }
}
