/*
 * Event data for a changed table cell. It bundles the source table, the related component setting,
 * the mapping item, the new value, a forced-change flag and a free-form tag. The constructor sets
 * all six values, and every property stays writable, so handlers can modify the arguments they
 * receive.
 */
using System;
using IxvoLia.JTableLibUnity.Model;

namespace Beldevo.JTableLib.Common
{
    public class JTableCellValueChanged : EventArgs
    {
        /// <summary>
        /// The arguments are stored exactly as given, with no null checks. Setting, Item, NewValue
        /// and Tag can therefore be null if the caller passes null.
        /// </summary>
        public JTableCellValueChanged(object originalSource, JTableSettingItem setting, IxvoLia.JTableLibUnity.Model.ModelJTableMappingItem item, object newValue, bool isMonitor,object tag)
        {
            OriginalSource = originalSource;
            Setting = setting;
            Item = item;
            NewValue = newValue;
            IsMonitor = isMonitor;
            Tag = tag;
        }
        private object _OriginalSource;
        /// <summary>
        /// 表格源
        /// </summary>
        public object OriginalSource
        {
            get { return _OriginalSource; }
            set { _OriginalSource = value; }
        }
        private JTableSettingItem _Setting;
        /// <summary>
        /// 关联组件配置项
        /// </summary>
        public JTableSettingItem Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }
        private ModelJTableMappingItem _Item;
        /// <summary>
        /// 数据映射关系配置项
        /// </summary>
        public ModelJTableMappingItem Item
        {
            get { return _Item; }
            set { _Item = value; }
        }
        private object _NewValue;
        /// <summary>
        /// 新值
        /// </summary>
        public object NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; }
        }
        /// <summary>
        /// The meaning of this forced-change flag is decided by whoever raises the event. This
        /// class only carries it.
        /// </summary>
        private bool _IsMonitor;
        /// <summary>
        /// 强制变更
        /// </summary>
        public bool IsMonitor
        {
            get { return _IsMonitor; }
            set { _IsMonitor = value; }
        }
        /// <summary>
        /// An opaque payload that the sender attaches for the handler to interpret.
        /// </summary>
        private object _Tag;
        /// <summary>
        /// 消息TAG
        /// </summary>
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
    }
}
