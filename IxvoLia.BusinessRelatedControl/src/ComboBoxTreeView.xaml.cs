/*
 * Shows a tree of ModelTreeNode items with check boxes and keeps a list and a text summary of the
 * picked items. Clicking a check box unchecks the other children of the same parent.
 * SetSelectedItems then rebuilds SelectedItems from the tree, and SetText joins their names into
 * Text. Only checked third-level leaf nodes count as selected, and when nothing is selected Text
 * falls back to DefaultText.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using IxvoLia.Model;

namespace IxvoLia.BusinessRelatedControl
{
    /// <summary>
    /// ComboBoxTreeView.xaml 的交互逻辑
    /// </summary>
    public partial class ComboBoxTreeView : UserControl
    {
        public ObservableCollection<ModelTreeNode> ItemsSource
        {
            get { return (ObservableCollection<ModelTreeNode>)GetValue(ItemsSourceProperty); }
            set
            {
                this.SetValue(ItemsSourceProperty, value);
                // The tree view is fed only in this CLR setter. WPF bindings and styles set the
                // dependency property directly without running it, and the change callback does
                // nothing, so in those cases treeView.ItemsSource is not updated.
                this.treeView.ItemsSource = value;
            }
        }

        public ObservableCollection<ModelTreeNode> SelectedItems
        {
            get { return (ObservableCollection<ModelTreeNode>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set {
                this.SetValue(TextProperty, value); }
        }
        /// <summary>
        /// 默认显示文本
        /// </summary>
        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(ObservableCollection<ModelTreeNode>), typeof(ComboBoxTreeView), new FrameworkPropertyMetadata(null, OnItemsSourceChanged));
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(ObservableCollection<ModelTreeNode>), typeof(ComboBoxTreeView), new FrameworkPropertyMetadata(null, OnSelectedItemsChanged));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ComboBoxTreeView), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(ComboBoxTreeView), new UIPropertyMetadata(string.Empty));
        public ComboBoxTreeView()
        {
            this.InitializeComponent();
        }

        #region 事件
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        //ItemsSource改变时
        static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        //选择改变
        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        //单选选项的选择改变
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // The clicked check box's DataContext is expected to be a ModelTreeNode. A node
            // without a parent returns before the selection or the text is recomputed.
            ModelTreeNode node = (sender as CheckBox).DataContext as ModelTreeNode;
            if(node == null || node.ParentTreeNode==null)
            {
                return;
            }
            // Unchecking every sibling makes the choice single-select within one parent; the
            // clicked node itself is not changed here.
            foreach(ModelTreeNode sibling in node.ParentTreeNode.Children)
            {
                if(sibling!=node)
                {
                    sibling.IsChecked = false;
                }
            }
            // Selection is rebuilt before the text because SetText reads SelectedItems.
            this.SetSelectedItems();
            this.SetText();
        }
        #endregion

        #region 逻辑方法
        //设置Selected items
        private void SetSelectedItems()
        {
            if (SelectedItems == null)
            {
                // The collection is created only when missing; afterwards the same one is cleared
                // and refilled, so anyone observing it sees Clear and Add changes rather than a
                // new instance.
                SelectedItems = new ObservableCollection<ModelTreeNode>();
            }
            SelectedItems.Clear();
            if (this.ItemsSource != null)
            {
                //遍历目录树
                foreach (ModelTreeNode c1 in ItemsSource)
                {
                    // The walk goes exactly three levels deep: roots, their children, then
                    // grandchildren. Checked nodes at the first two levels or below the third are
                    // never collected.
                    foreach (ModelTreeNode c2 in c1.Children)
                    {
                        foreach (ModelTreeNode c3 in c2.Children)
                        {
                            // A checked grandchild counts only when IsLeafNode is also true.
                            if (c3.IsChecked && c3.IsLeafNode)
                            {
                                SelectedItems.Add(c3);
                            }
                        }
                    }
                }
            }
        }

        //设置文本
        private void SetText()
        {
            if (this.SelectedItems != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (ModelTreeNode node in this.SelectedItems)
                {
                    sb.Append(node.Name);
                    sb.Append(';');
                }
                // Names are joined with ';', so nodes named A and B give "A;B"; TrimEnd drops the
                // trailing separator.
                this.Text = sb.ToString().TrimEnd(new char[] { ';' });
            }
            // An empty selection yields an empty string here, which is replaced by DefaultText. If
            // SelectedItems is null, the earlier Text is kept unless it is empty.
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = this.DefaultText;
            }
        }
        #endregion
    }
}
