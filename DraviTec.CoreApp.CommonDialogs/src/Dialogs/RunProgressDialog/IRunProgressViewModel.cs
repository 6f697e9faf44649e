#region Namespaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
#endregion Namespaces;
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
  /// <summary>
  /// CN : This interface is the view model for the RunProgress window
  /// </summary>
  public interface IRunProgressViewModel : IViewModel
  {
    /// <summary>
    /// CN : Initializes.
    /// </summary>
    /// <param name="runProgressTaskList">The list of Clean protocol tasks</param>
    /// <param name="message">The message.</param>
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "CN : Required for Run view model")]
    void Initialize(List<Task> runProgressTaskList, string message = " ");

    /// <summary>
    /// CN : Pauses the timer.
    /// </summary>
    void PauseTimer();

    /// <summary>
    /// CN : Resumes the timer.
    /// </summary>
    void ResumeTimer();

    /// <summary>
    /// Stops the timer and updates the status flags in the progress view.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="isCompleted">if set to <c>true</c> indicates that the clean protocol is completed successfully.</param>
    void StopTimer(string message, bool isCompleted);

    /// <summary>
    /// CN : Starts the run.
    /// </summary>
    void StartRun();

    /// <summary>
    /// Gets or sets the Run status.
    /// </summary>
    /// <value>The Run status.</value>
    string RunStatus { get; set; }

    /// <summary>
    /// Gets the Completion Time.
    /// </summary>
    /// <value>The Completion Time.</value>
    string CompletionTime { get; }

    /// <summary>
    /// Gets the Start Time.
    /// </summary>
    /// <value>The Start Time.</value>
    string StartTime { get; }

    /// <summary>
    /// Gets the overall progress.
    /// </summary>
    /// <value>The overall progress.</value>
    int OverallProgressValue { get; }

    /// <summary>
    /// Gets the task list.
    /// </summary>
    /// <value>The task list.</value>
    RalsatraObservableCollection<TaskTO> TaskList { get; }

    /// <summary>
    /// Gets the overall progress.
    /// </summary>
    /// <value>The overall progress.</value>
    TaskTO OverallProgress { get; }

    /// <summary>
    /// This function has the logic for updating the Overall Progress to 100%
    /// when all the tasks are completed.
    /// </summary>
    /// <param name="startTime">Start time.</param>
    /// <param name="endTime">end time.</param>
    /// <param name="status">status.</param>
    /// <param name="overallProgress">Overall progress.</param>
    void UpdateOverallProgressToFull(string startTime, string endTime, string status, int overallProgress);
  }

  /// <summary>
  /// This interface is the view model for the RunProgress window's view with clock which has real time task execution progress.
  /// </summary>
  public interface IRunProgressViewWithClockModel : IViewModel
  {
    /// <summary>
    /// CN : Initializes.
    /// </summary>
    /// <param name="runProgressTaskList">The list of Clean protocol tasks</param>
    /// <param name="message">The message.</param>
    [SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "CN : Required for Run view model")]
    void Initialize(List<Task> runProgressTaskList, string message = " ");

    /// <summary>
    /// CN : Pauses the timer.
    /// </summary>
    void PauseTimer();

    /// <summary>
    /// CN : Resumes the timer.
    /// </summary>
    void ResumeTimer();

    /// <summary>
    /// Stops the timer and updates the status flags in the progress view.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="isCompleted">if set to <c>true</c> indicates that the clean protocol is completed successfully.</param>
    void StopTimer(string message, bool isCompleted);

    /// <summary>
    /// CN : Starts the run.
    /// </summary>
    void StartRun();

    /// <summary>
    /// Gets or sets the Run status.
    /// </summary>
    /// <value>The Run status.</value>
    string RunStatus { get; set; }

    /// <summary>
    /// Gets the Completion Time.
    /// </summary>
    /// <value>The Completion Time.</value>
    string CompletionTime { get; }

    /// <summary>
    /// Gets the Start Time.
    /// </summary>
    /// <value>The Start Time.</value>
    string StartTime { get; }

    /// <summary>
    /// Gets the overall progress.
    /// </summary>
    /// <value>The overall progress.</value>
    int OverallProgressValue { get; }

    /// <summary>
    /// Gets the task list.
    /// </summary>
    /// <value>The task list.</value>
    RalsatraObservableCollection<TaskTO> TaskList { get; }

    /// <summary>
    /// Gets the overall progress.
    /// </summary>
    /// <value>The overall progress.</value>
    TaskTO OverallProgress { get; }

    /// <summary>
    /// This function has the logic for updating the Overall Progress to 100%
    /// when all the tasks are completed.
    /// </summary>
    /// <param name="startTime">Start time.</param>
    /// <param name="endTime">end time.</param>
    /// <param name="status">status.</param>
    /// <param name="overallProgress">Overall progress.</param>
    void UpdateOverallProgressToFull(string startTime, string endTime, string status, int overallProgress);
  }
}
