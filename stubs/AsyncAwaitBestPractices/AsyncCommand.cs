// Stands in for AsyncAwaitBestPractices.MVVM: ICommands that run an async delegate, report its
// exception to onException, and can also be awaited through ExecuteAsync.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace AsyncAwaitBestPractices.MVVM
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync();
    }

    public interface IAsyncCommand<T> : ICommand
    {
        Task ExecuteAsync(T parameter);
    }

    public abstract class BaseAsyncCommand : ICommand
    {
        private readonly Func<object, bool> canExecute;
        private readonly Action<Exception> onException;
        private readonly bool continueOnCapturedContext;

        protected BaseAsyncCommand(Func<object, bool> canExecute, Action<Exception> onException, bool continueOnCapturedContext)
        {
            this.canExecute = canExecute;
            this.onException = onException;
            this.continueOnCapturedContext = continueOnCapturedContext;
        }

        // Nothing changes canExecute after construction, so there is nothing to raise.
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => canExecute?.Invoke(parameter) ?? true;

        public async void Execute(object parameter)
        {
            try
            {
                await Run(parameter).ConfigureAwait(continueOnCapturedContext);
            }
            catch (Exception ex) when (onException != null)
            {
                onException(ex);
            }
        }

        protected abstract Task Run(object parameter);
    }

    public class AsyncCommand : BaseAsyncCommand, IAsyncCommand
    {
        private readonly Func<Task> execute;

        public AsyncCommand(Func<Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : base(canExecute, onException, continueOnCapturedContext)
            => this.execute = execute ?? throw new ArgumentNullException(nameof(execute));

        public Task ExecuteAsync() => execute();

        protected override Task Run(object parameter) => execute();
    }

    public class AsyncCommand<T> : BaseAsyncCommand, IAsyncCommand<T>
    {
        private readonly Func<T, Task> execute;

        public AsyncCommand(Func<T, Task> execute, Func<object, bool> canExecute = null, Action<Exception> onException = null, bool continueOnCapturedContext = false)
            : base(canExecute, onException, continueOnCapturedContext)
            => this.execute = execute ?? throw new ArgumentNullException(nameof(execute));

        public Task ExecuteAsync(T parameter) => execute(parameter);

        /// <summary>
        /// A parameter of another type fails this cast with InvalidCastException, which goes to
        /// onException when one is given; the library's AsyncCommand&lt;T&gt; instead throws
        /// InvalidCommandParameterException straight from Execute.
        /// </summary>
        protected override Task Run(object parameter) => execute(parameter == null ? default : (T)parameter);
    }
}
