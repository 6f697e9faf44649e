namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel
{
    /// <summary>
    /// The trough position labels of an adapter that the liquid planning places buffers on.
    /// </summary>
    public static class AdapterPosition
    {
        /// <summary>
        /// The bottom inlet position, where the elution buffer goes first.
        /// </summary>
        public const string INLET_B = "INLET_B";

        /// <summary>
        /// The right middle position.
        /// </summary>
        public const string MIDDLE_R = "MIDDLE_R";
    }
}
