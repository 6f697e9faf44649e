namespace DraviTec.CoreApp.Controls.UserControls.ServiceSteps
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for SuccessStep.xaml
    /// </summary>
    public partial class SuccessStep : UserControl
    {
        // Using a DependencyProperty as the backing store for HeaderText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(SuccessStep), new FrameworkPropertyMetadata(string.Empty));

        // Using a DependencyProperty as the backing store for BodyText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty BodyTextProperty = DependencyProperty.Register("BodyText", typeof(string), typeof(SuccessStep), new FrameworkPropertyMetadata(string.Empty));

        // Using a DependencyProperty as the backing store for RestartButtonText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RestartButtonTextProperty = DependencyProperty.Register("RestartButtonText", typeof(string), typeof(SuccessStep), new FrameworkPropertyMetadata(string.Empty));

        // Using a DependencyProperty as the backing store for RestartCommand.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RestartCommandProperty = DependencyProperty.Register("RestartCommand", typeof(ICommand), typeof(SuccessStep), new FrameworkPropertyMetadata(null));

        // Using a DependencyProperty as the backing store for IsButtonVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsButtonVisibleProperty = DependencyProperty.Register("IsButtonVisible", typeof(bool), typeof(SuccessStep), new PropertyMetadata(true));

        /// <summary>
        /// Initializes a new instance of the <see cref="SuccessStep"/> class.
        /// </summary>
        public SuccessStep()
        {
            // InitializeComponent loads SuccessStep.xaml, whose bindings find these properties
            // through the root name successStep. The paths there must match the registered
            // property names, or the elements stay blank without error.
            InitializeComponent();
        }
        
        /// <summary>
        /// Gets or sets the header text.
        /// </summary>
        /// <value>
        /// The header text.
        /// </value>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            // Bindings and styles set the value directly and skip this setter, so any logic added
            // here would not run for them.
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the body text.
        /// </summary>
        /// <value>
        /// The body text.
        /// </value>
        public string BodyText
        {
            get { return (string)GetValue(BodyTextProperty); }
            set { SetValue(BodyTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the restart button text.
        /// </summary>
        /// <value>
        /// The restart button text.
        /// </value>
        public string RestartButtonText
        {
            get { return (string)GetValue(RestartButtonTextProperty); }
            set { SetValue(RestartButtonTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the restart command.
        /// </summary>
        /// <value>
        /// The restart command.
        /// </value>
        public ICommand RestartCommand
        {
            // Left null, the restart button still shows and is enabled but does nothing on click.
            // No command parameter is bound, so Execute always receives null.
            get { return (ICommand)GetValue(RestartCommandProperty); }
            set { SetValue(RestartCommandProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this instance is button visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is button visible; otherwise, <c>false</c>.
        /// </value>
        public bool IsButtonVisible
        {
            // Defaults to true, unlike the extra button on InitialStep, so the restart button
            // shows unless a caller sets this to false. False collapses it, so it takes no space.
            get { return (bool)GetValue(IsButtonVisibleProperty); }
            set { SetValue(IsButtonVisibleProperty, value); }
        }
    }
}
