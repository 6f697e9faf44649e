/*
 * Declares four private backing fields in which the run start piece's properties store their
 * values. Each holds its type's default until a property sets it: _comment and _controller start
 * null, and _enabledPauseResume and _isPauseVisible start false.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Task = System.Threading.Tasks.Task;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Plugin;
    using DraviTec.CoreApp.ObjectModel.Settings;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
    using BrokerInterface;

    /// <summary>
    /// The backing fields of the properties in RunViewModel.RunStart.cs, which no piece declares.
    /// </summary>
    public partial class RunViewModel
    {
        /// <summary>
        /// Null, not an empty string, until a property assigns it.
        /// </summary>
        private string _comment;
        /// <summary>
        /// Null until a property of the run start piece assigns it.
        /// </summary>
        private IQIACubeHTController _controller;
        private bool _enabledPauseResume;
        /// <summary>
        /// Separate from _isResumeVisible in the run state piece, so each of the two flags is set
        /// on its own.
        /// </summary>
        private bool _isPauseVisible;
    }
}
