using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Instrument = DraviTec.Common.Infrastructure.Instrument;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.Infrastructure;
using Ralsatra.ApplicationFramework.Foundation.Data;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Interface for all user-defined Plate-related domain repositories.
    /// Plate repositories serve the <see cref="Plate" /> objects to the application.
    /// </summary>
    public interface IPlateRepository : IRepository<Plate>, IRepositoryWithTypedId<Plate, int>, IRepository
    {
        /// <summary>
        /// Fills the Plate for LabwareManager user-control
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns>List of labwares</returns>
        IList<Plate> FillPlateForLabwareManager(LabwareManagerFilterOption filterOptions);

        /// <summary>
        /// Fills the unique filter fields for LabwareManager user-control for the selected instrument name.
        /// </summary>
        /// <param name="instrumentName">The name of the Instrument.</param>
        /// <returns>LabwareManagerFilterValues type value containing the list of distinct plate SocketSpec, tip Volume, diluent and binding buffer.</returns>
        LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName);

        /// <summary>
        /// Fills the Plate for LabwareBrowser user-control
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns>List of labwares</returns>
        IList<Plate> FillPlateForLabwareBrowser(LabwareBrowserFilterOption filterOptions);

        /// <summary>
        /// Fills the unique filter fields for LabwareBrowser user-control
        /// </summary>
        /// <param name="instrumentName">The name of the Instrument.</param>
        /// <returns>LabwareBrowserFilterValues type value containing the list of distinct plateType, tip Volume and kits.</returns>
        LabwareBrowserFilterValues FillFilterValuesForLabwareBrowser(string instrumentName);

        /// <summary>
        /// Gets the well position from plate.
        /// </summary>
        /// <param name="wellIdentifier">The well identifier.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns>2 dimensional position of the well.</returns>
        Position2D GetWellPositionFromPlate(WellIdentifier wellIdentifier, Instrument instrument);

        /// <summary>
        /// Gets the well position from tip rack.
        /// </summary>
        /// <param name="wellIdentifier">The well identifier.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns>2 dimensional position of the well.</returns>
        Position2D GetWellPositionFromTipRack(WellIdentifier wellIdentifier, Instrument instrument);

        /// <summary>
        /// Gets liquid container specification.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <returns>LiquidContainerSpec for the plateID.</returns>
        LiquidContainerSpec GetLiquidContainerSpec(string plateId);

        /// <summary>
        /// Gets the volume profile base list.
        /// </summary>
        /// <param name="liquidContainerSpecId">The liquid container specification id.</param>
        /// <returns>List of volume profile base.</returns>
        IList<VolumeProfileBase> GetVolumeProfileBaseList(int liquidContainerSpecId);

        /// <summary>
        /// Returns whether given Plate Type is suitable for the given Socket
        /// </summary>
        /// <param name="plateId">plate Id</param>
        /// <param name="socketName">Name of the socket.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns>True if suitable. False otherwise.</returns>
        bool IsPlateSuitableForSocket(string plateId, string socketName, Instrument instrument);

        /// <summary>
        /// Fills the available Tip types
        /// </summary>
        /// <returns>List of all distinct tips.</returns>
        IList<Tip> FillAllAvailableTipTypes();

        /// <summary>
        /// Determines whether [is plate suitable for accessory] [the specified plate type].
        /// </summary>
        /// <param name="plateId">plate Id</param>
        /// <param name="accessoryId">The accessory Id.</param>
        /// <returns>
        /// 	<c>true</c> if [is plate suitable for accessory] [the specified plate type]; otherwise, <c>false</c>.
        /// </returns>
        bool IsPlateSuitableForAccessory(string plateId, string accessoryId);

        /// <summary>
        /// Determines whether tip suitable for socket.
        /// </summary>
        /// <param name="tipRackId">The tip rack id.</param>
        /// <param name="socketName">Name of the socket.</param>
        /// <returns>True if tip suitable, False if otherwise.</returns>
        bool IsTipRackSuitableForSocket(string tipRackId, string socketName);

        /// <summary>
        /// Fills the available plate for labware manager.
        /// </summary>
        /// <param name="instrumentName">Name of the instrument.</param>
        /// <returns>List of labwares.</returns>
        IList<LabwareAvailability> FillAvailablePlateForLabwareManager(string instrumentName);

        /// <summary>
        /// Saves the available plate.
        /// </summary>
        /// <param name="labwareList">The labware list.</param>
        /// <returns>True if save successful. False otherwise.</returns>
        bool SaveAvailablePlate(IList<LabwareAvailability> labwareList);

        /// <summary>
        /// Gets the suitable tip rack id for the given tip id
        /// </summary>
        /// <param name="tipId">The tip id.</param>
        /// <returns>Id of the tip rack for the given tip.</returns>
        TipRack GetSuitableTipRackForTip(string tipId);

        /// <summary>
        /// Gets the plate from DB for the given plate id.
        /// </summary>
        /// <param name="plateId">Id of the plate.</param>
        /// <returns>Plate object for the given id.</returns>
        Plate GetPlateFromDB(string plateId);

        /// <summary>
        /// Gets the tip rack from DB for the given tipRackId.
        /// </summary>
        /// <param name="tipRackId">The tip rack id.</param>
        /// <returns>TipRack object.</returns>
        TipRack GetTipRackFromDB(string tipRackId);

        /// <summary>
        /// Gets the socket tip rack mapping list.
        /// </summary>
        /// <returns>List of SocketTipRackMapping</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "nk: Require method.")]
        IList<SocketTipRackMapping> GetSocketTipRackMappingList();

        /// <summary>
        /// Fills the labware image for Labware Manager User-Control
        /// </summary>
        /// <param name="filterOption">The filter option.</param>
        /// <param name="labwareId">The labware id.</param>
        /// <returns>byte[] value having the labware image data</returns>
        byte[] FillLabwareImage(FilterOption filterOption, string labwareId);
    }
}
