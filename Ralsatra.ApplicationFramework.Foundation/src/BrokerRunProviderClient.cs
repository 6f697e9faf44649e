/// <summary>
/// WCF client of the broker's run provider service (IBrokerRunProvider), as the service reference
/// tool generates it: every call goes to the channel.
/// </summary>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class BrokerRunProviderClient : System.ServiceModel.ClientBase<IBrokerRunProvider>, IBrokerRunProvider {

    public BrokerRunProviderClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress) {
    }

    public bool AddRun(BrokerInterface.InstrumentRunType NewRun, string UserDbId, string[] ObserverIds) {
        return base.Channel.AddRun(NewRun, UserDbId, ObserverIds);
    }

    public System.IAsyncResult BeginAddRun(BrokerInterface.InstrumentRunType NewRun, string UserDbId, string[] ObserverIds, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginAddRun(NewRun, UserDbId, ObserverIds, callback, asyncState);
    }

    public bool EndAddRun(System.IAsyncResult result) {
        return base.Channel.EndAddRun(result);
    }

    public bool AddEvent(string RunId, BrokerInterface.RunEventType Event) {
        return base.Channel.AddEvent(RunId, Event);
    }

    public System.IAsyncResult BeginAddEvent(string RunId, BrokerInterface.RunEventType Event, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginAddEvent(RunId, Event, callback, asyncState);
    }

    public bool EndAddEvent(System.IAsyncResult result) {
        return base.Channel.EndAddEvent(result);
    }

    public bool FinishRun(string RunId) {
        return base.Channel.FinishRun(RunId);
    }

    public System.IAsyncResult BeginFinishRun(string RunId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginFinishRun(RunId, callback, asyncState);
    }

    public bool EndFinishRun(System.IAsyncResult result) {
        return base.Channel.EndFinishRun(result);
    }

    public void HeartbeatRun(string RunId) {
        base.Channel.HeartbeatRun(RunId);
    }

    public System.IAsyncResult BeginHeartbeatRun(string RunId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginHeartbeatRun(RunId, callback, asyncState);
    }

    public void EndHeartbeatRun(System.IAsyncResult result) {
        base.Channel.EndHeartbeatRun(result);
    }

    public int GetHeartbeatInterval() {
        return base.Channel.GetHeartbeatInterval();
    }

    public System.IAsyncResult BeginGetHeartbeatInterval(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetHeartbeatInterval(callback, asyncState);
    }

    public int EndGetHeartbeatInterval(System.IAsyncResult result) {
        return base.Channel.EndGetHeartbeatInterval(result);
    }

    public void UpdateUserDb(string UserDbId, BrokerInterface.UserType[] Users) {
        base.Channel.UpdateUserDb(UserDbId, Users);
    }

    public System.IAsyncResult BeginUpdateUserDb(string UserDbId, BrokerInterface.UserType[] Users, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginUpdateUserDb(UserDbId, Users, callback, asyncState);
    }

    public void EndUpdateUserDb(System.IAsyncResult result) {
        base.Channel.EndUpdateUserDb(result);
    }

    public void RemoveUserDb(string UserDbId) {
        base.Channel.RemoveUserDb(UserDbId);
    }

    public System.IAsyncResult BeginRemoveUserDb(string UserDbId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginRemoveUserDb(UserDbId, callback, asyncState);
    }

    public void EndRemoveUserDb(System.IAsyncResult result) {
        base.Channel.EndRemoveUserDb(result);
    }

    public void UpdateSystemInformation(BrokerInterface.HostPCType HostPc) {
        base.Channel.UpdateSystemInformation(HostPc);
    }

    public System.IAsyncResult BeginUpdateSystemInformation(BrokerInterface.HostPCType HostPc, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginUpdateSystemInformation(HostPc, callback, asyncState);
    }

    public void EndUpdateSystemInformation(System.IAsyncResult result) {
        base.Channel.EndUpdateSystemInformation(result);
    }

    public void RemoveSystemInformation(string HostId) {
        base.Channel.RemoveSystemInformation(HostId);
    }

    public System.IAsyncResult BeginRemoveSystemInformation(string HostId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginRemoveSystemInformation(HostId, callback, asyncState);
    }

    public void EndRemoveSystemInformation(System.IAsyncResult result) {
        base.Channel.EndRemoveSystemInformation(result);
    }

    public string[] GetAllRunIds() {
        return base.Channel.GetAllRunIds();
    }

    public System.IAsyncResult BeginGetAllRunIds(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetAllRunIds(callback, asyncState);
    }

    public string[] EndGetAllRunIds(System.IAsyncResult result) {
        return base.Channel.EndGetAllRunIds(result);
    }

    public BrokerInterface.InstrumentRunType GetRun(string RunId) {
        return base.Channel.GetRun(RunId);
    }

    public System.IAsyncResult BeginGetRun(string RunId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetRun(RunId, callback, asyncState);
    }

    public BrokerInterface.InstrumentRunType EndGetRun(System.IAsyncResult result) {
        return base.Channel.EndGetRun(result);
    }
}
