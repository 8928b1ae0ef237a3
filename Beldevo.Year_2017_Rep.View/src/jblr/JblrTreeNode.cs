/*
 * Wraps a region or school model as a node in a tree that bound views can watch through
 * INotifyPropertyChanged. Assigning a child collection makes the node subscribe to it, so
 * ChildrenCount and every child's one-based SerialNumber are recomputed whenever that collection
 * changes. Most setters raise PropertyChanged with the property's name, and that name must match
 * the property for bindings to refresh.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using IxvoLia.Model;

namespace Beldevo.Year_2017_Rep.View.jblr
{
   public class JblrTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to 1, so a node that was never placed in a parent's collection still reports
        /// position 1.
        /// </summary>
        private int _SerialNumber = 1;
        private sbyte _Priority = 1;
        private ModelRegionInfo _Region;
        private ModelSchoolInfo _School;
        private int _ChildrenCount;
        private ObservableCollection<JblrTreeNode> _Childs;
        private bool _IsExpanded;
        private bool _IsSelected;
        private string _Name;
        private bool _IsRegion;
        public ModelRegionInfo Region
        {
            get { return _Region; }
            set 
            { 
                _Region = value;
                Notify("Region");
            }
        }
        public ModelSchoolInfo School
        {
            get { return _School; }
            set { _School = value; }
        }
        /// <summary>
        /// The school's SYQK (使用情况) the tree names it by: 1 in use, else its UsingStatus is shown.
        /// </summary>
        public sbyte SYQK { get; set; }
        public int ChildrenCount
        {
            get { return _ChildrenCount; }
            set 
            { 
                _ChildrenCount = value;
                Notify("ChildrenCount");
            }
        }
        public ObservableCollection<JblrTreeNode> Childs
        {
            get { return _Childs; }
            set 
            { 
                // Detaching from the old collection first stops later edits to it from renumbering
                // children this node no longer shows.
                if (_Childs != null)
                {
                    _Childs.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_Childs_CollectionChanged);
                }
                _Childs = value;
                if (_Childs != null)
                {
                    // Count and numbering are set before Childs is announced, so listeners see
                    // consistent values; for three children the serial numbers become 1, 2, 3.
                    ChildrenCount = _Childs.Count;
                    for (int i = 0; i < _Childs.Count; i++)
                    {
                        _Childs[i].SerialNumber = i + 1;
                    }

                    _Childs.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_Childs_CollectionChanged);
                }
                else
                {
                    // A null collection counts as zero children rather than leaving the previous
                    // count.
                    ChildrenCount = 0;
                }
                Notify("Childs");
            }
        }

        /// <summary>
        /// Handles every kind of change the same way, by recounting and renumbering the whole list.
        /// For example, removing the first of three children renumbers the remaining two to 1 and
        /// 2, while the removed node keeps its old number.
        /// </summary>
        void _Childs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ChildrenCount = _Childs.Count;
            for (int i = 0; i < _Childs.Count; i++)
            {
                _Childs[i].SerialNumber = i + 1;
            }
        }
        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set 
            { 
                _IsExpanded = value;
                Notify("IsExpanded");
            }
        }
        public bool IsSelected
        {
            get { return _IsSelected; }
            set 
            { 
                _IsSelected = value;
                Notify("IsSelected");
            }
        }
        public int SerialNumber
        {
            get { return _SerialNumber;}
            set
            {
                _SerialNumber = value;
                Notify("SerialNumber");
            }
        }
        public string Name
        {
            get { return _Name;}
            set
            {
                _Name = value;
                Notify("Name");
            }
        }
        public bool IsRegion
        {
            get { return _IsRegion; }
            set { _IsRegion = value; }
        }
        public sbyte Priority
        {
            get { return _Priority; }
            set { _Priority = value; Notify("Priority"); }
        }
        #region INotifyPropertyChanged 成员
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion
        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        public void Notify(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
