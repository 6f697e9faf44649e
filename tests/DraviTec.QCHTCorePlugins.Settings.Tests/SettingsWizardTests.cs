/*
 * Builds the settings wizard with its global settings and advanced pages from a Unity container
 * and checks that the Finish command follows the global page's validity. Services are recording
 * stubs, persistence is the real SettingsService, and both page interfaces map to their concrete
 * view models. The service locator is pointed at a mock over the same container, so code that goes
 * through it sees the same registrations. The test moves to the last page and notes that finishing
 * is allowed. It then makes the global page invalid and expects Finish to be refused, even though
 * that page is no longer the current one.
 */
using System;
using System.IO;
using CommonServiceLocator;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps;
using DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.Advanced;
using DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.GlobalSetting;
using DraviTec.QCHTCorePlugins.Settings.Services;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.QCHTCorePlugins.Settings.Tests
{
    /// <summary>
    /// The settings wizard with its two pages, as the settings plug-in registers them.
    /// </summary>
    [Collection("The settings files")]
    public class SettingsWizardTests : IDisposable
    {
        private readonly string dataPath = Path.GetFullPath("qcht-settings-data");

        public void Dispose()
        {
            if (Directory.Exists(this.dataPath))
            {
                Directory.Delete(this.dataPath, true);
            }
        }

        [Fact]
        public void TheWizardDoesNotFinishWhileTheGlobalSettingsPageIsInvalid()
        {
            // This class has no constructor, so the test clears the settings folder itself before
            // building anything.
            this.Dispose();
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new Recorder<IRalsatraLoggerFacade>().Instance);
            // Unlike the advanced page test, this session stub returns null for every call,
            // CurrentSession included.
            container.RegisterInstance(new Recorder<ISessionController>().Instance);
            container.RegisterInstance(new Recorder<IAuditTrailRepositoryProxy>().Instance);
            container.RegisterInstance(new Recorder<IWaitCursorEndpoint>().Instance);
            container.RegisterType<ISettingsPersistenceService, SettingsService>();
            // These mappings let the wizard obtain real page view models when it asks for them by
            // interface.
            container.RegisterType<IGlobalSettingViewModel, GlobalSettingViewModel>();
            container.RegisterType<IAdvancedViewModel, AdvancedViewModel>();
            container.InjectMockViewType<GlobalSettingViewModel>();
            container.InjectMockViewType<AdvancedViewModel>();
            container.InjectMockViewType<SettingsWizardViewModel>();
            // Code that resolves through the service locator sees the same registrations as the
            // container used here.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var wizard = container.Resolve<SettingsWizardViewModel>();
            wizard.Prepare(null);
            wizard.Activate();
            // After activation, the first page must be the global settings page; the cast throws
            // otherwise.
            var globalSettings = (GlobalSettingViewModel)wizard.CurrentPage;

            // Moving to the next page keeps the same global page instance, so later edits to it
            // still count.
            wizard.MoveToNextPageCommand.Execute(EmptyCommandArgument.Empty);
            // Read before the edit, so the final assertion shows that the edit alone turned Finish
            // off.
            bool canFinishValid = wizard.FinishCommand.CanExecute(EmptyCommandArgument.Empty);
            // E-mail notifications without an SMTP server: the page marks itself invalid.
            globalSettings.GlobalSettings.EnableEmailNotifications = true;

            Assert.True(wizard.IsOnLastPage);
            Assert.True(canFinishValid);
            Assert.False(globalSettings.IsPageValid);
            // Finish is refused while a page other than the current one is invalid, so the
            // wizard's check is not limited to the current page.
            Assert.False(wizard.FinishCommand.CanExecute(EmptyCommandArgument.Empty));
        }
    }
}
