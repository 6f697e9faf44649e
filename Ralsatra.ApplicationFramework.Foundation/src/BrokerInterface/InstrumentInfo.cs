#pragma warning disable 1591

namespace BrokerInterface {
    [System.Runtime.Serialization.DataContractAttribute(Name = "HostPCType", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class HostPCType : object, System.Runtime.Serialization.IExtensibleDataObject {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] InstrumentNames
        {
          get {
            return this.instrumentNamesField;
          }
          set {
            this.instrumentNamesField = value;
          }
        }
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string computerLocationField;
        
        private string hostIdField;

        private string hostIpField;
        
        private string hostNameField;
        
        private string hostOsField;
        
        private string hostOsVersionField;
        
        private string[] instrumentNamesField;
        
        private SoftwareType[] softwareField;
        
        private string userDbIdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputerLocation {
            get {
                return this.computerLocationField;
            }
            set {
                this.computerLocationField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostId {
            get {
                return this.hostIdField;
            }
            set {
                this.hostIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostIp {
            get {
                return this.hostIpField;
            }
            set {
                this.hostIpField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostOs {
            get {
                return this.hostOsField;
            }
            set {
                this.hostOsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostOsVersion {
            get {
                return this.hostOsVersionField;
            }
            set {
                this.hostOsVersionField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SoftwareType[] Software
        {
          get {
            return this.softwareField;
          }
          set {
            this.softwareField = value;
          }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserDbId {
            get {
                return this.userDbIdField;
            }
            set {
                this.userDbIdField = value;
            }
        }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name = "InvalidOperationFault", Namespace = "http://schemas.datacontract.org/2004/07/BrokerInterface")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class InvalidOperationFault : object, System.Runtime.Serialization.IExtensibleDataObject {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string messageField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
}

#pragma warning restore 1591
