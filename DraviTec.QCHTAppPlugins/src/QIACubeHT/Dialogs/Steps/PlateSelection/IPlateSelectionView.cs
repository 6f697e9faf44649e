namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the PlateSelectionView.
    /// </summary>
    public interface IPlateSelectionView : IView
    {
    }
}
