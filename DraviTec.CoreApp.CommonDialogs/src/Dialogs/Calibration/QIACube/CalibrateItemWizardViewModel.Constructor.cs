/*
 * Builds a CalibrateItemWizardViewModel from the Unity container and event aggregator. The base
 * gets the container, and the QIAcube tip refill page and busy dialog are resolved from it. The XY
 * page list, the Z page list and the list of XY-calibrated entries all start empty. Commands are
 * created last, after every field holds its value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube
{
    public partial class CalibrateItemWizardViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrateItemWizardViewModel"/> class with what its members use.
        /// </summary>
        public CalibrateItemWizardViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.eventAggregator = eventAggregator;
            // This resolves the QIAcube variant of the refill tips page, not the generic one, so
            // the container must have IRefillTipsForQIACubeViewModel registered or construction
            // fails.
            this.refillTipsViewModel = container.Resolve<IRefillTipsForQIACubeViewModel>();
            // The XY and Z page lists are separate and both start empty, so a page added to one
            // does not appear in the other.
            this.labwareXYCalibrationViewModels = new RalsatraObservableList<ILabwareXYCalibrationViewModel>();
            this.labwareZCalibrationViewModels = new RalsatraObservableList<ILabwareZCalibrationViewModel>();
            this.busyDialogViewModel = container.Resolve<IBusyDialogViewModel>();
            // Starts empty; before any entry is added, code that reads it sees no XY-calibrated
            // entries.
            this.xyCalibratedEntries = new RalsatraObservableList<CalibrationWorkTableTO>();
            // Kept last so the commands see every field assigned above.
            this.CreateLocalCommands();
        }
    }
}
