namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    ///   relative position according to the specified position. Left ,Right
    /// </summary>
    public enum PositionMode
    {
        /// <summary>
        ///   Bottom Position
        /// </summary>
        Bottom,

        /// <summary>
        ///   Estimate
        /// </summary>
        Estimate,

        /// <summary>
        ///   Above liquid
        /// </summary>
        AboveLiquid,

        /// <summary>
        ///   above well
        /// </summary>
        AboveWell,

        /// <summary>
        ///   At current position
        /// </summary>
        AtCurrentTipPosition,

        /// <summary>
        ///   At Z Home position
        /// </summary>
        AtZHomePosition
    }
}
