namespace DraviTec.CoreApp.Instrument 
{
    /// <summary>
    /// Interaction logic for CyclerEnvironmentView.xaml
    /// </summary>
    public partial class CyclerEnvironmentView : ICyclerEnvironmentView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CyclerEnvironmentView()
        {
            // Builds the element tree from the XAML, here only the empty layout grid.
            InitializeComponent();
        }
    }
}
