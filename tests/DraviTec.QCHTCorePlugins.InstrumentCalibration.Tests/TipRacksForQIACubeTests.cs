/*
 * Follows the tip-rack page's save of an XY position through its compiled code with Mono.Cecil,
 * checking that each way the engine can be unreachable ends in an error shown to the user. The
 * save command's handler hands its work to a compiler-generated method, found by its function
 * pointer load. That method's catch handlers are read in order, and the methods each handler
 * refers to are walked with Reached until a call to IErrorDialogViewModel.ShowError turns up.
 */
using System.Collections.Generic;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;
using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Tests
{
    /// <summary>
    /// The tip-rack page's engine calls that fail, followed through its compiled code (the error
    /// dialog names WPF's MessageBoxResult, so Mono runs none of its showing).
    /// </summary>
    public class TipRacksForQIACubeTests
    {
        [Fact]
        public void ASaveTheEngineCannotBeReachedForIsReportedToTheUser()
        {
            TypeDefinition page = Type("DraviTec.QCHTCorePlugins.InstrumentCalibration", "DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs.TipRacksForQIACubeViewModel");
            var save = (MethodDefinition)Method(page, "OnSaveXYPositionExecute").Body.Instructions
                .Single(i => i.OpCode.Code == Code.Ldftn && ((MethodDefinition)i.Operand).Name.StartsWith("<")).Operand;

            List<ExceptionHandler> catches = save.Body.ExceptionHandlers.Where(h => h.HandlerType == ExceptionHandlerType.Catch).ToList();
            // Order matters here: EndpointNotFoundException derives from CommunicationException,
            // so it has to be caught first.
            Assert.Equal(new[] { "EndpointNotFoundException", "CommunicationException", "TimeoutException" }, catches.Select(h => h.CatchType.Name));
            foreach (ExceptionHandler handler in catches)
            {
                var handling = new List<Instruction>();
                // HandlerEnd is the first instruction after the handler, so the loop stops before
                // it.
                for (Instruction i = handler.HandlerStart; i != handler.HandlerEnd; i = i.Next)
                {
                    handling.Add(i);
                }

                Assert.Contains(handling.Select(i => i.Operand).OfType<MethodDefinition>().SelectMany(Reached),
                    i => (i.Operand as MethodReference)?.Name == "ShowError" && ((MethodReference)i.Operand).DeclaringType.Name == "IErrorDialogViewModel");
            }
        }
    }
}
