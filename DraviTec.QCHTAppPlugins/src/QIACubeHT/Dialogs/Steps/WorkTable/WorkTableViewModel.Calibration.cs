/*
 * Runs labware calibration for the worktable's selected socket. It pushes custom tip racks to the
 * core engine, picks a canvas image from the socket's plate, adapter, tubes or tip rack, and fills
 * the shared calibration item and work lists. It then shows the calibrate item manager dialog on a
 * trimmed clone of the worktable. When the dialog returns, calibration status is refreshed and
 * each custom tip rack the controller reports is rebuilt into its socket, with tip counts carried
 * over and rows and columns derived from positions. Connection failures are logged and end the
 * run, and the finally block closes the proxy and resubscribes message events.
 */
using DraviTec.Common.ObjectModel.Calibration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;

using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.CommonDialogs.Dialogs;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;
using DraviTec.QCHTCorePlugins.ObjectModel;
using DraviTec.CoreApp.Controls;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// View model for WorkTableWizard.
    /// </summary>
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        #region Private Methods

        /// <summary>
        /// Handles the Command to Calibrate Labware.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM: required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "BM: required")]
        private void OnCalibrateLabwareExecute(EmptyCommandArgument argument)
        {
            // Message events stay unsubscribed while the calibration dialog runs. They are
            // subscribed again in the finally block at the end of this method.
            eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(ShowMessage);

            // Both lists are shared with the dialog and are filled again from scratch on each run,
            // so entries from an earlier calibration cannot leak into this one.
            CalibrationWorkTableTOList.Clear();
            CalibrationWorkList.Clear();

            //// Update the customer defined tip racks(CTRs) to CoreEngine
            UpdateTipRacksToCoreEngine();

            // Collects the canvas image for the calibration item built below; it stays empty if
            // the plate lookup returns null.
            RalsatraObservableList<byte> imageBytes = new RalsatraObservableList<byte>();
            // The dialog works on a deep clone, so the socket flags changed further down do not
            // touch the live Worktable.
            WorkTableTO worktableInformation = this.Worktable.DeepCloneWithoutPersistenceInformation();

            // Temporary fix for the CR 1182-1350 child page issue.
            worktableInformation.WasteBottleVisible = false;

            // Resolved before the try block so the dialog instance is available after
            // RetrieveWorktableInformation has filled the lists.
            ICalibrateItemManagerViewModel calibrateItemManagerViewModel = Container.Resolve<ICalibrateItemManagerViewModel>();
            // Only the first character of the socket name is kept, for example "5" from a name
            // that starts with 5, and it is compared against the Position5 and Position9
            // constants.
            string socketValue = Convert.ToString(this.Worktable.SelectedSocket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture);

            try
            {
                // The image source is chosen in a fixed order: a plate on the socket, then a plate
                // on an adapter, then the adapter itself when it holds tubes, and otherwise a tip
                // rack.
                if (worktableInformation.SelectedSocket.PlateTO.Count > 0)
                {
                    // Only the first plate's id is looked up. The result is kept in
                    // DisplayImageBytes, and the finally block resets it to null.
                    DisplayImageBytes = this.CreateCoreEngineProxy().GetPlateFromDB(worktableInformation.SelectedSocket.PlateTO.Select(plate => plate.PlateId).FirstOrDefault());

                    if (DisplayImageBytes != null)
                    {
                       imageBytes.AddRange(DisplayImageBytes.Image);
                  }
                }
                else if (worktableInformation.SelectedSocket.AdapterTO != null && worktableInformation.SelectedSocket.AdapterTO.PlateTO.Count > 0)
                {
                    // Same lookup as above, but for a plate that sits on an adapter.
                    DisplayImageBytes = this.CreateCoreEngineProxy().GetPlateFromDB(worktableInformation.SelectedSocket.AdapterTO.PlateTO.Select(plate => plate.PlateId).FirstOrDefault());

                    if (DisplayImageBytes != null)
                    {
                        imageBytes.AddRange(DisplayImageBytes.Image);
                    }
                }
                else if (worktableInformation.SelectedSocket.AdapterTO != null && worktableInformation.SelectedSocket.AdapterTO.Tubes.Count > 0)
                {
                    // For tubes the canvas shows the adapter's image. Each tube's own image is
                    // added per item in RetrieveWorktableInformation.
                    Adapter existingAdapter = this.CreateCoreEngineProxy().GetAdapterFromDB(worktableInformation.SelectedSocket.AdapterTO.AdapterId);
                    imageBytes.AddRange(existingAdapter.Image);
                }
                else
                {
                    //// Special handling for custom tip rack calibration:
                    //// The custom tip rack calibration height is maintained at 27.25 mm above the labware heights calibrated for TIP200. Hence fetch TIP200 canvas image.
                  if (socketValue.Equals(Ralsatra.ApplicationFramework.Foundation.Constants.SocketPosition.Position5) || socketValue.Equals(Ralsatra.ApplicationFramework.Foundation.Constants.SocketPosition.Position9))
                    {
                        TipRack existingTipRack = this.CreateCoreEngineProxy().GetTipRackForTipCapacity(200d);
                        imageBytes.AddRange(existingTipRack.Image);
                }
                else
                {
                        // Other sockets look up the stock tip rack by the capacity of the first
                        // rack loaded on the socket.
                        TipRack existingTipRack = this.CreateCoreEngineProxy().GetTipRackForTipCapacity(worktableInformation.SelectedSocket.TipRackTO.FirstOrDefault().Capacity);
                        imageBytes.AddRange(existingTipRack.Image);
                    }
            }

                // This item starts with the chosen image. RetrieveWorktableInformation fills it
                // for tip racks and plates, while the tube branch builds separate items instead.
                CalibrationWorkTableTO calibrationWorkTableTO = new CalibrationWorkTableTO(imageBytes);
                CalibrationWorkList calibrationworklist = new CalibrationWorkList();

                // Sockets are matched on the first character only. The selected one is marked
                // loaded, and every other socket in the clone is made unavailable and unselected,
                // so only the target is active in the dialog.
                foreach (SocketTO socket in worktableInformation.Sockets)
                {
                    if (Worktable.SelectedSocket.SocketName[0] == socket.SocketName[0])
                    {
                        socket.IsLoaded = true;
                    }
                    else
                    {
                        socket.IsAvailable = false;
                        socket.IsSelected = false;
                    }
                }

                // Fills CalibrationWorkTableTOList and CalibrationWorkList according to the
                // labware kind on the selected socket.
                RetrieveWorktableInformation(calibrationWorkTableTO, calibrationworklist, worktableInformation, socketValue);

            // Reads from the live Worktable, not the clone, and matches on the full socket name.
            SocketTO selectedSocketTO = Worktable.Sockets.Where(socket => socket.SocketName.Equals(worktableInformation.SelectedSocket.SocketName)).FirstOrDefault();

            // The tip counts are taken before the dialog and copied onto every custom tip rack
            // that UpdateWorkTableSetup returns afterwards. A socket without a tip rack has none to
            // copy, and each rack then keeps the counts its socket held.
            int? newTipCount = selectedSocketTO.TipRackTO.FirstOrDefault()?.RequiredTipCount;
            // Captured before the dialog opens, because UpdateWorkTableSetup below yields new
            // TipRackTO objects that do not carry these counts.
            int? newTipsForSampleTransfer = selectedSocketTO.TipRackTO.FirstOrDefault()?.RequiredTipsForSampleTransfer;

            // The lists filled above are passed by reference, so the dialog works on the same
            // entries this method built.
            calibrateItemManagerViewModel.ShowDialog(Resources.Labels.Assign_lbl, CalibrationWorkTableTOList, CalibrationWorkList);

                // Refreshes calibration status on the live sockets after the dialog has closed.
                UpdatedCalibrationStatus(Worktable.Sockets);
                // A null or empty result skips the tip rack rebuild and the tip count and
                // validation pass that follows it.
                availableCustomTipRackList = this.Controller.UpdateWorkTableSetup();

                // A null or empty result from UpdateWorkTableSetup leaves the live tip rack
                // sockets unchanged.
                if (availableCustomTipRackList != null && availableCustomTipRackList.Count > 0)
                {
                    foreach (WorktableSocket newTipRack in availableCustomTipRackList)
                    {
                        // Racks whose socket name matches no live socket are skipped.
                        SocketTO newSocketTO = Worktable.Sockets.Where(socket => socket.SocketName.Equals(newTipRack.SocketName)).FirstOrDefault();

                        if (newSocketTO != null)
                        {
                            TipRackTO tipRackTO = Controller.GetTipRackSocket(newTipRack);
                            // If the socket holds no rack, the fallback is the new rack itself, so
                            // with no captured counts its own values stay unchanged.
                            TipRackTO heldTipRack = newSocketTO.TipRackTO.FirstOrDefault() ?? tipRackTO;
                            tipRackTO.RequiredTipCount = newTipCount ?? heldTipRack.RequiredTipCount;
                            tipRackTO.RequiredTipsForSampleTransfer = newTipsForSampleTransfer ?? heldTipRack.RequiredTipsForSampleTransfer;

                            // Distinct keeps values in order of first appearance, not sorted. For
                            // example, Y values 10, 10, 20 give [10, 20], so those positions get
                            // rows 1, 1 and 2.
                            List<double> uniquePositionsX = tipRackTO.Positions.Select(tipPosition => tipPosition.PositionX).Distinct().ToList();
                            List<double> uniquePositionsY = tipRackTO.Positions.Select(tipPosition => tipPosition.PositionY).Distinct().ToList();

                            foreach (var position in tipRackTO.Positions)
                            {
                                // IndexOf is zero based, so one is added to make rows and columns
                                // start at 1.
                                position.Row = uniquePositionsY.IndexOf(position.PositionY) + 1;
                                position.Column = uniquePositionsX.IndexOf(position.PositionX) + 1;
                            }

                            // The socket's previous contents are replaced by the single rebuilt
                            // rack, and its type is set to TipRack so the validation loop below
                            // includes it.
                            newSocketTO.TipRackTO.Clear();
                            newSocketTO.SocketType = SocketType.TipRack;
                            newSocketTO.TipRackTO.Add(tipRackTO);
                        }
                    }

                    // Runs only after every reported rack has been placed, so the counts include
                    // the new racks.
                    SetAvailableTipCount();

                    // Every tip rack socket is revalidated, not just the rebuilt ones, and its
                    // loaded flag follows the validity of its first rack.
                    foreach (SocketTO socketToUpdate in Worktable.Sockets.Where(socket => socket.SocketType.Equals(SocketType.TipRack)))
                    {
                        Worktable.ValidateLoaded(socketToUpdate);
                        socketToUpdate.IsLoaded = socketToUpdate.TipRackTO.FirstOrDefault().IsValid();
                    }
                }

                // The tip rack canvas is rebuilt only when the selected socket holds a rack and a
                // canvas view model already exists. Handlers are then reattached to the worktable.
                if (Worktable.SelectedSocket.TipRackTO != null && Worktable.SelectedSocket.TipRackTO.Count > 0)
                {
                    if (this.ImageCanvasViewModel != null)
                    {
                        this.ReleaseChildViewModel(this.ImageCanvasViewModel);
                        this.LoadTipRackSocketView();
                        Worktable.RemoveAndAddHandlers();
                   }
                }
            }
            catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundException)
            {
                // EndpointNotFoundException derives from CommunicationException, so it has to be
                // caught first. All three cases log the same connection message and return, and
                // the finally block still runs.
                LogException(endpointNotFoundException, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, CoreEngineNotAvailableMessage));
                return;
            }
            catch (System.ServiceModel.CommunicationException communicationException)
            {
                LogException(communicationException, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, CoreEngineNotAvailableMessage));
                return;
            }
            catch (TimeoutException timeOutEx)
            {
                LogException(timeOutEx, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, CoreEngineNotAvailableMessage));
                return;
            }
            finally
            {
                // Runs on both success and the caught failures, closing the proxy connection
                // before handlers are restored.
                this.CloseConnection(this.CreateCoreEngineProxy());
                // Cleared so a plate image from this run does not stay on the view model after
                // calibration.
                DisplayImageBytes = null;

                // Refreshes command enablement now that sockets, racks and calibration state may
                // have changed.
                this.ReevaluateCommandsCanExecute();
                eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(ShowMessage);
            }
        }

        /// <summary>
        /// Handles the retrieval of worktable information.
        /// </summary>
        /// <param name="calibrationWorkTableTO">Calibrate Worktable TO</param>
        /// <param name="calibrationworklist">Calibrate Worklist TO</param>
        /// <param name="worktableInformation">Worktable Information</param>
        private void RetrieveWorktableInformation(CalibrationWorkTableTO calibrationWorkTableTO, CalibrationWorkList calibrationworklist, WorkTableTO worktableInformation, string socketValue)
        {
          // Picks one fill path per labware kind. Plates on an adapter are handed to
          // GetAdapterDetailsForTube, each tube gets its own item, and tip racks and plates on the
          // socket fill the item passed in.
          if (worktableInformation.SelectedSocket.AdapterTO != null && worktableInformation.SelectedSocket.AdapterTO.PlateTO.Count > 0)
            {
                this.GetAdapterDetailsForTube(calibrationWorkTableTO, calibrationworklist, worktableInformation, this.CreateCoreEngineProxy(), socketValue);
            }
            else if (worktableInformation.SelectedSocket.AdapterTO != null && worktableInformation.SelectedSocket.AdapterTO.Tubes.Count > 0)
            {
                for (int i = 0; i < worktableInformation.SelectedSocket.AdapterTO.Tubes.Count; i++)
                {
                    // Each tube is fetched separately. Its image becomes the item's main image,
                    // and the adapter's image is added as AdapterImage below.
                    Tube tube = this.CreateCoreEngineProxy().GetTubeFromDB(worktableInformation.SelectedSocket.AdapterTO.Tubes[i].TubeID, string.Empty);
                  // ImageBytes is cleared and refilled for every tube before the new item is built
                  // from it.
                  ImageBytes.Clear();
                  ImageBytes.AddRange(tube.Image);
                  CalibrationWorkTableTO calibrationWorkItemTO = new CalibrationWorkTableTO(ImageBytes);
                    CalibrationWorkList calibrationWorkList = new CalibrationWorkList();

                    calibrationWorkItemTO.CoolingBlockRequired = worktableInformation.SelectedSocket.IsCoolingBlockSupported;
                    calibrationWorkItemTO.SelectedLabwareType = DraviTec.Common.ObjectModel.Worktable.LabwareType.Tube.ToString();
                    calibrationWorkItemTO.LabwareID = worktableInformation.SelectedSocket.AdapterTO.Tubes[i].TubeID;
                    calibrationWorkItemTO.AdapterID = worktableInformation.SelectedSocket.AdapterTO.AdapterId;
                    calibrationWorkItemTO.AdapterName = worktableInformation.SelectedSocket.AdapterTO.Name;
                    // Tube items use the tube id both as LabwareID and as LabwareName.
                    calibrationWorkItemTO.LabwareName = worktableInformation.SelectedSocket.AdapterTO.Tubes[i].TubeID;
                    calibrationWorkItemTO.CalibrateWorkTablePosition = socketValue;
                    calibrationWorkItemTO.AllowHeightCalibration = true;
                    calibrationWorkItemTO.WorkTableTO = worktableInformation;
                    Adapter adapter = this.CreateCoreEngineProxy().GetAdapterFromDB(calibrationWorkItemTO.AdapterID);
                    calibrationWorkItemTO.AdapterImage.AddRange(adapter.Image);
                    // A null tube disables automatic height calibration, while manual height
                    // calibration is always allowed for tube items.
                    calibrationWorkItemTO.AllowAutomaticHeightCalibration = tube?.AllowAutomaticHeightCalibration ?? false;

                    calibrationWorkList.LabwareID = worktableInformation.SelectedSocket.AdapterTO.Tubes[i].TubeID;
                    calibrationWorkList.AdapterID = worktableInformation.SelectedSocket.AdapterTO.AdapterId;
                    calibrationWorkList.SocketPosition = socketValue;

                    // An item and its work list entry are added together, so entries at the same
                    // index in the two lists belong together.
                    if (!CalibrationWorkTableTOList.Contains(calibrationWorkItemTO))
                    {
                        CalibrationWorkTableTOList.Add(calibrationWorkItemTO);
                    CalibrationWorkList.Add(calibrationWorkList);
                }
            }
                }
            else if (worktableInformation.SelectedSocket.PlateTO.Count == 0 && worktableInformation.SelectedSocket.TipRackTO != null)
            {
                // Reached when the socket has no plate and has a tip rack list; adapters with
                // plates or tubes were handled above.
                this.GetDetailsForTipRack(calibrationWorkTableTO, calibrationworklist, worktableInformation, socketValue);
            }
            else if (worktableInformation.SelectedSocket.PlateTO != null)
            {
                GetPlateDetails(calibrationWorkTableTO, calibrationworklist, worktableInformation, socketValue);
            }
        }

        /// <summary>
        /// Get details for Tip Rack.
        /// </summary>
        /// <param name="calibrationWorkTableTO">calibration Work Table TO</param>
        /// <param name="calibrationworklist">calibration Work List to be updated</param>
        /// <param name="worktableInformation">Worktable Information</param>
        private void GetDetailsForTipRack(CalibrationWorkTableTO calibrationWorkTableTO, CalibrationWorkList calibrationworklist, WorkTableTO worktableInformation, string socketValue)
        {
            // Tip rack items have no adapter, so the adapter name shows the tip rack label and
            // AdapterID is left empty.
            calibrationWorkTableTO.SelectedLabwareType = DraviTec.Common.ObjectModel.Worktable.LabwareType.TipRack.ToString();
            calibrationWorkTableTO.AdapterName = Resources.Labels.Tiprack_lbl;
            calibrationWorkTableTO.AdapterID = string.Empty;
            // For tip racks, the item's LabwareID and the work list below both use the rack's id.
            calibrationWorkTableTO.LabwareID = worktableInformation.SelectedSocket.TipRackTO.Select(tipRack => tipRack.TipRackId).FirstOrDefault();
            // The name comes from the first rack in the list, the same rack whose id is used
            // above.
            calibrationWorkTableTO.LabwareName = worktableInformation.SelectedSocket.TipRackTO[0].Name;
            calibrationWorkTableTO.CalibrateWorkTablePosition = socketValue;
            calibrationWorkTableTO.WorkTableTO = worktableInformation;

            ////Added for CR WIN-4515: For Custom Tiprack Calibration
            calibrationworklist.LabwareID = worktableInformation.SelectedSocket.TipRackTO.Select(tipRack => tipRack.TipRackId).FirstOrDefault();
            calibrationworklist.AdapterID = string.Empty;

            // The item and its work list entry are appended as a pair, keeping both lists in step
            // for the dialog.
            CalibrationWorkTableTOList.Add(calibrationWorkTableTO);
            CalibrationWorkList.Add(calibrationworklist);
        }

      #endregion
    }
}
