/*
 * Persists a calibrated instrument's calibration sets and looks up or creates the instrument and
 * serial-number records they belong to, through the repository's NHibernate session.
 * SaveOrUpdateCalibratedInstrument runs inside one unit-of-work transaction. It saves adapter XY
 * and Z sets, then plate XY and Z sets, then socket, tip-rack, tip-offset and ejector sets, then
 * volume sets, passing each entry to a per-type save method with the import flag set. An
 * NHibernate failure rolls the batch back and rethrows. After a successful commit, the cached
 * current volume calibration for the instrument key is reset. GetSetCalibratedInstrumentId calls
 * GetSetInstrumentSerialNumberId first, so a serial-number row exists before the calibrated
 * instrument links to it.
 */
#pragma warning disable 1591
namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Common.Infrastructure;
    using Common.ObjectModel.Inventory;
    using CoreEngine.Infrastructure.Interfaces;
    using CoreEngine.ObjectModel.Calibration;
    using NHibernate.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using Foundation = Ralsatra.ApplicationFramework.Foundation;
    using Worktable = CoreEngine.ObjectModel.Worktable;

    /// <summary>
    ///     Calibration Data Repository
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        /// <summary>
        /// Resolves a well's segment to its database id. The adapter is matched case-insensitively
        /// on AdapterId, and then the segment whose Index equals wellIdentifier.SegmentId is picked
        /// from its SegmentList. SingleOrDefault throws if more than one adapter or segment
        /// matches.
        /// </summary>
        private int GetSegmentIdForWellIdentifier(WellIdentifier wellIdentifier)
        {
            var adapter = Session.Query<Worktable.Adapter>()
                .Where(q => q.AdapterId.ToUpperInvariant() == wellIdentifier.AdapterId.ToUpperInvariant())
                .SingleOrDefault();
            return adapter.SegmentList.Where(s => s.Index == wellIdentifier.SegmentId).SingleOrDefault().Id;
        }

        /// <summary>
        /// Writes every calibration list carried by calibratedInstrument in one transaction
        /// supplied by the unit of work. The helpers skip any list that is null.
        /// </summary>
        public void SaveOrUpdateCalibratedInstrument(CalibratedInstrument calibratedInstrument,
            IUnitOfWork unitOfWork)
        {
            using (var transaction = unitOfWork.StartTransaction())
            {
                try
                {
                    SaveUpdateAdapterCalibration(calibratedInstrument);
                    SaveUpdatePlateCalibration(calibratedInstrument);

                    InstrumentCalibration(calibratedInstrument);
                    VolumeCalibration(calibratedInstrument);

                    // Commit is reached only after all four groups have been written without an
                    // exception.
                    transaction.Commit();
                }
                catch (NHibernate.HibernateException)
                {
                    // Only NHibernate exceptions are rolled back explicitly here. The exception is
                    // rethrown unchanged so the caller sees the original failure.
                    transaction.Rollback();
                    throw;
                }

                // This is reached only when the try block finished without throwing, so the cached
                // volume calibration is dropped only after a commit. The key combines the serial
                // number with the pipettor head id.
                ResetCurrentVolumeCalibration(
                    CreateInstrumentKey(calibratedInstrument.InstrumentSerialNumber.SerialNumber,
                        calibratedInstrument.PipettorHeadId));
            }
        }
        
        /// <summary>
        /// Passes each volume calibration to the import variant of the volume save. A null list
        /// writes nothing.
        /// </summary>
        private void VolumeCalibration(CalibratedInstrument calibratedInstrument)
        {
            if (calibratedInstrument.VolumeCalibrationList != null)
            {
                foreach (var calibration in calibratedInstrument.VolumeCalibrationList)
                {
                    SaveOrUpdateVolumeCalibrationImport(calibration);
                }
            }
        }

        /// <summary>
        /// Saves socket XY, tip-rack XY, tip offsets and ejector positions in that order, passing
        /// IsImport so each save method takes its import path. Any null list is skipped.
        /// </summary>
        private void InstrumentCalibration(CalibratedInstrument calibratedInstrument)
        {
            const bool IsImport = true;
            if (calibratedInstrument.SocketXYCalibrationList != null)
            {
                foreach (var calibration in calibratedInstrument.SocketXYCalibrationList)
                {
                    SaveOrUpdateSocketXYCalibration(calibration, IsImport);
                }
            }

            if (calibratedInstrument.TipRackXYCalibrationList != null)
            {
                foreach (var calibration in calibratedInstrument.TipRackXYCalibrationList)
                {
                    SaveOrUpdateTipRackXYCalibration(calibration, IsImport);
                }
            }

            if (calibratedInstrument.TipOffsetList != null)
            {
                foreach (var calibration in calibratedInstrument.TipOffsetList)
                {
                    SaveOrUpdateTipOffset(calibration, IsImport);
                }
            }

            if (calibratedInstrument.EjectorPositionList != null)
            {
                foreach (var calibration in calibratedInstrument.EjectorPositionList)
                {
                    SaveOrUpdateEjectorPosition(calibration, IsImport);
                }
            }
        }

        /// <summary>
        /// Plate XY entries are saved before plate Z entries, both with the import flag set to
        /// true.
        /// </summary>
        private void SaveUpdatePlateCalibration(CalibratedInstrument calibratedInstrument)
        {
            if (calibratedInstrument.PlateXYCalibrationList != null)
            {
                foreach (var calibration in calibratedInstrument.PlateXYCalibrationList)
                {
                    SaveOrUpdatePlateXYCalibration(calibration, true);
                }
            }

            if (calibratedInstrument.PlateZCalibrationList != null)
            {
                foreach (var calibration in calibratedInstrument.PlateZCalibrationList)
                {
                    SaveOrUpdatePlateZCalibration(calibration, true);
                }
            }
        }

        /// <summary>
        /// Adapter XY entries are saved before adapter Z entries, both as imports. Null lists are
        /// skipped.
        /// </summary>
        private void SaveUpdateAdapterCalibration(CalibratedInstrument calibratedInstrument)
        {
            if (calibratedInstrument.AdapterXYCalibrationList != null)
            {
                foreach (var calibration in calibratedInstrument.AdapterXYCalibrationList)
                {
                    SaveOrUpdateAdapterXYCalibration(calibration, true);
                }
            }

            if (calibratedInstrument.AdapterZCalibrationList != null)
            {
                foreach (var calibration in calibratedInstrument.AdapterZCalibrationList)
                {
                    SaveOrUpdateAdapterZCalibration(calibration, true);
                }
            }
        }

        /// <summary>
        /// Returns the id of the calibrated instrument for this instrument type and serial number,
        /// creating the row if it is absent. The serial-number row is resolved or created first,
        /// and its id is used for the match.
        /// </summary>
        public int GetSetCalibratedInstrumentId(Instrument instrument)
        {
            CalibratedInstrument calibratedInstrument = null;
            var instrumentSerialNumberId = this.GetSetInstrumentSerialNumberId(instrument);

            var coreEngineInstrument = this.Session.QueryOver<Worktable.Instrument>().Where(
                i => i.InstrumentType == (int)instrument.InstrumentType).SingleOrDefault();

            // Loads all CalibratedInstrument rows with List() and filters them in memory by
            // instrument type and serial-number id. SingleOrDefault throws if two rows match.
            calibratedInstrument =
                this.Session.QueryOver<CalibratedInstrument>().List().Where(
                        i => i.Instrument.InstrumentType == (int)instrument.InstrumentType && i.InstrumentSerialNumber.Id == instrumentSerialNumberId)
                    .SingleOrDefault();
            // For an existing row, only UpdatedOn and UserId are refreshed. Merge returns the
            // session's persistent instance, and that instance's Id is returned, so the code after
            // this branch is not reached.
            if (calibratedInstrument != null)
            {
                calibratedInstrument.UpdatedOn = DateTime.Now;
                if (instrument.InstrumentType == (InstrumentType)InstrumentRole.NimbusT96)
                {
                    calibratedInstrument.UserId = instrument.InstrumentType.ToString();
                }
                else
                {
                    calibratedInstrument.UserId = instrument.InstrumentType.ToString();
                }

                return this.Session.Merge(calibratedInstrument).Id;
            }
            else
            {
                // For a new row, its serial number is loaded by the id obtained above, and the
                // fields below are filled in.
                calibratedInstrument = new CalibratedInstrument();

                calibratedInstrument.InstrumentSerialNumber = this.Session.QueryOver<InstrumentSerialNumber>()
                    .Where(si => si.Id == instrumentSerialNumberId).SingleOrDefault();
            }

            calibratedInstrument.PipettorHeadId = instrument.PipettorHeadId;
            // The instrument reference is taken from the serial-number record rather than from the
            // incoming instrument, so both records point at the same worktable instrument.
            calibratedInstrument.Instrument = calibratedInstrument.InstrumentSerialNumber.Instrument;
            calibratedInstrument.UpdatedOn = DateTime.Now;
            if (instrument.InstrumentType == (InstrumentType)InstrumentRole.NimbusT96)
            {
                calibratedInstrument.UserId = instrument.InstrumentType.ToString();
            }
            else
            {
                calibratedInstrument.UserId = instrument.InstrumentType.ToString();
            }

            // A new calibrated instrument starts with no worktable height offset.
            calibratedInstrument.WorktableHeightCalibrationOffset = 0;

            // Adds a serial-number entity constructed from calibratedInstrument to its
            // InstrumentSerialNumberList before the save.
            calibratedInstrument.InstrumentSerialNumberList.Add(new InstrumentSerialNumber(calibratedInstrument));
            System.Threading.Thread.Sleep(1);
            // Pending session changes are flushed first. The entity is then registered with
            // SaveOrUpdate, and its Id is returned.
            this.Session.Flush();
            this.Session.SaveOrUpdate(calibratedInstrument);
            return calibratedInstrument.Id;
        }

        /// <summary>
        /// Returns the id of the serial-number row for this instrument type, creating one with
        /// zeroed counters when none exists. Matching is by instrument type only, so the incoming
        /// SerialNumber is written only when a row is created.
        /// </summary>
        public int GetSetInstrumentSerialNumberId(Instrument instrument)
        {
            InstrumentSerialNumber instrumentSerialNumber = null;

            var coreEngineInstrument = this.Session.QueryOver<Worktable.Instrument>().Where(
                i => i.InstrumentType == (int)instrument.InstrumentType).SingleOrDefault();
            // All rows are listed and filtered in memory. SingleOrDefault throws if two rows share
            // the instrument type.
            instrumentSerialNumber =
                this.Session.QueryOver<InstrumentSerialNumber>().List().Where(
                        isn => isn.Instrument.InstrumentType == (int)instrument.InstrumentType)
                    .SingleOrDefault();
            // An existing row is merged and its id is returned at once, so the service dates and
            // counters below are set only for new rows.
            if (instrumentSerialNumber != null)
            {
                return this.Session.Merge(instrumentSerialNumber).Id;
            }
            else
            {
                // A new row is linked to the worktable instrument found for this type and given
                // the incoming serial number.
                instrumentSerialNumber = new InstrumentSerialNumber();
                instrumentSerialNumber.Instrument = coreEngineInstrument;
                instrumentSerialNumber.SerialNumber = instrument.SerialNumber;

                instrumentSerialNumber.PCounter = 0;
                instrumentSerialNumber.PinchValveCounter = 0;
                instrumentSerialNumber.PinchValveLastService = DateTime.Now;
            }

            // Each remaining service date is stamped with the current time, and the counters and
            // waste volume start at zero.
            instrumentSerialNumber.PipettorHeadLastService = DateTime.Now;
            instrumentSerialNumber.VacuumFilterLastService = DateTime.Now;

            instrumentSerialNumber.WasteBottleVolume = 0.0;
            instrumentSerialNumber.XCounter = 0;
            instrumentSerialNumber.YCounter = 0;
            instrumentSerialNumber.ZCounter = 0;
            instrumentSerialNumber.HEPAFilterLastService = DateTime.Now;
            System.Threading.Thread.Sleep(1);
            // Flushes pending changes, then saves the new row so its Id can be returned.
            this.Session.Flush();
            this.Session.SaveOrUpdate(instrumentSerialNumber);
            return instrumentSerialNumber.Id;
        }

        /// <summary>
        ///     Saves or updates the tip offset.
        /// </summary>
        /// <param name="tipOffset">The tip offset.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        public void SaveOrUpdateTipOffset(TipOffset tipOffset, bool isImport = false)
        {
            // Loads every stored offset for the same calibrated instrument and tip.
            var tipOffsetData = Session.Query<TipOffset>().Where(
                t => t.CalibratedInstrument.Id == tipOffset.CalibratedInstrument.Id
                     && t.Tip.Id == tipOffset.Tip.Id).ToList();
            // At ten or more stored rows, no row is added. Instead, the row with the oldest
            // UpdatedOn is overwritten, keeping a rolling history. Example: with ten rows stamped
            // 1 to 10, the row stamped 1 takes the new values and becomes the newest.
            if (tipOffsetData.Count >= 10) // Limit only max 10 records
            {
                // The list holds at least ten rows here, so a row is always found. Take(1) keeps
                // SingleOrDefault from throwing.
                var tipOffsetUpdate = tipOffsetData.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();
                tipOffsetUpdate.CalibratedInstrument = tipOffset.CalibratedInstrument;
                tipOffsetUpdate.OffsetValue = tipOffset.OffsetValue;
                tipOffsetUpdate.Tip = tipOffset.Tip;
                tipOffsetUpdate.UpdatedOn = DateTime.Now;
                tipOffsetUpdate.UserId = tipOffset.UserId;
                System.Threading.Thread.Sleep(1);
                this.Session.Flush();
                this.Session.SaveOrUpdate(tipOffsetUpdate);
            }
            else
            {
                // Below the limit, imports insert the incoming object as a new row with Save.
                // Other calls use Merge, which copies its state onto the session's instance for
                // that identifier.
                if (isImport)
                {
                    Session.Save(tipOffset);
                }
                else
                {
                    Session.Merge(tipOffset);
                }
            }
        }
    }
}
#pragma warning restore 1591
