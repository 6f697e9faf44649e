/*
 * Builds a LabwareViewModel. The Unity container goes to the base class, the event aggregator is
 * kept, and every collection the view model holds gets an empty starting instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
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
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.CoreApp.ObjectModel.DataType;
using Resources = DraviTec.CoreApp.CommonDialogs.Resources;
using Unity;

namespace DraviTec.CoreApp.CommonDialogs.Calibration.Labware
{
    public partial class LabwareViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LabwareViewModel"/> class with what its members use.
        /// </summary>
        public LabwareViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // Stored for the view model's other members; the constructor itself neither publishes
            // nor subscribes to anything.
            this.eventAggregator = eventAggregator;
            // Each collection starts empty rather than null, so code that reads it before any data
            // is loaded finds zero entries.
            this.tipRacks = new List<TipRack>();
            this.labwareList = new RalsatraObservableList<LabwareTO>();
            // This list and calibrationWorkList have the element types that
            // IWorkListManagerViewModel.ShowDialog takes for its work table and work list
            // arguments.
            this.calibrationWorktableTo = new RalsatraObservableList<CalibrationWorkTableTO>();
            this.calibrationWorkList = new List<CalibrationWorkList>();
            this.calibratedHistoryData = new RalsatraObservableList<CalibrationHistory>();
        }
    }
}
