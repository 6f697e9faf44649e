using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Security;
using System.ServiceModel;
using BrokerInterface;

[GeneratedCode("System.ServiceModel", "4.0.0.0")]
[ServiceContract(ConfigurationName = "IHtmlService")]
public interface IHtmlService
{
	[OperationContract(Action = "http://tempuri.org/IHtmlService/HtmlOverview", ReplyAction = "http://tempuri.org/IHtmlService/HtmlOverviewResponse")]
	Stream HtmlOverview();

	[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IHtmlService/HtmlOverview", ReplyAction = "http://tempuri.org/IHtmlService/HtmlOverviewResponse")]
	System.IAsyncResult BeginHtmlOverview(System.AsyncCallback callback, object asyncState);

	Stream EndHtmlOverview(System.IAsyncResult result);

	[OperationContract(Action = "http://tempuri.org/IHtmlService/HtmlRun", ReplyAction = "http://tempuri.org/IHtmlService/HtmlRunResponse")]
	Stream HtmlRun();

	[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IHtmlService/HtmlRun", ReplyAction = "http://tempuri.org/IHtmlService/HtmlRunResponse")]
	System.IAsyncResult BeginHtmlRun(System.AsyncCallback callback, object asyncState);

	Stream EndHtmlRun(System.IAsyncResult result);

	[OperationContract(Action = "http://tempuri.org/IHtmlService/GetRotorgeneImage", ReplyAction = "http://tempuri.org/IHtmlService/GetRotorgeneImageResponse")]
	Stream GetRotorgeneImage();

	[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IHtmlService/GetRotorgeneImage", ReplyAction = "http://tempuri.org/IHtmlService/GetRotorgeneImageResponse")]
	System.IAsyncResult BeginGetRotorgeneImage(System.AsyncCallback callback, object asyncState);

	Stream EndGetRotorgeneImage(System.IAsyncResult result);

	[OperationContract(Action = "http://tempuri.org/IHtmlService/GetInstrumentImage", ReplyAction = "http://tempuri.org/IHtmlService/GetInstrumentImageResponse")]
	Stream GetInstrumentImage(string hardware);

	[OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IHtmlService/GetInstrumentImage", ReplyAction = "http://tempuri.org/IHtmlService/GetInstrumentImageResponse")]
	System.IAsyncResult BeginGetInstrumentImage(
				string hardware,
				System.AsyncCallback callback,
				object asyncState);

	Stream EndGetInstrumentImage(System.IAsyncResult result);
}
