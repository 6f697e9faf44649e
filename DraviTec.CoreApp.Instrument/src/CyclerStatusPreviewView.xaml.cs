namespace DraviTec.CoreApp.Instrument 
{
    /// <summary>
    /// Interaction logic for CyclerStatusPreviewView.xaml
    /// </summary>
    public partial class CyclerStatusPreviewView : ICyclerStatusPreviewView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CyclerStatusPreviewView()
        {
            // Builds the element tree from the XAML, which declares only an empty grid.
            InitializeComponent();
        }
    }
}
