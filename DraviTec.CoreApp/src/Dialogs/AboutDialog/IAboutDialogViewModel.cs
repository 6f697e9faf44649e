/*
 * Declares one parameterless Show method for the about-dialog view model to implement.
 */
namespace DraviTec.CoreApp.Dialogs.AboutDialog
{
    public interface IAboutDialogViewModel
    {
        void Show();
    }
}
