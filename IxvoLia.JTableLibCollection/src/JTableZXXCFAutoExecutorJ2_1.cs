/*
 * Fills the 411, 413 and 61 entries of the j2_1 table's rows from their source values in one Split
 * pass, with cells reached through the indexer by "$j2_1[row,1]$" keys. Row 1 goes wholly to one
 * code chosen by XXLBDM. Rows 8, 12, 16, 20, 24 and 28 copy their three entries from the three
 * rows beneath them. The other rows go to the base class's split helpers, some with a list of
 * child rows. The executor argument is not used.
 */
namespace IxvoLia.JTableLibCollection
{
    public class JTableZXXCFAutoExecutorJ2_1 : JTableZXXCFAutoExecutor
    {
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            // Row 1's whole source value goes to one code per XXLBDM case and some other codes are
            // set to zero; for an XXLBDM not listed, row 1 is left unset.
            var a1 = GetSourceCellValue(this["$j2_1[1,1]$"]);
            switch (JTableZXXCFAutoExecutor.Setting.XXLBDM)
            {
                case 414:           //高中
                    SetXXLBDMCellValue(413, this["$j2_1[1,1]$"], a1);
                    SetXXLBDMCellValue(61, this["$j2_1[1,1]$"], 0);
                    break;
                case 412:             //小学
                    SetXXLBDMCellValue(411, this["$j2_1[1,1]$"], a1);
                    SetXXLBDMCellValue(413, this["$j2_1[1,1]$"], 0);
                    break;
                // Unlike the 412 case, this case also zeroes 61, so all three codes on row 1 get a
                // value.
                case 415:           //初中
                    SetXXLBDMCellValue(411, this["$j2_1[1,1]$"], a1);
                    SetXXLBDMCellValue(413, this["$j2_1[1,1]$"], 0);
                    SetXXLBDMCellValue(61, this["$j2_1[1,1]$"], 0);
                    break;
            }
            // Rows 2 and 4 are split together with their single child rows 3 and 5; the string
            // arguments are passed to the base helper as given.
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_1[2,1]$"], "nczzjzg", true, new string[] { this["$j2_1[3,1]$"] });
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_1[4,1]$"], "nmzzjzg", true, new string[] { this["$j2_1[5,1]$"] });
            SplitCell(this["$j2_1[6,1]$"], true, "nmbzwcqpyry", true);
            SplitCell(this["$j2_1[7,1]$"], true, "nmltxry", true);

            // In each block of four rows, the first row is not split: its 411, 413 and 61 entries
            // are copied from the source values of the next three rows. For example, if rows 9, 10
            // and 11 hold 5, 2 and 1, row 8 gets 411 = 5, 413 = 2 and 61 = 1.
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

            SetXXLBDMCellValue(411, this["$j2_1[24,1]$"], GetSourceCellValue(this["$j2_1[25,1]$"]));
            SetXXLBDMCellValue(413, this["$j2_1[24,1]$"], GetSourceCellValue(this["$j2_1[26,1]$"]));
            SetXXLBDMCellValue(61, this["$j2_1[24,1]$"], GetSourceCellValue(this["$j2_1[27,1]$"]));

            SetXXLBDMCellValue(411, this["$j2_1[28,1]$"], GetSourceCellValue(this["$j2_1[29,1]$"]));
            SetXXLBDMCellValue(413, this["$j2_1[28,1]$"], GetSourceCellValue(this["$j2_1[30,1]$"]));
            SetXXLBDMCellValue(61, this["$j2_1[28,1]$"], GetSourceCellValue(this["$j2_1[31,1]$"]));
            // Row 32 is split with rows 33 to 35 as its child list; rows 36 and 38 each take a
            // single child row.
            SplitBothCellAndQiZhong(this["$j2_1[32,1]$"], new string[] { this["$j2_1[33,1]$"], this["$j2_1[34,1]$"], this["$j2_1[35,1]$"] });

            SplitBothCellAndQiZhong(this["$j2_1[36,1]$"], new string[] { this["$j2_1[37,1]$"] });

            SplitBothCellAndQiZhong(this["$j2_1[38,1]$"], new string[] { this["$j2_1[39,1]$"] });
            SplitCell(this["$j2_1[40,1]$"]);
            // Row 41 is split with the six rows 42 to 47 as children, and rows 48 to 50 are split
            // on their own.
            SplitBothCellAndChildren(this["$j2_1[41,1]$"], new string[] { this["$j2_1[42,1]$"], this["$j2_1[43,1]$"], this["$j2_1[44,1]$"], this["$j2_1[45,1]$"], this["$j2_1[46,1]$"], this["$j2_1[47,1]$"] });

            SplitCell(this["$j2_1[48,1]$"]);
            SplitCell(this["$j2_1[49,1]$"]);
            SplitCell(this["$j2_1[50,1]$"]);
        }
    }
}
