/*
 * Declares the view model contract for the plate assignment wizard page: a flexible wizard page
 * that carries a settable controller and an enabled flag for its view.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.Composite.Events;
using DraviTec.CoreApp.Controls;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment
{
    public interface IPlateAssignmentViewModel : IFlexiblePageViewModel
    {
        /// <summary>
        /// The setter lets the controller be assigned after the view model is created.
        /// </summary>
        IQIACubeHTController Controller { get; set; }

        bool IsViewEnabled { get; set; }
    }
}
