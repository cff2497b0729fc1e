using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// A dispatcher to dispatch data on UI thread.
    /// </summary>
    public class UiDispatcher
    {
        /// <summary>
        /// Created eagerly, but it cannot be used until Initialize is called.
        /// </summary>
        private static readonly UiDispatcher InstanceValue = new UiDispatcher();

        private SynchronizationContext uiContext;

        private UiDispatcher()
        {
        }

        /// <summary>
        /// Gets a singleton instance of the dispatcher.
        /// </summary>
        public static UiDispatcher Instance
        {
            get
            {
                return InstanceValue;
            }
        }

        /// <summary>
        /// Initialize the dispatcher, so that it can used to dispatch subsequent data to the UI thread.
        /// </summary>
        /// <param name="uiContext">The UI context.</param>
        public void Initialize(SynchronizationContext uiContext)
        {
            // Must be called on the UI thread with its context. Calling it again replaces the
            // context.
            this.uiContext = uiContext ?? throw new ArgumentNullException(nameof(uiContext));
        }

        /// <summary>
        /// Post action to the UI thread for asynchronous execution.
        /// </summary>
        /// <param name="action">The action to post.</param>
        public void Post(Action action)
        {
            this.CheckInitialized();
            // Returns immediately. Exceptions thrown by the action surface on the UI thread, not
            // to the caller.
            this.uiContext.Post(_ => action(), null);
        }

        /// <summary>
        /// Post action to the UI thread for asynchronous execution with input.
        /// </summary>
        /// <typeparam name="T">The type of the input.</typeparam>
        /// <param name="action">The action to post.</param>
        /// <param name="state">Optional parameter for the action.</param>
        public void Post<T>(Action<T> action, T state)
        {
            this.CheckInitialized();
            // state is boxed through the object parameter and cast back on the UI thread.
            this.uiContext.Post(s => action((T)s), state);
        }

        /// <summary>
        /// Asynchronously post function to the UI thread for synchronous execution with result.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="func">The function to post.</param>
        /// <returns>A task object of the function.</returns>
        public Task<TResult> RequestAsync<TResult>(Func<TResult> func)
        {
            this.CheckInitialized();
            // Exceptions from func are stored in the task, so awaiting callers see them.
            var tcs = new TaskCompletionSource<TResult>();

            this.uiContext.Post(
                _ =>
                {
                    try
                    {
                        var result = func();
                        tcs.SetResult(result);
                    }
                    catch (Exception e)
                    {
                        // Any exception, including one from the func itself, faults the task and
                        // does not escape onto the UI thread.
                        tcs.SetException(e);
                    }
                },
                null);

            return tcs.Task;
        }

        /// <summary>
        /// Asynchronously post function to the UI thread for synchronous execution with result.
        /// </summary>
        /// <typeparam name="TInput">The type of the input.</typeparam>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="func">The function to post.</param>
        /// <param name="input">The input of the function.</param>
        /// <returns>A task object of the function.</returns>
        public Task<TResult> RequestAsync<TInput, TResult>(Func<TInput, TResult> func, TInput input)
        {
            this.CheckInitialized();
            var tcs = new TaskCompletionSource<TResult>();

            this.uiContext.Post(
                state =>
                {
                    try
                    {
                        var result = func((TInput)state);
                        tcs.SetResult(result);
                    }
                    catch (Exception e)
                    {
                        tcs.SetException(e);
                    }
                },
                input);

            return tcs.Task;
        }

        /// <summary>
        /// Post function to the UI thread and synchronously wait for the result.
        /// </summary>
        /// <typeparam name="TResult">The type of the result.</typeparam>
        /// <param name="func">The function to post.</param>
        /// <returns>The function result.</returns>
        public TResult RequestSend<TResult>(Func<TResult> func)
        {
            // This blocks the caller until func has run. Calling it from a thread the UI thread is
            // waiting on deadlocks.
            this.CheckInitialized();
            TResult result = default(TResult);

            this.uiContext.Send(
                _ =>
                {
                    result = func();
                },
                null);

            // Exceptions from func propagate through Send to the caller.
            return result;
        }

        private void CheckInitialized()
        {
            if (this.uiContext == null)
            {
                throw new InvalidOperationException("UiDispatcher尚未初始化。请确保在主UI线程上调用了 Initialize(SynchronizationContext.Current)。");
            }
        }
    }
}
