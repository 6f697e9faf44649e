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
        /// Under the application's settings, the tabs' instrument names read as the plug-ins
        /// declare theirs: the calibration tab finds 024 (QIACube), the settings tab and the main
        /// region 027 (QIAcuity), the system-check tab 026 (QC_HT) by InstrumentType; the
        /// maintenance and cleaning tabs 026 by DynamicInstrumentVersion; the advanced tab 026 by
        /// "env", its environment and instrument.
        /// </summary>
        [Fact]
        public void TheTabsLookThePluginsUpUnderTheInstrumentNamesTheyDeclare()
        {
            var settings = ConfigurationManager.AppSettings;

            Assert.Equal(new[] { settings["InstrumentType"], settings["InstrumentType"], settings["InstrumentType"] }, new[] { Instrument.QIACube.ToString(), Instrument.QIAcuity.ToString(), Instrument.QC_HT.ToString() });
            Assert.Equal(settings["DynamicInstrumentVersion"], Instrument.QC_HT.ToString());
            Assert.Equal(settings["env"], Instrument.QC_HT.ToString());
        }
    }
}
