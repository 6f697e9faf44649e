using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced.Steps
{
    /// <summary>
    /// Interface for the LiquidLevelDetectionView.
    /// </summary>
    public interface ILiquidLevelDetectionView : IView
    {
    }
}
