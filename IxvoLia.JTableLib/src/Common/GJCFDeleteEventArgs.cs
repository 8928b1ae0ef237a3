/*
 * Event data holding one JTableSettingItem marked for deletion; the property stores and returns it
 * as is, null until set.
 */
using System;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.JTableLib.Common
{
    public class GJCFDeleteEventArgs : EventArgs
    {
        /// <summary>
        /// 需要删除的GJCF项
        /// </summary>
        private JTableSettingItem _Item;
        public JTableSettingItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
    }
}
