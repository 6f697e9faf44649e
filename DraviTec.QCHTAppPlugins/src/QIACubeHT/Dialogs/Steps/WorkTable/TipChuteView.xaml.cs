using System;
using System.Windows;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Resources;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.Theme;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable 
{
    /// <summary>
    /// View for the Worktable definitions of Disposal  
    /// </summary>
    public partial class TipChuteView : QiaViewBase, ITipChuteView
    {

        #region Constructor for TipChuteView

        /// <summary>
        /// Constructor for TipChuteView where the View is initialized.
        /// </summary>
        public TipChuteView()
        {
            InitializeComponent();
        }

        #endregion Constructor for TipChuteView

        #region UI EventHandlers
        /// <summary>
        /// Focus to the first focusable control present in the loaded user control.
        /// </summary>
        /// <param name="sender">Reference to the source of the event</param>
        /// <param name="e">EventArgs that contains the event data</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // This runs on Loaded, so the child controls exist by then. If nothing focusable is
            // found, focus is left unchanged rather than cleared.
            var firstFocusableChild = FocusUtilities.FindFocusableChild(this);
            if (firstFocusableChild != null)
            {
                firstFocusableChild.Focus();
            }
        }       

        #endregion UI EventHandlers
    }
}
