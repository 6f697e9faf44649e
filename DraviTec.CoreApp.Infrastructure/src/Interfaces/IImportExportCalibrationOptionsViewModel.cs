namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// The options shown inside the file dialog when calibration data is imported or exported:
    /// which kinds of calibration data are included.
    /// </summary>
    public interface IImportExportCalibrationOptionsViewModel : IFileDialogExtensionViewModel
    {
        bool VolumeCalibration { get; set; }

        bool InstrumentCalibration { get; set; }

        bool LabwareCalibration { get; set; }
    }
}
