/*
 * Declares the worktable wizard page's view model: a flexible wizard page holding the worktable
 * transfer object, a controller, a read-only socket list and three settable view-state flags.
 */
using System.Collections.Generic;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// Interface for WorkTable View.
    /// </summary>
    public interface IWorkTableViewModel : IFlexiblePageViewModel
    {
        /// <summary>
        /// Gets or sets the worktable.
        /// </summary>
        /// <value>
        /// The worktable.
        /// </value>
        WorkTableTO Worktable { get; set; }

        IQIACubeHTController Controller { get; set; }

        /// <summary>
        /// Get-only, so callers cannot assign a new list, but because it is a List&lt;SocketTO&gt;
        /// its contents can still be changed through the returned reference.
        /// </summary>
        List<SocketTO> SortedSockets { get; }

        /// <summary>
        /// These three flags are independent settable booleans; the interface ties none of them to
        /// Worktable or SortedSockets.
        /// </summary>
        bool IsViewEnabled { get; set; }
        bool IsFirstSocketSelected { get; set; }
        bool IsWorkTableUndo { get; set; }
    }
}
