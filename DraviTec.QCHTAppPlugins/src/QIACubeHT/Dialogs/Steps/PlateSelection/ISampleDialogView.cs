namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the SampleDialogView.
    /// </summary>
    public interface ISampleDialogView : IView
    {
    }
}
