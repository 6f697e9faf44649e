/*
 * Declares the WCF contract for labware work on the engine. It joins the members listed here with
 * those of ILabwareManagement and the channel control of ICommunicationObject, so one client proxy
 * serves all three.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Labware operations of the engine: the labware library, labware availability and the
    /// waste bottle (with the look-ups of <see cref="ILabwareManagement"/>).
    /// </summary>
    [ServiceContract]
    public interface ICoreEngineLabwareManagementProxy : ILabwareManagement, ICommunicationObject
    {
        [OperationContract]
        void EmptyWasteBottle();

        [OperationContract]
        LabwareManagerFilterValues FetchFilterValuesForLabwareManager(FilterOption filterOptions);

        [OperationContract]
        List<Position> GetAdapterPositions(string adapterId);

        [OperationContract]
        List<AdapterCombination> GetAdapterTroughCombinationsForQIAcubeHT(string socketName);

        [OperationContract]
        IList<Adapter> GetAllAdapterForLabwareManager(LabwareManagerFilterOption filterOptions);

        [OperationContract]
        IList<TipRack> GetAllTipRacksFromDBForConnectedInstrument();

        [OperationContract]
        IList<Tube> GetAllTubeForLabwareManager(LabwareManagerFilterOption filterOptions, bool showTubeImage);

        [OperationContract]
        IList<LabwareAvailability> GetAvailableLabware(FilterOption labwareType);

        [OperationContract]
        Plate GetPlateFromDB(string plateId);

        [OperationContract]
        TipRack GetTipRackFromDB(string tipRackId);

        [OperationContract]
        TipRack GetTipRackForTipCapacity(DraviTec.Common.ObjectModel.DataTypes.QGVolume tipCapacity);

        /// <summary>
        /// A tube is looked up by two keys, its tube id and its material number, rather than by
        /// tube id alone.
        /// </summary>
        [OperationContract]
        Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber);

        [OperationContract]
        WasteBottle GetWasteBottle();

        [OperationContract]
        List<Position> GetXYCalibrationPosition(string plateId, string tubeId, string adapterId, string tipRackId);

        /// <summary>
        /// The filter option travels with the list, so this one operation saves availability for
        /// any labware type, matching the type argument that GetAvailableLabware takes.
        /// </summary>
        [OperationContract]
        bool SaveLabwareAvailability(IList<LabwareAvailability> labwareList, FilterOption filterOption);
    }
}
