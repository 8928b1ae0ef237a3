/*
 * A set of independent check and display formulas that take report values as doubles, and in two
 * cases code strings, and return their result as text. Each method returns one of three kinds of
 * string: a number formatted by concatenation, "True" or "False" from bool.ToString(), or an empty
 * string when a precondition guarding the check is not met. Comparisons use an absolute tolerance
 * of 1e-05 instead of exact double equality, so tiny rounding differences still pass. The methods
 * share no fields and can be called in any order; Formula1 and Formula54 also call the class's
 * subs and compare methods. The class derives from MarshalByRefObject, so an instance can be
 * called by reference across application domain boundaries.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security;
using System.Data.OleDb;
 
namespace IxvoLia.Run
{
	/// <summary>
	/// 公式综合设计程序
	/// </summary>
	public partial class FormulaCSRun:MarshalByRefObject
	{


          /// <summary>
          /// Turns the value into text by concatenating it with an empty string, which uses
          /// double's default formatting for the current culture, so the decimal separator follows
          /// the thread's culture; the value is not rounded or checked.
          /// </summary>
          public string Formulaeff087161a4749e5bbe7d17aaf4c844b5067045cdbf9488fb776b8d19c46d0b6(Double j2_3_01_03)
            {
                string returnStr = string.Empty;
                returnStr = j2_3_01_03 + "";
                return returnStr;
            }

            /// <summary>
            /// Gives an empty string unless the first value is positive and the second is nonzero;
            /// otherwise it reports whether the second and third values differ.
            /// </summary>
            public string Formula414(Double j2_2_07_01,Double j2_3_01_02,Double j2_3_01_03)
            {
                string returnStr = string.Empty;
                // Comparing the difference from zero with 1e-05 means a value must exceed 0.00001
                // to count as positive, so 0.000005 is treated as zero here.
                if(j2_2_07_01 - 0 > 1e-05)
                {
                    // Math.Abs lets a negative second value pass this guard as well as a positive
                    // one.
                    if(Math.Abs(j2_3_01_02 - 0) > 1e-05)
                    {
                        // "True" means the two values differ by more than the tolerance. For
                        // example, 12.5 against 12.5000001 differs by 1e-07, giving "False", while
                        // 12.5 against 12.6 gives "True".
                        returnStr = (Math.Abs(j2_3_01_02 - j2_3_01_03) > 1e-05).ToString();

                    }
                }
                return returnStr;
            } 

            /// <summary>
            /// Tolerant "greater than or equal" check: the first value may fall short of the second
            /// by up to 1e-05 and still pass.
            /// </summary>
            public string Formula450(Double j2_3_all_03,Double j2_3_all_04)
            {
                string returnStr = string.Empty;
                // Example: 10 against 10.000005 gives a difference of -0.000005, which is at least
                // -1e-05, so "True"; 10 against 10.0001 gives -0.0001, so "False".
                returnStr = (j2_3_all_03 - j2_3_all_04 >= -1e-05).ToString();
                return returnStr;
            } 

            /// <summary>
            /// Same tolerant "first is at least second" test as Formula450, applied to a different
            /// pair of inputs; Formula226, Formula222, Formula254, Formula2251, Formula2261,
            /// Formula2131, Formula448, Formula4501, Formula451, Formula4511 and Formula482 repeat
            /// it unchanged.
            /// </summary>
            public string Formula225(Double j1_3_all_03,Double j1_3_all_04)
            {
                string returnStr = string.Empty;
                returnStr = (j1_3_all_03 - j1_3_all_04 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula226(Double j1_3_all_04,Double j1_3_all_05)
            {
                string returnStr = string.Empty;
                returnStr = (j1_3_all_04 - j1_3_all_05 >= -1e-05).ToString();
                return returnStr;
            } 

            /// <summary>
            /// Tolerant equality: "True" only when the two values lie within 1e-05 of each other in
            /// either direction.
            /// </summary>
            public string Formula221(Double j1_3_95_all,Double j1_3_75_all)
            {
                string returnStr = string.Empty;
                returnStr = (Math.Abs(j1_3_95_all - j1_3_75_all) < 1e-05).ToString();
                return returnStr;
            } 

            /// <summary>
            /// Checks that the first value equals the sum of the other five, within the absolute
            /// tolerance; the same total-equals-parts pattern recurs below with different input
            /// counts.
            /// </summary>
            public string Formula431(Double j2_3_01_all,Double j2_3_02_all,Double j2_3_82_all,Double j2_3_83_all,Double j2_3_84_all,Double j2_3_85_all)
            {
                string returnStr = string.Empty;
                // The addends are summed first and the total is compared with the first value.
                // Example: 100 against 20 + 30 + 10 + 15 + 25.000001 differs by 0.000001, giving
                // "True"; with 25.001 as the last part the difference is 0.001, giving "False".
                returnStr = (Math.Abs(j2_3_01_all - (j2_3_02_all + j2_3_82_all + j2_3_83_all + j2_3_84_all + j2_3_85_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula201(Double j1_3_01_all,Double j1_3_02_all,Double j1_3_76_all,Double j1_3_77_all,Double j1_3_78_all,Double j1_3_79_all)
            {
                string returnStr = string.Empty;
                // Same five-part sum check as Formula431, over a different set of inputs.
                returnStr = (Math.Abs(j1_3_01_all - (j1_3_02_all + j1_3_76_all + j1_3_77_all + j1_3_78_all + j1_3_79_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula202(Double j1_3_02_all,Double j1_3_03_all,Double j1_3_12_all,Double j1_3_32_all,Double j1_3_65_all,Double j1_3_75_all)
            {
                string returnStr = string.Empty;
                // The parts here are the totals that Formula203, Formula205 and Formula208 check
                // against their own parts, so a consistent input set can pass all of these checks.
                returnStr = (Math.Abs(j1_3_02_all - (j1_3_03_all + j1_3_12_all + j1_3_32_all + j1_3_65_all + j1_3_75_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula203(Double j1_3_03_all,Double j1_3_04_all,Double j1_3_05_all,Double j1_3_06_all,Double j1_3_07_all,Double j1_3_08_all,Double j1_3_09_all,Double j1_3_10_all)
            {
                string returnStr = string.Empty;
                // Seven parts are compared against the first value; the parameter order matters,
                // because only the first argument is treated as the total.
                returnStr = (Math.Abs(j1_3_03_all - (j1_3_04_all + j1_3_05_all + j1_3_06_all + j1_3_07_all + j1_3_08_all + j1_3_09_all + j1_3_10_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula205(Double j1_3_12_all,Double j1_3_13_all,Double j1_3_14_all,Double j1_3_15_all,Double j1_3_16_all,Double j1_3_17_all,Double j1_3_18_all,Double j1_3_19_all,Double j1_3_20_all,Double j1_3_25_all,Double j1_3_26_all,Double j1_3_27_all,Double j1_3_28_all,Double j1_3_29_all,Double j1_3_30_all,Double j1_3_31_all)
            {
                string returnStr = string.Empty;
                // Fifteen addends; the tolerance stays 1e-05 whatever the number of parts, so the
                // inputs must already agree almost exactly.
                returnStr = (Math.Abs(j1_3_12_all - (j1_3_13_all + j1_3_14_all + j1_3_15_all + j1_3_16_all + j1_3_17_all + j1_3_18_all + j1_3_19_all + j1_3_20_all + j1_3_25_all + j1_3_26_all + j1_3_27_all + j1_3_28_all + j1_3_29_all + j1_3_30_all + j1_3_31_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula208(Double j1_3_32_all,Double j1_3_33_all,Double j1_3_34_all,Double j1_3_35_all,Double j1_3_36_all,Double j1_3_37_all,Double j1_3_38_all,Double j1_3_39_all,Double j1_3_40_all,Double j1_3_41_all,Double j1_3_42_all,Double j1_3_43_all,Double j1_3_46_all,Double j1_3_47_all,Double j1_3_48_all,Double j1_3_49_all,Double j1_3_51_all,Double j1_3_52_all,Double j1_3_53_all,Double j1_3_54_all,Double j1_3_55_all,Double j1_3_56_all,Double j1_3_57_all,Double j1_3_58_all,Double j1_3_59_all,Double j1_3_60_all,Double j1_3_61_all)
            {
                string returnStr = string.Empty;
                // Twenty-six addends checked against the first value. Because the tolerance is
                // absolute, a difference of 0.0001 fails here just as it would with two parts.
                returnStr = (Math.Abs(j1_3_32_all - (j1_3_33_all + j1_3_34_all + j1_3_35_all + j1_3_36_all + j1_3_37_all + j1_3_38_all + j1_3_39_all + j1_3_40_all + j1_3_41_all + j1_3_42_all + j1_3_43_all + j1_3_46_all + j1_3_47_all + j1_3_48_all + j1_3_49_all + j1_3_51_all + j1_3_52_all + j1_3_53_all + j1_3_54_all + j1_3_55_all + j1_3_56_all + j1_3_57_all + j1_3_58_all + j1_3_59_all + j1_3_60_all + j1_3_61_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula214(Double j1_3_81_all,Double j1_3_82_all,Double j1_3_83_all,Double j1_3_84_all,Double j1_3_85_all,Double j1_3_95_all)
            {
                string returnStr = string.Empty;
                // Five-part sum check; the last addend is also the first operand of Formula221,
                // which tests it against another value for equality.
                returnStr = (Math.Abs(j1_3_81_all - (j1_3_82_all + j1_3_83_all + j1_3_84_all + j1_3_85_all + j1_3_95_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula222(Double j1_3_all_01,Double j1_3_all_02)
            {
                string returnStr = string.Empty;
                returnStr = (j1_3_all_01 - j1_3_all_02 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula248(Double j1_3f1_18_all,Double j1_3f1_19_all,Double j1_3f1_20_all,Double j1_3f1_21_all,Double j1_3f1_22_all,Double j1_3f1_23_all,Double j1_3f1_24_all,Double j1_3f1_25_all,Double j1_3f1_26_all)
            {
                string returnStr = string.Empty;
                // Eight parts against the first value, using the same absolute tolerance.
                returnStr = (Math.Abs(j1_3f1_18_all - (j1_3f1_19_all + j1_3f1_20_all + j1_3f1_21_all + j1_3f1_22_all + j1_3f1_23_all + j1_3f1_24_all + j1_3f1_25_all + j1_3f1_26_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula251(Double j1_3f1_all_01,Double j1_3f1_all_02,Double j1_3f1_all_03,Double j1_3f1_all_04,Double j1_3f1_all_05,Double j1_3f1_all_06)
            {
                string returnStr = string.Empty;
                // Five-part check on this group's values, following the same pattern as
                // Formula201.
                returnStr = (Math.Abs(j1_3f1_all_01 - (j1_3f1_all_02 + j1_3f1_all_03 + j1_3f1_all_04 + j1_3f1_all_05 + j1_3f1_all_06)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula254(Double j1_4_all_01,Double j1_4_all_02)
            {
                string returnStr = string.Empty;
                returnStr = (j1_4_all_01 - j1_4_all_02 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula2251(Double j1_3f2_all_02,Double j1_3f2_all_03)
            {
                string returnStr = string.Empty;
                returnStr = (j1_3f2_all_02 - j1_3f2_all_03 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula2261(Double j1_3f2_all_03,Double j1_3f2_all_04)
            {
                string returnStr = string.Empty;
                returnStr = (j1_3f2_all_03 - j1_3f2_all_04 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula2021(Double j1_3f2_02_all,Double j1_3f2_03_all,Double j1_3f2_12_all,Double j1_3f2_32_all,Double j1_3f2_65_all,Double j1_3f2_75_all)
            {
                string returnStr = string.Empty;
                // Mirrors Formula202 for this group's values, with the same five-part structure.
                returnStr = (Math.Abs(j1_3f2_02_all - (j1_3f2_03_all + j1_3f2_12_all + j1_3f2_32_all + j1_3f2_65_all + j1_3f2_75_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula2131(Double j1_3f2_73_all,Double j1_3f2_74_all)
            {
                string returnStr = string.Empty;
                returnStr = (j1_3f2_73_all - j1_3f2_74_all >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula2141(Double j1_3f2_78_all,Double j1_3f2_79_all,Double j1_3f2_80_all,Double j1_3f2_81_all,Double j1_3f2_82_all,Double j1_3f2_92_all)
            {
                string returnStr = string.Empty;
                // Five-part sum check; its last addend is the first operand of Formula2211.
                returnStr = (Math.Abs(j1_3f2_78_all - (j1_3f2_79_all + j1_3f2_80_all + j1_3f2_81_all + j1_3f2_82_all + j1_3f2_92_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula2241(Double j1_3f2_all_01,Double j1_3f2_all_02,Double j1_3f2_all_05)
            {
                string returnStr = string.Empty;
                // Two-part form of the sum check: the first value must equal the second plus the
                // third, within 1e-05.
                returnStr = (Math.Abs(j1_3f2_all_01 - (j1_3f2_all_02 + j1_3f2_all_05)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula2211(Double j1_3f2_92_all,Double j1_3f2_75_all)
            {
                string returnStr = string.Empty;
                // Tolerant equality between two values, as in Formula221.
                returnStr = (Math.Abs(j1_3f2_92_all - j1_3f2_75_all) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula432(Double j2_3_02_all,Double j2_3_03_all,Double j2_3_12_all,Double j2_3_32_all,Double j2_3_71_all,Double j2_3_81_all)
            {
                string returnStr = string.Empty;
                // Five-part sum check; the first part is the total that Formula471 checks against
                // its own parts.
                returnStr = (Math.Abs(j2_3_02_all - (j2_3_03_all + j2_3_12_all + j2_3_32_all + j2_3_71_all + j2_3_81_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula448(Double j2_3_all_01,Double j2_3_all_02)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3_all_01 - j2_3_all_02 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula4762(Double j2_3f_84_all,Double j2_3f_85_all,Double j2_3f_86_all,Double j2_3f_87_all,Double j2_3f_88_all,Double j2_3f_98_all)
            {
                string returnStr = string.Empty;
                // Five-part sum check for this group's values.
                returnStr = (Math.Abs(j2_3f_84_all - (j2_3f_85_all + j2_3f_86_all + j2_3f_87_all + j2_3f_88_all + j2_3f_98_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula4321(Double j2_3f_02_all,Double j2_3f_03_all,Double j2_3f_12_all,Double j2_3f_32_all,Double j2_3f_71_all,Double j2_3f_81_all)
            {
                string returnStr = string.Empty;
                // Same structure as Formula432, using this group's values.
                returnStr = (Math.Abs(j2_3f_02_all - (j2_3f_03_all + j2_3f_12_all + j2_3f_32_all + j2_3f_71_all + j2_3f_81_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula4501(Double j2_3f_all_02,Double j2_3f_all_03)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3f_all_02 - j2_3f_all_03 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula451(Double j2_3_all_04,Double j2_3_all_05)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3_all_04 - j2_3_all_05 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula4511(Double j2_3f_all_03,Double j2_3f_all_04)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3f_all_03 - j2_3f_all_04 >= -1e-05).ToString();
                return returnStr;
            } 

            public string Formula460(Double j2_3_81_all,Double j2_3_101_all)
            {
                string returnStr = string.Empty;
                // Tolerant equality. The second value is also the last addend in Formula474, so
                // the two checks share that input.
                returnStr = (Math.Abs(j2_3_81_all - j2_3_101_all) < 1e-05).ToString();
                return returnStr;
            } 

            /// <summary>
            /// Conditional check: empty when the first value is not positive, otherwise whether the
            /// other four values together exceed zero.
            /// </summary>
            public string Formula466(Double j2_3_20_all,Double j2_3_21_all,Double j2_3_22_all,Double j2_3_23_all,Double j2_3_24_all)
            {
                string returnStr = string.Empty;
                if(j2_3_20_all - 0 > 1e-05)
                {
                    // Only the sum is tested, so individual parts may be negative. For example, 5
                    // + (-2) + 0 + 0 = 3 gives "True", while 2 + (-2) + 0 + 0 = 0 gives "False".
                    returnStr = (j2_3_21_all + j2_3_22_all + j2_3_23_all + j2_3_24_all - 0 > 1e-05).ToString();

                }
                return returnStr;
            } 

            public string Formula4661(Double j2_3f_20_all,Double j2_3f_21_all,Double j2_3f_22_all,Double j2_3f_23_all,Double j2_3f_24_all)
            {
                string returnStr = string.Empty;
                // Same guard and sum test as Formula466, applied to this group's values.
                if(j2_3f_20_all - 0 > 1e-05)
                {
                    returnStr = (j2_3f_21_all + j2_3f_22_all + j2_3f_23_all + j2_3f_24_all - 0 > 1e-05).ToString();

                }
                return returnStr;
            } 

            public string Formula471(Double j2_3_12_all,Double j2_3_13_all,Double j2_3_14_all,Double j2_3_15_all,Double j2_3_16_all,Double j2_3_17_all,Double j2_3_18_all,Double j2_3_19_all,Double j2_3_20_all,Double j2_3_25_all,Double j2_3_26_all,Double j2_3_27_all,Double j2_3_28_all,Double j2_3_29_all,Double j2_3_30_all,Double j2_3_31_all)
            {
                string returnStr = string.Empty;
                // Fifteen-part sum check; the ninth part is the value that gates Formula466.
                returnStr = (Math.Abs(j2_3_12_all - (j2_3_13_all + j2_3_14_all + j2_3_15_all + j2_3_16_all + j2_3_17_all + j2_3_18_all + j2_3_19_all + j2_3_20_all + j2_3_25_all + j2_3_26_all + j2_3_27_all + j2_3_28_all + j2_3_29_all + j2_3_30_all + j2_3_31_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula472(Double j2_3_32_all,Double j2_3_33_all,Double j2_3_34_all,Double j2_3_35_all,Double j2_3_36_all,Double j2_3_37_all,Double j2_3_38_all,Double j2_3_39_all,Double j2_3_40_all,Double j2_3_42_all,Double j2_3_46_all,Double j2_3_47_all,Double j2_3_50_all,Double j2_3_51_all,Double j2_3_52_all,Double j2_3_53_all,Double j2_3_54_all,Double j2_3_55_all,Double j2_3_58_all,Double j2_3_59_all,Double j2_3_60_all,Double j2_3_61_all,Double j2_3_62_all,Double j2_3_63_all,Double j2_3_64_all,Double j2_3_66_all,Double j2_3_67_all)
            {
                string returnStr = string.Empty;
                // Twenty-six-part sum check with the same absolute tolerance as the shorter ones.
                returnStr = (Math.Abs(j2_3_32_all - (j2_3_33_all + j2_3_34_all + j2_3_35_all + j2_3_36_all + j2_3_37_all + j2_3_38_all + j2_3_39_all + j2_3_40_all + j2_3_42_all + j2_3_46_all + j2_3_47_all + j2_3_50_all + j2_3_51_all + j2_3_52_all + j2_3_53_all + j2_3_54_all + j2_3_55_all + j2_3_58_all + j2_3_59_all + j2_3_60_all + j2_3_61_all + j2_3_62_all + j2_3_63_all + j2_3_64_all + j2_3_66_all + j2_3_67_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula473(Double j2_3_71_all,Double j2_3_72_all,Double j2_3_73_all,Double j2_3_74_all,Double j2_3_75_all,Double j2_3_76_all,Double j2_3_77_all,Double j2_3_78_all,Double j2_3_79_all)
            {
                string returnStr = string.Empty;
                // Eight-part sum check. Its parts include the second operands of Formula840
                // through Formula843.
                returnStr = (Math.Abs(j2_3_71_all - (j2_3_72_all + j2_3_73_all + j2_3_74_all + j2_3_75_all + j2_3_76_all + j2_3_77_all + j2_3_78_all + j2_3_79_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula474(Double j2_3_87_all,Double j2_3_88_all,Double j2_3_89_all,Double j2_3_90_all,Double j2_3_91_all,Double j2_3_101_all)
            {
                string returnStr = string.Empty;
                // Five-part sum check. Its fourth part is the total that Formula475 checks, and
                // its last part is compared in Formula460.
                returnStr = (Math.Abs(j2_3_87_all - (j2_3_88_all + j2_3_89_all + j2_3_90_all + j2_3_91_all + j2_3_101_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula475(Double j2_3_91_all,Double j2_3_92_all,Double j2_3_93_all,Double j2_3_94_all,Double j2_3_95_all,Double j2_3_96_all,Double j2_3_97_all,Double j2_3_98_all,Double j2_3_99_all)
            {
                string returnStr = string.Empty;
                // Eight-part sum check. Its parts include the first operands of Formula840 through
                // Formula843.
                returnStr = (Math.Abs(j2_3_91_all - (j2_3_92_all + j2_3_93_all + j2_3_94_all + j2_3_95_all + j2_3_96_all + j2_3_97_all + j2_3_98_all + j2_3_99_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula4759(Double j2_3f_12_all,Double j2_3f_13_all,Double j2_3f_14_all,Double j2_3f_15_all,Double j2_3f_16_all,Double j2_3f_17_all,Double j2_3f_18_all,Double j2_3f_19_all,Double j2_3f_20_all,Double j2_3f_25_all,Double j2_3f_26_all,Double j2_3f_27_all,Double j2_3f_28_all,Double j2_3f_29_all,Double j2_3f_30_all,Double j2_3f_31_all)
            {
                string returnStr = string.Empty;
                // Same fifteen-part structure as Formula471, for this group's values.
                returnStr = (Math.Abs(j2_3f_12_all - (j2_3f_13_all + j2_3f_14_all + j2_3f_15_all + j2_3f_16_all + j2_3f_17_all + j2_3f_18_all + j2_3f_19_all + j2_3f_20_all + j2_3f_25_all + j2_3f_26_all + j2_3f_27_all + j2_3f_28_all + j2_3f_29_all + j2_3f_30_all + j2_3f_31_all)) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula481(Double j2_4_08_all,Double j2_4_01_all)
            {
                string returnStr = string.Empty;
                // Tolerant equality between two values.
                returnStr = (Math.Abs(j2_4_08_all - j2_4_01_all) < 1e-05).ToString();
                return returnStr;
            } 

            public string Formula482(Double j2_4_all_01,Double j2_4_all_02)
            {
                string returnStr = string.Empty;
                returnStr = (j2_4_all_01 - j2_4_all_02 >= -1e-05).ToString();
                return returnStr;
            } 

            /// <summary>
            /// Tolerant "less than or equal" check: the first value may exceed the second by up to
            /// 1e-05 and still pass.
            /// </summary>
            public string Formula840(Double j2_3_97_all,Double j2_3_77_all)
            {
                string returnStr = string.Empty;
                // Example: 7.000005 against 7 gives 0.000005, which is at most 1e-05, so "True";
                // 7.1 against 7 gives "False". Any first value below the second passes.
                returnStr = (j2_3_97_all - j2_3_77_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula841(Double j2_3_98_all,Double j2_3_78_all)
            {
                string returnStr = string.Empty;
                // Same tolerant "first does not exceed second" test, for the next pair.
                returnStr = (j2_3_98_all - j2_3_78_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula842(Double j2_3_99_all,Double j2_3_79_all)
            {
                string returnStr = string.Empty;
                // Same "first does not exceed second" test.
                returnStr = (j2_3_99_all - j2_3_79_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula843(Double j2_3_100_all,Double j2_3_80_all)
            {
                string returnStr = string.Empty;
                // Same "first does not exceed second" test, for the last pair in this run.
                returnStr = (j2_3_100_all - j2_3_80_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula844(Double j2_3f_89_all,Double j2_3f_72_all)
            {
                string returnStr = string.Empty;
                // Same tolerant upper-bound test as Formula840, applied to this group's pairs;
                // Formula845 to Formula849 repeat it.
                returnStr = (j2_3f_89_all - j2_3f_72_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula845(Double j2_3f_90_all,Double j2_3f_73_all)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3f_90_all - j2_3f_73_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula846(Double j2_3f_91_all,Double j2_3f_74_all)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3f_91_all - j2_3f_74_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula847(Double j2_3f_92_all,Double j2_3f_75_all)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3f_92_all - j2_3f_75_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula848(Double j2_3f_93_all,Double j2_3f_76_all)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3f_93_all - j2_3f_76_all <= 1e-05).ToString();
                return returnStr;
            } 

            public string Formula849(Double j2_3f_94_all,Double j2_3f_77_all)
            {
                string returnStr = string.Empty;
                returnStr = (j2_3f_94_all - j2_3f_77_all <= 1e-05).ToString();
                return returnStr;
            } 

		public string Formula12d8e7cfa8e114ad6b150145f27be9ef0(Double j2_2_04_01)
		{
			string returnStr = string.Empty;
			// Formats the value as text using the current culture's default double formatting.
			returnStr = j2_2_04_01+"";
			return returnStr;
		} 

		/// <summary>
		/// Empty when the value is not positive; otherwise reports whether it reaches 50000,
		/// allowing a shortfall of up to 1e-05.
		/// </summary>
		public string Formula374(Double j2_2_04_01)
		{
			string returnStr = string.Empty;
			if(j2_2_04_01 - 0 > 1e-05)
			{
			// Example: 50000 gives "True", 49999.995 gives -0.005 and "False", and 80000 gives
			// "True"; zero or negative input never reaches this line and yields an empty string.
			returnStr = (j2_2_04_01 - 50000 >= -1e-05).ToString();

			}
			return returnStr;
		} 

		public string Formula165a2dfe1f9ad49e4aa5105c8cb35f717(Double j1_1_01_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value, with no checks.
			returnStr = j1_1_01_01+"";
			return returnStr;
		} 

		/// <summary>
		/// The check runs only when comparing the result of subs(dwdm, 11, 1) with "X" succeeds; in
		/// every other case the method returns an empty string.
		/// </summary>
		public string Formula1(string dwdm,Double j1_1_01_01)
		{
			string returnStr = string.Empty;
			if(subs(dwdm,11,1) == "X")
			{
			// Reports whether the value is zero within the tolerance, so 0.000001 counts as zero
			// and gives "True".
			returnStr = (Math.Abs(j1_1_01_01 - 0) < 1e-05).ToString();

			}
			return returnStr;
		} 

		public string Formula100b8d0f289494f7fbaa3e218aa17b258(Double j1_1_01_01)
		{
			string returnStr = string.Empty;
			// Same plain formatting as Formula165a2dfe1f9ad49e4aa5105c8cb35f717, with the same
			// input.
			returnStr = j1_1_01_01+"";
			return returnStr;
		} 

		public string Formula2c1b8eef7de1744f88d5e3ffe1b38afb6(Double j1_1_52_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j1_1_52_01+"";
			return returnStr;
		} 

		public string Formula37f05e9debea74fc99d41b901f057825d(Double j1_1_37_01,Double j1_1_52_01)
		{
			string returnStr = string.Empty;
			// Returns the quotient as text with no guard. A zero divisor does not throw in double
			// arithmetic; it gives positive or negative infinity, or NaN when both values are
			// zero, and that is what gets formatted.
			returnStr = (j1_1_37_01 / j1_1_52_01)+"";
			return returnStr;
		} 

		public string Formula9b0ef3288d5d4242bd235e136f57c8f630d205c4ccad4b45961b7a8ec13d2e52(Double j1_1_37_01,Double j1_1_52_01)
		{
			string returnStr = string.Empty;
			// The same computation as the method above, so both give identical strings for
			// identical inputs.
			returnStr = (j1_1_37_01 / j1_1_52_01)+"";
			return returnStr;
		} 

		/// <summary>
		/// Range check on a ratio, reached only through four nested guards; if any guard fails, the
		/// result is an empty string.
		/// </summary>
		public string Formula54(Double j1_1_01_01,string xxlbdm,string lsgxdm,Double j1_1_52_01,Double j1_1_37_01)
		{
			string returnStr = string.Empty;
			// The first gate requires the first value to equal 1 within the tolerance.
			if(Math.Abs(j1_1_01_01 - 1) < 1e-05)
			{
				// The exact string "12" blocks the check; the comparison is case- and
				// whitespace-sensitive.
				if(xxlbdm != "12")
				{
					// The check continues only when compare returns something other than "0" for
					// lsgxdm and the four listed codes.
					if(compare(lsgxdm,"11","12","21","22") != "0")
					{
						// Requiring a positive divisor keeps the division below finite.
						if(j1_1_52_01 - 0 > 1e-05)
						{
							// Both bounds are strict. Example: 500000 / 20 = 25000 lies inside,
							// giving "True"; 200000 / 20 = 10000 sits on the lower bound and gives
							// "False", and so does a ratio of exactly 100000.
							returnStr = (j1_1_37_01 / j1_1_52_01 - 10000 > 1e-05 && j1_1_37_01 / j1_1_52_01 - 100000 < -1e-05).ToString();

						}
					}
				}
			}
			return returnStr;
		} 

		public string Formula12f67f9420f9e44a1a977224d871e8114(Double j2_1_08_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j2_1_08_01+"";
			return returnStr;
		} 

		public string Formula236bd0caaf59e4f83a9d8545a5b4439a2(Double j2_1_20_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j2_1_20_01+"";
			return returnStr;
		} 

		public string Formula3724c38dd519444549039b72af6c8a6ad(Double j2_1_12_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j2_1_12_01+"";
			return returnStr;
		} 

		public string Formula4234e926b8d2d49a3a15aeab5bae94c40(Double j2_1_24_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j2_1_24_01+"";
			return returnStr;
		} 

		public string Formulabdf5fae6a63a47d2a5bb2c21451e84cbf009e27998e6457e97eb39f1b0cf18c4(Double j2_1_12_01,Double j2_1_08_01)
		{
			string returnStr = string.Empty;
			// Unguarded ratio as text. Formula325 performs the same division only after checking
			// that the divisor is positive.
			returnStr = (j2_1_12_01 / j2_1_08_01)+"";
			return returnStr;
		} 

		public string Formulad85d6dfd6a984641980473431293b0cd5e689bab8c2843fe9df694198de7d314(Double j2_1_24_01,Double j2_1_20_01)
		{
			string returnStr = string.Empty;
			// Unguarded ratio as text. A zero divisor gives infinity or NaN rather than an
			// exception.
			returnStr = (j2_1_24_01 / j2_1_20_01)+"";
			return returnStr;
		} 

		/// <summary>
		/// Reports whether either of two percentages falls below 5, but only when both divisors are
		/// positive and at least one numerator is positive.
		/// </summary>
		public string Formula325(Double j2_1_08_01,Double j2_1_20_01,Double j2_1_12_01,Double j2_1_24_01)
		{
			string returnStr = string.Empty;
			if(j2_1_08_01 - 0 > 1e-05)
			{
				if(j2_1_20_01 - 0 > 1e-05)
				{
					// Only one numerator has to be positive. If the other is zero, its percentage
					// is 0, so the result is already "True".
					if(j2_1_12_01 - 0 > 1e-05 || j2_1_24_01 - 0 > 1e-05)
					{
					// Example: 3 * 100 / 100 = 3, which is below 5, so "True" without checking the
					// second ratio; with 6 / 100 and 10 / 200 the percentages are 6 and 5, neither
					// below 5, giving "False".
					returnStr = (j2_1_12_01 * 100 / j2_1_08_01 - 5 < -1e-05 || j2_1_24_01 * 100 / j2_1_20_01 - 5 < -1e-05).ToString();

					}
				}
			}
			return returnStr;
		} 

		public string Formula17fdf811160fe43d8a0b50cdfa1bf4bdf(Double j2_1_01_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j2_1_01_01+"";
			return returnStr;
		} 

		public string Formula2bd3c531d5294482cb4b96343f2121219(Double j2_1_32_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j2_1_32_01+"";
			return returnStr;
		} 

		public string Formula3292cd6f12a5641b2ac7ed7eb0d6e7982(Double j2_1_41_01)
		{
			string returnStr = string.Empty;
			// Plain text formatting of the value.
			returnStr = j2_1_41_01+"";
			return returnStr;
		} 

		public string Formulaf1833f80831f4a2e9b2138726e43e5ab5ad158f5f10d46d2821f0861b70ec2c3(Double j2_1_42_01,Double j2_1_43_01,Double j2_1_41_01)
		{
			string returnStr = string.Empty;
			// The two numerators are added before dividing by the third value. A zero divisor
			// gives infinity or NaN instead of throwing.
			returnStr = ((j2_1_42_01 + j2_1_43_01) / j2_1_41_01)+"";
			return returnStr;
		} 

		/// <summary>
		/// Reports whether the combined share of two values in a third exceeds 50 percent. The
		/// first two parameters only act as gates and are not used in the calculation.
		/// </summary>
		public string Formula319(Double j2_1_01_01,Double j2_1_32_01,Double j2_1_41_01,Double j2_1_42_01,Double j2_1_43_01)
		{
			string returnStr = string.Empty;
			// Each of the three nested guards requires a value strictly above the tolerance; if
			// any fails, the result is an empty string.
			if(j2_1_01_01 - 0 > 1e-05)
			{
				if(j2_1_32_01 - 0 > 1e-05)
				{
					if(j2_1_41_01 - 0 > 1e-05)
					{
					// Example: (30 + 25) * 100 / 100 = 55, above 50, giving "True"; (30 + 20) *
					// 100 / 100 = 50 exactly, which does not exceed 50 by more than 1e-05, giving
					// "False".
					returnStr = ((j2_1_42_01 + j2_1_43_01) * 100 / j2_1_41_01 - 50 > 1e-05).ToString();

					}
				}
			}
			// The result is "True", "False", or an empty string when a guard was not met, so
			// callers must handle all three.
			return returnStr;
		} 

            
}
}
