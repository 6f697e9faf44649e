namespace Ralsatra.ApplicationFramework.DataExchange.Resources
{
    /// <summary>
    /// The format templates of the data exchange texts.
    /// </summary>
    public static class Templates
    {
        /// <summary>
        /// The template of the date a document is printed on; {0} is the date.
        /// </summary>
        public const string PrintDate_Template = "{0}";
    }
}
