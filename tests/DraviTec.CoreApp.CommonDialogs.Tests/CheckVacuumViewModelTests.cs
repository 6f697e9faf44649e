using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;
using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The clogged-wells dialog's answer to the run's next callback after a redo vacuum, followed
    /// through its compiled code (the dialog's members name WPF's MessageBoxResult).
    /// </summary>
    public class CheckVacuumViewModelTests
    {
        [Fact]
        public void ARepeatedCallbackRebuildsWellsAndButtonsFromItsOwnTransferObject()
        {
            TypeDefinition dialog = Type("DraviTec.CoreApp.CommonDialogs", "DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog.CheckVacuumViewModel");
            List<string> calls = Method(dialog, "OnShowCloggingWellDialogCallbackEvent").Body.Instructions
                .Select(i => i.Operand as MethodReference).Where(m => m != null).Select(m => m.DeclaringType.Name + "." + m.Name).ToList();

            int stored = calls.IndexOf("ShowCloggingWellDialogCallbackEventArgs.set_CloggingWellDialogTO");
            Assert.InRange(stored, 0, calls.IndexOf("CheckVacuumViewModel.PopulateCoreEngineData"));
            Assert.InRange(stored, 0, calls.IndexOf("CheckVacuumViewModel.SetControlVisibility"));
        }
    }
}
