/*
 * Declares one service contract that covers several areas: labware lookup and compatibility
 * checks, axis and P-step unit conversions, calibration status and storage, worktable liquid and
 * waste-bottle state, axis usage counters, service-task scheduling, and support-file export. The
 * only state it exposes is the settable Inventory property and the read-only AdapterIdOfCarriage
 * and SocketOfFilterPlate properties. Every other member takes its inputs as arguments, mostly
 * string ids, a WellIdentifier or a QGVolume. The aliases below pick between same-named types in
 * different namespaces. Check whether a member uses the Worktable prefix before swapping one call
 * for another.
 */
namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using System;
    using System.Collections.Generic;

    using Common.Infrastructure;
    using Common.ObjectModel.Inventory;
    using Common.ObjectModel.DataTypes;
    using ObjectModel;
    using ObjectModel.Worktable;
    using Worktable = Common.ObjectModel.Worktable;
    using Common.ObjectModel.Labware;
    using ObjectModel.Calibration;
    using Common.ObjectModel.Calibration;
    using Common.ObjectModel.QIAcubeHT;
    using Common.ObjectModel;
    using Instrument = Common.Infrastructure.Instrument;
    using EjectorPosition = ObjectModel.Calibration.EjectorPosition;
    using VolumeCalibration = ObjectModel.Calibration.VolumeCalibration;
    using InstrumentSerialNumber = ObjectModel.Calibration.InstrumentSerialNumber;
    using ServiceHistory = Common.ObjectModel.ServiceHistory;

    public interface IInventoryManagement
    {
        /// <summary>
        /// Readable and settable, so a caller can replace the whole Inventory object on this
        /// instance, not only its contents.
        /// </summary>
        Inventory Inventory { get; set; }
                
        /// <summary>
        /// Gets the adapter on the carriage.
        /// </summary>
        string AdapterIdOfCarriage { get; }

        /// <summary>
        /// Gets the steps for the given distance.
        /// </summary>
        /// <param name="axis">Axis for which the steps are required.</param>
        /// <param name="distance">Distance in millimeters.</param>
        /// <returns>Steps </returns>
        double GetStepsForDistance(Axis axis, double distance);

        /// <summary>
        /// Gets the distance in um for the discrete steps.
        /// </summary>
        ///<param name="steps">steps for the particular axis.</param>
        ///<param name="axis">robot axis.</param>
        /// <returns>Distance in um.</returns>
        double GetDistanceForSteps(int steps, Axis axis);

        /// <summary>
        /// Gets the position of the given singular well.
        /// </summary>
        /// <param name="wellIdentifier">WellIdentifier</param>
        /// <returns>Position</returns>
        Position2D GetPositionForWellIdentifier(WellIdentifier wellIdentifier);

        /// <summary>
        /// Gets the pressure steps for the given volume.
        /// </summary>
        /// <param name="airVolume">Volume</param>
        /// <param name="totalVolume">The total Volume</param>
        /// <returns>p Steps</returns>
        double GetPStepsForVolume(QGVolume airVolume, QGVolume totalVolume);

        /// <summary>
        /// Takes only the well. GetTubeHeightAboveWorktableWithoutCalibrationOffset takes the same
        /// argument and is the variant named for leaving the calibration offset out.
        /// </summary>
        double GetTubeHeightAboveWorktable(WellIdentifier well);

        /// <summary>
        /// Gets the tubes which can hold the given volume.
        /// </summary>
        /// <param name="volume">The volume in micro liter</param>
        /// <param name="adapters">The Adapters.</param>
        /// <returns>Tubes</returns>
        List<Worktable.Tube> SearchAvailableTubesForVolumeAndAdapters(int volume, Worktable.Adapter[] adapters);

        /// <summary>
        /// Gets the list of available adapter for the given tube array.
        /// </summary>
        /// <param name="tubes">Tube array</param>
        /// <returns>List Of Adapter</returns>
        List<Worktable.Adapter> SearchAvailableAdaptersForTubes(Worktable.Tube[] tubes);

        /// <summary>
        /// Gets the list of available tube for the given adapter.
        /// </summary>
        /// <param name="adapter">Adapter to search.</param>
        /// <returns>List of tubes.</returns>
        List<Worktable.Tube> SearchAvailableTubesForAdapter(Worktable.Adapter adapter);

        /// <summary>
        /// Gets the list of tubes having volume with specified volume.
        /// </summary>
        /// <param name="volume">Volume against which tube to search</param>
        /// <returns>List  of Elution Tubes</returns>
        List<Worktable.Tube> SearchAvailableTubesForVolume(int volume);

        /// <summary>
        /// The FromDB queries return the unqualified Adapter, Plate and Tube types. The
        /// ForLabwareManager and ForLabwareBrowser queries return the Worktable-prefixed types, so
        /// their results are not interchangeable.
        /// </summary>
        IList<Adapter> GetAllAdapterFromDB(LabwareManagerFilterOption filterOptions);

        IList<Plate> GetAllPlateFromDB(LabwareManagerFilterOption filterOptions);

        /// <summary>
        /// Overload of the previous member. The compiler picks between them from the static type of
        /// the filter argument: LabwareBrowserFilterOption here, LabwareManagerFilterOption above.
        /// </summary>
        IList<Plate> GetAllPlateFromDB(LabwareBrowserFilterOption filterOptions);

        IList<Tube> GetAllTubeFromDB(LabwareManagerFilterOption filterOptions);
                
        IList<Worktable.Adapter> GetAllAdapterForLabwareManager(LabwareManagerFilterOption filterOptions);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs : Need default param.")]
        IList<Worktable.Plate> GetAllPlateForLabwareManager(LabwareManagerFilterOption filterOptions, bool isPlateImage = false);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs : Need default param.")]
        IList<Worktable.Tube> GetAllTubeForLabwareManager(LabwareManagerFilterOption filterOptions, bool showTubeImage = false);

        IList<Worktable.Plate> GetAllPlatesForLabwareBrowser(LabwareBrowserFilterOption filterOptions);

        IList<Worktable.Tube> GetAllTubesForLabwareBrowser(LabwareBrowserFilterOption filterOptions);

        /// <summary>
        /// Takes the base FilterOption, not LabwareManagerFilterOption, while the browser variant
        /// below takes no argument at all.
        /// </summary>
        LabwareManagerFilterValues FetchFilterValuesForLabwareManager(FilterOption filterOptions);

        LabwareBrowserFilterValues FetchFilterValuesForLabwareBrowser();

        /// <summary>
        /// Gets the LiquidContainerSpec for the WellIdentifier.
        /// </summary>
        /// <param name="wellIdentifier">The well identifier.</param>
        /// <returns>LiquidContainerSpec</returns>
        LiquidContainerSpec GetLiquidContainerSpec(WellIdentifier wellIdentifier);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk:Require method, not property.")]
        IList<Worktable.Tip> GetAllAvailableTipTypes();

        /// <summary>
        /// Returns the unqualified Tip type, not the Worktable.Tip of GetAllAvailableTipTypes. The
        /// key is a capacity volume, the same value that GetTipLengthOffset, GetTipPickupStages and
        /// TipTypeFitsForContainers take.
        /// </summary>
        Tip GetTipFromTipCapacity(QGVolume tipCapacity);

        /// <summary>
        /// Pairs with SaveLabwareAvailability, which takes the same list type and a FilterOption
        /// back and reports its outcome as a bool.
        /// </summary>
        IList<LabwareAvailability> GetAvailableLabware(FilterOption labwareType);

        bool IsAccessorySuitableForSocket(string accessoryId, string socketName);

        string GetMessageFromWellIdentifier(WellIdentifier well);

        bool IsAdapterSuitableForAccessory(string adapterId, string accessoryId);

        bool IsPlateSuitableForAccessory(string plateId, string accessoryId);        

        bool IsTubeExist(string tubeId);

        bool SaveLabwareAvailability(IList<LabwareAvailability> labwareList, FilterOption filterOption);

        bool IsPlateSuitableForSocket(string plateIdArgs, string socketNameArgs);

        /// <summary>
        /// Returns raw image bytes selected by both the filter option and the labware id.
        /// </summary>
        byte[] FillLabwareImage(FilterOption filterOption, string labwareId);

        bool IsAdapterSuitableForSocket(string adapterIdArgs, string socketNameArgs);

        /// <summary>
        /// The adapter id comes first even though the name puts the plate first, so a call such as
        /// IsPlateSuitableForAdapter(plateId, adapterId) compiles but passes the two ids swapped.
        /// </summary>
        bool IsPlateSuitableForAdapter(string adapterIdArgs, string plateIdArgs);

        bool IsTipRackSuitableForSocket(string tipRackId, string socketName);

        /// <summary>
        /// Takes the same argument as GetSetCalibratedInstrumentId, which also returns an int; this
        /// member returns nothing.
        /// </summary>
        void UpdateCalibratedInstrumentId(Instrument connectedInstrument);

        bool IsTubeSuitableForPosition(string tubeId, string adapterId, string positionLabel);

        QGVolume GetTubeCapacity(string tubeId);

        double GetTipLengthOffset(QGVolume capacity);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "rs:Require method, not property.")]
        double GetWorktableHeightOffset();

        double GetTubeHeightAboveWorktableWithoutCalibrationOffset(WellIdentifier well);

        double GetZHeightCalibration(WellIdentifier wellIdentifier);

        /// <summary>
        /// Keyed by pipettor head id. SaveOrUpdateVolumeCalibration takes a VolumeCalibration of
        /// the same aliased type, plus a user name.
        /// </summary>
        VolumeCalibration GetCurrentVolumeCalibration(string pipettorHeadId);

        /// <summary>
        /// Takes two keys, unlike GetPlateFromDB and GetAdapterFromDB, which take one id each.
        /// </summary>
        Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber);

        double GetExtendZ(WellIdentifier wellIdentifier);

        bool IsLabwareAvailable();

        void UpdateInstrumentState();

        Plate GetPlateFromDB(string plateId);

        Adapter GetAdapterFromDB(string adapterId);

        Accessory GetAccessoryFromDB(string accessoryId);
        /// <summary>
        /// Parameterless overload: it takes no accessory id, unlike the overload above.
        /// FetchConnectedAccessory returns the Worktable.Accessory type instead.
        /// </summary>
        Accessory GetAccessoryFromDB();
        /// <summary>
        /// The instrument type is a plain int here, not an enum.
        /// </summary>
        Socket GetSocketFromDB(string socketName, int instrumentType);

        Tip GetTipFromDB(string tipId);

        Segment GetSegmentFromDB(int segmentId, string adapterId);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "rs:Require method, not property.")]
        List<EjectorPosition> GetEjectorPosition();

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "rs:Require method, not property.")]
        EjectorPosition GetCurrentEjectorPosition();

        int GetTipPickupStages(QGVolume tipCapacity);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "rs:Require method, not property.")]
        int GetCurrentTipUsageCount();

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "rs:Require method, not property.")]
        double GetCurrentTipCapacity();

        bool TipEjectorCalibrationStatus();

        /// <summary>
        /// The tip-rack and socket status checks take a socket name, while the ejector, tip offset
        /// and volume checks take no argument.
        /// </summary>
        bool TipRackCalibrationStatus(string socketName);

        bool TipOffsetCalibrationStatus();

        bool SocketCalibrationStatus(string socketName);

        bool VolumeCalibrationStatus();

        IList<Worktable.TipRack> CompatibleTipRackForSocket(string socketName);

        IList<Worktable.Adapter> CompatibleAdapterForSocket(string socketName);

        void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, string userName);
        
        Worktable.LiquidContainer GetLiquidContainerFromWellIdentifier(WellIdentifier wellIdentifier);


        /// <summary>
        /// The Check members take ids in differing orders: the socket comes first in the XY checks,
        /// and the plate or adapter comes first in the Z checks. Match each signature when calling.
        /// </summary>
        bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId);

        /// <summary>
        /// Takes a socketId, whereas SaveOrUpdatePlateXYCalibration takes a socketName in the same
        /// first position.
        /// </summary>
        bool CheckPlateXYCalibrationStatus(string socketId, string plateId);

        bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId);

        bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId);

        bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId);
        /// <summary>
        /// Accepts a list of the LiquidContainerSpec values returned per well by
        /// GetLiquidContainerSpec, together with the tip capacity used by the other tip members.
        /// </summary>
        bool TipTypeFitsForContainers(QGVolume tipCapacity, List<LiquidContainerSpec> liquidContainerSpecs);

        QGVolume GetVolumeFromPSteps(double pStepsLiquid);

        Segment GetSegmentFromWellIdentifier(WellIdentifier wellIdentifier);
        TipRack GetTipRackFromDB(string tipRackId);

        /// <summary>
        /// Takes a well, not a tip id, so the tip is identified by where it sits on the worktable.
        /// </summary>
        void MakeTipUnavailableInInventory(WellIdentifier wellIdentifier);

        void UpdateWorktablePlanningSetup(Worktable.WorktableSetup worktableSetup);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:Needed.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "PP: Temporarily suppressed.")]
        Dictionary<Worktable.Position, List<Worktable.Tube>> GetCompatibleTubeForAdapterPositions(string adapterId, bool showTubeImage = true);

        /// <summary>
        /// ImportCalibratedData takes the same CalibratedInstrument type and the same two flags
        /// back, and reports success as a bool.
        /// </summary>
        Common.ObjectModel.Calibration.CalibratedInstrument ExportCalibratedData(bool withInstrumentCalibration, bool withLabwareCalibration);

        bool ImportCalibratedData(Common.ObjectModel.Calibration.CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk: Rquire a method.")]
        bool GetMandatoryCalibrationStatus();       

        int GetSetCalibratedInstrumentId(Instrument connectedInstrument);

        /// <summary>
        /// Keyed by a method string. SaveOrUpdatePlateZCalibration and
        /// SaveOrUpdateAdapterZCalibration take a method string as well.
        /// </summary>
        double GetHeightCalibrationOffset(string calibrationMethod);

        List<CalibrationHistory> CalibrationHistoryData();

        /// <summary>
        /// Every SaveOrUpdate member takes the user name last among its required parameters; only
        /// the optional height parameters follow it.
        /// </summary>
        void SaveOrUpdateEjectorCalibration(string userName);

        void SaveOrUpdateTipRackCalibration(string socketName, string tipRackId, string userName);

        void SaveOrUpdateSocketCalibration(string socketName, string userName);

        void SaveOrUpdatePlateXYCalibration(string socketName, string plateId, string userName);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "nk: Need optional parameters.")]
        void SaveOrUpdatePlateZCalibration(string plateId, string adapterId, string accessoryId, string method, string userName, double? plateHeight = null);

        void SaveOrUpdateAdapterXYCalibration(string socketName, string adapterId, string userName);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "nk: Need optional parameters.")]
        void SaveOrUpdateAdapterZCalibration(string adapterId, string tubeId, string accessoryId, string method, string userName, double? adapterHeight = null);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "rs: This method name is required.")]
        Worktable.WorktableSetup GetWorktableSetup();

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "SJ:Needed.")]
        Worktable.Adapter GetCarriageAdapter();

        bool CheckSocketXYCalibrationStatus(string socketId);

        Position2D GetCurrentSocketXYCalibrationPosition(string socketName);
        Position2D GetCurrentTipRackXYCalibrationPosition(string socketName,string tipRackId);

        Segment GetSegmentForTube(string adapterId, string tubeId);

        /// <summary>
        /// Same inputs as GetSegmentForTube above, but this member returns every matching segment
        /// in a list instead of a single one.
        /// </summary>
        List<Segment> GetSegmentsForTube(string adapterId, string tubeId);

        /// <summary>
        /// Takes one offset value per Worktable.Tip key, so each tip type can appear only once per
        /// call.
        /// </summary>
        void SaveOrUpdateTipOffsetCalibration(Dictionary<Worktable.Tip, double> offsetValuesForTipType, string userName);

        QGVolume GetDeadVolume(WellIdentifier wellIdentifier);

        void UpdateLiquidMap();

        /// <summary>
        /// Scoped to one socket, whereas UpdateLiquidMap takes no argument.
        /// </summary>
        void UpdateLiquidMapForSocket(Worktable.WorktableSocket socket);

        Worktable.Position GetXYCalibrationPosition(string plateId, string adapterId, string tipRackId);

        Worktable.Position GetManualZCalibrationPosition(string plateId, string adapterId, string tubeId);

        bool ResetWellsOnFilterPlateAndUpdateWasteBottle();

        Worktable.WorktableSocket SocketOfFilterPlate { get; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "nk: Require out parameter.")]
        List<WellIdentifier> GetNeededLiquidVolumeAndWellIdentifiers(WellIdentifier sourceWellIdentifier, QGVolume totalAspirationVolumePerChannel, out QGVolume volumeOfLiquidNeeded);

        /// <summary>
        /// Takes a cumulated volume, while EmptyWasteBottle and InitializeWasteBottle take no
        /// argument.
        /// </summary>
        void UpdateWasteVolume(QGVolume cumulatedWasteVolume);

        void EmptyWasteBottle();

        void InitializeWasteBottle();

        List<AdapterCombination> GetAdapterTroughCombinationsForQIAcubeHT(string socketName);

        void UpdateInstrument();

        List<Worktable.Position> GetCompatiblePositionForTube(string adapterId, string tubeId);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "nk: Require method.")]
        IList<Worktable.TipRack> GetAllTipRacksFromDBForConnectedInstrument();

        /// <summary>
        /// Takes Axis, while GetUsageCount and ResetUsageCount take RobotAxis, a separate type, so
        /// a value cannot be passed between them without conversion.
        /// </summary>
        void IncreaseAxisUsage(Axis axis);

        void SaveAllAxisCountersToDB(InstrumentSerialNumber instrumentCounters);

        CoreEngineSupportFile FetchLabwareLibraryFile();

        CoreEngineSupportFile FetchRunscriptFile();

        CoreEngineSupportFile FetchWorktableFile();

        /// <summary>
        /// The nullable DateTime result lets the method report that no date is known; callers must
        /// check for null before using it.
        /// </summary>
        DateTime? GetLastService(ServiceTask serviceTask, Instrument connectedInstrument);

        DateTime? GetNextService(ServiceTask serviceTask, Instrument connectedInstrument);

        TaskState GetTaskState(ServiceTask serviceTask, Instrument connectedInstrument);

        void SaveAcknowledge(ServiceTaskInfo serviceTaskInfo);

        int GetUsageCount(RobotAxis axis);

        void ResetUsageCount(RobotAxis axis);

        bool IsAnyTaskDue(Instrument connectedInstrument);

        List<ScheduleServiceTask> GetTaskDue(Instrument connectedInstrument);

        List<ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument);

        CoreEngineSupportFile FetchCoreEngineConfigurationFile();

        CoreEngineSupportFile FetchInstrumentConstantFile();

        List<CoreEngineSupportFile> FetchLogFile();

        InstrumentSerialNumber FetchInstrumentCounter(Instrument connectedInstrument);

        Worktable.Accessory FetchConnectedAccessory();

        List<ServiceHistory> GetLastServiceTask(Instrument connectedInstrument);

        ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID);

        void UpdateLastConnectedInstrument(Instrument connectedInstrument);

        Instrument FetchLastConnectedInstrument();

        ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, ServiceTask task);

        /// <summary>
        /// Returns the ObjectModel.Calibration.CalibratedInstrument type, not the
        /// Common.ObjectModel.Calibration type used by ExportCalibratedData and
        /// ImportCalibratedData.
        /// </summary>
        ObjectModel.Calibration.CalibratedInstrument GetLatestCalibratedInstrument(Instrument connectedInstrument);

        List<ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument);
    }
}
