/*
 * Registers the configuration area's dialogs and services with a Unity container when the module
 * is initialized. Initialize calls one private method per dialog, and each maps a view interface
 * and a view-model interface to concrete classes, then calls InjectAssociatedViewType with the
 * concrete view-model and view pair. RegisterServices runs last and adds three container-wide
 * singletons. All of this goes into the container given to the constructor, so the module must be
 * constructed with that container before Initialize runs.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.AuditTrailLogging;
using Ralsatra.ApplicationFramework.Foundation.Composite;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.GalteLin.Services;
using DraviTec.CoreApp.Configuration.Dialogs;
using DraviTec.CoreApp.Configuration.Dialogs.Calibration;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareBrowser;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Adapter;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Plates;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Tubes;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.CoreApp.Configuration.Dialogs.Settings;
using DraviTec.CoreApp.Configuration.Dialogs.UserManagement;
using DraviTec.CoreApp.Configuration.Services;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.Common.ObjectModel.Worktable;

namespace DraviTec.CoreApp.Configuration
{
  /// <summary>
  /// Suppresses the class-coupling analysis warning, which this class would otherwise raise because
  /// it references the concrete types of every configuration dialog.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "For good maintainblility")]
  public class ConfigurationModule : IModule
  {
    /// <summary>
    /// Holds the container supplied at construction; every registration in this class goes into it,
    /// so the mapped types become resolvable from it.
    /// </summary>
    private readonly IUnityContainer _container;

    #region Constructors

    /// <summary>
    /// The container is stored without a null check, so a null container would only show up as an
    /// exception at the first registration inside Initialize.
    /// </summary>
    public ConfigurationModule(IUnityContainer container)
    {
      this._container = container;
    }

    #endregion

    #region IModule Members

    /// <summary>
    /// Initializes this ConfigurationModule.
    /// </summary>
    public void Initialize()
    {
      RegisterConfigurationEnvironmentTab();
      RegisterCalibration();
      RegisterLabwareManager();
      RegisterLabwareBrowser();
      RegisterAdapter();
      RegisterPlates();
      RegisterTubes();
      RegisterSettings();
      RegisterUserManager();

      // Services are registered after the dialogs. RegisterType only records mappings, so this
      // order does not change what is later resolved, but registering the same interface again
      // would replace the earlier mapping.
      RegisterServices();
    }

    /// <summary>
    /// Registers unity services
    /// </summary>
    private void RegisterServices()
    {
      //this container lives forever
      this._container.RegisterType<ISecurityConfiguration, SecurityConfiguration>(new ContainerControlledLifetimeManager());
      // ContainerControlledLifetimeManager gives one instance per container, created on the first
      // resolve and shared by every later resolve.
      this._container.RegisterType<IApplicationModeRepository, ApplicationModes>(new ContainerControlledLifetimeManager());
      this._container.RegisterType<IAuditTrailLogger, AuditTrailLogger>(new ContainerControlledLifetimeManager());
      
    }

    /// <summary>
    /// Register dialog IView to Interfaces.
    /// </summary>
    private void RegisterLabwareBrowser()
    {
      // Registrations without a lifetime manager are transient in Unity, so each resolve of these
      // interfaces builds a new object.
      this._container.RegisterType<ILabwareBrowserViewModel, LabwareBrowserViewModel>();
      this._container.RegisterType<ILabwareBrowserView, LabwareBrowserView>();
      this._container.InjectAssociatedViewType<LabwareBrowserViewModel, LabwareBrowserView>();
    }

    /// <summary>
    /// Register dialog IView to Interfaces.
    /// </summary>
    private void RegisterUserManager()
    {
      this._container.RegisterType<IUserManagerView, UserManagerView>();
      this._container.RegisterType<IUserManagerViewModel, UserManagerViewModel>();
      this._container.InjectAssociatedViewType<UserManagerViewModel, UserManagerView>();
    }

    /// <summary>
    /// Register dialog IView to Interfaces.
    /// </summary>
    private void RegisterSettings()
    {
      this._container.RegisterType<ISettingsView, SettingsView>();
      this._container.RegisterType<ISettingsViewModel, SettingsViewModel>();
      this._container.InjectAssociatedViewType<SettingsViewModel, SettingsView>();
    }

    /// <summary>
    /// Register dialog IView to Interfaces.
    /// </summary>
    private void RegisterLabwareManager()
    {
      // The labware manager sets up three view and view-model groups: the manager itself, its
      // filter options, and its filter results.
      this._container.RegisterType<ILabwareManagerView, LabwareManagerView>();
      this._container.RegisterType<ILabwareManagerViewModel, LabwareManagerViewModel>();
      this._container.InjectAssociatedViewType<LabwareManagerViewModel, LabwareManagerView>();

      this._container.RegisterType<ILabwareManagerFilterOptionsViewModel, LabwareManagerFilterOptionsViewModel>();
      this._container.RegisterType<ILabwareManagerFilterOptionsView, LabwareManagerFilterOptionsView>();
      this._container.InjectAssociatedViewType<LabwareManagerFilterOptionsViewModel, LabwareManagerFilterOptionsView>();
      // This is an open generic mapping: resolving ILabwareManagerFilterResultsViewModel<T> for
      // any T yields LabwareManagerFilterResultsViewModel<T>, so T = Plate gives
      // LabwareManagerFilterResultsViewModel<Plate>.
      this._container.RegisterType(typeof(ILabwareManagerFilterResultsViewModel<>), typeof(LabwareManagerFilterResultsViewModel<>));

      this._container.RegisterType<ILabwareManagerFilterResultsView, LabwareManagerFilterResultsView>();
      // Method type arguments must be closed types, so the shared results view is paired with each
      // labware kind separately (Adapter, Plate, Tube), and a new labware kind needs its own line.
      // The Adapter argument carries its namespace path so that it names the worktable type.
      this._container.InjectAssociatedViewType<LabwareManagerFilterResultsViewModel<Common.ObjectModel.Worktable.Adapter>, LabwareManagerFilterResultsView>();
      this._container.InjectAssociatedViewType<LabwareManagerFilterResultsViewModel<Plate>, LabwareManagerFilterResultsView>();
      this._container.InjectAssociatedViewType<LabwareManagerFilterResultsViewModel<Tube>, LabwareManagerFilterResultsView>();
    }

    /// <summary>
    /// Registers the IView to the Adapter interface.
    /// </summary>
    private void RegisterAdapter()
    {
      this._container.RegisterType<IAdapterView, AdapterView>();
      this._container.RegisterType<IAdapterViewModel, AdapterViewModel>();
      this._container.InjectAssociatedViewType<AdapterViewModel, AdapterView>();
    }

    /// <summary>
    /// Registers the IView to the Plates interface.
    /// </summary>
    private void RegisterPlates()
    {
      this._container.RegisterType<IPlatesView, PlatesView>();
      this._container.RegisterType<IPlatesViewModel, PlatesViewModel>();
      this._container.InjectAssociatedViewType<PlatesViewModel, PlatesView>();
    }

    /// <summary>
    /// Registers the IView to the Tubes interface.
    /// </summary>
    private void RegisterTubes()
    {
      this._container.RegisterType<ITubesView, TubesView>();
      this._container.RegisterType<ITubesViewModel, TubesViewModel>();
      this._container.InjectAssociatedViewType<TubesViewModel, TubesView>();
    }

    /// <summary>
    /// Registers the calibration dialog to the IView interface.
    /// </summary>
    private void RegisterCalibration()
    {
      this._container.RegisterType<ICalibrationView, CalibrationView>();
      this._container.RegisterType<ICalibrationViewModel, CalibrationViewModel>();
      this._container.InjectAssociatedViewType<CalibrationViewModel, CalibrationView>();
    }

    /// <summary>
    /// Registers View to the IView interface
    /// </summary>
    private void RegisterConfigurationEnvironmentTab()
    {
      // This method runs first in Initialize and, like the other dialog methods, maps both
      // interfaces as transient before passing the concrete pair to InjectAssociatedViewType.
      this._container.RegisterType<IConfigurationEnvironmentTabView, ConfigurationEnvironmentTabView>();
      this._container.RegisterType<IConfigurationEnvironmentTabViewModel, ConfigurationEnvironmentTabViewModel>();
      this._container.InjectAssociatedViewType<ConfigurationEnvironmentTabViewModel, ConfigurationEnvironmentTabView>();
    }

    #endregion
  }
}
