namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the PlateBarcodeDialogView.
    /// </summary>
    public interface IPlateBarcodeDialogView : IView
    {
    }
}
