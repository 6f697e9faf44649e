/*
 * Code-behind for the tip rack view: once a Border in the markup loads, its child element is
 * handed to the view model as TipControl. When the view itself loads, keyboard focus moves to a
 * focusable child found inside it.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.ObjectModel;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs
{
    public partial class CommonTipRackView : ICommonTipRackView
    {
        #region Constructors and Destructors 

        public CommonTipRackView()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private CommonTipRackViewModel GetViewModel()
        {
            // The direct cast throws InvalidCastException if ViewModel is another type.
            return (CommonTipRackViewModel) ViewModel;
        }

        private void Border_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var border = (Border) sender;
            // Border holds only one Child, so that element becomes the view model's TipControl.
            GetViewModel().TipControl = border.Child;
        }

        private void QiaViewBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Focus is set on load, when the visual tree exists to be searched.
            Ralsatra.ApplicationFramework.Presentation.Utility.FocusUtilities.FindFocusableChild(this).Focus();
        }

        #endregion
    }
}
