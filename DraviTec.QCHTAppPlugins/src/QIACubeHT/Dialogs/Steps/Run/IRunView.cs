namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the RunView.
    /// </summary>
    public interface IRunView : IView
    {
    }
}
