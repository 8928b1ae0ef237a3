/*
 * Tree node bound to the region/school tree, holding either a Region or a School, with IsRegion
 * telling which one applies. Whenever the Childs collection is replaced or changes, ChildrenCount
 * and each child's 1-based SerialNumber are recomputed. Region, ChildrenCount, Childs, IsExpanded,
 * IsSelected, SerialNumber and Name raise PropertyChanged. School and IsRegion do not, so later
 * changes to those two are not seen by bindings.
 */
using GalaSoft.MvvmLight.Command;
using IxvoLia.Configuration;
using IxvoLia.DataAccess;
using IxvoLia.DataAccess.Lsgxdm;
using IxvoLia.DataAccess.Region;
using IxvoLia.DataAccess.School;
using IxvoLia.DataAccess.Xxlbdm;
using IxvoLia.JTableLib;
using IxvoLia.Model;
using IxvoLia.Model.Enums;
using IxvoLia.Common;
using IxvoLia.Unity;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using IxvoLia.JTableLib.Common;
using log4net;

namespace IxvoLia.View.jblr
{
    public class JblrTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts at 1 until a parent's Childs collection numbers the node.
        /// </summary>
        int _SerialNumber = 1;
        ModelRegionInfo _Region;
        ModelSchoolInfo _School;
        int _ChildrenCount;
        ObservableCollection<JblrTreeNode> _Childs;
        bool _IsExpanded;
        bool _IsSelected;
        string _Name;
        bool _IsRegion;
        public ModelRegionInfo Region
        {
            get { return _Region; }
            set { _Region = value; Notify("Region"); } 
        }
        public ModelSchoolInfo School
        {
            get { return _School; }
            set
            {
                _School = value; 
            }
        }
        public int ChildrenCount
        {
            get { return _ChildrenCount; }
            set { _ChildrenCount = value; Notify("ChildrenCount"); }
        }
        public ObservableCollection<JblrTreeNode> Childs
        {
            get { return _Childs; }
            // The old collection is unsubscribed so that its later edits no longer trigger
            // recounts on this node. The new collection is numbered at once; for example, three
            // children get 1, 2 and 3. A null collection gives a count of 0.
            set
            {
                if (_Childs != null)
                {
                    _Childs.CollectionChanged -= _Childs_CollectionChanged;
                }
                _Childs = value;
                if (_Childs != null)
                {
                    ChildrenCount = _Childs.Count;
                    for (int i = 0; i < _Childs.Count; i++)
                    {
                        _Childs[i].SerialNumber = i + 1;
                    }
                    _Childs.CollectionChanged += _Childs_CollectionChanged;
                }
                else
                {
                    ChildrenCount = 0;
                }


                Notify("Childs");
            }
        }
        void _Childs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or move renumbers the whole list. Example: removing the first of
            // three children leaves ChildrenCount 2 and serial numbers 1 and 2.
            ChildrenCount = _Childs.Count;
            for (int i = 0; i < _Childs.Count; i++)
            {
                _Childs[i].SerialNumber = i + 1;
            }
        }
        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set { _IsExpanded = value;Notify("IsExpanded"); }
        }
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { _IsSelected = value; Notify("IsSelected"); }
        }
        public int SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; Notify("SerialNumber"); }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; Notify("Name"); }
        }
        public bool IsRegion
        {
            get { return _IsRegion; }
            set { _IsRegion = value; }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 消息通知
        /// </summary>
        /// <param name="propertyName"></param>
        public void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }


}
