namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using System.Configuration;

    /// <summary>
    /// Settings of the installation the worktable page reads.
    /// </summary>
    internal static class Constant
    {
        /// <summary>
        /// Gets whether the application runs on a test rig (the application setting IsTestRig is true).
        /// </summary>
        public static bool IsTestRig
        {
            get
            {
                bool isTestRig;
                return bool.TryParse(ConfigurationManager.AppSettings["IsTestRig"], out isTestRig) && isTestRig;
            }
        }
    }
}
