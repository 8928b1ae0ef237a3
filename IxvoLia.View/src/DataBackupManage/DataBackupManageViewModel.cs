/*
 * Exposes a single string-argument command to a bound view. Each execution is forwarded to the
 * subscribers of StringArgCommandHandler, so what the argument triggers is decided by whoever
 * subscribes, not by the view model. The command is created once in the constructor, and Unload is
 * the hook the owning window calls on close.
 */
using System;
using GalaSoft.MvvmLight;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using System.Data.OleDb;
using System.Windows.Controls;
using Microsoft.Win32;
using IxvoLia.JTableLib;
using IxvoLia.Common;
using System.IO.Compression;
using System.Windows.Media.Animation;
using IxvoLia.CustomControl;

namespace IxvoLia.View.DataBackupManage
{
    public class DataBackupManageViewModel : ViewModelBase
    {
        #region 命令聲明

        private RelayCommand<string> _StringArgCommand;


        #endregion 命令聲明

        #region 事件处理函数聲明

        public event Action<string> StringArgCommandHandler;

        #endregion 事件处理函数聲明

        #region 命令定義

        /// <summary>
        /// The setter raises no property-change notification, so a command assigned after the view
        /// has bound is not seen by existing bindings.
        /// </summary>
        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        #endregion 命令定義

        #region 构造函数

        public DataBackupManageViewModel()
        {
            this.StringArgCommand = new RelayCommand<string>(this.StringArgCommandExecute);
        }

        #endregion 构造函数

        #region 实例函数

        /// <summary>
        /// With no subscriber the argument is dropped silently; the null check keeps an
        /// unsubscribed event from throwing.
        /// </summary>
        private void StringArgCommandExecute(string args)
        {
            if (StringArgCommandHandler != null)

                StringArgCommandHandler(args);
        }

        public void Unload()
        {

        }

        #endregion 实例函数
    }
}
