namespace DraviTec.Common.ObjectModel.Instrument
{
    /// <summary>
    /// The instrument's hardware model, as the HardwareType app setting names it.
    /// </summary>
    public enum HardwareType
    {
        HT100,
        HT300
    }
}
