/*
 * Declares how runs are reported to a remote monitor. StartRun takes a new run and the ids of its
 * observers, while heartbeats, events and FinishRun identify the run by a run id string. User
 * lists and host PC information are pushed or removed separately.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Controllers
{
    using System.Diagnostics.CodeAnalysis;
    using BrokerInterface;

    public interface IRemoteStateMonitorController
    {
        void StartRun(InstrumentRunType newRun, string[] observerIds);

        void SendHeartbeat(string runId);

        int GetHeartbeatInterval();

        void PublishEvent(string runId, RunEventType runEvent);

        void FinishRun(string runId);

        void UpdateUsers(UserType[] users);

        void UpdateUsersFromLocalUserManagement();

        void RemoveUsers();

        void UpdateSystemInformation(HostPCType hostPc);

        void RemoveSystemInformation();

        HostPCType GetDefaultHostInformation();
    }
}
