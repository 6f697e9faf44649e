namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the TipChuteView.
    /// </summary>
    public interface ITipChuteView : IView
    {
    }
}
