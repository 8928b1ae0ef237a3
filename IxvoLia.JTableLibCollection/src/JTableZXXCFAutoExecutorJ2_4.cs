/*
 * Splits one source table's cell values among child tables and picks one of two paths by
 * Setting.XXLBDM. When it equals 414, column 2 rows 1–7 are split first. Rows 8–12 of column 2 are
 * then built from row 1 with a remainder rule, and only after that is column 1 split, using the
 * matching column-2 cells as its parts, so column 2 must be done first. Rows 13–15 of column 1,
 * and for any other XXLBDM every listed cell, are not split; their whole source value is handed to
 * SetXXLBDMCellValueNext with the code 413 or 411.
 */
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity;
using System.Collections.Generic;
namespace IxvoLia.JTableLibCollection
{
    public class JTableZXXCFAutoExecutorJ2_4 : JTableZXXCFAutoExecutor
    {
        /// <summary>
        /// 拆分
        /// </summary>
        /// <param name="executor">因为在此表无需和其他表交互，所以本参数弃之</param>
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            //在第一步已经处理的情况下，此处只可以有2种：
            //1-第一行
            //2-所有值归属于其他学校
            if (Setting.XXLBDM == 414)
            {
                // Column 2 rows 1–7 are split before anything else, because row 8 copies row 1's
                // child values and the column-1 splits below take these cells as parts.
                SplitBothCellAndChildren(this["$j2_4[1,2]$"], this["$j2_4[2,2]$"], this["$j2_4[3,2]$"], this["$j2_4[4,2]$"], this["$j2_4[5,2]$"], this["$j2_4[6,2]$"], this["$j2_4[7,2]$"]);

                // Row 8 is not split on its own: each child gets exactly row 1's values, so row 8
                // is the total that rows 9–12 must add up to.
                SetChildValue(this["$j2_4[8,2]$"], GetChildValue(this["$j2_4[1,2]$"]));
                // Index 0 is the row-8 total and indexes 1–4 are rows 9–12. The column-1 loop
                // below reads values by the same index, so this order must match totalValues.
                string[] values = new string[] { this["$j2_4[8,2]$"], this["$j2_4[9,2]$"], this["$j2_4[10,2]$"], this["$j2_4[11,2]$"], this["$j2_4[12,2]$"] };
                List<string> portion = new List<string>();
                for (int itor = 1; itor < values.Length; itor++)
                {
                    // Only rows whose source value is positive are split and remembered in
                    // portion; any other row gets an array of three zeros as its child values.
                    if (GetSourceCellValue(values[itor]) > 0)
                    {
                        SplitCell(values[itor]);
                        portion.Add(values[itor]);
                        continue;
                    }
                    SetChildValue(values[itor], new long[3]);
                }
                // For each child, the last split row in portion is overwritten with row 8 minus
                // the other split rows, so rows 9–12 add up to row 8 per child. Example: row 8 is
                // 100 and rows 9 and 11 split to 40 and 35; row 11 becomes 100 − 40 = 60. With a
                // single split row it takes all of row 8, and with none nothing is adjusted.
                if (portion.Count > 0)
                {
                    foreach (var child in ChildTables.Values)
                    {
                        long head = child.Achieve<long>(0, values[0]);
                        long sum = 0;
                        for (int k = 0; k < portion.Count - 1; k++)
                        {
                            sum += child.Achieve<long>(0, portion[k]);
                        }
                        child.SetRow<long>(0, portion[portion.Count - 1], head - sum);
                    }
                }

                // Each column-1 row in 2–7 is split with the already split column-2 cell of the
                // same row passed as its part.
                SplitCellWithQiZhong(this["$j2_4[2,1]$"], new string[] { this["$j2_4[2,2]$"] });
                SplitCellWithQiZhong(this["$j2_4[3,1]$"], new string[] { this["$j2_4[3,2]$"] });
                SplitCellWithQiZhong(this["$j2_4[4,1]$"], new string[] { this["$j2_4[4,2]$"] });
                SplitCellWithQiZhong(this["$j2_4[5,1]$"], new string[] { this["$j2_4[5,2]$"] });
                SplitCellWithQiZhong(this["$j2_4[6,1]$"], new string[] { this["$j2_4[6,2]$"] });
                SplitCellWithQiZhong(this["$j2_4[7,1]$"], new string[] { this["$j2_4[7,2]$"] });
                // Row 1 of column 1 is passed first, then rows 2–7, after all six of those rows
                // already have their child values.
                Addition(this["$j2_4[1,1]$"], this["$j2_4[2,1]$"], this["$j2_4[3,1]$"], this["$j2_4[4,1]$"], this["$j2_4[5,1]$"], this["$j2_4[6,1]$"], this["$j2_4[7,1]$"]);

                // Same scheme as column 2: row 8 copies row 1, and rows 9–12 with a positive
                // source are split using the column-2 cell at the same index in values. The last
                // of them takes the remainder.
                SetChildValue(this["$j2_4[8,1]$"], GetChildValue(this["$j2_4[1,1]$"]));
                string[] totalValues = new string[] { this["$j2_4[8,1]$"], this["$j2_4[9,1]$"], this["$j2_4[10,1]$"], this["$j2_4[11,1]$"], this["$j2_4[12,1]$"] };
                // A fresh list, so the column-2 rows chosen above have no effect on which column-1
                // rows are adjusted.
                portion = new List<string>();
                for (int itor = 1; itor < totalValues.Length; itor++)
                {
                    if (GetSourceCellValue(totalValues[itor]) > 0)
                    {
                        SplitCellWithQiZhong(totalValues[itor], new string[] { values[itor] });
                        portion.Add(totalValues[itor]);
                        continue;
                    }
                    SetChildValue(totalValues[itor], new long[3]);
                }
                if (portion.Count > 0)
                {
                    foreach (var child in ChildTables.Values)
                    {
                        long head = child.Achieve<long>(0, totalValues[0]);
                        long sum = 0;
                        for (int k = 0; k < portion.Count - 1; k++)
                        {
                            sum += child.Achieve<long>(0, portion[k]);
                        }
                        child.SetRow<long>(0, portion[portion.Count - 1], head - sum);
                    }
                }

                // Rows 13–15 of column 1 are not split; each passes its whole source value on with
                // the code 413.
                SetXXLBDMCellValueNext(413, this["$j2_4[13,1]$"], GetSourceCellValue(this["$j2_4[13,1]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_4[14,1]$"], GetSourceCellValue(this["$j2_4[14,1]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_4[15,1]$"], GetSourceCellValue(this["$j2_4[15,1]$"]));
            }
            else
            {
                // Every cell in both columns keeps its whole source value and is passed with the
                // code 411; no split or remainder step runs on this path.
                SetXXLBDMCellValueNext(411, this["$j2_4[1,1]$"], GetSourceCellValue(this["$j2_4[1,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[2,1]$"], GetSourceCellValue(this["$j2_4[2,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[3,1]$"], GetSourceCellValue(this["$j2_4[3,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[4,1]$"], GetSourceCellValue(this["$j2_4[4,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[5,1]$"], GetSourceCellValue(this["$j2_4[5,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[6,1]$"], GetSourceCellValue(this["$j2_4[6,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[7,1]$"], GetSourceCellValue(this["$j2_4[7,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[8,1]$"], GetSourceCellValue(this["$j2_4[8,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[9,1]$"], GetSourceCellValue(this["$j2_4[9,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[10,1]$"], GetSourceCellValue(this["$j2_4[10,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[11,1]$"], GetSourceCellValue(this["$j2_4[11,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[12,1]$"], GetSourceCellValue(this["$j2_4[12,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[13,1]$"], GetSourceCellValue(this["$j2_4[13,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[14,1]$"], GetSourceCellValue(this["$j2_4[14,1]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[15,1]$"], GetSourceCellValue(this["$j2_4[15,1]$"]));

                SetXXLBDMCellValueNext(411, this["$j2_4[1,2]$"], GetSourceCellValue(this["$j2_4[1,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[2,2]$"], GetSourceCellValue(this["$j2_4[2,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[3,2]$"], GetSourceCellValue(this["$j2_4[3,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[4,2]$"], GetSourceCellValue(this["$j2_4[4,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[5,2]$"], GetSourceCellValue(this["$j2_4[5,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[6,2]$"], GetSourceCellValue(this["$j2_4[6,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[7,2]$"], GetSourceCellValue(this["$j2_4[7,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[8,2]$"], GetSourceCellValue(this["$j2_4[8,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[9,2]$"], GetSourceCellValue(this["$j2_4[9,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[10,2]$"], GetSourceCellValue(this["$j2_4[10,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[11,2]$"], GetSourceCellValue(this["$j2_4[11,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_4[12,2]$"], GetSourceCellValue(this["$j2_4[12,2]$"]));
            }
        }
    }
}
