#region Namespaces;

using System.Collections.Generic;
using System.Threading;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;

#endregion Namespaces;

namespace DraviTec.CoreApp.CommonDialogs.Services
{
  /// <summary>
  /// CN : This interface defines services to calculate the progress status for a specific task of a protocol.
  /// </summary>
  public interface ICalculateProgress : IService
  {
#region Properties

    /// <summary>
    /// Gets or sets the progress bar obj.
    /// </summary>
    /// <value>The progress bar obj.</value>
    ProgressBarObjectModel ProgressBarObj { get; set; }

    /// <summary>
    /// Gets or sets the initial remaining time.
    /// </summary>
    /// <value>The initial remaining time.</value>
    double InitialRemainingTime { get; set; }

    /// <summary>
    /// Gets the tasks.
    /// </summary>
    /// <value>The tasks.</value>
    List<DraviTec.Common.ObjectModel.DataModel.Monitoring.Task> Tasks { get; }

    /// <summary>
    /// Gets the subprocess whose tasks the service calculates.
    /// </summary>
    Subprocess Subprocess { get; }

    string Value { get; set; }

#endregion Properties

#region Methods

    /// <summary>
    /// CN : This function initializes the progress bobject with default values for progress, 
    /// remaining time, start time.
    /// </summary>
    void Initialize();

    #region Timer Handling

    /// <summary>
    /// CN : This function starts the timer to update the progress data.
    /// </summary>
    void StartTimer();

    /// <summary>
    /// CN : This function pauses the timer.
    /// </summary>
    /// <returns>isTimerPaused</returns>
    bool PauseTimer();

    /// <summary>
    /// CN : This function resumes the timer.
    /// </summary>
    /// <returns>isTimerResumed</returns>
    bool ResumeTimer();

    /// <summary>
    /// CN : This function stops the timer.
    /// </summary>
    /// <returns>isTimerStopped</returns>
    bool StopTimer();

    /// <summary>
    /// CN : Unsubscribes the progress bar event.
    /// </summary>
    void UnsubscribeProgressBarEvent();

    /// <summary>
    /// CN : Unsubscribes the event and stops timer.
    /// </summary>
    /// <param name="shouldStopTimer">if set to <c>true</c> [should stop timer].</param>
    void UnsubscribeEventAndStopTimer(bool shouldStopTimer);
    #endregion Timer Handling

#endregion Methods
  }
}
