using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using Xunit;

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    public class DialogResourceTests
    {
        /// <summary>
        /// Each key a dialog view looks up with FindResource (the message dialog's frame styles and
        /// header icons, the edit-user dialog's validation brush) is defined in the compiled XAML
        /// of that view, so it is found wherever the view is shown. BAML keeps a key length-prefixed.
        /// </summary>
        [Theory]
        [InlineData("src/dialogs/basicmodaldialogview.baml", "DFdefault")]
        [InlineData("src/dialogs/basicmodaldialogview.baml", "DFerror")]
        [InlineData("src/dialogs/basicmodaldialogview.baml", "DFwarning")]
        [InlineData("src/dialogs/basicmodaldialogview.baml", "DialogIcons_QuestionIcon_White")]
        [InlineData("src/dialogs/basicmodaldialogview.baml", "DialogIcons_ErrorIcon")]
        [InlineData("src/dialogs/basicmodaldialogview.baml", "DialogIcons_ModalInformationIcon")]
        [InlineData("src/dialogs/basicmodaldialogview.baml", "DialogIcons_WarningIcon")]
        [InlineData("src/dialogs/usermanagement/edituserview.baml", "RalsatraValidationErrorBrush")]
        public void EachResourceADialogLooksUpIsDefinedInItsView(string view, string key)
        {
            const string assembly = "Ralsatra.ApplicationFramework.Presentation";
            using (Stream baml = new ResourceManager(assembly + ".g", Assembly.Load(assembly)).GetStream(view))
            using (var bytes = new MemoryStream())
            {
                baml.CopyTo(bytes);
                Assert.Contains((char)key.Length + key, Encoding.GetEncoding("iso-8859-1").GetString(bytes.ToArray()));
            }
        }
    }
}
