using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel;

namespace DraviTec.Common.ObjectModel
{
    /// <summary>
    /// Classifies service task types.
    /// </summary>
    [DataContract]
    public enum ServiceTask
    {
        /// <summary>
        /// The pipettor head service task.
        /// </summary>
        [EnumMember]
        PipettorHead,

        /// <summary>
        /// The HEPA filter service task.
        /// </summary>
        [EnumMember]
        HEPAFilter,

        /// <summary>
        /// The vacuum filter service task.
        /// </summary>
        [EnumMember]
        VacuumFilter,

        /// <summary>
        /// The pinch valve lifetime service task.
        /// </summary>
        [EnumMember]
        PinchValve,

        /// <summary>
        /// The X axis counter service task.
        /// </summary>
        [EnumMember]
        XCounter,

        /// <summary>
        /// The Y axis counter service task.
        /// </summary>
        [EnumMember]
        YCounter,

        /// <summary>
        /// The Z axis counter service task.
        /// </summary>
        [EnumMember]
        ZCounter,

        [EnumMember]
        X,

        [EnumMember]
        Y,

        [EnumMember]
        Z,

        [EnumMember]
        PipettorHeadService,

        [EnumMember]
        PinchValveService,

        [EnumMember]
        HepaFilterChange,

        [EnumMember]
        VacuumFilterChange,

        [EnumMember]
        XAxis,

        [EnumMember]
        YAxis,

        [EnumMember]
        ZAxis,

        [EnumMember]
        HEPAFilterReplacement,

        [EnumMember]
        WastePump,

        [EnumMember]
        NormalPostRunServices,

        [EnumMember]
        ReplaceVacuumFilter
    }
}
