using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// Possible values for the communication link
    /// </summary>
    [Serializable, DataContract]
    public enum CommunicationLink
    {
        /// <summary>
        /// General CL device
        /// </summary>
        [EnumMember]
        General = 0,

        /// <summary>
        /// X axis CL device
        /// </summary>
        [EnumMember]
        XAxis = 1,

        /// <summary>
        /// Y axis CL device
        /// </summary>
        [EnumMember]
        YAxis = 2,

        /// <summary>
        /// Z axis CL device
        /// </summary>
        [EnumMember]
        ZAxis = 3,

        /// <summary>
        /// Vacuum CL device
        /// </summary>
        [EnumMember]
        Vacuum = 4,

        /// <summary>
        /// Pinch valve CL device
        /// </summary>
        [EnumMember]
        PinchValve = 5,

        /// <summary>
        /// Hepa filter CL device
        /// </summary>
        [EnumMember]
        HEPAFilter = 6,

        /// <summary>
        /// P axis CL device
        /// </summary>
        [EnumMember]
        PAxis = 7
    }
}
