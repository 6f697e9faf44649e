using System.Diagnostics.CodeAnalysis;
using System.Windows;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    /// <summary>
    /// View Model Interface for Sample Dialog
    /// </summary>
    public interface ISampleDialogViewModel : IViewModel
    {
        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="plateSelection">The plate selection.</param>
        /// <returns>MessageBoxResult</returns>
        MessageBoxResult ShowDialog(string caption, PlateSelectionTO plateSelection);

        /// <summary>
        /// Gets or sets the plate selection to.
        /// </summary>
        /// <value>
        /// The plate selection to.
        /// </value>
        PlateSelectionTO PlateSelectionTO { get; set; }
    }
}
