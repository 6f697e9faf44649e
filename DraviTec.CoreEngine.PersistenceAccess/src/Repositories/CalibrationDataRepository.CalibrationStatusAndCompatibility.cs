#define CODE_ANALYSIS

namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NHibernate;
    using NHibernate.Criterion;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Worktable;

    /// <summary>
    /// Repository class for CalibrationData
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "NK : Required")]
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region ICalibrationDataRepository implementation
        /// <summary>
        /// Check the required validations for the adapterXY calibration files.
        /// </summary>
        /// <param name="socketId">Socket Id.</param>
        /// <param name="adapterId">Adapter Id.</param>
        /// <param name="calibratedInstrumentId">Calibrated instrument id.</param>
        /// <returns>Returns true for required validations , else false.</returns>
        public bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId, int calibratedInstrumentId)
        {
            // SingleOrDefault throws if more than one adapter matches the id ignoring case, and
            // gives null when none match, in which case the check returns false. socketId is not
            // used in this check.
            Adapter adapter = this.Session.QueryOver<Adapter>().Where(i => i.AdapterId.IsInsensitiveLike(adapterId, MatchMode.Exact)).SingleOrDefault();
            // The ids are compared as invariant-culture strings, which gives the same result as
            // comparing the integers.
            return adapter != null && adapter.AdapterXYCalibrationList.Any(k => string.Compare(k.CalibratedInstrument.Id.ToString(System.Globalization.CultureInfo.InvariantCulture), calibratedInstrumentId.ToString(System.Globalization.CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Check the tip ejector is calibrated or not. If calibrated returns true, else false.
        /// </summary>
        /// <param name="connectedInstrument">Connected instrument.</param>
        /// <returns>True if tip ejector files are calibrated. else false.</returns>
        public bool TipEjectorCalibrationStatus(Common.Infrastructure.Instrument connectedInstrument)
        {
            // Only TalriTro instruments need an ejector calibration; every other instrument type
            // reports as calibrated.
            if (connectedInstrument.InstrumentType == Common.Infrastructure.InstrumentType.TalriTro)
            {
                // Loads every ejector position and filters by instrument in memory, so the cost
                // grows with the whole table rather than with one instrument.
                IList<EjectorPosition> ejectorPositionList = this.Session.QueryOver<EjectorPosition>().List();
                ejectorPositionList = ejectorPositionList.Where(ejectorPosition => ejectorPosition.CalibratedInstrument.Id == connectedInstrument.Id).ToList();

                if (ejectorPositionList.Count > 0)
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Check the tip rack XY calibration status for the socket is valid or not.
        /// </summary>
        /// <param name="connectedInstrument">Represents connected instrument.</param>
        /// <param name="socketName">Represents socket name.</param>
        /// <returns>Returns true if valid else false.</returns>
        public bool TipRackCalibrationStatus(Common.Infrastructure.Instrument connectedInstrument, string socketName)
        {
            // Loads all tip rack calibrations and filters in memory; the socket name is matched
            // ignoring case.
            IList<TipRackXYCalibration> tipRackXYCalibration = this.Session.QueryOver<TipRackXYCalibration>().List();
            tipRackXYCalibration = tipRackXYCalibration.Where(
                                 tip => (tip.CalibratedInstrument.Id == connectedInstrument.Id) &&
                                   string.Equals(tip.Socket.SocketId, socketName, StringComparison.OrdinalIgnoreCase)).ToList();

            if (tipRackXYCalibration.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check Tip Offset Calibration Status.
        /// </summary>
        /// <param name="connectedInstrument">Represents instrument selected on connection.</param>
        /// <returns>Returns TRUE if overall tip offset calibration status is acceptible else false.</returns>
        public bool TipOffsetCalibrationStatus(Common.Infrastructure.Instrument connectedInstrument)
        {
            // True when at least one tip offset record exists for the instrument, regardless of
            // its values.
            IList<TipOffset> tipOffsetCalibration = this.Session.QueryOver<TipOffset>().List();
            tipOffsetCalibration = tipOffsetCalibration.Where(
                                 tip => (tip.CalibratedInstrument.Id == connectedInstrument.Id)).ToList();

            if (tipOffsetCalibration.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check the socket calibration status is valid or not.
        /// </summary>
        /// <param name="connectedInstrument">Represents connected instrument.</param>
        /// <param name="socketName">Represents socket name.</param>
        /// <returns>Returns true if valid else false.</returns>
        public bool SocketCalibrationStatus(Common.Infrastructure.Instrument connectedInstrument, string socketName)
        {
            // Socket names are matched ignoring case, as in the tip rack check.
            IList<SocketXYCalibration> socketXYCalibrationList = this.Session.QueryOver<SocketXYCalibration>().List();
            socketXYCalibrationList = socketXYCalibrationList.Where(
                                    socket =>
                                       (socket.CalibratedInstrument.Id == connectedInstrument.Id) &&
                                       string.Equals(socket.Socket.SocketId, socketName, StringComparison.OrdinalIgnoreCase)).ToList();

            if (socketXYCalibrationList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///  Check the Volume calibration status.
        /// </summary>
        /// <param name="connectedInstrument">Represents connected instrument.</param>
        /// <returns>Returns true if it is in valid else false.</returns>
        public bool VolumeCalibrationStatus(Common.Infrastructure.Instrument connectedInstrument)
        {
            // Any volume calibration stored for the instrument counts, with no check on its
            // contents.
            IList<VolumeCalibration> volumeCalibrationList = this.Session.QueryOver<VolumeCalibration>().List();
            volumeCalibrationList = volumeCalibrationList.Where(
                                  vol =>
                                     (vol.CalibratedInstrument.Id == connectedInstrument.Id)).ToList();

            if (volumeCalibrationList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get the tip racks calibrated for the socket on the connected instrument.
        /// </summary>
        /// <param name="connectedInstrument">Connected Instrument</param>
        /// <param name="socketName">Socket Name</param>
        /// <returns>List of tip racks.</returns>
        public IList<TipRack> CompatibleTipRackForSocket(Common.Infrastructure.Instrument connectedInstrument, string socketName)
        {
            // Here the socket name is matched with ordinal, case-sensitive equality, unlike the
            // status checks, so a socket that passes TipRackCalibrationStatus can still yield an
            // empty list here if only its casing differs.
            IList<TipRack> tipRackList = this.Session.QueryOver<TipRack>().List();
            tipRackList = tipRackList.Where(
                                tip => tip.TipRackXYCalibrationList.Any(tipXY => tipXY.CalibratedInstrument.Id == connectedInstrument.Id &&
                                   tipXY.Socket.SocketId == socketName)).ToList();

            return tipRackList;
        }

        /// <summary>
        /// Get the available adapter list.
        /// </summary>
        /// <param name="connectedInstrument">Connected Instrument</param>
        /// <param name="socketName">Socket Name</param>
        /// <returns>List of adapters.</returns>
        public IList<Adapter> CompatibleAdapterForSocket(Common.Infrastructure.Instrument connectedInstrument, string socketName)
        {
            // Socket ids are matched case-sensitively here, as in CompatibleTipRackForSocket; an
            // adapter appears once even when it has several matching calibrations.
            IList<Adapter> adapterList = this.Session.QueryOver<Adapter>().List();
            adapterList = adapterList.Where(
                                adapter => adapter.AdapterXYCalibrationList.Any(adapterXY => adapterXY.CalibratedInstrument.Id == connectedInstrument.Id &&
                                   adapterXY.Socket.SocketId == socketName)).ToList();

            return adapterList;
        }

        #endregion ICalibrationDataRepository implementation

        /// <summary>
        /// Save or update TipRackXYCalibration.
        /// </summary>
        /// <param name="tipRackXYCalibration">Holds calibration values.</param>
        /// <param name="isImport">True when the calibration is imported.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        public void SaveOrUpdateTipRackXYCalibration(TipRackXYCalibration tipRackXYCalibration, bool isImport = false)
        {
            // Only the instrument filter runs in the database; the tip rack and socket filters run
            // in memory on the returned rows.
            IList<TipRackXYCalibration> tipRackXYCalibrationList = this.Session.QueryOver<TipRackXYCalibration>().Where(
                                                 x => x.CalibratedInstrument.Id == tipRackXYCalibration.CalibratedInstrument.Id).List();

            // Tip rack ids are matched ignoring case, while socket ids must match exactly.
            List<TipRackXYCalibration> tipRackXYCalibrationListNew = tipRackXYCalibrationList.Where(t => string.Compare(t.TipRack.TipRackId, tipRackXYCalibration.TipRack.TipRackId, StringComparison.OrdinalIgnoreCase) == 0).
                                                                                Where(t => t.Socket.SocketId == tipRackXYCalibration.Socket.SocketId).ToList();
            // Keeps at most ten stored calibrations per instrument, tip rack and socket pair: at
            // ten or more, the oldest record is overwritten in place instead of inserting an
            // eleventh. With ten rows, the one with the smallest UpdatedOn is reused.
            if (tipRackXYCalibrationListNew.Count >= 10)
            {
                TipRackXYCalibration tipRackXYCalibrationNew;
                // Take(1) before SingleOrDefault means the call never throws for several matches,
                // and the count check above guarantees at least one row, so the result is not null
                // here.
                tipRackXYCalibrationNew = tipRackXYCalibrationListNew.OrderBy(h => h.UpdatedOn).Take(1).SingleOrDefault();
                tipRackXYCalibrationNew.TipRack = tipRackXYCalibration.TipRack;
                tipRackXYCalibrationNew.CalibratedInstrument = tipRackXYCalibration.CalibratedInstrument;
                tipRackXYCalibrationNew.PosX = tipRackXYCalibration.PosX;
                tipRackXYCalibrationNew.PosY = tipRackXYCalibration.PosY;
                tipRackXYCalibrationNew.Socket = tipRackXYCalibration.Socket;
                // This timestamp sets which record is treated as oldest on later saves, so the
                // reused row moves to the end of the replacement order.
                tipRackXYCalibrationNew.UpdatedOn = DateTime.Now;

                System.Threading.Thread.Sleep(1);
                this.Session.Flush();
                this.Session.SaveOrUpdate(tipRackXYCalibrationNew);
            }
            else
            {
                // An imported calibration is inserted with Save, which needs a transient object;
                // otherwise Merge copies the state onto a persistent instance and leaves the
                // argument detached.
                if (isImport)
                {
                    this.Session.Save(tipRackXYCalibration);
                }
                else
                {
                    this.Session.Merge(tipRackXYCalibration);
                }
            }
        }
    }
}
