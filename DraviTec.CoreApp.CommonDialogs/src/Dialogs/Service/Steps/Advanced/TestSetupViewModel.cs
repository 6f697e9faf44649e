using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using CommonServiceLocator;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.CommonDialogs.Resources;
using System.Windows;
using DraviTec.CoreApp.CommonDialogs.TransferObject;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// TestSetup dialog ViewModel
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public class TestSetupViewModel : ModalDialogViewModelBase, ITestSetupViewModel
    {
        private string dialogHeader;
        private bool isPostTestScr;
        private string infoText;
        private TestOption testOption;

        public TestSetupViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            CreateLocalCommands();
            DisplayName = "TestSetupViewModel";
        }

        public TestOption TestOption
        {
            get
            {
                return testOption;
            }
            set
            {
                testOption = value;
            }
        }

        //Method to display controls from Advanced Settings
        public bool IsTestOptionVisible
        {
            get
            {
                return !this.isPostTestScr;
            }
        }

        //Method to display controls for Post Test screen
        public bool IsPostTest
        {
            get
            {
                return this.isPostTestScr;
            }
            set
            {
                this.isPostTestScr = value;
                this.OnPropertyChanged("IsPostTest");
            }
        }

        public string DialogHeader
        {
            get
            {
                return StringFormatter.Format(CultureInfo.InvariantCulture, Labels.TestSetup_DialogHeader_lbl, this.dialogHeader);
            }
            set
            {
                if (this.dialogHeader != value)
                {
                    this.dialogHeader = value;
                    this.OnPropertyChanged("DialogHeader");
                }
            }
        }

        public string InfoText
        {
            get
            {
                return this.infoText;
            }
            set
            {
                this.infoText = value;
                this.OnPropertyChanged("InfoText");
            }
        }

        public MessageBoxResult ShowDialog(string caption, string procedure, bool isPostTestRequired)
        {
            this.DialogHeader = caption;
            this.InfoText = procedure;
            this.IsPostTest = isPostTestRequired;
            return base.ShowModal();
        }

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.StartTestCommand = new RalsatraParameterCommand<TestOption>(this, OnStartTestCommandExecute, OnStartTestCommandCanExecute);
            this.SkipTestCommand = new RalsatraParameterCommand<TestOption>(this, OnSkipTestCommandExecute, OnSkipTestCommandCanExecute);
            this.StopTestCommand = new RalsatraParameterCommand<TestOption>(this, OnStopTestCommandExecute, OnStopTestCommandCanExecute);
            this.OkCommand = new RalsatraCommand(this, OnOkCommandExecute, OnOkCommandCanExecute);           
        }      

        public RalsatraCommand OkCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Called when [ok command execute].
        /// </summary>
        /// <param name="arg">The arg.</param>
        protected void OnOkCommandExecute(EmptyCommandArgument arg)
        {
            this.Close();
        }

        /// <summary>
        /// Called when [ok command can execute].
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns></returns>
        protected bool OnOkCommandCanExecute(EmptyCommandArgument arg)
        {
            return true;
        }

        public RalsatraParameterCommand<TestOption> StartTestCommand
        {
            get;
            private set;
        }

        private void OnStartTestCommandExecute(TestOption result)
        {
            var msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log
                    , Labels.TestSetup_StartTest_Btn_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, msg);

            this.TestOption = result;
            base.OnDialogClosed();
        }

        private bool OnStartTestCommandCanExecute(TestOption result)
        {
            return true;
        }

        public RalsatraParameterCommand<TestOption> StopTestCommand
        {
            get;
            private set;
        }

        private void OnStopTestCommandExecute(TestOption result)
        {
            var msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log
                    , Labels.TestSetup_Stop_Btn_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, msg);

            this.TestOption = result;
            base.OnDialogClosed();
        }

        private bool OnStopTestCommandCanExecute(TestOption result)
        {
            return true;
        }

        public RalsatraParameterCommand<TestOption> SkipTestCommand
        {
            get;
            private set;
        }

        private void OnSkipTestCommandExecute(TestOption result)
        {
            var msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log
                    , Labels.TestSetup_SkipTest_Btn_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, msg);

            this.TestOption = result;
            base.OnDialogClosed();
        }

        private bool OnSkipTestCommandCanExecute(TestOption result)
        {
            return true;
        }

        /// <summary>
        /// Reevaluates the commands can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when [close command execute].
        /// </summary>
        /// <param name="result">The result.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            var msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log
                     , Labels.TestSetup_Stop_Btn_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, msg);
            this.Close();
        }

        /// <summary>
        /// Called when [close command can execute].
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }
    }
}
