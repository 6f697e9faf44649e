using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interaction logic for TroubleshootingTestsView.xaml
    /// </summary>
    public partial class TroubleshootingTestsView : QiaViewBase, ITroubleshootingTestsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TroubleshootingTestsView"/> class.
        /// </summary>
        public TroubleshootingTestsView()
        {
            this.InitializeComponent();
        }

        private TroubleshootingTestsViewModel ViewModel
        {
            get { return (TroubleshootingTestsViewModel)base.ViewModel; }
        }

        private void CbxAll_Checked(object sender, RoutedEventArgs e)
        {
            this.ViewModel.CheckUncheckAllTests(true);
        }

        private void CbxAll_Unchecked(object sender, RoutedEventArgs e)
        {
            this.ViewModel.CheckUncheckAllTests(false);
        }
    }
}
