using System;

namespace Framework.ViewModel {
    /// <summary>
    /// Command built from an execute action and an optional can-execute predicate. The parameter
    /// is cast to T.
    /// </summary>
    public class DelegateCommand<T> : ICommand {
        private readonly string _name;
        private readonly Action<T> _execute;
        private readonly Predicate<T> _canExecute;

        public DelegateCommand(string name, Action<T> execute, Predicate<T> canExecute) {
            _name = name;
            _execute = execute;
            _canExecute = canExecute;
        }

        public string Name {
            get { return _name; }
        }

        /// <summary>
        /// Without a predicate the command can always run.
        /// </summary>
        public bool CanExecute(object parameter) {
            return _canExecute == null || _canExecute((T)parameter);
        }

        public void Execute(object parameter) {
            _execute((T)parameter);
        }
    }
}
