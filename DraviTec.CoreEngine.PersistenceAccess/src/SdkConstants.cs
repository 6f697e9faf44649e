namespace DraviTec.CoreEngine.PersistenceAccess
{
    /// <summary>
    /// Strings the repositories' filters use.
    /// </summary>
    public static class SdkConstants
    {
        /// <summary>
        /// The filter value that selects every instrument or socket.
        /// </summary>
        public const string Str_All = "All";

        /// <summary>
        /// The wildcard of a LIKE pattern.
        /// </summary>
        public const string Str_PercentageSign = "%";
    }
}
