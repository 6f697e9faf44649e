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
        Trough,

        // States the callers in the other parts use; added after the existing members so their
        // stored numbers stay as they were.
        AffectedPositions,
        Available,
        AvailableTip,
        BackgroundWell,
        Cal,
        CannotTransfer,
        CloggingWell,
        CloggingWellSelection,
        Current,
        Empty_G3,
        HighSvic,
        IgnoreThisWell,
        IsCalibrated,
        IsCalibratedPartially,
        IsTroughCalibrated,
        Liquid,
        MarkedCloggingWell,
        Negative,
        OrderNotUsed,
        Output,
        Positive,
        RequestedSample,
        TipAvailable,
        TipUnavailable,
        UnavailableTip,
        Valid,
        WaterAutoAdded_G1,
        WaterManualAdded__G_2
    }
}
