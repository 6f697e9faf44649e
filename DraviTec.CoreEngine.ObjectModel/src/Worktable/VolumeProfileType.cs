namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    /// <summary>
    /// The kind of a liquid container's volume profile.
    /// </summary>
    public enum VolumeProfileType
    {
    }
}
