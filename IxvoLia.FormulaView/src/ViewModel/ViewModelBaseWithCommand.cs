/*
 * Extends ViewModelBase with MvvmLight RelayCommands that forward to events: StringArgCommand
 * raises StringArgCommandHandler with its string parameter, and RoutedEventCommand raises
 * RoutedEventCommandHandler with its event args. The constructor creates both commands, while
 * EventCommand stays null until a subclass assigns it, as FormulaListViewModel does. A command
 * executed with no subscribers does nothing.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;

namespace IxvoLia.Formula.View.ViewModel
{
    public class ViewModelBaseWithCommand : ViewModelBase
    {
        #region 事件处理

        public event Action<string> StringArgCommandHandler;

        public event Action<RoutedEventArgs> RoutedEventCommandHandler;

        #endregion

        #region 命令
        RelayCommand<string> _StringArgCommand;
        RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        RelayCommand<EventArgs> _EventCommand;
        public RelayCommand<string> StringArgCommand
        {
            get
            {
                return _StringArgCommand;
            }
            set
            {
                _StringArgCommand = value;
            }
        }

        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get
            {
                return _RoutedEventCommand;
            }

            set
            {
                _RoutedEventCommand = value;
            }
        }

        public RelayCommand<EventArgs> EventCommand
        {
            get { return _EventCommand; }
            set
            {
                _EventCommand = value;
                // Only EventCommand raises a change notification, so a binding picks up a command
                // assigned after construction.
                RaisePropertyChanged("EventCommand");
            }
        }

        #endregion

        public ViewModelBaseWithCommand()
            : base()
        {
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            this.RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
        }

        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }

        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            if (RoutedEventCommandHandler != null)
                RoutedEventCommandHandler(e);
        }

    }
}
