using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.ObjectModel.Experiments;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// Interface for Plate Barcode View
    /// </summary>
    public interface IPlateBarcodeDialogViewModel : IViewModel
    {
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="caption">caption for the message box</param>
        /// <returns>the result of the message box</returns>
        System.Windows.MessageBoxResult ShowDialog(string caption);

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        string FileName { get; set; }
    }
}
