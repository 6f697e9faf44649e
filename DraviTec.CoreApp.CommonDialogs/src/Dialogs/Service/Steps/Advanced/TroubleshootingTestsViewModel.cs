/*
 * Backs a modal dialog in which the user picks troubleshooting tests to run. The constructor wires
 * the OK and Cancel commands and fills TestNames with fixed entries. Each entry pairs a string key
 * with its text from the string resources. Entries are ticked one by one through IsChecked, or all
 * at once with CheckUncheckAllTests. When OK runs, the keys of the ticked entries are gathered in
 * list order into TroubleshootingData, the click is logged and the dialog closes with the OK
 * result. Cancel and the close command log and close without touching TroubleshootingData.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CommonServiceLocator;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Controls;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.CommonDialogs.Resources;
using System.Windows;
using DraviTec.CoreApp.CommonDialogs.TransferObject;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// TroubleshootingTests dialog ViewModel
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public class TroubleshootingTestsViewModel : ModalDialogViewModelBase, ITroubleshootingTestsViewModel
    {     
        /// <summary>
        /// Initializes a new instance of the <see cref="TroubleshootingTestsViewModel"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="componentDispatcher">The component dispatcher.</param>
        public TroubleshootingTestsViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            // The commands are built before the list exists; this causes no problem, because their
            // handlers read TestNames only when they run, not here.
            CreateLocalCommands();

            // TestNames is assigned only here, so one collection instance serves the whole dialog;
            // the 32 entries added below are its full starting content.
            this.TestNames = new ObservableCollection<TroubleshootingTest>();

            // Key is the fixed identifier later copied into TroubleshootingData, while Value is
            // the display text from the string resources, so the key stays the same whatever the
            // resource text says.
            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "BackpressureCheck",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.BackpressureCheck
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "BlackTipWiperRange",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.BlackTipWiperRange
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "BubbleDetection",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.BubbleDetection
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CapillaryCheck",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CapillaryCheck
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CartridgeHolderInsert",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CartridgeHolderInsert
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CartridgeHolderLatchCheck",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CartridgeHolderLatchCheck
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CartridgeHolderRetract",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CartridgeHolderRetract
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CartridgeMonitoring",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CartridgeMonitoring
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CartridgeRotation",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CartridgeRotation
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ClotGripCheck",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ClotGripCheck
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteBarcodeScanner",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteBarcodeScanner
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteHolderExtension",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteHolderExtension
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteHoldPosition",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteHoldPosition
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteRelease",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteRelease
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteRetract",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteRetract
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteReturn",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteReturn
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteRetraction",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteRetraction
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "CuvetteTransferPosition",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.CuvetteTransferPosition
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "LiquidLevelDetection",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.LiquidLevelDetection
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ProgramReagentReload",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ProgramReagentReload
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "PumpCheck",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.PumpCheck
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ReagentCartridgeCheck",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ReagentCartridgeCheck
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ReagentCartridgeEngagementTest",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ReagentCartridgeEngagementTest
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ReagentCartridgeEjectTest",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ReagentCartridgeEjectTest
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ReagentCartridgeRemoval",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ReagentCartridgeRemoval
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ReagentPierceProcess",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ReagentPierceProcess
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "Shutdown",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.Shutdown
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "SyringeLatchStatus",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.SyringeLatchStatus
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "SyringeTurret",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.SyringeTurret
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "TemperatureVerification",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.TemperatureVerification
            });

            // Entries keep the order they are added in, and that order also fixes the order of the
            // keys that the OK command gathers.
            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "ExtendedStepperMotorMonitoring",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.ExtendedStepperMotorMonitoring
            });

            this.TestNames.Add(new TroubleshootingTest()
            {
                Key = "WashStationSealLift",
                Value = DraviTec.CoreApp.CommonDialogs.Resources.StringResources.WashStationSealLift
            });

        }      

        /// <summary>
        /// Gets the test names.
        /// </summary>
        /// <value>
        /// The test names.
        /// </value>
        public ObservableCollection<TroubleshootingTest> TestNames
        {
            get;
            // With a private setter, outside code can change the items and their IsChecked values
            // but cannot replace the collection itself.
            private set;
        }

        /// <summary>
        /// Creates the local commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command takes this view model plus an execute handler and a can-execute
            // handler, both defined below in this class.
            this.OkCommand = new RalsatraCommand(this, this.OnOkCommandExecute, this.OnOkCommandCanExecute);
            this.CancelCommand = new RalsatraCommand(this, this.OnCancelCommandExecute, this.OnCancelCommandCanExecute);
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
            // Only entries whose IsChecked compares equal to true are kept, and Where preserves
            // TestNames order. For example, with CapillaryCheck and PumpCheck ticked, the list
            // holds those two entries in that order.
            List<TroubleshootingTest> troubleShootTests = this.TestNames.Where(test => test.IsChecked == true).ToList();
            List<string> runTests = new List<string>();
            // Copies only the keys, so in the example above runTests becomes CapillaryCheck then
            // PumpCheck; with nothing ticked the list stays empty.
            foreach (var troubleTest in troubleShootTests)
            {
                runTests.Add(troubleTest.Key);
            }

            // TroubleshootingData is set before Close, so a reader of it after the OK result sees
            // this run's selection; an empty list is stored just the same.
            TroubleshootingData = runTests;

            // The log message pairs the button-click log key with the OK button label.
            var msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log
                    , Labels.Dialog_Ok_BTN_lbl);

            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, msg);
            // Closing with the OK result is the last step, after the selected keys and the log
            // entry have been written.
            this.Close(System.Windows.MessageBoxResult.OK);
        }

        /// <summary>
        /// Called when [ok command can execute].
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns></returns>
        protected bool OnOkCommandCanExecute(EmptyCommandArgument arg)
        {
            // Always true, so OK stays enabled even when no test is ticked, and it then stores an
            // empty list.
            return true;
        }

        public RalsatraCommand CancelCommand
        {
            get;
            private set;
        }

        protected void OnCancelCommandExecute(EmptyCommandArgument arg)
        {
            // Logs with the Cancel button label, the same label the close command uses.
            var msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log
                     , Labels.Dialog_Cancel_Btn_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, msg);

            // Cancel leaves TroubleshootingData as it was and closes with the Cancel result.
            this.Close(System.Windows.MessageBoxResult.Cancel);
        }

        protected bool OnCancelCommandCanExecute(EmptyCommandArgument arg)
        {
            // Always true, so Cancel is never disabled.
            return true;
        }

        /// <summary>
        /// Reevaluates the commands can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Only forwards to the base and adds nothing for OkCommand or CancelCommand, whose
            // can-execute handlers return true in any case.
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called when [close command execute].
        /// </summary>
        /// <param name="result">The result.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // The close command is logged with the Cancel button label, so in the log it cannot be
            // told apart from a Cancel click.
            var msg = new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log
                     , Labels.Dialog_Cancel_Btn_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.Application, msg);
            // Unlike OK and Cancel, Close is called here without a result, and the result argument
            // is ignored; TroubleshootingData is not changed.
            this.Close();
        }

        /// <summary>
        /// Called when [close command can execute].
        /// </summary>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Always true, so the dialog can be closed this way at any time.
            return true;
        }

        /// <summary>
        /// Sets IsChecked on every entry to the given value, with no filtering. Passing false
        /// clears the whole selection, so a following OK stores an empty list.
        /// </summary>
        public void CheckUncheckAllTests(bool isChecked)
        {
            // The loop changes only the items' IsChecked values, never the collection itself, so
            // enumerating TestNames while doing so is not disturbed.
            foreach(TroubleshootingTest test in TestNames)
            {
                test.IsChecked = isChecked;
            }
        }
    }
}
