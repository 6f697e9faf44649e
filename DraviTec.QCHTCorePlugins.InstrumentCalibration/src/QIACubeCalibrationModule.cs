namespace DraviTec.QCHTCorePlugins.InstrumentCalibration
{
    using Unity;

    using DraviTec.CoreApp.ObjectModel.Plugin;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs;
    using DraviTec.CoreApp.CommonDialogs.Calibration.Labware;
    using DraviTec.CoreApp.Infrastructure;
    using System.Reflection;
    using Ralsatra.ApplicationFramework.Presentation.Utility;   
    /// <summary>
    /// This Plugin handles the QIACube-Instrument Calibration
    /// </summary>
    public class QIACubeCalibrationModule : PluginBase
    {
        /// <summary>
        /// This constant is returned by Name and used as the plug-in key name, so both always
        /// match.
        /// </summary>
        private const string PluginName = "InstrumentCalibration";
        private IUnityContainer Container;

        /// <summary>
        /// Initializes a new instance of the <see cref="QIACubeCalibrationModule"/> class.
        /// </summary>
        /// <param name="container">The core container.</param>
        public QIACubeCalibrationModule(IUnityContainer container)
        {
            this.Container = container;
            this.PluginKey = new CorePluginKey()
            {
                Name = PluginName,
                // The tabs find the core plug-ins by the instrument name of the InstrumentType
                // setting, "QIAcubeHT", the instrument the shell and its experiment plug-in name.
                Instrument = Instrument.QIAcubeHT,
                PublicToken = PluginToken.QIACubeCalibration
            };
            // The assembly of the runtime type is used, so a subclass in another assembly would
            // report that assembly instead.
            this.PluginAssembly = Assembly.GetAssembly(this.GetType());
            // The plug-in is offered in the configuration environment, where the calibration tab
            // looks for it, and also in the "Simulation" environment.
            this.AvailableInEnvironments.Add("Config");
            this.AvailableInEnvironments.Add("Simulation");
        }

        /// <summary>
        /// Initializes this plugin module.
        /// </summary>
        public override void Initialize()
        {
            // All registrations go into a child container, so these types stay scoped to this
            // plug-in and do not replace mappings in the core container.
            this.ChildContainer = this.Container.CreateChildContainer();
            this.RegisterVolume();
            this.RegisterCalibrationWizard();
            this.RegisterTipRacks();
            this.RegisterLabwareView();

            // Registration with the plug-in manager comes last, so the plug-in is only exposed
            // once every view and view model is already registered in the child container.
            this.Container.Resolve<IPluginManager>().AddPlugin(this);
        }

        /// <summary>
        /// Register Labware View Model and Labware View.
        /// </summary>
        private void RegisterLabwareView()
        {
            this.ChildContainer.RegisterType<ILabwareViewModel, LabwareViewModel>();
            this.ChildContainer.RegisterType<ILabwareView, LabwareView>();
            // The view model type is tied to its view type here; the interface mappings above are
            // not enough for this association.
            this.ChildContainer.InjectAssociatedViewType<LabwareViewModel, LabwareView>();
        }

        /// <summary>
        /// Register TipRacks View Model and TipRacks View.
        /// </summary>
        private void RegisterTipRacks()
        {
            this.ChildContainer.RegisterType<ITipRacksForQIACubeViewModel, TipRacksForQIACubeViewModel>();
            this.ChildContainer.RegisterType<ITipRacksForQIACubeView, TipRacksForQIACubeView>();
            this.ChildContainer.InjectAssociatedViewType<TipRacksForQIACubeViewModel, TipRacksForQIACubeView>();
        }

        /// <summary>
        /// Register Calibration Wizard View Model and Calibration Wizard View.
        /// </summary>
        private void RegisterCalibrationWizard()
        {
            this.ChildContainer.RegisterType<ICalibrationWizardViewModel, CalibrationWizardViewModel>();
            // The wizard view model is also mapped as IPluginViewModel, so resolving the generic
            // plug-in view model from this child container yields the calibration wizard.
            this.ChildContainer.RegisterType<IPluginViewModel, CalibrationWizardViewModel>();
            this.ChildContainer.RegisterType<ICalibrationWizardView, CalibrationWizardView>();
            this.ChildContainer.InjectAssociatedViewType<CalibrationWizardViewModel, CalibrationWizardView>();
        }

        /// <summary>
        /// Register Volume View Model and Volume View.
        /// </summary>
        private void RegisterVolume()
        {
            this.ChildContainer.RegisterType<IVolumeViewModel, VolumeViewModel>();
            this.ChildContainer.RegisterType<IVolumeView, VolumeView>();
            this.ChildContainer.InjectAssociatedViewType<VolumeViewModel, VolumeView>();
        }

        /// <summary>
        /// Gets the plugin name.
        /// </summary>
        public override string Name
        {
            get { return PluginName.ToString(); }
        }
    }
}
