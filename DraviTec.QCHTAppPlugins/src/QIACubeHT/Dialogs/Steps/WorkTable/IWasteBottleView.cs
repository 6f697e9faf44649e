namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the WasteBottleView.
    /// </summary>
    public interface IWasteBottleView : IView
    {
    }
}
