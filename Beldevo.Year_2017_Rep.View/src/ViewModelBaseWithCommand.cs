/*
 * Gives view models two relay commands that pass their argument on to events, plus a settable
 * EventCommand that raises change notification. The constructor builds StringArgCommand and
 * RoutedEventCommand, and each is wired to a private execute method. When a bound control fires
 * one of them, that method raises the matching event with the same argument. A derived class
 * subscribes to StringArgCommandHandler or RoutedEventCommandHandler instead of building its own
 * commands. EventCommand stays null here until a derived class assigns it.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.ValidTip;
using IxvoLia.Formula.Service;
using IxvoLia.Model;
using IxvoLia.Unity;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Beldevo.Year_2017_Rep.View
{
    /// <summary>
    /// 封装带带命令的ViewModelBase
    /// 2014-7-19
    /// </summary>
    public class ViewModelBaseWithCommand : ViewModelBase
    {
        /// <summary>
        /// Raised with the command parameter each time StringArgCommand runs; with no subscriber,
        /// running the command does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        public event Action<RoutedEventArgs> RoutedEventCommandHandler;
        
        public ViewModelBaseWithCommand()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
        }

        #region StringArgCommand 封装CommandParameter为String型的命令
        /// <summary>
        /// 封装CommandParameter为String型的命令
        /// </summary>
        private RelayCommand<string> _StringArgCommand;
        /// <summary>
        /// 封装CommandParameter为String型的命令
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        private void StringArgCommandExecute(string args)
        {
            // The null check turns execution into a no-op when nothing has subscribed, instead of
            // throwing.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }
        #endregion

        #region RoutedEventCommand封装CommandParameter为RoutedEvant型的命令
        /// <summary>
        /// 封装CommandParameter为RoutedEvant型的命令
        /// </summary>
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        /// <summary>
        /// 封装CommandParameter为RoutedEvant型的命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set { _RoutedEventCommand = value; }
        }
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            if (RoutedEventCommandHandler!=null)
            {
                RoutedEventCommandHandler(e);
            }
        }
        #endregion

        #region EventCommand 带EventArgs参数的的命令
        private RelayCommand<EventArgs> _EventCommand;

        /// <summary>
        /// 带EventArgs参数的的命令
        /// </summary>
        public RelayCommand<EventArgs> EventCommand
        {
            get { return _EventCommand; }
            set
            {
                _EventCommand = value;
                // Only this setter notifies, because EventCommand is assigned after construction;
                // the two commands built in the constructor exist before any binding reads them.
                RaisePropertyChanged("EventCommand");
            }
        }
        #endregion
    }
}
