namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Whether labware stays within its socket or may reach over into the neighbouring ones.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum QuadrantOption
    {
        [EnumMember]
        SingleSocket,

        [EnumMember]
        CrossSocket
    }

    /// <summary>
    /// What the planner derives from a <see cref="QuadrantOption"/>.
    /// </summary>
    public static class QuadrantOptionExtensions
    {
        /// <summary>
        /// Labware reaching over sockets needs the socket extensions in the planning.
        /// </summary>
        public static bool RequireCrossSocketPlannig(this QuadrantOption option)
        {
            return option == QuadrantOption.CrossSocket;
        }
    }
}
