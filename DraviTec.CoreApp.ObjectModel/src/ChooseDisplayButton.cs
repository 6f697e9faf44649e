namespace DraviTec.CoreApp.ObjectModel
{
    /// <summary>
    /// Which buttons a calibration page shows.
    /// </summary>
    public enum ChooseDisplayButton
    {
        None,
        Move,
        SaveButton,
        XYSocket,
        XYAxisCancel,
        ZCalibration,
        DropTipSeqOne,
        DropTipSeqTwo,
        DropTipSeqXyNotWorking
    }
}
