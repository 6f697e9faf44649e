namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Accessories the engine checks for a connection.
    /// </summary>
    public enum AccessoryType
    {
        None,
        VacuumPump,
        PinchValve,
        PakWarmingDevice,
        Cbs,
        Nmr
    }
}
