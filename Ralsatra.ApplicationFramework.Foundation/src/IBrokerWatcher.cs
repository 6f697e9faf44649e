/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IBrokerWatcher")]
public interface IBrokerWatcher {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/OpenSession", ReplyAction="http://tempuri.org/IBrokerWatcher/OpenSessionResponse")]
    int OpenSession(string HostName, string HostAddress, string User);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/OpenSession", ReplyAction="http://tempuri.org/IBrokerWatcher/OpenSessionResponse")]
    System.IAsyncResult BeginOpenSession(string HostName, string HostAddress, string User, System.AsyncCallback callback, object asyncState);
    
    int EndOpenSession(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/TestSession", ReplyAction="http://tempuri.org/IBrokerWatcher/TestSessionResponse")]
    bool TestSession(int SessionId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/TestSession", ReplyAction="http://tempuri.org/IBrokerWatcher/TestSessionResponse")]
    System.IAsyncResult BeginTestSession(int SessionId, System.AsyncCallback callback, object asyncState);
    
    bool EndTestSession(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/CloseSession", ReplyAction="http://tempuri.org/IBrokerWatcher/CloseSessionResponse")]
    bool CloseSession(int SessionId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/CloseSession", ReplyAction="http://tempuri.org/IBrokerWatcher/CloseSessionResponse")]
    System.IAsyncResult BeginCloseSession(int SessionId, System.AsyncCallback callback, object asyncState);
    
    bool EndCloseSession(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/TestCredential", ReplyAction="http://tempuri.org/IBrokerWatcher/TestCredentialResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerWatcher/TestCredentialInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    bool TestCredential(string UserDbId, string UserId, string PasswordHash);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/TestCredential", ReplyAction="http://tempuri.org/IBrokerWatcher/TestCredentialResponse")]
    System.IAsyncResult BeginTestCredential(string UserDbId, string UserId, string PasswordHash, System.AsyncCallback callback, object asyncState);
    
    bool EndTestCredential(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetSalt", ReplyAction="http://tempuri.org/IBrokerWatcher/GetSaltResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerWatcher/GetSaltInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    string GetSalt(int SessionId, string UserDbId, string UserId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetSalt", ReplyAction="http://tempuri.org/IBrokerWatcher/GetSaltResponse")]
    System.IAsyncResult BeginGetSalt(int SessionId, string UserDbId, string UserId, System.AsyncCallback callback, object asyncState);
    
    string EndGetSalt(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/Login", ReplyAction="http://tempuri.org/IBrokerWatcher/LoginResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerWatcher/LoginInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    bool Login(int SessionId, string UserDbId, string UserId, string PasswordHash);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/Login", ReplyAction="http://tempuri.org/IBrokerWatcher/LoginResponse")]
    System.IAsyncResult BeginLogin(int SessionId, string UserDbId, string UserId, string PasswordHash, System.AsyncCallback callback, object asyncState);
    
    bool EndLogin(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/Logout", ReplyAction="http://tempuri.org/IBrokerWatcher/LogoutResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerWatcher/LogoutInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    bool Logout(int SessionId, string UserDbId, string UserId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/Logout", ReplyAction="http://tempuri.org/IBrokerWatcher/LogoutResponse")]
    System.IAsyncResult BeginLogout(int SessionId, string UserDbId, string UserId, System.AsyncCallback callback, object asyncState);
    
    bool EndLogout(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetRunCount", ReplyAction="http://tempuri.org/IBrokerWatcher/GetRunCountResponse")]
    int GetRunCount(int SessionId, string UserName, string Password);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetRunCount", ReplyAction="http://tempuri.org/IBrokerWatcher/GetRunCountResponse")]
    System.IAsyncResult BeginGetRunCount(int SessionId, string UserName, string Password, System.AsyncCallback callback, object asyncState);
    
    int EndGetRunCount(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetRunIds", ReplyAction="http://tempuri.org/IBrokerWatcher/GetRunIdsResponse")]
    string[] GetRunIds(int SessionId, string UserName, string Password);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetRunIds", ReplyAction="http://tempuri.org/IBrokerWatcher/GetRunIdsResponse")]
    System.IAsyncResult BeginGetRunIds(int SessionId, string UserName, string Password, System.AsyncCallback callback, object asyncState);
    
    string[] EndGetRunIds(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetRunDetails", ReplyAction="http://tempuri.org/IBrokerWatcher/GetRunDetailsResponse")]
    BrokerInterface.InstrumentRunType GetRunDetails(int SessionId, string UserName, string Password, string RunId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetRunDetails", ReplyAction="http://tempuri.org/IBrokerWatcher/GetRunDetailsResponse")]
    System.IAsyncResult BeginGetRunDetails(int SessionId, string UserName, string Password, string RunId, System.AsyncCallback callback, object asyncState);
    
    BrokerInterface.InstrumentRunType EndGetRunDetails(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetAllRunEvents", ReplyAction="http://tempuri.org/IBrokerWatcher/GetAllRunEventsResponse")]
    BrokerInterface.RunEventType[] GetAllRunEvents(int SessionId, string UserName, string Password, string RunId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetAllRunEvents", ReplyAction="http://tempuri.org/IBrokerWatcher/GetAllRunEventsResponse")]
    System.IAsyncResult BeginGetAllRunEvents(int SessionId, string UserName, string Password, string RunId, System.AsyncCallback callback, object asyncState);
    
    BrokerInterface.RunEventType[] EndGetAllRunEvents(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetNewRunEvents", ReplyAction="http://tempuri.org/IBrokerWatcher/GetNewRunEventsResponse")]
    BrokerInterface.RunEventType[] GetNewRunEvents(int SessionId, string UserName, string Password, string RunId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetNewRunEvents", ReplyAction="http://tempuri.org/IBrokerWatcher/GetNewRunEventsResponse")]
    System.IAsyncResult BeginGetNewRunEvents(int SessionId, string UserName, string Password, string RunId, System.AsyncCallback callback, object asyncState);
    
    BrokerInterface.RunEventType[] EndGetNewRunEvents(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/UnsubscribeFromRun", ReplyAction="http://tempuri.org/IBrokerWatcher/UnsubscribeFromRunResponse")]
    bool UnsubscribeFromRun(int SessionId, string UserName, string Password, string RunId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/UnsubscribeFromRun", ReplyAction="http://tempuri.org/IBrokerWatcher/UnsubscribeFromRunResponse")]
    System.IAsyncResult BeginUnsubscribeFromRun(int SessionId, string UserName, string Password, string RunId, System.AsyncCallback callback, object asyncState);
    
    bool EndUnsubscribeFromRun(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetHost", ReplyAction="http://tempuri.org/IBrokerWatcher/GetHostResponse")]
    BrokerInterface.HostInfoType GetHost(string HostId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetHost", ReplyAction="http://tempuri.org/IBrokerWatcher/GetHostResponse")]
    System.IAsyncResult BeginGetHost(string HostId, System.AsyncCallback callback, object asyncState);
    
    BrokerInterface.HostInfoType EndGetHost(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetHostsForUserId", ReplyAction="http://tempuri.org/IBrokerWatcher/GetHostsForUserIdResponse")]
    BrokerInterface.HostInfoType[] GetHostsForUserId(string UserId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetHostsForUserId", ReplyAction="http://tempuri.org/IBrokerWatcher/GetHostsForUserIdResponse")]
    System.IAsyncResult BeginGetHostsForUserId(string UserId, System.AsyncCallback callback, object asyncState);
    
    BrokerInterface.HostInfoType[] EndGetHostsForUserId(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerWatcher/GetHostsForUserDbAndUser", ReplyAction="http://tempuri.org/IBrokerWatcher/GetHostsForUserDbAndUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(BrokerInterface.InvalidDataFault), Action="http://tempuri.org/IBrokerWatcher/GetHostsForUserDbAndUserInvalidDataFaultFault", Name="InvalidDataFault", Namespace="http://schemas.datacontract.org/2004/07/BrokerInterface")]
    BrokerInterface.HostInfoType[] GetHostsForUserDbAndUser(string UserDbId, string UserId);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerWatcher/GetHostsForUserDbAndUser", ReplyAction="http://tempuri.org/IBrokerWatcher/GetHostsForUserDbAndUserResponse")]
    System.IAsyncResult BeginGetHostsForUserDbAndUser(string UserDbId, string UserId, System.AsyncCallback callback, object asyncState);
    
    BrokerInterface.HostInfoType[] EndGetHostsForUserDbAndUser(System.IAsyncResult result);
}
