using System.Linq;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Xunit;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// The setup page's validation of its transfer object, as the page runs it after each change.
    /// </summary>
    public class SetupValidationTests
    {
        [Fact]
        public void EmptyAdvancedOptionsAreReportedWhileTheRunScriptPlaceholderIsSelected()
        {
            // A new sample type or pretreatment selects the page's placeholder run script (it has no
            // advanced options) and keeps the options of the run script chosen before.
            var setup = new SetupTO
            {
                SelectedRunScript = new Runscript { Name = Labels.SelectKit_lbl },
                AdvancedOptions = new AdvancedOptions(),
            };

            Assert.False(setup.IsValid());
            Assert.Equal(
                new[] { "DefaultTotalElutionVolume", "DefaultVacuumIntensity", "DefaultVacuumTime" },
                setup.AdvancedOptions.Validate().Select(r => r.Key));
        }
    }
}
