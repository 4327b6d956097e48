using System;
using System.Windows.Input;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A command whose repeated executions within <c>delay</c> milliseconds of the last one are
    /// ignored, so a double tap runs it once.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly long _delay;
        private DateTime _last = DateTime.MinValue;

        public DelegateCommand(Action<T> execute, long delay = 0)
        {
            _execute = execute;
            _delay = delay;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            var now = DateTime.UtcNow;
            if ((now - _last).TotalMilliseconds < _delay) return;
            _last = now;
            _execute?.Invoke(parameter is T t ? t : default);
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute, long delay = 0) : base(_ => execute?.Invoke(), delay)
        {
        }
    }
}
