namespace DraviTec.Common.ObjectModel
{
    /// <summary>
    ///  Represents the type of positions
    /// </summary>
    public enum PositionType
    {
        /// <summary>
        /// Switch of position is waste position
        /// </summary>
        Waste,
        /// <summary>
        /// Switch of position is home position
        /// </summary>
        Home,
        /// <summary>
        /// Switch of position is elution position
        /// </summary>
        Elution,

        [System.Runtime.Serialization.EnumMember]
        RC,

        [System.Runtime.Serialization.EnumMember]
        PreAnchor,

        [System.Runtime.Serialization.EnumMember]
        PostAnchor
    }
}
