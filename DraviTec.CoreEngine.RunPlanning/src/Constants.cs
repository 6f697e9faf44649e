namespace DraviTec.CoreEngine.RunPlanning
{
    /// <summary>
    /// Constants of the worktable planning.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The application setting that turns the liquid grouping on ("True") or off ("False").
        /// </summary>
        public const string AppSettingsKeyEnableLiquidGrouping = "EnableLiquidGrouping";

        /// <summary>
        /// The socket of the mixing block.
        /// </summary>
        public const string MIXINGBLOCK = "M1";

        /// <summary>
        /// The socket of the reagent block.
        /// </summary>
        public const string REAGENTBLOCK = "R1";

        /// <summary>
        /// The dump of the gozintograph after its creation.
        /// </summary>
        public const string GozintoGraphCreatedFile = "GozintoGraph_Created.txt";

        /// <summary>
        /// The dump of the gozintograph after the volume updates.
        /// </summary>
        public const string GozintoGraphVolumesUpdatedFile = "GozintoGraph_VolumesUpdated.txt";

        /// <summary>
        /// The dump of the gozintograph of the chosen adapter combination.
        /// </summary>
        public const string GozintoGraphPlannedFile = "GozintoGraph_Planned.txt";
    }
}
