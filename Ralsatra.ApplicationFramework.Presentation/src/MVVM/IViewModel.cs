using System;
using System.ComponentModel;
using Microsoft.Practices.Composite.Regions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// A view model with the life cycle Prepare, Activate, Deactivate, Release (and Dispose),
    /// driven by a state machine. Implemented by <see cref="ViewModelBase"/>.
    /// </summary>
    public interface IViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>The current life cycle state.</summary>
        ViewModelState State { get; }

        /// <summary>Creates the associated view; does not place it in a region.</summary>
        void Prepare(IRegionManager regionManager);

        /// <summary>Creates the associated view and adds it to the named region.</summary>
        void Prepare(IRegionManager regionManager, string regionName);

        /// <summary>Creates the associated view and adds it to the named region, optionally with its own region manager.</summary>
        void Prepare(IRegionManager regionManager, string regionName, bool createScopedRegion);

        /// <summary>Whether Prepare is permitted now.</summary>
        bool CanPrepare { get; }

        /// <summary>Activates the prepared view model.</summary>
        void Activate();

        /// <summary>Whether Activate is permitted now and the user may activate it.</summary>
        bool CanActivate { get; }

        /// <summary>Deactivates the active view model.</summary>
        void Deactivate();

        /// <summary>Whether Deactivate is permitted now.</summary>
        bool CanDeactivate { get; }

        /// <summary>Removes the view from its region and unwires it.</summary>
        void Release();

        /// <summary>Whether Release is permitted now.</summary>
        bool CanRelease { get; }

        /// <summary>Raised on every entry into a resting state.</summary>
        event EventHandler ViewModelStateChanged;

        /// <summary>The region manager of the view (scoped or external).</summary>
        IRegionManager ScopedRegionManager { get; }

        /// <summary>Raised whenever <see cref="ScopedRegionManager"/> is set during Prepare.</summary>
        event EventHandler ScopedRegionManagerChanged;

        /// <summary>Whether the current user may activate this view model.</summary>
        bool UserCanActivate { get; }

        /// <summary>Whether the state is Active.</summary>
        bool IsActive { get; }

        /// <summary>The display name.</summary>
        string DisplayName { get; set; }

        /// <summary>Returns the type of the view that Prepare creates; injected by the container.</summary>
        Func<Type> GetAssociatedViewType { get; set; }

        /// <summary>The associated view while prepared.</summary>
        IView View { get; set; }

        /// <summary>The context help command.</summary>
        RalsatraParameterCommand<HelpCommandParameter> HelpCommand { get; }

        /// <summary>Asks the view to push pending binding values to the view model.</summary>
        void FlushDataBinding();

        /// <summary>Raised by <see cref="FlushDataBinding"/>.</summary>
        event EventHandler ForceDataBindingSourceUpdate;

        /// <summary>Records a validation error reported by the view.</summary>
        void AddViewValidationError(ViewValidationError viewValidationError);

        /// <summary>Removes a validation error reported by the view.</summary>
        void RemoveViewValidationError(ViewValidationError viewValidationError);

        /// <summary>Called by the view when it is loaded the first time.</summary>
        void ViewLoaded();

        /// <summary>Raised when the view model asks the view to focus the control bound to a command.</summary>
        event EventHandler<FocusForBoundCommandRequestedEventArgs> FocusForBoundCommandRequested;

        /// <summary>Raised before deactivation so that the view commits pending edits.</summary>
        event EventHandler CommitPendingChangesRequested;

        /// <summary>Returns the logger of the view model.</summary>
        IRalsatraLoggerFacade GetLogger();
    }
}
