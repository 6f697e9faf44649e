/*
 * Builds report data about the run: which output positions hold no sample, and a summary record
 * for a worktable socket. Two helpers find the unused positions. They use the output plate file
 * when one exists and fall back to the assay's blocked samples otherwise. One helper formats the
 * positions into a string and the other returns the raw labels. Both read the shared
 * QIACubeHTAssay state and skip the lookup when the local development flag is set. A third method
 * turns a socket into a WorktableInformationTO holding its name, what it carries and a localized
 * description.
 */
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Microsoft.Reporting.WinForms;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.ReportTO;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Timers;
using System.Windows.Controls;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTCorePlugins.ObjectModel;
using System.Xml.Serialization;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Private Members(alphabetic order, object name order)

        #region Private Methods(alphabetic order, by CRUD flow)
        /// <summary>
        /// Returns the unused positions as one formatted string. When the local development flag is
        /// set, the list stays null and that null is what reaches GetFormattedPositions at the end.
        /// </summary>
        private string PositionsNotUsed()
        {
            List<string> emptyPositionList = null;
            if (QIACubeHT.ObjectModel.Utility.CheckLocalDevelopmentFlag())
            {

            }
            else
            {
                emptyPositionList = new List<string>();
                if (QIACubeHTAssay.OutputPlateDetails.PlateFile != null)
                {
                    // The plate file takes precedence, and blocked samples are ignored even if
                    // some exist. For example, positions A1 (Sample), A2 and A3 (any other content
                    // type) yield ["A2", "A3"].
                    emptyPositionList = QIACubeHTAssay.OutputPlateDetails.PlateFile.PlateContent.Positions.Where(p1 => p1.ContentType != PositionContentType.Sample).Select(p2 => p2.Label).ToList();
                }
                else if (QIACubeHTAssay.QGAssay.BlockedSampleList.Count > 0)
                {
                    // Without a plate file, the positions of blocked samples count as unused. This
                    // branch returns early, with the same result as falling through to the final
                    // return.
                    emptyPositionList = QIACubeHTAssay.QGAssay.BlockedSampleList.Select(s1 => s1.Position.Label).ToList();
                    return GetFormattedPositions(emptyPositionList);
                }
                else
                {
                    // Neither source applies, so an empty string is returned without calling
                    // GetFormattedPositions.
                    return string.Empty;
                }
            }

            return GetFormattedPositions(emptyPositionList);
        }

        /// <summary>
        /// Uses the same selection as PositionsNotUsed but returns the raw labels for reports.
        /// Callers get null under the local development flag and an empty list when there is
        /// neither a plate file nor a blocked sample, so they must handle both.
        /// </summary>
        private List<string> PositionsNotUsedForReports()
        {
            List<string> emptyPositionList = null;

            if (QIACubeHT.ObjectModel.Utility.CheckLocalDevelopmentFlag())
            {
            }
            else
            {
                emptyPositionList = new List<string>();
                if (QIACubeHTAssay.OutputPlateDetails.PlateFile != null)
                {
                    emptyPositionList = QIACubeHTAssay.OutputPlateDetails.PlateFile.PlateContent.Positions.Where(p1 => p1.ContentType != PositionContentType.Sample).Select(p2 => p2.Label).ToList();
                }

                else if (QIACubeHTAssay.QGAssay.BlockedSampleList.Count > 0)
                {
                    emptyPositionList = QIACubeHTAssay.QGAssay.BlockedSampleList.Select(s1 => s1.Position.Label).ToList();
                }
            }

            return emptyPositionList;
        }

#pragma warning disable CA1806 // Do not ignore method results
        /// <summary>
        /// Builds the transfer object for one socket. Position is always the socket name. The
        /// branches are tried in order and the first match wins. A TipRack is recognized by its
        /// exact runtime type before the socket type is checked, so a type derived from TipRack
        /// falls through to the socket-type checks. A socket whose content matches no branch gets
        /// only Position set.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.String.TrimEnd(System.Char[])", Justification = "required to fill worktable information")]
        private WorktableInformationTO FillWorktableInformationTO(WorktableSocket socket)
        {
            WorktableInformationTO to = new WorktableInformationTO();
            to.Position = socket.SocketName;

            if (socket.SocketContent != null)
            {
                // Tiprack
                if (socket.SocketContent.GetType() == typeof(TipRack))
                {
                    TipRack tiprack = socket.SocketContent as TipRack;
                    to.TypeInformation = tiprack.Name;
                    to.Description = Messages.Label_1000RackSingleTip;
                }
                // Linear Pickup Adapter with a plate
                else if (socket.SocketType == Common.ObjectModel.Worktable.SocketType.WashStationLinearPickup)
                {
                    Adapter adapter = socket.SocketContent as Adapter;
                    // On the linear pickup, the content may be an adapter carrying a plate or the
                    // plate itself. string.Join over a single name returns that name unchanged.
                    if (adapter != null) // I know this is odd, but our design requires us to have a plate container on top of an adapter, hence we need to check whether this is really an adapter or a direct plate
                    {
                        to.TypeInformation = string.Join(InterfaceConstants.Prefix_Space, ((Plate)adapter.Plate).Name);
                    }
                    else
                    {
                        Plate plate = socket.SocketContent as Plate;
                        to.TypeInformation = string.Join(InterfaceConstants.Prefix_Space, plate.Name);
                    }
                    to.Description = Messages.Label_LinearPickupPlate;
                }
                // Tube Adapter
                else if (socket.SocketType == Common.ObjectModel.Worktable.SocketType.EppendorfTubesAdapter)
                {
                    Adapter adapter = socket.SocketContent as Adapter;

                    // Each liquid type adds one segment made of the count, the separator, and the
                    // type followed by Label_Tube. Segments are appended with nothing between
                    // them, so three tubes of one type and two of another give two back-to-back
                    // segments.
                    foreach (var tubeGroup in adapter.Tubes.Select(x => x as Tube).GroupBy(x => x.LiquidType))
                    {
                        to.Description += string.Join(InterfaceConstants.Prefix_Space,
                            tubeGroup.ToList().Count(), tubeGroup.Key + InterfaceConstants.Label_Tube); // NOTE: we use this naming convention so the string can be parsed easily later
                    }
                    // TrimEnd treats Label_Tube as a set of characters and strips any trailing run
                    // of them. Description is then replaced by the adapter label, so the tube
                    // summary survives only in TypeInformation.
                    to.TypeInformation = to.Description.TrimEnd(InterfaceConstants.Label_Tube.ToCharArray()); // remove the world tube
                    to.Description = Messages.Label_TubeAdpater;
                }
                // Generic Plate Container
                else if (socket.SocketType == Common.ObjectModel.Worktable.SocketType.PlateContainer0)
                {
                    // The plate name on an adapter is preferred, with the adapter's own name as
                    // fallback. A plate placed directly on the socket overrides both. If the
                    // content is neither an adapter nor a plate, TypeInformation is left unset.
                    Adapter adapter = socket.SocketContent as Adapter;
                    if (adapter != null) // I know this is odd, but our design requires us to have a plate container on top of an adapter, hence we need to check whether this is really an adapter or a direct plate
                    {
                        Plate plate = adapter.Plate as Plate;
                        if (plate != null)
                        {
                            to.TypeInformation = plate.Name;
                        }
                        else
                        {
                            to.TypeInformation = adapter.Name;
                        }
                    }

                    Plate contentPlate = socket.SocketContent as Plate;
                    if (contentPlate != null)
                    {
                        to.TypeInformation = contentPlate.Name;
                    }
                    to.Description = Messages.Label_Position1;
                }
                // Generic Plate Container
                else if (socket.SocketType == Common.ObjectModel.Worktable.SocketType.PlateContainer1)
                {
                    // Same resolution as the first plate container, differing only in the
                    // Label_Position2 description.
                    Adapter adapter = socket.SocketContent as Adapter;
                    if (adapter != null) // I know this is odd, but our design requires us to have a plate container on top of an adapter, hence we need to check whether this is really an adapter or a direct plate
                    {
                        Plate plate = adapter.Plate as Plate;
                        if (plate != null)
                        {
                            to.TypeInformation = plate.Name;
                        }
                        else
                        {
                            to.TypeInformation = adapter.Name;
                        }
                    }

                    Plate contentPlate = socket.SocketContent as Plate;
                    if (contentPlate != null)
                    {
                        to.TypeInformation = contentPlate.Name;
                    }
                    to.Description = Messages.Label_Position2;
                }
            }
            else
            {
                // An empty socket gets Label_Empty in both fields, so the report row is filled
                // rather than blank.
                to.TypeInformation = Messages.Label_Empty;
                to.Description = Messages.Label_Empty;
            }

            return to;
        }
#pragma warning restore CA1806 // Do not ignore method results
        #endregion
        #endregion
    }
}
