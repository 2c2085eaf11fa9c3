namespace BoardSilverlightSharedStructures
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Represents the argument passed by parameter to the BackgroundWorker_RunWorkerCompleted method.
    /// </summary>
    public class RunWorkerCompletedEventArgs<K> : AsyncCompletedEventArgs
    {
        /// <summary> Represents the result of the job performed by the multi-thread agent. </summary>
        private readonly K result;

        /// <summary>
        /// Represents a standard constructor of the parameter legate.
        /// </summary>
        /// <param name="result">The result of the work completed on the other thread</param>
        /// <param name="error">Represents any exception occurred during the work execution.</param>
        /// <param name="cancelled">Represents wheather the operation has been cancelled.</param>
        public RunWorkerCompletedEventArgs(K result, Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
            this.result = result;
        }

        /// <summary>
        /// Represents the result of the operation processed in a separate thread.
        /// </summary>
        public K Result
        {
            get { return this.result; }
        }
    }
}
