/*
 * Code-behind for a WPF view. When the loaded handler runs, it gives keyboard focus to the
 * focusable child that FocusUtilities finds, if there is one.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using System.Windows;
    using System.Windows.Controls;

    public partial class FilterPlateView: QiaViewBase,IFilterPlateView
    {

        public FilterPlateView()
        {
            
            this.InitializeComponent();
        }

        void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // The null check means Focus is only called when the view has something that can take
            // focus.
            if (FocusUtilities.FindFocusableChild(this) != null)
            {
                FocusUtilities.FindFocusableChild(this).Focus();
            }
        }
    }
}
