/*
 * Declares the WCF service contract through which a client drives the instrument's robot and
 * queries its state directly. No operation here is marked one-way, so every call is request-reply:
 * the caller blocks until the engine answers or the channel faults. Because the interface extends
 * ICommunicationObject, a channel typed by it can be opened, closed or aborted through the same
 * reference.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Direct robot operations of the engine: the connected instrument, tips, vacuum, UV lamp,
    /// lid and shutdown.
    /// </summary>
    [ServiceContract]
    public interface ICoreEngineRobotAccessProxy : ICommunicationObject
    {
        [OperationContract]
        void CleanVacuumStationWithVolume(double volume);

        [OperationContract]
        void DoSafeShutdown();

        [OperationContract]
        void EjectTip(bool checkForAttachedTip);

        [OperationContract]
        Instrument FetchConnectedInstrument();

        /// <summary>
        /// WCF serializes the dictionary as a list of key-value pairs.
        /// </summary>
        [OperationContract]
        Dictionary<AccessoryType, bool> GetConnectionStatusOfAllAccessories();

        [OperationContract]
        bool GetNewTip(double tipCapacity);

        [OperationContract]
        bool GetNewTipOfCapacity(double capacity);

        [OperationContract]
        bool GetVacuumStatus();

        [OperationContract]
        bool IsLidOpen();

        [OperationContract]
        bool IsRobotInitialized();

        /// <summary>
        /// The axis is passed as an enum value and the distance as a plain double; this contract
        /// does not fix the distance unit.
        /// </summary>
        [OperationContract]
        void MoveOnAxis(RobotAxis axis, double distance);

        [OperationContract]
        void MoveToRestPosition();

        [OperationContract]
        void OperateUVLampForDuration(long duration);

        [OperationContract]
        void ResetInstrumentState();

        [OperationContract]
        void StartComPortsWatch();

        [OperationContract]
        void StopComPortsWatch();

        [OperationContract]
        void StopUVLampOperation();

        [OperationContract]
        void StopVacuum();

        [OperationContract]
        bool TestTipPickup(string socketName, string tipRackId);
    }
}
