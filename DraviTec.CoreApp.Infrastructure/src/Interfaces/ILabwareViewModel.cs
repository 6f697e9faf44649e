namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

    /// <summary>
    /// The labware page of the calibration wizard.
    /// </summary>
    public interface ILabwareViewModel : IFlexiblePageViewModel
    {
    }
}
