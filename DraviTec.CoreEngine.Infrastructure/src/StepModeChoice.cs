namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// HalfStep = 0 is the default, and None = 2 is outside the two hardware modes.
    /// </summary>
    public enum StepModeChoice
    {
        HalfStep = 0,
        FullStep = 1,
        None = 2,
        /// <summary>
        /// Further modes callers use: Full is full-step mode; Constant and Variable come from the
        /// step modes of the robot constants file.
        /// </summary>
        Full = FullStep,
        One = 3,
        Constant = 4,
        Variable = 5,
    }
}
