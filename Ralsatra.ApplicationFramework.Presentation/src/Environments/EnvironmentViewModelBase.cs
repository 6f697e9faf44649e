using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// Provides a generic base class for presenting environments.
    /// It inherits everything that <see cref="ViewModelBase"/> provides and
    /// assumes that an environment is portrayed to the user by at least a tab header 
    /// and the preview content.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063", Justification = "AB: The IDisposable interface is implemented in the base class.")]
    public abstract class EnvironmentViewModelBase : ViewModelBase, IEnvironmentViewModel
    {
        private IEnvironmentPreviewViewModel previewViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        protected EnvironmentViewModelBase(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Gets or sets a function that is used to determine the preview view model type that shall be used within this instance.
        /// </summary>
        public Func<Type> GetAssociatedPreviewViewModelType { get; set; }

        protected override void OnPrepare()
        {
            // GetAssociatedPreviewViewModelType must be set before Prepare; it is invoked without
            // a null check.
            previewViewModel = (IEnvironmentPreviewViewModel)Container.Resolve(GetAssociatedPreviewViewModelType());
            // DisplayName is copied once, so a later rename of this instance does not reach the
            // preview.
            previewViewModel.DisplayName = DisplayName;
            previewViewModel.HostEnvironmentViewModel = this;
            previewViewModel.Prepare(ScopedRegionManager);

            // The preview is activated on prepare, independent of whether this environment is
            // active.
            previewViewModel.Activate();
        }

        protected override void OnRelease()
        {
            base.OnRelease();

            // The back-reference is cleared before disposal, so the preview no longer points to a
            // released host.
            previewViewModel.HostEnvironmentViewModel = null;
            previewViewModel.Dispose();
        }

        /// <summary>
        /// Gets the preview view model.
        /// </summary>
        public IEnvironmentPreviewViewModel PreviewViewModel
        {
            get { return previewViewModel; }
        }

        public ApplicationEnvironment ApplicationEnvironment { get; set; }
    
        private readonly System.Diagnostics.Stopwatch perfLogStopwatch = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Performance log of a life-cycle stage: the first call of a pair starts the clock, the
        /// second writes the stage's duration to the diagnostic log.
        /// </summary>
        private void PerfLog(string stage)
        {
            if (!this.perfLogStopwatch.IsRunning)
            {
                this.perfLogStopwatch.Restart();
                return;
            }

            this.perfLogStopwatch.Stop();
            var message = new FixedValueRalsatraMessage(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}: {2} ms", this.GetType().Name, stage, this.perfLogStopwatch.ElapsedMilliseconds));
            this.GetLogger().Log(RalsatraLogLevel.Diagnostic, RalsatraLogCategory.Application, message);
        }

        protected void OnViewModelCreatePerfLog() { this.PerfLog("Create"); }

        protected void OnPrepareDependenciesPerfLog() { this.PerfLog("Prepare"); }

        protected void OnActivateDependenciesPerfLog() { this.PerfLog("Activate"); }

        protected void OnNotifyDependenciesPerfLog() { this.PerfLog("Notify"); }

        protected void OnDeactivateDependenciesPerfLog() { this.PerfLog("Deactivate"); }

        protected void OnReleaseDependenciesPerfLog() { this.PerfLog("Release"); }
    }
}
