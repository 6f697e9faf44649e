/*
 * Declares the data contracts the broker service sends and receives: runs with their instrument,
 * software, state and events, user records, and a fault that carries a message. Each class fixes
 * its contract name and namespace with the attribute, so the name on the wire stays the same even
 * if the C# class is renamed. Only members marked DataMember are serialized. Warning 1591 (missing
 * XML comments on public members) is disabled here and restored at the end of the file.
 */
#pragma warning disable 1591

namespace BrokerInterface {
    using System;
    using System.Runtime.Serialization;

    // Data contracts of the broker service that IBrokerRunProvider and IBrokerWatcher exchange,
    // with the members the callers set and read.

    [DataContract(Name = "InvalidDataFault", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    public class InvalidDataFault : object, IExtensibleDataObject {
        /// <summary>
        /// This is not a data member itself: the serializer stores here any elements of an incoming
        /// message that this class doesn't declare, and writes them back out, so they survive a
        /// round trip.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember()]
        public string Message { get; set; }
    }

    [DataContract(Name = "UserType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    public class UserType : object, IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember()]
        public string Id { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string PasswordHash { get; set; }

        [DataMember()]
        public string Salt { get; set; }
    }

    [DataContract(Name = "SoftwareType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    public class SoftwareType : object, IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string Version { get; set; }
    }

    [DataContract(Name = "InstrumentType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    public class InstrumentType : object, IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string SerialNo { get; set; }

        [DataMember()]
        public InstrumentHardware Type { get; set; }
    }

    [DataContract(Name = "RunEventType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    public class RunEventType : object, IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember()]
        public DateTime TimeStamp { get; set; }

        [DataMember()]
        public string Message { get; set; }

        [DataMember()]
        public RunStateType State { get; set; }
    }

    [DataContract(Name = "InstrumentRunType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    public class InstrumentRunType : object, IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember()]
        public string RunId { get; set; }

        [DataMember()]
        public string HostPcId { get; set; }

        [DataMember()]
        public DateTime StartTime { get; set; }

        [DataMember()]
        public DateTime EstimatedEndTime { get; set; }

        /// <summary>
        /// The serializer writes a TimeSpan as an XML duration, e.g. 1 hour 30 minutes as PT1H30M.
        /// </summary>
        [DataMember()]
        public TimeSpan RemainingTime { get; set; }

        [DataMember()]
        public string OperatorName { get; set; }

        [DataMember()]
        public RunStateType RunState { get; set; }

        /// <summary>
        /// This is null unless set; with the default attribute settings, a null nested contract is
        /// sent as a nil element rather than left out.
        /// </summary>
        [DataMember()]
        public InstrumentType Instrument { get; set; }

        [DataMember()]
        public string ProtocolName { get; set; }

        [DataMember()]
        public SoftwareType Software { get; set; }
    }

    /// <summary>
    /// This class declares no data members, so all it carries over the wire is whatever lands in
    /// ExtensionData.
    /// </summary>
    [DataContract(Name = "HostInfoType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    public class HostInfoType : object, IExtensibleDataObject {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
#pragma warning restore 1591
