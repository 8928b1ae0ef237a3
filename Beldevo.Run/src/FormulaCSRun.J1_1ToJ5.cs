/*
 * Evaluates numeric consistency rules over named input values and returns each outcome as a
 * string. The methods come in small sets. One or two methods format the sides of a rule: a single
 * value, a sum, a difference or a ratio. A third method returns the rule's result as "True" or
 * "False" from bool.ToString(). Some rules first test a guard: a nonzero or positive value, or the
 * lsgxdm and xxlbdm codes. When that guard fails they return the empty string, so a skipped rule
 * stays distinguishable from a failed one.
 */
using System;

namespace Beldevo.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
        /// <summary>
        /// This is the right-hand side of Formula2442: the _03 pair's difference. Unless the
        /// project turns on checked arithmetic, long subtraction runs unchecked, so a result past
        /// the long range wraps around instead of throwing.
        /// </summary>
        public string Formula24780d7453cb743009397c6bf8241c7db(long j1_3f2_66_03,long j1_3f2_83_03)
        {
            // The empty start value is always overwritten in the unguarded methods. In the guarded
            // methods further down, this initial value is exactly what a skipped rule returns.
            string s = string.Empty;
            s = (j1_3f2_66_03-j1_3f2_83_03).ToString();
            return s;
        }
        /// <summary>
        /// Passes when the _02 difference is at least the _03 difference. Subtraction binds tighter
        /// than &gt;=, so the expression needs no parentheses. Example: 10-3=7 against 8-2=6 gives
        /// 7 &gt;= 6, so "True". Equal differences also pass.
        /// </summary>
        public string Formula2442(long j1_3f2_66_02,long j1_3f2_83_02,long j1_3f2_66_03,long j1_3f2_83_03)
        {
            string s = string.Empty;
            s = (j1_3f2_66_02-j1_3f2_83_02 >= j1_3f2_66_03-j1_3f2_83_03).ToString();
            return s;
        }
        /// <summary>
        /// Rows 67 and 84 repeat the same pattern: this method and Formula2209d… format the two
        /// differences that Formula2443 compares.
        /// </summary>
        public string Formula13532fcb3030b4c4b80e51b7964dda6b2(long j1_3f2_67_02,long j1_3f2_84_02)
        {
            string s = string.Empty;
            s = (j1_3f2_67_02-j1_3f2_84_02).ToString();
            return s;
        }
        public string Formula2209d4f346f424dd88b361b0a34e8f66a(long j1_3f2_67_03,long j1_3f2_84_03)
        {
            string s = string.Empty;
            s = (j1_3f2_67_03-j1_3f2_84_03).ToString();
            return s;
        }
        /// <summary>
        /// The differences are signed. Example: 0-5=-5 against 0-0=0 gives "False", even though
        /// both pairs look small.
        /// </summary>
        public string Formula2443(long j1_3f2_67_02,long j1_3f2_84_02,long j1_3f2_67_03,long j1_3f2_84_03)
        {
            string s = string.Empty;
            s = (j1_3f2_67_02-j1_3f2_84_02 >= j1_3f2_67_03-j1_3f2_84_03).ToString();
            return s;
        }
        /// <summary>
        /// Rows 68 and 85 follow the same pattern, with Formula2444 comparing the two differences.
        /// </summary>
        public string Formula1918a2c99078d49989918a261ce70aadb(long j1_3f2_68_02,long j1_3f2_85_02)
        {
            string s = string.Empty;
            s = (j1_3f2_68_02-j1_3f2_85_02).ToString();
            return s;
        }
        public string Formula2228b3255d94342a39b9bd4e86bef1ab4(long j1_3f2_68_03,long j1_3f2_85_03)
        {
            string s = string.Empty;
            s = (j1_3f2_68_03-j1_3f2_85_03).ToString();
            return s;
        }
        /// <summary>
        /// The bound is inclusive. Example: 4-4=0 against 9-9=0 gives 0 &gt;= 0, so "True".
        /// </summary>
        public string Formula2444(long j1_3f2_68_02,long j1_3f2_85_02,long j1_3f2_68_03,long j1_3f2_85_03)
        {
            string s = string.Empty;
            s = (j1_3f2_68_02-j1_3f2_85_02 >= j1_3f2_68_03-j1_3f2_85_03).ToString();
            return s;
        }
        /// <summary>
        /// Rows 69 and 86 follow the same pattern, with Formula2445 as the rule.
        /// </summary>
        public string Formula143acfdb4a5a44d499099b2b6881efcad(long j1_3f2_69_02,long j1_3f2_86_02)
        {
            string s = string.Empty;
            s = (j1_3f2_69_02-j1_3f2_86_02).ToString();
            return s;
        }
        public string Formula255b7925946224789a6ae94bf6d11326b(long j1_3f2_69_03,long j1_3f2_86_03)
        {
            string s = string.Empty;
            s = (j1_3f2_69_03-j1_3f2_86_03).ToString();
            return s;
        }
        /// <summary>
        /// Only the differences matter, not the operands. Example: 100-90=10 against 15-5=10
        /// passes, although every input differs.
        /// </summary>
        public string Formula2445(long j1_3f2_69_02,long j1_3f2_86_02,long j1_3f2_69_03,long j1_3f2_86_03)
        {
            string s = string.Empty;
            s = (j1_3f2_69_02-j1_3f2_86_02 >= j1_3f2_69_03-j1_3f2_86_03).ToString();
            return s;
        }
        /// <summary>
        /// Rows 70 and 87 follow the same pattern, checked by Formula2446.
        /// </summary>
        public string Formula10a3de3cc66cc441cb5d5517f324442b8(long j1_3f2_70_02,long j1_3f2_87_02)
        {
            string s = string.Empty;
            s = (j1_3f2_70_02-j1_3f2_87_02).ToString();
            return s;
        }
        public string Formula28e777426ff20421d83efdc664f7815fd(long j1_3f2_70_03,long j1_3f2_87_03)
        {
            string s = string.Empty;
            s = (j1_3f2_70_03-j1_3f2_87_03).ToString();
            return s;
        }
        public string Formula2446(long j1_3f2_70_02,long j1_3f2_87_02,long j1_3f2_70_03,long j1_3f2_87_03)
        {
            string s = string.Empty;
            s = (j1_3f2_70_02-j1_3f2_87_02 >= j1_3f2_70_03-j1_3f2_87_03).ToString();
            return s;
        }
        /// <summary>
        /// Rows 71 and 88 follow the same pattern, checked by Formula2447.
        /// </summary>
        public string Formula19befc5ca677a4a94a25687d5467cbd60(long j1_3f2_71_02,long j1_3f2_88_02)
        {
            string s = string.Empty;
            s = (j1_3f2_71_02-j1_3f2_88_02).ToString();
            return s;
        }
        public string Formula21e7fd9bda98048df80fdfd119743b5a1(long j1_3f2_71_03,long j1_3f2_88_03)
        {
            string s = string.Empty;
            s = (j1_3f2_71_03-j1_3f2_88_03).ToString();
            return s;
        }
        public string Formula2447(long j1_3f2_71_02,long j1_3f2_88_02,long j1_3f2_71_03,long j1_3f2_88_03)
        {
            string s = string.Empty;
            s = (j1_3f2_71_02-j1_3f2_88_02 >= j1_3f2_71_03-j1_3f2_88_03).ToString();
            return s;
        }
        /// <summary>
        /// Rows 72 and 89 follow the same pattern, checked by Formula2448.
        /// </summary>
        public string Formula135731e76ba4d49f9a0a32b6e484339c4(long j1_3f2_72_02,long j1_3f2_89_02)
        {
            string s = string.Empty;
            s = (j1_3f2_72_02-j1_3f2_89_02).ToString();
            return s;
        }
        public string Formula26393c539280d433d831f0199ad294069(long j1_3f2_72_03,long j1_3f2_89_03)
        {
            string s = string.Empty;
            s = (j1_3f2_72_03-j1_3f2_89_03).ToString();
            return s;
        }
        public string Formula2448(long j1_3f2_72_02,long j1_3f2_89_02,long j1_3f2_72_03,long j1_3f2_89_03)
        {
            string s = string.Empty;
            s = (j1_3f2_72_02-j1_3f2_89_02 >= j1_3f2_72_03-j1_3f2_89_03).ToString();
            return s;
        }
        /// <summary>
        /// long.ToString() uses the current culture. With the default format this only affects how
        /// a negative sign is written, since no group separators are produced.
        /// </summary>
        public string Formula192cdf233530d4c41876b0729a8c7770d(long j1_2f1_01_01)
        {
            string s = string.Empty;
            s = j1_2f1_01_01.ToString();
            return s;
        }
        /// <summary>
        /// This is the sum side of Formula183.
        /// </summary>
        public string Formula2ed7cbb086e9344fea1f3f94305ad4d7c(long j1_2f1_02_01,long j1_2f1_09_01)
        {
            string s = string.Empty;
            s = (j1_2f1_02_01+j1_2f1_09_01).ToString();
            return s;
        }
        /// <summary>
        /// Requires the total to equal the sum of its two parts exactly. + binds tighter than ==.
        /// Example: 12 == 5+7 gives "True", and 12 == 5+8 gives "False".
        /// </summary>
        public string Formula183(long j1_2f1_01_01,long j1_2f1_02_01,long j1_2f1_09_01)
        {
            string s = string.Empty;
            s = (j1_2f1_01_01 == j1_2f1_02_01+j1_2f1_09_01).ToString();
            return s;
        }
        public string Formula1303cce21fef944d185ec33f98b0d51a3(long j2_1_31_01)
        {
            string s = string.Empty;
            s = j2_1_31_01.ToString();
            return s;
        }
        /// <summary>
        /// This six-part sum is what Formula334 compares against j2_1_31_01.
        /// </summary>
        public string Formula290c79af3913747728ade9f73e4440cc5(long j2_1_32_01,long j2_1_33_01,long j2_1_34_01,long j2_1_35_01,long j2_1_36_01,long j2_1_37_01)
        {
            string s = string.Empty;
            s = (j2_1_32_01+j2_1_33_01+j2_1_34_01+j2_1_35_01+j2_1_36_01+j2_1_37_01).ToString();
            return s;
        }
        /// <summary>
        /// The arguments are positional, so the total must come first and the six parts after it in
        /// row order. A swapped argument silently changes which value is treated as the total.
        /// </summary>
        public string Formula334(long j2_1_31_01,long j2_1_32_01,long j2_1_33_01,long j2_1_34_01,long j2_1_35_01,long j2_1_36_01,long j2_1_37_01)
        {
            string s = string.Empty;
            s = (j2_1_31_01 == j2_1_32_01+j2_1_33_01+j2_1_34_01+j2_1_35_01+j2_1_36_01+j2_1_37_01).ToString();
            return s;
        }
        /// <summary>
        /// The j2_4 rows 01 to 07 for column _01 follow the same total-against-parts pattern,
        /// checked by Formula486.
        /// </summary>
        public string Formula15b7b1df5e12d4f8d85e4e852ab591a65(long j2_4_01_01)
        {
            string s = string.Empty;
            s = j2_4_01_01.ToString();
            return s;
        }
        public string Formula2c3d168da731546128d83d7d96416cc8e(long j2_4_02_01,long j2_4_03_01,long j2_4_04_01,long j2_4_05_01,long j2_4_06_01,long j2_4_07_01)
        {
            string s = string.Empty;
            s = (j2_4_02_01+j2_4_03_01+j2_4_04_01+j2_4_05_01+j2_4_06_01+j2_4_07_01).ToString();
            return s;
        }
        /// <summary>
        /// Example: a total of 21 with parts 1, 2, 3, 4, 5, 6 gives "True". Any other total gives
        /// "False".
        /// </summary>
        public string Formula486(long j2_4_01_01,long j2_4_02_01,long j2_4_03_01,long j2_4_04_01,long j2_4_05_01,long j2_4_06_01,long j2_4_07_01)
        {
            string s = string.Empty;
            s = (j2_4_01_01 == j2_4_02_01+j2_4_03_01+j2_4_04_01+j2_4_05_01+j2_4_06_01+j2_4_07_01).ToString();
            return s;
        }
        /// <summary>
        /// Column _02 of the same rows repeats the rule, with Formula487 as the check.
        /// </summary>
        public string Formula120ce2813766f4f07921da06b927f6acb(long j2_4_01_02)
        {
            string s = string.Empty;
            s = j2_4_01_02.ToString();
            return s;
        }
        public string Formula266a022ccd705475eac2df27b5747748c(long j2_4_02_02,long j2_4_03_02,long j2_4_04_02,long j2_4_05_02,long j2_4_06_02,long j2_4_07_02)
        {
            string s = string.Empty;
            s = (j2_4_02_02+j2_4_03_02+j2_4_04_02+j2_4_05_02+j2_4_06_02+j2_4_07_02).ToString();
            return s;
        }
        public string Formula487(long j2_4_01_02,long j2_4_02_02,long j2_4_03_02,long j2_4_04_02,long j2_4_05_02,long j2_4_06_02,long j2_4_07_02)
        {
            string s = string.Empty;
            s = (j2_4_01_02 == j2_4_02_02+j2_4_03_02+j2_4_04_02+j2_4_05_02+j2_4_06_02+j2_4_07_02).ToString();
            return s;
        }
        /// <summary>
        /// Row 08 is the total for rows 09 to 12, in column _01 here and column _02 in the next
        /// group. Formula479 and Formula480 are the checks.
        /// </summary>
        public string Formula119381cade3ba41d292b471e9a50f4c7d(long j2_4_08_01)
        {
            string s = string.Empty;
            s = j2_4_08_01.ToString();
            return s;
        }
        public string Formula281f7227df176479ea1c8f79f29d81326(long j2_4_09_01,long j2_4_10_01,long j2_4_11_01,long j2_4_12_01)
        {
            string s = string.Empty;
            s = (j2_4_09_01+j2_4_10_01+j2_4_11_01+j2_4_12_01).ToString();
            return s;
        }
        public string Formula479(long j2_4_08_01,long j2_4_09_01,long j2_4_10_01,long j2_4_11_01,long j2_4_12_01)
        {
            string s = string.Empty;
            s = (j2_4_08_01 == j2_4_09_01+j2_4_10_01+j2_4_11_01+j2_4_12_01).ToString();
            return s;
        }
        public string Formula12069c1b949ab4f0b8c18d56ec9663122(long j2_4_08_02)
        {
            string s = string.Empty;
            s = j2_4_08_02.ToString();
            return s;
        }
        public string Formula29c770a5d52c04f8db42bc62218e93f01(long j2_4_09_02,long j2_4_10_02,long j2_4_11_02,long j2_4_12_02)
        {
            string s = string.Empty;
            s = (j2_4_09_02+j2_4_10_02+j2_4_11_02+j2_4_12_02).ToString();
            return s;
        }
        /// <summary>
        /// Example: 10 == 1+2+3+4 gives "True". A part that is negative can offset another, so the
        /// equality says nothing about the sign of each part.
        /// </summary>
        public string Formula480(long j2_4_08_02,long j2_4_09_02,long j2_4_10_02,long j2_4_11_02,long j2_4_12_02)
        {
            string s = string.Empty;
            s = (j2_4_08_02 == j2_4_09_02+j2_4_10_02+j2_4_11_02+j2_4_12_02).ToString();
            return s;
        }
        public string Formula12fd14353abef4f4e9b558a82e5ccb009(long j2_2_01_01)
        {
            string s = string.Empty;
            s = j2_2_01_01.ToString();
            return s;
        }
        /// <summary>
        /// Only rows 02, 09, 11, 14, 15, 16, 17 and 23 count toward this sum. The rows in between
        /// are not part of the total that Formula375 checks.
        /// </summary>
        public string Formula2e1b02de3849644b6bf377c33e70b0f44(long j2_2_02_01,long j2_2_09_01,long j2_2_11_01,long j2_2_14_01,long j2_2_15_01,long j2_2_16_01,long j2_2_17_01,long j2_2_23_01)
        {
            string s = string.Empty;
            s = (j2_2_02_01+j2_2_09_01+j2_2_11_01+j2_2_14_01+j2_2_15_01+j2_2_16_01+j2_2_17_01+j2_2_23_01).ToString();
            return s;
        }
        public string Formula375(long j2_2_01_01,long j2_2_02_01,long j2_2_09_01,long j2_2_11_01,long j2_2_14_01,long j2_2_15_01,long j2_2_16_01,long j2_2_17_01,long j2_2_23_01)
        {
            string s = string.Empty;
            s = (j2_2_01_01 == j2_2_02_01+j2_2_09_01+j2_2_11_01+j2_2_14_01+j2_2_15_01+j2_2_16_01+j2_2_17_01+j2_2_23_01).ToString();
            return s;
        }
        /// <summary>
        /// This formats the sum that Formula386 tests against zero.
        /// </summary>
        public string Formula1490c56e078a0439ba5b88c9ce2796706(long j2_2_05_01,long j2_2_06_01,long j2_2_07_01)
        {
            string s = string.Empty;
            s = (j2_2_05_01+j2_2_06_01+j2_2_07_01).ToString();
            return s;
        }
        /// <summary>
        /// The rule runs only when subs(lsgxdm,1,1) returns exactly "1". Any other result leaves s
        /// empty.
        /// </summary>
        public string Formula386(string lsgxdm,long j2_2_05_01,long j2_2_06_01,long j2_2_07_01)
        {
            string s = string.Empty;
            if (subs(lsgxdm,1,1) == "1")
            {
                // The test is on the sum, not on each value. Example: 0, 0, 0 passes, but so do 5,
                // -5, 0. Values 1, 0, 0 give "False".
                s = (j2_2_05_01+j2_2_06_01+j2_2_07_01 == 0).ToString();
            }
            return s;
        }
        public string Formula14c0ef2519097408eb95e784f5796d3ed(long j2_2_14_01)
        {
            string s = string.Empty;
            s = j2_2_14_01.ToString();
            return s;
        }
        /// <summary>
        /// Runs only when lsgxdm equals one of the three codes. String == is ordinal and
        /// case-sensitive, so " 25" or a null lsgxdm skips the rule and returns empty. Otherwise
        /// row 14 must be exactly zero.
        /// </summary>
        public string Formula390(string lsgxdm,long j2_2_14_01)
        {
            string s = string.Empty;
            if (lsgxdm == "25" || lsgxdm == "14" || lsgxdm == "24")
            {
                s = (j2_2_14_01 == 0).ToString();
            }
            return s;
        }
        public string Formula1e37a4e50970d4d0b93086458a2bf0f48(long j1_1_37_01)
        {
            string s = string.Empty;
            s = j1_1_37_01.ToString();
            return s;
        }
        /// <summary>
        /// The dividend comes first here, but Formula108 takes the divisor first, so callers must
        /// not reuse the argument order. There is no guard: in double division a zero divisor
        /// yields an infinity, or NaN for 0/0, and that text is returned instead of an exception.
        /// </summary>
        public string Formula2f4450534a2db470eb8ecd0bbb6655000(double j1_4_01_01,double j1_1_37_01)
        {
            string s = string.Empty;
            s = (j1_4_01_01 / j1_1_37_01).ToString();
            return s;
        }
        /// <summary>
        /// The guard is != 0, so negative divisors still reach the division. The bound is
        /// inclusive. Example: 3/2=1.5 gives "True", 4/2=2 gives "False", and -3/-2=1.5 gives
        /// "True".
        /// </summary>
        public string Formula108(double j1_1_37_01,double j1_4_01_01)
        {
            string s = string.Empty;
            if (j1_1_37_01 != 0)
            {
                s = (j1_4_01_01/j1_1_37_01 <= 1.5).ToString();
            }
            return s;
        }
        /// <summary>
        /// This and Formula2af68… format the two values that Formula477 compares.
        /// </summary>
        public string Formula15241f4121a504a8a9233b4e85ad07275(long j2_3_83_01)
        {
            string s = string.Empty;
            s = j2_3_83_01.ToString();
            return s;
        }
        public string Formula2af68026262a6471a9eadda457de352cf(long j2_4_15_01)
        {
            string s = string.Empty;
            s = j2_4_15_01.ToString();
            return s;
        }
        /// <summary>
        /// Passes when j2_3_83_01 is at least j2_4_15_01. Equal values give "True".
        /// </summary>
        public string Formula477(long j2_3_83_01,long j2_4_15_01)
        {
            string s = string.Empty;
            s = (j2_3_83_01 >= j2_4_15_01).ToString();
            return s;
        }
        public string Formula189cf0537cdcb468684be2cc32fcce44e(long j5_01_01)
        {
            string s = string.Empty;
            s = j5_01_01.ToString();
            return s;
        }
        public string Formula2dc7772a9cb5e4c76a0cecf2d3ed3bb31(long j5_02_01)
        {
            string s = string.Empty;
            s = j5_02_01.ToString();
            return s;
        }
        /// <summary>
        /// This method takes j5_02_01 first, but Formula542 takes j5_01_01 first. It has no guard,
        /// so a zero j5_01_01 produces an infinity or NaN text.
        /// </summary>
        public string Formula37e7c4103ad1c4c2780e0b7521cac73ec(double j5_02_01,double j5_01_01)
        {
            string s = string.Empty;
            s = (j5_02_01 / j5_01_01).ToString();
            return s;
        }
        public string Formula542(double j5_01_01,double j5_02_01)
        {
            string s = string.Empty;
            // Both values must be strictly positive. This rules out division by zero and negative
            // ratios, so a zero or negative input returns empty instead of "False".
            if (j5_01_01 > 0 && j5_02_01 > 0)
            {
                // Both bounds are exclusive. Example: 5,000,000/1000=5000 gives "True".
                // 4,000,000/1000=4000 gives "False", and so does exactly 100000.
                s = (j5_02_01/j5_01_01 > 4000 && j5_02_01/j5_01_01 < 100000).ToString();
            }
            return s;
        }
        /// <summary>
        /// Rows 68 and 88 of j1_3 compare column _03 with column _04. This method and the next
        /// format the differences, and Formula2402 is the rule.
        /// </summary>
        public string Formula172793abe57b34e01b26d7de56263ec2c(long j1_3_68_03,long j1_3_88_03)
        {
            string s = string.Empty;
            s = (j1_3_68_03-j1_3_88_03).ToString();
            return s;
        }
        public string Formula2da2405e705be4722bdd26a1abba5642a(long j1_3_68_04,long j1_3_88_04)
        {
            string s = string.Empty;
            s = (j1_3_68_04-j1_3_88_04).ToString();
            return s;
        }
        /// <summary>
        /// Example: 50-20=30 against 40-15=25 gives "True". Swapping the two column groups would
        /// give "False".
        /// </summary>
        public string Formula2402(long j1_3_68_03,long j1_3_88_03,long j1_3_68_04,long j1_3_88_04)
        {
            string s = string.Empty;
            s = (j1_3_68_03-j1_3_88_03 >= j1_3_68_04-j1_3_88_04).ToString();
            return s;
        }
        /// <summary>
        /// This starts the j2_3f _all checks. Formula4311 requires row 01 to equal rows 02 and 80
        /// combined.
        /// </summary>
        public string Formula1400e91a970e442cf920bd4cc7ef1188e(long j2_3f_01_all)
        {
            string s = string.Empty;
            s = j2_3f_01_all.ToString();
            return s;
        }
        public string Formula20a2744f2e49947b48e4b8f1c5172284e(long j2_3f_02_all,long j2_3f_80_all)
        {
            string s = string.Empty;
            s = (j2_3f_02_all+j2_3f_80_all).ToString();
            return s;
        }
        /// <summary>
        /// Example: 100 == 70+30 gives "True". Row 02 is then split further by Formula4321, so the
        /// checks form a chain from one total down to its parts.
        /// </summary>
        public string Formula4311(long j2_3f_01_all,long j2_3f_02_all,long j2_3f_80_all)
        {
            string s = string.Empty;
            s = (j2_3f_01_all == j2_3f_02_all+j2_3f_80_all).ToString();
            return s;
        }
        public string Formula14db8601b99804c088b62533bfe49d042(long j2_3f_02_all)
        {
            string s = string.Empty;
            s = j2_3f_02_all.ToString();
            return s;
        }
        public string Formula29ba97de108f4439182523362241d9aaa(long j2_3f_03_all,long j2_3f_12_all,long j2_3f_30_all,long j2_3f_69_all,long j2_3f_79_all)
        {
            string s = string.Empty;
            s = (j2_3f_03_all+j2_3f_12_all+j2_3f_30_all+j2_3f_69_all+j2_3f_79_all).ToString();
            return s;
        }
        /// <summary>
        /// Row 02 must equal rows 03, 12, 30, 69 and 79 combined. Rows 03, 12, 30 and 69 are also
        /// bounded from below by rows 83 to 86 further down.
        /// </summary>
        public string Formula4321(long j2_3f_02_all,long j2_3f_03_all,long j2_3f_12_all,long j2_3f_30_all,long j2_3f_69_all,long j2_3f_79_all)
        {
            string s = string.Empty;
            s = (j2_3f_02_all == j2_3f_03_all+j2_3f_12_all+j2_3f_30_all+j2_3f_69_all+j2_3f_79_all).ToString();
            return s;
        }
        public string Formula1d87c8fff78dc4088a8eedb308e56cc75(long j2_3f_03_all)
        {
            string s = string.Empty;
            s = j2_3f_03_all.ToString();
            return s;
        }
        public string Formula24c42abcf93c94f71a3d7aa9bc54e7e6b(long j2_3f_04_all,long j2_3f_05_all,long j2_3f_06_all,long j2_3f_07_all,long j2_3f_08_all,long j2_3f_09_all,long j2_3f_10_all)
        {
            string s = string.Empty;
            s = (j2_3f_04_all+j2_3f_05_all+j2_3f_06_all+j2_3f_07_all+j2_3f_08_all+j2_3f_09_all+j2_3f_10_all).ToString();
            return s;
        }
        /// <summary>
        /// This is the third level of the chain: row 03 must equal rows 04 to 10 combined. Row 10
        /// is then bounded by Formula4341.
        /// </summary>
        public string Formula4331(long j2_3f_03_all,long j2_3f_04_all,long j2_3f_05_all,long j2_3f_06_all,long j2_3f_07_all,long j2_3f_08_all,long j2_3f_09_all,long j2_3f_10_all)
        {
            string s = string.Empty;
            s = (j2_3f_03_all == j2_3f_04_all+j2_3f_05_all+j2_3f_06_all+j2_3f_07_all+j2_3f_08_all+j2_3f_09_all+j2_3f_10_all).ToString();
            return s;
        }
        public string Formula11ea21d5c1e54482c854655e98f0f2218(long j2_3f_10_all)
        {
            string s = string.Empty;
            s = j2_3f_10_all.ToString();
            return s;
        }
        public string Formula24c663808a96d421eb263fc319138b1e5(long j2_3f_11_all)
        {
            string s = string.Empty;
            s = j2_3f_11_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 10 must be at least row 11. Equal values pass, so 7 and 7 give "True".
        /// </summary>
        public string Formula4341(long j2_3f_10_all,long j2_3f_11_all)
        {
            string s = string.Empty;
            s = (j2_3f_10_all >= j2_3f_11_all).ToString();
            return s;
        }
        public string Formula16d16defc853b4746aa89762c3bcabc10(long j2_3f_82_all)
        {
            string s = string.Empty;
            s = j2_3f_82_all.ToString();
            return s;
        }
        /// <summary>
        /// This formats the same j2_3f_02_all value that Formula14db… formats, so both strings are
        /// identical.
        /// </summary>
        public string Formula21e24ec04d8464e92a1232e2ed4121aff(long j2_3f_02_all)
        {
            string s = string.Empty;
            s = j2_3f_02_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 82 may not exceed row 02. Example: 5 &lt;= 5 gives "True", 6 &lt;= 5 gives "False".
        /// </summary>
        public string Formula4351(long j2_3f_82_all,long j2_3f_02_all)
        {
            string s = string.Empty;
            s = (j2_3f_82_all <= j2_3f_02_all).ToString();
            return s;
        }
        public string Formula1f224c601b63844e2ab4959ebe3bcd95f(long j2_3f_83_all)
        {
            string s = string.Empty;
            s = j2_3f_83_all.ToString();
            return s;
        }
        public string Formula284b267ecbff4497d9a60bbbe089ae530(long j2_3f_03_all)
        {
            string s = string.Empty;
            s = j2_3f_03_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 83 is bounded by row 03 in the same inclusive way.
        /// </summary>
        public string Formula4371(long j2_3f_83_all,long j2_3f_03_all)
        {
            string s = string.Empty;
            s = (j2_3f_83_all <= j2_3f_03_all).ToString();
            return s;
        }
        public string Formula1238bb28e8dbb4d2ea976da8381f666fd(long j2_3f_84_all)
        {
            string s = string.Empty;
            s = j2_3f_84_all.ToString();
            return s;
        }
        public string Formula26cd5ddd791c74aa29736801969f945ff(long j2_3f_12_all)
        {
            string s = string.Empty;
            s = j2_3f_12_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 84 is bounded by row 12 in the same inclusive way.
        /// </summary>
        public string Formula4381(long j2_3f_84_all,long j2_3f_12_all)
        {
            string s = string.Empty;
            s = (j2_3f_84_all <= j2_3f_12_all).ToString();
            return s;
        }
        public string Formula133db7db3268248438147058eeaf48bd2(long j2_3f_85_all)
        {
            string s = string.Empty;
            s = j2_3f_85_all.ToString();
            return s;
        }
        public string Formula23ead4edfa80046baa802ee132f4b9d85(long j2_3f_30_all)
        {
            string s = string.Empty;
            s = j2_3f_30_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 85 is bounded by row 30 in the same inclusive way.
        /// </summary>
        public string Formula4391(long j2_3f_85_all,long j2_3f_30_all)
        {
            string s = string.Empty;
            s = (j2_3f_85_all <= j2_3f_30_all).ToString();
            return s;
        }
        public string Formula18d5054e7af5a4899b76dbd5f0e32d005(long j2_3f_86_all)
        {
            string s = string.Empty;
            s = j2_3f_86_all.ToString();
            return s;
        }
        public string Formula22718aa3f96b84db7baf9a5ce160c294c(long j2_3f_69_all)
        {
            string s = string.Empty;
            s = j2_3f_69_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 86 is bounded by row 69, which completes the upper bounds that rows 82 to 86 take
        /// from the parts used in Formula4321. Row 79 gets no such bound here.
        /// </summary>
        public string Formula4401(long j2_3f_86_all,long j2_3f_69_all)
        {
            string s = string.Empty;
            s = (j2_3f_86_all <= j2_3f_69_all).ToString();
            return s;
        }
        public string Formula18792345eb8304390ab74a4ae81ac07fc(long j2_3f_40_all)
        {
            string s = string.Empty;
            s = j2_3f_40_all.ToString();
            return s;
        }
        public string Formula2df19460752ba4e7cb6111e10a20c38ae(long j2_3f_41_all,long j2_3f_42_all,long j2_3f_43_all)
        {
            string s = string.Empty;
            s = (j2_3f_41_all+j2_3f_42_all+j2_3f_43_all).ToString();
            return s;
        }
        /// <summary>
        /// This is an inequality, not an equality. Rows 41 to 43 may add up to less than row 40 but
        /// not more. Example: 10 &gt;= 3+3+3 gives "True", and 10 &gt;= 4+4+4 gives "False".
        /// </summary>
        public string Formula4421(long j2_3f_40_all,long j2_3f_41_all,long j2_3f_42_all,long j2_3f_43_all)
        {
            string s = string.Empty;
            s = (j2_3f_40_all >= j2_3f_41_all+j2_3f_42_all+j2_3f_43_all).ToString();
            return s;
        }
        public string Formula100ceca0ef7824eec9f0e35ffc912765c(long j2_3f_45_all)
        {
            string s = string.Empty;
            s = j2_3f_45_all.ToString();
            return s;
        }
        public string Formula24abd6f4be82c4a288f3d7d791f67546f(long j2_3f_46_all,long j2_3f_47_all)
        {
            string s = string.Empty;
            s = (j2_3f_46_all+j2_3f_47_all).ToString();
            return s;
        }
        /// <summary>
        /// Rows 46 and 47 together may not exceed row 45.
        /// </summary>
        public string Formula4431(long j2_3f_45_all,long j2_3f_46_all,long j2_3f_47_all)
        {
            string s = string.Empty;
            s = (j2_3f_45_all >= j2_3f_46_all+j2_3f_47_all).ToString();
            return s;
        }
        public string Formula11080c9e256fd475e953915c67dc617c2(long j2_3f_53_all)
        {
            string s = string.Empty;
            s = j2_3f_53_all.ToString();
            return s;
        }
        public string Formula27a51cf776bb944b496782ded9490c694(long j2_3f_54_all,long j2_3f_55_all)
        {
            string s = string.Empty;
            s = (j2_3f_54_all+j2_3f_55_all).ToString();
            return s;
        }
        /// <summary>
        /// Rows 54 and 55 together may not exceed row 53.
        /// </summary>
        public string Formula4441(long j2_3f_53_all,long j2_3f_54_all,long j2_3f_55_all)
        {
            string s = string.Empty;
            s = (j2_3f_53_all >= j2_3f_54_all+j2_3f_55_all).ToString();
            return s;
        }
        public string Formula1eb2e9b7967544db58396772ec6a54a52(long j2_3f_62_all)
        {
            string s = string.Empty;
            s = j2_3f_62_all.ToString();
            return s;
        }
        public string Formula2999d2e382e324d9fb90f577328272e5a(long j2_3f_63_all)
        {
            string s = string.Empty;
            s = j2_3f_63_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 62 must be at least row 63. Equal values pass.
        /// </summary>
        public string Formula4451(long j2_3f_62_all,long j2_3f_63_all)
        {
            string s = string.Empty;
            s = (j2_3f_62_all >= j2_3f_63_all).ToString();
            return s;
        }
        public string Formula1819ea1df50a14c85879999b937928628(long j2_3f_65_all)
        {
            string s = string.Empty;
            s = j2_3f_65_all.ToString();
            return s;
        }
        public string Formula21eb5c34f0e234ff4958d0a81d0082a60(long j2_3f_66_all,long j2_3f_67_all,long j2_3f_68_all)
        {
            string s = string.Empty;
            s = (j2_3f_66_all+j2_3f_67_all+j2_3f_68_all).ToString();
            return s;
        }
        /// <summary>
        /// Rows 66 to 68 together may not exceed row 65.
        /// </summary>
        public string Formula4461(long j2_3f_65_all,long j2_3f_66_all,long j2_3f_67_all,long j2_3f_68_all)
        {
            string s = string.Empty;
            s = (j2_3f_65_all >= j2_3f_66_all+j2_3f_67_all+j2_3f_68_all).ToString();
            return s;
        }
        public string Formula1394d542bb8e04d619322c5bdec668bac(long j2_3f_77_all)
        {
            string s = string.Empty;
            s = j2_3f_77_all.ToString();
            return s;
        }
        public string Formula2cf4f16e0496545fd9156a5f97ee3a447(long j2_3f_78_all)
        {
            string s = string.Empty;
            s = j2_3f_78_all.ToString();
            return s;
        }
        /// <summary>
        /// Row 77 must be at least row 78. Equal values pass.
        /// </summary>
        public string Formula4471(long j2_3f_77_all,long j2_3f_78_all)
        {
            string s = string.Empty;
            s = (j2_3f_77_all >= j2_3f_78_all).ToString();
            return s;
        }
        public string Formula16cd42a0e7a5c4be092de9cae4ac30abf(long j2_3f_all_01)
        {
            string s = string.Empty;
            s = j2_3f_all_01.ToString();
            return s;
        }
        public string Formula292a8a38774c6463ab2fe669f0f34efaf(long j2_3f_all_02)
        {
            string s = string.Empty;
            s = j2_3f_all_02.ToString();
            return s;
        }
        /// <summary>
        /// Formula4491, Formula4501 and Formula4511 each compare neighbouring columns. Together
        /// they require columns _all_01 to _all_04 never to increase. Example: 9, 7, 7, 2 passes
        /// all three, while 9, 7, 8 fails Formula4501.
        /// </summary>
        public string Formula4491(long j2_3f_all_01,long j2_3f_all_02)
        {
            string s = string.Empty;
            s = (j2_3f_all_01 >= j2_3f_all_02).ToString();
            return s;
        }
        public string Formula1599db59e767e46fba83b97761105b03c(long j2_3f_all_02)
        {
            string s = string.Empty;
            s = j2_3f_all_02.ToString();
            return s;
        }
        public string Formula220579408e05744ada0d2e38e7f8f476c(long j2_3f_all_03)
        {
            string s = string.Empty;
            s = j2_3f_all_03.ToString();
            return s;
        }
        /// <summary>
        /// Each of these checks sees only two columns, so a break in the order shows up only in the
        /// rule for that pair.
        /// </summary>
        public string Formula4501(long j2_3f_all_02,long j2_3f_all_03)
        {
            string s = string.Empty;
            s = (j2_3f_all_02 >= j2_3f_all_03).ToString();
            return s;
        }
        public string Formula1031dc61929ac4a88b3e6cc58a650e004(long j2_3f_all_03)
        {
            string s = string.Empty;
            s = j2_3f_all_03.ToString();
            return s;
        }
        public string Formula2a7f983d1f73a4646a700c244e561178b(long j2_3f_all_04)
        {
            string s = string.Empty;
            s = j2_3f_all_04.ToString();
            return s;
        }
        public string Formula4511(long j2_3f_all_03,long j2_3f_all_04)
        {
            string s = string.Empty;
            s = (j2_3f_all_03 >= j2_3f_all_04).ToString();
            return s;
        }
        public string Formula1171329076193438c8066e4c418460374(long j1_1_07_01)
        {
            string s = string.Empty;
            s = j1_1_07_01.ToString();
            return s;
        }
        /// <summary>
        /// The dividend j1_1_12_01 comes first here, while Formula3 takes j1_1_07_01 first. A zero
        /// j1_1_07_01 is not guarded, so the division formats an infinity or NaN text.
        /// </summary>
        public string Formula25fbd5ee717424b418592984b94176b76(double j1_1_12_01,double j1_1_07_01)
        {
            string s = string.Empty;
            s = (j1_1_12_01 / j1_1_07_01).ToString();
            return s;
        }
        public string Formula3(double j1_1_07_01,string lsgxdm,string xxlbdm,double j1_1_12_01)
        {
            string s = string.Empty;
            // A divisor of zero or below skips the rule and returns empty.
            if (j1_1_07_01 > 0)
            {
                // The code array is built on every call and passed with lsgxdm to compare. The
                // rule runs only when compare returns something other than "0".
                string[] arr = { "11","12","21","22"};
                // A null xxlbdm still passes the second test, because null != "12" is true.
                if (compare(lsgxdm,arr) != "0" && xxlbdm != "12" )
                {
                    // The bound is strict. Example: 4/10=0.4 gives "True", and 5/10=0.5 gives
                    // "False".
                    s = (j1_1_12_01/j1_1_07_01 < 0.5).ToString();
                }
            }
            return s;
        }
        public string Formula1558fde4ac6954c9981eb096ca6584c3f(long j1_1_45_01)
        {
            string s = string.Empty;
            s = j1_1_45_01.ToString();
            return s;
        }
        /// <summary>
        /// This formats exactly the same value as the previous method, so both produce the same
        /// string.
        /// </summary>
        public string Formula28545874c5f8d402f9d9282b40743ae64(long j1_1_45_01)
        {
            string s = string.Empty;
            s = j1_1_45_01.ToString();
            return s;
        }
        public string Formula34415d57df8d646248fc6fe0c5960b5b1(long j1_1_38_01)
        {
            string s = string.Empty;
            s = j1_1_38_01.ToString();
            return s;
        }
        public string Formula28(long j1_1_45_01,long j1_1_38_01)
        {
            string s = string.Empty;
            // The rule applies only when row 45 is positive. Zero or negative returns empty.
            if (j1_1_45_01 > 0)
            {
                // The comparison is strict. Example: 3 < 5 gives "True", and 5 < 5 gives "False".
                s = (j1_1_45_01 < j1_1_38_01).ToString();
            }
            return s;
        }
        public string Formula129de0fda3f0045338ab0263f45072180(long j1_1_46_01)
        {
            string s = string.Empty;
            s = j1_1_46_01.ToString();
            return s;
        }
        public string Formula2ca42f33201ac482d8e382c69bbf18baf(long j1_1_46_01)
        {
            string s = string.Empty;
            s = j1_1_46_01.ToString();
            return s;
        }
        public string Formula322b3c02f3cbd436887949edb26dc515a(long j1_1_39_01)
        {
            string s = string.Empty;
            s = j1_1_39_01.ToString();
            return s;
        }
        /// <summary>
        /// This is the same guarded strict rule for rows 46 and 39. Example: 0 and 9 return empty,
        /// 2 and 9 give "True".
        /// </summary>
        public string Formula29(long j1_1_46_01,long j1_1_39_01)
        {
            string s = string.Empty;
            if (j1_1_46_01 > 0)
            {
                s = (j1_1_46_01 < j1_1_39_01).ToString();
            }
            return s;
        }
        public string Formula154c45c05d25e4871a31fd45f4d8766b0(long j1_1_47_01)
        {
            string s = string.Empty;
            s = j1_1_47_01.ToString();
            return s;
        }
        public string Formula2b137cb40570a44bbbb5bb6dfdb671fd2(long j1_1_47_01)
        {
            string s = string.Empty;
            s = j1_1_47_01.ToString();
            return s;
        }
        public string Formula38ac3352a0b5e4dd99a65eb29adc4c475(long j1_1_40_01)
        {
            string s = string.Empty;
            s = j1_1_40_01.ToString();
            return s;
        }
        /// <summary>
        /// This is the same guarded strict rule for rows 47 and 40.
        /// </summary>
        public string Formula30(long j1_1_47_01,long j1_1_40_01)
        {
            string s = string.Empty;
            if (j1_1_47_01 > 0)
            {
                s = (j1_1_47_01 < j1_1_40_01).ToString();
            }
            return s;
        }
        public string Formula1d906ac84a5d44286a727089b37dfe54e(long j1_1_48_01)
        {
            string s = string.Empty;
            s = j1_1_48_01.ToString();
            return s;
        }
        public string Formula212be39b6707b4f89b6eff02dc6ddfad8(long j1_1_48_01)
        {
            string s = string.Empty;
            s = j1_1_48_01.ToString();
            return s;
        }
        public string Formula301c26d0391494f18a6db64f68933f9eb(long j1_1_43_01)
        {
            string s = string.Empty;
            s = j1_1_43_01.ToString();
            return s;
        }
        /// <summary>
        /// This is the same guarded strict rule for rows 48 and 43. Example: 8 and 8 give "False".
        /// </summary>
        public string Formula31(long j1_1_48_01,long j1_1_43_01)
        {
            string s = string.Empty;
            if (j1_1_48_01 > 0)
            {
                s = (j1_1_48_01 < j1_1_43_01).ToString();
            }
            return s;
        }
        public string Formula12e0d19253f2d40d680a441413a584e15(long j1_1_50_01)
        {
            string s = string.Empty;
            s = j1_1_50_01.ToString();
            return s;
        }
        public string Formula2edb7261b1ca54f5387d9acd6485f2bb0(long j1_1_50_01)
        {
            string s = string.Empty;
            s = j1_1_50_01.ToString();
            return s;
        }
        public string Formula3dc0c5ff66a4f4853a2bfd456ab7a3276(long j1_1_49_01)
        {
            string s = string.Empty;
            s = j1_1_49_01.ToString();
            return s;
        }
        /// <summary>
        /// Unlike Formula28 to Formula31, this rule uses &lt;=, so equal values pass. Example: 5
        /// and 5 give "True", and 0 and anything returns empty.
        /// </summary>
        public string Formula32(long j1_1_50_01,long j1_1_49_01)
        {
            string s = string.Empty;
            if (j1_1_50_01 > 0)
            {
                s = (j1_1_50_01 <= j1_1_49_01).ToString();
            }
            return s;
        }
        /// <summary>
        /// This formats the sum of rows 02, 07, 14 and 22 of j1_1. Like the other sums it is long
        /// addition, so an unchecked overflow would wrap.
        /// </summary>
        public string Formula12b497d574c2949feabcf8c835b3232f4(long j1_1_02_01,long j1_1_07_01,long j1_1_14_01,long j1_1_22_01)
        {
            string s = string.Empty;
            s = (j1_1_02_01+j1_1_07_01+j1_1_14_01+ j1_1_22_01).ToString();
            return s;
        }
    }
}
