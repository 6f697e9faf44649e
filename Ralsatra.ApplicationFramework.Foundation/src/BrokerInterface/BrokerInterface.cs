namespace BrokerInterface
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Security;
    using System.Runtime.Serialization;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel;

	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name = "InstrumentHardware", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
	public enum InstrumentHardware : int
	{

		[EnumMember()]
		DraviTec = 0,

		[EnumMember()]
		QIAxcel = 1,

		[EnumMember()]
		QIAxtractor = 2,

		[EnumMember()]
		Rotorgene = 3,

		[EnumMember()]
		TalriTro = 4,

		[EnumMember()]
		GeneReader = 5,

		[EnumMember()]
		Other = 6,

		[EnumMember()]
		VersionB = 7,
	}

	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name = "RunStateType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
	public enum RunStateType : int
	{

		[EnumMember()]
		Unknown = 0,

		[EnumMember()]
		Busy = 1,

		[EnumMember()]
		Warning = 2,

		[EnumMember()]
		Error = 3,

		[EnumMember()]
		Finished = 4,

		[EnumMember()]
		Stopped = 5,

		[EnumMember()]
		Started = 6,

		[EnumMember()]
		ActiveConnected = 7,

		[EnumMember()]
		PAUSE = 8,

		[EnumMember()]
		Succeeded = 9,

		[EnumMember()]
		Failed = 10,

		[EnumMember()]
		Aborted = 11,
	}
}
