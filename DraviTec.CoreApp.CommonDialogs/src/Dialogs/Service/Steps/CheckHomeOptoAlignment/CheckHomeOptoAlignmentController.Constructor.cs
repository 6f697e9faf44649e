/*
 * Builds a CheckHomeOptoAlignmentController from its services. The base constructor receives the
 * event aggregator, logger and container, and this part keeps the status check, system check and
 * audit trail services in fields. It then resolves a busy dialog view model from the container and
 * sets the system test name to the CheckHomeOptoAlignment constant. Only after that does it
 * configure the workflow's state machine.
 */
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Constants;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Stateless;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Microsoft.Practices.Composite.Events;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    public partial class CheckHomeOptoAlignmentController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckHomeOptoAlignmentController"/> class with what its members use.
        /// </summary>
        public CheckHomeOptoAlignmentController(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container, ICoreEngineStatusCheckService coreEngineStatusCheckService, ISystemCheckService systemCheckService, ILogAuditTrailMessageForSystemTestService logAuditTrail)
            : base(eventAggregator, logger, container)
        {
            this.m_CoreEngineStatusCheckService = coreEngineStatusCheckService;
            this.m_SystemCheckService = systemCheckService;
            this.m_LogAuditTrail = logAuditTrail;
            // Resolved once here and held for the controller's lifetime; whether it is a new or a
            // shared instance depends on how the container registers IBusyDialogViewModel.
            this.m_BusyDialogView = container.Resolve<IBusyDialogViewModel>();
            this.m_SystemTestName = TestConstants.CheckHomeOptoAlignment;
            // Called last, after every field above is assigned, so the state machine is configured
            // on a fully built controller.
            this.InitializeStateMachine();
        }
    }
}
