namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using System.Collections.Generic;

    using NHibernate;

    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.CoreEngine.ObjectModel.Worktable;

    using Ralsatra.ApplicationFramework.Foundation.Data;

    /// <summary>
    /// The ITube repository.
    /// </summary>
    public interface ITubeRepository : IRepository<Tube>, IRepositoryWithTypedId<Tube, int>
    {
        /// <summary>
        /// Fill tubes of labware record based on filter options.
        /// </summary>
        /// <param name="filterOptions">Filter option.</param>
        /// <returns>labware record.</returns>
        IList<Tube> FillTubeForLabwareManager(LabwareManagerFilterOption filterOptions);

        /// <summary>
        /// Fill tubes of labware record based on filter options.
        /// </summary>
        /// <param name="filterOptions">Filter option.</param>
        /// <returns>labware record.</returns>
        IList<Tube> FillTubeForLabwareBrowser(LabwareBrowserFilterOption filterOptions);

        /// <summary>
        /// Fill the labware type and material columns of labware record.
        /// </summary>
        /// <param name="instrumentName">Instrument on which GUI is working.</param>
        /// <returns>Return filter option.</returns>
        LabwareManagerFilterValues FillFilterValuesForLabwareManager(string instrumentName);

        /// <summary>
        /// Get capacity for the tube.
        /// </summary>
        /// <param name="tubeId">Unique ID of the tube.</param>
        /// <returns>Volume capacity of the tube.</returns>
        QGVolume GetTubeCapacity(string tubeId);

        /// <summary>
        /// Fill available tube by combining tube data, tube location and available tube table.
        /// </summary>
        /// <param name="instrumentName">Instrument on which GUI is working.</param>
        /// <returns>Available tube albel.</returns>
        IList<LabwareAvailability> FillAvailableTubeForLabwareManager(string instrumentName);

        /// <summary>
        /// Save or update the available tubes.
        /// </summary>
        /// <param name="labwareList">List of available tubes.</param>
        /// <returns>True or false.</returns>
        bool SaveAvailableTube(IList<LabwareAvailability> labwareList);

        /// <summary>
        /// Get the tube from the db based on the tube id and ralsatra material number.
        /// </summary>
        /// <param name="tubeId">
        /// The tube id.
        /// </param>
        /// <param name="ralsatraMaterialNumber">
        /// The ralsatra material number.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber);
    }
}
