namespace DraviTec.CoreEngine.ObjectModel.Worktable
{
    using System;

    /// <summary>
    /// The volume profile of a liquid container; its points are the <see cref="VolumeProfileBase"/> records.
    /// </summary>
    [Serializable]
    public class VolumeProfile
    {
    }
}
