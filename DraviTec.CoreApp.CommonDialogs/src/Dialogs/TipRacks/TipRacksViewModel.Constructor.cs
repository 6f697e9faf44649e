/*
 * Sets up a tip racks view model: the base gets the dependency container, and the constructor
 * stores the event aggregator, starts an empty socket list and an empty map from socket name to
 * pipettor position view model, and resolves a busy dialog view model. Local commands are created
 * only after all of these fields are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.DataType;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.TipRacks
{
    public partial class TipRacksViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TipRacksViewModel"/> class with what its members use.
        /// </summary>
        public TipRacksViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.eventAggregator = eventAggregator;
            // The socket list starts empty, so the page shows no sockets until something fills it.
            this._sockets = new RalsatraObservableList<SocketTO>();
            // The busy dialog view model is resolved once, from the container passed in, and kept
            // for the life of this view model. If the container cannot resolve it, the constructor
            // throws.
            this.busyDialogViewModel = container.Resolve<IBusyDialogViewModel>();
            // The map starts empty. Being a Dictionary, it holds at most one pipettor position
            // view model per socket name.
            this.socketPipettorViewModelMap = new Dictionary<SocketName, IPipettorPositionViewModel>();
            // This runs last, so each field set above already holds its value when the commands
            // are created.
            this.CreateLocalCommands();
        }
    }
}
