namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Switches of the service dialogs.
    /// </summary>
    public static class Util
    {
        static Util()
        {
            VisibilityPipettorHeadPipGuideFlag = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cycle pipettor head page shows its guide
        /// texts; on unless cleared.
        /// </summary>
        public static bool VisibilityPipettorHeadPipGuideFlag { get; set; }
    }
}
