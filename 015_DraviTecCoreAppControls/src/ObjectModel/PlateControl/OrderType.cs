namespace DraviTec.CoreApp.Controls.ObjectModel.PlateControl
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Possible states of a cell
    /// </summary>
    [Serializable]
    public enum OrderType
    {
        /// <summary>
        /// Values follow declaration order and the enum is serializable, so inserting or reordering
        /// members changes the stored numbers of existing states.
        /// </summary>
        Sample,
        Control,
        Standard,

        /// <summary>
        /// Display text for this state, which its member name cannot spell.
        /// </summary>
        [Description("No-RT control")]
        NoRTControl,

        AnyKind,
        Empty,
        Calibration,
        AutoCalibration,
        Blocked,
        InputSample,
        Marked,
        Ok,
        Warning,
        Invalid,
        NotUsed,
        Error,
        Trough
    }
}
