/*
 * Evaluates rules over report cells: each public method takes cell values as doubles, and
 * sometimes string report variables, computes one expression and returns the result as a string.
 * Rule methods return the text of bool.ToString, "True" or "False", and guarded rules return an
 * empty string when their precondition fails. Numeric comparisons all use a 1e-5 tolerance: a - b
 * <= 1e-5 means at most, a - b >= -1e-5 means at least, and Math.Abs(...) < 1e-5 means equal.
 * Methods with long letter-and-digit suffixes return the operands that a numbered rule nearby
 * tests. The methods read only their parameters, apart from one compare call and one subs call,
 * and store nothing.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject ///*此处类名不能做修改*/
    {
        /// <summary>
        /// Passes when j1_3_89_all does not exceed j1_3_69_all by more than 1e-5. For example,
        /// 10.000005 against 10 leaves a difference of 5e-6 and gives "True", while 10.1 against 10
        /// leaves 0.1 and gives "False".
        /// </summary>
        public string Formula820(/* 单元格(Cell) ： j1_3_89_all */ double j1_3_89_all,
            /* 单元格(Cell) ： j1_3_69_all */ double j1_3_69_all)
        {
            // The empty start value is overwritten on the next step, so this unguarded rule never
            // returns an empty string. Only the guarded rules further down can leave it empty.
            string reVal = string.Empty;
            // bool.ToString gives "True" or "False" whatever the current culture is, so every
            // unguarded rule in this class returns exactly one of those two strings.
            reVal = (j1_3_89_all - j1_3_69_all <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same at-most rule as Formula820 to the next pair, j1_3_90_all against
        /// j1_3_70_all. In this j1_3 series the bounded cell index is always twenty above its bound
        /// (89/69, 90/70, 91/71 and so on).
        /// </summary>
        public string Formula821(/* 单元格(Cell) ： j1_3_90_all */ double j1_3_90_all,
            /* 单元格(Cell) ： j1_3_70_all */ double j1_3_70_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3_90_all - j1_3_70_all <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same at-most rule to cell 91 against cell 71. Equal inputs pass, because a
        /// difference of 0 satisfies &lt;= 1e-5.
        /// </summary>
        public string Formula822(/* 单元格(Cell) ： j1_3_91_all */ double j1_3_91_all,
            /* 单元格(Cell) ： j1_3_71_all */ double j1_3_71_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3_91_all - j1_3_71_all <=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same at-most rule to cell 92 against cell 72. A negative difference, where
        /// 92 is smaller, always passes.
        /// </summary>
        public string Formula823(/* 单元格(Cell) ： j1_3_92_all */ double j1_3_92_all,
            /* 单元格(Cell) ： j1_3_72_all */ double j1_3_72_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3_92_all - j1_3_72_all <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same at-most rule to cell 93 against cell 73. Formula882 also compares
        /// j1_3_93_all, against j1_3_94_all.
        /// </summary>
        public string Formula824(/* 单元格(Cell) ： j1_3_93_all */ double j1_3_93_all,
            /* 单元格(Cell) ： j1_3_73_all */ double j1_3_73_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3_93_all - j1_3_73_all <= 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same at-most rule to cell 94 against cell 74. Together with Formula824 and
        /// Formula882, this bounds both 93 and 94 from above and keeps 94 no larger than 93.
        /// </summary>
        public string Formula825(/* 单元格(Cell) ： j1_3_94_all */ double j1_3_94_all,
            /* 单元格(Cell) ： j1_3_74_all */ double j1_3_74_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3_94_all - j1_3_74_all <=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Reverses the direction of the test: it passes when j1_3_93_all is at least j1_3_94_all.
        /// j1_3_94_all may be larger by up to 1e-5 and the rule still passes, so equal inputs give
        /// "True".
        /// </summary>
        public string Formula882(/* 单元格(Cell) ： j1_3_93_all */ double j1_3_93_all,
            /* 单元格(Cell) ： j1_3_94_all */ double j1_3_94_all)
        {
            string reVal = string.Empty;
            // Comparing against -1e-5 rather than 0 stops tiny rounding shortfalls from failing
            // the rule. For example, 0.3 against 0.1 + 0.2 leaves about -5.5e-17, which gives
            // "True" here but would give "False" with >= 0.
            reVal = (j1_3_93_all - j1_3_94_all >=-1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the at-least rule to j1_3f2 cells 90 and 91. Formula833 and Formula834 also
        /// bound these two cells from above, by cells 73 and 74.
        /// </summary>
        public string Formula883(/* 单元格(Cell) ： j1_3f2_90_all */ double j1_3f2_90_all,
            /* 单元格(Cell) ： j1_3f2_91_all */ double j1_3f2_91_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_90_all - j1_3f2_91_all >=-1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Starts the j1_3f2 at-most series, where cells 83 to 91 are each bounded by the cell
        /// seventeen below them, 66 to 74. Here 83 must not exceed 66 by more than 1e-5.
        /// </summary>
        public string Formula826(/* 单元格(Cell) ： j1_3f2_83_all */ double j1_3f2_83_all,
            /* 单元格(Cell) ： j1_3f2_66_all */ double j1_3f2_66_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_83_all - j1_3f2_66_all <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 84 against 67. Both cells also appear as terms in the sums
        /// of Formula2151 and Formula2121.
        /// </summary>
        public string Formula827(/* 单元格(Cell) ： j1_3f2_84_all */ double j1_3f2_84_all,
            /* 单元格(Cell) ： j1_3f2_67_all */ double j1_3f2_67_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_84_all - j1_3f2_67_all <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 85 against 68, with a tolerance of 1e-5 in absolute units.
        /// </summary>
        public string Formula828(/* 单元格(Cell) ： j1_3f2_85_all */ double j1_3f2_85_all,
            /* 单元格(Cell) ： j1_3f2_68_all */ double j1_3f2_68_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_85_all - j1_3f2_68_all <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 86 against 69.
        /// </summary>
        public string Formula829(/* 单元格(Cell) ： j1_3f2_86_all */ double j1_3f2_86_all,
            /* 单元格(Cell) ： j1_3f2_69_all */ double j1_3f2_69_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_86_all - j1_3f2_69_all <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 87 against 70.
        /// </summary>
        public string Formula830(/* 单元格(Cell) ： j1_3f2_87_all */ double j1_3f2_87_all,
            /* 单元格(Cell) ： j1_3f2_70_all */ double j1_3f2_70_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_87_all - j1_3f2_70_all  <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 88 against 71.
        /// </summary>
        public string Formula831(/* 单元格(Cell) ： j1_3f2_88_all */ double j1_3f2_88_all,
            /* 单元格(Cell) ： j1_3f2_71_all */ double j1_3f2_71_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_88_all - j1_3f2_71_all  <=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 89 against 72.
        /// </summary>
        public string Formula832(/* 单元格(Cell) ： j1_3f2_89_all */ double j1_3f2_89_all,
            /* 单元格(Cell) ： j1_3f2_72_all */ double j1_3f2_72_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_89_all - j1_3f2_72_all  <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 90 against 73. Cell 73 is the last term summed into
        /// j1_3f2_65_all by Formula2121.
        /// </summary>
        public string Formula833(/* 单元格(Cell) ： j1_3f2_90_all */ double j1_3f2_90_all,
            /* 单元格(Cell) ： j1_3f2_73_all */ double j1_3f2_73_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_90_all - j1_3f2_73_all  <=1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 91 against 74. Neither of these cells takes part in the
        /// sums of Formula2121 or Formula2151.
        /// </summary>
        public string Formula834(/* 单元格(Cell) ： j1_3f2_91_all */ double j1_3f2_91_all,
            /* 单元格(Cell) ： j1_3f2_74_all */ double j1_3f2_74_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_91_all - j1_3f2_74_all  <=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Equality rule: j1_3f2_01_all must equal j1_3f2_02_all plus j1_3f2_76_all to within 1e-5
        /// either way. For example, 100, 60 and 40 leave a gap of 0 and give "True", while 100, 60
        /// and 39.9 leave 0.1 and give "False".
        /// </summary>
        public string Formula2011(/* 单元格(Cell) ： j1_3f2_01_all */ double j1_3f2_01_all,
            /* 单元格(Cell) ： j1_3f2_02_all */ double j1_3f2_02_all,
            /* 单元格(Cell) ： j1_3f2_76_all */ double j1_3f2_76_all)
        {
            string reVal = string.Empty;
            // Math.Abs makes the rule symmetric, so a sum that is too large fails just as a sum
            // that is too small does. The strict < means a gap of exactly 1e-5 fails, whereas the
            // one-sided rules accept it.
            reVal = (Math.Abs(j1_3f2_01_all - (j1_3f2_02_all + j1_3f2_76_all)) < 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// j1_3f2_12_all must equal the sum of fifteen cells, 13 to 20 and 25 to 31. Cells 21 to 24
        /// are not among the parameters. Formula2181 separately bounds cell 80 by this total.
        /// </summary>
        public string Formula2051(/* 单元格(Cell) ： j1_3f2_12_all */ double j1_3f2_12_all,
            /* 单元格(Cell) ： j1_3f2_13_all */ double j1_3f2_13_all,
            /* 单元格(Cell) ： j1_3f2_14_all */ double j1_3f2_14_all,
            /* 单元格(Cell) ： j1_3f2_15_all */ double j1_3f2_15_all,
            /* 单元格(Cell) ： j1_3f2_16_all */ double j1_3f2_16_all,
            /* 单元格(Cell) ： j1_3f2_17_all */ double j1_3f2_17_all,
            /* 单元格(Cell) ： j1_3f2_18_all */ double j1_3f2_18_all,
            /* 单元格(Cell) ： j1_3f2_19_all */ double j1_3f2_19_all,
            /* 单元格(Cell) ： j1_3f2_20_all */ double j1_3f2_20_all,
            /* 单元格(Cell) ： j1_3f2_25_all */ double j1_3f2_25_all,
            /* 单元格(Cell) ： j1_3f2_26_all */ double j1_3f2_26_all,
            /* 单元格(Cell) ： j1_3f2_27_all */ double j1_3f2_27_all,
            /* 单元格(Cell) ： j1_3f2_28_all */ double j1_3f2_28_all,
            /* 单元格(Cell) ： j1_3f2_29_all */ double j1_3f2_29_all,
            /* 单元格(Cell) ： j1_3f2_30_all */ double j1_3f2_30_all,
            /* 单元格(Cell) ： j1_3f2_31_all */ double j1_3f2_31_all)
        {
            string reVal = string.Empty;
            // The fifteen additions run left to right in double precision. The tolerance is
            // absolute, not relative, so it does not scale with the size of the totals being
            // compared.
            reVal = (Math.Abs(j1_3f2_12_all - (j1_3f2_13_all + j1_3f2_14_all + j1_3f2_15_all +
                j1_3f2_16_all + j1_3f2_17_all + j1_3f2_18_all + j1_3f2_19_all + j1_3f2_20_all +
                j1_3f2_25_all + j1_3f2_26_all + j1_3f2_27_all + j1_3f2_28_all + j1_3f2_29_all +
                j1_3f2_30_all + j1_3f2_31_all)) < 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// j1_3f2_32_all must equal the sum of twenty-six cells: 33 to 43, 46 to 49 and 51 to 61.
        /// Cells 44, 45 and 50 are left out of this sum. Formula2091 and Formula2101 relate them to
        /// cells 43 and 49 instead.
        /// </summary>
        public string Formula2081(/* 单元格(Cell) ： j1_3f2_32_all */ double j1_3f2_32_all,
                                  /* 单元格(Cell) ： j1_3f2_33_all */ double j1_3f2_33_all,
                                  /* 单元格(Cell) ： j1_3f2_34_all */ double j1_3f2_34_all,
                                  /* 单元格(Cell) ： j1_3f2_35_all */ double j1_3f2_35_all,
                                  /* 单元格(Cell) ： j1_3f2_36_all */ double j1_3f2_36_all,
                                  /* 单元格(Cell) ： j1_3f2_37_all */ double j1_3f2_37_all,
                                  /* 单元格(Cell) ： j1_3f2_38_all */ double j1_3f2_38_all,
                                  /* 单元格(Cell) ： j1_3f2_39_all */ double j1_3f2_39_all,
                                  /* 单元格(Cell) ： j1_3f2_40_all */ double j1_3f2_40_all,
                                  /* 单元格(Cell) ： j1_3f2_41_all */ double j1_3f2_41_all,
                                  /* 单元格(Cell) ： j1_3f2_42_all */ double j1_3f2_42_all,
                                  /* 单元格(Cell) ： j1_3f2_43_all */ double j1_3f2_43_all,
                                  /* 单元格(Cell) ： j1_3f2_46_all */ double j1_3f2_46_all,
                                  /* 单元格(Cell) ： j1_3f2_47_all */ double j1_3f2_47_all,
                                  /* 单元格(Cell) ： j1_3f2_48_all */ double j1_3f2_48_all,
                                  /* 单元格(Cell) ： j1_3f2_49_all */ double j1_3f2_49_all,
                                  /* 单元格(Cell) ： j1_3f2_51_all */ double j1_3f2_51_all,
                                  /* 单元格(Cell) ： j1_3f2_52_all */ double j1_3f2_52_all,
                                  /* 单元格(Cell) ： j1_3f2_53_all */ double j1_3f2_53_all,
                                  /* 单元格(Cell) ： j1_3f2_54_all */ double j1_3f2_54_all,
                                  /* 单元格(Cell) ： j1_3f2_55_all */ double j1_3f2_55_all,
                                  /* 单元格(Cell) ： j1_3f2_56_all */ double j1_3f2_56_all,
                                  /* 单元格(Cell) ： j1_3f2_57_all */ double j1_3f2_57_all,
                                  /* 单元格(Cell) ： j1_3f2_58_all */ double j1_3f2_58_all,
                                  /* 单元格(Cell) ： j1_3f2_59_all */ double j1_3f2_59_all,
                                  /* 单元格(Cell) ： j1_3f2_60_all */ double j1_3f2_60_all,
                                  /* 单元格(Cell) ： j1_3f2_61_all */ double j1_3f2_61_all)
        {
            string reVal = string.Empty;
            // Cell 43 and cell 61 are counted here as single terms, while Formula2091 and
            // Formula2111 check that their listed parts do not exceed them.
            reVal = (Math.Abs(j1_3f2_32_all - (j1_3f2_33_all + j1_3f2_34_all + j1_3f2_35_all +
                j1_3f2_36_all + j1_3f2_37_all + j1_3f2_38_all + j1_3f2_39_all + j1_3f2_40_all +
                j1_3f2_41_all + j1_3f2_42_all + j1_3f2_43_all + j1_3f2_46_all + j1_3f2_47_all +
                j1_3f2_48_all + j1_3f2_49_all + j1_3f2_51_all + j1_3f2_52_all + j1_3f2_53_all +
                j1_3f2_54_all + j1_3f2_55_all + j1_3f2_56_all + j1_3f2_57_all + j1_3f2_58_all +
                j1_3f2_59_all + j1_3f2_60_all + j1_3f2_61_all)) < 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 44 plus cell 45 does not exceed cell 43 by more than 1e-5. For example,
        /// 3 + 4 against 7 gives "True", and against 6.5 leaves 0.5 and gives "False".
        /// </summary>
        public string Formula2091(/* 单元格(Cell) ： j1_3f2_44_all */ double j1_3f2_44_all,
            /* 单元格(Cell) ： j1_3f2_45_all */ double j1_3f2_45_all,
            /* 单元格(Cell) ： j1_3f2_43_all */ double j1_3f2_43_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_44_all + j1_3f2_45_all - j1_3f2_43_all <=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 50 is at most cell 49 within tolerance. Cell 49 is a term of the
        /// Formula2081 sum, but cell 50 is not.
        /// </summary>
        public string Formula2101(/* 单元格(Cell) ： j1_3f2_50_all */ double j1_3f2_50_all,
            /* 单元格(Cell) ： j1_3f2_49_all */ double j1_3f2_49_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_50_all - j1_3f2_49_all <=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cells 62, 63 and 64 together do not exceed cell 61. Cell 61 is the last term
        /// of the Formula2081 sum. For example, 1 + 2 + 3 against 6 gives "True".
        /// </summary>
        public string Formula2111(/* 单元格(Cell) ： j1_3f2_62_all */ double j1_3f2_62_all,
            /* 单元格(Cell) ： j1_3f2_63_all */ double j1_3f2_63_all,
            /* 单元格(Cell) ： j1_3f2_64_all */ double j1_3f2_64_all,
            /* 单元格(Cell) ： j1_3f2_61_all */ double j1_3f2_61_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_62_all + j1_3f2_63_all + j1_3f2_64_all - j1_3f2_61_all <=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// j1_3f2_65_all must equal the sum of cells 66 to 73. These are the same eight cells that
        /// bound 83 to 90 in Formula826 to Formula833.
        /// </summary>
        public string Formula2121(/* 单元格(Cell) ： j1_3f2_65_all */ double j1_3f2_65_all,
            /* 单元格(Cell) ： j1_3f2_66_all */ double j1_3f2_66_all,
            /* 单元格(Cell) ： j1_3f2_67_all */ double j1_3f2_67_all,
            /* 单元格(Cell) ： j1_3f2_68_all */ double j1_3f2_68_all,
            /* 单元格(Cell) ： j1_3f2_69_all */ double j1_3f2_69_all,
            /* 单元格(Cell) ： j1_3f2_70_all */ double j1_3f2_70_all,
            /* 单元格(Cell) ： j1_3f2_71_all */ double j1_3f2_71_all,
            /* 单元格(Cell) ： j1_3f2_72_all */ double j1_3f2_72_all,
            /* 单元格(Cell) ： j1_3f2_73_all */ double j1_3f2_73_all)
        {
            string reVal = string.Empty;
            reVal = (Math.Abs(j1_3f2_65_all - (j1_3f2_66_all + j1_3f2_67_all + j1_3f2_68_all +
                j1_3f2_69_all + j1_3f2_70_all + j1_3f2_71_all + j1_3f2_72_all + j1_3f2_73_all)) < 1e-5).ToString();
            return reVal;
        }

        /// <summary>
        /// j1_3f2_82_all must equal the sum of cells 83 to 90. Combined with the per-cell bounds in
        /// Formula826 to Formula833, a passing set of inputs keeps this total near or below the one
        /// checked in Formula2121, and Formula2201 compares the two totals directly.
        /// </summary>
        public string Formula2151(/* 单元格(Cell) ： j1_3f2_82_all */ double j1_3f2_82_all,
            /* 单元格(Cell) ： j1_3f2_83_all */ double j1_3f2_83_all,
            /* 单元格(Cell) ： j1_3f2_84_all */ double j1_3f2_84_all,
            /* 单元格(Cell) ： j1_3f2_85_all */ double j1_3f2_85_all,
            /* 单元格(Cell) ： j1_3f2_86_all */ double j1_3f2_86_all,
            /* 单元格(Cell) ： j1_3f2_87_all */ double j1_3f2_87_all,
            /* 单元格(Cell) ： j1_3f2_88_all */ double j1_3f2_88_all,
            /* 单元格(Cell) ： j1_3f2_89_all */ double j1_3f2_89_all,
            /* 单元格(Cell) ： j1_3f2_90_all */ double j1_3f2_90_all)
        {
            string reVal = string.Empty;
            reVal = (Math.Abs(j1_3f2_82_all - (j1_3f2_83_all + j1_3f2_84_all + j1_3f2_85_all +
                j1_3f2_86_all + j1_3f2_87_all + j1_3f2_88_all + j1_3f2_89_all + j1_3f2_90_all)) < 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 78 is at most cell 02, which Formula2011 also uses as one of the parts
        /// of cell 01.
        /// </summary>
        public string Formula2161(/* 单元格(Cell) ： j1_3f2_78_all */ double j1_3f2_78_all,
            /* 单元格(Cell) ： j1_3f2_02_all */ double j1_3f2_02_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_78_all - j1_3f2_02_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 79 is at most cell 03 within tolerance.
        /// </summary>
        public string Formula2171(/* 单元格(Cell) ： j1_3f2_79_all */ double j1_3f2_79_all,
            /* 单元格(Cell) ： j1_3f2_03_all */ double j1_3f2_03_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_79_all - j1_3f2_03_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 80 is at most cell 12, the total that Formula2051 checks.
        /// </summary>
        public string Formula2181(/* 单元格(Cell) ： j1_3f2_80_all */ double j1_3f2_80_all,
            /* 单元格(Cell) ： j1_3f2_12_all */ double j1_3f2_12_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_80_all - j1_3f2_12_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 81 is at most cell 32, the total that Formula2081 checks.
        /// </summary>
        public string Formula2191(/* 单元格(Cell) ： j1_3f2_81_all */ double j1_3f2_81_all,
            /* 单元格(Cell) ： j1_3f2_32_all */ double j1_3f2_32_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_81_all - j1_3f2_32_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 82, the total from Formula2151, is at most cell 65, the total from
        /// Formula2121.
        /// </summary>
        public string Formula2201(/* 单元格(Cell) ： j1_3f2_82_all */ double j1_3f2_82_all,
            /* 单元格(Cell) ： j1_3f2_65_all */ double j1_3f2_65_all)
        {
            string reVal = string.Empty;
            reVal = (j1_3f2_82_all - j1_3f2_65_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j1_1_52_01 as text; this is the denominator that Formula308 divides by.
        /// double.ToString follows the current culture, so 1234.5 can come out as "1234,5" under a
        /// culture that uses a decimal comma.
        /// </summary>
        public string Formula4b02bef0b311741ae8d7090ef48c0d4e2(/* 单元格(Cell) ： j1_1_52_01 */ double j1_1_52_01)
        {
            string reVal = string.Empty;
            reVal = j1_1_52_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns the ratio (j1_1_28_01 + j1_1_32_01) / j1_1_52_01 that Formula308 range-checks. A
        /// zero denominator does not throw in double arithmetic: it gives infinity, or NaN when the
        /// numerator is also zero, and that is written with the culture's symbol.
        /// </summary>
        public string Formula758a0713c7d54ee9b3de8eed1cb00d16d7eae7eff949481794f6a38ba13e829c(/* 单元格(Cell) ： j1_1_28_01 */ double j1_1_28_01,
            /* 单元格(Cell) ： j1_1_32_01 */ double j1_1_32_01,
            /* 单元格(Cell) ： j1_1_52_01 */ double j1_1_52_01)
        {
            string reVal = string.Empty;
            reVal = ((j1_1_28_01 + j1_1_32_01) / j1_1_52_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Computes exactly the same ratio as the method above, with no guard on the denominator.
        /// </summary>
        public string Formulabd827c486f954350bc523663adc4c936423182ef17e64cb79e4bb32d631a817c(/* 单元格(Cell) ： j1_1_28_01 */ double j1_1_28_01,
            /* 单元格(Cell) ： j1_1_32_01 */ double j1_1_32_01,
            /* 单元格(Cell) ： j1_1_52_01 */ double j1_1_52_01)
        {
            string reVal = string.Empty;
            reVal = ((j1_1_28_01 + j1_1_32_01) / j1_1_52_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Ratio rule with a guard: when j1_1_52_01 is nonzero and xxlbdm is not "12", (j1_1_28_01
        /// + j1_1_32_01) / j1_1_52_01 must lie between 5 and 100. Otherwise the method returns an
        /// empty string.
        /// </summary>
        public string Formula308(/* 单元格(Cell) ： j1_1_52_01 */ double j1_1_52_01,
            /* 报表变量(ReportVariable) ： 学校类别代码 */ string xxlbdm,
            /* 单元格(Cell) ： j1_1_28_01 */ double j1_1_28_01,
            /* 单元格(Cell) ： j1_1_32_01 */ double j1_1_32_01)
        {
            string reVal = string.Empty;
            // The Math.Abs test lets a negative denominator through, unlike the > 1e-5 guards used
            // elsewhere. A null xxlbdm also passes, because null != "12" is true. The && only
            // evaluates the string test once the denominator is known to be nonzero.
            if (Math.Abs(j1_1_52_01 - 0) > 1e-5 && xxlbdm != "12")
            {
                // Both bounds are inclusive within tolerance. For example, (300 + 100) / 20 = 20
                // lies inside 5..100 and gives "True". (40 + 50) / 20 = 4.5 falls 0.5 short of 5
                // and gives "False". The ratio is computed twice, once for each bound.
                reVal = ((j1_1_28_01 + j1_1_32_01) / j1_1_52_01 - 5 >= -1e-5 && (j1_1_28_01 + j1_1_32_01) / j1_1_52_01 - 100 <=1e-5).ToString();
            }
            // When the guard fails, reVal is still string.Empty, so the caller receives "" rather
            // than "True" or "False".
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_38_01 as text, the left side of the Formula288 rule.
        /// </summary>
        public string Formula25eab5447a59449f4878beb23b8c478cb(/* 单元格(Cell) ： j2_1_38_01 */ double j2_1_38_01)
        {
            string reVal = string.Empty;
            reVal = j2_1_38_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_32_01 + j2_1_36_01 as text, the bound in Formula288. The same sum is also
        /// the numerator in Formula306 and the denominator in Formula321.
        /// </summary>
        public string Formulaf5def9399c2e481eb12d140d25dd8b34f2701f43b1c142b68fde4004998b05a9(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_32_01 + j2_1_36_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when j2_1_38_01 does not exceed the sum of cells 32 and 36. For example, 50
        /// against 30 + 20 gives "True", and 50.5 against the same sum gives "False".
        /// </summary>
        public string Formula288(/* 单元格(Cell) ： j2_1_38_01 */ double j2_1_38_01,
            /* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_38_01 - (j2_1_32_01 + j2_1_36_01) <= 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_32_01 as text, the minuend of Formula287.
        /// </summary>
        public string Formula106c8b926ff644941a0620b387478ec3b(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01)
        {
            string reVal = string.Empty;
            reVal = j2_1_32_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns the sum of cells 33, 34 and 35 as text, the amount that Formula287 subtracts.
        /// </summary>
        public string Formula26a7c973611a8450baad3c1504f790365(/* 单元格(Cell) ： j2_1_33_01 */ double j2_1_33_01,
            /* 单元格(Cell) ： j2_1_34_01 */ double j2_1_34_01,
            /* 单元格(Cell) ： j2_1_35_01 */ double j2_1_35_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_33_01 + j2_1_34_01 + j2_1_35_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// At-least rule: cell 32 must be no smaller than cells 33 + 34 + 35, with a shortfall of
        /// up to 1e-5 allowed. For example, 10 against 4 + 3 + 3 gives "True", and 9 against the
        /// same parts gives "False".
        /// </summary>
        public string Formula287(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_33_01 */ double j2_1_33_01,
            /* 单元格(Cell) ： j2_1_34_01 */ double j2_1_34_01,
            /* 单元格(Cell) ： j2_1_35_01 */ double j2_1_35_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_32_01 - (j2_1_33_01 + j2_1_34_01 + j2_1_35_01) >=-1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_20_01 as text, the denominator of Formula306.
        /// </summary>
        public string Formula29d69b6b3373849cb961cf87a165f802f(/* 单元格(Cell) ： j2_1_20_01 */ double j2_1_20_01)
        {
            string reVal = string.Empty;
            reVal = j2_1_20_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns (j2_1_32_01 + j2_1_36_01) / j2_1_20_01. A zero denominator yields infinity or
        /// NaN text instead of throwing.
        /// </summary>
        public string Formula4f7fffc2d4f54ac6b3ac7b1ea5b2d578018d85b3f9e84e088bf902afca340d68(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01,
            /* 单元格(Cell) ： j2_1_20_01 */ double j2_1_20_01)
        {
            string reVal = string.Empty;
            reVal = ((j2_1_32_01 + j2_1_36_01) / j2_1_20_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Computes exactly the same ratio as the method above.
        /// </summary>
        public string Formula06f97d8187114294874bf4b469a7307831540bcd43144169860e3d979a342f35(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01,
            /* 单元格(Cell) ： j2_1_20_01 */ double j2_1_20_01)
        {
            string reVal = string.Empty;
            reVal = ((j2_1_32_01 + j2_1_36_01) / j2_1_20_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Ratio rule for j2_1: when xxlbdm is neither "91" nor "92" and j2_1_20_01 is positive,
        /// (j2_1_32_01 + j2_1_36_01) / j2_1_20_01 must lie between 2 and 50.
        /// </summary>
        public string Formula306(/* 报表变量(ReportVariable) ： 学校类别代码 */ string xxlbdm,
            /* 单元格(Cell) ： j2_1_20_01 */ double j2_1_20_01,
            /* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01)
        {
            string reVal = string.Empty;
            // Unlike Formula308, this guard requires a strictly positive denominator, so both zero
            // and negative values of j2_1_20_01 skip the rule. A null xxlbdm passes both
            // inequality tests.
            if (xxlbdm != "91" && xxlbdm != "92" && j2_1_20_01 - 0 > 1e-5)
            {
                // For example, (30 + 10) / 20 = 2 meets the lower bound exactly and gives "True".
                // (900 + 100) / 10 = 100 exceeds 50 and gives "False".
                reVal = ((j2_1_32_01 + j2_1_36_01) / j2_1_20_01 - 2 >=-1e-5 && (j2_1_32_01 + j2_1_36_01) / j2_1_20_01 - 50 <=1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_32_01 as text, the denominator of Formula312.
        /// </summary>
        public string Formula18381368522704734ab492c0b9d977415(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01)
        {
            string reVal = string.Empty;
            reVal = j2_1_32_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_42_01 / j2_1_32_01 with no guard, so a zero denominator produces infinity
        /// or NaN text.
        /// </summary>
        public string Formula2bcb22479e53242eb92b2ad714f6a0d9e(/* 单元格(Cell) ： j2_1_42_01 */ double j2_1_42_01,
            /* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_42_01 / j2_1_32_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Computes exactly the same quotient as the method above.
        /// </summary>
        public string Formula69bc3c19f5944eec9644ac7618ed8fd5ef01328ae1184031b8ba87452794410c(/* 单元格(Cell) ： j2_1_42_01 */ double j2_1_42_01,
            /* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_42_01 / j2_1_32_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// When j2_1_32_01 is positive, requires j2_1_42_01 / j2_1_32_01 to lie between 150 and
        /// 5000 inclusive within tolerance. Otherwise the method returns an empty string.
        /// </summary>
        public string Formula312(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_42_01 */ double j2_1_42_01)
        {
            string reVal = string.Empty;
            if (j2_1_32_01 - 0 > 1e-5)
            {
                // For example, 30000 / 100 = 300 gives "True". 100 / 1 = 100 is below 150 and
                // gives "False", and 600000 / 100 = 6000 is above 5000 and gives "False".
                reVal = (j2_1_42_01 / j2_1_32_01 - 150 >=-1e-5 && j2_1_42_01 / j2_1_32_01 - 5000 <=1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_32_01 + j2_1_36_01 as text, the denominator of the percentage in
        /// Formula321.
        /// </summary>
        public string Formula18fd4aafe522c47ebbfc99b5ffb10e1ac(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_32_01 + j2_1_36_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// The multiplication by 100 runs before the division because the operators evaluate left
        /// to right. For example, 40 * 100 / (60 + 40) = 40.
        /// </summary>
        public string Formula635e8bd056bd41c185fbbff5c2f6bb31874e7289629e4847a023e5e873fa3d7b(/* 单元格(Cell) ： j2_1_39_01 */ double j2_1_39_01,
            /* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
            /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_39_01 * 100 / (j2_1_32_01 + j2_1_36_01)).ToString(); 
            return reVal;
        }

        /// <summary>
        /// When cells 32 and 36 sum to more than 1e-5, the percentage j2_1_39_01 * 100 / (sum) must
        /// be below 50. Otherwise the method returns an empty string.
        /// </summary>
        public string Formula321(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
                                 /* 单元格(Cell) ： j2_1_36_01 */ double j2_1_36_01,
                                 /* 单元格(Cell) ： j2_1_39_01 */ double j2_1_39_01)
        {
            string reVal = string.Empty;
            if (j2_1_32_01 + j2_1_36_01 - 0 > 1e-5)
            {
                // The strict < -1e-5 excludes 50 itself. A percentage of exactly 50 leaves 0 and
                // gives "False", while 49.9 leaves -0.1 and gives "True".
                reVal = (j2_1_39_01 * 100 / (j2_1_32_01 + j2_1_36_01) - 50 <-1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns the sum of six cells spaced four apart (09, 13, 17, 21, 25, 29), the quantity
        /// that Formula330 requires to be zero.
        /// </summary>
        public string Formula161cb98eaa49541349277ee3c7313a684(/* 单元格(Cell) ： j2_1_09_01 */ double j2_1_09_01,
            /* 单元格(Cell) ： j2_1_13_01 */ double j2_1_13_01,
            /* 单元格(Cell) ： j2_1_17_01 */ double j2_1_17_01,
            /* 单元格(Cell) ： j2_1_21_01 */ double j2_1_21_01,
            /* 单元格(Cell) ： j2_1_25_01 */ double j2_1_25_01,
            /* 单元格(Cell) ： j2_1_29_01 */ double j2_1_29_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_09_01 + j2_1_13_01 + j2_1_17_01 + j2_1_21_01 + j2_1_25_01 +
                j2_1_29_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Only for xxlbdm "414": the six cells from the method above must sum to zero within 1e-5.
        /// </summary>
        public string Formula330(/* 报表变量(ReportVariable) ： 学校类别代码 */ string xxlbdm,
                                 /* 单元格(Cell) ： j2_1_09_01 */ double j2_1_09_01,
                                 /* 单元格(Cell) ： j2_1_13_01 */ double j2_1_13_01,
                                 /* 单元格(Cell) ： j2_1_17_01 */ double j2_1_17_01,
                                 /* 单元格(Cell) ： j2_1_21_01 */ double j2_1_21_01,
                                 /* 单元格(Cell) ： j2_1_25_01 */ double j2_1_25_01,
                                 /* 单元格(Cell) ： j2_1_29_01 */ double j2_1_29_01)
        {
            string reVal = string.Empty;
            // The match is exact and case-sensitive. Any other code, including null, leaves reVal
            // empty.
            if (xxlbdm == "414")
            {
                // The "- 0" does not change the sum. Because of Math.Abs, a sum of -1 fails just
                // as a sum of 1 does, while a sum of 0.000005 passes.
                reVal = (Math.Abs(j2_1_09_01 + j2_1_13_01 + j2_1_17_01 + j2_1_21_01 + j2_1_25_01 + j2_1_29_01 - 0) < 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns the sum of cells 11, 15, 19, 23, 27 and 31, which sit two indices after the
        /// cells summed for Formula330.
        /// </summary>
        public string Formula15cf2c2b9998a48758589464e63d34a05(/* 单元格(Cell) ： j2_1_11_01 */ double j2_1_11_01,
            /* 单元格(Cell) ： j2_1_15_01 */ double j2_1_15_01,
            /* 单元格(Cell) ： j2_1_19_01 */ double j2_1_19_01,
            /* 单元格(Cell) ： j2_1_23_01 */ double j2_1_23_01,
            /* 单元格(Cell) ： j2_1_27_01 */ double j2_1_27_01,
            /* 单元格(Cell) ： j2_1_31_01 */ double j2_1_31_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_11_01 + j2_1_15_01 + j2_1_19_01 + j2_1_23_01 + j2_1_27_01 +
                j2_1_31_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Only for xxlbdm "412": the six cells from the method above must sum to zero within 1e-5.
        /// Any other code returns an empty string.
        /// </summary>
        public string Formula331(/* 报表变量(ReportVariable) ： 学校类别代码 */ string xxlbdm,
                                 /* 单元格(Cell) ： j2_1_11_01 */ double j2_1_11_01,
                                 /* 单元格(Cell) ： j2_1_15_01 */ double j2_1_15_01,
                                 /* 单元格(Cell) ： j2_1_19_01 */ double j2_1_19_01,
                                 /* 单元格(Cell) ： j2_1_23_01 */ double j2_1_23_01,
                                 /* 单元格(Cell) ： j2_1_27_01 */ double j2_1_27_01,
                                 /* 单元格(Cell) ： j2_1_31_01 */ double j2_1_31_01)
        {
            string reVal = string.Empty;
            if (xxlbdm == "412")
            {
                reVal = (Math.Abs(j2_1_11_01 + j2_1_15_01 + j2_1_19_01 + j2_1_23_01 + j2_1_27_01 + j2_1_31_01 - 0) < 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns j2_1_32_01 as text, the guard value of Formula853.
        /// </summary>
        public string Formula103f3393b8ad542bc8c42a9ebf9f6c575(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01)
        {
            string reVal = string.Empty;
            reVal = j2_1_32_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns cells 33 + 34 + 35 as text, the sum that Formula853 requires to be positive.
        /// </summary>
        public string Formula20e875d28358645e1b8215f1cec99e5a5(/* 单元格(Cell) ： j2_1_33_01 */ double j2_1_33_01,
            /* 单元格(Cell) ： j2_1_34_01 */ double j2_1_34_01,
            /* 单元格(Cell) ： j2_1_35_01 */ double j2_1_35_01)
        {
            string reVal = string.Empty;
            reVal = (j2_1_33_01 + j2_1_34_01 + j2_1_35_01).ToString(); 
            return reVal;
        }

        /// <summary>
        /// When j2_1_32_01 is positive, the sum of cells 33, 34 and 35 must also be positive.
        /// </summary>
        public string Formula853(/* 单元格(Cell) ： j2_1_32_01 */ double j2_1_32_01,
                                 /* 单元格(Cell) ： j2_1_33_01 */ double j2_1_33_01,
                                 /* 单元格(Cell) ： j2_1_34_01 */ double j2_1_34_01,
                                 /* 单元格(Cell) ： j2_1_35_01 */ double j2_1_35_01)
        {
            string reVal = string.Empty;
            if (j2_1_32_01 - 0 > 1e-5)
            {
                // The sum must exceed 1e-5, so a sum of 0 or of 0.000001 gives "False", while 1
                // gives "True".
                reVal = (j2_1_33_01 + j2_1_34_01 + j2_1_35_01 - 0 > 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns j2_2_22_01 as text, the cell that Formula400 requires to be zero.
        /// </summary>
        public string Formula17ea1485cdb3b44c3b214a14bcc946bf7(/* 单元格(Cell) ： j2_2_22_01 */ double j2_2_22_01)
        {
            string reVal = string.Empty;
            reVal = j2_2_22_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// For the three listed values of lsgxdm, j2_2_22_01 must be zero within 1e-5.
        /// </summary>
        public string Formula400(/* 报表变量(ReportVariable) ： 两免一补学校类别代码 */ string lsgxdm,
            /* 单元格(Cell) ： j2_2_22_01 */ double j2_2_22_01)
        {
            string reVal = string.Empty;
            // Only "14", "24" and "25" trigger the rule. Any other value, including null, gives an
            // empty string.
            if (lsgxdm == "14" || lsgxdm == "24" || lsgxdm == "25")
            {
                reVal = (Math.Abs(j2_2_22_01 - 0) < 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns j2_2_03_01 as text, the guard value of Formula411.
        /// </summary>
        public string Formula1e144f346434f4fbaabe58c5b30ad887f(/* 单元格(Cell) ： j2_2_03_01 */ double j2_2_03_01)
        {
            string reVal = string.Empty;
            reVal = j2_2_03_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_3_01_05 - j2_3_81_05 as text, the difference tested by Formula411 and
        /// Formula426.
        /// </summary>
        public string Formula2e37660bf90e64840996a31ed7d2e6dae(/* 单元格(Cell) ： j2_3_01_05 */ double j2_3_01_05,
            /* 单元格(Cell) ： j2_3_81_05 */ double j2_3_81_05)
        {
            string reVal = string.Empty;
            reVal = (j2_3_01_05 - j2_3_81_05).ToString(); 
            return reVal;
        }

        /// <summary>
        /// When j2_2_03_01 is positive, the difference j2_3_01_05 - j2_3_81_05 must be positive as
        /// well.
        /// </summary>
        public string Formula411(/* 单元格(Cell) ： j2_2_03_01 */ double j2_2_03_01,
                                 /* 单元格(Cell) ： j2_3_01_05 */ double j2_3_01_05,
                                 /* 单元格(Cell) ： j2_3_81_05 */ double j2_3_81_05)
        {
            string reVal = string.Empty;
            if (j2_2_03_01 - 0 > 1e-5)
            {
                // For example, 50 - 50 = 0 gives "False", and 50 - 40 = 10 gives "True".
                reVal = (j2_3_01_05 - j2_3_81_05 - 0 > 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns j2_2_02_01 as text, the value that Formula426 compares with the cell difference.
        /// </summary>
        public string Formula1c73e85d9e42a4ab99323e62ceb7effcc(/* 单元格(Cell) ： j2_2_02_01 */ double j2_2_02_01)
        {
            string reVal = string.Empty;
            reVal = j2_2_02_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_2_03_01 as text, the same output as Formula1e144f346434f4fbaabe58c5b30ad887f.
        /// </summary>
        public string Formula2ebd10694f5af4309a76b3caeab1e4f21(/* 单元格(Cell) ： j2_2_03_01 */ double j2_2_03_01)
        {
            string reVal = string.Empty;
            reVal = j2_2_03_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Computes the same j2_3_01_05 - j2_3_81_05 difference as
        /// Formula2e37660bf90e64840996a31ed7d2e6dae.
        /// </summary>
        public string Formula330803bca79c4481583beb54268e29a9f(/* 单元格(Cell) ： j2_3_01_05 */ double j2_3_01_05,
            /* 单元格(Cell) ： j2_3_81_05 */ double j2_3_81_05)
        {
            string reVal = string.Empty;
            reVal = (j2_3_01_05 - j2_3_81_05).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_2_02_01 as text, the same output as Formula1c73e85d9e42a4ab99323e62ceb7effcc.
        /// </summary>
        public string Formula4ee4dfd07295641b2abf912900c55bbd9(/* 单元格(Cell) ： j2_2_02_01 */ double j2_2_02_01)
        {
            string reVal = string.Empty;
            reVal = j2_2_02_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Computes the same cell difference again.
        /// </summary>
        public string Formula5fc11aca6503e43088477fbb5aa61d04a(/* 单元格(Cell) ： j2_3_01_05 */ double j2_3_01_05,
            /* 单元格(Cell) ： j2_3_81_05 */ double j2_3_81_05)
        {
            string reVal = string.Empty;
            reVal = (j2_3_01_05 - j2_3_81_05).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies only when j2_2_02_01 exceeds j2_2_03_01 and j2_3_01_05 exceeds j2_3_81_05. In
        /// that case it reports whether j2_2_02_01 differs from that difference by more than 1e-5.
        /// </summary>
        public string Formula426(/* 单元格(Cell) ： j2_2_02_01 */ double j2_2_02_01,
                                 /* 单元格(Cell) ： j2_2_03_01 */ double j2_2_03_01,
                                 /* 单元格(Cell) ： j2_3_01_05 */ double j2_3_01_05,
                                 /* 单元格(Cell) ： j2_3_81_05 */ double j2_3_81_05)
        {
            string reVal = string.Empty;
            // Both conditions need a margin above 1e-5, so equal pairs on either side skip the
            // rule and return an empty string.
            if (j2_2_02_01 - j2_2_03_01 > 1e-5 && j2_3_01_05 - j2_3_81_05 - 0 > 1e-5)
            {
                // This result is "True" when the values differ. For example, 02 = 10, 03 = 5,
                // 01_05 = 20 and 81_05 = 12 give a difference of 8, a gap of 2, and "True". With
                // 81_05 = 10 the gap is 0 and the result is "False".
                reVal = (Math.Abs(j2_2_02_01 - (j2_3_01_05 - j2_3_81_05)) > 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Returns j2_2_04_01 as text, the guard value of Formula816.
        /// </summary>
        public string Formula198522e9dbcff4ffca2b8733ffde38b3b(/* 单元格(Cell) ： j2_2_04_01 */ double j2_2_04_01)
        {
            string reVal = string.Empty;
            reVal = j2_2_04_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_3_81_05 as text, the cell that Formula816 requires to be positive.
        /// </summary>
        public string Formula270914b78fc9f4579876cf964482a0326(/* 单元格(Cell) ： j2_3_81_05 */ double j2_3_81_05)
        {
            string reVal = string.Empty;
            reVal = j2_3_81_05.ToString(); 
            return reVal;
        }

        /// <summary>
        /// When j2_2_04_01 is positive, j2_3_81_05 must be greater than 1e-5. A zero or negative
        /// j2_2_04_01 returns an empty string.
        /// </summary>
        public string Formula816(/* 单元格(Cell) ： j2_2_04_01 */ double j2_2_04_01,
            /* 单元格(Cell) ： j2_3_81_05 */ double j2_3_81_05)
        {
            string reVal = string.Empty;
            if (j2_2_04_01 - 0 > 1e-5)
            {
                reVal = (j2_3_81_05 - 0 > 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// j2_3f_32_all must equal the sum of twenty-six cells: 33 to 40, 42, 46, 47, 50 to 55, 58
        /// to 64, 66 and 67. Cell 41 and cells 43 to 45 are not summed here; Formula4411 and
        /// Formula4421 bound them by cells 40 and 42.
        /// </summary>
        public string Formula4760(/* 单元格(Cell) ： j2_3f_32_all */ double j2_3f_32_all,
            /* 单元格(Cell) ： j2_3f_33_all */ double j2_3f_33_all,
            /* 单元格(Cell) ： j2_3f_34_all */ double j2_3f_34_all,
            /* 单元格(Cell) ： j2_3f_35_all */ double j2_3f_35_all,
            /* 单元格(Cell) ： j2_3f_36_all */ double j2_3f_36_all,
            /* 单元格(Cell) ： j2_3f_37_all */ double j2_3f_37_all,
            /* 单元格(Cell) ： j2_3f_38_all */ double j2_3f_38_all,
            /* 单元格(Cell) ： j2_3f_39_all */ double j2_3f_39_all,
            /* 单元格(Cell) ： j2_3f_40_all */ double j2_3f_40_all,
            /* 单元格(Cell) ： j2_3f_42_all */ double j2_3f_42_all,
            /* 单元格(Cell) ： j2_3f_46_all */ double j2_3f_46_all,
            /* 单元格(Cell) ： j2_3f_47_all */ double j2_3f_47_all,
            /* 单元格(Cell) ： j2_3f_50_all */ double j2_3f_50_all,
            /* 单元格(Cell) ： j2_3f_51_all */ double j2_3f_51_all,
            /* 单元格(Cell) ： j2_3f_52_all */ double j2_3f_52_all,
            /* 单元格(Cell) ： j2_3f_53_all */ double j2_3f_53_all,
            /* 单元格(Cell) ： j2_3f_54_all */ double j2_3f_54_all,
            /* 单元格(Cell) ： j2_3f_55_all */ double j2_3f_55_all,
            /* 单元格(Cell) ： j2_3f_58_all */ double j2_3f_58_all,
            /* 单元格(Cell) ： j2_3f_59_all */ double j2_3f_59_all,
            /* 单元格(Cell) ： j2_3f_60_all */ double j2_3f_60_all,
            /* 单元格(Cell) ： j2_3f_61_all */ double j2_3f_61_all,
            /* 单元格(Cell) ： j2_3f_62_all */ double j2_3f_62_all,
            /* 单元格(Cell) ： j2_3f_63_all */ double j2_3f_63_all,
            /* 单元格(Cell) ： j2_3f_64_all */ double j2_3f_64_all,
            /* 单元格(Cell) ： j2_3f_66_all */ double j2_3f_66_all,
            /* 单元格(Cell) ： j2_3f_67_all */ double j2_3f_67_all)
        {
            string reVal = string.Empty;
            reVal = (Math.Abs(j2_3f_32_all - (j2_3f_33_all + j2_3f_34_all + j2_3f_35_all +
                j2_3f_36_all + j2_3f_37_all + j2_3f_38_all + j2_3f_39_all + j2_3f_40_all +
                j2_3f_42_all + j2_3f_46_all + j2_3f_47_all + j2_3f_50_all + j2_3f_51_all + j2_3f_52_all +
                j2_3f_53_all + j2_3f_54_all + j2_3f_55_all + j2_3f_58_all + j2_3f_59_all + j2_3f_60_all +
                j2_3f_61_all + j2_3f_62_all + j2_3f_63_all + j2_3f_64_all + j2_3f_66_all + j2_3f_67_all)) < 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// j2_3f_71_all must equal the sum of cells 72 to 79. Formula4401 bounds cell 88 by this
        /// total, and Formula850 and Formula851 bound cells 95 and 96 by parts 78 and 79.
        /// </summary>
        public string Formula4761(/* 单元格(Cell) ： j2_3f_71_all */ double j2_3f_71_all,
            /* 单元格(Cell) ： j2_3f_72_all */ double j2_3f_72_all,
            /* 单元格(Cell) ： j2_3f_73_all */ double j2_3f_73_all,
            /* 单元格(Cell) ： j2_3f_74_all */ double j2_3f_74_all,
            /* 单元格(Cell) ： j2_3f_75_all */ double j2_3f_75_all,
            /* 单元格(Cell) ： j2_3f_76_all */ double j2_3f_76_all,
            /* 单元格(Cell) ： j2_3f_77_all */ double j2_3f_77_all,
            /* 单元格(Cell) ： j2_3f_78_all */ double j2_3f_78_all,
            /* 单元格(Cell) ： j2_3f_79_all */ double j2_3f_79_all)
        {
            string reVal = string.Empty;
            reVal = (Math.Abs(j2_3f_71_all - (j2_3f_72_all + j2_3f_73_all + j2_3f_74_all + j2_3f_75_all
                + j2_3f_76_all + j2_3f_77_all + j2_3f_78_all + j2_3f_79_all)) < 1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j2_3_87_01 as text, the cell that Formula478 requires to be positive.
        /// </summary>
        public string Formula10f8c1142d2754dca89b5d125edefc63b(/* 单元格(Cell) ： j2_3_87_01 */ double j2_3_87_01)
        {
            string reVal = string.Empty;
            reVal = j2_3_87_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// When lsgxdm passes the compare test and xxlbdm is none of five excluded codes,
        /// j2_3_87_01 must be positive. Otherwise the method returns an empty string.
        /// </summary>
        public string Formula478(/* 报表变量(ReportVariable) ： 两免一补学校类别代码 */ string lsgxdm, string xxlbdm,
            /* 单元格(Cell) ： j2_3_87_01 */ double j2_3_87_01)
        {
            string reVal = string.Empty;
            // compare is always called first, with lsgxdm and the four codes. The xxlbdm tests run
            // only if compare returns something other than "0", and they stop at the first
            // excluded code because && short-circuits. A null xxlbdm passes all five tests.
            if (compare(lsgxdm, new string[] { "11", "12", "21", "22" }) != "0" && xxlbdm != "413"
                && xxlbdm != "414" && xxlbdm != "61" && xxlbdm != "71" && xxlbdm != "72")
            {
                // The value must exceed 1e-5, so 0 gives "False" and 1 gives "True".
                reVal = (j2_3_87_01 - 0 > 1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Starts the j2_3 at-most series, where cells 92 to 96 are each bounded by the cell twenty
        /// below them, 72 to 76. Here 92 must not exceed 72 by more than 1e-5.
        /// </summary>
        public string Formula835(/* 单元格(Cell) ： j2_3_92_all */ double j2_3_92_all,
            /* 单元格(Cell) ： j2_3_72_all */ double j2_3_72_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_92_all - j2_3_72_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 93 against 73.
        /// </summary>
        public string Formula836(/* 单元格(Cell) ： j2_3_93_all */ double j2_3_93_all,
            /* 单元格(Cell) ： j2_3_73_all */ double j2_3_73_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_93_all - j2_3_73_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 94 against 74.
        /// </summary>
        public string Formula837(/* 单元格(Cell) ： j2_3_94_all */ double j2_3_94_all,
            /* 单元格(Cell) ： j2_3_74_all */ double j2_3_74_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_94_all - j2_3_74_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 95 against 75.
        /// </summary>
        public string Formula838(/* 单元格(Cell) ： j2_3_95_all */ double j2_3_95_all,
            /* 单元格(Cell) ： j2_3_75_all */ double j2_3_75_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_95_all - j2_3_75_all<=1e-5).ToString();
            return reVal;
        }

        /// <summary>
        /// Applies the same rule to cell 96 against 76.
        /// </summary>
        public string Formula839(/* 单元格(Cell) ： j2_3_96_all */ double j2_3_96_all,
            /* 单元格(Cell) ： j2_3_76_all */ double j2_3_76_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_96_all - j2_3_76_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// At-least rule: j2_3_99_all must be no smaller than j2_3_100_all, with a shortfall of up
        /// to 1e-5 allowed.
        /// </summary>
        public string Formula884(/* 单元格(Cell) ： j2_3_99_all */ double j2_3_99_all,
            /* 单元格(Cell) ： j2_3_100_all */ double j2_3_100_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_99_all - j2_3_100_all >= -1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Applies the same at-least rule to j2_3f cells 96 and 97. Formula851 and Formula852 bound
        /// these two cells from above.
        /// </summary>
        public string Formula885(/* 单元格(Cell) ： j2_3f_96_all */ double j2_3f_96_all,
            /* 单元格(Cell) ： j2_3f_97_all */ double j2_3f_97_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_96_all - j2_3f_97_all >= -1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Bounds j2_3f_95_all by j2_3f_78_all, seventeen below it, using the same offset as the
        /// j1_3f2 series. Cell 78 is a term of the Formula4761 sum.
        /// </summary>
        public string Formula850(/* 单元格(Cell) ： j2_3f_95_all */ double j2_3f_95_all,
            /* 单元格(Cell) ： j2_3f_78_all */ double j2_3f_78_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_95_all - j2_3f_78_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Bounds cell 96 by cell 79, which is the last term summed in Formula4761.
        /// </summary>
        public string Formula851(/* 单元格(Cell) ： j2_3f_96_all */ double j2_3f_96_all,
            /* 单元格(Cell) ： j2_3f_79_all */ double j2_3f_79_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_96_all - j2_3f_79_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Bounds cell 97 by cell 80, which Formula4761 does not sum.
        /// </summary>
        public string Formula852(/* 单元格(Cell) ： j2_3f_97_all */ double j2_3f_97_all,
            /* 单元格(Cell) ： j2_3f_80_all */ double j2_3f_80_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_97_all - j2_3f_80_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j1_1_01_01 as text, the value that the Formula100 guard requires to be zero.
        /// </summary>
        public string Formula140ad02373a2a483e81603370b9b3f2f1(/* 单元格(Cell) ： j1_1_01_01 */ double j1_1_01_01)
        {
            string reVal = string.Empty;
            reVal = j1_1_01_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// Returns j1_3_01_01 as text, the value that Formula100 bounds from above.
        /// </summary>
        public string Formula2280e468b619c407ba5293ef3f8713839(/* 单元格(Cell) ： j1_3_01_01 */ double j1_3_01_01)
        {
            string reVal = string.Empty;
            reVal = j1_3_01_01.ToString(); 
            return reVal;
        }

        /// <summary>
        /// When j1_1_01_01 is zero and the result of subs for dqdm is not "00", j1_3_01_01 must not
        /// exceed 100000000. Otherwise the method returns an empty string.
        /// </summary>
        public string Formula100(/* 单元格(Cell) ： j1_1_01_01 */ double j1_1_01_01,
                                 /* 报表变量(ReportVariable) ： 地区代码 */ string dqdm,
            /* 单元格(Cell) ： j1_3_01_01 */ double j1_3_01_01)
        {
            string reVal = string.Empty;
            // subs is only called once j1_1_01_01 has tested as zero within 1e-5, because &&
            // short-circuits. Its return value is compared with "00" as an exact string.
            if (Math.Abs(j1_1_01_01 - 0) < 1e-5
                && subs(dqdm, 3, 2) != "00")
            {
                // The bound is inclusive within tolerance, so 100000000 itself gives "True" and
                // 100000001 gives "False".
                reVal = (j1_3_01_01 - 100000000 <= 1e-5).ToString();

            }
            return reVal;
        }

        /// <summary>
        /// j2_3f counterpart of the Formula2011 equality: cell 01 must equal cell 02 plus cell 82
        /// to within 1e-5 either way.
        /// </summary>
        public string Formula4311(/* 单元格(Cell) ： j2_3f_01_all */ double j2_3f_01_all,
            /* 单元格(Cell) ： j2_3f_02_all */ double j2_3f_02_all,
            /* 单元格(Cell) ： j2_3f_82_all */ double j2_3f_82_all)
        {
            string reVal = string.Empty;
            reVal = (Math.Abs(j2_3f_01_all - (j2_3f_02_all + j2_3f_82_all)) < 1e-5).ToString();
            return reVal;
        }

        /// <summary>
        /// j2_3_03_all must equal the sum of cells 04 to 10. Formula434 separately requires cell
        /// 10, the last part, to be at least cell 11.
        /// </summary>
        public string Formula433(/* 单元格(Cell) ： j2_3_03_all */ double j2_3_03_all,
            /* 单元格(Cell) ： j2_3_04_all */ double j2_3_04_all,
            /* 单元格(Cell) ： j2_3_05_all */ double j2_3_05_all,
            /* 单元格(Cell) ： j2_3_06_all */ double j2_3_06_all,
            /* 单元格(Cell) ： j2_3_07_all */ double j2_3_07_all,
            /* 单元格(Cell) ： j2_3_08_all */ double j2_3_08_all,
            /* 单元格(Cell) ： j2_3_09_all */ double j2_3_09_all,
            /* 单元格(Cell) ： j2_3_10_all */ double j2_3_10_all)
        {
            string reVal = string.Empty;
            reVal = (Math.Abs(j2_3_03_all - (j2_3_04_all + j2_3_05_all + j2_3_06_all + j2_3_07_all + j2_3_08_all + j2_3_09_all + j2_3_10_all)) < 1e-5).ToString();
            return reVal;
        }

        /// <summary>
        /// The same equality as Formula433, applied to the j2_3f cells.
        /// </summary>
        public string Formula4331(/* 单元格(Cell) ： j2_3f_03_all */ double j2_3f_03_all,
            /* 单元格(Cell) ： j2_3f_04_all */ double j2_3f_04_all,
            /* 单元格(Cell) ： j2_3f_05_all */ double j2_3f_05_all,
            /* 单元格(Cell) ： j2_3f_06_all */ double j2_3f_06_all,
            /* 单元格(Cell) ： j2_3f_07_all */ double j2_3f_07_all,
            /* 单元格(Cell) ： j2_3f_08_all */ double j2_3f_08_all,
            /* 单元格(Cell) ： j2_3f_09_all */ double j2_3f_09_all,
            /* 单元格(Cell) ： j2_3f_10_all */ double j2_3f_10_all)
        {
            string reVal = string.Empty;
            reVal = (Math.Abs(j2_3f_03_all - (j2_3f_04_all + j2_3f_05_all + j2_3f_06_all + j2_3f_07_all + j2_3f_08_all + j2_3f_09_all + j2_3f_10_all)) < 1e-5).ToString();
            return reVal;
        }

        /// <summary>
        /// Passes when j2_3 cell 10 is at least cell 11, with a shortfall of up to 1e-5 allowed.
        /// </summary>
        public string Formula434(/* 单元格(Cell) ： j2_3_10_all */ double j2_3_10_all,
            /* 单元格(Cell) ： j2_3_11_all */ double j2_3_11_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_10_all - j2_3_11_all >=-1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// The same at-least rule as Formula434, applied to j2_3f cells 10 and 11.
        /// </summary>
        public string Formula4341(/* 单元格(Cell) ： j2_3f_10_all */ double j2_3f_10_all,
            /* 单元格(Cell) ： j2_3f_11_all */ double j2_3f_11_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_10_all - j2_3f_11_all >= -1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Bounds j2_3_87_all by j2_3_02_all. In the matching j2_3f rules, the bounded cells sit
        /// three indices lower: 84 to 88 instead of 87 to 91.
        /// </summary>
        public string Formula435(/* 单元格(Cell) ： j2_3_87_all */ double j2_3_87_all,
            /* 单元格(Cell) ： j2_3_02_all */ double j2_3_02_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_87_all - j2_3_02_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// The j2_3f counterpart of Formula435: cell 84 must not exceed cell 02.
        /// </summary>
        public string Formula4351(/* 单元格(Cell) ： j2_3f_84_all */ double j2_3f_84_all,
            /* 单元格(Cell) ： j2_3f_02_all */ double j2_3f_02_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_84_all - j2_3f_02_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when j2_3 cell 20 is at least the sum of cells 21 to 24. For example, 10 against
        /// 2 + 2 + 3 + 3 gives "True".
        /// </summary>
        public string Formula436(/* 单元格(Cell) ： j2_3_20_all */ double j2_3_20_all,
            /* 单元格(Cell) ： j2_3_21_all */ double j2_3_21_all,
            /* 单元格(Cell) ： j2_3_22_all */ double j2_3_22_all,
            /* 单元格(Cell) ： j2_3_23_all */ double j2_3_23_all,
            /* 单元格(Cell) ： j2_3_24_all */ double j2_3_24_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_20_all - (j2_3_21_all + j2_3_22_all + j2_3_23_all + j2_3_24_all) >=-1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// The same at-least rule as Formula436, applied to the j2_3f cells.
        /// </summary>
        public string Formula4361(/* 单元格(Cell) ： j2_3f_20_all */ double j2_3f_20_all,
            /* 单元格(Cell) ： j2_3f_21_all */ double j2_3f_21_all,
            /* 单元格(Cell) ： j2_3f_22_all */ double j2_3f_22_all,
            /* 单元格(Cell) ： j2_3f_23_all */ double j2_3f_23_all,
            /* 单元格(Cell) ： j2_3f_24_all */ double j2_3f_24_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_20_all - (j2_3f_21_all + j2_3f_22_all + j2_3f_23_all + j2_3f_24_all) >=-1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Cell 88 must not exceed cell 03, the total that Formula433 checks.
        /// </summary>
        public string Formula437(/* 单元格(Cell) ： j2_3_88_all */ double j2_3_88_all,
            /* 单元格(Cell) ： j2_3_03_all */ double j2_3_03_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_88_all - j2_3_03_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// The j2_3f counterpart of Formula437: cell 85 must not exceed cell 03, the total that
        /// Formula4331 checks.
        /// </summary>
        public string Formula4371(/* 单元格(Cell) ： j2_3f_85_all */ double j2_3f_85_all,
            /* 单元格(Cell) ： j2_3f_03_all */ double j2_3f_03_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_85_all - j2_3f_03_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Cell 89 must not exceed cell 12 within tolerance.
        /// </summary>
        public string Formula438(/* 单元格(Cell) ： j2_3_89_all */ double j2_3_89_all,
            /* 单元格(Cell) ： j2_3_12_all */ double j2_3_12_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_89_all - j2_3_12_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// The j2_3f counterpart of Formula438: cell 86 must not exceed cell 12.
        /// </summary>
        public string Formula4381(/* 单元格(Cell) ： j2_3f_86_all */ double j2_3f_86_all,
            /* 单元格(Cell) ： j2_3f_12_all */ double j2_3f_12_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_86_all - j2_3f_12_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Cell 90 must not exceed cell 32 within tolerance.
        /// </summary>
        public string Formula439(/* 单元格(Cell) ： j2_3_90_all */ double j2_3_90_all,
            /* 单元格(Cell) ： j2_3_32_all */ double j2_3_32_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_90_all - j2_3_32_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Cell 87 must not exceed cell 32, the total that Formula4760 checks.
        /// </summary>
        public string Formula4391(/* 单元格(Cell) ： j2_3f_87_all */ double j2_3f_87_all,
            /* 单元格(Cell) ： j2_3f_32_all */ double j2_3f_32_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_87_all - j2_3f_32_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Cell 91 must not exceed cell 71 within tolerance.
        /// </summary>
        public string Formula440(/* 单元格(Cell) ： j2_3_91_all */ double j2_3_91_all,
            /* 单元格(Cell) ： j2_3_71_all */ double j2_3_71_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_91_all - j2_3_71_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Cell 88 must not exceed cell 71, the total that Formula4761 checks.
        /// </summary>
        public string Formula4401(/* 单元格(Cell) ： j2_3f_88_all */ double j2_3f_88_all,
            /* 单元格(Cell) ： j2_3f_71_all */ double j2_3f_71_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_88_all - j2_3f_71_all<=1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// When j2_3_41_all is positive, j2_3_40_all must be at least as large. A zero or negative
        /// cell 41 returns an empty string.
        /// </summary>
        public string Formula441(/* 单元格(Cell) ： j2_3_41_all */ double j2_3_41_all,
                                 /* 单元格(Cell) ： j2_3_40_all */ double j2_3_40_all)
        {
            string reVal = string.Empty;
            if (j2_3_41_all - 0 > 1e-5)
            {
                // For example, 40 = 5 and 41 = 3 give "True", while 40 = 2 and 41 = 3 leave -1 and
                // give "False".
                reVal = (j2_3_40_all - j2_3_41_all >= -1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// The same guarded rule as Formula441, applied to j2_3f cells 40 and 41. Of the two, only
        /// cell 40 is summed in Formula4760.
        /// </summary>
        public string Formula4411(/* 单元格(Cell) ： j2_3f_41_all */ double j2_3f_41_all,
                                  /* 单元格(Cell) ： j2_3f_40_all */ double j2_3f_40_all)
        {
            string reVal = string.Empty;
            if (j2_3f_41_all - 0 > 1e-5)
            {
                reVal = (j2_3f_40_all - j2_3f_41_all >= -1e-5).ToString();
            }
            return reVal;
        }

        /// <summary>
        /// Passes when cell 42 is at least the sum of cells 43, 44 and 45.
        /// </summary>
        public string Formula442(/* 单元格(Cell) ： j2_3_42_all */ double j2_3_42_all,
            /* 单元格(Cell) ： j2_3_43_all */ double j2_3_43_all,
            /* 单元格(Cell) ： j2_3_44_all */ double j2_3_44_all,
            /* 单元格(Cell) ： j2_3_45_all */ double j2_3_45_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_42_all - (j2_3_43_all + j2_3_44_all + j2_3_45_all) >=-1e-5 ).ToString(); 
            return reVal;
        }

        /// <summary>
        /// The j2_3f counterpart of Formula442. Cell 42 is summed in Formula4760, but cells 43 to
        /// 45 are not.
        /// </summary>
        public string Formula4421(/* 单元格(Cell) ： j2_3f_42_all */ double j2_3f_42_all,
            /* 单元格(Cell) ： j2_3f_43_all */ double j2_3f_43_all,
            /* 单元格(Cell) ： j2_3f_44_all */ double j2_3f_44_all,
            /* 单元格(Cell) ： j2_3f_45_all */ double j2_3f_45_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3f_42_all - (j2_3f_43_all + j2_3f_44_all + j2_3f_45_all) >=-1e-5).ToString(); 
            return reVal;
        }

        /// <summary>
        /// Passes when cell 47 is at least the sum of cells 48 and 49. For example, 5 against 2 + 3
        /// gives "True", and 4.9 against the same parts gives "False".
        /// </summary>
        public string Formula443(/* 单元格(Cell) ： j2_3_47_all */ double j2_3_47_all,
            /* 单元格(Cell) ： j2_3_48_all */ double j2_3_48_all,
            /* 单元格(Cell) ： j2_3_49_all */ double j2_3_49_all)
        {
            string reVal = string.Empty;
            reVal = (j2_3_47_all - (j2_3_48_all + j2_3_49_all) >=-1e-5).ToString(); 
            return reVal;
        }
    }
} 
