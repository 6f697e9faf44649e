namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using DraviTec.CoreApp.ObjectModel;

    /// <summary>
    /// The pipettor position panel of the calibration pages: moves the pipettor and saves its position.
    /// </summary>
    public interface IPipettorPositionViewModel : IViewModel
    {
        /// <summary>Gets or sets a value indicating whether automatic calibration is offered.</summary>
        bool SupportAutomaticCalibration { get; set; }

        /// <summary>Gets or sets a value indicating whether the automatic calibration support is saved.</summary>
        bool SaveSupportAutomaticCalibration { get; set; }

        /// <summary>Chooses the buttons the panel shows.</summary>
        void SelectionButtons(ChooseDisplayButton chooseDisplayButtons, bool autoCheckBoxVisible);
    }
}
