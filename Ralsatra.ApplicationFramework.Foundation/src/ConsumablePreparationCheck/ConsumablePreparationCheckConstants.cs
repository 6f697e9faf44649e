namespace Ralsatra.ApplicationFramework.Foundation.ConsumablePreparationCheck
{
    /// <summary>
    /// Constants of the consumable preparation check.
    /// </summary>
    public static class ConsumablePreparationCheckConstants
    {
        /// <summary>
        /// The token that marks an id in the instrument's own (old or new) format; ids without it
        /// are in the format of the other machine type.
        /// </summary>
        public const string Token_String = "AX";
    }
}
