using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using System.Windows;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.StartRunConfirmationDialog
{
    /// <summary>
    /// Defines the <see cref="StartRunConfirmationDialogViewModel" />
    /// </summary>
    public class StartRunConfirmationDialogViewModel : ModalDialogViewModelBase, IStartRunConfirmationDialogViewModel
    {
        #region Fields

        /// <summary>
        /// Defines the _captionText
        /// </summary>
        private string _captionText;

        /// <summary>
        /// Defines the _bodyText
        /// </summary>
        private string _bodyText;

        /// <summary>
        /// Defines the _okayCommand
        /// </summary>
        private RalsatraCommand<EmptyCommandArgument> _okayCommand;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StartRunConfirmationDialogViewModel"/> class.
        /// </summary>
        /// <param name="container">The <see cref="IUnityContainer"/></param>
        /// <param name="dispatcher">The <see cref="IDispatcher"/></param>
        /// <param name="componentDispatcher">The <see cref="IComponentDispatcher"/></param>
        public StartRunConfirmationDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            // The command is created before DisplayName is set, so OkayCommand already exists when
            // a view first binds to this view model.
            CreateLocalCommands();
            // nameof gives the fixed text "StartRunConfirmationDialog" at compile time, so
            // renaming that symbol also changes the display name.
            DisplayName = nameof(StartRunConfirmationDialog);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or Sets the BodyText
        /// </summary>
        public string BodyText
        {
            get
            {
                return _bodyText;
            }

            // The private setter means only ShowConfirmation fills the texts; callers cannot
            // change them while the dialog is open.
            private set
            {
                // Strings compare by value, so setting the same text again raises no
                // PropertyChanged.
                if (_bodyText != value)
                {
                    _bodyText = value;
                    OnPropertyChanged(nameof(BodyText));
                }
            }
        }

        /// <summary>
        /// Gets or Sets the CaptionText
        /// </summary>
        public string CaptionText
        {
            get
            {
                return _captionText;
            }

            private set
            {
                if (_captionText != value)
                {
                    _captionText = value;
                    OnPropertyChanged(nameof(CaptionText));
                }
            }
        }

        /// <summary>
        /// Gets or Sets the OkayCommand
        /// </summary>
        public RalsatraCommand<EmptyCommandArgument> OkayCommand
        {
            get
            {
                return _okayCommand;
            }

            // Unlike the texts, the command can be replaced from outside, and the view is notified
            // when it is.
            set
            {
                if (_okayCommand != value)
                {
                    _okayCommand = value;
                    OnPropertyChanged(nameof(OkayCommand));
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The ShowConfirmation
        /// </summary>
        /// <param name="message">The <see cref="RalsatraMessageBase"/></param>
        /// <param name="caption">The <see cref="string"/></param>
        /// <returns>The <see cref="MessageBoxResult"/></returns>
        public MessageBoxResult ShowConfirmation(RalsatraMessageBase message, string caption)
        {
            // Caption and body are set before ShowModal so the dialog has its text when it
            // appears.
            CaptionText = caption;
            BodyText = message.ToStringUIWithId();
            // Both the okay and the close handlers only call Close, so this class does not record
            // which button was pressed.
            return ShowModal();
        }

        /// <summary>
        /// The OnCloseCommandExecute
        /// </summary>
        /// <param name="result">The <see cref="MessageBoxResult"/></param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // The requested result is ignored, so every close request closes the dialog the same
            // way.
            Close();
        }

        /// <summary>
        /// The OnCloseCommandCanExecute
        /// </summary>
        /// <param name="result">The <see cref="MessageBoxResult"/></param>
        /// <returns>The <see cref="bool"/></returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Closing is always allowed, so the dialog can never be held open by this check.
            return true;
        }

        /// <summary>
        /// The OnOkayCommandExecute
        /// </summary>
        /// <param name="result">The <see cref="EmptyCommandArgument"/></param>
        protected void OnOkayCommandExecute(EmptyCommandArgument result)
        {
            Close();
        }

        /// <summary>
        /// The OnOkayCommandCanExecute
        /// </summary>
        /// <param name="result">The <see cref="EmptyCommandArgument"/></param>
        /// <returns>The <see cref="bool"/></returns>
        protected bool OnOkayCommandCanExecute(EmptyCommandArgument result)
        {
            // OK is always enabled because there is nothing to validate before confirming.
            return true;
        }

        /// <summary>
        /// The CreateLocalCommands
        /// </summary>
        private void CreateLocalCommands()
        {
            // The view model is passed as the first argument together with the execute and
            // can-execute handlers.
            OkayCommand = new RalsatraCommand<EmptyCommandArgument>(this,
                                                            OnOkayCommandExecute,
                                                            OnOkayCommandCanExecute);
        }

        /// <summary>
        /// The ReevaluateCommandsCanExecute
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // This override only delegates to the base and adds no command checks of its own.
            base.ReevaluateCommandsCanExecute();
        }
        #endregion Methods
    }
    }
