/*
 * Code-behind for the input plate view: when its loaded handler runs, keyboard focus moves to a
 * focusable child that FocusUtilities finds inside the view.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable {
    using System.Windows;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    /// <summary>
    /// Interaction logic for InputPlateView.xaml
    /// </summary>
    public partial class InputPlateView : QiaViewBase, IInputPlateView {
        public InputPlateView() {
            this.InitializeComponent();
        }

        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e) {
            // The search runs twice, once for the null test and once to focus; if nothing is
            // found, focus stays where it was.
            if (FocusUtilities.FindFocusableChild(this) != null) {
                FocusUtilities.FindFocusableChild(this).Focus();
            }
        }

    }
}
