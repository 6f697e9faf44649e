// Members of IRuntimeInventory not implemented here: each throws NotSupportedException (the README says which and why).
namespace DraviTec.CoreEngine.InventoryManagement
{
    using System;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;

    public partial class InventoryManager
    {
        public WorktableSocket SocketOfOutputPlate
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Getting this map throws. The map this class does fill is Inventory.LiquidMap, which
        /// UpdateLiquidMap rebuilds from the run's worktable after each volume or concentration
        /// change.
        /// </summary>
        public Dictionary<WellIdentifier, LiquidContainer> GlobalLiquidMap
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Nothing changes here. UpdateLiquidVolumeDelta and UpdateLiquidVolume are the members
        /// that change a well's liquid volume, and they give an empty well a new Liquid first.
        /// </summary>
        public void AddLiquidToWell(double liquidId, WellIdentifier well, QGVolume volume)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The conversion this class has runs the other way: GetVolumeForDetectedLiquidLevel turns
        /// a sensed Z level into a volume through the container's volume profile.
        /// </summary>
        public double GetCalculatedLiquidLevel(WellIdentifier well)
        {
            throw new NotSupportedException();
        }

        public double GetCalculatedLiquidLevelAfterVolumeDelta(WellIdentifier well, QGVolume volumeDelta)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// It returns nothing. UpdateLiquidConcentration copies a source liquid's id, name, type
        /// and concentration into a well whose liquid has no id yet.
        /// </summary>
        public void GetLiquidConcentration(WellIdentifier well)
        {
            throw new NotSupportedException();
        }

        public Position2D GetParkedTipPosition(Liquid[] contaminationList)
        {
            throw new NotSupportedException();
        }

        public List<Liquid> GetWellIngredients(WellIdentifier well)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This and every parking call below it, through MakeParkedTipsUnavailable, throw. Tip use
        /// on the run's worktable is recorded through Position.IsTipAvailable.
        /// </summary>
        public void ParkCurrentTip()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A single clean tip of a capacity comes from GetCleanTipPosition. It throws
        /// RunOutOfTipsException when no matching rack has a free position.
        /// </summary>
        public List<WellIdentifier> GetRefillTipPosition(QGVolume capacity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The opposite direction is MakeTipUnavailableInInventory, which clears IsTipAvailable at
        /// the one labelled position on the named socket.
        /// </summary>
        public WellIdentifier MakeTipsAvailableInInventory(List<WellIdentifier> wellIdentifiers)
        {
            throw new NotSupportedException();
        }

        public WellIdentifier GetTipPositionThatWasParkedWithLiquidId(string liquidId)
        {
            throw new NotSupportedException();
        }

        public void AddParkedTips(string liquidId, WellIdentifier well)
        {
            throw new NotSupportedException();
        }

        public void RemoveParkedTips(string liquidId)
        {
            throw new NotSupportedException();
        }

        public void RemoveParkedTipFromPosition(WellIdentifier wellIdentifier)
        {
            throw new NotSupportedException();
        }

        public void MakeParkedTipsUnavailable()
        {
            throw new NotSupportedException();
        }

        public Dictionary<WellIdentifier, LiquidContainer> GetLiquidMapForConcentration()
        {
            throw new NotSupportedException();
        }

        public WorktableSocket GetCurrentSocketOfFilterPlate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This and both socket-exception overloads below throw.
        /// UpdateAndNotifyLiquidStateOfFilterAndOutputPlate sets the state of each liquid on the
        /// chosen filter plates and on every output plate, and reports each one to
        /// MonitoringManager.
        /// </summary>
        public void UpdateAndNotifyLiquidStateOfSingleWellOnFilterAndOutputPlate( LiquidContainer well, LiquidState liquidState, DraviTecException exception, Notification notification)
        {
            throw new NotSupportedException();
        }

        public void UpdateAndNotifySocketExceptionOnFilterAndOutputPlate(LiquidState liquidState, DraviTecException exception, Notification notification)
        {
            throw new NotSupportedException();
        }

        public void UpdateAndNotifySocketExceptionOnFilterAndOutputPlate(LiquidState liquidState, DraviTecException exception, Notification notification, string socketName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// It throws before any liquid state on an output plate is changed.
        /// </summary>
        public void FinalizeLiquidStatesOnOutputPlate()
        {
            throw new NotSupportedException();
        }
    }
}
