using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
using DraviTec.CoreApp.ObjectModel.Experiments;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using global::DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    /// <summary>
    /// Interface for Run Page View.
    /// </summary>
    public interface IRunViewModel : IFlexiblePageViewModel
    {
        /// <summary>
        /// Gets or sets the busy dialog view model.
        /// </summary>
        /// <value>
        /// The busy dialog view model.
        /// </value>
        IBusyDialogViewModel BusyDialogViewModel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether run is finished.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is run finished; otherwise, <c>false</c>.
        /// </value>
        bool IsRunFinished { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether display the cleaning confirmation message or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if [displaycleaning confirmation]; otherwise, <c>false</c>.
        /// </value>
        bool DisplayCleaningConfirmation { get; set; }

        /// <summary>
        /// Gets or sets the controller.
        /// </summary>
        /// <value>
        /// The controller.
        /// </value>
        IQIACubeHTController Controller { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enabled pause resume].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enabled pause resume]; otherwise, <c>false</c>.
        /// </value>
        bool EnabledPauseResume { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is initialized; otherwise, <c>false</c>.
        /// </value>
        bool IsInitialized { get; set; }

        /// <summary>
        /// Gets or sets the run information.
        /// </summary>
        /// <value>
        /// The run information.
        /// </value>
        RunInformation RunInformation { get; set; }

        /// <summary>
        /// Gets the task list.
        /// </summary>
        /// <value>
        /// The task list.
        /// </value>
        List<Task> TaskList { get; }

        /// <summary>
        /// Gets the run progress view model.
        /// </summary>
        /// <value>
        /// The run progress view model.
        /// </value>
        IRunProgressViewWithClockModel RunProgressViewModel { get; }

        /// <summary>
        /// Stops the run.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="callCoreEngine">if set to <c>true</c> [call core engine].</param>
        /// <param name="runCompleted">if set to <c>true</c> [run completed].</param>
        void StopRun(string message, bool callCoreEngine, bool runCompleted);

        /// <summary>
        /// Initializes the and start run.
        /// </summary>
        /// <param name="runProgressTaskList">The run progress task list.</param>
        void InitializeAndStartRun(List<Task> runProgressTaskList);

        /// <summary>
        /// Starts the run.
        /// </summary>
        void StartRun();

        /// <summary>
        /// Resumes the timer.
        /// </summary>
        void ResumeTimer();
    }
}
