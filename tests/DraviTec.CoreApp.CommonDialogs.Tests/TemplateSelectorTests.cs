/*
 * Finds the template that a service step's selector picks for a state without WPF. It reads
 * SelectTemplate's IL, takes the switch jump for the state's value, and follows instructions until
 * the first one that calls a method, whose name without "get_" is the template.
 */
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp;
using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The service steps' template selectors, followed through their compiled code (a
    /// DataTemplateSelector is WPF).
    /// </summary>
    public class TemplateSelectorTests
    {
        [Fact]
        public void AnOpenLidIsShownWithThePleaseCloseTheLidPrompt()
        {
            // Cast to int because the switch table is indexed by the enum's value.
            Assert.Equal("PleaseTemplate", TemplateFor("UVLamp.UVLampTemplateSelector", (int)UVLampState.LidOpen));
            Assert.Equal("LidOpenErrorTemplate", TemplateFor("UVLamp.UVLampTemplateSelector", (int)UVLampState.LidOpenError));
        }

        [Fact]
        public void TheCloseLidStepIsShownWithTheCloseLidView()
        {
            Assert.Equal("CloseLidTemplate", TemplateFor("CyclePipettorHead.CyclePipettorHeadTemplateSelector", (int)CyclePipettorHeadState.CloseLid));
            Assert.Equal("CloseLidTemplate", TemplateFor("CyclePipettorHead.CyclePipettorHeadTemplateSelector", (int)CyclePipettorHeadState.LidOpen));
            Assert.Equal("MoreStepsAheadTemplate", TemplateFor("CyclePipettorHead.CyclePipettorHeadTemplateSelector", (int)CyclePipettorHeadState.MoreStatesAhead));
        }

        /// <summary>The template property SelectTemplate returns for a state's value (its switch starts at 0).</summary>
        private static string TemplateFor(string selector, int state)
        {
            TypeDefinition type = Type("DraviTec.CoreApp.CommonDialogs", "DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps." + selector);
            Instruction select = Method(type, "SelectTemplate").Body.Instructions.Single(i => i.OpCode.Code == Code.Switch);
            var targets = (Instruction[])select.Operand;
            // A value past the table runs on after the switch, into its default path.
            Instruction next = state < targets.Length ? targets[state] : select.Next;
            while (!(next.Operand is MethodReference))
            {
                // Any instruction with an instruction operand is treated as a jump and followed,
                // even a conditional one; for example a jump reaching a call to get_PleaseTemplate
                // gives "PleaseTemplate".
                next = next.Operand as Instruction ?? next.Next;
            }

            return ((MethodReference)next.Operand).Name.Replace("get_", string.Empty);
        }
    }
}
