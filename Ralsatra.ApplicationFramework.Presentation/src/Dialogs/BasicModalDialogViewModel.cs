using System.Windows;

using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// Represents the business logic for a basic modal dialog.
    /// All private business logic of this class is responsible for setting the public data model for the view.
    /// </summary>
    /// <seealso cref="ModalDialogViewModelBase" />
    /// <seealso cref="IConfirmationDialogViewModel" />
    /// <seealso cref="IErrorDialogViewModel" />
    /// <seealso cref="IInformationDialogViewModel" />
    public class BasicModalDialogViewModel : ModalDialogViewModelBase, IConfirmationDialogViewModel, IErrorDialogViewModel, IInformationDialogViewModel
    {
        #region Declarations

        /// <summary>
        /// <see cref="CaptionText"/>.
        /// </summary>
        private string captionText;

        /// <summary>
        /// <see cref="BodyText"/>.
        /// </summary>
        private string bodyText;

        /// <summary>
        /// <see cref="IsCancelButtonVisible"/>
        /// </summary>
        private bool isCancelButtonVisible;

        /// <summary>
        /// <see cref="DialogType"/>.
        /// </summary>
        private DialogType dialogType;


        /// <summary>
        /// <see cref="BasicModalDialogViewModel.ConfirmationDialogType"/>.
        /// </summary>
        private ConfirmationDialogType confirmationDialogType;

        /// <summary>
        /// Denotes if the dialog's background dim is opaque or opacity set to 60%
        /// </summary>
        private bool isBackgroundOpaque;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicModalDialogViewModel"/> class with the given parameters.
        /// </summary>
        /// <param name="container">The unity container to be used, cannot be <c>null</c>.</param>
        /// <param name="dispatcher">The UI-thread dispatcher.</param>
        /// <param name="componentDispatcher">The component dispatcher.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="container"/> is <c>null</c>.</exception>
        public BasicModalDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            // This fixed display name identifies the view model. It is the same for confirmation,
            // error and information dialogs.
            this.DisplayName = "BasicModalDialogViewModel";
        }

        #region Commands

        /// <summary>
        /// Closes the dialog if a parameter is handed over.
        /// </summary>
        /// <param name="result">The handed <see cref="MessageBoxResult"/>.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Every result passed in closes the dialog. The result itself was already stored in
            // DialogResult by the base class.
            Close();
        }

        /// <summary>
        /// Evalutates if the dialog can be closed by the close command.
        /// </summary>
        /// <param name="result">The handed <see cref="MessageBoxResult"/>.</param>
        /// <returns><c>true</c>.</returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Every MessageBoxResult is accepted, so buttons bound to the close command are always
            // enabled.
            return true;
        }

        #endregion

        /// <summary>
        /// Gets the confirmation dialog type that can be used for choosing the correct custom DataTemplate.
        /// </summary>
        /// <value>
        /// The confirmation dialog type.
        /// </value>
        public ConfirmationDialogType ConfirmationDialogType
        {
            get
            {
                return this.confirmationDialogType;
            }

            // Unlike the other setters, this one raises PropertyChanged even when the value is
            // unchanged.
            private set
            {
                this.confirmationDialogType = value;
                OnPropertyChanged(nameof(ConfirmationDialogType));
            }
        }

        /// <summary>
        /// Gets the dialog body text, which is shown in the middle of the dialog.
        /// </summary>
        public string BodyText
        {
            get
            {
                return this.bodyText;
            }

            private set
            {
                // PropertyChanged is raised only when the text actually changes. Reusing the same
                // instance with the same message does not notify the view again.
                if (this.bodyText != value)
                {
                    this.bodyText = value;
                    OnPropertyChanged(nameof(BodyText));
                }
            }
        }

        
        /// <summary>
        /// Gets the dialog title.
        /// </summary>
        public string CaptionText
        {
            get
            {
                return this.captionText;
            }

            private set
            {
                if (this.captionText != value)
                {
                    this.captionText = value;
                    OnPropertyChanged(nameof(CaptionText));
                }
            }
        }

        /// <summary>
        /// Control for visibility of cancel button in dialog box.
        /// </summary>
        public bool IsCancelButtonVisible
        {
            get
            {
                return this.isCancelButtonVisible;
            }

            // This setter is public, but each Show method sets it again before showing the dialog.
            // A value set earlier by a caller is therefore replaced.
            set
            {
                if (this.isCancelButtonVisible != value)
                {
                    this.isCancelButtonVisible = value;
                    OnPropertyChanged(nameof(IsCancelButtonVisible));
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of this dialog - e.g. for colors in dialogs, do not change the <see cref="DialogType"/> directly
        /// but use the ShowMe-methods.
        /// </summary>
        public DialogType DialogType
        {
            get
            {
                return this.dialogType;
            }
            // Each Show method sets this before ShowModal. Changing it directly is overwritten on
            // the next Show call.
            set
            {
                if (this.dialogType != value)
                {
                    this.dialogType = value;
                    OnPropertyChanged(nameof(DialogType));
                }
            }
        }

        /// <summary>
        /// Gets/sets the flag if the dialog's background dim is opaque or opacity set to 60%
        /// </summary>
        public bool IsDialogBackgroundOpaque
        {
            get
            {
                return this.isBackgroundOpaque;
            }
            set
            {
                if (this.isBackgroundOpaque != value)
                {
                    this.isBackgroundOpaque = value;
                    OnPropertyChanged(nameof(IsDialogBackgroundOpaque));
                }
            }
        }

        /// <summary>
        /// Shows a confirmation dialog.
        /// </summary>
        /// <param name="message">The message text for the dialog body.</param>
        /// <param name="caption">The caption text for the dialog title.</param>
        /// <returns>Returns the selected dialog result of this confirmation dialog.</returns>
        public MessageBoxResult ShowConfirmation(RalsatraMessageBase message, string caption)
        {
            // A null message throws here, before any property changes or the dialog is shown.
            this.BodyText = message.ToStringUIWithId();
            // Confirmation dialogs show a cancel button. This overload resets
            // ConfirmationDialogType to its initial value.
            this.CaptionText = caption;
            this.IsCancelButtonVisible = true;
            this.DialogType = DialogType.ConfirmationDialog;
            this.ConfirmationDialogType = default(ConfirmationDialogType);

            return ShowModal();
        }

        /// <summary>
        /// Shows a confirmation dialog.
        /// </summary>
        /// <param name="message">The message text for the dialog body.</param>
        /// <param name="caption">The caption text for the dialog title.</param>        
        /// <param name="confirmationType">The type of confirmation dialog to be opened.</param>
        /// <returns>Returns the selected dialog result of this confirmation dialog.</returns>
        public MessageBoxResult ShowConfirmation(RalsatraMessageBase message, string caption, ConfirmationDialogType confirmationType)
        {
            this.BodyText = message.ToStringUIWithId();
            this.CaptionText = caption;
            this.IsCancelButtonVisible = true;
            this.DialogType = DialogType.ConfirmationDialog;
            // The type is set last, just before showing, so a DataTemplate chosen from it matches
            // this call.
            this.ConfirmationDialogType = confirmationType;

            return ShowModal();
        }

        /// <summary>
        /// Shows an error dialog.
        /// </summary>
        /// <param name="message">The message text for the dialog body.</param>
        /// <param name="caption">The caption text for the dialog title.</param>
        /// <returns>Returns the selected dialog result of this error dialog.</returns>
        /// <remarks>Shows a dialog with one button.</remarks>
        public MessageBoxResult ShowError(RalsatraMessageBase message, string caption)
        {
            // The short overload always uses a non-opaque background, so it resets any opaque
            // setting left over from a previous call.
            return ShowError(message, caption, false);
        }

        /// <summary>
        /// Shows an error dialog.
        /// </summary>
        /// <param name="message">The message text for the dialog body.</param>
        /// <param name="caption">The caption text for the dialog title.</param>
        /// <param name="isDialogBackgroundOpaque">Denotes if the dialog's background dim is opaque or opacity set to 60%</param>
        /// <returns>Returns the selected dialog result of this error dialog.</returns>
        /// <remarks>Shows a dialog with one button.</remarks>
        public MessageBoxResult ShowError(RalsatraMessageBase message, string caption, bool isDialogBackgroundOpaque)
        {
            // The opacity is set before the texts, so it applies to the dialog about to open. It
            // stays set on this instance for later calls that do not set it.
            IsDialogBackgroundOpaque = isDialogBackgroundOpaque;
            this.BodyText = message.ToStringUIWithId();
            this.CaptionText = caption;
            this.IsCancelButtonVisible = false;
            this.DialogType = DialogType.ErrorDialog;

            return ShowModal();
        }

        /// <summary>
        /// Shows an information dialog.
        /// </summary> 
        /// <param name="message">The message text for the dialog body.</param>
        /// <param name="caption">The caption text for the dialog title.</param>
        /// <returns>Returns the selected dialog result of this information dialog.</returns>
        /// <remarks>Shows a dialog with one button.</remarks>
        public MessageBoxResult ShowInformation(RalsatraMessageBase message, string caption)
        {
            this.BodyText = message.ToStringUIWithId();
            this.CaptionText = caption;
            // Information and error dialogs show only one button.
            this.IsCancelButtonVisible = false;
            // This overload does not touch IsDialogBackgroundOpaque. A value left by an earlier
            // opaque call on the same instance stays in effect.
            this.DialogType = DialogType.InformationDialog;

            return ShowModal();
        }

        /// <summary>
        /// Shows an information dialog.
        /// </summary> 
        /// <param name="message">The message text for the dialog body.</param>
        /// <param name="caption">The caption text for the dialog title.</param>
        /// <param name="isDialogBackgroundOpaque">Denotes if the dialog's background dim is opaque or opacity set to 60%</param>
        /// <returns>Returns the selected dialog result of this information dialog.</returns>
        /// <remarks>Shows a dialog with one button.</remarks>
        public MessageBoxResult ShowInformation(RalsatraMessageBase message, string caption, bool isDialogBackgroundOpaque)
        {
            // The flag is set here because the shorter overload it calls does not set it.
            IsDialogBackgroundOpaque = isDialogBackgroundOpaque;
            return ShowInformation(message, caption);
        }

    }
}
