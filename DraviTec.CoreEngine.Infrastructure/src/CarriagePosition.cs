namespace DraviTec.CoreEngine.Infrastructure
{
    using System;

    /// <summary>
    /// Serializable, so the stored form depends on the member values. Left = 0 and Right = 1 must
    /// stay in this order.
    /// </summary>
    [Serializable]
    public enum CarriagePosition
    {
        Left,
        Right,
        /// <summary>
        /// Further positions callers set, numbered after Right.
        /// </summary>
        LeftHopper,
        Locked,
        Moved
    }
}
