/*
 * Reads tip-length, worktable-height and volume calibration data for an instrument through the
 * NHibernate session, and returns 0.0 or a built default when nothing is stored. Most lookups load
 * all matching rows into memory and then keep the newest by timestamp or date. The current volume
 * calibration is remembered in volumeCalibrationCache under a key of serial number and pipettor
 * head id. ResetCurrentVolumeCalibration drops an entry so the next call queries again. When no
 * stored calibration is found, a placeholder with fixed target volumes is built on every call and
 * is not cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.NH.Persistence;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Unity;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    /// <summary>
    /// Provides means for retrieving calibration data.   
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region ICalibrationDataRepository implementation

        /// <summary>
        /// Only InstrumentN8 instruments are looked up; any other type gets 0.0. Rows must match
        /// both instrument id and tip capacity, and the one with the latest CalibrationTimeStamp
        /// supplies the offset. With no matching rows, SingleOrDefault yields the double default
        /// 0.0.
        /// </summary>
        public double GetCurrentTipLengthOffset(Instrument calibratedInstrument, QGVolume tipCapacity)
        {
            if (calibratedInstrument.InstrumentType == InstrumentType.InstrumentN8)
            {
                // ToList runs the query, so the ordering below happens in memory over every
                // matching row.
                var list = Session.Query<TipOffset>().Where(x => x.CalibratedInstrument.Id == calibratedInstrument.Id
                                                && x.Tip.Capacity == tipCapacity.Value).ToList();
                return list.OrderByDescending(x => x.CalibrationTimeStamp).Take(1).Select(x => x.OffsetValue).SingleOrDefault();
            }
            return 0.0;
        }

        /// <summary>
        /// Takes the CalibratedInstrument row with this id and the latest CalibrationTimeStamp. If
        /// none exists, the offset is 0.0.
        /// </summary>
        public double GetWorktableHeightOffset(Instrument calibratedInstrument)
        {
            var list = Session.Query<CalibratedInstrument>().Where(x => x.Id == calibratedInstrument.Id).ToList();
            var calibratedInstr = list.OrderByDescending(x => x.CalibrationTimeStamp).Take(1).SingleOrDefault();
            if (calibratedInstr != null)
            {
                return calibratedInstr.WorktableHeightCalibrationOffset;
            }
            return 0.0;
        }

        /// <summary>
        /// Returns null when no tip has this id.
        /// </summary>
        public Tip GetTip(int tipId)
        {
            return Session.QueryOver<Tip>().Where(x => x.Id == tipId).SingleOrDefault();
        }

        public IList<VolumeCalibration> GetVolumeCalibration(int calibratedInstrumentId)
        {
            // Loads every calibration for the instrument, then returns at most the ten newest by
            // CalibrationDate, newest first.
            return Session.QueryOver<VolumeCalibration>().Where(x => x.CalibratedInstrument.Id == calibratedInstrumentId).List().OrderByDescending(x => x.CalibrationDate).Take(10).ToList();
        }

        public VolumeCalibration GetCurrentVolumeCalibration(Instrument calibratedInstrument)
        {
            VolumeCalibration currentVolCalibratedInstrument;

            // For serial "A12" and head "H1" the key is "A12-H1". A null head id concatenates as
            // empty, giving "A12-".
            var key = CreateInstrumentKey(calibratedInstrument.SerialNumber, calibratedInstrument.PipettorHeadId);
            // A cache hit skips the database entirely. That includes a cached null, which goes
            // straight to the placeholder below.
            if (this.volumeCalibrationCache.ContainsKey(key))
                currentVolCalibratedInstrument = this.volumeCalibrationCache[key];
            else
            {
                // The query runs through Session while this unit-of-work scope is open, and the
                // scope is disposed afterwards.
                using (var scope = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
                {
                    var list = Session.QueryOver<VolumeCalibration>().Where(x => x.CalibratedInstrument.Id == GetCalibratedInstrumentId(calibratedInstrument)).List();
                    currentVolCalibratedInstrument = list.OrderByDescending(x => x.CalibrationDate).Take(1).SingleOrDefault();
                    // Whatever the query returned is stored, null included, so later calls with
                    // the same key do not query again until ResetCurrentVolumeCalibration removes
                    // it.
                    this.volumeCalibrationCache.Add(key, currentVolCalibratedInstrument);
                }

            }
            if (currentVolCalibratedInstrument != null)
                return currentVolCalibratedInstrument;

            // return an empty volume calibration
            var volumeCalibrationValues = GetVolumeCalibrationList(calibratedInstrument);
            // Builds a placeholder with an empty PipettorHeadId and the default target volumes. It
            // is a new object on each call and is never added to the cache.
            currentVolCalibratedInstrument = new VolumeCalibration
            {
                CalibratedInstrument = new CalibratedInstrument
                {
                    PipettorHeadId = string.Empty
                }
            };
            currentVolCalibratedInstrument.VolumeCalibrationValues.AddRange(volumeCalibrationValues);
            return currentVolCalibratedInstrument;
        }

        private string CreateInstrumentKey(String instrumentSerial, String pipettorId)
        { return instrumentSerial + "-" + pipettorId; }

        /// <summary>
        /// The key must be built in the CreateInstrumentKey format for the removal to match an
        /// entry.
        /// </summary>
        private void ResetCurrentVolumeCalibration(String calibratedInstrumentKey)
        {
            this.volumeCalibrationCache.Remove(calibratedInstrumentKey);
        }

        /// <summary>
        /// InstrumentN8 gets nine target volumes from 1 to 200. Every other type gets five, from 20
        /// to 200. Each value's VolumeCalibrationId is set to the instrument's Id, and each value
        /// is linked to its own new VolumeCalibration with Id 0.
        /// </summary>
        private static IList<VolumeCalibrationValue> GetVolumeCalibrationList(Instrument calibratedInstrument)
        {
            if (calibratedInstrument.InstrumentType == InstrumentType.InstrumentN8)
            {
                return new List<VolumeCalibrationValue>
                   {
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 1, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 2, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 5, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 10, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 20, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 50, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 100, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 150, VolumeCalibration = new VolumeCalibration {Id = 0} },
                       new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 200, VolumeCalibration = new VolumeCalibration {Id = 0} }
                   };
            }
            return new List<VolumeCalibrationValue>
                        {
                           new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 20, VolumeCalibration = new VolumeCalibration {Id = 0} },
                           new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 50, VolumeCalibration = new VolumeCalibration {Id = 0} },
                           new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 100, VolumeCalibration = new VolumeCalibration {Id = 0} },
                           new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 150, VolumeCalibration = new VolumeCalibration {Id = 0} },
                           new VolumeCalibrationValue { VolumeCalibrationId = calibratedInstrument.Id, TargetVolume = 200, VolumeCalibration = new VolumeCalibration {Id = 0} }
                        };
        }
     #endregion
    }
}
