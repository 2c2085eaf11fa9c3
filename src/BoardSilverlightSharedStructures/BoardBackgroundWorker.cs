namespace BoardSilverlightSharedStructures
{
    using System;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// Represents a class for executing an operation on a separate thread.
    /// </summary>
    /// <typeparam name="T">Represents an argument passed by parameter for the operation.</typeparam>
    /// <typeparam name="K">Represents the result of the operation processed in the external thread.</typeparam>
    public sealed class BoardBackgroundWorker<T, K>
    {

        /// <summary>
        /// Signature for the function that executes the multi-thread job
        /// </summary>
        /// <param name="argument"></param>
        /// <param name="asyncOp"></param>
        /// <param name="callback"></param>
        private delegate void ProcessWorkerEventHandler(T argument,
                    AsyncOperation asyncOp, SendOrPostCallback callback);

        /// <summary>
        /// Signature for the function that is executed when the multi-thread job has completed successfully.
        /// </summary>
        /// <param name="sender">Instance of BackgroundWorker class onto which the operation has been completed.</param>
        /// <param name="e">Information about the event RunWorkerCompeleted.</param>
        public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs<K> e);

        /// <summary>
        /// Set by the worker thread at start and cleared in CompleteWorker, so AbortImmediately
        /// only reaches a thread that is still running DoWork.
        /// </summary>
        private Thread myThread;

        /// <summary>
        /// A non-null value means an operation is in flight; IsBusy and the RunWorkerAsync guard
        /// both depend on it.
        /// </summary>
        private AsyncOperation asyncOp;

        private bool cancel_pending;

        private bool support_cancel;

        /// <summary>
        /// Guards asyncOp and cancel_pending between the caller's thread and the worker thread.
        /// </summary>
        private readonly object sync = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        public BoardBackgroundWorker()
        {
            this.WorkerReportsProgress = false;
        }

        /// <summary>
        /// Represents the delegate invoked whenever the operation is performed to:
        /// </summary>
        public event BoardDoWorkEventHandler<T, K> DoWork;

        /// <summary>
        /// Represents the delegate invoked whenever the operation gives a feedback that is not related 
        /// to the operation's progress of completion.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Represents the delegate invoked when the operation is performed successfully.
        /// The delegate is always invoked in the main thread.
        /// </summary>
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        /// <summary>
        /// Represents the delegate invoked when the operation failed for unhandled exceptions.
        /// The delegate is always invoked in the main thread.
        /// </summary>
        public event RunWorkerCompletedEventHandler RunWorkerFailed;

        /// <summary>
        /// Represents whether pending cancellation a operation has been issued.
        /// </summary>
        [Browsable(false)]
        public bool CancellationPending
        {
            get { return this.cancel_pending; }
        }

        /// <summary>
        /// Represents whether the operation is still running.
        /// </summary>
        [Browsable(false)]
        public bool IsBusy
        {
            // Busy lasts from RunWorkerAsync until CompleteWorker or the cancel callback clears
            // asyncOp, not until the completion handlers have run.
            get { return this.asyncOp != null; }
        }

        /// <summary>
        /// Represents specifies if the agent is able to report progress.
        /// </summary>
        [DefaultValue(false)]
        public bool WorkerReportsProgress { get; set; }

        /// <summary>
        /// Represents specifies if the agent is able to support a pending cancellation operation.
        /// </summary>
        [DefaultValue(false)]
        public bool WorkerSupportsCancellation
        {
            get
            {
                return this.support_cancel;
            }

            set
            {
                this.support_cancel = value;
            }
        }

        /// <summary>
        /// Asynchronously cancels execution of a background operation.
        /// </summary>
        public void CancelAsync()
        {
            // Cancelling a worker that was not opted in is a usage error, not a no-op.
            if (!support_cancel)
            {
                throw new InvalidOperationException("This background worker does not support cancellation.");
            }

            lock (sync)
            {
                // Cancelling when nothing runs, or a run already cancelled, returns quietly, so
                // repeated calls do no harm.
                if (!this.IsBusy || cancel_pending)
                {
                    return;
                }

                cancel_pending = true;
                // Completion is posted right away with Cancelled set and a default result, without
                // waiting for DoWork to stop. The worker thread may still finish later; CompleteWorker
                // then posts nothing.
                asyncOp.PostOperationCompleted(delegate(object darg)
                {
                    // Clearing asyncOp before the handlers run lets a new run start, even from a
                    // handler, though the earlier thread may still be running.
                    lock (sync)
                    {
                        asyncOp = null;
                        cancel_pending = false;
                    }
                    this.OnRunWorkerCompleted(new RunWorkerCompletedEventArgs<K>(default(K),null,true));
                }, null);
            }
        }

        /// <summary>
        /// Abort this operation pending abort request.
        /// </summary>
        public void AbortImmediately()
        {
            try
            {
                if (myThread != null)
                    myThread.Abort();
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Asynchronously send a feedback during background operation.
        /// When the ProgressChanged event method has been invoked, the other thread wakes up.
        /// You can use ProgressChanged delegate to execute asynchronous statement in the main thread.
        /// </summary>
        /// <param name="percentProgress">Represents the percentage of the operation completion</param>
        public void ReportProgress(int percentProgress)
        {
            this.ReportProgress(percentProgress, null);
        }

        /// <summary>
        /// Asynchronously send a feedback during background operation.
        /// When the ProgressChanged event method has been invoked, the other thread wakes up.
        /// You can use ProgressChanged delegate to execute asynchronous statement in the main thread.
        /// </summary>
        /// <param name="percentProgress">Represents the percentage of the operation completion</param>
        /// <param name="userState">Represents additional data that can be involved in the ProgressEvent.</param>
        public void ReportProgress(int percentProgress, object userState)
        {
            // Checked before IsBusy, so a worker without progress support throws even when idle.
            if (!this.WorkerReportsProgress)
            {
                throw new InvalidOperationException("This background worker does not report progress.");
            }

            lock (sync)
            {
                // Progress reported after completion or cancellation is dropped silently rather
                // than throwing.
                if (!this.IsBusy || cancel_pending)
                {
                    return;
                }

                // Post runs OnProgressChanged on the context captured when the operation was created.
                // The caller of ReportProgress does not wait for it.
                asyncOp.Post
                (
                    delegate(object o)
                    {
                        ProgressChangedEventArgs args = o as ProgressChangedEventArgs;
                        OnProgressChanged(args);
                    },
                    new ProgressChangedEventArgs(percentProgress, userState)
                );
            }
        }

        /// <summary>
        /// Represents a synchronous instance of the goal thread. 
        /// As opposed to the RunWorkerAsync method, jobs that are run synchronously 
        /// are still able to process events normally. 
        /// The method is intended for background workers that are not to be run simultaneously 
        /// (for example, when you have multiple background workers sharing the same resource).
        /// </summary>
        public void RunWorkerSync()
        {
            // Runs DoWork on the calling thread with default(T) as the argument.
            this.RunWorkerSync(default(T));
        }

        /// <summary>
        /// Starts executing a background operation. When the background operation is run asynchronously it subsequently 
        /// Raises the DoWork event on the secondary thread.
        /// </summary>
        public void RunWorkerAsync()
        {
            this.RunWorkerAsync(default(T));
        }


        /// <summary>
        /// Represents a synchronous instance of the goal thread. 
        /// As opposed to the RunWorkerAsync method, jobs that are run synchronously 
        /// are still able to process events normally. 
        /// The method is intended for background workers that are not to be run simultaneously 
        /// (for example, when you have multiple background workers sharing the same resource).
        /// </summary>
        /// <param name="argument">An argument that will be passed to the multi-thread job</param>
        public void RunWorkerSync(T argument)
        {
            // No IsBusy check and no asyncOp are used, so this can overlap an asynchronous run on
            // the same instance.
            DoWorkEventArgs<T, K> doEvent = new DoWorkEventArgs<T, K>(argument);
            try
            {
                OnDoWork(doEvent);
                OnRunWorkerCompleted(new RunWorkerCompletedEventArgs<K>(doEvent.Result, null, doEvent.Cancel));
            }
            catch (Exception ex)
            {
                // Exceptions from DoWork and from the completed handlers both land here. With no
                // RunWorkerFailed subscriber, they are rethrown to the caller.
                if (RunWorkerFailed == null) throw;
                OnRunWorkerFailed(new RunWorkerCompletedEventArgs<K>(doEvent.Result, ex, doEvent.Cancel));
            }
        }

        /// <summary>
        /// Starts executing a background operation. When the background operation is run asynchronously it subsequently 
        /// Raises the DoWork event on the secondary thread.
        /// </summary>
        /// <param name="argument">An argument that will be passed to the multi-thread job</param>
        public void RunWorkerAsync(T argument)
        {
            // Only one asynchronous run at a time; a second call before completion throws.
            if (this.IsBusy)
            {
                throw new InvalidOperationException("The background worker is busy.");
            }

            // Captures the caller's synchronization context, so every callback posted later runs
            // there.
            this.asyncOp = AsyncOperationManager.CreateOperation(this);
            ProcessWorkerEventHandler worker = new ProcessWorkerEventHandler(this.ProcessWorker);

            // Delegate BeginInvoke runs ProcessWorker on a thread-pool thread. No EndInvoke is
            // called, so the result is carried back through the callback instead.
            worker.BeginInvoke
            (
                argument,
                asyncOp,
                new SendOrPostCallback(CompleteWorker),
                null,
                null
            );
        }

        /// <summary>
        /// Represents the method executed in the asynchronous thread.
        /// </summary>
        /// <param name="argument">An argument used within the method.</param>
        /// <param name="asyncOp">TAn AsyncOperation used to execute the delegates asynchronously.</param>
        /// <param name="callback">Represents the delegate we want to invoke with the AsyncOperation.</param>
        [System.Diagnostics.DebuggerNonUserCode]
        private void ProcessWorker(T argument, AsyncOperation asyncOp, SendOrPostCallback callback)
        {
            //Store the reference to the current thread
            this.myThread = Thread.CurrentThread;

            //Some problems may occured during the job inside the Thread
            Exception exceptionOccured = null;
            // The same args object is passed to all DoWork handlers; Result and Cancel are read
            // back from it after they return.
            DoWorkEventArgs<T, K> doEvent = new DoWorkEventArgs<T, K>(argument);

            try
            {
                // Any exception is captured and reported rather than allowed to escape the pool
                // thread.
                OnDoWork(doEvent);
            }
            catch (Exception ex)
            {
                exceptionOccured = ex;
                // An abort from AbortImmediately is reported as the failure; unreset, it would be
                // raised again here and the run would never complete.
                if (ex is ThreadAbortException) Thread.ResetAbort();
            }

            //Calls the completion delegate. 
            // We need a callback method since we are not using the same thread 
            // we started in the first place.
            callback.Invoke(
                new object[]
                {
                    new RunWorkerCompletedEventArgs<K>(doEvent.Result, exceptionOccured, doEvent.Cancel),
                    asyncOp
                }
              );
        }

        /// <summary>
        /// Completes work pending method execution in the new thread.
        /// </summary>
        /// <param name="state">Represents the state of the current operation.</param>
        private void CompleteWorker(object state)
        {
            // Remove the reference to the current thread, unless a newer run has set its own
            Interlocked.CompareExchange(ref this.myThread, null, Thread.CurrentThread);

            // The state is an array: the completion args first, then the AsyncOperation. It must
            // match the array built in ProcessWorker.
            object[] stateArray = (object[])state;

            RunWorkerCompletedEventArgs<K> evtArg = stateArray[0] as RunWorkerCompletedEventArgs<K>;
            AsyncOperation asyncOp = stateArray[1] as AsyncOperation;

            //Contains the delegate to invoke to let know the BackgroundWork it is done.
            SendOrPostCallback comp =
                delegate(object darg)
                {
                    // An error takes priority over the cancel flag: a failed run goes to
                    // RunWorkerFailed even if it was cancelled.
                    if ((darg as RunWorkerCompletedEventArgs<K>).Error != null)
                    {
                        // With no failure subscriber, the error is rethrown wrapped on the
                        // caller's context instead of being lost.
                        if (RunWorkerFailed == null)
                        {
                            // Another Exception wraps the original, so callers see the original in
                            // InnerException.
                            throw new Exception(
                                "The threaded operation failed. If you want to manage this error use the RunWorkerFailed delegate",
                                (darg as RunWorkerCompletedEventArgs<K>).Error);
                        }

                        this.OnRunWorkerFailed(darg as RunWorkerCompletedEventArgs<K>);
                    }
                    else
                    {
                        this.OnRunWorkerCompleted(darg as RunWorkerCompletedEventArgs<K>);
                    }
                };

            lock (sync)
            {
                // A run that CancelAsync has already completed posts nothing more.
                if (cancel_pending || this.asyncOp != asyncOp) return;

                // Allow a new process in the BackgroundWorker, even from a completion handler
                this.asyncOp = null;
            }

            //Invoque the delegate that performs the work.
            asyncOp.PostOperationCompleted(comp, evtArg);
        }

        /// <summary>
        /// Runs subscribers directly; an empty DoWork list leaves Result at default(K).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void OnDoWork(DoWorkEventArgs<T, K> e)
        {
            if (DoWork != null)
            {
                DoWork(this, e);
            }
        }

        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }

        private void OnRunWorkerCompleted(RunWorkerCompletedEventArgs<K> e)
        {
            if (RunWorkerCompleted != null)
            {
                RunWorkerCompleted(this, e);
            }
        }

        private void OnRunWorkerFailed(RunWorkerCompletedEventArgs<K> e)
        {
            if (RunWorkerFailed != null)
            {
                RunWorkerFailed(this, e);
            }
        }
    }
}
