using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using DraviTec.CoreApp.CommonDialogs.Dialogs.FileDialogs;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The save file dialog and the run message dialog are built from XAML: the component their
    /// InitializeComponent loads is in the assembly's compiled resources and holds the elements the
    /// code-behind wires, the region the save dialog's view model fills, and the run message
    /// dialog's bindings to its caption, message text, commands and IsVisible* flags.
    /// </summary>
    public class ViewXamlTests
    {
        private const string Assembly = "DraviTec.CoreApp.CommonDialogs";

        [Theory]
        [InlineData("src/dialogs/filedialogs/extendedsavefiledialogview",
            "SaveFileDialogView_LayoutRoot lblLookIn cmbLookIn trvLookIn btnGoOneFolderUp lblPath lblCurrentPath btnNewFolder dagFileEntry " +
            "lblUNCPath txtEnteredUNCPath txtInfoText btnTextUNC imgWarning lblInvalidPath imgValid lblValidPath lblFileName lblFolderName " +
            "lblFileType txtEnteredPath txtEnteredFolderPath cmbFilteritems btnOk btnCancel ColumnHeaderAsText ItemList SubmitCommand " +
            ExtendedSaveFileDialogViewModel.ChildDialogRegion)]
        [InlineData("src/dialogs/runmessagedialog/runmessagedialog_3",
            "RunMessageDialogView_LayoutRoot txtDialogCaption txtDialogBody DialogHeader ErrorDescription " +
            "btnIgnore IgnoreCommand IsVisibleIgnore btnRefill RefillCommand IsVisibleRefill btnRetry RetryCommand IsVisibleRetry " +
            "btnStopRun StopCommand IsVisibleStop btnOK OkayCommand IsVisibleOkay btnCancel CancelCommand IsVisibleCancel " +
            "btnEjectTipAndRetry EjectTipAndRetryCommand IsVisibleEjectTipAndRetry btnNo NoCommand IsVisibleNo btnYes YesCommand IsVisibleYes " +
            "btnResume ResumeCommand IsVisibleResume btnWait WaitCommand IsVisibleWait " +
            "btnManualInteraction ManualInteractionCommand IsVisibleManualInteraction " +
            "btnMoveToSafetyPosition MoveToSafetyPositionCommand IsVisibleMoveToSafetyPosition " +
            "btnCloseImmediately CloseImmediatelyCommand IsVisibleCloseImmediately")]
        public void TheViewLoadsCompiledXamlHoldingWhatItsCodeAndViewModelUse(string view, string names)
        {
            Assembly assembly = System.Reflection.Assembly.Load(Assembly);
            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");

            // The URI InitializeComponent hands Application.LoadComponent: a UTF-16 string of the assembly.
            string uri = "/" + Assembly + ";component/" + view + ".xaml";
            Assert.Contains(latin1.GetString(Encoding.Unicode.GetBytes(uri)), latin1.GetString(File.ReadAllBytes(assembly.Location)));

            using (Stream stream = new ResourceManager(Assembly + ".g", assembly).GetStream(view + ".baml"))
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                string baml = latin1.GetString(bytes.ToArray());

                // BAML keeps a name, key or binding path length-prefixed.
                Assert.All(names.Split(' '), name => Assert.Contains((char)name.Length + name, baml));
            }
        }
    }
}
