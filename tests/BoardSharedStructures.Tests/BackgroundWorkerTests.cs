/*
 * Exercises BoardBackgroundWorker<TArg, TResult> and BackgroundWorkerService: async and sync runs,
 * routing of failures, the busy check, progress, cancellation, abort, and a completion handler
 * starting the next run. Cross-thread outcomes are awaited on ManualResetEventSlim signals capped
 * by Timeout, and each wait's result is asserted, so a missed signal fails instead of hanging.
 * Tests that must observe the completion path start the worker inside RunInContext and then wait
 * on that CatchingContext's Posted signal. The assembly attribute makes xUnit run the test
 * collections one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BoardSilverlightSharedStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BoardSharedStructures.Tests
{
    public class BackgroundWorkerTests
    {
        /// <summary>
        /// Cap on every wait, and also the length of the work in the abort test, which only the
        /// abort can cut short.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Runs each posted callback at once on the posting thread and keeps what it throws.
        /// </summary>
        private class CatchingContext : SynchronizationContext
        {
            public Exception Thrown;
            /// <summary>
            /// Set in the finally after every Post, so a throwing callback still releases the
            /// waiting test.
            /// </summary>
            public readonly ManualResetEventSlim Posted = new ManualResetEventSlim();

            /// <summary>
            /// Runs the callback synchronously on the posting thread instead of queuing it, so its
            /// exception can be caught here.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                try { d(state); }
                catch (Exception ex) { Thrown = ex; }
                finally { Posted.Set(); }
            }
        }

        /// <summary>
        /// Makes a new CatchingContext current only while start runs and restores the previous one
        /// even if start throws. The later waits on Posted succeed, so the worker keeps hold of the
        /// context that was current when the run started and posts to it afterwards.
        /// </summary>
        private static CatchingContext RunInContext(Action start)
        {
            var previous = SynchronizationContext.Current;
            var context = new CatchingContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try { start(); }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
            return context;
        }

        [Fact]
        public void RunWorkerAsyncRaisesCompletedWithTheResultOfWorkDoneOnAnotherThread()
        {
            var worker = new BoardBackgroundWorker<int, int>();
            int workThread = 0;
            // Records the work's thread id and doubles the argument: 21 gives the 42 asserted
            // below.
            worker.DoWork += (s, e) => { workThread = Thread.CurrentThread.ManagedThreadId; e.Result = e.Argument * 2; };
            RunWorkerCompletedEventArgs<int> completed = null;
            var done = new ManualResetEventSlim();
            worker.RunWorkerCompleted += (s, e) => { completed = e; done.Set(); };

            worker.RunWorkerAsync(21);

            Assert.True(done.Wait(Timeout));
            Assert.Equal(42, completed.Result);
            Assert.False(completed.Cancelled);
            Assert.Null(completed.Error);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, workThread);
        }

        [Fact]
        public void FailedWorkGoesToRunWorkerFailedOrIsRethrownWrappedWithoutASubscriber()
        {
            var error = new ArgumentException("bad");
            var worker = new BoardBackgroundWorker<int, int>();
            // Throws one shared instance so Assert.Same can show it reaches the handler unwrapped.
            worker.DoWork += (s, e) => { throw error; };
            bool completedRaised = false;
            worker.RunWorkerCompleted += (s, e) => completedRaised = true;
            Exception failed = null;
            worker.RunWorkerFailed += (s, e) => failed = e.Error;
            var context = RunInContext(() => worker.RunWorkerAsync(1));
            Assert.True(context.Posted.Wait(Timeout));
            Assert.Same(error, failed);
            Assert.False(completedRaised);

            var unsubscribed = new BoardBackgroundWorker<int, int>();
            unsubscribed.DoWork += (s, e) => { throw error; };
            context = RunInContext(() => unsubscribed.RunWorkerAsync(1));
            Assert.True(context.Posted.Wait(Timeout));
            // With no RunWorkerFailed subscriber the posted callback throws a wrapper, which
            // CatchingContext records; the original error is its InnerException.
            Assert.NotNull(context.Thrown);
            Assert.Same(error, context.Thrown.InnerException);
        }

        [Fact]
        public void SecondRunWhileBusyThrowsAndTheWorkerFreesItselfAfterwards()
        {
            var gate = new ManualResetEventSlim();
            var done = new ManualResetEventSlim();
            var worker = new BoardBackgroundWorker<int, int>();
            // Blocks the work on gate, so the worker is still busy when the second start is tried.
            worker.DoWork += (s, e) => gate.Wait(Timeout);
            worker.RunWorkerCompleted += (s, e) => done.Set();

            worker.RunWorkerAsync(1);
            Assert.True(worker.IsBusy);
            // Starting while busy throws InvalidOperationException; the first run is unaffected
            // and completes once gate opens.
            Assert.Throws<InvalidOperationException>(() => worker.RunWorkerAsync(2));

            gate.Set();
            Assert.True(done.Wait(Timeout));
            // Spins up to Timeout for IsBusy to clear instead of asserting it right after the
            // completion signal.
            SpinWait.SpinUntil(() => !worker.IsBusy, Timeout);
            Assert.False(worker.IsBusy);
        }

        [Fact]
        public void ProgressAndCancellationThrowUnlessEnabled()
        {
            var worker = new BoardBackgroundWorker<int, int>();
            // On a worker with neither WorkerReportsProgress nor WorkerSupportsCancellation set,
            // both calls throw.
            Assert.Throws<InvalidOperationException>(() => worker.ReportProgress(10));
            Assert.Throws<InvalidOperationException>(() => worker.CancelAsync());
        }

        [Fact]
        public void ReportProgressRaisesProgressChangedWhileTheWorkRuns()
        {
            var worker = new BoardBackgroundWorker<int, int> { WorkerReportsProgress = true };
            var progress = new ManualResetEventSlim();
            int percent = -1;
            object userState = null;
            worker.ProgressChanged += (s, e) => { percent = e.ProgressPercentage; userState = e.UserState; progress.Set(); };
            // Reports 50 with user state "half", then waits until the handler has set progress, so
            // the handler has run before the work returns.
            worker.DoWork += (s, e) => { worker.ReportProgress(50, "half"); progress.Wait(Timeout); };

            worker.RunWorkerAsync(1);

            Assert.True(progress.Wait(Timeout));
            Assert.Equal(50, percent);
            Assert.Equal("half", userState);
        }

        [Fact]
        public void CancelAsyncCompletesWithCancelledSet()
        {
            var gate = new ManualResetEventSlim();
            var worker = new BoardBackgroundWorker<int, int> { WorkerSupportsCancellation = true };
            bool pendingSeen = false;
            // Work stays blocked on gate until the test's last line, so the run is still in
            // progress when CancelAsync is called.
            worker.DoWork += (s, e) => { gate.Wait(Timeout); pendingSeen = worker.CancellationPending; };
            RunWorkerCompletedEventArgs<int> completed = null;
            worker.RunWorkerCompleted += (s, e) => completed = e;
            RunInContext(() => worker.RunWorkerAsync(1));

            worker.CancelAsync();

            // Right after CancelAsync returns, with no waiting, the completion has fired with
            // Cancelled true and Result at its default 0, and IsBusy is false, although the work
            // is still blocked.
            Assert.True(completed.Cancelled);
            Assert.Equal(0, completed.Result);
            Assert.False(worker.IsBusy);
            // Lets the abandoned work finish instead of waiting out Timeout.
            gate.Set();
        }

        [Fact]
        public void RunWorkerSyncRunsOnTheCallersThreadAndIsNotCancelled()
        {
            var worker = new BoardBackgroundWorker<int, int>();
            int workThread = 0;
            worker.DoWork += (s, e) => { workThread = Thread.CurrentThread.ManagedThreadId; e.Result = e.Argument + 1; };
            RunWorkerCompletedEventArgs<int> completed = null;
            worker.RunWorkerCompleted += (s, e) => completed = e;

            // Runs DoWork on the calling thread and raises the completion before returning, so no
            // waiting is needed; 1 + 1 gives the asserted 2.
            worker.RunWorkerSync(1);

            Assert.Equal(Thread.CurrentThread.ManagedThreadId, workThread);
            Assert.Equal(2, completed.Result);
            Assert.False(completed.Cancelled);

            var failing = new BoardBackgroundWorker<int, int>();
            var error = new InvalidOperationException();
            failing.DoWork += (s, e) => { throw error; };
            Exception failed = null;
            failing.RunWorkerFailed += (s, e) => failed = e.Error;
            // A sync failure with a subscriber goes to RunWorkerFailed and RunWorkerSync returns
            // normally.
            failing.RunWorkerSync(1);
            Assert.Same(error, failed);

            var unsubscribed = new BoardBackgroundWorker<int, int>();
            unsubscribed.DoWork += (s, e) => { throw error; };
            // Without a subscriber the sync run rethrows the original exception object, unlike the
            // async path, which wraps it.
            Assert.Same(error, Assert.Throws<InvalidOperationException>(() => unsubscribed.RunWorkerSync(1)));
        }

        [Fact]
        public void AbortImmediatelyEndsTheRunAsAFailureAndFreesTheWorker()
        {
            var started = new ManualResetEventSlim();
            var done = new ManualResetEventSlim();
            var worker = new BoardBackgroundWorker<int, int>();
            worker.DoWork += (s, e) => { started.Set(); Thread.Sleep(Timeout); };
            Exception failed = null;
            worker.RunWorkerFailed += (s, e) => { failed = e.Error; done.Set(); };
            worker.RunWorkerAsync(1);
            Assert.True(started.Wait(Timeout));

            // Cuts the sleeping work short; the run ends as a failure whose Error is a
            // ThreadAbortException, and the worker is free again.
            worker.AbortImmediately();

            Assert.True(done.Wait(Timeout));
            Assert.IsType<ThreadAbortException>(failed);
            Assert.False(worker.IsBusy);
        }

        [Fact]
        public void ACompletionHandlerMayStartTheNextRunAndALateCancelledRunLeavesItAlone()
        {
            var worker = new BoardBackgroundWorker<int, int>();
            worker.DoWork += (s, e) => e.Result = e.Argument;
            var results = new List<int>();
            var done = new ManualResetEventSlim();
            // Run 1's handler starts run 2 from inside the completion, which must not be refused
            // as busy; run 2's handler then sets done.
            worker.RunWorkerCompleted += (s, e) => { results.Add(e.Result); if (e.Result == 1) worker.RunWorkerAsync(2); else done.Set(); };
            RunInContext(() => worker.RunWorkerAsync(1));
            Assert.True(done.Wait(Timeout));
            Assert.Equal(new[] { 1, 2 }, results);

            var first = new ManualResetEventSlim();
            var second = new ManualResetEventSlim();
            var cancelled = new BoardBackgroundWorker<int, int> { WorkerSupportsCancellation = true };
            // Run 1 blocks on first and run 2 on second, each then returning its argument.
            cancelled.DoWork += (s, e) => { (e.Argument == 1 ? first : second).Wait(Timeout); e.Result = e.Argument; };
            var completions = new List<RunWorkerCompletedEventArgs<int>>();
            done.Reset();
            cancelled.RunWorkerCompleted += (s, e) => { completions.Add(e); if (e.Cancelled) cancelled.RunWorkerAsync(2); else done.Set(); };
            RunInContext(() => cancelled.RunWorkerAsync(1));
            // Cancelling raises run 1's cancelled completion at once, and its handler starts run
            // 2, so the worker is busy again.
            cancelled.CancelAsync();
            Assert.True(cancelled.IsBusy);

            // The cancelled run finishes while the second one is still working.
            first.Set();
            // Gives the released run 1 time to end; its late end must leave run 2's busy state
            // untouched.
            Thread.Sleep(200);
            Assert.True(cancelled.IsBusy);
            second.Set();
            Assert.True(done.Wait(Timeout));
            // Exactly two completions: the cancelled one and run 2's with Result 2; run 1's late
            // end raises none.
            Assert.Equal(new[] { true, false }, completions.Select(c => c.Cancelled));
            Assert.Equal(2, completions[1].Result);
        }

        [Fact]
        public void ServiceHandsTheResultToWorkCompleteAndTheErrorToWorkFailed()
        {
            var service = new BackgroundWorkerService();
            string result = null;
            Exception failure = null;
            var done = new ManualResetEventSlim();
            var error = new FormatException();

            // Arguments are the input, the work, the success callback and the failure callback;
            // "n" + 7 gives "n7".
            service.Execute<int, string>(7, a => "n" + a, r => { result = r; done.Set(); }, e => { failure = e; done.Set(); });
            Assert.True(done.Wait(Timeout));
            Assert.Equal("n7", result);
            Assert.Null(failure);

            var context = RunInContext(() => service.Execute<int, string>(7, a => { throw error; }, r => result = "completed", e => failure = e));
            Assert.True(context.Posted.Wait(Timeout));
            // The error reaches the failure callback, and result still holds "n7", so the success
            // callback did not run.
            Assert.Same(error, failure);
            Assert.Equal("n7", result);

            var watch = System.Diagnostics.Stopwatch.StartNew();
            service.Sleep(100);
            Assert.True(watch.ElapsedMilliseconds >= 90);
        }
    }
}
