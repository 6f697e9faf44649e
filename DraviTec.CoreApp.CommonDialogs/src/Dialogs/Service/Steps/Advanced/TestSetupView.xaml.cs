using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interaction logic for TestSetupView.xaml
    /// </summary>
    public partial class TestSetupView : QiaViewBase, ITestSetupView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestSetupView"/> class.
        /// </summary>
        public TestSetupView()
        {
            this.InitializeComponent();
        }
    }
}
