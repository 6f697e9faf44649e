using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Repository interface of Adapter.
    /// </summary>
    public interface IAdapterRepository : Ralsatra.ApplicationFramework.Foundation.Data.IRepository<Adapter>, Ralsatra.ApplicationFramework.Foundation.Data.IRepositoryWithTypedId<Adapter, int>, Ralsatra.ApplicationFramework.Foundation.Data.IRepository
    {
        /// <summary>
        /// Fills the adapter for labware manager.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns>Adapter objects.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "kl:Require method, not property.")]
        IList<Adapter> FillAdapterForLabwareManager(LabwareManagerFilterOption filterOptions);

        /// <summary>
        /// Fills the filter entities for labware manager.
        /// </summary>
        /// <param name="instrumentName">The Instrument Name.</param>
        /// <returns><see cref="LabwareManagerFilterValues"/> values.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "kl:Require method, not property.")]
        LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName);

        /// <summary>
        /// Get Well position from adapter depending upon the row and column.
        /// </summary>
        /// <param name="wellIdentifier">WellIdentifier</param>
        /// <param name="instrument">Instrument</param>
        /// <returns>Get Well position from adapter</returns>
        Position2D GetWellPositionFromAdapter(WellIdentifier wellIdentifier, Instrument instrument);

        /// <summary>
        /// Get liquid container spec from data base for tube id specified.
        /// </summary>
        /// <returns>Liquid container spec.</returns>
        LiquidContainerSpec GetLiquidContainerSpec(string tubeId);

        /// <summary>
        /// Gets the volume profile base list.
        /// </summary>
        /// <param name="liquidContainerSpecId">Liquid container spec id.</param>
        /// <returns>List of volume profile.</returns>
        IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId);

        /// <summary>
        /// Checks if the adapter is suitable for socket.
        /// </summary>
        /// <param name="adapterIdArgs">The adapter id args.</param>
        /// <param name="socketNameArgs">The socket name args.</param>
        /// <param name="instrument">Instrument.</param>
        /// <returns>True if suitable.</returns>
        bool IsAdapterSuitableForSocket(string adapterIdArgs, string socketNameArgs, Instrument instrument);

        /// <summary>
        /// Check if the plate is suitable on adapter.
        /// </summary>
        /// <param name="adapterIdArgs">Adapter args.</param>
        /// <param name="plateIdArgs">Plate args.</param>
        /// <returns>Is plate suitable for adapter?</returns>
        bool IsPlateSuitableForAdapter(string adapterIdArgs, string plateIdArgs);

        /// <summary>
        /// check wheather it is suitable for socket 
        /// </summary>
        /// <param name="accessoryId">accessoryId</param>
        /// <param name="socketName">socketName</param>
        /// <returns>true if suitable</returns>
        bool IsAccessorySuitableForSocket(string accessoryId, string socketName);
        /// <summary>
        /// check wheather it is suitable for accessory 
        /// </summary>
        /// <param name="adapterId">adapterId</param>
        /// <param name="accessoryId">accessoryId</param>
        /// <returns>true if suitable</returns>
        bool IsAdapterSuitableForAccessory(string adapterId, string accessoryId);
        /// <summary>
        /// check if the tube exist in db
        /// </summary>
        /// <param name="tubeId">tubeId</param>
        /// <returns>true if tube is exist</returns>
        bool IsTubeExist(string tubeId);
        /// <summary>
        /// check wheather tube suitbale for adapter position
        /// </summary>
        /// <param name="tubeId">tubeId</param>
        /// <param name="adapterId">adapterId</param>
        /// <param name="positionLabel">positionLabel</param>
        /// <returns>true if suitable</returns>
        bool IsTubeSuitableForPosition(string tubeId, string adapterId, string positionLabel);
        /// <summary>
        /// SaveAvailableAdapter method
        /// </summary>
        /// <param name="labwareList">labwareList</param>
        bool SaveAvailableAdapter(IList<LabwareAvailability> labwareList);
        /// <summary>
        /// FillAvailableAdapterForLabwareManager method
        /// </summary>
        /// <param name="instrumentName">instrumentName</param>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "kl:Require method, not property.")]
        IList<LabwareAvailability> FillAvailableAdapterForLabwareManager(string instrumentName);

        /// <summary>
        /// Get Adapter from database
        /// </summary>
        /// <param name="adapterId">adapterId</param>
        /// <returns>adapter entity</returns>
        Adapter GetAdapterFromDB(string adapterId);

        /// <summary>
        /// Get accessory from database
        /// </summary>
        /// <param name="accessoryId">accessoryId</param>
        /// <returns>Accessory entity</returns>
        Accessory GetAccessoryFromDB(string accessoryId);

        /// <summary>
        /// Get accessory from database
        /// </summary>
        /// <returns>Accessory entity</returns>
        Accessory GetAccessoryFromDB();

        /// <summary>
        /// Get Socket from database
        /// </summary>
        /// <param name="socketName">socketName</param>
        /// <param name="instrumentType">instrumentType</param>
        /// <returns> Socket object</returns>
        Socket GetSocketFromDB(string socketName, int instrumentType);

        /// <summary>
        /// Get Segment from database
        /// </summary>
        /// <param name="segmentId">segmentId</param>
        /// <param name="adapterId">adapterId</param>
        /// <returns>segment object</returns>
        Segment GetSegmentFromDB(int segmentId, string adapterId);

        /// <summary>
        /// Get tip from database
        /// </summary>
        /// <param name="tipId">tipId</param>
        /// <returns>tip object</returns>
        Tip GetTipFromDB(string tipId);

        /// <summary>
        /// Fetch adapter categories from adapter category
        /// </summary>
        /// <returns>Category list</returns>
        IList<Category> FillAdapterCategory();

        /// <summary>
        /// Method to fetch LabwareLibrary from db
        /// </summary>
        /// <returns>
        /// Fetch labware library details
        /// </returns>
        CoreEngineSupportFile FetchLabwareLibraryFile();

        /// <summary>
        /// Method to fetch RunScript from db
        /// </summary>
        /// <returns>
        /// Fetch labware library details
        /// </returns>
        CoreEngineSupportFile FetchRunscriptFile();

        /// <summary>
        /// Method to fetch worktable from the db
        /// </summary>
        /// <returns>
        /// the worktable details
        /// </returns>
        CoreEngineSupportFile FetchWorktableFile();

        /// <summary>
        /// Method to fetch CEConfiguration from db
        /// </summary>
        /// <returns>
        /// the configuration file details
        /// </returns>
        CoreEngineSupportFile FetchCoreEngineConfigurationFile();

        /// <summary>
        /// Method to fetch InstrumentConstant from db
        /// </summary>
        /// <returns>
        /// the ic file
        /// </returns>
        CoreEngineSupportFile FetchInstrumentConstantFile(string instrument);

        /// <summary>
        /// Method to fetch Log from db
        /// </summary>
        /// <returns>
        /// the log file details
        /// </returns>
        List<CoreEngineSupportFile> FetchLogFile();
    }

}
