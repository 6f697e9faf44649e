/*
 * Describes a plate as socket content: its wells, the adapters and sockets it fits, its image, its
 * position and flags for availability, cooling and height calibration. The constructor gives every
 * list an empty instance, and the list setters are private, so callers add to the lists rather
 * than replace them. DeepClone produces its copy through the base class's Clone.
 */
namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A plate (labware with wells) as it is placed on the worktable.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Plate : SocketContent
    {
        /// <summary>
        /// DataContractSerializer does not run this constructor, so after deserialization a list is
        /// non-null only if the data contained it.
        /// </summary>
        public Plate()
        {
            Wells = new List<Well>();
            CompatibleAdapter = new List<Adapter>();
            CompatibleSockets = new List<Socket>();
            Image = new List<byte>();
        }

        [DataMember(Name = "PlateId")]
        public string PlateId { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "PartNo")]
        public string PartNo { get; set; }

        [DataMember(Name = "RalsatraMaterialNumber")]
        public string RalsatraMaterialNumber { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "Shape")]
        public PlateShape Shape { get; set; }

        [DataMember(Name = "Wells")]
        public List<Well> Wells { get; private set; }

        /// <summary>
        /// Holds Adapter objects, whose CompatiblePlates lists hold Plate objects, so a plate and
        /// an adapter can refer to each other.
        /// </summary>
        [DataMember(Name = "CompatibleAdapter")]
        public List<Adapter> CompatibleAdapter { get; private set; }

        [DataMember(Name = "CompatibleSockets")]
        public List<Socket> CompatibleSockets { get; private set; }

        [DataMember(Name = "Image")]
        public List<byte> Image { get; private set; }

        /// <summary>
        /// A flag only; nothing here checks it against CompatibleAdapter.
        /// </summary>
        [DataMember(Name = "NeedsAdapter")]
        public bool NeedsAdapter { get; set; }

        [DataMember(Name = "IsAvailable")]
        public bool IsAvailable { get; set; }

        [DataMember(Name = "IsCurrentlyAvailable")]
        public bool IsCurrentlyAvailable { get; set; }

        [DataMember(Name = "IsCoolingBlockSupported")]
        public bool IsCoolingBlockSupported { get; set; }

        [DataMember(Name = "AllowHeightCalibration")]
        public bool AllowHeightCalibration { get; set; }

        /// <summary>
        /// Set independently of AllowHeightCalibration; nothing here makes one depend on the other.
        /// </summary>
        [DataMember(Name = "AllowAutomaticHeightCalibration")]
        public bool AllowAutomaticHeightCalibration { get; set; }

        [DataMember(Name = "OriginX")]
        public double OriginX { get; set; }

        [DataMember(Name = "OriginY")]
        public double OriginY { get; set; }

        /// <summary>
        /// A deep copy of the plate with its wells.
        /// </summary>
        public Plate DeepClone()
        {
            // The result comes entirely from the base Clone, cast back to Plate; the cast holds
            // only if that Clone returns a Plate, and how deeply the wells are copied depends on
            // that Clone.
            return (Plate)this.Clone();
        }
    }
}
