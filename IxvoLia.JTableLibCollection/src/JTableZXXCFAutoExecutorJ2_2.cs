/*
 * Splits the j2_2 table's source values into 411, 413 and 61 entries in one Split pass whose order
 * matters, because later rows read entries that earlier calls wrote. Fee and income rows 9 to 11,
 * 23 and 24 follow rules chosen by the LSGXDM, DQDM, XXLBDM and CXFLDM settings, and may ask the
 * user whether an amount is exempt. Each answer is cached in an Extend field with the value it was
 * given for. When j2_2f executors are passed in, rows 2 to 8 and 16 are built from their cells.
 * Row 31 is divided by the NPJJSXS weights at the end.
 */
using System;
using System.Linq;

namespace IxvoLia.JTableLibCollection
{
    public class JTableZXXCFAutoExecutorJ2_2 : JTableZXXCFAutoExecutor
    {
        public override void Split(params JTableZXXCFAutoExecutor[] executor)
        {
            long a1 = GetSourceCellValue(this["$j2_2[11,1]$"]);     //住宿费
            long a2 = GetSourceCellValue(this["$j2_2[10,1]$"]);     //学费∕保育教育费
            long a3 = GetSourceCellValue(this["$j2_2[9,1]$"]);          //事业收入
            long a4 = GetSourceCellValue(this["$j2_2[31,1]$"]);         //寄宿生公用经费

            // The prompting branch runs only for LSGXDM 14, 24 or 25 outside the DQDM prefixes
            // "6553" and "2327"; every other case takes the else branch, where 学费 is always
            // exempt.
            if ((JTableZXXCFAutoExecutor.Setting.LSGXDM == 14 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 24 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 25) && !JTableZXXCFAutoExecutor.Setting.DQDM.StartsWith("6553") && !JTableZXXCFAutoExecutor.Setting.DQDM.StartsWith("2327"))
            {
                switch (JTableZXXCFAutoExecutor.Setting.XXLBDM)
                {
                    case 412:
                    case 415:
                        // The question is asked again only when ExtendAllreadySet is false or the
                        // 住宿费 total differs from the cached one. When the total is zero or
                        // negative, no prompt is shown and ExtendZhuSuFeiFree keeps its earlier
                        // value.
                        if (!ExtendAllreadySet || ExtendZhuSuFeiValue != a1)
                        {
                            ExtendZhuSuFeiValue = a1;
                            if (a1 > 0)
                            {
                                ExtendZhuSuFeiFree = MessageBoxShow("初中（小学）阶段住宿费是否免除?");
                            }
                        }
                        // An exempt fee goes wholly to 411 on both row 11 and row 24, with 413 and
                        // 61 forced to zero; otherwise both rows are split by the base helper.
                        if (ExtendZhuSuFeiFree)
                        {
                            SetXXLBDMCellValue(413, this["$j2_2[11,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[11,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[11,1]$"], a1);
                            SetXXLBDMCellValue(413, this["$j2_2[24,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[24,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[24,1]$"], GetSourceCellValue(this["$j2_2[24,1]$"]));
                        }
                        else
                        {
                            SplitCell(this["$j2_2[11,1]$"], true);
                            SplitCell(this["$j2_2[24,1]$"], true);
                        }
                        // The same caching and prompt rule applies to the 学费 total a2.
                        if (!ExtendAllreadySet || ExtendxueFeiValue != a2)
                        {
                            ExtendxueFeiValue = a2;
                            if (a2 > 0)
                            {
                                ExtendxueFeiFree = MessageBoxShow("初中（小学）阶段学费∕保育教育费是否免除?");
                            }
                        }
                        if (ExtendxueFeiFree)
                        {
                            SetXXLBDMCellValue(413, this["$j2_2[10,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[10,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[10,1]$"], a2);
                            SetXXLBDMCellValue(413, this["$j2_2[23,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[23,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[23,1]$"], GetSourceCellValue(this["$j2_2[23,1]$"]));
                        }
                        else
                        {
                            SplitCell(this["$j2_2[10,1]$"], true);
                            SplitCell(this["$j2_2[23,1]$"], true);
                        }
                        // The same rule applies to a3. Rows 10 and 11 must already be split at
                        // this point, because row 9 reads their entries next.
                        if (!ExtendAllreadySet || ExtendshiYeValue != a3)
                        {
                            ExtendshiYeValue = a3;
                            if (a3 > 0)
                            {
                                ExtendshiYeFree = MessageBoxShow("是否免除义务教育预算外事业收入？");
                            }
                        }
                        if (ExtendshiYeFree)
                        {
                            // Row 9's 413 and 61 entries are the sums of those entries on rows 10
                            // and 11, and 411 takes the rest, so the three add up to a3. Example:
                            // a3 = 1000, rows 10 and 11 with 413 = 200 and 50 and 61 = 30 and 20
                            // give 413 = 250, 61 = 50 and 411 = 700.
                            SetXXLBDMCellValue(413, this["$j2_2[9,1]$"], GetXXLBDMCellValue(413, this["$j2_2[10,1]$"]) + GetXXLBDMCellValue(413, this["$j2_2[11,1]$"]));
                            SetXXLBDMCellValue(61, this["$j2_2[9,1]$"], GetXXLBDMCellValue(61, this["$j2_2[10,1]$"]) + GetXXLBDMCellValue(61, this["$j2_2[11,1]$"]));
                            SetXXLBDMCellValue(413, this["$j2_2[9,1]$"], GetXXLBDMCellValue(413, this["$j2_2[10,1]$"]) + GetXXLBDMCellValue(413, this["$j2_2[11,1]$"]));
                            SetXXLBDMCellValue(411, this["$j2_2[9,1]$"], a3 - GetXXLBDMCellValue(413, this["$j2_2[9,1]$"]) - GetXXLBDMCellValue(61, this["$j2_2[9,1]$"]));
                        }
                        else
                        {
                            // When the income is not exempt, row 9 is split with rows 10 and 11 as
                            // its child list.
                            SplitCellWithQiZhong(this["$j2_2[9,1]$"], new string[] { this["$j2_2[10,1]$"], this["$j2_2[11,1]$"] });
                        }
                        break;
                    case 414:           //高中
                        // For 414 no prompt is shown: row 9 is split with rows 10 and 11 as
                        // children, and rows 23 and 24 are split on their own.
                        SplitBothCellAndQiZhong(this["$j2_2[9,1]$"], new string[] { this["$j2_2[10,1]$"], this["$j2_2[11,1]$"] });
                        SplitCell(this["$j2_2[24,1]$"], true);
                        SplitCell(this["$j2_2[23,1]$"], true);
                        break;
                }
            }
            else
            {
                switch (JTableZXXCFAutoExecutor.Setting.XXLBDM)
                {
                    case 412:             //小学
                    case 415:             //初中
                        // With CXFLDM 111 or 112, the 住宿费 question is asked as in the branch
                        // above. For any other CXFLDM, the fee is marked exempt without asking
                        // whenever the cached value is refreshed, even when a1 is zero.
                        if (JTableZXXCFAutoExecutor.Setting.CXFLDM == 111 || JTableZXXCFAutoExecutor.Setting.CXFLDM == 112)
                        {
                            if (!ExtendAllreadySet || ExtendZhuSuFeiValue != a1)
                            {
                                ExtendZhuSuFeiValue = a1;
                                if (a1 > 0)
                                {
                                    ExtendZhuSuFeiFree = MessageBoxShow("初中（小学）阶段住宿费是否免除?");
                                }
                            }
                        }
                        else
                        {
                            if (!ExtendAllreadySet || ExtendZhuSuFeiValue != a1)
                            {
                                ExtendZhuSuFeiValue = a1;
                                ExtendZhuSuFeiFree = true;
                            }
                        }
                        if (ExtendZhuSuFeiFree)
                        {
                            SetXXLBDMCellValue(413, this["$j2_2[11,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[11,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[11,1]$"], a1);
                            SetXXLBDMCellValue(413, this["$j2_2[24,1]$"], 0);
                            SetXXLBDMCellValue(61, this["$j2_2[24,1]$"], 0);
                            SetXXLBDMCellValueNext(411, this["$j2_2[24,1]$"], GetSourceCellValue(this["$j2_2[24,1]$"]));
                        }
                        else
                        {
                            SplitCell(this["$j2_2[11,1]$"], true);
                            SplitCell(this["$j2_2[24,1]$"], true);
                        }
                        // In this branch 学费 is always exempt: the flag is forced to true and rows
                        // 10 and 23 go wholly to 411.
                        ExtendxueFeiFree = true;
                        SetXXLBDMCellValue(413, this["$j2_2[10,1]$"], 0);
                        SetXXLBDMCellValue(61, this["$j2_2[10,1]$"], 0);
                        SetXXLBDMCellValueNext(411, this["$j2_2[10,1]$"], a2);
                        SetXXLBDMCellValue(413, this["$j2_2[23,1]$"], 0);
                        SetXXLBDMCellValue(61, this["$j2_2[23,1]$"], 0);
                        SetXXLBDMCellValueNext(411, this["$j2_2[23,1]$"], GetSourceCellValue(this["$j2_2[23,1]$"]));
                        if (!ExtendAllreadySet || ExtendshiYeValue != a3)
                        {
                            ExtendshiYeValue = a3;
                            if (a3 > 0)
                            {
                                ExtendshiYeFree = MessageBoxShow("是否免除义务教育预算外事业收入？");
                            }
                        }
                        // Exempt income is shared out from the entries of rows 10 and 11, as in
                        // the prompting branch.
                        if (ExtendshiYeFree)
                        {
                            SetXXLBDMCellValue(61, this["$j2_2[9,1]$"], GetXXLBDMCellValue(61, this["$j2_2[10,1]$"]) + GetXXLBDMCellValue(61, this["$j2_2[11,1]$"]));
                            SetXXLBDMCellValue(413, this["$j2_2[9,1]$"], GetXXLBDMCellValue(413, this["$j2_2[10,1]$"]) + GetXXLBDMCellValue(413, this["$j2_2[11,1]$"]));
                            SetXXLBDMCellValue(411, this["$j2_2[9,1]$"], a3 - GetXXLBDMCellValue(413, this["$j2_2[9,1]$"]) - GetXXLBDMCellValue(61, this["$j2_2[9,1]$"]));
                        }
                        else
                        {
                            // Only the part of a3 left after removing the exempt fees is passed to
                            // ValueSplit, and the exempt fees are then added back to element 0 of
                            // its result. Example: a3 = 1000 with a1 = 100 exempt and a2 = 300
                            // (always exempt here) means ValueSplit gets 600, and its element 0 is
                            // then raised by 400 before row 9 is set.
                            var t = a3;
                            if (ExtendZhuSuFeiFree)
                            {
                                t = t - a1;
                            }
                            if (ExtendxueFeiFree)
                            {
                                t = t - a2;
                            }
                            var ttt = ValueSplit(true, t);
                            if (ExtendZhuSuFeiFree)
                            {
                                ttt[0] += a1;
                            }
                            if (ExtendxueFeiFree)
                            {
                                ttt[0] += a2;
                            }
                            SetChildValue(this["$j2_2[9,1]$"], ttt);
                        }
                        break;
                    case 414:           //高中
                        SplitBothCellAndQiZhong(this["$j2_2[9,1]$"], new string[] { this["$j2_2[10,1]$"], this["$j2_2[11,1]$"] });
                        SplitCell(this["$j2_2[24,1]$"], true);
                        SplitCell(this["$j2_2[23,1]$"], true);
                        break;
                }
            }
            // Without executors, rows 2 and 7 are split from this table's own cells. With
            // executors, rows 3 to 6 and 8 are built from sums over the matching j2_2f cells, and
            // row 2 is their total.
            if (executor == null || executor.Length == 0)
            {
                SplitBothCellAndChildren(this["$j2_2[2,1]$"], new string[] { this["$j2_2[3,1]$"], this["$j2_2[4,1]$"], this["$j2_2[5,1]$"], this["$j2_2[6,1]$"] });
                SplitBothCellAndQiZhong(this["$j2_2[7,1]$"], new string[] { this["$j2_2[8,1]$"] });
            }
            else
            {
                QiZhong("$j2_2[3,1]$", "$j2_2f[3,1]$", executor);
                QiZhong("$j2_2[4,1]$", "$j2_2f[4,1]$", executor);
                QiZhong("$j2_2[5,1]$", "$j2_2f[5,1]$", executor);
                QiZhong("$j2_2[6,1]$", "$j2_2f[6,1]$", executor);
                Addition(this["$j2_2[2,1]$"], new string[] { this["$j2_2[3,1]$"], this["$j2_2[4,1]$"], this["$j2_2[5,1]$"], this["$j2_2[6,1]$"] });
                QiZhong("$j2_2[8,1]$", "$j2_2f[8,1]$", executor);
                // Row 7 takes the largest of this table's row 8 and every executor's j2_2f row 7,
                // taken separately for the source value and each of the three child values. Row 8
                // already holds the executor sums from QiZhong. Example: row 8 children [10, 5, 0]
                // and one executor's row 7 [8, 7, 2] give [10, 7, 2].
                var ttt = GetSourceCellValue(this["$j2_2[8,1]$"]);
                var ttt1 = GetChildValue(this["$j2_2[8,1]$"]);
                for (int i = 0; i < executor.Length; i++)
                {
                    ttt = Math.Max(ttt, executor[i].GetSourceCellValue(executor[i]["$j2_2f[7,1]$"]));
                    var ed = executor[i].GetChildValue(executor[i]["$j2_2f[7,1]$"]);
                    ttt1[0] = Math.Max(ttt1[0], ed[0]);
                    ttt1[1] = Math.Max(ttt1[1], ed[1]);
                    ttt1[2] = Math.Max(ttt1[2], ed[2]);
                }
                SplitCellWithQiZhong(this["$j2_2[7,1]$"], ttt, ttt1);
            }
            SplitCell(this["$j2_2[12,1]$"]);
            SplitCell(this["$j2_2[13,1]$"]);
            // For LSGXDM 11, 12, 21 or 22, or either DQDM prefix, rows 14 and 20 put their whole
            // source value into 411; other settings split them normally.
            if (JTableZXXCFAutoExecutor.Setting.LSGXDM == 11 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 12 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 21 || JTableZXXCFAutoExecutor.Setting.LSGXDM == 22 || JTableZXXCFAutoExecutor.Setting.DQDM.StartsWith("6553") || JTableZXXCFAutoExecutor.Setting.DQDM.StartsWith("2327"))
            {
                //省、地市、县公办（部直属）高中、中专、技校财政性资金均不得用于“体育训练费”
                SetXXLBDMCellValueNext(411, this["$j2_2[14,1]$"], GetSourceCellValue(this["$j2_2[14,1]$"]));
                //省、地市、县公办（部直属）高中、中专、技校财政性资金均不得用于“社会公德教育费”
                SetXXLBDMCellValueNext(411, this["$j2_2[20,1]$"], GetSourceCellValue(this["$j2_2[20,1]$"]));
            }
            else
            {
                SplitCell(this["$j2_2[14,1]$"]);
                SplitCell(this["$j2_2[20,1]$"]);
            }
            // Row 16 is not split from its own value. Each of its three entries is the total of
            // the same entry on every executor's j2_2f row 1, so an empty executor array gives
            // zeros.
            var 课程费Source = 0L;
            var 课程费Parent = 0L;
            var 课程费Child = 0L;
            foreach (var i in executor)
            {
                课程费Source += i.GetXXLBDMCellValue(411, i["$j2_2f[1,1]$"]);
                课程费Parent += i.GetXXLBDMCellValue(413, i["$j2_2f[1,1]$"]);
                课程费Child += i.GetXXLBDMCellValue(61, i["$j2_2f[1,1]$"]);
            }
            SetXXLBDMCellValue(411, this["$j2_2[16,1]$"], 课程费Source);
            SetXXLBDMCellValue(413, this["$j2_2[16,1]$"], 课程费Parent);
            SetXXLBDMCellValue(61, this["$j2_2[16,1]$"], 课程费Child);
            SplitCell(this["$j2_2[17,1]$"]);
            SplitBothCellAndQiZhong(this["$j2_2[18,1]$"], new string[] { this["$j2_2[19,1]$"] });
            // Rows 16, 17, 18 and 20 are filled before row 15 is split with them as children; row
            // 19 is left out because it was handled under row 18.
            SplitCellWithQiZhong(this["$j2_2[15,1]$"], new string[] { this["$j2_2[16,1]$"], this["$j2_2[17,1]$"], this["$j2_2[18,1]$"], this["$j2_2[20,1]$"] });
            SplitCell(this["$j2_2[21,1]$"]);

            // Row 1 is added up after all of its listed parts, so each of them must already hold
            // its final entries.
            Addition(this["$j2_2[1,1]$"], new string[] { this["$j2_2[2,1]$"], this["$j2_2[7,1]$"], this["$j2_2[9,1]$"], this["$j2_2[12,1]$"], this["$j2_2[13,1]$"], this["$j2_2[14,1]$"], this["$j2_2[15,1]$"], this["$j2_2[21,1]$"] });
            SplitCell(this["$j2_2[22,1]$"]);

            SplitBothCellAndQiZhong(this["$j2_2[25,1]$"], new string[] { this["$j2_2[26,1]$"], this["$j2_2[27,1]$"] });
            SplitBothCellAndQiZhong(this["$j2_2[28,1]$"], new string[] { this["$j2_2[29,1]$"] });

            // Row 30 is split with the 411, 413 and 61 entries of NPJSBJDXSS passed to the base
            // helper.
            SplitCell(this["$j2_2[30,1]$"], true, JTableZXXCFAutoExecutor.NPJSBJDXSS[411], JTableZXXCFAutoExecutor.NPJSBJDXSS[413], JTableZXXCFAutoExecutor.NPJSBJDXSS[61]);
            // The 寄宿生公用经费 answer is cached like the fee answers. It is asked only when a4 is
            // positive and NPJJSXS has a positive 411 weight; otherwise the flag keeps its
            // previous value.
            if (!ExtendAllreadySet || ExtendGaoZhongHasJiSuShengGongyongJingfeiValue != a4)
            {
                ExtendGaoZhongHasJiSuShengGongyongJingfeiValue = a4;
                if (a4 > 0 && JTableZXXCFAutoExecutor.NPJJSXS[411] > 0)
                {
                    ExtendGaoZhongHasJiSuShengGongYongJingfei = MessageBoxShow("高中是否有财政补助收入中安排的寄宿生公用经费?");
                }
            }
            // C5, D5 and E5 are the NPJJSXS weights for 411, 413 and 61. The resulting shares G5,
            // H5 and I5 are stored in that order as row 31's child values.
            long val = a4;
            double C5 = JTableZXXCFAutoExecutor.NPJJSXS[411];
            double D5 = JTableZXXCFAutoExecutor.NPJJSXS[413];
            double E5 = JTableZXXCFAutoExecutor.NPJJSXS[61];

            if (ExtendGaoZhongHasJiSuShengGongYongJingfei)
            {
                long G5 = 0;
                long H5 = 0;
                long I5 = 0;
                // With the flag set, the 411 weight counts 1.2 times against the others. 413 and
                // 61 share the remainder by their weights, and 61 takes the rounding difference,
                // so the shares sum to a4. A zero weight leaves its share at 0, and Math.Round
                // rounds halves to even. Example: a4 = 1000 with weights 100, 50, 50 gives G5 =
                // round(120000 / 220) = 545, H5 = round(455 × 50 / 100) = 228, I5 = 227.
                if (C5 != 0)
                {
                    G5 = (long)Math.Round(1.2 * val * C5 / (E5 + D5 + 1.2 * C5));
                }
                if (D5 != 0)
                {
                    H5 = (long)Math.Round((val - G5) * D5 / (D5 + E5));
                }
                I5 = val - G5 - H5;
                SetChildValue(this["$j2_2[31,1]$"], new long[] { G5, H5, I5 });
            }
            else
            {
                long G5 = 0;
                long H5 = 0;
                long I5 = 0;
                // Without the flag, 411 gets nothing and a4 is divided between 413 and 61 by their
                // weights. Example: a4 = 1000, D5 = 30 and E5 = 10 give H5 = 750 and I5 = 250.
                if (D5 != 0)
                {
                    H5 = (long)Math.Round(val * D5 / (D5 + E5));
                }
                I5 = val - H5;
                SetChildValue(this["$j2_2[31,1]$"], new long[] { G5, H5, I5 });
            }
        }
        /// <summary>
        /// Adds up, over all executors, the source value and the first three child values of the
        /// cell named by executorCellSign. It then passes the totals to SplitCellWithQiZhong for
        /// this table's cellSign cell. Each child array must hold at least three values, and no
        /// executors gives zero totals.
        /// </summary>
        private void QiZhong(string cellSign, string executorCellSign, params JTableZXXCFAutoExecutor[] executor)
        {
            var tsource = 0L;
            var tchild = new long[3];
            for (int i = 0; i < executor.Length; i++)
            {
                tsource += executor[i].GetSourceCellValue(executor[i][executorCellSign]);
                var addchild = executor[i].GetChildValue(executor[i][executorCellSign]);
                tchild[0] += addchild[0];
                tchild[1] += addchild[1];
                tchild[2] += addchild[2];
            }
            SplitCellWithQiZhong(this[cellSign], tsource, tchild);
        }
    }
}
