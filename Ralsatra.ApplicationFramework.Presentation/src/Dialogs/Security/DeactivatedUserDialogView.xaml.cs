/*
 * Code-behind for the deactivated-user dialog view, which only builds its XAML-declared content
 * and adds no logic of its own.
 */
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Security
{
    /// <summary>
    ///     Interaction logic for DeactivatedUserDialogView.xaml.
    /// </summary>
    public partial class DeactivatedUserDialogView : MitavikViewBase, IDeactivatedUserDialogView
    {
        #region Constructors

        /// <summary>
        ///     Constructor.
        /// </summary>
        public DeactivatedUserDialogView()
        {
            // Loads the XAML markup; without this call none of the declared controls would exist.
            this.InitializeComponent();
        }

        #endregion
    }
}
