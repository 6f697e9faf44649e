/*
 * Builds a view whose controls are declared in markup and, once it has loaded, gives keyboard
 * focus to a focusable child found inside it.
 */
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// GeneralView
    /// </summary>
    public partial class GeneralView : QiaViewBase, IGeneralView
{
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GeneralView class.
        /// </summary>
        public GeneralView()
        {
            // Creates the markup-declared controls, which must exist before the load handler
            // searches them.
            this.InitializeComponent();
        }

        #endregion // Constructors

        #region UI event handlers

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set after loading, because only then are the child controls in place to be
            // found.
            FocusUtilities.FindFocusableChild(this).Focus();
        }

        #endregion
    }
}
