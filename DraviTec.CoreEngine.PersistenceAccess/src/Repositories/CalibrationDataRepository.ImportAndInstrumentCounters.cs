namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using Unity;
    using NHibernate;
    using NHibernate.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using static DraviTec.CoreEngine.Infrastructure.RobotState;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using ObjectModelCommon = Common.ObjectModel.Worktable;
    using InfraCommon = DraviTec.Common.Infrastructure;
    using ObjectModel = Common.ObjectModel;

    /// <summary>
    /// CalibrateDataRepository of Repository class
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region [  Methods  ]

        /// <summary>
        /// Volume calibration saving / updating
        /// </summary>
        /// <param name="volumeCalibration">volume calibration</param>
        void SaveOrUpdateVolumeCalibrationImport(VolumeCalibration volumeCalibration)
        {
            var volumeCalibrations = this.Session.QueryOver<VolumeCalibration>().Where(x =>
                                x.CalibratedInstrument.Id == volumeCalibration.CalibratedInstrument.Id).List();
            // Each instrument keeps at most ten volume calibrations. From the tenth on, the oldest
            // entry by UpdatedOn is overwritten in place, so the row count stays the same.
            if (volumeCalibrations.Count >= 10)
            {
                // This cannot be null, since the list holds at least ten entries. The overwritten
                // row keeps its Id and its set of target volumes.
                var oldVolumeCalibration = volumeCalibrations.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();
                oldVolumeCalibration.UserId = volumeCalibration.UserId;
                oldVolumeCalibration.CalibratedInstrument = volumeCalibration.CalibratedInstrument;
                // Only the stored target volumes are updated. Incoming values with other target
                // volumes are ignored.
                foreach (var item in oldVolumeCalibration.VolumeCalibrationValues)
                {
                    // Single throws unless the incoming calibration has exactly one value for this
                    // target volume.
                    var calibrationPValue = volumeCalibration.VolumeCalibrationValues.Where(a =>
                        a.TargetVolume == item.TargetVolume).Single().PValue;
                    item.PValue = calibrationPValue;
                }

                // UpdatedOn alone decides which entry is overwritten next. The pause keeps this
                // timestamp from equalling one taken just before. The imported calibration is
                // the current one (the newest CalibrationDate).
                Thread.Sleep(1);
                oldVolumeCalibration.UpdatedOn = DateTime.Now;
                oldVolumeCalibration.CalibrationDate = oldVolumeCalibration.UpdatedOn;
                this.Session.SaveOrUpdate(oldVolumeCalibration);
            }
            else
            {
                // A fresh object is saved rather than the incoming one. The instrument is
                // attached only by its Id, so no other instrument fields are written.
                var newVolumeCalibration = new VolumeCalibration();
                newVolumeCalibration.Id = volumeCalibration.Id;
                newVolumeCalibration.CalibratedInstrument = new CalibratedInstrument { Id = volumeCalibration.CalibratedInstrument.Id };
                Thread.Sleep(1);
                newVolumeCalibration.UpdatedOn = DateTime.Now;
                newVolumeCalibration.CalibrationDate = newVolumeCalibration.UpdatedOn;
                newVolumeCalibration.UserId = volumeCalibration.UserId;
                // Saving inserts the row at once, so its Id is the one the child values reference
                // (a merged copy gets its Id only when the session flushes).
                this.Session.Save(newVolumeCalibration);
                var calibrationId = newVolumeCalibration.Id;

                foreach (var item in volumeCalibration.VolumeCalibrationValues)
                {
                    // Each value is linked through the returned Id and then merged on its own.
                    item.VolumeCalibrationId = calibrationId;
                    this.SaveOrUpdateVolumeCalibrationValuesImport(item);
                }
            }
        }

        /// <summary>
        /// Volume calibration values saving / updating
        /// </summary>
        /// <param name="volumeCalibrationValue">volume calibration value</param>
        void SaveOrUpdateVolumeCalibrationValuesImport(VolumeCalibrationValue volumeCalibrationValue)
        {
            var newVolumeCalibrationValue = new VolumeCalibrationValue();
            newVolumeCalibrationValue.Id = volumeCalibrationValue.Id;
            newVolumeCalibrationValue.PValue = volumeCalibrationValue.PValue;
            newVolumeCalibrationValue.TargetVolume = volumeCalibrationValue.TargetVolume;
            // The parent calibration is referenced by Id only.
            newVolumeCalibrationValue.VolumeCalibration = new VolumeCalibration { Id = volumeCalibrationValue.VolumeCalibrationId };
            this.Session.Merge(newVolumeCalibrationValue);
        }

        /// <summary>
        /// Saves or updates Ejector position
        /// </summary>
        /// <param name="ejectorPosition">Ejector position</param>
        /// <param name="isImport">Is it import</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        public void SaveOrUpdateEjectorPosition(EjectorPosition ejectorPosition, bool isImport = false)
        {
            var ejectorPositions = (
                from ej in this.Session.Query<EjectorPosition>()
                where ej.CalibratedInstrument.Id == ejectorPosition.CalibratedInstrument.Id
                select ej).ToList();
            // Same ten-entry limit as volume calibrations. The oldest position by UpdatedOn is
            // reused.
            if (ejectorPositions.Count >= 10)
            {
                var oldEjectorPositions = ejectorPositions.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();
                oldEjectorPositions.CalibratedInstrument = ejectorPosition.CalibratedInstrument;
                oldEjectorPositions.PosX = ejectorPosition.PosX;
                oldEjectorPositions.PosY = ejectorPosition.PosY;
                oldEjectorPositions.PosZ = ejectorPosition.PosZ;
                // Keeps this timestamp distinct, since the overwrite order depends on it.
                Thread.Sleep(1);
                oldEjectorPositions.UpdatedOn = DateTime.Now;
                oldEjectorPositions.UserId = ejectorPosition.UserId;
                this.Session.SaveOrUpdate(oldEjectorPositions);
            }
            else if (isImport)
            {
                // On import the object itself is saved as a new row. Otherwise Merge copies it
                // into the session and the passed object stays detached.
                this.Session.Save(ejectorPosition);
            }
            else
            {
                this.Session.Merge(ejectorPosition);
            }
        }

        /// <summary>
        /// Fetches the instrument from DB
        /// </summary>
        /// <param name="connectedInstrument">The connected instrument.</param>
        /// <returns>Instrument details in DB</returns>
        public Instrument GetInstrumentFromDB(InfraCommon.Instrument connectedInstrument)
        {
            Instrument toInstrument = null;

            using (IUnitOfWork unitOfWork = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // The instrument is matched by type only, with the connected type converted to the
                // object model enum.
                var instrument = this.Session.QueryOver<Instrument>()
                    .Where(i => i.InstrumentType == (int)(connectedInstrument.InstrumentType));

                // Gives null when no instrument has this type, and fails when more than one does.
                toInstrument = instrument.SingleOrDefault();
            }

            return toInstrument;
        }

        /// <summary>
        /// Fetches the Counter info from DB
        /// </summary>
        /// <param name="connectedInstrument">The connected instrument.</param>
        /// <returns>The instrument counter</returns>
        public InstrumentSerialNumber FetchInstrumentCounter(InfraCommon.Instrument connectedInstrument)
        {
            InstrumentSerialNumber instrumentSerialNumber = null;
            using (IUnitOfWork unitOfWork = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // All counter rows are loaded and then filtered in memory.
                var counterInfo = this.Session.QueryOver<InstrumentSerialNumber>().List();

                // A row must match both the connected instrument's type and its serial number. The
                // result is null when none matches, and an exception is thrown when several match.
                instrumentSerialNumber = counterInfo
                    .Where(insNumber => insNumber.Instrument.InstrumentType == (int)(connectedInstrument.InstrumentType)
                        && insNumber.SerialNumber == connectedInstrument.SerialNumber)
                    .SingleOrDefault();
            }

            return instrumentSerialNumber;
        }

        /// <summary>
        /// Converts the core engine InstrumentSerialNumber to DraviTec.Common.ObjectModel.Calibration.InstrumentSerialNumber
        /// </summary>
        /// <param name="instrumentSerialNumber">instrumentSerialNumber object</param>
        /// <returns>converted output</returns>
        ObjectModel.Calibration.InstrumentSerialNumber ConvertInstrumentCounter(InstrumentSerialNumber instrumentSerialNumber)
        {
            // Null in gives null out, so callers must handle a missing counter row.
            if (instrumentSerialNumber == null)
            {
                return null;
            }

            // Instrument must be set on the source, because its fields are copied into a new
            // object.
            ObjectModel.Calibration.InstrumentSerialNumber toInstrumentSerialNumber = new ObjectModel.Calibration.InstrumentSerialNumber
            {
                WasteBottleVolume = instrumentSerialNumber.WasteBottleVolume,
                HEPAFilterLastService = instrumentSerialNumber.HEPAFilterLastService,
                Id = instrumentSerialNumber.Id,
                Instrument = new ObjectModel.Worktable.Instrument
                {
                    Id = instrumentSerialNumber.Instrument.Id,
                    InstrumentType = ((InfraCommon.InstrumentType)instrumentSerialNumber.Instrument.InstrumentType).ToString(),
                    Name = instrumentSerialNumber.Instrument.Name
                },
                LastConnectedInstrument = instrumentSerialNumber.LastConnectedInstrument,
                PCounter = instrumentSerialNumber.PCounter,
                PinchValveCounter = instrumentSerialNumber.PinchValveCounter,
                PinchValveLastService = instrumentSerialNumber.PinchValveLastService,
                PipettorHeadLastService = instrumentSerialNumber.PipettorHeadLastService,
                SerialNumber = instrumentSerialNumber.SerialNumber,
                VacuumFilterLastService = instrumentSerialNumber.VacuumFilterLastService,
                XCounter = instrumentSerialNumber.XCounter,
                YCounter = instrumentSerialNumber.YCounter,
                ZCounter = instrumentSerialNumber.ZCounter,
            };

            return toInstrumentSerialNumber;
        }

        /// <summary>
        /// Saves all axis counters and P counter to DB for the active instrument
        /// </summary>
        /// <param name="instrumentCounters">The instrument counters.</param>
        public void SaveAllAxisCountersToDB(InstrumentSerialNumber instrumentCounters)
        {
            // A null argument writes nothing and opens no transaction.
            if (instrumentCounters != null)
            {
                using (IUnitOfWork unitOfWork = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
                using (IGenericTransaction transaction = unitOfWork.StartTransaction())
                {
                    try
                    {
                        // The row is found by the counters' serial number, compared as a string. If
                        // several rows match, the first one is used.
                        var instrument = this.Session.Query<InstrumentSerialNumber>().ToList().Where(ins => ins.SerialNumber == instrumentCounters.SerialNumber).FirstOrDefault();

                        instrument.XCounter = instrumentCounters.XCounter;

                        instrument.YCounter = instrumentCounters.YCounter;

                        instrument.ZCounter = instrumentCounters.ZCounter;

                        instrument.PCounter = instrumentCounters.PCounter;

                        instrument.PinchValveCounter = instrumentCounters.PinchValveCounter;

                        // Pauses before the pending counter changes are flushed.
                        Thread.Sleep(1);

                        this.Session.Flush();

                        this.Session.SaveOrUpdate(instrument);

                        transaction.Commit();
                    }
                    catch (NHibernate.HibernateException)
                    {
                        // Only NHibernate failures are rolled back here. Rethrowing keeps the
                        // original exception for the caller.
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the or update waste bottle volume.
        /// </summary>
        /// <param name="volume">The volume.</param>
        /// <param name="connectedInstrument">The connected instrument.</param>
        public void SaveOrUpdateWasteBottleVolume(Common.ObjectModel.DataTypes.QGVolume volume, InfraCommon.Instrument connectedInstrument)
        {
            using (IUnitOfWork unitOfWork = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            using (IGenericTransaction transaction = unitOfWork.StartTransaction())
            {
                // The row is found by the connected instrument's serial number, compared as a string.
                var volumeInteger = this.Session.Query<InstrumentSerialNumber>().ToList().Where(insNumber => insNumber.SerialNumber == connectedInstrument.SerialNumber).FirstOrDefault();

                volumeInteger.WasteBottleVolume = volume.Value;
                // Keeps the static robot state in step with the value written to the database.
                DraviTec.CoreEngine.Infrastructure.RobotState.InstrumentSerialNumber.WasteBottleVolume = volumeInteger.WasteBottleVolume;

                this.Session.SaveOrUpdate(volumeInteger);
                transaction.Commit();
            }
        }

        #endregion [  Methods  ]
    }
}
