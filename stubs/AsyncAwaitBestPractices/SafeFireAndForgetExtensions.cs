// Stands in for AsyncAwaitBestPractices (SafeFireAndForget): runs a task without awaiting it and
// hands any exception to onException; without a handler the exception is rethrown unobserved.
using System;
using System.Threading.Tasks;

namespace AsyncAwaitBestPractices
{
    public static class SafeFireAndForgetExtensions
    {
        public static async void SafeFireAndForget(this Task task, Action<Exception> onException = null)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception ex) when (onException != null)
            {
                onException(ex);
            }
        }
    }
}
