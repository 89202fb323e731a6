// Stand-in for Prism (Prism.Commands): delegate and composite commands.
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
    // Raises CanExecuteChanged on the context the command was made on (the UI thread in WinForms).
    public abstract class NotifyingCommand : ICommand
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public event EventHandler CanExecuteChanged;

        protected void OnCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler == null) return;
            if (_context != null && _context != SynchronizationContext.Current)
                _context.Post(o => handler(this, EventArgs.Empty), null);
            else
                handler(this, EventArgs.Empty);
        }

        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

        bool ICommand.CanExecute(object parameter) { return CanExecuteCore(parameter); }
        void ICommand.Execute(object parameter) { ExecuteCore(parameter); }
        protected abstract bool CanExecuteCore(object parameter);
        protected abstract void ExecuteCore(object parameter);
    }

    public class DelegateCommand : NotifyingCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            if (executeMethod == null || canExecuteMethod == null) throw new ArgumentNullException("executeMethod");
            _execute = executeMethod;
            _canExecute = canExecuteMethod;
        }

        public Task Execute() { _execute(); return Task.CompletedTask; }
        public bool CanExecute() { return _canExecute(); }
        protected override bool CanExecuteCore(object parameter) { return CanExecute(); }
        protected override void ExecuteCore(object parameter) { Execute(); }
    }

    public class DelegateCommand<T> : NotifyingCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        /// <summary>
        /// Prism's constructor throws InvalidCastException when T is a non-nullable value type, but
        /// this stub accepts any T, so a null parameter passed through ICommand fails only later,
        /// at the cast.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            if (executeMethod == null || canExecuteMethod == null) throw new ArgumentNullException("executeMethod");
            _execute = executeMethod;
            _canExecute = canExecuteMethod;
        }

        public Task Execute(T parameter) { _execute(parameter); return Task.CompletedTask; }
        public bool CanExecute(T parameter) { return _canExecute(parameter); }
        protected override bool CanExecuteCore(object parameter) { return CanExecute((T)parameter); }
        protected override void ExecuteCore(object parameter) { Execute((T)parameter); }
    }

    // Runs every registered command; can execute when at least one is registered and all can.
    public class CompositeCommand : NotifyingCommand
    {
        private readonly List<ICommand> _commands = new List<ICommand>();

        public IList<ICommand> RegisteredCommands
        {
            get { lock (_commands) return _commands.ToList(); }
        }

        public void RegisterCommand(ICommand command)
        {
            if (command == null) throw new ArgumentNullException("command");
            if (command == this) throw new ArgumentException("Cannot register a CompositeCommand in itself.");
            lock (_commands)
            {
                if (_commands.Contains(command)) throw new InvalidOperationException("Cannot register the same command twice in the same CompositeCommand.");
                _commands.Add(command);
            }
            command.CanExecuteChanged += OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        public void UnregisterCommand(ICommand command)
        {
            bool removed;
            lock (_commands) removed = _commands.Remove(command);
            if (!removed) return;
            command.CanExecuteChanged -= OnRegisteredCommandCanExecuteChanged;
            OnCanExecuteChanged();
        }

        private void OnRegisteredCommandCanExecuteChanged(object sender, EventArgs e)
        {
            OnCanExecuteChanged();
        }

        /// <summary>
        /// Every registered command counts here: when Prism's CompositeCommand is built to monitor
        /// command activity, it skips registered IActiveAware commands that are inactive, and this
        /// stub has nothing comparable.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            var commands = RegisteredCommands;
            return commands.Count > 0 && commands.All(c => c.CanExecute(parameter));
        }

        public void Execute(object parameter)
        {
            foreach (var c in RegisteredCommands) c.Execute(parameter);
        }

        public bool CanExecute() { return CanExecute(null); }
        public void Execute() { Execute(null); }

        protected override bool CanExecuteCore(object parameter) { return CanExecute(parameter); }
        protected override void ExecuteCore(object parameter) { Execute(parameter); }
    }
}
