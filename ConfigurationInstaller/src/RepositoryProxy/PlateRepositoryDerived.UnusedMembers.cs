/*
 * Supplies the plate repository operations that the installer never calls. Every member throws
 * NotImplementedException as its only statement, whatever its arguments, so no database is read or
 * written and nothing is returned. A caller that reaches one of these gets an exception rather
 * than an empty list, false or null.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace ConfigurationInstaller.RepositoryProxy
{
    /// <summary>
    /// The IPlateRepository members that the installer does not use. As in the proxy, they are
    /// handled by the engine's own repository and are not implemented here.
    /// </summary>
    public partial class PlateRepositoryDerived
    {
        #region Handled DB Context Methods

        /// <summary>
        /// The manager and browser pairs each throw, so no plate lists or filter values are built
        /// for either view. FillFilterValuesForLabwareManager has the same signature as the adapter
        /// repository's member of that name and behaves the same way.
        /// </summary>
        public IList<Plate> FillPlateForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        public IList<Plate> FillPlateForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        public LabwareBrowserFilterValues FillFilterValuesForLabwareBrowser(string instrumentName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Neither well position look-up uses its Instrument argument, which is the engine class
        /// named by the alias above.
        /// </summary>
        public Position2D GetWellPositionFromPlate(WellIdentifier wellIdentifier, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        public Position2D GetWellPositionFromTipRack(WellIdentifier wellIdentifier, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        public LiquidContainerSpec GetLiquidContainerSpec(string plateId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The socket and accessory checks give no bool at all, so treat the exception as a missing
        /// answer, not as unsuitable labware.
        /// </summary>
        public bool IsPlateSuitableForSocket(string plateId, string socketName, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        public IList<Tip> FillAllAvailableTipTypes()
        {
            throw new NotImplementedException();
        }

        public bool IsPlateSuitableForAccessory(string plateId, string accessoryId)
        {
            throw new NotImplementedException();
        }

        public bool IsTipRackSuitableForSocket(string tipRackId, string socketName)
        {
            throw new NotImplementedException();
        }

        public IList<LabwareAvailability> FillAvailablePlateForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// SaveAvailablePlate stores nothing, since it throws before the list is read.
        /// </summary>
        public bool SaveAvailablePlate(IList<LabwareAvailability> labwareList)
        {
            throw new NotImplementedException();
        }

        public TipRack GetSuitableTipRackForTip(string tipId)
        {
            throw new NotImplementedException();
        }

        public Plate GetPlateFromDB(string plateId)
        {
            throw new NotImplementedException();
        }

        public TipRack GetTipRackFromDB(string tipRackId)
        {
            throw new NotImplementedException();
        }

        public IList<SocketTipRackMapping> GetSocketTipRackMappingList()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No image bytes are produced, and the method throws before the filter option or labware
        /// id is looked at, so a null filterOption does not change the outcome.
        /// </summary>
        public byte[] FillLabwareImage(FilterOption filterOption, string labwareId)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
