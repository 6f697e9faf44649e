/*
 * Runs a system-check wizard with five fixed pages, whose view models come from the Unity
 * container. Activation logs the call and subscribes to ExclusiveDisplayEvent, and deactivation
 * logs and unsubscribes it. While subscribed, each event sets every page that is not active to
 * enabled or disabled, following the event's EnableAccess flag. OnActivate and OnDeactivate must
 * be called in pairs, because each activation adds another subscription. Finishing the wizard does
 * nothing beyond the base class.
 */
using System;
using System.Security.Principal;
using System.Windows;

using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Commands;
using Unity;
using Microsoft.Win32;

using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;

using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure;
using DraviTec.QCHTCorePlugins.Service.Icons;
using DraviTec.QCHTCorePlugins.Service.Resources;
using DraviTec.Common.ObjectModel;
using MessageKeys = DraviTec.QCHTCorePlugins.Service.Resources.LogMessages.MessageKeys;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest
{
    /// <summary>
    /// Implements wizard pages interface with wizard pages
    /// </summary>
    public class SystemCheckWizardViewModel : FixedWizardViewModelBase, ISystemCheckWizardViewModel
    {
        /// <summary>
        /// The five page view model fields stay null until OnRegisterFixedPageViewModels resolves
        /// them.
        /// </summary>
        private IConnectionCheckPageViewModel _connectionCheckViewModel;
        private ICyclePipettorHeadPageViewModel _cyclePipettoHeadPageViewModel;
        private ICheckStepLossPageViewModel _checkStepLossViewModel;
        private ICheckVacuumPressureViewModel _checkVacuumPressureViewModel;
        private ICheckHomeOptoAlignmentPageViewModel _checkHomeOptoAlignmentViewModel;
        /// <summary>
        /// Set once in the constructor and used only to subscribe and unsubscribe the
        /// exclusive-display handler.
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// Constructor for SystemCheckWizardViewModel
        /// </summary>
        /// <param name="container"></param>
        /// <param name="eventAggregator"></param>
        public SystemCheckWizardViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // Create commands
            CreateLocalCommands();
            // Both activation log messages include this localized name.
            DisplayName = Strings.SystemCheckWizardViewModel_Init_DisplayName;
            // The aggregator is not null-checked here, so a null value fails only later, in
            // OnActivate.
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Method to instantiate wizard's possible commands
        /// </summary>
        private void CreateLocalCommands()
        {
        }

        /// <summary>
        /// Method to re-evaluate wizard commands
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // This override only delegates, so it adds no command conditions of its own.
            base.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// On activate event handler
        /// </summary>
        protected override void OnActivate()
        {
            RalsatraMessage ralsatraMessageOnActivate = new RalsatraMessage(MessageKeys.OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.UI,
                ralsatraMessageOnActivate);

            base.OnActivate();
            // The handler stays subscribed until OnDeactivate, so exclusive-display events also
            // reach this wizard while it is inactive only if deactivation is skipped.
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Subscribe(OnExclusiveDisplayEvent);
        }

        /// <summary>
        /// On Deactivate event handler
        /// </summary>
        protected override void OnDeactivate()
        {
            RalsatraMessage ralsatraMessageOnDeactivate = new RalsatraMessage(MessageKeys.OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.UI,
                ralsatraMessageOnDeactivate);

            base.OnDeactivate();
            // The same method group is passed as in OnActivate, so this removes the handler added
            // there.
            _eventAggregator.GetEvent<ExclusiveDisplayEvent>().Unsubscribe(OnExclusiveDisplayEvent);
        }

        /// <summary>
        /// Register fixed page view models
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            // Connection check
            _connectionCheckViewModel = Container.Resolve<IConnectionCheckPageViewModel>();
            _checkStepLossViewModel = Container.Resolve<ICheckStepLossPageViewModel>();
            _checkVacuumPressureViewModel = Container.Resolve<ICheckVacuumPressureViewModel>();
            _cyclePipettoHeadPageViewModel = Container.Resolve<ICyclePipettorHeadPageViewModel>();            
            _checkHomeOptoAlignmentViewModel = Container.Resolve<ICheckHomeOptoAlignmentPageViewModel>();

            // The page order comes from these calls, not from the resolve order above: connection
            // check, cycle pipettor head, step loss, vacuum pressure, then home opto alignment.
            AddFixedPageViewModel(_connectionCheckViewModel);
            AddFixedPageViewModel(_cyclePipettoHeadPageViewModel);            
            AddFixedPageViewModel(_checkStepLossViewModel);
            AddFixedPageViewModel(_checkVacuumPressureViewModel);
            AddFixedPageViewModel(_checkHomeOptoAlignmentViewModel);           
        }

        /// <summary>
        /// On Finish event handler
        /// </summary>
        protected override void OnFinishWizard()
        {
        }

        /// <summary>
        /// The event arguments decide whether the pages the user is not on may be opened.
        /// </summary>
        private void OnExclusiveDisplayEvent(ExclusiveDisplayEventArgs args)
        {
            foreach (var page in Pages)
            {
                // The active page is skipped, so its enabled state never changes. For example,
                // with EnableAccess false on the second page, the other four pages become disabled
                // and the second keeps its current state.
                if (!page.IsPageActive)
                {
                    page.IsPageEnabled = args.EnableAccess;
                }
            }
        }
    }
}
