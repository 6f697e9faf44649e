/*
 * Forwards the calibration status checks, the run planning and the tip rack lookup to the managers
 * the controller reaches through RobotState. Each of these opens its own unit of work, which is
 * disposed when the call returns or throws. Pause and resume go to the instrument configuration
 * manager without one.
 */
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// The operations the application's plug-ins reach through the calibration, labware management, run
    /// control and run planning contracts, handed on to the engine's managers.
    /// </summary>
    public partial class IEApplicationController
    {
        /// <summary>
        /// UnitOfWork() runs before the property resolves the manager, so the manager's
        /// repositories find the session already bound to this thread. The bool is computed inside
        /// the block, before disposal.
        /// </summary>
        public bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CheckAdapterXYCalibrationStatus(socketId, adapterId);
            }
        }

        public bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CheckAdapterZCalibrationStatus(adapterId, tubeId, positionLabel, accessoryId);
            }
        }

        public bool CheckPlateXYCalibrationStatus(string socketId, string plateId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CheckPlateXYCalibrationStatus(socketId, plateId);
            }
        }

        public bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId, string socketName)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CheckPlateZCalibrationStatus(plateId, adapterId, accessoryId, socketName);
            }
        }

        public bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CheckTipRackXYCalibrationStatus(socketId, tipRackId);
            }
        }

        /// <summary>
        /// Opens no unit of work, unlike the other operations. With a single service instance and
        /// multiple concurrency, this call can be served while an ExecuteRun call is still running
        /// on another thread.
        /// </summary>
        public void PauseRun()
        {
            InstrumentConfigurationManager.PauseRun();
        }

        public void ResumeRun()
        {
            InstrumentConfigurationManager.ResumeRun();
        }

        public RunConfiguration PlanRun(RunConfiguration runConfiguration)
        {
            using (UnitOfWork())
            {
                // The whole planning runs inside this one unit of work, and the planned
                // configuration the run planning manager returns goes back to the client
                // unchanged.
                return RunPlanningManager.PlanRun(runConfiguration);
            }
        }

        public TipRack GetTipRackForTipCapacity(QGVolume tipCapacity)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetTipRackForTipCapacity(tipCapacity);
            }
        }
    }
}
