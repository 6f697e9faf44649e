namespace DraviTec.CoreEngine.InventoryManagement
{
    using System.Collections.Generic;
    using System.Linq;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;

    /// <summary>
    /// The run-time part of the inventory: what happens to the liquids on the run's worktable.
    /// </summary>
    public partial class InventoryManager
    {
        /// <summary>
        /// The first tip rack position on the run's worktable (on the socket, when one is named)
        /// that still holds a tip of the capacity.
        /// </summary>
        public WellIdentifier GetCleanTipPosition(QGVolume capacity, string socketName = null)
        {
            foreach (WorktableSocket socket in GetSockets())
            {
                TipRack tipRack = socket.SocketContent as TipRack;
                if (tipRack == null || tipRack.TipCapacity != capacity.Value || (socketName != null && socket.SocketName != socketName))
                {
                    continue;
                }

                Position position = tipRack.PositionList.FirstOrDefault(p => p.IsTipAvailable);
                if (position != null)
                {
                    return new WellIdentifier { SocketName = socket.SocketName, TipRackId = tipRack.TipRackId, PositionLabel = position.Label };
                }
            }

            throw new RunOutOfTipsException();
        }

        /// <summary>
        /// Marks the tip at the position as taken.
        /// </summary>
        public void MakeTipUnavailableInInventory(WellIdentifier wellIdentifier)
        {
            TipRack tipRack = GetSockets().Where(s => s.SocketName == wellIdentifier.SocketName).Select(s => s.SocketContent).OfType<TipRack>().FirstOrDefault();
            if (tipRack != null)
            {
                foreach (Position position in tipRack.PositionList.Where(p => p.Label == wellIdentifier.PositionLabel))
                {
                    position.IsTipAvailable = false;
                }
            }
        }

        /// <summary>
        /// The wells of the run's worktable that hold the liquid, with the volume each holds.
        /// </summary>
        public Dictionary<WellIdentifier, QGVolume> GetWellIdentifierForLiquid(string liquidId)
        {
            return GetLiquidContainers().Where(c => c.Value.Liquid != null && c.Value.Liquid.LiquidID == liquidId)
                .ToDictionary(c => c.Key, c => c.Value.Liquid.Volume);
        }

        /// <summary>
        /// The wells of the run's worktable that hold at least the volume of the liquid.
        /// </summary>
        public Dictionary<WellIdentifier, QGVolume> GetWellIdentifierForLiquidWithVolume(Liquid liquid, QGVolume volume)
        {
            return GetWellIdentifierForLiquid(liquid.LiquidID).Where(w => w.Value.Value >= volume.Value)
                .ToDictionary(w => w.Key, w => w.Value);
        }

        /// <summary>
        /// Adds the volume (taken out when negative) to the liquid of the well; an empty well
        /// gets a liquid of that volume.
        /// </summary>
        public void UpdateLiquidVolumeDelta(QGVolume deltaVolume, WellIdentifier well)
        {
            LiquidContainer container = GetLiquidContainerFromWellIdentifier(well);
            if (container.Liquid == null)
            {
                container.Liquid = new Liquid();
            }

            container.Liquid.Volume = container.Liquid.Volume + deltaVolume;
            UpdateLiquidMap();
        }

        /// <summary>
        /// A well that has no liquid of its own yet takes the liquid dispensed into it: its id,
        /// name, type and concentration.
        /// </summary>
        public void UpdateLiquidConcentration(WellIdentifier destinationLiquidWell, Liquid sourceLiquid)
        {
            Liquid destination = GetLiquidContainerFromWellIdentifier(destinationLiquidWell).Liquid;
            if (sourceLiquid != null && string.IsNullOrEmpty(destination.LiquidID))
            {
                destination.LiquidID = sourceLiquid.LiquidID;
                destination.Name = sourceLiquid.Name;
                destination.LiquidTypeSymbolName = sourceLiquid.LiquidTypeSymbolName;
                destination.Concentration = sourceLiquid.Concentration;
                UpdateLiquidMap();
            }
        }

        /// <summary>
        /// Adds the notifications of the liquid (what happened to it) to the liquid of each well
        /// named, on the run's worktable the application is shown.
        /// </summary>
        public void ReportLiquidStateForBothInstrument(LiquidInformation liquidInfo, bool entireColumnQCHT = true)
        {
            foreach (WellIdentifier wellIdentifier in liquidInfo.WellIdentifierList)
            {
                LiquidContainer container = GetLiquidContainerFromWellIdentifier(wellIdentifier);
                if (container != null && container.Liquid != null)
                {
                    container.Liquid.NotificationList.AddRange(liquidInfo.Liquid.NotificationList);
                }
            }
        }

        /// <summary>
        /// Takes the liquid level the level sensor found in the well: the well now holds the volume
        /// that fills it up to that level.
        /// </summary>
        public void UpdateLiquidLevel(double newLiquidLevel, WellIdentifier well)
        {
            UpdateLiquidVolume(GetVolumeForDetectedLiquidLevel(newLiquidLevel, well), well);
        }

        /// <summary>
        /// Sets the volume of the liquid of the well; an empty well gets a liquid of that volume.
        /// </summary>
        public void UpdateLiquidVolume(QGVolume newVolume, WellIdentifier well)
        {
            LiquidContainer container = GetLiquidContainerFromWellIdentifier(well);
            if (container.Liquid == null)
            {
                container.Liquid = new Liquid();
            }

            container.Liquid.Volume = newVolume;
            UpdateLiquidMap();
        }

        /// <summary>
        /// The volume that fills the well up to the liquid level. The level is a Z position (Z grows
        /// downward) without the tip, as the height calibration of the well's bottom is; the height
        /// of the liquid in percent of the container's full height gives the percent of its capacity
        /// through the container's volume profile, linear between its points.
        /// </summary>
        public QGVolume GetVolumeForDetectedLiquidLevel(double liquidLevel, WellIdentifier wellIdentifier)
        {
            DraviTec.CoreEngine.ObjectModel.Worktable.LiquidContainerSpec spec = GetLiquidContainerSpec(wellIdentifier);
            double liquidHeight = GetZHeightCalibration(wellIdentifier) - liquidLevel;
            if (liquidHeight <= 0 || spec.AbsHeightAt100Percent <= 0)
            {
                return 0;
            }

            double heightPercent = liquidHeight / spec.AbsHeightAt100Percent * 100;
            double lowerHeight = 0;
            double lowerVolume = 0;
            double volumePercent = heightPercent;
            foreach (DraviTec.CoreEngine.ObjectModel.Worktable.VolumeProfileBase point in spec.VolumeProfileBaseList.OrderBy(p => p.HeightPercent))
            {
                if (heightPercent <= point.HeightPercent)
                {
                    volumePercent = point.HeightPercent == lowerHeight ? point.VolumePercent
                        : lowerVolume + ((heightPercent - lowerHeight) * (point.VolumePercent - lowerVolume) / (point.HeightPercent - lowerHeight));
                    break;
                }

                lowerHeight = point.HeightPercent;
                lowerVolume = point.VolumePercent;
                volumePercent = lowerVolume + (heightPercent - lowerHeight);
            }

            return volumePercent / 100 * spec.Capacity;
        }

        /// <summary>
        /// Gives every liquid on the filter plates and the output plates the state, notes what
        /// happened to it (the exception and what the user chose) and reports it to the application.
        /// </summary>
        public void UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(LiquidState liquidState, DraviTecException exception, StatusMessage usersChoice)
        {
            UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(liquidState, exception, usersChoice, null);
        }

        /// <summary>
        /// As the overload without a socket, for the filter plate on the socket named (every filter
        /// plate when none is named) and the output plates.
        /// </summary>
        public void UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(LiquidState liquidState, DraviTecException exception, StatusMessage usersChoice, string socketName)
        {
            List<string> sockets = GetSockets().Where(s => IsOutputPlateSocket(s) || (IsFilterPlateSocket(s) && (socketName == null || s.SocketName == socketName)))
                .Select(s => s.SocketName).ToList();
            foreach (KeyValuePair<WellIdentifier, LiquidContainer> container in GetLiquidContainers().Where(c => sockets.Contains(c.Key.SocketName) && c.Value.Liquid != null).ToList())
            {
                Liquid liquid = container.Value.Liquid;
                liquid.State = liquidState;
                liquid.NotificationList.Add(new Notification(new ExceptionForLiquid { Exception = exception.GetType().Name, LiquidId = liquid.LiquidID, AffectedWell = container.Key, SocketName = container.Key.SocketName, PlateId = container.Key.PlateId }, usersChoice));
                MonitoringManager.ReportLiquidState(new LiquidInformation(liquid, container.Key));
            }
        }

        private static bool IsFilterPlateSocket(WorktableSocket socket)
        {
            return socket.SocketType == SocketType.Filter || socket.SocketType == SocketType.FilterOutputPlate;
        }

        private static bool IsOutputPlateSocket(WorktableSocket socket)
        {
            return socket.SocketType == SocketType.OutputPlate || socket.SocketType == SocketType.FilterOutput;
        }
    }
}
