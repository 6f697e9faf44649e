using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp;
using static DraviTec.CoreApp.CommonDialogs.Tests.CompiledCode;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The UV lamp step's template selector, followed through its compiled code (a
    /// DataTemplateSelector is WPF).
    /// </summary>
    public class UVLampTemplateSelectorTests
    {
        [Fact]
        public void AnOpenLidIsShownWithThePleaseCloseTheLidPrompt()
        {
            Assert.Equal("PleaseTemplate", TemplateFor("UVLamp.UVLampTemplateSelector", (int)UVLampState.LidOpen));
            Assert.Equal("LidOpenErrorTemplate", TemplateFor("UVLamp.UVLampTemplateSelector", (int)UVLampState.LidOpenError));
        }

        /// <summary>The template property SelectTemplate returns for a state's value (its switch starts at 0).</summary>
        internal static string TemplateFor(string selector, int state)
        {
            TypeDefinition type = Type("DraviTec.CoreApp.CommonDialogs", "DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps." + selector);
            Instruction select = Method(type, "SelectTemplate").Body.Instructions.Single(i => i.OpCode.Code == Code.Switch);
            var targets = (Instruction[])select.Operand;
            Instruction next = state < targets.Length ? targets[state] : select.Next;
            while (!(next.Operand is MethodReference))
            {
                next = next.Operand as Instruction ?? next.Next;
            }

            return ((MethodReference)next.Operand).Name.Replace("get_", string.Empty);
        }
    }
}
