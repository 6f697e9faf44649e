namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection
{
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows;
    using Common.Infrastructure;
    using Common.ObjectModel.Instrument;
    using Common.ObjectModel.Worktable;
    using Comparer;
    using CoreApp.Infrastructure.Events;
    using CoreApp.Infrastructure.Utility;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Resources;
    using static Resources.ErrorMessages;
    using TransferObjects;

    /// <summary>
    /// The labware proxy of the properties in PlateSelectionViewModel.Plates.cs and .Labware.cs, held in the
    /// proxy field that the pieces also clear under other names once they have closed it.
    /// </summary>
    public partial class PlateSelectionViewModel
    {
        private ICoreEngineLabwareManagementProxy instrumentConfigurationProxy
        {
            get { return this.proxy; }
            set { this.proxy = value; }
        }
    }
}
