/*
 * Event data that carries only the setting item being worked on, kept in a plain backing field
 * with no checks.
 */
using IxvoLia.JTableLibUnity.Model;
using System;

namespace IxvoLia.JTableLib.Common
{
    public class GJCFEventArgs : EventArgs
    {
        /// <summary>
        /// 当前操作的设置项
        /// </summary>
        private JTableSettingItem _Setting;
        public JTableSettingItem Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }
    }
}
