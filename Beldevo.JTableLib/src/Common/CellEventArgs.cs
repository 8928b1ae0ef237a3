/*
 * Declares two EventArgs payloads. GJCFEventArgs carries a JTableSettingItem, and CellEventArgs
 * carries a source object, a setting, a mapping item and a value for a cell event.
 */
using System;
using IxvoLia.JTableLibUnity.Model;

namespace Beldevo.JTableLib.Common
{
    /// <summary>
    /// 高级财法信息传送类
    /// </summary>
    public class GJCFEventArgs:EventArgs
    {
        private JTableSettingItem _Setting;

        public JTableSettingItem Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

    }

    public class CellEventArgs : EventArgs
    {

        public object OriginalSource { get; set; }
        public JTableSettingItem Setting { get; set; }
        public ModelJTableMappingItem Item { get; set; }
        public object Value { get; set; }

    }
}
