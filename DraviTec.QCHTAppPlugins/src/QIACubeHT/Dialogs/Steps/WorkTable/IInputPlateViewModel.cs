using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// Interface for InputPlate View Model.
    /// </summary>
    public interface IInputPlateViewModel : IViewModel
    {
        /// <summary>
        /// Gets or sets the worktable.
        /// </summary>
        /// <value>
        /// The worktable.
        /// </value>
        WorkTableTO Worktable { get; set; }

        /// <summary>
        /// Gets or sets the controller. Unlike the waste bottle and tip chute view models, this one
        /// exposes a controller alongside the worktable.
        /// </summary>
        IQIACubeHTController Controller { get; set; }
    }
}
