/*
 * Adapts assignable delegates to the WPF ICommand contract so a bound control can run an action
 * and ask whether it may. Both delegates are read at call time, so replacing ExecuteAction or
 * CanExecuteFunc takes effect on the next call.
 */
using System;
using System.Threading;
using System.Windows.Input;

namespace Models.Commands
{
    [Serializable]
    public class DelegateCommand : ICommand
    {
        /// <summary>
        /// Kept out of serialization so subscribed handlers are not written out; a deserialized
        /// command starts with no subscribers.
        /// </summary>
        [NonSerialized]
        private EventHandler _canExecuteChanged;
        private Action<object> _executeAction;
        private Func<object, bool> _canExecuteFunc;
        public bool CanExecute(object parameter)
        {
            // A missing predicate counts as always executable.
            if (CanExecuteFunc == null)
            {
                return true;
            }

            return CanExecuteFunc(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Lock-free retry: combine onto a snapshot and publish only if the field still
                // holds it, otherwise recombine onto the newer list CompareExchange returned, so
                // no concurrent subscription is lost.
                EventHandler eventHandler = _canExecuteChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    var value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref _canExecuteChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = _canExecuteChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Same loop for removal; removing the only handler leaves null, and removing
                    // one never subscribed leaves the list unchanged.
                    var value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref _canExecuteChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        public void Execute(object parameter)
        {
            // With no action assigned, executing does nothing.
            if (ExecuteAction == null)
            {
                return;
            }

            ExecuteAction(parameter);
        }

        public DelegateCommand()
        {
        }

        public DelegateCommand(Action<object> _ExecuteAction)
        {
            ExecuteAction = _ExecuteAction;
        }

        public Action<object> ExecuteAction
        {
            get
            {
                return _executeAction;
            }
            set
            {
                _executeAction = value;
            }
        }

        public Func<object, bool> CanExecuteFunc
        {
            get
            {
                return _canExecuteFunc;
            }
            set
            {
                _canExecuteFunc = value;
            }
        }
    }
}
