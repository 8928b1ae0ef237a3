/*
 * Split works through a table of cells keyed "$j2_3[row,column]$", with rows 1 to 101 and columns
 * 1 to 6, by calling helpers that this class does not declare, in a fixed order. It goes block by
 * block over rows. Inside a block it handles columns 6 and 5 first, then 4 and 3, then column 2,
 * then column 1, so the cells a call reads are, as a rule, handled earlier in the method. Around
 * the column-1 calls, AddExecutorsValue pairs a column-2 key with a "$j2_3f[row,1]$" key for the
 * executors passed in, and a later RemoveExecutorsValue with the same keys follows. Setting values
 * and Extend flags choose between branches.
 */
using log4net;
using Newtonsoft.Json;
using IxvoLia.Common;
using IxvoLia.JTableLibUnity;
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxvoLia.JTableLibCollection
{
    /// <summary>
    /// The class declares a single member, an override of Split. Every helper, indexer, Setting
    /// value, WPJZGS, NPJXSS and Extend flag used below is declared outside this class.
    /// </summary>
    public class JTableZXXCFAutoExecutorJ2_3 : JTableZXXCFAutoExecutor
    {
        /// <summary>
        /// The executor array is never read here. It is only forwarded to AddExecutorsValue and
        /// RemoveExecutorsValue, so because of params a caller may pass none at all. Every
        /// AddExecutorsValue call in this method has a later RemoveExecutorsValue call with the
        /// same two keys. The indexer this["..."] returns strings, as the string arrays built from
        /// its results further down show, and those strings are what the helper methods receive.
        /// </summary>
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            // This is the block for row 3 and its rows 4 to 11, starting with column 6. Rows 4 to
            // 9 all share one SplitCell form, with true, "nczzjzg" and false. Columns 5, 4, 3, 2
            // and 1 below go through the same list of rows.
            SplitCell(this["$j2_3[4,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[5,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[6,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[7,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[8,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[9,6]$"], true, "nczzjzg", false);
            // Row 11 gets the same arguments plus the WPJZGS entries indexed 411, 413 and 61. It
            // is handled before row 10 because the call for row 10 on the next line takes row 11's
            // column-6 cell as its last argument.
            SplitCell(this["$j2_3[11,6]$"], true, "nczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61]);
            // Row 10 is the only row in this block that uses SplitBothCellAndQiZhongAndChildren,
            // with "nmbzwcqpyry" and row 11 as its child. Moving this call above the row 11 call
            // would hand it a row 11 cell that has not yet been processed in column 6.
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3[10,6]$"], "nmbzwcqpyry", false, this["$j2_3[11,6]$"]);
            // Row 3's column-6 cell comes first, then rows 4 to 10. Row 11 is left out of this
            // list and reaches row 3 only through row 10, whose call above names it as a child.
            // This call has to follow all eight calls above it.
            Addition(this["$j2_3[3,6]$"], this["$j2_3[4,6]$"], this["$j2_3[5,6]$"], this["$j2_3[6,6]$"], this["$j2_3[7,6]$"], this["$j2_3[8,6]$"], this["$j2_3[9,6]$"], this["$j2_3[10,6]$"]);
            // Column 5 for rows 4 to 11 repeats the column 6 calls one for one, with the same
            // strings and the same WPJZGS entries. No call in this column reads a column-6 cell,
            // so the two columns do not depend on each other.
            SplitCell(this["$j2_3[4,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[5,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[6,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[7,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[8,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[9,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[11,5]$"], true, "nczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61]);
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3[10,5]$"], "nmbzwcqpyry", false, this["$j2_3[11,5]$"]);
            Addition(this["$j2_3[3,5]$"], this["$j2_3[4,5]$"], this["$j2_3[5,5]$"], this["$j2_3[6,5]$"], this["$j2_3[7,5]$"], this["$j2_3[8,5]$"], this["$j2_3[9,5]$"], this["$j2_3[10,5]$"]);
            // From column 4 on, each row's call takes the same row's column-5 cell as its last
            // argument, so column 5 has to be complete first. Column 4 still passes "nczzjzg",
            // while columns 3 and 1 pass "mczzjzg".
            SplitCellWithQiZhong(this["$j2_3[4,4]$"], "nczzjzg", false, this["$j2_3[4,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[5,4]$"], "nczzjzg", false, this["$j2_3[5,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[6,4]$"], "nczzjzg", false, this["$j2_3[6,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[7,4]$"], "nczzjzg", false, this["$j2_3[7,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[8,4]$"], "nczzjzg", false, this["$j2_3[8,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[9,4]$"], "nczzjzg", false, this["$j2_3[9,5]$"]);
            // As in columns 6 and 5, row 11 carries the three WPJZGS entries. They are placed
            // before the column-5 cell, which stays the last argument.
            SplitCellWithQiZhong(this["$j2_3[11,4]$"], "nczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3[11,5]$"]);
            // Row 10 in column 4 takes row 11's column-4 cell as its one child, with the column-5
            // cells of rows 10 and 11 as the matching set. In every call of this form in the
            // method, the two arrays list the same rows in the same order, one column apart. Keep
            // that order when adding a child.
            SplitCellWithQiZhongAndChildren(this["$j2_3[10,4]$"], new string[] { this["$j2_3[11,4]$"] }, this["$j2_3[10,5]$"], new string[] { this["$j2_3[11,5]$"] });
            // Row 3 in column 4 is built from rows 4 to 10 only after all of them are done, again
            // without row 11.
            Addition(this["$j2_3[3,4]$"], this["$j2_3[4,4]$"], this["$j2_3[5,4]$"], this["$j2_3[6,4]$"], this["$j2_3[7,4]$"], this["$j2_3[8,4]$"], this["$j2_3[9,4]$"], this["$j2_3[10,4]$"]);
            // Column 3 mirrors column 4 one step to the left. Each row reads its own column-4
            // cell, and "mczzjzg" replaces "nczzjzg".
            SplitCellWithQiZhong(this["$j2_3[4,3]$"], "mczzjzg", false, this["$j2_3[4,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[5,3]$"], "mczzjzg", false, this["$j2_3[5,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[6,3]$"], "mczzjzg", false, this["$j2_3[6,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[7,3]$"], "mczzjzg", false, this["$j2_3[7,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[8,3]$"], "mczzjzg", false, this["$j2_3[8,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[9,3]$"], "mczzjzg", false, this["$j2_3[9,4]$"]);
            // Row 11 keeps its WPJZGS entries in column 3 too, and row 10 below again takes it as
            // its only child.
            SplitCellWithQiZhong(this["$j2_3[11,3]$"], "mczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3[11,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[10,3]$"], new string[] { this["$j2_3[11,3]$"] }, this["$j2_3[10,4]$"], new string[] { this["$j2_3[11,4]$"] });
            Addition(this["$j2_3[3,3]$"], this["$j2_3[4,3]$"], this["$j2_3[5,3]$"], this["$j2_3[6,3]$"], this["$j2_3[7,3]$"], this["$j2_3[8,3]$"], this["$j2_3[9,3]$"], this["$j2_3[10,3]$"]);
            // Column 2 of each row from 4 to 11 takes that row's column-3 and column-6 cells, so
            // it needs both the column 3 pass and the column 6 pass above. Columns 4 and 5 are not
            // passed here. Row 11 is again listed before row 10.
            Addition(this["$j2_3[4,2]$"], this["$j2_3[4,3]$"], this["$j2_3[4,6]$"]);
            Addition(this["$j2_3[5,2]$"], this["$j2_3[5,3]$"], this["$j2_3[5,6]$"]);
            Addition(this["$j2_3[6,2]$"], this["$j2_3[6,3]$"], this["$j2_3[6,6]$"]);
            Addition(this["$j2_3[7,2]$"], this["$j2_3[7,3]$"], this["$j2_3[7,6]$"]);
            Addition(this["$j2_3[8,2]$"], this["$j2_3[8,3]$"], this["$j2_3[8,6]$"]);
            Addition(this["$j2_3[9,2]$"], this["$j2_3[9,3]$"], this["$j2_3[9,6]$"]);
            Addition(this["$j2_3[11,2]$"], this["$j2_3[11,3]$"], this["$j2_3[11,6]$"]);
            Addition(this["$j2_3[10,2]$"], this["$j2_3[10,3]$"], this["$j2_3[10,6]$"]);
            // Row 3's column 2 is built from rows 4 to 10 in column 2, not from its own columns 3
            // and 6 as the rows beneath it are.
            Addition(this["$j2_3[3,2]$"], this["$j2_3[4,2]$"], this["$j2_3[5,2]$"], this["$j2_3[6,2]$"], this["$j2_3[7,2]$"], this["$j2_3[8,2]$"], this["$j2_3[9,2]$"], this["$j2_3[10,2]$"]);
            // Before column 1 is handled, the column-2 key of each row from 4 to 11 is paired with
            // the "$j2_3f[row,1]$" key of the same row, for the given executors. These calls take
            // the literal key text, not the indexer result used in the other calls.
            AddExecutorsValue("$j2_3[4,2]$", "$j2_3f[4,1]$",executor);
            AddExecutorsValue("$j2_3[5,2]$", "$j2_3f[5,1]$",executor);
            AddExecutorsValue("$j2_3[6,2]$", "$j2_3f[6,1]$",executor);
            AddExecutorsValue("$j2_3[7,2]$", "$j2_3f[7,1]$",executor);
            AddExecutorsValue("$j2_3[8,2]$", "$j2_3f[8,1]$",executor);
            AddExecutorsValue("$j2_3[9,2]$", "$j2_3f[9,1]$",executor);
            AddExecutorsValue("$j2_3[10,2]$", "$j2_3f[10,1]$", executor);
            AddExecutorsValue("$j2_3[11,2]$", "$j2_3f[11,1]$",executor);
            // Column 1 reads the same row's column-2 cell and runs while the pairs registered
            // above are in place. The removals come only after row 3's column 1 is built.
            SplitCellWithQiZhong(this["$j2_3[4,1]$"], "mczzjzg", false, this["$j2_3[4,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[5,1]$"], "mczzjzg", false, this["$j2_3[5,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[6,1]$"], "mczzjzg", false, this["$j2_3[6,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[7,1]$"], "mczzjzg", false, this["$j2_3[7,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[8,1]$"], "mczzjzg", false, this["$j2_3[8,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[9,1]$"], "mczzjzg", false, this["$j2_3[9,2]$"]);
            // Row 11 in column 1 again gets the three WPJZGS entries ahead of its column-2 cell.
            SplitCellWithQiZhong(this["$j2_3[11,1]$"], "mczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3[11,2]$"]);
            // Row 10's column 1 uses row 11's column-1 cell as its child, and the column-2 cells
            // of rows 10 and 11 as the paired inputs.
            SplitCellWithQiZhongAndChildren(this["$j2_3[10,1]$"], new string[] { this["$j2_3[11,1]$"] }, this["$j2_3[10,2]$"], new string[] { this["$j2_3[11,2]$"] });
            // Row 3's column 1 closes the block. It reads rows 4 to 10 of column 1 only.
            Addition(this["$j2_3[3,1]$"], this["$j2_3[4,1]$"], this["$j2_3[5,1]$"], this["$j2_3[6,1]$"], this["$j2_3[7,1]$"], this["$j2_3[8,1]$"], this["$j2_3[9,1]$"], this["$j2_3[10,1]$"]);
            // Each pair added above is removed here with identical keys and in the same row order.
            RemoveExecutorsValue("$j2_3[4,2]$", "$j2_3f[4,1]$", executor);
            RemoveExecutorsValue("$j2_3[5,2]$", "$j2_3f[5,1]$", executor);
            RemoveExecutorsValue("$j2_3[6,2]$", "$j2_3f[6,1]$", executor);
            RemoveExecutorsValue("$j2_3[7,2]$", "$j2_3f[7,1]$", executor);
            RemoveExecutorsValue("$j2_3[8,2]$", "$j2_3f[8,1]$", executor);
            RemoveExecutorsValue("$j2_3[9,2]$", "$j2_3f[9,1]$", executor);
            RemoveExecutorsValue("$j2_3[10,2]$", "$j2_3f[10,1]$", executor);
            RemoveExecutorsValue("$j2_3[11,2]$", "$j2_3f[11,1]$", executor);
            // The handling of rows 20 to 24 depends on Setting.XXLBDM. Values 412 and 415 share
            // one branch, 414 has its own, and any other value skips these rows. Row 20 is still
            // passed into row 12's lists further down in every case.
            switch (Setting.XXLBDM)
            {
                // Both case labels fall into the same code. The two Extend properties are read
                // once here, and these locals are then used for columns 6, 5, 4, 3 and 1 alike.
                case 412:
                case 415:
                    // hasHuoShiBuZhu chooses the form used for row 23, and hasMianFeiJiaoKeShu
                    // chooses the form used for row 24.
                    bool hasHuoShiBuZhu = ExtendGaoZhongHasHuoShiBuZhu;
                    bool hasMianFeiJiaoKeShu = ExtendGaoZhongHasMianFeiJiaoKeShu;
                    // In this branch, rows 21 to 24 of columns 6, 5, 4 and 3 each get SplitCell on
                    // their own, not a call that reads the column to their right. Row 20 of each
                    // column is then built from rows 21 to 24 of that same column.
                    SplitCell(this["$j2_3[21,6]$"]);
                    SplitCell(this["$j2_3[22,6]$"]);
                    if (hasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3[23,6]$"]);
                    }
                    else
                    {
                        // When the flag is false, row 23 gets the longer SplitCell form with true,
                        // 0D and the NPJXSS entries indexed 413 and 61. Row 24 uses the same form
                        // under its own flag, in every column.
                        SplitCell(this["$j2_3[23,6]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    if (hasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3[24,6]$"]);
                    }
                    else
                    {
                        SplitCell(this["$j2_3[24,6]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    // Row 20 must come after rows 21 to 24 of the same column, because it takes
                    // all four of them as arguments.
                    SplitCellWithQiZhong(this["$j2_3[20,6]$"], this["$j2_3[21,6]$"], this["$j2_3[22,6]$"], this["$j2_3[23,6]$"], this["$j2_3[24,6]$"]);
                    SplitCell(this["$j2_3[21,5]$"]);
                    SplitCell(this["$j2_3[22,5]$"]);
                    if (hasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3[23,5]$"]);
                    }
                    else
                    {
                        SplitCell(this["$j2_3[23,5]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    if (hasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3[24,5]$"]);
                    }
                    else
                    {
                        SplitCell(this["$j2_3[24,5]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    // Column 5 repeats the column 6 steps exactly, with no reference to any
                    // column-6 cell.
                    SplitCellWithQiZhong(this["$j2_3[20,5]$"], this["$j2_3[21,5]$"], this["$j2_3[22,5]$"], this["$j2_3[23,5]$"], this["$j2_3[24,5]$"]);
                    SplitCell(this["$j2_3[21,4]$"]);
                    SplitCell(this["$j2_3[22,4]$"]);
                    if (hasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3[23,4]$"]);
                    }
                    else
                    {
                        SplitCell(this["$j2_3[23,4]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    if (hasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3[24,4]$"]);
                    }
                    else
                    {
                        SplitCell(this["$j2_3[24,4]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    // Column 4 does the same. Here, unlike rows 4 to 11, column 4 is not derived
                    // from column 5.
                    SplitCellWithQiZhong(this["$j2_3[20,4]$"], this["$j2_3[21,4]$"], this["$j2_3[22,4]$"], this["$j2_3[23,4]$"], this["$j2_3[24,4]$"]);
                    SplitCell(this["$j2_3[21,3]$"]);
                    SplitCell(this["$j2_3[22,3]$"]);
                    if (hasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3[23,3]$"]);
                    }
                    else
                    {
                        SplitCell(this["$j2_3[23,3]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    if (hasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3[24,3]$"]);
                    }
                    else
                    {
                        SplitCell(this["$j2_3[24,3]$"], true, 0D, NPJXSS[413], NPJXSS[61]);
                    }
                    SplitCellWithQiZhong(this["$j2_3[20,3]$"], this["$j2_3[21,3]$"], this["$j2_3[22,3]$"], this["$j2_3[23,3]$"], this["$j2_3[24,3]$"]);
                    // Column 2 of rows 20 to 24 follows the same rule as rows 4 to 11: the row's
                    // column-3 cell plus its column-6 cell.
                    Addition(this["$j2_3[20,2]$"], this["$j2_3[20,3]$"], this["$j2_3[20,6]$"]);
                    Addition(this["$j2_3[21,2]$"], this["$j2_3[21,3]$"], this["$j2_3[21,6]$"]);
                    Addition(this["$j2_3[22,2]$"], this["$j2_3[22,3]$"], this["$j2_3[22,6]$"]);
                    Addition(this["$j2_3[23,2]$"], this["$j2_3[23,3]$"], this["$j2_3[23,6]$"]);
                    Addition(this["$j2_3[24,2]$"], this["$j2_3[24,3]$"], this["$j2_3[24,6]$"]);
                    // These pairs are registered and removed inside the branch. That happens
                    // before the row 12 block registers its own pairs for rows 13 to 19 and 25 to
                    // 31.
                    AddExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
                    AddExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
                    AddExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
                    AddExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
                    AddExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
                    // Rows 21 and 22 of column 1 use the short form. Rows 23 and 24 follow the
                    // flags read above.
                    SplitCellWithQiZhong(this["$j2_3[21,1]$"], this["$j2_3[21,2]$"]);
                    SplitCellWithQiZhong(this["$j2_3[22,1]$"], this["$j2_3[22,2]$"]);
                    if (hasHuoShiBuZhu)
                    {
                        SplitCellWithQiZhong(this["$j2_3[23,1]$"], this["$j2_3[23,2]$"]);
                    }
                    else
                    {
                        // With the flag false, row 23 of column 1 gets 0D and the NPJXSS entries
                        // ahead of its column-2 cell. This matches the longer form used for row 23
                        // in columns 6 to 3.
                        SplitCellWithQiZhong(this["$j2_3[23,1]$"], 0D, NPJXSS[413], NPJXSS[61], this["$j2_3[23,2]$"]);
                    }
                    if (hasMianFeiJiaoKeShu)
                    {
                        SplitCellWithQiZhong(this["$j2_3[24,1]$"], this["$j2_3[24,2]$"]);
                    }
                    else
                    {
                        SplitCellWithQiZhong(this["$j2_3[24,1]$"], 0D, NPJXSS[413], NPJXSS[61], this["$j2_3[24,2]$"]);
                    }
                    // Row 20 of column 1 takes rows 21 to 24 of column 1 as its children, and the
                    // column-2 cells of rows 20 to 24 as the matching set, listed in the same row
                    // order.
                    SplitCellWithQiZhongAndChildren(this["$j2_3[20,1]$"], new string[] { this["$j2_3[21,1]$"], this["$j2_3[22,1]$"], this["$j2_3[23,1]$"], this["$j2_3[24,1]$"] }, this["$j2_3[20,2]$"], new string[] { this["$j2_3[21,2]$"], this["$j2_3[22,2]$"], this["$j2_3[23,2]$"], this["$j2_3[24,2]$"] });
                    // The five pairs are removed only after the row 20 call above, which reads the
                    // column-2 cells of all five rows.
                    RemoveExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
                    RemoveExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
                    RemoveExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
                    RemoveExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
                    RemoveExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
                    break;
                // Case 414 does not touch column 6 for these rows. It starts at column 5, and it
                // derives column 2 from column 3 instead of combining columns 3 and 6.
                case 414:
                    // One call covers row 20 and rows 21 to 24 in column 5 together, with row 20
                    // named first.
                    SplitBothCellAndQiZhong(this["$j2_3[20,5]$"], this["$j2_3[21,5]$"], this["$j2_3[22,5]$"], this["$j2_3[23,5]$"], this["$j2_3[24,5]$"]);
                    // From column 4 leftward, each of rows 21 to 24 reads its own cell one column
                    // to the right. Row 20 is then built with the children-and-pairs form used for
                    // row 10.
                    SplitCellWithQiZhong(this["$j2_3[21,4]$"], this["$j2_3[21,5]$"]);
                    SplitCellWithQiZhong(this["$j2_3[22,4]$"], this["$j2_3[22,5]$"]);
                    SplitCellWithQiZhong(this["$j2_3[23,4]$"], this["$j2_3[23,5]$"]);
                    SplitCellWithQiZhong(this["$j2_3[24,4]$"], this["$j2_3[24,5]$"]);
                    // Row 20's column 4 takes its children's column-4 cells, and the column-5
                    // cells of rows 20 to 24, which were passed together to the single call at the
                    // top of this case.
                    SplitCellWithQiZhongAndChildren(this["$j2_3[20,4]$"],
                        new string[] { this["$j2_3[21,4]$"], this["$j2_3[22,4]$"], this["$j2_3[23,4]$"], this["$j2_3[24,4]$"] },
                        this["$j2_3[20,5]$"],
                        new string[] { this["$j2_3[21,5]$"], this["$j2_3[22,5]$"], this["$j2_3[23,5]$"], this["$j2_3[24,5]$"] });
                    SplitCellWithQiZhong(this["$j2_3[21,3]$"], this["$j2_3[21,4]$"]);
                    SplitCellWithQiZhong(this["$j2_3[22,3]$"], this["$j2_3[22,4]$"]);
                    SplitCellWithQiZhong(this["$j2_3[23,3]$"], this["$j2_3[23,4]$"]);
                    SplitCellWithQiZhong(this["$j2_3[24,3]$"], this["$j2_3[24,4]$"]);
                    // Column 3 repeats the step one column further left, reading the column-4
                    // cells set just above.
                    SplitCellWithQiZhongAndChildren(this["$j2_3[20,3]$"],
                        new string[] { this["$j2_3[21,3]$"], this["$j2_3[22,3]$"], this["$j2_3[23,3]$"], this["$j2_3[24,3]$"] },
                        this["$j2_3[20,4]$"],
                        new string[] { this["$j2_3[21,4]$"], this["$j2_3[22,4]$"], this["$j2_3[23,4]$"], this["$j2_3[24,4]$"] });
                    // Column 2 is reached by the same step as columns 4 and 3, so no Addition call
                    // in this case writes rows 20 to 24.
                    SplitCellWithQiZhong(this["$j2_3[21,2]$"], this["$j2_3[21,3]$"]);
                    SplitCellWithQiZhong(this["$j2_3[22,2]$"], this["$j2_3[22,3]$"]);
                    SplitCellWithQiZhong(this["$j2_3[23,2]$"], this["$j2_3[23,3]$"]);
                    SplitCellWithQiZhong(this["$j2_3[24,2]$"], this["$j2_3[24,3]$"]);
                    SplitCellWithQiZhongAndChildren(this["$j2_3[20,2]$"],
                        new string[] {
                        this["$j2_3[21,2]$"],
                        this["$j2_3[22,2]$"],
                        this["$j2_3[23,2]$"],
                        this["$j2_3[24,2]$"] },
                        this["$j2_3[20,3]$"],
                        new string[] {
                        this["$j2_3[21,3]$"],
                        this["$j2_3[22,3]$"],
                        this["$j2_3[23,3]$"],
                        this["$j2_3[24,3]$"] });
                    // Registration comes after column 2 is complete and before column 1, the same
                    // place as in the other branch.
                    AddExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
                    AddExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
                    AddExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
                    AddExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
                    AddExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
                    SplitCellWithQiZhong(this["$j2_3[21,1]$"], this["$j2_3[21,2]$"]);
                    SplitCellWithQiZhong(this["$j2_3[22,1]$"], this["$j2_3[22,2]$"]);
                    SplitCellWithQiZhong(this["$j2_3[23,1]$"], this["$j2_3[23,2]$"]);
                    SplitCellWithQiZhong(this["$j2_3[24,1]$"], this["$j2_3[24,2]$"]);
                    // Column 1 for row 20 has the same form, with the registered column-2 cells as
                    // its second set.
                    SplitCellWithQiZhongAndChildren(this["$j2_3[20,1]$"],
                        new string[] {
                        this["$j2_3[21,1]$"],
                        this["$j2_3[22,1]$"],
                        this["$j2_3[23,1]$"],
                        this["$j2_3[24,1]$"] },
                        this["$j2_3[20,2]$"],
                        new string[] {
                        this["$j2_3[21,2]$"],
                        this["$j2_3[22,2]$"],
                        this["$j2_3[23,2]$"],
                        this["$j2_3[24,2]$"] });
                    RemoveExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
                    RemoveExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
                    RemoveExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
                    RemoveExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
                    RemoveExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
                    break;
            }
            // This is the block for row 12 and its rows 13 to 31, column 6. Rows 20 to 24 were
            // handled by the switch, and only row 20 is named in row 12's list. Rows 13 and 14
            // pass "nmltxry", and the other rows before 26 use the one-argument form.
            SplitCell(this["$j2_3[13,6]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3[14,6]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3[15,6]$"]);
            SplitCell(this["$j2_3[16,6]$"]);
            SplitCell(this["$j2_3[17,6]$"]);
            SplitCell(this["$j2_3[18,6]$"]);
            SplitCell(this["$j2_3[19,6]$"]);
            SplitCell(this["$j2_3[25,6]$"]);
            // Rows 26 to 30 pass the same "nczzjzg" and false as rows 4 to 9. Rows 25 and 31 use
            // the plain form.
            SplitCell(this["$j2_3[26,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[27,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[28,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[29,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[30,6]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[31,6]$"]);
            // After row 12's own cell, the list names fifteen rows: 13 to 20 and 25 to 31. Rows 21
            // to 24 reach row 12 only through row 20.
            Addition(this["$j2_3[12,6]$"], this["$j2_3[13,6]$"], this["$j2_3[14,6]$"], this["$j2_3[15,6]$"], this["$j2_3[16,6]$"], this["$j2_3[17,6]$"], this["$j2_3[18,6]$"], this["$j2_3[19,6]$"], this["$j2_3[20,6]$"], this["$j2_3[25,6]$"], this["$j2_3[26,6]$"], this["$j2_3[27,6]$"], this["$j2_3[28,6]$"], this["$j2_3[29,6]$"], this["$j2_3[30,6]$"], this["$j2_3[31,6]$"]);
            // Column 5 repeats the column 6 calls row for row, with the same strings, and reads no
            // column-6 cell.
            SplitCell(this["$j2_3[13,5]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3[14,5]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3[15,5]$"]);
            SplitCell(this["$j2_3[16,5]$"]);
            SplitCell(this["$j2_3[17,5]$"]);
            SplitCell(this["$j2_3[18,5]$"]);
            SplitCell(this["$j2_3[19,5]$"]);
            SplitCell(this["$j2_3[25,5]$"]);
            SplitCell(this["$j2_3[26,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[27,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[28,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[29,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[30,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3[31,5]$"]);
            Addition(this["$j2_3[12,5]$"], this["$j2_3[13,5]$"], this["$j2_3[14,5]$"], this["$j2_3[15,5]$"], this["$j2_3[16,5]$"], this["$j2_3[17,5]$"], this["$j2_3[18,5]$"], this["$j2_3[19,5]$"], this["$j2_3[20,5]$"], this["$j2_3[25,5]$"], this["$j2_3[26,5]$"], this["$j2_3[27,5]$"], this["$j2_3[28,5]$"], this["$j2_3[29,5]$"], this["$j2_3[30,5]$"], this["$j2_3[31,5]$"]);
            // Rows 13 and 14 switch to SplitBothCellAndQiZhongAndChildren in column 4. Each passes
            // "nmltxry" and its own column-5 cell as the last argument.
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3[13,4]$"], "nmltxry", false, this["$j2_3[13,5]$"]);
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3[14,4]$"], "nmltxry", false, this["$j2_3[14,5]$"]);
            // Rows 15 to 19, 25 and 31 read only their column-5 cell. Rows 26 to 30 also pass
            // "nczzjzg" and false.
            SplitCellWithQiZhong(this["$j2_3[15,4]$"], this["$j2_3[15,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[16,4]$"], this["$j2_3[16,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[17,4]$"], this["$j2_3[17,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[18,4]$"], this["$j2_3[18,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[19,4]$"], this["$j2_3[19,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[25,4]$"], this["$j2_3[25,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[26,4]$"], "nczzjzg", false, this["$j2_3[26,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[27,4]$"], "nczzjzg", false, this["$j2_3[27,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[28,4]$"], "nczzjzg", false, this["$j2_3[28,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[29,4]$"], "nczzjzg", false, this["$j2_3[29,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[30,4]$"], "nczzjzg", false, this["$j2_3[30,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[31,4]$"], this["$j2_3[31,5]$"]);
            Addition(this["$j2_3[12,4]$"], this["$j2_3[13,4]$"], this["$j2_3[14,4]$"], this["$j2_3[15,4]$"], this["$j2_3[16,4]$"], this["$j2_3[17,4]$"], this["$j2_3[18,4]$"], this["$j2_3[19,4]$"], this["$j2_3[20,4]$"], this["$j2_3[25,4]$"], this["$j2_3[26,4]$"], this["$j2_3[27,4]$"], this["$j2_3[28,4]$"], this["$j2_3[29,4]$"], this["$j2_3[30,4]$"], this["$j2_3[31,4]$"]);
            // Rows 13 and 14 in column 3 read the column-4 cells set just above by the same
            // method.
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3[13,3]$"], "nmltxry", false, this["$j2_3[13,4]$"]);
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3[14,3]$"], "nmltxry", false, this["$j2_3[14,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[15,3]$"], this["$j2_3[15,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[16,3]$"], this["$j2_3[16,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[17,3]$"], this["$j2_3[17,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[18,3]$"], this["$j2_3[18,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[19,3]$"], this["$j2_3[19,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[25,3]$"], this["$j2_3[25,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[26,3]$"], "nczzjzg", false, this["$j2_3[26,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[27,3]$"], "nczzjzg", false, this["$j2_3[27,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[28,3]$"], "nczzjzg", false, this["$j2_3[28,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[29,3]$"], "nczzjzg", false, this["$j2_3[29,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[30,3]$"], "nczzjzg", false, this["$j2_3[30,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[31,3]$"], this["$j2_3[31,4]$"]);
            Addition(this["$j2_3[12,3]$"], this["$j2_3[13,3]$"], this["$j2_3[14,3]$"], this["$j2_3[15,3]$"], this["$j2_3[16,3]$"], this["$j2_3[17,3]$"], this["$j2_3[18,3]$"], this["$j2_3[19,3]$"], this["$j2_3[20,3]$"], this["$j2_3[25,3]$"], this["$j2_3[26,3]$"], this["$j2_3[27,3]$"], this["$j2_3[28,3]$"], this["$j2_3[29,3]$"], this["$j2_3[30,3]$"], this["$j2_3[31,3]$"]);
            // Column 2 of rows 13 to 31, and of row 12, comes from that row's own columns 3 and 6.
            // Row 20 is not listed here, since both switch branches set its column 2 themselves.
            Addition(this["$j2_3[13,2]$"], this["$j2_3[13,3]$"], this["$j2_3[13,6]$"]);
            Addition(this["$j2_3[14,2]$"], this["$j2_3[14,3]$"], this["$j2_3[14,6]$"]);
            Addition(this["$j2_3[15,2]$"], this["$j2_3[15,3]$"], this["$j2_3[15,6]$"]);
            Addition(this["$j2_3[16,2]$"], this["$j2_3[16,3]$"], this["$j2_3[16,6]$"]);
            Addition(this["$j2_3[17,2]$"], this["$j2_3[17,3]$"], this["$j2_3[17,6]$"]);
            Addition(this["$j2_3[18,2]$"], this["$j2_3[18,3]$"], this["$j2_3[18,6]$"]);
            Addition(this["$j2_3[19,2]$"], this["$j2_3[19,3]$"], this["$j2_3[19,6]$"]);
            Addition(this["$j2_3[25,2]$"], this["$j2_3[25,3]$"], this["$j2_3[25,6]$"]);
            Addition(this["$j2_3[26,2]$"], this["$j2_3[26,3]$"], this["$j2_3[26,6]$"]);
            Addition(this["$j2_3[27,2]$"], this["$j2_3[27,3]$"], this["$j2_3[27,6]$"]);
            Addition(this["$j2_3[28,2]$"], this["$j2_3[28,3]$"], this["$j2_3[28,6]$"]);
            Addition(this["$j2_3[29,2]$"], this["$j2_3[29,3]$"], this["$j2_3[29,6]$"]);
            Addition(this["$j2_3[30,2]$"], this["$j2_3[30,3]$"], this["$j2_3[30,6]$"]);
            Addition(this["$j2_3[31,2]$"], this["$j2_3[31,3]$"], this["$j2_3[31,6]$"]);
            // Row 12's column 2 is built from its own columns 3 and 6, unlike row 3, whose column
            // 2 is built from its member rows.
            Addition(this["$j2_3[12,2]$"], this["$j2_3[12,3]$"], this["$j2_3[12,6]$"]);
            // Row 12 and rows 20 to 24 are not registered here. Rows 20 to 24 had their pairs
            // inside the switch.
            AddExecutorsValue("$j2_3[13,2]$", "$j2_3f[13,1]$", executor);
            AddExecutorsValue("$j2_3[14,2]$", "$j2_3f[14,1]$", executor);
            AddExecutorsValue("$j2_3[15,2]$", "$j2_3f[15,1]$", executor);
            AddExecutorsValue("$j2_3[16,2]$", "$j2_3f[16,1]$", executor);
            AddExecutorsValue("$j2_3[17,2]$", "$j2_3f[17,1]$", executor);
            AddExecutorsValue("$j2_3[18,2]$", "$j2_3f[18,1]$", executor);
            AddExecutorsValue("$j2_3[19,2]$", "$j2_3f[19,1]$", executor);
            AddExecutorsValue("$j2_3[25,2]$", "$j2_3f[25,1]$", executor);
            AddExecutorsValue("$j2_3[26,2]$", "$j2_3f[26,1]$", executor);
            AddExecutorsValue("$j2_3[27,2]$", "$j2_3f[27,1]$", executor);
            AddExecutorsValue("$j2_3[28,2]$", "$j2_3f[28,1]$", executor);
            AddExecutorsValue("$j2_3[29,2]$", "$j2_3f[29,1]$", executor);
            AddExecutorsValue("$j2_3[30,2]$", "$j2_3f[30,1]$", executor);
            AddExecutorsValue("$j2_3[31,2]$", "$j2_3f[31,1]$", executor);
            // Row 12's column-1 cell appears twice in this column: here with its column-2 cell,
            // and again as the first argument of the Addition that follows the member rows.
            SplitCellWithQiZhong(this["$j2_3[12,1]$"], this["$j2_3[12,2]$"]);
            // Rows 13 and 14 go back to SplitCellWithQiZhong in column 1, still passing "nmltxry".
            // Rows 26 to 30 keep "nczzjzg".
            SplitCellWithQiZhong(this["$j2_3[13,1]$"], "nmltxry", false, this["$j2_3[13,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[14,1]$"], "nmltxry", false, this["$j2_3[14,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[15,1]$"], this["$j2_3[15,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[16,1]$"], this["$j2_3[16,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[17,1]$"], this["$j2_3[17,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[18,1]$"], this["$j2_3[18,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[19,1]$"], this["$j2_3[19,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[25,1]$"], this["$j2_3[25,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[26,1]$"], "nczzjzg", false, this["$j2_3[26,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[27,1]$"], "nczzjzg", false, this["$j2_3[27,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[28,1]$"], "nczzjzg", false, this["$j2_3[28,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[29,1]$"], "nczzjzg", false, this["$j2_3[29,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[30,1]$"], "nczzjzg", false, this["$j2_3[30,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[31,1]$"], this["$j2_3[31,2]$"]);
            // This is the same fifteen-row list as in columns 6 to 3. Row 20's column 1 was
            // produced inside the switch.
            Addition(this["$j2_3[12,1]$"], this["$j2_3[13,1]$"], this["$j2_3[14,1]$"], this["$j2_3[15,1]$"], this["$j2_3[16,1]$"], this["$j2_3[17,1]$"], this["$j2_3[18,1]$"], this["$j2_3[19,1]$"], this["$j2_3[20,1]$"], this["$j2_3[25,1]$"], this["$j2_3[26,1]$"], this["$j2_3[27,1]$"], this["$j2_3[28,1]$"], this["$j2_3[29,1]$"], this["$j2_3[30,1]$"], this["$j2_3[31,1]$"]);
            // Each removal matches one registration above, with the same keys and in the same
            // order.
            RemoveExecutorsValue("$j2_3[13,2]$", "$j2_3f[13,1]$", executor);
            RemoveExecutorsValue("$j2_3[14,2]$", "$j2_3f[14,1]$", executor);
            RemoveExecutorsValue("$j2_3[15,2]$", "$j2_3f[15,1]$", executor);
            RemoveExecutorsValue("$j2_3[16,2]$", "$j2_3f[16,1]$", executor);
            RemoveExecutorsValue("$j2_3[17,2]$", "$j2_3f[17,1]$", executor);
            RemoveExecutorsValue("$j2_3[18,2]$", "$j2_3f[18,1]$", executor);
            RemoveExecutorsValue("$j2_3[19,2]$", "$j2_3f[19,1]$", executor);
            RemoveExecutorsValue("$j2_3[25,2]$", "$j2_3f[25,1]$", executor);
            RemoveExecutorsValue("$j2_3[26,2]$", "$j2_3f[26,1]$", executor);
            RemoveExecutorsValue("$j2_3[27,2]$", "$j2_3f[27,1]$", executor);
            RemoveExecutorsValue("$j2_3[28,2]$", "$j2_3f[28,1]$", executor);
            RemoveExecutorsValue("$j2_3[29,2]$", "$j2_3f[29,1]$", executor);
            RemoveExecutorsValue("$j2_3[30,2]$", "$j2_3f[30,1]$", executor);
            RemoveExecutorsValue("$j2_3[31,2]$", "$j2_3f[31,1]$", executor);
            // This is the block for row 32 and rows 33 to 70, column 6. Alongside the plain rows
            // there are parent rows 40, 42, 47, 55, 64 and 67, each followed directly by its
            // children. For these, SplitBothCellAndQiZhong takes the parent first and the children
            // after it.
            SplitCell(this["$j2_3[33,6]$"]);
            SplitCell(this["$j2_3[34,6]$"]);
            SplitCell(this["$j2_3[35,6]$"]);
            SplitCell(this["$j2_3[36,6]$"]);
            SplitCell(this["$j2_3[37,6]$"]);
            SplitCell(this["$j2_3[38,6]$"]);
            SplitCell(this["$j2_3[39,6]$"]);
            // Row 40 has one child (41), 42 has three (43 to 45), 47 has two (48 and 49), 55 has
            // two (56 and 57), 64 has one (65) and 67 has three (68 to 70).
            SplitBothCellAndQiZhong(this["$j2_3[40,6]$"], this["$j2_3[41,6]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[42,6]$"], this["$j2_3[43,6]$"], this["$j2_3[44,6]$"], this["$j2_3[45,6]$"]);
            SplitCell(this["$j2_3[46,6]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[47,6]$"], this["$j2_3[48,6]$"], this["$j2_3[49,6]$"]);
            SplitCell(this["$j2_3[50,6]$"]);
            SplitCell(this["$j2_3[51,6]$"]);
            SplitCell(this["$j2_3[52,6]$"]);
            SplitCell(this["$j2_3[53,6]$"]);
            SplitCell(this["$j2_3[54,6]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[55,6]$"], this["$j2_3[56,6]$"], this["$j2_3[57,6]$"]);
            SplitCell(this["$j2_3[58,6]$"]);
            SplitCell(this["$j2_3[59,6]$"]);
            SplitCell(this["$j2_3[60,6]$"]);
            SplitCell(this["$j2_3[61,6]$"]);
            SplitCell(this["$j2_3[62,6]$"]);
            SplitCell(this["$j2_3[63,6]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[64,6]$"], this["$j2_3[65,6]$"]);
            SplitCell(this["$j2_3[66,6]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[67,6]$"], this["$j2_3[68,6]$"], this["$j2_3[69,6]$"], this["$j2_3[70,6]$"]);
            // Row 32's list names every plain row and every parent but never a child, so children
            // reach row 32 only through their parent. The list has 26 entries after row 32's own
            // cell.
            Addition(this["$j2_3[32,6]$"], this["$j2_3[33,6]$"], this["$j2_3[34,6]$"], this["$j2_3[35,6]$"], this["$j2_3[36,6]$"], this["$j2_3[37,6]$"], this["$j2_3[38,6]$"], this["$j2_3[39,6]$"], this["$j2_3[40,6]$"], this["$j2_3[42,6]$"], this["$j2_3[46,6]$"], this["$j2_3[47,6]$"], this["$j2_3[50,6]$"], this["$j2_3[51,6]$"], this["$j2_3[52,6]$"], this["$j2_3[53,6]$"], this["$j2_3[54,6]$"], this["$j2_3[55,6]$"], this["$j2_3[58,6]$"], this["$j2_3[59,6]$"], this["$j2_3[60,6]$"], this["$j2_3[61,6]$"], this["$j2_3[62,6]$"], this["$j2_3[63,6]$"], this["$j2_3[64,6]$"], this["$j2_3[66,6]$"], this["$j2_3[67,6]$"]);
            SplitCell(this["$j2_3[33,5]$"]);
            SplitCell(this["$j2_3[34,5]$"]);
            SplitCell(this["$j2_3[35,5]$"]);
            SplitCell(this["$j2_3[36,5]$"]);
            SplitCell(this["$j2_3[37,5]$"]);
            SplitCell(this["$j2_3[38,5]$"]);
            SplitCell(this["$j2_3[39,5]$"]);
            // Column 5 repeats the column 6 calls row for row and reads no column-6 cell.
            SplitBothCellAndQiZhong(this["$j2_3[40,5]$"], this["$j2_3[41,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[42,5]$"], this["$j2_3[43,5]$"], this["$j2_3[44,5]$"], this["$j2_3[45,5]$"]);
            SplitCell(this["$j2_3[46,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[47,5]$"], this["$j2_3[48,5]$"], this["$j2_3[49,5]$"]);
            SplitCell(this["$j2_3[50,5]$"]);
            SplitCell(this["$j2_3[51,5]$"]);
            SplitCell(this["$j2_3[52,5]$"]);
            SplitCell(this["$j2_3[53,5]$"]);
            SplitCell(this["$j2_3[54,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[55,5]$"], this["$j2_3[56,5]$"], this["$j2_3[57,5]$"]);
            SplitCell(this["$j2_3[58,5]$"]);
            SplitCell(this["$j2_3[59,5]$"]);
            SplitCell(this["$j2_3[60,5]$"]);
            SplitCell(this["$j2_3[61,5]$"]);
            SplitCell(this["$j2_3[62,5]$"]);
            SplitCell(this["$j2_3[63,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[64,5]$"], this["$j2_3[65,5]$"]);
            SplitCell(this["$j2_3[66,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[67,5]$"], this["$j2_3[68,5]$"], this["$j2_3[69,5]$"], this["$j2_3[70,5]$"]);
            Addition(this["$j2_3[32,5]$"], this["$j2_3[33,5]$"], this["$j2_3[34,5]$"], this["$j2_3[35,5]$"], this["$j2_3[36,5]$"], this["$j2_3[37,5]$"], this["$j2_3[38,5]$"], this["$j2_3[39,5]$"], this["$j2_3[40,5]$"], this["$j2_3[42,5]$"], this["$j2_3[46,5]$"], this["$j2_3[47,5]$"], this["$j2_3[50,5]$"], this["$j2_3[51,5]$"], this["$j2_3[52,5]$"], this["$j2_3[53,5]$"], this["$j2_3[54,5]$"], this["$j2_3[55,5]$"], this["$j2_3[58,5]$"], this["$j2_3[59,5]$"], this["$j2_3[60,5]$"], this["$j2_3[61,5]$"], this["$j2_3[62,5]$"], this["$j2_3[63,5]$"], this["$j2_3[64,5]$"], this["$j2_3[66,5]$"], this["$j2_3[67,5]$"]);
            // Column 4 starts with row 32 itself, read from its own column-5 cell, even though row
            // 32 is also the first argument of the Addition at the end of this column. Column 3
            // gives row 32 no call of its own.
            SplitCellWithQiZhong(this["$j2_3[32,4]$"], this["$j2_3[32,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[33,4]$"], this["$j2_3[33,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[34,4]$"], this["$j2_3[34,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[35,4]$"], this["$j2_3[35,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[36,4]$"], this["$j2_3[36,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[37,4]$"], this["$j2_3[37,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[38,4]$"], this["$j2_3[38,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[39,4]$"], this["$j2_3[39,5]$"]);
            // Children are processed before their parent, so that the parent call can take their
            // column-4 cells in its first array and the matching column-5 cells in its second.
            SplitCellWithQiZhong(this["$j2_3[41,4]$"], this["$j2_3[41,5]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[40,4]$"], new string[] { this["$j2_3[41,4]$"] }, this["$j2_3[40,5]$"], new string[] { this["$j2_3[41,5]$"] });
            SplitCellWithQiZhong(this["$j2_3[43,4]$"], this["$j2_3[43,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[44,4]$"], this["$j2_3[44,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[45,4]$"], this["$j2_3[45,5]$"]);
            // Row 42 lists its children as 43, 44 and 45 in both arrays, one column apart.
            SplitCellWithQiZhongAndChildren(this["$j2_3[42,4]$"], new string[] { this["$j2_3[43,4]$"], this["$j2_3[44,4]$"], this["$j2_3[45,4]$"] }, this["$j2_3[42,5]$"], new string[] { this["$j2_3[43,5]$"], this["$j2_3[44,5]$"], this["$j2_3[45,5]$"] });
            SplitCellWithQiZhong(this["$j2_3[46,4]$"], this["$j2_3[46,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[48,4]$"], this["$j2_3[48,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[49,4]$"], this["$j2_3[49,5]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[47,4]$"], new string[] { this["$j2_3[48,4]$"], this["$j2_3[49,4]$"] }, this["$j2_3[47,5]$"], new string[] { this["$j2_3[48,5]$"], this["$j2_3[49,5]$"] });
            SplitCellWithQiZhong(this["$j2_3[50,4]$"], this["$j2_3[50,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[51,4]$"], this["$j2_3[51,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[52,4]$"], this["$j2_3[52,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[53,4]$"], this["$j2_3[53,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[54,4]$"], this["$j2_3[54,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[56,4]$"], this["$j2_3[56,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[57,4]$"], this["$j2_3[57,5]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[55,4]$"], new string[] { this["$j2_3[56,4]$"], this["$j2_3[57,4]$"] }, this["$j2_3[55,5]$"], new string[] { this["$j2_3[56,5]$"], this["$j2_3[57,5]$"] });
            SplitCellWithQiZhong(this["$j2_3[58,4]$"], this["$j2_3[58,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[59,4]$"], this["$j2_3[59,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[60,4]$"], this["$j2_3[60,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[61,4]$"], this["$j2_3[61,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[62,4]$"], this["$j2_3[62,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[63,4]$"], this["$j2_3[63,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[65,4]$"], this["$j2_3[65,5]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[64,4]$"], new string[] { this["$j2_3[65,4]$"] }, this["$j2_3[64,5]$"], new string[] { this["$j2_3[65,5]$"] });
            SplitCellWithQiZhong(this["$j2_3[66,4]$"], this["$j2_3[66,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[68,4]$"], this["$j2_3[68,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[69,4]$"], this["$j2_3[69,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[70,4]$"], this["$j2_3[70,5]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[67,4]$"], new string[] { this["$j2_3[68,4]$"], this["$j2_3[69,4]$"], this["$j2_3[70,4]$"] }, this["$j2_3[67,5]$"], new string[] { this["$j2_3[68,5]$"], this["$j2_3[69,5]$"], this["$j2_3[70,5]$"] });
            // This is the same 26-entry list in column 4, run after every parent has been handled.
            Addition(this["$j2_3[32,4]$"], this["$j2_3[33,4]$"], this["$j2_3[34,4]$"], this["$j2_3[35,4]$"], this["$j2_3[36,4]$"], this["$j2_3[37,4]$"], this["$j2_3[38,4]$"], this["$j2_3[39,4]$"], this["$j2_3[40,4]$"], this["$j2_3[42,4]$"], this["$j2_3[46,4]$"], this["$j2_3[47,4]$"], this["$j2_3[50,4]$"], this["$j2_3[51,4]$"], this["$j2_3[52,4]$"], this["$j2_3[53,4]$"], this["$j2_3[54,4]$"], this["$j2_3[55,4]$"], this["$j2_3[58,4]$"], this["$j2_3[59,4]$"], this["$j2_3[60,4]$"], this["$j2_3[61,4]$"], this["$j2_3[62,4]$"], this["$j2_3[63,4]$"], this["$j2_3[64,4]$"], this["$j2_3[66,4]$"], this["$j2_3[67,4]$"]);
            // Column 3 mirrors column 4 one column to the left. Each cell reads its column-4
            // neighbour, with the same child-before-parent order.
            SplitCellWithQiZhong(this["$j2_3[33,3]$"], this["$j2_3[33,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[34,3]$"], this["$j2_3[34,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[35,3]$"], this["$j2_3[35,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[36,3]$"], this["$j2_3[36,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[37,3]$"], this["$j2_3[37,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[38,3]$"], this["$j2_3[38,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[39,3]$"], this["$j2_3[39,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[41,3]$"], this["$j2_3[41,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[40,3]$"], new string[] { this["$j2_3[41,3]$"] }, this["$j2_3[40,4]$"], new string[] { this["$j2_3[41,4]$"] });
            SplitCellWithQiZhong(this["$j2_3[43,3]$"], this["$j2_3[43,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[44,3]$"], this["$j2_3[44,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[45,3]$"], this["$j2_3[45,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[42,3]$"], new string[] { this["$j2_3[43,3]$"], this["$j2_3[44,3]$"], this["$j2_3[45,3]$"] }, this["$j2_3[42,4]$"], new string[] { this["$j2_3[43,4]$"], this["$j2_3[44,4]$"], this["$j2_3[45,4]$"] });
            SplitCellWithQiZhong(this["$j2_3[46,3]$"], this["$j2_3[46,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[48,3]$"], this["$j2_3[48,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[49,3]$"], this["$j2_3[49,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[47,3]$"], new string[] { this["$j2_3[48,3]$"], this["$j2_3[49,3]$"] }, this["$j2_3[47,4]$"], new string[] { this["$j2_3[48,4]$"], this["$j2_3[49,4]$"] });
            SplitCellWithQiZhong(this["$j2_3[50,3]$"], this["$j2_3[50,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[51,3]$"], this["$j2_3[51,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[52,3]$"], this["$j2_3[52,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[53,3]$"], this["$j2_3[53,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[54,3]$"], this["$j2_3[54,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[56,3]$"], this["$j2_3[56,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[57,3]$"], this["$j2_3[57,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[55,3]$"], new string[] { this["$j2_3[56,3]$"], this["$j2_3[57,3]$"] }, this["$j2_3[55,4]$"], new string[] { this["$j2_3[56,4]$"], this["$j2_3[57,4]$"] });
            SplitCellWithQiZhong(this["$j2_3[58,3]$"], this["$j2_3[58,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[59,3]$"], this["$j2_3[59,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[60,3]$"], this["$j2_3[60,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[61,3]$"], this["$j2_3[61,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[62,3]$"], this["$j2_3[62,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[63,3]$"], this["$j2_3[63,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[65,3]$"], this["$j2_3[65,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[64,3]$"], new string[] { this["$j2_3[65,3]$"] }, this["$j2_3[64,4]$"], new string[] { this["$j2_3[65,4]$"] });
            SplitCellWithQiZhong(this["$j2_3[66,3]$"], this["$j2_3[66,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[68,3]$"], this["$j2_3[68,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[69,3]$"], this["$j2_3[69,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[70,3]$"], this["$j2_3[70,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[67,3]$"], new string[] { this["$j2_3[68,3]$"], this["$j2_3[69,3]$"], this["$j2_3[70,3]$"] }, this["$j2_3[67,4]$"], new string[] { this["$j2_3[68,4]$"], this["$j2_3[69,4]$"], this["$j2_3[70,4]$"] });
            Addition(this["$j2_3[32,3]$"], this["$j2_3[33,3]$"], this["$j2_3[34,3]$"], this["$j2_3[35,3]$"], this["$j2_3[36,3]$"], this["$j2_3[37,3]$"], this["$j2_3[38,3]$"], this["$j2_3[39,3]$"], this["$j2_3[40,3]$"], this["$j2_3[42,3]$"], this["$j2_3[46,3]$"], this["$j2_3[47,3]$"], this["$j2_3[50,3]$"], this["$j2_3[51,3]$"], this["$j2_3[52,3]$"], this["$j2_3[53,3]$"], this["$j2_3[54,3]$"], this["$j2_3[55,3]$"], this["$j2_3[58,3]$"], this["$j2_3[59,3]$"], this["$j2_3[60,3]$"], this["$j2_3[61,3]$"], this["$j2_3[62,3]$"], this["$j2_3[63,3]$"], this["$j2_3[64,3]$"], this["$j2_3[66,3]$"], this["$j2_3[67,3]$"]);
            // Column 2 of every row from 32 to 70, children included, is built from the row's own
            // columns 3 and 6. Child rows are listed just ahead of their parent.
            Addition(this["$j2_3[32,2]$"], this["$j2_3[32,3]$"], this["$j2_3[32,6]$"]);
            Addition(this["$j2_3[33,2]$"], this["$j2_3[33,3]$"], this["$j2_3[33,6]$"]);
            Addition(this["$j2_3[34,2]$"], this["$j2_3[34,3]$"], this["$j2_3[34,6]$"]);
            Addition(this["$j2_3[35,2]$"], this["$j2_3[35,3]$"], this["$j2_3[35,6]$"]);
            Addition(this["$j2_3[36,2]$"], this["$j2_3[36,3]$"], this["$j2_3[36,6]$"]);
            Addition(this["$j2_3[37,2]$"], this["$j2_3[37,3]$"], this["$j2_3[37,6]$"]);
            Addition(this["$j2_3[38,2]$"], this["$j2_3[38,3]$"], this["$j2_3[38,6]$"]);
            Addition(this["$j2_3[39,2]$"], this["$j2_3[39,3]$"], this["$j2_3[39,6]$"]);
            Addition(this["$j2_3[41,2]$"], this["$j2_3[41,3]$"], this["$j2_3[41,6]$"]);
            Addition(this["$j2_3[40,2]$"], this["$j2_3[40,3]$"], this["$j2_3[40,6]$"]);
            Addition(this["$j2_3[43,2]$"], this["$j2_3[43,3]$"], this["$j2_3[43,6]$"]);
            Addition(this["$j2_3[44,2]$"], this["$j2_3[44,3]$"], this["$j2_3[44,6]$"]);
            Addition(this["$j2_3[45,2]$"], this["$j2_3[45,3]$"], this["$j2_3[45,6]$"]);
            Addition(this["$j2_3[42,2]$"], this["$j2_3[42,3]$"], this["$j2_3[42,6]$"]);
            Addition(this["$j2_3[46,2]$"], this["$j2_3[46,3]$"], this["$j2_3[46,6]$"]);
            Addition(this["$j2_3[48,2]$"], this["$j2_3[48,3]$"], this["$j2_3[48,6]$"]);
            Addition(this["$j2_3[49,2]$"], this["$j2_3[49,3]$"], this["$j2_3[49,6]$"]);
            Addition(this["$j2_3[47,2]$"], this["$j2_3[47,3]$"], this["$j2_3[47,6]$"]);
            Addition(this["$j2_3[50,2]$"], this["$j2_3[50,3]$"], this["$j2_3[50,6]$"]);
            Addition(this["$j2_3[51,2]$"], this["$j2_3[51,3]$"], this["$j2_3[51,6]$"]);
            Addition(this["$j2_3[52,2]$"], this["$j2_3[52,3]$"], this["$j2_3[52,6]$"]);
            Addition(this["$j2_3[53,2]$"], this["$j2_3[53,3]$"], this["$j2_3[53,6]$"]);
            Addition(this["$j2_3[54,2]$"], this["$j2_3[54,3]$"], this["$j2_3[54,6]$"]);
            Addition(this["$j2_3[56,2]$"], this["$j2_3[56,3]$"], this["$j2_3[56,6]$"]);
            Addition(this["$j2_3[57,2]$"], this["$j2_3[57,3]$"], this["$j2_3[57,6]$"]);
            Addition(this["$j2_3[55,2]$"], this["$j2_3[55,3]$"], this["$j2_3[55,6]$"]);
            Addition(this["$j2_3[58,2]$"], this["$j2_3[58,3]$"], this["$j2_3[58,6]$"]);
            Addition(this["$j2_3[59,2]$"], this["$j2_3[59,3]$"], this["$j2_3[59,6]$"]);
            Addition(this["$j2_3[60,2]$"], this["$j2_3[60,3]$"], this["$j2_3[60,6]$"]);
            Addition(this["$j2_3[61,2]$"], this["$j2_3[61,3]$"], this["$j2_3[61,6]$"]);
            Addition(this["$j2_3[62,2]$"], this["$j2_3[62,3]$"], this["$j2_3[62,6]$"]);
            Addition(this["$j2_3[63,2]$"], this["$j2_3[63,3]$"], this["$j2_3[63,6]$"]);
            Addition(this["$j2_3[65,2]$"], this["$j2_3[65,3]$"], this["$j2_3[65,6]$"]);
            Addition(this["$j2_3[64,2]$"], this["$j2_3[64,3]$"], this["$j2_3[64,6]$"]);
            Addition(this["$j2_3[66,2]$"], this["$j2_3[66,3]$"], this["$j2_3[66,6]$"]);
            Addition(this["$j2_3[68,2]$"], this["$j2_3[68,3]$"], this["$j2_3[68,6]$"]);
            Addition(this["$j2_3[69,2]$"], this["$j2_3[69,3]$"], this["$j2_3[69,6]$"]);
            Addition(this["$j2_3[70,2]$"], this["$j2_3[70,3]$"], this["$j2_3[70,6]$"]);
            Addition(this["$j2_3[67,2]$"], this["$j2_3[67,3]$"], this["$j2_3[67,6]$"]);

            // All 38 rows from 33 to 70 are paired here, children included. Row 32 is not paired.
            AddExecutorsValue("$j2_3[33,2]$", "$j2_3f[33,1]$", executor);
            AddExecutorsValue("$j2_3[34,2]$", "$j2_3f[34,1]$", executor);
            AddExecutorsValue("$j2_3[35,2]$", "$j2_3f[35,1]$", executor);
            AddExecutorsValue("$j2_3[36,2]$", "$j2_3f[36,1]$", executor);
            AddExecutorsValue("$j2_3[37,2]$", "$j2_3f[37,1]$", executor);
            AddExecutorsValue("$j2_3[38,2]$", "$j2_3f[38,1]$", executor);
            AddExecutorsValue("$j2_3[39,2]$", "$j2_3f[39,1]$", executor);
            AddExecutorsValue("$j2_3[40,2]$", "$j2_3f[40,1]$", executor);
            AddExecutorsValue("$j2_3[41,2]$", "$j2_3f[41,1]$", executor);
            AddExecutorsValue("$j2_3[42,2]$", "$j2_3f[42,1]$", executor);
            AddExecutorsValue("$j2_3[43,2]$", "$j2_3f[43,1]$", executor);
            AddExecutorsValue("$j2_3[44,2]$", "$j2_3f[44,1]$", executor);
            AddExecutorsValue("$j2_3[45,2]$", "$j2_3f[45,1]$", executor);
            AddExecutorsValue("$j2_3[46,2]$", "$j2_3f[46,1]$", executor);
            AddExecutorsValue("$j2_3[47,2]$", "$j2_3f[47,1]$", executor);
            AddExecutorsValue("$j2_3[48,2]$", "$j2_3f[48,1]$", executor);
            AddExecutorsValue("$j2_3[49,2]$", "$j2_3f[49,1]$", executor);
            AddExecutorsValue("$j2_3[50,2]$", "$j2_3f[50,1]$", executor);
            AddExecutorsValue("$j2_3[51,2]$", "$j2_3f[51,1]$", executor);
            AddExecutorsValue("$j2_3[52,2]$", "$j2_3f[52,1]$", executor);
            AddExecutorsValue("$j2_3[53,2]$", "$j2_3f[53,1]$", executor);
            AddExecutorsValue("$j2_3[54,2]$", "$j2_3f[54,1]$", executor);
            AddExecutorsValue("$j2_3[55,2]$", "$j2_3f[55,1]$", executor);
            AddExecutorsValue("$j2_3[56,2]$", "$j2_3f[56,1]$", executor);
            AddExecutorsValue("$j2_3[57,2]$", "$j2_3f[57,1]$", executor);
            AddExecutorsValue("$j2_3[58,2]$", "$j2_3f[58,1]$", executor);
            AddExecutorsValue("$j2_3[59,2]$", "$j2_3f[59,1]$", executor);
            AddExecutorsValue("$j2_3[60,2]$", "$j2_3f[60,1]$", executor);
            AddExecutorsValue("$j2_3[61,2]$", "$j2_3f[61,1]$", executor);
            AddExecutorsValue("$j2_3[62,2]$", "$j2_3f[62,1]$", executor);
            AddExecutorsValue("$j2_3[63,2]$", "$j2_3f[63,1]$", executor);
            AddExecutorsValue("$j2_3[64,2]$", "$j2_3f[64,1]$", executor);
            AddExecutorsValue("$j2_3[65,2]$", "$j2_3f[65,1]$", executor);
            AddExecutorsValue("$j2_3[66,2]$", "$j2_3f[66,1]$", executor);
            AddExecutorsValue("$j2_3[67,2]$", "$j2_3f[67,1]$", executor);
            AddExecutorsValue("$j2_3[68,2]$", "$j2_3f[68,1]$", executor);
            AddExecutorsValue("$j2_3[69,2]$", "$j2_3f[69,1]$", executor);
            AddExecutorsValue("$j2_3[70,2]$", "$j2_3f[70,1]$", executor);
            // Column 1 follows the column 4 shape. Each row reads its column-2 cell, and each
            // parent takes its children's column-1 and column-2 cells once the children are done.
            // Row 32 gets no call of its own here, only the Addition below.
            SplitCellWithQiZhong(this["$j2_3[33,1]$"], this["$j2_3[33,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[34,1]$"], this["$j2_3[34,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[35,1]$"], this["$j2_3[35,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[36,1]$"], this["$j2_3[36,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[37,1]$"], this["$j2_3[37,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[38,1]$"], this["$j2_3[38,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[39,1]$"], this["$j2_3[39,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[41,1]$"], this["$j2_3[41,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[40,1]$"], new string[] { this["$j2_3[41,1]$"] }, this["$j2_3[40,2]$"], new string[] { this["$j2_3[41,2]$"] });
            SplitCellWithQiZhong(this["$j2_3[43,1]$"], this["$j2_3[43,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[44,1]$"], this["$j2_3[44,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[45,1]$"], this["$j2_3[45,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[42,1]$"], new string[] { this["$j2_3[43,1]$"], this["$j2_3[44,1]$"], this["$j2_3[45,1]$"] }, this["$j2_3[42,2]$"], new string[] { this["$j2_3[43,2]$"], this["$j2_3[44,2]$"], this["$j2_3[45,2]$"] });
            SplitCellWithQiZhong(this["$j2_3[46,1]$"], this["$j2_3[46,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[48,1]$"], this["$j2_3[48,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[49,1]$"], this["$j2_3[49,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[47,1]$"], new string[] { this["$j2_3[48,1]$"], this["$j2_3[49,1]$"] }, this["$j2_3[47,2]$"], new string[] { this["$j2_3[48,2]$"], this["$j2_3[49,2]$"] });
            SplitCellWithQiZhong(this["$j2_3[50,1]$"], this["$j2_3[50,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[51,1]$"], this["$j2_3[51,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[52,1]$"], this["$j2_3[52,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[53,1]$"], this["$j2_3[53,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[54,1]$"], this["$j2_3[54,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[56,1]$"], this["$j2_3[56,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[57,1]$"], this["$j2_3[57,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[55,1]$"], new string[] { this["$j2_3[56,1]$"], this["$j2_3[57,1]$"] }, this["$j2_3[55,2]$"], new string[] { this["$j2_3[56,2]$"], this["$j2_3[57,2]$"] });
            SplitCellWithQiZhong(this["$j2_3[58,1]$"], this["$j2_3[58,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[59,1]$"], this["$j2_3[59,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[60,1]$"], this["$j2_3[60,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[61,1]$"], this["$j2_3[61,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[62,1]$"], this["$j2_3[62,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[63,1]$"], this["$j2_3[63,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[65,1]$"], this["$j2_3[65,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[64,1]$"], new string[] { this["$j2_3[65,1]$"] }, this["$j2_3[64,2]$"], new string[] { this["$j2_3[65,2]$"] });
            SplitCellWithQiZhong(this["$j2_3[66,1]$"], this["$j2_3[66,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[68,1]$"], this["$j2_3[68,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[69,1]$"], this["$j2_3[69,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[70,1]$"], this["$j2_3[70,2]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[67,1]$"], new string[] { this["$j2_3[68,1]$"], this["$j2_3[69,1]$"], this["$j2_3[70,1]$"] }, this["$j2_3[67,2]$"], new string[] { this["$j2_3[68,2]$"], this["$j2_3[69,2]$"], this["$j2_3[70,2]$"] });
            // This is the same 26-entry list for column 1, built while all 38 pairs are still
            // registered.
            Addition(this["$j2_3[32,1]$"], this["$j2_3[33,1]$"], this["$j2_3[34,1]$"], this["$j2_3[35,1]$"], this["$j2_3[36,1]$"], this["$j2_3[37,1]$"], this["$j2_3[38,1]$"], this["$j2_3[39,1]$"], this["$j2_3[40,1]$"], this["$j2_3[42,1]$"], this["$j2_3[46,1]$"], this["$j2_3[47,1]$"], this["$j2_3[50,1]$"], this["$j2_3[51,1]$"], this["$j2_3[52,1]$"], this["$j2_3[53,1]$"], this["$j2_3[54,1]$"], this["$j2_3[55,1]$"], this["$j2_3[58,1]$"], this["$j2_3[59,1]$"], this["$j2_3[60,1]$"], this["$j2_3[61,1]$"], this["$j2_3[62,1]$"], this["$j2_3[63,1]$"], this["$j2_3[64,1]$"], this["$j2_3[66,1]$"], this["$j2_3[67,1]$"]);
            RemoveExecutorsValue("$j2_3[33,2]$", "$j2_3f[33,1]$", executor);
            RemoveExecutorsValue("$j2_3[34,2]$", "$j2_3f[34,1]$", executor);
            RemoveExecutorsValue("$j2_3[35,2]$", "$j2_3f[35,1]$", executor);
            RemoveExecutorsValue("$j2_3[36,2]$", "$j2_3f[36,1]$", executor);
            RemoveExecutorsValue("$j2_3[37,2]$", "$j2_3f[37,1]$", executor);
            RemoveExecutorsValue("$j2_3[38,2]$", "$j2_3f[38,1]$", executor);
            RemoveExecutorsValue("$j2_3[39,2]$", "$j2_3f[39,1]$", executor);
            RemoveExecutorsValue("$j2_3[40,2]$", "$j2_3f[40,1]$", executor);
            RemoveExecutorsValue("$j2_3[41,2]$", "$j2_3f[41,1]$", executor);
            RemoveExecutorsValue("$j2_3[42,2]$", "$j2_3f[42,1]$", executor);
            RemoveExecutorsValue("$j2_3[43,2]$", "$j2_3f[43,1]$", executor);
            RemoveExecutorsValue("$j2_3[44,2]$", "$j2_3f[44,1]$", executor);
            RemoveExecutorsValue("$j2_3[45,2]$", "$j2_3f[45,1]$", executor);
            RemoveExecutorsValue("$j2_3[46,2]$", "$j2_3f[46,1]$", executor);
            RemoveExecutorsValue("$j2_3[47,2]$", "$j2_3f[47,1]$", executor);
            RemoveExecutorsValue("$j2_3[48,2]$", "$j2_3f[48,1]$", executor);
            RemoveExecutorsValue("$j2_3[49,2]$", "$j2_3f[49,1]$", executor);
            RemoveExecutorsValue("$j2_3[50,2]$", "$j2_3f[50,1]$", executor);
            RemoveExecutorsValue("$j2_3[51,2]$", "$j2_3f[51,1]$", executor);
            RemoveExecutorsValue("$j2_3[52,2]$", "$j2_3f[52,1]$", executor);
            RemoveExecutorsValue("$j2_3[53,2]$", "$j2_3f[53,1]$", executor);
            RemoveExecutorsValue("$j2_3[54,2]$", "$j2_3f[54,1]$", executor);
            RemoveExecutorsValue("$j2_3[55,2]$", "$j2_3f[55,1]$", executor);
            RemoveExecutorsValue("$j2_3[56,2]$", "$j2_3f[56,1]$", executor);
            RemoveExecutorsValue("$j2_3[57,2]$", "$j2_3f[57,1]$", executor);
            RemoveExecutorsValue("$j2_3[58,2]$", "$j2_3f[58,1]$", executor);
            RemoveExecutorsValue("$j2_3[59,2]$", "$j2_3f[59,1]$", executor);
            RemoveExecutorsValue("$j2_3[60,2]$", "$j2_3f[60,1]$", executor);
            RemoveExecutorsValue("$j2_3[61,2]$", "$j2_3f[61,1]$", executor);
            RemoveExecutorsValue("$j2_3[62,2]$", "$j2_3f[62,1]$", executor);
            RemoveExecutorsValue("$j2_3[63,2]$", "$j2_3f[63,1]$", executor);
            RemoveExecutorsValue("$j2_3[64,2]$", "$j2_3f[64,1]$", executor);
            RemoveExecutorsValue("$j2_3[65,2]$", "$j2_3f[65,1]$", executor);
            RemoveExecutorsValue("$j2_3[66,2]$", "$j2_3f[66,1]$", executor);
            RemoveExecutorsValue("$j2_3[67,2]$", "$j2_3f[67,1]$", executor);
            RemoveExecutorsValue("$j2_3[68,2]$", "$j2_3f[68,1]$", executor);
            RemoveExecutorsValue("$j2_3[69,2]$", "$j2_3f[69,1]$", executor);
            RemoveExecutorsValue("$j2_3[70,2]$", "$j2_3f[70,1]$", executor);
            // This is the block for row 71 and rows 72 to 80. Row 80 is the only child, belonging
            // to row 79, and row 71's lists name rows 72 to 79.
            SplitCell(this["$j2_3[72,6]$"]);
            SplitCell(this["$j2_3[73,6]$"]);
            SplitCell(this["$j2_3[74,6]$"]);
            SplitCell(this["$j2_3[75,6]$"]);
            SplitCell(this["$j2_3[76,6]$"]);
            SplitCell(this["$j2_3[77,6]$"]);
            SplitCell(this["$j2_3[78,6]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[79,6]$"], this["$j2_3[80,6]$"]);
            // Row 71's column-6 list names 72 to 79, without 80.
            Addition(this["$j2_3[71,6]$"], this["$j2_3[72,6]$"], this["$j2_3[73,6]$"], this["$j2_3[74,6]$"], this["$j2_3[75,6]$"], this["$j2_3[76,6]$"], this["$j2_3[77,6]$"], this["$j2_3[78,6]$"], this["$j2_3[79,6]$"]);
            SplitCell(this["$j2_3[71,5]$"]);
            SplitCell(this["$j2_3[72,5]$"]);
            SplitCell(this["$j2_3[73,5]$"]);
            SplitCell(this["$j2_3[74,5]$"]);
            SplitCell(this["$j2_3[75,5]$"]);
            SplitCell(this["$j2_3[76,5]$"]);
            SplitCell(this["$j2_3[77,5]$"]);
            SplitCell(this["$j2_3[78,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3[79,5]$"], this["$j2_3[80,5]$"]);
            Addition(this["$j2_3[71,5]$"], this["$j2_3[72,5]$"], this["$j2_3[73,5]$"], this["$j2_3[74,5]$"], this["$j2_3[75,5]$"], this["$j2_3[76,5]$"], this["$j2_3[77,5]$"], this["$j2_3[78,5]$"], this["$j2_3[79,5]$"]);
            // Row 71 gets its own call in columns 4 and 3 before its Addition, as row 32 does in
            // column 4.
            SplitCellWithQiZhong(this["$j2_3[71,4]$"], this["$j2_3[71,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[72,4]$"], this["$j2_3[72,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[73,4]$"], this["$j2_3[73,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[74,4]$"], this["$j2_3[74,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[75,4]$"], this["$j2_3[75,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[76,4]$"], this["$j2_3[76,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[77,4]$"], this["$j2_3[77,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[78,4]$"], this["$j2_3[78,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[80,4]$"], this["$j2_3[80,5]$"]);
            // Row 79 takes row 80 as its only child, with the column-5 cells of both rows as the
            // matching set.
            SplitCellWithQiZhongAndChildren(this["$j2_3[79,4]$"], new string[] { this["$j2_3[80,4]$"] }, this["$j2_3[79,5]$"], new string[] { this["$j2_3[80,5]$"] });
            Addition(this["$j2_3[71,4]$"], this["$j2_3[72,4]$"], this["$j2_3[73,4]$"], this["$j2_3[74,4]$"], this["$j2_3[75,4]$"], this["$j2_3[76,4]$"], this["$j2_3[77,4]$"], this["$j2_3[78,4]$"], this["$j2_3[79,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[71,3]$"], this["$j2_3[71,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[72,3]$"], this["$j2_3[72,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[73,3]$"], this["$j2_3[73,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[74,3]$"], this["$j2_3[74,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[75,3]$"], this["$j2_3[75,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[76,3]$"], this["$j2_3[76,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[77,3]$"], this["$j2_3[77,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[78,3]$"], this["$j2_3[78,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[80,3]$"], this["$j2_3[80,4]$"]);
            SplitCellWithQiZhongAndChildren(this["$j2_3[79,3]$"], new string[] { this["$j2_3[80,3]$"] }, this["$j2_3[79,4]$"], new string[] { this["$j2_3[80,4]$"] });
            Addition(this["$j2_3[71,3]$"], this["$j2_3[72,3]$"], this["$j2_3[73,3]$"], this["$j2_3[74,3]$"], this["$j2_3[75,3]$"], this["$j2_3[76,3]$"], this["$j2_3[77,3]$"], this["$j2_3[78,3]$"], this["$j2_3[79,3]$"]);
            // Each row from 71 to 80 takes its own column-3 and column-6 cells. Row 80 is listed
            // before row 79.
            Addition(this["$j2_3[71,2]$"], this["$j2_3[71,3]$"], this["$j2_3[71,6]$"]);
            Addition(this["$j2_3[72,2]$"], this["$j2_3[72,3]$"], this["$j2_3[72,6]$"]);
            Addition(this["$j2_3[73,2]$"], this["$j2_3[73,3]$"], this["$j2_3[73,6]$"]);
            Addition(this["$j2_3[74,2]$"], this["$j2_3[74,3]$"], this["$j2_3[74,6]$"]);
            Addition(this["$j2_3[75,2]$"], this["$j2_3[75,3]$"], this["$j2_3[75,6]$"]);
            Addition(this["$j2_3[76,2]$"], this["$j2_3[76,3]$"], this["$j2_3[76,6]$"]);
            Addition(this["$j2_3[77,2]$"], this["$j2_3[77,3]$"], this["$j2_3[77,6]$"]);
            Addition(this["$j2_3[78,2]$"], this["$j2_3[78,3]$"], this["$j2_3[78,6]$"]);
            Addition(this["$j2_3[80,2]$"], this["$j2_3[80,3]$"], this["$j2_3[80,6]$"]);
            Addition(this["$j2_3[79,2]$"], this["$j2_3[79,3]$"], this["$j2_3[79,6]$"]);
            // Rows 72 to 80 are paired. Row 71 is left out here and in the removals below.
            AddExecutorsValue("$j2_3[72,2]$", "$j2_3f[72,1]$", executor);
            AddExecutorsValue("$j2_3[73,2]$", "$j2_3f[73,1]$", executor);
            AddExecutorsValue("$j2_3[74,2]$", "$j2_3f[74,1]$", executor);
            AddExecutorsValue("$j2_3[75,2]$", "$j2_3f[75,1]$", executor);
            AddExecutorsValue("$j2_3[76,2]$", "$j2_3f[76,1]$", executor);
            AddExecutorsValue("$j2_3[77,2]$", "$j2_3f[77,1]$", executor);
            AddExecutorsValue("$j2_3[78,2]$", "$j2_3f[78,1]$", executor);
            AddExecutorsValue("$j2_3[79,2]$", "$j2_3f[79,1]$", executor);
            AddExecutorsValue("$j2_3[80,2]$", "$j2_3f[80,1]$", executor);
            SplitCellWithQiZhong(this["$j2_3[71,1]$"], this["$j2_3[71,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[72,1]$"], this["$j2_3[72,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[73,1]$"], this["$j2_3[73,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[74,1]$"], this["$j2_3[74,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[75,1]$"], this["$j2_3[75,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[76,1]$"], this["$j2_3[76,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[77,1]$"], this["$j2_3[77,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[78,1]$"], this["$j2_3[78,2]$"]);
            SplitCellWithQiZhong(this["$j2_3[80,1]$"], this["$j2_3[80,2]$"]);
            // Row 79's column 1 runs after row 80's, which it takes as its child.
            SplitCellWithQiZhongAndChildren(this["$j2_3[79,1]$"], new string[] { this["$j2_3[80,1]$"] }, this["$j2_3[79,2]$"], new string[] { this["$j2_3[80,2]$"] });
            Addition(this["$j2_3[71,1]$"], this["$j2_3[72,1]$"], this["$j2_3[73,1]$"], this["$j2_3[74,1]$"], this["$j2_3[75,1]$"], this["$j2_3[76,1]$"], this["$j2_3[77,1]$"], this["$j2_3[78,1]$"], this["$j2_3[79,1]$"]);
            RemoveExecutorsValue("$j2_3[72,2]$", "$j2_3f[72,1]$", executor);
            RemoveExecutorsValue("$j2_3[73,2]$", "$j2_3f[73,1]$", executor);
            RemoveExecutorsValue("$j2_3[74,2]$", "$j2_3f[74,1]$", executor);
            RemoveExecutorsValue("$j2_3[75,2]$", "$j2_3f[75,1]$", executor);
            RemoveExecutorsValue("$j2_3[76,2]$", "$j2_3f[76,1]$", executor);
            RemoveExecutorsValue("$j2_3[77,2]$", "$j2_3f[77,1]$", executor);
            RemoveExecutorsValue("$j2_3[78,2]$", "$j2_3f[78,1]$", executor);
            RemoveExecutorsValue("$j2_3[79,2]$", "$j2_3f[79,1]$", executor);
            RemoveExecutorsValue("$j2_3[80,2]$", "$j2_3f[80,1]$", executor);
            // Row 81 stands alone. Columns 6, 5 and 4 each get the plain SplitCell, column 3 reads
            // column 4, column 2 combines columns 3 and 6, and column 1 reads column 2.
            SplitCell(this["$j2_3[81,6]$"]);
            SplitCell(this["$j2_3[81,5]$"]);
            SplitCell(this["$j2_3[81,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[81,3]$"], this["$j2_3[81,4]$"]);
            Addition(this["$j2_3[81,2]$"], this["$j2_3[81,3]$"], this["$j2_3[81,6]$"]);
            // Row 81's pair is added right after its column 2 is built and removed right after
            // column 1, with nothing else in between.
            AddExecutorsValue("$j2_3[81,2]$", "$j2_3f[81,1]$", executor);
            SplitCellWithQiZhong(this["$j2_3[81,1]$"], this["$j2_3[81,2]$"]);
            RemoveExecutorsValue("$j2_3[81,2]$", "$j2_3f[81,1]$", executor);
            // Row 2 combines the five block heads in every column: rows 3, 12, 32, 71 and 81. All
            // five blocks must be complete before these six calls.
            Addition(this["$j2_3[2,6]$"], this["$j2_3[3,6]$"], this["$j2_3[12,6]$"], this["$j2_3[32,6]$"], this["$j2_3[71,6]$"], this["$j2_3[81,6]$"]);
            Addition(this["$j2_3[2,5]$"], this["$j2_3[3,5]$"], this["$j2_3[12,5]$"], this["$j2_3[32,5]$"], this["$j2_3[71,5]$"], this["$j2_3[81,5]$"]);
            Addition(this["$j2_3[2,4]$"], this["$j2_3[3,4]$"], this["$j2_3[12,4]$"], this["$j2_3[32,4]$"], this["$j2_3[71,4]$"], this["$j2_3[81,4]$"]);
            Addition(this["$j2_3[2,3]$"], this["$j2_3[3,3]$"], this["$j2_3[12,3]$"], this["$j2_3[32,3]$"], this["$j2_3[71,3]$"], this["$j2_3[81,3]$"]);
            // Column 2 of row 2 is built from the block heads, as row 3's column 2 is built from
            // its members, not from row 2's own columns 3 and 6.
            Addition(this["$j2_3[2,2]$"], this["$j2_3[3,2]$"], this["$j2_3[12,2]$"], this["$j2_3[32,2]$"], this["$j2_3[71,2]$"], this["$j2_3[81,2]$"]);
            Addition(this["$j2_3[2,1]$"], this["$j2_3[3,1]$"], this["$j2_3[12,1]$"], this["$j2_3[32,1]$"], this["$j2_3[71,1]$"], this["$j2_3[81,1]$"]);
            // Rows 82 and 83 appear only in column 1. They are two of the inputs to row 1's column
            // 1 below.
            SplitCell(this["$j2_3[82,1]$"]);
            SplitCell(this["$j2_3[83,1]$"]);
            // Row 84's column 1 takes one of two paths: SetXXLBDMCellValueNext with 411 when
            // Setting.LSGXDM is 11, 12, 21 or 22, or when Setting.DQDM starts with either listed
            // prefix, and otherwise the plain SplitCell. Because || stops at the first true test,
            // DQDM is read only when no LSGXDM code matches, and a null DQDM would then throw.
            if (Setting.LSGXDM == 11 || Setting.LSGXDM == 12 || Setting.LSGXDM == 21 || Setting.LSGXDM == 22 || Setting.DQDM.StartsWith("6553") || Setting.DQDM.StartsWith("2327"))
            {
                // GetSourceCellValue reads the same cell that is being written, so the value
                // passed on is row 84's own source value.
                SetXXLBDMCellValueNext(411, this["$j2_3[84,1]$"], GetSourceCellValue(this["$j2_3[84,1]$"]));
            }
            else
            {
                SplitCell(this["$j2_3[84,1]$"]);
            }
            // Row 85 is not derived from other rows. Every column passes the cell's own source
            // value to SetXXLBDMCellValueNext: with 413 when Setting.XXLBDM is 414, and with 411
            // for any other value.
            if (Setting.XXLBDM == 414)
            {
                SetXXLBDMCellValueNext(413, this["$j2_3[85,6]$"], GetSourceCellValue(this["$j2_3[85,6]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3[85,5]$"], GetSourceCellValue(this["$j2_3[85,5]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3[85,4]$"], GetSourceCellValue(this["$j2_3[85,4]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3[85,3]$"], GetSourceCellValue(this["$j2_3[85,3]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3[85,2]$"], GetSourceCellValue(this["$j2_3[85,2]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3[85,1]$"], GetSourceCellValue(this["$j2_3[85,1]$"]));
            }
            else
            {
                SetXXLBDMCellValueNext(411, this["$j2_3[85,6]$"], GetSourceCellValue(this["$j2_3[85,6]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3[85,5]$"], GetSourceCellValue(this["$j2_3[85,5]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3[85,4]$"], GetSourceCellValue(this["$j2_3[85,4]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3[85,3]$"], GetSourceCellValue(this["$j2_3[85,3]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3[85,2]$"], GetSourceCellValue(this["$j2_3[85,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3[85,1]$"], GetSourceCellValue(this["$j2_3[85,1]$"]));
            }
            // Row 1 in columns 6 to 2 combines row 2 and row 85.
            Addition(this["$j2_3[1,6]$"], this["$j2_3[2,6]$"], this["$j2_3[85,6]$"]);
            Addition(this["$j2_3[1,5]$"], this["$j2_3[2,5]$"], this["$j2_3[85,5]$"]);
            Addition(this["$j2_3[1,4]$"], this["$j2_3[2,4]$"], this["$j2_3[85,4]$"]);
            Addition(this["$j2_3[1,3]$"], this["$j2_3[2,3]$"], this["$j2_3[85,3]$"]);
            Addition(this["$j2_3[1,2]$"], this["$j2_3[2,2]$"], this["$j2_3[85,2]$"]);
            // Column 1 of row 1 also takes rows 82, 83 and 84, which exist only in this column.
            Addition(this["$j2_3[1,1]$"], this["$j2_3[2,1]$"], this["$j2_3[82,1]$"], this["$j2_3[83,1]$"], this["$j2_3[84,1]$"], this["$j2_3[85,1]$"]);
            // Row 86 runs its own chain from column 6 to column 1, with no executor pair in this
            // part of the method.
            SplitCell(this["$j2_3[86,6]$"]);
            SplitCell(this["$j2_3[86,5]$"]);
            // Row 86's columns 4 to 1 each read the cell one column to the right, in that order.
            SplitCellWithQiZhong(this["$j2_3[86,4]$"], this["$j2_3[86,5]$"]);
            SplitCellWithQiZhong(this["$j2_3[86,3]$"], this["$j2_3[86,4]$"]);
            SplitCellWithQiZhong(this["$j2_3[86,2]$"], this["$j2_3[86,3]$"]);
            SplitCellWithQiZhong(this["$j2_3[86,1]$"], this["$j2_3[86,2]$"]);
            // Rows 88 to 101 each pair with a row above: 88 with row 3, 89 with 12, 90 with 32, 92
            // to 99 with 72 to 79, 100 with 99, and 101 with 81. Columns 6 and 5 use
            // SplitCellWithMax with the paired row's cell.
            SplitCellWithMax(this["$j2_3[88,6]$"], this["$j2_3[3,6]$"]);
            SplitCellWithMax(this["$j2_3[88,5]$"], this["$j2_3[3,5]$"]);
            // For columns 4 to 1, the second argument is this row's cell one column to the right
            // and the third is the paired row's cell in the same column.
            SpliteCellWithQiZhongAndMax(this["$j2_3[88,4]$"], this["$j2_3[88,5]$"], this["$j2_3[3,4]$"]);
            // Adjust gets this row's cell and the paired row's cell in this column, then the same
            // two one column to the right. For column 4 the fifth argument is string.Empty.
            Adjust(this["$j2_3[88,4]$"], this["$j2_3[3,4]$"], this["$j2_3[88,5]$"], this["$j2_3[3,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[88,3]$"], this["$j2_3[88,4]$"], this["$j2_3[3,3]$"]);
            // For column 3, the fifth Adjust argument is row 88's column-5 cell. Each later Adjust
            // moves this window one column to the left.
            Adjust(this["$j2_3[88,3]$"], this["$j2_3[3,3]$"], this["$j2_3[88,4]$"], this["$j2_3[3,4]$"], this["$j2_3[88,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[88,2]$"], this["$j2_3[88,3]$"], this["$j2_3[3,2]$"]);
            Adjust(this["$j2_3[88,2]$"], this["$j2_3[3,2]$"], this["$j2_3[88,3]$"], this["$j2_3[3,3]$"], this["$j2_3[88,4]$"]);
            // Pairs for rows 88 onward use an f-row three lower, so row 88 pairs with
            // "$j2_3f[85,1]$". The pair is registered only around this row's column-1 step.
            AddExecutorsValue("$j2_3[88,2]$", "$j2_3f[85,1]$", executor);
            // Column 1 of row 88 runs while its pair with f-row 85 is registered, and the Adjust
            // after it runs before the removal.
            SpliteCellWithQiZhongAndMax(this["$j2_3[88,1]$"], this["$j2_3[88,2]$"], this["$j2_3[3,1]$"]);
            Adjust(this["$j2_3[88,1]$"], this["$j2_3[3,1]$"], this["$j2_3[88,2]$"], this["$j2_3[3,2]$"], this["$j2_3[88,3]$"]);
            RemoveExecutorsValue("$j2_3[88,2]$", "$j2_3f[85,1]$", executor);
            // Row 89 repeats row 88's steps against row 12, with the pair key "$j2_3f[86,1]$".
            SplitCellWithMax(this["$j2_3[89,6]$"], this["$j2_3[12,6]$"]);
            SplitCellWithMax(this["$j2_3[89,5]$"], this["$j2_3[12,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[89,4]$"], this["$j2_3[89,5]$"], this["$j2_3[12,4]$"]);
            Adjust(this["$j2_3[89,4]$"], this["$j2_3[12,4]$"], this["$j2_3[89,5]$"], this["$j2_3[12,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[89,3]$"], this["$j2_3[89,4]$"], this["$j2_3[12,3]$"]);
            Adjust(this["$j2_3[89,3]$"], this["$j2_3[12,3]$"], this["$j2_3[89,4]$"], this["$j2_3[12,4]$"], this["$j2_3[89,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[89,2]$"], this["$j2_3[89,3]$"], this["$j2_3[12,2]$"]);
            Adjust(this["$j2_3[89,2]$"], this["$j2_3[12,2]$"], this["$j2_3[89,3]$"], this["$j2_3[12,3]$"], this["$j2_3[89,4]$"]);
            AddExecutorsValue("$j2_3[89,2]$", "$j2_3f[86,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[89,1]$"], this["$j2_3[89,2]$"], this["$j2_3[12,1]$"]);
            Adjust(this["$j2_3[89,1]$"], this["$j2_3[12,1]$"], this["$j2_3[89,2]$"], this["$j2_3[12,2]$"], this["$j2_3[89,3]$"]);
            RemoveExecutorsValue("$j2_3[89,2]$", "$j2_3f[86,1]$", executor);
            // Row 90 repeats them against row 32, with "$j2_3f[87,1]$". Row 91 has no chain of its
            // own and is built later from rows 92 to 99.
            SplitCellWithMax(this["$j2_3[90,6]$"], this["$j2_3[32,6]$"]);
            SplitCellWithMax(this["$j2_3[90,5]$"], this["$j2_3[32,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[90,4]$"], this["$j2_3[90,5]$"], this["$j2_3[32,4]$"]);
            Adjust(this["$j2_3[90,4]$"], this["$j2_3[32,4]$"], this["$j2_3[90,5]$"], this["$j2_3[32,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[90,3]$"], this["$j2_3[90,4]$"], this["$j2_3[32,3]$"]);
            Adjust(this["$j2_3[90,3]$"], this["$j2_3[32,3]$"], this["$j2_3[90,4]$"], this["$j2_3[32,4]$"], this["$j2_3[90,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[90,2]$"], this["$j2_3[90,3]$"], this["$j2_3[32,2]$"]);
            Adjust(this["$j2_3[90,2]$"], this["$j2_3[32,2]$"], this["$j2_3[90,3]$"], this["$j2_3[32,3]$"], this["$j2_3[90,4]$"]);
            AddExecutorsValue("$j2_3[90,2]$", "$j2_3f[87,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[90,1]$"], this["$j2_3[90,2]$"], this["$j2_3[32,1]$"]);
            Adjust(this["$j2_3[90,1]$"], this["$j2_3[32,1]$"], this["$j2_3[90,2]$"], this["$j2_3[32,2]$"], this["$j2_3[90,3]$"]);
            RemoveExecutorsValue("$j2_3[90,2]$", "$j2_3f[87,1]$", executor);
            // Rows 92 to 99 run the same chain against rows 72 to 79, the members of row 71. Their
            // pair keys run from f-row 89 to f-row 96.
            SplitCellWithMax(this["$j2_3[92,6]$"], this["$j2_3[72,6]$"]);
            SplitCellWithMax(this["$j2_3[92,5]$"], this["$j2_3[72,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[92,4]$"], this["$j2_3[92,5]$"], this["$j2_3[72,4]$"]);
            Adjust(this["$j2_3[92,4]$"], this["$j2_3[72,4]$"], this["$j2_3[92,5]$"], this["$j2_3[72,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[92,3]$"], this["$j2_3[92,4]$"], this["$j2_3[72,3]$"]);
            Adjust(this["$j2_3[92,3]$"], this["$j2_3[72,3]$"], this["$j2_3[92,4]$"], this["$j2_3[72,4]$"], this["$j2_3[92,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[92,2]$"], this["$j2_3[92,3]$"], this["$j2_3[72,2]$"]);
            Adjust(this["$j2_3[92,2]$"], this["$j2_3[72,2]$"], this["$j2_3[92,3]$"], this["$j2_3[72,3]$"], this["$j2_3[92,4]$"]);
            AddExecutorsValue("$j2_3[92,2]$", "$j2_3f[89,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[92,1]$"], this["$j2_3[92,2]$"], this["$j2_3[72,1]$"]);
            Adjust(this["$j2_3[92,1]$"], this["$j2_3[72,1]$"], this["$j2_3[92,2]$"], this["$j2_3[72,2]$"], this["$j2_3[92,3]$"]);
            RemoveExecutorsValue("$j2_3[92,2]$", "$j2_3f[89,1]$", executor);
            SplitCellWithMax(this["$j2_3[93,6]$"], this["$j2_3[73,6]$"]);
            SplitCellWithMax(this["$j2_3[93,5]$"], this["$j2_3[73,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[93,4]$"], this["$j2_3[93,5]$"], this["$j2_3[73,4]$"]);
            Adjust(this["$j2_3[93,4]$"], this["$j2_3[73,4]$"], this["$j2_3[93,5]$"], this["$j2_3[73,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[93,3]$"], this["$j2_3[93,4]$"], this["$j2_3[73,3]$"]);
            Adjust(this["$j2_3[93,3]$"], this["$j2_3[73,3]$"], this["$j2_3[93,4]$"], this["$j2_3[73,4]$"], this["$j2_3[93,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[93,2]$"], this["$j2_3[93,3]$"], this["$j2_3[73,2]$"]);
            Adjust(this["$j2_3[93,2]$"], this["$j2_3[73,2]$"], this["$j2_3[93,3]$"], this["$j2_3[73,3]$"], this["$j2_3[93,4]$"]);
            AddExecutorsValue("$j2_3[93,2]$", "$j2_3f[90,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[93,1]$"], this["$j2_3[93,2]$"], this["$j2_3[73,1]$"]);
            Adjust(this["$j2_3[93,1]$"], this["$j2_3[73,1]$"], this["$j2_3[93,2]$"], this["$j2_3[73,2]$"], this["$j2_3[93,3]$"]);
            RemoveExecutorsValue("$j2_3[93,2]$", "$j2_3f[90,1]$", executor);
            SplitCellWithMax(this["$j2_3[94,6]$"], this["$j2_3[74,6]$"]);
            SplitCellWithMax(this["$j2_3[94,5]$"], this["$j2_3[74,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[94,4]$"], this["$j2_3[94,5]$"], this["$j2_3[74,4]$"]);
            Adjust(this["$j2_3[94,4]$"], this["$j2_3[74,4]$"], this["$j2_3[94,5]$"], this["$j2_3[74,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[94,3]$"], this["$j2_3[94,4]$"], this["$j2_3[74,3]$"]);
            Adjust(this["$j2_3[94,3]$"], this["$j2_3[74,3]$"], this["$j2_3[94,4]$"], this["$j2_3[74,4]$"], this["$j2_3[94,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[94,2]$"], this["$j2_3[94,3]$"], this["$j2_3[74,2]$"]);
            Adjust(this["$j2_3[94,2]$"], this["$j2_3[74,2]$"], this["$j2_3[94,3]$"], this["$j2_3[74,3]$"], this["$j2_3[94,4]$"]);
            AddExecutorsValue("$j2_3[94,2]$", "$j2_3f[91,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[94,1]$"], this["$j2_3[94,2]$"], this["$j2_3[74,1]$"]);
            Adjust(this["$j2_3[94,1]$"], this["$j2_3[74,1]$"], this["$j2_3[94,2]$"], this["$j2_3[74,2]$"], this["$j2_3[94,3]$"]);
            RemoveExecutorsValue("$j2_3[94,2]$", "$j2_3f[91,1]$", executor);
            SplitCellWithMax(this["$j2_3[95,6]$"], this["$j2_3[75,6]$"]);
            SplitCellWithMax(this["$j2_3[95,5]$"], this["$j2_3[75,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[95,4]$"], this["$j2_3[95,5]$"], this["$j2_3[75,4]$"]);
            Adjust(this["$j2_3[95,4]$"], this["$j2_3[75,4]$"], this["$j2_3[95,5]$"], this["$j2_3[75,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[95,3]$"], this["$j2_3[95,4]$"], this["$j2_3[75,3]$"]);
            Adjust(this["$j2_3[95,3]$"], this["$j2_3[75,3]$"], this["$j2_3[95,4]$"], this["$j2_3[75,4]$"], this["$j2_3[95,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[95,2]$"], this["$j2_3[95,3]$"], this["$j2_3[75,2]$"]);
            Adjust(this["$j2_3[95,2]$"], this["$j2_3[75,2]$"], this["$j2_3[95,3]$"], this["$j2_3[75,3]$"], this["$j2_3[95,4]$"]);
            AddExecutorsValue("$j2_3[95,2]$", "$j2_3f[92,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[95,1]$"], this["$j2_3[95,2]$"], this["$j2_3[75,1]$"]);
            Adjust(this["$j2_3[95,1]$"], this["$j2_3[75,1]$"], this["$j2_3[95,2]$"], this["$j2_3[75,2]$"], this["$j2_3[95,3]$"]);
            RemoveExecutorsValue("$j2_3[95,2]$", "$j2_3f[92,1]$", executor);

            SplitCellWithMax(this["$j2_3[96,6]$"], this["$j2_3[76,6]$"]);
            SplitCellWithMax(this["$j2_3[96,5]$"], this["$j2_3[76,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[96,4]$"], this["$j2_3[96,5]$"], this["$j2_3[76,4]$"]);
            Adjust(this["$j2_3[96,4]$"], this["$j2_3[76,4]$"], this["$j2_3[96,5]$"], this["$j2_3[76,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[96,3]$"], this["$j2_3[96,4]$"], this["$j2_3[76,3]$"]);
            Adjust(this["$j2_3[96,3]$"], this["$j2_3[76,3]$"], this["$j2_3[96,4]$"], this["$j2_3[76,4]$"], this["$j2_3[96,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[96,2]$"], this["$j2_3[96,3]$"], this["$j2_3[76,2]$"]);
            Adjust(this["$j2_3[96,2]$"], this["$j2_3[76,2]$"], this["$j2_3[96,3]$"], this["$j2_3[76,3]$"], this["$j2_3[96,4]$"]);
            AddExecutorsValue("$j2_3[96,2]$", "$j2_3f[93,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[96,1]$"], this["$j2_3[96,2]$"], this["$j2_3[76,1]$"]);
            Adjust(this["$j2_3[96,1]$"], this["$j2_3[76,1]$"], this["$j2_3[96,2]$"], this["$j2_3[76,2]$"], this["$j2_3[96,3]$"]);
            RemoveExecutorsValue("$j2_3[96,2]$", "$j2_3f[93,1]$", executor);
            SplitCellWithMax(this["$j2_3[97,6]$"], this["$j2_3[77,6]$"]);
            SplitCellWithMax(this["$j2_3[97,5]$"], this["$j2_3[77,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[97,4]$"], this["$j2_3[97,5]$"], this["$j2_3[77,4]$"]);
            Adjust(this["$j2_3[97,4]$"], this["$j2_3[77,4]$"], this["$j2_3[97,5]$"], this["$j2_3[77,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[97,3]$"], this["$j2_3[97,4]$"], this["$j2_3[77,3]$"]);
            Adjust(this["$j2_3[97,3]$"], this["$j2_3[77,3]$"], this["$j2_3[97,4]$"], this["$j2_3[77,4]$"], this["$j2_3[97,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[97,2]$"], this["$j2_3[97,3]$"], this["$j2_3[77,2]$"]);
            Adjust(this["$j2_3[97,2]$"], this["$j2_3[77,2]$"], this["$j2_3[97,3]$"], this["$j2_3[77,3]$"], this["$j2_3[97,4]$"]);
            AddExecutorsValue("$j2_3[97,2]$", "$j2_3f[94,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[97,1]$"], this["$j2_3[97,2]$"], this["$j2_3[77,1]$"]);
            Adjust(this["$j2_3[97,1]$"], this["$j2_3[77,1]$"], this["$j2_3[97,2]$"], this["$j2_3[77,2]$"], this["$j2_3[97,3]$"]);
            RemoveExecutorsValue("$j2_3[97,2]$", "$j2_3f[94,1]$", executor);
            SplitCellWithMax(this["$j2_3[98,6]$"], this["$j2_3[78,6]$"]);
            SplitCellWithMax(this["$j2_3[98,5]$"], this["$j2_3[78,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[98,4]$"], this["$j2_3[98,5]$"], this["$j2_3[78,4]$"]);
            Adjust(this["$j2_3[98,4]$"], this["$j2_3[78,4]$"], this["$j2_3[98,5]$"], this["$j2_3[78,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[98,3]$"], this["$j2_3[98,4]$"], this["$j2_3[78,3]$"]);
            Adjust(this["$j2_3[98,3]$"], this["$j2_3[78,3]$"], this["$j2_3[98,4]$"], this["$j2_3[78,4]$"], this["$j2_3[98,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[98,2]$"], this["$j2_3[98,3]$"], this["$j2_3[78,2]$"]);
            Adjust(this["$j2_3[98,2]$"], this["$j2_3[78,2]$"], this["$j2_3[98,3]$"], this["$j2_3[78,3]$"], this["$j2_3[98,4]$"]);
            AddExecutorsValue("$j2_3[98,2]$", "$j2_3f[95,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[98,1]$"], this["$j2_3[98,2]$"], this["$j2_3[78,1]$"]);
            Adjust(this["$j2_3[98,1]$"], this["$j2_3[78,1]$"], this["$j2_3[98,2]$"], this["$j2_3[78,2]$"], this["$j2_3[98,3]$"]);
            RemoveExecutorsValue("$j2_3[98,2]$", "$j2_3f[95,1]$", executor);
            SplitCellWithMax(this["$j2_3[99,6]$"], this["$j2_3[79,6]$"]);
            SplitCellWithMax(this["$j2_3[99,5]$"], this["$j2_3[79,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[99,4]$"], this["$j2_3[99,5]$"], this["$j2_3[79,4]$"]);
            Adjust(this["$j2_3[99,4]$"], this["$j2_3[79,4]$"], this["$j2_3[99,5]$"], this["$j2_3[79,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[99,3]$"], this["$j2_3[99,4]$"], this["$j2_3[79,3]$"]);
            Adjust(this["$j2_3[99,3]$"], this["$j2_3[79,3]$"], this["$j2_3[99,4]$"], this["$j2_3[79,4]$"], this["$j2_3[99,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[99,2]$"], this["$j2_3[99,3]$"], this["$j2_3[79,2]$"]);
            Adjust(this["$j2_3[99,2]$"], this["$j2_3[79,2]$"], this["$j2_3[99,3]$"], this["$j2_3[79,3]$"], this["$j2_3[99,4]$"]);
            AddExecutorsValue("$j2_3[99,2]$", "$j2_3f[96,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[99,1]$"], this["$j2_3[99,2]$"], this["$j2_3[79,1]$"]);
            Adjust(this["$j2_3[99,1]$"], this["$j2_3[79,1]$"], this["$j2_3[99,2]$"], this["$j2_3[79,2]$"], this["$j2_3[99,3]$"]);
            RemoveExecutorsValue("$j2_3[99,2]$", "$j2_3f[96,1]$", executor);
            // Row 100 takes row 99 as its paired row, not a row from the 71 block, so it has to
            // come after row 99's chain. It is left out of row 91's lists below.
            SplitCellWithMax(this["$j2_3[100,6]$"], this["$j2_3[99,6]$"]);
            SplitCellWithMax(this["$j2_3[100,5]$"], this["$j2_3[99,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[100,4]$"], this["$j2_3[100,5]$"], this["$j2_3[99,4]$"]);
            Adjust(this["$j2_3[100,4]$"], this["$j2_3[99,4]$"], this["$j2_3[100,5]$"], this["$j2_3[99,5]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[100,3]$"], this["$j2_3[100,4]$"], this["$j2_3[99,3]$"]);
            Adjust(this["$j2_3[100,3]$"], this["$j2_3[99,3]$"], this["$j2_3[100,4]$"], this["$j2_3[99,4]$"], this["$j2_3[100,5]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[100,2]$"], this["$j2_3[100,3]$"], this["$j2_3[99,2]$"]);
            Adjust(this["$j2_3[100,2]$"], this["$j2_3[99,2]$"], this["$j2_3[100,3]$"], this["$j2_3[99,3]$"], this["$j2_3[100,4]$"]);
            AddExecutorsValue("$j2_3[100,2]$", "$j2_3f[97,1]$", executor);
            SpliteCellWithQiZhongAndMax(this["$j2_3[100,1]$"], this["$j2_3[100,2]$"], this["$j2_3[99,1]$"]);
            Adjust(this["$j2_3[100,1]$"], this["$j2_3[99,1]$"], this["$j2_3[100,2]$"], this["$j2_3[99,2]$"], this["$j2_3[100,3]$"]);
            RemoveExecutorsValue("$j2_3[100,2]$", "$j2_3f[97,1]$", executor);



            // Row 91 in columns 6 to 3 lists rows 92 to 99.
            Addition(this["$j2_3[91,6]$"], this["$j2_3[92,6]$"], this["$j2_3[93,6]$"], this["$j2_3[94,6]$"], this["$j2_3[95,6]$"], this["$j2_3[96,6]$"], this["$j2_3[97,6]$"], this["$j2_3[98,6]$"], this["$j2_3[99,6]$"]);
            Addition(this["$j2_3[91,5]$"], this["$j2_3[92,5]$"], this["$j2_3[93,5]$"], this["$j2_3[94,5]$"], this["$j2_3[95,5]$"], this["$j2_3[96,5]$"], this["$j2_3[97,5]$"], this["$j2_3[98,5]$"], this["$j2_3[99,5]$"]);
            Addition(this["$j2_3[91,4]$"], this["$j2_3[92,4]$"], this["$j2_3[93,4]$"], this["$j2_3[94,4]$"], this["$j2_3[95,4]$"], this["$j2_3[96,4]$"], this["$j2_3[97,4]$"], this["$j2_3[98,4]$"], this["$j2_3[99,4]$"]);
            Addition(this["$j2_3[91,3]$"], this["$j2_3[92,3]$"], this["$j2_3[93,3]$"], this["$j2_3[94,3]$"], this["$j2_3[95,3]$"], this["$j2_3[96,3]$"], this["$j2_3[97,3]$"], this["$j2_3[98,3]$"], this["$j2_3[99,3]$"]);
            // In column 2, row 91 instead uses its own columns 3 and 6. Column 1 goes back to
            // listing rows 92 to 99.
            Addition(this["$j2_3[91,2]$"], this["$j2_3[91,3]$"], this["$j2_3[91,6]$"]);
            Addition(this["$j2_3[91,1]$"], this["$j2_3[92,1]$"], this["$j2_3[93,1]$"], this["$j2_3[94,1]$"], this["$j2_3[95,1]$"], this["$j2_3[96,1]$"], this["$j2_3[97,1]$"], this["$j2_3[98,1]$"], this["$j2_3[99,1]$"]);
            // Row 101 mirrors row 81: columns 6, 5 and 4 use SplitCellWithMax against row 81, so
            // its Adjust chain starts at column 3 with string.Empty. Row 101 has no executor pair
            // in this part.
            SplitCellWithMax(this["$j2_3[101,6]$"], this["$j2_3[81,6]$"]);
            SplitCellWithMax(this["$j2_3[101,5]$"], this["$j2_3[81,5]$"]);
            SplitCellWithMax(this["$j2_3[101,4]$"], this["$j2_3[81,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[101,3]$"], this["$j2_3[101,4]$"], this["$j2_3[81,3]$"]);
            Adjust(this["$j2_3[101,3]$"], this["$j2_3[81,3]$"], this["$j2_3[101,4]$"], this["$j2_3[81,4]$"], string.Empty);
            SpliteCellWithQiZhongAndMax(this["$j2_3[101,2]$"], this["$j2_3[101,3]$"], this["$j2_3[81,2]$"]);
            Adjust(this["$j2_3[101,2]$"], this["$j2_3[81,2]$"], this["$j2_3[101,3]$"], this["$j2_3[81,3]$"], this["$j2_3[101,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3[101,1]$"], this["$j2_3[101,2]$"], this["$j2_3[81,1]$"]);
            Adjust(this["$j2_3[101,1]$"], this["$j2_3[81,1]$"], this["$j2_3[101,2]$"], this["$j2_3[81,2]$"], this["$j2_3[101,3]$"]);
            // Row 87 combines rows 88, 89, 90, 91 and 101 in each column. It needs row 91 built
            // above and row 101 built just before it.
            Addition(this["$j2_3[87,6]$"], this["$j2_3[88,6]$"], this["$j2_3[89,6]$"], this["$j2_3[90,6]$"], this["$j2_3[91,6]$"], this["$j2_3[101,6]$"]);
            Addition(this["$j2_3[87,5]$"], this["$j2_3[88,5]$"], this["$j2_3[89,5]$"], this["$j2_3[90,5]$"], this["$j2_3[91,5]$"], this["$j2_3[101,5]$"]);
            Addition(this["$j2_3[87,4]$"], this["$j2_3[88,4]$"], this["$j2_3[89,4]$"], this["$j2_3[90,4]$"], this["$j2_3[91,4]$"], this["$j2_3[101,4]$"]);
            Addition(this["$j2_3[87,3]$"], this["$j2_3[88,3]$"], this["$j2_3[89,3]$"], this["$j2_3[90,3]$"], this["$j2_3[91,3]$"], this["$j2_3[101,3]$"]);
            Addition(this["$j2_3[87,2]$"], this["$j2_3[88,2]$"], this["$j2_3[89,2]$"], this["$j2_3[90,2]$"], this["$j2_3[91,2]$"], this["$j2_3[101,2]$"]);
            Addition(this["$j2_3[87,1]$"], this["$j2_3[88,1]$"], this["$j2_3[89,1]$"], this["$j2_3[90,1]$"], this["$j2_3[91,1]$"], this["$j2_3[101,1]$"]);
            // When ExtendshiYeFree is true, rows 1 to 81 and rows 85 to 101 are all paired at
            // once, rows 85 onward again with f-rows three lower, and the loop below runs while
            // all of them are in place. Rows 82 to 84 have no pair.
            if (ExtendshiYeFree)
            {
                // Rows paired and removed earlier, such as 4 to 11, are paired again here with the
                // same keys as before.
                AddExecutorsValue("$j2_3[1,2]$", "$j2_3f[1,1]$", executor);
                AddExecutorsValue("$j2_3[2,2]$", "$j2_3f[2,1]$", executor);
                AddExecutorsValue("$j2_3[3,2]$", "$j2_3f[3,1]$", executor);
                AddExecutorsValue("$j2_3[4,2]$", "$j2_3f[4,1]$", executor);
                AddExecutorsValue("$j2_3[5,2]$", "$j2_3f[5,1]$", executor);
                AddExecutorsValue("$j2_3[6,2]$", "$j2_3f[6,1]$", executor);
                AddExecutorsValue("$j2_3[7,2]$", "$j2_3f[7,1]$", executor);
                AddExecutorsValue("$j2_3[8,2]$", "$j2_3f[8,1]$", executor);
                AddExecutorsValue("$j2_3[9,2]$", "$j2_3f[9,1]$", executor);
                AddExecutorsValue("$j2_3[10,2]$", "$j2_3f[10,1]$", executor);
                AddExecutorsValue("$j2_3[11,2]$", "$j2_3f[11,1]$", executor);
                AddExecutorsValue("$j2_3[12,2]$", "$j2_3f[12,1]$", executor);
                AddExecutorsValue("$j2_3[13,2]$", "$j2_3f[13,1]$", executor);
                AddExecutorsValue("$j2_3[14,2]$", "$j2_3f[14,1]$", executor);
                AddExecutorsValue("$j2_3[15,2]$", "$j2_3f[15,1]$", executor);
                AddExecutorsValue("$j2_3[16,2]$", "$j2_3f[16,1]$", executor);
                AddExecutorsValue("$j2_3[17,2]$", "$j2_3f[17,1]$", executor);
                AddExecutorsValue("$j2_3[18,2]$", "$j2_3f[18,1]$", executor);
                AddExecutorsValue("$j2_3[19,2]$", "$j2_3f[19,1]$", executor);
                AddExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
                AddExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
                AddExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
                AddExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
                AddExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
                AddExecutorsValue("$j2_3[25,2]$", "$j2_3f[25,1]$", executor);
                AddExecutorsValue("$j2_3[26,2]$", "$j2_3f[26,1]$", executor);
                AddExecutorsValue("$j2_3[27,2]$", "$j2_3f[27,1]$", executor);
                AddExecutorsValue("$j2_3[28,2]$", "$j2_3f[28,1]$", executor);
                AddExecutorsValue("$j2_3[29,2]$", "$j2_3f[29,1]$", executor);
                AddExecutorsValue("$j2_3[30,2]$", "$j2_3f[30,1]$", executor);
                AddExecutorsValue("$j2_3[31,2]$", "$j2_3f[31,1]$", executor);
                AddExecutorsValue("$j2_3[32,2]$", "$j2_3f[32,1]$", executor);
                AddExecutorsValue("$j2_3[33,2]$", "$j2_3f[33,1]$", executor);
                AddExecutorsValue("$j2_3[34,2]$", "$j2_3f[34,1]$", executor);
                AddExecutorsValue("$j2_3[35,2]$", "$j2_3f[35,1]$", executor);
                AddExecutorsValue("$j2_3[36,2]$", "$j2_3f[36,1]$", executor);
                AddExecutorsValue("$j2_3[37,2]$", "$j2_3f[37,1]$", executor);
                AddExecutorsValue("$j2_3[38,2]$", "$j2_3f[38,1]$", executor);
                AddExecutorsValue("$j2_3[39,2]$", "$j2_3f[39,1]$", executor);
                AddExecutorsValue("$j2_3[40,2]$", "$j2_3f[40,1]$", executor);
                AddExecutorsValue("$j2_3[41,2]$", "$j2_3f[41,1]$", executor);
                AddExecutorsValue("$j2_3[42,2]$", "$j2_3f[42,1]$", executor);
                AddExecutorsValue("$j2_3[43,2]$", "$j2_3f[43,1]$", executor);
                AddExecutorsValue("$j2_3[44,2]$", "$j2_3f[44,1]$", executor);
                AddExecutorsValue("$j2_3[45,2]$", "$j2_3f[45,1]$", executor);
                AddExecutorsValue("$j2_3[46,2]$", "$j2_3f[46,1]$", executor);
                AddExecutorsValue("$j2_3[47,2]$", "$j2_3f[47,1]$", executor);
                AddExecutorsValue("$j2_3[48,2]$", "$j2_3f[48,1]$", executor);
                AddExecutorsValue("$j2_3[49,2]$", "$j2_3f[49,1]$", executor);
                AddExecutorsValue("$j2_3[50,2]$", "$j2_3f[50,1]$", executor);
                AddExecutorsValue("$j2_3[51,2]$", "$j2_3f[51,1]$", executor);
                AddExecutorsValue("$j2_3[52,2]$", "$j2_3f[52,1]$", executor);
                AddExecutorsValue("$j2_3[53,2]$", "$j2_3f[53,1]$", executor);
                AddExecutorsValue("$j2_3[54,2]$", "$j2_3f[54,1]$", executor);
                AddExecutorsValue("$j2_3[55,2]$", "$j2_3f[55,1]$", executor);
                AddExecutorsValue("$j2_3[56,2]$", "$j2_3f[56,1]$", executor);
                AddExecutorsValue("$j2_3[57,2]$", "$j2_3f[57,1]$", executor);
                AddExecutorsValue("$j2_3[58,2]$", "$j2_3f[58,1]$", executor);
                AddExecutorsValue("$j2_3[59,2]$", "$j2_3f[59,1]$", executor);
                AddExecutorsValue("$j2_3[60,2]$", "$j2_3f[60,1]$", executor);
                AddExecutorsValue("$j2_3[61,2]$", "$j2_3f[61,1]$", executor);
                AddExecutorsValue("$j2_3[62,2]$", "$j2_3f[62,1]$", executor);
                AddExecutorsValue("$j2_3[63,2]$", "$j2_3f[63,1]$", executor);
                AddExecutorsValue("$j2_3[64,2]$", "$j2_3f[64,1]$", executor);
                AddExecutorsValue("$j2_3[65,2]$", "$j2_3f[65,1]$", executor);
                AddExecutorsValue("$j2_3[66,2]$", "$j2_3f[66,1]$", executor);
                AddExecutorsValue("$j2_3[67,2]$", "$j2_3f[67,1]$", executor);
                AddExecutorsValue("$j2_3[68,2]$", "$j2_3f[68,1]$", executor);
                AddExecutorsValue("$j2_3[69,2]$", "$j2_3f[69,1]$", executor);
                AddExecutorsValue("$j2_3[70,2]$", "$j2_3f[70,1]$", executor);
                AddExecutorsValue("$j2_3[71,2]$", "$j2_3f[71,1]$", executor);
                AddExecutorsValue("$j2_3[72,2]$", "$j2_3f[72,1]$", executor);
                AddExecutorsValue("$j2_3[73,2]$", "$j2_3f[73,1]$", executor);
                AddExecutorsValue("$j2_3[74,2]$", "$j2_3f[74,1]$", executor);
                AddExecutorsValue("$j2_3[75,2]$", "$j2_3f[75,1]$", executor);
                AddExecutorsValue("$j2_3[76,2]$", "$j2_3f[76,1]$", executor);
                AddExecutorsValue("$j2_3[77,2]$", "$j2_3f[77,1]$", executor);
                AddExecutorsValue("$j2_3[78,2]$", "$j2_3f[78,1]$", executor);
                AddExecutorsValue("$j2_3[79,2]$", "$j2_3f[79,1]$", executor);
                AddExecutorsValue("$j2_3[80,2]$", "$j2_3f[80,1]$", executor);
                AddExecutorsValue("$j2_3[81,2]$", "$j2_3f[81,1]$", executor);
                // Row 85 pairs with f-row 82, continuing the offset of three used for rows 88 to
                // 101 above.
                AddExecutorsValue("$j2_3[85,2]$", "$j2_3f[82,1]$", executor);
                AddExecutorsValue("$j2_3[86,2]$", "$j2_3f[83,1]$", executor);
                AddExecutorsValue("$j2_3[87,2]$", "$j2_3f[84,1]$", executor);
                AddExecutorsValue("$j2_3[88,2]$", "$j2_3f[85,1]$", executor);
                AddExecutorsValue("$j2_3[89,2]$", "$j2_3f[86,1]$", executor);
                AddExecutorsValue("$j2_3[90,2]$", "$j2_3f[87,1]$", executor);
                AddExecutorsValue("$j2_3[91,2]$", "$j2_3f[88,1]$", executor);
                AddExecutorsValue("$j2_3[92,2]$", "$j2_3f[89,1]$", executor);
                AddExecutorsValue("$j2_3[93,2]$", "$j2_3f[90,1]$", executor);
                AddExecutorsValue("$j2_3[94,2]$", "$j2_3f[91,1]$", executor);
                AddExecutorsValue("$j2_3[95,2]$", "$j2_3f[92,1]$", executor);
                AddExecutorsValue("$j2_3[96,2]$", "$j2_3f[93,1]$", executor);
                AddExecutorsValue("$j2_3[97,2]$", "$j2_3f[94,1]$", executor);
                AddExecutorsValue("$j2_3[98,2]$", "$j2_3f[95,1]$", executor);
                AddExecutorsValue("$j2_3[99,2]$", "$j2_3f[96,1]$", executor);
                AddExecutorsValue("$j2_3[100,2]$", "$j2_3f[97,1]$", executor);
                AddExecutorsValue("$j2_3[101,2]$", "$j2_3f[98,1]$", executor);
                // For each row from 1 to 101, including 82 to 84, the column-1 cell gets its 61
                // and 413 values from the column-2 cell. Its 411 value is its source value minus
                // the 413 and 61 values read back from it. Example: a source of 100, with column 2
                // giving 10 for 61 and 30 for 413, gives 100 - 30 - 10 = 60 for 411.
                for (int i = 1; i <= 101; i++)
                {
                    // String.Format builds the key text, for example "$j2_3[23,1]$" when i is 23.
                    // The indexer then turns it into the string passed to the cell methods, as it
                    // does for the literal keys elsewhere.
                    var tmpKey = this[String.Format("$j2_3[{0},1]$", i)];
                    var souceKey = this[String.Format("$j2_3[{0},2]$", i)];
                    // The third call reads the 413 and 61 entries from tmpKey, so these two writes
                    // have to come first.
                    SetXXLBDMCellValue(61, tmpKey, GetXXLBDMCellValue(61, souceKey));
                    SetXXLBDMCellValue(413, tmpKey, GetXXLBDMCellValue(413, souceKey));
                    // Nothing here bounds the result. If the two copied values add up to more than
                    // the source value, the 411 entry goes below zero.
                    SetXXLBDMCellValue(411, tmpKey, GetSourceCellValue(tmpKey) - GetXXLBDMCellValue(413, tmpKey) - GetXXLBDMCellValue(61, tmpKey));
                }
                // These removals list the same pairs as the registrations above, in the same
                // order, and run only after the loop has finished every row.
                RemoveExecutorsValue("$j2_3[1,2]$", "$j2_3f[1,1]$", executor);
                RemoveExecutorsValue("$j2_3[2,2]$", "$j2_3f[2,1]$", executor);
                RemoveExecutorsValue("$j2_3[3,2]$", "$j2_3f[3,1]$", executor);
                RemoveExecutorsValue("$j2_3[4,2]$", "$j2_3f[4,1]$", executor);
                RemoveExecutorsValue("$j2_3[5,2]$", "$j2_3f[5,1]$", executor);
                RemoveExecutorsValue("$j2_3[6,2]$", "$j2_3f[6,1]$", executor);
                RemoveExecutorsValue("$j2_3[7,2]$", "$j2_3f[7,1]$", executor);
                RemoveExecutorsValue("$j2_3[8,2]$", "$j2_3f[8,1]$", executor);
                RemoveExecutorsValue("$j2_3[9,2]$", "$j2_3f[9,1]$", executor);
                RemoveExecutorsValue("$j2_3[10,2]$", "$j2_3f[10,1]$", executor);
                RemoveExecutorsValue("$j2_3[11,2]$", "$j2_3f[11,1]$", executor);
                RemoveExecutorsValue("$j2_3[12,2]$", "$j2_3f[12,1]$", executor);
                RemoveExecutorsValue("$j2_3[13,2]$", "$j2_3f[13,1]$", executor);
                RemoveExecutorsValue("$j2_3[14,2]$", "$j2_3f[14,1]$", executor);
                RemoveExecutorsValue("$j2_3[15,2]$", "$j2_3f[15,1]$", executor);
                RemoveExecutorsValue("$j2_3[16,2]$", "$j2_3f[16,1]$", executor);
                RemoveExecutorsValue("$j2_3[17,2]$", "$j2_3f[17,1]$", executor);
                RemoveExecutorsValue("$j2_3[18,2]$", "$j2_3f[18,1]$", executor);
                RemoveExecutorsValue("$j2_3[19,2]$", "$j2_3f[19,1]$", executor);
                RemoveExecutorsValue("$j2_3[20,2]$", "$j2_3f[20,1]$", executor);
                RemoveExecutorsValue("$j2_3[21,2]$", "$j2_3f[21,1]$", executor);
                RemoveExecutorsValue("$j2_3[22,2]$", "$j2_3f[22,1]$", executor);
                RemoveExecutorsValue("$j2_3[23,2]$", "$j2_3f[23,1]$", executor);
                RemoveExecutorsValue("$j2_3[24,2]$", "$j2_3f[24,1]$", executor);
                RemoveExecutorsValue("$j2_3[25,2]$", "$j2_3f[25,1]$", executor);
                RemoveExecutorsValue("$j2_3[26,2]$", "$j2_3f[26,1]$", executor);
                RemoveExecutorsValue("$j2_3[27,2]$", "$j2_3f[27,1]$", executor);
                RemoveExecutorsValue("$j2_3[28,2]$", "$j2_3f[28,1]$", executor);
                RemoveExecutorsValue("$j2_3[29,2]$", "$j2_3f[29,1]$", executor);
                RemoveExecutorsValue("$j2_3[30,2]$", "$j2_3f[30,1]$", executor);
                RemoveExecutorsValue("$j2_3[31,2]$", "$j2_3f[31,1]$", executor);
                RemoveExecutorsValue("$j2_3[32,2]$", "$j2_3f[32,1]$", executor);
                RemoveExecutorsValue("$j2_3[33,2]$", "$j2_3f[33,1]$", executor);
                RemoveExecutorsValue("$j2_3[34,2]$", "$j2_3f[34,1]$", executor);
                RemoveExecutorsValue("$j2_3[35,2]$", "$j2_3f[35,1]$", executor);
                RemoveExecutorsValue("$j2_3[36,2]$", "$j2_3f[36,1]$", executor);
                RemoveExecutorsValue("$j2_3[37,2]$", "$j2_3f[37,1]$", executor);
                RemoveExecutorsValue("$j2_3[38,2]$", "$j2_3f[38,1]$", executor);
                RemoveExecutorsValue("$j2_3[39,2]$", "$j2_3f[39,1]$", executor);
                RemoveExecutorsValue("$j2_3[40,2]$", "$j2_3f[40,1]$", executor);
                RemoveExecutorsValue("$j2_3[41,2]$", "$j2_3f[41,1]$", executor);
                RemoveExecutorsValue("$j2_3[42,2]$", "$j2_3f[42,1]$", executor);
                RemoveExecutorsValue("$j2_3[43,2]$", "$j2_3f[43,1]$", executor);
                RemoveExecutorsValue("$j2_3[44,2]$", "$j2_3f[44,1]$", executor);
                RemoveExecutorsValue("$j2_3[45,2]$", "$j2_3f[45,1]$", executor);
                RemoveExecutorsValue("$j2_3[46,2]$", "$j2_3f[46,1]$", executor);
                RemoveExecutorsValue("$j2_3[47,2]$", "$j2_3f[47,1]$", executor);
                RemoveExecutorsValue("$j2_3[48,2]$", "$j2_3f[48,1]$", executor);
                RemoveExecutorsValue("$j2_3[49,2]$", "$j2_3f[49,1]$", executor);
                RemoveExecutorsValue("$j2_3[50,2]$", "$j2_3f[50,1]$", executor);
                RemoveExecutorsValue("$j2_3[51,2]$", "$j2_3f[51,1]$", executor);
                RemoveExecutorsValue("$j2_3[52,2]$", "$j2_3f[52,1]$", executor);
                RemoveExecutorsValue("$j2_3[53,2]$", "$j2_3f[53,1]$", executor);
                RemoveExecutorsValue("$j2_3[54,2]$", "$j2_3f[54,1]$", executor);
                RemoveExecutorsValue("$j2_3[55,2]$", "$j2_3f[55,1]$", executor);
                RemoveExecutorsValue("$j2_3[56,2]$", "$j2_3f[56,1]$", executor);
                RemoveExecutorsValue("$j2_3[57,2]$", "$j2_3f[57,1]$", executor);
                RemoveExecutorsValue("$j2_3[58,2]$", "$j2_3f[58,1]$", executor);
                RemoveExecutorsValue("$j2_3[59,2]$", "$j2_3f[59,1]$", executor);
                RemoveExecutorsValue("$j2_3[60,2]$", "$j2_3f[60,1]$", executor);
                RemoveExecutorsValue("$j2_3[61,2]$", "$j2_3f[61,1]$", executor);
                RemoveExecutorsValue("$j2_3[62,2]$", "$j2_3f[62,1]$", executor);
                RemoveExecutorsValue("$j2_3[63,2]$", "$j2_3f[63,1]$", executor);
                RemoveExecutorsValue("$j2_3[64,2]$", "$j2_3f[64,1]$", executor);
                RemoveExecutorsValue("$j2_3[65,2]$", "$j2_3f[65,1]$", executor);
                RemoveExecutorsValue("$j2_3[66,2]$", "$j2_3f[66,1]$", executor);
                RemoveExecutorsValue("$j2_3[67,2]$", "$j2_3f[67,1]$", executor);
                RemoveExecutorsValue("$j2_3[68,2]$", "$j2_3f[68,1]$", executor);
                RemoveExecutorsValue("$j2_3[69,2]$", "$j2_3f[69,1]$", executor);
                RemoveExecutorsValue("$j2_3[70,2]$", "$j2_3f[70,1]$", executor);
                RemoveExecutorsValue("$j2_3[71,2]$", "$j2_3f[71,1]$", executor);
                RemoveExecutorsValue("$j2_3[72,2]$", "$j2_3f[72,1]$", executor);
                RemoveExecutorsValue("$j2_3[73,2]$", "$j2_3f[73,1]$", executor);
                RemoveExecutorsValue("$j2_3[74,2]$", "$j2_3f[74,1]$", executor);
                RemoveExecutorsValue("$j2_3[75,2]$", "$j2_3f[75,1]$", executor);
                RemoveExecutorsValue("$j2_3[76,2]$", "$j2_3f[76,1]$", executor);
                RemoveExecutorsValue("$j2_3[77,2]$", "$j2_3f[77,1]$", executor);
                RemoveExecutorsValue("$j2_3[78,2]$", "$j2_3f[78,1]$", executor);
                RemoveExecutorsValue("$j2_3[79,2]$", "$j2_3f[79,1]$", executor);
                RemoveExecutorsValue("$j2_3[80,2]$", "$j2_3f[80,1]$", executor);
                RemoveExecutorsValue("$j2_3[81,2]$", "$j2_3f[81,1]$", executor);
                // Rows 82 to 84 are skipped here as they were in the registrations, and rows 85
                // onward keep the offset of three.
                RemoveExecutorsValue("$j2_3[85,2]$", "$j2_3f[82,1]$", executor);
                RemoveExecutorsValue("$j2_3[86,2]$", "$j2_3f[83,1]$", executor);
                RemoveExecutorsValue("$j2_3[87,2]$", "$j2_3f[84,1]$", executor);
                RemoveExecutorsValue("$j2_3[88,2]$", "$j2_3f[85,1]$", executor);
                RemoveExecutorsValue("$j2_3[89,2]$", "$j2_3f[86,1]$", executor);
                RemoveExecutorsValue("$j2_3[90,2]$", "$j2_3f[87,1]$", executor);
                RemoveExecutorsValue("$j2_3[91,2]$", "$j2_3f[88,1]$", executor);
                RemoveExecutorsValue("$j2_3[92,2]$", "$j2_3f[89,1]$", executor);
                RemoveExecutorsValue("$j2_3[93,2]$", "$j2_3f[90,1]$", executor);
                RemoveExecutorsValue("$j2_3[94,2]$", "$j2_3f[91,1]$", executor);
                RemoveExecutorsValue("$j2_3[95,2]$", "$j2_3f[92,1]$", executor);
                RemoveExecutorsValue("$j2_3[96,2]$", "$j2_3f[93,1]$", executor);
                RemoveExecutorsValue("$j2_3[97,2]$", "$j2_3f[94,1]$", executor);
                RemoveExecutorsValue("$j2_3[98,2]$", "$j2_3f[95,1]$", executor);
                RemoveExecutorsValue("$j2_3[99,2]$", "$j2_3f[96,1]$", executor);
                RemoveExecutorsValue("$j2_3[100,2]$", "$j2_3f[97,1]$", executor);
                RemoveExecutorsValue("$j2_3[101,2]$", "$j2_3f[98,1]$", executor);
            }
        }
    }
}
