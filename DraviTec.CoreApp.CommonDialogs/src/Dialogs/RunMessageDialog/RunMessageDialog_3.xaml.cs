namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunMessageDialog
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using System;

    /// <summary>
    /// Interaction logic for RunMessageDialog_3.xaml
    /// </summary>
    public partial class RunMessageDialogView : QiaViewBase, IRunMessageDialogView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RunMessageDialogView"/> class.
        /// </summary>
        public RunMessageDialogView() : base() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Set the focus on the first focusable child upon load of the dialog
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The EventArgs.</param>
        private void QiaViewBase_Loaded(object sender, RoutedEventArgs e)
        {
            FocusUtilities.FindFocusableChild(this).Focus();
        }
    }
}
