/*
 * Private static one-argument and two-argument functions for the calibration repository, each
 * reading a timestamp, an id, an adapter, a flag or a composite key from a calibration or
 * worktable entity, shaped so they can be passed as method-group delegates. Several differently
 * named selectors return the same UpdatedOn value for the same type. The placement-key builders
 * combine an XY and a Z record, or a single tip-rack record, into one Comparer3 whose labels can
 * then be projected by ToPlacementLabels.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Repositories
{
    using System;

    using Ralsatra.ApplicationFramework.NH.Persistence;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel.Calibration;
    using DraviTec.CoreEngine.ObjectModel.Worktable;

    public partial class CalibrationDataRepository : RepositoryBase<CalibrationData, int>, ICalibrationDataRepository
    {
        #region Private Methods
        /// <summary>
        /// Returns UpdatedOn unchanged; for AdapterZCalibration, VolumeCalibration, PlateXY,
        /// PlateZ, AdapterXY, SocketXY and TipRackXY records the selectors differ only in name and
        /// return type.
        /// </summary>
        private static DateTime AdapterZUpdatedOn(AdapterZCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime AdapterZLastUpdate(AdapterZCalibration m)
        {
            return m.UpdatedOn;
        }

        /// <summary>
        /// TipOffset, CalibratedInstrument, SocketXY and EjectorPosition expose a nullable
        /// UpdatedOn, so callers of these selectors must handle a missing timestamp.
        /// </summary>
        private static DateTime? TipOffsetUpdatedOn(TipOffset m)
        {
            return m.UpdatedOn;
        }

        private static DateTime? TipOffsetLastUpdate(TipOffset m)
        {
            return m.UpdatedOn;
        }

        private static DateTime? CalibratedInstrumentUpdatedOn(CalibratedInstrument m)
        {
            return m.UpdatedOn;
        }

        private static DateTime VolumeUpdatedOn(VolumeCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime VolumeLastUpdate(VolumeCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime? TipOffsetUpdated(TipOffset m)
        {
            return m.UpdatedOn;
        }

        private static DateTime? SocketXYUpdatedOn(SocketXYCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime PlateXYUpdatedOn(PlateXYCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime AdapterXYUpdatedOn(AdapterXYCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime PlateZUpdatedOn(PlateZCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime AdapterZUpdated(AdapterZCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime VolumeUpdated(VolumeCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime VolumeChangedOn(VolumeCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime? CalibratedInstrumentChangedOn(CalibratedInstrument m)
        {
            return m.UpdatedOn;
        }

        /// <summary>
        /// True when the plate reports that it does not need an adapter; only m.Plate.NeedsAdapter
        /// is read.
        /// </summary>
        private static bool IsPlateAdapterless(AvailablePlate m)
        {
            return !m.Plate.NeedsAdapter;
        }

        private static DateTime TipRackXYUpdatedOn(TipRackXYCalibration m)
        {
            return m.UpdatedOn;
        }

        /// <summary>
        /// Key selectors returning the adapter or plate Id, giving XY and Z records a common int to
        /// match on.
        /// </summary>
        private static int AdapterXYAdapterId(AdapterXYCalibration xy)
        {
            return xy.Adapter.Id;
        }

        private static int AdapterZAdapterId(AdapterZCalibration z)
        {
            return z.Adapter.Id;
        }

        /// <summary>
        /// Builds the key from the Z record's tube, adapter and accessory and the XY record's
        /// socket; the bool is true only when the Z record has an accessory.
        /// </summary>
        private static Comparer3<string, string, string, bool> AdapterXYZToPlacementKey(AdapterXYCalibration xy, AdapterZCalibration z)
        {
            return new Comparer3<string, string, string, bool>(z.Tube.Name, z.Adapter.Name, xy.Socket.Name, z.Accessory != null);
        }

        private static int PlateZPlateId(PlateZCalibration z)
        {
            return z.Plate.Id;
        }

        private static int PlateXYPlateId(PlateXYCalibration xy)
        {
            return xy.Plate.Id;
        }

        private static Comparer3<string, string, string, bool> PlateZXYToPlacementKey(PlateZCalibration z, PlateXYCalibration xy)
        {
            // A plate Z record may have no adapter; substituting an empty name keeps the key
            // constructible, e.g. plate P1 on socket S2 without adapter or accessory yields (P1,
            // "", S2, false).
            string adapterName = z.Adapter != null ? z.Adapter.Name : string.Empty;
            return new Comparer3<string, string, string, bool>(z.Plate.Name, adapterName, xy.Socket.Name, z.Accessory != null);
        }

        private static Adapter PlateZAdapter(PlateZCalibration z)
        {
            return z.Adapter;
        }

        private static Adapter AdapterXYAdapter(AdapterXYCalibration xy)
        {
            return xy.Adapter;
        }

        /// <summary>
        /// Same key as PlateZXYToPlacementKey, but the socket comes from an AdapterXYCalibration
        /// rather than a PlateXYCalibration.
        /// </summary>
        private static Comparer3<string, string, string, bool> PlateZAdapterXYToPlacementKey(PlateZCalibration z, AdapterXYCalibration xy)
        {
            string adapterName = z.Adapter != null ? z.Adapter.Name : string.Empty;
            return new Comparer3<string, string, string, bool>(z.Plate.Name, adapterName, xy.Socket.Name, z.Accessory != null);
        }

        private static Comparer3<string, string, string, bool> TipRackXYToPlacementKey(TipRackXYCalibration t)
        {
            // Tip racks carry no adapter or accessory here, so the adapter slot is always empty
            // and the flag always false.
            return new Comparer3<string, string, string, bool>(t.TipRack.Name, string.Empty, t.Socket.Name, false);
        }

        /// <summary>
        /// Drops the accessory flag, keeping only labware, adapter and socket names, so keys
        /// differing only in that flag yield equal label values.
        /// </summary>
        private static StringTripleSelector<string, string, string> ToPlacementLabels(Comparer3<string, string, string, bool> g)
        {
            return new StringTripleSelector<string, string, string>(g.LabwareName, g.AdapterName, g.SocketName);
        }

        private static DateTime TipRackXYUpdated(TipRackXYCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime TipRackXYLastUpdate(TipRackXYCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime VolumeCreatedOn(VolumeCalibration m)
        {
            return m.UpdatedOn;
        }

        private static DateTime? EjectorPositionUpdatedOn(EjectorPosition m)
        {
            return m.UpdatedOn;
        }

        /// <summary>
        /// Both selectors return the LastConnectedInstrument flag unchanged.
        /// </summary>
        private static bool IsLastConnected(InstrumentSerialNumber m)
        {
            return m.LastConnectedInstrument;
        }

        private static bool IsLastConnectedSerial(InstrumentSerialNumber m)
        {
            return m.LastConnectedInstrument;
        }
        #endregion
    }
}
