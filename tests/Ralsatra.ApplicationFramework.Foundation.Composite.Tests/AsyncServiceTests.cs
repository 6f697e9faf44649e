/*
 * Builds a minimal service on AsyncServiceBase and WorkerThreadBase to test the framework's
 * background work. SumService starts a SumWorker for each handle. The worker adds 1 to n, then
 * publishes a progress event and a completed event through the event aggregator, and exceptions
 * from DoWork become completed arguments through CreateExceptionArguments. The tests subscribe to
 * both events, block on an AutoResetEvent set by the completed handler, and check the result, the
 * worker thread, progress, a log entry, error wrapping, cancellation and the rejection of a reused
 * handle.
 */
using System;
using System.Threading;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.AsyncServices;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Xunit;

namespace Ralsatra.ApplicationFramework.Foundation.Composite.Tests
{
    public class SumCompletedArgs : AsyncServiceCompletedArgs
    {
        public SumCompletedArgs(RalsatraException error, bool canceled, ServiceHandle handle, int sum)
            : base(error, canceled, handle)
        {
            Sum = sum;
            // Captured when the arguments are built, which for a successful run happens inside
            // DoWork, so the test can compare it with its own thread.
            ThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public int Sum { get; private set; }
        public int ThreadId { get; private set; }

        public void Check()
        {
            // Makes the protected check callable. The tests expect InvalidOperationException when
            // the run failed or was canceled.
            RaiseExceptionIfNecessary();
        }
    }

    public class SumCompletedEvent : AsyncServiceCompletedEvent<SumCompletedArgs>
    {
    }

    public class SumProgressEvent : AsyncServiceProgressEvent<AsyncServiceProgressArgs>
    {
    }

    /// <summary>Adds 1..n; "wait" blocks until released and then honours a stop; a negative n fails.</summary>
    internal class SumWorker : WorkerThreadBase<SumCompletedEvent, SumCompletedArgs, SumProgressEvent, AsyncServiceProgressArgs>
    {
        /// <summary>
        /// Static and only ever set in this file, never reset. Once the cancellation test releases
        /// it, later runs with n = 0 no longer block.
        /// </summary>
        public static readonly ManualResetEvent Release = new ManualResetEvent(false);

        public SumWorker(ServiceHandle handle, IEventAggregator eventAggregator, IDispatcher dispatcher)
            : base("Sum", handle, eventAggregator, dispatcher)
        {
        }

        public override void DoWork(object data)
        {
            var n = (int)data;
            // n = 0 waits for Release and then checks for a stop. The cancellation test expects
            // this check to end the run as canceled. Without a stop, the loop gives a sum of 0.
            if (n == 0)
            {
                Release.WaitOne();
                CheckStop();
            }

            if (n < 0)
            {
                throw new ArgumentOutOfRangeException("data");
            }

            var sum = 0;
            for (var i = 1; i <= n; i++)
            {
                sum += i;
            }

            // Reports 100 percent. For n = 4 the loop gives 1 + 2 + 3 + 4 = 10.
            SendProgressEvent(new AsyncServiceProgressArgs(100, Handle));
            SendCompletedEvent(new SumCompletedArgs(null, false, Handle, sum));
        }

        protected override SumCompletedArgs CreateExceptionArguments(Exception ex)
        {
            // When a stop was requested, the result has no error and is marked canceled. Otherwise
            // the exception message is wrapped in a RalsatraException that keeps the original as
            // its inner exception.
            return new SumCompletedArgs(ShouldStop() ? null : new RalsatraException(new FixedValueRalsatraMessage(ex.Message), ex), ShouldStop(), Handle, 0);
        }
    }

    internal class SumService : AsyncServiceBase
    {
        public SumService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IDispatcher dispatcher)
            : base(eventAggregator, logger, dispatcher)
        {
        }

        /// <summary>
        /// Returning false means the base is never told the service is busy.
        /// </summary>
        protected override bool IsBusy { get { return false; } }

        protected override IWorkerThread CreateWorkerThread(ServiceHandle handle)
        {
            return new SumWorker(handle, EventAggregator, Dispatcher);
        }

        /// <summary>
        /// The boxed int is the data that DoWork casts back.
        /// </summary>
        public void Sum(ServiceHandle handle, int n) { StartThread(handle, n); }

        public bool Cancel(ServiceHandle handle) { return StopThread(handle); }
    }

    public class AsyncServiceTests
    {
        private readonly EventAggregator aggregator = new EventAggregator();
        private readonly RecordingLogger logger = new RecordingLogger();
        private readonly InlineDispatcher dispatcher = new InlineDispatcher();
        private readonly SumService service;
        /// <summary>
        /// Auto-reset, so each WaitOne consumes one completion; the failure test waits twice.
        /// </summary>
        private readonly AutoResetEvent completed = new AutoResetEvent(false);
        private SumCompletedArgs result;
        private int progress;

        public AsyncServiceTests()
        {
            // Installs the dispatcher and logger used here before any subscription is made.
            Locator.Use(dispatcher, logger);
            // The true argument keeps a strong reference to the handler, so it stays subscribed
            // for the whole test.
            aggregator.GetEvent<SumCompletedEvent>().Subscribe(OnCompleted, true);
            aggregator.GetEvent<SumProgressEvent>().Subscribe(OnProgress, true);
            service = new SumService(aggregator, logger, dispatcher);
        }

        private void OnCompleted(SumCompletedArgs args)
        {
            result = args;
            completed.Set();
        }

        private void OnProgress(AsyncServiceProgressArgs args)
        {
            progress = args.ProgressPercentage;
        }

        [Fact]
        public void WorkRunsOnAWorkerThreadAndReportsProgressAndResult()
        {
            var handle = new ServiceHandle();

            service.Sum(handle, 4);

            // Fails after five seconds instead of hanging if no completion arrives.
            Assert.True(completed.WaitOne(5000));
            Assert.Equal(10, result.Sum);
            Assert.Equal(handle, result.Handle);
            // A different thread id shows the sum ran off the test thread.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, result.ThreadId);
            Assert.Equal(100, progress);
            Assert.Contains(logger.Entries, e => e.Item3 == "The async background service has started.");
            result.Check();
        }

        [Fact]
        public void FailureCancellationAndHandleReuseAreReported()
        {
            service.Sum(new ServiceHandle(), -1);
            Assert.True(completed.WaitOne(5000));
            // The error keeps the worker's exception as its inner exception, and Check throws
            // InvalidOperationException wrapping that error.
            Assert.IsType<ArgumentOutOfRangeException>(result.Error.InnerException);
            Assert.IsType<RalsatraException>(Assert.Throws<InvalidOperationException>(() => result.Check()).InnerException);

            var handle = new ServiceHandle();
            // This run blocks on Release and keeps the handle in use. Starting again with the same
            // handle throws ArgumentException, Cancel succeeds for it, and Cancel fails for an
            // unknown handle.
            service.Sum(handle, 0);
            Assert.Throws<ArgumentException>(() => service.Sum(handle, 1));
            Assert.True(service.Cancel(handle));
            Assert.False(service.Cancel(new ServiceHandle()));
            // Released only after the cancel, so the worker's stop check sees the stop.
            SumWorker.Release.Set();
            Assert.True(completed.WaitOne(5000));
            Assert.True(result.Canceled);
            Assert.Null(result.Error);
            // A canceled result also makes Check throw, even though it carries no error.
            Assert.Throws<InvalidOperationException>(() => result.Check());
        }
    }
}
