using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Run control operations of the engine: the worktable the next run or calibration uses,
    /// and stopping a run.
    /// </summary>
    [ServiceContract]
    public interface ICoreEngineRunControlProxy : IRunControl, ICommunicationObject
    {
        [OperationContract]
        void UpdateWorkTableWithCalibrationItem(CalibrationWorkList calibrationWorkListItem);

        [OperationContract]
        WorktableSetup GetWorktableSetupFromLastRun();

        [OperationContract]
        void StopRun();

        [OperationContract]
        void UpdateWorkTableWithSocket(WorktableSocket workTableSocket);

        [OperationContract]
        void UpdateWorkTableWithSocketList(List<WorktableSocket> workTableSocketList);
    }
}
