/*
 * Holds one node of a tree: an ID with its parent's ID, a display name, child nodes, and two
 * untyped tags for attached objects, plus font size and colour for display.
 */
using IxvoLia.JTableLibUnity.Model;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Beldevo.JTableLib
{
    public class JTableNode
    {
        public int ID { get; set; }
        public string NodeName { get; set; }
        public int ParentID { get; set; }
        public ObservableCollection<JTableNode> ChildNodes { get; set; }
        private object _Tag;
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        private object _TagParent;
        public object TagParent
        {
            get { return _TagParent; }
            set { _TagParent = value; }
        }

        /// <summary>
        /// Display defaults are font size 12 and a black foreground; the field initialiser gives
        /// each node its own brush instance.
        /// </summary>
        private int _FontSize = 12;
        public int FontSize
        {
            get { return _FontSize; }
            set { _FontSize = value; }
        }
        private SolidColorBrush _Foreground = new SolidColorBrush(Colors.Black);
        public SolidColorBrush Foreground
        {
            get { return _Foreground; }
            set { _Foreground = value; }
        }
    }
}
