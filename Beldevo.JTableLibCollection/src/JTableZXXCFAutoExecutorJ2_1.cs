/*
 * Fills the j2_1 table for the current category code. It reads the cell at [1,1] and, depending on
 * Setting.XXLBDM, copies that value to some codes and sets others to 0. It then runs the base
 * class split helpers over the remaining rows in a fixed order. Rows 8, 12, 16 and 20 instead take
 * their per-code values directly from the three rows that follow each of them.
 */
using IxvoLia.JTableLibUnity.Model;
using Beldevo.Model._2015;
using IxvoLia.Model;
using log4net;
 
namespace Beldevo.JTableLibCollection
{
    public class JTableZXXCFAutoExecutorJ2_1 : JTableZXXCFAutoExecutor
    {
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            // The value is read once before the switch, so every case writes the same number; for
            // any code other than 414, 412 or 415 nothing is written here. Example: with code 415,
            // the value at [1,1] goes to code 411, while codes 413 and 61 are set to 0.
            long value = GetSourceCellValue(this["$j2_1[1,1]$"]);
            switch (JTableZXXCFAutoExecutor.Setting.XXLBDM)
            {
                case 414:
                    SetXXLBDMCellValue(413, this["$j2_1[1,1]$"], value);
                    SetXXLBDMCellValue(61, this["$j2_1[1,1]$"], 0L);
                    break;
                case 412:
                    SetXXLBDMCellValue(411, this["$j2_1[1,1]$"], value);
                    SetXXLBDMCellValue(413, this["$j2_1[1,1]$"], 0L);
                    break;
                case 415:
                    SetXXLBDMCellValue(411, this["$j2_1[1,1]$"], value);
                    SetXXLBDMCellValue(413, this["$j2_1[1,1]$"], 0L);
                    SetXXLBDMCellValue(61, this["$j2_1[1,1]$"], 0L);
                    break;
            }
            SplitBothCellAndQiZhong(this["$j2_1[2,1]$"], new string[]{this["$j2_1[3,1]$"]});
            SplitBothCellAndQiZhong(this["$j2_1[4,1]$"], new string[]{this["$j2_1[5,1]$"]});
            SplitCell(this["$j2_1[6,1]$"]);
            SplitCell(this["$j2_1[7,1]$"]);


            // Each of rows 8, 12, 16 and 20 gets codes 411, 413 and 61, in that order, from its
            // next three rows; row 8 takes them from rows 9, 10 and 11.
            SetXXLBDMCellValue(411, this["$j2_1[8,1]$"], GetSourceCellValue(this["$j2_1[9,1]$"]));
            SetXXLBDMCellValue(413, this["$j2_1[8,1]$"], GetSourceCellValue(this["$j2_1[10,1]$"]));
            SetXXLBDMCellValue(61, this["$j2_1[8,1]$"], GetSourceCellValue(this["$j2_1[11,1]$"]));
            SetXXLBDMCellValue(411, this["$j2_1[12,1]$"], GetSourceCellValue(this["$j2_1[13,1]$"]));
            SetXXLBDMCellValue(413, this["$j2_1[12,1]$"], GetSourceCellValue(this["$j2_1[14,1]$"]));
            SetXXLBDMCellValue(61, this["$j2_1[12,1]$"], GetSourceCellValue(this["$j2_1[15,1]$"]));
            SetXXLBDMCellValue(411, this["$j2_1[16,1]$"], GetSourceCellValue(this["$j2_1[17,1]$"]));
            SetXXLBDMCellValue(413, this["$j2_1[16,1]$"], GetSourceCellValue(this["$j2_1[18,1]$"]));
            SetXXLBDMCellValue(61, this["$j2_1[16,1]$"], GetSourceCellValue(this["$j2_1[19,1]$"]));
            SetXXLBDMCellValue(411, this["$j2_1[20,1]$"], GetSourceCellValue(this["$j2_1[21,1]$"]));
            SetXXLBDMCellValue(413, this["$j2_1[20,1]$"], GetSourceCellValue(this["$j2_1[22,1]$"]));
            SetXXLBDMCellValue(61, this["$j2_1[20,1]$"], GetSourceCellValue(this["$j2_1[23,1]$"]));

            SplitBothCellAndQiZhong(this["$j2_1[24,1]$"], new string[]{ this["$j2_1[25,1]$"],this["$j2_1[26,1]$"],this["$j2_1[27,1]$"] });
            SplitBothCellAndQiZhong(this["$j2_1[28,1]$"], new string[]{this["$j2_1[29,1]$"]});
            SplitCell(this["$j2_1[30,1]$"]);          
            // Row 31 is handled together with its six child rows, 32 to 37, in one call.
            SplitBothCellAndChildren(this["$j2_1[31,1]$"], new string[] { this["$j2_1[32,1]$"], this["$j2_1[33,1]$"], this["$j2_1[34,1]$"], this["$j2_1[35,1]$"], this["$j2_1[36,1]$"], this["$j2_1[37,1]$"] });
            SplitCell(this["$j2_1[38,1]$"]);
            SplitCell(this["$j2_1[39,1]$"]);
            SplitCell(this["$j2_1[40,1]$"]);
        }
    }
 
}
