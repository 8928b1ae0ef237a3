/*
 * A tree node holding a display name, a tooltip, LSGX and XXLB names with their short codes, and a
 * list of child nodes.
 */
using System.Collections.ObjectModel;

namespace Beldevo.Year_2017_Rep.View.jbcx
{
    public class TreeNode
    {
        public string NodeName { get; set; }
        
        public string Tooltip { get; set; }

        public string LSGX { get; set; }

        public short LSGXDM { get; set; }

        public string Sign { get; set; }

        public short gjcf { get; set; }

        public string XXLB { get; set; }

        public short XXLBDM { get; set; }

        public short zxxcfxxlb { get; set; }
        
        
        public ObservableCollection<TreeNode> Childs { get; set; }


        public TreeNode()
        {
            // Childs is created here, so a new node can take children at once; it is null only if
            // it is replaced by null later.
            Childs = new ObservableCollection<TreeNode>();
        }
    }
}
