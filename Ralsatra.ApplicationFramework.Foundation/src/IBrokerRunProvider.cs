/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IBrokerRunProvider")]
public interface IBrokerRunProvider {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/AddRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/AddRunResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/AddRunInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    bool AddRun(BrokerInterface.InstrumentRunType NewRun, string UserDbId, string[] ObserverIds);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/AddRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/AddRunResponse")]
    System.IAsyncResult BeginAddRun(BrokerInterface.InstrumentRunType NewRun, string UserDbId, string[] ObserverIds, System.AsyncCallback callback, object asyncState);
    
    bool EndAddRun(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/AddEvent", ReplyAction="http://tempuri.org/IBrokerRunProvider/AddEventResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidOperationFault), Action="http://tempuri.org/IBrokerRunProvider/AddEventInvalidOperationFaultFault", Name="InvalidOperationFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/AddEventInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    bool AddEvent(string RunId, BrokerInterface.RunEventType Event);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/AddEvent", ReplyAction="http://tempuri.org/IBrokerRunProvider/AddEventResponse")]
    System.IAsyncResult BeginAddEvent(string RunId, BrokerInterface.RunEventType Event, System.AsyncCallback callback, object asyncState);
    
    bool EndAddEvent(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/FinishRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/FinishRunResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidOperationFault), Action="http://tempuri.org/IBrokerRunProvider/FinishRunInvalidOperationFaultFault", Name="InvalidOperationFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/FinishRunInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    bool FinishRun(string RunId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/FinishRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/FinishRunResponse")]
    System.IAsyncResult BeginFinishRun(string RunId, System.AsyncCallback callback, object asyncState);
    
    bool EndFinishRun(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/HeartbeatRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/HeartbeatRunResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidOperationFault), Action="http://tempuri.org/IBrokerRunProvider/HeartbeatRunInvalidOperationFaultFault", Name="InvalidOperationFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/HeartbeatRunInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    void HeartbeatRun(string RunId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/HeartbeatRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/HeartbeatRunResponse")]
    System.IAsyncResult BeginHeartbeatRun(string RunId, System.AsyncCallback callback, object asyncState);
    
    void EndHeartbeatRun(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/GetHeartbeatInterval", ReplyAction="http://tempuri.org/IBrokerRunProvider/GetHeartbeatIntervalResponse")]
    int GetHeartbeatInterval();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/GetHeartbeatInterval", ReplyAction="http://tempuri.org/IBrokerRunProvider/GetHeartbeatIntervalResponse")]
    System.IAsyncResult BeginGetHeartbeatInterval(System.AsyncCallback callback, object asyncState);
    
    int EndGetHeartbeatInterval(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/UpdateUserDb", ReplyAction="http://tempuri.org/IBrokerRunProvider/UpdateUserDbResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/UpdateUserDbInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    void UpdateUserDb(string UserDbId, BrokerInterface.UserType[] Users);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/UpdateUserDb", ReplyAction="http://tempuri.org/IBrokerRunProvider/UpdateUserDbResponse")]
    System.IAsyncResult BeginUpdateUserDb(string UserDbId, BrokerInterface.UserType[] Users, System.AsyncCallback callback, object asyncState);
    
    void EndUpdateUserDb(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/RemoveUserDb", ReplyAction="http://tempuri.org/IBrokerRunProvider/RemoveUserDbResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/RemoveUserDbInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    void RemoveUserDb(string UserDbId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/RemoveUserDb", ReplyAction="http://tempuri.org/IBrokerRunProvider/RemoveUserDbResponse")]
    System.IAsyncResult BeginRemoveUserDb(string UserDbId, System.AsyncCallback callback, object asyncState);
    
    void EndRemoveUserDb(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/UpdateSystemInformation", ReplyAction="http://tempuri.org/IBrokerRunProvider/UpdateSystemInformationResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/UpdateSystemInformationInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    void UpdateSystemInformation(BrokerInterface.HostPCType HostPc);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/UpdateSystemInformation", ReplyAction="http://tempuri.org/IBrokerRunProvider/UpdateSystemInformationResponse")]
    System.IAsyncResult BeginUpdateSystemInformation(BrokerInterface.HostPCType HostPc, System.AsyncCallback callback, object asyncState);
    
    void EndUpdateSystemInformation(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/RemoveSystemInformation", ReplyAction="http://tempuri.org/IBrokerRunProvider/RemoveSystemInformationResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/RemoveSystemInformationInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    void RemoveSystemInformation(string HostId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/RemoveSystemInformation", ReplyAction="http://tempuri.org/IBrokerRunProvider/RemoveSystemInformationResponse")]
    System.IAsyncResult BeginRemoveSystemInformation(string HostId, System.AsyncCallback callback, object asyncState);
    
    void EndRemoveSystemInformation(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/GetAllRunIds", ReplyAction="http://tempuri.org/IBrokerRunProvider/GetAllRunIdsResponse")]
    string[] GetAllRunIds();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/GetAllRunIds", ReplyAction="http://tempuri.org/IBrokerRunProvider/GetAllRunIdsResponse")]
    System.IAsyncResult BeginGetAllRunIds(System.AsyncCallback callback, object asyncState);
    
    string[] EndGetAllRunIds(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerRunProvider/GetRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/GetRunResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerRunProvider/GetRunInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    BrokerInterface.InstrumentRunType GetRun(string RunId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerRunProvider/GetRun", ReplyAction="http://tempuri.org/IBrokerRunProvider/GetRunResponse")]
    System.IAsyncResult BeginGetRun(string RunId, System.AsyncCallback callback, object asyncState);
    
    BrokerInterface.InstrumentRunType EndGetRun(System.IAsyncResult result);
}
