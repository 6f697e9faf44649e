namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interface for the KitBarcodeDialogView.
    /// </summary>
    public interface IKitBarcodeDialogView : IView
    {
    }
}
