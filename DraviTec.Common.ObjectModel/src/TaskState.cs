using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel
{
    /// <summary>
    /// Classifies task states.
    /// </summary>
    [DataContract]
    public enum TaskState
    {
        /// <summary>
        /// Neither due-day date expired nor counter exceeded.
        /// </summary>
        [EnumMember]
        Ok,

        /// <summary>
        /// Due-day date expired.
        /// </summary>
        [EnumMember]
        Due,

        /// <summary>
        /// Counter exceeded.
        /// </summary>
        [EnumMember]
        CounterExceeded,

        /// <summary>
        /// Due day expired and counter exceeded.
        /// </summary>
        [EnumMember]
        DueAndCounterExceeded,

        [EnumMember]
        NotDue,

        [EnumMember]
        DaysOverdue,

        [EnumMember]
        BothDaysCyclesOverdue,

        [EnumMember]
        CyclesOverdue,

        [EnumMember]
        DueDate
    }
}
