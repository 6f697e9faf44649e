namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    #region using...

    using System.Windows;
    using System.Windows.Controls;
    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;

    using DraviTec.QCHTAppPlugins;
    using DraviTec.QCHTAppPlugins.QIACubeHT;


    #endregion

    /// <summary>
    /// Interaction logic for WasteBottleView.xaml
    /// </summary>
    public partial class WasteBottleView : IWasteBottleView
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="WasteBottleView"/> class.
        /// </summary>
        public WasteBottleView()
        {
            InitializeComponent();
        }

        private void Chk_GridWasteBottleIsEmptied_LostFocus(object sender, RoutedEventArgs e)
        {
            // Ends the grid's pending edit when the checkbox loses focus, so the emptied flag
            // reaches the bound item without the user leaving the row.
            if (dagWasteGrid.IsBeingEdited)
            {
                dagWasteGrid.EndEdit();
            }
        }

        /// <summary>
        /// This will make view focus if view contains focusable element.
        /// </summary> 
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the first focusable child if one exists; with none, focus stays where it
            // was.
            if (FocusUtilities.FindFocusableChild(this) != null)
                FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
