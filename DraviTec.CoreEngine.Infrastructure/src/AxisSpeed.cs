/*
 * Names the speed settings a caller picks for an axis move. No values are written, so each member
 * is its position counted from 0: Normal is 0, None is 23, Default is 24 and XtoVacuumCarriage is
 * 45.
 */
namespace DraviTec.CoreEngine.Infrastructure
{
    public enum AxisSpeed
    {
        /// <summary>
        /// Normal is 0, so an AxisSpeed that was never set holds Normal, not None.
        /// </summary>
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
        None,
        /// <summary>
        /// Further speed settings callers use, numbered after None so the values above stay.
        /// </summary>
        Default,
        Fast,
        FastSpeed,
        FastStrip,
        Set_Speed_Fast,
        MediumSpeed,
        NormalSpeed,
        Low,
        IdleSpeed,
        /// <summary>
        /// Very_Slow is 33 and Tip_Pickup is 36. They are separate values from VerySlow (2) and
        /// TipPickup (3), so each pair does not compare equal.
        /// </summary>
        Very_Slow,
        SampleSlow,
        WipeSlow,
        Tip_Pickup,
        SafetyPositionMove,
        Maintenance,
        PCalibration,
        PVol,
        ExplicitSpeedSetting,
        DisengageMagnets,
        Drips,
        DripsShake,
        XtoVacuumCarriage
    }
}
