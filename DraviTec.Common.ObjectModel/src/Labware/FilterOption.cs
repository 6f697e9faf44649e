namespace DraviTec.Common.ObjectModel.Labware
{
    /// <summary>
    /// Represents filter options.
    /// </summary>
    public enum FilterOption
    {
        /// <summary>
        /// Reagent is placed on an adapter.
        /// </summary>
        Adapter,

        /// <summary>
        /// Reagent is placed on a plate.
        /// </summary>
        Plate,

        /// <summary>
        /// Reagent is placed in a tube.
        /// </summary>
        Tube,

        [System.Runtime.Serialization.EnumMember]
        plate,

        [System.Runtime.Serialization.EnumMember]
        None,

        [System.Runtime.Serialization.EnumMember]
        LatestUsed,

        [System.Runtime.Serialization.EnumMember]
        AdaptersTubes,

        [System.Runtime.Serialization.EnumMember]
        Plates,

        [System.Runtime.Serialization.EnumMember]
        Tubes
    }
}
