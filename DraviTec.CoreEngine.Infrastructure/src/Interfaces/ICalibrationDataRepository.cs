#region File Description

// *****************************************************************************
//* File Name: ICalibrationDataRepository.cs
//* Date: 06/02/2013
//* Description: Entity Repository interface that defines Calibration database related operations.

// *****************************************************************************

#endregion


using System;
using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Foundation.Data;
using DraviTec.CoreEngine.ObjectModel.Calibration;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.Common.Infrastructure;
using System.Diagnostics.CodeAnalysis;
using Instrument = DraviTec.Common.Infrastructure.Instrument;
using WellIdentifier = DraviTec.Common.ObjectModel.Inventory.WellIdentifier;
using QGVolume = DraviTec.Common.ObjectModel.DataTypes.QGVolume;
using CalibrationHistory = DraviTec.Common.ObjectModel.Calibration.CalibrationHistory;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    /// <summary>
    ///Entity Repository interface that defines Calibration database related operations.
    /// </summary>
    public interface ICalibrationDataRepository
    {
        /// <summary>
        /// Gets Calibration details by Instrument ID.
        /// </summary>
        /// <param name="connectedInstrument">Instrument object.</param>
        /// <returns>CalibratedInstrument object.</returns>
        CalibratedInstrument GetCalibratedInstrument(Instrument connectedInstrument);

        /// <summary>
        /// Return the ejector position list.
        /// </summary>
        /// <param name="calibratedInstrumentId">Id of instrument.</param>
        /// <returns>Ejector position.</returns>
        List<EjectorPosition> GetEjectorPosition(int calibratedInstrumentId);

        /// <summary>
        /// To retrieve the current ejector position which is in use.
        /// </summary>
        /// <param name="calibratedInstrumentId">Instrument id.</param>
        /// <returns>Return Ejector position.</returns>
        EjectorPosition GetCurrentEjectorPosition(int calibratedInstrumentId);

        /// <summary>
        /// Retrieves the socket xy calibration.
        /// </summary>
        /// <param name="calibratedInstrumentId">Id of instrument.</param>
        /// <param name="socketName">Name of the socket.</param> 
        /// <returns>Socket xy calibration.</returns>
        IList<SocketXYCalibration> GetSocketXYCalibration(int calibratedInstrumentId, string socketName);

        /// <summary>
        /// Retrieves the PlateXYCalibration
        /// </summary>
        /// <param name="instrument">calibrated instrument.</param>
        /// <param name="socketName">Name of the Socket</param>
        /// <param name="plateId">Id of plate.</param>
        /// <returns>PlateXYCalibration</returns>
        IList<PlateXYCalibration> GetPlateXYCalibration(Instrument instrument, string socketName, string plateId);

        /// <summary>
        /// Retrieves the current plate xy calibration value
        /// </summary>
        /// <param name="instrument">instrument</param>
        /// <param name="socketName">current socket name</param>
        /// <param name="plateId">current plate id</param>
        /// <returns>plate xy calibration</returns>
        PlateXYCalibration GetCurrentPlateXYCalibration(Instrument instrument, string socketName, string plateId);        

		/// <summary>
		/// Retrieves the AdapterXYCalibration
		/// </summary>
        /// <param name="instrument">calibrated instrument.</param>
        /// <param name="socketName">Name of the Socket</param>
		/// <param name="adapterId">Id of adapter holder.</param>
		/// <returns>AdapterXYCalibration</returns>
        IList<AdapterXYCalibration> GetAdapterXYCalibration(Instrument instrument, string socketName, string adapterId);

        /// <summary>
        /// Retrieves the curernt adapter xy calibration value.
        /// </summary>
        /// <param name="instrument">instrument</param>
        /// <param name="socketName">current socket name</param>
        /// <param name="adapterId">current current adapter id</param>
        /// <returns>adapter xy calibration</returns>
		AdapterXYCalibration GetCurrentAdapterXYCalibration(Instrument instrument, string socketName, string adapterId);

		/// <summary>
		/// Retrieves the Plate Z calibration.
		/// </summary>
		/// <param name="calibratedInstrumentId">Id of calibrated instrument.</param>
		/// <param name="plateId">Id of Plate.</param>
		/// <returns>IList of PlateZCalibration.</returns>
        IList<PlateZCalibration> GetPlateZCalibration(int calibratedInstrumentId, string plateId);

        /// <summary>
        /// Retrieves default plate Z calibration for a plate.
        /// </summary>
        /// <param name="calibratedInstrumentId">Id of calibrated instrument.</param>
        /// <param name="plateId">Id of Plate.</param>
        /// <returns>IList of DefaultPlateZCalibration.</returns>
        IList<DefaultPlateZCalibration> GetDefaultPlateZCalibration(int calibratedInstrumentId, string plateId);

        /// <summary>
        /// Gets all default plate Z calibration values based on the instrument ID.
        /// </summary>
        /// <param name="instrumentId">Id of the instrument.</param>
        /// <returns>List of default plate Z calibration for an instrument.</returns>
        IList<DefaultPlateZCalibration> GetAllDefaultPlateZCalibration(int instrumentId);

        /// <summary>
        /// Retrieves current plate Z calibration for given plate/adapter/accessory.
        /// </summary>
        /// <param name="calibratedInstrument">Calibrated instrument object.</param>
        /// <param name="plateId">Id of plate.</param>
        /// <param name="adapterId">Id of adapter.</param>
        /// <param name="accessoryId">Id of accessory.</param>
        /// <returns>Plate Z calibration.</returns>
        PlateZCalibration GetCurrentPlateZCalibration(Instrument calibratedInstrument, string plateId, string adapterId, string accessoryId);
        
        /// <summary>
        /// Retrieves the Adapter Z Calibration.
        /// </summary>
        /// <param name="calibratedInstrumentId">Id of calibrated instrument.</param>
        /// <param name="wellIdentifier">WellIdentifier object.</param>
        /// <param name="segmentId">segment position</param>
        /// <returns>List of AdapterZCalibration.</returns>
        IList<AdapterZCalibration> GetAdapterZCalibration(int calibratedInstrumentId, WellIdentifier wellIdentifier, int segmentId);

        /// <summary>
        /// Retrieves the current adapter Z calibration for the tube.
        /// </summary>
        /// <param name="calibratedInstrument">instrument object.</param>
        /// <param name="wellIdentifier">holds the tube information.</param>
        /// <returns>adapter calibration object.</returns>
        AdapterZCalibration GetCurrentAdapterZCalibration(Instrument calibratedInstrument, WellIdentifier wellIdentifier);

        /// <summary>
        /// Retrieves the Tip Offset.
        /// </summary>
        /// <param name="calibratedInstrument">Calibrated Instrument.</param>
        /// <param name="tipCapacity">Capcity of tip attached</param>
        /// <returns>IList of TipOffset.</returns>
        IList<TipOffset> GetTipOffset(Instrument calibratedInstrument, double tipCapacity);

        /// <summary>
        /// Gets the current tip length offset.
        /// </summary>
        /// <param name="calibratedInstrument">calibrated instrument object.</param>
        /// <param name="tipCapacity">Current Tip capacity.</param>
        /// <returns>Tip length offset.</returns>
        double GetCurrentTipLengthOffset(Instrument calibratedInstrument, QGVolume tipCapacity);

        /// <summary>
        /// Gets the height offset for the worktable.
        /// </summary>
        /// <param name="calibratedInstrument">instrument object.</param>
        /// <returns>worktable height offset.</returns>
        double GetWorktableHeightOffset(Instrument calibratedInstrument);

        /// <summary>
        /// Retrieves the Volume Calibration.
        /// </summary>
        /// <param name="calibratedInstrumentId">Id of calibrated instrument</param>
        /// <returns>IList of VolumeCalibration.</returns>
        IList<VolumeCalibration> GetVolumeCalibration(int calibratedInstrumentId);

        /// <summary>
        /// Gets the current instrument volume calibration.
        /// </summary>
        /// <param name="calibratedInstrument">instrument object.</param>
        /// <returns>volume calibration value.</returns>
        VolumeCalibration GetCurrentVolumeCalibration(Instrument calibratedInstrument);

		/// <summary>
		/// Saves the Calibrated Instrument.
		/// </summary>
		/// <param name="calibratedInstrument">Calibrated Instrument.</param>
		/// <param name="unitOfWork"> Unit of work for Entity.</param>
		void SaveOrUpdateCalibratedInstrument(CalibratedInstrument calibratedInstrument, IUnitOfWork unitOfWork);

        /// <summary>
        /// Saves the EjectorPosition Offset.
        /// </summary>
        /// <param name="ejectorPosition">EjectorPosition Offset.</param>
        /// <param name="isImport">bool value of is import</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdateEjectorPosition(EjectorPosition ejectorPosition, bool isImport = false);

		/// <summary>
		/// Saves the Tip Offset.
		/// </summary>
		/// <param name="tipOffset">Tip Offset.</param>
		/// <param name="isImport">isImport.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdateTipOffset(TipOffset tipOffset, bool isImport = false);

		/// <summary>
		/// Saves the Socket XY Calibration.
		/// </summary>
		/// <param name="socketXYCalibration">Socket XY Calibration.</param>
		/// <param name="isImport">isImport.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdateSocketXYCalibration(SocketXYCalibration socketXYCalibration, bool isImport = false);

		/// <summary>
		/// Saves the Plate XY Calibration.
		/// </summary>
        /// <param name="plateXYCalibration">Plate XY Calibration.</param>
		/// <param name="isImport">isImport.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdatePlateXYCalibration(PlateXYCalibration plateXYCalibration, bool isImport = false);

		/// <summary>
		/// Saves the AdapterXYCalibration.
		/// </summary>
		/// <param name="adapterXYCalibration">AdapterXYCalibration to be saved or updated.</param>
		/// <param name="isImport">isImport.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdateAdapterXYCalibration(AdapterXYCalibration adapterXYCalibration, bool isImport = false);

		/// <summary>
		/// Saves the Plate Z Calibration.
		/// </summary>
		/// <param name="plateZCalibration">Plate Z Calibration.</param>
		/// <param name="isImport">isImport.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdatePlateZCalibration(PlateZCalibration plateZCalibration, bool isImport = false);

		/// <summary>
		/// Saves the Adapter Z Calibration.
		/// </summary>
		/// <param name="adapterZCalibration">Adapter Z Calibration.</param>
		/// <param name="isImport">isImport.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdateAdapterZCalibration(AdapterZCalibration adapterZCalibration, bool isImport = false);

        /// <summary>
        /// Saves the volume calibration.
        /// </summary>
        /// <param name="volumeCalibration">volume calibration object.</param>
        /// <param name="calibratedInstrument">instrument object.</param>
        void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, Instrument calibratedInstrument);

        /// <summary>
        /// Get instrument ID.
        /// </summary>
        /// <returns>Returns instrument ID.</returns>
        int GetCalibratedInstrumentId(Instrument connectedInstrument);
        
        /// <summary>
        /// Save Instrument.
        /// </summary>
        /// <param name="instrument">instrument object.</param>
        void UpdateInstrument(Instrument instrument);

        /// <summary>
        /// Checks if labware is available.
        /// </summary>
        /// <returns>True if labware is available, false otherwise.</returns>
        bool IsLabwareAvailable();

        /// <summary>
        /// Gets tip ejector calibration status.
        /// </summary>
        /// <param name="connectedInstrument">instrument object.</param>
        /// <returns>tip ejector calibration status.</returns>
        bool TipEjectorCalibrationStatus(Instrument connectedInstrument);

        /// <summary>
        /// Gets tip rack calibration status.
        /// </summary>
        /// <param name="connectedInstrument">instrument object.</param>
        /// <param name="socketName">socket name.</param>
        /// <returns>tip rack calibration status.</returns>
        bool TipRackCalibrationStatus(Instrument connectedInstrument, string socketName);

        /// <summary>
        /// Gets tip offset calibration status.
        /// </summary>
        /// <param name="connectedInstrument">instrument object.</param>
        /// <returns>tip offset calibration status.</returns>
        bool TipOffsetCalibrationStatus(Instrument connectedInstrument);

        /// <summary>
        /// Gets socket calibration status.
        /// </summary>
        /// <param name="connectedInstrument">instrument object.</param>
        /// <param name="socketName">socket name.</param>
        /// <returns>socket calibration status.</returns>
        bool SocketCalibrationStatus(Instrument connectedInstrument, string socketName);

        /// <summary>
        /// Gets the compatible tip rack.
        /// </summary>
        /// <param name="connectedInstrument">instrument object.</param>
        /// <param name="socketName">socket Name.</param>
        /// <returns>tip rack.</returns>
        IList<TipRack> CompatibleTipRackForSocket(Instrument connectedInstrument, string socketName);

        /// <summary>
        /// Gets the compatible adapter.
        /// </summary>
        /// <param name="connectedInstrument">instrument object.</param>
        /// <param name="socketName">socket Name.</param>
        /// <returns>adapter.</returns>
        IList<Adapter> CompatibleAdapterForSocket(Instrument connectedInstrument, string socketName);

        /// <summary>
        /// Saves the TipRack XY Calibration.
        /// </summary>
        /// <param name="tipRackXYCalibration">TipRack XY Calibration.</param>
        /// <param name="isImport">isImport.</param>
        [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "rs:required.")]
        void SaveOrUpdateTipRackXYCalibration(TipRackXYCalibration tipRackXYCalibration, bool isImport = false);

        /// <summary>
        /// Check plate Z calibration status.
        /// </summary>
        /// <param name="plateId">plate id.</param>
        /// <param name="adapterId">adapter id.</param>
        /// <param name="accessoryId">accessory id.</param>
        /// <param name="calibratedInstrumentId">calibratedInstrument id.</param>
        /// <returns>plate Z calibration status.</returns>
        bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId, int calibratedInstrumentId);

        /// <summary>
        /// Check plate XY calibration status.
        /// </summary>
        /// <param name="socketId">socket id.</param>
        /// <param name="plateId">plate id.</param>
        /// <param name="calibratedInstrumentId">calibratedInstrument id.</param>
        /// <returns>plate XY calibration status.</returns>
        bool CheckPlateXYCalibrationStatus(string socketId, string plateId, int calibratedInstrumentId);

        /// <summary>
        /// Check adapter Z calibration status.
        /// </summary>
        /// <param name="adapterId">adapter id.</param>
        /// <param name="tubeId">tube id.</param>
        /// <param name="positionLabel">position label.</param>
        /// <param name="accessoryId">accessory id.</param>
        /// <param name="calibratedInstrumentId">calibratedInstrument id.</param>
        /// <returns>adapter Z calibration status.</returns>
        bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId, int calibratedInstrumentId);

        /// <summary>
        /// Check adapter XY calibration status.
        /// </summary>
        /// <param name="socketId">socket id.</param>
        /// <param name="adapterId">adapter id.</param>
        /// <param name="calibratedInstrumentId">calibratedInstrument id.</param>
        /// <returns>adapter XY calibration status.</returns>
        bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId, int calibratedInstrumentId);

        /// <summary>
        /// Check tipRack XY calibration status.
        /// </summary>
        /// <param name="socketId">socket id.</param>
        /// <param name="tipRackId">tipRack id.</param>
        /// <param name="calibratedInstrumentId">calibratedInstrument id.</param>
        /// <returns>tipRack XY calibration status.</returns>
        bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId, int calibratedInstrumentId);

        /// <summary>
        /// Get the volume calibration status.
        /// </summary>
        /// <param name="connectedInstrument">instrument object</param>
        /// <returns>volume calibration status</returns>
        bool VolumeCalibrationStatus(Instrument connectedInstrument);

        /// <summary>
        /// get tip rack Calibration
        /// </summary>
        /// <param name="instrument">calibration instrument</param>
        /// <param name="socketName">name of the socket</param>
        /// <param name="tipRackId">id of tip rack</param>
        /// <returns>tip rack calibration list</returns>
        IList<TipRackXYCalibration> GetTipRackXYCalibration(Instrument instrument, string socketName, string tipRackId);

        /// <summary>
        /// Retrieves the current TipRack xy calibration details.
        /// </summary>
        /// <param name="instrument">calibrated instrument.</param>
        /// <param name="socketName">Name of the socket.</param>
        /// <param name="tipRackId">selected tip rack id</param>
        /// <returns>TipRack xy calibration object.</returns>
        TipRackXYCalibration GetCurrentTipRackXYCalibration(Instrument instrument, string socketName, string tipRackId);

        /// <summary>
        /// Retrieves the calibration history.
        /// </summary>
        /// <param name="connectedInstrument">Instrument object.</param>
        /// <returns>list of calibration history.</returns>
        List<CalibrationHistory> CalibrationHistoryData(Instrument connectedInstrument);
        /// <summary>
        /// Get instrument ID.
        /// </summary>
        /// <returns>Returns instrument ID.</returns>
        int GetSetCalibratedInstrumentId(Instrument instrument);

        /// <summary>
        /// Gets the socket details.
        /// </summary>
        /// <param name="socketName">name of the socket</param>
        /// <param name="instrumentName">name of the instrument</param>
        /// <returns>socket details</returns> 
        Socket GetSocketDetails(string socketName, string instrumentName);

        /// <summary>
        /// Gets the TipRack details for the given id
        /// </summary>
        /// <param name="tipRackId">ID of the TipRack</param>
        /// <returns>TipRack object</returns>
        TipRack GetTipRackDetails(string tipRackId);

        /// <summary>
        /// Gets the Tip details for the given id
        /// </summary>
        /// <param name="tipId">ID of the tip</param>
        /// <returns>Tip object</returns>
        Tip GetTipDetails(string tipId);

        /// <summary>
        /// Gets the Plate details for the given id
        /// </summary>
        /// <param name="plateId">ID of the Plate</param>
        /// <returns>Plate object</returns>
        Plate GetPlateDetails(string plateId);

        /// <summary>
        /// Gets the Adapter details for the given id
        /// </summary>
        /// <param name="adapterId">ID of the Adapter</param>
        /// <returns>Adapter object</returns>
        Adapter GetAdapterDetails(string adapterId);

        /// <summary>
        /// Gets the Acessory details for the given id
        /// </summary>
        /// <param name="accessoryId">ID of the accessory</param>
        /// <returns>Accessory object</returns>
        Accessory GetAccessoryDetails(string accessoryId);

        /// <summary>
        /// Check socket XY calibration status.
        /// </summary>
        /// <param name="socketId">Socket id</param>
        /// <param name="instrument">Instrument</param>
        /// <returns>Socket XY calibration status</returns>
        bool CheckSocketXYCalibrationStatus(string socketId, Instrument instrument);

        /// <summary>
        /// To get the socket XY calibrated values list from database
        /// </summary>
        /// <param name="instrument">instrument</param>
        /// <param name="socketName">current socket name</param>
        /// <returns>socket XY calibrated values</returns>
        IList<SocketXYCalibration> GetSocketXYCalibration(Instrument instrument, string socketName);
        /// <summary>
        /// To get the current instrument and socket XY calibrated value from database
        /// </summary>
        /// <param name="instrument">instrument</param>
        /// <param name="socketName">current socket name</param>
        /// <returns>current socket XY calibrated values</returns>
        SocketXYCalibration GetCurrentSocketXYCalibration(Instrument instrument, string socketName);

        /// <summary>
        /// Save waste bottle volume
        /// </summary>
        /// <param name="volume">current waste bottle volume</param>
        /// <param name="connectedInstrument">instrument</param>
        void SaveOrUpdateWasteBottleVolume(QGVolume volume, Instrument connectedInstrument);

        /// <summary>
        /// Gets the instrument object from database
        /// </summary>
        /// <param name="connectedInstrument">connected instrument object</param>
        /// <returns>instrument object</returns>
        DraviTec.CoreEngine.ObjectModel.Worktable.Instrument GetInstrumentFromDB(Instrument connectedInstrument);

        /// <summary>
        /// Gets the axis counter details
        /// </summary>
        /// <param name="connectedInstrument">connected instrument object</param>
        /// <returns>axis counter details</returns>
        InstrumentSerialNumber FetchInstrumentCounter(Instrument connectedInstrument);

        /// <summary>
        /// Save axis counter details to DB
        /// </summary>
        /// <param name="instrumentCounters">instrument counter data</param>
        void SaveAllAxisCountersToDB(InstrumentSerialNumber instrumentCounters);

        /// <summary>
        /// Save acknowledge details of service task
        /// </summary>
        /// <param name="serviceTaskInfo">service task info</param>
        void SaveAcknowledge(DraviTec.Common.ObjectModel.ServiceTaskInfo serviceTaskInfo);

        /// <summary>
        /// Gets when the given service task was last performed on the connected instrument. The
        /// return type is nullable, so callers must handle a missing date.
        /// </summary>
        DateTime? GetLastService(DraviTec.Common.ObjectModel.ServiceTask serviceTask, Instrument connectedInstrument);
        /// <summary>
        /// Gets when the given service task is next due on the connected instrument. The return
        /// type is nullable, so callers must handle a missing date rather than assume one exists.
        /// </summary>
        DateTime? GetNextService(DraviTec.Common.ObjectModel.ServiceTask serviceTask, Instrument connectedInstrument);
        /// <summary>
        /// Gets the state of the given service task for the connected instrument, as a TaskState
        /// value.
        /// </summary>
        DraviTec.Common.ObjectModel.TaskState GetTaskState(DraviTec.Common.ObjectModel.ServiceTask serviceTask, Instrument connectedInstrument);
        /// <summary>
        /// Gets the scheduled service tasks for the connected instrument. This returns the whole
        /// schedule; GetTaskDue returns the same element type for the tasks that are due.
        /// </summary>
        List<DraviTec.Common.ObjectModel.ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument);
        /// <summary>
        /// Gets the usage count for one robot axis. No instrument is passed, so the count is looked
        /// up by axis alone; keep this in mind if more than one instrument shares the store.
        /// </summary>
        int GetUsageCount(RobotAxis axis);
        /// <summary>
        /// Resets the usage count for one robot axis. Like GetUsageCount, it takes only the axis
        /// and no instrument.
        /// </summary>
        void ResetUsageCount(RobotAxis axis);
        /// <summary>
        /// Reports whether any service task is due for the connected instrument. Use GetTaskDue
        /// when the due tasks themselves are needed.
        /// </summary>
        bool IsAnyTaskDue(Instrument connectedInstrument);
        /// <summary>
        /// Gets the service tasks that are due for the connected instrument, as a list of
        /// ScheduleServiceTask.
        /// </summary>
        List<DraviTec.Common.ObjectModel.ScheduleServiceTask> GetTaskDue(Instrument connectedInstrument);
        /// <summary>
        /// Gets the service history entries for the connected instrument's last service task. The
        /// list form allows more than one entry to come back.
        /// </summary>
        List<DraviTec.Common.ObjectModel.ServiceHistory> GetLastServiceTask(Instrument connectedInstrument);
        /// <summary>
        /// Gets the acknowledge details for one service history record, found by its integer id
        /// alone rather than by instrument and task.
        /// </summary>
        DraviTec.Common.ObjectModel.ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID);
        /// <summary>
        /// Records the given instrument as the last connected one. FetchLastConnectedInstrument
        /// reads this value back.
        /// </summary>
        void UpdateLastConnectedInstrument(Instrument connectedInstrument);
        /// <summary>
        /// Gets the instrument stored by UpdateLastConnectedInstrument. It takes no argument, so it
        /// returns a single last connected instrument rather than one per caller.
        /// </summary>
        Instrument FetchLastConnectedInstrument();

		/// <summary>
		/// Gets the service task details
		/// </summary>
		/// <param name="connectedInstrument">Connected instrument object</param>
		/// <param name="task">task object</param>
		/// <returns>ServiceTaskInfo object</returns>
        DraviTec.Common.ObjectModel.ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, DraviTec.Common.ObjectModel.ServiceTask task);

		/// <summary>
		/// Get the latest calibration calibrated instrument according to instrument object
		/// </summary>
		/// <param name="connectedInstrument">instrument object</param>
		/// <returns>calibration instrument</returns>
		CalibratedInstrument GetLatestCalibratedInstrument(Instrument connectedInstrument);

        /// <summary>
        /// Retrieves the list of service task acknowledge details by instrument ID.
        /// </summary>
        /// <param name="connectedInstrument">Instrument object.</param>
        /// <returns>List of acknowledge details</returns>
        List<DraviTec.Common.ObjectModel.ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument);
        /// <summary>
        /// Get instrument Serial number
        /// </summary>
        /// <returns>Returns instrument Serial number Id.</returns>
        int GetSetInstrumentSerialNumberId(Instrument instrument);
    }
}
