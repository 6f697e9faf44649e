namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// What a worktable socket can hold: a plate, an adapter, a tip rack or an accessory.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(Plate))]
    [KnownType(typeof(Adapter))]
    [KnownType(typeof(TipRack))]
    [KnownType(typeof(Accessory))]
    public abstract class SocketContent : ObjectModelBase
    {
        [DataMember(Name = "IsCalibrated")]
        public bool IsCalibrated { get; set; }

        [DataMember(Name = "SocketExtensionX")]
        public double SocketExtensionX { get; set; }

        [DataMember(Name = "SocketExtensionY")]
        public double SocketExtensionY { get; set; }
    }
}
