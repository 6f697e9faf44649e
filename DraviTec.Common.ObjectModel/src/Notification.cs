namespace DraviTec.Common.ObjectModel
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.Inventory;

    /// <summary>
    /// Notification containing all information about the liquid and which exception appeared with which liquid
    /// </summary>
    [Serializable]
    [DataContract]
    public class ExceptionForLiquid : ObjectModelBase
    {
        /// <summary>
        /// A parameterless constructor is kept so each serializer can build the object; all members
        /// are optional strings or references and may be null.
        /// </summary>
        public ExceptionForLiquid()
        {
        }

        [DataMember(Name = "Exception")]
        public string Exception { get; set; }

        [DataMember(Name = "LiquidId")]
        public string LiquidId { get; set; }

        [DataMember(Name = "AffectedWell")]
        public WellIdentifier AffectedWell { get; set; }

        [DataMember(Name = "SocketName")]
        public string SocketName { get; set; }

        [DataMember(Name = "PlateId")]
        public string PlateId { get; set; }

        /// <summary>The name of the affected well (its position label); null when no well is affected.</summary>
        public string WellNameIdentifier
        {
            get { return this.AffectedWell == null ? null : this.AffectedWell.WellNameIdentifier; }
        }
    }

    /// <summary>
    /// Notification containing exception for one liquid and its status message
    /// </summary>
    [Serializable]
    [DataContract]
    public class Notification : ObjectModelBase
    {
        /// <summary>
        /// Each notification gets a fresh Guid here; a deserialized one keeps the Guid sent on the
        /// wire because DataContractSerializer skips constructors.
        /// </summary>
        public Notification()
        {
            Guid = Guid.NewGuid();
        }

        /// <summary>
        /// Neither argument is checked, so either pair or message may be null.
        /// </summary>
        public Notification(ExceptionForLiquid exceptionLiquidPair, StatusMessage statusMessage)
        {
            Guid = Guid.NewGuid();
            ExceptionLiquidPair = exceptionLiquidPair;
            StatusMessage = statusMessage;
        }

        [DataMember(Name = "Guid")]
        public Guid Guid { get; set; }

        [DataMember(Name = "ExceptionLiquidPair")]
        public ExceptionForLiquid ExceptionLiquidPair { get; set; }

        [DataMember(Name = "StatusMessage")]
        public StatusMessage StatusMessage { get; set; }
    }
}
