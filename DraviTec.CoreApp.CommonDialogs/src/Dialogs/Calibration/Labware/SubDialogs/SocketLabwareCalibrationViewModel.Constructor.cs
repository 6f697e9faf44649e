/*
 * Builds a SocketLabwareCalibrationViewModel. The Unity container goes to the base class and also
 * supplies the busy and error dialogs. The event aggregator is kept, the list of manual
 * calibration positions starts empty, and the local commands are created last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.ObjectModel;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Worktable;
using SystemColors = System.Windows.Media.Colors;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Position = DraviTec.Common.ObjectModel.Worktable.Position;
using Unity;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    public partial class SocketLabwareCalibrationViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SocketLabwareCalibrationViewModel"/> class with what its members use.
        /// </summary>
        public SocketLabwareCalibrationViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.eventAggregator = eventAggregator;
            // Both dialog view models are resolved once, at construction. If Unity cannot build
            // either one, Resolve throws here and no page is created.
            this.progressDialog = container.Resolve<IBusyDialogViewModel>();
            this.errorDialog = container.Resolve<IErrorDialogViewModel>();
            // Starts empty rather than null, so code that reads it before any positions are added
            // finds zero entries.
            this.manualCalibrationPosition = new List<string>();
            // Runs after every field above is set, so anything it reads from them at this point is
            // already assigned.
            this.CreateLocalCommands();
        }
    }
}
