namespace DraviTec.CoreEngine.PersistenceAccess
{
    /// <summary>
    /// The role an instrument is calibrated in.
    /// </summary>
    public enum InstrumentRole
    {
        NimbusT96
    }
}
