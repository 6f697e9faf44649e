/*
 * Declares the setup wizard page's view model contract; unlike the plate pages, it derives from
 * IFixedPageViewModel.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.Composite.Events;
using DraviTec.CoreApp.Controls;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup
{
    /// <summary>
    /// Interface for Setup Page View.
    /// </summary>
    public interface ISetupViewModel : IFixedPageViewModel
    {
        /// <summary>
        /// Settable, so the controller can be assigned after the view model is created.
        /// </summary>
        IQIACubeHTController Controller { get; set; }

        bool IsViewEnabled { get; set; }

        /// <summary>
        /// Takes no arguments and returns nothing, so any validation outcome has to show through
        /// the view model's own state.
        /// </summary>
        void CheckValidation();
    }
}
