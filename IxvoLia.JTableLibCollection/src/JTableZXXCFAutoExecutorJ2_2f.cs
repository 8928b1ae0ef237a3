/*
 * Splits the j2_2f table: rows 3 to 6 go under row 2 and row 8 goes under row 7, then row 1 is the
 * sum of rows 2 and 7. The executor argument is unused.
 */
namespace IxvoLia.JTableLibCollection
{
    public class JTableZXXCFAutoExecutorJ2_2f : JTableZXXCFAutoExecutor
    {
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            SplitBothCellAndChildren(this["$j2_2f[2,1]$"], new string[] { this["$j2_2f[3,1]$"], this["$j2_2f[4,1]$"], this["$j2_2f[5,1]$"], this["$j2_2f[6,1]$"] });
            SplitBothCellAndQiZhong(this["$j2_2f[7,1]$"], new string[] { this["$j2_2f[8,1]$"] });
            Addition(this["$j2_2f[1,1]$"], new string[] { this["$j2_2f[2,1]$"], this["$j2_2f[7,1]$"] });
        }
    }
}
