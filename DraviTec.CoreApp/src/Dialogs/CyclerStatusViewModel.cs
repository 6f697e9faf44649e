/*
 * Hosts one cycler status preview inside the dialog. Each activation logs a debug message and
 * calls ConfigureCyclerStatusIcons. On its first call, that method resolves an
 * ICyclerStatusPreviewViewModel from the container, prepares it with this model's scoped region
 * manager and activates it. Later activations reuse the stored preview, which
 * CyclerEnvironmentsGroup exposes. Deactivation only logs.
 */
using System.Collections.Generic;
using System.Linq;
using DraviTec.CoreApp.Instrument;
using DraviTec.CoreApp.Resources;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;


namespace DraviTec.CoreApp.Dialogs
{
    public class CyclerStatusViewModel : ViewModelBase, ICyclerStatusViewModel
    {
        private readonly IEventAggregator eventAggregator;
        private IList<ICyclerStatusPreviewViewModel> cyclerStatusPreviewViewModels;

        public CyclerStatusViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            DisplayName = Labels.CyclerStatusViewModel_DisplayName_lbl;
            this.eventAggregator = eventAggregator;
            cyclerStatusPreviewViewModels = new List<ICyclerStatusPreviewViewModel>();
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            var message = new RalsatraMessage(LogMessages.MessageKeys.OnActivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.DevelopDebug, message);

            ConfigureCyclerStatusIcons();
        }

        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        protected override void OnRelease()
        {
            base.OnRelease();
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            var message = new RalsatraMessage(LogMessages.MessageKeys.OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.DevelopDebug, message);
        }

        public IEnumerable<ICyclerStatusPreviewViewModel> CyclerEnvironmentsGroup
        {
            // The identity Select returns a lazy sequence over the list instead of the list
            // itself, so each enumeration sees the current contents.
            get { return cyclerStatusPreviewViewModels.Select(cycler => cycler); }
        }

        /// <summary>
        /// Called on every activation; only the first call appends a resolved preview, later calls
        /// keep the existing one.
        /// </summary>
        public void ConfigureCyclerStatusIcons()
        {
            // The list is private and only filled below, so this check keeps it at no more than
            // one preview.
            if (cyclerStatusPreviewViewModels.Count > 0)
            {
                return;
            }
            var cyclerStatusPreviewViewModel = Container.Resolve<ICyclerStatusPreviewViewModel>();
            // The preview is added before Prepare and Activate run, so CyclerEnvironmentsGroup
            // already includes it while it is being set up.
            cyclerStatusPreviewViewModels.Add(cyclerStatusPreviewViewModel);
            cyclerStatusPreviewViewModel.Prepare(ScopedRegionManager);
            cyclerStatusPreviewViewModel.Activate();
        }
    }
}
