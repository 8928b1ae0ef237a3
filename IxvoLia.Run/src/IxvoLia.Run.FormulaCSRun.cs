/*
 * Evaluates validation rules over numeric fields and code strings, and returns every result as a
 * string. Methods with short numeric names are rules: they return "True" or "False" when their
 * guards hold and the empty string when the rule does not apply. Methods with long hex-style names
 * return the intermediate value that a nearby rule tests, formatted by double.ToString. No method
 * here reads a field, so calls need no particular order. Each works only on its parameters plus
 * the helpers compare, subs, isletter, max and min. Doubles are compared with a 0.00001 tolerance
 * rather than exact equality. Deriving from MarshalByRefObject lets callers in another application
 * domain use an instance by reference.
 */
using System;
namespace IxvoLia.Run
{
    public partial class FormulaCSRun : System.MarshalByRefObject
    {
        /// <summary>
        /// Returns "True" or "False" only when all of these hold: lsgxdm is in the four-code list,
        /// xxlbdm is "412" or "415", and the two j2_1 values sum to zero. Only sums are tested, so
        /// j2_4 values 3 and -3 still give "True".
        /// </summary>
        public String Formula492(System.String lsgxdm, System.String xxlbdm, System.Double j2_1_09_01, System.Double j2_1_21_01, System.Double j2_4_01_01, System.Double j2_4_13_01)
        {
            // An empty result means the rule does not apply; otherwise bool.ToString() yields
            // "True" or "False".
            System.String _T_ = System.String.Empty;
            System.String _toCompare_492765557 = (System.String)(lsgxdm);
            System.String[] _compareTo_1920860729 = new System.String[]{("11"), ("12"), ("21"), ("22") };
            // The compare helper returns "0" when the code is not in the list, so this branch runs
            // only for the four listed affiliation codes.
            if (compare(_toCompare_492765557, _compareTo_1920860729) != "0")
            {
                // String == is an ordinal, case-sensitive comparison, and a null xxlbdm fails both
                // tests without throwing, leaving the result empty.
                if ((xxlbdm == "412") || (xxlbdm == "415"))
                {
                    // Applies only when both j2_1 counts sum to zero; the rule then requires the
                    // two j2_4 values to sum to zero as well. Any other case returns the empty
                    // string, meaning the rule does not apply.
                    if ((Math.Abs((j2_1_09_01 + j2_1_21_01) - (0)) < 0.00001))
                    {
                        // The tolerance absorbs tiny residues. Example: j2_4 values 0.000004 and
                        // 0.000003 sum to 0.000007, which is under 0.00001, so the rule reports
                        // "True".
                        _T_ = ((Math.Abs((j2_4_01_01 + j2_4_13_01) - (0)) < 0.00001)).ToString();
                    }
                }
            }
            // Stays empty whenever any of the three nested guards fails.
            return _T_;
        }
        /// <summary>
        /// Returns the j2_1 sum that Formula492 and Formula493 test against zero. double.ToString
        /// follows the current culture, so 2.5 may come back as "2,5".
        /// </summary>
        public String Formula1ed79a66ea95143758e65b6b7b47c5b46(System.Double j2_1_09_01, System.Double j2_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j2_1_09_01 + j2_1_21_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the j2_4 sum that Formula492 and Formula493 require to be zero once their guards
        /// pass. Example: 4 and 6 give "10".
        /// </summary>
        public String Formula27f7fbd31b12a4507af512633e306929e(System.Double j2_4_01_01, System.Double j2_4_13_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j2_4_01_01 + j2_4_13_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Differs from Formula492 only in its outer guards. lsgxdm must equal "14" exactly, tested
        /// with == instead of compare, and dqdm must carry one of two four-character prefixes.
        /// </summary>
        public String Formula493(System.String lsgxdm, System.String dqdm, System.String xxlbdm, System.Double j2_1_09_01, System.Double j2_1_21_01, System.Double j2_4_01_01, System.Double j2_4_13_01)
        {
            System.String _T_ = System.String.Empty;
            // A null lsgxdm makes this comparison false, so the result stays empty.
            if (((System.String)lsgxdm == "14"))
            {
                // Takes four characters of the region code through subs starting at position 1, so
                // positions are one-based by the look of this call; only the two listed prefixes
                // qualify.
                if (((System.String)subs((System.String)dqdm, (int)1, (int)4) == "6553") || ((System.String)subs((System.String)dqdm, (int)1, (int)4) == "2327"))
                {
                    // Same xxlbdm filter as Formula492; any other value, including null, returns
                    // the empty string.
                    if ((xxlbdm == "412") || (xxlbdm == "415"))
                    {
                        // Same zero-implies-zero check as Formula492, restricted here to
                        // affiliation "14" and the two region prefixes.
                        if ((Math.Abs((j2_1_09_01 + j2_1_21_01) - (0)) < 0.00001))
                        {
                            // Example: j2_4 values 1 and 0 sum to 1, outside the tolerance, so the
                            // rule reports "False".
                            _T_ = ((Math.Abs((j2_4_01_01 + j2_4_13_01) - (0)) < 0.00001)).ToString();
                        }
                    }
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the sum that gates Formula392. Example: 3 and 4 give "7".
        /// </summary>
        public String Formula1f7520fe486024af88715bb7001077a2c(System.Double j2_2_11_01, System.Double j2_2_24_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j2_2_11_01 + j2_2_24_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the product that Formula392 tests once its sum guard passes. Example: 3 and -4
        /// give "-12".
        /// </summary>
        public String Formula2b1453023fba24d21803b2a4c42d0b364(System.Double j2_2_11_01, System.Double j2_2_24_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j2_2_11_01 * j2_2_24_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the empty string unless j2_2_11_01 plus j2_2_24_01 exceeds 0.00001. Then it
        /// returns "True" when the product also exceeds 0.00001. Example: 2 and 3 give sum 5 and
        /// product 6, so "True".
        /// </summary>
        public String Formula392(System.Double j2_2_11_01, System.Double j2_2_24_01)
        {
            System.String _T_ = System.String.Empty;
            // Applies only when the sum is positive. The product test at the next line then passes
            // only if both values are nonzero with the same sign, so one zero value makes the rule
            // return "False".
            if (((j2_2_11_01 + j2_2_24_01) - (0) > 0.00001))
            {
                // Example: -1 and 4 sum to 3, so the rule applies, but the product -4 is not
                // positive and the result is "False".
                _T_ = (((j2_2_11_01 * j2_2_24_01) - (0) > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns j1_1_01_01 unchanged, the flag that Formula26 requires to be 1.
        /// </summary>
        public String Formula19d657a660a9949fd927c1dc5ab4266c8(System.Double j1_1_01_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_01_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the difference that Formula26 requires to be positive. Example: 12 and 5 give
        /// "7".
        /// </summary>
        public String Formula2e3400faeb7814b6db2ccc5fed52f93d2(System.Double j1_1_37_01, System.Double j1_1_44_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_37_01 - j1_1_44_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Reports on j1_1_37_01 against j1_1_44_01 only when the flag is 1 and lsgxdm is one of
        /// "11", "12", "21" or "22". Example: flag 1, code "21", values 10 and 9 give "True". Flag
        /// 0 gives the empty string.
        /// </summary>
        public String Formula26(System.Double j1_1_01_01, System.String lsgxdm, System.Double j1_1_37_01, System.Double j1_1_44_01)
        {
            System.String _T_ = System.String.Empty;
            // The tolerance comparison against 1 acts as an equality test on a double flag; any
            // other value of j1_1_01_01 leaves the rule inapplicable.
            if ((Math.Abs(j1_1_01_01 - (1)) < 0.00001))
            {
                System.String _toCompare_1993904741 = (System.String)(lsgxdm);
                System.String[] _compareTo_1287441908 = new System.String[]{("11"), ("12"), ("21"), ("22") };
                // Uses the same four-code list as Formula492 and Formula71; any code outside it
                // leaves the result empty.
                if (compare(_toCompare_1993904741, _compareTo_1287441908) != "0")
                {
                    // Requires j1_1_37_01 to exceed j1_1_44_01 strictly; equal values return
                    // "False".
                    _T_ = (((j1_1_37_01 - j1_1_44_01) - (0) > 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the flag tested by Formula58.
        /// </summary>
        public String Formula1041c2c42bb3c458ebd700a97e17facee(System.Double j1_1_01_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_01_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_1_37_01 unchanged. It is the value that Formula58 bounds between 10000000 and
        /// 1000000000.
        /// </summary>
        public String Formula20833f6f4a7ec4e368814af6da1fb17e5(System.Double j1_1_37_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_37_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the same value as the method above, so the two give identical text for any
        /// input.
        /// </summary>
        public String Formula31bffea9bf8bb41f7bdf10caa0198ceb5(System.Double j1_1_37_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_37_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Applies only when the flag is 1 and lsgxdm is "14", "24" or "25". Example: j1_1_37_01 of
        /// 20000000 gives "True", and 5000000 gives "False".
        /// </summary>
        public String Formula58(System.Double j1_1_01_01, System.String lsgxdm, System.Double j1_1_37_01)
        {
            System.String _T_ = System.String.Empty;
            if ((Math.Abs(j1_1_01_01 - (1)) < 0.00001))
            {
                System.String _toCompare_1567260940 = (System.String)(lsgxdm);
                System.String[] _compareTo_497571584 = new System.String[]{("14"), ("24"), ("25") };
                if (compare(_toCompare_1567260940, _compareTo_497571584) != "0")
                {
                    // Both bounds are exclusive within 0.00001, so exactly 10000000 or 1000000000
                    // returns "False".
                    _T_ = ((j1_1_37_01 - 10000000 > 0.00001 && j1_1_37_01 - 1000000000 < -0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the flag that gates Formula65.
        /// </summary>
        public String Formula1493c14cfc4984e26a94db8e9c49f21e0(System.Double j1_1_01_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_01_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_2_01_01, the value that Formula65 compares with 10000000.
        /// </summary>
        public String Formula2f9ea3cf945574d9ebfb78e32ad572438(System.Double j1_2_01_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_01_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Applies when the flag is 1 and xxlbdm is anything but "12". A null xxlbdm also passes,
        /// because != against a literal is true for null. Example: 9999999 gives "False".
        /// </summary>
        public String Formula65(System.Double j1_1_01_01, System.String xxlbdm, System.Double j1_2_01_01)
        {
            System.String _T_ = System.String.Empty;
            if ((Math.Abs(j1_1_01_01 - (1)) < 0.00001) && (xxlbdm != "12"))
            {
                // Inclusive lower bound: a value of exactly 10000000 passes.
                _T_ = ((j1_2_01_01 - 10000000 >= -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the plain sum of the two counts that are weighted 8 and 4 in the per-unit
        /// figures below.
        /// </summary>
        public String Formula16368e69f984e4f18b9233ef43bba191f(System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_02_01 + j1_1_07_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Divides j1_3_01_01 by a weighted count: 8 times j1_1_02_01 plus 4 times j1_1_07_01, over
        /// 12. Formula97 compares this per-unit figure with 500000.
        /// </summary>
        public String Formula25f66434595bc4e0a922988f6aa32dfaf(System.Double j1_3_01_01, System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            // With both counts zero the divisor is zero, so the result is "Infinity" or "NaN"
            // rather than an error. Example: 6 and 3 give (48 + 12) / 12 = 5 as divisor, so
            // 1000000 / 5 = 200000.
            _T_ = ((j1_3_01_01 / (((j1_1_02_01 * (8)) + (j1_1_07_01 * (4))) / (12)))).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the empty string for amounts of 100000000 or less, and when the count sum is
        /// zero. Example of a pass: counts 600 and 0 give a divisor of 400, so 150000000 / 400 =
        /// 375000 and the rule returns "True".
        /// </summary>
        public String Formula97(System.Double j1_1_02_01, System.Double j1_1_07_01, System.Double j1_3_01_01)
        {
            System.String _T_ = System.String.Empty;
            // The sum test keeps the divisor at the next line nonzero only when both counts are
            // non-negative; opposite signs that cancel still pass into Formula97's check. The
            // amount must exceed 100000000 before the per-unit figure is checked at all.
            if (((Math.Abs(j1_1_02_01 + j1_1_07_01 - (0)) > 0.00001) && j1_3_01_01 - 100000000 > 0.00001))
            {
                // Weights the first count by 8 and the second by 4 over 12, then requires the
                // per-unit amount to be strictly below 500000. Example: counts 10 and 6 give (80 +
                // 24) / 12 = 8.67, so an amount of 120000000 yields about 13846154 and the rule
                // returns "False".
                _T_ = ((j1_3_01_01 / (((j1_1_02_01 * (8)) + (j1_1_07_01 * (4))) / (12)) - 500000 < -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Uses dqdm only through isletter at positions 3 and 5. Example: j3_05_01 and j3_06_01
        /// both 10 give "False" here, whereas Formula886 returns "True" for equal values.
        /// </summary>
        public String Formula495(System.String dqdm, System.Double j3_05_01, System.Double j3_06_01)
        {
            System.String _T_ = System.String.Empty;
            // Applies only when neither character 3 nor character 5 of the region code is a
            // letter, judged by isletter returning "0". Formula886 and the 887 to 892 rules cover
            // the opposite case, where at least one of them is a letter.
            if (isletter(dqdm, (int)3) == "0" && isletter(dqdm, (int)5) == "0")
            {
                // In this region group the difference must be strictly positive. The matching rule
                // Formula886 also accepts equality.
                _T_ = ((j3_05_01 - j3_06_01 > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Its guard is the logical negation of Formula495's. Example: 9.999995 against 10 differs
        /// by -0.000005, which is within tolerance, so "True".
        /// </summary>
        public String Formula886(System.String dqdm, System.Double j3_05_01, System.Double j3_06_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) != "0" || isletter(dqdm, (int)5) != "0")
            {
                // A non-strict check: equal values pass within the tolerance.
                _T_ = ((j3_05_01 - j3_06_01 >= -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Shares Formula495's guard. A value such as 0.000005 counts as zero, so 1, -2, 3, 4 and
        /// 0.000005 give "False", while 1, -2, 3, 4 and 5 give "True".
        /// </summary>
        public String Formula496(System.String dqdm, System.Double j3_01_01, System.Double j3_02_01, System.Double j3_03_01, System.Double j3_04_01, System.Double j3_05_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) == "0" && isletter(dqdm, (int)5) == "0")
            {
                // Every one of the five values must be nonzero; negative values also pass here,
                // unlike Formula887, which requires each to be positive.
                _T_ = ((Math.Abs(j3_01_01 - (0)) > 0.00001 && Math.Abs(j3_02_01 - (0)) > 0.00001 && Math.Abs(j3_03_01 - (0)) > 0.00001 && Math.Abs(j3_04_01 - (0)) > 0.00001 && Math.Abs(j3_05_01 - (0)) > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Formulas 509 to 513 share one shape: for the letter-free dqdm group, the first j4 value
        /// must exceed the second by more than 0.00001. Example: 8 and 7 give "True", and 7 and 7
        /// give "False".
        /// </summary>
        public String Formula509(System.String dqdm, System.Double j4_07_01, System.Double j4_09_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) == "0" && isletter(dqdm, (int)5) == "0")
            {
                _T_ = ((j4_07_01 - j4_09_01 > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Compares j4_08_01 with j4_12_01; Formula889 applies the non-strict form to the same
        /// pair.
        /// </summary>
        public String Formula510(System.String dqdm, System.Double j4_08_01, System.Double j4_12_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) == "0" && isletter(dqdm, (int)5) == "0")
            {
                _T_ = ((j4_08_01 - j4_12_01 > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Compares j4_03_01 with j4_04_01; Formula890 is its counterpart for lettered codes.
        /// </summary>
        public String Formula511(System.String dqdm, System.Double j4_03_01, System.Double j4_04_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) == "0" && isletter(dqdm, (int)5) == "0")
            {
                _T_ = ((j4_03_01 - j4_04_01 > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Compares j4_05_01 with j4_06_01; Formula891 is its counterpart for lettered codes.
        /// </summary>
        public String Formula512(System.String dqdm, System.Double j4_05_01, System.Double j4_06_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) == "0" && isletter(dqdm, (int)5) == "0")
            {
                _T_ = ((j4_05_01 - j4_06_01 > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// With Formula509, this makes j4_07_01 the strict upper bound of both j4_08_01 and
        /// j4_09_01 in the letter-free group.
        /// </summary>
        public String Formula513(System.String dqdm, System.Double j4_07_01, System.Double j4_08_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) == "0" && isletter(dqdm, (int)5) == "0")
            {
                _T_ = ((j4_07_01 - j4_08_01 > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Example: values 1, 2, 3, 4 and 0.000005 give "False", because the last is not above
        /// 0.00001.
        /// </summary>
        public String Formula887(System.String dqdm, System.Double j3_01_01, System.Double j3_02_01, System.Double j3_03_01, System.Double j3_04_01, System.Double j3_05_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) != "0" || isletter(dqdm, (int)5) != "0")
            {
                // Each value must be strictly positive; one zero or negative value gives "False".
                _T_ = ((j3_01_01 - 0 > 0.00001 && j3_02_01 - 0 > 0.00001 && j3_03_01 - 0 > 0.00001 && j3_04_01 - 0 > 0.00001 && j3_05_01 - 0 > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Example: equal values 5 and 5 give "True" here but "False" in Formula509.
        /// </summary>
        public String Formula888(System.String dqdm, System.Double j4_07_01, System.Double j4_09_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) != "0" || isletter(dqdm, (int)5) != "0")
            {
                // Formulas 888 to 892 mirror 509 to 513 for codes with a letter, but allow
                // equality where the others demand a strict excess.
                _T_ = ((j4_07_01 - j4_09_01 >= -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Non-strict form of Formula510's comparison for codes where isletter reports a letter at
        /// position 3 or 5.
        /// </summary>
        public String Formula889(System.String dqdm, System.Double j4_08_01, System.Double j4_12_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) != "0" || isletter(dqdm, (int)5) != "0")
            {
                _T_ = ((j4_08_01 - j4_12_01 >= -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Non-strict form of Formula511's comparison.
        /// </summary>
        public String Formula890(System.String dqdm, System.Double j4_03_01, System.Double j4_04_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) != "0" || isletter(dqdm, (int)5) != "0")
            {
                _T_ = ((j4_03_01 - j4_04_01 >= -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Non-strict form of Formula512's comparison.
        /// </summary>
        public String Formula891(System.String dqdm, System.Double j4_05_01, System.Double j4_06_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) != "0" || isletter(dqdm, (int)5) != "0")
            {
                _T_ = ((j4_05_01 - j4_06_01 >= -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Together with Formula888, this lets j4_07_01 equal j4_08_01 and j4_09_01 in the lettered
        /// group.
        /// </summary>
        public String Formula892(System.String dqdm, System.Double j4_07_01, System.Double j4_08_01)
        {
            System.String _T_ = System.String.Empty;
            if (isletter(dqdm, (int)3) != "0" || isletter(dqdm, (int)5) != "0")
            {
                _T_ = ((j4_07_01 - j4_08_01 >= -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the flag that gates Formula2.
        /// </summary>
        public String Formula134516558b6f84e4cb3d907084df898ae(System.Double j1_1_01_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_01_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the sum that Formula2 requires to be positive.
        /// </summary>
        public String Formula2b9680e983c4940e5b6857f29c79bdb02(System.Double j1_1_14_01, System.Double j1_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_14_01 + j1_1_21_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// With the flag equal to 1, reports whether j1_1_14_01 plus j1_1_21_01 exceeds 0.00001;
        /// any other flag gives the empty string. Example: 0 and 0 give "False".
        /// </summary>
        public String Formula2(System.Double j1_1_01_01, System.Double j1_1_14_01, System.Double j1_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            if ((Math.Abs(j1_1_01_01 - (1)) < 0.00001))
            {
                _T_ = (((j1_1_14_01 + j1_1_21_01) - (0) > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the denominator that Formula10 checks before dividing.
        /// </summary>
        public String Formula17451141290514c8d9c3aba7adb81153c(System.Double j1_1_14_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_14_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Divides with no guard, so a zero j1_1_14_01 comes back as "Infinity", "-Infinity" or
        /// "NaN" text rather than an exception.
        /// </summary>
        public String Formula2b46ae0561e534b1f9de8a58cbdc14623(System.Double j1_1_17_01, System.Double j1_1_14_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_17_01 / j1_1_14_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Result is the empty string for any xxlbdm other than "112" or "113", including null, and
        /// whenever the denominator is not positive.
        /// </summary>
        public String Formula10(System.Double j1_1_14_01, System.String xxlbdm, System.Double j1_1_17_01)
        {
            System.String _T_ = System.String.Empty;
            // Guarding with a positive denominator keeps the ratio defined; zero or negative
            // counts make the rule return the empty string.
            if ((j1_1_14_01 - 0 > 0.00001))
            {
                if ((xxlbdm == "112") || (xxlbdm == "113"))
                {
                    // The ratio may be at most 0.2 plus tolerance. Example: 20 of 100 passes, 21
                    // of 100 fails.
                    _T_ = ((j1_1_17_01 / j1_1_14_01 - 0.2 <= 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the denominator that Formula11 requires to be positive.
        /// </summary>
        public String Formula180daeb08c2ed4e399896f2a2ca32e718(System.Double j1_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_21_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Unguarded ratio: a zero j1_1_21_01 gives "Infinity", "-Infinity" or "NaN" text.
        /// </summary>
        public String Formula271a6586fec8743158e09f74a50e5f0ec(System.Double j1_1_24_01, System.Double j1_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_24_01 / j1_1_21_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Applies the same 20 percent cap as Formula10 to j1_1_24_01 over j1_1_21_01. Example: 3
        /// of 10 gives 0.3 and "False".
        /// </summary>
        public String Formula11(System.Double j1_1_21_01, System.String xxlbdm, System.Double j1_1_24_01)
        {
            System.String _T_ = System.String.Empty;
            if ((j1_1_21_01 - 0 > 0.00001))
            {
                if ((xxlbdm == "112") || (xxlbdm == "113"))
                {
                    _T_ = ((j1_1_24_01 / j1_1_21_01 - 0.2 <= 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the count sum that gates Formula16.
        /// </summary>
        public String Formula5334531207da34a9d9aef195da8cfc4e5(System.Double j1_1_14_01, System.Double j1_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_14_01 + j1_1_21_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the sum that Formula16 requires to be positive.
        /// </summary>
        public String Formula343c7e156a2534c91a5a5f6ef790755c1(System.Double j1_1_19_01, System.Double j1_1_26_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_19_01 + j1_1_26_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// The match on "12" is exact, so an xxlbdm of "112" gives the empty string. Example: "12"
        /// with counts 5 and 0 and values 0 and 0 gives "False".
        /// </summary>
        public String Formula16(System.String xxlbdm, System.Double j1_1_14_01, System.Double j1_1_21_01, System.Double j1_1_19_01, System.Double j1_1_26_01)
        {
            System.String _T_ = System.String.Empty;
            // Only school type "12" with a nonzero count sum is checked; the two other values must
            // then sum to a positive number.
            if ((xxlbdm == "12") && (Math.Abs(j1_1_14_01 + j1_1_21_01 - (0)) > 0.00001))
            {
                _T_ = (((j1_1_19_01 + j1_1_26_01) - (0) > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the flag that gates Formula27.
        /// </summary>
        public String Formula1f001e0344df147b2bf6fbf371b7eff62(System.Double j1_1_01_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_01_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the difference that Formula27 requires to be positive.
        /// </summary>
        public String Formula2e3bd613cfe784c91a1816d5c864198f1(System.Double j1_1_37_01, System.Double j1_1_44_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_37_01 - j1_1_44_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Example: flag 1, code "24", values 8 and 8 give "False", because a zero difference is
        /// not above 0.00001.
        /// </summary>
        public String Formula27(System.Double j1_1_01_01, System.String lsgxdm, System.Double j1_1_37_01, System.Double j1_1_44_01)
        {
            System.String _T_ = System.String.Empty;
            if ((Math.Abs(j1_1_01_01 - (1)) < 0.00001))
            {
                System.String _toCompare_1423355226 = (System.String)(lsgxdm);
                System.String[] _compareTo_1520142232 = new System.String[]{("14"), ("24"), ("25") };
                // Same shape as Formula26 but for affiliation codes "14", "24" and "25".
                if (compare(_toCompare_1423355226, _compareTo_1520142232) != "0")
                {
                    _T_ = (((j1_1_37_01 - j1_1_44_01) - (0) > 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns j1_1_45_01, the value whose positivity gates Formula28.
        /// </summary>
        public String Formula1866868412e074fcfb75c2fb29034de66(System.Double j1_1_45_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_45_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the same value as the method above.
        /// </summary>
        public String Formula29156129195224cf19f87d0b368904a41(System.Double j1_1_45_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_45_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_1_38_01, the upper bound used in Formula28.
        /// </summary>
        public String Formula3715a3ff06c7e4828bc26a0b622313e4f(System.Double j1_1_38_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_38_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the empty string when j1_1_45_01 is zero or negative. Example: 3 and 5 give
        /// "True", and 5 and 5 give "False".
        /// </summary>
        public String Formula28(System.Double j1_1_45_01, System.Double j1_1_38_01)
        {
            System.String _T_ = System.String.Empty;
            if ((j1_1_45_01 - 0 > 0.00001))
            {
                // The first value must be strictly below the second once it is positive; equal
                // values fail.
                _T_ = ((j1_1_45_01 - j1_1_38_01 < -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns j1_1_48_01, the value whose positivity gates Formula31.
        /// </summary>
        public String Formula1dd5c55a01726467796f2521ec51775ae(System.Double j1_1_48_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_48_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the same value as the method above.
        /// </summary>
        public String Formula2bd577036243d4903add81e132032ca2a(System.Double j1_1_48_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_48_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_1_43_01, the upper bound in Formula31.
        /// </summary>
        public String Formula347718e75e5b34d28bb9105f8a851f34e(System.Double j1_1_43_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_43_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Same shape as Formula28: a positive j1_1_48_01 must be strictly below j1_1_43_01.
        /// Example: 2 and 2 give "False".
        /// </summary>
        public String Formula31(System.Double j1_1_48_01, System.Double j1_1_43_01)
        {
            System.String _T_ = System.String.Empty;
            if ((j1_1_48_01 - 0 > 0.00001))
            {
                _T_ = ((j1_1_48_01 - j1_1_43_01 < -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the product whose distance from zero gates Formula42.
        /// </summary>
        public String Formula10fc77219165f44fa9eee3578e39cf320(System.Double j1_1_16_01, System.Double j1_1_23_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_16_01 * j1_1_23_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Each of max and min receives a newly built two-element array, and min is called twice,
        /// once for the numerator and once for the divisor.
        /// </summary>
        public String Formula28eecb76fd062436b8ecb5c64daca5cbc(System.Double j1_1_16_01, System.Double j1_1_23_01)
        {
            System.String _T_ = System.String.Empty;
            // Relative gap between the two values, measured against the smaller one. Example: 13
            // and 10 give (13 - 10) / 10 = 0.3. A zero minimum yields "Infinity" or "NaN", and a
            // negative minimum flips the sign.
            _T_ = ((max(new System.Double[]{ j1_1_16_01, j1_1_23_01 }) - min(new System.Double[]{ j1_1_16_01, j1_1_23_01 })) / (min(new System.Double[]{ j1_1_16_01, j1_1_23_01 }))).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the empty string when the product is within 0.00001 of zero. This also covers
        /// small nonzero pairs, since 0.001 and 0.001 multiply to 0.000001 and are skipped.
        /// </summary>
        public String Formula42(System.Double j1_1_16_01, System.Double j1_1_23_01)
        {
            System.String _T_ = System.String.Empty;
            // A nonzero product means neither value is zero, which keeps the division at the next
            // line defined.
            if (Math.Abs((j1_1_16_01 * j1_1_23_01) - (0)) > 0.00001)
            {
                // Passes when the larger value exceeds the smaller by at most 30 percent of the
                // smaller, plus the 0.00001 tolerance; 13 against 10 passes, 14 against 10 fails.
                // Formula43, Formula44, Formula46 and Formula47 apply the same test to other
                // pairs.
                _T_ = ((max(new System.Double[]{ j1_1_16_01, j1_1_23_01 }) - min(new System.Double[]{ j1_1_16_01, j1_1_23_01 })) / (min(new System.Double[]{ j1_1_16_01, j1_1_23_01 })) - 0.3 <= 0.00001).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Product that gates Formula43.
        /// </summary>
        public String Formula105dbf5a12a2e4532a6d050d65ca76aa5(System.Double j1_1_17_01, System.Double j1_1_24_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_17_01 * j1_1_24_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Gap ratio for j1_1_17_01 and j1_1_24_01, unguarded, so a zero minimum gives "Infinity"
        /// or "NaN" text.
        /// </summary>
        public String Formula235238587702d4644ab261f8cd41bc1b4(System.Double j1_1_17_01, System.Double j1_1_24_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((max(new System.Double[]{ j1_1_17_01, j1_1_24_01 }) - min(new System.Double[]{ j1_1_17_01, j1_1_24_01 })) / (min(new System.Double[]{ j1_1_17_01, j1_1_24_01 }))).ToString();
            return _T_;
        }
        /// <summary>
        /// Applies Formula42's 30 percent test to j1_1_17_01 and j1_1_24_01. Example: 20 and 25
        /// give 5 / 20 = 0.25 and "True".
        /// </summary>
        public String Formula43(System.Double j1_1_17_01, System.Double j1_1_24_01)
        {
            System.String _T_ = System.String.Empty;
            if (Math.Abs((j1_1_17_01 * j1_1_24_01) - (0)) > 0.00001)
            {
                _T_ = ((max(new System.Double[]{ j1_1_17_01, j1_1_24_01 }) - min(new System.Double[]{ j1_1_17_01, j1_1_24_01 })) / (min(new System.Double[]{ j1_1_17_01, j1_1_24_01 })) - 0.3 <= 0.00001).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Product that gates Formula44.
        /// </summary>
        public String Formula124f5fad6763a4a1abba8068f8d2c3f41(System.Double j1_1_18_01, System.Double j1_1_25_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_18_01 * j1_1_25_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Gap ratio for j1_1_18_01 and j1_1_25_01, with the same unguarded division as above.
        /// </summary>
        public String Formula26581c0e0e7324ac3b313e0c150707ce1(System.Double j1_1_18_01, System.Double j1_1_25_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((max(new System.Double[]{ j1_1_18_01, j1_1_25_01 }) - min(new System.Double[]{ j1_1_18_01, j1_1_25_01 })) / (min(new System.Double[]{ j1_1_18_01, j1_1_25_01 }))).ToString();
            return _T_;
        }
        /// <summary>
        /// Applies the 30 percent test to j1_1_18_01 and j1_1_25_01. Example: 10 and 15 give 0.5
        /// and "False".
        /// </summary>
        public String Formula44(System.Double j1_1_18_01, System.Double j1_1_25_01)
        {
            System.String _T_ = System.String.Empty;
            if (Math.Abs((j1_1_18_01 * j1_1_25_01) - (0)) > 0.00001)
            {
                _T_ = ((max(new System.Double[]{ j1_1_18_01, j1_1_25_01 }) - min(new System.Double[]{ j1_1_18_01, j1_1_25_01 })) / (min(new System.Double[]{ j1_1_18_01, j1_1_25_01 })) - 0.3 <= 0.00001).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Product that gates Formula46.
        /// </summary>
        public String Formula1d813689a3aac4b7386d71962d4950f42(System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_02_01 * j1_1_07_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Gap ratio for j1_1_02_01 and j1_1_07_01, the counts weighted in Formula97 and Formula83.
        /// </summary>
        public String Formula27036b42c46474eff80a8f9cec6ef3872(System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((max(new System.Double[]{ j1_1_02_01, j1_1_07_01 }) - min(new System.Double[]{ j1_1_02_01, j1_1_07_01 })) / (min(new System.Double[]{ j1_1_02_01, j1_1_07_01 }))).ToString();
            return _T_;
        }
        /// <summary>
        /// Applies the 30 percent test to j1_1_02_01 and j1_1_07_01. Example: 100 and 130 give
        /// exactly 0.3, which passes within tolerance.
        /// </summary>
        public String Formula46(System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            if (Math.Abs((j1_1_02_01 * j1_1_07_01) - (0)) > 0.00001)
            {
                _T_ = ((max(new System.Double[]{ j1_1_02_01, j1_1_07_01 }) - min(new System.Double[]{ j1_1_02_01, j1_1_07_01 })) / (min(new System.Double[]{ j1_1_02_01, j1_1_07_01 })) - 0.3 <= 0.00001).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Product that gates Formula47.
        /// </summary>
        public String Formula1d55511cd5d4d4edd880a517cf01ddd12(System.Double j1_1_03_01, System.Double j1_1_08_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_03_01 * j1_1_08_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Gap ratio for j1_1_03_01 and j1_1_08_01.
        /// </summary>
        public String Formula2914c0cccca12460bb9da4cb938647c7d(System.Double j1_1_03_01, System.Double j1_1_08_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((max(new System.Double[]{ j1_1_03_01, j1_1_08_01 }) - min(new System.Double[]{ j1_1_03_01, j1_1_08_01 })) / (min(new System.Double[]{ j1_1_03_01, j1_1_08_01 }))).ToString();
            return _T_;
        }
        /// <summary>
        /// Applies the 30 percent test to j1_1_03_01 and j1_1_08_01. Example: 40 and 60 give 0.5
        /// and "False".
        /// </summary>
        public String Formula47(System.Double j1_1_03_01, System.Double j1_1_08_01)
        {
            System.String _T_ = System.String.Empty;
            if (Math.Abs((j1_1_03_01 * j1_1_08_01) - (0)) > 0.00001)
            {
                _T_ = ((max(new System.Double[]{ j1_1_03_01, j1_1_08_01 }) - min(new System.Double[]{ j1_1_03_01, j1_1_08_01 })) / (min(new System.Double[]{ j1_1_03_01, j1_1_08_01 })) - 0.3 <= 0.00001).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the four-count sum that Formula66 requires to be positive.
        /// </summary>
        public String Formula1901ca15d15184284a2d3a936c714205a(System.Double j1_1_02_01, System.Double j1_1_07_01, System.Double j1_1_14_01, System.Double j1_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_21_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_2_03_01, the value Formula66 requires to be positive.
        /// </summary>
        public String Formula25d52e8ccc45340e3a09a25d37abceb45(System.Double j1_2_03_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_03_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// The result is the empty string when the four counts sum to zero or less, or when lsgxdm
        /// is "12" or any code outside "11" and "21". Example: code "11" with counts summing to 40
        /// and j1_2_03_01 of 0 gives "False".
        /// </summary>
        public String Formula66(System.Double j1_1_02_01, System.Double j1_1_07_01, System.Double j1_1_14_01, System.Double j1_1_21_01, System.String lsgxdm, System.Double j1_2_03_01)
        {
            System.String _T_ = System.String.Empty;
            if ((j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_21_01 - 0 > 0.00001))
            {
                System.String _toCompare_446520156 = (System.String)(lsgxdm);
                System.String[] _compareTo_389970124 = new System.String[]{("11"), ("21") };
                // For affiliation codes "11" and "21" the value must be positive whenever the four
                // counts sum to a positive number.
                if (compare(_toCompare_446520156, _compareTo_389970124) != "0")
                {
                    _T_ = ((j1_2_03_01 - 0 > 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the four-count sum tested in Formula71.
        /// </summary>
        public String Formula16e6aecc19c094d168d0a6988e1981c41(System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_17_01 + j1_1_18_01 + j1_1_24_01 + j1_1_25_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_2_11_01, the second gate in Formula71.
        /// </summary>
        public String Formula2e3c4bd946fd24df3bbdcf84e3ac0939f(System.Double j1_2_11_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_11_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_2_29_01, the value Formula71 requires to be nonzero.
        /// </summary>
        public String Formula3709b6e6eef194ff3b65d6748103ddb9b(System.Double j1_2_29_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_29_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Example: counts summing to 12, j1_2_11_01 of 3, code "22" and j1_2_29_01 of 0 give
        /// "False"; a j1_2_11_01 of 0 gives the empty string.
        /// </summary>
        public String Formula71(System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01, System.Double j1_2_11_01, System.String lsgxdm, System.Double j1_2_29_01)
        {
            System.String _T_ = System.String.Empty;
            // Both the count sum and j1_2_11_01 must be nonzero before j1_2_29_01 is required to
            // be nonzero.
            if (Math.Abs((j1_1_17_01 + j1_1_18_01 + j1_1_24_01 + j1_1_25_01) - (0)) > 0.00001 && Math.Abs(j1_2_11_01 - (0)) > 0.00001)
            {
                System.String _toCompare_1337396308 = (System.String)(lsgxdm);
                System.String[] _compareTo_2107114906 = new System.String[]{("11"), ("12"), ("21"), ("22") };
                if (compare(_toCompare_1337396308, _compareTo_2107114906) != "0")
                {
                    _T_ = ((Math.Abs(j1_2_29_01 - (0)) > 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the sum that gates Formula72.
        /// </summary>
        public String Formula1cb8d6b2a0910496785b3dfd1ea904d4d(System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_51_01 + j1_1_52_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the product that Formula72 requires to be nonzero.
        /// </summary>
        public String Formula2dc5c0a2c29884c2ea73c4f28b73083ba(System.Double j1_2_11_01, System.Double j1_2_28_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_11_01 * j1_2_28_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Needs a nonzero j1_1_51_01 plus j1_1_52_01, an xxlbdm other than "12", and lsgxdm of
        /// "14", "24" or "25". Example: j1_2_11_01 of 5 with j1_2_28_01 of 0 gives "False".
        /// </summary>
        public String Formula72(System.Double j1_1_51_01, System.Double j1_1_52_01, System.String xxlbdm, System.String lsgxdm, System.Double j1_2_11_01, System.Double j1_2_28_01)
        {
            System.String _T_ = System.String.Empty;
            if ((Math.Abs(j1_1_51_01 + j1_1_52_01 - (0)) > 0.00001 && xxlbdm != "12"))
            {
                System.String _toCompare_233130097 = (System.String)(lsgxdm);
                System.String[] _compareTo_1168088888 = new System.String[]{("14"), ("24"), ("25") };
                if (compare(_toCompare_233130097, _compareTo_1168088888) != "0")
                {
                    // A nonzero product requires both values to be nonzero.
                    _T_ = ((Math.Abs(j1_2_11_01 * j1_2_28_01 - (0)) > 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the four-count sum that gates Formula73.
        /// </summary>
        public String Formula1e1a10c5dd20243b58a5427663d949dbf(System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_17_01 + j1_1_18_01 + j1_1_24_01 + j1_1_25_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the product that Formula73 requires to be nonzero.
        /// </summary>
        public String Formula29bf446b0b7d34640a0749b563640c9bd(System.Double j1_2_11_01, System.Double j1_2_29_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_11_01 * j1_2_29_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Like Formula72 but gated on the four-count sum, with no xxlbdm filter, and testing
        /// j1_2_29_01 in place of j1_2_28_01.
        /// </summary>
        public String Formula73(System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01, System.String lsgxdm, System.Double j1_2_11_01, System.Double j1_2_29_01)
        {
            System.String _T_ = System.String.Empty;
            if (Math.Abs((j1_1_17_01 + j1_1_18_01 + j1_1_24_01 + j1_1_25_01) - (0)) > 0.00001)
            {
                System.String _toCompare_1570841123 = (System.String)(lsgxdm);
                System.String[] _compareTo_1037788322 = new System.String[]{("14"), ("24"), ("25") };
                if (compare(_toCompare_1570841123, _compareTo_1037788322) != "0")
                {
                    _T_ = ((Math.Abs(j1_2_11_01 * j1_2_29_01 - (0)) > 0.00001)).ToString();
                }
            }
            return _T_;
        }
        /// <summary>
        /// Returns the sum that decides which of Formula76 and Formula77 applies.
        /// </summary>
        public String Formula12d282a3c461c4915950b3b6163144e7e(System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_51_01 + j1_1_52_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_2_11_01, the value both rules test.
        /// </summary>
        public String Formula27a522ff71bc147d6a83a4046eee80b95(System.Double j1_2_11_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_11_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Example: sum 0 with j1_2_11_01 of 0.000001 gives "True", because that value is within
        /// tolerance of zero.
        /// </summary>
        public String Formula76(System.Double j1_1_51_01, System.Double j1_1_52_01, System.Double j1_2_11_01)
        {
            System.String _T_ = System.String.Empty;
            // Formula76 and Formula77 pair up: a zero sum requires a zero value, and a nonzero sum
            // requires a nonzero value.
            if (Math.Abs((j1_1_51_01 + j1_1_52_01) - (0)) < 0.00001)
            {
                _T_ = ((Math.Abs(j1_2_11_01 - (0)) < 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the same sum as the helper used by Formula76.
        /// </summary>
        public String Formula1c1e7c8456bca455492463d4c27a10b6a(System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_51_01 + j1_1_52_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns the same value as the helper used by Formula76.
        /// </summary>
        public String Formula2c32a0bad7cd547dab4e54c85d4f709ad(System.Double j1_2_11_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_11_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Example: sum 3 with j1_2_11_01 of 0 gives "False"; sum 0 gives the empty string.
        /// </summary>
        public String Formula77(System.Double j1_1_51_01, System.Double j1_1_52_01, System.Double j1_2_11_01)
        {
            System.String _T_ = System.String.Empty;
            if (Math.Abs((j1_1_51_01 + j1_1_52_01) - (0)) > 0.00001)
            {
                _T_ = ((Math.Abs(j1_2_11_01 - (0)) > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the count sum that gates Formula83.
        /// </summary>
        public String Formula113432d85539a4ea8b8974bf3b2d44d1d(System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_02_01 + j1_1_07_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_2_01_01, the amount that Formula83 checks against 100000000.
        /// </summary>
        public String Formula2735c61ea588e4abf8588962f1aa6dcd4(System.Double j1_2_01_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_2_01_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Per-unit figure that Formula83 compares with 500000.
        /// </summary>
        public String Formula3f00576db46cd449ea4165e91e49b2f14(System.Double j1_2_01_01, System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            // Same weighted divisor as in Formula25f66434595bc4e0a922988f6aa32dfaf, applied to
            // j1_2_01_01; zero counts give "Infinity" or "NaN".
            _T_ = ((j1_2_01_01 / (((j1_1_02_01 * (8)) + (j1_1_07_01 * (4))) / (12)))).ToString();
            return _T_;
        }
        /// <summary>
        /// Example: counts 120 and 60 give a divisor of (960 + 240) / 12 = 100, so 200000000 / 100
        /// = 2000000 and the rule returns "False".
        /// </summary>
        public String Formula83(System.Double j1_1_02_01, System.Double j1_1_07_01, System.Double j1_2_01_01)
        {
            System.String _T_ = System.String.Empty;
            // Only amounts above 100000000 with a nonzero count sum are checked, mirroring
            // Formula97 with j1_2_01_01 in place of j1_3_01_01.
            if (((Math.Abs(j1_1_02_01 + j1_1_07_01 - (0)) > 0.00001) && j1_2_01_01 - 100000000 > 0.00001))
            {
                _T_ = ((j1_2_01_01 / (((j1_1_02_01 * (8)) + (j1_1_07_01 * (4))) / (12)) - 500000 < -0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns the count sum that gates Formula86.
        /// </summary>
        public String Formula1c9e16845bad7495caaeb7fa6e10f66e6(System.Double j1_1_14_01, System.Double j1_1_21_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_14_01 + j1_1_21_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Returns j1_3_32_01, the value Formula86 requires to be positive.
        /// </summary>
        public String Formula2a63dc94de0b044189b72f4952b3e3169(System.Double j1_3_32_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_3_32_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// The sum only needs to be nonzero, but the value must be positive. Counts 4 and -4 cancel
        /// and give the empty string, and counts 4 and 0 with a value of 0 give "False".
        /// </summary>
        public String Formula86(System.Double j1_1_14_01, System.Double j1_1_21_01, System.Double j1_3_32_01)
        {
            System.String _T_ = System.String.Empty;
            if ((Math.Abs(j1_1_14_01 + j1_1_21_01 - (0)) > 0.00001))
            {
                _T_ = ((j1_3_32_01 - (0) > 0.00001)).ToString();
            }
            return _T_;
        }
        /// <summary>
        /// Returns j1_1_02_01 plus j1_1_07_01 as text, the same sum that Formula176-style helpers
        /// above return.
        /// </summary>
        public String Formula1ceb59c9f4a5b453fbb63c465ff1da958(System.Double j1_1_02_01, System.Double j1_1_07_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_1_02_01 + j1_1_07_01)).ToString();
            return _T_;
        }
        /// <summary>
        /// Adds four j1_3 values and returns the total as text. Example: 1, 2, 3 and 4 give "10".
        /// </summary>
        public String Formula23a050e5155ef490ea8e69e26120d27fd(System.Double j1_3_04_01, System.Double j1_3_05_01, System.Double j1_3_06_01, System.Double j1_3_09_01)
        {
            System.String _T_ = System.String.Empty;
            _T_ = ((j1_3_04_01 + j1_3_05_01 + j1_3_06_01 + j1_3_09_01)).ToString();
            return _T_;
        }
    }
}
