/*
 * Manages table controls stacked in one Panel, of which at most one is visible at a time. Each
 * added control must implement IJTableBase; its Setting goes into Items, and selection works from
 * Items. Setting SelectedSettingItem finds the control whose Setting is that same object, makes it
 * the only visible one and raises OnJTableSettingItemChangedHandler. Removal keeps Items in step
 * with the panel and reselects the first remaining item. AchieveData collects the tables of every
 * child for saving.
 */
using IxvoLia.JTableLibUnity.Model;
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Beldevo.JTableLib.Common
{
    public class JTableViewModelBase : ModelBase
    {
        //选中表名称改变事件
        public event EventHandler<JTableSettingItemArgs> OnJTableSettingItemChangedHandler;
        //setting列表
        private ObservableCollection<JTableSettingItem> _Items;
        public ObservableCollection<JTableSettingItem> Items
        {
            get { return _Items; }
            set { _Items = value; Notify("Items"); }
        }
        private IJTableBase _SelectedJTableBase;
        //当前选中对象
        public IJTableBase SelectedJTableBase
        {
            get { return _SelectedJTableBase; }
            set { _SelectedJTableBase = value; }
        }
        /// <summary>
        /// 获取setting与jtable的对应关系
        /// </summary>
        private JTableSettingItem _SelectedSettingItem;
        public JTableSettingItem SelectedSettingItem
        {
            get { return _SelectedSettingItem; }
            // Notifies first, then shows the matching control, then raises the event, so handlers
            // find the control already visible. For a JTableSpliter the event's jTable is its
            // currently selected inner table; for any other kind of IJTableBase, both jTable and
            // jTablebase stay null. Assigning null shows nothing, leaves visibility unchanged, and
            // still raises the event with a null item.
            set 
            {
                _SelectedSettingItem = value;
                Notify("SelectedSettingItem");
                SelectedJTableBase = Show(_SelectedSettingItem);
                if (OnJTableSettingItemChangedHandler != null)
                {
                    JTableSettingItemArgs arg = new JTableSettingItemArgs();
                    if(SelectedJTableBase is  JTable)
                    {
                        arg.jTable = SelectedJTableBase as JTable;
                        arg.jTablebase = SelectedJTableBase;
                    }else if(SelectedJTableBase is  JTableSpliter)
                    {
                        JTableSpliter spliter = SelectedJTableBase as JTableSpliter;
                        arg.jTable = spliter.GetSelectedJTable();
                        arg.jTablebase = SelectedJTableBase;
                    }
                    arg.SettingItem = value;
                    OnJTableSettingItemChangedHandler(this, arg);
                }
            }
        }
        private Panel jTableOuter;
        public JTableViewModelBase(Panel jTableOuter)
        {
            this.jTableOuter = jTableOuter;
            Items = new ObservableCollection<JTableSettingItem>();
        }

        /// <summary>
        /// 将JTable容器添加到界面上
        /// </summary>
        public void AddChild(Control jtable)
        {
            jtable.Visibility = Visibility.Hidden;
            jTableOuter.Children.Add(jtable);
            Items.Add((jtable as IJTableBase).Setting);
        }
        /// <summary>
        /// 返回当前所有的JTable的容器控件
        /// </summary>
        /// <returns></returns>
        public UIElementCollection JTables()
        {
            return jTableOuter.Children;
        }

        /// <summary>
        /// 显示当前JTable
        /// </summary>
        public IJTableBase Show(JTableSettingItem item)
        {
            if (item == null)
            {
                return null;
            }
            IJTableBase ret = null;
            IEnumerator enm = jTableOuter.Children.GetEnumerator();
            Control cJTable = null;
            while (enm.MoveNext())
            {
                if ((enm.Current as IJTableBase).Setting == item)
                {
                    cJTable = enm.Current as Control;
                    ret = enm.Current as IJTableBase;
                    break;
                }
            }
            if (cJTable != null)
            {
                Show(cJTable);
            }
            return ret;
        }	
        
        /// <summary>
        /// 显示当前JTable
        /// </summary>
        public void Show(Control jtable)
        {
            if (jTableOuter.Children == null)
            {
                return;
            }
            UIElementCollection collection = this.jTableOuter.Children;
            for (int i = 0; i < collection.Count; i++)
            {
                UIElement el = collection[i];
                if (el == jtable)
                {
                    el.Visibility = Visibility.Visible;
                    el.Focus();
                }
                else
                {
                    el.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// 查询所有满足条件的JTable
        /// </summary>
        /// <param name="func"></param>
        /// <returns></returns>
        public List<UIElement> JTableFindAll(Func<IJTableBase, bool> func)
        {
            if (jTableOuter.Children == null)
            {
                return null;
            }
            List<UIElement> list = new List<UIElement>();
            UIElementCollection collection = this.jTableOuter.Children;
            for (int i = 0; i < collection.Count; i++)
            {
                UIElement el = collection[i];
                if (func(el as IJTableBase))
                {
                    list.Add(el);
                }
            }
            return list;
        }
        /// <summary>
        /// 移出JTable容器及其子孙控件
        /// </summary>
        public void RemoveChild(Func<IJTableBase, bool> func)
        {
            if (jTableOuter.Children == null)
            {
                return;
            }
            // Matches are gathered first and removed afterwards, so removing does not shift the
            // indices the scan loop is still using.
            List<UIElement> list = new List<UIElement>();
            UIElementCollection collection = this.jTableOuter.Children;
            for (int i = 0; i < collection.Count; i++)
            {
                UIElement el = collection[i];
                if (func(el as IJTableBase))
                {
                    list.Add(el);
                }
            }
            for (int i = 0; i < list.Count; i++)
            {
                collection.Remove(list[i]);
                Items.Remove((list[i] as IJTableBase).Setting);
            }
            // Reassigning the selection goes through the setter, so the first remaining table is
            // shown and the change event fires; when none are left, the event fires with a null
            // item.
            if (Items != null && Items.Count > 0)
            {
                SelectedSettingItem = Items[0];
            }
            else
            {
                SelectedSettingItem = null;
            }
            list.Clear();
        }
        /// <summary>
        /// 获取页面中数据，用于批量上传数据库
        /// </summary>
        /// <returns></returns>
        public DataTable[] AchieveData()
        { 
            if (jTableOuter.Children == null)
            {
                return null;
            }
            List<System.Data.DataTable> list = new List<System.Data.DataTable>();
            UIElementCollection collection = this.jTableOuter.Children;
            for (int i = 0; i < collection.Count; i++)
            {
                list.AddRange((collection[i] as IJTableBase).AchieveData());
            }
            return list.ToArray();
        }
    }
    /// <summary>
    /// Event payload holding the selected item and, for a JTable or JTableSpliter, the hosting
    /// control and the table it resolves to.
    /// </summary>
    public class JTableSettingItemArgs : EventArgs
    {
        private IJTableBase _jTablebase;
        public IJTableBase jTablebase
        {
            get { return _jTablebase; }
            set { _jTablebase = value; }
        }
        private JTable _jTable;

        public JTable jTable
        {
            get { return _jTable; }
            set { _jTable = value; }
        }
        private JTableSettingItem _SettingItem;
        public JTableSettingItem SettingItem
        {
            get
            {
                return _SettingItem;
            }
            set
            {
                _SettingItem = value;
            }
        }

    }
}
