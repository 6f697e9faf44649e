namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;

    /// <summary>
    /// The session checks of the experiment wizard's run handlers.
    /// </summary>
    internal static class ResourceUtility
    {
        /// <summary>
        /// The name of the application mode of a local system management session.
        /// </summary>
        internal const string LocalSystemManagementMode = "LocalSystemManagement";

        /// <summary>
        /// Whether the active session is a local system management session (its application mode has
        /// that name).
        /// </summary>
        internal static bool IsLocalSystemManagement(ISessionController sessionController)
        {
            return sessionController.IsSessionActive && sessionController.CurrentSession.Mode.Name == LocalSystemManagementMode;
        }
    }
}
