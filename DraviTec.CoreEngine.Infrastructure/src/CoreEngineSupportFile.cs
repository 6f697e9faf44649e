namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// A file of the engine handed out for a support package (labware library, run script,
    /// worktable, configuration, constants, logs); no caller reads a member of it.
    /// </summary>
    public class CoreEngineSupportFile
    {
    }
}
