/*
 * Stand-in for MvvmCross.Commands.MvxAsyncCommand and MvxAsyncCommand<T>: run a task when CanExecute
 * allows it. Unless concurrent executions are allowed, the command cannot execute while its last
 * execution runs. Execute starts the task without waiting for it; ExecuteAsync returns it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Commands
{
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private int _runningExecutions;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        public bool IsRunning => _runningExecutions > 0;

        protected bool CanStart(Func<bool> canExecute)
            => (_allowConcurrentExecutions || !IsRunning) && canExecute();

        protected async Task Run(Func<bool> canExecute, Func<Task> execute)
        {
            if (!CanStart(canExecute))
            {
                return;
            }

            Interlocked.Increment(ref _runningExecutions);
            RaiseCanExecuteChanged();
            try
            {
                await execute();
            }
            finally
            {
                Interlocked.Decrement(ref _runningExecutions);
                RaiseCanExecuteChanged();
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute ?? (() => true);
        }

        public bool CanExecute() => CanStart(_canExecute);

        public bool CanExecute(object parameter) => CanExecute();

        public Task ExecuteAsync(object parameter = null) => Run(_canExecute, _execute);

        public void Execute() => ExecuteAsync();

        public void Execute(object parameter) => ExecuteAsync(parameter);
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute ?? (_ => true);
        }

        public bool CanExecute(T parameter) => CanStart(() => _canExecute(parameter));

        public bool CanExecute(object parameter) => CanExecute(parameter is T typed ? typed : default);

        public bool CanExecute() => CanExecute(default(T));

        public Task ExecuteAsync(T parameter) => Run(() => _canExecute(parameter), () => _execute(parameter));

        public Task ExecuteAsync(object parameter = null) => ExecuteAsync(parameter is T typed ? typed : default);

        public void Execute(T parameter) => ExecuteAsync(parameter);

        public void Execute(object parameter) => ExecuteAsync(parameter);

        public void Execute() => ExecuteAsync(default(T));
    }
}
