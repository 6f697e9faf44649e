// Members of IInstrumentConfigurationManager not implemented here: each throws NotSupportedException (the README says which and why).
namespace DraviTec.CoreEngine.InstrumentConfiguration
{
    using System;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using GlobalAxis = DraviTec.CoreEngine.Infrastructure.GlobalAxis;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.QIAcubeHT;
    using DraviTec.Common.ObjectModel.Worktable;
    using Instrument = DraviTec.Common.Infrastructure.Instrument;

    public partial class InstrumentConfigurationManager
    {
        /// <summary>
        /// No argument is read: any filter, null included, ends in NotSupportedException before the
        /// inventory or the robot is touched, and the same holds for every member down to the end
        /// of the class.
        /// </summary>
        public IList<Plate> GetAllPlatesForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Tube browsing by filter throws as well, while GetAllTubeForLabwareManager of the main
        /// class reaches the inventory's tube list.
        /// </summary>
        public IList<Tube> GetAllTubesForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        public LabwareBrowserFilterValues FetchFilterValuesForLabwareBrowser()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No volume is compared with the well: the call fails whatever volume or well identifier
        /// is passed.
        /// </summary>
        public CheckVolumeResult CheckVolume(QGVolume requiredVolume, WellIdentifier wellIdentifier)
        {
            throw new NotSupportedException();
        }

        public Dictionary<Position, List<Tube>> GetCompatibleTubeForAdapterPositions(string adapterId, bool showTubeImage = true)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Of the calibration saves, the ejector, socket and tip offset ones throw, while the tip
        /// rack, plate, adapter and volume saves of the main class go to the inventory.
        /// </summary>
        public void SaveOrUpdateEjectorCalibration(string userName)
        {
            throw new NotSupportedException();
        }

        public void SaveOrUpdateSocketCalibration(string socketName, string userName)
        {
            throw new NotSupportedException();
        }

        public void SaveOrUpdateTipOffsetCalibration(Dictionary<Tip, double> offsetValuesForTipType, string userName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No tube capacity is looked up here; GetTubeFromDB of the main class returns the
        /// converted tube record.
        /// </summary>
        public QGVolume GetTubeCapacity(string tubeId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Tip ejection is neither tested nor calibrated here; EjectTip and the pickup stress test
        /// discard tips through the robot control manager's DiscardTip.
        /// </summary>
        public void TestTipEjection()
        {
            throw new NotSupportedException();
        }

        public Adapter GetAdapterForSocketCalibration(string socketName)
        {
            throw new NotSupportedException();
        }

        public Accessory GetAccessoryFromDB()
        {
            throw new NotSupportedException();
        }

        public void CalibrateTipEjector()
        {
            throw new NotSupportedException();
        }

        public void TestCalibration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No offsets are measured and no dictionary comes back, so a caller has no values to hand
        /// on to SaveOrUpdateTipOffsetCalibration, which throws as well.
        /// </summary>
        public Dictionary<Tip, double> CalibrateTipOffsets()
        {
            throw new NotSupportedException();
        }

        public double AutomaticZCalibration()
        {
            throw new NotSupportedException();
        }

        public List<Position> GetPlatePositions(string plateId)
        {
            throw new NotSupportedException();
        }

        public List<Position> GetCompatiblePositionForTube(string adapterId, string tubeId)
        {
            throw new NotSupportedException();
        }

        public RunMetadata GetRunMetadata()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The vacuum station is not driven for any volume; VacuumPressureTest of the system checks
        /// runs the robot control's vacuum stable test.
        /// </summary>
        public void CleanVacuumStationWithVolume(double volume)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// None of the support file fetches, whether labware library, runscript, worktable,
        /// configuration, instrument constants or log, returns a file.
        /// </summary>
        public CoreEngineSupportFile FetchLabwareLibraryFile()
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchRunscriptFile()
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchWorktableFile()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No service dates are computed; due and scheduled tasks come from the inventory through
        /// GetTaskDue and GetScheduleServiceTask.
        /// </summary>
        public DateTime? GetLastService(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            throw new NotSupportedException();
        }

        public DateTime? GetNextService(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchCoreEngineConfigurationFile()
        {
            throw new NotSupportedException();
        }

        public CoreEngineSupportFile FetchInstrumentConstantFile()
        {
            throw new NotSupportedException();
        }

        public List<CoreEngineSupportFile> FetchLogFile()
        {
            throw new NotSupportedException();
        }

        public Accessory FetchConnectedAccessory()
        {
            throw new NotSupportedException();
        }

        public Dictionary<WellIdentifier, LiquidContainer> GetLiquidMapForConcentration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A connection check or head cycle of any number of operations, zero or negative included,
        /// fails at once; the axis cycles of the system checks run their iterations through
        /// RunStressTest.
        /// </summary>
        public void ConnectionCheck(int numberOfOperations)
        {
            throw new NotSupportedException();
        }

        public void CyclePipettorHead(int numberOfOperations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No liquid level is sensed: the well check and the detection both throw, so no level
        /// value reaches a caller.
        /// </summary>
        public void CheckLiquidLevelSensor(WellIdentifier well, int numberOfRepetitions)
        {
            throw new NotSupportedException();
        }

        public double LiquidLevelDetection()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Parked tips are not cleaned up by this call; discarding the tip on the head goes through
        /// EjectTip.
        /// </summary>
        public void CleanUpParkedTips()
        {
            throw new NotSupportedException();
        }
    }
}
