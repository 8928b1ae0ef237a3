/*
 * Splits a two-column table of fifteen rows into its child tables when the setting code selects
 * split mode, and otherwise passes each cell's source value on unchanged under another code. In
 * split mode column 2 is handled first: rows 1–7 split together, row 8 copies row 1, and rows 9–12
 * split only when positive, with the last of them taking whatever remains of row 8 in each child
 * table. Column 1 then repeats that pattern, pairing each row with its column-2 cell through
 * SplitCellWithQiZhong, and rows 13–15 are forwarded rather than split.
 */
using System.Collections.Generic;
using IxvoLia.Unity;

namespace Beldevo.JTableLibCollection {
    public class JTableZXXCFAutoExecutorJ2_4 : JTableZXXCFAutoExecutor{
       
       public override void Split(params JTableZXXCFAutoExecutor[] executor) {
			// Any other code takes the else branch, which forwards 27 cells (column 1 rows 1–15,
			// column 2 rows 1–12) without splitting anything.
			if(Setting.XXLBDM == (int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSJF){
				// Column 2 rows 1–7 are split as cells and in their children in a single call, so
				// row 1 is handled together with rows 2–7.
				SplitBothCellAndChildren(
					this["$j2_4[1,2]$"],
					this["$j2_4[2,2]$"],
                    this["$j2_4[3,2]$"],
                    this["$j2_4[4,2]$"],
                    this["$j2_4[5,2]$"],
                    this["$j2_4[6,2]$"],
                    this["$j2_4[7,2]$"]
				);
                // Row 8 is not split on its own; it takes row 1's child values, so it becomes the
                // total that rows 9–12 are reconciled against below.
                SetChildValue(this["$j2_4[8,2]$"], GetChildValue(this["$j2_4[1,2]$"]));

                // Index 0 is the row-8 total and indexes 1–4 are rows 9–12; the loop starts at 1
                // so the total itself is never split or zeroed.
                var jbxnBody = new string[] { this["$j2_4[8,2]$"], this["$j2_4[9,2]$"], this["$j2_4[10,2]$"], this["$j2_4[11,2]$"], this["$j2_4[12,2]$"] };
                var validCells = new List<string>();
                for (var i = 1; i < jbxnBody.Length; ++i) {
                    var value = GetSourceCellValue(jbxnBody[i]);
                    if (value > 0) {
                        SplitCell(jbxnBody[i]);
                        validCells.Add(jbxnBody[i]);
                    } else {
                        // A zero or negative source row is not split, its children get zeros, and
                        // it stays out of validCells so the remainder step never writes to it.
                        SetChildValue(jbxnBody[i],0,0,0);
                    }
                }
                // With no positive rows there is nothing to reconcile, and each child keeps only
                // its copied row-8 value.
                if (validCells.Count > 0) {
                    foreach (var table in ChildTables.Values) {
                        var total = table.Achieve<long>(0, jbxnBody[0]);
                        var remaining = 0L;
                        // All valid rows but the last are summed, and the last is overwritten so
                        // the valid rows add up exactly to the total in each child. For example,
                        // with a total of 100 and valid rows 9 and 11 split to 33 and 66, row 11
                        // is set to 100 − 33 = 67. A single valid row gets the whole total.
                        for (var i = 0; i < validCells.Count - 1; ++i) {
                            remaining += table.Achieve<long>(0, validCells[i]);
                        }
                        // Only row 0 of each child table is read and written here.
                        table.SetRow(0, validCells[validCells.Count - 1], total - remaining);
                    }
                }

                // Column 2 has already been split above, and each column-1 row here is passed
                // together with the column-2 cell of the same row.
                SplitCellWithQiZhong(this["$j2_4[2,1]$"], this["$j2_4[2,2]$"]);
                SplitCellWithQiZhong(this["$j2_4[3,1]$"], this["$j2_4[3,2]$"]);
                SplitCellWithQiZhong(this["$j2_4[4,1]$"], this["$j2_4[4,2]$"]);
                SplitCellWithQiZhong(this["$j2_4[5,1]$"], this["$j2_4[5,2]$"]);
                SplitCellWithQiZhong(this["$j2_4[6,1]$"], this["$j2_4[6,2]$"]);
                SplitCellWithQiZhong(this["$j2_4[7,1]$"], this["$j2_4[7,2]$"]);
                // Row 1 of column 1 is passed first and rows 2–7 after it, once rows 2–7 have been
                // split.
                Addition(
                   this["$j2_4[1,1]$"],
                   this["$j2_4[2,1]$"],
                   this["$j2_4[3,1]$"],
                   this["$j2_4[4,1]$"],
                   this["$j2_4[5,1]$"],
                   this["$j2_4[6,1]$"],
                   this["$j2_4[7,1]$"]
                );
                // As in column 2, row 8 copies row 1's child values to act as the total for rows
                // 9–12.
                SetChildValue(this["$j2_4[8,1]$"], GetChildValue(this["$j2_4[1,1]$"]));

                var jbxnBodyTotal = new string[] { this["$j2_4[8,1]$"], this["$j2_4[9,1]$"], this["$j2_4[10,1]$"], this["$j2_4[11,1]$"], this["$j2_4[12,1]$"] };
                // The list still holds column-2 names; without clearing it they would take part in
                // column 1's remainder step.
                validCells.Clear();
                for (var i = 1; i < jbxnBodyTotal.Length; ++i) {
                    var value = GetSourceCellValue(jbxnBodyTotal[i]);
                    if (value > 0) {
                        // The same index in jbxnBody is the column-2 cell of this row, so each
                        // column-1 row is split against its column-2 partner.
                        SplitCellWithQiZhong(jbxnBodyTotal[i], jbxnBody[i]);
                        validCells.Add(jbxnBodyTotal[i]);
                    } else {
                        SetChildValue(jbxnBodyTotal[i], 0, 0, 0);
                    }
                }
                // Same reconciliation as for column 2, now against the column-1 row-8 total.
                if (validCells.Count > 0) {
                    foreach (var table in ChildTables.Values) {
                        var total = table.Achieve<long>(0, jbxnBodyTotal[0]);
                        var remaining = 0L;
                        for (var i = 0; i < validCells.Count - 1; ++i) {
                            remaining += table.Achieve<long>(0, validCells[i]);
                        }
                        table.SetRow(0, validCells[validCells.Count - 1], total - remaining);
                    }
                }

                // Rows 13–15 of column 1 are not split; their source values are forwarded under
                // the ZXXCF_WPHZJEBZZXXACBSZC code, and no column-2 cell past row 12 is touched in
                // either branch.
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSZC, this["$j2_4[13,1]$"], GetSourceCellValue(this["$j2_4[13,1]$"]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSZC, this["$j2_4[14,1]$"], GetSourceCellValue(this["$j2_4[14,1]$"]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSZC, this["$j2_4[15,1]$"], GetSourceCellValue(this["$j2_4[15,1]$"]));
			}else{
                // Column 1 rows 1–15 are forwarded first and then column 2 rows 1–12, each with
                // its own source value under the ZXXCF_WPHZJEBZZXXACBSCONLY code.
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[1,1]$"],   GetSourceCellValue(this["$j2_4[1,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[2,1]$"],   GetSourceCellValue(this["$j2_4[2,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[3,1]$"],   GetSourceCellValue(this["$j2_4[3,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[4,1]$"],   GetSourceCellValue(this["$j2_4[4,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[5,1]$"],   GetSourceCellValue(this["$j2_4[5,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[6,1]$"],   GetSourceCellValue(this["$j2_4[6,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[7,1]$"],   GetSourceCellValue(this["$j2_4[7,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[8,1]$"],   GetSourceCellValue(this["$j2_4[8,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[9,1]$"],   GetSourceCellValue(this["$j2_4[9,1]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[10,1]$"],  GetSourceCellValue(this["$j2_4[10,1]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[11,1]$"],  GetSourceCellValue(this["$j2_4[11,1]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[12,1]$"],  GetSourceCellValue(this["$j2_4[12,1]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[13,1]$"],  GetSourceCellValue(this["$j2_4[13,1]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[14,1]$"],  GetSourceCellValue(this["$j2_4[14,1]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[15,1]$"],  GetSourceCellValue(this["$j2_4[15,1]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[1,2]$"],   GetSourceCellValue(this["$j2_4[1,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[2,2]$"],   GetSourceCellValue(this["$j2_4[2,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[3,2]$"],   GetSourceCellValue(this["$j2_4[3,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[4,2]$"],   GetSourceCellValue(this["$j2_4[4,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[5,2]$"],   GetSourceCellValue(this["$j2_4[5,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[6,2]$"],   GetSourceCellValue(this["$j2_4[6,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[7,2]$"],   GetSourceCellValue(this["$j2_4[7,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[8,2]$"],   GetSourceCellValue(this["$j2_4[8,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[9,2]$"],   GetSourceCellValue(this["$j2_4[9,2]$"   ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[10,2]$"],  GetSourceCellValue(this["$j2_4[10,2]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[11,2]$"],  GetSourceCellValue(this["$j2_4[11,2]$"  ]));
                SetXXLBDMCellValueNext((int)ZXXLBDM.ZXXCF_WPHZJEBZZXXACBSCONLY, this["$j2_4[12,2]$"],  GetSourceCellValue(this["$j2_4[12,2]$"  ]));
			}
        }
    }
}
