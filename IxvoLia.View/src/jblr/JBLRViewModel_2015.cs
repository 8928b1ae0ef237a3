/*
 * Exposes a string-argument command that passes each execution on to the StringArgCommandHandler
 * event, along with three bindable settings that raise change notification through Notify using
 * their property names. The view binds StringArgCommand, and subscribers to the event receive the
 * command parameter.
 */
using System;
using GalaSoft.MvvmLight.Command;
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.JTableLibUnity;
using IxvoLia.Model;
using IxvoLia.Unity;

namespace IxvoLia.View.jblr
{
    public class JblrViewModel_2015 : ViewModelBase
    {
        /// <summary>
        /// Raised with the command parameter each time StringArgCommand executes; with no
        /// subscriber, an execution does nothing.
        /// </summary>
        public event Action<string> StringArgCommandHandler;

        private RelayCommand<string> _StringArgCommand;

        public RelayCommand<string> StringArgCommand
        {
            get { return _StringArgCommand; }
            set { _StringArgCommand = value; }
        }  

        /// <summary>
        /// 初始构建
        /// </summary>
        public JblrViewModel_2015()
            {  
                // The command is created once here, but the setter stays public, so a replacement
                // command would skip StringArgCommandExecute and the event.
                StringArgCommand =
      new RelayCommand<string>(StringArgCommandExecute);  
            }

        private void StringArgCommandExecute(string args)
        {
            if (this.StringArgCommandHandler != null)
            {
                StringArgCommandHandler(args);
            }
        }

        private string _DefaultDQDM;
        /// <summary>
        /// 默认地区省代码
        /// </summary>
        public string DefaultDQDM
        {
            get
            {
               return _DefaultDQDM;
            }
            set
            {
                _DefaultDQDM = value;
                // The string passed to Notify must match the property name exactly for bindings to
                // refresh; the other setters follow the same rule.
                this.Notify("DefaultDQDM");
            }
        }

        /// <summary>
        /// 单位配置
        /// </summary>
        private JTableSetting _DWSetting;
        /// <summary>
        /// 单位配置
        /// </summary>
        public JTableSetting DWSetting
        {
            get { return _DWSetting; }
            set { _DWSetting = value; this.Notify("DWSetting"); }
        }

        /// <summary>
        /// 是否是高等学校账户
        /// </summary>
        private bool _IsSchoolAccount;
        /// <summary>
        /// 是否是高等学校账户
        /// </summary>
        public bool IsSchoolAccount
        {
            get { return _IsSchoolAccount; }
            set { _IsSchoolAccount = value; this.Notify("IsSchoolAccount"); }
        }

        /// <summary>
        /// 卸载已加载数据
        /// </summary>
        public void Unload()
        {
        }


    }
}
