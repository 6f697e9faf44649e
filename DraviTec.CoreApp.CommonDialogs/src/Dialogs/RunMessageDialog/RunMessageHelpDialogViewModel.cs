/*
 * Backs a modal dialog that shows the help text of a StatusMessage. ShowDialog sets the header and
 * stores the message, then uses SetHelpMessage to turn the message's RalsatraHelpMessage into
 * display text. It then calls ShowModal and returns its MessageBoxResult. DialogHeader,
 * OutputMessage and HelpMessage raise change notifications only when their value actually changes.
 */
using System.Windows;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunMessageDialog
{
    public class RunMessageHelpDialogViewModel : ModalDialogViewModelBase, IRunMessageHelpDialogViewModel
    {
        private StatusMessage _outputMessage;

        public RunMessageHelpDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            DisplayName = CommonDlgTexts.DisplayName_RunMessageHelpDialog;
        }

        /// <summary>
        /// The passed result is ignored, so every close request simply closes the dialog.
        /// </summary>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            Close();
        }

        /// <summary>
        /// Closing is always allowed, whatever result is requested.
        /// </summary>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        private string _dialogHeader;

        public string DialogHeader
        {
            get { return _dialogHeader; }
            set
            {
                // Assigning the same title again raises no DialogHeader notification.
                if (_dialogHeader != value)
                {
                    _dialogHeader = value;
                    OnPropertyChanged("DialogHeader");
                }
            }
        }

        public StatusMessage OutputMessage
        {
            get { return _outputMessage; }
            set
            {
                if (_outputMessage != value)
                {
                    _outputMessage = value;
                    OnPropertyChanged("OutputMessage");
                }
            }
        }

        public MessageBoxResult ShowDialog(string title, StatusMessage statusMessage)
        {
            DialogHeader = title;
            // This writes the backing field, so no OutputMessage notification fires, and it must
            // come before SetHelpMessage, which reads OutputMessage.
            _outputMessage = statusMessage;
            SetHelpMessage();
            // ShowModal comes last so the header and help text are in place first; its result goes
            // back to the caller.
            return ShowModal();
        }

        public void SetHelpMessage()
        {
            // Throws if OutputMessage is null, and InvalidCastException if its help message is not
            // an RalsatraMessageBase.
            HelpMessage = OutputMessage.RalsatraHelpMessage.ToStringUI();
        }

        private string _helpMessage;

        /// <summary>
        /// Gets or sets the help message.
        /// </summary>
        public string HelpMessage
        {
            get { return _helpMessage; }
            set
            {
                if (_helpMessage != value)
                {
                    _helpMessage = value;
                    OnPropertyChanged("HelpMessage");
                }
            }
        }
    }
}
