/*
 * Builds calibration reports for an instrument from calibration records stored through NHibernate.
 * CalibrationHistoryData loads every plate, adapter and tip-rack calibration tied to the
 * instrument's calibrated-instrument rows. It pairs them through in-memory joins into labware,
 * adapter and socket rows, removes exact duplicates and maps the rows to CalibrationHistory
 * entries. The two tip-rack methods share one query shape: filter by instrument in the database,
 * then by socket and labware in memory, then sort newest first. One returns up to ten records and
 * the other only the latest.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NHibernate.Linq;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using Ralsatra.ApplicationFramework.NH.Persistence;
    using Common.Infrastructure;

    /// <summary>
    /// Calibration data repository implementation
    /// </summary>
    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        /// <summary>
        /// Gets the calibration history of the connected instrument
        /// </summary>
        /// <param name="connectedInstrument">instrument selected</param>
        /// <returns>List of CalibrationHistory</returns>
        [SuppressMessage(
            "Microsoft.Maintainability", 
            "CA1502:AvoidExcessiveComplexity", 
            Justification = "jd : Need to improve query.")]
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506:AvoidExcessiveClassCoupling",
            Justification = "jd:Needs to improve.")]
        public List<Common.ObjectModel.Calibration.CalibrationHistory> CalibrationHistoryData(Instrument connectedInstrument)
        {
            // The whole CalibratedInstrument table is read into memory and then filtered by the
            // instrument's Id. The matching rows form the set that every calibration query below
            // is tested against, so an instrument with none yields an empty history.
            var calibratedInstrumentList = this.Session.Query<CalibratedInstrument>().ToList().Where(x => x.Instrument.Id == connectedInstrument.Id).ToList();

            var dataCalibrationHistory = new List<Common.ObjectModel.Calibration.CalibrationHistory>();
            var calibrationHistoryData = new Common.ObjectModel.Calibration.CalibrationHistory();
            // Each of these loads its full table and applies a deferred Contains filter against
            // calibratedInstrumentList. Because the Where is not materialized, the filter runs
            // again each time the sequence is enumerated in a join below; plateZCalibrations, for
            // example, is enumerated twice.
            var plateXYCalibrations = this.Session.QueryOver<PlateXYCalibration>().List().Where(x => calibratedInstrumentList.Contains(x.CalibratedInstrument));
            var plateZCalibrations = this.Session.QueryOver<PlateZCalibration>().List().Where(x => calibratedInstrumentList.Contains(x.CalibratedInstrument));
            var adaptersXCalibrations = this.Session.QueryOver<AdapterZCalibration>().List().Where(x => calibratedInstrumentList.Contains(x.CalibratedInstrument));
            var adaptersYCalibrations = this.Session.QueryOver<AdapterXYCalibration>().List().Where(x => calibratedInstrumentList.Contains(x.CalibratedInstrument));
            var tipRackXYCalibrations = this.Session.QueryOver<TipRackXYCalibration>().List().Where(x => calibratedInstrumentList.Contains(x.CalibratedInstrument));
            // adapterXYObject holds the AdapterXYCalibration records and adapterZObject the
            // AdapterZCalibration records.
            var adapterXYObject = adaptersYCalibrations;
            var adapterZObject = adaptersXCalibrations;

            // Every XY/Z adapter calibration pair sharing an adapter Id gives one row, with the
            // names taken from the XY record. An adapter with two XY and three Z records yields
            // six identical rows, which the Union below collapses.
            var adapterCalibrationList = (from XAdapterCalibration in adapterXYObject
                join yAdapterCalibration in adapterZObject on XAdapterCalibration.Adapter.Id equals
                    yAdapterCalibration.Adapter.Id
                select new
                {
                    LabwareName = XAdapterCalibration.Labware.ProductName,
                    AdapterName = XAdapterCalibration.Adapter.PartNumber,
                    SocketName = XAdapterCalibration.SocketName,
                    IsCoolingBlockUsed = false
                }).ToList();

            // Pairs Z and XY plate calibrations for the same labware Id, taking the names from the
            // Z record. The adapter name stays null when the Z record has no adapter, and is later
            // shown as AdapterNotUsed.
            var plateCalibrationList = (from zplateCalibration in plateZCalibrations
                join xyPlateCalibration in plateXYCalibrations on zplateCalibration.Labware.Id equals
                    xyPlateCalibration.Labware.Id
                select new
                {
                    LabwareName = zplateCalibration.Labware.ProductName,
                    AdapterName = zplateCalibration.Adapter == null ? null : zplateCalibration.Adapter.PartNumber,
                    SocketName = zplateCalibration.SocketName,
                    IsCoolingBlockUsed = false
                }).ToList();

            // Pairs plate Z calibrations with adapter XY calibrations by the Adapter entity itself
            // rather than by its Id. Labware and socket come from the plate record, and the part
            // number comes from the adapter record.
            var tipRackCalibrationList = (from zplateCalibration in plateZCalibrations
                join XAdapterCalibration in adapterXYObject on zplateCalibration.Adapter equals
                    XAdapterCalibration.Adapter
                select new
                {
                    LabwareName = zplateCalibration.Labware.ProductName,
                    AdapterName = XAdapterCalibration.Adapter.PartNumber,
                    SocketName = zplateCalibration.SocketName,
                    IsCoolingBlockUsed = false
                }).ToList();

            // Every tip-rack XY calibration contributes one row without any join. The flag is true
            // exactly when the record has an adapter.
            var coolingBlockCalibrationList = (from tipRackXYCalibration in tipRackXYCalibrations
                select new
                {
                    LabwareName = tipRackXYCalibration.Labware.ProductName,
                    AdapterName = tipRackXYCalibration.Adapter == null ? null : tipRackXYCalibration.Adapter.PartNumber,
                    SocketName = tipRackXYCalibration.Socket.SocketName,
                    IsCoolingBlockUsed = tipRackXYCalibration.Adapter == null ? false : true
                }).ToList();

            // All four projections share one anonymous type, so Union compares rows by value on
            // all four properties and drops exact duplicates. Two rows that differ only in
            // IsCoolingBlockUsed both survive.
            var listcombined = adapterCalibrationList.Union(plateCalibrationList).Union(tipRackCalibrationList).Union(coolingBlockCalibrationList).ToList();

            // Grouping on the three names only places rows that share them next to each other, in
            // order of first occurrence. The loops below still emit every row in each group, so
            // the output count equals the Union's count.
            var groupedList = listcombined.GroupBy(cho => new
            {
                cho.LabwareName,
                cho.AdapterName,
                cho.SocketName
            }).Distinct().ToList();

            foreach (var bb in groupedList)
            {
                foreach (var a in bb)
                {
                    // A fresh object per row keeps each list entry independent of the others.
                    calibrationHistoryData = new Common.ObjectModel.Calibration.CalibrationHistory();
                    calibrationHistoryData.LabwareName = a.LabwareName;
                    // A null or empty part number, such as from a plate calibrated without an
                    // adapter, is shown as the AdapterNotUsed resource text.
                    calibrationHistoryData.AdapterName = string.IsNullOrEmpty(a.AdapterName) ? InstrumentResource.AdapterNotUsed : a.AdapterName;
                    calibrationHistoryData.SocketPosition = a.SocketName;
                    calibrationHistoryData.IsCoolingBlockUsed = a.IsCoolingBlockUsed;
                    dataCalibrationHistory.Add(calibrationHistoryData);
                }
            }

            return dataCalibrationHistory;
        }

        /// <summary>
        /// Gets XY calibration by tiprackId and socketname
        /// </summary>
        /// <param name="instrument">instrument</param>
        /// <param name="socketName">socketname</param>
        /// <param name="tipRackId">tiprack</param>
        /// <returns>TipRackXYCalibration</returns>
        public IList<TipRackXYCalibration> GetTipRackXYCalibration(Instrument instrument, string socketName, string tipRackId)
        {
            // The instrument filter runs in the database and compares the calibrated-instrument Id
            // with the instrument's Id. Socket and labware product name are then matched in memory
            // using exact, case-sensitive string equality.
            var tipRackXYCalibrations = this.Session.QueryOver<TipRackXYCalibration>()
                .Where(t => t.CalibratedInstrument.Id == instrument.Id)
                .List();
            tipRackXYCalibrations = tipRackXYCalibrations
                    .Where(x => x.Socket.SocketName == socketName)
                    .Where(c => c.Labware.ProductName == tipRackId)
                    .ToList();
            // Returns the matches newest first by Date, capped at ten; fewer, or an empty list,
            // come back when fewer match.
            return tipRackXYCalibrations.OrderByDescending(t => t.Date).Take(10).ToList();
        }

        /// <summary>
        /// Gets the latest XY calibration by tiprackId and socketname
        /// </summary>
        /// <param name="instrument">instrument</param>
        /// <param name="socketName">socketname</param>
        /// <param name="tipRackId">tiprack</param>
        /// <returns>TipRackXYCalibration</returns>
        public TipRackXYCalibration GetCurrentTipRackXYCalibration(Instrument instrument, string socketName, string tipRackId)
        {
            var tipRackXYCalibrations = this.Session.QueryOver<TipRackXYCalibration>()
                .Where(t => t.CalibratedInstrument.Id == instrument.Id)
                .List();
            tipRackXYCalibrations = tipRackXYCalibrations
                .Where(x => x.Socket.SocketName == socketName)
                .Where(c => c.Labware.ProductName == tipRackId)
                .ToList();
            // Take(1) before SingleOrDefault means several matches cause no exception. The result
            // is the newest calibration, or null when none match.
            return tipRackXYCalibrations.OrderByDescending(t => t.Date).Take(1).SingleOrDefault();
        }
    }
}
