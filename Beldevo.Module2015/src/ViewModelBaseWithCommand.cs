/*
 * Base view model on MvvmLight's ViewModelBase that turns two parameterised RelayCommands into
 * plain events. The constructor creates StringArgCommand and RoutedEventCommand, and running
 * either one passes its parameter to the matching event when a handler is attached. EventCommand
 * is a separately assignable command whose setter raises PropertyChanged, so bound views pick up a
 * replacement.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Beldevo.Module2015
{
    public class ViewModelBaseWithCommand : ViewModelBase
    {
        public event Action<string> StringArgCommandHandler;

        public event Action<RoutedEventArgs> RoutedEventCommandHandler;
        /// <summary>
        /// 带字符串参数的命令
        /// </summary>
        public RelayCommand<string> StringArgCommand { get; set; }

        /// <summary>
        /// 带路由事件参数的命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand { get; set; }

        private GalaSoft.MvvmLight.Command.RelayCommand<System.EventArgs> _EventCommand;

        public GalaSoft.MvvmLight.Command.RelayCommand<System.EventArgs> EventCommand
        {
            get { return _EventCommand; }
            set
            {
                _EventCommand = value;
                RaisePropertyChanged("EventCommand");
            }
        }
        /// <summary>
        /// 构造函数，初始化两个命令
        /// </summary>
        public ViewModelBaseWithCommand()
        {
            // Both commands are built without a CanExecute delegate, so RelayCommand reports them
            // as always executable.
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            this.RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
        }
        /// <summary>
        /// 在命令被触发时，执行的方法，可以在构造函数中指定
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            // With no subscriber, running the command does nothing.
            if (StringArgCommandHandler != null)
                StringArgCommandHandler(args);
        }

        /// <summary>
        /// 在命令被触发时，执行的方法，可以在构造函数中指定
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            if (RoutedEventCommandHandler != null)
            {
                RoutedEventCommandHandler(e);
            }
        }


    }
}
