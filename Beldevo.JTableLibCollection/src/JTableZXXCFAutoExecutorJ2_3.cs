/*
 * Drives the inherited cell helpers over one fixed table grid whose keys have the form
 * $j2_3[r,c]$, called row r and column c here, with c running from 5 down to 1. Within each block,
 * a column's rows are split first. Each row of the next column down is then passed to
 * SplitCellWithQiZhong with its own cell one column up. A parent row is passed to Addition ahead
 * of its child rows. Column-1 work in each block is bracketed by AddExecutorsValue and
 * RemoveExecutorsValue on the passed executors, and Setting codes choose how rows 20 to 24, 82 and
 * 83 are handled.
 */
using System;
using IxvoLia.JTableLibUnity;

namespace Beldevo.JTableLibCollection
{
    /// <summary>
    /// Declares no fields of its own, so all the state it touches comes through the base class.
    /// That includes the string indexer, which maps a key such as $j2_3[4,5]$ to a string value (it
    /// is used to fill string arrays below), and the tables WPJZGS and NPJXSS. It also includes the
    /// flags ExtendGaoZhongHasHuoShiBuZhu and ExtendGaoZhongHasMianFeiJiaoKeShu and Setting. Those
    /// members are reached through the type name, not through this instance. The branches taken in
    /// Split therefore depend on state held outside this object.
    /// </summary>
    public  class JTableZXXCFAutoExecutorJ2_3 : JTableZXXCFAutoExecutor
{
    /// <summary>
    /// Returns nothing; all its effect goes through the helper calls. The executor array is only
    /// forwarded, unchanged, to each AddExecutorsValue and RemoveExecutorsValue call. Because it is
    /// a params array, a caller that passes nothing gets an empty array rather than null. Blocks
    /// run in this order: rows 3 to 11; rows 20 to 24 by XXLBDM; rows 12 to 29; rows 30 to 68; rows
    /// 69 to 78; row 79; rows 2, 80 to 83 and 1; row 84; then rows 86 to 99, ending with gathers
    /// for rows 89 and 85. Each gather reads cells produced earlier, so reordering blocks changes
    /// what a gather sees.
    /// </summary>
    public override void Split(params JTableZXXCFAutoExecutor[] executor)
	{
		// Column 5 opens the first block. Rows 4 to 9 take the plain SplitCell, and row 11 takes
		// SplitCell with true and the WPJZGS entries at 411, 413 and 61. Only after that is row 10
		// passed to SplitCellWithQiZhong with row 11 as its source, so row 11 must stay ahead of
		// row 10. Row 3 then goes to Addition with rows 4 to 10 but not row 11, which is reached
		// only through row 10. The same shape repeats in columns 4 to 1, each reading the column
		// above: $j2_3[7,3]$ takes $j2_3[7,4]$, which itself took $j2_3[7,5]$.
		SplitCell(this["$j2_3[4,5]$"]);
		// 拆分0
		SplitCell(this["$j2_3[5,5]$"]);
		// 拆分1
		SplitCell(this["$j2_3[6,5]$"]);
		// 拆分2
		SplitCell(this["$j2_3[7,5]$"]);
		// 拆分3
		SplitCell(this["$j2_3[8,5]$"]);
		// 拆分4
		SplitCell(this["$j2_3[9,5]$"]);
		// 拆分5
		SplitCell(this["$j2_3[11,5]$"], true, JTableZXXCFAutoExecutor.WPJZGS[411], JTableZXXCFAutoExecutor.WPJZGS[413], JTableZXXCFAutoExecutor.WPJZGS[61]);
		// 拆分7
		SplitCellWithQiZhong(this["$j2_3[10,5]$"], this["$j2_3[11,5]$"]);
		// 拆分8
		Addition(this["$j2_3[3,5]$"], this["$j2_3[4,5]$"], this["$j2_3[5,5]$"], this["$j2_3[6,5]$"], this["$j2_3[7,5]$"], this["$j2_3[8,5]$"], this["$j2_3[9,5]$"], this["$j2_3[10,5]$"]);
		// 拆分9
		SplitCellWithQiZhong(this["$j2_3[4,4]$"], this["$j2_3[4,5]$"]);
		// 拆分11
		SplitCellWithQiZhong(this["$j2_3[5,4]$"], this["$j2_3[5,5]$"]);
		// 拆分12
		SplitCellWithQiZhong(this["$j2_3[6,4]$"], this["$j2_3[6,5]$"]);
		// 拆分13
		SplitCellWithQiZhong(this["$j2_3[7,4]$"], this["$j2_3[7,5]$"]);
		// 拆分14
		SplitCellWithQiZhong(this["$j2_3[8,4]$"], this["$j2_3[8,5]$"]);
		// 拆分15
		SplitCellWithQiZhong(this["$j2_3[9,4]$"], this["$j2_3[9,5]$"]);
		// 拆分16
		SplitCellWithQiZhong(this["$j2_3[11,4]$"], JTableZXXCFAutoExecutor.WPJZGS[411], JTableZXXCFAutoExecutor.WPJZGS[413], JTableZXXCFAutoExecutor.WPJZGS[61], this["$j2_3[11,5]$"]);
		// 拆分18
		SplitCellWithQiZhongAndChildren(this["$j2_3[10,4]$"], new string[] { this["$j2_3[11,4]$"] }, this["$j2_3[10,5]$"], this["$j2_3[11,5]$"]);
		// 拆分19
		Addition(this["$j2_3[3,4]$"], this["$j2_3[4,4]$"], this["$j2_3[5,4]$"], this["$j2_3[6,4]$"], this["$j2_3[7,4]$"], this["$j2_3[8,4]$"], this["$j2_3[9,4]$"], this["$j2_3[10,4]$"]);
		// 拆分20
		SplitCellWithQiZhong(this["$j2_3[4,3]$"], this["$j2_3[4,4]$"]);
		// 拆分22
		SplitCellWithQiZhong(this["$j2_3[5,3]$"], this["$j2_3[5,4]$"]);
		// 拆分23
		SplitCellWithQiZhong(this["$j2_3[6,3]$"], this["$j2_3[6,4]$"]);
		// 拆分24
		SplitCellWithQiZhong(this["$j2_3[7,3]$"], this["$j2_3[7,4]$"]);
		// 拆分25
		SplitCellWithQiZhong(this["$j2_3[8,3]$"], this["$j2_3[8,4]$"]);
		// 拆分26
		SplitCellWithQiZhong(this["$j2_3[9,3]$"], this["$j2_3[9,4]$"]);
		// 拆分27
		SplitCellWithQiZhong(this["$j2_3[11,3]$"], JTableZXXCFAutoExecutor.WPJZGS[411], JTableZXXCFAutoExecutor.WPJZGS[413], JTableZXXCFAutoExecutor.WPJZGS[61], this["$j2_3[11,4]$"]);
		// 拆分29
		SplitCellWithQiZhongAndChildren(this["$j2_3[10,3]$"], new string[] { this["$j2_3[11,3]$"] }, this["$j2_3[10,4]$"], this["$j2_3[11,4]$"]);
		// 拆分30
		Addition(this["$j2_3[3,3]$"], this["$j2_3[4,3]$"], this["$j2_3[5,3]$"], this["$j2_3[6,3]$"], this["$j2_3[7,3]$"], this["$j2_3[8,3]$"], this["$j2_3[9,3]$"], this["$j2_3[10,3]$"]);
		// 拆分31
		SplitCellWithQiZhong(this["$j2_3[4,2]$"], this["$j2_3[4,3]$"]);
		// 拆分33
		SplitCellWithQiZhong(this["$j2_3[5,2]$"], this["$j2_3[5,3]$"]);
		// 拆分34
		SplitCellWithQiZhong(this["$j2_3[6,2]$"], this["$j2_3[6,3]$"]);
		// 拆分35
		SplitCellWithQiZhong(this["$j2_3[7,2]$"], this["$j2_3[7,3]$"]);
		// 拆分36
		SplitCellWithQiZhong(this["$j2_3[8,2]$"], this["$j2_3[8,3]$"]);
		// 拆分37
		SplitCellWithQiZhong(this["$j2_3[9,2]$"], this["$j2_3[9,3]$"]);
		// 拆分38
		SplitCellWithQiZhong(this["$j2_3[11,2]$"], JTableZXXCFAutoExecutor.WPJZGS[411], JTableZXXCFAutoExecutor.WPJZGS[413], JTableZXXCFAutoExecutor.WPJZGS[61], this["$j2_3[11,3]$"]);
		// 拆分40
		SplitCellWithQiZhongAndChildren(this["$j2_3[10,2]$"], new string[] { this["$j2_3[11,2]$"] }, this["$j2_3[10,3]$"], this["$j2_3[11,3]$"]);
		// 拆分41
		Addition(this["$j2_3[3,2]$"], this["$j2_3[4,2]$"], this["$j2_3[5,2]$"], this["$j2_3[6,2]$"], this["$j2_3[7,2]$"], this["$j2_3[8,2]$"], this["$j2_3[9,2]$"], this["$j2_3[10,2]$"]);
		// 拆分42
		AddExecutorsValue("$j2_3[4,2]$", "$j2_3f[4,1]$", executor);
		
		// 拆分43
		AddExecutorsValue("$j2_3[5,2]$", "$j2_3f[5,1]$", executor);
		
		// 拆分44
		AddExecutorsValue("$j2_3[6,2]$", "$j2_3f[6,1]$", executor);
		
		// 拆分45
		AddExecutorsValue("$j2_3[7,2]$", "$j2_3f[7,1]$", executor);
		
		// 拆分46
		AddExecutorsValue("$j2_3[8,2]$", "$j2_3f[8,1]$", executor);
		
		// 拆分47
		AddExecutorsValue("$j2_3[9,2]$", "$j2_3f[9,1]$", executor);
		
		// 拆分48
		AddExecutorsValue("$j2_3[10,2]$", "$j2_3f[10,1]$", executor);
		
		// 拆分49
		AddExecutorsValue("$j2_3[11,2]$", "$j2_3f[11,1]$", executor);
		
		// 拆分50
		SplitCellWithQiZhong(this["$j2_3[4,1]$"], this["$j2_3[4,2]$"]);
		// 拆分51
		SplitCellWithQiZhong(this["$j2_3[5,1]$"], this["$j2_3[5,2]$"]);
		// 拆分53
		SplitCellWithQiZhong(this["$j2_3[6,1]$"], this["$j2_3[6,2]$"]);
		// 拆分54
		SplitCellWithQiZhong(this["$j2_3[7,1]$"], this["$j2_3[7,2]$"]);
		// 拆分55
		SplitCellWithQiZhong(this["$j2_3[8,1]$"], this["$j2_3[8,2]$"]);
		// 拆分56
		SplitCellWithQiZhong(this["$j2_3[9,1]$"], this["$j2_3[9,2]$"]);
		// 拆分57
		SplitCellWithQiZhong(this["$j2_3[11,1]$"], JTableZXXCFAutoExecutor.WPJZGS[411], JTableZXXCFAutoExecutor.WPJZGS[413], JTableZXXCFAutoExecutor.WPJZGS[61], this["$j2_3[11,2]$"]);
		// 拆分59
		SplitCellWithQiZhongAndChildren(this["$j2_3[10,1]$"], new string[] { this["$j2_3[11,1]$"] }, this["$j2_3[10,2]$"], this["$j2_3[11,2]$"]);
		// 拆分60
		Addition(this["$j2_3[3,1]$"], this["$j2_3[4,1]$"], this["$j2_3[5,1]$"], this["$j2_3[6,1]$"], this["$j2_3[7,1]$"], this["$j2_3[8,1]$"], this["$j2_3[9,1]$"], this["$j2_3[10,1]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// 拆分61
		RemoveExecutorsValue("$j2_3[4,2]$", "$j2_3f[4,1]$", executor);
		
		// 拆分62
		RemoveExecutorsValue("$j2_3[5,2]$", "$j2_3f[5,1]$", executor);
		
		// 拆分63
		RemoveExecutorsValue("$j2_3[6,2]$", "$j2_3f[6,1]$", executor);
		
		// 拆分64
		RemoveExecutorsValue("$j2_3[7,2]$", "$j2_3f[7,1]$", executor);
		
		// 拆分65
		RemoveExecutorsValue("$j2_3[8,2]$", "$j2_3f[8,1]$", executor);
		
		// 拆分66
		RemoveExecutorsValue("$j2_3[9,2]$", "$j2_3f[9,1]$", executor);
		
		// 拆分67
		RemoveExecutorsValue("$j2_3[10,2]$", "$j2_3f[10,1]$", executor);
		
		// 拆分68
		RemoveExecutorsValue("$j2_3[11,2]$", "$j2_3f[11,1]$", executor);
		
		// Runs only after rows 3 to 11 are complete in all five columns, and handles rows 20 to 24
		// alone. Codes 412 and 415 share one body and 414 has its own. Any other value matches no
		// case, so no call here touches rows 20 to 24. The row 12 gathers after the switch still
		// list row 20 in every column, whatever the code. The same XXLBDM value is read again near
		// the end of the method to choose the code used for row 83, so one setting steers both
		// places.
		switch (Setting.XXLBDM)
		{
			// Has no statements of its own, so code 412 runs exactly the body written under 415.
			// Adding statements between these two labels would need their own break, because C#
			// does not allow control to fall out of a non-empty switch section into the next
			// label.
			case 412:
			// In column 5, rows 21 and 22 are split plainly, and rows 23 and 24 are split plainly
			// or with extra values, as the two flags read below decide. Row 20 is not split alone.
			// It is passed to SplitCellWithQiZhong with rows 21 to 24 of column 5 as its sources,
			// so those four must be set first. In columns 4 to 1, row 20 instead goes to
			// SplitCellWithQiZhongAndChildren, after its four child rows in the same column. The
			// column-1 steps here are bracketed by executor calls for rows 20 to 24 only.
			case 415:// 一类纬度5
				{
					// Read once into a local, so every column in this body takes the same branch
					// for row 23, even if ExtendGaoZhongHasHuoShiBuZhu would give a different
					// value on a later read. When it is true, row 23 gets the same plain calls as
					// rows 21 and 22. When it is false, each of the five row-23 calls carries 0.0
					// and the NPJXSS entries at 413 and 61.
					bool huoShiBuZhu = JTableZXXCFAutoExecutor.ExtendGaoZhongHasHuoShiBuZhu;
					// Steers row 24 the same way huoShiBuZhu steers row 23, and is fixed for the
					// whole body in the same way. The two flags are independent, so all four
					// combinations can occur. For example, huoShiBuZhu false with jiaoKeShu true
					// gives the extra values to row 23 in every column and plain calls to row 24
					// in every column.
					bool jiaoKeShu = JTableZXXCFAutoExecutor.ExtendGaoZhongHasMianFeiJiaoKeShu;
					// 拆分69
					SplitCell(this["$j2_3[21,5]$"]);
					// 拆分70
					SplitCell(this["$j2_3[22,5]$"]);
					// 拆分71
					if (huoShiBuZhu)
					{
						// huoShiBuZhu is true here, so row 23 in column 5 gets the same plain
						// SplitCell as rows 21 and 22. Its result is what $j2_3[23,4]$ reads
						// later, together with the matching true branch in column 4.
						SplitCell(this["$j2_3[23,5]$"]);
					}
					else
					{
						// huoShiBuZhu is false here. The call has the same argument shape as the
						// row 11 call in the first block: the key, true, then three values. The
						// leading value is the literal 0.0 instead of a WPJZGS entry, and the
						// other two come from NPJXSS at 413 and 61 rather than from WPJZGS. Row
						// 20's column-5 call reads this cell as one of its four sources.
						SplitCell(this["$j2_3[23,5]$"], true, 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61]);
					}
					// 拆分73
					if (jiaoKeShu)
					{
						// jiaoKeShu is true here, so row 24 in column 5 is split plainly, exactly
						// like rows 21 and 22. It must be done before row 20's column-5 call,
						// which lists row 24 as its last source.
						SplitCell(this["$j2_3[24,5]$"]);
					}
					else
					{
						// jiaoKeShu is false here. Row 24 gets the same extra values as row 23's
						// false branch: true, then 0.0, then NPJXSS at 413 and 61. Whenever both
						// flags are false, both rows get one identical argument set.
						SplitCell(this["$j2_3[24,5]$"], true, 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61]);
					}
					// 拆分75
					SplitCellWithQiZhong(this["$j2_3[20,5]$"], this["$j2_3[21,5]$"], this["$j2_3[22,5]$"], this["$j2_3[23,5]$"], this["$j2_3[24,5]$"]);
					// 拆分77
					SplitCellWithQiZhong(this["$j2_3[21,4]$"], this["$j2_3[21,5]$"]);
					// 拆分78
					SplitCellWithQiZhong(this["$j2_3[22,4]$"], this["$j2_3[22,5]$"]);
					// 拆分79
					if (huoShiBuZhu)
					{
						// Column 4, row 23, flag true. Only the same row's column-5 cell is passed
						// as the source, just as rows 21 and 22 do in this column. The result
						// becomes one of the children that row 20's column-4 call lists in its
						// array.
						SplitCellWithQiZhong(this["$j2_3[23,4]$"], this["$j2_3[23,5]$"]);
					}
					else
					{
						// Column 4, row 23, flag false. The three values sit between the target
						// and its source, in the same order as the row 11 SplitCellWithQiZhong
						// calls in the first block. Here 0.0 and the NPJXSS entries take the place
						// of the WPJZGS entries. The source is still $j2_3[23,5]$.
						SplitCellWithQiZhong(this["$j2_3[23,4]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[23,5]$"]);
					}
					// 拆分81
					if (jiaoKeShu)
					{
						// Column 4, row 24, flag true. This is the plain form with $j2_3[24,5]$ as
						// the source. It must come before row 20's column-4 call, which takes
						// $j2_3[24,4]$ as its last child.
						SplitCellWithQiZhong(this["$j2_3[24,4]$"], this["$j2_3[24,5]$"]);
					}
					else
					{
						// Column 4, row 24, flag false. It repeats row 23's extra values, 0.0 and
						// NPJXSS at 413 and 61, with $j2_3[24,5]$ last. So with both flags false,
						// rows 23 and 24 are treated identically in this column.
						SplitCellWithQiZhong(this["$j2_3[24,4]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[24,5]$"]);
					}
					// 拆分83
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,4]$"], new string[] { this["$j2_3[21,4]$"], this["$j2_3[22,4]$"], this["$j2_3[23,4]$"], this["$j2_3[24,4]$"] }, this["$j2_3[20,5]$"], this["$j2_3[21,5]$"], this["$j2_3[22,5]$"], this["$j2_3[23,5]$"], this["$j2_3[24,5]$"]);
					// 拆分85
					SplitCellWithQiZhong(this["$j2_3[21,3]$"], this["$j2_3[21,4]$"]);
					// 拆分87
					SplitCellWithQiZhong(this["$j2_3[22,3]$"], this["$j2_3[22,4]$"]);
					// 拆分88
					if (huoShiBuZhu)
					{
						// Column 3 reads column 4 of row 23, which the matching branch just above
						// produced. With huoShiBuZhu true, the whole chain is plain: $j2_3[23,5]$
						// to $j2_3[23,4]$ to $j2_3[23,3]$.
						SplitCellWithQiZhong(this["$j2_3[23,3]$"], this["$j2_3[23,4]$"]);
					}
					else
					{
						// With huoShiBuZhu false, each step in row 23's chain carries 0.0 and the
						// NPJXSS entries, from column 5 down to here. This call reads
						// $j2_3[23,4]$, which was itself produced with those values.
						SplitCellWithQiZhong(this["$j2_3[23,3]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[23,4]$"]);
					}
					// 拆分90
					if (jiaoKeShu)
					{
						// Column 3, row 24, flag true. This is the plain form reading
						// $j2_3[24,4]$. Its result is the fourth child in row 20's column-3 array,
						// which is built right after.
						SplitCellWithQiZhong(this["$j2_3[24,3]$"], this["$j2_3[24,4]$"]);
					}
					else
					{
						// Column 3, row 24, flag false. It carries the same three values as at
						// columns 5 and 4, with $j2_3[24,4]$ as the source passed last.
						SplitCellWithQiZhong(this["$j2_3[24,3]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[24,4]$"]);
					}
					// 拆分92
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,3]$"], new string[] { this["$j2_3[21,3]$"], this["$j2_3[22,3]$"], this["$j2_3[23,3]$"], this["$j2_3[24,3]$"] }, this["$j2_3[20,4]$"], this["$j2_3[21,4]$"], this["$j2_3[22,4]$"], this["$j2_3[23,4]$"], this["$j2_3[24,4]$"]);
					// 拆分94
					SplitCellWithQiZhong(this["$j2_3[21,2]$"], this["$j2_3[21,3]$"]);
					// 拆分96
					SplitCellWithQiZhong(this["$j2_3[22,2]$"], this["$j2_3[22,3]$"]);
					// 拆分97
					if (huoShiBuZhu)
					{
						// Column 2, row 23, flag true. This key is one of the five column-2 keys
						// that AddExecutorsValue later pairs with an f-key, $j2_3f[23,1]$ in this
						// case. It is set here, before that pairing starts.
						SplitCellWithQiZhong(this["$j2_3[23,2]$"], this["$j2_3[23,3]$"]);
					}
					else
					{
						// Column 2, row 23, flag false. The values and order match the column-3
						// call, with the source moved one column over to $j2_3[23,3]$. Row 20's
						// column-2 call, which follows, takes this cell as a child.
						SplitCellWithQiZhong(this["$j2_3[23,2]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[23,3]$"]);
					}
					// 拆分99
					if (jiaoKeShu)
					{
						// Column 2, row 24, flag true. This is the plain form reading
						// $j2_3[24,3]$. The result is paired with $j2_3f[24,1]$ by the
						// AddExecutorsValue call just below.
						SplitCellWithQiZhong(this["$j2_3[24,2]$"], this["$j2_3[24,3]$"]);
					}
					else
					{
						// Column 2, row 24, flag false. It carries the same values again with
						// $j2_3[24,3]$ as the source, so the false choice reaches the column-2 key
						// used in the executor pairing.
						SplitCellWithQiZhong(this["$j2_3[24,2]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[24,3]$"]);
					}
					// 拆分101
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,2]$"], new string[] { this["$j2_3[21,2]$"], this["$j2_3[22,2]$"], this["$j2_3[23,2]$"], this["$j2_3[24,2]$"] }, this["$j2_3[20,3]$"], this["$j2_3[21,3]$"], this["$j2_3[22,3]$"], this["$j2_3[23,3]$"], this["$j2_3[24,3]$"]);
					//
					// 使用x填充粘贴造价类型变量
					//
					
					// 拆分103
					AddExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
					
					// 拆分104
					AddExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
					
					// 拆分105
					AddExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
					
					// 拆分106
					AddExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
					
					// 拆分107
					AddExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
					
					// 拆分109
					SplitCellWithQiZhong(this["$j2_3[21,1]$"], this["$j2_3[21,2]$"]);
					// 拆分111
					SplitCellWithQiZhong(this["$j2_3[22,1]$"], this["$j2_3[22,2]$"]);
					// 拆分112
					if (huoShiBuZhu)
					{
						// Column 1, row 23, flag true. This call runs inside the executor bracket:
						// AddExecutorsValue has already paired rows 20 to 24 at column 2 with
						// their f-keys. RemoveExecutorsValue for the same keys comes only after
						// row 20's column-1 call.
						SplitCellWithQiZhong(this["$j2_3[23,1]$"], this["$j2_3[23,2]$"]);
					}
					else
					{
						// Column 1, row 23, flag false. It carries the same three values, reading
						// $j2_3[23,2]$ while that key is still paired with $j2_3f[23,1]$ on the
						// executors.
						SplitCellWithQiZhong(this["$j2_3[23,1]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[23,2]$"]);
					}
					// 拆分114
					if (jiaoKeShu)
					{
						// Column 1, row 24, flag true. This is the plain form reading
						// $j2_3[24,2]$. It is the last child listed in row 20's column-1 call,
						// which closes this case's splits.
						SplitCellWithQiZhong(this["$j2_3[24,1]$"], this["$j2_3[24,2]$"]);
					}
					else
					{
						// Column 1, row 24, flag false. This is the final call of the false chain
						// that began at column 5 with SplitCell and true. Every column of row 24
						// has now received 0.0 and the NPJXSS entries at 413 and 61.
						SplitCellWithQiZhong(this["$j2_3[24,1]$"], 0.0, JTableZXXCFAutoExecutor.NPJXSS[413], JTableZXXCFAutoExecutor.NPJXSS[61], this["$j2_3[24,2]$"]);
					}
					// 拆分116
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,1]$"], new string[] { this["$j2_3[21,1]$"], this["$j2_3[22,1]$"], this["$j2_3[23,1]$"], this["$j2_3[24,1]$"] }, this["$j2_3[20,2]$"], this["$j2_3[21,2]$"], this["$j2_3[22,2]$"], this["$j2_3[23,2]$"], this["$j2_3[24,2]$"]);
					//
					// 使用x填充粘贴造价类型变量
					//
					
					// 拆分118
					RemoveExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
					
					// 拆分119
					RemoveExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
					
					// 拆分120
					RemoveExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
					
					// 拆分121
					RemoveExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
					
					// 拆分122
					RemoveExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
					
					// Ends the 412/415 body. C# requires each non-empty switch section to end in a
					// jump, so control cannot run on into case 414, and each code runs exactly one
					// body.
					break;
				}
			// No flag is read here: rows 23 and 24 always take the plain forms, whatever
			// ExtendGaoZhongHasHuoShiBuZhu or ExtendGaoZhongHasMianFeiJiaoKeShu hold. Column 5
			// also differs from 412/415. A single SplitBothCellAndQiZhong call takes row 20 first
			// and rows 21 to 24 after it, in place of four SplitCell calls plus a separate call
			// for row 20. Columns 4 to 1 keep the children-then-parent order of the other case.
			// Their column-1 steps are bracketed by executor calls for rows 20 to 24.
			case 414:// 一类纬度5
				{
					// 拆分大类123
					SplitBothCellAndQiZhong(this["$j2_3[20,5]$"], this["$j2_3[21,5]$"], this["$j2_3[22,5]$"], this["$j2_3[23,5]$"], this["$j2_3[24,5]$"]);
					// 拆分125
					SplitCellWithQiZhong(this["$j2_3[21,4]$"], this["$j2_3[21,5]$"]);
					// 拆分126
					SplitCellWithQiZhong(this["$j2_3[22,4]$"], this["$j2_3[22,5]$"]);
					// 拆分127
					SplitCellWithQiZhong(this["$j2_3[23,4]$"], this["$j2_3[23,5]$"]);
					// 拆分128
					SplitCellWithQiZhong(this["$j2_3[24,4]$"], this["$j2_3[24,5]$"]);
					// 拆分130
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,4]$"], new string[] { this["$j2_3[21,4]$"], this["$j2_3[22,4]$"], this["$j2_3[23,4]$"], this["$j2_3[24,4]$"] }, this["$j2_3[20,5]$"], this["$j2_3[21,5]$"], this["$j2_3[22,5]$"], this["$j2_3[23,5]$"], this["$j2_3[24,5]$"]);
					// 拆分132
					SplitCellWithQiZhong(this["$j2_3[21,3]$"], this["$j2_3[21,4]$"]);
					// 拆分134
					SplitCellWithQiZhong(this["$j2_3[22,3]$"], this["$j2_3[22,4]$"]);
					// 拆分135
					SplitCellWithQiZhong(this["$j2_3[23,3]$"], this["$j2_3[23,4]$"]);
					// 拆分136
					SplitCellWithQiZhong(this["$j2_3[24,3]$"], this["$j2_3[24,4]$"]);
					// 拆分138
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,3]$"], new string[] { this["$j2_3[21,3]$"], this["$j2_3[22,3]$"], this["$j2_3[23,3]$"], this["$j2_3[24,3]$"] }, this["$j2_3[20,4]$"], this["$j2_3[21,4]$"], this["$j2_3[22,4]$"], this["$j2_3[23,4]$"], this["$j2_3[24,4]$"]);
					// 拆分140
					SplitCellWithQiZhong(this["$j2_3[21,2]$"], this["$j2_3[21,3]$"]);
					// 拆分142
					SplitCellWithQiZhong(this["$j2_3[22,2]$"], this["$j2_3[22,3]$"]);
					// 拆分143
					SplitCellWithQiZhong(this["$j2_3[23,2]$"], this["$j2_3[23,3]$"]);
					// 拆分144
					SplitCellWithQiZhong(this["$j2_3[24,2]$"], this["$j2_3[24,3]$"]);
					// 拆分146
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,2]$"], new string[] { this["$j2_3[21,2]$"], this["$j2_3[22,2]$"], this["$j2_3[23,2]$"], this["$j2_3[24,2]$"] }, this["$j2_3[20,3]$"], this["$j2_3[21,3]$"], this["$j2_3[22,3]$"], this["$j2_3[23,3]$"], this["$j2_3[24,3]$"]);
					//
					// 使用x填充粘贴造价类型变量
					//
					
					// 拆分148
					AddExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
					
					// 拆分149
					AddExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
					
					// 拆分150
					AddExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
					
					// 拆分151
					AddExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
					
					// 拆分152
					AddExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
					
					// 拆分154
					SplitCellWithQiZhong(this["$j2_3[21,1]$"], this["$j2_3[21,2]$"]);
					// 拆分156
					SplitCellWithQiZhong(this["$j2_3[22,1]$"], this["$j2_3[22,2]$"]);
					// 拆分157
					SplitCellWithQiZhong(this["$j2_3[23,1]$"], this["$j2_3[23,2]$"]);
					// 拆分158
					SplitCellWithQiZhong(this["$j2_3[24,1]$"], this["$j2_3[24,2]$"]);
					// 拆分160
					SplitCellWithQiZhongAndChildren(this["$j2_3[20,1]$"], new string[] { this["$j2_3[21,1]$"], this["$j2_3[22,1]$"], this["$j2_3[23,1]$"], this["$j2_3[24,1]$"] }, this["$j2_3[20,2]$"], this["$j2_3[21,2]$"], this["$j2_3[22,2]$"], this["$j2_3[23,2]$"], this["$j2_3[24,2]$"]);
					//
					// 使用x填充粘贴造价类型变量
					//
					
					// 拆分162
					RemoveExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
					
					// 拆分163
					RemoveExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
					
					// 拆分164
					RemoveExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
					
					// 拆分165
					RemoveExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
					
					// 拆分166
					RemoveExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
					
					// Ends the 414 body. After the switch, rows 13 to 19 and 25 to 29 are split in
					// column 5 and gathered into row 12 together with row 20, for every XXLBDM
					// code. In columns 2 and 1, row 12 is first passed to SplitCellWithQiZhong
					// from the column above and then to Addition as the parent. In columns 4 and 3
					// it only goes to Addition. The executor bracket for this block covers rows 13
					// to 19 and 25 to 29, but not rows 12 or 20.
					break;
				}
		}
		// $j2_3[13,5]$
		SplitCell(this["$j2_3[13,5]$"]);
		// 拆分金额01
		SplitCell(this["$j2_3[14,5]$"]);
		// 拆分金额02
		SplitCell(this["$j2_3[15,5]$"]);
		// 拆分金额03
		SplitCell(this["$j2_3[16,5]$"]);
		// 拆分金额04
		SplitCell(this["$j2_3[17,5]$"]);
		// 拆分金额05
		SplitCell(this["$j2_3[18,5]$"]);
		// 拆分金额06
		SplitCell(this["$j2_3[19,5]$"]);
		// $j2_3[25,5]$
		SplitCell(this["$j2_3[25,5]$"]);
		// 拆分金额07
		SplitCell(this["$j2_3[26,5]$"]);
		// 拆分金额08
		SplitCell(this["$j2_3[27,5]$"]);
		// 拆分金额09
		SplitCell(this["$j2_3[28,5]$"]);
		// 拆分金额10
		SplitCell(this["$j2_3[29,5]$"]);
		// $j2_3[12,5]$
		Addition(this["$j2_3[12,5]$"], this["$j2_3[13,5]$"], this["$j2_3[14,5]$"], this["$j2_3[15,5]$"], this["$j2_3[16,5]$"], this["$j2_3[17,5]$"], this["$j2_3[18,5]$"], this["$j2_3[19,5]$"], this["$j2_3[20,5]$"], this["$j2_3[25,5]$"], this["$j2_3[26,5]$"], this["$j2_3[27,5]$"], this["$j2_3[28,5]$"], this["$j2_3[29,5]$"]);
		// 拆分金额01
		SplitCellWithQiZhong(this["$j2_3[13,4]$"], this["$j2_3[13,5]$"]);
		// 拆分金额02
		SplitCellWithQiZhong(this["$j2_3[14,4]$"], this["$j2_3[14,5]$"]);
		// 拆分金额03
		SplitCellWithQiZhong(this["$j2_3[15,4]$"], this["$j2_3[15,5]$"]);
		// 拆分金额04
		SplitCellWithQiZhong(this["$j2_3[16,4]$"], this["$j2_3[16,5]$"]);
		// 拆分金额05
		SplitCellWithQiZhong(this["$j2_3[17,4]$"], this["$j2_3[17,5]$"]);
		// 拆分金额06
		SplitCellWithQiZhong(this["$j2_3[18,4]$"], this["$j2_3[18,5]$"]);
		// 拆分金额07
		SplitCellWithQiZhong(this["$j2_3[19,4]$"], this["$j2_3[19,5]$"]);
		// 拆分金额08
		SplitCellWithQiZhong(this["$j2_3[25,4]$"], this["$j2_3[25,5]$"]);
		// 拆分金额09
		SplitCellWithQiZhong(this["$j2_3[26,4]$"], this["$j2_3[26,5]$"]);
		// 拆分金额10
		SplitCellWithQiZhong(this["$j2_3[27,4]$"], this["$j2_3[27,5]$"]);
		// 拆分金额11
		SplitCellWithQiZhong(this["$j2_3[28,4]$"], this["$j2_3[28,5]$"]);
		// 拆分金额12
		SplitCellWithQiZhong(this["$j2_3[29,4]$"], this["$j2_3[29,5]$"]);
		// 拆分金额13
		Addition(this["$j2_3[12,4]$"], this["$j2_3[13,4]$"], this["$j2_3[14,4]$"], this["$j2_3[15,4]$"], this["$j2_3[16,4]$"], this["$j2_3[17,4]$"], this["$j2_3[18,4]$"], this["$j2_3[19,4]$"], this["$j2_3[20,4]$"], this["$j2_3[25,4]$"], this["$j2_3[26,4]$"], this["$j2_3[27,4]$"], this["$j2_3[28,4]$"], this["$j2_3[29,4]$"]);
		// 拆分金额14
		SplitCellWithQiZhong(this["$j2_3[13,3]$"], this["$j2_3[13,4]$"]);
		// 拆分金额15
		SplitCellWithQiZhong(this["$j2_3[14,3]$"], this["$j2_3[14,4]$"]);
		// 拆分金额16
		SplitCellWithQiZhong(this["$j2_3[15,3]$"], this["$j2_3[15,4]$"]);
		// 拆分金额17
		SplitCellWithQiZhong(this["$j2_3[16,3]$"], this["$j2_3[16,4]$"]);
		// 拆分金额18
		SplitCellWithQiZhong(this["$j2_3[17,3]$"], this["$j2_3[17,4]$"]);
		// 拆分金额19
		SplitCellWithQiZhong(this["$j2_3[18,3]$"], this["$j2_3[18,4]$"]);
		// 拆分金额20
		SplitCellWithQiZhong(this["$j2_3[19,3]$"], this["$j2_3[19,4]$"]);
		// 拆分金额21
		SplitCellWithQiZhong(this["$j2_3[25,3]$"], this["$j2_3[25,4]$"]);
		// 拆分金额22
		SplitCellWithQiZhong(this["$j2_3[26,3]$"], this["$j2_3[26,4]$"]);
		// 拆分金额23
		SplitCellWithQiZhong(this["$j2_3[27,3]$"], this["$j2_3[27,4]$"]);
		// 拆分金额24
		SplitCellWithQiZhong(this["$j2_3[28,3]$"], this["$j2_3[28,4]$"]);
		// 拆分金额25
		SplitCellWithQiZhong(this["$j2_3[29,3]$"], this["$j2_3[29,4]$"]);
		// 拆分金额26
		Addition(this["$j2_3[12,3]$"], this["$j2_3[13,3]$"], this["$j2_3[14,3]$"], this["$j2_3[15,3]$"], this["$j2_3[16,3]$"], this["$j2_3[17,3]$"], this["$j2_3[18,3]$"], this["$j2_3[19,3]$"], this["$j2_3[20,3]$"], this["$j2_3[25,3]$"], this["$j2_3[26,3]$"], this["$j2_3[27,3]$"], this["$j2_3[28,3]$"], this["$j2_3[29,3]$"]);
		// $j2_3[12,2]$
		SplitCellWithQiZhong(this["$j2_3[12,2]$"], this["$j2_3[12,3]$"]);
		// 拆分金额27
		SplitCellWithQiZhong(this["$j2_3[13,2]$"], this["$j2_3[13,3]$"]);
		// 拆分金额28
		SplitCellWithQiZhong(this["$j2_3[14,2]$"], this["$j2_3[14,3]$"]);
		// 拆分金额29
		SplitCellWithQiZhong(this["$j2_3[15,2]$"], this["$j2_3[15,3]$"]);
		// 拆分金额30
		SplitCellWithQiZhong(this["$j2_3[16,2]$"], this["$j2_3[16,3]$"]);
		// 拆分金额31
		SplitCellWithQiZhong(this["$j2_3[17,2]$"], this["$j2_3[17,3]$"]);
		// 拆分金额32
		SplitCellWithQiZhong(this["$j2_3[18,2]$"], this["$j2_3[18,3]$"]);
		// 拆分金额33
		SplitCellWithQiZhong(this["$j2_3[19,2]$"], this["$j2_3[19,3]$"]);
		// 拆分金额34
		SplitCellWithQiZhong(this["$j2_3[25,2]$"], this["$j2_3[25,3]$"]);
		// 拆分金额35
		SplitCellWithQiZhong(this["$j2_3[26,2]$"], this["$j2_3[26,3]$"]);
		// 拆分金额36
		SplitCellWithQiZhong(this["$j2_3[27,2]$"], this["$j2_3[27,3]$"]);
		// 拆分金额37
		SplitCellWithQiZhong(this["$j2_3[28,2]$"], this["$j2_3[28,3]$"]);
		// 拆分金额38
		SplitCellWithQiZhong(this["$j2_3[29,2]$"], this["$j2_3[29,3]$"]);
		// 拆分金额39
		Addition(this["$j2_3[12,2]$"], this["$j2_3[13,2]$"], this["$j2_3[14,2]$"], this["$j2_3[15,2]$"], this["$j2_3[16,2]$"], this["$j2_3[17,2]$"], this["$j2_3[18,2]$"], this["$j2_3[19,2]$"], this["$j2_3[20,2]$"], this["$j2_3[25,2]$"], this["$j2_3[26,2]$"], this["$j2_3[27,2]$"], this["$j2_3[28,2]$"], this["$j2_3[29,2]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// 拆分金额40
		AddExecutorsValue("$j2_3[13,2]$", "$j2_3f[13,1]$", executor);
		
		// 拆分金额41
		AddExecutorsValue("$j2_3[14,2]$", "$j2_3f[14,1]$", executor);
		
		// 拆分金额42
		AddExecutorsValue("$j2_3[15,2]$", "$j2_3f[15,1]$", executor);
		
		// 拆分金额43
		AddExecutorsValue("$j2_3[16,2]$", "$j2_3f[16,1]$", executor);
		
		// 拆分金额44
		AddExecutorsValue("$j2_3[17,2]$", "$j2_3f[17,1]$", executor);
		
		// 拆分金额45
		AddExecutorsValue("$j2_3[18,2]$", "$j2_3f[18,1]$", executor);
		
		// 拆分金额46
		AddExecutorsValue("$j2_3[19,2]$", "$j2_3f[19,1]$", executor);
		
		// 拆分金额47
		AddExecutorsValue("$j2_3[25,2]$", "$j2_3f[25,1]$", executor);
		
		// 拆分金额48
		AddExecutorsValue("$j2_3[26,2]$", "$j2_3f[26,1]$", executor);
		
		// 拆分金额49
		AddExecutorsValue("$j2_3[27,2]$", "$j2_3f[27,1]$", executor);
		
		// 拆分金额50
		AddExecutorsValue("$j2_3[28,2]$", "$j2_3f[28,1]$", executor);
		
		// 拆分金额51
		AddExecutorsValue("$j2_3[29,2]$", "$j2_3f[29,1]$", executor);
		
		// $j2_3[12,1]$
		SplitCellWithQiZhong(this["$j2_3[12,1]$"], this["$j2_3[12,2]$"]);
		// 拆分金额52
		SplitCellWithQiZhong(this["$j2_3[13,1]$"], this["$j2_3[13,2]$"]);
		// 拆分金额53
		SplitCellWithQiZhong(this["$j2_3[14,1]$"], this["$j2_3[14,2]$"]);
		// 拆分金额54
		SplitCellWithQiZhong(this["$j2_3[15,1]$"], this["$j2_3[15,2]$"]);
		// 拆分金额55
		SplitCellWithQiZhong(this["$j2_3[16,1]$"], this["$j2_3[16,2]$"]);
		// 拆分金额56
		SplitCellWithQiZhong(this["$j2_3[17,1]$"], this["$j2_3[17,2]$"]);
		// 拆分金额57
		SplitCellWithQiZhong(this["$j2_3[18,1]$"], this["$j2_3[18,2]$"]);
		// 拆分金额58
		SplitCellWithQiZhong(this["$j2_3[19,1]$"], this["$j2_3[19,2]$"]);
		// 拆分金额59
		SplitCellWithQiZhong(this["$j2_3[25,1]$"], this["$j2_3[25,2]$"]);
		// 拆分金额60
		SplitCellWithQiZhong(this["$j2_3[26,1]$"], this["$j2_3[26,2]$"]);
		// 拆分金额61
		SplitCellWithQiZhong(this["$j2_3[27,1]$"], this["$j2_3[27,2]$"]);
		// 拆分金额62
		SplitCellWithQiZhong(this["$j2_3[28,1]$"], this["$j2_3[28,2]$"]);
		// 拆分金额63
		SplitCellWithQiZhong(this["$j2_3[29,1]$"], this["$j2_3[29,2]$"]);
		// 拆分金额64
		Addition(this["$j2_3[12,1]$"], this["$j2_3[13,1]$"], this["$j2_3[14,1]$"], this["$j2_3[15,1]$"], this["$j2_3[16,1]$"], this["$j2_3[17,1]$"], this["$j2_3[18,1]$"], this["$j2_3[19,1]$"], this["$j2_3[20,1]$"], this["$j2_3[25,1]$"], this["$j2_3[26,1]$"], this["$j2_3[27,1]$"], this["$j2_3[28,1]$"], this["$j2_3[29,1]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// 拆分金额65
		RemoveExecutorsValue("$j2_3[13,2]$", "$j2_3f[13,1]$", executor);
		
		// 拆分金额66
		RemoveExecutorsValue("$j2_3[14,2]$", "$j2_3f[14,1]$", executor);
		
		// 拆分金额67
		RemoveExecutorsValue("$j2_3[15,2]$", "$j2_3f[15,1]$", executor);
		
		// 拆分金额68
		RemoveExecutorsValue("$j2_3[16,2]$", "$j2_3f[16,1]$", executor);
		
		// 拆分金额69
		RemoveExecutorsValue("$j2_3[17,2]$", "$j2_3f[17,1]$", executor);
		
		// 拆分金额70
		RemoveExecutorsValue("$j2_3[18,2]$", "$j2_3f[18,1]$", executor);
		
		// 拆分金额71
		RemoveExecutorsValue("$j2_3[19,2]$", "$j2_3f[19,1]$", executor);
		
		// 拆分金额72
		RemoveExecutorsValue("$j2_3[25,2]$", "$j2_3f[25,1]$", executor);
		
		// 拆分金额73
		RemoveExecutorsValue("$j2_3[26,2]$", "$j2_3f[26,1]$", executor);
		
		// 拆分金额74
		RemoveExecutorsValue("$j2_3[27,2]$", "$j2_3f[27,1]$", executor);
		
		// 拆分金额75
		RemoveExecutorsValue("$j2_3[28,2]$", "$j2_3f[28,1]$", executor);
		
		// 拆分金额76
		RemoveExecutorsValue("$j2_3[29,2]$", "$j2_3f[29,1]$", executor);
		
		// $j2_3[31,5]$
		SplitCell(this["$j2_3[31,5]$"]);
		// 拆分金额36
		SplitCell(this["$j2_3[32,5]$"]);
		// 拆分金额37
		SplitCell(this["$j2_3[33,5]$"]);
		// 拆分金额38
		SplitCell(this["$j2_3[34,5]$"]);
		// 拆分金额39
		SplitCell(this["$j2_3[35,5]$"]);
		// 拆分金额40
		SplitCell(this["$j2_3[36,5]$"]);
		// 拆分金额41
		SplitCell(this["$j2_3[37,5]$"]);
		// $j2_3[39,5]$
		SplitBothCellAndQiZhong(this["$j2_3[38,5]$"], this["$j2_3[39,5]$"]);
		// $j2_3[41,5]$
		// $j2_3[42,5]$
		// $j2_3[43,5]$
		SplitBothCellAndQiZhong(this["$j2_3[40,5]$"], this["$j2_3[41,5]$"], this["$j2_3[42,5]$"], this["$j2_3[43,5]$"]);
		// $j2_3[44,5]$
		SplitCell(this["$j2_3[44,5]$"]);
		// $j2_3[46,5]$
		// $j2_3[47,5]$
		SplitBothCellAndQiZhong(this["$j2_3[45,5]$"], this["$j2_3[46,5]$"], this["$j2_3[47,5]$"]);
		// 拆分金额45
		SplitCell(this["$j2_3[48,5]$"]);
		// 拆分金额46
		SplitCell(this["$j2_3[49,5]$"]);
		// 拓展金额47
		SplitCell(this["$j2_3[50,5]$"]);
		// 拓展金额48
		SplitCell(this["$j2_3[51,5]$"]);
		// 拓展金额49
		SplitCell(this["$j2_3[52,5]$"]);
		// $j2_3[54,5]$
		// $j2_3[55,5]$
		SplitBothCellAndQiZhong(this["$j2_3[53,5]$"], this["$j2_3[54,5]$"], this["$j2_3[55,5]$"]);
		// 拓展金额50
		SplitCell(this["$j2_3[56,5]$"]);
		// 拓展金额51
		SplitCell(this["$j2_3[57,5]$"]);
		// 拓展金额52
		SplitCell(this["$j2_3[58,5]$"]);
		// 拓展金额53
		SplitCell(this["$j2_3[59,5]$"]);
		// 拓展金额54
		SplitCell(this["$j2_3[60,5]$"]);
		// 拓展金额55
		SplitCell(this["$j2_3[61,5]$"]);
		// $j2_3[63,5]$
		SplitBothCellAndQiZhong(this["$j2_3[62,5]$"], this["$j2_3[63,5]$"]);
		// 拓展金额56
		SplitCell(this["$j2_3[64,5]$"]);
		// $j2_3[66,5]$
		// $j2_3[67,5]$
		// $j2_3[68,5]$
		SplitBothCellAndQiZhong(this["$j2_3[65,5]$"], this["$j2_3[66,5]$"], this["$j2_3[67,5]$"], this["$j2_3[68,5]$"]);
		// $j2_3[30,5]$
		Addition(this["$j2_3[30,5]$"], this["$j2_3[31,5]$"], this["$j2_3[32,5]$"], this["$j2_3[33,5]$"], this["$j2_3[34,5]$"], this["$j2_3[35,5]$"], this["$j2_3[36,5]$"], this["$j2_3[37,5]$"], this["$j2_3[38,5]$"], this["$j2_3[40,5]$"], this["$j2_3[44,5]$"], this["$j2_3[45,5]$"], this["$j2_3[48,5]$"], this["$j2_3[49,5]$"], this["$j2_3[50,5]$"], this["$j2_3[51,5]$"], this["$j2_3[52,5]$"], this["$j2_3[53,5]$"], this["$j2_3[56,5]$"], this["$j2_3[57,5]$"], this["$j2_3[58,5]$"], this["$j2_3[59,5]$"], this["$j2_3[60,5]$"], this["$j2_3[61,5]$"], this["$j2_3[62,5]$"], this["$j2_3[64,5]$"], this["$j2_3[65,5]$"]);
		// $j2_3[30,4]$
		SplitCellWithQiZhong(this["$j2_3[30,4]$"], this["$j2_3[30,5]$"]);
		// 拆分金额34
		SplitCellWithQiZhong(this["$j2_3[31,4]$"], this["$j2_3[31,5]$"]);
		// 拆分金额35
		SplitCellWithQiZhong(this["$j2_3[32,4]$"], this["$j2_3[32,5]$"]);
		// 拆分金额36
		SplitCellWithQiZhong(this["$j2_3[33,4]$"], this["$j2_3[33,5]$"]);
		// 拆分金额37
		SplitCellWithQiZhong(this["$j2_3[34,4]$"], this["$j2_3[34,5]$"]);
		// 拆分金额38
		SplitCellWithQiZhong(this["$j2_3[35,4]$"], this["$j2_3[35,5]$"]);
		// 拆分金额39
		SplitCellWithQiZhong(this["$j2_3[36,4]$"], this["$j2_3[36,5]$"]);
		// 拆分金额40
		SplitCellWithQiZhong(this["$j2_3[37,4]$"], this["$j2_3[37,5]$"]);
		// 拆分金额42
		SplitCellWithQiZhong(this["$j2_3[39,4]$"], this["$j2_3[39,5]$"]);
		// 拆分金额44
		SplitCellWithQiZhongAndChildren(this["$j2_3[38,4]$"], new string[] { this["$j2_3[39,4]$"] }, this["$j2_3[38,5]$"], this["$j2_3[39,5]$"]);
		// 拆分金额45
		SplitCellWithQiZhong(this["$j2_3[41,4]$"], this["$j2_3[41,5]$"]);
		// 拆分金额46
		SplitCellWithQiZhong(this["$j2_3[42,4]$"], this["$j2_3[42,5]$"]);
		// 拆分金额47
		SplitCellWithQiZhong(this["$j2_3[43,4]$"], this["$j2_3[43,5]$"]);
		// 拆分金额49
		SplitCellWithQiZhongAndChildren(this["$j2_3[40,4]$"], new string[] { this["$j2_3[41,4]$"], this["$j2_3[42,4]$"], this["$j2_3[43,4]$"] }, this["$j2_3[40,5]$"], this["$j2_3[41,5]$"], this["$j2_3[42,5]$"], this["$j2_3[43,5]$"]);
		// 拆分金额50
		SplitCellWithQiZhong(this["$j2_3[44,4]$"], this["$j2_3[44,5]$"]);
		// 拆分金额52
		SplitCellWithQiZhong(this["$j2_3[46,4]$"], this["$j2_3[46,5]$"]);
		// 拆分金额53
		SplitCellWithQiZhong(this["$j2_3[47,4]$"], this["$j2_3[47,5]$"]);
		// 拆分金额55
		SplitCellWithQiZhongAndChildren(this["$j2_3[45,4]$"], new string[] { this["$j2_3[46,4]$"], this["$j2_3[47,4]$"] }, this["$j2_3[45,5]$"], this["$j2_3[46,5]$"], this["$j2_3[47,5]$"]);
		// 拆分金额56
		SplitCellWithQiZhong(this["$j2_3[48,4]$"], this["$j2_3[48,5]$"]);
		// 拆分金额57
		SplitCellWithQiZhong(this["$j2_3[49,4]$"], this["$j2_3[49,5]$"]);
		// 拆分金额58
		SplitCellWithQiZhong(this["$j2_3[50,4]$"], this["$j2_3[50,5]$"]);
		// 拆分金额59
		SplitCellWithQiZhong(this["$j2_3[51,4]$"], this["$j2_3[51,5]$"]);
		// 拆分金额60
		SplitCellWithQiZhong(this["$j2_3[52,4]$"], this["$j2_3[52,5]$"]);
		// 拆分金额62
		SplitCellWithQiZhong(this["$j2_3[54,4]$"], this["$j2_3[54,5]$"]);
		// 拆分金额63
		SplitCellWithQiZhong(this["$j2_3[55,4]$"], this["$j2_3[55,5]$"]);
		// 拆分金额65
		SplitCellWithQiZhongAndChildren(this["$j2_3[53,4]$"], new string[] { this["$j2_3[54,4]$"], this["$j2_3[55,4]$"] }, this["$j2_3[53,5]$"], this["$j2_3[54,5]$"], this["$j2_3[55,5]$"]);
		// 拆分金额66
		SplitCellWithQiZhong(this["$j2_3[56,4]$"], this["$j2_3[56,5]$"]);
		// 拆分金额67
		SplitCellWithQiZhong(this["$j2_3[57,4]$"], this["$j2_3[57,5]$"]);
		// 拆分金额68
		SplitCellWithQiZhong(this["$j2_3[58,4]$"], this["$j2_3[58,5]$"]);
		// 拆分金额69
		SplitCellWithQiZhong(this["$j2_3[59,4]$"], this["$j2_3[59,5]$"]);
		// 拆分金额70
		SplitCellWithQiZhong(this["$j2_3[60,4]$"], this["$j2_3[60,5]$"]);
		// 拆分金额71
		SplitCellWithQiZhong(this["$j2_3[61,4]$"], this["$j2_3[61,5]$"]);
		// 拆分金额73
		SplitCellWithQiZhong(this["$j2_3[63,4]$"], this["$j2_3[63,5]$"]);
		// 拆分金额75
		SplitCellWithQiZhongAndChildren(this["$j2_3[62,4]$"], new string[] { this["$j2_3[63,4]$"] }, this["$j2_3[62,5]$"], this["$j2_3[63,5]$"]);
		// 拆分金额76
		SplitCellWithQiZhong(this["$j2_3[64,4]$"], this["$j2_3[64,5]$"]);
		// 拆分金额78
		SplitCellWithQiZhong(this["$j2_3[66,4]$"], this["$j2_3[66,5]$"]);
		// 拆分金额79
		SplitCellWithQiZhong(this["$j2_3[67,4]$"], this["$j2_3[67,5]$"]);
		// 拆分金额80
		SplitCellWithQiZhong(this["$j2_3[68,4]$"], this["$j2_3[68,5]$"]);
		// 拆分金额82
		SplitCellWithQiZhongAndChildren(this["$j2_3[65,4]$"], new string[] { this["$j2_3[66,4]$"], this["$j2_3[67,4]$"], this["$j2_3[68,4]$"] }, this["$j2_3[65,5]$"], this["$j2_3[66,5]$"], this["$j2_3[67,5]$"], this["$j2_3[68,5]$"]);
		// 拆分金额83
		Addition(this["$j2_3[30,4]$"], this["$j2_3[31,4]$"], this["$j2_3[32,4]$"], this["$j2_3[33,4]$"], this["$j2_3[34,4]$"], this["$j2_3[35,4]$"], this["$j2_3[36,4]$"], this["$j2_3[37,4]$"], this["$j2_3[38,4]$"], this["$j2_3[40,4]$"], this["$j2_3[44,4]$"], this["$j2_3[45,4]$"], this["$j2_3[48,4]$"], this["$j2_3[49,4]$"], this["$j2_3[50,4]$"], this["$j2_3[51,4]$"], this["$j2_3[52,4]$"], this["$j2_3[53,4]$"], this["$j2_3[56,4]$"], this["$j2_3[57,4]$"], this["$j2_3[58,4]$"], this["$j2_3[59,4]$"], this["$j2_3[60,4]$"], this["$j2_3[61,4]$"], this["$j2_3[62,4]$"], this["$j2_3[64,4]$"], this["$j2_3[65,4]$"]);
		// 拆分金额29
		SplitCellWithQiZhong(this["$j2_3[31,3]$"], this["$j2_3[31,4]$"]);
		// 拆分金额30
		SplitCellWithQiZhong(this["$j2_3[32,3]$"], this["$j2_3[32,4]$"]);
		// 拆分金额31
		SplitCellWithQiZhong(this["$j2_3[33,3]$"], this["$j2_3[33,4]$"]);
		// 拆分金额32
		SplitCellWithQiZhong(this["$j2_3[34,3]$"], this["$j2_3[34,4]$"]);
		// 拆分金额33
		SplitCellWithQiZhong(this["$j2_3[35,3]$"], this["$j2_3[35,4]$"]);
		// 拆分金额34
		SplitCellWithQiZhong(this["$j2_3[36,3]$"], this["$j2_3[36,4]$"]);
		// 拆分金额35
		SplitCellWithQiZhong(this["$j2_3[37,3]$"], this["$j2_3[37,4]$"]);
		// 拆分金额37
		SplitCellWithQiZhong(this["$j2_3[39,3]$"], this["$j2_3[39,4]$"]);
		// 拆分金额39
		SplitCellWithQiZhongAndChildren(this["$j2_3[38,3]$"], new string[] { this["$j2_3[39,3]$"] }, this["$j2_3[38,4]$"], this["$j2_3[39,4]$"]);
		// 拆分金额40
		SplitCellWithQiZhong(this["$j2_3[41,3]$"], this["$j2_3[41,4]$"]);
		// 拆分金额41
		SplitCellWithQiZhong(this["$j2_3[42,3]$"], this["$j2_3[42,4]$"]);
		// 拆分金额42
		SplitCellWithQiZhong(this["$j2_3[43,3]$"], this["$j2_3[43,4]$"]);
		// 拆分金额44
		SplitCellWithQiZhongAndChildren(this["$j2_3[40,3]$"], new string[] { this["$j2_3[41,3]$"], this["$j2_3[42,3]$"], this["$j2_3[43,3]$"] }, this["$j2_3[40,4]$"], this["$j2_3[41,4]$"], this["$j2_3[42,4]$"], this["$j2_3[43,4]$"]);
		// 拆分金额45
		SplitCellWithQiZhong(this["$j2_3[44,3]$"], this["$j2_3[44,4]$"]);
		// 拆分金额47
		SplitCellWithQiZhong(this["$j2_3[46,3]$"], this["$j2_3[46,4]$"]);
		// 拆分金额48
		SplitCellWithQiZhong(this["$j2_3[47,3]$"], this["$j2_3[47,4]$"]);
		// 拆分金额50
		SplitCellWithQiZhongAndChildren(this["$j2_3[45,3]$"], new string[] { this["$j2_3[46,3]$"], this["$j2_3[47,3]$"] }, this["$j2_3[45,4]$"], this["$j2_3[46,4]$"], this["$j2_3[47,4]$"]);
		// 拆分金额51
		SplitCellWithQiZhong(this["$j2_3[48,3]$"], this["$j2_3[48,4]$"]);
		// 拆分金额52
		SplitCellWithQiZhong(this["$j2_3[49,3]$"], this["$j2_3[49,4]$"]);
		// 拆分金额53
		SplitCellWithQiZhong(this["$j2_3[50,3]$"], this["$j2_3[50,4]$"]);
		// 拆分金额54
		SplitCellWithQiZhong(this["$j2_3[51,3]$"], this["$j2_3[51,4]$"]);
		// 拆分金额55
		SplitCellWithQiZhong(this["$j2_3[52,3]$"], this["$j2_3[52,4]$"]);
		// 拆分金额57
		SplitCellWithQiZhong(this["$j2_3[54,3]$"], this["$j2_3[54,4]$"]);
		// 拆分金额58
		SplitCellWithQiZhong(this["$j2_3[55,3]$"], this["$j2_3[55,4]$"]);
		// 拆分金额60
		SplitCellWithQiZhongAndChildren(this["$j2_3[53,3]$"], new string[] { this["$j2_3[54,3]$"], this["$j2_3[55,3]$"] }, this["$j2_3[53,4]$"], this["$j2_3[54,4]$"], this["$j2_3[55,4]$"]);
		// 拆分金额61
		SplitCellWithQiZhong(this["$j2_3[56,3]$"], this["$j2_3[56,4]$"]);
		// 拆分金额62
		SplitCellWithQiZhong(this["$j2_3[57,3]$"], this["$j2_3[57,4]$"]);
		// 拆分金额63
		SplitCellWithQiZhong(this["$j2_3[58,3]$"], this["$j2_3[58,4]$"]);
		// 拆分金额64
		SplitCellWithQiZhong(this["$j2_3[59,3]$"], this["$j2_3[59,4]$"]);
		// 拆分金额65
		SplitCellWithQiZhong(this["$j2_3[60,3]$"], this["$j2_3[60,4]$"]);
		// 拆分金额66
		SplitCellWithQiZhong(this["$j2_3[61,3]$"], this["$j2_3[61,4]$"]);
		// 拆分金额68
		SplitCellWithQiZhong(this["$j2_3[63,3]$"], this["$j2_3[63,4]$"]);
		// 拆分金额70
		SplitCellWithQiZhongAndChildren(this["$j2_3[62,3]$"], new string[] { this["$j2_3[63,3]$"] }, this["$j2_3[62,4]$"], this["$j2_3[63,4]$"]);
		// 拆分金额71
		SplitCellWithQiZhong(this["$j2_3[64,3]$"], this["$j2_3[64,4]$"]);
		// 拆分金额73
		SplitCellWithQiZhong(this["$j2_3[66,3]$"], this["$j2_3[66,4]$"]);
		// 拆分金额74
		SplitCellWithQiZhong(this["$j2_3[67,3]$"], this["$j2_3[67,4]$"]);
		// 拆分金额75
		SplitCellWithQiZhong(this["$j2_3[68,3]$"], this["$j2_3[68,4]$"]);
		// 拆分金额77
		SplitCellWithQiZhongAndChildren(this["$j2_3[65,3]$"], new string[] { this["$j2_3[66,3]$"], this["$j2_3[67,3]$"], this["$j2_3[68,3]$"] }, this["$j2_3[65,4]$"], this["$j2_3[66,4]$"], this["$j2_3[67,4]$"], this["$j2_3[68,4]$"]);
		// 拆分金额78
		Addition(this["$j2_3[30,3]$"], this["$j2_3[31,3]$"], this["$j2_3[32,3]$"], this["$j2_3[33,3]$"], this["$j2_3[34,3]$"], this["$j2_3[35,3]$"], this["$j2_3[36,3]$"], this["$j2_3[37,3]$"], this["$j2_3[38,3]$"], this["$j2_3[40,3]$"], this["$j2_3[44,3]$"], this["$j2_3[45,3]$"], this["$j2_3[48,3]$"], this["$j2_3[49,3]$"], this["$j2_3[50,3]$"], this["$j2_3[51,3]$"], this["$j2_3[52,3]$"], this["$j2_3[53,3]$"], this["$j2_3[56,3]$"], this["$j2_3[57,3]$"], this["$j2_3[58,3]$"], this["$j2_3[59,3]$"], this["$j2_3[60,3]$"], this["$j2_3[61,3]$"], this["$j2_3[62,3]$"], this["$j2_3[64,3]$"], this["$j2_3[65,3]$"]);
		// 拆分金额80
		SplitCellWithQiZhong(this["$j2_3[31,2]$"], this["$j2_3[31,3]$"]);
		// 拆分金额81
		SplitCellWithQiZhong(this["$j2_3[32,2]$"], this["$j2_3[32,3]$"]);
		// 拆分金额82
		SplitCellWithQiZhong(this["$j2_3[33,2]$"], this["$j2_3[33,3]$"]);
		// 拆分金额83
		SplitCellWithQiZhong(this["$j2_3[34,2]$"], this["$j2_3[34,3]$"]);
		// 拆分金额84
		SplitCellWithQiZhong(this["$j2_3[35,2]$"], this["$j2_3[35,3]$"]);
		// 拆分金额85
		SplitCellWithQiZhong(this["$j2_3[36,2]$"], this["$j2_3[36,3]$"]);
		// 拆分金额86
		SplitCellWithQiZhong(this["$j2_3[37,2]$"], this["$j2_3[37,3]$"]);
		// 拆分金额88
		SplitCellWithQiZhong(this["$j2_3[39,2]$"], this["$j2_3[39,3]$"]);
		// 拆分金额90
		SplitCellWithQiZhongAndChildren(this["$j2_3[38,2]$"], new string[] { this["$j2_3[39,2]$"] }, this["$j2_3[38,3]$"], this["$j2_3[39,3]$"]);
		// 拆分金额91
		SplitCellWithQiZhong(this["$j2_3[41,2]$"], this["$j2_3[41,3]$"]);
		// 拆分金额92
		SplitCellWithQiZhong(this["$j2_3[42,2]$"], this["$j2_3[42,3]$"]);
		// 拆分金额93
		SplitCellWithQiZhong(this["$j2_3[43,2]$"], this["$j2_3[43,3]$"]);
		// 拆分金额95
		SplitCellWithQiZhongAndChildren(this["$j2_3[40,2]$"], new string[] { this["$j2_3[41,2]$"], this["$j2_3[42,2]$"], this["$j2_3[43,2]$"] }, this["$j2_3[40,3]$"], this["$j2_3[41,3]$"], this["$j2_3[42,3]$"], this["$j2_3[43,3]$"]);
		// 拆分金额96
		SplitCellWithQiZhong(this["$j2_3[44,2]$"], this["$j2_3[44,3]$"]);
		// 拆分金额98
		SplitCellWithQiZhong(this["$j2_3[46,2]$"], this["$j2_3[46,3]$"]);
		// 拆分金额99
		SplitCellWithQiZhong(this["$j2_3[47,2]$"], this["$j2_3[47,3]$"]);
		// 拆分金额101
		SplitCellWithQiZhongAndChildren(this["$j2_3[45,2]$"], new string[] { this["$j2_3[46,2]$"], this["$j2_3[47,2]$"] }, this["$j2_3[45,3]$"], this["$j2_3[46,3]$"], this["$j2_3[47,3]$"]);
		// 拆分金额102
		SplitCellWithQiZhong(this["$j2_3[48,2]$"], this["$j2_3[48,3]$"]);
		// 拆分金额103
		SplitCellWithQiZhong(this["$j2_3[49,2]$"], this["$j2_3[49,3]$"]);
		// 拆分金额104
		SplitCellWithQiZhong(this["$j2_3[50,2]$"], this["$j2_3[50,3]$"]);
		// 拆分金额105
		SplitCellWithQiZhong(this["$j2_3[51,2]$"], this["$j2_3[51,3]$"]);
		// 拆分金额106
		SplitCellWithQiZhong(this["$j2_3[52,2]$"], this["$j2_3[52,3]$"]);
		// 拆分金额108
		SplitCellWithQiZhong(this["$j2_3[54,2]$"], this["$j2_3[54,3]$"]);
		// 拆分金额109
		SplitCellWithQiZhong(this["$j2_3[55,2]$"], this["$j2_3[55,3]$"]);
		// 拆分金额111
		SplitCellWithQiZhongAndChildren(this["$j2_3[53,2]$"], new string[] { this["$j2_3[54,2]$"], this["$j2_3[55,2]$"] }, this["$j2_3[53,3]$"], this["$j2_3[54,3]$"], this["$j2_3[55,3]$"]);
		// 拆分金额112
		SplitCellWithQiZhong(this["$j2_3[56,2]$"], this["$j2_3[56,3]$"]);
		// 拆分金额113
		SplitCellWithQiZhong(this["$j2_3[57,2]$"], this["$j2_3[57,3]$"]);
		// 拆分金额114
		SplitCellWithQiZhong(this["$j2_3[58,2]$"], this["$j2_3[58,3]$"]);
		// 拆分金额115
		SplitCellWithQiZhong(this["$j2_3[59,2]$"], this["$j2_3[59,3]$"]);
		// 拆分金额116
		SplitCellWithQiZhong(this["$j2_3[60,2]$"], this["$j2_3[60,3]$"]);
		// 拆分金额117
		SplitCellWithQiZhong(this["$j2_3[61,2]$"], this["$j2_3[61,3]$"]);
		// 拆分金额119
		SplitCellWithQiZhong(this["$j2_3[63,2]$"], this["$j2_3[63,3]$"]);
		// 拆分金额121
		SplitCellWithQiZhongAndChildren(this["$j2_3[62,2]$"], new string[] { this["$j2_3[63,2]$"] }, this["$j2_3[62,3]$"], this["$j2_3[63,3]$"]);
		// 拆分金额122
		SplitCellWithQiZhong(this["$j2_3[64,2]$"], this["$j2_3[64,3]$"]);
		// 拆分金额124
		SplitCellWithQiZhong(this["$j2_3[66,2]$"], this["$j2_3[66,3]$"]);
		// 拆分金额125
		SplitCellWithQiZhong(this["$j2_3[67,2]$"], this["$j2_3[67,3]$"]);
		// 拆分金额126
		SplitCellWithQiZhong(this["$j2_3[68,2]$"], this["$j2_3[68,3]$"]);
		// 拆分金额128
		SplitCellWithQiZhongAndChildren(this["$j2_3[65,2]$"], new string[] { this["$j2_3[66,2]$"], this["$j2_3[67,2]$"], this["$j2_3[68,2]$"] }, this["$j2_3[65,3]$"], this["$j2_3[66,3]$"], this["$j2_3[67,3]$"], this["$j2_3[68,3]$"]);
		// 拆分金额129
		Addition(this["$j2_3[30,2]$"], this["$j2_3[31,2]$"], this["$j2_3[32,2]$"], this["$j2_3[33,2]$"], this["$j2_3[34,2]$"], this["$j2_3[35,2]$"], this["$j2_3[36,2]$"], this["$j2_3[37,2]$"], this["$j2_3[38,2]$"], this["$j2_3[40,2]$"], this["$j2_3[44,2]$"], this["$j2_3[45,2]$"], this["$j2_3[48,2]$"], this["$j2_3[49,2]$"], this["$j2_3[50,2]$"], this["$j2_3[51,2]$"], this["$j2_3[52,2]$"], this["$j2_3[53,2]$"], this["$j2_3[56,2]$"], this["$j2_3[57,2]$"], this["$j2_3[58,2]$"], this["$j2_3[59,2]$"], this["$j2_3[60,2]$"], this["$j2_3[61,2]$"], this["$j2_3[62,2]$"], this["$j2_3[64,2]$"], this["$j2_3[65,2]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// 拆分金额130
		AddExecutorsValue("$j2_3[31,2]$", "$j2_3f[31,1]$", executor);
		
		// 拆分金额131
		AddExecutorsValue("$j2_3[32,2]$", "$j2_3f[32,1]$", executor);
		
		// 拆分金额132
		AddExecutorsValue("$j2_3[33,2]$", "$j2_3f[33,1]$", executor);
		
		// 拆分金额133
		AddExecutorsValue("$j2_3[34,2]$", "$j2_3f[34,1]$", executor);
		
		// 拆分金额134
		AddExecutorsValue("$j2_3[35,2]$", "$j2_3f[35,1]$", executor);
		
		// 拆分金额135
		AddExecutorsValue("$j2_3[36,2]$", "$j2_3f[36,1]$", executor);
		
		// 拆分金额136
		AddExecutorsValue("$j2_3[37,2]$", "$j2_3f[37,1]$", executor);
		
		// 拆分金额137
		AddExecutorsValue("$j2_3[38,2]$", "$j2_3f[38,1]$", executor);
		
		// 拆分金额138
		AddExecutorsValue("$j2_3[39,2]$", "$j2_3f[39,1]$", executor);
		
		// 拆分金额139
		AddExecutorsValue("$j2_3[40,2]$", "$j2_3f[40,1]$", executor);
		
		// 拆分金额140
		AddExecutorsValue("$j2_3[41,2]$", "$j2_3f[41,1]$", executor);
		
		// 拆分金额141
		AddExecutorsValue("$j2_3[42,2]$", "$j2_3f[42,1]$", executor);
		
		// 拆分金额142
		AddExecutorsValue("$j2_3[43,2]$", "$j2_3f[43,1]$", executor);
		
		// 拆分金额143
		AddExecutorsValue("$j2_3[44,2]$", "$j2_3f[44,1]$", executor);
		
		// 拆分金额144
		AddExecutorsValue("$j2_3[45,2]$", "$j2_3f[45,1]$", executor);
		
		// 拆分金额145
		AddExecutorsValue("$j2_3[46,2]$", "$j2_3f[46,1]$", executor);
		
		// 拆分金额146
		AddExecutorsValue("$j2_3[47,2]$", "$j2_3f[47,1]$", executor);
		
		// 拆分金额147
		AddExecutorsValue("$j2_3[48,2]$", "$j2_3f[48,1]$", executor);
		
		// 拆分金额148
		AddExecutorsValue("$j2_3[49,2]$", "$j2_3f[49,1]$", executor);
		
		// 拆分金额149
		AddExecutorsValue("$j2_3[50,2]$", "$j2_3f[50,1]$", executor);
		
		// 拆分金额150
		AddExecutorsValue("$j2_3[51,2]$", "$j2_3f[51,1]$", executor);
		
		// 拆分金额151
		AddExecutorsValue("$j2_3[52,2]$", "$j2_3f[52,1]$", executor);
		
		// 拆分金额152
		AddExecutorsValue("$j2_3[53,2]$", "$j2_3f[53,1]$", executor);
		
		// 拆分金额153
		AddExecutorsValue("$j2_3[54,2]$", "$j2_3f[54,1]$", executor);
		
		// 拆分金额154
		AddExecutorsValue("$j2_3[55,2]$", "$j2_3f[55,1]$", executor);
		
		// 拆分金额155
		AddExecutorsValue("$j2_3[56,2]$", "$j2_3f[56,1]$", executor);
		
		// 拆分金额156
		AddExecutorsValue("$j2_3[57,2]$", "$j2_3f[57,1]$", executor);
		
		// 拆分金额157
		AddExecutorsValue("$j2_3[58,2]$", "$j2_3f[58,1]$", executor);
		
		// 拆分金额158
		AddExecutorsValue("$j2_3[59,2]$", "$j2_3f[59,1]$", executor);
		
		// 拆分金额159
		AddExecutorsValue("$j2_3[60,2]$", "$j2_3f[60,1]$", executor);
		
		// 拆分金额160
		AddExecutorsValue("$j2_3[61,2]$", "$j2_3f[61,1]$", executor);
		
		// 拆分金额161
		AddExecutorsValue("$j2_3[62,2]$", "$j2_3f[62,1]$", executor);
		
		// 拆分金额162
		AddExecutorsValue("$j2_3[63,2]$", "$j2_3f[63,1]$", executor);
		
		// 拆分金额163
		AddExecutorsValue("$j2_3[64,2]$", "$j2_3f[64,1]$", executor);
		
		// 拆分金额164
		AddExecutorsValue("$j2_3[65,2]$", "$j2_3f[65,1]$", executor);
		
		// 拆分金额165
		AddExecutorsValue("$j2_3[66,2]$", "$j2_3f[66,1]$", executor);
		
		// 拆分金额166
		AddExecutorsValue("$j2_3[67,2]$", "$j2_3f[67,1]$", executor);
		
		// 拆分金额167
		AddExecutorsValue("$j2_3[68,2]$", "$j2_3f[68,1]$", executor);
		
		// 拆分金额169
		SplitCellWithQiZhong(this["$j2_3[31,1]$"], this["$j2_3[31,2]$"]);
		// 拆分金额171
		SplitCellWithQiZhong(this["$j2_3[32,1]$"], this["$j2_3[32,2]$"]);
		// 拆分金额172
		SplitCellWithQiZhong(this["$j2_3[33,1]$"], this["$j2_3[33,2]$"]);
		// 拆分金额173
		SplitCellWithQiZhong(this["$j2_3[34,1]$"], this["$j2_3[34,2]$"]);
		// 拆分金额174
		SplitCellWithQiZhong(this["$j2_3[35,1]$"], this["$j2_3[35,2]$"]);
		// 拆分金额175
		SplitCellWithQiZhong(this["$j2_3[36,1]$"], this["$j2_3[36,2]$"]);
		// 拆分金额176
		SplitCellWithQiZhong(this["$j2_3[37,1]$"], this["$j2_3[37,2]$"]);
		// 拆分金额178
		SplitCellWithQiZhong(this["$j2_3[39,1]$"], this["$j2_3[39,2]$"]);
		// 拆分金额180
		SplitCellWithQiZhongAndChildren(this["$j2_3[38,1]$"], new string[] { this["$j2_3[39,1]$"] }, this["$j2_3[38,2]$"], this["$j2_3[39,2]$"]);
		// 拆分金额181
		SplitCellWithQiZhong(this["$j2_3[41,1]$"], this["$j2_3[41,2]$"]);
		// 拆分金额182
		SplitCellWithQiZhong(this["$j2_3[42,1]$"], this["$j2_3[42,2]$"]);
		// 拆分金额183
		SplitCellWithQiZhong(this["$j2_3[43,1]$"], this["$j2_3[43,2]$"]);
		// 拆分金额185
		SplitCellWithQiZhongAndChildren(this["$j2_3[40,1]$"], new string[] { this["$j2_3[41,1]$"], this["$j2_3[42,1]$"], this["$j2_3[43,1]$"] }, this["$j2_3[40,2]$"], this["$j2_3[41,2]$"], this["$j2_3[42,2]$"], this["$j2_3[43,2]$"]);
		// 拆分金额186
		SplitCellWithQiZhong(this["$j2_3[44,1]$"], this["$j2_3[44,2]$"]);
		// 拆分金额188
		SplitCellWithQiZhong(this["$j2_3[46,1]$"], this["$j2_3[46,2]$"]);
		// 拆分金额189
		SplitCellWithQiZhong(this["$j2_3[47,1]$"], this["$j2_3[47,2]$"]);
		// 拆分金额191
		SplitCellWithQiZhongAndChildren(this["$j2_3[45,1]$"], new string[] { this["$j2_3[46,1]$"], this["$j2_3[47,1]$"] }, this["$j2_3[45,2]$"], this["$j2_3[46,2]$"], this["$j2_3[47,2]$"]);
		// 拆分金额192
		SplitCellWithQiZhong(this["$j2_3[48,1]$"], this["$j2_3[48,2]$"]);
		// 拆分金额193
		SplitCellWithQiZhong(this["$j2_3[49,1]$"], this["$j2_3[49,2]$"]);
		// 拆分金额194
		SplitCellWithQiZhong(this["$j2_3[50,1]$"], this["$j2_3[50,2]$"]);
		// 拆分金额195
		SplitCellWithQiZhong(this["$j2_3[51,1]$"], this["$j2_3[51,2]$"]);
		// 拆分金额196
		SplitCellWithQiZhong(this["$j2_3[52,1]$"], this["$j2_3[52,2]$"]);
		// 拆分金额198
		SplitCellWithQiZhong(this["$j2_3[54,1]$"], this["$j2_3[54,2]$"]);
		// 拆分金额199
		SplitCellWithQiZhong(this["$j2_3[55,1]$"], this["$j2_3[55,2]$"]);
		// 拆分金额201
		SplitCellWithQiZhongAndChildren(this["$j2_3[53,1]$"], new string[] { this["$j2_3[54,1]$"], this["$j2_3[55,1]$"] }, this["$j2_3[53,2]$"], this["$j2_3[54,2]$"], this["$j2_3[55,2]$"]);
		// 拆分金额202
		SplitCellWithQiZhong(this["$j2_3[56,1]$"], this["$j2_3[56,2]$"]);
		// 拆分金额203
		SplitCellWithQiZhong(this["$j2_3[57,1]$"], this["$j2_3[57,2]$"]);
		// 拆分金额204
		SplitCellWithQiZhong(this["$j2_3[58,1]$"], this["$j2_3[58,2]$"]);
		// 拆分金额205
		SplitCellWithQiZhong(this["$j2_3[59,1]$"], this["$j2_3[59,2]$"]);
		// 拆分金额206
		SplitCellWithQiZhong(this["$j2_3[60,1]$"], this["$j2_3[60,2]$"]);
		// 拆分金额207
		SplitCellWithQiZhong(this["$j2_3[61,1]$"], this["$j2_3[61,2]$"]);
		// 拆分金额209
		SplitCellWithQiZhong(this["$j2_3[63,1]$"], this["$j2_3[63,2]$"]);
		// 拆分金额211
		SplitCellWithQiZhongAndChildren(this["$j2_3[62,1]$"], new string[] { this["$j2_3[63,1]$"] }, this["$j2_3[62,2]$"], this["$j2_3[63,2]$"]);
		// 拆分金额212
		SplitCellWithQiZhong(this["$j2_3[64,1]$"], this["$j2_3[64,2]$"]);
		// 拆分金额214
		SplitCellWithQiZhong(this["$j2_3[66,1]$"], this["$j2_3[66,2]$"]);
		// 拆分金额215
		SplitCellWithQiZhong(this["$j2_3[67,1]$"], this["$j2_3[67,2]$"]);
		// 拆分金额216
		SplitCellWithQiZhong(this["$j2_3[68,1]$"], this["$j2_3[68,2]$"]);
		// 拆分金额218
		SplitCellWithQiZhongAndChildren(this["$j2_3[65,1]$"], new string[] { this["$j2_3[66,1]$"], this["$j2_3[67,1]$"], this["$j2_3[68,1]$"] }, this["$j2_3[65,2]$"], this["$j2_3[66,2]$"], this["$j2_3[67,2]$"], this["$j2_3[68,2]$"]);
		// 拆分金额219
		Addition(this["$j2_3[30,1]$"], this["$j2_3[31,1]$"], this["$j2_3[32,1]$"], this["$j2_3[33,1]$"], this["$j2_3[34,1]$"], this["$j2_3[35,1]$"], this["$j2_3[36,1]$"], this["$j2_3[37,1]$"], this["$j2_3[38,1]$"], this["$j2_3[40,1]$"], this["$j2_3[44,1]$"], this["$j2_3[45,1]$"], this["$j2_3[48,1]$"], this["$j2_3[49,1]$"], this["$j2_3[50,1]$"], this["$j2_3[51,1]$"], this["$j2_3[52,1]$"], this["$j2_3[53,1]$"], this["$j2_3[56,1]$"], this["$j2_3[57,1]$"], this["$j2_3[58,1]$"], this["$j2_3[59,1]$"], this["$j2_3[60,1]$"], this["$j2_3[61,1]$"], this["$j2_3[62,1]$"], this["$j2_3[64,1]$"], this["$j2_3[65,1]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// 拆分金额221
		RemoveExecutorsValue("$j2_3[31,2]$", "$j2_3f[31,1]$", executor);
		
		// 拆分金额222
		RemoveExecutorsValue("$j2_3[32,2]$", "$j2_3f[32,1]$", executor);
		
		// 拆分金额223
		RemoveExecutorsValue("$j2_3[33,2]$", "$j2_3f[33,1]$", executor);
		
		// 拆分金额224
		RemoveExecutorsValue("$j2_3[34,2]$", "$j2_3f[34,1]$", executor);
		
		// 拆分金额225
		RemoveExecutorsValue("$j2_3[35,2]$", "$j2_3f[35,1]$", executor);
		
		// 拆分金额226
		RemoveExecutorsValue("$j2_3[36,2]$", "$j2_3f[36,1]$", executor);
		
		// 拆分金额227
		RemoveExecutorsValue("$j2_3[37,2]$", "$j2_3f[37,1]$", executor);
		
		// 拆分金额228
		RemoveExecutorsValue("$j2_3[38,2]$", "$j2_3f[38,1]$", executor);
		
		// 拆分金额229
		RemoveExecutorsValue("$j2_3[39,2]$", "$j2_3f[39,1]$", executor);
		
		// 拆分金额230
		RemoveExecutorsValue("$j2_3[40,2]$", "$j2_3f[40,1]$", executor);
		
		// 拆分金额231
		RemoveExecutorsValue("$j2_3[41,2]$", "$j2_3f[41,1]$", executor);
		
		// 拆分金额232
		RemoveExecutorsValue("$j2_3[42,2]$", "$j2_3f[42,1]$", executor);
		
		// 拆分金额233
		RemoveExecutorsValue("$j2_3[43,2]$", "$j2_3f[43,1]$", executor);
		
		// 拆分金额234
		RemoveExecutorsValue("$j2_3[44,2]$", "$j2_3f[44,1]$", executor);
		
		// 拆分金额235
		RemoveExecutorsValue("$j2_3[45,2]$", "$j2_3f[45,1]$", executor);
		
		// 拆分金额236
		RemoveExecutorsValue("$j2_3[46,2]$", "$j2_3f[46,1]$", executor);
		
		// 拆分金额237
		RemoveExecutorsValue("$j2_3[47,2]$", "$j2_3f[47,1]$", executor);
		
		// 拆分金额238
		RemoveExecutorsValue("$j2_3[48,2]$", "$j2_3f[48,1]$", executor);
		
		// 拆分金额239
		RemoveExecutorsValue("$j2_3[49,2]$", "$j2_3f[49,1]$", executor);
		
		// 拆分金额240
		RemoveExecutorsValue("$j2_3[50,2]$", "$j2_3f[50,1]$", executor);
		
		// 拆分金额241
		RemoveExecutorsValue("$j2_3[51,2]$", "$j2_3f[51,1]$", executor);
		
		// 拆分金额242
		RemoveExecutorsValue("$j2_3[52,2]$", "$j2_3f[52,1]$", executor);
		
		// 拆分金额243
		RemoveExecutorsValue("$j2_3[53,2]$", "$j2_3f[53,1]$", executor);
		
		// 拆分金额244
		RemoveExecutorsValue("$j2_3[54,2]$", "$j2_3f[54,1]$", executor);
		
		// 拆分金额245
		RemoveExecutorsValue("$j2_3[55,2]$", "$j2_3f[55,1]$", executor);
		
		// 拆分金额246
		RemoveExecutorsValue("$j2_3[56,2]$", "$j2_3f[56,1]$", executor);
		
		// 拆分金额247
		RemoveExecutorsValue("$j2_3[57,2]$", "$j2_3f[57,1]$", executor);
		
		// 拆分金额248
		RemoveExecutorsValue("$j2_3[58,2]$", "$j2_3f[58,1]$", executor);
		
		// 拆分金额249
		RemoveExecutorsValue("$j2_3[59,2]$", "$j2_3f[59,1]$", executor);
		
		// 拆分金额250
		RemoveExecutorsValue("$j2_3[60,2]$", "$j2_3f[60,1]$", executor);
		
		// 拆分金额251
		RemoveExecutorsValue("$j2_3[61,2]$", "$j2_3f[61,1]$", executor);
		
		// 拆分金额252
		RemoveExecutorsValue("$j2_3[62,2]$", "$j2_3f[62,1]$", executor);
		
		// 拆分金额253
		RemoveExecutorsValue("$j2_3[63,2]$", "$j2_3f[63,1]$", executor);
		
		// 拆分金额254
		RemoveExecutorsValue("$j2_3[64,2]$", "$j2_3f[64,1]$", executor);
		
		// 拆分金额255
		RemoveExecutorsValue("$j2_3[65,2]$", "$j2_3f[65,1]$", executor);
		
		// 拆分金额256
		RemoveExecutorsValue("$j2_3[66,2]$", "$j2_3f[66,1]$", executor);
		
		// 拆分金额257
		RemoveExecutorsValue("$j2_3[67,2]$", "$j2_3f[67,1]$", executor);
		
		// 拆分金额258
		RemoveExecutorsValue("$j2_3[68,2]$", "$j2_3f[68,1]$", executor);
		
		// $j2_3[69,5]$
		SplitCell(this["$j2_3[69,5]$"]);
		// $j2_3[70,5]$
		SplitCell(this["$j2_3[70,5]$"]);
		// $j2_3[71,5]$
		SplitCell(this["$j2_3[71,5]$"]);
		// $j2_3[72,5]$
		SplitCell(this["$j2_3[72,5]$"]);
		// $j2_3[73,5]$
		SplitCell(this["$j2_3[73,5]$"]);
		// $j2_3[74,5]$
		SplitCell(this["$j2_3[74,5]$"]);
		// $j2_3[75,5]$
		SplitCell(this["$j2_3[75,5]$"]);
		// $j2_3[76,5]$
		SplitCell(this["$j2_3[76,5]$"]);
		// $j2_3[78,5]$
		SplitBothCellAndQiZhong(this["$j2_3[77,5]$"], this["$j2_3[78,5]$"]);
		// $j2_3[69,5]$
		Addition(this["$j2_3[69,5]$"], this["$j2_3[70,5]$"], this["$j2_3[71,5]$"], this["$j2_3[72,5]$"], this["$j2_3[73,5]$"], this["$j2_3[74,5]$"], this["$j2_3[75,5]$"], this["$j2_3[76,5]$"], this["$j2_3[77,5]$"]);
		// $j2_3[69,4]$
		SplitCellWithQiZhong(this["$j2_3[69,4]$"], this["$j2_3[69,5]$"]);
		// $j2_3[70,4]$
		SplitCellWithQiZhong(this["$j2_3[70,4]$"], this["$j2_3[70,5]$"]);
		// $j2_3[71,4]$
		SplitCellWithQiZhong(this["$j2_3[71,4]$"], this["$j2_3[71,5]$"]);
		// $j2_3[72,4]$
		SplitCellWithQiZhong(this["$j2_3[72,4]$"], this["$j2_3[72,5]$"]);
		// $j2_3[73,4]$
		SplitCellWithQiZhong(this["$j2_3[73,4]$"], this["$j2_3[73,5]$"]);
		// $j2_3[74,4]$
		SplitCellWithQiZhong(this["$j2_3[74,4]$"], this["$j2_3[74,5]$"]);
		// $j2_3[75,4]$
		SplitCellWithQiZhong(this["$j2_3[75,4]$"], this["$j2_3[75,5]$"]);
		// $j2_3[76,4]$
		SplitCellWithQiZhong(this["$j2_3[76,4]$"], this["$j2_3[76,5]$"]);
		// $j2_3[78,4]$
		SplitCellWithQiZhong(this["$j2_3[78,4]$"], this["$j2_3[78,5]$"]);
		// $j2_3[77,4]$
		SplitCellWithQiZhongAndChildren(this["$j2_3[77,4]$"], new string[] { this["$j2_3[78,4]$"] }, this["$j2_3[77,5]$"], this["$j2_3[78,5]$"]);
		// $j2_3[69,4]$
		Addition(this["$j2_3[69,4]$"], this["$j2_3[70,4]$"], this["$j2_3[71,4]$"], this["$j2_3[72,4]$"], this["$j2_3[73,4]$"], this["$j2_3[74,4]$"], this["$j2_3[75,4]$"], this["$j2_3[76,4]$"], this["$j2_3[77,4]$"]);
		// $j2_3[69,3]$
		SplitCellWithQiZhong(this["$j2_3[69,3]$"], this["$j2_3[69,4]$"]);
		// $j2_3[70,3]$
		SplitCellWithQiZhong(this["$j2_3[70,3]$"], this["$j2_3[70,4]$"]);
		// $j2_3[71,3]$
		SplitCellWithQiZhong(this["$j2_3[71,3]$"], this["$j2_3[71,4]$"]);
		// $j2_3[72,3]$
		SplitCellWithQiZhong(this["$j2_3[72,3]$"], this["$j2_3[72,4]$"]);
		// $j2_3[73,3]$
		SplitCellWithQiZhong(this["$j2_3[73,3]$"], this["$j2_3[73,4]$"]);
		// $j2_3[74,3]$
		SplitCellWithQiZhong(this["$j2_3[74,3]$"], this["$j2_3[74,4]$"]);
		// $j2_3[75,3]$
		SplitCellWithQiZhong(this["$j2_3[75,3]$"], this["$j2_3[75,4]$"]);
		// $j2_3[76,3]$
		SplitCellWithQiZhong(this["$j2_3[76,3]$"], this["$j2_3[76,4]$"]);
		// $j2_3[78,3]$
		SplitCellWithQiZhong(this["$j2_3[78,3]$"], this["$j2_3[78,4]$"]);
		// $j2_3[77,3]$
		SplitCellWithQiZhongAndChildren(this["$j2_3[77,3]$"], new string[] { this["$j2_3[78,3]$"] }, this["$j2_3[77,4]$"], this["$j2_3[78,4]$"]);
		// $j2_3[69,3]$
		Addition(this["$j2_3[69,3]$"], this["$j2_3[70,3]$"], this["$j2_3[71,3]$"], this["$j2_3[72,3]$"], this["$j2_3[73,3]$"], this["$j2_3[74,3]$"], this["$j2_3[75,3]$"], this["$j2_3[76,3]$"], this["$j2_3[77,3]$"]);
		// $j2_3[69,2]$
		SplitCellWithQiZhong(this["$j2_3[69,2]$"], this["$j2_3[69,3]$"]);
		// $j2_3[70,2]$
		SplitCellWithQiZhong(this["$j2_3[70,2]$"], this["$j2_3[70,3]$"]);
		// $j2_3[71,2]$
		SplitCellWithQiZhong(this["$j2_3[71,2]$"], this["$j2_3[71,3]$"]);
		// $j2_3[72,2]$
		SplitCellWithQiZhong(this["$j2_3[72,2]$"], this["$j2_3[72,3]$"]);
		// $j2_3[73,2]$
		SplitCellWithQiZhong(this["$j2_3[73,2]$"], this["$j2_3[73,3]$"]);
		// $j2_3[74,2]$
		SplitCellWithQiZhong(this["$j2_3[74,2]$"], this["$j2_3[74,3]$"]);
		// $j2_3[75,2]$
		SplitCellWithQiZhong(this["$j2_3[75,2]$"], this["$j2_3[75,3]$"]);
		// $j2_3[76,2]$
		SplitCellWithQiZhong(this["$j2_3[76,2]$"], this["$j2_3[76,3]$"]);
		// $j2_3[78,2]$
		SplitCellWithQiZhong(this["$j2_3[78,2]$"], this["$j2_3[78,3]$"]);
		// $j2_3[77,2]$
		SplitCellWithQiZhongAndChildren(this["$j2_3[77,2]$"], new string[] { this["$j2_3[78,2]$"] }, this["$j2_3[77,3]$"], this["$j2_3[78,3]$"]);
		// $j2_3[69,2]$
		Addition(this["$j2_3[69,2]$"], this["$j2_3[70,2]$"], this["$j2_3[71,2]$"], this["$j2_3[72,2]$"], this["$j2_3[73,2]$"], this["$j2_3[74,2]$"], this["$j2_3[75,2]$"], this["$j2_3[76,2]$"], this["$j2_3[77,2]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[70,2]$
		AddExecutorsValue("$j2_3[70,2]$", "$j2_3f[70,1]$", executor);
		
		// $j2_3[71,2]$
		AddExecutorsValue("$j2_3[71,2]$", "$j2_3f[71,1]$", executor);
		
		// $j2_3[72,2]$
		AddExecutorsValue("$j2_3[72,2]$", "$j2_3f[72,1]$", executor);
		
		// $j2_3[73,2]$
		AddExecutorsValue("$j2_3[73,2]$", "$j2_3f[73,1]$", executor);
		
		// $j2_3[74,2]$
		AddExecutorsValue("$j2_3[74,2]$", "$j2_3f[74,1]$", executor);
		
		// $j2_3[75,2]$
		AddExecutorsValue("$j2_3[75,2]$", "$j2_3f[75,1]$", executor);
		
		// $j2_3[76,2]$
		AddExecutorsValue("$j2_3[76,2]$", "$j2_3f[76,1]$", executor);
		
		// $j2_3[77,2]$
		AddExecutorsValue("$j2_3[77,2]$", "$j2_3f[77,1]$", executor);
		
		// $j2_3[78,2]$
		AddExecutorsValue("$j2_3[78,2]$", "$j2_3f[78,1]$", executor);
		
		// $j2_3[69,1]$
		SplitCellWithQiZhong(this["$j2_3[69,1]$"], this["$j2_3[69,2]$"]);
		// $j2_3[70,1]$
		SplitCellWithQiZhong(this["$j2_3[70,1]$"], this["$j2_3[70,2]$"]);
		// $j2_3[71,1]$
		SplitCellWithQiZhong(this["$j2_3[71,1]$"], this["$j2_3[71,2]$"]);
		// $j2_3[72,1]$
		SplitCellWithQiZhong(this["$j2_3[72,1]$"], this["$j2_3[72,2]$"]);
		// $j2_3[73,1]$
		SplitCellWithQiZhong(this["$j2_3[73,1]$"], this["$j2_3[73,2]$"]);
		// $j2_3[74,1]$
		SplitCellWithQiZhong(this["$j2_3[74,1]$"], this["$j2_3[74,2]$"]);
		// $j2_3[75,1]$
		SplitCellWithQiZhong(this["$j2_3[75,1]$"], this["$j2_3[75,2]$"]);
		// $j2_3[76,1]$
		SplitCellWithQiZhong(this["$j2_3[76,1]$"], this["$j2_3[76,2]$"]);
		// $j2_3[78,1]$
		SplitCellWithQiZhong(this["$j2_3[78,1]$"], this["$j2_3[78,2]$"]);
		// $j2_3[77,1]$
		SplitCellWithQiZhongAndChildren(this["$j2_3[77,1]$"], new string[] { this["$j2_3[78,1]$"] }, this["$j2_3[77,2]$"], this["$j2_3[78,2]$"]);
		// $j2_3[69,1]$
		Addition(this["$j2_3[69,1]$"], this["$j2_3[70,1]$"], this["$j2_3[71,1]$"], this["$j2_3[72,1]$"], this["$j2_3[73,1]$"], this["$j2_3[74,1]$"], this["$j2_3[75,1]$"], this["$j2_3[76,1]$"], this["$j2_3[77,1]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[70,2]$
		RemoveExecutorsValue("$j2_3[70,2]$", "$j2_3f[70,1]$", executor);
		
		// $j2_3[71,2]$
		RemoveExecutorsValue("$j2_3[71,2]$", "$j2_3f[71,1]$", executor);
		
		// $j2_3[72,2]$
		RemoveExecutorsValue("$j2_3[72,2]$", "$j2_3f[72,1]$", executor);
		
		// $j2_3[73,2]$
		RemoveExecutorsValue("$j2_3[73,2]$", "$j2_3f[73,1]$", executor);
		
		// $j2_3[74,2]$
		RemoveExecutorsValue("$j2_3[74,2]$", "$j2_3f[74,1]$", executor);
		
		// $j2_3[75,2]$
		RemoveExecutorsValue("$j2_3[75,2]$", "$j2_3f[75,1]$", executor);
		
		// $j2_3[76,2]$
		RemoveExecutorsValue("$j2_3[76,2]$", "$j2_3f[76,1]$", executor);
		
		// $j2_3[77,2]$
		RemoveExecutorsValue("$j2_3[77,2]$", "$j2_3f[77,1]$", executor);
		
		// $j2_3[78,2]$
		RemoveExecutorsValue("$j2_3[78,2]$", "$j2_3f[78,1]$", executor);
		
		// $j2_3[79,4]$
		SplitCell(this["$j2_3[79,4]$"]);
		// $j2_3[79,3]$
		SplitCellWithQiZhong(this["$j2_3[79,3]$"], this["$j2_3[79,4]$"]);
		// $j2_3[79,2]$
		SplitCellWithQiZhong(this["$j2_3[79,2]$"], this["$j2_3[79,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[79,2]$
		AddExecutorsValue("$j2_3[79,2]$", "$j2_3f[79,1]$", executor);
		
		// $j2_3[79,1]$
		SplitCellWithQiZhong(this["$j2_3[79,1]$"], this["$j2_3[79,2]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[79,2]$
		RemoveExecutorsValue("$j2_3[79,2]$", "$j2_3f[79,1]$", executor);
		
		// $j2_3[2,5]$
		Addition(this["$j2_3[2,5]$"], this["$j2_3[3,5]$"], this["$j2_3[12,5]$"], this["$j2_3[30,5]$"], this["$j2_3[69,5]$"]);
		// $j2_3[2,4]$
		Addition(this["$j2_3[2,4]$"], this["$j2_3[3,4]$"], this["$j2_3[12,4]$"], this["$j2_3[30,4]$"], this["$j2_3[69,4]$"], this["$j2_3[79,4]$"]);
		// $j2_3[2,3]$
		Addition(this["$j2_3[2,3]$"], this["$j2_3[3,3]$"], this["$j2_3[12,3]$"], this["$j2_3[30,3]$"], this["$j2_3[69,3]$"], this["$j2_3[79,3]$"]);
		// $j2_3[2,2]$
		Addition(this["$j2_3[2,2]$"], this["$j2_3[3,2]$"], this["$j2_3[12,2]$"], this["$j2_3[30,2]$"], this["$j2_3[69,2]$"], this["$j2_3[79,2]$"]);
		// $j2_3[2,1]$
		Addition(this["$j2_3[2,1]$"], this["$j2_3[3,1]$"], this["$j2_3[12,1]$"], this["$j2_3[30,1]$"], this["$j2_3[69,1]$"], this["$j2_3[79,1]$"]);
		// $j2_3[80,1]$
		SplitCell(this["$j2_3[80,1]$"]);
		// $j2_3[81,1]$
		SplitCell(this["$j2_3[81,1]$"]);
		// $j2_3[82,1]$
		if (JTableZXXCFAutoExecutor.Setting.LSGXDM == 11 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 12 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 21 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 22 || JTableZXXCFAutoExecutor.Setting.DQDM.StartsWith("6553") || JTableZXXCFAutoExecutor.Setting.DQDM.StartsWith("2327"))
		{
			// Row 82 is handled only in column 1 and feeds only the column-1 gather of row 1,
			// along with rows 80 and 81. When LSGXDM is 11, 12, 21 or 22, or DQDM starts with
			// either prefix, the cell is not split. It is set through SetXXLBDMCellValueNext with
			// code 411 and the value GetSourceCellValue returns for the same key. The || chain
			// short-circuits, so DQDM is read only when LSGXDM matches none of the four codes. A
			// null DQDM would then throw before either branch runs.
			this.SetXXLBDMCellValueNext(411, this["$j2_3[82,1]$"], this.GetSourceCellValue(this["$j2_3[82,1]$"]));
		}
		else
		{
			// All other combinations take the plain SplitCell, as rows 80 and 81 did just above.
			// For example, LSGXDM 13 with a DQDM starting with neither prefix ends here. Either
			// way, row 82 is set before the row 1 gather in column 1 reads it.
			SplitCell(this["$j2_3[82,1]$"]);
		}
		
		// $j2_3[83,5]$
		if (JTableZXXCFAutoExecutor.Setting.XXLBDM == 414)
		{
			// Row 83 is never split. In all five columns it is set through SetXXLBDMCellValueNext
			// from GetSourceCellValue of its own key, with code 413 when XXLBDM is 414. These five
			// calls must finish before the row 1 gathers below, which pass row 83 in every column.
			// Only the column-1 gather also takes rows 80, 81 and 82. The row 2 gathers just above
			// list row 79 only in columns 4 to 1, since row 79's calls start at column 4.
			this.SetXXLBDMCellValueNext(413, this["$j2_3[83,5]$"], this.GetSourceCellValue(this["$j2_3[83,5]$"]));
			// $j2_3[83,4]$
			this.SetXXLBDMCellValueNext(413, this["$j2_3[83,4]$"], this.GetSourceCellValue(this["$j2_3[83,4]$"]));
			// $j2_3[83,3]$
			this.SetXXLBDMCellValueNext(413, this["$j2_3[83,3]$"], this.GetSourceCellValue(this["$j2_3[83,3]$"]));
			// $j2_3[83,2]$
			this.SetXXLBDMCellValueNext(413, this["$j2_3[83,2]$"], this.GetSourceCellValue(this["$j2_3[83,2]$"]));
			// $j2_3[83,1]$
			this.SetXXLBDMCellValueNext(413, this["$j2_3[83,1]$"], this.GetSourceCellValue(this["$j2_3[83,1]$"]));
		}
		else
		{
			// Any XXLBDM other than 414 uses code 411 here, including 412, 415 and codes no switch
			// case matched. After this, row 84 is chained from column 5 down to 1. Rows 86 to 88
			// and 90 to 98 each follow a source row (3, 12, 30, then 70 to 78): first
			// SplitCellWithMax, then SpliteCellWithQiZhongAndMax and Adjust per column. Adjust's
			// last argument is the same row two columns up, or string.Empty in column 4. Executor
			// f-keys sit three rows lower, for example $j2_3[86,2]$ with $j2_3f[83,1]$. Rows 89
			// and 85 are gathered last.
			this.SetXXLBDMCellValueNext(411, this["$j2_3[83,5]$"], this.GetSourceCellValue(this["$j2_3[83,5]$"]));
			// $j2_3[83,4]$
			this.SetXXLBDMCellValueNext(411, this["$j2_3[83,4]$"], this.GetSourceCellValue(this["$j2_3[83,4]$"]));
			// $j2_3[83,3]$
			this.SetXXLBDMCellValueNext(411, this["$j2_3[83,3]$"], this.GetSourceCellValue(this["$j2_3[83,3]$"]));
			// $j2_3[83,2]$
			this.SetXXLBDMCellValueNext(411, this["$j2_3[83,2]$"], this.GetSourceCellValue(this["$j2_3[83,2]$"]));
			// $j2_3[83,1]$
			this.SetXXLBDMCellValueNext(411, this["$j2_3[83,1]$"], this.GetSourceCellValue(this["$j2_3[83,1]$"]));
		}
		// $j2_3[1,5]$
		Addition(this["$j2_3[1,5]$"], this["$j2_3[2,5]$"], this["$j2_3[83,5]$"]);
		// $j2_3[1,4]$
		Addition(this["$j2_3[1,4]$"], this["$j2_3[2,4]$"], this["$j2_3[83,4]$"]);
		// $j2_3[1,3]$
		Addition(this["$j2_3[1,3]$"], this["$j2_3[2,3]$"], this["$j2_3[83,3]$"]);
		// $j2_3[1,2]$
		Addition(this["$j2_3[1,2]$"], this["$j2_3[2,2]$"], this["$j2_3[83,2]$"]);
		// $j2_3[1,1]$
		Addition(this["$j2_3[1,1]$"], this["$j2_3[2,1]$"], this["$j2_3[80,1]$"], this["$j2_3[81,1]$"], this["$j2_3[82,1]$"], this["$j2_3[83,1]$"]);
		// $j2_3[84,5]$
		SplitCell(this["$j2_3[84,5]$"]);
		// $j2_3[84,4]$
		SplitCellWithQiZhong(this["$j2_3[84,4]$"], this["$j2_3[84,5]$"]);
		// $j2_3[84,3]$
		SplitCellWithQiZhong(this["$j2_3[84,3]$"], this["$j2_3[84,4]$"]);
		// $j2_3[84,2]$
		SplitCellWithQiZhong(this["$j2_3[84,2]$"], this["$j2_3[84,3]$"]);
		// $j2_3[84,1]$
		SplitCellWithQiZhong(this["$j2_3[84,1]$"], this["$j2_3[84,2]$"]);
		//-----------------------
		// $j2_3[86,5]$
		SplitCellWithMax(this["$j2_3[86,5]$"], this["$j2_3[3,5]$"]);
		// $j2_3[86,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[86,4]$"], this["$j2_3[86,5]$"], this["$j2_3[3,4]$"]);
		// $j2_3[86,4]$
		Adjust(this["$j2_3[86,4]$"], this["$j2_3[3,4]$"], this["$j2_3[86,5]$"], this["$j2_3[3,5]$"], string.Empty);
		// $j2_3[86,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[86,3]$"], this["$j2_3[86,4]$"], this["$j2_3[3,3]$"]);
		// $j2_3[86,3]$
		Adjust(this["$j2_3[86,3]$"], this["$j2_3[3,3]$"], this["$j2_3[86,4]$"], this["$j2_3[3,4]$"], this["$j2_3[86,5]$"]);
		// $j2_3[86,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[86,2]$"], this["$j2_3[86,3]$"], this["$j2_3[3,2]$"]);
		// $j2_3[86,2]$
		Adjust(this["$j2_3[86,2]$"], this["$j2_3[3,2]$"], this["$j2_3[86,3]$"], this["$j2_3[3,3]$"], this["$j2_3[86,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[86,2]$
		AddExecutorsValue("$j2_3[86,2]$", "$j2_3f[83,1]$", executor);
		
		// $j2_3[86,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[86,1]$"], this["$j2_3[86,2]$"], this["$j2_3[3,1]$"]);
		// $j2_3[86,1]$
		Adjust(this["$j2_3[86,1]$"], this["$j2_3[3,1]$"], this["$j2_3[86,2]$"], this["$j2_3[3,2]$"], this["$j2_3[86,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[86,2]$
		RemoveExecutorsValue("$j2_3[86,2]$", "$j2_3f[83,1]$", executor);
		
		// $j2_3[87,5]$
		SplitCellWithMax(this["$j2_3[87,5]$"], this["$j2_3[12,5]$"]);
		// $j2_3[87,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[87,4]$"], this["$j2_3[87,5]$"], this["$j2_3[12,4]$"]);
		// $j2_3[87,4]$
		Adjust(this["$j2_3[87,4]$"], this["$j2_3[12,4]$"], this["$j2_3[87,5]$"], this["$j2_3[12,5]$"], string.Empty);
		// $j2_3[87,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[87,3]$"], this["$j2_3[87,4]$"], this["$j2_3[12,3]$"]);
		// $j2_3[87,3]$
		Adjust(this["$j2_3[87,3]$"], this["$j2_3[12,3]$"], this["$j2_3[87,4]$"], this["$j2_3[12,4]$"], this["$j2_3[87,5]$"]);
		// $j2_3[87,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[87,2]$"], this["$j2_3[87,3]$"], this["$j2_3[12,2]$"]);
		// $j2_3[87,2]$
		Adjust(this["$j2_3[87,2]$"], this["$j2_3[12,2]$"], this["$j2_3[87,3]$"], this["$j2_3[12,3]$"], this["$j2_3[87,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[87,2]$
		AddExecutorsValue("$j2_3[87,2]$", "$j2_3f[84,1]$", executor);
		
		// $j2_3[87,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[87,1]$"], this["$j2_3[87,2]$"], this["$j2_3[12,1]$"]);
		// $j2_3[87,1]$
		Adjust(this["$j2_3[87,1]$"], this["$j2_3[12,1]$"], this["$j2_3[87,2]$"], this["$j2_3[12,2]$"], this["$j2_3[87,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[87,2]$
		RemoveExecutorsValue("$j2_3[87,2]$", "$j2_3f[84,1]$", executor);
		
		// $j2_3[88,5]$
		SplitCellWithMax(this["$j2_3[88,5]$"], this["$j2_3[30,5]$"]);
		// $j2_3[88,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[88,4]$"], this["$j2_3[88,5]$"], this["$j2_3[30,4]$"]);
		// $j2_3[88,4]$
		Adjust(this["$j2_3[88,4]$"], this["$j2_3[30,4]$"], this["$j2_3[88,5]$"], this["$j2_3[30,5]$"], string.Empty);
		// $j2_3[88,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[88,3]$"], this["$j2_3[88,4]$"], this["$j2_3[30,3]$"]);
		// $j2_3[88,3]$
		Adjust(this["$j2_3[88,3]$"], this["$j2_3[30,3]$"], this["$j2_3[88,4]$"], this["$j2_3[30,4]$"], this["$j2_3[88,5]$"]);
		// $j2_3[88,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[88,2]$"], this["$j2_3[88,3]$"], this["$j2_3[30,2]$"]);
		// $j2_3[88,2]$
		Adjust(this["$j2_3[88,2]$"], this["$j2_3[30,2]$"], this["$j2_3[88,3]$"], this["$j2_3[30,3]$"], this["$j2_3[88,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[88,2]$
		AddExecutorsValue("$j2_3[88,2]$", "$j2_3f[85,1]$", executor);
		
		// $j2_3[88,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[88,1]$"], this["$j2_3[88,2]$"], this["$j2_3[30,1]$"]);
		// $j2_3[88,1]$
		Adjust(this["$j2_3[88,1]$"], this["$j2_3[30,1]$"], this["$j2_3[88,2]$"], this["$j2_3[30,2]$"], this["$j2_3[88,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[88,2]$
		RemoveExecutorsValue("$j2_3[88,2]$", "$j2_3f[85,1]$", executor);
		
		// $j2_3[90,5]$
		SplitCellWithMax(this["$j2_3[90,5]$"], this["$j2_3[70,5]$"]);
		// $j2_3[90,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[90,4]$"], this["$j2_3[90,5]$"], this["$j2_3[70,4]$"]);
		// $j2_3[90,4]$
		Adjust(this["$j2_3[90,4]$"], this["$j2_3[70,4]$"], this["$j2_3[90,5]$"], this["$j2_3[70,5]$"], string.Empty);
		// $j2_3[90,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[90,3]$"], this["$j2_3[90,4]$"], this["$j2_3[70,3]$"]);
		// $j2_3[90,3]$
		Adjust(this["$j2_3[90,3]$"], this["$j2_3[70,3]$"], this["$j2_3[90,4]$"], this["$j2_3[70,4]$"], this["$j2_3[90,5]$"]);
		// $j2_3[90,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[90,2]$"], this["$j2_3[90,3]$"], this["$j2_3[70,2]$"]);
		// $j2_3[90,2]$
		Adjust(this["$j2_3[90,2]$"], this["$j2_3[70,2]$"], this["$j2_3[90,3]$"], this["$j2_3[70,3]$"], this["$j2_3[90,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[90,2]$
		AddExecutorsValue("$j2_3[90,2]$", "$j2_3f[87,1]$", executor);
		
		// $j2_3[90,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[90,1]$"], this["$j2_3[90,2]$"], this["$j2_3[70,1]$"]);
		// $j2_3[90,1]$
		Adjust(this["$j2_3[90,1]$"], this["$j2_3[70,1]$"], this["$j2_3[90,2]$"], this["$j2_3[70,2]$"], this["$j2_3[90,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[90,2]$
		RemoveExecutorsValue("$j2_3[90,2]$", "$j2_3f[87,1]$", executor);
		
		// $j2_3[91,5]$
		SplitCellWithMax(this["$j2_3[91,5]$"], this["$j2_3[71,5]$"]);
		// $j2_3[91,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[91,4]$"], this["$j2_3[91,5]$"], this["$j2_3[71,4]$"]);
		// $j2_3[91,4]$
		Adjust(this["$j2_3[91,4]$"], this["$j2_3[71,4]$"], this["$j2_3[91,5]$"], this["$j2_3[71,5]$"], string.Empty);
		// $j2_3[91,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[91,3]$"], this["$j2_3[91,4]$"], this["$j2_3[71,3]$"]);
		// $j2_3[91,3]$
		Adjust(this["$j2_3[91,3]$"], this["$j2_3[71,3]$"], this["$j2_3[91,4]$"], this["$j2_3[71,4]$"], this["$j2_3[91,5]$"]);
		// $j2_3[91,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[91,2]$"], this["$j2_3[91,3]$"], this["$j2_3[71,2]$"]);
		// $j2_3[91,2]$
		Adjust(this["$j2_3[91,2]$"], this["$j2_3[71,2]$"], this["$j2_3[91,3]$"], this["$j2_3[71,3]$"], this["$j2_3[91,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[91,2]$
		AddExecutorsValue("$j2_3[91,2]$", "$j2_3f[88,1]$", executor);
		
		// $j2_3[91,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[91,1]$"], this["$j2_3[91,2]$"], this["$j2_3[71,1]$"]);
		// $j2_3[91,1]$
		Adjust(this["$j2_3[91,1]$"], this["$j2_3[71,1]$"], this["$j2_3[91,2]$"], this["$j2_3[71,2]$"], this["$j2_3[91,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[91,2]$
		RemoveExecutorsValue("$j2_3[91,2]$", "$j2_3f[88,1]$", executor);
		
		// $j2_3[92,5]$
		SplitCellWithMax(this["$j2_3[92,5]$"], this["$j2_3[72,5]$"]);
		// $j2_3[92,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[92,4]$"], this["$j2_3[92,5]$"], this["$j2_3[72,4]$"]);
		// $j2_3[92,4]$
		Adjust(this["$j2_3[92,4]$"], this["$j2_3[72,4]$"], this["$j2_3[92,5]$"], this["$j2_3[72,5]$"], string.Empty);
		// $j2_3[92,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[92,3]$"], this["$j2_3[92,4]$"], this["$j2_3[72,3]$"]);
		// $j2_3[92,3]$
		Adjust(this["$j2_3[92,3]$"], this["$j2_3[72,3]$"], this["$j2_3[92,4]$"], this["$j2_3[72,4]$"], this["$j2_3[92,5]$"]);
		// $j2_3[92,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[92,2]$"], this["$j2_3[92,3]$"], this["$j2_3[72,2]$"]);
		// $j2_3[92,2]$
		Adjust(this["$j2_3[92,2]$"], this["$j2_3[72,2]$"], this["$j2_3[92,3]$"], this["$j2_3[72,3]$"], this["$j2_3[92,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[92,2]$
		AddExecutorsValue("$j2_3[92,2]$", "$j2_3f[89,1]$", executor);
		
		// $j2_3[92,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[92,1]$"], this["$j2_3[92,2]$"], this["$j2_3[72,1]$"]);
		// $j2_3[92,1]$
		Adjust(this["$j2_3[92,1]$"], this["$j2_3[72,1]$"], this["$j2_3[92,2]$"], this["$j2_3[72,2]$"], this["$j2_3[92,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[92,2]$
		RemoveExecutorsValue("$j2_3[92,2]$", "$j2_3f[89,1]$", executor);
		
		// $j2_3[93,5]$
		SplitCellWithMax(this["$j2_3[93,5]$"], this["$j2_3[73,5]$"]);
		// $j2_3[93,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[93,4]$"], this["$j2_3[93,5]$"], this["$j2_3[73,4]$"]);
		// $j2_3[93,4]$
		Adjust(this["$j2_3[93,4]$"], this["$j2_3[73,4]$"], this["$j2_3[93,5]$"], this["$j2_3[73,5]$"], string.Empty);
		// $j2_3[93,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[93,3]$"], this["$j2_3[93,4]$"], this["$j2_3[73,3]$"]);
		// $j2_3[93,3]$
		Adjust(this["$j2_3[93,3]$"], this["$j2_3[73,3]$"], this["$j2_3[93,4]$"], this["$j2_3[73,4]$"], this["$j2_3[93,5]$"]);
		// $j2_3[93,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[93,2]$"], this["$j2_3[93,3]$"], this["$j2_3[73,2]$"]);
		// $j2_3[93,2]$
		Adjust(this["$j2_3[93,2]$"], this["$j2_3[73,2]$"], this["$j2_3[93,3]$"], this["$j2_3[73,3]$"], this["$j2_3[93,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[93,2]$
		AddExecutorsValue("$j2_3[93,2]$", "$j2_3f[90,1]$", executor);
		
		// $j2_3[93,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[93,1]$"], this["$j2_3[93,2]$"], this["$j2_3[73,1]$"]);
		// $j2_3[93,1]$
		Adjust(this["$j2_3[93,1]$"], this["$j2_3[73,1]$"], this["$j2_3[93,2]$"], this["$j2_3[73,2]$"], this["$j2_3[93,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[93,2]$
		RemoveExecutorsValue("$j2_3[93,2]$", "$j2_3f[90,1]$", executor);
		
		// $j2_3[94,5]$
		SplitCellWithMax(this["$j2_3[94,5]$"], this["$j2_3[74,5]$"]);
		// $j2_3[94,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[94,4]$"], this["$j2_3[94,5]$"], this["$j2_3[74,4]$"]);
		// $j2_3[94,4]$
		Adjust(this["$j2_3[94,4]$"], this["$j2_3[74,4]$"], this["$j2_3[94,5]$"], this["$j2_3[74,5]$"], string.Empty);
		// $j2_3[94,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[94,3]$"], this["$j2_3[94,4]$"], this["$j2_3[74,3]$"]);
		// $j2_3[94,3]$
		Adjust(this["$j2_3[94,3]$"], this["$j2_3[74,3]$"], this["$j2_3[94,4]$"], this["$j2_3[74,4]$"], this["$j2_3[94,5]$"]);
		// $j2_3[94,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[94,2]$"], this["$j2_3[94,3]$"], this["$j2_3[74,2]$"]);
		// $j2_3[94,2]$
		Adjust(this["$j2_3[94,2]$"], this["$j2_3[74,2]$"], this["$j2_3[94,3]$"], this["$j2_3[74,3]$"], this["$j2_3[94,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[94,2]$
		AddExecutorsValue("$j2_3[94,2]$", "$j2_3f[91,1]$", executor);
		
		// $j2_3[94,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[94,1]$"], this["$j2_3[94,2]$"], this["$j2_3[74,1]$"]);
		// $j2_3[94,1]$
		Adjust(this["$j2_3[94,1]$"], this["$j2_3[74,1]$"], this["$j2_3[94,2]$"], this["$j2_3[74,2]$"], this["$j2_3[94,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[94,2]$
		RemoveExecutorsValue("$j2_3[94,2]$", "$j2_3f[91,1]$", executor);
		
		// $j2_3[95,5]$
		SplitCellWithMax(this["$j2_3[95,5]$"], this["$j2_3[75,5]$"]);
		// $j2_3[95,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[95,4]$"], this["$j2_3[95,5]$"], this["$j2_3[75,4]$"]);
		// $j2_3[95,4]$
		Adjust(this["$j2_3[95,4]$"], this["$j2_3[75,4]$"], this["$j2_3[95,5]$"], this["$j2_3[75,5]$"], string.Empty);
		// $j2_3[95,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[95,3]$"], this["$j2_3[95,4]$"], this["$j2_3[75,3]$"]);
		// $j2_3[95,3]$
		Adjust(this["$j2_3[95,3]$"], this["$j2_3[75,3]$"], this["$j2_3[95,4]$"], this["$j2_3[75,4]$"], this["$j2_3[95,5]$"]);
		// $j2_3[95,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[95,2]$"], this["$j2_3[95,3]$"], this["$j2_3[75,2]$"]);
		// $j2_3[95,2]$
		Adjust(this["$j2_3[95,2]$"], this["$j2_3[75,2]$"], this["$j2_3[95,3]$"], this["$j2_3[75,3]$"], this["$j2_3[95,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[95,2]$
		AddExecutorsValue("$j2_3[95,2]$", "$j2_3f[92,1]$", executor);
		
		// $j2_3[95,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[95,1]$"], this["$j2_3[95,2]$"], this["$j2_3[75,1]$"]);
		// $j2_3[95,1]$
		Adjust(this["$j2_3[95,1]$"], this["$j2_3[75,1]$"], this["$j2_3[95,2]$"], this["$j2_3[75,2]$"], this["$j2_3[95,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[95,2]$
		RemoveExecutorsValue("$j2_3[95,2]$", "$j2_3f[92,1]$", executor);
		
		// $j2_3[96,5]$
		SplitCellWithMax(this["$j2_3[96,5]$"], this["$j2_3[76,5]$"]);
		// $j2_3[96,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[96,4]$"], this["$j2_3[96,5]$"], this["$j2_3[76,4]$"]);
		// $j2_3[96,4]$
		Adjust(this["$j2_3[96,4]$"], this["$j2_3[76,4]$"], this["$j2_3[96,5]$"], this["$j2_3[76,5]$"], string.Empty);
		// $j2_3[96,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[96,3]$"], this["$j2_3[96,4]$"], this["$j2_3[76,3]$"]);
		// $j2_3[96,3]$
		Adjust(this["$j2_3[96,3]$"], this["$j2_3[76,3]$"], this["$j2_3[96,4]$"], this["$j2_3[76,4]$"], this["$j2_3[96,5]$"]);
		// $j2_3[96,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[96,2]$"], this["$j2_3[96,3]$"], this["$j2_3[76,2]$"]);
		// $j2_3[96,2]$
		Adjust(this["$j2_3[96,2]$"], this["$j2_3[76,2]$"], this["$j2_3[96,3]$"], this["$j2_3[76,3]$"], this["$j2_3[96,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[96,2]$
		AddExecutorsValue("$j2_3[96,2]$", "$j2_3f[93,1]$", executor);
		
		// $j2_3[96,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[96,1]$"], this["$j2_3[96,2]$"], this["$j2_3[76,1]$"]);
		// $j2_3[96,1]$
		Adjust(this["$j2_3[96,1]$"], this["$j2_3[76,1]$"], this["$j2_3[96,2]$"], this["$j2_3[76,2]$"], this["$j2_3[96,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[96,2]$
		RemoveExecutorsValue("$j2_3[96,2]$", "$j2_3f[93,1]$", executor);
		
		// $j2_3[97,5]$
		SplitCellWithMax(this["$j2_3[97,5]$"], this["$j2_3[77,5]$"]);
		// $j2_3[97,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[97,4]$"], this["$j2_3[97,5]$"], this["$j2_3[77,4]$"]);
		// $j2_3[97,4]$
		Adjust(this["$j2_3[97,4]$"], this["$j2_3[77,4]$"], this["$j2_3[97,5]$"], this["$j2_3[77,5]$"], string.Empty);
		// $j2_3[97,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[97,3]$"], this["$j2_3[97,4]$"], this["$j2_3[77,3]$"]);
		// $j2_3[97,3]$
		Adjust(this["$j2_3[97,3]$"], this["$j2_3[77,3]$"], this["$j2_3[97,4]$"], this["$j2_3[77,4]$"], this["$j2_3[97,5]$"]);
		// $j2_3[97,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[97,2]$"], this["$j2_3[97,3]$"], this["$j2_3[77,2]$"]);
		// $j2_3[97,2]$
		Adjust(this["$j2_3[97,2]$"], this["$j2_3[77,2]$"], this["$j2_3[97,3]$"], this["$j2_3[77,3]$"], this["$j2_3[97,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[97,2]$
		AddExecutorsValue("$j2_3[97,2]$", "$j2_3f[94,1]$", executor);
		
		// $j2_3[97,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[97,1]$"], this["$j2_3[97,2]$"], this["$j2_3[77,1]$"]);
		// $j2_3[97,1]$
		Adjust(this["$j2_3[97,1]$"], this["$j2_3[77,1]$"], this["$j2_3[97,2]$"], this["$j2_3[77,2]$"], this["$j2_3[97,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[97,2]$
		RemoveExecutorsValue("$j2_3[97,2]$", "$j2_3f[94,1]$", executor);
		
		// $j2_3[98,5]$
		SplitCellWithMax(this["$j2_3[98,5]$"], this["$j2_3[78,5]$"]);
		// $j2_3[98,4]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[98,4]$"], this["$j2_3[98,5]$"], this["$j2_3[78,4]$"]);
		// $j2_3[98,4]$
		Adjust(this["$j2_3[98,4]$"], this["$j2_3[78,4]$"], this["$j2_3[98,5]$"], this["$j2_3[78,5]$"], string.Empty);
		// $j2_3[98,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[98,3]$"], this["$j2_3[98,4]$"], this["$j2_3[78,3]$"]);
		// $j2_3[98,3]$
		Adjust(this["$j2_3[98,3]$"], this["$j2_3[78,3]$"], this["$j2_3[98,4]$"], this["$j2_3[78,4]$"], this["$j2_3[98,5]$"]);
		// $j2_3[98,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[98,2]$"], this["$j2_3[98,3]$"], this["$j2_3[78,2]$"]);
		// $j2_3[98,2]$
		Adjust(this["$j2_3[98,2]$"], this["$j2_3[78,2]$"], this["$j2_3[98,3]$"], this["$j2_3[78,3]$"], this["$j2_3[98,4]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[98,2]$
		AddExecutorsValue("$j2_3[98,2]$", "$j2_3f[95,1]$", executor);
		
		// $j2_3[98,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[98,1]$"], this["$j2_3[98,2]$"], this["$j2_3[78,1]$"]);
		// $j2_3[98,1]$
		Adjust(this["$j2_3[98,1]$"], this["$j2_3[78,1]$"], this["$j2_3[98,2]$"], this["$j2_3[78,2]$"], this["$j2_3[98,3]$"]);
		//
		// 使用x填充粘贴造价类型变量
		//
		
		// $j2_3[98,2]$
		RemoveExecutorsValue("$j2_3[98,2]$", "$j2_3f[95,1]$", executor);
		
		// $j2_3[89,5]$
		Addition(this["$j2_3[89,5]$"], this["$j2_3[90,5]$"], this["$j2_3[91,5]$"], this["$j2_3[92,5]$"], this["$j2_3[93,5]$"], this["$j2_3[94,5]$"], this["$j2_3[95,5]$"], this["$j2_3[96,5]$"], this["$j2_3[97,5]$"]);
		// $j2_3[89,4]$
		Addition(this["$j2_3[89,4]$"], this["$j2_3[90,4]$"], this["$j2_3[91,4]$"], this["$j2_3[92,4]$"], this["$j2_3[93,4]$"], this["$j2_3[94,4]$"], this["$j2_3[95,4]$"], this["$j2_3[96,4]$"], this["$j2_3[97,4]$"]);
		// $j2_3[89,3]$
		Addition(this["$j2_3[89,3]$"], this["$j2_3[90,3]$"], this["$j2_3[91,3]$"], this["$j2_3[92,3]$"], this["$j2_3[93,3]$"], this["$j2_3[94,3]$"], this["$j2_3[95,3]$"], this["$j2_3[96,3]$"], this["$j2_3[97,3]$"]);
		// $j2_3[89,2]$
		Addition(this["$j2_3[89,2]$"], this["$j2_3[90,2]$"], this["$j2_3[91,2]$"], this["$j2_3[92,2]$"], this["$j2_3[93,2]$"], this["$j2_3[94,2]$"], this["$j2_3[95,2]$"], this["$j2_3[96,2]$"], this["$j2_3[97,2]$"]);
		// $j2_3[89,1]$
		Addition(this["$j2_3[89,1]$"], this["$j2_3[90,1]$"], this["$j2_3[91,1]$"], this["$j2_3[92,1]$"], this["$j2_3[93,1]$"], this["$j2_3[94,1]$"], this["$j2_3[95,1]$"], this["$j2_3[96,1]$"], this["$j2_3[97,1]$"]);
		
		// $j2_3[99,4]$
		SplitCellWithMax(this["$j2_3[99,4]$"], this["$j2_3[79,4]$"]);
		// $j2_3[99,3]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[99,3]$"], this["$j2_3[99,4]$"], this["$j2_3[79,3]$"]);
		// $j2_3[99,3]$
		Adjust(this["$j2_3[99,3]$"], this["$j2_3[79,3]$"], this["$j2_3[99,4]$"], this["$j2_3[79,4]$"], string.Empty);
		// $j2_3[99,2]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[99,2]$"], this["$j2_3[99,3]$"], this["$j2_3[79,2]$"]);
		// $j2_3[99,2]$
		Adjust(this["$j2_3[99,2]$"], this["$j2_3[79,2]$"], this["$j2_3[99,3]$"], this["$j2_3[79,3]$"], this["$j2_3[99,4]$"]);
		// $j2_3[99,1]$
		SpliteCellWithQiZhongAndMax(this["$j2_3[99,1]$"], this["$j2_3[99,2]$"], this["$j2_3[79,1]$"]);
		// $j2_3[99,1]$
		Adjust(this["$j2_3[99,1]$"], this["$j2_3[79,1]$"], this["$j2_3[99,2]$"], this["$j2_3[79,2]$"], this["$j2_3[99,3]$"]);
		// $j2_3[85,5]$
		Addition(this["$j2_3[85,5]$"], this["$j2_3[86,5]$"], this["$j2_3[87,5]$"], this["$j2_3[88,5]$"], this["$j2_3[89,5]$"]);
		// $j2_3[85,4]$
		Addition(this["$j2_3[85,4]$"], this["$j2_3[86,4]$"], this["$j2_3[87,4]$"], this["$j2_3[88,4]$"], this["$j2_3[89,4]$"], this["$j2_3[99,4]$"]);
		// $j2_3[85,3]$
		Addition(this["$j2_3[85,3]$"], this["$j2_3[86,3]$"], this["$j2_3[87,3]$"], this["$j2_3[88,3]$"], this["$j2_3[89,3]$"], this["$j2_3[99,3]$"]);
		// $j2_3[85,2]$
		Addition(this["$j2_3[85,2]$"], this["$j2_3[86,2]$"], this["$j2_3[87,2]$"], this["$j2_3[88,2]$"], this["$j2_3[89,2]$"], this["$j2_3[99,2]$"]);
		// $j2_3[85,1]$
		Addition(this["$j2_3[85,1]$"], this["$j2_3[86,1]$"], this["$j2_3[87,1]$"], this["$j2_3[88,1]$"], this["$j2_3[89,1]$"], this["$j2_3[99,1]$"]);
	}

}
}
