using System.Diagnostics.CodeAnalysis;
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Adapter
{
    /// <summary>
    /// Interaction logic for AdapterView.xaml
    /// </summary>
    public partial class AdapterView : QiaViewBase, IAdapterView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterView"/> class.
        /// </summary>
        public AdapterView()
        {
            // Loads the markup from AdapterView.xaml, which declares only an empty grid named
            // AdapterView_LayoutRoot.
            InitializeComponent();
        }
    }
}
