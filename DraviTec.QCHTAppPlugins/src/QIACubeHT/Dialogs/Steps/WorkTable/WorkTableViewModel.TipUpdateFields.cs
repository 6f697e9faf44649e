namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ServiceModel;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Infrastructure;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;

    /// <summary>
    /// The backing fields of the properties in WorkTableViewModel.TipUpdates.cs, which no piece declares.
    /// </summary>
    public partial class WorkTableViewModel
    {
        private ICoreEngineCalibrationProxy _coreEngineCalibrationProxy;
        private ICoreEngineLabwareManagementProxy _coreEngineLabwareManagementProxy;
        private ICoreEngineRunControlProxy _coreEngineRunControlProxy;

        /// <summary>
        /// The plate of the selected socket's adapter, whose height calibration flags the
        /// calibration work table takes over.
        /// </summary>
        private Plate adapterPlate;

        /// <summary>
        /// The tip rack rebuilt with the changed tip positions, sent to the core engine instead of
        /// the loaded rack.
        /// </summary>
        private TipRack _refreshTipRack;

        /// <summary>
        /// The text given to the core engine connection error.
        /// </summary>
        private string IoConnectivityMessage;

        /// <summary>
        /// The run configuration the worktable page saves: the page's run configuration.
        /// </summary>
        private RunConfiguration worktableSettings
        {
            get { return this.runConfiguration; }
        }
    }
}
