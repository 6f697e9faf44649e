namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// Declaration order sets the values, from Normal = 0 up to None = 22. Inserting a member
    /// shifts every later value.
    /// </summary>
    public enum AxisSpeed
    {
        Normal,
        Slow,
        VerySlow,
        TipPickup,
        ReagentViscous,
        ReagentNormal,
        MasterMix,
        Mixing,
        Wash,
        Intermediate,
        Standards,
        Home,
        StepsPerS,
        VacuumCarriage,
        AntiDrip,
        SampleMove,
        SealedMove,
        FullSpeedP,
        WellHop,
        CarriageShake,
        Lysis,
        LastLysis,
        VolumePerSecond,
        /// <summary>
        /// None is last here, not zero, so a default AxisSpeed is Normal.
        /// </summary>
        None
    }
}
