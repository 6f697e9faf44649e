using System.Collections.Generic;
using CommonServiceLocator;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;
using DraviTec.CoreApp.Controls;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    /// <summary>
    /// The calibrate-item wizard as its manager dialog opens it: initialized with the work list, then prepared.
    /// </summary>
    public class CalibrateItemWizardTests
    {
        [Fact]
        public void WizardOpensOnItsRefillPageWithItsOwnNavigationCommands()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new RecordingProxy<IDispatcher>().Proxy);
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            container.RegisterType<IRefillTipsForQIACubeViewModel, RefillTipsForQIACubeViewModel>();
            container.InjectMockViewType<RefillTipsForQIACubeViewModel>();
            container.InjectMockViewType<CalibrateItemWizardViewModel>();
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var wizard = container.Resolve<CalibrateItemWizardViewModel>();

            wizard.Initialize("Calibration", new RalsatraObservableList<CalibrationWorkTableTO>(), new List<CalibrationWorkList>());
            wizard.Prepare(null);

            Assert.IsType<RefillTipsForQIACubeViewModel>(wizard.CurrentPage);
            Assert.False(wizard.BackCommand.CanExecute(EmptyCommandArgument.Empty));
            Assert.False(wizard.NextCommand.CanExecute(EmptyCommandArgument.Empty));
            Assert.True(wizard.CloseCommand.CanExecute(EmptyCommandArgument.Empty));
        }
    }
}
