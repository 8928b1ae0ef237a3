/*
 * Fills the computed cells of table j2_3f through a fixed series of inherited calls. SplitCell and
 * SplitBothCellAndQiZhong seed a row's rightmost column, SplitCellWithQiZhong and
 * SplitCellWithQiZhongAndChildren derive each lower column from its right-hand neighbour, and
 * Addition writes group totals. Then the Max and Adjust calls split rows 83 to 96 against those
 * totals. Values pass between steps through table cells, named by string keys through the class
 * indexer, while Setting.XXLBDM and two extend flags decide how rows 20 to 24 are split. The
 * groups run in order: 3 to 11, 20 to 24, 12 to 29, 30 to 68, 69 to 78, 79, rows 2, 80 and 1, row
 * 81, then 82 to 96; later groups read totals that earlier ones finished.
 */
using IxvoLia.JTableLibUnity.Model;
using IxvoLia.Unity;
using IxvoLia.JTableLibUnity;

namespace Beldevo.JTableLibCollection
{
    /// <summary>
    /// Split executor for table j2_3f. The cell keys have the form "$j2_3f[row,column]$", and the
    /// indexer maps them to cell references.
    /// </summary>
    public class JTableZXXCFAutoExecutorJ2_3f : JTableZXXCFAutoExecutor
    {
        /// <summary>
        /// Rebuilds the table from column 4 leftward. Column 4 is split directly from the source.
        /// Each of columns 3, 2 and 1 is then split against the column to its right, so every block
        /// below must finish its column before the next column reads it.
        /// </summary>
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            #region 拆分食费相关指标
            // Rows 4 to 9 are seeded in column 4 with the one-argument SplitCell, with no
            // breakdown cell or extra values. At each lower column they use only the two-argument
            // SplitCellWithQiZhong, so these six rows are the simplest chains in the group.
            SplitCell(this["$j2_3f[4,4]$"]);
            SplitCell(this["$j2_3f[5,4]$"]);
            SplitCell(this["$j2_3f[6,4]$"]);
            SplitCell(this["$j2_3f[7,4]$"]);
            SplitCell(this["$j2_3f[8,4]$"]);
            SplitCell(this["$j2_3f[9,4]$"]);
            // Row 11 is the only row in this group split with the flag set and three WPJZGS
            // entries. The same three indices are passed at every column level below, so a change
            // to one must be made at all four.
            SplitCell(this["$j2_3f[11,4]$"], true, WPJZGS[411], WPJZGS[413], WPJZGS[61]);
            // Row 10 is split together with its child row 11. Row 11 must already have its
            // column-4 value from the line above, or the parent would be split against an empty
            // child.
            SplitBothCellAndQiZhong(this["$j2_3f[10,4]$"], this["$j2_3f[11,4]$"]);
            // Row 3 is the sum of rows 4 to 10. Row 11 is left out because it is counted inside
            // row 10, so adding it here would count it twice.
            Addition(this["$j2_3f[3,4]$"], this["$j2_3f[4,4]$"], this["$j2_3f[5,4]$"], this["$j2_3f[6,4]$"], this["$j2_3f[7,4]$"], this["$j2_3f[8,4]$"], this["$j2_3f[9,4]$"], this["$j2_3f[10,4]$"]);

            // Column 3 of each row is split using column 4 of the same row as its breakdown.
            // Moving these calls above the column-4 block would make them read cells that have not
            // been filled yet.
            SplitCellWithQiZhong(this["$j2_3f[4,3]$"], this["$j2_3f[4,4]$"]);
            // Each call passes the same row at both positions and moves one column left, e.g. row
            // 5 column 3 is split against row 5 column 4. Rows do not read one another at this
            // level. Only rows 10 and 11 are linked, through the children call.
            SplitCellWithQiZhong(this["$j2_3f[5,3]$"], this["$j2_3f[5,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[6,3]$"], this["$j2_3f[6,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[7,3]$"], this["$j2_3f[7,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[8,3]$"], this["$j2_3f[8,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[9,3]$"], this["$j2_3f[9,4]$"]);
            // Row 11 in column 3 takes the three WPJZGS entries before the cell it is split
            // against. In every SplitCellWithQiZhong call in this method the right-hand cell comes
            // last, after any extra values, so any inserted value must leave that cell at the end.
            SplitCellWithQiZhong(this["$j2_3f[11,3]$"], WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3f[11,4]$"]);
            // The children array holds the column-3 value of row 11, split on the line above. The
            // remaining arguments give the column-4 values of the parent and the child to split
            // against.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[10,3]$"], new string[] { this["$j2_3f[11,3]$"] }, this["$j2_3f[10,4]$"], this["$j2_3f[11,4]$"]);
            // Row 3 is rebuilt for column 3 only after every child row in that column is final.
            // The same ordering applies to columns 2 and 1.
            Addition(this["$j2_3f[3,3]$"], this["$j2_3f[4,3]$"], this["$j2_3f[5,3]$"], this["$j2_3f[6,3]$"], this["$j2_3f[7,3]$"], this["$j2_3f[8,3]$"], this["$j2_3f[9,3]$"], this["$j2_3f[10,3]$"]);

            // Column 2 repeats the column-3 block one step further left. Each row now reads its
            // column-3 value, which was itself derived from column 4. A change to any column-4
            // seed above therefore reaches column 2 through two calls and column 1 through three.
            SplitCellWithQiZhong(this["$j2_3f[4,2]$"], this["$j2_3f[4,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[5,2]$"], this["$j2_3f[5,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[6,2]$"], this["$j2_3f[6,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[7,2]$"], this["$j2_3f[7,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[8,2]$"], this["$j2_3f[8,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[9,2]$"], this["$j2_3f[9,3]$"]);
            // Row 11 in column 2 keeps WPJZGS[411], WPJZGS[413] and WPJZGS[61] in the same order
            // as at columns 4 and 3. Each level therefore receives the same values in the same
            // argument slots.
            SplitCellWithQiZhong(this["$j2_3f[11,2]$"], WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3f[11,3]$"]);
            // The children array holds row 11 column 2 from the call above. The trailing cells are
            // rows 10 and 11 in column 3, both final since the column-3 block, with the parent
            // listed first and then the child.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[10,2]$"], new string[] { this["$j2_3f[11,2]$"] }, this["$j2_3f[10,3]$"], this["$j2_3f[11,3]$"]);
            // Example: if rows 4 to 10 in column 2 come out as 5, 0, 3, 2, 0, 0 and 10, row 3
            // column 2 becomes 20. Row 11 adds nothing here, even when it holds part of that 10.
            Addition(this["$j2_3f[3,2]$"], this["$j2_3f[4,2]$"], this["$j2_3f[5,2]$"], this["$j2_3f[6,2]$"], this["$j2_3f[7,2]$"], this["$j2_3f[8,2]$"], this["$j2_3f[9,2]$"], this["$j2_3f[10,2]$"]);

            // Column 1 is the last level of the chain and reads column 2. Its results feed row 3
            // column 1 through the Addition below. Row 2 column 1 and the bound for row 83 column
            // 1 both read that total later in the method.
            SplitCellWithQiZhong(this["$j2_3f[4,1]$"], this["$j2_3f[4,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[5,1]$"], this["$j2_3f[5,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[6,1]$"], this["$j2_3f[6,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[7,1]$"], this["$j2_3f[7,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[8,1]$"], this["$j2_3f[8,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[9,1]$"], this["$j2_3f[9,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[11,1]$"], WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3f[11,2]$"]);
            // Row 10 column 1 is split with its child's column-1 value and with the column-2
            // values of both rows. After this call, rows 10 and 11 are final in all four columns.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[10,1]$"], new string[] { this["$j2_3f[11,1]$"] }, this["$j2_3f[10,2]$"], this["$j2_3f[11,2]$"]);
            // Row 3 column 1 is the last total of this group. Example: rows 4 to 10 at 1, 1, 1, 1,
            // 1, 1 and 4 give 10, whatever value row 11 holds.
            Addition(this["$j2_3f[3,1]$"], this["$j2_3f[4,1]$"], this["$j2_3f[5,1]$"], this["$j2_3f[6,1]$"], this["$j2_3f[7,1]$"], this["$j2_3f[8,1]$"], this["$j2_3f[9,1]$"], this["$j2_3f[10,1]$"]);
            #endregion
            #region 拆分高中数据
            // Rows 20 to 24 are split here only for the three categories listed. For any other
            // category this block does nothing, and those rows keep whatever values they already
            // hold when row 12 is summed below.
            switch (Setting.XXLBDM)
            {
                // The empty GaoZhong label falls through to GaoZhongHuanBi, so both categories run
                // one shared block. C# allows this because that label has no statements. The enum
                // members are cast to short for comparison with Setting.XXLBDM.
                case (short)XXLBDM.GaoZhong:
                case (short)XXLBDM.GaoZhongHuanBi:
                    {
                        // Both flags are read once, so all four columns of rows 23 and 24 follow
                        // the same branch. Reading the properties separately at each column could
                        // split the columns inconsistently if their values differed.
                        bool HasHuoShiBuZhu = ExtendGaoZhongHasHuoShiBuZhu;
                        bool HasMianFeiJiaoKeShu = ExtendGaoZhongHasMianFeiJiaoKeShu;
                        // Rows 21 and 22 are seeded the same way whatever the flags hold. Only
                        // rows 23 and 24 depend on the two values read above.
                        SplitCell(this["$j2_3f[21,4]$"]);
                        SplitCell(this["$j2_3f[22,4]$"]);
                        // With HasHuoShiBuZhu true, row 23 uses the plain one-argument SplitCell.
                        // With it false, row 23 is split with the flag argument true and the
                        // values 0, NPJXSS[413] and NPJXSS[61]. That is the same call shape as the
                        // row 11 seed, which passes WPJZGS entries in those slots.
                        if (HasHuoShiBuZhu)
                            SplitCell(this["$j2_3f[23,4]$"]);
                        else
                            SplitCell(this["$j2_3f[23,4]$"], true, 0, NPJXSS[413], NPJXSS[61]);
                        // Row 24 makes the same two-way choice on HasMianFeiJiaoKeShu. The two
                        // flags are tested separately, so all four mixes can occur. For example,
                        // HasHuoShiBuZhu true with HasMianFeiJiaoKeShu false splits row 23 plainly
                        // and row 24 with the NPJXSS values.
                        if (HasMianFeiJiaoKeShu)
                            SplitCell(this["$j2_3f[24,4]$"]);
                        else
                            SplitCell(this["$j2_3f[24,4]$"], true, 0, NPJXSS[413], NPJXSS[61]);
                        // Row 20 is split only after its four children have their column-4 values.
                        // Its children are passed as breakdown cells and are not summed.
                        SplitCellWithQiZhong(this["$j2_3f[20,4]$"], this["$j2_3f[21,4]$"], this["$j2_3f[22,4]$"], this["$j2_3f[23,4]$"], this["$j2_3f[24,4]$"]);
                        // Rows 21 and 22 in column 3 always read column 4 directly, with no extra
                        // values, whatever the flags hold.
                        SplitCellWithQiZhong(this["$j2_3f[21,3]$"], this["$j2_3f[21,4]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[22,3]$"], this["$j2_3f[22,4]$"]);
                        // The column-3 choice for row 23 matches the column-4 choice because both
                        // test the same local HasHuoShiBuZhu. In the false case, the values 0,
                        // NPJXSS[413] and NPJXSS[61] therefore appear at every column level of row
                        // 23, ahead of the right-hand cell.
                        if (HasHuoShiBuZhu)
                            SplitCellWithQiZhong(this["$j2_3f[23,3]$"], this["$j2_3f[23,4]$"]);
                        else
                            SplitCellWithQiZhong(this["$j2_3f[23,3]$"], 0, NPJXSS[413], NPJXSS[61], this["$j2_3f[23,4]$"]);
                        // Row 24 in column 3 again follows HasMianFeiJiaoKeShu, so its treatment
                        // stays the same as in column 4.
                        if (HasMianFeiJiaoKeShu)
                            SplitCellWithQiZhong(this["$j2_3f[24,3]$"], this["$j2_3f[24,4]$"]);
                        else
                            SplitCellWithQiZhong(this["$j2_3f[24,3]$"], 0, NPJXSS[413], NPJXSS[61], this["$j2_3f[24,4]$"]);
                        // The children array lists the column-3 cells of rows 21 to 24 split just
                        // above. The remaining arguments are the column-4 values of the parent and
                        // each child.
                        SplitCellWithQiZhongAndChildren(this["$j2_3f[20,3]$"], new string[] { this["$j2_3f[21,3]$"], this["$j2_3f[22,3]$"], this["$j2_3f[23,3]$"], this["$j2_3f[24,3]$"] }, this["$j2_3f[20,4]$"], this["$j2_3f[21,4]$"], this["$j2_3f[22,4]$"], this["$j2_3f[23,4]$"], this["$j2_3f[24,4]$"]);
                        // Column 2 of rows 21 to 24 reads column 3 and repeats the same flag
                        // tests. Row 20 column 2 waits until all four children are done.
                        SplitCellWithQiZhong(this["$j2_3f[21,2]$"], this["$j2_3f[21,3]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[22,2]$"], this["$j2_3f[22,3]$"]);
                        if (HasHuoShiBuZhu)
                            SplitCellWithQiZhong(this["$j2_3f[23,2]$"], this["$j2_3f[23,3]$"]);
                        else
                            SplitCellWithQiZhong(this["$j2_3f[23,2]$"], 0, NPJXSS[413], NPJXSS[61], this["$j2_3f[23,3]$"]);
                        if (HasMianFeiJiaoKeShu)
                            SplitCellWithQiZhong(this["$j2_3f[24,2]$"], this["$j2_3f[24,3]$"]);
                        else
                            SplitCellWithQiZhong(this["$j2_3f[24,2]$"], 0, NPJXSS[413], NPJXSS[61], this["$j2_3f[24,3]$"]);
                        // The children array lists rows 21 to 24 in column 2. The trailing cells
                        // list row 20 and then rows 21 to 24 in column 3, in the same row order. A
                        // new child of row 20 would have to be added to both lists, in the same
                        // position, at each of the three levels.
                        SplitCellWithQiZhongAndChildren(this["$j2_3f[20,2]$"], new string[] { this["$j2_3f[21,2]$"], this["$j2_3f[22,2]$"], this["$j2_3f[23,2]$"], this["$j2_3f[24,2]$"] }, this["$j2_3f[20,3]$"], this["$j2_3f[21,3]$"], this["$j2_3f[22,3]$"], this["$j2_3f[23,3]$"], this["$j2_3f[24,3]$"]);
                        // Column 1 is the last level for rows 21 to 24 and reads column 2. Rows 23
                        // and 24 test the flags one final time.
                        SplitCellWithQiZhong(this["$j2_3f[21,1]$"], this["$j2_3f[21,2]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[22,1]$"], this["$j2_3f[22,2]$"]);
                        if (HasHuoShiBuZhu)
                            SplitCellWithQiZhong(this["$j2_3f[23,1]$"], this["$j2_3f[23,2]$"]);
                        else
                            SplitCellWithQiZhong(this["$j2_3f[23,1]$"], 0, NPJXSS[413], NPJXSS[61], this["$j2_3f[23,2]$"]);
                        if (HasMianFeiJiaoKeShu)
                            SplitCellWithQiZhong(this["$j2_3f[24,1]$"], this["$j2_3f[24,2]$"]);
                        else
                            SplitCellWithQiZhong(this["$j2_3f[24,1]$"], 0, NPJXSS[413], NPJXSS[61], this["$j2_3f[24,2]$"]);
                        // After this call, rows 20 to 24 are final in every column for the two
                        // high-school categories. The row 12 totals below rely on this through row
                        // 20.
                        SplitCellWithQiZhongAndChildren(this["$j2_3f[20,1]$"], new string[] { this["$j2_3f[21,1]$"], this["$j2_3f[22,1]$"], this["$j2_3f[23,1]$"], this["$j2_3f[24,1]$"] }, this["$j2_3f[20,2]$"], this["$j2_3f[21,2]$"], this["$j2_3f[22,2]$"], this["$j2_3f[23,2]$"], this["$j2_3f[24,2]$"]);
                        // Ends the high-school branch. It must not fall into the next case, which
                        // splits the same rows by a different rule.
                        break;
                    }
                case (short)XXLBDM.CHUZHONG:
                    {
                        // For this category rows 20 to 24 are split in one call with no flags or
                        // NPJXSS values. This differs from the high-school branch, which splits
                        // each child first.
                        SplitBothCellAndQiZhong(this["$j2_3f[20,4]$"], this["$j2_3f[21,4]$"], this["$j2_3f[22,4]$"], this["$j2_3f[23,4]$"], this["$j2_3f[24,4]$"]);
                        // From column 3 leftward, this branch uses the same child-then-parent
                        // order as the high-school branch. Rows 23 and 24 always get the plain
                        // two-argument call, since no flag is read here.
                        SplitCellWithQiZhong(this["$j2_3f[21,3]$"], this["$j2_3f[21,4]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[22,3]$"], this["$j2_3f[22,4]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[23,3]$"], this["$j2_3f[23,4]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[24,3]$"], this["$j2_3f[24,4]$"]);
                        // This parent call has the same arguments as the column-3 parent call in
                        // the high-school branch. The children array is built separately in each
                        // branch, so a change to row 20's children must be made in both.
                        SplitCellWithQiZhongAndChildren(this["$j2_3f[20,3]$"], new string[] { this["$j2_3f[21,3]$"], this["$j2_3f[22,3]$"], this["$j2_3f[23,3]$"], this["$j2_3f[24,3]$"] }, this["$j2_3f[20,4]$"], this["$j2_3f[21,4]$"], this["$j2_3f[22,4]$"], this["$j2_3f[23,4]$"], this["$j2_3f[24,4]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[21,2]$"], this["$j2_3f[21,3]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[22,2]$"], this["$j2_3f[22,3]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[23,2]$"], this["$j2_3f[23,3]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[24,2]$"], this["$j2_3f[24,3]$"]);
                        // Parent row 20 in column 2 takes its children from the four column-2
                        // calls just above and its trailing cells from column 3.
                        SplitCellWithQiZhongAndChildren(this["$j2_3f[20,2]$"], new string[] { this["$j2_3f[21,2]$"], this["$j2_3f[22,2]$"], this["$j2_3f[23,2]$"], this["$j2_3f[24,2]$"] }, this["$j2_3f[20,3]$"], this["$j2_3f[21,3]$"], this["$j2_3f[22,3]$"], this["$j2_3f[23,3]$"], this["$j2_3f[24,3]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[21,1]$"], this["$j2_3f[21,2]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[22,1]$"], this["$j2_3f[22,2]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[23,1]$"], this["$j2_3f[23,2]$"]);
                        SplitCellWithQiZhong(this["$j2_3f[24,1]$"], this["$j2_3f[24,2]$"]);
                        // After this call, rows 20 to 24 are final for CHUZHONG in every column,
                        // the same state the high-school branch reaches.
                        SplitCellWithQiZhongAndChildren(this["$j2_3f[20,1]$"], new string[] { this["$j2_3f[21,1]$"], this["$j2_3f[22,1]$"], this["$j2_3f[23,1]$"], this["$j2_3f[24,1]$"] }, this["$j2_3f[20,2]$"], this["$j2_3f[21,2]$"], this["$j2_3f[22,2]$"], this["$j2_3f[23,2]$"], this["$j2_3f[24,2]$"]);
                        break;
                    }
            }
            #endregion

            #region 拆分公用项目及高中独有的生活费

            #region 拆分公共项目
            // Rows 13 to 19 and 25 to 29 are seeded in column 4 for every category, outside the
            // switch. Row 12 itself is not seeded; its column-4 value comes only from the Addition
            // after these twelve calls.
            SplitCell(this["$j2_3f[13,4]$"]);
            SplitCell(this["$j2_3f[14,4]$"]);
            SplitCell(this["$j2_3f[15,4]$"]);
            SplitCell(this["$j2_3f[16,4]$"]);
            SplitCell(this["$j2_3f[17,4]$"]);
            SplitCell(this["$j2_3f[18,4]$"]);
            SplitCell(this["$j2_3f[19,4]$"]);
            // The row numbers jump from 19 to 25 because rows 20 to 24 were seeded in the switch
            // above.
            SplitCell(this["$j2_3f[25,4]$"]);
            SplitCell(this["$j2_3f[26,4]$"]);
            SplitCell(this["$j2_3f[27,4]$"]);
            SplitCell(this["$j2_3f[28,4]$"]);
            SplitCell(this["$j2_3f[29,4]$"]);
            // Row 12 sums rows 13 to 19, row 20 and rows 25 to 29. Rows 21 to 24 are excluded
            // because they are already inside row 20.
            Addition(this["$j2_3f[12,4]$"], this["$j2_3f[13,4]$"], this["$j2_3f[14,4]$"], this["$j2_3f[15,4]$"], this["$j2_3f[16,4]$"], this["$j2_3f[17,4]$"], this["$j2_3f[18,4]$"], this["$j2_3f[19,4]$"], this["$j2_3f[20,4]$"], this["$j2_3f[25,4]$"], this["$j2_3f[26,4]$"], this["$j2_3f[27,4]$"], this["$j2_3f[28,4]$"], this["$j2_3f[29,4]$"]);

            // Column 3 of the twelve common rows reads column 4 row by row. Row 12 column 3 is not
            // split; the Addition that closes this block is its only source.
            SplitCellWithQiZhong(this["$j2_3f[13,3]$"], this["$j2_3f[13,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[14,3]$"], this["$j2_3f[14,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[15,3]$"], this["$j2_3f[15,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[16,3]$"], this["$j2_3f[16,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[17,3]$"], this["$j2_3f[17,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[18,3]$"], this["$j2_3f[18,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[19,3]$"], this["$j2_3f[19,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[25,3]$"], this["$j2_3f[25,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[26,3]$"], this["$j2_3f[26,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[27,3]$"], this["$j2_3f[27,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[28,3]$"], this["$j2_3f[28,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[29,3]$"], this["$j2_3f[29,4]$"]);
            // Row 12 column 3 adds thirteen cells: rows 13 to 19, row 20 and rows 25 to 29.
            // Example: seven rows at 1, row 20 at 10 and five rows at 2 give 7 + 10 + 10 = 27.
            Addition(this["$j2_3f[12,3]$"], this["$j2_3f[13,3]$"], this["$j2_3f[14,3]$"], this["$j2_3f[15,3]$"], this["$j2_3f[16,3]$"], this["$j2_3f[17,3]$"], this["$j2_3f[18,3]$"], this["$j2_3f[19,3]$"], this["$j2_3f[20,3]$"], this["$j2_3f[25,3]$"], this["$j2_3f[26,3]$"], this["$j2_3f[27,3]$"], this["$j2_3f[28,3]$"], this["$j2_3f[29,3]$"]);

            // In columns 2 and 1 row 12 is also split against the column to its right before its
            // children. The Addition at the end of the block then overwrites it with the sum of
            // its children.
            SplitCellWithQiZhong(this["$j2_3f[12,2]$"], this["$j2_3f[12,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[13,2]$"], this["$j2_3f[13,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[14,2]$"], this["$j2_3f[14,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[15,2]$"], this["$j2_3f[15,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[16,2]$"], this["$j2_3f[16,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[17,2]$"], this["$j2_3f[17,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[18,2]$"], this["$j2_3f[18,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[19,2]$"], this["$j2_3f[19,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[25,2]$"], this["$j2_3f[25,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[26,2]$"], this["$j2_3f[26,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[27,2]$"], this["$j2_3f[27,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[28,2]$"], this["$j2_3f[28,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[29,2]$"], this["$j2_3f[29,3]$"]);
            // The thirteen addends are the same in all four row-12 Additions. A row that joins
            // this group must be added to each of them.
            Addition(this["$j2_3f[12,2]$"], this["$j2_3f[13,2]$"], this["$j2_3f[14,2]$"], this["$j2_3f[15,2]$"], this["$j2_3f[16,2]$"], this["$j2_3f[17,2]$"], this["$j2_3f[18,2]$"], this["$j2_3f[19,2]$"], this["$j2_3f[20,2]$"], this["$j2_3f[25,2]$"], this["$j2_3f[26,2]$"], this["$j2_3f[27,2]$"], this["$j2_3f[28,2]$"], this["$j2_3f[29,2]$"]);

            // Row 12 column 1 reads row 12 column 2 after the Addition just above has run. It is
            // therefore split against the summed column-2 value, not the value from the split at
            // the start of the column-2 block.
            SplitCellWithQiZhong(this["$j2_3f[12,1]$"], this["$j2_3f[12,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[13,1]$"], this["$j2_3f[13,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[14,1]$"], this["$j2_3f[14,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[15,1]$"], this["$j2_3f[15,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[16,1]$"], this["$j2_3f[16,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[17,1]$"], this["$j2_3f[17,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[18,1]$"], this["$j2_3f[18,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[19,1]$"], this["$j2_3f[19,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[25,1]$"], this["$j2_3f[25,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[26,1]$"], this["$j2_3f[26,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[27,1]$"], this["$j2_3f[27,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[28,1]$"], this["$j2_3f[28,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[29,1]$"], this["$j2_3f[29,2]$"]);
            // Row 12 column 1 ends as the sum of its thirteen addends in column 1. Row 2 column 1
            // and the row 84 bound read this value later.
            Addition(this["$j2_3f[12,1]$"], this["$j2_3f[13,1]$"], this["$j2_3f[14,1]$"], this["$j2_3f[15,1]$"], this["$j2_3f[16,1]$"], this["$j2_3f[17,1]$"], this["$j2_3f[18,1]$"], this["$j2_3f[19,1]$"], this["$j2_3f[20,1]$"], this["$j2_3f[25,1]$"], this["$j2_3f[26,1]$"], this["$j2_3f[27,1]$"], this["$j2_3f[28,1]$"], this["$j2_3f[29,1]$"]);
            #endregion

            // Rows 30 to 37 are seeded individually in column 4. Row 30 is seeded here too, even
            // though the Addition that closes this block targets the same cell.
            SplitCell(this["$j2_3f[30,4]$"]);
            SplitCell(this["$j2_3f[31,4]$"]);
            SplitCell(this["$j2_3f[32,4]$"]);
            SplitCell(this["$j2_3f[33,4]$"]);
            SplitCell(this["$j2_3f[34,4]$"]);
            SplitCell(this["$j2_3f[35,4]$"]);
            SplitCell(this["$j2_3f[36,4]$"]);
            SplitCell(this["$j2_3f[37,4]$"]);
            // Rows 38, 40, 45, 53, 62 and 65 are parents split together with the child rows passed
            // after them. Only the parents enter the row 30 total below.
            SplitBothCellAndQiZhong(this["$j2_3f[38,4]$"], this["$j2_3f[39,4]$"]);
            // Row 40 takes children 41 to 43, row 45 takes 46 and 47, row 53 takes 54 and 55, row
            // 62 takes 63, and row 65 takes 66 to 68. The same groupings reappear in the children
            // arrays at columns 3, 2 and 1 and must be kept identical there.
            SplitBothCellAndQiZhong(this["$j2_3f[40,4]$"], this["$j2_3f[41,4]$"], this["$j2_3f[42,4]$"], this["$j2_3f[43,4]$"]);
            // Row 44 sits between parents 40 and 45 and is a plain row with no children.
            SplitCell(this["$j2_3f[44,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[45,4]$"], this["$j2_3f[46,4]$"], this["$j2_3f[47,4]$"]);
            // Rows 48 to 52 are plain rows; the next parent, row 53, follows them.
            SplitCell(this["$j2_3f[48,4]$"]);
            SplitCell(this["$j2_3f[49,4]$"]);
            SplitCell(this["$j2_3f[50,4]$"]);
            SplitCell(this["$j2_3f[51,4]$"]);
            SplitCell(this["$j2_3f[52,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[53,4]$"], this["$j2_3f[54,4]$"], this["$j2_3f[55,4]$"]);
            SplitCell(this["$j2_3f[56,4]$"]);
            SplitCell(this["$j2_3f[57,4]$"]);
            SplitCell(this["$j2_3f[58,4]$"]);
            SplitCell(this["$j2_3f[59,4]$"]);
            SplitCell(this["$j2_3f[60,4]$"]);
            SplitCell(this["$j2_3f[61,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[62,4]$"], this["$j2_3f[63,4]$"]);
            SplitCell(this["$j2_3f[64,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[65,4]$"], this["$j2_3f[66,4]$"], this["$j2_3f[67,4]$"], this["$j2_3f[68,4]$"]);
            // Row 30 sums the standalone rows and the parent rows only. Child rows 39, 41 to 43,
            // 46, 47, 54, 55, 63 and 66 to 68 are left out so that no amount is counted twice.
            Addition(this["$j2_3f[30,4]$"], this["$j2_3f[31,4]$"], this["$j2_3f[32,4]$"], this["$j2_3f[33,4]$"], this["$j2_3f[34,4]$"], this["$j2_3f[35,4]$"], this["$j2_3f[36,4]$"], this["$j2_3f[37,4]$"], this["$j2_3f[38,4]$"], this["$j2_3f[40,4]$"], this["$j2_3f[44,4]$"], this["$j2_3f[45,4]$"], this["$j2_3f[48,4]$"], this["$j2_3f[49,4]$"], this["$j2_3f[50,4]$"], this["$j2_3f[51,4]$"], this["$j2_3f[52,4]$"], this["$j2_3f[53,4]$"], this["$j2_3f[56,4]$"], this["$j2_3f[57,4]$"], this["$j2_3f[58,4]$"], this["$j2_3f[59,4]$"], this["$j2_3f[60,4]$"], this["$j2_3f[61,4]$"], this["$j2_3f[62,4]$"], this["$j2_3f[64,4]$"], this["$j2_3f[65,4]$"]);

            // Row 30 column 3 is split against row 30 column 4 before any other row of the group.
            // The Addition at the end of this block then targets the same cell, and the same
            // happens in columns 2 and 1.
            SplitCellWithQiZhong(this["$j2_3f[30,3]$"], this["$j2_3f[30,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[31,3]$"], this["$j2_3f[31,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[32,3]$"], this["$j2_3f[32,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[33,3]$"], this["$j2_3f[33,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[34,3]$"], this["$j2_3f[34,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[35,3]$"], this["$j2_3f[35,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[36,3]$"], this["$j2_3f[36,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[37,3]$"], this["$j2_3f[37,4]$"]);
            // A child row is split in each column before its parent, because the parent call
            // receives the already-split child in its children array.
            SplitCellWithQiZhong(this["$j2_3f[39,3]$"], this["$j2_3f[39,4]$"]);
            // Row 38 in column 3 gets row 39 column 3, split just above, in its children array. It
            // then gets rows 38 and 39 in column 4 as trailing cells, parent first.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[38,3]$"], new string[] { this["$j2_3f[39,3]$"] }, this["$j2_3f[38,4]$"], this["$j2_3f[39,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[41,3]$"], this["$j2_3f[41,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[42,3]$"], this["$j2_3f[42,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[43,3]$"], this["$j2_3f[43,4]$"]);
            // Row 40 lists its three children in the order 41, 42, 43. Its trailing column-4 cells
            // follow the same order after the parent.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[40,3]$"], new string[] { this["$j2_3f[41,3]$"], this["$j2_3f[42,3]$"], this["$j2_3f[43,3]$"] }, this["$j2_3f[40,4]$"], this["$j2_3f[41,4]$"], this["$j2_3f[42,4]$"], this["$j2_3f[43,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[44,3]$"], this["$j2_3f[44,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[46,3]$"], this["$j2_3f[46,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[47,3]$"], this["$j2_3f[47,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[45,3]$"], new string[] { this["$j2_3f[46,3]$"], this["$j2_3f[47,3]$"] }, this["$j2_3f[45,4]$"], this["$j2_3f[46,4]$"], this["$j2_3f[47,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[48,3]$"], this["$j2_3f[48,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[49,3]$"], this["$j2_3f[49,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[50,3]$"], this["$j2_3f[50,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[51,3]$"], this["$j2_3f[51,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[52,3]$"], this["$j2_3f[52,4]$"]);
            // Rows 54 and 55 are split after row 52 but before their parent 53. The calls rely on
            // each child coming before its own parent within the column.
            SplitCellWithQiZhong(this["$j2_3f[54,3]$"], this["$j2_3f[54,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[55,3]$"], this["$j2_3f[55,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[53,3]$"], new string[] { this["$j2_3f[54,3]$"], this["$j2_3f[55,3]$"] }, this["$j2_3f[53,4]$"], this["$j2_3f[54,4]$"], this["$j2_3f[55,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[56,3]$"], this["$j2_3f[56,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[57,3]$"], this["$j2_3f[57,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[58,3]$"], this["$j2_3f[58,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[59,3]$"], this["$j2_3f[59,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[60,3]$"], this["$j2_3f[60,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[61,3]$"], this["$j2_3f[61,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[63,3]$"], this["$j2_3f[63,4]$"]);
            // Row 62 has a single child, row 63, and is handled like row 38 with row 39.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[62,3]$"], new string[] { this["$j2_3f[63,3]$"] }, this["$j2_3f[62,4]$"], this["$j2_3f[63,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[64,3]$"], this["$j2_3f[64,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[66,3]$"], this["$j2_3f[66,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[67,3]$"], this["$j2_3f[67,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[68,3]$"], this["$j2_3f[68,4]$"]);
            // Row 65 is the last parent in the group; its three children, 66 to 68, are split just
            // above it.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[65,3]$"], new string[] { this["$j2_3f[66,3]$"], this["$j2_3f[67,3]$"], this["$j2_3f[68,3]$"] }, this["$j2_3f[65,4]$"], this["$j2_3f[66,4]$"], this["$j2_3f[67,4]$"], this["$j2_3f[68,4]$"]);
            // Row 30 column 3 adds 26 cells: rows 31 to 37 (7), parents 38, 40, 45, 53, 62 and 65
            // (6), and plain rows 44, 48 to 52, 56 to 61 and 64 (13). The 12 child rows stay out,
            // as in column 4.
            Addition(this["$j2_3f[30,3]$"], this["$j2_3f[31,3]$"], this["$j2_3f[32,3]$"], this["$j2_3f[33,3]$"], this["$j2_3f[34,3]$"], this["$j2_3f[35,3]$"], this["$j2_3f[36,3]$"], this["$j2_3f[37,3]$"], this["$j2_3f[38,3]$"], this["$j2_3f[40,3]$"], this["$j2_3f[44,3]$"], this["$j2_3f[45,3]$"], this["$j2_3f[48,3]$"], this["$j2_3f[49,3]$"], this["$j2_3f[50,3]$"], this["$j2_3f[51,3]$"], this["$j2_3f[52,3]$"], this["$j2_3f[53,3]$"], this["$j2_3f[56,3]$"], this["$j2_3f[57,3]$"], this["$j2_3f[58,3]$"], this["$j2_3f[59,3]$"], this["$j2_3f[60,3]$"], this["$j2_3f[61,3]$"], this["$j2_3f[62,3]$"], this["$j2_3f[64,3]$"], this["$j2_3f[65,3]$"]);

            // Column 2 of rows 30 to 68 mirrors column 3 call for call, with every right-hand
            // argument moved from column 4 to column 3. A row added at one level must be added at
            // all three.
            SplitCellWithQiZhong(this["$j2_3f[30,2]$"], this["$j2_3f[30,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[31,2]$"], this["$j2_3f[31,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[32,2]$"], this["$j2_3f[32,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[33,2]$"], this["$j2_3f[33,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[34,2]$"], this["$j2_3f[34,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[35,2]$"], this["$j2_3f[35,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[36,2]$"], this["$j2_3f[36,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[37,2]$"], this["$j2_3f[37,3]$"]);
            // Row 39 column 2 again comes before its parent, row 38 column 2, which reads it.
            SplitCellWithQiZhong(this["$j2_3f[39,2]$"], this["$j2_3f[39,3]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[38,2]$"], new string[] { this["$j2_3f[39,2]$"] }, this["$j2_3f[38,3]$"], this["$j2_3f[39,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[41,2]$"], this["$j2_3f[41,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[42,2]$"], this["$j2_3f[42,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[43,2]$"], this["$j2_3f[43,3]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[40,2]$"], new string[] { this["$j2_3f[41,2]$"], this["$j2_3f[42,2]$"], this["$j2_3f[43,2]$"] }, this["$j2_3f[40,3]$"], this["$j2_3f[41,3]$"], this["$j2_3f[42,3]$"], this["$j2_3f[43,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[44,2]$"], this["$j2_3f[44,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[46,2]$"], this["$j2_3f[46,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[47,2]$"], this["$j2_3f[47,3]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[45,2]$"], new string[] { this["$j2_3f[46,2]$"], this["$j2_3f[47,2]$"] }, this["$j2_3f[45,3]$"], this["$j2_3f[46,3]$"], this["$j2_3f[47,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[48,2]$"], this["$j2_3f[48,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[49,2]$"], this["$j2_3f[49,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[50,2]$"], this["$j2_3f[50,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[51,2]$"], this["$j2_3f[51,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[52,2]$"], this["$j2_3f[52,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[54,2]$"], this["$j2_3f[54,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[55,2]$"], this["$j2_3f[55,3]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[53,2]$"], new string[] { this["$j2_3f[54,2]$"], this["$j2_3f[55,2]$"] }, this["$j2_3f[53,3]$"], this["$j2_3f[54,3]$"], this["$j2_3f[55,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[56,2]$"], this["$j2_3f[56,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[57,2]$"], this["$j2_3f[57,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[58,2]$"], this["$j2_3f[58,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[59,2]$"], this["$j2_3f[59,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[60,2]$"], this["$j2_3f[60,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[61,2]$"], this["$j2_3f[61,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[63,2]$"], this["$j2_3f[63,3]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[62,2]$"], new string[] { this["$j2_3f[63,2]$"] }, this["$j2_3f[62,3]$"], this["$j2_3f[63,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[64,2]$"], this["$j2_3f[64,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[66,2]$"], this["$j2_3f[66,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[67,2]$"], this["$j2_3f[67,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[68,2]$"], this["$j2_3f[68,3]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[65,2]$"], new string[] { this["$j2_3f[66,2]$"], this["$j2_3f[67,2]$"], this["$j2_3f[68,2]$"] }, this["$j2_3f[65,3]$"], this["$j2_3f[66,3]$"], this["$j2_3f[67,3]$"], this["$j2_3f[68,3]$"]);
            // Row 30 column 2 gets the same 26 addends as in column 3, one column to the left.
            Addition(this["$j2_3f[30,2]$"], this["$j2_3f[31,2]$"], this["$j2_3f[32,2]$"], this["$j2_3f[33,2]$"], this["$j2_3f[34,2]$"], this["$j2_3f[35,2]$"], this["$j2_3f[36,2]$"], this["$j2_3f[37,2]$"], this["$j2_3f[38,2]$"], this["$j2_3f[40,2]$"], this["$j2_3f[44,2]$"], this["$j2_3f[45,2]$"], this["$j2_3f[48,2]$"], this["$j2_3f[49,2]$"], this["$j2_3f[50,2]$"], this["$j2_3f[51,2]$"], this["$j2_3f[52,2]$"], this["$j2_3f[53,2]$"], this["$j2_3f[56,2]$"], this["$j2_3f[57,2]$"], this["$j2_3f[58,2]$"], this["$j2_3f[59,2]$"], this["$j2_3f[60,2]$"], this["$j2_3f[61,2]$"], this["$j2_3f[62,2]$"], this["$j2_3f[64,2]$"], this["$j2_3f[65,2]$"]);

            // Column 1 of the group reads column 2. Row 30 column 1 is split against row 30 column
            // 2, which by now holds the column-2 sum.
            SplitCellWithQiZhong(this["$j2_3f[30,1]$"], this["$j2_3f[30,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[31,1]$"], this["$j2_3f[31,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[32,1]$"], this["$j2_3f[32,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[33,1]$"], this["$j2_3f[33,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[34,1]$"], this["$j2_3f[34,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[35,1]$"], this["$j2_3f[35,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[36,1]$"], this["$j2_3f[36,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[37,1]$"], this["$j2_3f[37,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[39,1]$"], this["$j2_3f[39,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[38,1]$"], new string[] { this["$j2_3f[39,1]$"] }, this["$j2_3f[38,2]$"], this["$j2_3f[39,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[41,1]$"], this["$j2_3f[41,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[42,1]$"], this["$j2_3f[42,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[43,1]$"], this["$j2_3f[43,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[40,1]$"], new string[] { this["$j2_3f[41,1]$"], this["$j2_3f[42,1]$"], this["$j2_3f[43,1]$"] }, this["$j2_3f[40,2]$"], this["$j2_3f[41,2]$"], this["$j2_3f[42,2]$"], this["$j2_3f[43,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[44,1]$"], this["$j2_3f[44,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[46,1]$"], this["$j2_3f[46,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[47,1]$"], this["$j2_3f[47,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[45,1]$"], new string[] { this["$j2_3f[46,1]$"], this["$j2_3f[47,1]$"] }, this["$j2_3f[45,2]$"], this["$j2_3f[46,2]$"], this["$j2_3f[47,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[48,1]$"], this["$j2_3f[48,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[49,1]$"], this["$j2_3f[49,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[50,1]$"], this["$j2_3f[50,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[51,1]$"], this["$j2_3f[51,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[52,1]$"], this["$j2_3f[52,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[54,1]$"], this["$j2_3f[54,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[55,1]$"], this["$j2_3f[55,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[53,1]$"], new string[] { this["$j2_3f[54,1]$"], this["$j2_3f[55,1]$"] }, this["$j2_3f[53,2]$"], this["$j2_3f[54,2]$"], this["$j2_3f[55,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[56,1]$"], this["$j2_3f[56,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[57,1]$"], this["$j2_3f[57,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[58,1]$"], this["$j2_3f[58,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[59,1]$"], this["$j2_3f[59,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[60,1]$"], this["$j2_3f[60,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[61,1]$"], this["$j2_3f[61,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[63,1]$"], this["$j2_3f[63,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[62,1]$"], new string[] { this["$j2_3f[63,1]$"] }, this["$j2_3f[62,2]$"], this["$j2_3f[63,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[64,1]$"], this["$j2_3f[64,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[66,1]$"], this["$j2_3f[66,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[67,1]$"], this["$j2_3f[67,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[68,1]$"], this["$j2_3f[68,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[65,1]$"], new string[] { this["$j2_3f[66,1]$"], this["$j2_3f[67,1]$"], this["$j2_3f[68,1]$"] }, this["$j2_3f[65,2]$"], this["$j2_3f[66,2]$"], this["$j2_3f[67,2]$"], this["$j2_3f[68,2]$"]);

            // Row 30 column 1 closes the group. It is one of the addends in row 2 column 1 and the
            // bound for row 85 column 1.
            Addition(this["$j2_3f[30,1]$"], this["$j2_3f[31,1]$"], this["$j2_3f[32,1]$"], this["$j2_3f[33,1]$"], this["$j2_3f[34,1]$"], this["$j2_3f[35,1]$"], this["$j2_3f[36,1]$"], this["$j2_3f[37,1]$"], this["$j2_3f[38,1]$"], this["$j2_3f[40,1]$"], this["$j2_3f[44,1]$"], this["$j2_3f[45,1]$"], this["$j2_3f[48,1]$"], this["$j2_3f[49,1]$"], this["$j2_3f[50,1]$"], this["$j2_3f[51,1]$"], this["$j2_3f[52,1]$"], this["$j2_3f[53,1]$"], this["$j2_3f[56,1]$"], this["$j2_3f[57,1]$"], this["$j2_3f[58,1]$"], this["$j2_3f[59,1]$"], this["$j2_3f[60,1]$"], this["$j2_3f[61,1]$"], this["$j2_3f[62,1]$"], this["$j2_3f[64,1]$"], this["$j2_3f[65,1]$"]);
            #endregion

            #region 拆分高中独有的住宿费相关指标
            // Rows 69 to 78 are split for every category even though the region is named for high
            // schools. Row 78 is the child of row 77 and is left out of the row 69 total.
            SplitCell(this["$j2_3f[69,4]$"]);
            // Rows 70 to 76 are plain rows. Each one later serves as the bound for one of rows 87
            // to 93.
            SplitCell(this["$j2_3f[70,4]$"]);
            SplitCell(this["$j2_3f[71,4]$"]);
            SplitCell(this["$j2_3f[72,4]$"]);
            SplitCell(this["$j2_3f[73,4]$"]);
            SplitCell(this["$j2_3f[74,4]$"]);
            SplitCell(this["$j2_3f[75,4]$"]);
            SplitCell(this["$j2_3f[76,4]$"]);
            // Row 77 is seeded together with its only child, row 78. This is the last
            // SplitBothCellAndQiZhong call in the method.
            SplitBothCellAndQiZhong(this["$j2_3f[77,4]$"], this["$j2_3f[78,4]$"]);
            // Row 69 column 4 adds rows 70 to 76 and parent 77, eight addends in all. Like row 30,
            // row 69 column 4 is seeded by SplitCell before this Addition targets it.
            Addition(this["$j2_3f[69,4]$"], this["$j2_3f[70,4]$"], this["$j2_3f[71,4]$"], this["$j2_3f[72,4]$"], this["$j2_3f[73,4]$"], this["$j2_3f[74,4]$"], this["$j2_3f[75,4]$"], this["$j2_3f[76,4]$"], this["$j2_3f[77,4]$"]);

            // Row 69 column 3 is split against column 4 before its addends, the same pattern as
            // row 30.
            SplitCellWithQiZhong(this["$j2_3f[69,3]$"], this["$j2_3f[69,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[70,3]$"], this["$j2_3f[70,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[71,3]$"], this["$j2_3f[71,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[72,3]$"], this["$j2_3f[72,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[73,3]$"], this["$j2_3f[73,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[74,3]$"], this["$j2_3f[74,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[75,3]$"], this["$j2_3f[75,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[76,3]$"], this["$j2_3f[76,4]$"]);
            // Row 78 column 3 comes before row 77 column 3, which needs it in its children array.
            SplitCellWithQiZhong(this["$j2_3f[78,3]$"], this["$j2_3f[78,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[77,3]$"], new string[] { this["$j2_3f[78,3]$"] }, this["$j2_3f[77,4]$"], this["$j2_3f[78,4]$"]);
            // Example: rows 70 to 76 at 1 each and row 77 at 3 give row 69 column 3 = 10. Row 78
            // adds nothing, even if it holds part of the 3.
            Addition(this["$j2_3f[69,3]$"], this["$j2_3f[70,3]$"], this["$j2_3f[71,3]$"], this["$j2_3f[72,3]$"], this["$j2_3f[73,3]$"], this["$j2_3f[74,3]$"], this["$j2_3f[75,3]$"], this["$j2_3f[76,3]$"], this["$j2_3f[77,3]$"]);

            SplitCellWithQiZhong(this["$j2_3f[69,2]$"], this["$j2_3f[69,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[70,2]$"], this["$j2_3f[70,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[71,2]$"], this["$j2_3f[71,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[72,2]$"], this["$j2_3f[72,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[73,2]$"], this["$j2_3f[73,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[74,2]$"], this["$j2_3f[74,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[75,2]$"], this["$j2_3f[75,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[76,2]$"], this["$j2_3f[76,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[78,2]$"], this["$j2_3f[78,3]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[77,2]$"], new string[] { this["$j2_3f[78,2]$"] }, this["$j2_3f[77,3]$"], this["$j2_3f[78,3]$"]);
            Addition(this["$j2_3f[69,2]$"], this["$j2_3f[70,2]$"], this["$j2_3f[71,2]$"], this["$j2_3f[72,2]$"], this["$j2_3f[73,2]$"], this["$j2_3f[74,2]$"], this["$j2_3f[75,2]$"], this["$j2_3f[76,2]$"], this["$j2_3f[77,2]$"]);

            // Column 1 of rows 69 to 78 reads column 2 in the same order as the blocks above:
            // plain rows, child 78, parent 77, then the total.
            SplitCellWithQiZhong(this["$j2_3f[69,1]$"], this["$j2_3f[69,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[70,1]$"], this["$j2_3f[70,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[71,1]$"], this["$j2_3f[71,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[72,1]$"], this["$j2_3f[72,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[73,1]$"], this["$j2_3f[73,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[74,1]$"], this["$j2_3f[74,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[75,1]$"], this["$j2_3f[75,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[76,1]$"], this["$j2_3f[76,2]$"]);
            SplitCellWithQiZhong(this["$j2_3f[78,1]$"], this["$j2_3f[78,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3f[77,1]$"], new string[] { this["$j2_3f[78,1]$"] }, this["$j2_3f[77,2]$"], this["$j2_3f[78,2]$"]);
            // Row 69 column 1 is final after this call and is read by row 2 column 1. The column-1
            // cells of rows 70 to 77 are read later as bounds for rows 87 to 94.
            Addition(this["$j2_3f[69,1]$"], this["$j2_3f[70,1]$"], this["$j2_3f[71,1]$"], this["$j2_3f[72,1]$"], this["$j2_3f[73,1]$"], this["$j2_3f[74,1]$"], this["$j2_3f[75,1]$"], this["$j2_3f[76,1]$"], this["$j2_3f[77,1]$"]);
            #endregion

            #region 拆分高中独有的护理费相关指标
            //拆分护理费相关指标
            SplitCell(this["$j2_3f[79,3]$"]);
            // Row 79 starts at column 3 and has no column-4 split. This is why row 79 appears in
            // the column 3, 2 and 1 totals below but not in the column-4 total.
            SplitCellWithQiZhong(this["$j2_3f[79,2]$"], this["$j2_3f[79,3]$"]);
            // Row 79 column 1 reads column 2 and is the last value of this row. It is added into
            // row 2 column 1 and bounds row 96 column 1.
            SplitCellWithQiZhong(this["$j2_3f[79,1]$"], this["$j2_3f[79,2]$"]);
            #endregion

            #region 计算其父项值
            // Row 2 combines the group totals in rows 3, 12, 30 and 69. These must all be final
            // before this line, since it only adds values that already exist.
            Addition(this["$j2_3f[2,4]$"], this["$j2_3f[3,4]$"], this["$j2_3f[12,4]$"], this["$j2_3f[30,4]$"], this["$j2_3f[69,4]$"]);
            // From column 3 leftward, row 79 is a sixth addend. Example: rows 3, 12, 30 and 69 at
            // 10, 20, 30 and 40 with row 79 at 5 give row 2 column 3 = 105. Column 4, with the
            // same first four values, gives 100.
            Addition(this["$j2_3f[2,3]$"], this["$j2_3f[3,3]$"], this["$j2_3f[12,3]$"], this["$j2_3f[30,3]$"], this["$j2_3f[69,3]$"], this["$j2_3f[79,3]$"]);
            // Columns 2 and 1 add the same four group totals plus row 79. Each reads only cells
            // finished by its own column's blocks above.
            Addition(this["$j2_3f[2,2]$"], this["$j2_3f[3,2]$"], this["$j2_3f[12,2]$"], this["$j2_3f[30,2]$"], this["$j2_3f[69,2]$"], this["$j2_3f[79,2]$"]);
            Addition(this["$j2_3f[2,1]$"], this["$j2_3f[3,1]$"], this["$j2_3f[12,1]$"], this["$j2_3f[30,1]$"], this["$j2_3f[69,1]$"], this["$j2_3f[79,1]$"]);
            #endregion

            #region 赋值停课不放假执行时间的数据
            //停课不放假执行时间的数据
            if (Setting.XXLBDM == (short)XXLBDM.CHUZHONG)
            {
                // For this category the row 80 values, read from the source cells, are set against
                // the ChuZhongHuanBi category so they carry over to that category. Each column is
                // handled by its own call.
                SetXXLBDMCellValueNext((short)XXLBDM.ChuZhongHuanBi, this["$j2_3f[80,4]$"], GetSourceCellValue(this["$j2_3f[80,4]$"]));
                // Row 80 is not split by this method, and no Addition targets it. It reaches other
                // cells through these calls and through the row 1 Addition below.
                SetXXLBDMCellValueNext((short)XXLBDM.ChuZhongHuanBi, this["$j2_3f[80,3]$"], GetSourceCellValue(this["$j2_3f[80,3]$"]));
                SetXXLBDMCellValueNext((short)XXLBDM.ChuZhongHuanBi, this["$j2_3f[80,2]$"], GetSourceCellValue(this["$j2_3f[80,2]$"]));
                SetXXLBDMCellValueNext((short)XXLBDM.ChuZhongHuanBi, this["$j2_3f[80,1]$"], GetSourceCellValue(this["$j2_3f[80,1]$"]));
            }
            else
            {
                // All other categories, high schools included, carry the row 80 values to the
                // XiaoXue category.
                SetXXLBDMCellValueNext((short)XXLBDM.XiaoXue, this["$j2_3f[80,4]$"], GetSourceCellValue(this["$j2_3f[80,4]$"]));
                // This branch passes XiaoXue for the same four row-80 cells, column 4 first and
                // column 1 last. Both branches therefore touch identical cells and differ only in
                // the category passed.
                SetXXLBDMCellValueNext((short)XXLBDM.XiaoXue, this["$j2_3f[80,3]$"], GetSourceCellValue(this["$j2_3f[80,3]$"]));
                SetXXLBDMCellValueNext((short)XXLBDM.XiaoXue, this["$j2_3f[80,2]$"], GetSourceCellValue(this["$j2_3f[80,2]$"]));
                SetXXLBDMCellValueNext((short)XXLBDM.XiaoXue, this["$j2_3f[80,1]$"], GetSourceCellValue(this["$j2_3f[80,1]$"]));
            }
            // Row 1 is the grand total of row 2 and row 80. It must run after rows 2 and 80 are
            // final for the same column.
            Addition(this["$j2_3f[1,4]$"], this["$j2_3f[2,4]$"], this["$j2_3f[80,4]$"]);
            // Example: row 2 column 3 at 105 and row 80 column 3 at 7 give row 1 column 3 = 112.
            Addition(this["$j2_3f[1,3]$"], this["$j2_3f[2,3]$"], this["$j2_3f[80,3]$"]);
            Addition(this["$j2_3f[1,2]$"], this["$j2_3f[2,2]$"], this["$j2_3f[80,2]$"]);
            // Row 1 column 1 is the last grand total. Rows 81 and 82 are computed after it and do
            // not enter it.
            Addition(this["$j2_3f[1,1]$"], this["$j2_3f[2,1]$"], this["$j2_3f[80,1]$"]);

            #endregion

            #region 拆分丧亲救助
            // Row 81 is split on its own and is not added into row 1, row 2 or any other total in
            // this method.
            SplitCell(this["$j2_3f[81,4]$"]);
            // Row 81 follows the plain right-to-left chain: column 4 is seeded alone, then columns
            // 3, 2 and 1 are each split from their right-hand neighbour, with no children or extra
            // values.
            SplitCellWithQiZhong(this["$j2_3f[81,3]$"], this["$j2_3f[81,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[81,2]$"], this["$j2_3f[81,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[81,1]$"], this["$j2_3f[81,2]$"]);
            #endregion

            #region 拆分最大值列
            // Row 83 is split in column 4 with row 3 passed as its upper bound. For example, if
            // row 3 column 4 holds 500, row 83 is limited to 500 in that column. Rows 84, 85 and
            // 87 to 96 follow the same pattern with their own bounding rows.
            SplitCellWithMax(this["$j2_3f[83,4]$"], this["$j2_3f[3,4]$"]);
            // Each lower column of row 83 is split against its right-hand neighbour and bounded by
            // row 3 in the same column. The bounding row therefore has to be final for all four
            // columns before this block runs.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[83,3]$"], this["$j2_3f[83,4]$"], this["$j2_3f[3,3]$"]);
            // Every bounded call keeps the bound in the same column as the cell being split. Here
            // row 83 column 2 is split from row 83 column 3 and bounded by row 3 column 2.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[83,2]$"], this["$j2_3f[83,3]$"], this["$j2_3f[3,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[83,1]$"], this["$j2_3f[83,2]$"], this["$j2_3f[3,1]$"]);
            // After the three lower columns are split, Adjust is given row 83 and row 3 for
            // columns 1 and 2, plus row 83 column 3. It reconciles the split values against their
            // bounds.
            Adjust(this["$j2_3f[83,1]$"], this["$j2_3f[3,1]$"], this["$j2_3f[83,2]$"], this["$j2_3f[3,2]$"], this["$j2_3f[83,3]$"]);

            // Row 84 is bounded by the row 12 total, and the next group bounds row 85 by the row
            // 30 total.
            SplitCellWithMax(this["$j2_3f[84,4]$"], this["$j2_3f[12,4]$"]);
            // Row 84 uses the same four-step pattern as row 83, bounded by row 12 in each column.
            // By this point the row 12 cells in columns 1 and 2 already hold their summed values.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[84,3]$"], this["$j2_3f[84,4]$"], this["$j2_3f[12,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[84,2]$"], this["$j2_3f[84,3]$"], this["$j2_3f[12,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[84,1]$"], this["$j2_3f[84,2]$"], this["$j2_3f[12,1]$"]);
            // Every Adjust call in this region keeps this five-argument order. A new bounded row
            // must list its column-1 cell and bound, then its column-2 cell and bound, and end
            // with its own column-3 cell.
            Adjust(this["$j2_3f[84,1]$"], this["$j2_3f[12,1]$"], this["$j2_3f[84,2]$"], this["$j2_3f[12,2]$"], this["$j2_3f[84,3]$"]);

            // The row 30 bound counts the children of rows 38 to 65 only through their parents,
            // since those children were not added into row 30.
            SplitCellWithMax(this["$j2_3f[85,4]$"], this["$j2_3f[30,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[85,3]$"], this["$j2_3f[85,4]$"], this["$j2_3f[30,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[85,2]$"], this["$j2_3f[85,3]$"], this["$j2_3f[30,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[85,1]$"], this["$j2_3f[85,2]$"], this["$j2_3f[30,1]$"]);
            // Adjust for row 85 pairs columns 1 and 2 with row 30 in the same columns, then ends
            // with row 85 column 3.
            Adjust(this["$j2_3f[85,1]$"], this["$j2_3f[30,1]$"], this["$j2_3f[85,2]$"], this["$j2_3f[30,2]$"], this["$j2_3f[85,3]$"]);

            //-----------------高中特有指标----------------
            SplitCellWithMax(this["$j2_3f[87,4]$"], this["$j2_3f[70,4]$"]);
            // Rows 87 to 93 are bounded one-to-one by rows 70 to 76. Changing the order of either
            // list breaks the pairing.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[87,3]$"], this["$j2_3f[87,4]$"], this["$j2_3f[70,3]$"]);
            // Row 87 column 2 reads row 87 column 3 from the call above, and that value was itself
            // bounded by row 70 column 3.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[87,2]$"], this["$j2_3f[87,3]$"], this["$j2_3f[70,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[87,1]$"], this["$j2_3f[87,2]$"], this["$j2_3f[70,1]$"]);
            Adjust(this["$j2_3f[87,1]$"], this["$j2_3f[70,1]$"], this["$j2_3f[87,2]$"], this["$j2_3f[70,2]$"], this["$j2_3f[87,3]$"]);

            // Each of rows 87 to 94 is bounded by the row 17 above it: 87 by 70, 88 by 71, up to
            // 94 by 77. Example: 91 − 17 = 74, which matches the row 91 calls.
            SplitCellWithMax(this["$j2_3f[88,4]$"], this["$j2_3f[71,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[88,3]$"], this["$j2_3f[88,4]$"], this["$j2_3f[71,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[88,2]$"], this["$j2_3f[88,3]$"], this["$j2_3f[71,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[88,1]$"], this["$j2_3f[88,2]$"], this["$j2_3f[71,1]$"]);
            Adjust(this["$j2_3f[88,1]$"], this["$j2_3f[71,1]$"], this["$j2_3f[88,2]$"], this["$j2_3f[71,2]$"], this["$j2_3f[88,3]$"]);

            // Row 89 is bounded by row 72 at all four levels, and its Adjust call uses the same
            // pairing.
            SplitCellWithMax(this["$j2_3f[89,4]$"], this["$j2_3f[72,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[89,3]$"], this["$j2_3f[89,4]$"], this["$j2_3f[72,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[89,2]$"], this["$j2_3f[89,3]$"], this["$j2_3f[72,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[89,1]$"], this["$j2_3f[89,2]$"], this["$j2_3f[72,1]$"]);
            Adjust(this["$j2_3f[89,1]$"], this["$j2_3f[72,1]$"], this["$j2_3f[89,2]$"], this["$j2_3f[72,2]$"], this["$j2_3f[89,3]$"]);

            SplitCellWithMax(this["$j2_3f[90,4]$"], this["$j2_3f[73,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[90,3]$"], this["$j2_3f[90,4]$"], this["$j2_3f[73,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[90,2]$"], this["$j2_3f[90,3]$"], this["$j2_3f[73,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[90,1]$"], this["$j2_3f[90,2]$"], this["$j2_3f[73,1]$"]);
            Adjust(this["$j2_3f[90,1]$"], this["$j2_3f[73,1]$"], this["$j2_3f[90,2]$"], this["$j2_3f[73,2]$"], this["$j2_3f[90,3]$"]);

            SplitCellWithMax(this["$j2_3f[91,4]$"], this["$j2_3f[74,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[91,3]$"], this["$j2_3f[91,4]$"], this["$j2_3f[74,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[91,2]$"], this["$j2_3f[91,3]$"], this["$j2_3f[74,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[91,1]$"], this["$j2_3f[91,2]$"], this["$j2_3f[74,1]$"]);
            Adjust(this["$j2_3f[91,1]$"], this["$j2_3f[74,1]$"], this["$j2_3f[91,2]$"], this["$j2_3f[74,2]$"], this["$j2_3f[91,3]$"]);

            SplitCellWithMax(this["$j2_3f[92,4]$"], this["$j2_3f[75,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[92,3]$"], this["$j2_3f[92,4]$"], this["$j2_3f[75,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[92,2]$"], this["$j2_3f[92,3]$"], this["$j2_3f[75,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[92,1]$"], this["$j2_3f[92,2]$"], this["$j2_3f[75,1]$"]);
            Adjust(this["$j2_3f[92,1]$"], this["$j2_3f[75,1]$"], this["$j2_3f[92,2]$"], this["$j2_3f[75,2]$"], this["$j2_3f[92,3]$"]);

            // Row 93, bounded by row 76, is the last of the seven rows paired with rows 70 to 76.
            SplitCellWithMax(this["$j2_3f[93,4]$"], this["$j2_3f[76,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[93,3]$"], this["$j2_3f[93,4]$"], this["$j2_3f[76,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[93,2]$"], this["$j2_3f[93,3]$"], this["$j2_3f[76,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[93,1]$"], this["$j2_3f[93,2]$"], this["$j2_3f[76,1]$"]);
            Adjust(this["$j2_3f[93,1]$"], this["$j2_3f[76,1]$"], this["$j2_3f[93,2]$"], this["$j2_3f[76,2]$"], this["$j2_3f[93,3]$"]);
            //---------------------------------------------
            SplitCellWithMax(this["$j2_3f[94,4]$"], this["$j2_3f[77,4]$"]);
            // Row 94 is bounded by row 77, which is the parent of row 78.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[94,3]$"], this["$j2_3f[94,4]$"], this["$j2_3f[77,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[94,2]$"], this["$j2_3f[94,3]$"], this["$j2_3f[77,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[94,1]$"], this["$j2_3f[94,2]$"], this["$j2_3f[77,1]$"]);
            // Row 94 is adjusted against row 77 in columns 1 and 2 before row 95 reads it as a
            // bound.
            Adjust(this["$j2_3f[94,1]$"], this["$j2_3f[77,1]$"], this["$j2_3f[94,2]$"], this["$j2_3f[77,2]$"], this["$j2_3f[94,3]$"]);

            // Row 95 is bounded by row 94 in each column. This means row 94 must be fully split
            // and adjusted before row 95 is.
            SplitCellWithMax(this["$j2_3f[95,4]$"], this["$j2_3f[94,4]$"]);
            // Row 95 column 3 is split from row 95 column 4 and bounded by row 94 column 3, which
            // is already split and adjusted.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[95,3]$"], this["$j2_3f[95,4]$"], this["$j2_3f[94,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[95,2]$"], this["$j2_3f[95,3]$"], this["$j2_3f[94,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[95,1]$"], this["$j2_3f[95,2]$"], this["$j2_3f[94,1]$"]);
            // The Adjust call for row 95 is given row 94 in columns 1 and 2 as its paired cells.
            Adjust(this["$j2_3f[95,1]$"], this["$j2_3f[94,1]$"], this["$j2_3f[95,2]$"], this["$j2_3f[94,2]$"], this["$j2_3f[95,3]$"]);

            // Row 86 sums rows 87 to 94 only. Row 95 is bounded by row 94 and is not part of this
            // total.
            Addition(this["$j2_3f[86,4]$"], this["$j2_3f[87,4]$"], this["$j2_3f[88,4]$"], this["$j2_3f[89,4]$"], this["$j2_3f[90,4]$"], this["$j2_3f[91,4]$"], this["$j2_3f[92,4]$"], this["$j2_3f[93,4]$"], this["$j2_3f[94,4]$"]);
            // Row 86 is not split anywhere in this method. These four Addition calls, one per
            // column, are its only source, and they run after rows 87 to 94 are adjusted.
            Addition(this["$j2_3f[86,3]$"], this["$j2_3f[87,3]$"], this["$j2_3f[88,3]$"], this["$j2_3f[89,3]$"], this["$j2_3f[90,3]$"], this["$j2_3f[91,3]$"], this["$j2_3f[92,3]$"], this["$j2_3f[93,3]$"], this["$j2_3f[94,3]$"]);
            Addition(this["$j2_3f[86,2]$"], this["$j2_3f[87,2]$"], this["$j2_3f[88,2]$"], this["$j2_3f[89,2]$"], this["$j2_3f[90,2]$"], this["$j2_3f[91,2]$"], this["$j2_3f[92,2]$"], this["$j2_3f[93,2]$"], this["$j2_3f[94,2]$"]);
            Addition(this["$j2_3f[86,1]$"], this["$j2_3f[87,1]$"], this["$j2_3f[88,1]$"], this["$j2_3f[89,1]$"], this["$j2_3f[90,1]$"], this["$j2_3f[91,1]$"], this["$j2_3f[92,1]$"], this["$j2_3f[93,1]$"], this["$j2_3f[94,1]$"]);
            //----------------高中独有指标结束---------------

            SplitCellWithMax(this["$j2_3f[96,3]$"], this["$j2_3f[79,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[96,2]$"], this["$j2_3f[96,3]$"], this["$j2_3f[79,2]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[96,1]$"], this["$j2_3f[96,2]$"], this["$j2_3f[79,1]$"]);
            // Adjust for row 96 keeps the same five-argument shape. Row 79 is the bound in columns
            // 1 and 2, and the call ends with row 96 column 3.
            Adjust(this["$j2_3f[96,1]$"], this["$j2_3f[79,1]$"], this["$j2_3f[96,2]$"], this["$j2_3f[79,2]$"], this["$j2_3f[96,3]$"]);

            // Row 82 sums rows 83 to 86 in column 4. From column 3 down it also includes row 96,
            // which exists only from column 3 leftward.
            Addition(this["$j2_3f[82,4]$"], this["$j2_3f[83,4]$"], this["$j2_3f[84,4]$"], this["$j2_3f[85,4]$"],this["$j2_3f[86,4]$"]);
            // Example: rows 83 to 86 at 4, 3, 2 and 1 with row 96 at 5 give row 82 column 3 = 15.
            // In column 4, the same four rows give 10.
            Addition(this["$j2_3f[82,3]$"], this["$j2_3f[83,3]$"], this["$j2_3f[84,3]$"], this["$j2_3f[85,3]$"], this["$j2_3f[86,3]$"],this["$j2_3f[96,3]$"]);
            Addition(this["$j2_3f[82,2]$"], this["$j2_3f[83,2]$"], this["$j2_3f[84,2]$"], this["$j2_3f[85,2]$"], this["$j2_3f[86,2]$"],this["$j2_3f[96,2]$"]);
            Addition(this["$j2_3f[82,1]$"], this["$j2_3f[83,1]$"], this["$j2_3f[84,1]$"], this["$j2_3f[85,1]$"], this["$j2_3f[86,1]$"],this["$j2_3f[96,1]$"]);

            #endregion
        }
    }
}
