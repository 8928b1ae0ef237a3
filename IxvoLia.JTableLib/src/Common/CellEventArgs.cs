using IxvoLia.JTableLibUnity.Model;
using System;

namespace IxvoLia.JTableLib.Common
{
    /// <summary>
    /// Carries the cell being converted, including its setting, mapping item, value and grid
    /// position.
    /// </summary>
    public class CellEventArgs : EventArgs
    {
        /// <summary>
        /// 事件源
        /// </summary>
        public object OriginalSource
        {
            get;
            set;
        }
        /// <summary>
        /// Tag标签
        /// </summary>
        public JTableSettingItem Setting
        {
            get;
            set;
        }
        /// <summary>
        /// 项目
        /// </summary>
        public ModelJTableMappingItem Item
        {
            get;
            set;
        }
        /// <summary>
        /// 当前转换值
        /// </summary>
        public object Value
        {
            get;
            set;
        }
        /// <summary>
        /// 当前转换列
        /// </summary>
        public int Column;
        /// <summary>
        /// 当前转换行
        /// </summary>
        public int Row;
    }
}
