/*
 * Holds bindable state: a default DQDM, a JTable setting and a school-account flag. Each of them
 * calls Notify with its property name when set. The constructor creates one string command, and
 * that command forwards its argument to StringArgCommandHandler, so subscribers decide what each
 * string means.
 */
using Beldevo.Model;
using Beldevo.Model._2015;
using IxvoLia.JTableLibUnity.Model;
using GalaSoft.MvvmLight.Command;
using System;

namespace Beldevo.Module2015.jblr
{
    public class JblrViewModel_2015 : ViewModelBase
    {
        #region 公开事件

        /// <summary>
        /// 处理字符串参数的命令
        /// </summary>
        public event Action<String> StringArgCommandHandler;

        /// <summary>
        /// 处理字符串参数的命令属性
        /// </summary>
        private RelayCommand<String> _StringArgCommand;

        #endregion

        /// <summary>
        /// The setter raises no notification, so a command assigned after the view has bound is not
        /// seen by the view.
        /// </summary>
        public RelayCommand<String> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }

        public JblrViewModel_2015()
        {
            StringArgCommand = new RelayCommand<string>(StringArgCommandExecute);
        }


        /// <summary>
        /// 处理字符串参数的命令
        /// </summary>
        /// <param name="args"></param>
        private void StringArgCommandExecute(string args)
        {
            // With no subscriber, running the command does nothing.
            if (StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        private string _DefaultDQDM;

        public string DefaultDQDM
        {
            get { return _DefaultDQDM; }
            set
            {
                _DefaultDQDM = value;
                // The name passed to Notify must match the property name exactly, or bound
                // controls will not refresh.
                Notify("DefaultDQDM");
            }
        }

        /// <summary>
        /// JTable填报设置
        /// </summary>
        private JTableSetting _DWSetting;

        public JTableSetting DWSetting
        {
            get { return _DWSetting; }
            set
            {
                _DWSetting = value;
                Notify("DWSetting");
            }
        }

        private bool _IsSchoolAccount;

        public bool IsSchoolAccount
        {
            get { return _IsSchoolAccount; }
            set
            {
                _IsSchoolAccount = value;
                Notify("IsSchoolAccount");
            }
        }

        public void Unload()
        {
        }
    }

}
