/*
 * A tree node for a WPF tree view that holds an id, a name and a parent id, a child collection,
 * two untyped slots for an attached object and its parent, and a font size and text brush for
 * display.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace IxvoLia.JTableLib
{
    public class JTableNode
    {
        private object _Tag = null;
        private object _TagParent = null;
        /// <summary>
        /// Nodes show size 12 in black until a caller sets these properties.
        /// </summary>
        private int _FontSize = 12;
        private SolidColorBrush _Foreground = new SolidColorBrush(Colors.Black);

        public int ID { get; set; }

        public string NodeName { get; set; }

        /// <summary>
        /// Nothing here checks ParentID against the node's place in ChildNodes.
        /// </summary>
        public int ParentID { get; set; }

        /// <summary>
        /// Starts null, so a caller must assign a collection before adding children.
        /// </summary>
        public ObservableCollection<JTableNode> ChildNodes { get; set; }

        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        public object TagParent
        {
            get
            {
                return _TagParent;
            }
            set
            {
                _TagParent = value;
            }
        }

        public int FontSize
        {
            get
            {
                return _FontSize;
            }
            set
            {
                _FontSize = value;
            }
        }

        public SolidColorBrush Foreground
        {
            get
            {
                return _Foreground;
            }
            set
            {
                _Foreground = value;
            }
        }
    }
}
