namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using Unity;
    using NHibernate.Criterion;
    using NHibernate.Linq;
    using Ralsatra.ApplicationFramework.Foundation.Data;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Worktable;
    using Instrument = DraviTec.Common.Infrastructure.Instrument;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class contains methods related to data access for preferences
    /// saved for a calibration instrument.
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region public methods

        /// <summary>
        /// Returns the details of the accessory depending on id.
        /// </summary>
        /// <param name="accessoryId">Accessory Id.</param>
        /// <returns>Accessory details.</returns>
        public Accessory GetAccessoryDetails(string accessoryId)
        {
            // Both ids are upper-cased so the match ignores case. SingleOrDefault throws if two
            // accessories differ only by case.
            return this.Session.Query<Accessory>().Where(a => a.AccessoryId.ToUpperInvariant() == accessoryId.ToUpperInvariant()).SingleOrDefault();
        }

        /// <summary>
        /// Returns ejector position depending on calibrated instrument id.
        /// </summary>
        /// <param name="calibratedInstrumentId">Calibrated instrument id.</param>
        /// <returns>Returns the ejector position for calibrated instrument id.</returns>
        public List<EjectorPosition> GetEjectorPosition(int calibratedInstrumentId)
        {
            List<EjectorPosition> ejectorPositions = null;
            ejectorPositions = this.Session.Query<EjectorPosition>().
                                   Where(ep => ep.CalibratedInstrument.Id == calibratedInstrumentId).
                                    OrderByDescending(ep => ep.UpdatedOn).ToList();
            // All positions for the instrument are loaded, then only the ten newest are kept;
            // fewer are returned if fewer exist.
            ejectorPositions = ejectorPositions.Take(10).ToList();
            return ejectorPositions;
        }

        /// <summary>
        /// Returns ejector position depending on calibrated instrument id.
        /// </summary>
        /// <param name="calibratedInstrumentId">Calibrated instrument id.</param>
        /// <returns>Returns the ejector position for calibrated instrument id.</returns>
        public EjectorPosition GetCurrentEjectorPosition(int calibratedInstrumentId)
        {
            var result = this.Session.QueryOver<EjectorPosition>().Where(u => u.CalibratedInstrument.Id == calibratedInstrumentId).List();
            // Take(1) stops SingleOrDefault from throwing when several positions exist. The result
            // is null when the instrument has none.
            return result.OrderByDescending(x => x.UpdatedOn).Take(1).SingleOrDefault();
        }

        /// <summary>
        /// Returns socket xy calibration depending on calibrated instrument id and socket name.
        /// </summary>
        /// <param name="calibratedInstrumentId">Calibrated instrument id.</param>
        /// <param name="socketName">Socket name.</param>
        /// <returns>Returns the socket xy calibration depending on calibrated instrument id and socket name.</returns>
        public IList<SocketXYCalibration> GetSocketXYCalibration(int calibratedInstrumentId, string socketName)
        {
            var result = this.Session.QueryOver<SocketXYCalibration>().Where(u => u.CalibratedInstrument.Id == calibratedInstrumentId).List();
            // The socket name must match exactly. An empty list is returned when nothing matches.
            return result.Where(s => s.SocketName == socketName).ToList();
        }

        /// <summary>
        /// Returns calibrated instrument depending on calibrated instrument id.
        /// </summary>
        /// <param name="id">Calibrated instrument id.</param>
        /// <returns>Returns the calibrated instrument depending on calibrated instrument id.</returns>
        public CalibratedInstrument GetCalibratedInstrument(int id)
        {
            // Returns null when no calibrated instrument has this id.
            return base.Session.QueryOver<CalibratedInstrument>().Where(c => c.Id == id).SingleOrDefault();
        }

        /// <summary>
        /// Returns calibrated instrument depending on connected instrument.
        /// </summary>
        /// <param name="connectedInstrument">Connected instrument.</param>
        /// <returns>Returns the calibrated instrument depending on connected instrument.</returns>
        public CalibratedInstrument GetCalibratedInstrument(Instrument connectedInstrument)
        {
            IList<CalibratedInstrument> instruments = base.Session.QueryOver<CalibratedInstrument>().List();
            // Comment1 is matched against the serial number and Comment2 against the instrument
            // type. SingleOrDefault returns null when nothing matches and throws when more than
            // one record matches, so duplicates need GetLatestCalibratedInstrument.
            return instruments.Where(i => i.Comment1 == connectedInstrument.SerialNumber).
                        Where(i => i.Comment2 == connectedInstrument.used_instrument_type).SingleOrDefault();
        }

        /// <summary>
        /// Retrieval of latest calibrated instrument based on the serialnumber and physical type.
        /// Some usecases like calibration, CU511 replacement, it is possible to have duplicate entries of calibrated instrument.
        /// </summary>
        /// <param name="connectedInstrument">Connected Instrument.</param>
        /// <returns>Latest Calibrated Instrument.</returns>
        public CalibratedInstrument GetLatestCalibratedInstrument(Instrument connectedInstrument)
        {
            // The query runs inside a unit of work from the container, which is disposed on both
            // return paths.
            var unitOfWorkFactory = this.unityContainer.Resolve<IUnitOfWorkFactory>();

            using (var unitOfWork = unitOfWorkFactory.Create())
            {
                IList<CalibratedInstrument> instruments = base.Session.QueryOver<CalibratedInstrument>().List();
                var calibrationInstruments = instruments.Where(i => i.Comment1 == connectedInstrument.SerialNumber).
                                                    Where(i => i.Comment2 == connectedInstrument.used_instrument_type).ToList();
                if (calibrationInstruments.Count > 0)
                {
                    // Duplicate records can exist for one instrument, so the most recently updated
                    // one wins.
                    return calibrationInstruments.OrderByDescending(e => e.UpdatedOn).FirstOrDefault();
                }

                // Null means no record matches this serial number and type.
                return null;
            }
        }

        /// <summary>
        /// Gets the calibrated instrument id.
        /// </summary>
        /// <param name="connectedInstrument">Connected instrument.</param>
        /// <returns>Returns calibrated instrument id.</returns>
        public int GetCalibratedInstrumentId(Instrument connectedInstrument)
        {
            // FirstOrDefault accepts duplicates but returns the first record loaded, not the
            // newest. All calibrated instruments are loaded and filtered in memory.
            var result = base.Session.Query<CalibratedInstrument>().ToList().
                                            Where(i => i.Comment1 == connectedInstrument.SerialNumber).
                                            Where(i => i.Comment2 == connectedInstrument.used_instrument_type).FirstOrDefault();
            // -1 means no calibrated instrument matches the connected instrument.
            return (result != null) ? result.Id : -1;
        }

        /// <summary>
        /// Returns plate xy calibration depending on connected instrument serial number and socket name.
        /// </summary>
        /// <param name="instrument">Connected instrument serial number.</param>
        /// <param name="socketName">Socket name.</param>
        /// <param name="plateId">Plate id.</param>
        /// <returns>Returns the plate xy calibration depending on connected instrument serial number and socket name.</returns>
        public IList<PlateXYCalibration> GetPlateXYCalibration(Instrument instrument, string socketName, string plateId)
        {
            // This compares instrument.Id with the calibrated instrument's Id; the serial number
            // is not used.
            IList<PlateXYCalibration> result = base.Session.QueryOver<PlateXYCalibration>()
                        .Where(u => u.CalibratedInstrument.Id == instrument.Id)
                        .List();
            // Socket and plate filters run in memory as exact, case-sensitive string matches.
            result = result.Where(u => u.SocketName == socketName).ToList();
            result = result.Where(u => u.PlateId == plateId).ToList();
            // Keeps at most the ten newest records, newest first.
            return result.OrderByDescending(x => x.UpdatedOn).Take(10).ToList();
        }

        #endregion public methods
    }
}
