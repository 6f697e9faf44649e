/*
 * Declares the wizard's per-instance state for the experiment's status, its file, and the
 * page-validity, unsaved, saved and stop flags. The properties built on these fields read and
 * write them. Every field but the image state starts at its type default: false, null, or the zero
 * value of ExperimentStatus. The image state starts at the edit-mode icon.
 */
namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Microsoft.Practices.Composite.Presentation.Commands;
    using Microsoft.Practices.Composite.Presentation.Regions;
    using Microsoft.Practices.Composite.Regions;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using Ralsatra.ApplicationFramework.Foundation;
    using Ralsatra.ApplicationFramework.Foundation.Composite;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.Events;
    using Ralsatra.ApplicationFramework.Presentation.Undo;

    /// <summary>
    /// The backing fields of the properties in ExperimentWizardViewModel.StateAndNavigation.cs, which no piece declares.
    /// </summary>
    public partial class ExperimentWizardViewModel
    {
        /// <summary>
        /// Starts false, so the pages count as not valid until this is set.
        /// </summary>
        private bool _arePagesValid;
        /// <summary>
        /// No initializer, so it starts at the zero value of ExperimentStatus.
        /// </summary>
        private ExperimentStatus _experimentStatus;
        /// <summary>
        /// _fileName and _filePath start null, not empty, until assigned.
        /// </summary>
        private string _fileName;
        private string _filePath;
        /// <summary>
        /// Starts false, so a freshly built wizard has no unsaved changes recorded.
        /// </summary>
        private bool _hasUnsavedChanges;
        // A new experiment is in edit mode; a load, a run or a stop sets the other modes.
        private Uri _imageState = QIACubeHTIcons.ExperimentInEditMode;
        private bool _isSaved;
        /// <summary>
        /// Starts false, so stopping is not enabled until something sets this flag.
        /// </summary>
        private bool _isStopEnabled;
    }
}
