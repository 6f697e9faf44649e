namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// How the labware of a worktable setup is laid out over the sockets.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Quadrant : ObjectModelBase
    {
        [DataMember(Name = "QuadrantOption")]
        public QuadrantOption QuadrantOption { get; set; }
    }
}
