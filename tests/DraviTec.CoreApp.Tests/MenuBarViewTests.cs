namespace DraviTec.CoreApp.Tests
{
    using System.Linq;
    using Mono.Cecil;
    using Mono.Cecil.Cil;
    using Xunit;

    /// <summary>
    /// The main menu's Help entries, followed through the view's compiled code (a WPF menu).
    /// </summary>
    public class MenuBarViewTests
    {
        [Fact]
        public void EachHelpFileEntryIsHeadedWithItsOwnName()
        {
            MethodDefinition menuLoaded = ServiceEnvironmentTests.Type("DraviTec.CoreApp.exe", "DraviTec.CoreApp.Dialogs.MenuBarView").Methods.Single(method => method.Name == "MenuLoaded");
            Instruction name = menuLoaded.Body.Instructions.Single(i => (i.Operand as MethodReference)?.FullName.Contains("HelpMenuEntry::get_DisplayName") == true);

            Assert.Equal("set_Header", ((MethodReference)name.Next.Operand).Name);
        }
    }
}
