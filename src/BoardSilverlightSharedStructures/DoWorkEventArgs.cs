namespace BoardSilverlightSharedStructures
{
    using System.ComponentModel;

    /// <summary> Event arguments related to the BoardBackgroundWorker tasks </summary>
    public class DoWorkEventArgs<T, K> : CancelEventArgs
    {
    
        /// <summary> Argument </summary>
        private readonly T arg;

        /// <summary>
        /// Constructor of the event to fire 
        /// </summary>
        /// <param name="argument"></param>
        public DoWorkEventArgs(T argument)
        {
            this.arg = argument;
        }

        /// <summary> Represents the parameter represented to the launched multi-thread job. </summary>
        public T Argument
        {
            get { return this.arg; }
        }

        /// <summary> Represents a result of the operation. </summary>
        public K Result { get; set; }
    }
}
