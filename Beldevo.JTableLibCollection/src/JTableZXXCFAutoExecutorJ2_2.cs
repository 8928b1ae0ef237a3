/*
 * Splits each total cell of the j2_2 table into its 411, 413 and 61 values, which are chosen from
 * Setting.LSGXDM, Setting.DQDM, Setting.XXLBDM and Setting.CXFLDM. Split first handles rows 11–13
 * and 24–25, which can be partly waived. It then fills rows 2–10, either by splitting them locally
 * or by rolling up the j2_2f cells of the executors passed in. Last it does the remaining rows and
 * sums the grand total into row 1. The Extend* fields keep yes/no answers between calls, so a
 * dialog shows again only when a source value changes.
 */
using System;
using System.Linq;
using System.Windows;

namespace Beldevo.JTableLibCollection
{
    /// <summary>
    /// The executors passed to Split act as children: their j2_2f cells are summed, or for row 9
    /// maximised, into this table's j2_2 cells.
    /// </summary>
    public class JTableZXXCFAutoExecutorJ2_2 : JTableZXXCFAutoExecutor
    {
        #region 重载函数

        /// <summary>
        /// 基类抽象函数的引子
        /// 从专项预算催支出导入，替代自动分解
        /// </summary>
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            // Source values for rows 13, 12 and 11 are read once before any split, so later steps
            // compare against the unsplit figures even after these cells have been rewritten.
            long SourceCellValueZhuSuFei = GetSourceCellValue(this["$j2_2[13,1]$"]), SourceCellValuexueFei = GetSourceCellValue(this["$j2_2[12,1]$"]), SourceCellValueshiYe = GetSourceCellValue(this["$j2_2[11,1]$"]);
            // The first branch sets handled whenever its DQDM test passes, even if XXLBDM matches
            // no case there, and in that case the fallback switch below is skipped.
            bool handled = false;
            if (Setting.LSGXDM == 14 || Setting.LSGXDM == 24 || Setting.LSGXDM == 25)
            {
                if (!Setting.DQDM.StartsWith("6553") && !Setting.DQDM.StartsWith("2327"))
                {
                    switch (Setting.XXLBDM)
                    {
                        case 412:
                        case 415:
                            // 初中（小学）阶段中，将住宿费，学费及事业收入切出来（增加免除收入的选择）
                            if (ExtendAllreadySet == false || ExtendZhuSuFeiValue != SourceCellValueZhuSuFei)
                            {
                                ExtendZhuSuFeiValue = SourceCellValueZhuSuFei;

                                if (SourceCellValueZhuSuFei > 0)
                                    ExtendZhuSuFeiFree = MessageBox.Show(Application.Current.MainWindow, "初中（小学）阶段住宿费是否免除?", "设置", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                            }

                            // When waived, the 413 and 61 parts of rows 13 and 25 are zeroed and
                            // each row's whole source value goes through SetXXLBDMCellValueNext
                            // under 411.
                            if (ExtendZhuSuFeiFree)
                            { // 免除的话，将收入计入上级来源
                                SetXXLBDMCellValue(413, this["$j2_2[13,1]$"], 0);
                                SetXXLBDMCellValue(61, this["$j2_2[13,1]$"], 0);
                                SetXXLBDMCellValueNext(411, this["$j2_2[13,1]$"], SourceCellValueZhuSuFei);

                                SetXXLBDMCellValue(413, this["$j2_2[25,1]$"], 0);
                                SetXXLBDMCellValue(61, this["$j2_2[25,1]$"], 0);
                                SetXXLBDMCellValueNext(411, this["$j2_2[25,1]$"], GetSourceCellValue(this["$j2_2[25,1]$"]));
                            }
                            else
                            {
                                SplitCell(this["$j2_2[13,1]$"], true);
                                SplitCell(this["$j2_2[25,1]$"], true);
                            }
                            // Same re-ask rule as row 13, tracked separately by ExtendxueFeiValue
                            // and ExtendxueFeiFree.
                            if (ExtendAllreadySet == false || ExtendxueFeiValue != SourceCellValuexueFei)
                            {
                                ExtendxueFeiValue = SourceCellValuexueFei;

                                if (SourceCellValuexueFei > 0)
                                    ExtendxueFeiFree = MessageBox.Show(Application.Current.MainWindow, "初中（小学）阶段学费∕保育教育费是否免除?", "设置", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                            }

                            if (ExtendxueFeiFree)
                            {
                                SetXXLBDMCellValue(413, this["$j2_2[12,1]$"], 0);
                                SetXXLBDMCellValue(61, this["$j2_2[12,1]$"], 0);
                                SetXXLBDMCellValueNext(411, this["$j2_2[12,1]$"], SourceCellValuexueFei);

                                SetXXLBDMCellValue(413, this["$j2_2[24,1]$"], 0);
                                SetXXLBDMCellValue(61, this["$j2_2[24,1]$"], 0);
                                SetXXLBDMCellValueNext(411, this["$j2_2[24,1]$"], GetSourceCellValue(this["$j2_2[24,1]$"]));
                            }
                            else
                            {
                                SplitCell(this["$j2_2[12,1]$"], true);
                                SplitCell(this["$j2_2[24,1]$"], true);
                            }

                            if (ExtendAllreadySet == false || ExtendshiYeValue != SourceCellValueshiYe)
                            {
                                ExtendshiYeValue = SourceCellValueshiYe;

                                if (SourceCellValueshiYe > 0)
                                    ExtendshiYeFree = MessageBox.Show(Application.Current.MainWindow, "是否免除事业收入排除学费∕保育教育费,住宿费之后的费用？", "设置", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                            }

                            // Rows 12 and 13 must already be split here, because row 11 reads
                            // their 413 and 61 values. Example: row 11 source 1000, 413 parts 100
                            // + 50 and 61 parts 20 + 30 give 413 = 150, 61 = 50 and a remainder of
                            // 1000 − 150 − 50 = 800 for 411.
                            if (ExtendshiYeFree == true)
                            {
                                SetXXLBDMCellValue(413, this["$j2_2[11,1]$"], GetXXLBDMCellValue(413, this["$j2_2[12,1]$"]) + GetXXLBDMCellValue(413, this["$j2_2[13,1]$"]));
                                SetXXLBDMCellValue(61, this["$j2_2[11,1]$"], GetXXLBDMCellValue(61, this["$j2_2[12,1]$"]) + GetXXLBDMCellValue(61, this["$j2_2[13,1]$"]));
                                SetXXLBDMCellValue(413, this["$j2_2[11,1]$"], GetXXLBDMCellValue(413, this["$j2_2[12,1]$"]) + GetXXLBDMCellValue(413, this["$j2_2[13,1]$"]));
                                SetXXLBDMCellValue(411, this["$j2_2[11,1]$"], SourceCellValueshiYe - GetXXLBDMCellValue(413, this["$j2_2[11,1]$"]) - GetXXLBDMCellValue(61, this["$j2_2[11,1]$"]));
                            }
                            else
                            {
                                // Without a waiver, row 11 is split as the parent of rows 12 and
                                // 13.
                                SplitCellWithQiZhong(this["$j2_2[11,1]$"], this["$j2_2[12,1]$"], this["$j2_2[13,1]$"]);
                            }
                            break;
                        case 414:
                            // For 414 nothing is asked, and rows 11–13 and 24–25 are split
                            // directly.
                            SplitBothCellAndQiZhong(this["$j2_2[11,1]$"], this["$j2_2[12,1]$"], this["$j2_2[13,1]$"]);
                            SplitCell(this["$j2_2[25,1]$"], true);
                            SplitCell(this["$j2_2[24,1]$"], true);
                            break;
                    }
                    handled = true;
                }
            }

            // 其它
            if (!handled)
            {
                switch (Setting.XXLBDM)
                {
                    case 412:
                    case 415:
                        // In the fallback only CXFLDM 111 or 112 can bring up the row 13 dialog.
                        // Any other CXFLDM forces the waiver on without asking, again only when
                        // the value is new or changed.
                        if (Setting.CXFLDM == 111 || Setting.CXFLDM == 112)
                        {
                            // 初中（小学）阶段中，将住宿费，学费及事业收入切出来（增加免除收入的选择）
                            if (ExtendAllreadySet == false || ExtendZhuSuFeiValue != SourceCellValueZhuSuFei)
                            {
                                ExtendZhuSuFeiValue = SourceCellValueZhuSuFei;

                                if (SourceCellValueZhuSuFei > 0)
                                    ExtendZhuSuFeiFree = MessageBox.Show(Application.Current.MainWindow, "初中（小学）阶段住宿费是否免除?", "设置", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                            }
                        }
                        else
                        {
                            // 如果不是学基础达标，那基本完全屏蔽这部分详情
                            if (ExtendAllreadySet == false || ExtendZhuSuFeiValue != SourceCellValueZhuSuFei)
                            {
                                ExtendZhuSuFeiValue = SourceCellValueZhuSuFei;
                                ExtendZhuSuFeiFree = true;
                            }
                        }

                        if (ExtendZhuSuFeiFree)
                        {
                            SetXXLBDMCellValue(413, this["$j2_2[13,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[13,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[13,1]$"], SourceCellValueZhuSuFei);

                            SetXXLBDMCellValue(413, this["$j2_2[25,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[25,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[25,1]$"], GetSourceCellValue(this["$j2_2[25,1]$"]));
                        }
                        else
                        {
                            SplitCell(this["$j2_2[13,1]$"], true);
                            SplitCell(this["$j2_2[25,1]$"], true);
                        }

                        // In the fallback, rows 12 and 24 are always waived into 411, and row 11
                        // is never waived.
                        ExtendxueFeiFree = true;

                        SetXXLBDMCellValue(413, this["$j2_2[12,1]$"], 0);
                        SetXXLBDMCellValue(61, this["$j2_2[12,1]$"], 0);
                        SetXXLBDMCellValueNext(411, this["$j2_2[12,1]$"], SourceCellValuexueFei);

                        SetXXLBDMCellValue(413, this["$j2_2[24,1]$"], 0);
                        SetXXLBDMCellValue(61, this["$j2_2[24,1]$"], 0);
                        SetXXLBDMCellValueNext(411, this["$j2_2[24,1]$"], GetSourceCellValue(this["$j2_2[24,1]$"]));

                        ExtendshiYeFree = false;
                        SplitCellWithQiZhong(this["$j2_2[11,1]$"], this["$j2_2[12,1]$"], this["$j2_2[13,1]$"]);
                        break;
                    case 414:
                        SplitBothCellAndQiZhong(this["$j2_2[11,1]$"], this["$j2_2[12,1]$"], this["$j2_2[13,1]$"]);
                        SplitCell(this["$j2_2[25,1]$"], true);
                        SplitCell(this["$j2_2[24,1]$"], true);
                        break;
                }
            }

            // With no executors, rows 2–8 are split as a parent row 2 with six children, and row 9
            // as the parent of row 10.
            if (executor == null || executor.Length == 0)
            {
                SplitBothCellAndChildren(this["$j2_2[2,1]$"], this["$j2_2[3,1]$"], this["$j2_2[4,1]$"], this["$j2_2[5,1]$"], this["$j2_2[6,1]$"], this["$j2_2[7,1]$"], this["$j2_2[8,1]$"]);
                SplitBothCellAndQiZhong(this["$j2_2[9,1]$"], this["$j2_2[10,1]$"]);
            }
            else
            {
                // 单位内部调剂收入 = sum（子项）
                QiZhong(@"$j2_2[3,1]$", @"$j2_2f[3,1]$", executor);

                // 年终一次性奖金 = sum（子项）
                QiZhong(@"$j2_2[4,1]$", @"$j2_2f[4,1]$", executor);

                // 国库集中支付结余 = sum（子项）
                QiZhong(@"$j2_2[5,1]$", @"$j2_2f[5,1]$", executor);

                // 假期上班人员工资 = sum（子项）
                QiZhong(@"$j2_2[6,1]$", @"$j2_2f[6,1]$", executor);

                // 财政专户管理收入 = sum（子项）
                QiZhong(@"$j2_2[7,1]$", @"$j2_2f[7,1]$", executor);

                // 绩效工资改革增发财政资金 = sum（子项）
                QiZhong(@"$j2_2[8,1]$", @"$j2_2f[8,1]$", executor);

                // 合计 = 上述6项之和：使用Addition函数计算
                Addition(this["$j2_2[2,1]$"], this["$j2_2[3,1]$"], this["$j2_2[4,1]$"], this["$j2_2[5,1]$"], this["$j2_2[6,1]$"], this["$j2_2[7,1]$"], this["$j2_2[8,1]$"]);

                // 待分解资金
                QiZhong(@"$j2_2[10,1]$", @"$j2_2f[10,1]$", executor);

                // 合计 = max（子项）
                long SourceCellValue = GetSourceCellValue(this["$j2_2[10,1]$"]);
                // Row 10 must be rolled up first, since it seeds the running maximum for row 9.
                long[] ChildValue = GetChildValue(this["$j2_2[10,1]$"]);

                // Row 9 takes the largest value across executors instead of a sum. Example: row 10
                // source 40 and executor row 9 sources 30 and 50 give 50. Each of the three child
                // entries is maximised on its own, so GetChildValue must return at least three
                // entries.
                for (int i = 0; i < executor.Length; i++)
                {
                    SourceCellValue = Math.Max(SourceCellValue, executor[i].GetSourceCellValue(executor[i]["$j2_2f[9,1]$"]));
                    long[] ChildValueTemp = executor[i].GetChildValue(executor[i]["$j2_2f[9,1]$"]);
                    ChildValue[0] = Math.Max(ChildValue[0], ChildValueTemp[0]);
                    ChildValue[1] = Math.Max(ChildValue[1], ChildValueTemp[1]);
                    ChildValue[2] = Math.Max(ChildValue[2], ChildValueTemp[2]);
                }
                SplitCellWithQiZhong(this["$j2_2[9,1]$"], SourceCellValue, ChildValue);
            }

            //上级补助级次
            SplitCell(this["$j2_2[14,1]$"]);

            //上年安排额
            SplitCell(this["$j2_2[15,1]$"]);

            //单位项目支出
            if (Setting.LSGXDM == 11 || Setting.LSGXDM == 12 || Setting.LSGXDM == 21 || Setting.LSGXDM == 22 || Setting.DQDM.StartsWith("6553") || Setting.DQDM.StartsWith("2327"))
            {
                SetXXLBDMCellValueNext(411, this["$j2_2[16,1]$"], GetSourceCellValue(this["$j2_2[16,1]$"]));
            }
            else
            {
                SplitCell(this["$j2_2[16,1]$"]);
            }


            // Row 18 is the sum of each executor's j2_2f row 1, per value code. With an empty
            // executor array all three stay 0.
            long Val1 = 0;
            long Val2 = 0;
            long Val3 = 0;

            foreach (JTableZXXCFAutoExecutor j in executor)
            {
                Val1 += j.GetXXLBDMCellValue(411, j["$j2_2f[1,1]$"]);
                Val2 += j.GetXXLBDMCellValue(413, j["$j2_2f[1,1]$"]);
                Val3 += j.GetXXLBDMCellValue(61, j["$j2_2f[1,1]$"]);
            }
            SetXXLBDMCellValue(411, this["$j2_2[18,1]$"], Val1);
            SetXXLBDMCellValue(413, this["$j2_2[18,1]$"], Val2);
            SetXXLBDMCellValue(61, this["$j2_2[18,1]$"], Val3);
            // Rows 19–22 must be split before row 17 treats rows 18, 19, 20 and 22 as its
            // children. Row 21 sits under row 20, not directly under row 17.
            SplitCell(this["$j2_2[19,1]$"]);
            SplitBothCellAndQiZhong(this["$j2_2[20,1]$"], this["$j2_2[21,1]$"]);
            SplitCell(this["$j2_2[22,1]$"]);
            SplitCellWithQiZhong(this["$j2_2[17,1]$"], this["$j2_2[18,1]$"], this["$j2_2[19,1]$"], this["$j2_2[20,1]$"], this["$j2_2[22,1]$"]);
            SplitCell(this["$j2_2[23,1]$"]);
            // 合计 = 上述8项之和：使用Addition函数计算
            Addition(this["$j2_2[1,1]$"], this["$j2_2[2,1]$"], this["$j2_2[9,1]$"], this["$j2_2[11,1]$"], this["$j2_2[14,1]$"], this["$j2_2[15,1]$"], this["$j2_2[16,1]$"], this["$j2_2[17,1]$"], this["$j2_2[23,1]$"]);
            // Rows 26–28 are handled after the grand total, so they are not counted in row 1.
            SplitCell(this["$j2_2[26,1]$"]);
            SplitBothCellAndQiZhong(this["$j2_2[27,1]$"], this["$j2_2[28,1]$"]);

            // 占编班人占基层三类人员数
            SplitCell(this["$j2_2[29,1]$"], true, NPJSBJDXSS[411], NPJSBJDXSS[413], NPJSBJDXSS[61]);

        }

        /// <summary>
        /// Sums, across all executors, the source value and the first three child values of
        /// executorCellSign, then splits this table's cellSign with those totals. With no executors
        /// every total stays 0. Example: executor sources 100 and 200 give a source of 300 for
        /// cellSign.
        /// </summary>
        private void QiZhong(string cellSign, string executorCellSign, params JTableZXXCFAutoExecutor[] executor)
        {
            long SourceCellValue = 0;
            long[] ChildValue = new long[3];
            for (int i = 0; i < executor.Length; i++)
            {
                SourceCellValue += executor[i].GetSourceCellValue(executor[i][executorCellSign]);
                long[] ChildValueTemp = executor[i].GetChildValue(executor[i][executorCellSign]);
                ChildValue[0] += ChildValueTemp[0];
                ChildValue[1] += ChildValueTemp[1];
                ChildValue[2] += ChildValueTemp[2];
            }
            SplitCellWithQiZhong(this[cellSign], SourceCellValue, ChildValue);
        }
        #endregion
    }
}
