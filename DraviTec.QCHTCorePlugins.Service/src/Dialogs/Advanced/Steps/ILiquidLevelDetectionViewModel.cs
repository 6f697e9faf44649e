using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced.Steps
{
    /// <summary>
    /// Interface for the LiquidLevelDetectionViewModel.
    /// </summary>
    public interface ILiquidLevelDetectionViewModel : IFixedPageViewModel
    {
    }
}
