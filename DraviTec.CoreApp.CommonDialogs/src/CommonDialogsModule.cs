/*
 * Registers this module's dialogs, wizards, service tabs and helper services with a Unity
 * container so that other code can resolve them by interface. The container comes in through the
 * constructor. Initialize, the IModule entry point, then runs a chain of private registration
 * helpers, each writing into that one shared container field. Most dialogs get the same three
 * calls: a view-model interface mapping, a view interface mapping, and an InjectAssociatedViewType
 * call that receives the concrete view model and view types. Registrations without a lifetime
 * manager are transient, so each resolve builds a new object, while three services are kept as
 * container-wide singletons.
 */
using Microsoft.Practices.Composite.Modularity;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs;
using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance.SubDialogs;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp;
using System.Diagnostics.CodeAnalysis;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced;

using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration;
using DraviTec.CoreApp.CommonDialogs.Dialogs.TipRacks;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;

using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Tabs;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Settings;
using DraviTec.CoreApp.CommonDialogs.Dialogs.StartRunConfirmationDialog;

namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// The attribute silences the code-analysis warning about excessive class coupling, which this
    /// class triggers by naming a large number of view, view-model, controller and service types in
    /// one place.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "DV : Required")]
    public class CommonDialogsModule : IModule
    {
        /// <summary>
        /// Set once in the constructor and read by every registration helper, so all mappings land
        /// in this one container and are visible from it and from child containers created from it.
        /// </summary>
        private IUnityContainer container;

        #region Constructor

        /// <summary>
        /// Implements  CommonDialogsModule Constructor.
        /// </summary>
        /// <param name="container">Unity container object</param>
        public CommonDialogsModule(IUnityContainer container)
        {
            // Only the container is stored here; none of the mappings below exist until Initialize
            // has run, so anything resolving these interfaces has to run after the module is
            // initialized.
            this.container = container;
        }

        #endregion Constructor

        #region IModule Members

        /// <summary>
        /// Implements Initialize method
        /// </summary>
        public void Initialize()
        {
            // Registration only records type mappings, and Unity builds the objects later at
            // resolve time. The order of the helper calls therefore does not matter unless two of
            // them map the same interface. In that case the later unnamed registration replaces
            // the earlier one.
            RegisterViewsAndServices();
            // The printer dialog is registered after the main helper but into the same container,
            // so it is resolvable by the same consumers once Initialize returns.
            RegisterPrinterDialogView();
        }

        #endregion IModule Members

        /// <summary>
        /// Models register all the views with the container.
        /// </summary>
        private void RegisterViewsAndServices()
        {
            // Both progress dialog helpers also map the progress calculator service, so it is
            // registered twice during this call.
            RegisterRunProgressDialog();
            RegisterRunProgressWithClockDialog();
            // The first call maps the view-model interface to its concrete class, the second maps
            // the view interface to its concrete view, and the third hands the concrete pair to
            // InjectAssociatedViewType. Most dialogs below repeat this pattern. Removing an
            // interface mapping makes resolving that interface fail, because Unity cannot
            // construct an interface.
            this.container.RegisterType<IRunMessageDialogViewModel, Dialogs.RunMessageDialog.RunMessageDialogViewModel>();
            this.container.RegisterType<Dialogs.RunMessageDialog.IRunMessageDialogView, Dialogs.RunMessageDialog.RunMessageDialogView>();
            this.container.InjectAssociatedViewType<Dialogs.RunMessageDialog.RunMessageDialogViewModel, Dialogs.RunMessageDialog.RunMessageDialogView>();


            // The help dialog uses its own view-model and view interfaces, so resolving it never
            // yields the plain run message dialog registered just above.
            this.container.RegisterType<IRunMessageHelpDialogViewModel, Dialogs.RunMessageDialog.RunMessageHelpDialogViewModel>();
            this.container.RegisterType<Dialogs.RunMessageDialog.IRunMessageHelpDialogView, Dialogs.RunMessageDialog.RunMessageHelpDialogView>();
            this.container.InjectAssociatedViewType<Dialogs.RunMessageDialog.RunMessageHelpDialogViewModel, Dialogs.RunMessageDialog.RunMessageHelpDialogView>();

            // ContainerControlledLifetimeManager makes the container create one instance on the
            // first resolve and return that same instance on every later resolve. Any state held
            // in it is therefore shared by all consumers of this container.
            this.container.RegisterType<Home.Services.IUserExpDetails, Home.Services.UserExpDetails>(new ContainerControlledLifetimeManager());

            // Also a singleton, so every consumer of the system check service works with the same
            // instance and sees the same state.
            this.container.RegisterType<ISystemCheckService, SystemCheckService>(new ContainerControlledLifetimeManager());

            // A singleton, so the maintenance tasks already announced stay known for the session.
            this.container.RegisterType<IMaintenanceService, Services.MaintenanceService>(new ContainerControlledLifetimeManager());

            // These four step controllers have no lifetime manager, so each resolve gets a fresh
            // controller and no state carries over from one use to the next.
            this.container.RegisterType<Dialogs.Service.Steps.UVLamp.IUVLampController, Dialogs.Service.Steps.UVLamp.UVLampController>();
            this.container.RegisterType<Dialogs.Service.Steps.CyclePipettorHead.ICyclePipettorHeadController, Dialogs.Service.Steps.CyclePipettorHead.CyclePipettorHeadController>();
            this.container.RegisterType<Dialogs.Service.Steps.CheckStepLoss.ICheckStepLossController, Dialogs.Service.Steps.CheckStepLoss.CheckStepLossController>();
            this.container.RegisterType<Dialogs.Service.Steps.CheckHomeOptoAlignment.ICheckHomeOptoAlignmentController, Dialogs.Service.Steps.CheckHomeOptoAlignment.CheckHomeOptoAlignmentController>();

            // Each of these helpers registers its own dialog. The file dialog helper covers both
            // the save and the open dialog.
            RegisterCheckVacuumView();
            RegisterStartRunConfirmationDialog();
            RegisterFileDialog();
            RegisterFileOptionDialog();

            //Qiacube 
            this.container.RegisterType<Services.IJoystickMovementService, Services.JoystickMovementService>();

            // The this prefix on some calls and not others makes no difference; every helper is a
            // private instance method of this module and uses the same container field.
            this.RegisterTipRacksView();
            this.RegisterVolumeView();
            this.RegisterPipettorPosition();
            this.RegisterLabwareView();
            // The Z-axis socket calibration is registered before the XY-axis one. The two use
            // different interfaces, so swapping the calls would change nothing.
            this.RegisterSocketLabwareCalibrationForZAxis();
            this.RegisterSocketLabwareCalibrationForXYAxis();
            this.RegisterWorkListManagerView();
            this.RegisterWorkListWizard();
            this.RegisterRefillTipsView();
            this.RegisterCommonTipRackView();
            this.RegisterImportExportCalibOptions();
            RegisterCalibrateManager();
            RegisterLabwareWizard();
            RegisterTipSelection();
            RegisterRefillTips();
            RegisterLabwareXYCalibration();
            RegisterLabwareZCalibration();
            // The service tabs are registered before the advanced, maintenance and system test
            // steps. Unity reads mappings only at resolve time, so this order has no effect on
            // which types get built.
            RegisterServiceDialogs();
            RegisterLabware();
            RegisterAdvancedSteps();
            RegisterMaintenance();
            // This is the last helper in the chain, but like the others it only adds mappings and
            // resolves nothing.
            RegisterSystemTestSteps();
        }

        private void RegisterCheckVacuumView()
        {
            // Here the view is mapped before the view model, the reverse of most other helpers.
            // Because nothing is resolved during registration, the order inside the trio has no
            // effect.
            this.container.RegisterType<ICheckVacuumView, CheckVacuumView>();
            this.container.RegisterType<ICheckVacuumViewModel, CheckVacuumViewModel>();
            this.container.InjectAssociatedViewType<CheckVacuumViewModel, CheckVacuumView>();
        }
        private void RegisterPrinterDialogView()
        {
            // All three calls are transient registrations, so each resolve of the printer dialog
            // produces a new view and a new view model.
            this.container.RegisterType<IPrinterDialogView, PrinterDialogView>();
            this.container.RegisterType<IPrinterDialogViewModel, PrinterDialogViewModel>();
            this.container.InjectAssociatedViewType<PrinterDialogViewModel, PrinterDialogView>();
        }

        private void RegisterSystemTestSteps()
        {
            // Connection check
            this.container.RegisterType<IConnectionCheckPageViewModel, ConnectionCheckPageViewModel>();
            this.container.RegisterType<IConnectionCheckPageView, ConnectionCheckPageView>();
            this.container.InjectAssociatedViewType<ConnectionCheckPageViewModel, ConnectionCheckPageView>();
            // Unlike the page, the connection check controller is a plain transient mapping with
            // no associated view, and each resolve yields a new controller.
            this.container.RegisterType<IConnectionCheckController, ConnectionCheckController>();
            // Only the cycle pipettor head page is registered here. Its controller interface was
            // mapped separately in RegisterViewsAndServices, and the two mappings can be resolved
            // independently.
            this.container.RegisterType<ICyclePipettorHeadPageViewModel, CyclePipettorHeadPageViewModel>();
            this.container.RegisterType<ICyclePipettorHeadPageView, CyclePipettorHeadPageView>();
            this.container.InjectAssociatedViewType<CyclePipettorHeadPageViewModel, CyclePipettorHeadPageView>();
        }

        private void RegisterMaintenance()
        {
            // Regular Schedule Dialog.
            this.container.RegisterType<IRegularScheduleViewModel, RegularScheduleViewModel>();
            this.container.RegisterType<IRegularScheduleView, RegularScheduleView>();
            // The regular schedule and acknowledge task dialogs are separate trios with their own
            // interfaces, so each resolves on its own.
            this.container.InjectAssociatedViewType<RegularScheduleViewModel, RegularScheduleView>();

            // Acknowledge Task Dialog.
            this.container.RegisterType<IAcknowledgeServiceTaskViewModel, AcknowledgeServiceTaskViewModel>();
            this.container.RegisterType<IAcknowledgeServiceTaskView, AcknowledgeServiceTaskView>();
            this.container.InjectAssociatedViewType<AcknowledgeServiceTaskViewModel, AcknowledgeServiceTaskView>();

            // The HEPA filter controller is transient, unlike the singleton maintenance service
            // registered in RegisterViewsAndServices, so no controller state survives between
            // resolves.
            this.container.RegisterType<IHEPAFilterController, HEPAFilterController>();
        }

        /// <summary>
        /// Registers six dialog trios for movement, stress tests, general, axis movement,
        /// troubleshooting tests and test setup. Each has distinct interfaces, and a further dialog
        /// here would follow the same three calls.
        /// </summary>
        private void RegisterAdvancedSteps()
        {
            // Movement Dialog.
            this.container.RegisterType<IMovementViewModel, MovementViewModel>();
            this.container.RegisterType<IMovementView, MovementView>();
            this.container.InjectAssociatedViewType<MovementViewModel, MovementView>();

            // Stress Tests Dialog.
            this.container.RegisterType<IStressTestsViewModel, StressTestsViewModel>();
            this.container.RegisterType<IStressTestsView, StressTestsView>();
            this.container.InjectAssociatedViewType<StressTestsViewModel, StressTestsView>();

            // General Dialog.
            this.container.RegisterType<IGeneralViewModel, GeneralViewModel>();
            this.container.RegisterType<IGeneralView, GeneralView>();
            this.container.InjectAssociatedViewType<GeneralViewModel, GeneralView>();

            // Axis Movement Dialog.
            this.container.RegisterType<IAxisMovementViewModel, AxisMovementViewModel>();
            this.container.RegisterType<IAxisMovementView, AxisMovementView>();
            this.container.InjectAssociatedViewType<AxisMovementViewModel, AxisMovementView>();

            // Troubleshootings Tests Dialog.
            this.container.RegisterType<ITroubleshootingTestsViewModel, TroubleshootingTestsViewModel>();
            this.container.RegisterType<ITroubleshootingTestsView, TroubleshootingTestsView>();
            this.container.InjectAssociatedViewType<TroubleshootingTestsViewModel, TroubleshootingTestsView>();

            // Test Setup Dialog.
            this.container.RegisterType<ITestSetupViewModel, TestSetupViewModel>();
            this.container.RegisterType<ITestSetupView, TestSetupView>();
            this.container.InjectAssociatedViewType<TestSetupViewModel, TestSetupView>();
        }


        /// <summary>
        /// Registers the QIACube labware dialog under its own interfaces, kept apart from the
        /// calibration labware view registered in RegisterLabwareView.
        /// </summary>
        private void RegisterLabware()
        {
            this.container.RegisterType<ILabwareForQIACubeViewModel, LabwareForQIACubeViewModel>();
            this.container.RegisterType<ILabwareForQIACubeView, LabwareForQIACubeView>();
            this.container.InjectAssociatedViewType<LabwareForQIACubeViewModel, LabwareForQIACubeView>();
        }

        /// <summary>
        /// The Z calibration pair is registered separately from the XY pair in
        /// RegisterLabwareXYCalibration, so each can be resolved without the other.
        /// </summary>
        private void RegisterLabwareZCalibration()
        {
            this.container.RegisterType<ILabwareZCalibrationViewModel, LabwareZCalibrationViewModel>();
            this.container.RegisterType<ILabwareZCalibrationView, LabwareZCalibrationView>();
            this.container.InjectAssociatedViewType<LabwareZCalibrationViewModel, LabwareZCalibrationView>();
        }

        /// <summary>
        /// Registers six service tab trios: cleaning procedure, maintenance, system check, support
        /// package, audit trail and advanced. All of them are transient, so a newly resolved tab
        /// starts without state from an earlier one.
        /// </summary>
        private void RegisterServiceDialogs()
        {
            // CleaningProcedure (Maintenance procedure dialog)
            this.container.RegisterType<ICleaningProcedureTabViewModel, CleaningProcedureTabViewModel>();
            this.container.RegisterType<ICleaningProcedureTabView, CleaningProcedureTabView>();
            this.container.InjectAssociatedViewType<CleaningProcedureTabViewModel, CleaningProcedureTabView>();

            // Maintenance Service dialog.
            this.container.RegisterType<IMaintenanceTabViewModel, MaintenanceTabViewModel>();
            this.container.RegisterType<IMaintenanceTabView, MaintenanceTabView>();
            this.container.InjectAssociatedViewType<MaintenanceTabViewModel, MaintenanceTabView>();

            // System Check
            this.container.RegisterType<ISystemCheckTabViewModel, SystemCheckTabViewModel>();
            this.container.RegisterType<ISystemCheckTabView, SystemCheckTabView>();
            this.container.InjectAssociatedViewType<SystemCheckTabViewModel, SystemCheckTabView>();

            // Support Package
            this.container.RegisterType<ISupportPackageTabViewModel, SupportPackageTabViewModel>();
            this.container.RegisterType<ISupportPackageTabView, SupportPackageTabView>();
            this.container.InjectAssociatedViewType<SupportPackageTabViewModel, SupportPackageTabView>();

            // Audit Trail
            this.container.RegisterType<IAuditTrailTabViewModel, AuditTrailTabViewModel>();
            this.container.RegisterType<IAuditTrailTabView, AuditTrailTabView>();
            this.container.InjectAssociatedViewType<AuditTrailTabViewModel, AuditTrailTabView>();

            // Advanced
            this.container.RegisterType<IAdvancedTabViewModel, AdvancedTabViewModel>();
            this.container.RegisterType<IAdvancedTabView, AdvancedTabView>();
            this.container.InjectAssociatedViewType<AdvancedTabViewModel, AdvancedTabView>();
        }

        /// <summary>
        /// The XY calibration pair uses interfaces distinct from the Z pair and from the socket
        /// calibration helpers, so none of these registrations replaces another.
        /// </summary>
        private void RegisterLabwareXYCalibration()
        {
            this.container.RegisterType<ILabwareXYCalibrationViewModel, LabwareXYCalibrationViewModel>();
            this.container.RegisterType<ILabwareXYCalibrationView, LabwareXYCalibrationView>();
            this.container.InjectAssociatedViewType<LabwareXYCalibrationViewModel, LabwareXYCalibrationView>();
        }


        /// <summary>
        /// The calibrate item manager and the calibrate item wizard in the next helper are
        /// independent pairs; resolving one does not bring in the other through these
        /// registrations.
        /// </summary>
        private void RegisterCalibrateManager()
        {
            this.container.RegisterType<ICalibrateItemManagerViewModel, CalibrateItemManagerViewModel>();
            this.container.RegisterType<ICalibrateItemManagerView, CalibrateItemManagerView>();
            this.container.InjectAssociatedViewType<CalibrateItemManagerViewModel, CalibrateItemManagerView>();
        }

        private void RegisterLabwareWizard()
        {
            this.container.RegisterType<ICalibrateItemWizardViewModel, CalibrateItemWizardViewModel>();
            this.container.RegisterType<ICalibrateItemWizardView, CalibrateItemWizardView>();
            this.container.InjectAssociatedViewType<CalibrateItemWizardViewModel, CalibrateItemWizardView>();
        }

        private void RegisterTipSelection()
        {
            this.container.RegisterType<ITipSelectionViewModel, TipSelectionViewModel>();
            this.container.RegisterType<ITipSelectionView, TipSelectionView>();
            this.container.InjectAssociatedViewType<TipSelectionViewModel, TipSelectionView>();
        }

        /// <summary>
        /// This QIACube refill tips pair uses interfaces different from those registered in
        /// RegisterRefillTipsView, so both refill dialogs coexist in the container.
        /// </summary>
        private void RegisterRefillTips()
        {
            this.container.RegisterType<IRefillTipsForQIACubeViewModel, RefillTipsForQIACubeViewModel>();
            this.container.RegisterType<IRefillTipsForQIACubeView, RefillTipsForQIACubeView>();
            this.container.InjectAssociatedViewType<RefillTipsForQIACubeViewModel, RefillTipsForQIACubeView>();
        }

        private void RegisterImportExportCalibOptions()
        {
            // The import and export calibration options dialog follows the standard trio and is
            // transient like the other dialogs.
            this.container.RegisterType<IImportExportCalibrationOptionsViewModel, ImportExportCalibrationOptionsViewModel>();
            this.container.RegisterType<IImportExportCalibrationOptionsView, ImportExportCalibrationOptionsView>();
            this.container.InjectAssociatedViewType<ImportExportCalibrationOptionsViewModel, ImportExportCalibrationOptionsView>();
        }

        /// <summary>
        /// Register File Option Dialog view and view model
        /// </summary>
        private void RegisterFileOptionDialog()
        {
            this.container.RegisterType<IFileOptionsViewModel, FileOptionsViewModel>();
            this.container.RegisterType<IFileOptionsView, FileOptionsView>();
            this.container.InjectAssociatedViewType<FileOptionsViewModel, FileOptionsView>();
        }

        /// <summary>
        /// Register view model and View mapping
        /// </summary>
        private void RegisterRunProgressDialog()
        {
            this.container.RegisterType<IRunProgressViewModel, RunProgressViewModel>();
            this.container.RegisterType<IRunProgressView, RunProgressView>();
            this.container.InjectAssociatedViewType<RunProgressViewModel, RunProgressView>();
            // The progress calculator is mapped here and mapped again, to the same class, in
            // RegisterRunProgressWithClockDialog. Re-registering an unnamed mapping replaces the
            // earlier entry, so either helper alone is enough for the calculator to resolve.
            this.container.RegisterType<Services.ICalculateProgress, Services.CalculateProgress>();
        }

        /// <summary>
        /// Register view model and View mapping
        /// </summary>
        private void RegisterRunProgressWithClockDialog()
        {
            this.container.RegisterType<IRunProgressViewWithClockModel, RunProgressWithClockViewModel>();
            this.container.RegisterType<IRunProgressWithClockView, RunProgressWithClockView>();
            this.container.InjectAssociatedViewType<RunProgressWithClockViewModel, RunProgressWithClockView>();
            // Whichever progress helper runs last supplies the active calculator entry. Both name
            // the same concrete class, so the result is identical either way.
            this.container.RegisterType<Services.ICalculateProgress, Services.CalculateProgress>();
        }

        /// <summary>
        /// Register File Dialog view and view model
        /// </summary>
        private void RegisterFileDialog()
        {
            // Save and open dialogs are registered in one helper but as two independent trios,
            // each with its own interfaces.
            this.container.RegisterType<IExtendedSaveFileDialogViewModel, ExtendedSaveFileDialogViewModel>();
            this.container.RegisterType<IExtendedSaveFileDialogView, ExtendedSaveFileDialogView>();
            this.container.InjectAssociatedViewType<ExtendedSaveFileDialogViewModel, ExtendedSaveFileDialogView>();

            this.container.RegisterType<IExtendedOpenFileDialogViewModel, ExtendedOpenFileDialogViewModel>();
            this.container.RegisterType<IExtendedOpenFileDialogView, ExtendedOpenFileDialogView>();
            this.container.InjectAssociatedViewType<ExtendedOpenFileDialogViewModel, ExtendedOpenFileDialogView>();
        }

        private void RegisterCommonTipRackView()
        {
            // The common tip rack pair is separate from the tip racks view registered in
            // RegisterTipRacksView, and each has its own interfaces.
            this.container.RegisterType<ICommonTipRackViewModel, CommonTipRackViewModel>();
            this.container.RegisterType<ICommonTipRackView, CommonTipRackView>();
            this.container.InjectAssociatedViewType<CommonTipRackViewModel, CommonTipRackView>();
        }

        private void RegisterRefillTipsView()
        {
            // This is the non-QIACube refill tips pair, distinct from the QIACube variant
            // registered in RegisterRefillTips.
            this.container.RegisterType<IRefillTipsViewModel, RefillTipsViewModel>();
            this.container.RegisterType<IRefillTipsView, RefillTipsView>();
            this.container.InjectAssociatedViewType<RefillTipsViewModel, RefillTipsView>();
        }

        private void RegisterWorkListWizard()
        {
            // The work list wizard and the work list manager below are registered as separate
            // trios and do not share any interface mapping.
            this.container.RegisterType<IWorkListWizardViewModel, WorkListWizardViewModel>();
            this.container.RegisterType<IWorkListWizardView, WorkListWizardView>();
            this.container.InjectAssociatedViewType<WorkListWizardViewModel, WorkListWizardView>();
        }

        private void RegisterWorkListManagerView()
        {
            this.container.RegisterType<IWorkListManagerViewModel, WorkListManagerViewModel>();
            this.container.RegisterType<IWorkListManagerView, WorkListManagerView>();
            this.container.InjectAssociatedViewType<WorkListManagerViewModel, WorkListManagerView>();
        }

        private void RegisterSocketLabwareCalibrationForXYAxis()
        {
            // The XY-axis socket calibration uses the unsuffixed SocketLabwareCalibration
            // interfaces, while the Z-axis helper below registers its own ForZAxis interfaces.
            // Neither overrides the other.
            this.container.RegisterType<ISocketLabwareCalibrationViewModel, SocketLabwareCalibrationViewModel>();
            this.container.RegisterType<ISocketLabwareCalibrationView, SocketLabwareCalibrationView>();
            this.container.InjectAssociatedViewType<SocketLabwareCalibrationViewModel, SocketLabwareCalibrationView>();
        }

        private void RegisterSocketLabwareCalibrationForZAxis()
        {
            this.container.RegisterType<ISocketLabwareCalibrationForZAxisViewModel, SocketLabwareCalibrationForZAxisViewModel>();
            this.container.RegisterType<ISocketLabwareCalibrationForZAxisView, SocketLabwareCalibrationForZAxisView>();
            this.container.InjectAssociatedViewType<SocketLabwareCalibrationForZAxisViewModel, SocketLabwareCalibrationForZAxisView>();
        }

        private void RegisterLabwareView()
        {
            // The concrete types carry the Calibration.Labware prefix, so resolving
            // ILabwareViewModel yields that class and not the QIACube labware view model from
            // RegisterLabware.
            this.container.RegisterType<ILabwareViewModel, Calibration.Labware.LabwareViewModel>();
            this.container.RegisterType<Calibration.Labware.ILabwareView, Calibration.Labware.LabwareView>();
            this.container.InjectAssociatedViewType<Calibration.Labware.LabwareViewModel, Calibration.Labware.LabwareView>();
        }

        private void RegisterPipettorPosition()
        {
            // The pipettor position dialog follows the standard trio; each resolve creates a new
            // view model and view.
            this.container.RegisterType<IPipettorPositionViewModel, PipettorPositionViewModel>();
            this.container.RegisterType<IPipettorPositionView, PipettorPositionView>();
            this.container.InjectAssociatedViewType<PipettorPositionViewModel, PipettorPositionView>();
        }

        private void RegisterTipRacksView()
        {
            // The tip racks view is one of the calibration dialogs registered early in the chain,
            // though its position in the chain has no effect on resolution.
            this.container.RegisterType<ITipRacksViewModel, TipRacksViewModel>();
            this.container.RegisterType<ITipRacksView, TipRacksView>();
            this.container.InjectAssociatedViewType<TipRacksViewModel, TipRacksView>();
        }

        private void RegisterVolumeView()
        {
            // The volume view model and view are fully qualified through
            // Dialogs.Calibration.Volume, and the view-model interface maps to that namespace's
            // VolumeViewModel.
            this.container.RegisterType<IVolumeViewModel, Dialogs.Calibration.Volume.VolumeViewModel>();
            this.container.RegisterType<Dialogs.Calibration.Volume.IVolumeView, Dialogs.Calibration.Volume.VolumeView>();
            this.container.InjectAssociatedViewType<Dialogs.Calibration.Volume.VolumeViewModel, Dialogs.Calibration.Volume.VolumeView>();

        }

        /// <summary>
        /// Register view model and View mapping
        /// </summary>
        private void RegisterStartRunConfirmationDialog()
        {
            // Transient like the other dialogs, so each start-run confirmation gets a fresh view
            // model and view, and no answer from an earlier confirmation is carried into the next.
            this.container.RegisterType<IStartRunConfirmationDialogViewModel, StartRunConfirmationDialogViewModel>();
            this.container.RegisterType<IStartRunConfirmationDialogView, StartRunConfirmationDialogView>();
            this.container.InjectAssociatedViewType<StartRunConfirmationDialogViewModel, StartRunConfirmationDialogView>();
        }
    }
}
