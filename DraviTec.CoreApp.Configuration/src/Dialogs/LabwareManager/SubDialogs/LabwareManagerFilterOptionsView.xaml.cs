/*
 * Code-behind for the labware manager filter options view: the constructor builds the XAML-defined
 * element tree, and the Loaded handler moves keyboard focus to a focusable child found by
 * FocusUtilities.
 */
namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs
{
    using System.Windows;
    using System.Windows.Controls;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// Interaction logic for LabwareManagerFilterOptionsView.xaml
    /// </summary>
    public partial class LabwareManagerFilterOptionsView : QiaViewBase, ILabwareManagerFilterOptionsView
    {
        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="LabwareManagerFilterOptionsView" /> class.
        /// </summary>
        public LabwareManagerFilterOptionsView()
        {
            // Builds the element tree declared in XAML; the Loaded handler needs it to find a
            // focusable child.
            this.InitializeComponent();
        }
        #endregion

        #region Event Handler(s)
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            var element = FocusUtilities.FindFocusableChild(this);
            element.Focus();
        }

        #endregion
    }
}
