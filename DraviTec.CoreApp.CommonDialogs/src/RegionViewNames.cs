namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Names of the regions the dialogs place their sub views in.
    /// </summary>
    public static class RegionViewNames
    {
        /// <summary>The section of the refill tips page that shows the tip selection.</summary>
        public const string TransportSection = "TransportSection";
    }
}
