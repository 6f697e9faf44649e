namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// The answer of IInstrumentConfigurationManager.CheckVolume; no caller reads a member of it.
    /// </summary>
    public class CheckVolumeResult
    {
    }
}
