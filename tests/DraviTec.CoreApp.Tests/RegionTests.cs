namespace DraviTec.CoreApp.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Text;

    using DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs;
    using DraviTec.CoreApp.CommonDialogs.ObjectModel;
    using Mono.Cecil;
    using Mono.Cecil.Cil;
    using Mono.Collections.Generic;
    using Xunit;
    using CalibrationConstants = DraviTec.QCHTCorePlugins.InstrumentCalibration.Constants;
    using ExperimentConstants = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants;

    public class RegionTests
    {
        /// <summary>
        /// Each region a page is prepared in is held by the compiled XAML of the view that shows the
        /// page: the file dialog's options, the movement page's axis movement, the tip rack
        /// calibration page's pipettor position, the worktable page's socket and filter output plate pages.
        /// </summary>
        [Theory]
        [InlineData("DraviTec.CoreApp.CommonDialogs", "src/dialogs/filedialogs/extendedopenfiledialogview.baml", ExtendedOpenFileDialogViewModel.ChildDialogRegion)]
        [InlineData("DraviTec.CoreApp.CommonDialogs", "src/dialogs/service/steps/advanced/movementview.baml", "Wizard_Advanced_Region")]
        [InlineData("DraviTec.QCHTCorePlugins.InstrumentCalibration", "src/dialogs/tipracksforqiacube.baml", CalibrationConstants.RegionNames.PipettorRegionName)]
        [InlineData("DraviTec.QCHTAppPlugins", "src/qiacubeht/dialogs/steps/worktable/worktableview.baml", ExperimentConstants.WorkTable)]
        [InlineData("DraviTec.QCHTAppPlugins", "src/qiacubeht/dialogs/steps/worktable/worktableview.baml", "FilterOutputPlatePage")]
        public void EachPageIsPreparedInARegionItsViewHolds(string assembly, string view, string region)
        {
            Assert.True(Holds(assembly, view, region));
        }

        /// <summary>
        /// File > Exit looks for open dialogs in the region the dialogs are shown in, which the shell
        /// holds (the one region name the check reads, taken from its IL: the method names a WPF view).
        /// </summary>
        [Fact]
        public void ExitLooksForOpenDialogsInARegionTheShellHolds()
        {
            MethodInfo check = typeof(ApplicationCloseBehavior).GetMethod("IsOneOrMoreModalDialogActive", BindingFlags.Instance | BindingFlags.NonPublic);
            byte[] il = check.GetMethodBody().GetILAsByteArray();
            string region = Enumerable.Range(0, il.Length - 4).Where(i => il[i] == 0x72 && il[i + 4] == 0x70).Select(i => check.Module.ResolveString(BitConverter.ToInt32(il, i + 1))).Single();

            Assert.True(Holds("DraviTec.CoreApp", "src/shell.baml", region));
        }

        /// <summary>
        /// The main region shows the cycler status strip with the other bars: ShowBasicDialogs
        /// prepares the cycler status in a region the main region's view holds, and activates it
        /// (read from its IL: the main region names WPF types).
        /// </summary>
        [Fact]
        public void TheMainRegionShowsTheCyclerStatusInARegionItsViewHolds()
        {
            Instruction resolve = ServiceEnvironmentTests.Type("DraviTec.CoreApp.exe", "DraviTec.CoreApp.Dialogs.MainRegionViewModel")
                .Methods.Single(method => method.Name == "ShowBasicDialogs").Body.Instructions
                .Single(instruction => (instruction.Operand as GenericInstanceMethod)?.Name == "Resolve" && ((GenericInstanceMethod)instruction.Operand).GenericArguments[0].Name == "ICyclerStatusViewModel");
            var after = new List<Instruction>();
            for (Instruction next = resolve.Next; next != null; next = next.Next)
            {
                after.Add(next);
            }

            Assert.True(Holds("DraviTec.CoreApp", "src/dialogs/mainregionview.baml", (string)after.First(instruction => instruction.OpCode.Code == Code.Ldstr).Operand));
            Assert.Contains(after, instruction => (instruction.Operand as MethodReference)?.Name == "Activate");
        }

        /// <summary>
        /// Closing the main window takes File > Exit's close: the shell's XAML attaches
        /// WindowClosingBehavior, which asks the registered application manager to
        /// CloseApplication(); the manager the bootstrapper registers over the framework's runs there
        /// what File > Exit runs (read from the IL: the behaviour and the close name WPF types).
        /// </summary>
        [Fact]
        public void ClosingTheMainWindowTakesTheCloseOfFileExit()
        {
            const string CloseApplication = "System.Void Ralsatra.ApplicationFramework.Presentation.MVVM.IApplicationManager::CloseApplication()";
            Assert.True(Holds("DraviTec.CoreApp", "src/shell.baml", "Ralsatra.ApplicationFramework.Presentation.Behaviors.WindowClosingBehavior"));
            Assert.Contains(CloseApplication, ServiceEnvironmentTests.Instructions(ServiceEnvironmentTests.Type("Ralsatra.ApplicationFramework.Presentation", "Ralsatra.ApplicationFramework.Presentation.Behaviors.WindowClosingBehavior")).Select(instruction => (instruction.Operand as MethodReference)?.FullName));

            TypeDefinition manager = ServiceEnvironmentTests.Type("DraviTec.CoreApp.exe", "DraviTec.CoreApp.DraviTecBootstrapper")
                .Methods.Single(method => method.Name == "ConfigureContainer").Body.Instructions.Select(instruction => instruction.Operand as GenericInstanceMethod)
                .Last(called => called?.Name == "RegisterType" && called.GenericArguments[0].Name == "IApplicationManager").GenericArguments[1].Resolve();
            MethodReference exit = ServiceEnvironmentTests.Type("DraviTec.CoreApp.exe", "DraviTec.CoreApp.Dialogs.MenuBarViewModel")
                .Methods.Single(method => method.Name == "OnExitCommandExecute").Body.Instructions.Select(instruction => instruction.Operand as MethodReference)
                .Last(called => called != null);
            Assert.Equal("ApplicationClose", exit.Name);
            Assert.Contains(exit.FullName, manager.Methods.Single(method => method.Name == "CloseApplication" && !method.HasParameters).Body.Instructions.Select(instruction => (instruction.Operand as MethodReference)?.FullName));
        }

        /// <summary>
        /// A database error at sign-in keeps the sign-in dialog: the bootstrapper's handling exits only
        /// when the region it looks in holds no active view, and the sign-in dialog is shown in that
        /// region, which the shell holds; it ends a session only when one is active (the state machine
        /// permits no end without one). Read from the IL: the bootstrapper and the dialogs name WPF types.
        /// </summary>
        [Fact]
        public void ADatabaseErrorAtSignInFindsTheSignInDialogInTheRegionItIsShownIn()
        {
            Func<string, string, TypeDefinition> type = ServiceEnvironmentTests.Type;
            Collection<Instruction> handling = type("DraviTec.CoreApp.exe", "DraviTec.CoreApp.DraviTecBootstrapper").Methods.Single(method => method.Name == "HandlePersistenceException").Body.Instructions;
            TypeDefinition dialog = type("Ralsatra.ApplicationFramework.Presentation", "Ralsatra.ApplicationFramework.Presentation.Dialogs.Security.AuthenticationDialogViewModel");
            while (!dialog.Methods.Any(method => method.Name == "get_DialogRegionName"))
            {
                dialog = dialog.BaseType.Resolve();
            }

            string region = (string)handling.First(instruction => instruction.OpCode.Code == Code.Ldstr).Operand;
            Assert.Equal(region, dialog.Methods.Single(method => method.Name == "get_DialogRegionName").Body.Instructions.Single(instruction => instruction.OpCode.Code == Code.Ldstr).Operand);
            Assert.True(Holds("DraviTec.CoreApp", "src/shell.baml", region));

            Func<string, Instruction> call = name => handling.Single(instruction => (instruction.Operand as MethodReference)?.Name == name);
            Instruction ifSessionActive = call("get_IsSessionActive");
            while (ifSessionActive.OpCode.FlowControl != FlowControl.Cond_Branch)
            {
                ifSessionActive = ifSessionActive.Next;
            }

            Assert.InRange(call("EndSession").Offset, ifSessionActive.Offset, ((Instruction)ifSessionActive.Operand).Offset);
        }

        /// <summary>
        /// An engine message that comes before the database-not-found one leaves the main region
        /// listening for it: the handler stops listening only in the branch that shows that error,
        /// and deactivation stops it too (read from the IL: the handler names WPF's MessageBoxResult).
        /// </summary>
        [Fact]
        public void TheMainRegionListensForTheDatabaseNotFoundMessageUntilItComes()
        {
            TypeDefinition main = ServiceEnvironmentTests.Type("DraviTec.CoreApp.exe", "DraviTec.CoreApp.Dialogs.MainRegionViewModel");
            Collection<Instruction> handler = main.Methods.Single(method => method.Name == "ShowMessageForAsynchronous").Body.Instructions;
            Instruction ifDatabaseNotFound = handler.First(instruction => (instruction.Operand as MethodReference)?.Name == "get_CoreEngine_Database_NotFound");
            while (ifDatabaseNotFound.OpCode.FlowControl != FlowControl.Cond_Branch)
            {
                ifDatabaseNotFound = ifDatabaseNotFound.Next;
            }

            Instruction unsubscribe = handler.Single(instruction => (instruction.Operand as MethodReference)?.Name == "Unsubscribe");
            Assert.InRange(unsubscribe.Offset, ifDatabaseNotFound.Offset, ((Instruction)ifDatabaseNotFound.Operand).Offset);
            Assert.Contains(main.Methods.Single(method => method.Name == "OnDeactivate").Body.Instructions, instruction => (instruction.Operand as MethodReference)?.Name == "ShowMessageForAsynchronous");
        }

        /// <summary>Whether a view's BAML holds the text, as it keeps an attribute's value: length-prefixed.</summary>
        private static bool Holds(string assembly, string view, string text)
        {
            using (Stream baml = new ResourceManager(assembly + ".g", Assembly.Load(assembly)).GetStream(view))
            using (var bytes = new MemoryStream())
            {
                baml.CopyTo(bytes);
                return Encoding.GetEncoding("iso-8859-1").GetString(bytes.ToArray()).Contains((char)text.Length + text);
            }
        }
    }
}
