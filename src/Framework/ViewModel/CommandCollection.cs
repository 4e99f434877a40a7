/*
 * Holds commands keyed by their Name and exposes lookup and enumeration publicly, while adding,
 * removing and clearing are available only inside the assembly. Every read and write takes a lock
 * on the one dictionary, so callers on different threads see each operation whole. Enumeration
 * walks a copy taken under that lock rather than the live dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;


namespace Framework.ViewModel
{
    public sealed class CommandCollection : IEnumerable<ICommand>
    {
        #region Member

        /// <summary>
        /// Both the store and the lock object; names compare with the default ordinal string
        /// comparer, so "Save" and "save" are different keys.
        /// </summary>
        private readonly Dictionary<string, ICommand> _commands;

        #endregion

        internal CommandCollection()
        {
            _commands = new Dictionary<string, ICommand>();
        }


        #region Method

        public int Count
        {
            get
            {
                int result;

                lock (_commands)
                {
                    result = _commands.Count;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns null for a name that is not registered, because TryGetValue leaves the out value
        /// at its default, so callers must null-check rather than expect an exception.
        /// </summary>
        public ICommand this[string name]
        {
            get
            {
                if (name == null) { throw new ViewModelException("Argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException()); }
                if (name.Length == 0) { throw new ViewModelException("Argument is empty string.", MethodBase.GetCurrentMethod(), new ArgumentException()); }

                ICommand result;

                lock (_commands)
                {
                    _commands.TryGetValue(name, out result);
                }

                return result;
            }
        }

        /// <summary>
        /// Registers the command under its own Name; a second command with a name already present
        /// is rejected, not overwritten.
        /// </summary>
        internal void Add(ICommand command)
        {
            if (command == null) { throw new ViewModelException("Argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException()); }

            lock (_commands)
            {
                try
                {
                    // A duplicate name, or a null Name on the command, makes the dictionary throw,
                    // and that exception is wrapped as the inner exception of a
                    // ViewModelException.
                    _commands.Add(command.Name, command);
                }
                catch (Exception ex)
                {
                    throw new ViewModelException("Command addition failed.", MethodBase.GetCurrentMethod(), ex);
                }
            }
        }

        /// <summary>
        /// Returns false instead of throwing when no command has that name.
        /// </summary>
        internal bool Remove(string name)
        {
            if (name == null) { throw new ViewModelException("Argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException()); }
            if (name.Length == 0) { throw new ViewModelException("Argument is empty string.", MethodBase.GetCurrentMethod(), new ArgumentException()); }

            bool result;

            lock (_commands)
            {
                result = _commands.Remove(name);
            }

            return result;
        }

        /// <summary>
        /// Matches by name only, so this removes whichever command is stored under command.Name,
        /// even if it is a different instance.
        /// </summary>
        internal bool Remove(ICommand command)
        {
            if (command == null) { throw new ViewModelException("Argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException()); }

            return Remove(command.Name);
        }

        internal void Clear()
        {
            lock (_commands)
            {
                _commands.Clear();
            }
        }

        public bool Contains(string name)
        {
            if (name == null) { throw new ViewModelException("Argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException()); }
            if (name.Length == 0) { throw new ViewModelException("Argument is empty string.", MethodBase.GetCurrentMethod(), new ArgumentException()); }

            bool result;

            lock (_commands)
            {
                result = _commands.ContainsKey(name);
            }

            return result;
        }

        /// <summary>
        /// Like Remove(ICommand), this tests the name alone, so a different instance sharing the
        /// name also returns true.
        /// </summary>
        public bool Contains(ICommand command)
        {
            if (command == null) { throw new ViewModelException("Argument is null.", MethodBase.GetCurrentMethod(), new ArgumentNullException()); }

            return Contains(command.Name);
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            // Delegates to the public GetEnumerator, so non-generic enumeration yields the commands.
            return GetEnumerator();
        }

        IEnumerator<ICommand> IEnumerable<ICommand>.GetEnumerator()
        {
            IEnumerator<ICommand> result;

            lock (_commands)
            {
                // Copying the values while holding the lock means later Add, Remove or Clear calls
                // cannot break a running foreach; the caller iterates a snapshot that will not
                // show those changes.
                var list = new List<ICommand>(_commands.Count);
                foreach (var item in _commands)
                {
                    list.Add(item.Value);
                }
                result = list.GetEnumerator();
            }

            return result;
        }

        /// <summary>
        /// Returns the commands copied under the lock, as the generic enumerator does.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // The cast selects the explicit generic implementation, so both enumerators share one
            // snapshot path.
            return ((IEnumerable<ICommand>)this).GetEnumerator();
        }

        #endregion
    }
}
