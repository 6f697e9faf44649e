namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// None has the same value as TurnOn, so the two compare equal and cannot be told apart after a
    /// cast.
    /// </summary>
    public enum EnableChoice
    {
        TurnOn = 0x01,
        Turnoff = 0x00,
        None = 0x01,
        /// <summary>
        /// The names callers use for switching an axis on and off.
        /// </summary>
        Enable = TurnOn,
        Disable = Turnoff,
    }
}
