using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
using DraviTec.CoreApp.Infrastructure.Events;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Events;
using DraviTec.CoreApp.CommonDialogs;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.CommonDialogs.Services;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.CommonDialogs.Utility;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Resources;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Settings;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using Task = DraviTec.Common.ObjectModel.DataModel.Monitoring.Task;                                                        
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
  /// <summary>
  /// Represents the ViewModel for creating an experiment
  /// </summary>
  public partial class ExperimentWizardViewModel : FlexibleWizardViewModelBase, IExperimentWizardViewModel
  {
    #region Event and Event Handling Section

    /// <summary>
    /// Executes the stop command option.
    /// </summary>
    /// <param name="s">The StopRunEventArgs object.</param>
    private void StopRunOption(StopRunEventArgs s)
    {
      // In a local system management session the handler returns at once, with no status change,
      // no run stop and no audit entry.
      if (ResourceUtility.IsLocalSystemManagement(_experimentService.SessionController))
      {
        return;
      }

      ExperimentImageState = QIACubeHTIcons.ExperimentInCompletedMode;
      IsStopEnabled = false;
      // ExperimentStatus is set to Fail here, matching the RunStatus below. This value is passed on
      // to the global service and the run controller.
      ExperimentStatus = ExperimentStatus.Fail;
      _globalVariableService.ActiveExperimentStatus = ExperimentStatus;
      _runControllerProxy.ExperimentStatus = ExperimentStatus;
      // A user stop is recorded as RunStatus.Failed, while a run failure is recorded as
      // CompletedWithErrors.
      _runControllerProxy.RunStatus = RunStatus.Failed;
      _viewModelRun.StopRun(Labels.RunProgress_RunStopped_lbl, true, false);
      UnSubscribeEventsAfterRun();

      _viewModelRun.EnabledPauseResume = false;
      _runControllerProxy.IsRunPage = false;
      // In both handlers this flag is set before UpdatePageEnability runs.
      isRunCancelledOrStopped = true;
      UpdatePageEnability();
      ReevaluateCommandsCanExecute();


      //Audit Trail
      //Logged the AuditTrail message while Stopping the experiment. The message Id is fetched from the constants and the source is the browsed experiment
      _auditTrailRepositoryProxy = _container.Resolve<IAuditTrailRepositoryProxy>();
      // Takes the text after the last backslash, so C:\Runs\Exp1 gives Exp1. With no backslash,
      // LastIndexOf returns -1 and the whole string is kept. A null ExperimentFile throws here,
      // and then no audit entry is written.
      string experimentName = _runControllerProxy.ExperimentFile.Substring(_runControllerProxy.ExperimentFile.LastIndexOf('\\') + 1);
      var auditTrailValue = new RalsatraMessage(MessageKeys.RunStopped_AuditTrail_msg, experimentName);
      AuditTrailMessage auditTrailMessage = new AuditTrailMessage
      {
        Context = 1,
        LogMessage = auditTrailValue.ToString(),
        LogTime = DateTime.Now,
        MessageId = auditTrailValue.MessageId.Id,
        UserId = _container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
      };
      // The audit entry is written last, so an exception anywhere earlier in the handler leaves
      // the stop unlogged.
      _auditTrailRepositoryProxy.SaveAuditTrailMessage(auditTrailMessage);
    }

    /// <summary>
    /// Executes the resume run option.
    /// </summary>
    /// <param name="arg">The EmptyEventArgument object.</param>
    private void ResumeRunOption(EmptyEventArgument arg)
    {
      // Resuming only calls ResumeTimer on the run page. No status, command or page state is
      // touched here.
      _viewModelRun.ResumeTimer();
    }

    /// <summary>
    /// Called when [run failed event].
    /// </summary>
    /// <param name="r">The RunFailedEventArgs.</param>
    private void OnRunFailedEvent(RunFailedEventArgs r)
    {
      if (ResourceUtility.IsLocalSystemManagement(_experimentService.SessionController))
      {
        return;
      }
      IsStopEnabled = false;
      _runControllerProxy.RunStatus = RunStatus.CompletedWithErrors;
      UnSubscribeEventsAfterRun();
      //Run stopped and shows the last page of wizard.
      _viewModelRun.StopRun(Labels.RunProgress_RunFailed_lbl, false, false);
      ExperimentImageState = QIACubeHTIcons.ExperimentInCompletedMode;

      // Like the stop path, the failure path sets ExperimentStatus to Fail before passing it on.
      ExperimentStatus = ExperimentStatus.Fail;
      _globalVariableService.ActiveExperimentStatus = ExperimentStatus.Fail;
      _runControllerProxy.ExperimentStatus = ExperimentStatus;
      _viewModelRun.EnabledPauseResume = false;
      _runControllerProxy.IsRunPage = false;
      ReevaluateCommandsCanExecute();
      //Finish is enabled after running.
      isRunCancelledOrStopped = true;
      //get run information

      UpdateRunInformation();
      
      // Saves only after UpdateRunInformation has run. The stop handler does not save the
      // experiment at all.
      SaveCommand.Execute(null);
      UpdatePageEnability();

      //Audit Trail
      //Logged the AuditTrail message when the run fails. The message Id is fetched from the constants and the source is the browsed experiment
      _auditTrailRepositoryProxy = _container.Resolve<IAuditTrailRepositoryProxy>();
      string experimentName = _runControllerProxy.ExperimentFile.Substring(_runControllerProxy.ExperimentFile.LastIndexOf('\\') + 1);
      var auditTrailValue = new RalsatraMessage(MessageKeys.RunFailed_AuditTrail_msg, experimentName);
      AuditTrailMessage auditTrailMessage = new AuditTrailMessage
      {
        Context = 1,
        LogMessage = auditTrailValue.ToString(),
        LogTime = DateTime.Now,
        MessageId = auditTrailValue.MessageId.Id,
        UserId = _container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
      };

      // Written last, so a failure in the save or in any earlier step leaves no audit entry for
      // the failed run.
      _auditTrailRepositoryProxy.SaveAuditTrailMessage(auditTrailMessage);
    }

    /// <summary>
    /// Closes the connection to the sample test proxy
    /// </summary>
    /// <param name="proxy">The proxy variable, communication object type </param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
        Justification = "GL: The behavior is same for all exception types.")]
    private void CloseConnection(ICommunicationObject proxy)
    {
      // A null proxy is skipped. Otherwise closing is delegated, together with this view model's
      // logger.
      if (proxy != null)
      {
        ProxyCloseConnection.CloseConnection(proxy, GetLogger());
      }
    }


    /// <summary>
    /// Called when [persistence check event].
    /// </summary>
    /// <param name="args">The <see cref="PersistenceCheckEventArgs"/> instance containing the event data.</param>
    private void OnPersistenceCheckEvent(PersistenceCheckEventArgs args)
    {
      // A dialog is added only when there are unsaved changes. Otherwise the check adds nothing.
      if (HasUnsavedChanges)
      {
        args.AddDialog(MessageKeys.AskPersistCurrentWizardState_msg + this.experimentName);
      }
    }

    #endregion Event and Event Handling Section


  }
}
