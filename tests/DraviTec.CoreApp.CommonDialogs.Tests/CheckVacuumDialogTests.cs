using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;
using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The clogged-wells dialog the run page shows on the engine's callback, followed through its
    /// compiled code (it is a modal dialog: its members name WPF's MessageBoxResult).
    /// </summary>
    public class CheckVacuumDialogTests
    {
        [Fact]
        public void TheCloggedWellsDialogIsMadeWithTheCommandsThatAnswerTheEngine()
        {
            TypeDefinition dialog = Type("DraviTec.CoreApp.CommonDialogs", "DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog.CheckVacuumViewModel");
            MethodDefinition constructor = Method(dialog, ".ctor");
            ISet<FieldDefinition> made = Fields(constructor, true);

            // Activation fills the dialog's wells; proceed, redo, stop run and stop vacuum are there.
            AssertMadeWith(made, OfType(Fields(Method(dialog, "OnActivate"), false), "CloggingDialogTO"));
            AssertMadeWith(made, OfType(Fields(Method(dialog, "ReevaluateCommandsCanExecute"), false), "RalsatraCommand"));

            // Proceed, redo and stop run release the engine's wait (its blocker) with the answer.
            IEnumerable<MethodDefinition> handlers = Reached(constructor).Where(i => i.OpCode.Code == Code.Ldftn).Select(i => i.Operand).OfType<MethodDefinition>();
            Assert.Equal(3, handlers.Count(handler => handler.Body.Instructions.Any(i => (i.Operand as MethodReference)?.Name == "Set" && (i.Previous.Operand as MethodReference)?.Name == "get_Blocker")));
        }

        [Fact]
        public void ARepeatedCallbackRebuildsWellsAndButtonsFromItsOwnTransferObject()
        {
            // After a redo vacuum the engine calls back with new wells and options; they are
            // stored before the wells and buttons are rebuilt from them.
            TypeDefinition dialog = Type("DraviTec.CoreApp.CommonDialogs", "DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog.CheckVacuumViewModel");
            List<string> calls = Method(dialog, "OnShowCloggingWellDialogCallbackEvent").Body.Instructions
                .Select(i => i.Operand as MethodReference).Where(m => m != null).Select(m => m.DeclaringType.Name + "." + m.Name).ToList();

            int stored = calls.IndexOf("ShowCloggingWellDialogCallbackEventArgs.set_CloggingWellDialogTO");
            Assert.InRange(stored, 0, calls.IndexOf("CheckVacuumViewModel.PopulateCoreEngineData"));
            Assert.InRange(stored, 0, calls.IndexOf("CheckVacuumViewModel.SetControlVisibility"));
        }
    }
}
