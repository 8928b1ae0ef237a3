/*
 * Models a bindable tree node for a region or a school, with child nodes, a display name, and
 * expanded and selected flags. Most setters raise PropertyChanged with the property's name so
 * bound views update. School and IsRegion store their value without notifying, so bindings do not
 * see later changes to them.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using IxvoLia.Model;

namespace IxvoLia.BusinessRelatedControl
{
    public class TreeNode:INotifyPropertyChanged
    {
        private ModelRegionInfo _Region;
        public ModelRegionInfo Region
        {
            get { return _Region; }
            set { _Region = value;Notify("Region"); }
        }
        private ModelSchoolInfo _School;
        public ModelSchoolInfo School
        {
            get { return _School; }
            set { _School = value; }
        }
        private ObservableCollection<TreeNode> _Childs;

        public ObservableCollection<TreeNode> Childs
        {
            get { return _Childs; }
            set { _Childs = value; Notify("Childs"); }
        }
        private bool _IsExpanded;

        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set { _IsExpanded = value; Notify("IsExpanded"); }
        }
        private bool _IsSelected;

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; Notify("IsSelected"); }
        }
        private string _Name;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; Notify("Name"); }
        }
        private bool _IsRegion;
        public bool IsRegion
        {
            get { return _IsRegion; }
            set { _IsRegion = value; }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public void Notify(string propertyName)
        {
            // Raises the event only when a handler is attached; the name passed must match the
            // property's name for bindings to react.
            if(PropertyChanged!=null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
