using System.Diagnostics.CodeAnalysis;
using System.Windows;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup
{
    /// <summary>
    /// Interface for kit barcode Modifing ViewModel
    /// </summary>
    public interface IKitBarcodeDialogViewModel : IViewModel
    {
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <returns>MessageBoxResult.</returns>
        MessageBoxResult ShowDialog(string caption);

        /// <summary>
        /// Gets or sets the kit barcode to.
        /// </summary>
        /// <value>
        /// The kit barcode to.
        /// </value>
        KitBarcodeTO ScanKitBarcodeTO { get; set; }
    }
}
