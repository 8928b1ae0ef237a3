/*
 * Holds one report table's input checks as public methods on a partial class derived from
 * MarshalByRefObject, so code in another application domain can call them by reference through a
 * proxy. One kind of method returns raw numeric cells, their sum or their ratio as text, for
 * display. The other kind, numbered FormulaNNN, takes a category code string and some of the same
 * cells and returns "True" or "False" from bool.ToString(), or the empty string when the check
 * does not apply. Each numbered check shown recomputes its expression inline instead of calling
 * the matching value method, so a formula change must be made in both. None of these methods
 * writes a field, so they can be called in any order.
 */
using System;

namespace Beldevo.Run
{
    public partial class FormulaCSRun :MarshalByRefObject
    {
        /// <summary>
        /// 设区城市个数
        /// </summary>
        public string Formula1cc01a568d59544c180ab6890e7b695e0(long j2_1_01_01)
        {
            // The starting empty string is replaced at once. The result is the plain decimal text
            // of the cell, so 12 gives "12", and 0 gives "0" rather than an empty string.
            string sJE = string.Empty;
            sJE = j2_1_01_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 县城镇个数
        /// </summary>
        public string Formula202fe056958e14cfebc3c80aa67a78579(long j2_1_02_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_02_01.ToString();
            return sJE;
        }

        /// <summary>
        /// Returns the cell as text with no test. The same cell is the j2_1_08_01 != 0 gate inside
        /// Formula266.
        /// </summary>
        public string Formula338a94f0e1c26458db24531789fa56986(long j2_1_08_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_08_01.ToString();
            return sJE;
        }

        /// <summary>
        /// Text of the cell that Formula266 tests for &gt; 0 once its gates pass.
        /// </summary>
        public string Formula43a00209d874c4b42a873d837ac3821c5(long j2_1_03_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_03_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 公及以上学校人均综合占地面积（平方米/生）
        /// </summary>
        public string Formula266(string xxlbdm,long j2_1_01_01,long j2_1_02_01,long j2_1_08_01,long j2_1_03_01)
        {
            string sJE = string.Empty;
            // Applies only when xxlbdm is neither "91" nor "92", both count cells are positive and
            // j2_1_08_01 is nonzero. A negative j2_1_08_01 also passes, unlike the > 0 gates. In
            // any other case the empty string means no verdict. Example: cells 3, 5, 200 and then
            // 0 give "False", and 4 in place of 0 gives "True".
            if (xxlbdm != "91" && xxlbdm != "92" && j2_1_01_01 > 0 && j2_1_02_01 > 0 && j2_1_08_01 != 0)
            {
                // bool.ToString() yields the exact texts "True" or "False", which is the verdict
                // format every numbered check here returns.
                sJE = (j2_1_03_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 县城镇个数
        /// </summary>
        public string Formula1b23a9fcf3ca348d6b740530f315595f5(long j2_1_01_01)
        {
            string sJE = string.Empty;
            sJE= j2_1_01_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 县城镇个数
        /// </summary>
        public string Formula2eaadb8e5287a489583e7e1c9b49ff32c(long j2_1_04_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_04_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 普高学校在校生
        /// </summary>
        public string Formula3a8ab3e846aed49c69d10d8aede0aba11(long j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_16_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 县城镇个数
        /// </summary>
        public string Formula40f39b552dbf14496a81636ab03af2564(long j2_1_05_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_05_01.ToString();
            return sJE;
        }

        /// <summary>
        ///  若城区高中/县镇高中学校数≠0且高中学生数≠0则，高中校均学生规模（人）≠ 0 “√”,否则置空
        /// </summary>
        public string Formula267(string xxlbdm, long j2_1_01_01, long j2_1_04_01, long j2_1_16_01, long j2_1_05_01)
        {
            string sJE = string.Empty;
            // Same pattern as Formula266 with j2_1_04_01 and j2_1_16_01 as gates. For example, 2
            // schools with 0 in j2_1_16_01 returns "", while 1500 in j2_1_16_01 with 0 in
            // j2_1_05_01 returns "False".
            if (xxlbdm != "91" && xxlbdm != "92" && j2_1_01_01 > 0 && j2_1_04_01 > 0 && j2_1_16_01 != 0)
            {
                sJE = (j2_1_05_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// [Z1]=[1.9] +[1.10] +[1.11]
        /// </summary>
        public string Formula1e5990befa19c4fc5b02b9ecee2ebb2bd(long j2_1_09_01,long j2_1_10_01,long j2_1_11_01)
        {
            string sJE = string.Empty;
            // Plain long addition of the three cells, so a negative cell lowers the total shown.
            sJE = (j2_1_09_01 + j2_1_10_01 + j2_1_11_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 1.9、1.10、1.11中只要有一个字段非0，则[Z1] > 0
        /// </summary>
        public string Formula296(string xxlbdm, long j2_1_09_01, long j2_1_10_01, long j2_1_11_01)
        {
            string sJE = string.Empty;
            // Only xxlbdm "415" is checked. Any other code returns the empty string even when the
            // cells hold values.
            if (xxlbdm == "415")
            {
                // Tests the sum, not each cell, so 5, -5 and 0 give "False" although one cell is
                // nonzero. With nonnegative cells the result is "True" exactly when at least one
                // cell is positive.
                sJE = (j2_1_09_01 + j2_1_10_01 + j2_1_11_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// [Z1]=[1.17] +[1.18] +[1.19]
        /// </summary>
        public string Formula1ce20f19abb3442c8a2895001c8b819cd(long j2_1_17_01,long j2_1_18_01,long j2_1_19_01)
        {
            string sJE = string.Empty;
            // Same three-cell sum as Formula1e5990…, taken over j2_1_17_01, j2_1_18_01 and
            // j2_1_19_01.
            sJE = (j2_1_17_01 + j2_1_18_01 + j2_1_19_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 1.17、1.18、1.19中只要有一个字段非0，则[Z1] > 0
        /// </summary>
        public string Formula297(string xxlbdm, long j2_1_17_01, long j2_1_18_01, long j2_1_19_01)
        {
            string sJE = string.Empty;
            // Gated on the same "415" code as Formula296. With cells 0, 0 and 12 the sum is 12,
            // giving "True".
            if (xxlbdm == "415")
            {
                sJE = (j2_1_17_01 + j2_1_18_01 + j2_1_19_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// [Z1] = [1.10] + [1.11]
        /// </summary>
        public string Formula15aeaaf68ac4f4cf585f07390c0b6bde6(long j2_1_10_01, long j2_1_11_01)
        {
            string sJE = string.Empty;
            // Two-cell sum. Formula298 applies the matching test only for code "414".
            sJE = (j2_1_10_01 + j2_1_11_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 1.10、1.11中只要有一个字段非0，则[Z1] > 0
        /// </summary>
        public string Formula298(string xxlbdm, long j2_1_10_01, long j2_1_11_01)
        {
            string sJE = string.Empty;
            // Only xxlbdm "414" gets a verdict. For example, 0 and 0 give "False", while any other
            // code gives "".
            if (xxlbdm == "414")
            {
                sJE = (j2_1_10_01 + j2_1_11_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// [Z1] = [1.18] + [1.19]，当[Z1]≠0时，[是否符合要求]&quot;符合”，否则为“不符合”
        /// </summary>
        public string Formula11651bd3723ba44e89671338cddb867fc(long j2_1_18_01, long j2_1_19_01)
        {
            string sJE = string.Empty;
            // Returns only the sum as text. The pass/fail result for these two cells is computed
            // separately in Formula299.
            sJE = (j2_1_18_01 + j2_1_19_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 1.18、1.19中只要有一个字段非0，则[Z1] > 0
        /// </summary>
        public string Formula299(string xxlbdm, long j2_1_18_01, long j2_1_19_01)
        {
            string sJE = string.Empty;
            // Same gate and sum test as Formula298, over j2_1_18_01 and j2_1_19_01.
            if (xxlbdm == "414")
            {
                sJE = (j2_1_18_01 + j2_1_19_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// [Z1] = [1.9] + [1.10]，当[Z1]≠0时，[是否符合要求]&quot;符合”，否则为“不符合”
        /// </summary>
        public string Formula18d2dca492da04d4298acd2e15504f7ae(long j2_1_09_01, long j2_1_10_01)
        {
            string sJE = string.Empty;
            // Returns only the sum. The verdict for these cells is computed in Formula300 under
            // code "412".
            sJE = (j2_1_09_01 + j2_1_10_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 1.9、1.10中只要有一个字段非0，则[Z1] > 0
        /// </summary>
        public string Formula300(string xxlbdm, long j2_1_09_01, long j2_1_10_01)
        {
            string sJE = string.Empty;
            // Code "412" covers both this pair and Formula301's pair, so one school row can get
            // verdicts from both.
            if (xxlbdm == "412")
            {
                sJE = (j2_1_09_01 + j2_1_10_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// [Z1] = [1.17] + [1.18]，当[Z1]≠0时，[是否符合要求]&quot;符合”，否则为“不符合”
        /// </summary>
        public string Formula1daa3fe6b8b554abea5e1200aeb5bc0c8(long j2_1_17_01, long j2_1_18_01)
        {
            string sJE = string.Empty;
            sJE = (j2_1_17_01 + j2_1_18_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 1.17、1.18中只要有一个字段非0，则[Z1] > 0
        /// </summary>
        public string Formula301(string xxlbdm, long j2_1_17_01, long j2_1_18_01)
        {
            string sJE = string.Empty;
            // For example, j2_1_17_01 of 30 and j2_1_18_01 of 0 give 30 > 0 and "True".
            if (xxlbdm == "412")
            {
                sJE = (j2_1_17_01 + j2_1_18_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 统计范围职业高中生均占地面积（平方米/生）
        /// </summary>
        public string Formula1ce61dd82a9dc42028f94c63107cbde56(long j2_1_16_01)
        {
            string sJE = string.Empty;
            // Returns the cell as text. It is the base of the change ratio in Formula225a….
            sJE = j2_1_16_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 统计范围高中生均占地面积增长率
        /// </summary>
        public string Formula225a7a4e33f894134bd59111d92033588(double j2_1_08_01, double j2_1_16_01)
        {
            string sJE = string.Empty;
            // Relative change of j2_1_08_01 over the base j2_1_16_01: 100 and 125 give
            // (125-100)/100 = 0.25. Nothing guards the base, so a zero base makes double division
            // produce an infinity or NaN text instead of throwing. The number text follows the
            // current culture, so the decimal separator can differ by machine.
            sJE = ((j2_1_08_01 - j2_1_16_01) / j2_1_16_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中土地面积增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中学生平均占地面积】或【高中学生平均占地面积】=0时，则置空；
        /// </summary>
        public string Formula302(double j2_1_16_01,double j2_1_08_01)
        {
            string sJE = string.Empty;
            // Parameters arrive as (base, current), the reverse of Formula225a…, so positional
            // callers must swap them. The guard tests the divisor, so a zero or negative base
            // gives "" and no division happens.
            if (j2_1_16_01 > 0)
            {
                // Inclusive band of -0.3 to 0.3. With base 100, a value of 130 gives exactly 0.3
                // and "True", while 131 gives 0.31 and "False". A current value of 0 gives -1 and
                // "False", not the empty string.
                sJE = ((j2_1_08_01 - j2_1_16_01) / j2_1_16_01 <= 0.3 && (j2_1_08_01 - j2_1_16_01) / j2_1_16_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// Text of the cell that serves as the base in Formula271f… and Formula303.
        /// </summary>
        public string Formula13df0e4aba4674a5c9497c9cbe3701c68(long j2_1_08_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_08_01.ToString();
            return sJE;
        }

        /// <summary>
        /// Change in the opposite direction to Formula225a…: j2_1_16_01 is measured against base
        /// j2_1_08_01. For example, 80 against 100 gives -0.2. A zero base is not guarded here.
        /// </summary>
        public string Formula271f8ba8e8c3a491cb2c888f13b936d04(double j2_1_16_01, double j2_1_08_01)
        {
            string sJE = string.Empty;
            sJE = ((j2_1_16_01 - j2_1_08_01) / j2_1_08_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中上年土地面积增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中学生平均占地面积】或【高中学生平均占地面积】=0时，则置空；
        /// </summary>
        public string Formula303(double j2_1_08_01, double j2_1_16_01)
        {
            string sJE = string.Empty;
            // The guard is on j2_1_08_01, the divisor in this direction. A positive base is
            // required before the ratio is taken.
            if (j2_1_08_01 > 0)
            {
                // For example, base 200 with 250 gives 0.25 and "True", while 270 gives 0.35 and
                // "False".
                sJE = ((j2_1_16_01 - j2_1_08_01) / j2_1_08_01 <= 0.3 && (j2_1_16_01 - j2_1_08_01) / j2_1_08_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 高中二口学校学生人数
        /// </summary>
        public string Formula1ff479fe5f4a54c268866e5b5b73c8057(long j2_1_09_01)
        {
            // Text of the base cell used by Formula2a04… and Formula807.
            string sJE = string.Empty;
            sJE = j2_1_09_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 高中遍布学校在校生人数 增长率
        /// </summary>
        public string Formula2a04e99df63444424be393c4ab0626632(double j2_1_17_01, double j2_1_09_01)
        {
            string sJE = string.Empty;
            // Change of j2_1_17_01 over base j2_1_09_01. For example, 100 to 90 gives -0.1. A zero
            // base is not guarded here.
            sJE = ((j2_1_17_01 - j2_1_09_01) / j2_1_09_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中学生人数增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中学生人数】或【高中学生人数】=0时，则置空；
        /// </summary>
        public string Formula807(double j2_1_09_01, double j2_1_17_01)
        {
            string sJE = string.Empty;
            // The guard is on the divisor j2_1_09_01, so a base of zero or below returns the empty
            // string.
            if (j2_1_09_01 > 0)
            {
                // Inclusive ±0.3 band on the same ratio. For example, 100 to 75 gives -0.25 and
                // "True", while 100 to 65 gives -0.35 and "False".
                sJE = ((j2_1_17_01 - j2_1_09_01) / j2_1_09_01 <= 0.3 && (j2_1_17_01 - j2_1_09_01) / j2_1_09_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 高中二年制学校在校生人数（人）
        /// </summary>
        public string Formula193c9eb19103f4b4b9759fd4f20cbb80d(long j2_1_10_01)
        {
            // Text of the base cell for Formula2a69… and Formula808.
            string sJE = string.Empty;
            sJE = j2_1_10_01.ToString();
            return sJE;
        }

        /// <summary>
        ///  【高中二年制学校学生人数】增长率
        /// </summary>
        public string Formula2a6909bfce9f34dc68e7169d836ae3b38(double j2_1_18_01, double j2_1_10_01)
        {
            string sJE = string.Empty;
            // Change of j2_1_18_01 over base j2_1_10_01. For example, 40 to 50 gives 0.25. A zero
            // base is not guarded.
            sJE = ((j2_1_18_01 - j2_1_10_01) / j2_1_10_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中二年制学生人数增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中二年制学生人数】或【高中二年制学生人数】=0时，则置空；
        /// </summary>
        public string Formula808(double j2_1_10_01, double j2_1_18_01)
        {
            string sJE = string.Empty;
            // Guarded on the divisor j2_1_10_01. For example, 40 to 52 gives 0.3, which is in the
            // band and gives "True".
            if (j2_1_10_01 > 0)
            {
                sJE = ((j2_1_18_01 - j2_1_10_01) / j2_1_10_01 <= 0.3 && (j2_1_18_01 - j2_1_10_01) / j2_1_10_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 高中一年制学校在校生人数（人）
        /// </summary>
        public string Formula192fab2b7bd4846bd90a205b55c610cba(long j2_1_11_01)
        {
            // Text of the base cell for Formula290b… and Formula809.
            string sJE = string.Empty;
            sJE = j2_1_11_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 一年制学校在校生人数（人）
        /// </summary>
        public string Formula290b5edf8ff1e480db841cb137e223b07(double j2_1_19_01, double j2_1_11_01)
        {
            string sJE = string.Empty;
            // Change of j2_1_19_01 over base j2_1_11_01. For example, 20 to 30 gives 0.5. A zero
            // base is not guarded.
            sJE = ((j2_1_19_01 - j2_1_11_01) / j2_1_11_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中一年制学生人数增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中一年制学生人数】或【高中一年制学生人数】=0时，则置空；
        /// </summary>
        public string Formula809(double j2_1_11_01, double j2_1_19_01)
        {
            string sJE = string.Empty;
            // Guarded on the divisor j2_1_11_01. For example, 20 to 30 gives 0.5, which is outside
            // the band and gives "False".
            if (j2_1_11_01 > 0)
            {
                sJE = ((j2_1_19_01 - j2_1_11_01) / j2_1_11_01 <= 0.3 && (j2_1_19_01 - j2_1_11_01) / j2_1_11_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        ///  高中二口学校学生人数
        /// </summary>
        public string Formula1b6734efc3d7e457ca672ef1d3ec36e25(long j2_1_17_01)
        {
            // Text of the cell used as the divisor in Formula2d44… and Formula810.
            string sJE = string.Empty;
            sJE = j2_1_17_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 增长率：（本年高中学生人数 - 上年高中学生人数）÷ 本年高中学生人数
        /// </summary>
        public string Formula2d44bff1724b148548315bf284a7a731c(double j2_1_17_01, double j2_1_09_01)
        {
            string sJE = string.Empty;
            // Same two cells as Formula2a04…, but divided by j2_1_17_01, the first parameter. So
            // 125 with 100 gives 25/125 = 0.2 here against 0.25 there. A zero j2_1_17_01 is not
            // guarded.
            sJE = ((j2_1_17_01 - j2_1_09_01) / j2_1_17_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中学生人数增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中学生人数】或【高中学生人数】=0时，则置空；
        /// </summary>
        public string Formula810(double j2_1_17_01,double j2_1_09_01)
        {
            string sJE = string.Empty;
            // Guarded on j2_1_17_01, the divisor in this method, not on j2_1_09_01.
            if (j2_1_17_01 > 0)
            {
                // For example, j2_1_17_01 of 100 and j2_1_09_01 of 140 give -0.4 and "False". If
                // j2_1_09_01 is 0, the ratio is exactly 1 and the result is "False".
                sJE = ((j2_1_17_01 - j2_1_09_01) / j2_1_17_01 <= 0.3 && (j2_1_17_01 - j2_1_09_01) / j2_1_17_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        ///  高中二年制学校在校生人数（人）
        /// </summary>
        public string Formula14d92f484e5c743b0be3319fbb831598f(long j2_1_18_01)
        {
            // Text of the divisor cell for Formula201c… and Formula811.
            string sJE = string.Empty;
            sJE = j2_1_18_01.ToString();
            return sJE;
        }

        /// <summary>
        ///  增长率：（本年高中二年制学生人数 - 上年高中二年制学生人数）÷ 本年高中二年制学生人数
        /// </summary>
        public string Formula201c8227e4dac459abb152223968536d4(double j2_1_18_01, double j2_1_10_01)
        {
            string sJE = string.Empty;
            // Divided by j2_1_18_01: 50 with 40 gives 10/50 = 0.2. Formula2a69… gives 0.25 for the
            // same cells.
            sJE = ((j2_1_18_01 - j2_1_10_01) / j2_1_18_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中二年制学生人数增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中二年制学生人数】或【高中二年制学生人数】=0时，则置空；
        /// </summary>
        public string Formula811(double j2_1_18_01,double j2_1_10_01)
        {
            string sJE = string.Empty;
            // Guard and divisor are both j2_1_18_01, so a zero or negative value returns "".
            if (j2_1_18_01 > 0)
            {
                // For example, 50 with 40 gives 0.2 and "True", while 50 with 70 gives -0.4 and
                // "False".
                sJE = ((j2_1_18_01 - j2_1_10_01) / j2_1_18_01 <= 0.3 && (j2_1_18_01 - j2_1_10_01) / j2_1_18_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        ///  高中一年制学校在校生人数（人）
        /// </summary>
        public string Formula11886f28966f04138a14561dd57fe5bce(long j2_1_19_01)
        {
            string sJE = string.Empty;
            // Text of the divisor cell for Formula206a… and Formula812.
            sJE = j2_1_19_01.ToString();
            return sJE;
        }

        /// <summary>
        ///  增长率：（本年高中一年制学生人数 - 上年高中一年制学生人数）÷ 本年高中一年制学生人数
        /// </summary>
        public string Formula206aa633f4466453085051c439bafd616(double j2_1_19_01,double j2_1_11_01)
        {
            string sJE = string.Empty;
            // Divided by j2_1_19_01: 30 with 20 gives 10/30 ≈ 0.333. Formula290b… gives 0.5 for
            // the same cells.
            sJE = ((j2_1_19_01 - j2_1_11_01) / j2_1_19_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【高中一年制学生人数增长率】≤0.3 且≥-0.3，则“符合”，否则为“不符合”； 当【上年高中一年制学生人数】或【高中一年制学生人数】=0时，则置空；
        /// </summary>
        public string Formula812(double j2_1_19_01, double j2_1_11_01)
        {
            string sJE = string.Empty;
            // Guard and divisor are both j2_1_19_01. A value of zero or below yields the empty
            // string.
            if (j2_1_19_01 > 0)
            {
                // For example, 30 with 20 gives about 0.333, just above the 0.3 limit, so the
                // result is "False".
                sJE = ((j2_1_19_01 - j2_1_11_01) / j2_1_19_01 <= 0.3 && (j2_1_19_01 - j2_1_11_01) / j2_1_19_01 >= -0.3).ToString();
            }
            return sJE;
        }

        /// <summary>
        ///  是否符合要求=高中教学及辅助用地面积（平方米）≠ 0
        /// </summary>
        public string Formula15ef5ac8b1a6948798cb768a5e9541d6c(long j2_1_08_01)
        {
            string sJE = string.Empty;
            // Strictly greater than zero, so a negative cell gives "False" just like zero. There
            // is no empty-string case in this method.
            sJE = (j2_1_08_01 > 0).ToString();
        return        sJE;

        }

        /// <summary>
        /// 是否符合要求=高中绿化用地面积（平方米）≠ 0
        /// </summary>
        public string Formula209c9e69dc62b4cc29cc2ce90cb94091f(long j2_1_03_01)
        {
            string sJE = string.Empty;
            // Same strict > 0 test as Formula15ef…, applied to j2_1_03_01. There is no code gate.
            sJE = (j2_1_03_01 > 0).ToString();
      	  return  sJE;

        }

        /// <summary>
        ///  普通高中和九城城市高中生均占地面积（平方米/生）
        /// </summary>
        public string Formula34f97c44aa839474693302fa180b8715f(double j2_1_08_01, double j2_1_03_01)
        {
            string sJE = string.Empty;
            // Unguarded ratio of j2_1_08_01 over j2_1_03_01. For example, 6000 over 300 gives 20,
            // and a zero divisor gives an infinity or NaN text.
            sJE = (j2_1_08_01 / j2_1_03_01).ToString();
            return sJE;
        }

        /// <summary>
        ///  【统计范围生均占地】≥5且≤40 则“符合”，否则为“不符合
        /// </summary>
        public string Formula304(string xxlbdm, double j2_1_08_01, double j2_1_03_01)
        {
            string sJE = string.Empty;
            // Six xxlbdm codes are excluded and both cells must be positive. This also keeps the
            // divisor nonzero before the ratio is taken.
            if (xxlbdm != "8" && xxlbdm != "24" && xxlbdm != "421" && xxlbdm != "422" && xxlbdm != "62" && xxlbdm != "71" && j2_1_08_01 > 0 && j2_1_03_01 > 0)
            {
                // Inclusive band of 5 to 40. For example, 6000/300 = 20 gives "True", 1000/300 ≈
                // 3.33 gives "False", and exactly 40 still gives "True".
                sJE = (j2_1_08_01 / j2_1_03_01 >= 5 && j2_1_08_01 / j2_1_03_01 <= 40).ToString();
            }
            return sJE;
        }

        /// <summary>
        ///  县城镇普通高中生均占地面积（平方米/生）
        /// </summary>
        public string Formula1de2b73dd256a4ecca015c4179dafc909(long j2_1_16_01)
        {
            string sJE = string.Empty;
            // Text of the numerator cell of Formula39cf… and Formula305.
            sJE = j2_1_16_01.ToString();
            return sJE;
        }

        public string Formula28234f8bb2a2b4946820b75b0af81e12c(long j2_1_05_01)
        {
            string sJE = string.Empty;
            // Text of the divisor cell of Formula39cf… and Formula305.
            sJE = j2_1_05_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 县城镇普通高中规划用地生均占地面积（平方米/生）
        /// </summary>
        public string Formula39cf1998b51274e96a225e899849e2a25(double j2_1_16_01, double j2_1_05_01)
        {
            string  sJE = string.Empty;
            // Unguarded ratio of j2_1_16_01 over j2_1_05_01. For example, 12000 over 800 gives 15.
            sJE = (j2_1_16_01 / j2_1_05_01).ToString();
            return  sJE;
        }

        /// <summary>
        ///  县城镇普通高中规划用地生均占地面积（平方米/生）
        /// </summary>
        public string Formula305(string xxlbdm, double j2_1_16_01, double j2_1_05_01)
        {
            string sJE = string.Empty;
            // Same six excluded codes and positive-cell gate as Formula304, applied to a different
            // pair of cells.
            if (xxlbdm != "8" && xxlbdm != "24" && xxlbdm != "421" && xxlbdm != "422" && xxlbdm != "62" && xxlbdm != "71" && j2_1_16_01 > 0 && j2_1_05_01 > 0)
            {
                // Inclusive 5 to 40 band. For example, 12000/800 = 15 gives "True", while
                // 48000/800 = 60 gives "False".
                sJE = (j2_1_16_01 / j2_1_05_01 >= 5 && j2_1_16_01 / j2_1_05_01 <= 40).ToString();
            }
           return sJE;
        }

        /// <summary>
        /// 县城镇职业高中生均占地面积（平方米/生）
        /// </summary>
        public string Formula1042071f4798149388e89d93b740f0e0a(long j2_1_16_01)
        {
          string sJE = string.Empty;
            // Text of the divisor cell for Formula386b… and Formula307.
            sJE = j2_1_16_01.ToString();
            return sJE;
        }

        /// <summary>
        ///  县城镇职业高中在校生（人）
        /// </summary>
        public string Formula2c5f7941a9f9d4f11bb4d212fa90ba5e2(long j2_1_24_01)
        {
            string  sJE = string.Empty;
            // Text of the numerator cell for Formula386b… and Formula307.
            sJE = j2_1_24_01.ToString();
        return      sJE;
        }

        /// <summary>
        /// 县城镇职业高中生均占地面积（平方米/生）
        /// </summary>
        public string Formula386beaa32cba74eae8d13ab136f65a194(double j2_1_24_01, double j2_1_16_01)
        {
           string sJE = string.Empty;
            // Unguarded ratio with j2_1_24_01 on top. For example, 900 over 60 gives 15.
            sJE = (j2_1_24_01 / j2_1_16_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 【县城镇职业高中生均占地面积（平方米/生）】≥2且≤30,则“符合”，否则为“不符合”； 非城区权重值高中（部属、省管、中职）；
        /// </summary>
        public string Formula307(string lsgxdm, double j2_1_16_01, double j2_1_24_01)
        {
            string sJE = string.Empty;
            // compare receives the lsgxdm code and the three-entry array below. The check proceeds
            // only when compare returns a value other than "0".
            var t3 = lsgxdm;
            string[] t4 = new string[]{ "14", "24", "25" };
            
            if (compare(t3,t4) != "0" && j2_1_16_01 > 0 && j2_1_24_01 > 0)
            {
                // Parameters arrive as (j2_1_16_01, j2_1_24_01), while the ratio puts j2_1_24_01
                // on top. The band is inclusive 2 to 30. For example, 900 over 60 gives 15 and
                // "True", while 150 over 100 gives 1.5 and "False".
                sJE = (j2_1_24_01 / j2_1_16_01 >= 2 && j2_1_24_01 / j2_1_16_01 <= 30).ToString();
            }
           return   sJE;
            
        }

        /// <summary>
        /// 统计范围职业高中在校生（人）
        /// </summary>
        public string Formula17e88f22032eb4d7d81ff0f1562b68c1b(long j2_1_24_01)
        {
            string sJE = string.Empty;
            // Text of the divisor cell for Formula28a3… and Formula312.
            sJE = j2_1_24_01.ToString();
          return  sJE;
        }

        /// <summary>
        /// //职业高中校舍总建筑面积（平方米）
        /// </summary>
        public string Formula28a35755559f745838860e7584766de22(double j2_1_32_01, double j2_1_24_01)
        {
            string sJE = string.Empty;
            // Unguarded ratio of j2_1_32_01 over j2_1_24_01. For example, 300000 over 1000 gives
            // 300.
            sJE = (j2_1_32_01 / j2_1_24_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 统计范围职业高中生均建筑面积（平方米/生）
        /// </summary>
        public string Formula312(double j2_1_24_01, double j2_1_32_01)
        {
            string sJE = string.Empty;
            // Guarded on the divisor j2_1_24_01 only. There is no code gate, and a zero or
            // negative j2_1_32_01 still reaches the test.
            if (j2_1_24_01 > 0)
            {
                // Inclusive band of 150 to 5000. For example, 300000/1000 = 300 gives "True",
                // while 100000/1000 = 100 gives "False".
                sJE = (j2_1_32_01 / j2_1_24_01 >= 150 && j2_1_32_01 / j2_1_24_01 <= 5000).ToString();
            }
            return sJE;
        }

        /// <summary>
        ///      职业高中实训建筑面积（平方米）
        /// </summary>
        public string Formula1e849f29ca13c4e3ba02ed5b85f797a7c(long j2_1_31_01)
        {
            string sJE = string.Empty;
            // Text of the cell tested by Formula313.
            sJE = j2_1_31_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 统计范围职业高中实训建筑面积（平方米）
        /// </summary>
        public string Formula313(string xxlbdm,long j2_1_31_01)
        {
            string sJE = string.Empty;
            // Only xxlbdm "91" or "92" gets a verdict. This is the reverse of the exclusion used
            // in Formula266.
            if (xxlbdm == "91" || xxlbdm == "92")
            {
                // Only an upper bound is tested, so zero and negative values give "True". Any
                // value of 100000000 or more gives "False".
                sJE = (j2_1_31_01 < 100000000).ToString();
            }
            return sJE;
            
        }

        /// <summary>
        /// 职业高中校舍总建筑面积（平方米）
        /// </summary>
        public string Formula1921f6770a14b4527aa8aaeb900e41a84(long j2_1_28_01)
        {
           string sJE = string.Empty;
            // Text of the cell tested by Formula314.
            sJE = j2_1_28_01.ToString();
          return  sJE;
        }

        /// <summary>
        /// 职业高中实训楼生均面积
        /// </summary>
        public string Formula314(long j2_1_28_01)
        {
            string sJE = string.Empty;
            // Zero or below returns "". The outer guard sits below the 20 threshold, so values
            // from 1 to 20 give "False" and 21 or more give "True".
            if (j2_1_28_01 > 0)
            {
                sJE = (j2_1_28_01 > 20).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 职业高中实训其他生均面积
        /// </summary>
        public string Formula1a061ab8b0174437890eb37e6644d08c2(long j2_1_29_01)
        {
            string sJE = string.Empty;
            // Text of the cell tested by Formula315.
            sJE = j2_1_29_01.ToString();
          return  sJE;
        }

        /// <summary>
        /// 职业高中实训其他生均面积
        /// </summary>
        public string Formula315(long j2_1_29_01)
        {
            string sJE = string.Empty;
            // Same two-step test as Formula314: zero or below gives "", 1 to 20 gives "False", and
            // 21 or more gives "True".
            if (j2_1_29_01 > 0)
            {
                sJE = (j2_1_29_01 > 20).ToString();
            }
          return   sJE;
        }

        /// <summary>
        /// 职业高中在校生（人）
        /// </summary>
        public string Formula13605c95d4162443fba8deac0fec66aea(long j2_1_01_01)
        {
          string sJE = string.Empty;
            // Text of the divisor cell for Formula2c83… and Formula316.
            sJE = j2_1_01_01.ToString();
        return      sJE;
        }

        /// <summary>
        /// 职业高中实训楼生均面积
        /// </summary>
        public string Formula2c8392a1ecd644431881ad1804624d313(double j2_1_31_01, double j2_1_01_01)
        {
            string sJE = string.Empty;
            // Unguarded ratio of j2_1_31_01 over j2_1_01_01. For example, 500000 over 250 gives
            // 2000.
            sJE = (j2_1_31_01 / j2_1_01_01).ToString();
            return sJE;
        }

        /// <summary>
        /// ■学校类别代码实为中职，高职、技工学校除此三项外
        /// </summary>
        public string Formula316(string xxlbdm, double j2_1_01_01, double j2_1_31_01)
        {
            string sJE = string.Empty;
            // Five xxlbdm codes are excluded. The positive j2_1_01_01 gate keeps the divisor
            // nonzero.
            if (xxlbdm != "91" && xxlbdm != "92" && xxlbdm != "931" && xxlbdm != "932" && xxlbdm != "933" && j2_1_01_01 > 0)
            {
                // Both bounds are strict. For example, 500000/250 = 2000 gives "True", while a
                // ratio of exactly 1000 gives "False".
                sJE = (j2_1_31_01 / j2_1_01_01 > 1000 && j2_1_31_01 / j2_1_01_01 < 1000000000).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 职业高中在校生（人）
        /// </summary>
        public string Formula141821dba39504962a683e1674028edcd(long j2_1_01_01)
        {
            string sJE = string.Empty;
            // Text of the divisor cell for Formula2eb1… and Formula317.
            sJE = j2_1_01_01.ToString();
        return      sJE;
        }

        /// <summary>
        /// //职业高中生均建筑面积（平方米/生）
        /// </summary>
        public string Formula2eb12b87b1aa648a7b9bb76aa4584ee4d(double j2_1_24_01, double j2_1_01_01)
        {
            string sJE = string.Empty;
            // Unguarded ratio of j2_1_24_01 over j2_1_01_01. For example, 5000 over 100 gives 50.
            sJE = (j2_1_24_01 / j2_1_01_01).ToString();
         return  sJE;
        }

        /// <summary>
        ///  ■学校类别代码实为中职，高职、技工学校除此三项外  职业高中生均建筑面积（平方米/生）
        /// </summary>
        public string Formula317(string xxlbdm, double j2_1_01_01, double j2_1_24_01)
        {
            string sJE = string.Empty;
            // Same five excluded codes and divisor gate as Formula316.
            if (xxlbdm != "91" && xxlbdm != "92" && xxlbdm != "931" && xxlbdm != "932" && xxlbdm != "933" && j2_1_01_01 > 0)
            {
                // Strict bounds of 20 and 300000. For example, 5000/100 = 50 gives "True", while
                // 2000/100 = 20 gives "False".
                sJE = (j2_1_24_01 / j2_1_01_01 > 20 && j2_1_24_01 / j2_1_01_01 < 300000).ToString();
            }
          return  sJE;
        }

        /// <summary>
        /// 职业高中在校生（人）
        /// </summary>
        public string Formula1433b19ed1b954022ab16b8fc301b1061(long j2_1_01_01)
        {
            string sJE = string.Empty;
            // Text of the divisor cell for Formula2f1c… and Formula318.
            sJE = j2_1_01_01.ToString();
         return   sJE;
        }

        /// <summary>
        /// 职业高中食堂面积（平方米）
        /// </summary>
        public string Formula2f1cfb0d461f545b285465bf7098bdcdb(double j2_1_30_01, double j2_1_01_01)
        {
          string sJE = string.Empty;
            // Unguarded ratio of j2_1_30_01 over j2_1_01_01.
            sJE = (j2_1_30_01 / j2_1_01_01).ToString();
        return      sJE;
        }

        /// <summary>
        ///  职业高中食堂面积（平方米/生）
        /// </summary>
        public string Formula318(string xxlbdm, double j2_1_01_01, double j2_1_30_01)
        {
            string sJE = string.Empty;
            // Same five excluded codes and divisor gate as Formula316 and Formula317.
            if (xxlbdm != "91" && xxlbdm != "92" && xxlbdm != "931" && xxlbdm != "932" && xxlbdm != "933"  && j2_1_01_01 > 0)
            {
                // Only an upper bound is tested, so a zero or negative j2_1_30_01 gives "True". A
                // ratio of 400000 or more gives "False".
                sJE = (j2_1_30_01 / j2_1_01_01 < 400000).ToString();
            }
           return  sJE;
        }

        /// <summary>
        /// Text of the cell that must be exactly 0 for Formula320 to apply.
        /// </summary>
        public string Formula1805c2bf116934f2ab0b618094eb39dbb(long j2_1_02_01)
        {
            string sJE = string.Empty;
            sJE = j2_1_02_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 高中校均在校生（人/校）
        /// </summary>
        public string Formula2cdb3fd7dc9004135a54c4ddf2b115447(long j2_1_04_01)
        {
            string sJE = string.Empty;
            // Text of the cell that must be positive for Formula320 to apply.
            sJE = j2_1_04_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 10 新开办高中校数
        /// </summary>
        public string Formula39c427644ab394cecbe275891a4bf2724(long j2_1_07_01)
        {
            string sJE = string.Empty;
            // Text of the cell whose value decides Formula320.
            sJE = j2_1_07_01.ToString();
        return      sJE;
        }

        /// <summary>
        /// 高中：县城镇中学普通高中学校数=0 且 高中校均在校生人数>0 则 新开办高中校数=0 则“符合”，否则为“不符合”
        /// </summary>
        public string Formula320(long j2_1_02_01,long j2_1_04_01, long j2_1_07_01)
        {
            string sJE = string.Empty;
            // Applies only when j2_1_02_01 is exactly 0 and j2_1_04_01 is positive. For example, 2
            // in j2_1_02_01 returns "" whatever the other cells hold.
            if (j2_1_02_01 == 0 && j2_1_04_01 > 0)
            {
                // Passes only when j2_1_07_01 is exactly 0. For example, 0 and 350 with 1 give
                // "False".
                sJE = (j2_1_07_01 == 0).ToString();
            }
            
            return sJE;
            
        }

        /// <summary>
        /// 12 高中新开办学校学生数 ÷ 高中学生总数
        /// </summary>
        public string Formula10fb063ffb55346f890b6774eaed0e67f(double j2_1_29_01, double j2_1_24_01)
        {
            string sJE = string.Empty;
            // Parameters arrive as (j2_1_29_01, j2_1_24_01), the reverse of Formula321. The ratio
            // is unguarded.
            sJE = (j2_1_29_01 / j2_1_24_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// 12 【高中新开办学校学生数】 ÷ 【高中学生总数】&lt; 0.5 则“符合”，否则为“不符合” 当【职业高中学生总数】=0时，则置空；
        /// </summary>
        public string Formula321(double j2_1_24_01, double j2_1_29_01)
        {
            string sJE = string.Empty;
            // Guarded on the divisor j2_1_24_01, so a zero total returns "" instead of dividing.
            if (j2_1_24_01 > 0)
            {
                // Strictly below 0.5. For example, 40/100 = 0.4 gives "True", and exactly 50/100
                // gives "False".
                sJE = (j2_1_29_01 / j2_1_24_01 < 0.5).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 10新开办高中校数
        /// </summary>
        public string Formula1529bd2e7ba27407c96461a904687e516(long j2_1_07_01)
        {
            string sJE = string.Empty;
            // Text of the cell tested by Formula322.
            sJE = j2_1_07_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 高中 县城镇中学且改建高中学校数=0 则 新开办高中校数≤200 则“符合”，否则为“不符合
        /// </summary>
        public string Formula322(string lsgxdm, string xxlbdm, long j2_1_07_01)
        {
            string sJE = string.Empty;
            // Both gates are nested: lsgxdm must be "21" and xxlbdm must be "91" or "92". Any
            // other pair returns "".
            if (lsgxdm == "21")
            {
                if (xxlbdm == "91" || xxlbdm == "92")
                {
                    // Inclusive limit, so 200 gives "True" and 201 gives "False".
                    sJE = (j2_1_07_01 <= 200).ToString();
                }
            }
           return  sJE;
        }

        /// <summary>
        /// 职业高中危房校舍面积( 平方米)
        /// </summary>
        public string Formula117ea979e3a9246bfbb242b95cc864e08(long j2_1_40_01)
        {
            string sJE = string.Empty;
            // Text of the cell tested by Formula323.
            sJE = j2_1_40_01.ToString();
            return sJE;
        }

        /// <summary>
        /// 职业高中危房校舍面积( 平方米) ≠ 0
        /// </summary>
        public string Formula323(string xxlbdm, long j2_1_40_01)
        {
            string sJE = string.Empty;
            // Only the four xxlbdm codes listed here get a verdict.
            if (xxlbdm == "931" || xxlbdm == "932" || xxlbdm == "933" || xxlbdm == "934")
            {
                // Equivalent to a != 0 test, so a negative area also gives "True". Only exactly 0
                // gives "False".
                sJE = (!(j2_1_40_01 == 0)).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// 职业高中实训楼建筑面积（平方米）
        /// </summary>
        public string Formula1704b8dd89bf649b2abd66c91509fd8b6(long j2_1_12_01)
        {
            string sJE = string.Empty;
            // Text of the numerator cell of Formula3cad… and of the first ratio in Formula325.
            sJE = j2_1_12_01.ToString();
      return        sJE;
        }

        /// <summary>
        /// 已配备实训设备种类及数量（台套件/平方米）  实训楼内 面积（平方米 ）
        /// </summary>
        public string Formula24f69da00016749a0a8457136fb0b5a4f(long j2_1_20_01)
        {
            string sJE = string.Empty;
            // Text of the numerator cell of Formula4902… and of the second ratio in Formula325.
            sJE = j2_1_20_01.ToString();
        return      sJE;
        }

        /// <summary>
        /// 实训楼内实训课使用建筑面积（平方米）/ 职业高中总建筑面积（平方米）
        /// </summary>
        public string Formula3cad1d25ac41b40cd81565edb9616a835(double j2_1_12_01, double j2_1_08_01)
        {
            string sJE = string.Empty;
            // Unguarded ratio of j2_1_12_01 over j2_1_08_01. For example, 400 over 10000 gives
            // 0.04.
            sJE = (j2_1_12_01 / j2_1_08_01).ToString();
            return sJE;
        }

        /// <summary>
        /// 生均已备实训场地面积
        /// </summary>
        public string Formula4902148f3352842dba23eb8b7f96325d3(double j2_1_20_01, double j2_1_16_01)
        {
            string sJE = string.Empty;
            // Unguarded ratio of j2_1_20_01 over j2_1_16_01.
            sJE = (j2_1_20_01 / j2_1_16_01).ToString();
            return sJE;
        }

        /// <summary>
        /// Combines the two ratios of Formula3cad… and Formula4902… into one verdict. There is no
        /// code gate.
        /// </summary>
        public string Formula325(double j2_1_12_01,double j2_1_20_01,double j2_1_08_01,double j2_1_16_01)
        {
            string sJE = string.Empty;
            // Runs when either numerator is positive. When both are zero or below, the result is
            // "".
            if (j2_1_12_01 > 0 || j2_1_20_01 > 0)
            {
                // Yields "True" when either ratio is below 0.05, so one small ratio is enough. For
                // example, 400/10000 = 0.04 passes whatever the other ratio is. Divisors are not
                // checked: a zero divisor under a positive numerator gives an infinite ratio, and
                // 0/0 gives NaN, which compares false, so the other ratio decides.
                sJE = (j2_1_12_01 / j2_1_08_01 < 0.05 || j2_1_20_01 / j2_1_16_01 < 0.05).ToString();
            }
            return sJE;
            
        }

        /// <summary>
        /// Sum of the same two cells that gate Formula337.
        /// </summary>
        public string Formula1de447b429bbd4d9496019a390ac27eed(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// （实训楼内实训课使用建筑面积（平方米）≥职业高中总建筑面积（平方米） × 5%
        /// </summary>
        public string Formula2d5503b21c7d24338be7ddc3627a35007(long j2_2_12_01)
        {
            string sJE = string.Empty;
            // Text of the cell tested by Formula337.
            sJE = j2_2_12_01.ToString();
        return      sJE;
        }

        /// <summary>
        /// Applies only when lsgxdm is "25" and the two-cell sum is positive. It then checks that
        /// j2_2_12_01 is above zero.
        /// </summary>
        public string Formula337 (string lsgxdm,long j2_1_08_01, long j2_1_16_01,long j2_2_12_01)
        {
            string sJE = string.Empty;
            // The gate tests the sum, so one negative cell can cancel a positive one. For example,
            // 10 and -10 give "".
            if (lsgxdm == "25" && j2_1_08_01 + j2_1_16_01 > 0)
            {
                sJE = (j2_2_12_01 > 0).ToString();
            }
            return sJE;
            
        }

        public string Formula1f2e906c5eba6437fb83cd889b0e326e0(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            // Same two-cell sum as Formula1de4…. It gates Formula338.
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// ·已配备实训设备种类及数量（台套件/平方米）中 面积（平方米）数量
        /// </summary>
        public string Formula2f8f86bb3afd14fceaaa84af7bfee51fe(long j2_2_24_01)
        {
            string sJE = string.Empty;
            // Text of the cell tested by Formula338.
            sJE = j2_2_24_01.ToString();
         return   sJE;
        }

        /// <summary>
        /// 2)实训设备配备情况 统计范围生均设备值（元/人）
        /// </summary>
        public string Formula338(string xxlbdm, long j2_1_08_01, long j2_1_16_01, long j2_2_24_01)
        {
            string sJE = string.Empty;
            // Applies only to xxlbdm "8" with a positive sum. For example, 0 in j2_2_24_01 then
            // gives "False".
            if (xxlbdm=="8" && j2_1_08_01 + j2_1_16_01 > 0)
            {
                sJE = (j2_2_24_01 > 0).ToString();
            }
            return sJE;
        }

        /// <summary>
        /// Repeats the j2_1_08_01 + j2_1_16_01 sum that appears in Formula339's second condition.
        /// </summary>
        public string Formula1bde7cd9d45cb4412876c11127b863c56(long j2_1_08_01, long j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// Sum for the first condition of Formula339.
        /// </summary>
        public string Formula24f4a1e58aae041e0a4473b0776e3af37(long j2_1_09_01, long j2_1_17_01)
        {
            string sJE = string.Empty;
            sJE = (j2_1_09_01 + j2_1_17_01).ToString();
         return   sJE;
        }

        /// <summary>
        /// Text of the cell tested by Formula339.
        /// </summary>
        public string Formula373a91723b0af482497cc529943f92eff(long j2_2_24_01)
        {
            string sJE = string.Empty;
            sJE = j2_2_24_01.ToString();
        return      sJE;
        }

        public string Formula339(long j2_1_09_01, long j2_1_17_01, string xxlbdm, long j2_1_08_01, long j2_1_16_01, long j2_2_24_01)
        {
            string sJE = string.Empty;
            // && binds tighter than ||, so this reads as (j2_1_09_01 + j2_1_17_01 > 0) || (xxlbdm
            // == "411" && j2_1_08_01 + j2_1_16_01 > 0). A positive first sum triggers the check
            // for any code.
            if (j2_1_09_01 + j2_1_17_01 > 0 || xxlbdm == "411" && j2_1_08_01 + j2_1_16_01 > 0)
            {
                sJE = (j2_2_24_01 > 0).ToString();
            }
           return  sJE;
        }

        /// <summary>
        ///  （普通高中城区学校学生数（人）+城区学校学生数（人））
        /// </summary>
        public string Formula1ff848610f8604cf58af4b93f75d6d36d(long j2_1_09_01, long j2_1_17_01)
        {
            string sJE = string.Empty;
            // Plain sum of the two cells that Formula340 uses as its gate.
            sJE = (j2_1_09_01 + j2_1_17_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// （ 普通高中城区学校学生数（人）×（2/3）+城区学校学生数（人）×（1/3）
        /// </summary>
        public string Formula22eeb55a8055d497db3f7e3250224b7d1(double j2_2_24_01,double j2_1_09_01,double j2_1_17_01)
        {
            string sJE = string.Empty;
            // (a*8 + b*4)/12 weights the cells 2/3 and 1/3. For example, 300 and 600 give (2400 +
            // 2400)/12 = 400, and 480000 divided by that gives 1200. A zero weighted total is not
            // guarded.
            sJE = (j2_2_24_01 / ((j2_1_09_01 * 8 + j2_1_17_01 * 4) / 12)).ToString();
        return      sJE;
        }

        /// <summary>
        /// 高中：（普通高中城区学校学生数（人）+城区学校学生数（人））&gt; 0 且 新开办学校办学规模（ m2/人） &lt; 2000 则“符合”，否则为“不符合”);
        /// </summary>
        public string Formula340(double j2_1_09_01,double j2_1_17_01,string lsgxdm,double j2_2_24_01)
        {
            string sJE = string.Empty;
            // The gate is the plain sum, not the weighted divisor, so with nonnegative cells a
            // positive sum also makes the divisor positive.
            if (j2_1_09_01 + j2_1_17_01 > 0)
            {
                // Only these four lsgxdm codes get a verdict. Formula343 through Formula345 use
                // other code sets.
                if (lsgxdm == "11" || lsgxdm == "12" || lsgxdm == "21" || lsgxdm == "22")
                {
                    // Strictly below 2000. The example above gives 1200, so the result is "True".
                    // Parameters come as (cells, code, value), a different order from the value
                    // method.
                    sJE = (j2_2_24_01 / ((j2_1_09_01 * 8 + j2_1_17_01 * 4) / 12) < 2000).ToString();
                }
            }
            return sJE;
        }

        /// <summary>
        /// 职业高中： 普通高中和城区职业高中学生人数 职业高中 个数=职业高中
        /// </summary>
        public string Formula1c480c9bdaba84954a262e218558c3f87(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            // Sum of the two cells that gate Formula341.
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
            return   sJE;
        }

        /// <summary>
        ///  （ 普通高中学生数（人）×（2/3）+城区高中学生数（人）×（1/3）
        /// </summary>
        public string Formula26246f4209d9b4f7bb2708dc94f1da7b4(double j2_2_24_01,double j2_1_08_01,double j2_1_16_01)
        {
            string sJE = string.Empty;
            // Same 2/3 and 1/3 weighting as Formula22ee…, applied to j2_1_08_01 and j2_1_16_01.
            // For example, 600 and 300 give 500.
            sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12)).ToString();
            return sJE;
        }

        /// <summary>
        ///  职业高中： （普通高中学生数（人）+城区高中学生数（人）&gt; 0 且 新开办学校办学规模（ m2/人） &lt; 2000 则“符合”，否则为“不符合”）
        /// </summary>
        public string Formula341(string xxlbdm,string lsgxdm,double j2_1_08_01,double j2_1_16_01,double j2_2_24_01)
        {
            string sJE = string.Empty;
            // Three nested gates: xxlbdm "411", one of four lsgxdm codes, and a positive sum. They
            // are checked in that order, but the order does not change the result.
            if (xxlbdm == "411")
            {
                if (lsgxdm == "11" || lsgxdm == "12" || lsgxdm == "21" || lsgxdm == "22")
                {
                    if (j2_1_08_01 + j2_1_16_01 > 0)
                    {
                        // Strictly below 2000. For example, 600 and 300 with 1500000 give
                        // 1500000/500 = 3000 and "False".
                        sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12) < 2000).ToString();
                    }
                }
            }
           return    sJE;
        }

        /// <summary>
        /// 职教中心： 中职学校 个数&gt;0
        /// </summary>
        public string Formula13a44036030c74beb878ccf6680c5779b(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            // Sum of the two cells that gate Formula342.
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        ///  （ 普通高中学生数（人）×（2/3）+城区高中学生数（人）×（1/3））
        /// </summary>
        public string Formula23696d16dc6d444838c62993f5aab1868(double j2_2_24_01,double j2_1_08_01,double j2_1_16_01)
        {
            string sJE = string.Empty;
            // Weighted divisor as in Formula26246…. For example, 300 and 300 give 300.
            sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12)).ToString();
            return sJE;
        }

        /// <summary>
        /// ：新开办学校办学规模（ m2/人） &lt; 3000 则“符合”，否则为“不符合”  职教中心 且 2（统计范围职业高中学生人数：普通高中 学生（人）×（2/3）+城区高中学生（人）×（1/3）≠ 0
        /// </summary>
        public string Formula342(double j2_1_08_01,double j2_1_16_01,string lsgxdm,string xxlbdm,double j2_2_24_01)
        {
            string sJE = string.Empty;
            // Uses != 0 rather than > 0, so a negative sum also passes this gate.
            if (j2_1_08_01 + j2_1_16_01 != 0)
            {
                if (lsgxdm == "11" || lsgxdm == "12" || lsgxdm == "21" || lsgxdm == "22")
                {
                    // The four xxlbdm codes listed here must match in addition to the four lsgxdm
                    // codes.
                    if (xxlbdm == "211" || xxlbdm == "212" || xxlbdm == "22" || xxlbdm == "23")
                    {
                        // Strictly below 3000. For example, 300 and 300 with 600000 give 2000 and
                        // "True".
                        sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12) < 3000).ToString();
                    }
                }
            }
           return      sJE;
        }

        /// <summary>
        /// 普通高中： 普通高中和城区职业高中学生人数 职业高中 个数=普通高中
        /// </summary>
        public string Formula16e3dba32b70a445cab5850d391210a3d(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            // Sum of the two cells that gate Formula343.
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// （ 普通高中学生数（人）×（2/3）+城区高中学生数（人）×（1/3）
        /// </summary>
        public string Formula280d84017e18b401a8e0fa8a74523e99d(double j2_2_24_01,double j2_1_08_01,double j2_1_16_01)
        {
            string sJE = string.Empty;
            // Weighted divisor, the same as the other value methods of this group.
            sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12)).ToString();
            return sJE;
        }

        /// <summary>
        /// 普通高中 （普通高中学生数（人）+城区高中学生数（人））&gt; 0 且 新开办学校办学规模（ m2/人） &lt; 4000 则“符合”，否则为“不符合”
        /// </summary>
        public string Formula343(double j2_1_08_01,double j2_1_16_01,string lsgxdm,string xxlbdm,double j2_2_24_01)
        {
            string sJE = string.Empty;
            // A positive sum is required first. For example, 0 and 0 return "".
            if (j2_1_08_01 + j2_1_16_01 > 0)
            {
                // Only these three lsgxdm codes apply. This set does not overlap the four used in
                // Formula340 to Formula342.
                if (lsgxdm == "14" || lsgxdm == "24" || lsgxdm == "25")
                {
                    // Seven xxlbdm codes qualify, and any other code returns "".
                    if (xxlbdm == "411" || xxlbdm == "413" || xxlbdm == "416" || xxlbdm == "412" || xxlbdm == "414" || xxlbdm == "415" || xxlbdm == "61")
                    {
                        // Strictly below 4000. For example, 900 and 0 give a divisor of 600, and
                        // 2100000 over 600 gives 3500 and "True".
                        sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12) < 4000).ToString();
                    }
                }
            }
           return          sJE;

        }

        /// <summary>
        /// Sum of the two cells that gate Formula344.
        /// </summary>
        public string Formula1319d3cbc25314d90a46585bd15163a75(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// Weighted ratio matching the test in Formula344.
        /// </summary>
        public string Formula22d27b505c94e43de9379f5e783cebbef(double j2_2_24_01,double j2_1_08_01,double j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12)).ToString();
            return     sJE;
        }

        /// <summary>
        ///  高中： （普通高中学生数（人）+城区高中学生数（人））&gt; 0 且 新开办学校办学规模（ m2/人） &lt; 10000 则“符合”，否则为“不符合
        /// </summary>
        public string Formula344(string xxlbdm,string lsgxdm,double j2_1_08_01,double j2_1_16_01,double j2_2_24_01)
        {
            string sJE = string.Empty;
            // Applies only to xxlbdm "8", combined with the three lsgxdm codes below.
            if (xxlbdm=="8")
            {
                // This lsgxdm set and Formula345's set do not overlap, so for xxlbdm "8" at most
                // one of the two returns a verdict.
                if (lsgxdm == "14" || lsgxdm == "24" || lsgxdm == "25")
                {
                    if (j2_1_08_01 + j2_1_16_01 > 0)
                    {
                        // Strictly below 10000. For example, a ratio of 7000 gives "True" here,
                        // although it would fail Formula345's 6000 limit.
                        sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12) < 10000).ToString();
                    }
                }
            }
           return    sJE;
        }

        /// <summary>
        /// Sum of the two cells that gate Formula345.
        /// </summary>
        public string Formula14434f15e317b47bf91e1c4960cb31ef0(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// Weighted ratio matching the test in Formula345.
        /// </summary>
        public string Formula2c653dbf017724a87a27c9de2016428e1(double j2_2_24_01,double j2_1_08_01,double j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12)).ToString();
            return sJE;
        }

        /// <summary>
        ///  新开办学校办学规模（ m2/人） &lt; 6000 则“符合”，否则为“不符合”  普通高中    且   （普通高中学生数（人）+城区高中学生数（人））&gt; 0
        /// </summary>
        public string Formula345(string xxlbdm,string lsgxdm,double j2_1_08_01,double j2_1_16_01,double j2_2_24_01)
        {
            string sJE = string.Empty;
            // Same xxlbdm "8" gate as Formula344, paired with the other lsgxdm set.
            if (xxlbdm == "8")
            {
                // The four lsgxdm codes here match those of Formula340 to Formula342.
                if (lsgxdm == "11" || lsgxdm == "12" || lsgxdm == "21" || lsgxdm == "22")
                {
                    if (j2_1_08_01 + j2_1_16_01 > 0)
                    {
                        // Strictly below 6000. For example, 300 and 600 give a divisor of 400, and
                        // 2000000 over 400 gives 5000 and "True".
                        sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12) < 6000).ToString();
                    }
                }
            }
          return  sJE;
        }

        /// <summary>
        /// Another copy of the same two-cell sum text.
        /// </summary>
        public string Formula1f2b3ac8947c94ed7ab05b30c9b76fa51(long j2_1_08_01,long j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_1_08_01 + j2_1_16_01).ToString();
        return      sJE;
        }

        /// <summary>
        /// Another copy of the weighted ratio. It has no code or zero gate of its own.
        /// </summary>
        public string Formula272f0b6b1c9214388ac67b302936fe278(double j2_2_24_01,double j2_1_08_01,double j2_1_16_01)
        {
            string sJE = string.Empty;
            sJE = (j2_2_24_01 / ((j2_1_08_01 * 8 + j2_1_16_01 * 4) / 12)).ToString();
            return sJE;
        }
        
    }
}
