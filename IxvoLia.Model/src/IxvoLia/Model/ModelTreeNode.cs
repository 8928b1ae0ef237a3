using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace IxvoLia.Model
{
    /// <summary>
    /// A node of the check-box trees the summary views offer (school and region marks): a named
    /// branch with its Children, or a checkable leaf (IsLeafNode, its check box shown). The view
    /// model builds the tree, and ComboBoxTreeView reads which leaves are checked.
    /// </summary>
    public class ModelTreeNode : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; Notify("Name"); }
        }

        private bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; Notify("IsChecked"); }
        }

        private bool _IsLeafNode;
        public bool IsLeafNode
        {
            get { return _IsLeafNode; }
            set { _IsLeafNode = value; Notify("IsLeafNode"); }
        }

        private Visibility _CheckBoxVisibility = Visibility.Collapsed;
        public Visibility CheckBoxVisibility
        {
            get { return _CheckBoxVisibility; }
            set { _CheckBoxVisibility = value; Notify("CheckBoxVisibility"); }
        }

        public ModelTreeNode ParentTreeNode { get; set; }

        private ObservableCollection<ModelTreeNode> _Children = new ObservableCollection<ModelTreeNode>();
        public ObservableCollection<ModelTreeNode> Children
        {
            get { return _Children; }
            set { _Children = value; Notify("Children"); }
        }

        private void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
