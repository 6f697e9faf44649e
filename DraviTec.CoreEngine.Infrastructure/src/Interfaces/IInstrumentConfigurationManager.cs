using System;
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

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    /// Interface for InstrumentConfigurationManager
    /// </summary>
    public interface IInstrumentConfigurationManager
    {
        #region Instrument Control Methods

        /// <summary>
        /// Pauses the run of instrument
        /// </summary>
        void PauseRun();

        /// <summary>
        /// Resumes the run of instrument
        /// </summary>
        void ResumeRun();

        /// <summary>
        /// Stops the run of instrument
        /// </summary>
        void StopRun();

        /// <summary>
        /// Moves to rest position.
        /// </summary>
        void MoveToRestPosition();

        #endregion Instrument Control Methods

        #region Labware Management Methods

        /// <summary>
        /// Gets all available adapters for labware manager.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns></returns>
        IList<Adapter> GetAllAdapterForLabwareManager(LabwareManagerFilterOption filterOptions);

        /// <summary>
        /// Gets all available plates for labware manager.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <param name="isPlateImage"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs : Need default param.")]
        IList<Plate> GetAllPlateForLabwareManager(LabwareManagerFilterOption filterOptions, bool isPlateImage = false);

        /// <summary>
        /// Gets all available tubes for labware manager.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <param name="showTubeImage"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs : Need default param.")]
        IList<Tube> GetAllTubeForLabwareManager(LabwareManagerFilterOption filterOptions, bool showTubeImage = false);

        /// <summary>
        /// Gets all available plates for labware browser.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns></returns>
        IList<Plate> GetAllPlatesForLabwareBrowser(LabwareBrowserFilterOption filterOptions);

        /// <summary>
        /// Gets all available tubes for labware browser.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns></returns>
        IList<Tube> GetAllTubesForLabwareBrowser(LabwareBrowserFilterOption filterOptions);

        /// <summary>
        /// Fetches the filter values for labware manager.
        /// </summary>
        /// <param name="filterOptions">The filter options.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "av:Developers need.")]
        LabwareManagerFilterValues FetchFilterValuesForLabwareManager(FilterOption filterOptions);

        /// <summary>
        /// Fetches the filter values for labware browser.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "av:Developers need.")]
        LabwareBrowserFilterValues FetchFilterValuesForLabwareBrowser();

        /// <summary>
        /// Saves the labware availability for instrument.
        /// </summary>
        /// <param name="labwareList">The labware list.</param>
        /// <param name="filterOption">The filter option.</param>
        /// <returns></returns>
        bool SaveLabwareAvailability(IList<LabwareAvailability> labwareList, FilterOption filterOption);

        /// <summary>
        /// Gets the available labware for instrument.
        /// </summary>
        /// <param name="labwareType">Type of the labware.</param>
        /// <returns></returns>
        IList<LabwareAvailability> GetAvailableLabware(FilterOption labwareType);

        #endregion

        #region Calibration Methods

        /// <summary>
        /// Moves to the instrument axis on the basis of axisType and distance.
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="distance"></param>
        void MoveOnAxis(RobotAxis axis, double distance);

        /// <summary>
        /// Gets the current volume calibration data for the specified instrument.
        /// </summary>
        /// <param name="pipettorHeadId"></param>
        /// <returns></returns>
        VolumeCalibration GetCurrentVolumeCalibration(string pipettorHeadId);

        /// <summary>
        /// Fetches the connected instrument from Instrument Config.
        /// </summary>
        /// <returns></returns>
        Instrument FetchConnectedInstrument();

        /// <summary>
        /// Checks for labware availability.
        /// </summary>
        /// <returns></returns>
        bool IsLabwareAvailable();

        /// <summary>
        /// Tips the ejector calibration status.
        /// </summary>
        /// <returns></returns>
        bool TipEjectorCalibrationStatus();

        /// <summary>
        /// Tips the rack calibration status.
        /// </summary>
        /// <param name="socketName">Name of the socket.</param>
        /// <returns></returns>
        bool TipRackCalibrationStatus(string socketName);

        /// <summary>
        /// Tips the offset calibration status.
        /// </summary>
        /// <returns></returns>
        bool TipOffsetCalibrationStatus();

        /// <summary>
        /// Returns the socket calibration status.
        /// </summary>
        /// <param name="socketName"></param>
        /// <returns></returns>
        bool SocketCalibrationStatus(string socketName);

        /// <summary>
        /// Volumes the calibration status.
        /// </summary>
        /// <returns></returns>
        bool VolumeCalibrationStatus();

        /// <summary>
        /// Returns the compatible tip racks on the socket based on the socketName
        /// </summary>
        /// <param name="socketName"></param>
        /// <returns></returns>
        IList<TipRack> CompatibleTipRackForSocket(string socketName);

        /// <summary>
        /// Returns the Adapter for the socket based on the socket name.
        /// </summary>
        /// <param name="socketName"></param>
        /// <returns></returns>
        IList<Adapter> CompatibleAdapterForSocket(string socketName);

        /// <summary>
        /// Saves / updates the VolumeCalibration to the database.
        /// </summary>
        /// <param name="volumeCalibration"></param>
        /// <param name="userName"></param>
        void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, string userName);

        /// <summary>
        /// Updates the WorkTable
        /// </summary>
        /// <param name="workTableSocket"></param>
        void UpdateWorkTableWithSocket(WorktableSocket workTableSocket);

        /// <summary>
        /// Checks the volume.
        /// </summary>
        /// <param name="requiredVolume">The required volume.</param>
        /// <param name="wellIdentifier">The well identifier.</param>
        /// <returns></returns>
        CheckVolumeResult CheckVolume(QGVolume requiredVolume, WellIdentifier wellIdentifier);

        /// <summary>
        /// Gets the Adapter from the database.
        /// </summary>
        /// <param name="adapterId"></param>
        /// <returns></returns>
        Adapter GetAdapterFromDB(string adapterId);

        /// <summary>
        /// Gets the Plate from the database based on the plateId.
        /// </summary>
        /// <param name="plateId"></param>
        /// <returns></returns>
        Plate GetPlateFromDB(string plateId);

        /// <summary>
        /// Gets the Tube from the database based on the tubeId and RalsatraMaterialNumber.
        /// </summary>
        /// <param name="tubeId"></param>
        /// <param name="ralsatraMaterialNumber"></param>
        /// <returns></returns>
        Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber);

        /// <summary>
        /// Worktables the setup.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "PP: Can't make it a property.")]
        WorktableSetup GetWorktableSetupFromLastRun();

        /// <summary>
        /// Mandatories the calibration status.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "PP: Require method, not property")]
        bool GetMandatoryCalibrationStatus();

        /// <summary>
        /// Gets the compatible tube for adapter positions.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="showTubeImage">if set to <c>true</c> [show tube image].</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "BM:required")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "PP: Temporarily suppressed.")]
        Dictionary<Position, List<Tube>> GetCompatibleTubeForAdapterPositions(string adapterId, bool showTubeImage = true);

        /// <summary>
        /// Exports the calibrated data.
        /// </summary>
        /// <param name="withInstrumentCalibration">if set to <c>true</c> [with instrument calibration].</param>
        /// <param name="withLabwareCalibration">if set to <c>true</c> [with labware calibration].</param>
        /// <returns></returns>
        CalibratedInstrument ExportCalibratedData(bool withInstrumentCalibration, bool withLabwareCalibration);

        /// <summary>
        /// Imports the calibrated data.
        /// </summary>
        /// <param name="calibratedInstrument">The calibrated instrument.</param>
        /// <param name="withInstrumentCalibration">if set to <c>true</c> [with instrument calibration].</param>
        /// <param name="withLabwareCalibration">if set to <c>true</c> [with labware calibration].</param>
        /// <returns></returns>
        bool ImportCalibratedData(CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration);

        /// <summary>
        /// Calibrations the history data.
        /// </summary>
        /// <returns></returns>
        List<CalibrationHistory> CalibrationHistoryData();

        #endregion Calibration Methods

        #region Ejector Calibration Methods

        /// <summary>
        /// Saves / Updates the ejector calibration to the database.
        /// </summary>
        /// <param name="userName">String</param>
        void SaveOrUpdateEjectorCalibration(string userName);

        #endregion Ejector Calibration Methods

        #region Tip Rack Calibration Methods

        /// <summary>
        /// Saves / Updates the TipRack Calibration to the database.
        /// </summary>
        /// <param name="socketName"></param>
        /// <param name="tipRackId"></param>
        /// <param name="userName"></param>
        void SaveOrUpdateTipRackCalibration(string socketName, string tipRackId, string userName);

        #endregion Tip Rack Calibration Methods

        #region Socket Calibration Methods

        /// <summary>
        /// Saves / Updates the Socket calibration to the database.
        /// </summary>
        /// <param name="socketName"></param>
        /// <param name="userName"></param>
        void SaveOrUpdateSocketCalibration(string socketName, string userName);

        #endregion Socket Calibration Methods

        #region Tip Offset Methods

        /// <summary>
        /// Saves the TipOffset calibration to the database.
        /// </summary>
        /// <param name="offsetValuesForTipType"></param>
        /// <param name="userName"></param>
        void SaveOrUpdateTipOffsetCalibration(Dictionary<Tip, double> offsetValuesForTipType, string userName);

        #endregion Tip Offset Methods

        #region Plate Calibration Methods

        /// <summary>
        /// Saves / Updates the Platexy calibration to the database.
        /// </summary>
        /// <param name="socketName"></param>
        /// <param name="plateId"></param>
        /// <param name="userName"></param>
        void SaveOrUpdatePlateXYCalibration(string socketName, string plateId, string userName);

        /// <summary>
        /// Saves / Updates the Platez calibration to the database.
        /// </summary>
        /// <param name="plateId"></param>
        /// <param name="adapterId"></param>
        /// <param name="accessoryId"></param>
        /// <param name="method"></param>
        /// <param name="userName"></param>
        /// <param name="plateHeight"></param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "nk: Need optional parameters.")]
        void SaveOrUpdatePlateZCalibration(string plateId, string adapterId, string accessoryId, string method, string userName, double? plateHeight = null);

        #endregion Plate Calibration Methods

        #region Adapter Calibration Methods

        /// <summary>
        /// Saves / Updates the Adapterxy calibration to the database.
        /// </summary>
        /// <param name="socketName"></param>
        /// <param name="adapterId"></param>
        /// <param name="userName"></param>
        void SaveOrUpdateAdapterXYCalibration(string socketName, string adapterId, string userName);

        /// <summary>
        /// Saves / Updates the Adapterz calibration to the database.
        /// </summary>
        /// <param name="adapterId"></param>
        /// <param name="tubeId"></param>
        /// <param name="accessoryId"></param>
        /// <param name="method"></param>
        /// <param name="userName"></param>
        /// <param name="adapterHeight"></param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "nk: Need optional parameters.")]
        void SaveOrUpdateAdapterZCalibration(string adapterId, string tubeId, string accessoryId, string method, string userName, double? adapterHeight = null);

        /// <summary>
        /// Gets the tube capacity.
        /// </summary>
        /// <param name="tubeId">The tube id.</param>
        /// <returns></returns>
        QGVolume GetTubeCapacity(string tubeId);

        #endregion Adapter Calibration Methods

        #region Instrument Control Methods

        /// <summary>
        /// Ejects the tip.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "NK: Technical need.")]
        [Tag("CalibrationCall")]
        void EjectTip(bool checkForAttachedTip = true);

        /// <summary>
        /// Tests the tip ejection.
        /// </summary>
        void TestTipEjection();

        /// <summary>
        /// Tests the tip pickup.
        /// </summary>
        /// <param name="socketName">The socketName.</param>
        /// <param name="tipRackId">The TipRackId.</param>
        /// <returns></returns>
        bool TestTipPickup(string socketName, string tipRackId);

        /// <summary>
        /// Moves to socket for handling the calibration tips
        /// </summary>
        /// <param name="socketName">The Name of the Socket.</param>
        void MoveToSocket(string socketName);

        /// <summary>
        /// Moves to socket for handling the calibration tips
        /// </summary>
        /// <param name="socketName">The Name of the Socket.</param>
        void MoveToSocketForZCalibration(string socketName, string tubeId, string plateId, string adapterId);

        /// <summary>
        /// Gets the adapter for socket calibration.
        /// </summary>
        /// <param name="socketName">The socketName</param>
        /// <returns></returns>
        Adapter GetAdapterForSocketCalibration(string socketName);

        /// <summary>
        /// Gets the tip rack for tip rack calibration.
        /// </summary>
        /// <param name="socketName">The socketName</param>
        /// <returns></returns>
        TipRack GetTipRackForTipRackCalibration(string socketName);

        /// <summary>
        /// Gets the new tip of capacity.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        /// <returns></returns>
        bool GetNewTipOfCapacity(double capacity);

        /// <summary>
        /// Gets the new tip.
        /// </summary>
        /// <param name="tipCapacity">The capacity</param>
        /// <returns></returns>
        bool GetNewTip(double tipCapacity);

        /// <summary>
        /// Gets the accessory from database
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Design decision")]
        Accessory GetAccessoryFromDB();

        /// <summary>
        /// Gets the tip rack for tip capacity.
        /// </summary>
        /// <param name="tipCapacity">The tip capacity</param>
        /// <returns></returns>
        TipRack GetTipRackForTipCapacity(QGVolume tipCapacity);

        /// <summary>
        /// Calculates the required tips for calibration.
        /// </summary>
        /// <param name="calibrationWorkList">The calibration work list.</param>
        /// <returns></returns>
        List<WorktableSocket> CalculateRequiredTipsForCalibration(List<CalibrationWorkList> calibrationWorkList);

        /// <summary>
        /// Updates the work table with socket list.
        /// </summary>
        /// <param name="workTableSocketList">The work table socket list.</param>
        void UpdateWorkTableWithSocketList(List<WorktableSocket> workTableSocketList);

        /// <summary>
        /// Updates the work table with calibration item.
        /// </summary>
        /// <param name="calibrationWorkListItem">The calibration work list item.</param>
        void UpdateWorkTableWithCalibrationItem(CalibrationWorkList calibrationWorkListItem);

        /// <summary>
        /// Calibrates Tip Ejector.
        /// </summary>
        void CalibrateTipEjector();

        /// <summary>
        /// Moves the to register socket test.
        /// </summary>
        [Tag("CalibrationCall")]
        void TestCalibration();

        /// <summary>
        /// Gets the calibration offsets.
        /// </summary>
        /// <returns></returns>
        Dictionary<Tip, double> CalibrateTipOffsets();

        /// <summary>
        /// Calibrates the adapter height.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="tubeId">The tube id.</param>
        /// <param name="socketId">The socket id.</param>
        /// <param name="accessoryId">The accessory id.</param>
        /// <param name="optimalHeightCalibrationDone"></param>
        /// <returns>Adapter height</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "ab: Need to retrieve if optimal calibration was done.")]
        double CalibrateAdapterHeight(string adapterId, string tubeId, string socketId, string accessoryId, out bool optimalHeightCalibrationDone);

        /// <summary>
        /// Calibrates the plate height.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <param name="socketId">The socket id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="accessoryId">The accessory id.</param>
        /// <param name="optimalHeightCalibrationDone"></param>
        /// <returns>Plate height</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "ab: Need to retrieve if optimal calibration was done.")]
        double CalibratePlateHeight(string plateId, string socketId, string adapterId, string accessoryId, out bool optimalHeightCalibrationDone);

        /// <summary>
        /// Automatics the Z-Axis calibration.
        /// </summary>
        /// <returns></returns>
        double AutomaticZCalibration();

        /// <summary>
        /// Gets the XY calibration position.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <param name="tubeId">The tube id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="tipRackId">The tip rack id.</param>
        /// <returns></returns>
        List<Position> GetXYCalibrationPosition(string plateId, string tubeId, string adapterId, string tipRackId);

        /// <summary>
        /// Gets the manual z calibration position.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="tubeId">The tube id.</param>
        /// <returns></returns>
        List<Position> GetManualZCalibrationPosition(string plateId, string adapterId, string tubeId);

        /// <summary>
        /// Gets the plate calibration positions.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <param name="socketId">The socket id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <returns></returns>
        List<WellIdentifier> GetPlateCalibrationPositions(string plateId, string socketId, string adapterId);

        /// <summary>
        /// Gets the adapter calibration positions.
        /// </summary>
        /// <param name="socketId">The socket id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="tubeId">The tube id.</param>
        /// <returns></returns>
        List<WellIdentifier> GetAdapterCalibrationPositions(string socketId, string adapterId, string tubeId);

        /// <summary>
        /// Gets the plate positions.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <returns></returns>
        List<Position> GetPlatePositions(string plateId);

        /// <summary>
        /// Gets the adapter positions.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <returns></returns>
        List<Position> GetAdapterPositions(string adapterId);

        /// <summary>
        /// Checks the plate Z calibration status.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="accessoryId">The accessory id.</param>
        /// <param name="socketName"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "ab:Needed.")]
        bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId, string socketName = null);

        /// <summary>
        /// Checks the plate XY calibration status.
        /// </summary>
        /// <param name="socketId">The socket id.</param>
        /// <param name="plateId">The plate id.</param>
        /// <returns></returns>
        bool CheckPlateXYCalibrationStatus(string socketId, string plateId);

        /// <summary>
        /// Checks the adapterz calibration status.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="tubeId">The tube id.</param>
        /// <param name="positionLabel">The position label.</param>
        /// <param name="accessoryId">The accessory id.</param>
        bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId);

        /// <summary>
        /// Checks the adapter xy calibration status.
        /// </summary>
        /// <param name="socketId">The socket id.</param>
        /// <param name="adapterId">The adapter id.</param>
        bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId);

        /// <summary>
        /// Checks the tip rack XY calibration status.
        /// </summary>
        /// <param name="socketId">The socket id.</param>
        /// <param name="tipRackId">The tip rack id.</param>
        bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId);

        /// <summary>
        /// Gets the tip rack from the database.
        /// </summary>
        /// <param name="tipRackId">The tip rack id.</param>
        /// <returns></returns>
        TipRack GetTipRackFromDB(string tipRackId);

        /// <summary>
        /// Gets the waste bottle.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Can't avoid")]
        WasteBottle GetWasteBottle();

        /// <summary>
        /// Empties the waste bottle.
        /// </summary>
        void EmptyWasteBottle();

        /// <summary>
        /// Gets the adapter trough combinations for instrument.
        /// </summary>
        /// <param name="socketName">The socket to be used for calibration</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Can't avoid")]
        List<AdapterCombination> GetAdapterTroughCombinationsForQIAcubeHT(string socketName);

        /// <summary>
        /// Stops the vacuum.
        /// </summary>
        void StopVacuum();

        /// <summary>
        /// Gets the compatible positions for tube.
        /// </summary>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="tubeId">The tube id.</param>
        /// <returns></returns>
        List<Position> GetCompatiblePositionForTube(string adapterId, string tubeId);

        /// <summary>
        /// This method is used to Close the Application,But
        /// it first disconnects the Instrument(which it bool connected)
        /// and then calls the shutdown method of IServiceManager which
        /// will call shutdown method of all the services so that they can
        /// save their state if they want.
        /// </summary>
        void DoSafeShutdown();

        /// <summary>
        /// Gets all tip racks from database for connected instrument.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk: Require method.")]
        IList<TipRack> GetAllTipRacksFromDBForConnectedInstrument();

        /// <summary>
        /// Gets the run metadata.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk: Require method.")]
        RunMetadata GetRunMetadata();

        /// <summary>
        /// Determines whether robot is initialized.
        /// </summary>
        /// <returns></returns>
        bool IsRobotInitialized();

        /// <summary>
        /// Vacuum cleaning using the specified volume of cleaning solvent required for specified
        /// volume
        /// </summary>
        /// <param name="volume"></param>
        void CleanVacuumStationWithVolume(double volume);

        /// <summary>
        /// Operate UV Lamp for provided duration
        /// </summary>
        /// <param name="duration">Long integer value in millisecond</param>
        void OperateUVLampForDuration(long duration);

        /// <summary>
        /// Gets the Labware Library File
        /// </summary>
        /// <returns></returns>
        CoreEngineSupportFile FetchLabwareLibraryFile();

        /// <summary>
        /// Gets the Run Script File
        /// </summary>
        /// <returns></returns>
        CoreEngineSupportFile FetchRunscriptFile();

        /// <summary>
        /// Gets the Active Worktable File
        /// </summary>
        /// <returns></returns>
        CoreEngineSupportFile FetchWorktableFile();

        /// <summary>
        /// Returns the time the given service task was last done on the given instrument. The
        /// nullable return type lets the method report that no time is recorded, so callers must
        /// handle null rather than assume a date.
        /// </summary>
        DateTime? GetLastService(ServiceTask serviceTask, Instrument connectedInstrument);

        /// <summary>
        /// Returns when the given service task is next due on the given instrument. It is nullable,
        /// like the last-service query, so a caller must not treat a missing value as a real date.
        /// </summary>
        DateTime? GetNextService(ServiceTask serviceTask, Instrument connectedInstrument);

        /// <summary>
        /// Reports the state of one service task for the given instrument as a TaskState value. The
        /// task and instrument arguments are passed the same way as in the last-service and
        /// next-service queries.
        /// </summary>
        TaskState GetTaskState(ServiceTask serviceTask, Instrument connectedInstrument);

        /// <summary>
        /// Lists the scheduled service tasks for the given instrument. The result is a List, so
        /// callers get the whole schedule at once rather than one task per call.
        /// </summary>
        List<ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument);

        /// <summary>
        /// Returns the usage count kept for one robot axis. It is an int and is read per axis, not
        /// for the whole instrument.
        /// </summary>
        int GetUsageCount(RobotAxis axis);

        /// <summary>
        /// Resets the usage count for one axis only. The counts of other axes are not passed in, so
        /// this call leaves them as they are.
        /// </summary>
        void ResetUsageCount(RobotAxis axis);

        /// <summary>
        /// Returns true or false for whether any service task is due on the given instrument.
        /// GetTaskDue returns the tasks themselves as a list.
        /// </summary>
        bool IsAnyTaskDue(Instrument connectedInstrument);

        /// <summary>
        /// Returns the scheduled service tasks that are due for the given instrument. The element
        /// type is ScheduleServiceTask, the same as in GetScheduleServiceTask.
        /// </summary>
        List<ScheduleServiceTask> GetTaskDue(Instrument connectedInstrument);

        /// <summary>
        /// Stores an acknowledgement described by a ServiceTaskInfo. Nothing is returned, so a
        /// caller cannot tell from this signature whether the save took effect.
        /// </summary>
        void SaveAcknowledge(ServiceTaskInfo serviceTaskInfo);

        /// <summary>
        /// Gets the core engine configuration file.
        /// </summary>
        /// <returns></returns>
        CoreEngineSupportFile FetchCoreEngineConfigurationFile();

        /// <summary>
        /// Gets the instrument constant file for downloading.
        /// </summary>
        /// <returns></returns>
        CoreEngineSupportFile FetchInstrumentConstantFile();

        /// <summary>
        /// Gets the log files for downloading.
        /// </summary>
        /// <returns></returns>
        List<CoreEngineSupportFile> FetchLogFile();

        /// <summary>
        /// Fetches the instrument counter.
        /// </summary>
        /// <param name="connectedInstrument">The connected instrument.</param>
        /// <returns></returns>
        InstrumentSerialNumber FetchInstrumentCounter(Instrument connectedInstrument);

        /// <summary>
        /// Gets the accessory from database
        /// </summary>
        /// <returns></returns>
        Accessory FetchConnectedAccessory();

        /// <summary>
        /// Gets the liquid map for concentration.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Require method.")]
        Dictionary<WellIdentifier, LiquidContainer> GetLiquidMapForConcentration();

        /// <summary>
        /// Determines whether Vacuum is on or off
        /// </summary>
        /// <returns>
        /// <c>true</c> if Vacuum is on else <c>false</c>
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk:Need method.")]
        bool GetVacuumStatus();

        /// <summary>
        /// Returns the service history entries for the given instrument. Each ServiceHistory entry
        /// can be expanded through GetLastServiceTaskDetails, which takes a history id.
        /// </summary>
        List<ServiceHistory> GetLastServiceTask(Instrument connectedInstrument);

        /// <summary>
        /// Returns the task details for one service history record, looked up by its int id rather
        /// than by instrument and task.
        /// </summary>
        ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID);

        /// <summary>
        /// Stops the UV lamp operation.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk:Need method.")]
        void StopUVLampOperation();


        /// <summary>
        /// Records the given instrument as the one last connected. FetchLastConnectedInstrument
        /// reads this value back.
        /// </summary>
        void UpdateLastConnectedInstrument(Instrument connectedInstrument);

        /// <summary>
        /// Returns the instrument that was last stored through UpdateLastConnectedInstrument. This
        /// is separate from FetchConnectedInstrument, which returns the instrument that is
        /// connected now.
        /// </summary>
        Instrument FetchLastConnectedInstrument();

        /// <summary>
        /// Returns the acknowledgement details for one service task on the given instrument.
        /// GetListOfAcknowledgeDetails returns them for all tasks.
        /// </summary>
        ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, ServiceTask task);

        /// <summary>
        /// Runs the connection check. The argument sets how many operations it performs, and the
        /// same count can be passed to GetEstimatedTimeForSystemCheck to estimate the run time
        /// first.
        /// </summary>
        void ConnectionCheck(int numberOfOperations);

        /// <summary>
        /// Cycles the pipettor head the given number of times. Its int count works like the one
        /// taken by the other system checks in this group.
        /// </summary>
        void CyclePipettorHead(int numberOfOperations);

        /// <summary>
        /// Runs the loss-of-steps check for the given number of operations. LossOfStepsStressTest
        /// is a separate member that takes its own iteration count.
        /// </summary>
        void LossOfStepsTest(int numberOfOperations);

        /// <summary>
        /// Checks the liquid level sensor against a single well, repeated the given number of
        /// times. The well is given as a WellIdentifier, the same type that CheckVolume uses.
        /// </summary>
        void CheckLiquidLevelSensor(WellIdentifier well, int numberOfRepetitions);

        /// <summary>
        /// Runs the vacuum pressure test. It takes no count and returns nothing, so any outcome is
        /// not reported through this signature.
        /// </summary>
        void VacuumPressureTest();

        /// <summary>
        /// Returns the acknowledgement details for every task on the given instrument as a list. It
        /// is the bulk form of GetAcknowledgeDetails.
        /// </summary>
        List<ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument);

        /// <summary>
        /// Gets the HEPA status.
        /// </summary>
        /// <returns></returns>
        bool IsHEPAFilterOn();

        /// <summary>
        /// Gets the lid status.
        /// </summary>
        /// <returns></returns>
        bool IsLidOpen();

        /// <summary>
        /// Stopping of service tests
        /// </summary>
        [Tag("ServiceCall")]
        void StopTest();

        /// <summary>
        /// Returns the Estimated time for System Check to be performed.
        /// </summary>
        /// <param name="numberOfOperations">The number operations.</param>
        /// <param name="systemCheckMethodName">Name of the system check method.</param>
        /// <returns></returns>
        [Tag("InstrumentConfigurationCall")]
        double GetEstimatedTimeForSystemCheck(int numberOfOperations, string systemCheckMethodName);

        /// <summary>
        /// Performs the Rectangle Stress test.
        /// </summary>
        /// <param name="iterations">The number of iterations.</param>
        [Tag("InstrumentConfigurationCall")]
        void RectangleStressTest(int iterations);

        /// <summary>
        /// Performs the Random Stress test.
        /// </summary>
        /// <param name="iterations">The number of iterations.</param>
        [Tag("InstrumentConfigurationCall")]
        void RandomStressTest(int iterations);

        /// <summary>
        /// Performs the Rectangle Tiny Steps Stress test.
        /// </summary>
        /// <param name="iterations">The number of iterations.</param>
        [Tag("InstrumentConfigurationCall")]
        void RectangleTinyStepsStressTest(int iterations);

        /// <summary>
        /// Performs the Cycle All Axes Stress test.
        /// </summary>
        /// <param name="iterations">The number of iterations.</param>
        [Tag("InstrumentConfigurationCall")]
        void CycleAllAxesStressTest(int iterations);

        /// <summary>
        /// Performs the Cycle All Axes Stress test.
        /// </summary>
        /// <param name="iterations">The number of iterations.</param>
        [Tag("InstrumentConfigurationCall")]
        void CycleAllAxesNewStressTest(int iterations);

        /// <summary>
        /// Performs the Pickup Tips Stress test.
        /// </summary>
        /// <param name="iterations">The number of iterations.</param>
        [Tag("InstrumentConfigurationCall")]
        void PickupTipsStressTest(int iterations);

        /// <summary>
        /// Performs the cycle plunger axis stress test.
        /// </summary>
        /// <param name="iterations">The number of iterations.</param>
        [Tag("InstrumentConfigurationCall")]
        void CyclePAxisStressTest(int iterations);

        /// <summary>
        /// Detects the LLD from the trough.
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        double LiquidLevelDetection();

        /// <summary>
        /// Perform the UnJam plunger operation
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unjam", Justification = "Name of the test")]
        [Tag("InstrumentConfigurationCall")]
        void UnjamPAxis();

        /// <summary>
        /// Homeall Axes
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void HomeAllAxes();

        /// <summary>
        /// Move to X and Y, Z axes | P axis 
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void MoveToAxisHome(RobotAxis axis);

        /// <summary>
        /// Move to Y | Z | P axis
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void MoveToAxisLimit(RobotAxis axis);

        /// <summary>
        /// Move the axis beyond limit for axis and pipettor head
        /// </summary>
        /// <param name="axis">Axis for moment</param>
        /// <param name="withLoweredZAxisCheck">Flag to check Z Axis before performing the move</param>
        [Tag("InstrumentConfigurationCall")]
        void MoveToAxisLimit(RobotAxis axis, bool withLoweredZAxisCheck);

        /// <summary>
        /// Switches the UV Lamp on or off based on input
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void SwitchUVLamp(bool onArgs);

        /// <summary>
        /// Stress test for loss of steps of X, Y, Z and P axis
        /// </summary>
        /// <param name="iterations">no. of times the tests needs to be repeated</param>
        [Tag("InstrumentConfigurationCall")]
        void LossOfStepsStressTest(int iterations);

        /// <summary>
        /// Checks the Alignment of the home opto for global axis
        /// </summary>
        /// <param name="globalAxis">The global axis</param>
        /// <returns>Distance from home optostate</returns>
        [Tag("InstrumentConfigurationCall")]
        int CheckHomeOptoAlignment(GlobalAxis globalAxis);

        /// <summary>
        /// Performs the home opto alignment check for the axes
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void CheckHomeOptoAlignment();

        /// <summary>
        /// Determines whether [is UV lamp on].
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        bool IsUVLampOn();

        /// <summary>
        /// Switches the HEPA filter on or off.
        /// </summary>
        /// <param name="onArgs">if set to <c>true</c> [on args].</param>
        [Tag("InstrumentConfigurationCall")]
        void SwitchHEPAFilter(bool onArgs);

        /// <summary>
        /// Sets the ignore lid switch.
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void SetIgnoreLidSwitch(bool onArgs);

        /// <summary>
        /// Resets the set ignore lid switch.
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void ResetSetIgnoreLidSwitch();


        /// <summary>
        /// Performs the cleaning of parked tips and disposes the tips in disposal box
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        void CleanUpParkedTips();

        /// <summary>
        /// Moves to position in steps on axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="positionInsteps">The position insteps.</param>
        [Tag("InstrumentConfigurationCall")]
        void MoveOnAxisInsteps(RobotAxis axis, int positionInsteps);

        /// <summary>
        /// Gets the labware image.
        /// </summary>
        /// <param name="filterOption">The filter option.</param>
        /// <param name="labwareId">The labware id.</param>
        /// <returns></returns>
        [Tag("InstrumentConfigurationCall")]
        byte[] FillLabwareImage(FilterOption filterOption, string labwareId);

        /// <summary>
        /// Starts the com ports watchdog.
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ComPorts", Justification = "Needed.")]
        void StartComPortsWatch();

        /// <summary>
        /// Stops the com ports watchdog.
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ComPorts", Justification = "Needed.")]
        void StopComPortsWatch();

        /// <summary>
        /// Moves the plunger axis in steps and waits till the move is finished.
        /// </summary>
        /// <param name="positionInsteps"></param>
        void MoveOnPAxisInsteps(int positionInsteps);

        /// <summary>
        /// Resets the instrument state.
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Needed.")]
        void ResetInstrumentState();

        /// <summary>
        /// Moves to the axis on the basis of axisType, dir, speed and Position
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="positionInsteps"></param>
        [Tag("InstrumentConfigurationCall")]
        void MoveAxisAbsolute(RobotAxis axis, int positionInsteps);

        /// <summary>
        /// Moves to the axis on the basis of axisType, dir, speed and Position
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="positionInsteps"></param>
        /// <param name="withLoweredZAxisCheck">Flag to check Z Axis before performing MoveAxisAbsolute -QT-1152</param>
        [Tag("InstrumentConfigurationCall")]
        void MoveAxisAbsolute(RobotAxis axis, int positionInsteps, bool withLoweredZAxisCheck);

        /// <summary>
        /// Gets the connection status of all accessories.
        /// </summary>
        [Tag("InstrumentConfigurationCall")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Needed.")]
        Dictionary<AccessoryType, bool> GetConnectionStatusOfAllAccessories();

        /// <summary>
        /// Gets the is Simulation Mode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Needed.")]
        bool GetIsSimulationMode();

        #endregion Instrument Control Methods
    }
}
