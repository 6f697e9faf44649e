namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using Xunit;

    /// <summary>
    /// The shell's plug-ins. (The catalog's type scan and the tabs' look-ups are not run here: a
    /// plug-in module implements IPluginModule, which names WPF's ImageSource, and Mono loads no
    /// such type.)
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// The four plug-in assemblies are beside the application, each referencing the plug-in
        /// interfaces, which is how PluginModuleCatalog picks the assemblies it scans.
        /// </summary>
        [Fact]
        public void ThePluginsAreBesideTheApplicationForTheCatalog()
        {
            string contract = typeof(IPluginModule).Assembly.GetName().Name;
            foreach (string plugin in new[] { "DraviTec.QCHTAppPlugins", "DraviTec.QCHTCorePlugins.InstrumentCalibration", "DraviTec.QCHTCorePlugins.Service", "DraviTec.QCHTCorePlugins.Settings" })
            {
                Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plugin + ".dll"));
                Assert.Contains(contract, assembly.GetReferencedAssemblies().Select(reference => reference.Name));
            }
        }

        /// <summary>
        /// Under the application's settings, the shell and the plug-ins name one instrument, as the
        /// plug-ins declare it (Instrument.QIAcubeHT): the experiment tab opens experiments and
        /// templates when InstrumentType is "QIAcubeHT"; the core tabs find the calibration (InstrumentCalibration),
        /// settings (QCHTCorePlugins.Settings) and service (QCHTCorePlugins.Service) plug-ins by that name through InstrumentType,
        /// DynamicInstrumentVersion and "env"; the experiment plug-in (QCHTAppPlugins) is the active one when
        /// ApplicationName is its name.
        /// </summary>
        [Fact]
        public void TheShellAndThePluginsNameOneInstrument()
        {
            var settings = ConfigurationManager.AppSettings;
            string instrument = Instrument.QIAcubeHT.ToString();

            Assert.Equal("QIAcubeHT", settings["InstrumentType"]);
            Assert.Equal(new[] { instrument, instrument, instrument }, new[] { settings["InstrumentType"], settings["DynamicInstrumentVersion"], settings["env"] });
            Assert.Equal(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants.QIACubeHT, settings["ApplicationName"]);
        }
    }
}
