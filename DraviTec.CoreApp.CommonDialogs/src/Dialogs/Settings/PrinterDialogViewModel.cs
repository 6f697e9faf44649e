/*
 * Modal dialog that lists installed printers and lets the user pick a barcode printer. OnPrepare
 * fills PrinterList from the system's installed printer names. DeactivateCombo and BarcodePrinter
 * together decide whether OkCommand can execute, and their setters re-evaluate the commands
 * whenever a value changes. Ok stores its parameter as DialogResult and closes, Close only closes,
 * and ShowDialog returns the result of ShowModal.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Settings
{
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Windows;

    using Unity; using Unity.Lifetime; using Unity.Resolution;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// PrinterDialogViewModel
    /// </summary>
    public class PrinterDialogViewModel : ModalDialogViewModelBase, IPrinterDialogViewModel
    {
        private IList<string> printerList;
        private string barcodePrinter;
        /// <summary>
        /// When false, no barcode printer is wanted, and BarcodePrinter is held at the sentinel "No
        /// Barcode Printer".
        /// </summary>
        private bool deactivateCombo = false;

        public PrinterDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            this.CreateLocalCommands();
            // The list is created here, so PrinterList is never null, even before OnPrepare runs.
            this.printerList = new List<string>();
            this.DisplayName = "PRINTERS";
        }

        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // This closes without assigning DialogResult, unlike the Ok command.
            this.Close();
        }

        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            return true;
        }

        private void OkCommandExecute(MessageBoxResult result)
        {
            this.DialogResult = result;
            this.Close();
        }

        private bool OkCommandCanExecute(MessageBoxResult result)
        {
            // This can-execute check has a side effect: it writes the sentinel into
            // BarcodePrinter. That setter re-evaluates the commands only when the value changes,
            // so a repeated check finds the value unchanged and stops there.
            if (this.DeactivateCombo == false)
            {
                this.BarcodePrinter = "No Barcode Printer";
                return true;
            }
            else
            {
                // With the combo enabled, a real selection is required: null or the sentinel
                // disables Ok.
                if (this.BarcodePrinter == null || this.BarcodePrinter == "No Barcode Printer")
                {
                    return false;
                }
            }

            return true;
        }

        private void CreateLocalCommands()
        {
            this.OkCommand = new RalsatraParameterCommand<MessageBoxResult>(this, this.OkCommandExecute, this.OkCommandCanExecute);
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            this.OkCommand.RaiseCanExecuteChanged();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
            // The list receives the installed printer names in the order PrinterSettings
            // enumerates them.
            foreach (string name in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                this.printerList.Add(name);
            }
        }

        public MessageBoxResult ShowDialog()
        {
            return this.ShowModal();
        }

        public RalsatraParameterCommand<MessageBoxResult> OkCommand { get; private set; }

        public bool DeactivateCombo
        {
            get
            {
                return this.deactivateCombo;
            }

            set
            {
                if (this.deactivateCombo != value)
                {
                    // Switching the flag off resets the selection to the sentinel before the new
                    // flag is stored.
                    if (value == false)
                    {
                        this.BarcodePrinter = "No Barcode Printer";
                    }

                    this.deactivateCombo = value;
                    this.OnPropertyChanged("DeactivateCombo");

                    // Re-evaluating here makes Ok's enabled state follow the flag.
                    this.ReevaluateCommandsCanExecute();
                }
            }
        }

        public IList<string> PrinterList
        {
            get
            {
                return this.printerList;
            }
        }

        public string BarcodePrinter
        {
            get
            {
                return this.barcodePrinter;
            }

            set
            {
                // An equal value skips both the notification and the command re-evaluation.
                if (this.barcodePrinter != value)
                {
                    this.barcodePrinter = value;
                    this.OnPropertyChanged("BarcodePrinter");

                    this.ReevaluateCommandsCanExecute();
                }
            }
        }
    }
}
