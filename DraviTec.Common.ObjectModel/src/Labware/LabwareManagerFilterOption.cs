/*
 * Holds the search criteria of the labware manager as a data contract in which each DataMember
 * fixes the member's name, so renaming a property keeps its serialized name. It derives from
 * ObjectModelBase and copies itself through the inherited Clone.
 */
namespace DraviTec.Common.ObjectModel.Labware
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The criteria of the labware manager's search. An id of -1 matches every value.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LabwareManagerFilterOption : ObjectModelBase
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "PartNumber")]
        public string PartNumber { get; set; }

        [DataMember(Name = "ManufacturerId")]
        public int ManufacturerId { get; set; }

        [DataMember(Name = "CategoryId")]
        public int CategoryId { get; set; }

        [DataMember(Name = "InstrumentId")]
        public int InstrumentId { get; set; }

        [DataMember(Name = "InstrumentName")]
        public string InstrumentName { get; set; }

        [DataMember(Name = "SocketName")]
        public string SocketName { get; set; }

        [DataMember(Name = "TubeSize")]
        public TubeSize TubeSize { get; set; }

        [DataMember(Name = "AvailableLabwareOnly")]
        public bool AvailableLabwareOnly { get; set; }

        /// <summary>
        /// Casts what the inherited Clone returns to this type, so callers get a typed copy.
        /// </summary>
        public LabwareManagerFilterOption DeepClone()
        {
            return (LabwareManagerFilterOption)Clone();
        }
    }
}
