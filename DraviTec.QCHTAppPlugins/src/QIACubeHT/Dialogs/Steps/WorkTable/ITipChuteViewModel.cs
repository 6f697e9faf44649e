using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// View Model Interface for TipChute View.
    /// </summary>
    public interface ITipChuteViewModel : IViewModel
    {
        /// <summary>
        /// Gets or sets the worktable.
        /// </summary>
        /// <value>
        /// The worktable.
        /// </value>
        WorkTableTO Worktable { get; set; }
    }
}
