namespace ConfigurationInstaller
{
    /// <summary>
    /// The layer an audit trail message comes from; the installer writes its messages as
    /// ApplicationProcess.
    /// </summary>
    public enum LayerId
    {
        ApplicationProcess
    }
}
