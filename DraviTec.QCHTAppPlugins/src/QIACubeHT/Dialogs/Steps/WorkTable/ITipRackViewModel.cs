using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// View Model Interface for TipRack View.
    /// </summary>
    public interface ITipRackViewModel : IViewModel
    {
        /// <summary>
        /// Gets or sets the worktable.
        /// </summary>
        /// <value>
        /// The worktable.
        /// </value>
        WorkTableTO Worktable { get; set; }

        /// <summary>
        /// Gets or sets the tip summary for the tip rack wells. This view model exposes no
        /// controller, unlike the plate and reagent views.
        /// </summary>
        WellTipRackSummaryTO TipsList { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tip rack view is enabled.
        /// </summary>
        bool IsViewEnabled { get; set; }

        /// <summary>
        /// Checks the position selection.
        /// </summary>
        void CheckPositionSelection();
    }
}
