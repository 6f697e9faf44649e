/*
 * Turns the current experiment model into report content and keeps the run's support package in
 * step with the run. Tip counts on worktable tip racks are copied onto the socket transfer objects
 * shown for sockets B2 and C2. FillExceptions collects distinct reaction notifications, socket
 * errors and, except for QC reports, pauses into the payload's exception list, in that order.
 * FillSampleInformation adds one result row per output column of each used sample, sorted by
 * output label. CreateOrUpdatePackage uses the IsPackageCreated flag and RunStatus to decide
 * between first creation and later updates.
 */
using Constants = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants;
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
  using TipRack = DraviTec.Common.ObjectModel.Worktable.TipRack;
  using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;
  using DraviTec.CoreApp.Infrastructure.ReportGeneration;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
  using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
  using Ralsatra.ApplicationFramework.Foundation.Utility;
  using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
  using Ralsatra.ApplicationFramework.Internationalization;
  using DraviTec.Common.Infrastructure;
  using DraviTec.Common.ObjectModel;
  using DraviTec.Common.ObjectModel.Worktable;
  using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
  using DraviTec.CoreApp.Infrastructure;
  using DraviTec.CoreApp.Infrastructure.Events;
  using DraviTec.CoreApp.Infrastructure.Services;
  using DraviTec.CoreApp.ObjectModel;
  using DraviTec.CoreApp.ObjectModel.DataType;
  using DraviTec.CoreApp.ObjectModel.ReportTO;
  using DraviTec.QCHTAppPlugins.QIACubeHT.Comparer;
  using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
  using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
  using DraviTec.QCHTCorePlugins.ObjectModel;

  public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
  {
    /// <summary>
    /// The two counters live outside the loop, so a socket with tips whose name is neither SocketB2
    /// nor SocketC2 receives the counts of the last matched socket, or zero if none matched yet.
    /// </summary>
    private void SetAvailableTipCount(RalsatraObservableList<SocketTO> workTablesocketTOList)
    {
      int availableTipCount = 0;
      int requiredTipCount = 0;
      foreach (SocketTO socketTO in workTablesocketTOList)
      {
        if (socketTO.TipRackTO != null && socketTO.TipRackTO.Count > 0)
        {
          // SocketName is read through FirstOrDefault, and that first element, as a string, is
          // compared with the socket name.
          if (socketTO.SocketName.FirstOrDefault().ToString() == "SocketB2")
          {
            // Counts are read from the assay's worktable model, not from the transfer object; the
            // cast requires that socket's content to be a TipRack.
            List<Position> positionList = ((TipRack)this.experimentModel.QGAssay.WorktableSetup.SocketB2.SocketContent).PositionList;
            availableTipCount = positionList.Count(x => x.IsAvailable);
            requiredTipCount = ((TipRack)this.experimentModel.QGAssay.WorktableSetup.SocketB2.SocketContent).RequiredTipCount;
          }
          else if (socketTO.SocketName.FirstOrDefault().ToString() == "SocketC2")
          {
            List<Position> positionList = ((TipRack)this.experimentModel.QGAssay.WorktableSetup.SocketC2.SocketContent).PositionList;
            availableTipCount = positionList.Count(x => x.IsAvailable);
            requiredTipCount = ((TipRack)this.experimentModel.QGAssay.WorktableSetup.SocketC2.SocketContent).RequiredTipCount;
          }

          // Only the first tip rack transfer object of the socket receives the counts.
          socketTO.TipRackTO.FirstOrDefault().AvailableTipCount = availableTipCount;
          socketTO.TipRackTO.FirstOrDefault().RequiredTipCount = requiredTipCount;
        }
      }
    }

    /// <summary>
    /// Builds one exception row per distinct notification, naming the affected socket, well and
    /// samples, then appends socket errors and, unless this is a QC report, the run's pauses.
    /// </summary>
    [SuppressMessage(
                     "Microsoft.Maintainability",
                     "CA1502:AvoidExcessiveComplexity",
                     Justification = "needed")]
    private void FillExceptions(ReportGenerationWorkerParameter payLoad)
    {
      IRalsatraObservableList<Reaction> reactionList = this.experimentModel.QGAssay.ReactionList;
      // NotificationComparer collapses a notification shared by several reactions into one entry;
      // the samples it affects are gathered again further down.
      List<Notification> positionNotifications = reactionList.SelectMany(_reactionEntity => _reactionEntity.Notifications).
                                                             Distinct(new NotificationComparer()).ToList();
      // These hold the caption and user response of the latest WT starting socket notification and
      // persist across loop iterations.
      string elutionChamberNotificationCaption = string.Empty;
      string elutionChamberNotificationDescription = string.Empty;

      foreach (var notification in positionNotifications)
      {
        List<WorktableSocket> socketDetails = this.experimentModel.QGAssay.WorktableSetup.GetAllNonemptySockets();
        // Picks the first non-empty socket whose content type's NameAttribute name contains the
        // name of SocketA2's content type; each content type checked must carry that attribute, or
        // the [0] index throws.
        WorktableSocket elutionSocket = socketDetails.Where(x => ((Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute)x.SocketContent.GetType().GetCustomAttributes(typeof(Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute), false)[0]).Name.Contains(((Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute)this.experimentModel.QGAssay.WorktableSetup.SocketA2.SocketContent.GetType().GetCustomAttributes(typeof(Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute), false)[0]).Name)).FirstOrDefault();
        string elutionSocketName = elutionSocket != null ? elutionSocket.SocketName : string.Empty;

        List<WorktableSocket> sockets = this.experimentModel.QGAssay.WorktableSetup.GetAllNonemptySockets();
        // Same matching as above, keyed on the content type of SocketB3; its name is compared
        // against the affected well's socket to spot sample tubes.
        WorktableSocket reactionSocket = sockets.Where(x => ((Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute)x.SocketContent.GetType().GetCustomAttributes(typeof(Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute), false)[0]).Name.Contains(((Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute)this.experimentModel.QGAssay.WorktableSetup.SocketB3.SocketContent.GetType().GetCustomAttributes(typeof(Ralsatra.ApplicationFramework.Foundation.Utility.Reflection.NameAttribute), false)[0]).Name)).FirstOrDefault();
        string reactionSocketName = reactionSocket != null ? reactionSocket.SocketName : string.Empty;

        List<WorktableSocket> wtStartingSockets = this.experimentModel.QGAssay.WorktableSetup.GetAllNonemptySockets();
        // The WT starting socket is matched by its fixed socket name rather than by content type.
        WorktableSocket wtStartingSocket = wtStartingSockets.Where(x => x.SocketName == Constants.WTSTARTING_SOCKET).FirstOrDefault();
        string wtStartingSocketName = wtStartingSocket != null ? wtStartingSocket.SocketName : string.Empty;

        string exceptionContent = string.Empty;
        string exceptionDescription = string.Empty;
        string affectedSamples = string.Empty;

        // Collects the sample names of every reaction whose notifications contain this
        // notification.
        List<string> getSampleList = this.experimentModel.QGAssay.ReactionList.Where(x => x.Notifications.Contains(notification)).Select(x => x.Sample.Name).ToList();

        // Checks run in this order, so a socket name matching the elution socket is labelled as
        // elution buffer even if it also matches a later case.
        if (notification.ExceptionLiquidPair.AffectedWell.SocketName == elutionSocketName)
        {
          exceptionContent = "elution buffer sample";
        }
        else if (notification.ExceptionLiquidPair.AffectedWell.SocketName == reactionSocketName)
        {
          exceptionContent = "sample tube";
        }
        else if (notification.ExceptionLiquidPair.AffectedWell.SocketName == wtStartingSocketName)
        {
          // For this socket the whole description is built here; the well position label is not
          // added, unlike the other cases.
          exceptionContent = "WT starting socket";
          affectedSamples = affectedSamples + (GetFormattedPositions(getSampleList));
          exceptionDescription = (exceptionContent + " - " + wtStartingSocketName + " - " + affectedSamples);
          elutionChamberNotificationCaption = notification.StatusMessage.RalsatraCaptionMessage.ToStringUI();
          elutionChamberNotificationDescription = notification.StatusMessage.SelectedOption != null ? notification.StatusMessage.SelectedOption.ToString() : "default";
        }
        else
        {
          exceptionContent = notification.ExceptionLiquidPair.AffectedWell.SocketName;
        }

        // For the other cases the text becomes, for a well labelled A1 in the sample tube socket,
        // "sample tube - A1 ( affected samples: " followed by the formatted sample list.
        if (exceptionContent != "WT starting socket")
        {
          exceptionContent = exceptionContent + " - " + notification.ExceptionLiquidPair.AffectedWell.PositionLabel;

          exceptionContent += " ( affected samples: ";
          exceptionContent += GetFormattedPositions(getSampleList);

          payLoad.ExceptionsList.Add(new ExceptionTO
          {
            Name = notification.StatusMessage.RalsatraCaptionMessage.ToStringUI(),
            Description = exceptionContent,
            UserResponse = notification.StatusMessage.SelectedOption != null ? notification.StatusMessage.SelectedOption.ToString() : "default"
          });
        }
        else if (exceptionDescription.Contains("WT starting socket"))
        {
          payLoad.ExceptionsList.Add(new ExceptionTO
          {
            Name = elutionChamberNotificationCaption,
            Description = exceptionDescription,
            UserResponse = elutionChamberNotificationDescription
          });
        }
      }

      // Socket errors are appended after all notification rows, so the report lists them in that
      // order.
      this.AddSocketExceptions(payLoad);

      //// If the run was paused, any pauses that occurred during the run will be added to the generic pause exceptions
      if (payLoad.ReportType != ReportType.QcReport)
      {
        foreach (var pause in this.experimentModel.QGAssay.PauseExceptions.Distinct(new PauseDuringRunComparer()))
        {
          payLoad.ExceptionsList.Add(new ExceptionTO
          {
            Name = pause.Name,
            Description = pause.Duration,
            UserResponse = pause.UserResponse
          });
        }
      }
    }

    /// <summary>
    /// Copies each socket error into an exception row, with its position as the description.
    /// </summary>
    private void AddSocketExceptions(ReportGenerationWorkerParameter payLoad)
    {
      foreach (SocketError socketError in this.experimentModel.SocketExceptionList)
      {
        payLoad.ExceptionsList.Add(new ExceptionTO { Name = socketError.Exception, Description = socketError.Position, UserResponse = socketError.UserResponse });
      }
    }

    private void FillSampleInformation(ReportGenerationWorkerParameter payLoad)
    {
      IList<ReactionResultsTO> sampleInformation = new List<ReactionResultsTO>();

      // Only samples flagged as used produce rows; a sample with several output columns yields one
      // row per column.
      foreach (var item in this.experimentModel.QGAssay.SampleList.Where(x => x.IsUsed.Equals(true)))
      {
        foreach (int element in item.OutputColumn)
        {
          // The output well is found by column alone, taking the first well in that column; a
          // column with no well would leave container null and the label access below would throw.
          LiquidContainer container = this.experimentModel.OutputPlateDetails.Plate.Wells.Where(x => x.Position.Column == element).FirstOrDefault();
          // The reaction is matched by the name of the sample it holds. With no match, the status
          // defaults to "Success".
          Reaction reactionEntity = this.experimentModel.QGAssay.ReactionList.Where(x => x.Sample.Name.Equals(item.Name)).FirstOrDefault();
          ReactionResultsTO result = new ReactionResultsTO
                                       {
                                         ActualContent = this.experimentModel.SampleOutput,
                                         Output = container.Position.Label,
                                         SampleID = item.Name,
                                         SampleDescription = item.Description,
                                         Description = this.experimentModel.SampleType,
                                         Status = reactionEntity != null ? this.MapSampleState(reactionEntity.State) : "Success"
                                       };
          sampleInformation.Add(result);
        }
      }

      // Rows are sorted by output label as strings, so "A10" comes before "A2", then by
      // description.
      payLoad.SampleInformationList.AddRange(sampleInformation.OrderBy(x => x.Output).ThenBy(y => y.Description));
    }

    /// <summary>
    /// Maps a reaction's liquid state to report text: PostRunSuccess and OK give "Reagent Missing",
    /// PostRunFailed and Error give "Failed", and None, Unknown and any other state give "Success".
    /// </summary>
    private string MapSampleState(LiquidState s)
    {
      switch (s)
      {
        case LiquidState.None:
          return "Success";
        case LiquidState.PostRunSuccess:
          return "Reagent Missing";
        case LiquidState.PostRunFailed:
          return "Failed";
        case LiquidState.Unknown:
          return "Success";
        case LiquidState.OK:
          return "Reagent Missing";
        case LiquidState.Error:
          return "Failed";
        default:
          return "Success";
      }
    }

    #region New Code for PackageManager

    /// <summary>
    /// Run status
    /// </summary>
    public RunStatus RunStatus { get; set; }

    /// <summary>
    /// Does nothing while the experiment status is Unknown. A new experiment with an undefined run
    /// status creates the package once; any defined run status updates it and clears the flag, so a
    /// later new run can create its own. The package service is resolved from the container and
    /// disposed after each call. The assay must be a QIACubeHTAssay, or the as cast yields null and
    /// reading RunInformation throws.
    /// </summary>
    public void CreateOrUpdatePackage()
    {
      if (this.ExperimentStatus != ExperimentStatus.Unknown)
      {
        QIACubeHTAssay _assay = this.AssayBase.AssayBase as QIACubeHTAssay;
        if (!this.IsPackageCreated && this.RunStatus == RunStatus.Undefined && this.ExperimentStatus == ExperimentStatus.New)
        {
          // The flag is set before the service call, so a repeated call in the same state does not
          // create a second package.
          this.IsPackageCreated = true;
          using (var packageService = this.Container.Resolve<ISupportPackageService>())
          {
            // ExperimentStatus is New here, so the KitConfiguration property resolves to the kit
            // manager's configuration, the same one the update branch reads directly.
            packageService.CreateOrUpdatePackage(Common.Infrastructure.InstrumentType.QIACubeHT, this.RunStatus, this.ExperimentFile, this.KitConfiguration.FilePath, string.Empty, this.instrumentService.Instrument, this.AssayBase.AssayBase, _assay.RunInformation.StartTime);
          }
        }
        else if (this.RunStatus != RunStatus.Undefined)
        {
          this.IsPackageCreated = false;
          using (var packageService = this.Container.Resolve<ISupportPackageService>())
          {
            packageService.CreateOrUpdatePackage(Common.Infrastructure.InstrumentType.QIACubeHT, this.RunStatus, this.ExperimentFile, this.kitManager.KitConfiguration.FilePath, string.Empty, this.instrumentService.Instrument, this.AssayBase.AssayBase, _assay.RunInformation.StartTime);
          }
        }
      }
    }

    /// <summary>
    /// Reset the message path for the intermidate file.
    /// </summary>
    public void ResetIntermediateSupportPackageFilePath()
    {
      // Clearing the path on the assay base leaves no intermediate support package file path set.
      this.AssayBase.IntermediateSupportPackageFilePath = null;
    }

    /// <summary>
    /// Gets the current Kit Information
    /// </summary>
    public KitConfiguration KitConfiguration
    {
      get
      {
        // While a run is in progress the kit stored with the experiment is returned, so changes in
        // the kit manager do not affect the running experiment.
        if (this.ExperimentStatus == ExperimentStatus.Running)
        {
          return this.experimentModel.KitConfiguration;
        }
        else
        {
          return this.kitManager.KitConfiguration;
        }
      }
    }

    /// <summary>
    /// Refresh the Kit List to get new kits.
    /// </summary>
    public void RefreshKitList()
    {
      // Passes the experiment's current kit name to the kit manager's refresh.
      this.kitManager.RefreshKitList(this.experimentModel.KitConfiguration.Name);
    }

    public RecentFileDetails RecentExpDetails { get; set; }
    #endregion
  }
}
