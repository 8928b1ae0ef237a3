/*
 * Wraps an Action as an ICommand. CanExecute is always true and CanExecuteChanged is never raised,
 * so bound buttons stay enabled, and the command parameter is ignored.
 */
using System;
using System.Windows.Input;

namespace IxvoLia.FtpService
{
    /// <summary>
    /// 绑定到按钮的命令：执行给定的方法
    /// </summary>
    public class ViewModelCommand : ICommand
    {
        private readonly Action execute;

        public ViewModelCommand(Action execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute();
        }
    }
}
