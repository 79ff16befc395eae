/*
 * Stands in for the Windows Runtime asynchronous-operation types of Windows.Foundation that the
 * program uses (no package serves them for net48 here): IAsyncInfo, IAsyncOperation<TResult>,
 * AsyncStatus, AsyncOperationCompletedHandler<TResult> and TypedEventHandler<TSender, TResult>,
 * plus AsyncOperation<TResult>, an operation that a stand-in completes once. As in the Windows
 * Runtime, a Completed handler set on an operation that has already ended is called at once.
 */
using System;

namespace Windows.Foundation
{
    public enum AsyncStatus
    {
        Started = 0,
        Completed = 1,
        Canceled = 2,
        Error = 3
    }

    public delegate void AsyncOperationCompletedHandler<TResult>(IAsyncOperation<TResult> asyncInfo, AsyncStatus asyncStatus);

    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);

    public interface IAsyncInfo
    {
        AsyncStatus Status { get; }
    }

    public interface IAsyncOperation<TResult> : IAsyncInfo
    {
        AsyncOperationCompletedHandler<TResult> Completed { get; set; }

        TResult GetResults();
    }

    internal sealed class AsyncOperation<TResult> : IAsyncOperation<TResult>
    {
        private readonly object _lock = new object();
        private AsyncStatus _status = AsyncStatus.Started;
        private TResult _result;
        private AsyncOperationCompletedHandler<TResult> _completed;

        public AsyncStatus Status
        {
            get { lock (_lock) { return _status; } }
        }

        public AsyncOperationCompletedHandler<TResult> Completed
        {
            get { lock (_lock) { return _completed; } }
            set
            {
                AsyncStatus status;
                lock (_lock)
                {
                    _completed = value;
                    status = _status;
                }
                if (value != null && status != AsyncStatus.Started)
                    value(this, status);
            }
        }

        /// <summary>Throws unless the operation completed successfully.</summary>
        public TResult GetResults()
        {
            lock (_lock)
            {
                if (_status != AsyncStatus.Completed)
                    throw new InvalidOperationException("The operation has not completed successfully.");
                return _result;
            }
        }

        /// <summary>Ends the operation with a result (Completed) or without one (Error).</summary>
        internal void Finish(AsyncStatus status, TResult result)
        {
            AsyncOperationCompletedHandler<TResult> handler;
            lock (_lock)
            {
                _status = status;
                _result = result;
                handler = _completed;
            }
            if (handler != null)
                handler(this, status);
        }
    }
}
