/*
 * Turns bound command calls into plain events. The constructor creates StringArgCommand and
 * RoutedEventCommand, whose handlers pass each argument on to StringArgCommandHandler or
 * RoutedEventCommandHandler. A derived view model therefore subscribes to an event instead of
 * building its own commands. EventCommand is not created here and must be assigned before use.
 */
using System;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace IxvoLia.View
{
    /// <summary>
    /// 包含命令的ViewModelBase类
    /// </summary>
    public class ViewModelBaseWithCommand:ViewModelBase
    {
       
        //处理含有字符串参数的事件
        #region StringArgCommand
        /// <summary>
        /// 处理含有字符串参数的事件
        /// </summary>
        public event Action<string> StringArgCommandHandler;
        private RelayCommand<string> _StringArgCommand;
        /// <summary>
        /// 处理含有字符串参数的事件
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            // The setter raises no change notice, so if a new command is assigned after the view
            // has bound, the binding keeps the old one. EventCommand's setter does notify.
            set { _StringArgCommand = value; }
        } 
        #endregion

        //选项卡关闭命令
        #region RoutedEventCommand
        /// <summary>
        /// 处理带有RoutedEventArgs参数的命令的事件
        /// </summary>
        public event Action<RoutedEventArgs> RoutedEventCommandHandler;
        private RelayCommand<RoutedEventArgs> _RoutedEventCommand;
        /// <summary>
        /// 处理带有RoutedEventArgs参数的命令
        /// </summary>
        public RelayCommand<RoutedEventArgs> RoutedEventCommand
        {
            get { return _RoutedEventCommand; }
            set { _RoutedEventCommand = value; }
        } 
        #endregion

        //处理含有EventArgs参数的事件
        #region EventCommand
        /// <summary>
        /// 处理含有EventArgs参数的事件
        /// </summary>
        private RelayCommand<EventArgs> _EventCommand;
        public RelayCommand<EventArgs> EventCommand
        {
            get { return _EventCommand; }
            set { _EventCommand = value; this.RaisePropertyChanged("EventCommand"); }
        }
        #endregion
        //构造函数
        #region ViewModelBaseWithCommand
        public ViewModelBaseWithCommand()
            : base()
        {
            // Both commands are built without a can-execute check, so they are always enabled.
            this.StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
            this.RoutedEventCommand = new RelayCommand<RoutedEventArgs>(RoutedEventCommandExecute);
        } 
        #endregion
        #region Private方法
        /// <summary>
        /// 让外部来处理StringArgCommand事件
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            // With no subscriber, the call is dropped without effect.
            if (this.StringArgCommandHandler != null)
            {
                this.StringArgCommandHandler(args);
            }
        }
        /// <summary>
        /// 让外部来处理选项卡关闭事件
        /// </summary>
        /// <param name="e"></param>
        private void RoutedEventCommandExecute(RoutedEventArgs e)
        {
            if (this.RoutedEventCommandHandler != null)
            {
                // Every subscriber gets the same RoutedEventArgs object, so a subscriber that
                // marks it handled is seen by those called after it.
                this.RoutedEventCommandHandler(e);
            }
        } 
        #endregion

    }
}
