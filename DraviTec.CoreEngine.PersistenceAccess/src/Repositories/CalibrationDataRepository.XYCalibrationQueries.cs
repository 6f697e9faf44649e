using System.Collections.Generic;
using System.Linq;

using NHibernate;
using NHibernate.Criterion;

using Ralsatra.ApplicationFramework.NH.Persistence;

using DraviTec.Common.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Calibration;

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    /// <summary>
    /// CalibrationDataRepository which handles CRUD
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region ICalibrationDataRepository Members

        /// <summary>
        /// Retrieves the current XY calibration of a plate
        /// </summary>
        /// <param name="instrument">Specify the instrument to query</param>
        /// <param name="socketName">Specify the socket name of the plate to query</param>
        /// <param name="plateId">Specify the plate Id (TRAY_BARCODE/adapterId) to query</param>
        /// <returns>Latest PlateXYCalibration</returns>
        public PlateXYCalibration GetCurrentPlateXYCalibration(Instrument instrument, string socketName, string plateId)
        {
            // Only the instrument filter runs in the database; every calibration of this type for
            // the instrument is loaded, and the socket and plate filters then run in memory.
            IList<PlateXYCalibration> queryResults =
                 Session.QueryOver<PlateXYCalibration>().Where(c => c.CalibratedInstrument.Id == instrument.Id).List();
            // These comparisons are ordinal string equality in memory, so they are case-sensitive
            // and a null socketName or plateId matches only records whose value is null.
            queryResults = queryResults.Where(c => c.SocketName == socketName).Where(c => c.PlateId == plateId).ToList();
            // Ties on CalibrationDate keep their database order, because OrderByDescending is a
            // stable sort, so the record chosen among equal dates depends on the order NHibernate
            // returns them in.
            IList<PlateXYCalibration> sortedQueryResults  = queryResults.OrderByDescending(c => c.CalibrationDate).Take(1).ToList();
            // Take(1) leaves at most one element, so SingleOrDefault returns null when nothing
            // matches and never throws for duplicates.
            return sortedQueryResults.SingleOrDefault();
        }

        /// <summary>
        /// Retrieves the list of Adapter XY calibration
        /// </summary>
        /// <param name="instrument">Specify the instrument to query</param>
        /// <param name="socketName">Specify the socket name of the adapter to query</param>
        /// <param name="adapterId">Specify the adapter Id (PositionId + ':ADAPTER') to query</param>
        /// <returns>Up to 10 latest AdapterXYCalibration</returns>
        public IList<AdapterXYCalibration> GetAdapterXYCalibration(Instrument instrument, string socketName, string adapterId)
        {
            IList<AdapterXYCalibration> queryResults =
                Session.QueryOver<AdapterXYCalibration>().Where(c => c.CalibratedInstrument.Id == instrument.Id).List();
            // The in-memory filtering treats a null socketName or adapterId as a value to match,
            // not as a wildcard.
            queryResults = queryResults.Where(c => c.SocketName == socketName).Where(c => c.AdapterId == adapterId).ToList();
            // Sorted newest first and capped at ten; fewer are returned when fewer match, and an
            // empty list comes back rather than null when none do.
            IList<AdapterXYCalibration> sortedQueryResults = queryResults.OrderByDescending(c => c.CalibrationDate).Take(10).ToList();
            return sortedQueryResults.ToList();
        }

        /// <summary>
        /// Retrieves the current Adapter XY calibration
        /// </summary>
        /// <param name="instrument">Specify the instrument to query</param>
        /// <param name="socketName">Specify the socket name of the adapter to query</param>
        /// <param name="adapterId">Specify the adapter Id (PositionId + ':ADAPTER') to query</param>
        /// <returns>Latest AdapterXYCalibration</returns>
        public AdapterXYCalibration GetCurrentAdapterXYCalibration(Instrument instrument, string socketName, string adapterId)
        {
            // The instrument is dereferenced for its Id, so a null instrument throws before any
            // query is sent.
            IList<AdapterXYCalibration> queryResults =
                Session.QueryOver<AdapterXYCalibration>().Where(c => c.CalibratedInstrument.Id == instrument.Id).List();
            List<AdapterXYCalibration> filteredQueryResults =
                queryResults.Where(c => c.SocketName == socketName).Where(c => c.AdapterId == adapterId).ToList();
            List<AdapterXYCalibration> sortedQueryResults =
                filteredQueryResults.OrderByDescending(c => c.CalibrationDate).Take(1).ToList();
            // Returns null when no calibration exists for this socket and adapter, so callers have
            // to handle a missing calibration.
            return sortedQueryResults.SingleOrDefault();
        }

        /// <summary>
        /// Retrieves the list of Socket XY calibration
        /// </summary>
        /// <param name="instrument">Specify the instrument to query</param>
        /// <param name="socketName">Specify the socket name of the socket to query</param>
        /// <returns>Up to 10 latest SocketXYCalibration</returns>
        public IList<SocketXYCalibration> GetSocketXYCalibration(Instrument instrument, string socketName)
        {
            IList<SocketXYCalibration> queryResults =
                    Session.QueryOver<SocketXYCalibration>().Where(c => c.CalibratedInstrument.Id == instrument.Id).List();
            // Socket calibrations are keyed by instrument and socket name alone; no plate or
            // adapter narrows them.
            queryResults = queryResults.Where(c => c.SocketName == socketName).ToList();
            IList<SocketXYCalibration> sortedQueryResults =
                queryResults.OrderByDescending(c => c.CalibrationDate).Take(10).ToList();
            return sortedQueryResults.ToList();
        }

        /// <summary>
        /// Retrieves the current Socket XY calibration
        /// </summary>
        /// <param name="instrument">Specify the instrument to query</param>
        /// <param name="socketName">Specify the socket name of the socket to query</param>
        /// <returns>Latest SocketXYCalibration</returns>
        public SocketXYCalibration GetCurrentSocketXYCalibration(Instrument instrument, string socketName)
        {
            IList<SocketXYCalibration> queryResults =
                    Session.QueryOver<SocketXYCalibration>().Where(c => c.CalibratedInstrument.Id == instrument.Id).List();
            List<SocketXYCalibration> filteredQueryResults =
                queryResults.Where(c => c.SocketName == socketName).ToList();
            List<SocketXYCalibration> sortedQueryResults =
                filteredQueryResults.OrderByDescending(c => c.CalibrationDate).Take(1).ToList();
            // Take(1) guarantees at most one element, so this yields the newest record or null.
            return sortedQueryResults.SingleOrDefault();
        }

        /// <summary>
        /// Retrieves the list of Z calibrationResults of a plate
        /// </summary>
        /// <param name="calibratedInstrumentId">Especify the current calibratedInstrument</param>
        /// <param name="plateId">Specify the plate Id (TRAY_BARCODE/adapterId) to query</param>
        /// <returns>List of plateZCalibration results</returns>
        public IList<PlateZCalibration> GetPlateZCalibration(int calibratedInstrumentId, string plateId)
        {
            // Unlike the other lookups, this one takes the instrument Id directly rather than an
            // Instrument instance.
            IList<PlateZCalibration> queryResults =
                 Session.QueryOver<PlateZCalibration>().Where(c => c.CalibratedInstrument.Id == calibratedInstrumentId).List();
            List<PlateZCalibration> list = queryResults.Where(c => c.PlateId == plateId).ToList();
            // At most the ten newest height calibrations are returned, newest first; an empty list
            // means the plate has none on this instrument.
            return list.OrderByDescending(c => c.CalibrationDate).Take(10).ToList();
        }

        #endregion
    }
}
