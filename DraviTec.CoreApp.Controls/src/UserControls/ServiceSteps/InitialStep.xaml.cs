/*
 * Declares a reusable WPF step control that exposes header and body text, a done button and an
 * optional extra button as dependency properties, so a hosting view can set or bind each one. Each
 * value lives in the dependency property system and is read back through a matching CLR wrapper,
 * and the control keeps no other state and runs no code beyond loading its markup.
 */
namespace DraviTec.CoreApp.Controls.UserControls.ServiceSteps
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for InitialStep.xaml
    /// </summary>
    public partial class InitialStep : UserControl
    {
        /// <summary>
        /// The registered name string must match the wrapper property name, or XAML bindings will
        /// not resolve it. The empty-string default means an unset text reads as "" rather than
        /// null.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(InitialStep), new FrameworkPropertyMetadata(string.Empty));
        public static readonly DependencyProperty BodyTextProperty = DependencyProperty.Register("BodyText", typeof(string), typeof(InitialStep), new FrameworkPropertyMetadata(string.Empty));
        public static readonly DependencyProperty DoneButtonTextProperty = DependencyProperty.Register("DoneButtonText", typeof(string), typeof(InitialStep), new FrameworkPropertyMetadata(string.Empty));
        /// <summary>
        /// Defaults to null, so the done button has no command until one is set or bound.
        /// </summary>
        public static readonly DependencyProperty DoneCommandProperty = DependencyProperty.Register("DoneCommand", typeof(ICommand), typeof(InitialStep), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty DoneCommandParameterProperty = DependencyProperty.Register("DoneCommandParameter", typeof(object), typeof(InitialStep), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// The extra button mirrors the done button's text, command and parameter trio, plus a
        /// visibility flag.
        /// </summary>
        public static readonly DependencyProperty ExtraButtonTextProperty = DependencyProperty.Register("ExtraButtonText", typeof(string), typeof(InitialStep), new FrameworkPropertyMetadata(string.Empty));
        public static readonly DependencyProperty ExtraCommandProperty = DependencyProperty.Register("ExtraCommand", typeof(ICommand), typeof(InitialStep), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty ExtraCommandParameterProperty = DependencyProperty.Register("ExtraCommandParameter", typeof(object), typeof(InitialStep), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Defaults to false, so the extra button starts hidden until a host sets this to true.
        /// </summary>
        public static readonly DependencyProperty IsExtraButtonVisibleProperty = DependencyProperty.Register("IsExtraButtonVisible", typeof(bool), typeof(InitialStep), new PropertyMetadata(false));

        /// <summary>
        /// Initializes a new instance of the <see cref="InitialStep"/> class.
        /// </summary>
        public InitialStep()
        {
            // Loads the markup-defined visual tree, which must exist before any template element
            // can read the properties above.
            InitializeComponent();
        }

        /// <summary>
        /// WPF bindings and styles call SetValue directly and bypass these wrappers, so any logic
        /// added to a setter would not run for bound values.
        /// </summary>
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public string BodyText
        {
            get { return (string)GetValue(BodyTextProperty); }
            set { SetValue(BodyTextProperty, value); }
        }

        public string DoneButtonText
        {
            get { return (string)GetValue(DoneButtonTextProperty); }
            set { SetValue(DoneButtonTextProperty, value); }
        }

        public ICommand DoneCommand
        {
            get { return (ICommand)GetValue(DoneCommandProperty); }
            set { SetValue(DoneCommandProperty, value); }
        }

        public object DoneCommandParameter
        {
            get { return (object)GetValue(DoneCommandParameterProperty); }
            set { SetValue(DoneCommandParameterProperty, value); }
        }

        public string ExtraButtonText
        {
            get { return (string)GetValue(ExtraButtonTextProperty); }
            set { SetValue(ExtraButtonTextProperty, value); }
        }

        public ICommand ExtraCommand
        {
            get { return (ICommand)GetValue(ExtraCommandProperty); }
            set { SetValue(ExtraCommandProperty, value); }
        }

        public object ExtraCommandParameter
        {
            get { return (object)GetValue(ExtraCommandParameterProperty); }
            set { SetValue(ExtraCommandParameterProperty, value); }
        }

        /// <summary>
        /// The unboxing cast is valid because the registered default is false and the property is
        /// typed bool.
        /// </summary>
        public bool IsExtraButtonVisible
        {
            get { return (bool)GetValue(IsExtraButtonVisibleProperty); }
            set { SetValue(IsExtraButtonVisibleProperty, value); }
        }
    }
}
