/*
 * Keeps a rolling set of at most ten calibration records per instrument and key for four
 * calibration kinds: socket XY, plate XY, adapter XY and plate Z. Each method first reads the
 * stored records that share the incoming record's instrument and key. When ten or more exist, it
 * overwrites the record with the oldest UpdatedOn in place. Below that count, it inserts the
 * incoming record. The methods share only the inherited session, and none of them opens or commits
 * a transaction.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NHibernate.Linq;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Ralsatra.ApplicationFramework.NH.Persistence;

    /// <summary>
    /// Repository for <see cref="CalibrationData"/>.
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "ab:required.")]
        public void SaveOrUpdateSocketXYCalibration(SocketXYCalibration socketXYCalibration, bool isImport = false)
        {
            // The database query narrows rows only by instrument; the socket match is applied in
            // memory afterwards.
            var list1 = Session.QueryOver<SocketXYCalibration>()
                .Where(c => c.CalibratedInstrument.Id == socketXYCalibration.CalibratedInstrument.Id)
                .List();

            // Equals(x.Socket, ...) is the static object.Equals, so two null sockets count as a
            // match instead of throwing.
            var result = list1.Where(x => x.CalibratedInstrument.Id == socketXYCalibration.CalibratedInstrument.Id).Where(x => Equals(x.Socket, socketXYCalibration.Socket)).ToList();

            // Socket records are capped per instrument and socket. Once ten or more
            // exist, the oldest is reused instead of a new row being added, so the count never
            // grows past the cap through this path.
            if (result.Count >= 10)
            {
                // Ascending UpdatedOn picks the least recently written record, and because OrderBy
                // is stable, ties go to the first in query order. The reused row then gets
                // DateTime.Now, so repeated calls rotate: with rows A to J where A is oldest, A is
                // rewritten, and the next call picks B. With ten or more rows this is never null.
                var socketXYCalibrationFinal = result.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();

                socketXYCalibrationFinal.CalibratedInstrument = socketXYCalibration.CalibratedInstrument;
                socketXYCalibrationFinal.PosX = socketXYCalibration.PosX;
                socketXYCalibrationFinal.PosY = socketXYCalibration.PosY;
                socketXYCalibrationFinal.Socket = socketXYCalibration.Socket;
                // The reused row keeps its own identity and only these fields change, so on this
                // path the incoming instance itself is never persisted.
                socketXYCalibrationFinal.UpdatedOn = DateTime.Now;
                socketXYCalibrationFinal.UserId = socketXYCalibration.UserId;
                System.Threading.Thread.Sleep(1);
                // Flush writes the pending changes of the reused record, which this session
                // loaded, to the database.
                Session.Flush();
                Session.SaveOrUpdate(socketXYCalibrationFinal);
            }
            else
            {
                // Save attaches and inserts the given instance. Merge instead copies its state
                // onto a session-owned instance, so the caller's object stays detached.
                if (isImport)
                {
                    Session.Save(socketXYCalibration);
                }
                else
                {
                    Session.Merge(socketXYCalibration);
                }
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "ab:required.")]
        public void SaveOrUpdatePlateXYCalibration(PlateXYCalibration plateXYCalibration, bool isImport = false)
        {
            var list1 = Session.QueryOver<PlateXYCalibration>()
                .Where(c => c.CalibratedInstrument.Id == plateXYCalibration.CalibratedInstrument.Id)
                .List();

            // Plate is compared with its instance Equals, unlike the static Equals used for
            // sockets.
            var result = list1.Where(x => x.CalibratedInstrument.Id == plateXYCalibration.CalibratedInstrument.Id).Where(x => x.Plate.Equals(plateXYCalibration.Plate)).ToList();

            if (result.Count >= 10)
            {
                // As in the socket method, the oldest matching record is reused and its timestamp
                // reset, so the ten rows rotate.
                var plateXYCalibrationFinal = result.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();

                plateXYCalibrationFinal.Plate = plateXYCalibration.Plate;
                plateXYCalibrationFinal.CalibratedInstrument = plateXYCalibration.CalibratedInstrument;
                plateXYCalibrationFinal.PosX = plateXYCalibration.PosX;
                plateXYCalibrationFinal.PosY = plateXYCalibration.PosY;
                plateXYCalibrationFinal.Socket = plateXYCalibration.Socket;
                plateXYCalibrationFinal.UpdatedOn = DateTime.Now;
                System.Threading.Thread.Sleep(1);
                Session.Flush();
                Session.SaveOrUpdate(plateXYCalibrationFinal);
            }
            else
            {
                if (isImport)
                {
                    Session.Save(plateXYCalibration);
                }
                else
                {
                    Session.Merge(plateXYCalibration);
                }
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "ab:required.")]
        public void SaveOrUpdateAdapterXYCalibration(AdapterXYCalibration adapterXYCalibration, bool isImport = false)
        {
            // All adapter calibrations are loaded regardless of instrument, and both the
            // instrument and adapter filters run in memory on the full list.
            var list1 = Session.QueryOver<AdapterXYCalibration>().List();
            list1 = list1.Where(c => c.CalibratedInstrument.Id == adapterXYCalibration.CalibratedInstrument.Id).ToList();
            var result = list1.Where(x => x.Adapter.Equals(adapterXYCalibration.Adapter)).ToList();

            if (result.Count >= 10)
            {
                // With ten or more matches this yields the record with the earliest UpdatedOn,
                // which is then overwritten field by field.
                var adapterXYCalibrationFinal = result.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();
                adapterXYCalibrationFinal.Adapter = adapterXYCalibration.Adapter;
                adapterXYCalibrationFinal.CalibratedInstrument = adapterXYCalibration.CalibratedInstrument;
                adapterXYCalibrationFinal.PosX = adapterXYCalibration.PosX;
                adapterXYCalibrationFinal.PosY = adapterXYCalibration.PosY;
                adapterXYCalibrationFinal.Socket = adapterXYCalibration.Socket;
                adapterXYCalibrationFinal.UpdatedOn = DateTime.Now;
                adapterXYCalibrationFinal.UserId = adapterXYCalibration.UserId;
                System.Threading.Thread.Sleep(1);
                Session.Flush();
                Session.SaveOrUpdate(adapterXYCalibrationFinal);
            }
            else
            {
                if (isImport)
                {
                    Session.Save(adapterXYCalibration);
                }
                else
                {
                    Session.Merge(adapterXYCalibration);
                }
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "ab:required.")]
        public void SaveOrUpdatePlateZCalibration(PlateZCalibration plateZCalibration, bool isImport = false)
        {
            // Plate Z records match on plate id ignoring case, through ToUpperInvariant on both
            // sides, and the whole filter is part of the LINQ query sent through the session.
            var result = Session.Query<PlateZCalibration>().Where(x => x.CalibratedInstrument.Id == plateZCalibration.CalibratedInstrument.Id && x.Plate.PlateId.ToUpperInvariant().Equals(plateZCalibration.Plate.PlateId.ToUpperInvariant()))
                .ToList();

            if (result.Count >= 10)
            {
                var plateZCalibrationFinal = result.OrderBy(x => x.UpdatedOn).Take(1).SingleOrDefault();

                plateZCalibrationFinal.Plate = plateZCalibration.Plate;
                plateZCalibrationFinal.CalibratedInstrument = plateZCalibration.CalibratedInstrument;
                plateZCalibrationFinal.PosZ = plateZCalibration.PosZ;
                plateZCalibrationFinal.UpdatedOn = DateTime.Now;
                plateZCalibrationFinal.UserId = plateZCalibration.UserId;
                // Reused rows are tagged with Constants.ReplacedMethod rather than taking the
                // incoming record's Method.
                plateZCalibrationFinal.Method = Constants.ReplacedMethod;
                // Adapter and Accessory overwrite only when supplied, so a null on the incoming
                // record leaves the reused row's previous values in place.
                if (plateZCalibration.Adapter != null)
                {
                    plateZCalibrationFinal.Adapter = plateZCalibration.Adapter;
                }

                if (plateZCalibration.Accessory != null)
                {
                    plateZCalibrationFinal.Accessory = plateZCalibration.Accessory;
                }

                System.Threading.Thread.Sleep(1);
                Session.Flush();
                Session.SaveOrUpdate(plateZCalibrationFinal);
            }
            else
            {
                // As in the other methods, an import inserts the given instance while a normal
                // save merges a copy of its state.
                if (isImport)
                {
                    Session.Save(plateZCalibration);
                }
                else
                {
                    Session.Merge(plateZCalibration);
                }
            }
        }
    }
}
