namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Lists two labware kinds; EnumMember serializes each value by its name.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum LabwareType
    {

        [EnumMember]
        Tube,

        [EnumMember]
        TipRack
    }
}
