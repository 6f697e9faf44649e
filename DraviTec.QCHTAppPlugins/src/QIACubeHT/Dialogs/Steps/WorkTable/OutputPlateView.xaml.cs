using System.Windows;
using System.Diagnostics.CodeAnalysis;

using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;

#pragma warning disable 1591    // ignore missing XML comment, no external use

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// Represents the user Interface showing the output plate of the Worktable
    /// </summary>
    public partial class OutputPlateView : QiaViewBase, IOutputPlateView
    {
        /// <summary>
        /// Constructor for OutputPlateView consisting the main grid for the view along with the output plate control
        /// </summary>
        public OutputPlateView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set Focus on View Load
        /// </summary>
        /// <param name="sender">Sender of Load Event</param>
        /// <param name="e">Routed event arguments</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the first focusable child takes focus, so keyboard input starts on the output
            // plate control. If the view has nothing focusable, focus stays wherever it was.
            if (FocusUtilities.FindFocusableChild(this) != null)
            {
                FocusUtilities.FindFocusableChild(this).Focus();
            }
        }
    }
}
