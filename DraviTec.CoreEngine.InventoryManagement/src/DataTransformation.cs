/*
 * Copies the engine's stored labware and calibration entities into the application's object model,
 * and copies one volume calibration back the other way. Plates, tubes and adapters all send their
 * compatible adapters through ConvertAdapter and their sockets through the private ConvertSocket,
 * so an adapter has the same shape however it is reached. ConvertPlate, ConvertTube,
 * ConvertAdapter and ConvertTipRack return null for a null entity, while the other converters read
 * their argument directly and need a non-null one. The class holds no state, and the QIAcube HT
 * trough lookup reuses ConvertTube with images turned off.
 */
namespace DraviTec.CoreEngine.InventoryManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.ObjectModel.DataTypes;
    using Worktable = Common.ObjectModel.Worktable;
    using EO = ObjectModel.Worktable;

    /// <summary>
    /// Turns the engine's labware entities into the labware the application is sent; null for no
    /// entity (an unknown id).
    /// </summary>
    public static class DataTransformation
    {
        /// <summary>
        /// isPlateImage only decides whether the stored instrument image is copied; every other
        /// field is mapped whatever its value.
        /// </summary>
        public static Worktable.Plate ConvertPlate(EO.Plate plate, bool isPlateImage)
        {
            if (plate == null)
            {
                return null;
            }

            // Scalar fields are copied one to one. The collections are filled afterwards with
            // AddRange, which relies on the new object already having those lists ready.
            Worktable.Plate result = new Worktable.Plate
            {
                PlateId = plate.PlateId,
                Name = plate.Name,
                PartNo = plate.PartNo,
                RalsatraMaterialNumber = plate.RalsatraMaterialNumber,
                Description = plate.Description,
                NeedsAdapter = plate.NeedsAdapter,
                OriginX = plate.OriginX,
                OriginY = plate.OriginY,
                SocketExtensionX = plate.SocketExtensionX,
                SocketExtensionY = plate.SocketExtensionY,
                AllowHeightCalibration = plate.AllowHeightCalibration,
                IsAvailable = plate.IsAvailable,
                IsCurrentlyAvailable = plate.IsCurrentlyAvailable
            };
            // The image entity and its data must both be present. If either is missing, Image is
            // left untouched and no error is raised.
            if (isPlateImage && plate.InstrumentImage != null && plate.InstrumentImage.Image != null)
            {
                result.Image.AddRange(plate.InstrumentImage.Image);
            }

            // The sockets it goes on and the adapters that take it, which the calibration's
            // labware page offers.
            result.CompatibleSockets.AddRange(plate.SocketPlateMappingList.Select(m => ConvertSocket(m.Socket)));
            // Distinct keeps one entry per adapter under the adapters' equality, so an adapter
            // with several segments that all take the plate appears once. The mapping lists are
            // read without null checks and must exist; empty lists just give empty results.
            result.CompatibleAdapter.AddRange(plate.SegmentPlateMappingList.Select(m => m.Segment.Adapter).Distinct().Select(ConvertAdapter));

            // The wells of its layout, each of the plate's container, which the experiment
            // wizard's plate selection offers its samples; rows and columns counted from 1 in
            // the order of the positions' Y and X.
            if (plate.PlateLayout != null && plate.LiquidContainerSpec != null)
            {
                // The distinct Y values, sorted ascending, give the row order. Positions at Y 10,
                // 19, 10, 28 give rows [10, 19, 28], so a well at Y 19 gets Row 2 from IndexOf
                // plus one.
                List<double> rows = plate.PlateLayout.PlatePositionList.Select(p => p.PosY).Distinct().OrderBy(y => y).ToList();
                // The same works for X. IndexOf always finds a position's own X because the list
                // was built from those same positions.
                List<double> columns = plate.PlateLayout.PlatePositionList.Select(p => p.PosX).Distinct().OrderBy(x => x).ToList();
                // There is one well per layout position, in the layout's order, and every well
                // gets the capacity and dead volume of the plate's single container spec. Without
                // a layout or a spec, Wells stays empty.
                result.Wells.AddRange(plate.PlateLayout.PlatePositionList.Select(p => new Worktable.Well
                {
                    Position = new Worktable.Position { Label = p.Label, PosX = p.PosX, PosY = p.PosY, Row = rows.IndexOf(p.PosY) + 1, Column = columns.IndexOf(p.PosX) + 1 },
                    Capacity = (QGVolume)plate.LiquidContainerSpec.Capacity,
                    DeadVolume = (QGVolume)plate.LiquidContainerSpec.DeadVolume
                }));
            }

            return result;
        }

        public static Worktable.Tube ConvertTube(EO.Tube tube, bool showTubeImage)
        {
            if (tube == null)
            {
                return null;
            }

            // Any runs over the availability records. An empty list makes both flags false, and
            // one true record is enough to make a flag true.
            Worktable.Tube result = new Worktable.Tube
            {
                TubeId = tube.TubeId,
                Name = tube.Name,
                PartNo = tube.PartNo,
                RalsatraMaterialNumber = tube.RalsatraMaterialNumber,
                Description = tube.Description,
                IsAvailable = tube.AvailableTubeList.Any(a => a.IsAvailable),
                IsCurrentlyAvailable = tube.AvailableTubeList.Any(a => a.IsCurrentlyAvailable)
            };
            if (showTubeImage && tube.InstrumentImage != null && tube.InstrumentImage.Image != null)
            {
                result.Image.AddRange(tube.InstrumentImage.Image);
            }

            // Adapters are found through the segments that take the tube and are deduplicated as
            // for plates. A tube gets no sockets or wells.
            result.CompatibleAdapter.AddRange(tube.SegmentTubeMappingList.Select(m => m.Segment.Adapter).Distinct().Select(ConvertAdapter));
            return result;
        }

        public static Worktable.Adapter ConvertAdapter(EO.Adapter adapter)
        {
            if (adapter == null)
            {
                return null;
            }

            // The availability flags are derived from the adapter's records in the same way as a
            // tube's.
            Worktable.Adapter result = new Worktable.Adapter
            {
                AdapterId = adapter.AdapterId,
                Name = adapter.Name,
                PartNo = adapter.PartNo,
                Description = adapter.Description,
                OriginX = adapter.OriginX,
                OriginY = adapter.OriginY,
                SocketExtensionX = adapter.SocketExtensionX,
                SocketExtensionY = adapter.SocketExtensionY,
                IsAvailable = adapter.AvailableAdapterList.Any(a => a.IsAvailable),
                IsCurrentlyAvailable = adapter.AvailableAdapterList.Any(a => a.IsCurrentlyAvailable)
            };
            // Each socket mapping becomes one entry with no deduplication, so a socket mapped
            // twice is listed twice. The same holds for a plate's sockets.
            result.CompatibleSockets.AddRange(adapter.SocketAdapterMappingList.Select(m => ConvertSocket(m.Socket)));
            return result;
        }

        private static Worktable.Socket ConvertSocket(EO.Socket socket)
        {
            // There is no null check here: the socket and its Instrument must both be set, since
            // the instrument id is read through it.
            return new Worktable.Socket { Id = socket.Id, Name = socket.Name, InstrumentId = socket.Instrument.Id };
        }

        public static Worktable.TipRack ConvertTipRack(EO.TipRack tipRack)
        {
            if (tipRack == null)
            {
                return null;
            }

            // A rack without a tip gets a null tip id and name and a capacity of 0 instead of
            // failing.
            Worktable.TipRack result = new Worktable.TipRack
            {
                TipRackId = tipRack.TipRackId,
                Name = tipRack.Name,
                TipId = tipRack.Tip == null ? null : tipRack.Tip.TipId,
                TipName = tipRack.Tip == null ? null : tipRack.Tip.Name,
                TipCapacity = tipRack.Tip == null ? 0 : tipRack.Tip.Capacity
            };

            // The tip positions of its layout, which the application marks as holding tips.
            if (tipRack.PlateLayout != null)
            {
                // Only the label and coordinates are copied. Row and Column are not set here,
                // unlike a plate's wells.
                result.PositionList.AddRange(tipRack.PlateLayout.PlatePositionList.Select(p => new Worktable.Position { Label = p.Label, PosX = p.PosX, PosY = p.PosY }));
            }

            return result;
        }

        /// <summary>
        /// The axis counters and service dates of an instrument as the application is sent them.
        /// </summary>
        public static Common.ObjectModel.Calibration.InstrumentSerialNumber ConvertInstrumentSerialNumber(ObjectModel.Calibration.InstrumentSerialNumber stored)
        {
            // The argument is read without a check, so a null stored record throws. Every counter
            // and service date is copied unchanged.
            return new Common.ObjectModel.Calibration.InstrumentSerialNumber
            {
                SerialNumber = stored.SerialNumber,
                WasteBottleVolume = stored.WasteBottleVolume,
                XCounter = stored.XCounter,
                YCounter = stored.YCounter,
                ZCounter = stored.ZCounter,
                PCounter = stored.PCounter,
                PinchValveCounter = stored.PinchValveCounter,
                HEPAFilterLastService = stored.HEPAFilterLastService,
                VacuumFilterLastService = stored.VacuumFilterLastService,
                PipettorHeadLastService = stored.PipettorHeadLastService,
                PinchValveLastService = stored.PinchValveLastService,
                LastConnectedInstrument = stored.LastConnectedInstrument
            };
        }

        public static Common.ObjectModel.Calibration.VolumeCalibration ConvertVolumeCalibration(ObjectModel.Calibration.VolumeCalibration volumeCalibration, string pipettorHeadId)
        {
            // The pipettor head id comes from the caller, not from the stored calibration. A
            // calibration with no instrument attached gets id 0 instead of throwing, and its
            // values are copied into a new list in stored order.
            return new Common.ObjectModel.Calibration.VolumeCalibration
            {
                CalibratedInstrumentId = volumeCalibration.CalibratedInstrument == null ? 0 : volumeCalibration.CalibratedInstrument.Id,
                PipettorHeadId = pipettorHeadId,
                UpdatedOn = volumeCalibration.UpdatedOn,
                VolumeCalibrationValues = volumeCalibration.VolumeCalibrationValues
                    .Select(v => new Common.ObjectModel.Calibration.VolumeCalibrationValue { TargetVolume = v.TargetVolume, PValue = v.PValue }).ToList()
            };
        }

        /// <summary>
        /// The volume calibration the application measured, as the engine stores it.
        /// </summary>
        public static ObjectModel.Calibration.VolumeCalibration ConvertVolumeCalibration(Common.ObjectModel.Calibration.VolumeCalibration volumeCalibration)
        {
            // CalibrationDate takes the same UpdatedOn, so an imported calibration is dated at the
            // application's last update. No instrument is attached here.
            ObjectModel.Calibration.VolumeCalibration result = new ObjectModel.Calibration.VolumeCalibration { UpdatedOn = volumeCalibration.UpdatedOn, CalibrationDate = volumeCalibration.UpdatedOn };
            foreach (Common.ObjectModel.Calibration.VolumeCalibrationValue value in volumeCalibration.VolumeCalibrationValues)
            {
                // The explicit (int) cast converts the application's target volume to the stored
                // integer. Each value points back at the new calibration so the pair stays linked.
                result.VolumeCalibrationValues.Add(new ObjectModel.Calibration.VolumeCalibrationValue { TargetVolume = (int)value.TargetVolume, PValue = value.PValue, VolumeCalibration = result });
            }

            return result;
        }

        public static Worktable.Tip ConvertTip(EO.Tip tip)
        {
            // Only the id and capacity are carried over. Unlike the labware converters, a null tip
            // throws here.
            return new Worktable.Tip { TipId = tip.TipId, Capacity = tip.Capacity };
        }
    }
}
