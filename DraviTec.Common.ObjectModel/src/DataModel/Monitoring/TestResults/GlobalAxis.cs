using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// Represents a global axis type.
    /// </summary>
    [Serializable, 
    DataContract,
    SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Can't use FlagsAttributes here.")]
    public enum GlobalAxis
    {
        /// <summary>
        /// None axis.
        /// </summary>
        [EnumMember]
        None,

        /// <summary>
        /// The x axis.
        /// </summary>
        [EnumMember]
        XAxis,

        /// <summary>
        /// The y axis.
        /// </summary>
        [EnumMember]
        YAxis,

        /// <summary>
        /// The z axis.
        /// </summary>
        [EnumMember]
        ZAxis,
        
        /// <summary>
        /// The P axis.
        /// </summary>
        [EnumMember]
        PAxis,

        /// <summary>
        /// The vacuum.
        /// </summary>
        [EnumMember]
        Vacuum = 8,

        /// <summary>
        /// The pinch valve.
        /// </summary>
        [EnumMember]
        PinchValve = 11,

        /// <summary>
        /// The lamp (switch on/off).
        /// </summary>
        [EnumMember]
        Lamp = 7,

        /// <summary>
        /// HEPA filter.
        /// </summary>
        [EnumMember]
        HEPAFilter = 12,

        [EnumMember]
        X,

        [EnumMember]
        Y,

        [EnumMember]
        Z,

        [EnumMember]
        M,

        [EnumMember]
        RoboticArm,

        [EnumMember]
        Pump,

        [EnumMember]
        Picker,

        [EnumMember]
        Scara,

        [EnumMember]
        VerticalAxis,

        [EnumMember]
        TwistAxis,

        [EnumMember]
        GripperXAxis,

        [EnumMember]
        GripperYAxis,

        [EnumMember]
        GripperZAxis,

        [EnumMember]
        TipZAxis,

        [EnumMember]
        LeftChannelAxis,

        [EnumMember]
        RightChannelAxis,

        [EnumMember]
        PlungerAxis
    }
}
