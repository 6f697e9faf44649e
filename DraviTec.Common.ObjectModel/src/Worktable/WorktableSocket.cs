namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// One socket of the worktable and the labware placed in it.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Plate))]
    [KnownType(typeof(Adapter))]
    [KnownType(typeof(TipRack))]
    [KnownType(typeof(Accessory))]
    public class WorktableSocket : ObjectModelBase
    {
        [DataMember(Name = "SocketId")]
        public string SocketId { get; set; }

        [DataMember(Name = "SocketName")]
        public string SocketName { get; set; }

        /// <summary>
        /// The socket's name: the worktable view's name for <see cref="SocketName"/>.
        /// </summary>
        public string Name
        {
            get { return SocketName; }
            set { SocketName = value; }
        }

        [DataMember(Name = "SocketPositionName")]
        public string SocketPositionName { get; set; }

        [DataMember(Name = "SocketNumber")]
        public int SocketNumber { get; set; }

        [DataMember(Name = "SocketType")]
        public SocketType SocketType { get; set; }

        [DataMember(Name = "Position")]
        public string Position { get; set; }

        /// <summary>
        /// The labware in the socket: a plate, an adapter, a tip rack or an accessory; null when
        /// the socket is empty.
        /// </summary>
        [DataMember(Name = "SocketContent")]
        public SocketContent SocketContent { get; set; }

        [DataMember(Name = "IsExtended")]
        public bool IsExtended { get; set; }

        /// <summary>Whether the socket is available on the instrument.</summary>
        [DataMember(Name = "IsAvailable")]
        public bool IsAvailable { get; set; }

        [DataMember(Name = "SocketExtensionXName")]
        public string SocketExtensionXName { get; set; }

        [DataMember(Name = "SocketExtensionYName")]
        public string SocketExtensionYName { get; set; }

        public WorktableSocket DeepClone()
        {
            return (WorktableSocket)Clone();
        }

        /// <summary>
        /// Empties the socket.
        /// </summary>
        public void ResetSocket()
        {
            SocketContent = null;
            IsExtended = false;
        }
    }
}
