namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NHibernate.Linq;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Calibration;

    /// <summary>
    /// Height (Z) calibrations, tip offsets and volume calibrations of the calibration data
    /// repository. Like the other calibrations, at most ten records are kept per key: the eleventh
    /// save overwrites the oldest record.
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        /// <summary>
        /// Returns the ten newest height calibrations of the adapter segment the well lies in,
        /// newest first.
        /// </summary>
        public IList<AdapterZCalibration> GetAdapterZCalibration(int calibratedInstrumentId, WellIdentifier wellIdentifier, int segmentId)
        {
            IList<AdapterZCalibration> result = this.Session.QueryOver<AdapterZCalibration>().Where(c => c.CalibratedInstrument.Id == calibratedInstrumentId).List();
            return result.Where(c => c.Segment != null && c.Segment.Id == segmentId
                                     && string.Equals(c.Adapter.AdapterId, wellIdentifier.AdapterId, StringComparison.OrdinalIgnoreCase))
                         .OrderByDescending(c => c.UpdatedOn).Take(10).ToList();
        }

        /// <summary>
        /// Returns the newest height calibration of the adapter segment the well lies in, or null.
        /// </summary>
        public AdapterZCalibration GetCurrentAdapterZCalibration(Instrument calibratedInstrument, WellIdentifier wellIdentifier)
        {
            int segmentId = this.GetSegmentIdForWellIdentifier(wellIdentifier);
            return this.GetAdapterZCalibration(calibratedInstrument.Id, wellIdentifier, segmentId).FirstOrDefault();
        }

        /// <summary>
        /// Returns the newest height calibration of the plate placed as given (directly, on the
        /// adapter and/or on the accessory), or null. Ids are compared ignoring case; a null or
        /// empty adapter or accessory id means the plate was calibrated without one.
        /// </summary>
        public PlateZCalibration GetCurrentPlateZCalibration(Instrument calibratedInstrument, string plateId, string adapterId, string accessoryId)
        {
            IList<PlateZCalibration> result = this.Session.QueryOver<PlateZCalibration>().Where(c => c.CalibratedInstrument.Id == calibratedInstrument.Id).List();
            return result.Where(c => string.Equals(c.Plate.PlateId, plateId, StringComparison.OrdinalIgnoreCase))
                         .Where(c => string.IsNullOrEmpty(adapterId) ? c.Adapter == null : c.Adapter != null && string.Equals(c.Adapter.AdapterId, adapterId, StringComparison.OrdinalIgnoreCase))
                         .Where(c => string.IsNullOrEmpty(accessoryId) ? c.Accessory == null : c.Accessory != null && string.Equals(c.Accessory.AccessoryId, accessoryId, StringComparison.OrdinalIgnoreCase))
                         .OrderByDescending(c => c.UpdatedOn).FirstOrDefault();
        }

        /// <summary>
        /// Returns the ten newest tip offsets of the tips of the given capacity, newest first.
        /// </summary>
        public IList<TipOffset> GetTipOffset(Instrument calibratedInstrument, double tipCapacity)
        {
            return this.Session.Query<TipOffset>()
                       .Where(t => t.CalibratedInstrument.Id == calibratedInstrument.Id && t.Tip.Capacity == tipCapacity)
                       .ToList()
                       .OrderByDescending(t => t.UpdatedOn).Take(10).ToList();
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        public void SaveOrUpdateAdapterZCalibration(AdapterZCalibration adapterZCalibration, bool isImport = false)
        {
            // One key is the instrument, the adapter (ignoring case) and the segment.
            var result = this.Session.QueryOver<AdapterZCalibration>().Where(x => x.CalibratedInstrument.Id == adapterZCalibration.CalibratedInstrument.Id).List()
                .Where(x => string.Equals(x.Adapter.AdapterId, adapterZCalibration.Adapter.AdapterId, StringComparison.OrdinalIgnoreCase)
                            && (x.Segment == null ? adapterZCalibration.Segment == null : adapterZCalibration.Segment != null && x.Segment.Id == adapterZCalibration.Segment.Id))
                .ToList();

            if (result.Count >= 10)
            {
                var adapterZCalibrationFinal = result.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();

                adapterZCalibrationFinal.Adapter = adapterZCalibration.Adapter;
                adapterZCalibrationFinal.Segment = adapterZCalibration.Segment;
                adapterZCalibrationFinal.Tube = adapterZCalibration.Tube;
                adapterZCalibrationFinal.Accessory = adapterZCalibration.Accessory;
                adapterZCalibrationFinal.CalibratedInstrument = adapterZCalibration.CalibratedInstrument;
                adapterZCalibrationFinal.PosZ = adapterZCalibration.PosZ;
                adapterZCalibrationFinal.UpdatedOn = DateTime.Now;
                adapterZCalibrationFinal.UserId = adapterZCalibration.UserId;

                System.Threading.Thread.Sleep(1);
                this.Session.Flush();
                this.Session.SaveOrUpdate(adapterZCalibrationFinal);
            }
            else if (isImport)
            {
                this.Session.Save(adapterZCalibration);
            }
            else
            {
                this.Session.Merge(adapterZCalibration);
            }
        }

        /// <summary>
        /// Saves a volume calibration of the instrument with its values and drops the instrument's
        /// cached current volume calibration.
        /// </summary>
        public void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, Instrument calibratedInstrument)
        {
            var volumeCalibrations = this.Session.QueryOver<VolumeCalibration>().Where(x =>
                                     x.CalibratedInstrument.Id == volumeCalibration.CalibratedInstrument.Id).List();
            int calibrationId;
            if (volumeCalibrations.Count >= 10)
            {
                var oldVolumeCalibration = volumeCalibrations.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();
                oldVolumeCalibration.UserId = volumeCalibration.UserId;
                System.Threading.Thread.Sleep(1);
                oldVolumeCalibration.UpdatedOn = DateTime.Now;
                this.Session.SaveOrUpdate(oldVolumeCalibration);
                calibrationId = oldVolumeCalibration.Id;
            }
            else
            {
                var newVolumeCalibration = new VolumeCalibration();
                newVolumeCalibration.CalibratedInstrument = new CalibratedInstrument { Id = volumeCalibration.CalibratedInstrument.Id };
                newVolumeCalibration.UserId = volumeCalibration.UserId;
                newVolumeCalibration.UpdatedOn = DateTime.Now;
                newVolumeCalibration.CalibrationDate = newVolumeCalibration.UpdatedOn;
                this.Session.Save(newVolumeCalibration);
                calibrationId = newVolumeCalibration.Id;
            }

            foreach (var item in volumeCalibration.VolumeCalibrationValues)
            {
                item.VolumeCalibrationId = calibrationId;
                this.SaveOrUpdateVolumeCalibrationValues(item);
            }

            this.ResetCurrentVolumeCalibration(this.CreateInstrumentKey(calibratedInstrument.SerialNumber, calibratedInstrument.PipettorHeadId));
        }
    }
}
