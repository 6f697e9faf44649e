/*
 * Confirms labware on the selected worktable sockets and sends tip rack data for each socket to
 * the CoreEngine service. CreateLocalCommands binds the confirm-all and calibrate commands to
 * their execute and can-execute handlers. Confirm-all sets IsLoaded on the tip chute, tip rack,
 * adapter tubes and plates of selected sockets, with SelectConfirmAllForPlates handling the
 * plates. UpdateTipRacksToCoreEngine copies the first tip rack of each socket into a shared model
 * object, sends it through the proxy, and closes the connection after each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using SocketName = DraviTec.Common.ObjectModel.Worktable.SocketName;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        #region private functions
        private void CreateLocalCommands()
        {
            // Each command pairs an execute handler with a can-execute check, so the command is
            // enabled only while its check returns true.
            ConfirmAllCommand = new RalsatraCommand(this, OnConfirmAllCommandExecute, OnConfirmAllCommandCanExecute);
            CalibrateLabwareCommand = new RalsatraCommand(this, OnCalibrateLabwareExecute, OnCalibrateLabwareCanExecute);
        }

        /// <summary>
        /// Enabled when there is no worktable, or when every socket that holds a tip rack, a tip
        /// chute or adapter tubes has a ChequeLogRecordTO. For example, one socket with two tubes
        /// and no record makes this return false.
        /// </summary>
        private bool OnConfirmAllCommandCanExecute(EmptyCommandArgument argument)
        {
            if (Worktable != null)
            {
                if (Worktable.Sockets.Where(x => ((x.TipRackTO != null && x.TipRackTO.Count > 0) || (x.TipChuteTO != null && x.TipChuteTO.Count > 0) || (x.AdapterTO != null && x.AdapterTO.Tubes.Count > 0)) && (x.ChequeLogRecordTO == null)).Any())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Executed when cmd btn is clicked.
        /// </summary>
        /// <param name="argument"></param>
        private void OnConfirmAllCommandExecute(EmptyCommandArgument argument)
        {
            // Every socket is walked and logged, but only sockets with IsSelected set have their
            // labware changed.
            foreach (var socket in (IEnumerable<SocketTO>)_sockets)
            {
                if (socket.TipChuteTO != null && socket.TipChuteTO.Count > 0 && socket.IsSelected)
                {
                    // For tip chutes and tip racks, only the first entry is marked loaded; for
                    // adapters, every tube is.
                    socket.TipChuteTO.FirstOrDefault().IsLoaded = true;
                }
                if (socket.TipRackTO != null && socket.TipRackTO.Count > 0 && socket.IsSelected)
                {
                    socket.TipRackTO.FirstOrDefault().IsLoaded = true;
                }
                if (socket.AdapterTO != null && socket.AdapterTO.Tubes.Count > 0 && socket.IsSelected)
                {
                    socket.AdapterTO.Tubes.ToList().ForEach(t => { t.IsLoaded = true; });
                }
                // First() requires each socket to have at least one name.
                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Trace, new RalsatraMessage(LogMessages.MessageKeys.ConfirmAllForSocketStarted, new object[] { socket.SocketName.First() }));
                SelectConfirmAllForPlates(socket);
                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Trace, new RalsatraMessage(LogMessages.MessageKeys.ConfirmAllForSocketCompleted, new object[] { socket.SocketName.First() }));
            }
        }

        /// <summary>
        /// Plates held on an adapter are marked loaded; plates placed directly on the socket are
        /// marked only when the socket has no adapter.
        /// </summary>
        private static void SelectConfirmAllForPlates(SocketTO socket)
        {
            if (socket.AdapterTO != null && socket.AdapterTO.PlateTO != null && socket.AdapterTO.PlateTO.Count > 0 && socket.IsSelected)
            {
                socket.AdapterTO.PlateTO.ToList().ForEach(t => { t.IsLoaded = true; });
            }

            if (socket.PlateTO != null && socket.PlateTO.Count > 0 && socket.AdapterTO == null && socket.IsSelected)
            {
                socket.PlateTO.ToList().ForEach(t => { t.IsLoaded = true; });
            }
        }

        /// <summary>
        /// Disabled only when the selected socket's first name is PorA. With no worktable or no
        /// selected socket, calibration stays enabled.
        /// </summary>
        private bool OnCalibrateLabwareCanExecute(EmptyCommandArgument argument)
        {
            if (Worktable != null && Worktable.SelectedSocket != null && Worktable.SelectedSocket.SocketName.FirstOrDefault() == SocketName.PorA)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calls CoreEngine to update the TipRacks
        /// </summary>
        private void UpdateTipRacksToCoreEngine()
        {
            // The same socket and tipRack instances are filled again on each pass, so every field
            // is overwritten before each send.
            var socket = new DraviTec.Common.ObjectModel.Worktable.WorktableSocket();
            var tipRack = new DraviTec.Common.ObjectModel.Worktable.TipRack();

            // Sockets whose TipRackTO list is null or empty are skipped, so nothing is sent for
            // them.
            List<SocketTO> tipRacks = Worktable.Sockets.Where(x => x.TipRackTO != null && x.TipRackTO.Count > 0).ToList();

            foreach (SocketTO scTO in tipRacks)
            {
                tipRack.TipRackId = scTO.TipRackTO.FirstOrDefault().TipRackId;
                tipRack.TipId = scTO.TipRackTO.FirstOrDefault().TipId;
                tipRack.Name = scTO.TipRackTO.FirstOrDefault().Name;
                tipRack.TipCapacity = scTO.TipRackTO.FirstOrDefault().Capacity;
                tipRack.RequiredTipCount = scTO.TipRackTO.FirstOrDefault().RequiredTipCount;
                tipRack.TipName = scTO.TipRackTO.FirstOrDefault().TipName;

                RalsatraObservableList<PositionTO> posTos = scTO.TipRackTO.FirstOrDefault().Positions;

                // The position list is cleared first so the positions of an earlier socket do not
                // stay on the reused tip rack.
                tipRack.PositionList.Clear();
                tipRack.PositionList.AddRange(posTos.Select(posTO => posTO.ToModel()));

                // The enum value is sent as its name string, for example SocketName.PorA becomes
                // "PorA".
                socket.SocketName = Enum.GetName(typeof(DraviTec.Common.ObjectModel.Worktable.SocketName), scTO.SocketName.FirstOrDefault());
                socket.SocketContent = tipRack;

                // The wait cursor is shown for one socket's call at a time and is disposed after
                // that call returns or fails.
                using (new WaitCursorBlock())
                {
                    try
                    {
                        GetProxy().UpdateWorkTableWithSocket(socket);
                    }
                    catch (EndpointNotFoundException endPointEx)
                    {
                        LogException(endPointEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineConnectionError, new object[] { _errorMsg }));
                    }
                    catch (CommunicationException communicationEx)
                    {
                        LogException(communicationEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineConnectionError, new object[] { _errorMsg }));
                    }
                    catch (TimeoutException timeoutEx)
                    {
                        LogException(timeoutEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngineConnectionError, new object[] { _errorMsg }));
                    }
                    finally
                    {
                        // The connection is closed after every socket, and _proxy is cleared so
                        // that the next GetProxy call gets a fresh proxy.
                        CloseConnection(GetProxy());
                        _proxy = null;
                    }
                }
            }
        }

        #endregion private functions
    }
}
