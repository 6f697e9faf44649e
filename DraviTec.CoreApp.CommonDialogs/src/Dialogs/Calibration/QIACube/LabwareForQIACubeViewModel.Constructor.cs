/*
 * Builds a LabwareForQIACubeViewModel with its event aggregator and the instrument type from the
 * application settings. Its history, work table, work list, plate, tube and labware collections
 * all start empty. It then fills Sockets with one SocketTO for each of seven fixed socket names
 * and wraps that list in a WorkTableTO. Commands are created only after the worktable exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.DataType;
using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    public partial class LabwareForQIACubeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LabwareForQIACubeViewModel"/> class with what its members use.
        /// </summary>
        public LabwareForQIACubeViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.eventAggregator = eventAggregator;
            // ConfigurationManager.AppSettings returns null for a key the configuration file
            // lacks, so instrumentType is null when "InstrumentType" is not set.
            this.instrumentType = System.Configuration.ConfigurationManager.AppSettings["InstrumentType"];
            this.calibratedHistoryData = new RalsatraObservableList<CalibrationHistory>();
            this.calibrationWorkTableTO = new RalsatraObservableList<CalibrationWorkTableTO>();
            this.calibrationWorkListCollection = new List<CalibrationWorkList>();
            this.plates = new List<Plate>();
            this.tubes = new List<Tube>();
            this.labwareTO = new RalsatraObservableList<LabwareTO>();
            // The labware sockets of the library (the tip rack sockets A1 and A2 are the tip rack page's),
            // one SocketTO each, shared by the page's Sockets and its WorktableTO.
            this.Sockets = new RalsatraObservableList<SocketTO>();
            // The array fixes both the set and the order of sockets. For example, Sockets[0] is
            // B1, Sockets[5] is M1 and Sockets[6] is R1, and no name is repeated.
            foreach (SocketName socketName in new[] { SocketName.B1, SocketName.B2, SocketName.B3, SocketName.C1, SocketName.C2, SocketName.M1, SocketName.R1 })
            {
                // Each name gets a new SocketTO, so no two entries share an instance. SocketName
                // is a collection, and after this step each socket holds exactly one name in it.
                SocketTO socket = new SocketTO();
                socket.SocketName.Add(socketName);
                this.Sockets.Add(socket);
            }

            // Built after the loop, so the WorkTableTO receives the list with all seven sockets
            // already added rather than an empty one.
            this.WorktableTO = new WorkTableTO(this.Sockets);
            // Runs after WorktableTO is set, so the commands it creates can rely on the sockets
            // and worktable existing.
            this.CreateLocalCommands();
        }
    }
}
