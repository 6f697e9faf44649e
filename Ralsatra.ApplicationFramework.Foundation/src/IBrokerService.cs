/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IBrokerService")]
public interface IBrokerService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBrokerService/Ping", ReplyAction="http://tempuri.org/IBrokerService/PingResponse")]
    string Ping();
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IBrokerService/Ping", ReplyAction="http://tempuri.org/IBrokerService/PingResponse")]
    System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState);
    
    string EndPing(System.IAsyncResult result);
}
