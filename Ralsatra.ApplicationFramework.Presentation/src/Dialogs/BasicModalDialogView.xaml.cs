namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using ApplicationFramework.Presentation.MVVM;
    using Theme.Bindings;
    using Theme.Controls;

    /// <summary>
    /// Interaction logic for the BasicModalDialogView.xaml.
    /// </summary>
    public partial class BasicModalDialogView : QiaViewBase, IBasicModalDialogView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicModalDialogView"/> class.
        /// </summary>
        public BasicModalDialogView()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Sets the event handlers for the QiaViewBase and the View Model, sublcasses of the BasicModalDialogView must call this method.
        /// </summary>
        /// <param name="newViewModel">The new view model.</param>
        protected override void OnAddAllViewModelHandlers(IViewModel newViewModel)
        {
            base.OnAddAllViewModelHandlers(newViewModel);

            // The base setter has already set ViewModel and DataContext, so CurrentViewModel is
            // the new instance and the opaque-background trigger binds against it.
            this.SetDialogStyle();
            this.CurrentViewModel.PropertyChanged += this.OnBasicModalDialogViewModelPropertyChanged;
        }

        /// <summary>
        /// Releases the event handlers for the QiaViewBase and the View Model, sublcasses of the BasicModalDialogView must call this method.
        /// </summary>
        /// <param name="oldViewModel">The old view model.</param>
        protected override void OnReleaseAllViewModelHandlers(IViewModel oldViewModel)
        {
            base.OnReleaseAllViewModelHandlers(oldViewModel);

            // The base setter has not yet replaced the field, so CurrentViewModel still returns
            // the old view model being released.
            this.CurrentViewModel.PropertyChanged -= this.OnBasicModalDialogViewModelPropertyChanged;
        }
        #endregion Overrides

        #region Properties

        /// <summary>
        /// Convenience property to easily reference the View Model and get Intellisense
        /// </summary>
        private BasicModalDialogViewModel CurrentViewModel
        {
            get
            {
                return this.ViewModel as BasicModalDialogViewModel;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the dialog color
        /// </summary>
        private void SetDialogStyle()
        {
            // A Style is sealed once it is in use and cannot take new setters. A fresh Style is
            // therefore built on every call and replaces the previous one.
            Style dialogFrameStyle = new Style();
            dialogFrameStyle.TargetType = typeof(DialogFrame);
            DataTrigger trigger = new DataTrigger()
            {
                Binding = new BindingRO("IsDialogBackgroundOpaque"),
                Value = true
            };

            // Set the style for the selected dialog state when IsDialogBackgroundOpaque is true
            trigger.Setters.Add(new Setter(DialogFrame.TransparentBackgroundProperty, new SolidColorBrush(Color.FromArgb(0xFF, 0x1b, 0x30, 0x67))));
            dialogFrameStyle.Triggers.Add(trigger);

            // Set the style based on the selected dialog type
            switch (this.CurrentViewModel.DialogType)
            {
                case DialogType.ConfirmationDialog:
                    // Resource keys must be resolvable from this view; FindResource throws when a
                    // key is missing.
                    dialogFrameStyle.BasedOn = this.FindResource("DFdefault") as Style;
                    this.SetHeaderImageSource(dialogFrameStyle, "DialogIcons_QuestionIcon_White");
                    break;
                case DialogType.ErrorDialog:
                    dialogFrameStyle.BasedOn = this.FindResource("DFerror") as Style;
                    this.SetHeaderImageSource(dialogFrameStyle, "DialogIcons_ErrorIcon");
                    break;
                case DialogType.InformationDialog:
                    dialogFrameStyle.BasedOn = this.FindResource("DFdefault") as Style;
                    this.SetHeaderImageSource(dialogFrameStyle, "DialogIcons_ModalInformationIcon");
                    break;
                case DialogType.WarningDialog:
                    dialogFrameStyle.BasedOn = this.FindResource("DFwarning") as Style;
                    this.SetHeaderImageSource(dialogFrameStyle, "DialogIcons_WarningIcon");
                    break;
                default:
                    dialogFrameStyle.BasedOn = this.FindResource("DFdefault") as Style;
                    this.SetHeaderImageSource(dialogFrameStyle, "DialogIcons_ModalInformationIcon");
                    break;
            }

            this.dialogFrame.Style = dialogFrameStyle;
        }

        /// <summary>
        /// Sets the header image source. This is a helper function since the header images use the same property names
        /// in each of the colored DialogFrame styles.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="resourceName">Name of the resource.</param>
        private void SetHeaderImageSource(Style style, string resourceName)
        {
            style.Setters.Add(new Setter(DialogFrame.HeaderImageSourceProperty, this.FindResource(resourceName)));
        }
        #endregion Methods

        #region Event Handling

        private void OnBasicModalDialogViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only DialogType changes restyle the frame; other properties are ignored.
            if (e.PropertyName == "DialogType")
            {
                // When DialogType changes, set the correct dialog style
                this.SetDialogStyle();
            }
        }

        private void ButtonsPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Set the focus on the cancel button if it is visible
            if (this.btnCancel != null && this.btnCancel.IsVisible)
            {
                this.btnCancel.Focus();
            }
        }
        #endregion
    }
}
