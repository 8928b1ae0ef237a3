/*
 * Holds validation-result event data and the view models behind the spliter. JTableViewModelBase
 * keeps two lists in step: the panel's Children (the controls) and Items (their Setting objects),
 * both updated by AddChild and RemoveChild. Setting SelectedSettingItem finds the control whose
 * Setting is that same reference, makes it the only visible child and raises an event.
 * JTableSpliterViewModel adds commands and a menu visibility that is shown only when there is more
 * than one item.
 */
namespace IxvoLia.JTableLib.Common
{
    using IxvoLia.JTableLibUnity.Model;
    using GalaSoft.MvvmLight.Command;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Holds a validation result, the setting it applies to and a data state.
    /// </summary>
    public class VaildInfoEventArgs : EventArgs
    {
        private bool _VaildResult;
        private JTableSetting _Setting;
        private IxvoLia.Model.ModelJTableDataState _DataState;

        public bool VaildResult
        {
            get { return _VaildResult; }
            set { _VaildResult = value; }
        }

        public JTableSetting Setting
        {
            get { return _Setting; }
            set { _Setting = value; }
        }

        public IxvoLia.Model.ModelJTableDataState DataState
        {
            get { return _DataState; }
            set { _DataState = value; }
        }
    }

    public class JTableSpliterViewModel : JTableViewModelBase
    {
        private RelayCommand<JTableSettingItem> _DeleteGJCFCommand;
        private Visibility _MenuVisible;
        private RelayCommand<string> _CommandStringArg;

        public JTableSpliterViewModel(Panel jTableOuter)
            : base(jTableOuter)
        {
            // The handler is attached to the collection made by the base constructor. A collection
            // assigned to Items later is not watched.
            this.Items.CollectionChanged += new NotifyCollectionChangedEventHandler(Items_CollectionChanged);
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (this.Items != null)
            {
                // Zero or one item collapses the menu; two or more show it.
                MenuVisible = this.Items.Count <= 1 ? Visibility.Collapsed : Visibility.Visible;
                return;
            }
            MenuVisible = Visibility.Collapsed;
        }

        public RelayCommand<JTableSettingItem> DeleteGJCFCommand
        {
            get { return _DeleteGJCFCommand; }
            set { _DeleteGJCFCommand = value; }
        }

        public Visibility MenuVisible
        {
            get { return _MenuVisible; }
            // Only this property notifies. The command properties must be set before the
            // DataContext is bound.
            set { _MenuVisible = value; Notify("MenuVisible"); }
        }

        public RelayCommand<string> CommandStringArg
        {
            get { return _CommandStringArg; }
            set { _CommandStringArg = value; }
        }
    }

    public class JTableViewModelBase : ModelBase
    {
        private ObservableCollection<JTableSettingItem> _Items;
        private IJTableBase _SelectedJTableBase;
        private JTableSettingItem _SelectedSettingItem;
        /// <summary>
        /// The panel whose Children are the hosted table controls.
        /// </summary>
        private Panel jTableOuter;

        public JTableViewModelBase(Panel jTableOuter)
        {
            this.jTableOuter = jTableOuter;
            this.Items = new ObservableCollection<JTableSettingItem>();
        }

        public event EventHandler<JTableSettingItemArgs> OnJTableSettingItemChangedHandler;

        public ObservableCollection<JTableSettingItem> Items
        {
            get { return _Items; }
            set { _Items = value; Notify("Items"); }
        }

        public IJTableBase SelectedJTableBase
        {
            get { return _SelectedJTableBase; }
            set { _SelectedJTableBase = value; }
        }

        public JTableSettingItem SelectedSettingItem
        {
            get { return _SelectedSettingItem; }
            // Steps run in this order: store, notify, show (which changes visibility), then raise
            // the event. The event is raised even for null, in which case jTable and jTablebase
            // stay null.
            set
            {
                _SelectedSettingItem = value;
                Notify("SelectedSettingItem");

                SelectedJTableBase = Show(_SelectedSettingItem);
                if (OnJTableSettingItemChangedHandler != null)
                {
                    JTableSettingItemArgs args = new JTableSettingItemArgs();
                    if (SelectedJTableBase is JTable)
                    {
                        args.jTable = SelectedJTableBase as JTable;
                        args.jTablebase = SelectedJTableBase;
                    }
                    else if (SelectedJTableBase is JTableSpliter)
                    {
                        var jspliter = SelectedJTableBase as JTableSpliter;
                        args.jTable = jspliter.GetSelectedJTable();
                        args.jTablebase = SelectedJTableBase;
                    }
                    args.SettingItem = value;
                    this.OnJTableSettingItemChangedHandler(this, args);
                }
            }
        }

        /// <summary>
        /// Joins each child's tables in panel order. Every child must implement IJTableBase.
        /// </summary>
        public DataTable[] AchieveData()
        {
            if (jTableOuter.Children == null)
            {
                return null;
            }
            var result = new List<DataTable>();
            var items = jTableOuter.Children.Cast<UIElement>();
            foreach (var ui in items)
            {
                result.AddRange((ui as IJTableBase).AchieveData());
            }
            return result.ToArray();
        }

        /// <summary>
        /// The control is hidden until it is selected. Its Setting must already be set (through
        /// Init), or Items gets null.
        /// </summary>
        public void AddChild(Control jtable)
        {
            jtable.Visibility = Visibility.Hidden;
            jTableOuter.Children.Add(jtable);
            this.Items.Add((jtable as IJTableBase).Setting);
        }

        /// <summary>
        /// Returns the panel children that pass the predicate, in panel order. The predicate
        /// receives null for children that are not IJTableBase.
        /// </summary>
        public List<UIElement> JTableFindAll(Func<IJTableBase, bool> func)
        {
            if (jTableOuter.Children == null)
            {
                return null;
            }
            var result = new List<UIElement>();
            var items = jTableOuter.Children.Cast<UIElement>();
            foreach (var ui in items)
            {
                if (func((ui) as IJTableBase))
                {
                    result.Add(ui);
                }
            }
            return result;
        }

        public UIElementCollection JTables()
        {
            return jTableOuter.Children;
        }

        /// <summary>
        /// JTable children inside a nested spliter are included. Anything deeper than one level is
        /// not.
        /// </summary>
        public List<JTable> GetAllTables()
        {
            var result = new List<JTable>();
            foreach (var item in jTableOuter.Children)
            {
                if (item is JTable)
                {
                    result.Add(item as JTable);
                }
                else if (item is JTableSpliter)
                {
                    foreach (var child in (item as JTableSpliter).AchieveJTables())
                    {
                        if (child is JTable)
                        {
                            result.Add(child as JTable);
                        }
                    }
                }
            }
            return result;
        }

        public void RemoveChild(Func<IJTableBase, bool> func)
        {
            if (jTableOuter.Children == null)
            {
                return;
            }
            // 保存需要移除的项
            var removeItems = new List<System.Windows.UIElement>();
            // Matches are collected first because removing from Children while indexing it would
            // shift the indices.
            for (int i = 0; i < jTableOuter.Children.Count; i++)
            {
                var jt = jTableOuter.Children[i];
                if (func(jt as IJTableBase))
                {
                    removeItems.Add(jt);
                }
            }

            // 删除GJCF
            for (int i = 0; i < removeItems.Count; i++)
            {
                jTableOuter.Children.Remove(removeItems[i]);
                // Items removes by reference, using the control's Setting.
                this.Items.Remove((removeItems[i] as IJTableBase).Setting);
            }

            // 如果还有GJCF,则显示列表中第一项
            if (this.Items != null && this.Items.Count > 0)
            {
                // The selection jumps to Items[0] even when the removed child was not the selected
                // one.
                this.SelectedSettingItem = this.Items[0];
            }
            else
            {
                this.SelectedSettingItem = null;
            }

            // 清除列表
            removeItems.Clear();
        }

        /// <summary>
        /// Compares settings by reference and uses the first match. With no match it returns null
        /// and no visibility changes.
        /// </summary>
        public IJTableBase Show(JTableSettingItem item)
        {
            if (item == null)
            {
                return null;
            }
            IJTableBase result = null;
            var itor = jTableOuter.Children.GetEnumerator();
            Control showctl = null;
            while (itor.MoveNext())
            {
                if ((itor.Current as IJTableBase).Setting == item)
                {
                    showctl = itor.Current as Control;
                    result = itor.Current as IJTableBase;
                    break;
                }
            }
            if (showctl != null)
            {
                Show(showctl);
            }
            return result;
        }

        /// <summary>
        /// Makes exactly the given control visible and focused and hides every other child. A
        /// control that is not in the panel leaves all children hidden.
        /// </summary>
        public void Show(Control jtable)
        {
            if (jTableOuter.Children == null)
            {
                return;
            }

            for (int i = 0; i < jTableOuter.Children.Count; i++)
            {
                var jt = jTableOuter.Children[i];
                if (jt == jtable)
                {
                    jt.Visibility = Visibility.Visible;
                    jt.Focus();
                }
                else
                {
                    jt.Visibility = Visibility.Hidden;
                }
            }
        }
    }
}
