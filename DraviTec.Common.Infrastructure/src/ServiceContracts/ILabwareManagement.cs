using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// The labware look-ups of the engine's labware management that the application plug-ins
    /// reach through the labware management proxy.
    /// </summary>
    [ServiceContract]
    public interface ILabwareManagement
    {
        [OperationContract]
        Adapter GetAdapterFromDB(string adapterId);

        [OperationContract]
        IList<Plate> GetAllPlateForLabwareManager(LabwareManagerFilterOption filterOptions, bool isPlateImage);

        [OperationContract]
        bool IsLabwareAvailable();
    }
}
