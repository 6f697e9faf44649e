#define CODE_ANALYSIS

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    #region Namespaces

    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NHibernate;
    using NHibernate.Criterion;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using Instrument = DraviTec.Common.Infrastructure.Instrument;

    #endregion

    /// <summary>
    /// Class defines methods to perform the search opertion on the calibration data.
    /// </summary>
    public partial class CalibrationDataRepository : Ralsatra.ApplicationFramework.NH.Persistence.RepositoryBase<CalibrationData, int>
       , Infrastructure.Interfaces.ICalibrationDataRepository
    {
        /// <summary>
        /// Save or update volume calibration values
        /// </summary>
        /// <param name="volumeCalibrationValue">New instance of volume calibration value</param>
        private void SaveOrUpdateVolumeCalibrationValues(VolumeCalibrationValue volumeCalibrationValue)
        {
            IList<VolumeCalibrationValue> returnVolumeCalibrationValues = this.Session.QueryOver<VolumeCalibrationValue>().Where(v => v.VolumeCalibration.Id == volumeCalibrationValue.VolumeCalibrationId).List();
            // Nine or more stored values for this calibration means every one of them is
            // overwritten with the same PValue and TargetVolume. Fewer than nine means the
            // incoming value is merged as a single row.
            if (returnVolumeCalibrationValues.Count >= 9)
            {
                foreach (var item in returnVolumeCalibrationValues)
                {
                    item.PValue = volumeCalibrationValue.PValue;
                    item.TargetVolume = volumeCalibrationValue.TargetVolume;
                    // The items were loaded by this session, so NHibernate tracks the values just
                    // assigned to them. Each flush writes those pending changes before
                    // SaveOrUpdate is called.
                    this.Session.Flush();
                    this.Session.SaveOrUpdate(item);
                }
            }
            else
            {
                VolumeCalibrationValue item = new VolumeCalibrationValue();
                item.Id = volumeCalibrationValue.Id;
                item.PValue = volumeCalibrationValue.PValue;
                item.TargetVolume = volumeCalibrationValue.TargetVolume;
                item.VolumeCalibration = new VolumeCalibration { Id = volumeCalibrationValue.VolumeCalibrationId };
                // Merge copies the state onto the instance with the same Id, or inserts it if no
                // such instance exists. The VolumeCalibration is referenced by Id alone, and the
                // local item stays detached.
                this.Session.Merge(item);
            }
        }

        /// <summary>
        /// Update calibrated instrument
        /// </summary>
        /// <param name="instrument">Instrument to update</param>
        public void UpdateInstrument(Instrument instrument)
        {
            IList<CalibratedInstrument> output = this.Session.QueryOver<CalibratedInstrument>().List();
            // On entry, instrument.Id holds the product id. On exit, it holds the calibrated
            // instrument id or 0, so calling this twice on the same object matches on the wrong
            // key.
            List<CalibratedInstrument> calibratedProducts = output.Where(w => w.IsAvailable == true && w.ProductId == instrument.Id).ToList();
            if (calibratedProducts.Count > 0)
            {
                // The newest available record by InsertDateTime supplies the pipettor head. This
                // is set before GetCalibratedInstrumentId so that call receives the updated
                // instrument.
                instrument.PipettorHeadId = calibratedProducts.OrderByDescending(o => o.InsertDateTime).FirstOrDefault().PipettorHeadId;
                instrument.Id = GetCalibratedInstrumentId(instrument);
            }
            else
            {
                // 0 stands for no available calibrated instrument for this product.
                instrument.Id = 0;
            }
        }

        /// <summary>
        /// Method to check whether labware is available or not
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsLabwareAvailable()
        {
            // Any available adapter counts as labware, whatever its type.
            IList<AvailableAdapter> output = this.Session.QueryOver<AvailableAdapter>().Where(x => x.IsAvailable).List();
            if (output.Count > 0)
            {
                return true;
            }

            IList<AvailablePlate> plateOut = this.Session.QueryOver<AvailablePlate>().Where(x => x.IsAvailable).List();
            if (plateOut.Count > 0)
            {
                // Available plates with PlateDefinitionId 66 are not counted. If they are the only
                // plates present, the result is false.
                if (plateOut.Any(x => x.PlateDefinitionId != 66))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This method is used to check whether the specified plate z calibration is performed or not
        /// </summary>
        /// <param name="plateId">plate Id</param>
        /// <param name="adapterId">Adapter Id</param>
        /// <param name="accessoryId">accesory Id</param>
        /// <param name="calibratedInstrumentId">Calibrated instrument Id</param>
        /// <returns>True/False</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TS : Need to change.")]
        public bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId, int calibratedInstrumentId)
        {
            // SingleOrDefault throws when more than one plate matches case-insensitively, and
            // gives null when none does.
            var plate = this.Session.QueryOver<Plate>().Where(p => p.PlateId.IsInsensitiveLike(plateId, MatchMode.Exact)).SingleOrDefault();
            if (plate == null)
            {
                return false;
            }

            // Null and empty ids are treated alike. A record counts only if its adapter and
            // accessory presence exactly match the ids given: a calibration made with an adapter
            // does not satisfy a query without one.
            if (string.IsNullOrEmpty(adapterId) && string.IsNullOrEmpty(accessoryId))
            {
                return plate.PlateZCalibrationList.Any(plateCalibration => plateCalibration.CalibratedInstrument.Id == calibratedInstrumentId && plateCalibration.AccessoryId == null && plateCalibration.Adapter == null);
            }
            else if (!string.IsNullOrEmpty(adapterId) && string.IsNullOrEmpty(accessoryId))
            {
                // Unlike the plate lookup, this adapter comparison is case-sensitive.
                return plate.PlateZCalibrationList.Any(plateCalibration => plateCalibration.CalibratedInstrument.Id == calibratedInstrumentId && plateCalibration.AccessoryId == null && plateCalibration.Adapter != null && plateCalibration.Adapter.AdapterId == adapterId);
            }
            else if (string.IsNullOrEmpty(adapterId) && !string.IsNullOrEmpty(accessoryId))
            {
                return plate.PlateZCalibrationList.Any(plateCalibration => plateCalibration.CalibratedInstrument.Id == calibratedInstrumentId && plateCalibration.AccessoryId != null && plateCalibration.AccessoryId.AccessoryId == accessoryId && plateCalibration.Adapter == null);
            }

            return plate.PlateZCalibrationList.Any(plateCalibration => plateCalibration.CalibratedInstrument.Id == calibratedInstrumentId && plateCalibration.AccessoryId != null && plateCalibration.AccessoryId.AccessoryId == accessoryId && plateCalibration.Adapter != null && plateCalibration.Adapter.AdapterId == adapterId);
        }

        /// <summary>
        /// This method is used to check whether the specified socket xy calibration is performed or not
        /// </summary>
        /// <param name="socketId">socket Id</param>
        /// <param name="instrument">Instrument</param>
        /// <returns>True/False</returns>
        public bool CheckSocketXYCalibrationStatus(string socketId, Instrument instrument)
        {
            Socket socket = this.GetSocketDetails(socketId, instrument.InstrumentType.ToString());

            if (socket != null)
            {
                // The calibration must belong to the same instrument type and the same calibrated
                // instrument id. instrument.Id is therefore expected to hold the value set by
                // UpdateInstrument.
                return socket.SocketXYCalibrationList.Any(w => w.CalibratedInstrument.Product.InstrumentType == (int)instrument.InstrumentType && w.CalibratedInstrument.Id == instrument.Id);
            }

            return false;
        }

        /// <summary>
        /// This method is used to check whether the specified plate xy calibration is performed or not
        /// </summary>
        /// <param name="socketId">socket Id</param>
        /// <param name="plateId">Plate Id</param>
        /// <param name="calibratedInstrumentId">Calibrated instrument Id</param>
        /// <returns>True/False</returns>
        public bool CheckPlateXYCalibrationStatus(string socketId, string plateId, int calibratedInstrumentId)
        {
            var plate = this.Session.QueryOver<Plate>().Where(p => p.PlateId.IsInsensitiveLike(plateId, MatchMode.Exact)).SingleOrDefault();
            if (plate == null)
            {
                return false;
            }

            // Plates are matched through the socket's definition id, whereas tip racks are matched
            // on the socket id itself.
            return plate.PlateXYCalibrationList.Any(w => w.CalibratedInstrument.Id == calibratedInstrumentId && w.Socket.SocketDefinition.SocketDefinitionId == socketId);
        }

        /// <summary>
        /// This method is used to check whether the specified tip rack xy calibration is performed or not
        /// </summary>
        /// <param name="socketId">socket Id</param>
        /// <param name="tipRackId">Tip Rack Id</param>
        /// <param name="calibratedInstrumentId">Calibrated instrument Id</param>
        /// <returns>True/False</returns>
        public bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId, int calibratedInstrumentId)
        {
            var tipRack = this.Session.QueryOver<TipRack>().Where(p => p.TipRackId.IsInsensitiveLike(tipRackId, MatchMode.Exact)).SingleOrDefault();
            if (tipRack == null)
            {
                return false;
            }

            return tipRack.TipRackXYCalibrationList.Any(w => w.CalibratedInstrument.Id == calibratedInstrumentId && w.Socket.SocketId == socketId);
        }

        /// <summary>
        /// This method is used to check whether the specified Adapter z calibration is performed or not
        /// </summary>
        /// <param name="adapterId">Adapter Id</param>
        /// <param name="tubeId">Tube Id</param>
        /// <param name="positionLabel">Position Label</param>
        /// <param name="accessoryId">Accessory Id</param>
        /// <param name="calibratedInstrumentId">Calibrated instrument Id</param>
        /// <returns>True/False</returns>
        public bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId, int calibratedInstrumentId)
        {
            // Without an accessory, only calibrations recorded with no accessory count. With one,
            // the record must carry that exact accessory id.
            if (string.IsNullOrEmpty(accessoryId))
            {
                var adapter = this.Session.QueryOver<Adapter>().Where(a => a.AdapterId.IsInsensitiveLike(adapterId, MatchMode.Exact)).SingleOrDefault();

                return adapter != null && adapter.AdapterZCalibrationList.Any(adapteCalibration => adapteCalibration.CalibratedInstrument.Id == calibratedInstrumentId && adapteCalibration.AccessoryId == null);
            }

            var adapterObject = this.Session.QueryOver<Adapter>().Where(a => a.AdapterId.IsInsensitiveLike(adapterId, MatchMode.Exact)).SingleOrDefault();

            return adapterObject != null && adapterObject.AdapterZCalibrationList.Any(adapteCalibration => adapteCalibration.CalibratedInstrument.Id == calibratedInstrumentId && adapteCalibration.AccessoryId != null && adapteCalibration.AccessoryId.AccessoryId == accessoryId);
        }
    }
}
