/*
 * Reads the worktable setup that the core engine recorded for its last run and turns it into data
 * the caller can use. Both methods fetch it through SelectedCoreEngineProxy and keep only the
 * occupied sockets, storing them in controller fields shared across the partial class.
 * GetPreviousRunWorkTableSetup also copies one tip rack's positions into the given transfer object
 * and counts its tips. Connection, communication and timeout failures are logged rather than
 * thrown, and each call then closes the proxy connection and clears _traceabilityProxy.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.Common.Infrastructure;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
    using Ralsatra.ApplicationFramework.Internationalization;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Controls.TransferObject;
    using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;

    #endregion

    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        /// <summary>
        /// Fills the first TipRackTO of tipRackSocketTO from the matching occupied tip-rack socket
        /// and returns it; if the engine call fails, that object comes back unchanged.
        /// </summary>
        public TipRackTO GetPreviousRunWorkTableSetup(SocketTO tipRackSocketTO)
        {
            try
            {
                WorktableSetup workTableSetup = new WorktableSetup();
                workTableSetup = this.SelectedCoreEngineProxy.GetWorktableSetupFromLastRun();
                // Only sockets with IsAvailable false, meaning they hold content, are kept,
                // replacing any earlier _previousRunSockets.
                this._previousRunSockets = workTableSetup.GetAllSockets().Where(p => p.IsAvailable == false).ToList<WorktableSocket>();
                foreach (WorktableSocket socket in _previousRunSockets)
                {
                    // The type test is an exact match, so subclasses of TipRack are skipped; the
                    // name is compared with the first element of SocketName, converted to text.
                    if (socket.SocketContent.GetType() == typeof(TipRack) && socket.SocketName == tipRackSocketTO.SocketName.FirstOrDefault().ToString())
                    {
                        List<Position> availablePositions = (socket.SocketContent as TipRack).PositionList;
                        _iterator = 0;
                        // A rack with no tips left skips the copy, so its transfer object keeps
                        // its old positions and AvailableTipCount becomes 0.
                        if (!availablePositions.All(p => p.IsTipAvailable == false))
                        {
                            this._availableTipRackSockets.Add(socket);
                            _iterator = 0;
                            if (socket != null)
                            {
                                // Clearing first stops positions from an earlier call from piling
                                // up.
                                tipRackSocketTO.TipRackTO.FirstOrDefault().Positions.Clear();
                                foreach (Position position in ((TipRack)socket.SocketContent).PositionList)
                                {
                                    if (position.IsTipAvailable)
                                    {
                                        _iterator += 1;
                                    }

                                    // Every position is copied whether or not it has a tip, but
                                    // only tipped ones are counted, so 96 positions with 10 tips
                                    // give 96 entries and a count of 10.
                                    tipRackSocketTO.TipRackTO.FirstOrDefault().Positions.Add(new PositionTO()
                                    {
                                        IsTipAvailable = position.IsTipAvailable,
                                        Label = position.Label,
                                        PositionX = position.PosX,
                                        PositionY = position.PosY,
                                        Column = position.Column,
                                        Row = position.Row,
                                    });
                                }
                            }
                        }

                        // _iterator is a field and is reset for each matching socket, so this
                        // count belongs to the current socket only.
                        tipRackSocketTO.TipRackTO.FirstOrDefault().AvailableTipCount = _iterator;
                    }
                }
            }
            catch (EndpointNotFoundException e)
            {
                // Logging instead of rethrowing lets callers still get a result when the engine is
                // unreachable.
                this.LogException(e, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException e)
            {
                this.LogException(e, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException e)
            {
                this.LogException(e, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // Runs on success and failure alike, so the connection is closed after every call.
                this.CloseConnection(this.SelectedCoreEngineProxy);
                this._traceabilityProxy = null;
            }

            return tipRackSocketTO.TipRackTO.FirstOrDefault();
        }

        /// <summary>
        /// Update the current working worktable set up
        /// </summary>
        /// <returns>list of updated worktable socket</returns>
        public List<WorktableSocket> UpdateWorkTableSetup()
        {
            try
            {
                WorktableSetup workTableSetup = new WorktableSetup();
                workTableSetup = this.SelectedCoreEngineProxy.GetWorktableSetupFromLastRun();
                // If the engine call throws, this assignment is skipped and the method returns
                // whatever _updatedWorkTableSockets held before.
                this._updatedWorkTableSockets = workTableSetup.GetAllSockets().Where(p => p.IsAvailable == false).ToList<WorktableSocket>();
            }
            catch (EndpointNotFoundException e)
            {
                this.LogException(e, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException e)
            {
                this.LogException(e, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException e)
            {
                this.LogException(e, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                this.CloseConnection(this.SelectedCoreEngineProxy);
                this._traceabilityProxy = null;
            }

            return _updatedWorkTableSockets;
        }
    }
}
