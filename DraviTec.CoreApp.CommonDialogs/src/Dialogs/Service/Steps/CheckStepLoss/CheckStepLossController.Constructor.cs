/*
 * Builds a CheckStepLossController. The base constructor takes the event aggregator, logger and
 * container, and the rest stores the core engine status check, system check and audit trail
 * logging services. It then resolves a busy dialog view model and finally configures the
 * workflow's state machine.
 */
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.Plugin;
using Stateless;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Management;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
    public partial class CheckStepLossController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckStepLossController"/> class with what its members use.
        /// </summary>
        public CheckStepLossController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container, ICoreEngineStatusCheckService coreEngineStatusCheckService, ISystemCheckService systemCheckService, ILogAuditTrailMessageForSystemTestService logAuditTrailMessageForSystemTestService)
            : base(eventAggregator, logger, container)
        {
            // The services are stored as given; the constructor does not check them for null.
            this.coreEngineStatusCheckService = coreEngineStatusCheckService;
            this.systemCheckService = systemCheckService;
            // Taken from the container argument at construction and kept in a field; whether the
            // instance is shared depends on the container's registration for IBusyDialogViewModel.
            this.busyDialog = container.Resolve<IBusyDialogViewModel>();
            this.logAuditTrailMessageForSystemTestService = logAuditTrailMessageForSystemTestService;
            // Runs only after all four fields are assigned, so nothing in the state machine setup
            // can see them unset.
            this.InitializeStateMachine();
        }
    }
}
