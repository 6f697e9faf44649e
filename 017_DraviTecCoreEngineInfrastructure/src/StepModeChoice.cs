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
    }
}
