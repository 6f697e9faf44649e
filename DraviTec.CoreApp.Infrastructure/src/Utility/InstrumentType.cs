namespace DraviTec.CoreApp.Infrastructure.Utility
{
    /// <summary>
    /// The instrument a manual or a maintenance schedule is for.
    /// </summary>
    public enum InstrumentType
    {
        DraviTec,
        QIAcubeHT
    }
}
