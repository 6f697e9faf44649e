/*
 * Declares the single field in which the run page keeps its busy dialog view model.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel.Settings.User;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using CommonDialogsTaskTO = DraviTec.CoreApp.CommonDialogs.TransferObject.TaskTO;

    /// <summary>
    /// The backing fields of the properties in RunViewModel.DisposalAndTaskHelpers.cs, which no piece declares.
    /// </summary>
    public partial class RunViewModel
    {
        /// <summary>
        /// Nothing in this piece assigns it. As a class field it holds its type's default until
        /// some member of the class sets it.
        /// </summary>
        private IBusyDialogViewModel busyDialogViewModel;
    }
}
