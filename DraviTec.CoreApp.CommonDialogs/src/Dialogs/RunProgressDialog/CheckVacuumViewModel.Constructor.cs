/*
 * Builds a CheckVacuumViewModel. The container, dispatcher and component dispatcher go to the
 * base, and the event aggregator and undo manager are kept in fields. Its well selection, marked
 * position list, warning text buffer and clogging dialog transfer object each start out new and
 * empty. Commands are created last, once all of these fields are set.
 */
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.CommonDialogs.Home.TransferObject;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.PlateControls;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.Common.ObjectModel.Interfaces;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Undo;
using DraviTec.CoreApp.Infrastructure.Undo.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    public partial class CheckVacuumViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckVacuumViewModel"/> class with what its members use.
        /// </summary>
        public CheckVacuumViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher, IEventAggregator eventAggregator, IUndoManager undoManager)
            : base(container, dispatcher, componentDispatcher)
        {
            this._eventAggregator = eventAggregator;
            // The undo manager is stored as given and is not checked here, so a null passed in
            // stays null.
            this._undoManager = undoManager;
            // Both selection collections start empty. With nothing chosen, _selectedWells.Count
            // and _markedPositions.Count are both 0.
            this._selectedWells = new List<WellPositionControl>();
            this._markedPositions = new RalsatraObservableList<MarkedPositionTO>();
            // The warning text starts as an empty StringBuilder, so text can be appended before
            // any message exists and its length starts at 0.
            this._warningMessage = new StringBuilder();
            // A new CloggingDialogTO is created per view model, so two instances never share the
            // same object.
            this._cloggingDialogTO = new CloggingDialogTO();
            // Runs after every assignment above, so the commands it creates find each field
            // already set.
            this.CreateLocalCommands();
        }
    }
}
