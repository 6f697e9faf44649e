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
        Tube
    }
}
