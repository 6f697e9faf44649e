using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress
{
    /// <summary>
    /// Interaction logic for ProgressDialogView.xaml.
    /// </summary>
    public partial class ProgressDialogView : MitavikViewBase, IProgressDialogView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressDialogView"/> class.
        /// </summary>
        public ProgressDialogView()
        {
            // Loads the matching markup and creates the named progress bar and cancel button;
            // until this runs those fields stay null, so it must come first.
            InitializeComponent();

        }

    }
}
