/*
 * Fills the five value columns of the j2_3f table by splitting some cells on their own, deriving
 * others from cells already set, and summing child rows into parent rows. Each row is handled
 * column by column: columns 5 and 4 are split on their own, column 3 is tied to column 4 of the
 * same row, column 2 to column 3, and column 1 is column 2 plus column 5. Rows form blocks (3–11,
 * 12–31, 32–70, 71–80, 81, 82, 83 and 84–98), each topped by a total row, and rows 2 and 1 total
 * the blocks. Setting.XXLBDM picks how rows 20–24 and row 82 are treated. Cells are reached
 * through the indexer with "$j2_3f[row,col]$" keys, and any call that takes a filled cell as input
 * must stay after the call that fills it.
 */
namespace IxvoLia.JTableLibCollection
{
    /// <summary>
    /// Executor for the j2_3f table that supplies only an override of Split. Cell lookup by key,
    /// the split, sum and adjust helpers, Setting, and the WPJZGS and NPJXSS lookups all come from
    /// the base JTableZXXCFAutoExecutor.
    /// </summary>
    public class JTableZXXCFAutoExecutorJ2_3f : JTableZXXCFAutoExecutor
    {
        #region Methods

        /// <summary>
        /// Runs the whole table in one pass of fixed calls with no loops or early exits, so the
        /// statement order is the dependency order. Only the switch on rows 20–24 and the choice
        /// for row 82 vary with Setting.XXLBDM.
        /// </summary>
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            #region 拆分变更方式下的人数(小学或初中或5合1)
            // Column 5 of rows 4–9 is split with "nczzjzg" and the flags true and false. None of
            // these calls takes another cell as input, so they can run before anything else in the
            // table.
            SplitCell(this["$j2_3f[4,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[5,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[6,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[7,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[8,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[9,5]$"], true, "nczzjzg", false);
            // Row 11 gets the same arguments plus the WPJZGS entries at 411, 413 and 61. It must
            // be set before the next call, which passes row 11 as the child of row 10.
            SplitCell(this["$j2_3f[11,5]$"], true, "nczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61]);
            // Row 10 is split together with its child row 11, which is passed as the last
            // argument, using "nmbzwcqpyry" instead of "nczzjzg". Row 11 stays inside row 10 and
            // is left out of the row 3 total that follows.
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3f[10,5]$"], "nmbzwcqpyry", false, this["$j2_3f[11,5]$"]);
            // Row 3 is the first argument and receives the sum of rows 4–10. Example: rows 4–10
            // holding 1, 0, 2, 0, 0, 3, 1 give row 3 a value of 7. Row 11 is not listed, because
            // it is already counted inside row 10 and would otherwise be added twice.
            Addition(this["$j2_3f[3,5]$"], this["$j2_3f[4,5]$"], this["$j2_3f[5,5]$"], this["$j2_3f[6,5]$"], this["$j2_3f[7,5]$"], this["$j2_3f[8,5]$"], this["$j2_3f[9,5]$"], this["$j2_3f[10,5]$"]);

            // Column 4 repeats the column 5 steps with the same arguments. The two columns are
            // split independently of each other, and column 4 must be complete before column 3 is
            // derived.
            SplitCell(this["$j2_3f[4,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[5,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[6,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[7,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[8,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[9,4]$"], true, "nczzjzg", false);
            // Row 11 again carries the WPJZGS extras and has to come before row 10, whose split
            // takes it as a child.
            SplitCell(this["$j2_3f[11,4]$"], true, "nczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61]);
            // Row 10 of column 4 is split with row 11 as its child, mirroring column 5.
            SplitBothCellAndQiZhongAndChildren(true, this["$j2_3f[10,4]$"], "nmbzwcqpyry", false, this["$j2_3f[11,4]$"]);
            // Column 4 total for row 3: rows 4–10, with row 11 counted through row 10.
            Addition(this["$j2_3f[3,4]$"], this["$j2_3f[4,4]$"], this["$j2_3f[5,4]$"], this["$j2_3f[6,4]$"], this["$j2_3f[7,4]$"], this["$j2_3f[8,4]$"], this["$j2_3f[9,4]$"], this["$j2_3f[10,4]$"]);

            // Column 3 is not split on its own. Each row passes the column 4 cell of the same row
            // as its last argument, so every column 4 cell it names must already be filled.
            SplitCellWithQiZhong(this["$j2_3f[4,3]$"], "nczzjzg", false, this["$j2_3f[4,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[5,3]$"], "nczzjzg", false, this["$j2_3f[5,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[6,3]$"], "nczzjzg", false, this["$j2_3f[6,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[7,3]$"], "nczzjzg", false, this["$j2_3f[7,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[8,3]$"], "nczzjzg", false, this["$j2_3f[8,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[9,3]$"], "nczzjzg", false, this["$j2_3f[9,4]$"]);
            // Row 11 column 3 takes the WPJZGS extras followed by its column 4 cell. It must be
            // ready before row 10, because the next call lists it as row 10's child.
            SplitCellWithQiZhong(this["$j2_3f[11,3]$"], "nczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3f[11,4]$"]);
            // Row 10 column 3 is derived from its own child list (row 11, column 3), its column 4
            // parent, and that parent's child list (row 11, column 4). The two arrays are matched
            // position by position, so a new child needs an entry in both at the same index.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[10,3]$"], new string[] { this["$j2_3f[11,3]$"] }, this["$j2_3f[10,4]$"], new string[] { this["$j2_3f[11,4]$"] });
            // Row 3 column 3 sums rows 4–10 once each row's column 3 value has been derived.
            Addition(this["$j2_3f[3,3]$"], this["$j2_3f[4,3]$"], this["$j2_3f[5,3]$"], this["$j2_3f[6,3]$"], this["$j2_3f[7,3]$"], this["$j2_3f[8,3]$"], this["$j2_3f[9,3]$"], this["$j2_3f[10,3]$"]);

            // Column 2 uses the same pattern as column 3 but references column 3, which gives the
            // chain column 4 → column 3 → column 2 for rows 4–11.
            SplitCellWithQiZhong(this["$j2_3f[4,2]$"], "nczzjzg", false, this["$j2_3f[4,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[5,2]$"], "nczzjzg", false, this["$j2_3f[5,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[6,2]$"], "nczzjzg", false, this["$j2_3f[6,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[7,2]$"], "nczzjzg", false, this["$j2_3f[7,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[8,2]$"], "nczzjzg", false, this["$j2_3f[8,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[9,2]$"], "nczzjzg", false, this["$j2_3f[9,3]$"]);
            // Row 11 column 2 keeps the WPJZGS extras and references row 11 column 3.
            SplitCellWithQiZhong(this["$j2_3f[11,2]$"], "nczzjzg", false, WPJZGS[411], WPJZGS[413], WPJZGS[61], this["$j2_3f[11,3]$"]);
            // Row 10 column 2 is derived from row 11 column 2 and from the column 3 pair of rows
            // 10 and 11, all set just above.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[10,2]$"], new string[] { this["$j2_3f[11,2]$"] }, this["$j2_3f[10,3]$"], new string[] { this["$j2_3f[11,3]$"] });
            // Column 2 total for row 3 from rows 4–10.
            Addition(this["$j2_3f[3,2]$"], this["$j2_3f[4,2]$"], this["$j2_3f[5,2]$"], this["$j2_3f[6,2]$"], this["$j2_3f[7,2]$"], this["$j2_3f[8,2]$"], this["$j2_3f[9,2]$"], this["$j2_3f[10,2]$"]);

            // Column 1 is never split. Each row's column 1 is its column 2 plus its column 5.
            // Example: column 2 = 3 and column 5 = 2 give column 1 = 5. Columns 3 and 4 reach
            // column 1 only through column 2.
            Addition(this["$j2_3f[4,1]$"], this["$j2_3f[4,2]$"], this["$j2_3f[4,5]$"]);
            Addition(this["$j2_3f[5,1]$"], this["$j2_3f[5,2]$"], this["$j2_3f[5,5]$"]);
            Addition(this["$j2_3f[6,1]$"], this["$j2_3f[6,2]$"], this["$j2_3f[6,5]$"]);
            Addition(this["$j2_3f[7,1]$"], this["$j2_3f[7,2]$"], this["$j2_3f[7,5]$"]);
            Addition(this["$j2_3f[8,1]$"], this["$j2_3f[8,2]$"], this["$j2_3f[8,5]$"]);
            Addition(this["$j2_3f[9,1]$"], this["$j2_3f[9,2]$"], this["$j2_3f[9,5]$"]);
            // Rows 11 and 10 follow the same per-row rule. Each of these sums reads only its own
            // row, so their order among themselves does not matter, but all of them must come
            // before the row 3 total below.
            Addition(this["$j2_3f[11,1]$"], this["$j2_3f[11,2]$"], this["$j2_3f[11,5]$"]);
            Addition(this["$j2_3f[10,1]$"], this["$j2_3f[10,2]$"], this["$j2_3f[10,5]$"]);
            // Row 3 column 1 sums column 1 of rows 4–10. Because each row's column 1 is column 2
            // plus column 5, this equals the column 2 total of row 3 plus its column 5 total.
            // Example: 20 + 7 = 27.
            Addition(this["$j2_3f[3,1]$"], this["$j2_3f[4,1]$"], this["$j2_3f[5,1]$"], this["$j2_3f[6,1]$"], this["$j2_3f[7,1]$"], this["$j2_3f[8,1]$"], this["$j2_3f[9,1]$"], this["$j2_3f[10,1]$"]);
            #endregion

            #region 拆分行政角色人数

            #region 拆分校级情况

            // Rows 20–24 are split according to Setting.XXLBDM. Codes 412 and 415 share one path
            // and 414 has its own. Any other code leaves these rows unset here, yet row 20 still
            // appears in the row 12 sums further down.
            switch (Setting.XXLBDM)
            {
                case 412:
                case 415:
                    // The two flags are read once into locals and reused for all four columns.
                    // They decide, per column, whether rows 23 and 24 get a plain SplitCell or one
                    // with true, 0 and the NPJXSS entries at 413 and 61.
                    bool extendGaoZhongHasHuoShiBuZhu = ExtendGaoZhongHasHuoShiBuZhu;
                    bool extendGaoZhongHasMianFeiJiaoKeShu = ExtendGaoZhongHasMianFeiJiaoKeShu;

                    // On this path rows 21 and 22 are split plainly in every column, whatever the
                    // flags hold.
                    SplitCell(this["$j2_3f[21,5]$"]);//校长
                    SplitCell(this["$j2_3f[22,5]$"]);//副校长
                    // A true flag gives row 23 a plain split. A false flag gives it
                    // SplitCell(cell, true, 0, NPJXSS[413], NPJXSS[61]).
                    if (extendGaoZhongHasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3f[23,5]$"]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[23,5]$"], true, 0, NPJXSS[413], NPJXSS[61]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    // Row 24 follows the second flag in the same way, independently of the first
                    // flag and of row 23.
                    if (extendGaoZhongHasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3f[24,5]$"]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[24,5]$"], true, 0, NPJXSS[413], NPJXSS[61]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    // Row 20 is derived only after its four children are set, with the children
                    // passed as trailing arguments. It is produced by SplitCellWithQiZhong, not by
                    // summing its children with Addition.
                    SplitCellWithQiZhong(
                        this["$j2_3f[20,5]$"],
                        this["$j2_3f[21,5]$"],//校长
                        this["$j2_3f[22,5]$"],//副校长
                        this["$j2_3f[23,5]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,5]$"]//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );

                    // Column 4 repeats the same steps. On this path columns 5 to 2 are each split
                    // on their own rather than tied to the column to their right, unlike rows
                    // 4–11.
                    SplitCell(this["$j2_3f[21,4]$"]);//校长
                    SplitCell(this["$j2_3f[22,4]$"]);//副校长
                    if (extendGaoZhongHasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3f[23,4]$"]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[23,4]$"], true, 0, NPJXSS[413], NPJXSS[61]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    if (extendGaoZhongHasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3f[24,4]$"]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[24,4]$"], true, 0, NPJXSS[413], NPJXSS[61]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    // Row 20 column 4 is derived from its column 4 children, set just above.
                    SplitCellWithQiZhong(
                        this["$j2_3f[20,4]$"],
                        this["$j2_3f[21,4]$"],//校长
                        this["$j2_3f[22,4]$"],//副校长
                        this["$j2_3f[23,4]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,4]$"]//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );

                    // Column 3 is split with the same flag choices as columns 5 and 4.
                    SplitCell(this["$j2_3f[21,3]$"]);//校长
                    SplitCell(this["$j2_3f[22,3]$"]);//副校长
                    if (extendGaoZhongHasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3f[23,3]$"]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[23,3]$"], true, 0, NPJXSS[413], NPJXSS[61]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    if (extendGaoZhongHasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3f[24,3]$"]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[24,3]$"], true, 0, NPJXSS[413], NPJXSS[61]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    // Row 20 column 3 from its column 3 children.
                    SplitCellWithQiZhong(
                        this["$j2_3f[20,3]$"],
                        this["$j2_3f[21,3]$"],//校长
                        this["$j2_3f[22,3]$"],//副校长
                        this["$j2_3f[23,3]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,3]$"]//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );

                    // Column 2 completes the four split columns of this path.
                    SplitCell(this["$j2_3f[21,2]$"]);//校长
                    SplitCell(this["$j2_3f[22,2]$"]);//副校长
                    if (extendGaoZhongHasHuoShiBuZhu)
                    {
                        SplitCell(this["$j2_3f[23,2]$"]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[23,2]$"], true, 0, NPJXSS[413], NPJXSS[61]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    }
                    if (extendGaoZhongHasMianFeiJiaoKeShu)
                    {
                        SplitCell(this["$j2_3f[24,2]$"]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    else
                    {
                        SplitCell(this["$j2_3f[24,2]$"], true, 0, NPJXSS[413], NPJXSS[61]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    }
                    // Row 20 column 2 from its column 2 children; columns 5 and 2 must both be set
                    // before column 1 is summed below.
                    SplitCellWithQiZhong(
                        this["$j2_3f[20,2]$"],
                        this["$j2_3f[21,2]$"],//校长
                        this["$j2_3f[22,2]$"],//副校长
                        this["$j2_3f[23,2]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,2]$"]//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );

                    // Column 1 for rows 20–24 is column 2 plus column 5, the same rule used for
                    // rows 4–11.
                    Addition(this["$j2_3f[20,1]$"], this["$j2_3f[20,2]$"], this["$j2_3f[20,5]$"]);
                    Addition(this["$j2_3f[21,1]$"], this["$j2_3f[21,2]$"], this["$j2_3f[21,5]$"]);
                    Addition(this["$j2_3f[22,1]$"], this["$j2_3f[22,2]$"], this["$j2_3f[22,5]$"]);
                    Addition(this["$j2_3f[23,1]$"], this["$j2_3f[23,2]$"], this["$j2_3f[23,5]$"]);
                    Addition(this["$j2_3f[24,1]$"], this["$j2_3f[24,2]$"], this["$j2_3f[24,5]$"]);

                    break;
                // Code 414 starts at column 4 and derives each column from the one to its right,
                // down to column 1. Column 5 of rows 20–24 is not set on this path, and column 1
                // comes from SplitCellWithQiZhong against column 2, not from column 2 plus column
                // 5.
                case 414:
                    
                    // One call sets row 20 and its children 21–24 in column 4 together; every
                    // later step on this path builds on these five cells.
                    SplitBothCellAndQiZhong(
                        this["$j2_3f[20,4]$"],
                        this["$j2_3f[21,4]$"],//校长
                        this["$j2_3f[22,4]$"],//副校长
                        this["$j2_3f[23,4]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,4]$"]//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );

                    // Each child row in column 3 is tied to the same row in column 4. This must
                    // happen before row 20, because the parent call takes both child lists.
                    SplitCellWithQiZhong(this["$j2_3f[21,3]$"], this["$j2_3f[21,4]$"]);//校长
                    SplitCellWithQiZhong(this["$j2_3f[22,3]$"], this["$j2_3f[22,4]$"]);//副校长
                    SplitCellWithQiZhong(this["$j2_3f[23,3]$"], this["$j2_3f[23,4]$"]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    SplitCellWithQiZhong(this["$j2_3f[24,3]$"], this["$j2_3f[24,4]$"]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    // Row 20 column 3 receives its column 3 children and the column 4 parent with
                    // its children. Both arrays list rows 21–24 in the same order, and that
                    // alignment must be kept if a row is added.
                    SplitCellWithQiZhongAndChildren(
                        this["$j2_3f[20,3]$"],
                        new string[] {
                        this["$j2_3f[21,3]$"],//校长
                        this["$j2_3f[22,3]$"],//副校长
                        this["$j2_3f[23,3]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,3]$"] },//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                        this["$j2_3f[20,4]$"],
                        new string[] {
                        this["$j2_3f[21,4]$"],//校长
                        this["$j2_3f[22,4]$"],//副校长
                        this["$j2_3f[23,4]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,4]$"] }//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );

                    // Column 2 repeats the column 3 steps, referencing column 3.
                    SplitCellWithQiZhong(this["$j2_3f[21,2]$"], this["$j2_3f[21,3]$"]);//校长
                    SplitCellWithQiZhong(this["$j2_3f[22,2]$"], this["$j2_3f[22,3]$"]);//副校长
                    SplitCellWithQiZhong(this["$j2_3f[23,2]$"], this["$j2_3f[23,3]$"]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    SplitCellWithQiZhong(this["$j2_3f[24,2]$"], this["$j2_3f[24,3]$"]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    // Row 20 column 2 is derived from its column 2 children and the column 3
                    // parent with its children.
                    SplitCellWithQiZhongAndChildren(
                        this["$j2_3f[20,2]$"],
                        new string[] {
                        this["$j2_3f[21,2]$"],//校长
                        this["$j2_3f[22,2]$"],//副校长
                        this["$j2_3f[23,2]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,2]$"] },//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                        this["$j2_3f[20,3]$"],
                        new string[] {
                        this["$j2_3f[21,3]$"],//校长
                        this["$j2_3f[22,3]$"],//副校长
                        this["$j2_3f[23,3]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,3]$"] }//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );

                    // Column 1 repeats the pattern, referencing column 2. This closes the chain 4
                    // → 3 → 2 → 1 for code 414.
                    SplitCellWithQiZhong(this["$j2_3f[21,1]$"], this["$j2_3f[21,2]$"]);//校长
                    SplitCellWithQiZhong(this["$j2_3f[22,1]$"], this["$j2_3f[22,2]$"]);//副校长
                    SplitCellWithQiZhong(this["$j2_3f[23,1]$"], this["$j2_3f[23,2]$"]);//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                    SplitCellWithQiZhong(this["$j2_3f[24,1]$"], this["$j2_3f[24,2]$"]);//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    // Row 20 column 1 is derived from its children and from column 2, the last
                    // step for rows 20–24 on this path.
                    SplitCellWithQiZhongAndChildren(
                        this["$j2_3f[20,1]$"],
                        new string[] {
                        this["$j2_3f[21,1]$"],//校长
                        this["$j2_3f[22,1]$"],//副校长
                        this["$j2_3f[23,1]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,1]$"] },//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                        this["$j2_3f[20,2]$"],
                        new string[] {
                        this["$j2_3f[21,2]$"],//校长
                        this["$j2_3f[22,2]$"],//副校长
                        this["$j2_3f[23,2]$"],//教学（或师生）管理人员（如：教导主任、总务主任、专业委员会负责人）
                        this["$j2_3f[24,2]$"] }//后勤人员（如：办公室人员、保卫科人员、财务室人员、总务室人员、服务人员等）
                    );
                    break;
            }

            #endregion 

            #region 拆分其他
            // Rows 13–19 and 25–31 of column 5 are split here, since rows 20–24 come from the
            // switch. Rows 13 and 14 use "nmltxry", rows 26–30 use "nczzjzg", and the others take
            // no extra arguments.
            SplitCell(this["$j2_3f[13,5]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3f[14,5]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3f[15,5]$"]);
            SplitCell(this["$j2_3f[16,5]$"]);
            SplitCell(this["$j2_3f[17,5]$"]);
            SplitCell(this["$j2_3f[18,5]$"]);
            SplitCell(this["$j2_3f[19,5]$"]);
            SplitCell(this["$j2_3f[25,5]$"]);
            // Rows 26–30 pass "nczzjzg" and false, the same arguments as rows 4–9.
            SplitCell(this["$j2_3f[26,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[27,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[28,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[29,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[30,5]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[31,5]$"]);
            // Row 12 column 5 sums rows 13–19, row 20 and rows 25–31. Rows 21–24 are left out
            // because they are counted inside row 20. Example: rows 13–19 sum to 5, row 20 holds 4
            // and rows 25–31 sum to 3, so row 12 gets 12.
            Addition(this["$j2_3f[12,5]$"],
                this["$j2_3f[13,5]$"],
                this["$j2_3f[14,5]$"],
                this["$j2_3f[15,5]$"],
                this["$j2_3f[16,5]$"],
                this["$j2_3f[17,5]$"],
                this["$j2_3f[18,5]$"],
                this["$j2_3f[19,5]$"],
                this["$j2_3f[20,5]$"],
                this["$j2_3f[25,5]$"],
                this["$j2_3f[26,5]$"],
                this["$j2_3f[27,5]$"],
                this["$j2_3f[28,5]$"],
                this["$j2_3f[29,5]$"],
                this["$j2_3f[30,5]$"],
                this["$j2_3f[31,5]$"]);

            // Column 4 repeats the column 5 splits with the same per-row arguments.
            SplitCell(this["$j2_3f[13,4]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3f[14,4]$"], true, "nmltxry", false);
            SplitCell(this["$j2_3f[15,4]$"]);
            SplitCell(this["$j2_3f[16,4]$"]);
            SplitCell(this["$j2_3f[17,4]$"]);
            SplitCell(this["$j2_3f[18,4]$"]);
            SplitCell(this["$j2_3f[19,4]$"]);
            SplitCell(this["$j2_3f[25,4]$"]);
            SplitCell(this["$j2_3f[26,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[27,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[28,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[29,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[30,4]$"], true, "nczzjzg", false);
            SplitCell(this["$j2_3f[31,4]$"]);
            // Column 4 total for row 12, with the same rows as column 5 and rows 21–24 reached
            // through row 20.
            Addition(this["$j2_3f[12,4]$"],
                this["$j2_3f[13,4]$"],
                this["$j2_3f[14,4]$"],
                this["$j2_3f[15,4]$"],
                this["$j2_3f[16,4]$"],
                this["$j2_3f[17,4]$"],
                this["$j2_3f[18,4]$"],
                this["$j2_3f[19,4]$"],
                this["$j2_3f[20,4]$"],
                this["$j2_3f[25,4]$"],
                this["$j2_3f[26,4]$"],
                this["$j2_3f[27,4]$"],
                this["$j2_3f[28,4]$"],
                this["$j2_3f[29,4]$"],
                this["$j2_3f[30,4]$"],
                this["$j2_3f[31,4]$"]);

            // Column 3 ties each row to column 4 of the same row. Rows that used a string argument
            // in column 4 pass the same string here. Row 20 is not listed because the switch has
            // already set it.
            SplitCellWithQiZhong(this["$j2_3f[13,3]$"], "nmltxry", false, this["$j2_3f[13,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[14,3]$"], "nmltxry", false, this["$j2_3f[14,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[15,3]$"], this["$j2_3f[15,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[16,3]$"], this["$j2_3f[16,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[17,3]$"], this["$j2_3f[17,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[18,3]$"], this["$j2_3f[18,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[19,3]$"], this["$j2_3f[19,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[25,3]$"], this["$j2_3f[25,4]$"]);
            // Rows 26–30 keep "nczzjzg" and false before their column 4 reference.
            SplitCellWithQiZhong(this["$j2_3f[26,3]$"], "nczzjzg", false, this["$j2_3f[26,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[27,3]$"], "nczzjzg", false, this["$j2_3f[27,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[28,3]$"], "nczzjzg", false, this["$j2_3f[28,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[29,3]$"], "nczzjzg", false, this["$j2_3f[29,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[30,3]$"], "nczzjzg", false, this["$j2_3f[30,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[31,3]$"], this["$j2_3f[31,4]$"]);
            // Column 3 total for row 12.
            Addition(this["$j2_3f[12,3]$"],
                this["$j2_3f[13,3]$"],
                this["$j2_3f[14,3]$"],
                this["$j2_3f[15,3]$"],
                this["$j2_3f[16,3]$"],
                this["$j2_3f[17,3]$"],
                this["$j2_3f[18,3]$"],
                this["$j2_3f[19,3]$"],
                this["$j2_3f[20,3]$"],
                this["$j2_3f[25,3]$"],
                this["$j2_3f[26,3]$"],
                this["$j2_3f[27,3]$"],
                this["$j2_3f[28,3]$"],
                this["$j2_3f[29,3]$"],
                this["$j2_3f[30,3]$"],
                this["$j2_3f[31,3]$"]);

            // Column 2 mirrors column 3 but references column 3 of the same row.
            SplitCellWithQiZhong(this["$j2_3f[13,2]$"], "nmltxry", false, this["$j2_3f[13,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[14,2]$"], "nmltxry", false, this["$j2_3f[14,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[15,2]$"], this["$j2_3f[15,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[16,2]$"], this["$j2_3f[16,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[17,2]$"], this["$j2_3f[17,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[18,2]$"], this["$j2_3f[18,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[19,2]$"], this["$j2_3f[19,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[25,2]$"], this["$j2_3f[25,3]$"]);
            // Rows 26–30 in column 2 keep "nczzjzg" and reference column 3.
            SplitCellWithQiZhong(this["$j2_3f[26,2]$"], "nczzjzg", false, this["$j2_3f[26,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[27,2]$"], "nczzjzg", false, this["$j2_3f[27,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[28,2]$"], "nczzjzg", false, this["$j2_3f[28,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[29,2]$"], "nczzjzg", false, this["$j2_3f[29,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[30,2]$"], "nczzjzg", false, this["$j2_3f[30,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[31,2]$"], this["$j2_3f[31,3]$"]);
            // Column 2 total for row 12; together with the column 5 total it fixes row 12 column 1
            // below.
            Addition(this["$j2_3f[12,2]$"],
                this["$j2_3f[13,2]$"],
                this["$j2_3f[14,2]$"],
                this["$j2_3f[15,2]$"],
                this["$j2_3f[16,2]$"],
                this["$j2_3f[17,2]$"],
                this["$j2_3f[18,2]$"],
                this["$j2_3f[19,2]$"],
                this["$j2_3f[20,2]$"],
                this["$j2_3f[25,2]$"],
                this["$j2_3f[26,2]$"],
                this["$j2_3f[27,2]$"],
                this["$j2_3f[28,2]$"],
                this["$j2_3f[29,2]$"],
                this["$j2_3f[30,2]$"],
                this["$j2_3f[31,2]$"]);

            // Column 1 for row 12 and each listed row is column 2 plus column 5. Rows 20–24 are
            // left out because the switch handles them.
            Addition(this["$j2_3f[12,1]$"], this["$j2_3f[12,2]$"], this["$j2_3f[12,5]$"]);
            Addition(this["$j2_3f[13,1]$"], this["$j2_3f[13,2]$"], this["$j2_3f[13,5]$"]);
            Addition(this["$j2_3f[14,1]$"], this["$j2_3f[14,2]$"], this["$j2_3f[14,5]$"]);
            Addition(this["$j2_3f[15,1]$"], this["$j2_3f[15,2]$"], this["$j2_3f[15,5]$"]);
            Addition(this["$j2_3f[16,1]$"], this["$j2_3f[16,2]$"], this["$j2_3f[16,5]$"]);
            Addition(this["$j2_3f[17,1]$"], this["$j2_3f[17,2]$"], this["$j2_3f[17,5]$"]);
            Addition(this["$j2_3f[18,1]$"], this["$j2_3f[18,2]$"], this["$j2_3f[18,5]$"]);
            Addition(this["$j2_3f[19,1]$"], this["$j2_3f[19,2]$"], this["$j2_3f[19,5]$"]);
            Addition(this["$j2_3f[25,1]$"], this["$j2_3f[25,2]$"], this["$j2_3f[25,5]$"]);
            Addition(this["$j2_3f[26,1]$"], this["$j2_3f[26,2]$"], this["$j2_3f[26,5]$"]);
            Addition(this["$j2_3f[27,1]$"], this["$j2_3f[27,2]$"], this["$j2_3f[27,5]$"]);
            Addition(this["$j2_3f[28,1]$"], this["$j2_3f[28,2]$"], this["$j2_3f[28,5]$"]);
            Addition(this["$j2_3f[29,1]$"], this["$j2_3f[29,2]$"], this["$j2_3f[29,5]$"]);
            Addition(this["$j2_3f[30,1]$"], this["$j2_3f[30,2]$"], this["$j2_3f[30,5]$"]);
            Addition(this["$j2_3f[31,1]$"], this["$j2_3f[31,2]$"], this["$j2_3f[31,5]$"]);

            #endregion 拆分其他

            #region 拆分按岗位类别
            // Column 5 of rows 33–70. Rows 40, 42, 47, 55, 64 and 67 are parents split together
            // with the rows after them (41; 43–45; 48–49; 56–57; 65; 68–70) through
            // SplitBothCellAndQiZhong. The other rows are split alone.
            SplitCell(this["$j2_3f[33,5]$"]);
            SplitCell(this["$j2_3f[34,5]$"]);
            SplitCell(this["$j2_3f[35,5]$"]);
            SplitCell(this["$j2_3f[36,5]$"]);
            SplitCell(this["$j2_3f[37,5]$"]);
            SplitCell(this["$j2_3f[38,5]$"]);
            SplitCell(this["$j2_3f[39,5]$"]);
            // Row 40 has a single child, row 41, so both are set in one call.
            SplitBothCellAndQiZhong(this["$j2_3f[40,5]$"], this["$j2_3f[41,5]$"]);
            // Row 42 is split together with its three children, rows 43–45.
            SplitBothCellAndQiZhong(this["$j2_3f[42,5]$"], this["$j2_3f[43,5]$"], this["$j2_3f[44,5]$"], this["$j2_3f[45,5]$"]);
            SplitCell(this["$j2_3f[46,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[47,5]$"], this["$j2_3f[48,5]$"], this["$j2_3f[49,5]$"]);
            SplitCell(this["$j2_3f[50,5]$"]);
            SplitCell(this["$j2_3f[51,5]$"]);
            SplitCell(this["$j2_3f[52,5]$"]);
            SplitCell(this["$j2_3f[53,5]$"]);
            SplitCell(this["$j2_3f[54,5]$"]);
            // Row 55 is split with its two children, rows 56 and 57.
            SplitBothCellAndQiZhong(this["$j2_3f[55,5]$"], this["$j2_3f[56,5]$"], this["$j2_3f[57,5]$"]);
            SplitCell(this["$j2_3f[58,5]$"]);
            SplitCell(this["$j2_3f[59,5]$"]);
            SplitCell(this["$j2_3f[60,5]$"]);
            SplitCell(this["$j2_3f[61,5]$"]);
            SplitCell(this["$j2_3f[62,5]$"]);
            SplitCell(this["$j2_3f[63,5]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[64,5]$"], this["$j2_3f[65,5]$"]);
            SplitCell(this["$j2_3f[66,5]$"]);
            // Row 67 closes this block with its three children, rows 68–70.
            SplitBothCellAndQiZhong(this["$j2_3f[67,5]$"], this["$j2_3f[68,5]$"], this["$j2_3f[69,5]$"], this["$j2_3f[70,5]$"]);
            // Row 32 column 5 sums only the top-level rows. The child rows 41, 43–45, 48–49,
            // 56–57, 65 and 68–70 are left out because each is already inside its parent.
            Addition(this["$j2_3f[32,5]$"],
                this["$j2_3f[33,5]$"],
                this["$j2_3f[34,5]$"],
                this["$j2_3f[35,5]$"],
                this["$j2_3f[36,5]$"],
                this["$j2_3f[37,5]$"],
                this["$j2_3f[38,5]$"],
                this["$j2_3f[39,5]$"],
                this["$j2_3f[40,5]$"],
                this["$j2_3f[42,5]$"],
                this["$j2_3f[46,5]$"],
                this["$j2_3f[47,5]$"],
                this["$j2_3f[50,5]$"],
                this["$j2_3f[51,5]$"],
                this["$j2_3f[52,5]$"],
                this["$j2_3f[53,5]$"],
                this["$j2_3f[54,5]$"],
                this["$j2_3f[55,5]$"],
                this["$j2_3f[58,5]$"],
                this["$j2_3f[59,5]$"],
                this["$j2_3f[60,5]$"],
                this["$j2_3f[61,5]$"],
                this["$j2_3f[62,5]$"],
                this["$j2_3f[63,5]$"],
                this["$j2_3f[64,5]$"],
                this["$j2_3f[66,5]$"],
                this["$j2_3f[67,5]$"]);

            // Column 4 covers rows 32–70 with the same parent and child groups as column 5, and
            // also gets a SplitCell call for row 32.
            SplitCell(this["$j2_3f[32,4]$"]);
            SplitCell(this["$j2_3f[33,4]$"]);
            SplitCell(this["$j2_3f[34,4]$"]);
            SplitCell(this["$j2_3f[35,4]$"]);
            SplitCell(this["$j2_3f[36,4]$"]);
            SplitCell(this["$j2_3f[37,4]$"]);
            SplitCell(this["$j2_3f[38,4]$"]);
            SplitCell(this["$j2_3f[39,4]$"]);
            // Parent and child groups in column 4 match those of column 5 exactly.
            SplitBothCellAndQiZhong(this["$j2_3f[40,4]$"], this["$j2_3f[41,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[42,4]$"], this["$j2_3f[43,4]$"], this["$j2_3f[44,4]$"], this["$j2_3f[45,4]$"]);
            SplitCell(this["$j2_3f[46,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[47,4]$"], this["$j2_3f[48,4]$"], this["$j2_3f[49,4]$"]);
            SplitCell(this["$j2_3f[50,4]$"]);
            SplitCell(this["$j2_3f[51,4]$"]);
            SplitCell(this["$j2_3f[52,4]$"]);
            SplitCell(this["$j2_3f[53,4]$"]);
            SplitCell(this["$j2_3f[54,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[55,4]$"], this["$j2_3f[56,4]$"], this["$j2_3f[57,4]$"]);
            SplitCell(this["$j2_3f[58,4]$"]);
            SplitCell(this["$j2_3f[59,4]$"]);
            SplitCell(this["$j2_3f[60,4]$"]);
            SplitCell(this["$j2_3f[61,4]$"]);
            SplitCell(this["$j2_3f[62,4]$"]);
            SplitCell(this["$j2_3f[63,4]$"]);
            SplitBothCellAndQiZhong(this["$j2_3f[64,4]$"], this["$j2_3f[65,4]$"]);
            SplitCell(this["$j2_3f[66,4]$"]);
            // Row 67 and rows 68–70 in column 4; every parent must be set before the row 32 total
            // below.
            SplitBothCellAndQiZhong(this["$j2_3f[67,4]$"], this["$j2_3f[68,4]$"], this["$j2_3f[69,4]$"], this["$j2_3f[70,4]$"]);
            // Column 4 total for row 32 from the top-level rows only.
            Addition(this["$j2_3f[32,4]$"],
                this["$j2_3f[33,4]$"],
                this["$j2_3f[34,4]$"],
                this["$j2_3f[35,4]$"],
                this["$j2_3f[36,4]$"],
                this["$j2_3f[37,4]$"],
                this["$j2_3f[38,4]$"],
                this["$j2_3f[39,4]$"],
                this["$j2_3f[40,4]$"],
                this["$j2_3f[42,4]$"],
                this["$j2_3f[46,4]$"],
                this["$j2_3f[47,4]$"],
                this["$j2_3f[50,4]$"],
                this["$j2_3f[51,4]$"],
                this["$j2_3f[52,4]$"],
                this["$j2_3f[53,4]$"],
                this["$j2_3f[54,4]$"],
                this["$j2_3f[55,4]$"],
                this["$j2_3f[58,4]$"],
                this["$j2_3f[59,4]$"],
                this["$j2_3f[60,4]$"],
                this["$j2_3f[61,4]$"],
                this["$j2_3f[62,4]$"],
                this["$j2_3f[63,4]$"],
                this["$j2_3f[64,4]$"],
                this["$j2_3f[66,4]$"],
                this["$j2_3f[67,4]$"]);

            // Column 3 of rows 32–70 ties each row to column 4 of the same row. A child is always
            // handled before its parent, because the parent's derivation takes the children's
            // column 3 and column 4 values.
            SplitCellWithQiZhong(this["$j2_3f[32,3]$"], this["$j2_3f[32,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[33,3]$"], this["$j2_3f[33,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[34,3]$"], this["$j2_3f[34,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[35,3]$"], this["$j2_3f[35,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[36,3]$"], this["$j2_3f[36,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[37,3]$"], this["$j2_3f[37,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[38,3]$"], this["$j2_3f[38,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[39,3]$"], this["$j2_3f[39,4]$"]);
            // Child row 41 is tied first so that row 40 can take it as its only child.
            SplitCellWithQiZhong(this["$j2_3f[41,3]$"], this["$j2_3f[41,4]$"]);
            // Row 40 uses one-element child arrays in column 3 and column 4.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[40,3]$"], new string[] { this["$j2_3f[41,3]$"] }, this["$j2_3f[40,4]$"], new string[] { this["$j2_3f[41,4]$"] });
            SplitCellWithQiZhong(this["$j2_3f[43,3]$"], this["$j2_3f[43,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[44,3]$"], this["$j2_3f[44,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[45,3]$"], this["$j2_3f[45,4]$"]);
            // Rows 43, 44 and 45 appear in the same order in both arrays; the helper pairs them by
            // position.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[42,3]$"], new string[] { this["$j2_3f[43,3]$"], this["$j2_3f[44,3]$"], this["$j2_3f[45,3]$"] }, this["$j2_3f[42,4]$"], new string[] { this["$j2_3f[43,4]$"], this["$j2_3f[44,4]$"], this["$j2_3f[45,4]$"] });
            SplitCellWithQiZhong(this["$j2_3f[46,3]$"], this["$j2_3f[46,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[48,3]$"], this["$j2_3f[48,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[49,3]$"], this["$j2_3f[49,4]$"]);
            // Row 47 with children 48 and 49, both tied to column 4 just above.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[47,3]$"], new string[] { this["$j2_3f[48,3]$"], this["$j2_3f[49,3]$"] }, this["$j2_3f[47,4]$"], new string[] { this["$j2_3f[48,4]$"], this["$j2_3f[49,4]$"] });
            SplitCellWithQiZhong(this["$j2_3f[50,3]$"], this["$j2_3f[50,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[51,3]$"], this["$j2_3f[51,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[52,3]$"], this["$j2_3f[52,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[53,3]$"], this["$j2_3f[53,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[54,3]$"], this["$j2_3f[54,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[56,3]$"], this["$j2_3f[56,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[57,3]$"], this["$j2_3f[57,4]$"]);
            // Row 55 is derived from its children 56 and 57.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[55,3]$"], new string[] { this["$j2_3f[56,3]$"], this["$j2_3f[57,3]$"] }, this["$j2_3f[55,4]$"], new string[] { this["$j2_3f[56,4]$"], this["$j2_3f[57,4]$"] });
            SplitCellWithQiZhong(this["$j2_3f[58,3]$"], this["$j2_3f[58,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[59,3]$"], this["$j2_3f[59,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[60,3]$"], this["$j2_3f[60,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[61,3]$"], this["$j2_3f[61,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[62,3]$"], this["$j2_3f[62,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[63,3]$"], this["$j2_3f[63,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[65,3]$"], this["$j2_3f[65,4]$"]);
            // Row 64 has a single child, row 65.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[64,3]$"], new string[] { this["$j2_3f[65,3]$"] }, this["$j2_3f[64,4]$"], new string[] { this["$j2_3f[65,4]$"] });
            SplitCellWithQiZhong(this["$j2_3f[66,3]$"], this["$j2_3f[66,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[68,3]$"], this["$j2_3f[68,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[69,3]$"], this["$j2_3f[69,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[70,3]$"], this["$j2_3f[70,4]$"]);
            // Row 67 is the last parent to be derived. The row 32 sum written on the same line
            // must stay after it, because row 67 is one of the rows it adds.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[67,3]$"], new string[] { this["$j2_3f[68,3]$"], this["$j2_3f[69,3]$"], this["$j2_3f[70,3]$"] }, this["$j2_3f[67,4]$"], new string[] { this["$j2_3f[68,4]$"], this["$j2_3f[69,4]$"], this["$j2_3f[70,4]$"] }); Addition(this["$j2_3f[32,3]$"],
                this["$j2_3f[33,3]$"],
                this["$j2_3f[34,3]$"],
                this["$j2_3f[35,3]$"],
                this["$j2_3f[36,3]$"],
                this["$j2_3f[37,3]$"],
                this["$j2_3f[38,3]$"],
                this["$j2_3f[39,3]$"],
                this["$j2_3f[40,3]$"],
                this["$j2_3f[42,3]$"],
                this["$j2_3f[46,3]$"],
                this["$j2_3f[47,3]$"],
                this["$j2_3f[50,3]$"],
                this["$j2_3f[51,3]$"],
                this["$j2_3f[52,3]$"],
                this["$j2_3f[53,3]$"],
                this["$j2_3f[54,3]$"],
                this["$j2_3f[55,3]$"],
                this["$j2_3f[58,3]$"],
                this["$j2_3f[59,3]$"],
                this["$j2_3f[60,3]$"],
                this["$j2_3f[61,3]$"],
                this["$j2_3f[62,3]$"],
                this["$j2_3f[63,3]$"],
                this["$j2_3f[64,3]$"],
                this["$j2_3f[66,3]$"],
                this["$j2_3f[67,3]$"]);
            // Column 2 of rows 32–70 repeats the column 3 steps, referencing column 3.
            SplitCellWithQiZhong(this["$j2_3f[32,2]$"], this["$j2_3f[32,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[33,2]$"], this["$j2_3f[33,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[34,2]$"], this["$j2_3f[34,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[35,2]$"], this["$j2_3f[35,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[36,2]$"], this["$j2_3f[36,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[37,2]$"], this["$j2_3f[37,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[38,2]$"], this["$j2_3f[38,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[39,2]$"], this["$j2_3f[39,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[41,2]$"], this["$j2_3f[41,3]$"]);
            // Row 40 column 2 from child 41 and the column 3 pair.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[40,2]$"], new string[] { this["$j2_3f[41,2]$"] }, this["$j2_3f[40,3]$"], new string[] { this["$j2_3f[41,3]$"] });
            SplitCellWithQiZhong(this["$j2_3f[43,2]$"], this["$j2_3f[43,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[44,2]$"], this["$j2_3f[44,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[45,2]$"], this["$j2_3f[45,3]$"]);
            // Row 42 column 2 from children 43–45 and the column 3 pair, in the same order in both
            // arrays.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[42,2]$"], new string[] { this["$j2_3f[43,2]$"], this["$j2_3f[44,2]$"], this["$j2_3f[45,2]$"] }, this["$j2_3f[42,3]$"], new string[] { this["$j2_3f[43,3]$"], this["$j2_3f[44,3]$"], this["$j2_3f[45,3]$"] });
            SplitCellWithQiZhong(this["$j2_3f[46,2]$"], this["$j2_3f[46,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[48,2]$"], this["$j2_3f[48,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[49,2]$"], this["$j2_3f[49,3]$"]);
            // Row 47 column 2 from its children 48 and 49.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[47,2]$"], new string[] { this["$j2_3f[48,2]$"], this["$j2_3f[49,2]$"] }, this["$j2_3f[47,3]$"], new string[] { this["$j2_3f[48,3]$"], this["$j2_3f[49,3]$"] });
            SplitCellWithQiZhong(this["$j2_3f[50,2]$"], this["$j2_3f[50,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[51,2]$"], this["$j2_3f[51,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[52,2]$"], this["$j2_3f[52,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[53,2]$"], this["$j2_3f[53,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[54,2]$"], this["$j2_3f[54,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[56,2]$"], this["$j2_3f[56,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[57,2]$"], this["$j2_3f[57,3]$"]);
            // Row 55 column 2 from its children 56 and 57.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[55,2]$"], new string[] { this["$j2_3f[56,2]$"], this["$j2_3f[57,2]$"] }, this["$j2_3f[55,3]$"], new string[] { this["$j2_3f[56,3]$"], this["$j2_3f[57,3]$"] });
            SplitCellWithQiZhong(this["$j2_3f[58,2]$"], this["$j2_3f[58,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[59,2]$"], this["$j2_3f[59,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[60,2]$"], this["$j2_3f[60,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[61,2]$"], this["$j2_3f[61,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[62,2]$"], this["$j2_3f[62,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[63,2]$"], this["$j2_3f[63,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[65,2]$"], this["$j2_3f[65,3]$"]);
            // Row 64 column 2 from its single child, row 65.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[64,2]$"], new string[] { this["$j2_3f[65,2]$"] }, this["$j2_3f[64,3]$"], new string[] { this["$j2_3f[65,3]$"] });
            SplitCellWithQiZhong(this["$j2_3f[66,2]$"], this["$j2_3f[66,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[68,2]$"], this["$j2_3f[68,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[69,2]$"], this["$j2_3f[69,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[70,2]$"], this["$j2_3f[70,3]$"]);
            // Row 67 column 2 is derived last, and the row 32 column 2 sum on the same line
            // depends on it.
            SplitCellWithQiZhongAndChildren(this["$j2_3f[67,2]$"], new string[] { this["$j2_3f[68,2]$"], this["$j2_3f[69,2]$"], this["$j2_3f[70,2]$"] }, this["$j2_3f[67,3]$"], new string[] { this["$j2_3f[68,3]$"], this["$j2_3f[69,3]$"], this["$j2_3f[70,3]$"] }); Addition(this["$j2_3f[32,2]$"],
                this["$j2_3f[33,2]$"],
                this["$j2_3f[34,2]$"],
                this["$j2_3f[35,2]$"],
                this["$j2_3f[36,2]$"],
                this["$j2_3f[37,2]$"],
                this["$j2_3f[38,2]$"],
                this["$j2_3f[39,2]$"],
                this["$j2_3f[40,2]$"],
                this["$j2_3f[42,2]$"],
                this["$j2_3f[46,2]$"],
                this["$j2_3f[47,2]$"],
                this["$j2_3f[50,2]$"],
                this["$j2_3f[51,2]$"],
                this["$j2_3f[52,2]$"],
                this["$j2_3f[53,2]$"],
                this["$j2_3f[54,2]$"],
                this["$j2_3f[55,2]$"],
                this["$j2_3f[58,2]$"],
                this["$j2_3f[59,2]$"],
                this["$j2_3f[60,2]$"],
                this["$j2_3f[61,2]$"],
                this["$j2_3f[62,2]$"],
                this["$j2_3f[63,2]$"],
                this["$j2_3f[64,2]$"],
                this["$j2_3f[66,2]$"],
                this["$j2_3f[67,2]$"]);

            // Column 1 is column 2 plus column 5 for every row from 32 to 70. Children are summed
            // before their parents here, but each sum reads only its own row, so this order is not
            // a dependency.
            Addition(this["$j2_3f[32,1]$"], this["$j2_3f[32,2]$"], this["$j2_3f[32,5]$"]);
            Addition(this["$j2_3f[33,1]$"], this["$j2_3f[33,2]$"], this["$j2_3f[33,5]$"]);
            Addition(this["$j2_3f[34,1]$"], this["$j2_3f[34,2]$"], this["$j2_3f[34,5]$"]);
            Addition(this["$j2_3f[35,1]$"], this["$j2_3f[35,2]$"], this["$j2_3f[35,5]$"]);
            Addition(this["$j2_3f[36,1]$"], this["$j2_3f[36,2]$"], this["$j2_3f[36,5]$"]);
            Addition(this["$j2_3f[37,1]$"], this["$j2_3f[37,2]$"], this["$j2_3f[37,5]$"]);
            Addition(this["$j2_3f[38,1]$"], this["$j2_3f[38,2]$"], this["$j2_3f[38,5]$"]);
            Addition(this["$j2_3f[39,1]$"], this["$j2_3f[39,2]$"], this["$j2_3f[39,5]$"]);
            // Row 41 is summed before row 40. Both results come from their own columns 2 and 5, so
            // swapping them would give the same values.
            Addition(this["$j2_3f[41,1]$"], this["$j2_3f[41,2]$"], this["$j2_3f[41,5]$"]);
            Addition(this["$j2_3f[40,1]$"], this["$j2_3f[40,2]$"], this["$j2_3f[40,5]$"]);
            Addition(this["$j2_3f[43,1]$"], this["$j2_3f[43,2]$"], this["$j2_3f[43,5]$"]);
            Addition(this["$j2_3f[44,1]$"], this["$j2_3f[44,2]$"], this["$j2_3f[44,5]$"]);
            Addition(this["$j2_3f[45,1]$"], this["$j2_3f[45,2]$"], this["$j2_3f[45,5]$"]);
            Addition(this["$j2_3f[42,1]$"], this["$j2_3f[42,2]$"], this["$j2_3f[42,5]$"]);
            Addition(this["$j2_3f[46,1]$"], this["$j2_3f[46,2]$"], this["$j2_3f[46,5]$"]);
            Addition(this["$j2_3f[48,1]$"], this["$j2_3f[48,2]$"], this["$j2_3f[48,5]$"]);
            Addition(this["$j2_3f[49,1]$"], this["$j2_3f[49,2]$"], this["$j2_3f[49,5]$"]);
            Addition(this["$j2_3f[47,1]$"], this["$j2_3f[47,2]$"], this["$j2_3f[47,5]$"]);
            Addition(this["$j2_3f[50,1]$"], this["$j2_3f[50,2]$"], this["$j2_3f[50,5]$"]);
            Addition(this["$j2_3f[51,1]$"], this["$j2_3f[51,2]$"], this["$j2_3f[51,5]$"]);
            Addition(this["$j2_3f[52,1]$"], this["$j2_3f[52,2]$"], this["$j2_3f[52,5]$"]);
            Addition(this["$j2_3f[53,1]$"], this["$j2_3f[53,2]$"], this["$j2_3f[53,5]$"]);
            Addition(this["$j2_3f[54,1]$"], this["$j2_3f[54,2]$"], this["$j2_3f[54,5]$"]);
            Addition(this["$j2_3f[56,1]$"], this["$j2_3f[56,2]$"], this["$j2_3f[56,5]$"]);
            Addition(this["$j2_3f[57,1]$"], this["$j2_3f[57,2]$"], this["$j2_3f[57,5]$"]);
            Addition(this["$j2_3f[55,1]$"], this["$j2_3f[55,2]$"], this["$j2_3f[55,5]$"]);
            Addition(this["$j2_3f[58,1]$"], this["$j2_3f[58,2]$"], this["$j2_3f[58,5]$"]);
            Addition(this["$j2_3f[59,1]$"], this["$j2_3f[59,2]$"], this["$j2_3f[59,5]$"]);
            Addition(this["$j2_3f[60,1]$"], this["$j2_3f[60,2]$"], this["$j2_3f[60,5]$"]);
            Addition(this["$j2_3f[61,1]$"], this["$j2_3f[61,2]$"], this["$j2_3f[61,5]$"]);
            Addition(this["$j2_3f[62,1]$"], this["$j2_3f[62,2]$"], this["$j2_3f[62,5]$"]);
            Addition(this["$j2_3f[63,1]$"], this["$j2_3f[63,2]$"], this["$j2_3f[63,5]$"]);
            Addition(this["$j2_3f[65,1]$"], this["$j2_3f[65,2]$"], this["$j2_3f[65,5]$"]);
            Addition(this["$j2_3f[64,1]$"], this["$j2_3f[64,2]$"], this["$j2_3f[64,5]$"]);
            Addition(this["$j2_3f[66,1]$"], this["$j2_3f[66,2]$"], this["$j2_3f[66,5]$"]);
            Addition(this["$j2_3f[68,1]$"], this["$j2_3f[68,2]$"], this["$j2_3f[68,5]$"]);
            Addition(this["$j2_3f[69,1]$"], this["$j2_3f[69,2]$"], this["$j2_3f[69,5]$"]);
            Addition(this["$j2_3f[70,1]$"], this["$j2_3f[70,2]$"], this["$j2_3f[70,5]$"]);
            Addition(this["$j2_3f[67,1]$"], this["$j2_3f[67,2]$"], this["$j2_3f[67,5]$"]);
            #endregion
            #region 拆分按技术等级
            // Column 5 of rows 72–80: rows 72–78 are split alone, and row 79 is split together
            // with its child row 80.
            SplitCell(this["$j2_3f[72,5]$"]);
            SplitCell(this["$j2_3f[73,5]$"]);
            SplitCell(this["$j2_3f[74,5]$"]);
            SplitCell(this["$j2_3f[75,5]$"]);
            SplitCell(this["$j2_3f[76,5]$"]);
            SplitCell(this["$j2_3f[77,5]$"]);
            SplitCell(this["$j2_3f[78,5]$"]);
            // Row 79 and its only child, row 80, are set in one call.
            SplitBothCellAndQiZhong(this["$j2_3f[79,5]$"], this["$j2_3f[80,5]$"]);
            // Row 71 sums rows 72–79. Row 80 is counted through row 79 and is left out here.
            Addition(this["$j2_3f[71,5]$"],
                this["$j2_3f[72,5]$"],
                this["$j2_3f[73,5]$"],
                this["$j2_3f[74,5]$"],
                this["$j2_3f[75,5]$"],
                this["$j2_3f[76,5]$"],
                this["$j2_3f[77,5]$"],
                this["$j2_3f[78,5]$"],
                this["$j2_3f[79,5]$"]);

            // Column 4 of rows 72–80 repeats the column 5 steps.
            SplitCell(this["$j2_3f[72,4]$"]);
            SplitCell(this["$j2_3f[73,4]$"]);
            SplitCell(this["$j2_3f[74,4]$"]);
            SplitCell(this["$j2_3f[75,4]$"]);
            SplitCell(this["$j2_3f[76,4]$"]);
            SplitCell(this["$j2_3f[77,4]$"]);
            SplitCell(this["$j2_3f[78,4]$"]);
            // Row 79 and its child 80 in column 4.
            SplitBothCellAndQiZhong(this["$j2_3f[79,4]$"], this["$j2_3f[80,4]$"]);
            Addition(this["$j2_3f[71,4]$"],
                this["$j2_3f[72,4]$"],
                this["$j2_3f[73,4]$"],
                this["$j2_3f[74,4]$"],
                this["$j2_3f[75,4]$"],
                this["$j2_3f[76,4]$"],
                this["$j2_3f[77,4]$"],
                this["$j2_3f[78,4]$"],
                this["$j2_3f[79,4]$"]);

            // Column 3 of rows 71–80 is tied to column 4 of the same row, and row 71 gets this
            // call too before its sum is written below.
            SplitCellWithQiZhong(this["$j2_3f[71,3]$"], this["$j2_3f[71,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[72,3]$"], this["$j2_3f[72,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[73,3]$"], this["$j2_3f[73,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[74,3]$"], this["$j2_3f[74,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[75,3]$"], this["$j2_3f[75,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[76,3]$"], this["$j2_3f[76,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[77,3]$"], this["$j2_3f[77,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[78,3]$"], this["$j2_3f[78,4]$"]);
            // Row 80 is tied to column 4 before row 79, whose derivation takes row 80 in both
            // columns.
            SplitCellWithQiZhong(this["$j2_3f[80,3]$"], this["$j2_3f[80,4]$"]);
            // Row 79 column 3 from child row 80 and the column 4 pair of rows 79 and 80.
            SplitCellWithQiZhongAndChildren(
                this["$j2_3f[79,3]$"],
                new string[] { this["$j2_3f[80,3]$"] },
                this["$j2_3f[79,4]$"],
                new string[] { this["$j2_3f[80,4]$"] });
            // Column 3 total for row 71 from rows 72–79.
            Addition(this["$j2_3f[71,3]$"],
                this["$j2_3f[72,3]$"],
                this["$j2_3f[73,3]$"],
                this["$j2_3f[74,3]$"],
                this["$j2_3f[75,3]$"],
                this["$j2_3f[76,3]$"],
                this["$j2_3f[77,3]$"],
                this["$j2_3f[78,3]$"],
                this["$j2_3f[79,3]$"]);

            // Column 2 of rows 71–80 references column 3 of the same row.
            SplitCellWithQiZhong(this["$j2_3f[71,2]$"], this["$j2_3f[71,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[72,2]$"], this["$j2_3f[72,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[73,2]$"], this["$j2_3f[73,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[74,2]$"], this["$j2_3f[74,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[75,2]$"], this["$j2_3f[75,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[76,2]$"], this["$j2_3f[76,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[77,2]$"], this["$j2_3f[77,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[78,2]$"], this["$j2_3f[78,3]$"]);
            SplitCellWithQiZhong(this["$j2_3f[80,2]$"], this["$j2_3f[80,3]$"]);
            // Row 79 column 2 from child row 80 and the column 3 pair.
            SplitCellWithQiZhongAndChildren(
                this["$j2_3f[79,2]$"],
                new string[] { this["$j2_3f[80,2]$"] },
                this["$j2_3f[79,3]$"],
                new string[] { this["$j2_3f[80,3]$"] });

            // Column 2 total for row 71.
            Addition(this["$j2_3f[71,2]$"],
                this["$j2_3f[72,2]$"],
                this["$j2_3f[73,2]$"],
                this["$j2_3f[74,2]$"],
                this["$j2_3f[75,2]$"],
                this["$j2_3f[76,2]$"],
                this["$j2_3f[77,2]$"],
                this["$j2_3f[78,2]$"],
                this["$j2_3f[79,2]$"]);

            // Column 1 of rows 71–80 is column 2 plus column 5 for each row.
            Addition(this["$j2_3f[71,1]$"], this["$j2_3f[71,2]$"], this["$j2_3f[71,5]$"]);
            Addition(this["$j2_3f[72,1]$"], this["$j2_3f[72,2]$"], this["$j2_3f[72,5]$"]);
            Addition(this["$j2_3f[73,1]$"], this["$j2_3f[73,2]$"], this["$j2_3f[73,5]$"]);
            Addition(this["$j2_3f[74,1]$"], this["$j2_3f[74,2]$"], this["$j2_3f[74,5]$"]);
            Addition(this["$j2_3f[75,1]$"], this["$j2_3f[75,2]$"], this["$j2_3f[75,5]$"]);
            Addition(this["$j2_3f[76,1]$"], this["$j2_3f[76,2]$"], this["$j2_3f[76,5]$"]);
            Addition(this["$j2_3f[77,1]$"], this["$j2_3f[77,2]$"], this["$j2_3f[77,5]$"]);
            Addition(this["$j2_3f[78,1]$"], this["$j2_3f[78,2]$"], this["$j2_3f[78,5]$"]);
            Addition(this["$j2_3f[80,1]$"], this["$j2_3f[80,2]$"], this["$j2_3f[80,5]$"]);
            Addition(this["$j2_3f[79,1]$"], this["$j2_3f[79,2]$"], this["$j2_3f[79,5]$"]);
            #endregion
            
            // Row 81 has no children. Columns 5 and 4 are split alone, column 3 follows column 4,
            // column 2 follows column 3, and column 1 is column 2 plus column 5.
            SplitCell(this["$j2_3f[81,5]$"]);
            SplitCell(this["$j2_3f[81,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[81,3]$"], this["$j2_3f[81,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[81,2]$"], this["$j2_3f[81,3]$"]);
            Addition(this["$j2_3f[81,1]$"], this["$j2_3f[81,2]$"], this["$j2_3f[81,5]$"]);

            // Row 2 totals the block rows 3, 12, 32, 71 and 81 in each column, so all five must be
            // complete first. Example: 7 + 12 + 20 + 3 + 1 = 43.
            Addition(this["$j2_3f[2,5]$"], this["$j2_3f[3,5]$"], this["$j2_3f[12,5]$"], this["$j2_3f[32,5]$"], this["$j2_3f[71,5]$"], this["$j2_3f[81,5]$"]);
            Addition(this["$j2_3f[2,4]$"], this["$j2_3f[3,4]$"], this["$j2_3f[12,4]$"], this["$j2_3f[32,4]$"], this["$j2_3f[71,4]$"], this["$j2_3f[81,4]$"]);
            Addition(this["$j2_3f[2,3]$"], this["$j2_3f[3,3]$"], this["$j2_3f[12,3]$"], this["$j2_3f[32,3]$"], this["$j2_3f[71,3]$"], this["$j2_3f[81,3]$"]);
            Addition(this["$j2_3f[2,2]$"], this["$j2_3f[3,2]$"], this["$j2_3f[12,2]$"], this["$j2_3f[32,2]$"], this["$j2_3f[71,2]$"], this["$j2_3f[81,2]$"]);
            // Row 2 column 1 sums the block rows' column 1 values, each of which is already column
            // 2 plus column 5.
            Addition(this["$j2_3f[2,1]$"], this["$j2_3f[3,1]$"], this["$j2_3f[12,1]$"], this["$j2_3f[32,1]$"], this["$j2_3f[71,1]$"], this["$j2_3f[81,1]$"]);
            #endregion
            #region 拆分变更类别下发生调出人数
            // Row 82 is not split. For each column, the value GetSourceCellValue returns for the
            // same cell is passed to SetXXLBDMCellValueNext, with 413 when Setting.XXLBDM is 414
            // and with 411 for any other code.
            if (Setting.XXLBDM == 414)
            {
                // Code 414 sends all five columns of row 82 with 413, from column 5 down to column
                // 1.
                SetXXLBDMCellValueNext(413, this["$j2_3f[82,5]$"], GetSourceCellValue(this["$j2_3f[82,5]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3f[82,4]$"], GetSourceCellValue(this["$j2_3f[82,4]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3f[82,3]$"], GetSourceCellValue(this["$j2_3f[82,3]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3f[82,2]$"], GetSourceCellValue(this["$j2_3f[82,2]$"]));
                SetXXLBDMCellValueNext(413, this["$j2_3f[82,1]$"], GetSourceCellValue(this["$j2_3f[82,1]$"]));   
            }
            else
            {
                // Every other code, including 412 and 415, sends row 82 with 411.
                SetXXLBDMCellValueNext(411, this["$j2_3f[82,5]$"], GetSourceCellValue(this["$j2_3f[82,5]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3f[82,4]$"], GetSourceCellValue(this["$j2_3f[82,4]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3f[82,3]$"], GetSourceCellValue(this["$j2_3f[82,3]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3f[82,2]$"], GetSourceCellValue(this["$j2_3f[82,2]$"]));
                SetXXLBDMCellValueNext(411, this["$j2_3f[82,1]$"], GetSourceCellValue(this["$j2_3f[82,1]$"])); 
            }

            // Row 1 is row 2 plus row 82 in each column, so it must follow both the totals above
            // and the row 82 values. Example: 43 + 2 = 45.
            Addition(this["$j2_3f[1,5]$"], this["$j2_3f[2,5]$"], this["$j2_3f[82,5]$"]);
            Addition(this["$j2_3f[1,4]$"], this["$j2_3f[2,4]$"], this["$j2_3f[82,4]$"]);
            Addition(this["$j2_3f[1,3]$"], this["$j2_3f[2,3]$"], this["$j2_3f[82,3]$"]);
            Addition(this["$j2_3f[1,2]$"], this["$j2_3f[2,2]$"], this["$j2_3f[82,2]$"]);
            Addition(this["$j2_3f[1,1]$"], this["$j2_3f[2,1]$"], this["$j2_3f[82,1]$"]);
            #endregion

            #region 拆分学校类别下人数
            // Row 83 is handled like row 81. It is not part of row 1 or row 2.
            SplitCell(this["$j2_3f[83,5]$"]);
            SplitCell(this["$j2_3f[83,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[83,3]$"], this["$j2_3f[83,4]$"]);
            SplitCellWithQiZhong(this["$j2_3f[83,2]$"], this["$j2_3f[83,3]$"]);
            // Row 83 column 1 is column 2 plus column 5.
            Addition(this["$j2_3f[83,1]$"], this["$j2_3f[83,2]$"], this["$j2_3f[83,5]$"]);
            #endregion
            #region 拆分具体数据
            //P29
            SplitCellWithMax(this["$j2_3f[85,5]$"], this["$j2_3f[3,5]$"]);
            // Rows 85–98 are each paired with an earlier row: 85 with 3, 86 with 12, 87 with 32,
            // 89–96 with 72–79, 97 with 96, and 98 with 81. Columns 5 and 4 are split with
            // SplitCellWithMax against the same column of the paired row, and columns 3 and 2 also
            // take the column to their right.
            SplitCellWithMax(this["$j2_3f[85,4]$"], this["$j2_3f[3,4]$"]);
            // Row 85 column 3 takes row 85 column 4 and row 3 column 3. Column 2 follows with
            // column 3 in the same way.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[85,3]$"], this["$j2_3f[85,4]$"], this["$j2_3f[3,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[85,2]$"], this["$j2_3f[85,3]$"], this["$j2_3f[3,2]$"]);
            // Adjust runs once both derived columns exist. It is given columns 2 and 3 of rows 85
            // and 3, plus row 85 column 4, and it must finish before column 1 is summed.
            Adjust(this["$j2_3f[85,2]$"], this["$j2_3f[3,2]$"], this["$j2_3f[85,3]$"], this["$j2_3f[3,3]$"], this["$j2_3f[85,4]$"]);
            // Row 85 column 1 is column 2 plus column 5, summed after Adjust.
            Addition(this["$j2_3f[85,1]$"], this["$j2_3f[85,2]$"], this["$j2_3f[85,5]$"]);
            //P30
            SplitCellWithMax(this["$j2_3f[86,5]$"], this["$j2_3f[12,5]$"]);
            // Row 86 repeats the row 85 steps against row 12 in each column.
            SplitCellWithMax(this["$j2_3f[86,4]$"], this["$j2_3f[12,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[86,3]$"], this["$j2_3f[86,4]$"], this["$j2_3f[12,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[86,2]$"], this["$j2_3f[86,3]$"], this["$j2_3f[12,2]$"]);
            // Adjust for row 86 uses columns 2 and 3 of rows 86 and 12 and row 86 column 4.
            Adjust(this["$j2_3f[86,2]$"], this["$j2_3f[12,2]$"], this["$j2_3f[86,3]$"], this["$j2_3f[12,3]$"], this["$j2_3f[86,4]$"]);
            Addition(this["$j2_3f[86,1]$"], this["$j2_3f[86,2]$"], this["$j2_3f[86,5]$"]);
            //P31、32
            SplitCellWithMax(this["$j2_3f[87,5]$"], this["$j2_3f[32,5]$"]);
            // Row 87 repeats the same steps against row 32.
            SplitCellWithMax(this["$j2_3f[87,4]$"], this["$j2_3f[32,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[87,3]$"], this["$j2_3f[87,4]$"], this["$j2_3f[32,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[87,2]$"], this["$j2_3f[87,3]$"], this["$j2_3f[32,2]$"]);
            // Adjust for row 87 against row 32, then column 1 is summed.
            Adjust(this["$j2_3f[87,2]$"], this["$j2_3f[32,2]$"], this["$j2_3f[87,3]$"], this["$j2_3f[32,3]$"], this["$j2_3f[87,4]$"]);
            Addition(this["$j2_3f[87,1]$"], this["$j2_3f[87,2]$"], this["$j2_3f[87,5]$"]);
            //P33
            SplitCellWithMax(this["$j2_3f[89,5]$"], this["$j2_3f[72,5]$"]);
            // Row 89 is paired with row 72. Rows 90–96 follow one for one with rows 73–79, each
            // with the same five steps.
            SplitCellWithMax(this["$j2_3f[89,4]$"], this["$j2_3f[72,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[89,3]$"], this["$j2_3f[89,4]$"], this["$j2_3f[72,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[89,2]$"], this["$j2_3f[89,3]$"], this["$j2_3f[72,2]$"]);
            // Adjust for row 89 uses row 72 in columns 2 and 3.
            Adjust(this["$j2_3f[89,2]$"], this["$j2_3f[72,2]$"], this["$j2_3f[89,3]$"], this["$j2_3f[72,3]$"], this["$j2_3f[89,4]$"]);
            Addition(this["$j2_3f[89,1]$"], this["$j2_3f[89,2]$"], this["$j2_3f[89,5]$"]);


            // Row 90 is paired with row 73.
            SplitCellWithMax(this["$j2_3f[90,5]$"], this["$j2_3f[73,5]$"]);
            SplitCellWithMax(this["$j2_3f[90,4]$"], this["$j2_3f[73,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[90,3]$"], this["$j2_3f[90,4]$"], this["$j2_3f[73,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[90,2]$"], this["$j2_3f[90,3]$"], this["$j2_3f[73,2]$"]);
            Adjust(this["$j2_3f[90,2]$"], this["$j2_3f[73,2]$"], this["$j2_3f[90,3]$"], this["$j2_3f[73,3]$"], this["$j2_3f[90,4]$"]);
            Addition(this["$j2_3f[90,1]$"], this["$j2_3f[90,2]$"], this["$j2_3f[90,5]$"]);


            // Row 91 is paired with row 74.
            SplitCellWithMax(this["$j2_3f[91,5]$"], this["$j2_3f[74,5]$"]);
            SplitCellWithMax(this["$j2_3f[91,4]$"], this["$j2_3f[74,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[91,3]$"], this["$j2_3f[91,4]$"], this["$j2_3f[74,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[91,2]$"], this["$j2_3f[91,3]$"], this["$j2_3f[74,2]$"]);
            Adjust(this["$j2_3f[91,2]$"], this["$j2_3f[74,2]$"], this["$j2_3f[91,3]$"], this["$j2_3f[74,3]$"], this["$j2_3f[91,4]$"]);
            Addition(this["$j2_3f[91,1]$"], this["$j2_3f[91,2]$"], this["$j2_3f[91,5]$"]);


            // Row 92 is paired with row 75.
            SplitCellWithMax(this["$j2_3f[92,5]$"], this["$j2_3f[75,5]$"]);
            SplitCellWithMax(this["$j2_3f[92,4]$"], this["$j2_3f[75,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[92,3]$"], this["$j2_3f[92,4]$"], this["$j2_3f[75,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[92,2]$"], this["$j2_3f[92,3]$"], this["$j2_3f[75,2]$"]);
            Adjust(this["$j2_3f[92,2]$"], this["$j2_3f[75,2]$"], this["$j2_3f[92,3]$"], this["$j2_3f[75,3]$"], this["$j2_3f[92,4]$"]);
            Addition(this["$j2_3f[92,1]$"], this["$j2_3f[92,2]$"], this["$j2_3f[92,5]$"]);


            // Row 93 is paired with row 76.
            SplitCellWithMax(this["$j2_3f[93,5]$"], this["$j2_3f[76,5]$"]);
            SplitCellWithMax(this["$j2_3f[93,4]$"], this["$j2_3f[76,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[93,3]$"], this["$j2_3f[93,4]$"], this["$j2_3f[76,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[93,2]$"], this["$j2_3f[93,3]$"], this["$j2_3f[76,2]$"]);
            Adjust(this["$j2_3f[93,2]$"], this["$j2_3f[76,2]$"], this["$j2_3f[93,3]$"], this["$j2_3f[76,3]$"], this["$j2_3f[93,4]$"]);
            Addition(this["$j2_3f[93,1]$"], this["$j2_3f[93,2]$"], this["$j2_3f[93,5]$"]);


            // Row 94 is paired with row 77.
            SplitCellWithMax(this["$j2_3f[94,5]$"], this["$j2_3f[77,5]$"]);
            SplitCellWithMax(this["$j2_3f[94,4]$"], this["$j2_3f[77,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[94,3]$"], this["$j2_3f[94,4]$"], this["$j2_3f[77,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[94,2]$"], this["$j2_3f[94,3]$"], this["$j2_3f[77,2]$"]);
            Adjust(this["$j2_3f[94,2]$"], this["$j2_3f[77,2]$"], this["$j2_3f[94,3]$"], this["$j2_3f[77,3]$"], this["$j2_3f[94,4]$"]);
            Addition(this["$j2_3f[94,1]$"], this["$j2_3f[94,2]$"], this["$j2_3f[94,5]$"]);


            // Row 95 is paired with row 78.
            SplitCellWithMax(this["$j2_3f[95,5]$"], this["$j2_3f[78,5]$"]);
            SplitCellWithMax(this["$j2_3f[95,4]$"], this["$j2_3f[78,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[95,3]$"], this["$j2_3f[95,4]$"], this["$j2_3f[78,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[95,2]$"], this["$j2_3f[95,3]$"], this["$j2_3f[78,2]$"]);
            Adjust(this["$j2_3f[95,2]$"], this["$j2_3f[78,2]$"], this["$j2_3f[95,3]$"], this["$j2_3f[78,3]$"], this["$j2_3f[95,4]$"]);
            Addition(this["$j2_3f[95,1]$"], this["$j2_3f[95,2]$"], this["$j2_3f[95,5]$"]);


            // Row 96 is paired with row 79, the parent of row 80 in the technical-level block.
            SplitCellWithMax(this["$j2_3f[96,5]$"], this["$j2_3f[79,5]$"]);
            SplitCellWithMax(this["$j2_3f[96,4]$"], this["$j2_3f[79,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[96,3]$"], this["$j2_3f[96,4]$"], this["$j2_3f[79,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[96,2]$"], this["$j2_3f[96,3]$"], this["$j2_3f[79,2]$"]);
            Adjust(this["$j2_3f[96,2]$"], this["$j2_3f[79,2]$"], this["$j2_3f[96,3]$"], this["$j2_3f[79,3]$"], this["$j2_3f[96,4]$"]);
            Addition(this["$j2_3f[96,1]$"], this["$j2_3f[96,2]$"], this["$j2_3f[96,5]$"]);

            // Row 97 is paired with row 96 rather than with a block row. Row 96 must be finished,
            // including its Adjust, before these calls run.
            SplitCellWithMax(this["$j2_3f[97,5]$"], this["$j2_3f[96,5]$"]);
            SplitCellWithMax(this["$j2_3f[97,4]$"], this["$j2_3f[96,4]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[97,3]$"], this["$j2_3f[97,4]$"], this["$j2_3f[96,3]$"]);
            SpliteCellWithQiZhongAndMax(this["$j2_3f[97,2]$"], this["$j2_3f[97,3]$"], this["$j2_3f[96,2]$"]);
            // Adjust for row 97 takes row 96 in place of a block row.
            Adjust(this["$j2_3f[97,2]$"], this["$j2_3f[96,2]$"], this["$j2_3f[97,3]$"], this["$j2_3f[96,3]$"], this["$j2_3f[97,4]$"]);
            Addition(this["$j2_3f[97,1]$"], this["$j2_3f[97,2]$"], this["$j2_3f[97,5]$"]);


            // Rows 88 columns 5 through 2 sum rows 89–96; row 97 is not included. Example: rows
            // 89–96 holding 1 each give 8.
            Addition(this["$j2_3f[88,5]$"], this["$j2_3f[89,5]$"], this["$j2_3f[90,5]$"], this["$j2_3f[91,5]$"], this["$j2_3f[92,5]$"], this["$j2_3f[93,5]$"], this["$j2_3f[94,5]$"], this["$j2_3f[95,5]$"], this["$j2_3f[96,5]$"]);
            Addition(this["$j2_3f[88,4]$"], this["$j2_3f[89,4]$"], this["$j2_3f[90,4]$"], this["$j2_3f[91,4]$"], this["$j2_3f[92,4]$"], this["$j2_3f[93,4]$"], this["$j2_3f[94,4]$"], this["$j2_3f[95,4]$"], this["$j2_3f[96,4]$"]);
            Addition(this["$j2_3f[88,3]$"], this["$j2_3f[89,3]$"], this["$j2_3f[90,3]$"], this["$j2_3f[91,3]$"], this["$j2_3f[92,3]$"], this["$j2_3f[93,3]$"], this["$j2_3f[94,3]$"], this["$j2_3f[95,3]$"], this["$j2_3f[96,3]$"]);
            Addition(this["$j2_3f[88,2]$"], this["$j2_3f[89,2]$"], this["$j2_3f[90,2]$"], this["$j2_3f[91,2]$"], this["$j2_3f[92,2]$"], this["$j2_3f[93,2]$"], this["$j2_3f[94,2]$"], this["$j2_3f[95,2]$"], this["$j2_3f[96,2]$"]);
            // Row 88 column 1 is column 2 plus column 5, the per-row rule, not a sum of rows 89–96
            // in column 1.
            Addition(this["$j2_3f[88,1]$"], this["$j2_3f[88,2]$"], this["$j2_3f[88,5]$"]);
            #endregion

            // Only column 3 of row 98 gets a split, against row 81 column 3. Columns 4 and 5 of
            // row 98 are not written in this method, yet column 4 is passed to Adjust and column 5
            // to the column 1 sum.
            SplitCellWithMax(this["$j2_3f[98,3]$"], this["$j2_3f[81,3]$"]);
            // Row 98 column 2 takes row 98 column 3 and row 81 column 2.
            SpliteCellWithQiZhongAndMax(this["$j2_3f[98,2]$"], this["$j2_3f[98,3]$"], this["$j2_3f[81,2]$"]);
            Adjust(this["$j2_3f[98,2]$"], this["$j2_3f[81,2]$"], this["$j2_3f[98,3]$"], this["$j2_3f[81,3]$"], this["$j2_3f[98,4]$"]);
            // Row 98 column 1 is column 2 plus column 5, like every other row.
            Addition(this["$j2_3f[98,1]$"], this["$j2_3f[98,2]$"], this["$j2_3f[98,5]$"]);

            // Row 84 sums rows 85–88 in columns 5 and 4, and rows 85–88 plus row 98 in columns 3,
            // 2 and 1. Example for column 3: 4 + 5 + 6 + 2 + 1 = 18.
            Addition(this["$j2_3f[84,5]$"], this["$j2_3f[85,5]$"], this["$j2_3f[86,5]$"], this["$j2_3f[87,5]$"], this["$j2_3f[88,5]$"]);
            Addition(this["$j2_3f[84,4]$"], this["$j2_3f[85,4]$"], this["$j2_3f[86,4]$"], this["$j2_3f[87,4]$"], this["$j2_3f[88,4]$"]);
            Addition(this["$j2_3f[84,3]$"], this["$j2_3f[85,3]$"], this["$j2_3f[86,3]$"], this["$j2_3f[87,3]$"], this["$j2_3f[88,3]$"], this["$j2_3f[98,3]$"]);
            Addition(this["$j2_3f[84,2]$"], this["$j2_3f[85,2]$"], this["$j2_3f[86,2]$"], this["$j2_3f[87,2]$"], this["$j2_3f[88,2]$"], this["$j2_3f[98,2]$"]);
            // Row 84 column 1 adds the rows' column 1 values and is not built as its own column 2
            // plus column 5.
            Addition(this["$j2_3f[84,1]$"], this["$j2_3f[85,1]$"], this["$j2_3f[86,1]$"], this["$j2_3f[87,1]$"], this["$j2_3f[88,1]$"], this["$j2_3f[98,1]$"]);
        }
        #endregion
    }
}
