namespace DraviTec.CoreApp.Tests
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;

    using Mono.Cecil;
    using Mono.Cecil.Cil;
    using Xunit;

    using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

    /// <summary>
    /// The experiment plug-in's settings in the application's configuration, as its compiled code
    /// asks for them (its pages' members name WPF types, so they are read, not run).
    /// </summary>
    public class ExperimentPluginSettingsTests
    {
        /// <summary>
        /// Save Plate on the run page, with no "Export Plate" standard directory (the default
        /// settings), opens in the folder an application setting names.
        /// </summary>
        [Fact]
        public void SavePlateFindsItsDefaultFolderInTheShippedSettings()
        {
            MethodDefinition defaultFolder = Method(Type("DraviTec.QCHTAppPlugins", "DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run.RunViewModel"), "GetDefaultPlateFilePath");
            IEnumerable<string> keys = defaultFolder.Body.Instructions
                .Where(instruction => instruction.OpCode.Code == Code.Ldstr && (instruction.Next.Operand as MethodReference)?.Name == "get_Item")
                .Select(instruction => (string)instruction.Operand);

            Assert.NotEmpty(keys);
            Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(ConfigurationManager.AppSettings[key]), key));
        }
    }
}
