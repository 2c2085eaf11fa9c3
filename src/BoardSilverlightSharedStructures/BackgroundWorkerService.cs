/*
 * Runs a work delegate on a fresh BoardBackgroundWorker for each call and passes its result to
 * workComplete, or any exception it throws to workFailed. Sleep only blocks the calling thread.
 */
namespace BoardSilverlightSharedStructures
{
    using System;
    using System.Threading;

    /// <summary>
    /// Represent a class for executing an operation on a separate thread.
    /// </summary>
    public class BackgroundWorkerService : IBackgroundWorkerService
    {
        public void Execute<ARG, RET>(ARG argument, WorkDelegate<ARG, RET> work,
                                         Action<RET> workComplete, Action<Exception> workFailed)
        {
            // Each call gets its own worker, so overlapping calls never meet the busy check.
            BoardBackgroundWorker<ARG, RET> performingThread = new BoardBackgroundWorker<ARG, RET>();
            performingThread.DoWork += (sender, e) => { e.Result = work(e.Argument); };

            performingThread.RunWorkerCompleted += (sender, e) => workComplete(e.Result);

            // Subscribing here keeps a failure in work from being rethrown when the run completes.
            performingThread.RunWorkerFailed += (sender, e) => workFailed(e.Error);

            performingThread.RunWorkerAsync(argument);
        }

        public void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }
    }
}
