// Members of IInventoryManagement not implemented here: each throws NotSupportedException (the README says which and why).
namespace DraviTec.CoreEngine.InventoryManagement
{
    using System;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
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

    public partial class InventoryManager
    {
        /// <summary>
        /// A read throws in the getter itself, so even code that only logs or compares the carriage
        /// adapter id fails. There is no setter to assign one.
        /// </summary>
        public string AdapterIdOfCarriage
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Reading the filter plate's socket throws as well, so no caller ever gets a null socket
        /// back to test.
        /// </summary>
        public Worktable.WorktableSocket SocketOfFilterPlate
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// No distance is converted to steps for any axis or distance, zero included. The call
        /// throws before either argument is used.
        /// </summary>
        public double GetStepsForDistance(Axis axis, double distance)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No tube height comes back for any well, with or without its calibration offset.
        /// </summary>
        public double GetTubeHeightAboveWorktable(WellIdentifier well)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// None of the four tube and adapter searches returns an empty list when nothing matches.
        /// Each call throws whatever volume or adapters are passed, null included.
        /// </summary>
        public List<Worktable.Tube> SearchAvailableTubesForVolumeAndAdapters(int volume, Worktable.Adapter[] adapters)
        {
            throw new NotSupportedException();
        }

        public List<Worktable.Adapter> SearchAvailableAdaptersForTubes(Worktable.Tube[] tubes)
        {
            throw new NotSupportedException();
        }

        public List<Worktable.Tube> SearchAvailableTubesForAdapter(Worktable.Adapter adapter)
        {
            throw new NotSupportedException();
        }

        public List<Worktable.Tube> SearchAvailableTubesForVolume(int volume)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The database reads here and in the overloads below throw for both filter option types,
        /// so choosing an overload by filter type does not change the outcome.
        /// </summary>
        public IList<Adapter> GetAllAdapterFromDB(LabwareManagerFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        public IList<Plate> GetAllPlateFromDB(LabwareManagerFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        public IList<Plate> GetAllPlateFromDB(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        public IList<Tube> GetAllTubeFromDB(LabwareManagerFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        public IList<Worktable.Plate> GetAllPlatesForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        public IList<Worktable.Tube> GetAllTubesForLabwareBrowser(LabwareBrowserFilterOption filterOptions)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No filter values are fetched, so a labware browser that depends on them gets nothing to
        /// offer.
        /// </summary>
        public LabwareBrowserFilterValues FetchFilterValuesForLabwareBrowser()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The suitability checks never answer false. A caller that treats false as "not suitable"
        /// gets an exception instead.
        /// </summary>
        public bool IsAccessorySuitableForSocket(string accessoryId, string socketName)
        {
            throw new NotSupportedException();
        }

        public string GetMessageFromWellIdentifier(WellIdentifier well)
        {
            throw new NotSupportedException();
        }

        public bool IsAdapterSuitableForAccessory(string adapterId, string accessoryId)
        {
            throw new NotSupportedException();
        }

        public bool IsPlateSuitableForAccessory(string plateId, string accessoryId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No answer comes back for a known tube id or an unknown one.
        /// </summary>
        public bool IsTubeExist(string tubeId)
        {
            throw new NotSupportedException();
        }

        public bool IsPlateSuitableForSocket(string plateIdArgs, string socketNameArgs)
        {
            throw new NotSupportedException();
        }

        public bool IsAdapterSuitableForSocket(string adapterIdArgs, string socketNameArgs)
        {
            throw new NotSupportedException();
        }

        public bool IsPlateSuitableForAdapter(string adapterIdArgs, string plateIdArgs)
        {
            throw new NotSupportedException();
        }

        public bool IsTubeSuitableForPosition(string tubeId, string adapterId, string positionLabel)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No capacity is looked up, so a known tube id and an unknown one end the same way.
        /// </summary>
        public QGVolume GetTubeCapacity(string tubeId)
        {
            throw new NotSupportedException();
        }

        public double GetTubeHeightAboveWorktableWithoutCalibrationOffset(WellIdentifier well)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both accessory overloads throw, the one without parameters included.
        /// </summary>
        public Accessory GetAccessoryFromDB(string accessoryId)
        {
            throw new NotSupportedException();
        }

        public Accessory GetAccessoryFromDB()
        {
            throw new NotSupportedException();
        }

        public Socket GetSocketFromDB(string socketName, int instrumentType)
        {
            throw new NotSupportedException();
        }

        public Tip GetTipFromDB(string tipId)
        {
            throw new NotSupportedException();
        }

        public Segment GetSegmentFromDB(int segmentId, string adapterId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The tip and ejector queries return nothing. Counts and capacities do not fall back to 0;
        /// the call throws.
        /// </summary>
        public List<EjectorPosition> GetEjectorPosition()
        {
            throw new NotSupportedException();
        }

        public int GetTipPickupStages(QGVolume tipCapacity)
        {
            throw new NotSupportedException();
        }

        public int GetCurrentTipUsageCount()
        {
            throw new NotSupportedException();
        }

        public double GetCurrentTipCapacity()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The container spec list is never read, so it can be empty or null without making a
        /// difference.
        /// </summary>
        public bool TipTypeFitsForContainers(QGVolume tipCapacity, List<LiquidContainerSpec> liquidContainerSpecs)
        {
            throw new NotSupportedException();
        }

        public QGVolume GetVolumeFromPSteps(double pStepsLiquid)
        {
            throw new NotSupportedException();
        }

        public Segment GetSegmentFromWellIdentifier(WellIdentifier wellIdentifier)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The default showTubeImage = true has no effect, since the argument is never read.
        /// </summary>
        public Dictionary<Worktable.Position, List<Worktable.Tube>> GetCompatibleTubeForAdapterPositions(string adapterId, bool showTubeImage = true)
        {
            throw new NotSupportedException();
        }

        public bool GetMandatoryCalibrationStatus()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The connected instrument argument is ignored, whether it is null or not.
        /// </summary>
        public int GetSetCalibratedInstrumentId(Instrument connectedInstrument)
        {
            throw new NotSupportedException();
        }

        public double GetHeightCalibrationOffset(string calibrationMethod)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The save methods write nothing. userName and the socket name are not read, and no
        /// calibration is stored.
        /// </summary>
        public void SaveOrUpdateEjectorCalibration(string userName)
        {
            throw new NotSupportedException();
        }

        public void SaveOrUpdateSocketCalibration(string socketName, string userName)
        {
            throw new NotSupportedException();
        }

        public Worktable.WorktableSetup GetWorktableSetup()
        {
            throw new NotSupportedException();
        }

        public Worktable.Adapter GetCarriageAdapter()
        {
            throw new NotSupportedException();
        }

        public bool CheckSocketXYCalibrationStatus(string socketId)
        {
            throw new NotSupportedException();
        }

        public Position2D GetCurrentTipRackXYCalibrationPosition(string socketName,string tipRackId)
        {
            throw new NotSupportedException();
        }

        public Segment GetSegmentForTube(string adapterId, string tubeId)
        {
            throw new NotSupportedException();
        }

        public List<Segment> GetSegmentsForTube(string adapterId, string tubeId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The offset dictionary is not read, so neither its tips nor its offsets are checked or
        /// saved.
        /// </summary>
        public void SaveOrUpdateTipOffsetCalibration(Dictionary<Worktable.Tip, double> offsetValuesForTipType, string userName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The socket's liquid map is left as it was.
        /// </summary>
        public void UpdateLiquidMapForSocket(Worktable.WorktableSocket socket)
        {
            throw new NotSupportedException();
        }

        public Worktable.Position GetXYCalibrationPosition(string plateId, string adapterId, string tipRackId)
        {
            throw new NotSupportedException();
        }

        public Worktable.Position GetManualZCalibrationPosition(string plateId, string adapterId, string tubeId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No bool is returned. The wells and the waste volume are left unchanged because the
        /// method throws first.
        /// </summary>
        public bool ResetWellsOnFilterPlateAndUpdateWasteBottle()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The out volume is never assigned, which C# allows because the body ends in a throw.
        /// </summary>
        public List<WellIdentifier> GetNeededLiquidVolumeAndWellIdentifiers(WellIdentifier sourceWellIdentifier, QGVolume totalAspirationVolumePerChannel, out QGVolume volumeOfLiquidNeeded)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The cumulated waste volume is dropped, so no waste bottle level changes through this
        /// member.
        /// </summary>
        public void UpdateWasteVolume(QGVolume cumulatedWasteVolume)
        {
            throw new NotSupportedException();
        }

        public List<Worktable.Position> GetCompatiblePositionForTube(string adapterId, string tubeId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The support file fetches for the labware library, runscript, worktable, configuration,
        /// instrument constants and logs hand back no file and no empty list.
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
        /// Both service date queries throw rather than return null, so null never means "no service
        /// recorded" from these members.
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

        /// <summary>
        /// No accessory object, not even null, reaches the caller.
        /// </summary>
        public Worktable.Accessory FetchConnectedAccessory()
        {
            throw new NotSupportedException();
        }
    }
}
