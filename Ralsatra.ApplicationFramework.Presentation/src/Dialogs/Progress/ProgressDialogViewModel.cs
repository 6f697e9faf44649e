using System;
using System.Globalization;
using System.Windows;
using Unity;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress
{
    /// <summary>
    /// Progress model for a non-modal dialog; the only close result it accepts is Cancel, which is
    /// honoured once and then reported through the Canceled event.
    /// </summary>
    public class ProgressDialogViewModel : NonModalDialogViewModelBase, IProgressDialogViewModel
    {
        public ProgressDialogViewModel(IUnityContainer container)
            : base(container)
        {
            DisplayName = "ProgressDialogViewModel";
        }

        /// <summary>
        /// Occurs, when cancellation has been requested.
        /// </summary>
        public event EventHandler<EventArgs> Canceled;

        /// <summary>
        /// Description of the action to be performed
        /// </summary>
        public string ActionDescription { get; private set; }

        /// <summary>
        /// Determines, whether the action to be performed can be associated with a defined amount of steps.
        /// </summary>
        public bool IsIndeterminate { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [show remaining time].
        /// </summary>
        public bool ShowRemainingTime { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [is estimated time remaining not visible].
        /// </summary>
        /// <remarks>
        /// If the operation is determined or the RemainingTime is not to be displayed this property is for the visibility condition of the ProgressTimeTextBlock
        /// </remarks>
        public bool IsEstimatedTimeRemainingNotVisible
        {
            // True only for a determinate operation that asked for the remaining time, so the time
            // text shows for Show(..., false, true) and stays hidden for any indeterminate call.
            get { return !IsIndeterminate && ShowRemainingTime; }
        }

        /// <summary>
        /// The EstimatedTimeRemaining Datum convert for the UI
        /// </summary>
        /// <value>The time remaining.</value>
        public TimeSpan EstimatedTimeRemaining
        {
            get
            {
                return estimatedTimeRemaining;
            }
            set
            {
                // The notification raised here names this property, so a binding to
                // EstimatedTimeRemaining is refreshed by this setter.
                if (estimatedTimeRemaining != value)
                {
                    estimatedTimeRemaining = value;
                    OnPropertyChanged("EstimatedTimeRemaining");
                }
            }
        }

        /// <summary>
        /// Must not be changed to int?, because the Data Mapping has no converter, for this instance
        /// </summary>
        public int Progress
        {
            get
            {
                return progress;
            }
            set
            {
                if (progress != value)
                {
                    progress = value;
                    OnPropertyChanged("Progress");
                }
            }
        }

        /// <summary>
        /// Updates the estimatedTimeRemaining value.
        /// </summary>
        /// <param name="newEstimatedTimeRemaining">The new estimatedTimeRemaining value.</param>
        public void UpdateEstimatedTimeRemaining(TimeSpan newEstimatedTimeRemaining)
        {
            // Goes through the setter so a changed value raises "EstimatedTimeRemaining" and the
            // UI shows the new value.
            EstimatedTimeRemaining = newEstimatedTimeRemaining;
        }

        /// <summary>
        /// Updates the Progress value.
        /// </summary>
        /// <param name="newProgress">The new progress value.</param>
        public void UpdateProgress(int newProgress)
        {
            // Goes through the setter so an unchanged value raises no notification and a changed
            // one raises "Progress".
            Progress = newProgress;
        }

        /// <summary>
        /// Shows the ProgressBar during a long Operation
        /// </summary>
        /// <param name="actionDescription">The title action.</param>
        /// <param name="isIndeterminate">if set to <see langword="true"></see> is indeterminate.</param>
        /// <param name="showRemainingTime">if set to <see langword="true"></see> is the RemainingTime visible.</param>
        public void Show(string actionDescription, bool isIndeterminate, bool showRemainingTime)
        {
            // All three values are set before Show() so the dialog opens with the description and
            // visibility flags already in place.
            IsIndeterminate = isIndeterminate;
            ActionDescription = actionDescription;
            ShowRemainingTime = showRemainingTime;
            Show();
        }

        /// <summary>
        /// Called when close command has been invoked.
        /// </summary>
        /// <param name="result">The result, which should be returned.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            switch (result)
            {
                case MessageBoxResult.Cancel:
                    // Set before reevaluating, so the close command turns disabled and a second
                    // Cancel cannot raise Canceled again.
                    isCancelled = true;
                    ReevaluateCommandsCanExecute();
                    OnCancel();
                    break;
                default:
                    // Any result other than Cancel is treated as a programming error rather than
                    // ignored.
                    string message = StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.ProgressDialog_UnexpectedDialogResultException);
                    throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Checks whether close command can be invoked.
        /// </summary>
        /// <param name="result">The result, which should be returned.</param>
        /// <returns>
        /// A value indicating whether a specified command can be executed.
        /// </returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            switch (result)
            {
                case MessageBoxResult.Cancel:
                    // Cancel is allowed only until it has been used once; this dialog is never
                    // closed with any other result.
                    return !isCancelled;
                default:
                    string message = StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.ProgressDialog_UnexpectedDialogResultException);
                    throw new InvalidOperationException(message);
            }
        }

        private void OnCancel()
        {
            // With no subscribers, cancelling only disables the command and does nothing else.
            if (Canceled != null)
            {
                Canceled(this, EventArgs.Empty);
            }
        }

        private TimeSpan estimatedTimeRemaining;
        private int progress;
        private bool isCancelled;
    }
}
