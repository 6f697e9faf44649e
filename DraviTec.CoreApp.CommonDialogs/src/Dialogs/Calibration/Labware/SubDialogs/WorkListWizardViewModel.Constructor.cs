/*
 * Builds a WorkListWizardViewModel from the Unity container and event aggregator it is given. The
 * base receives the container, and the tip refill page and the busy dialog are resolved from it.
 * Four collections start out empty. Command creation runs last, once every field is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    public partial class WorkListWizardViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkListWizardViewModel"/> class with what its members use.
        /// </summary>
        public WorkListWizardViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this._eventAggregator = eventAggregator;
            // The container decides which implementation and lifetime this page has, so a shared
            // registration would give this wizard an instance other resolvers also hold.
            this._tipAdapterCalibrationViewModel = container.Resolve<IRefillTipsViewModel>();
            // Both per-socket page lists start empty rather than null, so reading them before any
            // page is added yields zero entries.
            this._socketLabFwarePipettorCalibrationViewModels = new RalsatraObservableList<ISocketLabwareCalibrationForZAxisViewModel>();
            this._socketLabwareCalibrationViewModels = new RalsatraObservableList<ISocketLabwareCalibrationViewModel>();
            this._busyDialogViewModel = container.Resolve<IBusyDialogViewModel>();
            // The completed entries start empty; with nothing recorded, a count of these lists is
            // 0.
            this._spotSocketCalibrationWorkTableTOsCompleted = new RalsatraObservableList<CalibrationWorkTableTO>();
            this._socketLabelwareCalibrationWorkTableTOsCompleted = new RalsatraObservableList<CalibrationWorkTableTO>();
            // Must stay after the assignments above so that the commands it creates find every
            // field already set.
            this.CreateLocalCommands();
        }
    }
}
