/*
 * Kinds of run for data contracts; Productive is its only member.
 */
namespace DraviTec.Common.ObjectModel.Enumerations
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public enum RunType
    {

        [EnumMember]
        Productive
    }
}
