/*
 * Holds one node of a bindable tree: a region, its code and name, UI expansion and selection
 * flags, and child nodes, raising PropertyChanged on every set. A parent keeps each child's
 * SerialNumber equal to its 1-based position in Childs, renumbering when the list is replaced or
 * changes.
 */
using IxvoLia.Model;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.View.fxbg
{
    public class DQDMTreeNode : INotifyPropertyChanged
    {
        private string _RegionCode;
        public string DQDM 
        {
            get { return _RegionCode; }
            set { _RegionCode = value; Notify("DQDM"); } 
        }
        private ModelRegionInfo _Region;
        public ModelRegionInfo Region 
        {
            get { return _Region; }
            set { _Region = value;  Notify("Region"); }
        }

        /// <summary>
        /// Defaults to 1 until a parent list assigns its position.
        /// </summary>
        private int _SerialNumber = 1;
        public int SerialNumber 
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
                Notify("SerialNumber");
            }
        }

        private ObservableCollection<DQDMTreeNode> _Childs;
        public ObservableCollection<DQDMTreeNode> Childs 
        {
            get { return _Childs; }
            set 
            {
                // Detaching from the previous list stops its later changes from renumbering this
                // node's children.
                if (_Childs != null)
                {
                    _Childs.CollectionChanged -= _Childs_CollectionChanged;
                }
                _Childs = value;

                if (_Childs != null)
                {
                    // Numbers the new list by position at assignment, e.g. three children get 1,
                    // 2, 3.
                    for (int i = 0; i < _Childs.Count; i++)
                    {
                        _Childs[i].SerialNumber = i + 1;
                    }
                    _Childs.CollectionChanged += _Childs_CollectionChanged;
                }

                Notify("Childs"); 
            }
        }

        /// <summary>
        /// Any change, such as add, remove, move or reset, renumbers every child from 1; removing
        /// the first of three leaves the others as 1 and 2.
        /// </summary>
        void _Childs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            for (int i = 0; i < _Childs.Count; i++)
            {
                _Childs[i].SerialNumber = i + 1;
            }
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

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called from each property setter, even when the new value equals the old one.
        /// </summary>
        public void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
