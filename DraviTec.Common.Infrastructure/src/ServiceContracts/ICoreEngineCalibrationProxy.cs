/*
 * Declares the WCF contract through which the application drives calibration on the engine, with
 * each method a separate operation. Because the interface also extends ICommunicationObject, a
 * client channel typed to it can be opened, closed or aborted and its state read through the same
 * reference. Alongside the status checks, position look-ups and moves, the SaveOrUpdate operations
 * take the name of the user along with the calibration data.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Calibration operations of the engine: labware, tip rack and volume calibration, and the
    /// export and import of calibration data.
    /// </summary>
    [ServiceContract]
    public interface ICoreEngineCalibrationProxy : ICommunicationObject
    {
        [OperationContract]
        List<WorktableSocket> CalculateRequiredTipsForCalibration(List<CalibrationWorkList> calibrationWorkList);

        /// <summary>
        /// Returns the height as the double and sends back, in the same reply, the out flag that
        /// says whether optimal height calibration was done. CalibratePlateHeight below works the
        /// same way.
        /// </summary>
        [OperationContract]
        double CalibrateAdapterHeight(string adapterId, string tubeId, string socketId, string accessoryId, out bool optimalHeightCalibrationDone);

        [OperationContract]
        double CalibratePlateHeight(string plateId, string socketId, string adapterId, string accessoryId, out bool optimalHeightCalibrationDone);

        [OperationContract]
        List<CalibrationHistory> CalibrationHistoryData();

        /// <summary>
        /// Export and import take the same pair of flags, choosing instrument and labware
        /// calibration, and import reports success as a bool.
        /// </summary>
        [OperationContract]
        CalibratedInstrument ExportCalibratedData(bool withInstrumentCalibration, bool withLabwareCalibration);

        /// <summary>
        /// Returns the serializable Instrument data contract, so the client gets a copy of its
        /// fields rather than an object tied to the engine.
        /// </summary>
        [OperationContract]
        Instrument FetchLastConnectedInstrument();

        [OperationContract]
        List<WellIdentifier> GetAdapterCalibrationPositions(string socketId, string adapterId, string tubeId);

        [OperationContract]
        bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId);

        [OperationContract]
        bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId);

        [OperationContract]
        bool CheckPlateXYCalibrationStatus(string socketId, string plateId);

        [OperationContract]
        bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId, string socketName);

        [OperationContract]
        bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId);

        [OperationContract]
        VolumeCalibration GetCurrentVolumeCalibration();

        [OperationContract]
        bool GetMandatoryCalibrationStatus();

        [OperationContract]
        List<Position> GetManualZCalibrationPosition(string plateId, string adapterId, string tubeId);

        [OperationContract]
        List<WellIdentifier> GetPlateCalibrationPositions(string plateId, string socketId, string adapterId);

        [OperationContract]
        TipRack GetTipRackForTipRackCalibration(string socketName);

        [OperationContract]
        bool ImportCalibratedData(CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration);

        [OperationContract]
        void MoveToSocket(string socketName);

        [OperationContract]
        void MoveToSocketForZCalibration(string socketName, string tubeId, string plateId, string adapterId);

        [OperationContract]
        void SaveOrUpdateAdapterXYCalibration(string socketName, string adapterId, string userName);

        /// <summary>
        /// The height is nullable, so a caller can save a Z calibration without a height value.
        /// SaveOrUpdatePlateZCalibration takes its height the same way.
        /// </summary>
        [OperationContract]
        void SaveOrUpdateAdapterZCalibration(string adapterId, string tubeId, string accessoryId, string method, string userName, double? adapterHeight);

        [OperationContract]
        void SaveOrUpdatePlateXYCalibration(string socketName, string plateId, string userName);

        [OperationContract]
        void SaveOrUpdatePlateZCalibration(string plateId, string adapterId, string accessoryId, string method, string userName, double? plateHeight);

        [OperationContract]
        void SaveOrUpdateTipRackCalibration(string socketName, string tipRackId, string userName);

        [OperationContract]
        void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, string userName);

        [OperationContract]
        bool TipRackCalibrationStatus(string socketName);

        [OperationContract]
        bool VolumeCalibrationStatus();
    }
}
