/*
 * Describes an adapter as socket content: the labware on it, the tubes it carries and the tubes,
 * plates and sockets it fits. The constructor gives every list an empty instance, and the list
 * setters are private, so callers add to the lists rather than replace them.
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
    /// An adapter placed in a socket. It carries tubes, or a plate placed on it.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Plate))]
    public class Adapter : SocketContent
    {
        /// <summary>
        /// DataContractSerializer does not run this constructor, so after deserialization a list is
        /// non-null only if the data contained it.
        /// </summary>
        public Adapter()
        {
            Tubes = new List<Tube>();
            CompatibleTubes = new List<Tube>();
            CompatiblePlates = new List<Plate>();
            CompatibleSockets = new List<Socket>();
            Image = new List<byte>();
        }

        [DataMember(Name = "AdapterId")]
        public string AdapterId { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "PartNo")]
        public string PartNo { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "Shape")]
        public PlateShape Shape { get; set; }

        /// <summary>
        /// The labware placed on the adapter.
        /// </summary>
        [DataMember(Name = "Plate")]
        public ObjectModelBase Plate { get; set; }

        [DataMember(Name = "Tubes")]
        public List<Tube> Tubes { get; private set; }

        [DataMember(Name = "CompatibleTubes")]
        public List<Tube> CompatibleTubes { get; private set; }

        [DataMember(Name = "CompatiblePlates")]
        public List<Plate> CompatiblePlates { get; private set; }

        [DataMember(Name = "CompatibleSockets")]
        public List<Socket> CompatibleSockets { get; private set; }

        /// <summary>
        /// A list of bytes, unlike a byte array, is serialized by the data contract serializer
        /// element by element rather than as one base64 value.
        /// </summary>
        [DataMember(Name = "Image")]
        public List<byte> Image { get; private set; }

        [DataMember(Name = "IsAvailable")]
        public bool IsAvailable { get; set; }

        /// <summary>
        /// Set independently of IsAvailable; nothing here derives one flag from the other.
        /// </summary>
        [DataMember(Name = "IsCurrentlyAvailable")]
        public bool IsCurrentlyAvailable { get; set; }

        [DataMember(Name = "IsCoolingBlockSupported")]
        public bool IsCoolingBlockSupported { get; set; }

        [DataMember(Name = "OriginX")]
        public double OriginX { get; set; }

        [DataMember(Name = "OriginY")]
        public double OriginY { get; set; }
    }
}
