namespace DraviTec.CoreApp.Controls.UserControls.ServiceSteps
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MoreStepsAhead.xaml
    /// </summary>
    public partial class MoreStepsAhead : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MoreStepsAhead"/> class.
        /// </summary>
        public MoreStepsAhead()
        {
            // Exposes no properties, so callers cannot pass text in; the panel shows only what its
            // XAML sets.
            InitializeComponent();
        }
    }
}
