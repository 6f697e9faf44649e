namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// An accessory placed in a socket; it carries an adapter or a plate.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Plate))]
    [KnownType(typeof(Adapter))]
    public class Accessory : SocketContent
    {
        [DataMember(Name = "AccessoryId")]
        public string AccessoryId { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "SocketContent")]
        public ObjectModelBase SocketContent { get; set; }
    }
}
