/*
 * Contract for running a typed work delegate in the background, reporting its result or exception
 * through separate callbacks, and for sleeping.
 */
using System;

namespace BoardSilverlightSharedStructures
{
    public delegate R WorkDelegate<A, R>(A argument);

    public interface IBackgroundWorkerService
    {
        void Execute<ARG, RET>(ARG argument, WorkDelegate<ARG, RET> work, Action<RET> workComplete, Action<Exception> workFailed);
        void Sleep(int milliseconds);
    }
}
