namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

    /// <summary>
    /// The labware page of the calibration wizard of the QIAcube instrument.
    /// </summary>
    public interface ILabwareForQIACubeViewModel : IFlexiblePageViewModel
    {
    }
}
