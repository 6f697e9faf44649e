/*
 * Declares the backing fields that the run state piece's properties read and write, plus one alias
 * for the run's task list. Every field holds its type's default until a property sets it: the two
 * counts start at zero, the flags at false, and the rest at their types' defaults.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using DraviTec.CoreApp.Infrastructure.ReportGeneration;
    using BrokerInterface;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Controls;
    using DraviTec.CoreApp.Controls.PlateControls;
    using DraviTec.CoreApp.Controls.Resources;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Resources;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Internationalization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.ServiceModel;
    using DataSetError = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys;

    /// <summary>
    /// The backing fields of the properties in RunViewModel.RunState.cs, which no piece declares.
    /// </summary>
    public partial class RunViewModel
    {
        /// <summary>
        /// Starts at zero, like _rowShapesOutput below, until a property sets it.
        /// </summary>
        private int _colShapesOutput;
        /// <summary>
        /// Also read and written through _overAllProgressValueChanged in the members piece, so both
        /// names change this one flag.
        /// </summary>
        private bool _displayCleaningConfirmation;
        private bool _isEnabled;
        private bool _isInitialized;
        private bool _isResumeVisible;
        private bool _isRunCompletedVisible;
        private bool _isRunFinished;
        private bool _isVacuumOn;
        private PlateControlForReports _plateControlForReports;
        private WellTargetSummaryTO _reportOutput;
        private int _rowShapesOutput;
        private RunTasksAndResults _runTasksAndResults;
        private ReportType _selectedReportType;

        /// <summary>
        /// The tasks of the run (RunViewModel.cs's task list).
        /// </summary>
        private List<Task> _taskList
        {
            // Returns taskList, the list built in the constructor, not tskLst, so adding through
            // this name adds to that list.
            get { return this.taskList; }
        }
    }
}
