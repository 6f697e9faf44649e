using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Resources;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.Theme;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable 
{
    /// <summary>
    /// View for the Worktable definitions of Reagent  
    /// </summary>
    public partial class ReagentView : QiaViewBase, IReagentView
    {

        #region Constructor for ReagentView

        /// <summary>
        /// Constructor for ReagentView where the View is initialized.
        /// </summary>
        public ReagentView()
        {
            InitializeComponent();
        }

        #endregion Constructor for ReagentView

        #region UI EventHandlers

        /// <summary>
        /// Event Handler necessary to allow only the sidebar items to be tab focused.
        /// This has been done to remove the scenario where the tab key will leave the dataGridControl
        /// and the sidebar.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">KeyEventArgs arguments</param>
        private void DagR1Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys, Return and Tab are swallowed in the tunnelling preview phase, so the
            // grid never moves its selection or focus with them. All other keys pass through.
            // Dropping Tab from this list would let Tab move focus out of the grid.
            switch (e.Key)
            {
                case Key.Down:
                case Key.Up:
                case Key.Left:
                case Key.Right:
                case Key.Return:
                case Key.Tab:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Focus to the first focusable control present in the loaded user control.
        /// </summary>
        /// <param name="sender">Reference to the source of the event</param>
        /// <param name="e">EventArgs that contains the event data</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // The search can come back null when no child can take focus. In that case focus stays
            // where it was.
            var firstFocusableChild = FocusUtilities.FindFocusableChild(this);
            if (firstFocusableChild != null)
            {
                firstFocusableChild.Focus();
            }
        }       

        #endregion UI EventHandlers
    }
}
