namespace DraviTec.CoreApp.Controls.TransferObject.PlateControl
{
    /// <summary>
    /// Kind of a target.
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// Internal control.
        /// </summary>
        IC
    }
}
