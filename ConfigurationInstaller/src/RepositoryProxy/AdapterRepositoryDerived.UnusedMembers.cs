/*
 * Supplies the adapter repository operations that the installer never calls. Every member throws
 * NotImplementedException as its only statement, before any argument is looked at, so null or
 * empty ids change nothing and no database is read or written. A call here ends in an exception,
 * never in an empty list, false or null.
 */
using System;
using System.Collections.Generic;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace ConfigurationInstaller.RepositoryProxy
{
    /// <summary>
    /// The IAdapterRepository members that the installer does not use. As in the proxy, they are
    /// handled by the engine's own repository and are not implemented here.
    /// </summary>
    public partial class AdapterRepositoryDerived
    {
        #region Handled DB Context Methods

        /// <summary>
        /// Both labware manager members throw instead of returning an empty list or empty filter
        /// values, so anything bound to them gets an exception, not a blank result.
        /// </summary>
        public IList<Adapter> FillAdapterForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            throw new NotImplementedException();
        }

        public LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The Instrument parameter is the serializable engine class chosen by the alias above, and
        /// no position is computed from it.
        /// </summary>
        public Position2D GetWellPositionFromAdapter(WellIdentifier wellIdentifier, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// AddNewTube in MainWindowViewModel does not call these look-ups; it matches volume
        /// profiles to a spec by filtering pLeVolumeProfileBaseList on the incoming spec Id.
        /// </summary>
        public LiquidContainerSpec GetLiquidContainerSpec(string tubeId)
        {
            throw new NotImplementedException();
        }

        public IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The four suitability checks, and IsTubeExist below, never return a value, so an
        /// exception here means no answer was given and must not be read as unsuitable or absent.
        /// </summary>
        public bool IsAdapterSuitableForSocket(string adapterIdArgs, string socketNameArgs, Instrument instrument)
        {
            throw new NotImplementedException();
        }

        public bool IsPlateSuitableForAdapter(string adapterIdArgs, string plateIdArgs)
        {
            throw new NotImplementedException();
        }

        public bool IsAccessorySuitableForSocket(string accessoryId, string socketName)
        {
            throw new NotImplementedException();
        }

        public bool IsAdapterSuitableForAccessory(string adapterId, string accessoryId)
        {
            throw new NotImplementedException();
        }

        public bool IsTubeExist(string tubeId)
        {
            throw new NotImplementedException();
        }

        public bool IsTubeSuitableForPosition(string tubeId, string adapterId, string positionLabel)
        {
            throw new NotImplementedException();
        }

        public IList<LabwareAvailability> FillAvailableAdapterForLabwareManager(string instrumentName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Nothing is saved, because the exception comes before the list is read, so the bool
        /// result is never produced.
        /// </summary>
        public bool SaveAvailableAdapter(IList<LabwareAvailability> labwareList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// None of the FromDB look-ups loads a row, and the parameterless GetAccessoryFromDB
        /// overload throws just like the one that takes an accessory id.
        /// </summary>
        public Adapter GetAdapterFromDB(string adapterId)
        {
            throw new NotImplementedException();
        }

        public Accessory GetAccessoryFromDB(string accessoryId)
        {
            throw new NotImplementedException();
        }

        public Accessory GetAccessoryFromDB()
        {
            throw new NotImplementedException();
        }

        public Socket GetSocketFromDB(string socketName, int instrumentType)
        {
            throw new NotImplementedException();
        }

        public Segment GetSegmentFromDB(int segmentId, string adapterId)
        {
            throw new NotImplementedException();
        }

        public Tip GetTipFromDB(string tipId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each file fetch throws before any CoreEngineSupportFile is built, and FetchLogFile
        /// yields no list at all, not even an empty one.
        /// </summary>
        public CoreEngineSupportFile FetchLabwareLibraryFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchRunscriptFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchWorktableFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchCoreEngineConfigurationFile()
        {
            throw new NotImplementedException();
        }

        public CoreEngineSupportFile FetchInstrumentConstantFile(string instrument)
        {
            throw new NotImplementedException();
        }

        public List<CoreEngineSupportFile> FetchLogFile()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
