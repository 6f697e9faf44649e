namespace DraviTec.CoreEngine.Infrastructure
{
    public enum PinchValvePosition
    {
        /// <summary>
        /// Unknown = -1 keeps the zero value for Home, so a default PinchValvePosition reads as
        /// Home.
        /// </summary>
        Unknown = -1,
        Home = 0,
        WasteOpen = 1, // 2 outputs are active;Pinch valve connects eluate waste and elution
        // viscous Pipetting
        ElutionOpen = 2, // 3 outputs are active. Pinch valve connects elution tube and elution
        // normal Pipetting
        /// <summary>
        /// Further positions callers move the valve to, numbered after ElutionOpen.
        /// </summary>
        Open = 3,
        Closed = 4,
        FullyClosed = 5,
        Ready = 6,
        Op1 = 7,
    }
}
