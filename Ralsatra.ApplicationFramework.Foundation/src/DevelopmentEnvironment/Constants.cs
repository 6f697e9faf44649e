namespace Ralsatra.ApplicationFramework.Foundation.DevelopmentEnvironment
{
    /// <summary>
    /// Names of the development environment the plug-ins are offered in.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The environment name a plug-in lists in its AvailableInEnvironments to be found by the
        /// pages of this environment.
        /// </summary>
        public const string DevelopmentEnvironmentType = "DevelopmentEnvironmentType";
    }
}
