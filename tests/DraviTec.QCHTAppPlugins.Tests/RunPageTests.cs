using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;
using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

namespace DraviTec.QCHTAppPlugins.Tests
{
    /// <summary>
    /// The run page and the wizard's page change after a run, followed through their compiled code:
    /// the page's activation reads the settings plug-in (an IPluginModule names WPF's ImageSource)
    /// and its commands and the wizard show dialogs that name WPF types.
    /// </summary>
    public class RunPageTests
    {
        private const string Run = "DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run.RunViewModel";

        [Fact]
        public void TheRunPageIsMadeWithItsCommandsItsErrorDialogAndTheLabBroker()
        {
            TypeDefinition page = Type("DraviTec.QCHTAppPlugins", Run);
            ISet<FieldDefinition> made = Fields(Method(page, ".ctor"), true);

            // Pause, resume, create report, print barcode and save plate, which activation
            // re-evaluates; the dialog a stop or pause without the engine is shown in; the lab
            // broker the executed run is reported to.
            AssertMadeWith(made, page.Properties.Where(p => p.PropertyType.Name == "RalsatraCommand").SelectMany(p => Fields(p.GetMethod, false)));
            AssertMadeWith(made, OfType(Fields(Method(page, "StopRun"), false), "IErrorDialogViewModel"));
            AssertMadeWith(made, OfType(Fields(Method(page, "StartRemoteRunMonitoring"), false), "IRemoteStateMonitorController"));
        }

        [Fact]
        public void TheRunPageResumesThroughTheRunControlProxyItPausesThrough()
        {
            TypeDefinition page = Type("DraviTec.QCHTAppPlugins", Run);

            Assert.Equal(Callee(Method(page, "PauseCommandExecute"), "PauseRun"), Callee(Method(page, "ResumeCommandExecute"), "ResumeRun"));
        }

        [Fact]
        public void TheCleaningQuestionIsAskedAfterACompletedRun()
        {
            TypeDefinition wizard = Type("DraviTec.QCHTAppPlugins", "DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs.ExperimentWizardViewModel");
            TypeDefinition page = Type("DraviTec.QCHTAppPlugins", Run);

            // The status the wizard gives a completed run is one its page change asks about.
            int? completed = Method(wizard, "OnRunCompleted").Body.Instructions.Where(i => (i.Operand as MethodReference)?.Name == "set_ExperimentStatus")
                .Select(i => Constant(i.Previous)).Single(status => status != null);
            Assert.Contains(completed, Method(wizard, "CanMove").Body.Instructions.Where(i => (i.Operand as MethodReference)?.Name == "get_ExperimentStatus").Select(i => Constant(i.Next)));

            // The run page asks it when the settings chose so as the run started, and once the run
            // has finished.
            AssertMadeWith(Fields(Method(page, "StartRun"), true), Fields(page.Properties.Single(p => p.Name == "DisplayCleaningConfirmation").GetMethod, false));
            AssertMadeWith(Fields(Method(page, "OnRunCompleted"), true), Fields(page.Properties.Single(p => p.Name == "IsRunFinished").GetMethod, false));
        }

        /// <summary>The member whose value the method calls the named engine operation on.</summary>
        private static string Callee(MethodDefinition method, string operation)
        {
            Instruction receiver = method.Body.Instructions.Single(i => (i.Operand as MethodReference)?.Name == operation).Previous;
            while (receiver.OpCode.Code == Code.Castclass)
            {
                receiver = receiver.Previous;
            }

            return ((MemberReference)receiver.Operand).FullName;
        }

        private static int? Constant(Instruction instruction)
        {
            switch (instruction.OpCode.Code)
            {
                case Code.Ldc_I4_S:
                    return (sbyte)instruction.Operand;
                case Code.Ldc_I4:
                    return (int)instruction.Operand;
                default:
                    return null;
            }
        }
    }
}
