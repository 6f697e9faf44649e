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
    /// Interaction logic for RunMessageDialog 3.xaml
    /// </summary>
    public class RunMessageDialogView : QiaViewBase, IRunMessageDialogView, System.Windows.Markup.IComponentConnector
    {
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Ralsatra.Theme.Controls.RalsatraRichTextBox txtDialogBody;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Grid RunMessageDialogView_LayoutRoot;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.TextBlock txtDialogCaption;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnIgnore;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnRefill;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnRetry;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnStopRun;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnOK;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnCancel;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnEjectTipAndRetry;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnNo;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnYes;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnResume;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnWait;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnManualInteraction;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnMoveToSafetyPosition;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Button btnCloseImmediately;
        
        private bool _contentLoaded;
        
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

        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this._contentLoaded) {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DraviTec.CoreApp.CommonDialogs;component/dialogs/runmessagedialog/runme" +
                    "ssagedialog%203.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Dialogs\RunMessageDialog\RunMessageDialog 3.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                
                #line 10 "..\..\..\Dialogs\RunMessageDialog\RunMessageDialog 3.xaml"
                ((DraviTec.CoreApp.CommonDialogs.Dialogs.RunMessageDialog.RunMessageDialogView)(target)).Loaded += new System.Windows.RoutedEventHandler(this.QiaViewBase_Loaded);
                
                #line default
                #line hidden
                return;
            case 2:
                this.RunMessageDialogView_LayoutRoot = ((System.Windows.Controls.Grid)(target));
                return;
            case 3:
                this.txtDialogCaption = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 4:
                this.txtDialogBody = ((Ralsatra.Theme.Controls.RalsatraRichTextBox)(target));
                return;
            case 5:
                this.btnIgnore = ((System.Windows.Controls.Button)(target));
                return;
            case 6:
                this.btnRefill = ((System.Windows.Controls.Button)(target));
                return;
            case 7:
                this.btnRetry = ((System.Windows.Controls.Button)(target));
                return;
            case 8:
                this.btnStopRun = ((System.Windows.Controls.Button)(target));
                return;
            case 9:
                this.btnOK = ((System.Windows.Controls.Button)(target));
                return;
            case 10:
                this.btnCancel = ((System.Windows.Controls.Button)(target));
                return;
            case 11:
                this.btnEjectTipAndRetry = ((System.Windows.Controls.Button)(target));
                return;
            case 12:
                this.btnNo = ((System.Windows.Controls.Button)(target));
                return;
            case 13:
                this.btnYes = ((System.Windows.Controls.Button)(target));
                return;
            case 14:
                this.btnResume = ((System.Windows.Controls.Button)(target));
                return;
            case 15:
                this.btnWait = ((System.Windows.Controls.Button)(target));
                return;
            case 16:
                this.btnManualInteraction = ((System.Windows.Controls.Button)(target));
                return;
            case 17:
                this.btnMoveToSafetyPosition = ((System.Windows.Controls.Button)(target));
                return;
            case 18:
                this.btnCloseImmediately = ((System.Windows.Controls.Button)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}
