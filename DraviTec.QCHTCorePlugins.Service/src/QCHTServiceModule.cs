using System.Reflection;
using Unity;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.DataType;
using Instrument = DraviTec.CoreApp.ObjectModel.DataType.Instrument;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.QCHTCorePlugins.ObjectModel;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced.Steps;
using DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure;
using DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun;
using DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning;
using DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.EmptyWasteBottle;
using DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.UVLamp;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckHomeOptoAlignment;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckStepLoss;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp;

namespace DraviTec.QCHTCorePlugins.Service
{
    public class QCHTServiceModule : PluginBase
    {
        private const string ServiceIdentifier = @"Service";

        #region Fields

        /// <summary>
        ///     Main Unity container
        /// </summary>
        private IUnityContainer _container;

        #endregion

        #region Ctor

        /// <summary>
        /// The container passed in is kept as the parent. Initialize creates the child from it and
        /// resolves IPluginManager from it.
        /// </summary>
        public QCHTServiceModule(IUnityContainer container)
        {
            _container = container;

            // The key combines ServiceIdentifier, the QIAcubeHT instrument and a public token. This is
            // how the host tells this plug-in apart from other service plug-ins.
            PluginKey = new CorePluginKey
                {
                    Name = ServiceIdentifier,
                    Instrument = Instrument.QIAcubeHT,
                    PublicToken = @"1"
                };

            // The assembly is taken from the runtime type, so a subclass defined in another
            // assembly would report that assembly instead.
            PluginAssembly = Assembly.GetAssembly(GetType());

            // The plug-in is offered in the "Service" environment, and where the service tabs look
            // for it: the maintenance and cleaning tabs in "Virtual Instrument", the system-check tab
            // in "SystemCheckTab", the advanced tab in the environment its "env" app setting names
            // (with the instrument, "QIAcubeHT"). These strings are separate from ServiceIdentifier and
            // Name, so changing one does not change the others.
            AvailableInEnvironments.Add(@"Service");
            AvailableInEnvironments.Add(@"Virtual Instrument");
            AvailableInEnvironments.Add(@"SystemCheckTab");
            AvailableInEnvironments.Add(@"QIAcubeHT");
        }

        #endregion

        public override string Name
        {
            get { return @"Service"; }
        }

        #region Public Methods

        /// <summary>
        ///     Initialize
        /// </summary>
        public override void Initialize()
        {
            // All wizard types go into a child container so they stay scoped to this plug-in. This
            // must run before the Register calls, which all write to ChildContainer.
            ChildContainer = _container.CreateChildContainer();

           RegisterCleaningProcedure();

            RegisterMaintenance();

            RegisterSystemCheck();

            // Advanced steps are registered with no feature check, so the liquid-level wizard is
            // always available in this module.
            RegisterAdvanceStep();

            // The plug-in announces itself only after every registration is done. The host may
            // resolve wizard types from ChildContainer as soon as AddPlugin returns.
            _container.Resolve<IPluginManager>().AddPlugin(this);
        }

       
        private void RegisterAdvanceStep()
        {
            ChildContainer.RegisterType<IAdvancedWizardViewModel, AdvancedWizardViewModel>();
            ChildContainer.RegisterType<IAdvancedWizardView, AdvancedWizardView>();
            // Each view model is linked to its concrete view here, in addition to the interface
            // registrations above. Both must be kept in step when a page's view or view model
            // class is renamed or replaced.
            ChildContainer.InjectAssociatedViewType<AdvancedWizardViewModel, AdvancedWizardView>();

            ChildContainer.RegisterType<ILiquidLevelDetectionViewModel, LiquidLevelDetectionViewModel>();
            ChildContainer.RegisterType<ILiquidLevelDetectionView, LiquidLevelDetectionView>();
            ChildContainer.InjectAssociatedViewType<LiquidLevelDetectionViewModel, LiquidLevelDetectionView>();
        }

        /// <summary>
        ///     Register all types related to system check
        /// </summary>
        private void RegisterSystemCheck()
        {
            // System check shares the maintenance condition. Changing one of these checks without
            // the other changes which wizard set the module exposes for a given feature setting.
            if (!FeatureBundle.IsBarcodeDisable)
            {
                ChildContainer.RegisterType<ISystemCheckWizardViewModel, SystemCheckWizardViewModel>();
                ChildContainer.RegisterType<ISystemCheckWizardView, SystemCheckWizardView>();
                ChildContainer.InjectAssociatedViewType<SystemCheckWizardViewModel, SystemCheckWizardView>();

                ChildContainer.RegisterType<ICheckVacuumPressureViewModel, CheckVacuumPressureViewModel>();
                ChildContainer.RegisterType<ICheckVacuumPressureView, CheckVacuumPressureView>();
                ChildContainer.InjectAssociatedViewType<CheckVacuumPressureViewModel, CheckVacuumPressureView>();
                // Pages that drive the instrument also register a controller. EmptyWasteBottle,
                // UVLamp, HEPAFilter, step-loss and home-opto pages register none.
                ChildContainer.RegisterType<ICheckVacuumPressureController, CheckVacuumPressureController>();

                ChildContainer.RegisterType<ICheckStepLossPageViewModel, CheckStepLossPageViewModel>();
                ChildContainer.RegisterType<ICheckStepLossPageView, CheckStepLossPageView>();
                ChildContainer.InjectAssociatedViewType<CheckStepLossPageViewModel, CheckStepLossPageView>();

                ChildContainer.RegisterType<ICheckHomeOptoAlignmentPageViewModel, CheckHomeOptoAlignmentPageViewModel>();
                ChildContainer.RegisterType<ICheckHomeOptoAlignmentPageView, CheckHomeOptoAlignmentPageView>();
                ChildContainer.InjectAssociatedViewType<CheckHomeOptoAlignmentPageViewModel, CheckHomeOptoAlignmentPageView>();
            }
        }

        /// <summary>
        ///     Register all types related to maintenance
        /// </summary>
        private void RegisterMaintenance()
        {
            // Maintenance is registered only when IsBarcodeDisable is false, the same condition as
            // system check. Cleaning procedure is registered whatever the flag says.
            if (FeatureBundle.IsBarcodeDisable)
            {
                return;
            }

            ChildContainer.RegisterType<IMaintenanceWizardViewModel, MaintenanceWizardViewModel>();
            ChildContainer.RegisterType<IMaintenanceWizardView, MaintenanceWizardView>();
            ChildContainer.InjectAssociatedViewType<MaintenanceWizardViewModel, MaintenanceWizardView>();

            ChildContainer.RegisterType<IHEPAFilterPageViewModel, HEPAFilterPageViewModel>();
            ChildContainer.RegisterType<IHEPAFilterPageView, HEPAFilterPageView>();
            ChildContainer.InjectAssociatedViewType<HEPAFilterPageViewModel, HEPAFilterPageView>();

            ChildContainer.RegisterType<IReplaceVacuumFilterViewModel, ReplaceVacuumFilterViewModel>();
            ChildContainer.RegisterType<IReplaceVacuumFilterView, ReplaceVacuumFilterView>();
            ChildContainer.InjectAssociatedViewType<ReplaceVacuumFilterViewModel, ReplaceVacuumFilterView>();
            ChildContainer.RegisterType<IReplaceVacuumFilterController, ReplaceVacuumFilterController>();
        }
        /// <summary>
        ///     Register all types related to clean procedure
        /// </summary>
        private void RegisterCleaningProcedure()
        {
            // Cleaning procedure is registered whatever IsBarcodeDisable says: the Service
            // environment activates the cleaning tab first, and the experiment plug-in asks for it
            // after a run and before shutdown.
            ChildContainer.RegisterType<ICleaningProcedureWizardViewModel, CleaningProcedureWizardViewModel>();
            ChildContainer.RegisterType<ICleaningProcedureWizardView, CleaningProcedureWizardView>();
            ChildContainer.InjectAssociatedViewType<CleaningProcedureWizardViewModel, CleaningProcedureWizardView>();

            ChildContainer.RegisterType<ICleaningAfterRunPageViewModel, CleaningAfterRunPageViewModel>();
            ChildContainer.RegisterType<ICleaningAfterRunPageView, CleaningAfterRunPageView>();
            ChildContainer.InjectAssociatedViewType<CleaningAfterRunPageViewModel, CleaningAfterRunPageView>();
            ChildContainer.RegisterType<ICleaningAfterRunController, CleaningAfterRunController>();

            ChildContainer.RegisterType<IDailyCleaningPageViewModel, DailyCleaningPageViewModel>();
            ChildContainer.RegisterType<IDailyCleaningPageView, DailyCleaningPageView>();
            ChildContainer.InjectAssociatedViewType<DailyCleaningPageViewModel, DailyCleaningPageView>();
            ChildContainer.RegisterType<IDailyCleaningController, DailyCleaningController>();

            ChildContainer.RegisterType<IEmptyWasteBottlePageViewModel, EmptyWasteBottlePageViewModel>();
            ChildContainer.RegisterType<IEmptyWasteBottlePageView, EmptyWasteBottlePageView>();
            ChildContainer.InjectAssociatedViewType<EmptyWasteBottlePageViewModel, EmptyWasteBottlePageView>();

            ChildContainer.RegisterType<IUVLampViewModel, UVLampViewModel>();
            ChildContainer.RegisterType<IUVLampView, UVLampView>();
            ChildContainer.InjectAssociatedViewType<UVLampViewModel, UVLampView>();

        }


        #endregion
    }
}
