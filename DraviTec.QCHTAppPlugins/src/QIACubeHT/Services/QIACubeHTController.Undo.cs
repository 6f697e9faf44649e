/*
 * Exposes the controller's experiment and run-view flags as plain read/write properties backed by
 * private fields, and gives out its undo manager read-only; ActivateUndoManager makes that same
 * undo manager the data service's active one.
 */
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Microsoft.Practices.Unity.InterceptionExtension;
using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreApp.Infrastructure.Services;
using System.Runtime.ExceptionServices;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.Undo;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Foundation.Utility;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Public Properties Variables

        /// <summary>
        /// The setter only stores the value; no event or check runs when it changes.
        /// </summary>
        public bool IsActiveExperiment
        {
            get
            {
                return this._isActiveExperiment;
            }
            set
            {
                this._isActiveExperiment = value;
            }
        }

        public bool IsRunViewModelInitialized
        {
            get
            {

                return this._isRunViewModelInitialized;
            }
            set
            {
                this._isRunViewModelInitialized = value;
            }
        }

        /// <summary>
        /// There is no setter, so callers cannot replace the manager; they get the same instance
        /// that ActivateUndoManager passes to the data service.
        /// </summary>
        public IUndoManager UndoManager
        {
            get
            {
                return this._undoManager;
            }
        }
        #endregion
        #region Public Members


        /// <summary>
        /// The Tag attribute lets Unity interception policies that match on the "ServiceCall" tag
        /// wrap this method.
        /// </summary>
        [Tag("ServiceCall")]
        public void ActivateUndoManager()
        {
            // Overwrites any undo manager the data service held before, so the latest caller wins.
            this._dataService.ActiveUndoManager = this._undoManager;
        }
        #endregion

    }
}
