// Stands in for Sharpnado.TaskMonitor: starts a task without the caller awaiting it and hands its fault to
// the caller's error handler, or writes it to the debug output when the caller gives none.
using System;
using System.Threading.Tasks;
using Sharpnado.TaskMonitor;

namespace Sharpnado.TaskMonitor
{
    // The namespace the app's usings name.
    public static class TaskMonitorConfiguration
    {
    }
}

namespace Sharpnado.Tasks
{
    public static class TaskMonitor
    {
        public static void Create(Func<Task> taskSource, Action<Exception> whenFaulted = null) => Create(Run(taskSource), whenFaulted);

        public static async void Create(Task task, Action<Exception> whenFaulted = null)
        {
            try
            {
                await task;
            }
            catch (Exception e)
            {
                (whenFaulted ?? (ex => System.Diagnostics.Debug.WriteLine($"TaskMonitor: {ex}")))(e);
            }
        }

        // A source that gives no task (e.g. a null-conditional call on a missing object) has nothing to run.
        private static async Task Run(Func<Task> taskSource)
        {
            var task = taskSource();
            if (task != null)
                await task;
        }
    }
}
