namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the FilterPlateView.
    /// </summary>
    public interface IFilterPlateView : IView
    {
    }
}
