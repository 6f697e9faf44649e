/*
 * An error severity enum marked for data contract serialization.
 */
namespace DraviTec.Common.ObjectModel.Enums
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public enum ErrorSeverity
    {
    }
}
