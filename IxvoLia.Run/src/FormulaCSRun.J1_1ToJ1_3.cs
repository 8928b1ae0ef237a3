/*
 * Computes checks and derived values from inputs passed as doubles, plus a few code strings, and
 * returns every answer as a string. The numbered methods apply a rule. Each returns "True" or
 * "False" from bool.ToString. The guarded ones return String.Empty when their condition fails, so
 * callers can get three different results. Methods with long hex suffixes return the raw value,
 * sum, difference or ratio that a nearby rule tests, formatted by double.ToString under the
 * current culture. None of these methods keeps state, so they can be called in any order, and
 * every equality or sign test uses a tolerance of 1e-05 instead of exact comparison.
 */
using System;

namespace IxvoLia.Run
{
    /// <summary> 计算
    /// </summary>
    public partial class FormulaCSRun:MarshalByRefObject
    {
        #region 公式集
        /// <summary>
        /// Returns String.Empty unless j1_1_02_01 + j1_1_07_01 lies more than 1e-05 from zero.
        /// Otherwise it returns "True" when the four j1_3 values sum to more than 1e-05. Example: 3
        /// + 0 passes the guard, and a four-term sum of 0.000001 gives "False" because it does not
        /// exceed the tolerance.
        /// </summary>
        public string Formula87(double j1_1_02_01, double j1_1_07_01, double j1_3_04_01, double j1_3_05_01, double j1_3_06_01, double j1_3_09_01)
        {
            string r = String.Empty;
            // Math.Abs lets a negative sum pass the guard as well; only sums within 1e-05 of zero
            // are excluded.
            if (Math.Abs(j1_1_02_01 + j1_1_07_01 - 0) > 1e-05)
            {
                r = (j1_3_04_01 + j1_3_05_01 + j1_3_06_01 + j1_3_09_01 - 0 > 1e-05).ToString();
                
            }
            return r;
        }

        /// <summary>
        /// Formats the same four-term sum that Formula87 tests as its result and Formula88 uses as
        /// its guard.
        /// </summary>
        public string Formula1941b6b7f2ddd46a8b437abadeb35a92c(double j1_3_04_01, double j1_3_05_01, double j1_3_06_01, double j1_3_09_01)
        {
            string r = String.Empty;
            r = (j1_3_04_01 + j1_3_05_01 + j1_3_06_01 + j1_3_09_01).ToString();
            return r;
        }

        /// <summary>
        /// Computes the same two-term sum as Formula1d61088c8b2ed47718764299fa11e0cfe. Both format
        /// the value that Formula87 guards on and Formula88 tests.
        /// </summary>
        public string Formula250135e0268364f35945cceda2b3ad23c(double j1_1_02_01, double j1_1_07_01)
        {
            string r = String.Empty;
            r = (j1_1_02_01 + j1_1_07_01).ToString();
            return r;
        }

        /// <summary>
        /// Works the other way round from Formula87. The guard needs the four-term j1_3 sum to be
        /// positive beyond 1e-05, so a negative sum fails here, while it would pass the Math.Abs
        /// guard of Formula87. The result is "True" when j1_1_02_01 + j1_1_07_01 is nonzero in
        /// either direction. Example: a four-term sum of 5 with 2 + (-2) gives "False".
        /// </summary>
        public string Formula88(double j1_3_04_01, double j1_3_05_01, double j1_3_06_01, double j1_3_09_01, double j1_1_02_01, double j1_1_07_01)
        {
            string r = String.Empty;
            if (j1_3_04_01 + j1_3_05_01 + j1_3_06_01 + j1_3_09_01 - 0 > 1e-05)
            {
                r = (Math.Abs(j1_1_02_01 + j1_1_07_01 - 0) > 1e-05).ToString();
                
            }
            return r;
        }

        /// <summary>
        /// Formats j1_3_20_01 alone, the value that Formula89 requires to be positive.
        /// </summary>
        public string Formula1a1b04905a3a34fe0a2772d3f25b6540f(double j1_3_20_01)
        {
            string r = String.Empty;
            r = j1_3_20_01.ToString();
            return r;
        }

        public string Formula27a809404b1bd49529e36e4a907c51c88(double j1_1_14_01, double j1_1_21_01)
        {
            string r = String.Empty;
            r = (j1_1_14_01 + j1_1_21_01).ToString();
            return r;
        }

        /// <summary>
        /// Both guards must hold: the string returned by subs(dwdm, 11, 1) must differ from "X",
        /// and j1_3_20_01 must exceed 1e-05. The &amp;&amp; evaluates subs first and skips the
        /// numeric test when that string equals "X". Once both guards pass, it returns whether
        /// j1_1_14_01 + j1_1_21_01 exceeds 1e-05.
        /// </summary>
        public string Formula89(string dwdm, double j1_3_20_01, double j1_1_14_01, double j1_1_21_01)
        {
            string r = String.Empty;
            if (subs(dwdm,11,1)!="X" && j1_3_20_01 - 0 > 1e-05)
            {
                r = (j1_1_14_01 + j1_1_21_01 - 0 > 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1d61088c8b2ed47718764299fa11e0cfe(double j1_1_02_01, double j1_1_07_01)
        {
            string r = String.Empty;
            r = (j1_1_02_01 + j1_1_07_01).ToString();
            return r;
        }

        /// <summary>
        /// Divides j1_3_03_01 - j1_3_07_01 - j1_3_11_01 by the weighted average (j1_1_02_01 * 8 +
        /// j1_1_07_01 * 4) / 12. Formula3356c7a5c8a7b481c9346fcb5c11f7e81 and Formula91 use the
        /// same expression. Example: 260000 over (10*8 + 6*4)/12 = 8.6667 gives 30000. Nothing
        /// guards the division, so a zero denominator yields an infinite or NaN double, and that
        /// value is what gets formatted.
        /// </summary>
        public string Formula23b6c5d4a992b45e0a22db640239e0441(double j1_3_03_01, double j1_3_07_01, double j1_3_11_01, double j1_1_02_01, double j1_1_07_01)
        {
            string r = String.Empty;
            r = ((j1_3_03_01 - j1_3_07_01 - j1_3_11_01) / ((j1_1_02_01 * 8 + j1_1_07_01 * 4) / 12)).ToString();
            return r;
        }
        
        /// <summary>
        /// Identical to Formula23b6c5d4a992b45e0a22db640239e0441, so editing one without the other
        /// makes their outputs diverge.
        /// </summary>
        public string Formula3356c7a5c8a7b481c9346fcb5c11f7e81(double j1_3_03_01, double j1_3_07_01, double j1_3_11_01, double j1_1_02_01, double j1_1_07_01)
        {
            string r = String.Empty;
            r = ((j1_3_03_01 - j1_3_07_01 - j1_3_11_01) / ((j1_1_02_01 * 8 + j1_1_07_01 * 4) / 12)).ToString();
            return r;
        }

        /// <summary>
        /// When j1_1_02_01 + j1_1_07_01 is nonzero beyond 1e-05, returns whether the weighted ratio
        /// lies strictly between 20000 and 300000, with 1e-05 of slack on each bound. The ratio is
        /// written out twice inline, so any change to it must be made in both halves and in the two
        /// helper formulas above.
        /// </summary>
        public string Formula91(double j1_1_02_01, double j1_1_07_01, double j1_3_03_01, double j1_3_07_01, double j1_3_11_01)
        {
            string r = String.Empty;
            if (Math.Abs(j1_1_02_01 + j1_1_07_01 - 0) > 1e-05)
            {
                // Example: 260000 / ((10*8 + 6*4)/12) = 30000, which is above 20000 and below
                // 300000, so the result is "True". A ratio of exactly 20000 gives "False" because
                // the lower bound is exclusive.
                r = ((j1_3_03_01 - j1_3_07_01 - j1_3_11_01)
/ ((j1_1_02_01 * 8 + j1_1_07_01 * 4) / 12)
 - 20000 > 1e-05
 && (j1_3_03_01 - j1_3_07_01 - j1_3_11_01)
/ ((j1_1_02_01 * 8 + j1_1_07_01 * 4) / 12)
 - 300000 < -1e-05).ToString();
                
            }
            return r;
        }

        /// <summary>
        /// Computes the same two-term sum as Formula27a809404b1bd49529e36e4a907c51c88; Formula99
        /// uses this sum as its guard instead of as its result.
        /// </summary>
        public string Formula10ad97497e5be4a3c93d7e64dfacd73fc(double j1_1_14_01, double j1_1_21_01)
        {
            string r = String.Empty;
            r = (j1_1_14_01 + j1_1_21_01).ToString();
            return r;
        }

        /// <summary>
        /// Formats j1_3_20_05, the value that Formula99 requires to be positive.
        /// </summary>
        public string Formula2b03289708c8c4c3c8586c466032a7880(double j1_3_20_05)
        {
            string r = String.Empty;
            r = j1_3_20_05.ToString();
            return r;
        }

        /// <summary>
        /// The guard needs j1_1_14_01 + j1_1_21_01 to be nonzero beyond 1e-05 and xxlbdm to differ
        /// from "12". That string test is an ordinal comparison, so a null xxlbdm passes it. When
        /// both hold, it returns whether j1_3_20_05 exceeds 1e-05.
        /// </summary>
        public string Formula99(double j1_1_14_01, double j1_1_21_01, string xxlbdm, double j1_3_20_05)
        {
            string r = String.Empty;
            if (Math.Abs(j1_1_14_01 + j1_1_21_01 - 0) > 1e-05 && xxlbdm != "12")
            {
                r = (j1_3_20_05 - 0 > 1e-05).ToString();
                
            }
            return r;
        }

        /// <summary>
        /// Formats j1_1_01_01, which Formula105 and Formula106 require to equal 1 within 1e-05.
        /// </summary>
        public string Formula18e157f9ce57c49899da15a1c78873518(double j1_1_01_01)
        {
            string r = String.Empty;
            r = j1_1_01_01.ToString();
            return r;
        }

        public string Formula2c5ec91adf4f24808b3f4eaa4f7e495bf(double j1_3_74_01)
        {
            string r = String.Empty;
            r = j1_3_74_01.ToString();
            return r;
        }

        public string Formula321da29384f494d028d4c81849382306f(double j1_1_36_01)
        {
            string r = String.Empty;
            r = j1_1_36_01.ToString();
            return r;
        }

        /// <summary>
        /// Applies only when j1_1_01_01 equals 1 within 1e-05 and j1_3_74_01 is positive beyond
        /// 1e-05. Under that test 0.999995 still counts as 1, while 0 or 2 do not. It then returns
        /// whether j1_1_36_01 is also positive beyond 1e-05. Formula106 repeats this pattern with
        /// j1_3_68_01 and j1_1_40_01.
        /// </summary>
        public string Formula105(double j1_1_01_01, double j1_3_74_01, double j1_1_36_01)
        {
            string r = String.Empty;
            if (Math.Abs(j1_1_01_01 - 1) < 1e-05 && j1_3_74_01 - 0 > 1e-05)
            {
                r = (j1_1_36_01 - 0 > 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1c4aebe9d85e34859bc5f08b043677d39(double j1_1_01_01)
        {
            string r = String.Empty;
            r = j1_1_01_01.ToString();
            return r;
        }

        public string Formula255c0d24ce72e496cb17c57c0f61034d2(double j1_3_68_01)
        {
            string r = String.Empty;
            r = j1_3_68_01.ToString();
            return r;
        }

        public string Formula3be42fec7b1d54ac5a5205ea02334161d(double j1_1_40_01)
        {
            string r = String.Empty;
            r = j1_1_40_01.ToString();
            return r;
        }

        public string Formula106(double j1_1_01_01, double j1_3_68_01, double j1_1_40_01)
        {
            string r = String.Empty;
            if (Math.Abs(j1_1_01_01 - 1) < 1e-05 && j1_3_68_01 - 0 > 1e-05)
            {
                r = (j1_1_40_01 - 0 > 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula163b6d5537e224390b768b0dc8ff24077(double j1_2_15_01)
        {
            string r = String.Empty;
            r = j1_2_15_01.ToString();
            return r;
        }

        public string Formula25cbda4dbda6d42cf940ea8b4574ac603(double j1_2_35_01)
        {
            string r = String.Empty;
            r = j1_2_35_01.ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when j1_2_15_01 is at least j1_2_35_01, allowing it to fall short by up
        /// to 1e-05. Example: 10 against 10.000005 gives -0.000005, which is &gt;= -1e-05, so
        /// "True"; 10 against 10.1 gives "False". Having no guard, it never returns String.Empty.
        /// </summary>
        public string Formula111(double j1_2_15_01, double j1_2_35_01)
        {
            string r = String.Empty;
            r = (j1_2_15_01 - j1_2_35_01 >= -1e-05).ToString();
            return r;
        }

        public string Formula11838ae37dee24659866075782d388ee2(double j1_2_05_01)
        {
            string r = String.Empty;
            r = j1_2_05_01.ToString();
            return r;
        }

        /// <summary>
        /// Applies only when subs(lsgxdm, 1, 1) returns "1"; otherwise it returns String.Empty.
        /// When it applies, "True" means j1_2_05_01 is zero within 1e-05 on either side.
        /// </summary>
        public string Formula1121(string lsgxdm, double j1_2_05_01)
        {
            string r = String.Empty;
            if (subs(lsgxdm, 1, 1) == "1")
            {
                r = (Math.Abs(j1_2_05_01 - 0) < 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1e632cc481047433b9a5edd2e843b2d30(double j1_2f2_05_01)
        {
            string r = String.Empty;
            r = j1_2f2_05_01.ToString();
            return r;
        }

        /// <summary>
        /// Runs the same test as Formula1121, but driven by j1_2f2_sourcelsgxdm and checking
        /// j1_2f2_05_01.
        /// </summary>
        public string Formula1122(string j1_2f2_sourcelsgxdm, double j1_2f2_05_01)
        {
            string r = String.Empty;
            if (subs(j1_2f2_sourcelsgxdm, 1, 1) == "1")
            {
                r = (Math.Abs(j1_2f2_05_01 - 0) < 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula137e93f17768646d1bf875fa808c0ce5c(double j1_2_28_01)
        {
            string r = String.Empty;
            r = j1_2_28_01.ToString();
            return r;
        }

        public string Formula2975dd8bd61254c8691d1194ae6400fe6(double j1_2_29_01)
        {
            string r = String.Empty;
            r = j1_2_29_01.ToString();
            return r;
        }

        /// <summary>
        /// Uses the same tolerance rule as Formula111: "True" when j1_2_28_01 is not below
        /// j1_2_29_01 by more than 1e-05.
        /// </summary>
        public string Formula120(double j1_2_28_01, double j1_2_29_01)
        {
            string r = String.Empty;
            r = (j1_2_28_01 - j1_2_29_01 >= -1e-05).ToString();
            return r;
        }

        public string Formula1a4fb7f5d947e43088ad36545d774f8ab(double j1_2f2_04_01)
        {
            string r = String.Empty;
            r = j1_2f2_04_01.ToString();
            return r;
        }

        /// <summary>
        /// Applies when compare(j1_2f2_sourcelsgxdm, {"14","24","25"}) returns anything other than
        /// "0". It then returns "True" when j1_2f2_04_01 is zero within 1e-05. The code array is
        /// built anew on every call.
        /// </summary>
        public string Formula1261(string j1_2f2_sourcelsgxdm, double j1_2f2_04_01)
        {
            string r = String.Empty;
            if (compare(j1_2f2_sourcelsgxdm,new string[]{"14","24","25"})!="0")
            {
                r = (Math.Abs(j1_2f2_04_01 - 0) < 1e-05).ToString();
                
            }
            return r;
        }

        /// <summary>
        /// Formats the left-hand sum that Formula131 compares.
        /// </summary>
        public string Formula11b2f58d365d34037b078d5adae070d5f(double j1_2_02_01, double j1_2_08_01)
        {
            string r = String.Empty;
            r = (j1_2_02_01 + j1_2_08_01).ToString();
            return r;
        }

        /// <summary>
        /// Formats the right-hand sum that Formula131 compares.
        /// </summary>
        public string Formula2d8f67a8dcd714e0090bc61e6594db1a4(double j1_2_10_01, double j1_2_14_01, double j1_2_26_01)
        {
            string r = String.Empty;
            r = (j1_2_10_01 + j1_2_14_01 + j1_2_26_01).ToString();
            return r;
        }

        /// <summary>
        /// Uses the same compare guard and code list as Formula1261, but on lsgxdm. It returns
        /// "True" only when j1_2_02_01 + j1_2_08_01 is below j1_2_10_01 + j1_2_14_01 + j1_2_26_01
        /// by more than 1e-05, so equal sums give "False". Example: 50 + 10 against 40 + 15 + 10
        /// gives -5, so "True".
        /// </summary>
        public string Formula131(string lsgxdm, double j1_2_02_01, double j1_2_08_01, double j1_2_10_01, double j1_2_14_01, double j1_2_26_01)
        {
            string r = String.Empty;
            if (compare(lsgxdm,new string[]{"14","24","25"})!="0")
            {
                r = (j1_2_02_01 + j1_2_08_01 - (j1_2_10_01 + j1_2_14_01 + j1_2_26_01) < -1e-05).ToString();
                
            }
            return r;
        }

        public string Formula194d2abb81e2841d1a926bbb27a7928c9(double j1_2_33_01)
        {
            string r = String.Empty;
            r = j1_2_33_01.ToString();
            return r;
        }

        /// <summary>
        /// Formats j1_2_23_01 / j1_2_33_01 with no guard; Formula3fb8ada97abc04216a151417aa651bdf2
        /// is identical. When j1_2_33_01 is 0, the double division yields infinity or NaN instead
        /// of throwing, and that value is formatted.
        /// </summary>
        public string Formula23e089f48f4bf4e318dae1ba7d38e58e5(double j1_2_23_01, double j1_2_33_01)
        {
            string r = String.Empty;
            r = (j1_2_23_01 / j1_2_33_01).ToString();
            return r;
        }

        public string Formula3fb8ada97abc04216a151417aa651bdf2(double j1_2_23_01, double j1_2_33_01)
        {
            string r = String.Empty;
            r = (j1_2_23_01 / j1_2_33_01).ToString();
            return r;
        }

        /// <summary>
        /// The guard j1_2_33_01 &gt; 1e-05 keeps the divisor away from zero and negative values.
        /// The result is "True" when the ratio lies strictly between 0.5 and 1.5. Example: 30 / 40
        /// = 0.75 gives "True", 80 / 40 = 2 gives "False", and a divisor of 0 gives String.Empty.
        /// </summary>
        public string Formula132(double j1_2_33_01, double j1_2_23_01)
        {
            string r = String.Empty;
            if (j1_2_33_01 - 0 > 1e-05)
            {
                r = (j1_2_23_01 / j1_2_33_01 - 0.5 > 1e-05
 && j1_2_23_01 / j1_2_33_01 - 1.5 < -1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1202064b4d26942198ea5efa00edf04af(double j1_2_34_01)
        {
            string r = String.Empty;
            r = j1_2_34_01.ToString();
            return r;
        }

        public string Formula2dd9e4ba9a3ba4c8d8a67afaa065f8b25(double j1_2_24_01, double j1_2_34_01)
        {
            string r = String.Empty;
            r = (j1_2_24_01 / j1_2_34_01).ToString();
            return r;
        }

        /// <summary>
        /// Applies the same 0.5 to 1.5 ratio band as Formula132, here to j1_2_24_01 over
        /// j1_2_34_01. Its helper Formula2dd9e4ba9a3ba4c8d8a67afaa065f8b25 divides without this
        /// guard.
        /// </summary>
        public string Formula133(double j1_2_34_01, double j1_2_24_01)
        {
            string r = String.Empty;
            if (j1_2_34_01 - 0 > 1e-05)
            {
                r = (j1_2_24_01 / j1_2_34_01 - 0.5 > 1e-05
 && j1_2_24_01 / j1_2_34_01 - 1.5 < -1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1b7bc36d7a0ae43dbb76027f604cb8213(double j1_2_26_01)
        {
            string r = String.Empty;
            r = j1_2_26_01.ToString();
            return r;
        }

        /// <summary>
        /// Applies when compare(lsgxdm, {"11","12","21","22"}) returns anything other than "0". It
        /// then returns "True" when j1_2_26_01 is zero within 1e-05. Formula234 uses the same guard
        /// with a positivity test instead.
        /// </summary>
        public string Formula135(string lsgxdm, double j1_2_26_01)
        {
            string r = String.Empty;
            if (compare(lsgxdm,new string[]{"11","12","21","22"})!="0")
            {
                r = (Math.Abs(j1_2_26_01 - 0) < 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula18a103edb61df405f8c4742f84c458674(double j1_2_16_01)
        {
            string r = String.Empty;
            r = j1_2_16_01.ToString();
            return r;
        }

        /// <summary>
        /// Unlike the compare-based guards, this one needs lsgxdm to equal "25" exactly, using an
        /// ordinal, case-sensitive comparison. Any other value, including null, returns
        /// String.Empty. Formula139 applies the same guard to j1_2_32_01.
        /// </summary>
        public string Formula136(string lsgxdm, double j1_2_16_01)
        {
            string r = String.Empty;
            if (lsgxdm == "25")
            {
                r = (Math.Abs(j1_2_16_01 - 0) < 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1e0644ec1bc504538b140719aa6e33051(double j1_2_32_01)
        {
            string r = String.Empty;
            r = j1_2_32_01.ToString();
            return r;
        }

        public string Formula139(string lsgxdm, double j1_2_32_01)
        {
            string r = String.Empty;
            if (lsgxdm == "25")
            {
                r = (Math.Abs(j1_2_32_01 - 0) < 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula16b9462c79ee54199b7298c9eb64ea002(double j1_2_35_01)
        {
            string r = String.Empty;
            r = j1_2_35_01.ToString();
            return r;
        }

        public string Formula24c7c2263aa59491280aa08114f959e51(double j1_2f1_04_01, double j1_2f1_06_01)
        {
            string r = String.Empty;
            r = (j1_2f1_04_01 + j1_2f1_06_01).ToString();
            return r;
        }

        /// <summary>
        /// Tests two-sided equality: "True" when j1_2_35_01 and j1_2f1_04_01 + j1_2f1_06_01 differ
        /// by less than 1e-05. Example: 100 against 60 + 40 gives "True", while 100 against 60 +
        /// 40.001 gives "False".
        /// </summary>
        public string Formula140(double j1_2_35_01, double j1_2f1_04_01, double j1_2f1_06_01)
        {
            string r = String.Empty;
            r = (Math.Abs(j1_2_35_01 - (j1_2f1_04_01 + j1_2f1_06_01)) < 1e-05).ToString();
            return r;
        }

        public string Formula112b89e827cd64d03941d6c95bab55bd0(double j1_2f1_10_01, double j1_2f1_12_01)
        {
            string r = String.Empty;
            r = (j1_2f1_10_01 + j1_2f1_12_01).ToString();
            return r;
        }

        public string Formula2612ad8e931f24039bb595aa3173bf629(double j1_2_14_01, double j1_2_15_01)
        {
            string r = String.Empty;
            r = (j1_2_14_01 - j1_2_15_01).ToString();
            return r;
        }

        /// <summary>
        /// Tests equality within 1e-05 between j1_2f1_10_01 + j1_2f1_12_01 and the difference
        /// j1_2_14_01 - j1_2_15_01. The two helpers above format each side.
        /// </summary>
        public string Formula144(double j1_2f1_10_01, double j1_2f1_12_01, double j1_2_14_01, double j1_2_15_01)
        {
            string r = String.Empty;
            r = (Math.Abs(j1_2f1_10_01 + j1_2f1_12_01 - (j1_2_14_01 - j1_2_15_01)) < 1e-05).ToString();
            return r;
        }

        public string Formula1b4c6fa086be0405ca170cfadaa51183a(double j1_2f1_11_01)
        {
            string r = String.Empty;
            r = j1_2f1_11_01.ToString();
            return r;
        }

        public string Formula2e73eddc52bb6473c8ffc148eb6f77a94(double j1_2_10_01, double j1_2_17_01, double j1_2_18_01, double j1_2_19_01, double j1_2_26_01, double j1_2_20_01, double j1_2_21_01)
        {
            string r = String.Empty;
            r = (j1_2_10_01 + j1_2_17_01 + j1_2_18_01 + j1_2_19_01 + j1_2_26_01 + (j1_2_20_01 - j1_2_21_01)).ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" only when j1_2f1_11_01 is below the six-term total by more than 1e-05, so
        /// equality fails. j1_2_21_01 enters with a minus sign through (j1_2_20_01 - j1_2_21_01),
        /// so a larger j1_2_21_01 lowers the total. Example: 100 against 30 + 20 + 20 + 10 + 10 +
        /// (25 - 5) = 110 gives "True".
        /// </summary>
        public string Formula145(double j1_2f1_11_01, double j1_2_10_01, double j1_2_17_01, double j1_2_18_01, double j1_2_19_01, double j1_2_26_01, double j1_2_20_01, double j1_2_21_01)
        {
            string r = String.Empty;
            r = (j1_2f1_11_01 - (j1_2_10_01 + j1_2_17_01 + j1_2_18_01 + j1_2_19_01 + j1_2_26_01 + (j1_2_20_01 - j1_2_21_01)) < -1e-05).ToString();
            return r;
        }

        public string Formula1ec34173e3dc24acc9a03d029a4c93c0f(double j1_2f1_01_01)
        {
            string r = String.Empty;
            r = j1_2f1_01_01.ToString();
            return r;
        }

        public string Formula27605023d8c04403dae9329a767a1e9aa(double j1_2_06_01, double j1_2_14_01)
        {
            string r = String.Empty;
            r = (j1_2_06_01 + j1_2_14_01).ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when j1_2f1_01_01 is at least j1_2_06_01 + j1_2_14_01, with 1e-05 of
        /// slack on the low side.
        /// </summary>
        public string Formula148(double j1_2f1_01_01, double j1_2_06_01, double j1_2_14_01)
        {
            string r = String.Empty;
            r = (j1_2f1_01_01 - (j1_2_06_01 + j1_2_14_01) >= -1e-05).ToString();
            return r;
        }

        public string Formula1daf35ad3a0a14f6da32dd0916afc42a7(double j1_2_36_01)
        {
            string r = String.Empty;
            r = j1_2_36_01.ToString();
            return r;
        }

        public string Formula29ff721a7523e4c0aa7315671d164f1b7(double j1_2f1_04_02, double j1_2f1_06_02)
        {
            string r = String.Empty;
            r = (j1_2f1_04_02 + j1_2f1_06_02).ToString();
            return r;
        }

        /// <summary>
        /// Uses the same equality pattern as Formula140, on the _02 values j1_2f1_04_02 and
        /// j1_2f1_06_02 compared with j1_2_36_01.
        /// </summary>
        public string Formula149(double j1_2_36_01, double j1_2f1_04_02, double j1_2f1_06_02)
        {
            string r = String.Empty;
            r = (Math.Abs(j1_2_36_01 - (j1_2f1_04_02 + j1_2f1_06_02)) < 1e-05).ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when j1_2_21_01 equals j1_2f2_01_01 - j1_2f2_06_01 within 1e-05 in either
        /// direction.
        /// </summary>
        public string Formula151(double j1_2_21_01, double j1_2f2_01_01, double j1_2f2_06_01)
        {
            string r = String.Empty;
            r = (Math.Abs(j1_2_21_01 - (j1_2f2_01_01 - j1_2f2_06_01)) < 1e-05).ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when j1_2_36_01 is not below j1_2f2_06_01 by more than 1e-05.
        /// </summary>
        public string Formula152(double j1_2_36_01, double j1_2f2_06_01)
        {
            string r = String.Empty;
            r = (j1_2_36_01 - j1_2f2_06_01 >= -1e-05).ToString();
            return r;
        }

        /// <summary>
        /// Returns whether j1_2_35_01 covers j1_2_36_01 and j1_2f2_06_01 together, with 1e-05 of
        /// slack. Example: 100 - 60 - 40 = 0 gives "True", while 100 - 60 - 41 = -1 gives "False".
        /// </summary>
        public string Formula153(double j1_2_35_01, double j1_2_36_01, double j1_2f2_06_01)
        {
            string r = String.Empty;
            r = (j1_2_35_01 - j1_2_36_01 - j1_2f2_06_01 >= -1e-05).ToString();
            return r;
        }

        public string Formula18d8c197f9d76489e9e3200e5aff9220e(double j1_2_04_01, double j1_2_05_01)
        {
            string r = String.Empty;
            r = (j1_2_04_01 + j1_2_05_01).ToString();
            return r;
        }

        public string Formula2c5bace5dfdb6417fa01992df6b1dc9f2(double j1_3_01_04)
        {
            string r = String.Empty;
            r = j1_3_01_04.ToString();
            return r;
        }

        /// <summary>
        /// Identical to Formula2c5bace5dfdb6417fa01992df6b1dc9f2; both format j1_3_01_04.
        /// </summary>
        public string Formula3e02fedef57f9432487f2ff295d2cc5f4(double j1_3_01_04)
        {
            string r = String.Empty;
            r = j1_3_01_04.ToString();
            return r;
        }

        public string Formula4818fbfe88a0847a0b351ab85f9b0e8e8(double j1_3_01_05)
        {
            string r = String.Empty;
            r = j1_3_01_05.ToString();
            return r;
        }

        /// <summary>
        /// Applies when j1_2_04_01 + j1_2_05_01 and j1_3_01_04 are both positive beyond 1e-05. It
        /// then returns "True" when j1_3_01_04 and j1_3_01_05 differ by more than 1e-05 in either
        /// direction. Equal values therefore give "False", not String.Empty.
        /// </summary>
        public string Formula156(double j1_2_04_01, double j1_2_05_01, double j1_3_01_04, double j1_3_01_05)
        {
            string r = String.Empty;
            if (j1_2_04_01 + j1_2_05_01 - 0 > 1e-05 && j1_3_01_04 - 0 > 1e-05)
            {
                r = (Math.Abs(j1_3_01_04 - j1_3_01_05) > 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1da5d3a633cdf4d48953508f0aa5172ee(double j1_3_01_01)
        {
            string r = String.Empty;
            r = j1_3_01_01.ToString();
            return r;
        }

        public string Formula2cfae808e53354e9d8dcff10becafe278(double j1_2_01_01)
        {
            string r = String.Empty;
            r = j1_2_01_01.ToString();
            return r;
        }

        /// <summary>
        /// When j1_3_01_01 exceeds 1e-05, returns whether j1_2_01_01 does too. A zero or negative
        /// j1_3_01_01 gives String.Empty.
        /// </summary>
        public string Formula159(double j1_3_01_01, double j1_2_01_01)
        {
            string r = String.Empty;
            if (j1_3_01_01 - 0 > 1e-05)
            {
                r = (j1_2_01_01 - 0 > 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula1a2a756c8d0f043c0810b028b23c210b3(double j1_2_01_01)
        {
            string r = String.Empty;
            r = j1_2_01_01.ToString();
            return r;
        }

        public string Formula2b1d628a8a89b4dd7b6b5892ccefeac5e(double j1_2_02_01, double j1_2_08_01)
        {
            string r = String.Empty;
            r = (j1_2_02_01 + j1_2_08_01).ToString();
            return r;
        }

        public string Formula3a3328dd007a04b8f97ceb782fab98930(double j1_3_01_01)
        {
            string r = String.Empty;
            r = j1_3_01_01.ToString();
            return r;
        }

        public string Formula42494bc9b35a1436e99d99edb4349ebaa(double j1_3_01_01)
        {
            string r = String.Empty;
            r = j1_3_01_01.ToString();
            return r;
        }

        public string Formula516156b7b3048484585250932f590fd3a(double j1_3_01_02)
        {
            string r = String.Empty;
            r = j1_3_01_02.ToString();
            return r;
        }

        /// <summary>
        /// The guard needs j1_2_01_01 to differ from j1_2_02_01 + j1_2_08_01 by more than 1e-05 and
        /// j1_3_01_01 to be positive beyond it. When both hold, "True" means j1_3_01_01 differs
        /// from j1_3_01_02. Example: 50 against 30 + 20 is equal within tolerance, so the result is
        /// String.Empty whatever the j1_3 values are.
        /// </summary>
        public string Formula160(double j1_2_01_01, double j1_2_02_01, double j1_2_08_01, double j1_3_01_01, double j1_3_01_02)
        {
            string r = String.Empty;
            if (Math.Abs(j1_2_01_01 - (j1_2_02_01 + j1_2_08_01)) > 1e-05 && j1_3_01_01 - 0 > 1e-05)
            {
                r = (Math.Abs(j1_3_01_01 - j1_3_01_02) > 1e-05).ToString();
                
            }
            return r;
        }

        /// <summary>
        /// Formats j1_2_03_01 + j1_2_04_01 + j1_2_05_01 - j1_3_01_04, the amount that Formula170
        /// compares with j1_3_80_04.
        /// </summary>
        public string Formula1a19951a9be9c40b48beb4c0fd9438c52(double j1_2_03_01, double j1_2_04_01, double j1_2_05_01, double j1_3_01_04)
        {
            string r = String.Empty;
            r = (j1_2_03_01 + j1_2_04_01 + j1_2_05_01 - j1_3_01_04).ToString();
            return r;
        }

        public string Formula20b3784ec80d3492490745d8c9e52853c(double j1_3_80_04)
        {
            string r = String.Empty;
            r = j1_3_80_04.ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when that difference does not exceed j1_3_80_04 by more than 1e-05; the
        /// &lt;= form lets equality pass. Example: 100 + 20 + 5 - 110 = 15. With j1_3_80_04 = 15
        /// the remainder is 0 and the result is "True"; with 10 the remainder is 5 and the result
        /// is "False".
        /// </summary>
        public string Formula170(double j1_2_03_01, double j1_2_04_01, double j1_2_05_01, double j1_3_01_04, double j1_3_80_04)
        {
            string r = String.Empty;
            r = (j1_2_03_01 + j1_2_04_01 + j1_2_05_01 - j1_3_01_04 - j1_3_80_04 <= 1e-05).ToString();
            return r;
        }

        public string Formula14bfe7f5cb82943b6950e284da88627ad(double j1_2_03_01, double j1_2_04_01, double j1_3_01_05)
        {
            string r = String.Empty;
            r = (j1_2_03_01 + j1_2_04_01 - j1_3_01_05).ToString();
            return r;
        }

        public string Formula2ffc320a97aaa42279149986eefb01348(double j1_3_80_05)
        {
            string r = String.Empty;
            r = j1_3_80_05.ToString();
            return r;
        }

        /// <summary>
        /// Has the same shape as Formula170, with two addends, j1_3_01_05 and j1_3_80_05. The
        /// helper Formula14bfe7f5cb82943b6950e284da88627ad formats the difference before j1_3_80_05
        /// is subtracted.
        /// </summary>
        public string Formula171(double j1_2_03_01, double j1_2_04_01, double j1_3_01_05, double j1_3_80_05)
        {
            string r = String.Empty;
            r = (j1_2_03_01 + j1_2_04_01 - j1_3_01_05 - j1_3_80_05 <= 1e-05).ToString();
            return r;
        }

        public string Formula1ffdde97949a747d39e8a9adaad4ac1f1(double j1_2f1_02_01)
        {
            string r = String.Empty;
            r = j1_2f1_02_01.ToString();
            return r;
        }

        public string Formula28534006ac9534dffb55aa08696a25085(double j1_2f1_03_01, double j1_2f1_04_01, double j1_2f1_05_01, double j1_2f1_06_01, double j1_2f1_07_01, double j1_2f1_08_01)
        {
            string r = String.Empty;
            r = (j1_2f1_03_01 + j1_2f1_04_01 + j1_2f1_05_01 + j1_2f1_06_01 + j1_2f1_07_01 + j1_2f1_08_01).ToString();
            return r;
        }

        /// <summary>
        /// Checks that a total equals its parts: "True" when j1_2f1_02_01 matches the sum of
        /// j1_2f1_03_01 through j1_2f1_08_01 within 1e-05. Formula185 and Formula187 repeat this
        /// for j1_2f1_09_01 and j1_2f1_19_01 with their own item ranges.
        /// </summary>
        public string Formula184(double j1_2f1_02_01, double j1_2f1_03_01, double j1_2f1_04_01, double j1_2f1_05_01, double j1_2f1_06_01, double j1_2f1_07_01, double j1_2f1_08_01)
        {
            string r = String.Empty;
            r = (Math.Abs(j1_2f1_02_01 - (j1_2f1_03_01 + j1_2f1_04_01 + j1_2f1_05_01 + j1_2f1_06_01 + j1_2f1_07_01 + j1_2f1_08_01)) < 1e-05).ToString();
            return r;
        }

        public string Formula1d7817bc704664e7fb21fb7dc415a00d7(double j1_2f1_09_01)
        {
            string r = String.Empty;
            r = j1_2f1_09_01.ToString();
            return r;
        }

        public string Formula2da82e8f3f8a148a2ab047af8cc99486b(double j1_2f1_10_01, double j1_2f1_11_01, double j1_2f1_12_01)
        {
            string r = String.Empty;
            r = (j1_2f1_10_01 + j1_2f1_11_01 + j1_2f1_12_01).ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when j1_2f1_09_01 equals j1_2f1_10_01 + j1_2f1_11_01 + j1_2f1_12_01
        /// within 1e-05. Example: 60 against 20 + 30 + 10 gives "True".
        /// </summary>
        public string Formula185(double j1_2f1_09_01, double j1_2f1_10_01, double j1_2f1_11_01, double j1_2f1_12_01)
        {
            string r = String.Empty;
            r = (Math.Abs(j1_2f1_09_01 - (j1_2f1_10_01 + j1_2f1_11_01 + j1_2f1_12_01)) < 1e-05).ToString();
            return r;
        }

        public string Formula197ca3ad117ac4455804de260b4596742(double j1_2f1_19_01)
        {
            string r = String.Empty;
            r = j1_2f1_19_01.ToString();
            return r;
        }

        public string Formula2ac85518a46044e088ee21eb06476edcc(double j1_2f1_20_01, double j1_2f1_21_01, double j1_2f1_22_01, double j1_2f1_23_01, double j1_2f1_24_01, double j1_2f1_25_01, double j1_2f1_26_01, double j1_2f1_27_01)
        {
            string r = String.Empty;
            r = (j1_2f1_20_01 + j1_2f1_21_01 + j1_2f1_22_01 + j1_2f1_23_01 + j1_2f1_24_01 + j1_2f1_25_01 + j1_2f1_26_01 + j1_2f1_27_01).ToString();
            return r;
        }

        public string Formula187(double j1_2f1_19_01, double j1_2f1_20_01, double j1_2f1_21_01, double j1_2f1_22_01, double j1_2f1_23_01, double j1_2f1_24_01, double j1_2f1_25_01, double j1_2f1_26_01, double j1_2f1_27_01)
        {
            string r = String.Empty;
            r = (Math.Abs(j1_2f1_19_01 - (j1_2f1_20_01 + j1_2f1_21_01 + j1_2f1_22_01 + j1_2f1_23_01 + j1_2f1_24_01 + j1_2f1_25_01 + j1_2f1_26_01 + j1_2f1_27_01)) < 1e-05).ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when j1_2f1_04_01 is not below j1_2f2_06_01 by more than 1e-05.
        /// </summary>
        public string Formula814(double j1_2f1_04_01, double j1_2f2_06_01)
        {
            string r = String.Empty;
            r = (j1_2f1_04_01 - j1_2f2_06_01 >= -1e-05).ToString();
            return r;
        }

        public string Formula1332a150befdc441eb617547225ea7b45(double j1_2f1_21_01)
        {
            string r = String.Empty;
            r = j1_2f1_21_01.ToString();
            return r;
        }

        public string Formula255d3f334237d45c39b6e630aa1714fcb(double j1_3_03_01, double j1_3_54_01)
        {
            string r = String.Empty;
            r = (j1_3_03_01 + j1_3_54_01).ToString();
            return r;
        }

        /// <summary>
        /// Applies only when j1_2f1_21_01 is positive beyond 1e-05. It then returns "True" when
        /// j1_2f1_21_01 is below j1_3_03_01 + j1_3_54_01 by more than 1e-05, so an exact match
        /// gives "False".
        /// </summary>
        public string Formula196(double j1_2f1_21_01, double j1_3_03_01, double j1_3_54_01)
        {
            string r = String.Empty;
            if (j1_2f1_21_01 - 0 > 1e-05)
            {
                r = (j1_2f1_21_01 - (j1_3_03_01 + j1_3_54_01) < -1e-05).ToString();
                
            }
            return r;
        }

        public string Formula11969ff811cca477a8869ecb4da5ca699(double j1_2f1_22_01, double j1_2f1_24_01, double j1_2f1_25_01, double j1_2f1_26_01, double j1_2f1_27_01)
        {
            string r = String.Empty;
            r = (j1_2f1_22_01 + j1_2f1_24_01 + j1_2f1_25_01 + j1_2f1_26_01 + j1_2f1_27_01).ToString();
            return r;
        }

        public string Formula268a60f38d8b34200b133344a886d6a43(double j1_3_32_01, double j1_3_67_01, double j1_3_68_01, double j1_3_70_01, double j1_3_71_01, double j1_3_72_01, double j1_3_73_01)
        {
            string r = String.Empty;
            r = (j1_3_32_01 + j1_3_67_01 + j1_3_68_01 + j1_3_70_01 + j1_3_71_01 + j1_3_72_01 + j1_3_73_01).ToString();
            return r;
        }

        /// <summary>
        /// Compares five j1_2f1 items, which leave out j1_2f1_23_01, against seven j1_3 items. It
        /// returns "True" only when the j1_2f1 side is smaller by more than 1e-05.
        /// Formula11969ff811cca477a8869ecb4da5ca699 and Formula268a60f38d8b34200b133344a886d6a43
        /// format the two sides.
        /// </summary>
        public string Formula197(double j1_2f1_22_01, double j1_2f1_24_01, double j1_2f1_25_01, double j1_2f1_26_01, double j1_2f1_27_01, double j1_3_32_01, double j1_3_67_01, double j1_3_68_01, double j1_3_70_01, double j1_3_71_01, double j1_3_72_01, double j1_3_73_01)
        {
            string r = String.Empty;
            r = (j1_2f1_22_01 + j1_2f1_24_01 + j1_2f1_25_01 + j1_2f1_26_01 + j1_2f1_27_01 - (j1_3_32_01 + j1_3_67_01 + j1_3_68_01 + j1_3_70_01 + j1_3_71_01 + j1_3_72_01 + j1_3_73_01) < -1e-05).ToString();
            return r;
        }

        public string Formula16b241c6b4db745bd9053de642dc5d3a0(double j1_2f1_24_01, double j1_2f1_25_01)
        {
            string r = String.Empty;
            r = (j1_2f1_24_01 + j1_2f1_25_01).ToString();
            return r;
        }

        public string Formula25f7f1e33e2b64827ae5e4f8218e4505a(double j1_3_67_01, double j1_3_68_01, double j1_3_70_01, double j1_3_71_01, double j1_3_72_01, double j1_3_73_01)
        {
            string r = String.Empty;
            r = (j1_3_67_01 + j1_3_68_01 + j1_3_70_01 + j1_3_71_01 + j1_3_72_01 + j1_3_73_01).ToString();
            return r;
        }

        /// <summary>
        /// Unlike Formula197, this uses &lt;= 1e-05, so equal sides pass. j1_2f1_24_01 +
        /// j1_2f1_25_01 may not exceed the six j1_3 items, which leave out j1_3_32_01, by more than
        /// the tolerance.
        /// </summary>
        public string Formula198(double j1_2f1_24_01, double j1_2f1_25_01, double j1_3_67_01, double j1_3_68_01, double j1_3_70_01, double j1_3_71_01, double j1_3_72_01, double j1_3_73_01)
        {
            string r = String.Empty;
            r = (j1_2f1_24_01 + j1_2f1_25_01 - (j1_3_67_01 + j1_3_68_01 + j1_3_70_01 + j1_3_71_01 + j1_3_72_01 + j1_3_73_01) <= 1e-05).ToString();
            return r;
        }

        public string Formula1e89069d5c96241cebd49d6dbbcef0f66(double j1_2f1_23_01)
        {
            string r = String.Empty;
            r = j1_2f1_23_01.ToString();
            return r;
        }

        public string Formula21a683f628b574181874880bcb731689a(double j1_3_66_01, double j1_3_69_01, double j1_3_75_01)
        {
            string r = String.Empty;
            r = (j1_3_66_01 + j1_3_69_01 + j1_3_75_01).ToString();
            return r;
        }

        /// <summary>
        /// Applies the same non-strict bound to j1_2f1_23_01 against j1_3_66_01 + j1_3_69_01 +
        /// j1_3_75_01. Example: 30 against 10 + 10 + 10 gives "True", and 31 gives "False".
        /// </summary>
        public string Formula199(double j1_2f1_23_01, double j1_3_66_01, double j1_3_69_01, double j1_3_75_01)
        {
            string r = String.Empty;
            r = (j1_2f1_23_01 - (j1_3_66_01 + j1_3_69_01 + j1_3_75_01) <= 1e-05).ToString();
            return r;
        }

        public string Formula1d54688e2737e4f3eae11881bf245d222(double j1_3_81_01)
        {
            string r = String.Empty;
            r = j1_3_81_01.ToString();
            return r;
        }

        /// <summary>
        /// Uses the same compare guard as Formula135. It then returns "True" when j1_3_81_01 is
        /// positive beyond 1e-05.
        /// </summary>
        public string Formula234(string lsgxdm, double j1_3_81_01)
        {
            string r = String.Empty;
            if (compare(lsgxdm,new string[]{"11","12","21","22"})!="0")
            {
                r = (j1_3_81_01 - 0 > 1e-05).ToString();
                
            }
            return r;
        }

        public string Formula113b8e2c7950b43acb9f124e0c465975a(double j1_3_02_01, double j1_3_81_01)
        {
            string r = String.Empty;
            r = (j1_3_02_01 - j1_3_81_01).ToString();
            return r;
        }

        public string Formula2c3523d945f604f9bbcbb5fb9aa8296a6(double j1_3_02_02, double j1_3_81_02)
        {
            string r = String.Empty;
            r = (j1_3_02_02 - j1_3_81_02).ToString();
            return r;
        }

        /// <summary>
        /// Returns "True" when j1_3_02_01 - j1_3_81_01 is at least j1_3_02_02 - j1_3_81_02, less
        /// 1e-05; the two helpers above format each side. Example: 500 - 100 = 400 against 450 - 80
        /// = 370 gives "True".
        /// </summary>
        public string Formula2351(double j1_3_02_01, double j1_3_81_01, double j1_3_02_02, double j1_3_81_02)
        {
            string r = String.Empty;
            r = (j1_3_02_01 - j1_3_81_01 - (j1_3_02_02 - j1_3_81_02) >= -1e-05).ToString();
            return r;
        }

        /// <summary>
        /// Formats j1_3_03_01 - j1_3_82_01 as a plain difference, with no tolerance or comparison
        /// applied.
        /// </summary>
        public string Formula1a5fff477728e4c3780c53ee662213961(double j1_3_03_01, double j1_3_82_01)
        {
            string r = String.Empty;
            r = (j1_3_03_01 - j1_3_82_01).ToString();
            return r;
        }

        #endregion
    }
}
