namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the FilterOutputPlateView.
    /// </summary>
    public interface IFilterOutputPlateView : IView
    {
    }
}
