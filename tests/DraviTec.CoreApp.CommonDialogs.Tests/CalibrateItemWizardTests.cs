/*
 * Tests the calibrate-item wizard built as its manager dialog builds it: Wizard fills a Unity
 * container with recording proxies and a null logger, points the global service locator at it,
 * resolves the wizard, then calls Initialize with the work list and Prepare. The first two tests
 * check what that leaves behind, the opening page's commands and an XY page activated from one
 * work-list entry. The third reads the IL of one page method with Mono.Cecil instead of running
 * it, and checks which members it calls.
 */
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.QIACube;
using DraviTec.CoreApp.CommonDialogs.Resources;
using DraviTec.CoreApp.Controls;
using Microsoft.Practices.Composite.Events;
using Mono.Cecil;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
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
            // An unanswered proxy and an empty work list: every engine call then returns its
            // type's default, null for objects.
            var wizard = Wizard(new RecordingProxy<ICoreEngineLabwareManagementProxy>(), new RalsatraObservableList<CalibrationWorkTableTO>());

            Assert.IsType<RefillTipsForQIACubeViewModel>(wizard.CurrentPage);
            Assert.False(wizard.BackCommand.CanExecute(EmptyCommandArgument.Empty));
            Assert.False(wizard.NextCommand.CanExecute(EmptyCommandArgument.Empty));
            Assert.True(wizard.CloseCommand.CanExecute(EmptyCommandArgument.Empty));
        }

        /// <summary>
        /// The XY page of a work-list item, built from the labware page's entry (a plate without an
        /// adapter on socket B).
        /// </summary>
        [Fact]
        public void TheWizardsXYPageOfAPlateActivatesWithItsCommands()
        {
            var labware = new RecordingProxy<ICoreEngineLabwareManagementProxy>();
            // Answers are keyed by method name alone, so this plate comes back for whatever plate
            // id is asked.
            labware.Answers["GetPlateFromDB"] = new Plate { PlateId = "P96", Name = "P96" };
            // An empty list rather than the proxy's default null, so activation finds no stored
            // positions instead of nothing at all.
            labware.Answers["GetXYCalibrationPosition"] = new List<Position>();
            var entry = new CalibrationWorkTableTO(new RalsatraObservableList<byte>())
            {
                LabwareID = "P96", CalibrateWorkTablePosition = "B", SelectedLabwareType = Messages.LabwareType_Plate,
                AdapterName = Messages.Empty, AdapterID = string.Empty
            };
            // Single fails if the one entry made no XY page or more than one.
            var page = Wizard(labware, new RalsatraObservableList<CalibrationWorkTableTO> { entry }).Pages.OfType<LabwareXYCalibrationViewModel>().Single();

            // Activated directly, not reached through the wizard's Next.
            page.Activate();

            Assert.True(page.IsActive);
            Assert.False(page.TipRackControl); // the labware page's plate type is the page's "PlateControl"
            // Calls holds names only, so this shows the positions were asked for, not with which
            // arguments.
            Assert.Contains("GetXYCalibrationPosition", labware.Calls);
            Assert.False(page.SaveXYPositionCommand.CanExecute(EmptyCommandArgument.Empty));
            // Joined with ||, so both commands must be disabled for this to pass.
            Assert.False(page.GetNewTipCommand.CanExecute(EmptyCommandArgument.Empty) || page.CancelCommand.CanExecute(EmptyCommandArgument.Empty));
        }

        /// <summary>
        /// The XY page's custom plate control of a plate (a trough, striped or circular plate) is
        /// drawn from the plate's wells at the plate's origin, so a plate placed without an adapter
        /// has one too. (Its wells, CustomPlateTO, hold a WPF colour: followed through the compiled
        /// code.)
        /// </summary>
        [Fact]
        public void TheXYPagesCustomPlateControlOfAPlateIsDrawnFromThePlatesWells()
        {
            // Read from the dll in the test output folder; the method name below is spelled as it
            // stands in that assembly.
            TypeDefinition page = CompiledCode.Type("DraviTec.CoreApp.CommonDialogs", "DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Labware.SubDialogs.SocketLabwareCalibrationViewModel");
            // Each instruction whose operand is a method (call, callvirt, newobj, ldftn) becomes
            // "Type.Method", for example "Plate.get_Wells" for a read of a plate's Wells property.
            List<string> calls = CompiledCode.Method(page, "CretaeDummyDataForCustomForPlate").Body.Instructions
                .Select(i => i.Operand as MethodReference).Where(m => m != null).Select(m => m.DeclaringType.Name + "." + m.Name).ToList();

            Assert.Contains("Plate.get_Wells", calls);
            Assert.Contains("Plate.get_OriginX", calls);
            Assert.Contains("Plate.get_OriginY", calls);
            // No read of the adapter information, so the control does not depend on an adapter
            // being set.
            Assert.DoesNotContain("SocketLabwareCalibrationViewModel.get_AdapterInformation", calls);
        }

        /// <summary>
        /// Setup order matters: everything is registered and the locator set before Resolve, and
        /// Initialize runs before Prepare.
        /// </summary>
        private static CalibrateItemWizardViewModel Wizard(RecordingProxy<ICoreEngineLabwareManagementProxy> labware, RalsatraObservableList<CalibrationWorkTableTO> workList)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // A dispatcher with no answers: any call on it returns a default.
            container.RegisterInstance(new RecordingProxy<IDispatcher>().Proxy);
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            // Resolving the error dialog gives null.
            container.RegisterFactory<IErrorDialogViewModel>(c => null); // names WPF's MessageBoxResult; shown on no path here
            container.RegisterInstance(labware.Proxy);
            // These mappings make resolving the page interfaces yield the real page view models.
            container.RegisterType<IRefillTipsForQIACubeViewModel, RefillTipsForQIACubeViewModel>();
            container.RegisterType<ILabwareXYCalibrationViewModel, LabwareXYCalibrationViewModel>();
            container.InjectMockViewType<RefillTipsForQIACubeViewModel>();
            container.InjectMockViewType<LabwareXYCalibrationViewModel>();
            container.InjectMockViewType<CalibrateItemWizardViewModel>();
            // The locator provider is static, so each call replaces the one an earlier test set;
            // it must point here before Resolve.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var wizard = container.Resolve<CalibrateItemWizardViewModel>();
            // An empty list of calibration work lists; only the work list passed in feeds the
            // pages.
            wizard.Initialize("Calibration", workList, new List<CalibrationWorkList>());
            wizard.Prepare(null);
            return wizard;
        }
    }
}
