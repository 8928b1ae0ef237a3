/*
 * Splits row 2 of j2_2f with child rows 3 to 8, and row 9 with row 10, then passes rows 2 and 9 to
 * Addition for row 1.
 */
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using IxvoLia.Unity;
using log4net;

namespace Beldevo.JTableLibCollection
{
    public class JTableZXXCFAutoExecutorJ2_2f : JTableZXXCFAutoExecutor
    {
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            SplitBothCellAndChildren(this["$j2_2f[2,1]$"], new string[] { this["$j2_2f[3,1]$"], this["$j2_2f[4,1]$"], this["$j2_2f[5,1]$"], this["$j2_2f[6,1]$"], this["$j2_2f[7,1]$"], this["$j2_2f[8,1]$"] });
            SplitBothCellAndQiZhong(this["$j2_2f[9,1]$"], new string[] { this["$j2_2f[10,1]$"] });

            // Called last, so rows 2 and 9 have already been split when row 1 uses them.
            Addition(this["$j2_2f[1,1]$"], new string[] { this["$j2_2f[2,1]$"], this["$j2_2f[9,1]$"] });
        }
    }
}
