/*
 * Describes a tip rack placed in a socket: its ids and names, the tip it holds and that tip's
 * capacity, how many tips are needed, its positions, the sockets it fits and an image as bytes.
 * Calibration and socket extension values come from SocketContent.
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
    /// A rack of tips placed in a socket.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TipRack : SocketContent
    {
        /// <summary>
        /// The setters of the three lists are private, so callers fill them in place. A rack built
        /// here starts with them empty rather than null; DataContractSerializer does not run this
        /// constructor and sets them from the data instead.
        /// </summary>
        public TipRack()
        {
            PositionList = new List<Position>();
            CompatibleSockets = new List<Socket>();
            Image = new List<byte>();
        }

        [DataMember(Name = "TipRackId")]
        public string TipRackId { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "TipId")]
        public string TipId { get; set; }

        [DataMember(Name = "TipName")]
        public string TipName { get; set; }

        [DataMember(Name = "TipCapacity")]
        public double TipCapacity { get; set; }

        [DataMember(Name = "RequiredTipCount")]
        public int RequiredTipCount { get; set; }

        [DataMember(Name = "PositionList")]
        public List<Position> PositionList { get; private set; }

        [DataMember(Name = "CompatibleSockets")]
        public List<Socket> CompatibleSockets { get; private set; }

        [DataMember(Name = "Image")]
        public List<byte> Image { get; private set; }
    }
}
