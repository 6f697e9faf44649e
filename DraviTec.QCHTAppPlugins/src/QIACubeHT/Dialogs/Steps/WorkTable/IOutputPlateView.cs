namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the OutputPlateView.
    /// </summary>
    public interface IOutputPlateView : IView
    {
    }
}
