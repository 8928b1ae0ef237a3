/*
 * Event data for a changed table cell. It pairs the mapping item, which still holds the earlier
 * value, with the new value, along with the sender, the setting item, a flag and an extra tag.
 * Each property simply wraps its private field, so a handler can overwrite any of them after
 * construction.
 */
using System;
using IxvoLia.JTableLibUnity.Model;

namespace IxvoLia.JTableLib.Common
{
    public class JTableCellValueChanged:EventArgs
    {
         private bool _IsMonitor;
        /// <summary>
        /// 是否区别于手工连接
        /// </summary>
        public bool IsMonitor
        {
            get { return _IsMonitor; }
            set { _IsMonitor = value; }
        }

         private ModelJTableMappingItem _Item;
        /// <summary>
        /// 要修改的数据项目
        /// </summary>
        public ModelJTableMappingItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }

         private Object _NewValue;
        /// <summary>
        /// 修改后的新数据，用于修改后重新计算操作，不同于item的数据，因为那是之前的数据
        /// </summary>
        public Object NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; }
        }

         private object _OriginalSource;
        /// <summary>
        /// 源上下文，即this写法
        /// </summary>
        public object OriginalSource
        {
            get { return _OriginalSource; }
            set { _OriginalSource = value; }
        }

         private JTableSettingItem _Setting;
        /// <summary>
        /// 设置项
        /// </summary>
        public JTableSettingItem Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

         private Object _Tag;
        /// <summary>
        /// 待扩展的参数
        /// </summary>
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Assigns every argument through the public setters and checks none of them, so a null
        /// item, setting or value reaches handlers unchanged.
        /// </summary>
        public JTableCellValueChanged(object originalSource, JTableSettingItem setting, ModelJTableMappingItem item, Object newValue, bool isMonitor, Object tag)
        {
            this.OriginalSource = originalSource;
            this.Setting = setting;
            this.Item = item;
            this.NewValue = newValue;
            this.IsMonitor = isMonitor;
            this.Tag = tag;
        }
    }
}
