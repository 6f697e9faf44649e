/*
 * Builds the fixture the view model and undo tests share. CreateContainer makes a fresh Unity
 * container with a console logger, a counting wait cursor and a dispatcher that runs delegates
 * inline. It then points the static service locator at that container, so tests call it before
 * creating any object under test. RegionManagerMock creates named RegionMock regions on first
 * access, so view models can be prepared into any region name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Regions;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

// The tests share the static service locator, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ralsatra.ApplicationFramework.Presentation.Tests
{
    /// <summary>
    /// A container as the bootstrapper sets it up for view models, without WPF: a console
    /// logger, a counting wait cursor, a dispatcher that runs everything inline on the
    /// calling thread, and the service locator over the container.
    /// </summary>
    internal static class TestEnvironment
    {
        /// <summary>
        /// SetLocatorProvider replaces the global provider each time. The lambda captures this
        /// container, so locator lookups go to it until the next call.
        /// </summary>
        public static IUnityContainer CreateContainer()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.RegisterInstance<IWaitCursorEndpoint>(new CountingWaitCursor());
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            return container;
        }
    }

    internal class InlineDispatcher : IDispatcher
    {
        /// <summary>
        /// Captures the thread that constructs the dispatcher, which is the test thread calling
        /// CreateContainer.
        /// </summary>
        private readonly Thread thread = Thread.CurrentThread;

        /// <summary>
        /// Shutdown is never reported, so code that checks these flags before dispatching always
        /// goes on to dispatch.
        /// </summary>
        public bool HasShutdownStarted { get { return false; } }

        public bool HasShutdownFinished { get { return false; } }

        public Thread Thread { get { return thread; } }

        /// <summary>
        /// The priority is ignored, and DynamicInvoke is called without arguments, so the delegate
        /// must take none. Exceptions come out wrapped in TargetInvocationException.
        /// </summary>
        public object Invoke(DispatcherPriority priority, Delegate method) { return method.DynamicInvoke(); }

        public object Invoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }

        /// <summary>
        /// Runs the delegate before returning and returns null instead of an operation, so the work
        /// is already done when the call comes back.
        /// </summary>
        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            method.DynamicInvoke(args);
            return null;
        }

        public DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method, params object[] args)
        {
            return BeginInvoke(method, args);
        }

        /// <summary>
        /// Does nothing, because nothing is ever queued that a frame would have to pump.
        /// </summary>
        public void PushFrame(DispatcherFrame dispatcherFrame) { }
    }

    /// <summary>
    /// Counts show and reset calls. IsWaitCursorEnabled reflects only the last call, not a balance:
    /// two shows followed by one reset give false.
    /// </summary>
    internal class CountingWaitCursor : IWaitCursorEndpoint
    {
        public int Shown { get; private set; }

        public int Reset { get; private set; }

        public bool IsWaitCursorEnabled { get; private set; }

        public void ShowWaitCursor()
        {
            this.Shown++;
            this.IsWaitCursorEnabled = true;
        }

        public void ResetWaitCursor()
        {
            this.Reset++;
            this.IsWaitCursorEnabled = false;
        }
    }

    /// <summary>
    /// A region manager whose regions are <see cref="RegionMock"/>s.
    /// </summary>
    internal class RegionManagerMock : IRegionManager, IRegionCollection
    {
        /// <summary>
        /// Holds the regions by name, including the ones the indexer creates on demand.
        /// </summary>
        private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();

        public IRegionCollection Regions
        {
            get { return this; }
        }

        /// <summary>
        /// Returns a new, empty manager that shares no regions with this one.
        /// </summary>
        public IRegionManager CreateRegionManager()
        {
            return new RegionManagerMock();
        }

        /// <summary>
        /// Creates and stores a RegionMock on first access, so reading an unknown name never
        /// throws. Add, by contrast, throws for a name that already exists, because Dictionary.Add
        /// does.
        /// </summary>
        public IRegion this[string regionName]
        {
            get
            {
                if (!this.regions.ContainsKey(regionName))
                {
                    this.regions.Add(regionName, new RegionMock(this, regionName));
                }

                return this.regions[regionName];
            }
        }

        public void Add(IRegion region)
        {
            this.regions.Add(region.Name, region);
        }

        public bool Remove(string regionName)
        {
            return this.regions.Remove(regionName);
        }

        public bool ContainsRegionWithName(string regionName)
        {
            return this.regions.ContainsKey(regionName);
        }

        public IEnumerator<IRegion> GetEnumerator()
        {
            return this.regions.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
