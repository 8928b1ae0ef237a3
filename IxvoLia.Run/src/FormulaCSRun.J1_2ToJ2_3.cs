/*
 * Evaluates a set of numeric consistency rules over double inputs and returns each verdict or
 * intermediate value as a string. The numbered methods are the rules. Most of them first test a
 * guard, such as a string code, a nonzero total or a positive value. When the guard fails they
 * return an empty string; otherwise they return Convert.ToString of a boolean, which is "True" or
 * "False". Most hash-suffixed methods return as text the single sum, product, ratio or raw value
 * that a nearby rule tests. Every comparison uses a fixed 0.00001 tolerance, and no method keeps
 * state, so calls can come in any order and, through MarshalByRefObject, across application domain
 * boundaries.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
        /// <summary>
        /// Returns "True" only when each of the 90 row triples in the parameter list passes: the
        /// _01 value must be at least the _02 value plus the matching j1_3f2 value, allowing
        /// 0.00001 of shortfall. If any triple fails, it returns "False". It has no guard, so it
        /// never returns an empty string. Rows run 01 to 74 and then 79 to 94. From row 79 on, each
        /// j1_3 row is paired with the j1_3f2 row three lower (79 with 76, through 94 with 91),
        /// exactly as the parameters are listed.
        /// </summary>
        public string Formula240(double j1_3_01_01, double j1_3_01_02, double j1_3f2_01_01, double j1_3_02_01, double j1_3_02_02, double j1_3f2_02_01, double j1_3_03_01, double j1_3_03_02, double j1_3f2_03_01, double j1_3_04_01, double j1_3_04_02, double j1_3f2_04_01, double j1_3_05_01, double j1_3_05_02, double j1_3f2_05_01, double j1_3_06_01, double j1_3_06_02, double j1_3f2_06_01, double j1_3_07_01, double j1_3_07_02, double j1_3f2_07_01, double j1_3_08_01, double j1_3_08_02, double j1_3f2_08_01, double j1_3_09_01, double j1_3_09_02, double j1_3f2_09_01, double j1_3_10_01, double j1_3_10_02, double j1_3f2_10_01, double j1_3_11_01, double j1_3_11_02, double j1_3f2_11_01, double j1_3_12_01, double j1_3_12_02, double j1_3f2_12_01, double j1_3_13_01, double j1_3_13_02, double j1_3f2_13_01, double j1_3_14_01, double j1_3_14_02, double j1_3f2_14_01, double j1_3_15_01, double j1_3_15_02, double j1_3f2_15_01, double j1_3_16_01, double j1_3_16_02, double j1_3f2_16_01, double j1_3_17_01, double j1_3_17_02, double j1_3f2_17_01, double j1_3_18_01, double j1_3_18_02, double j1_3f2_18_01, double j1_3_19_01, double j1_3_19_02, double j1_3f2_19_01, double j1_3_20_01, double j1_3_20_02, double j1_3f2_20_01, double j1_3_21_01, double j1_3_21_02, double j1_3f2_21_01, double j1_3_22_01, double j1_3_22_02, double j1_3f2_22_01, double j1_3_23_01, double j1_3_23_02, double j1_3f2_23_01, double j1_3_24_01, double j1_3_24_02, double j1_3f2_24_01, double j1_3_25_01, double j1_3_25_02, double j1_3f2_25_01, double j1_3_26_01, double j1_3_26_02, double j1_3f2_26_01, double j1_3_27_01, double j1_3_27_02, double j1_3f2_27_01, double j1_3_28_01, double j1_3_28_02, double j1_3f2_28_01, double j1_3_29_01, double j1_3_29_02, double j1_3f2_29_01, double j1_3_30_01, double j1_3_30_02, double j1_3f2_30_01, double j1_3_31_01, double j1_3_31_02, double j1_3f2_31_01, double j1_3_32_01, double j1_3_32_02, double j1_3f2_32_01, double j1_3_33_01, double j1_3_33_02, double j1_3f2_33_01, double j1_3_34_01, double j1_3_34_02, double j1_3f2_34_01, double j1_3_35_01, double j1_3_35_02, double j1_3f2_35_01, double j1_3_36_01, double j1_3_36_02, double j1_3f2_36_01, double j1_3_37_01, double j1_3_37_02, double j1_3f2_37_01, double j1_3_38_01, double j1_3_38_02, double j1_3f2_38_01, double j1_3_39_01, double j1_3_39_02, double j1_3f2_39_01, double j1_3_40_01, double j1_3_40_02, double j1_3f2_40_01, double j1_3_41_01, double j1_3_41_02, double j1_3f2_41_01, double j1_3_42_01, double j1_3_42_02, double j1_3f2_42_01, double j1_3_43_01, double j1_3_43_02, double j1_3f2_43_01, double j1_3_44_01, double j1_3_44_02, double j1_3f2_44_01, double j1_3_45_01, double j1_3_45_02, double j1_3f2_45_01, double j1_3_46_01, double j1_3_46_02, double j1_3f2_46_01, double j1_3_47_01, double j1_3_47_02, double j1_3f2_47_01, double j1_3_48_01, double j1_3_48_02, double j1_3f2_48_01, double j1_3_49_01, double j1_3_49_02, double j1_3f2_49_01, double j1_3_50_01, double j1_3_50_02, double j1_3f2_50_01, double j1_3_51_01, double j1_3_51_02, double j1_3f2_51_01, double j1_3_52_01, double j1_3_52_02, double j1_3f2_52_01, double j1_3_53_01, double j1_3_53_02, double j1_3f2_53_01, double j1_3_54_01, double j1_3_54_02, double j1_3f2_54_01, double j1_3_55_01, double j1_3_55_02, double j1_3f2_55_01, double j1_3_56_01, double j1_3_56_02, double j1_3f2_56_01, double j1_3_57_01, double j1_3_57_02, double j1_3f2_57_01, double j1_3_58_01, double j1_3_58_02, double j1_3f2_58_01, double j1_3_59_01, double j1_3_59_02, double j1_3f2_59_01, double j1_3_60_01, double j1_3_60_02, double j1_3f2_60_01, double j1_3_61_01, double j1_3_61_02, double j1_3f2_61_01, double j1_3_62_01, double j1_3_62_02, double j1_3f2_62_01, double j1_3_63_01, double j1_3_63_02, double j1_3f2_63_01, double j1_3_64_01, double j1_3_64_02, double j1_3f2_64_01, double j1_3_65_01, double j1_3_65_02, double j1_3f2_65_01, double j1_3_66_01, double j1_3_66_02, double j1_3f2_66_01, double j1_3_67_01, double j1_3_67_02, double j1_3f2_67_01, double j1_3_68_01, double j1_3_68_02, double j1_3f2_68_01, double j1_3_69_01, double j1_3_69_02, double j1_3f2_69_01, double j1_3_70_01, double j1_3_70_02, double j1_3f2_70_01, double j1_3_71_01, double j1_3_71_02, double j1_3f2_71_01, double j1_3_72_01, double j1_3_72_02, double j1_3f2_72_01, double j1_3_73_01, double j1_3_73_02, double j1_3f2_73_01, double j1_3_74_01, double j1_3_74_02, double j1_3f2_74_01, double j1_3_79_01, double j1_3_79_02, double j1_3f2_76_01, double j1_3_80_01, double j1_3_80_02, double j1_3f2_77_01, double j1_3_81_01, double j1_3_81_02, double j1_3f2_78_01, double j1_3_82_01, double j1_3_82_02, double j1_3f2_79_01, double j1_3_83_01, double j1_3_83_02, double j1_3f2_80_01, double j1_3_84_01, double j1_3_84_02, double j1_3f2_81_01, double j1_3_85_01, double j1_3_85_02, double j1_3f2_82_01, double j1_3_86_01, double j1_3_86_02, double j1_3f2_83_01, double j1_3_87_01, double j1_3_87_02, double j1_3f2_84_01, double j1_3_88_01, double j1_3_88_02, double j1_3f2_85_01, double j1_3_89_01, double j1_3_89_02, double j1_3f2_86_01, double j1_3_90_01, double j1_3_90_02, double j1_3f2_87_01, double j1_3_91_01, double j1_3_91_02, double j1_3f2_88_01, double j1_3_92_01, double j1_3_92_02, double j1_3f2_89_01, double j1_3_93_01, double j1_3_93_02, double j1_3f2_90_01, double j1_3_94_01, double j1_3_94_02, double j1_3f2_91_01)
        {
            string Formula240 = string.Empty;
            // Each term subtracts the sum from _01 and compares the result with -0.00001. So a
            // tiny excess still passes: 10 - (7 + 3.000005) = -0.000005. A larger one fails: 10 -
            // (7 + 3.00002) = -0.00002. The && chain stops at the first failing row without
            // changing the result, and a NaN input makes its term false, so the whole result
            // becomes "False".
            Formula240 = Convert.ToString((j1_3_01_01 - (j1_3_01_02 + j1_3f2_01_01) >= -0.00001 && j1_3_02_01 - (j1_3_02_02 + j1_3f2_02_01) >= -0.00001 && j1_3_03_01 - (j1_3_03_02 + j1_3f2_03_01) >= -0.00001 && j1_3_04_01 - (j1_3_04_02 + j1_3f2_04_01) >= -0.00001 && j1_3_05_01 - (j1_3_05_02 + j1_3f2_05_01) >= -0.00001 && j1_3_06_01 - (j1_3_06_02 + j1_3f2_06_01) >= -0.00001 && j1_3_07_01 - (j1_3_07_02 + j1_3f2_07_01) >= -0.00001 && j1_3_08_01 - (j1_3_08_02 + j1_3f2_08_01) >= -0.00001 && j1_3_09_01 - (j1_3_09_02 + j1_3f2_09_01) >= -0.00001 && j1_3_10_01 - (j1_3_10_02 + j1_3f2_10_01) >= -0.00001 && j1_3_11_01 - (j1_3_11_02 + j1_3f2_11_01) >= -0.00001 && j1_3_12_01 - (j1_3_12_02 + j1_3f2_12_01) >= -0.00001 && j1_3_13_01 - (j1_3_13_02 + j1_3f2_13_01) >= -0.00001 && j1_3_14_01 - (j1_3_14_02 + j1_3f2_14_01) >= -0.00001 && j1_3_15_01 - (j1_3_15_02 + j1_3f2_15_01) >= -0.00001 && j1_3_16_01 - (j1_3_16_02 + j1_3f2_16_01) >= -0.00001 && j1_3_17_01 - (j1_3_17_02 + j1_3f2_17_01) >= -0.00001 && j1_3_18_01 - (j1_3_18_02 + j1_3f2_18_01) >= -0.00001 && j1_3_19_01 - (j1_3_19_02 + j1_3f2_19_01) >= -0.00001 && j1_3_20_01 - (j1_3_20_02 + j1_3f2_20_01) >= -0.00001 && j1_3_21_01 - (j1_3_21_02 + j1_3f2_21_01) >= -0.00001 && j1_3_22_01 - (j1_3_22_02 + j1_3f2_22_01) >= -0.00001 && j1_3_23_01 - (j1_3_23_02 + j1_3f2_23_01) >= -0.00001 && j1_3_24_01 - (j1_3_24_02 + j1_3f2_24_01) >= -0.00001 && j1_3_25_01 - (j1_3_25_02 + j1_3f2_25_01) >= -0.00001 && j1_3_26_01 - (j1_3_26_02 + j1_3f2_26_01) >= -0.00001 && j1_3_27_01 - (j1_3_27_02 + j1_3f2_27_01) >= -0.00001 && j1_3_28_01 - (j1_3_28_02 + j1_3f2_28_01) >= -0.00001 && j1_3_29_01 - (j1_3_29_02 + j1_3f2_29_01) >= -0.00001 && j1_3_30_01 - (j1_3_30_02 + j1_3f2_30_01) >= -0.00001 && j1_3_31_01 - (j1_3_31_02 + j1_3f2_31_01) >= -0.00001 && j1_3_32_01 - (j1_3_32_02 + j1_3f2_32_01) >= -0.00001 && j1_3_33_01 - (j1_3_33_02 + j1_3f2_33_01) >= -0.00001 && j1_3_34_01 - (j1_3_34_02 + j1_3f2_34_01) >= -0.00001 && j1_3_35_01 - (j1_3_35_02 + j1_3f2_35_01) >= -0.00001 && j1_3_36_01 - (j1_3_36_02 + j1_3f2_36_01) >= -0.00001 && j1_3_37_01 - (j1_3_37_02 + j1_3f2_37_01) >= -0.00001 && j1_3_38_01 - (j1_3_38_02 + j1_3f2_38_01) >= -0.00001 && j1_3_39_01 - (j1_3_39_02 + j1_3f2_39_01) >= -0.00001 && j1_3_40_01 - (j1_3_40_02 + j1_3f2_40_01) >= -0.00001 && j1_3_41_01 - (j1_3_41_02 + j1_3f2_41_01) >= -0.00001 && j1_3_42_01 - (j1_3_42_02 + j1_3f2_42_01) >= -0.00001 && j1_3_43_01 - (j1_3_43_02 + j1_3f2_43_01) >= -0.00001 && j1_3_44_01 - (j1_3_44_02 + j1_3f2_44_01) >= -0.00001 && j1_3_45_01 - (j1_3_45_02 + j1_3f2_45_01) >= -0.00001 && j1_3_46_01 - (j1_3_46_02 + j1_3f2_46_01) >= -0.00001 && j1_3_47_01 - (j1_3_47_02 + j1_3f2_47_01) >= -0.00001 && j1_3_48_01 - (j1_3_48_02 + j1_3f2_48_01) >= -0.00001 && j1_3_49_01 - (j1_3_49_02 + j1_3f2_49_01) >= -0.00001 && j1_3_50_01 - (j1_3_50_02 + j1_3f2_50_01) >= -0.00001 && j1_3_51_01 - (j1_3_51_02 + j1_3f2_51_01) >= -0.00001 && j1_3_52_01 - (j1_3_52_02 + j1_3f2_52_01) >= -0.00001 && j1_3_53_01 - (j1_3_53_02 + j1_3f2_53_01) >= -0.00001 && j1_3_54_01 - (j1_3_54_02 + j1_3f2_54_01) >= -0.00001 && j1_3_55_01 - (j1_3_55_02 + j1_3f2_55_01) >= -0.00001 && j1_3_56_01 - (j1_3_56_02 + j1_3f2_56_01) >= -0.00001 && j1_3_57_01 - (j1_3_57_02 + j1_3f2_57_01) >= -0.00001 && j1_3_58_01 - (j1_3_58_02 + j1_3f2_58_01) >= -0.00001 && j1_3_59_01 - (j1_3_59_02 + j1_3f2_59_01) >= -0.00001 && j1_3_60_01 - (j1_3_60_02 + j1_3f2_60_01) >= -0.00001 && j1_3_61_01 - (j1_3_61_02 + j1_3f2_61_01) >= -0.00001 && j1_3_62_01 - (j1_3_62_02 + j1_3f2_62_01) >= -0.00001 && j1_3_63_01 - (j1_3_63_02 + j1_3f2_63_01) >= -0.00001 && j1_3_64_01 - (j1_3_64_02 + j1_3f2_64_01) >= -0.00001 && j1_3_65_01 - (j1_3_65_02 + j1_3f2_65_01) >= -0.00001 && j1_3_66_01 - (j1_3_66_02 + j1_3f2_66_01) >= -0.00001 && j1_3_67_01 - (j1_3_67_02 + j1_3f2_67_01) >= -0.00001 && j1_3_68_01 - (j1_3_68_02 + j1_3f2_68_01) >= -0.00001 && j1_3_69_01 - (j1_3_69_02 + j1_3f2_69_01) >= -0.00001 && j1_3_70_01 - (j1_3_70_02 + j1_3f2_70_01) >= -0.00001 && j1_3_71_01 - (j1_3_71_02 + j1_3f2_71_01) >= -0.00001 && j1_3_72_01 - (j1_3_72_02 + j1_3f2_72_01) >= -0.00001 && j1_3_73_01 - (j1_3_73_02 + j1_3f2_73_01) >= -0.00001 && j1_3_74_01 - (j1_3_74_02 + j1_3f2_74_01) >= -0.00001 && j1_3_79_01 - (j1_3_79_02 + j1_3f2_76_01) >= -0.00001 && j1_3_80_01 - (j1_3_80_02 + j1_3f2_77_01) >= -0.00001 && j1_3_81_01 - (j1_3_81_02 + j1_3f2_78_01) >= -0.00001 && j1_3_82_01 - (j1_3_82_02 + j1_3f2_79_01) >= -0.00001 && j1_3_83_01 - (j1_3_83_02 + j1_3f2_80_01) >= -0.00001 && j1_3_84_01 - (j1_3_84_02 + j1_3f2_81_01) >= -0.00001 && j1_3_85_01 - (j1_3_85_02 + j1_3f2_82_01) >= -0.00001 && j1_3_86_01 - (j1_3_86_02 + j1_3f2_83_01) >= -0.00001 && j1_3_87_01 - (j1_3_87_02 + j1_3f2_84_01) >= -0.00001 && j1_3_88_01 - (j1_3_88_02 + j1_3f2_85_01) >= -0.00001 && j1_3_89_01 - (j1_3_89_02 + j1_3f2_86_01) >= -0.00001 && j1_3_90_01 - (j1_3_90_02 + j1_3f2_87_01) >= -0.00001 && j1_3_91_01 - (j1_3_91_02 + j1_3f2_88_01) >= -0.00001 && j1_3_92_01 - (j1_3_92_02 + j1_3f2_89_01) >= -0.00001 && j1_3_93_01 - (j1_3_93_02 + j1_3f2_90_01) >= -0.00001 && j1_3_94_01 - (j1_3_94_02 + j1_3f2_91_01) >= -0.00001)); ;
            return Formula240;
        }
        /// <summary>
        /// Returns j2_1_08_01 divided by the sum of j2_1_03_01 and j2_1_06_01, the same quotient
        /// Formula304 range-checks, formatted with the current culture. For example, 120 / (10 + 2)
        /// gives "10". With no guard, a zero sum gives infinity or NaN text, because double
        /// division by zero does not throw.
        /// </summary>
        public string Formula360348cb875c04c8d8c51dc917eb2c0cf(double j2_1_08_01, double j2_1_03_01, double j2_1_06_01)
        {
            string Formula360348cb875c04c8d8c51dc917eb2c0cf = string.Empty;
            Formula360348cb875c04c8d8c51dc917eb2c0cf = Convert.ToString(j2_1_08_01 / (j2_1_03_01 + j2_1_06_01));;
            return Formula360348cb875c04c8d8c51dc917eb2c0cf;
        }
        /// <summary>
        /// Applies the 5-to-40 ratio rule only to inputs that pass every exclusion: xxlbdm must be
        /// none of the six listed codes, cxfldm must be neither "210" nor "220", and both
        /// j2_1_08_01 and j2_1_03_01 must be above 0.00001.
        /// </summary>
        public string Formula304(string xxlbdm, double j2_1_08_01, double j2_1_03_01, string cxfldm, double j2_1_06_01)
        {
            // Whenever the guard below fails, this empty string is the result, which is distinct
            // from "False".
            string Formula304 = string.Empty;
            // These string tests are exact ordinal equality, so a value such as "08" or " 8" does
            // not match "8" and is not excluded.
            if ((xxlbdm != "8" && xxlbdm != "24" && xxlbdm != "421" && xxlbdm != "422" && xxlbdm != "62" && xxlbdm != "71" && j2_1_08_01 - (0) > 0.00001) && (j2_1_03_01 - (0) > 0.00001 && cxfldm != "210" && cxfldm != "220"))
            {
                // Both bounds are inclusive within the tolerance. For example, 120 / (10 + 2) = 10
                // gives "True", 30 / (5 + 1) = 5 also gives "True", and 450 / (10 + 1) ≈ 40.9
                // gives "False".
                Formula304 = Convert.ToString((j2_1_08_01 / (j2_1_03_01 + j2_1_06_01) - (5) >= -0.00001 && j2_1_08_01 / (j2_1_03_01 + j2_1_06_01) - (40) <= 0.00001));;
            }
            return Formula304;
        }
        /// <summary>
        /// Returns j2_1_09_01 + j2_1_21_01 as text, the sum that Formula356's outer guard tests for
        /// zero.
        /// </summary>
        public string Formula1f742ae814c3d4a37b60f4909ed927dc0(double j2_1_09_01, double j2_1_21_01)
        {
            string Formula1f742ae814c3d4a37b60f4909ed927dc0 = string.Empty;
            Formula1f742ae814c3d4a37b60f4909ed927dc0 = Convert.ToString(j2_1_09_01 + j2_1_21_01);;
            return Formula1f742ae814c3d4a37b60f4909ed927dc0;
        }
        /// <summary>
        /// Returns j2_2_14_01 + j2_3_84_01 as text. The same sum is the value Formula356 checks and
        /// the guard value of Formula424.
        /// </summary>
        public string Formula23b3b0357abac41e1905152f386d144b9(double j2_2_14_01, double j2_3_84_01)
        {
            string Formula23b3b0357abac41e1905152f386d144b9 = string.Empty;
            Formula23b3b0357abac41e1905152f386d144b9 = Convert.ToString(j2_2_14_01 + j2_3_84_01);;
            return Formula23b3b0357abac41e1905152f386d144b9;
        }
        /// <summary>
        /// Gives a verdict only when three nested conditions all hold. First, j2_1_09_01 +
        /// j2_1_21_01 is within 0.00001 of zero. Second, compare does not return "0" for lsgxdm
        /// against the four listed codes. Third, xxlbdm is "412" or "415". It then reports whether
        /// j2_2_14_01 + j2_3_84_01 is also within 0.00001 of zero; if any condition fails, the
        /// result stays empty.
        /// </summary>
        public string Formula356(double j2_1_09_01, double j2_1_21_01, string lsgxdm, string xxlbdm, double j2_2_14_01, double j2_3_84_01)
        {
            string Formula356 = string.Empty;
            // Math.Abs makes this a two-sided zero test, so a sum of -0.000005 counts as zero just
            // as +0.000005 does. Offsetting inputs such as 4 and -4 also pass.
            if (Math.Abs(j2_1_09_01 + j2_1_21_01 - (0)) < 0.00001)
            {
                // lsgxdm is matched through compare rather than ==, and the branch runs for any
                // compare result except the string "0".
                if (compare(lsgxdm, new string[]{ "11", "12", "21", "22" }) != "0")
                {
                    if (xxlbdm == "412" || xxlbdm == "415")
                    {
                        // Only the sum is tested, so 2.5 and -2.5 give "True", while 2.5 and 0
                        // give "False".
                        Formula356 = Convert.ToString((Math.Abs(j2_2_14_01 + j2_3_84_01 - (0)) < 0.00001));
                    }
                }
            }
            return Formula356;
        }
        /// <summary>
        /// Returns the same j2_2_14_01 + j2_3_84_01 sum as
        /// Formula23b3b0357abac41e1905152f386d144b9; here it matches Formula424's guard.
        /// </summary>
        public string Formula1629136051ff4248919ec5db512a34036b4952e0b501442ea99ba928849c8996(double j2_2_14_01, double j2_3_84_01)
        {
            string Formula1629136051ff4248919ec5db512a34036b4952e0b501442ea99ba928849c8996 = string.Empty;
            Formula1629136051ff4248919ec5db512a34036b4952e0b501442ea99ba928849c8996 = Convert.ToString(j2_2_14_01 + j2_3_84_01);;
            return Formula1629136051ff4248919ec5db512a34036b4952e0b501442ea99ba928849c8996;
        }
        /// <summary>
        /// Returns the product of j2_2_14_01 and j2_3_84_01, the value that Formula424's inner test
        /// compares with zero.
        /// </summary>
        public string Formulaaa118dd8a7d14835a8bd7b089f0fa43effce0a7417b74712966083035c4b038c(double j2_2_14_01, double j2_3_84_01)
        {
            string Formulaaa118dd8a7d14835a8bd7b089f0fa43effce0a7417b74712966083035c4b038c = string.Empty;
            Formulaaa118dd8a7d14835a8bd7b089f0fa43effce0a7417b74712966083035c4b038c = Convert.ToString(j2_2_14_01 * j2_3_84_01);;
            return Formulaaa118dd8a7d14835a8bd7b089f0fa43effce0a7417b74712966083035c4b038c;
        }
        /// <summary>
        /// Gives a verdict only when the two values do not sum to zero and compare returns
        /// something other than "0" for both code lists. The verdict is whether their product is
        /// away from zero. For example, 3 and 0 pass the guard with sum 3 but give product 0, so
        /// the result is "False", while 3 and 2 give "True". Small nonzero pairs also fail: 0.001 ×
        /// 0.001 = 0.000001 is inside the tolerance, so the result is "False".
        /// </summary>
        public string Formula424(double j2_2_14_01, double j2_3_84_01, string lsgxdm, string xxlbdm)
        {
            string Formula424 = string.Empty;
            // Inputs that sum to zero are excluded before the product is examined, including
            // offsetting values like 5 and -5.
            if (Math.Abs(j2_2_14_01 + j2_3_84_01 - (0)) > 0.00001)
            {
                // Any compare result other than the string "0" counts as passing, both for lsgxdm
                // here and for xxlbdm in the next test.
                if (compare(lsgxdm, new string[]{ "14", "24", "25" }) != "0")
                {
                    if (compare(xxlbdm, new string[]{ "413", "414", "416", "61", "91" }) != "0")
                    {
                        Formula424 = Convert.ToString((Math.Abs(j2_2_14_01 * j2_3_84_01 - (0)) > 0.00001));
                    }
                }
            }
            return Formula424;
        }
        /// <summary>
        /// Returns the sum of j2_3_20_01, j2_3_65_01 and j2_3_69_01 as text, the quantity
        /// Formula452 requires to be zero.
        /// </summary>
        public string Formula1f9f9c285c58d4074b252639ed566f985(double j2_3_20_01, double j2_3_65_01, double j2_3_69_01)
        {
            string Formula1f9f9c285c58d4074b252639ed566f985 = string.Empty;
            Formula1f9f9c285c58d4074b252639ed566f985 = Convert.ToString(j2_3_20_01 + j2_3_65_01 + j2_3_69_01);;
            return Formula1f9f9c285c58d4074b252639ed566f985;
        }
        /// <summary>
        /// Only for xxlbdm "91", "92" or "941", reports whether the three-value sum lies within
        /// 0.00001 of zero; other codes get the empty string. Because only the sum is tested, 3, -3
        /// and 0 give "True", just as three zeros do.
        /// </summary>
        public string Formula452(string xxlbdm, double j2_3_20_01, double j2_3_65_01, double j2_3_69_01)
        {
            string Formula452 = string.Empty;
            if (xxlbdm == "91" || xxlbdm == "92" || xxlbdm == "941")
            {
                Formula452 = Convert.ToString((Math.Abs(j2_3_20_01 + j2_3_65_01 + j2_3_69_01 - (0)) < 0.00001));
            }
            return Formula452;
        }
        /// <summary>
        /// Passes j2_3_68_01 through Convert.ToString unchanged; Formula453 tests this value.
        /// </summary>
        public string Formula169f62b1085094eaa9959c3fb8debfd24(double j2_3_68_01)
        {
            string Formula169f62b1085094eaa9959c3fb8debfd24 = string.Empty;
            Formula169f62b1085094eaa9959c3fb8debfd24 = Convert.ToString(j2_3_68_01);;
            return Formula169f62b1085094eaa9959c3fb8debfd24;
        }
        /// <summary>
        /// For xxlbdm "91" or "941", reports whether j2_3_68_01 is within 0.00001 of zero: 0.000005
        /// gives "True" and 0.00002 gives "False". Unlike Formula452, the code "92" is not included
        /// here and yields the empty string.
        /// </summary>
        public string Formula453(string xxlbdm, double j2_3_68_01)
        {
            string Formula453 = string.Empty;
            if (xxlbdm == "91" || xxlbdm == "941")
            {
                Formula453 = Convert.ToString((Math.Abs(j2_3_68_01 - (0)) < 0.00001));
            }
            return Formula453;
        }
        /// <summary>
        /// Returns the sum of j2_2 rows 09, 12, 13, 14, 15 and 21 as text, the sum Formula389
        /// tests.
        /// </summary>
        public string Formula1761e40baaf864830ad1762952a4f1291(double j2_2_09_01, double j2_2_12_01, double j2_2_13_01, double j2_2_14_01, double j2_2_15_01, double j2_2_21_01)
        {
            string Formula1761e40baaf864830ad1762952a4f1291 = string.Empty;
            Formula1761e40baaf864830ad1762952a4f1291 = Convert.ToString(j2_2_09_01 + j2_2_12_01 + j2_2_13_01 + j2_2_14_01 + j2_2_15_01 + j2_2_21_01);;
            return Formula1761e40baaf864830ad1762952a4f1291;
        }
        /// <summary>
        /// Applies only to xxlbdm "941". It reports whether the six-value sum is zero within
        /// tolerance, which holds for all zeros and also for values that cancel each other.
        /// </summary>
        public string Formula389(string xxlbdm, double j2_2_09_01, double j2_2_12_01, double j2_2_13_01, double j2_2_14_01, double j2_2_15_01, double j2_2_21_01)
        {
            string Formula389 = string.Empty;
            if (xxlbdm == "941")
            {
                Formula389 = Convert.ToString((Math.Abs(j2_2_09_01 + j2_2_12_01 + j2_2_13_01 + j2_2_14_01 + j2_2_15_01 + j2_2_21_01 - (0)) < 0.00001));
            }
            return Formula389;
        }
        /// <summary>
        /// Returns j2_1_01_01 as text; Formula10068 requires this value to be positive.
        /// </summary>
        public string Formulacc76bf56d8054038b0d2a693245be368b392f4b89578431fb79cc502ceb216d0(double j2_1_01_01)
        {
            string Formulacc76bf56d8054038b0d2a693245be368b392f4b89578431fb79cc502ceb216d0 = string.Empty;
            Formulacc76bf56d8054038b0d2a693245be368b392f4b89578431fb79cc502ceb216d0 = Convert.ToString(j2_1_01_01);;
            return Formulacc76bf56d8054038b0d2a693245be368b392f4b89578431fb79cc502ceb216d0;
        }
        /// <summary>
        /// Returns j2_3_68_01 + j2_3_69_01, Formula10068's second guard value.
        /// </summary>
        public string Formula87b3a3b1f0074d1293ffaf97f0f28fc8d600ef9eae2749afa22ac37fdd51c8c0(double j2_3_68_01, double j2_3_69_01)
        {
            string Formula87b3a3b1f0074d1293ffaf97f0f28fc8d600ef9eae2749afa22ac37fdd51c8c0 = string.Empty;
            Formula87b3a3b1f0074d1293ffaf97f0f28fc8d600ef9eae2749afa22ac37fdd51c8c0 = Convert.ToString(j2_3_68_01 + j2_3_69_01);;
            return Formula87b3a3b1f0074d1293ffaf97f0f28fc8d600ef9eae2749afa22ac37fdd51c8c0;
        }
        /// <summary>
        /// Returns j2_1_08_01 + j2_1_20_01, the sum Formula10068 requires to be positive.
        /// </summary>
        public string Formula2850cfa08d9445ed87c7e590a2d3f863ec9b193056524b9d8f192eb9a758843f(double j2_1_08_01, double j2_1_20_01)
        {
            string Formula2850cfa08d9445ed87c7e590a2d3f863ec9b193056524b9d8f192eb9a758843f = string.Empty;
            Formula2850cfa08d9445ed87c7e590a2d3f863ec9b193056524b9d8f192eb9a758843f = Convert.ToString(j2_1_08_01 + j2_1_20_01);;
            return Formula2850cfa08d9445ed87c7e590a2d3f863ec9b193056524b9d8f192eb9a758843f;
        }
        /// <summary>
        /// Unlike Formula356 and Formula424, this guard proceeds only when compare returns exactly
        /// "0" for xxlbdm against the seven listed codes. It also needs j2_1_01_01 and j2_3_68_01 +
        /// j2_3_69_01 each to be above 0.00001. It then reports whether j2_1_08_01 + j2_1_20_01 is
        /// above 0.00001. For example, with the guards met, 0 and 0.000005 give "False", while 0
        /// and 1 give "True".
        /// </summary>
        public string Formula10068(string xxlbdm, double j2_1_01_01, double j2_3_68_01, double j2_3_69_01, double j2_1_08_01, double j2_1_20_01)
        {
            string Formula10068 = string.Empty;
            // These tests are one-sided, with no Math.Abs, so a negative total fails the guard
            // just as zero does.
            if (compare(xxlbdm, new string[]{ "91", "92", "931", "932", "933", "934", "941" }) == "0" && j2_1_01_01 - (0) > 0.00001 && j2_3_68_01 + j2_3_69_01 - (0) > 0.00001)
            {
                Formula10068 = Convert.ToString((j2_1_08_01 + j2_1_20_01 - (0) > 0.00001));
            }
            return Formula10068;
        }
        /// <summary>
        /// Returns j1_2f1_19_01 as text, the guard value of Formula10241.
        /// </summary>
        public string Formula28d8edcd0c014ef9ac4765f95a92828131c7b6c8744d469b8922400ecd079e20(double j1_2f1_19_01)
        {
            string Formula28d8edcd0c014ef9ac4765f95a92828131c7b6c8744d469b8922400ecd079e20 = string.Empty;
            Formula28d8edcd0c014ef9ac4765f95a92828131c7b6c8744d469b8922400ecd079e20 = Convert.ToString(j1_2f1_19_01);;
            return Formula28d8edcd0c014ef9ac4765f95a92828131c7b6c8744d469b8922400ecd079e20;
        }
        /// <summary>
        /// Returns j1_3f1_01_03 as text, the value Formula10241 requires to be positive.
        /// </summary>
        public string Formula47e806362cc4414ca76a73eb491d21c09ec4ca41807c47fb9dc57cfb90125a0c(double j1_3f1_01_03)
        {
            string Formula47e806362cc4414ca76a73eb491d21c09ec4ca41807c47fb9dc57cfb90125a0c = string.Empty;
            Formula47e806362cc4414ca76a73eb491d21c09ec4ca41807c47fb9dc57cfb90125a0c = Convert.ToString(j1_3f1_01_03);;
            return Formula47e806362cc4414ca76a73eb491d21c09ec4ca41807c47fb9dc57cfb90125a0c;
        }
        /// <summary>
        /// When j1_2f1_19_01 exceeds 0.00001, reports whether j1_3f1_01_03 does too; otherwise the
        /// result is empty. A value of 0.000005 counts as not positive on either side, so 1 and
        /// 0.000005 give "False".
        /// </summary>
        public string Formula10241(double j1_2f1_19_01, double j1_3f1_01_03)
        {
            string Formula10241 = string.Empty;
            if (j1_2f1_19_01 - (0) > 0.00001)
            {
                Formula10241 = Convert.ToString((j1_3f1_01_03 - (0) > 0.00001));
            }
            return Formula10241;
        }
        /// <summary>
        /// Returns j1_1_05_01 + j1_1_10_01, the guard sum of Formula10242.
        /// </summary>
        public string Formulaf9a19a38a6664cfaa82d44540642778e1a88b4e7f07a40f8ac966ad9fcd55d52(double j1_1_05_01, double j1_1_10_01)
        {
            string Formulaf9a19a38a6664cfaa82d44540642778e1a88b4e7f07a40f8ac966ad9fcd55d52 = string.Empty;
            Formulaf9a19a38a6664cfaa82d44540642778e1a88b4e7f07a40f8ac966ad9fcd55d52 = Convert.ToString(j1_1_05_01 + j1_1_10_01);;
            return Formulaf9a19a38a6664cfaa82d44540642778e1a88b4e7f07a40f8ac966ad9fcd55d52;
        }
        /// <summary>
        /// Returns j1_3f1_01_04 as text, the value Formula10242 checks.
        /// </summary>
        public string Formulab2b751efdedd484093833d495b54434d9dbedb30eeb643e6bfa1fc78b6efbd70(double j1_3f1_01_04)
        {
            string Formulab2b751efdedd484093833d495b54434d9dbedb30eeb643e6bfa1fc78b6efbd70 = string.Empty;
            Formulab2b751efdedd484093833d495b54434d9dbedb30eeb643e6bfa1fc78b6efbd70 = Convert.ToString(j1_3f1_01_04);;
            return Formulab2b751efdedd484093833d495b54434d9dbedb30eeb643e6bfa1fc78b6efbd70;
        }
        /// <summary>
        /// Same shape as Formula10241: once the sum of j1_1_05_01 and j1_1_10_01 is above 0.00001,
        /// j1_3f1_01_04 must also be above 0.00001 for "True". A sum of 2 + (-2) fails the guard
        /// and returns empty.
        /// </summary>
        public string Formula10242(double j1_1_05_01, double j1_1_10_01, double j1_3f1_01_04)
        {
            string Formula10242 = string.Empty;
            if (j1_1_05_01 + j1_1_10_01 - (0) > 0.00001)
            {
                Formula10242 = Convert.ToString((j1_3f1_01_04 - (0) > 0.00001));
            }
            return Formula10242;
        }
        /// <summary>
        /// Returns j1_1_06_01 + j1_1_11_01, the guard sum of Formula10243.
        /// </summary>
        public string Formulab3147a48e17049ba84734195a3e35d4a3592a77ad579402b819d2e414648614b(double j1_1_06_01, double j1_1_11_01)
        {
            string Formulab3147a48e17049ba84734195a3e35d4a3592a77ad579402b819d2e414648614b = string.Empty;
            Formulab3147a48e17049ba84734195a3e35d4a3592a77ad579402b819d2e414648614b = Convert.ToString(j1_1_06_01 + j1_1_11_01);;
            return Formulab3147a48e17049ba84734195a3e35d4a3592a77ad579402b819d2e414648614b;
        }
        /// <summary>
        /// Returns j1_3f1_01_05 as text; Formula10243 checks this value.
        /// </summary>
        public string Formulae53a96a8977d4e6abd1973503115af79ecf88298b3644201aff0d37599650741(double j1_3f1_01_05)
        {
            string Formulae53a96a8977d4e6abd1973503115af79ecf88298b3644201aff0d37599650741 = string.Empty;
            Formulae53a96a8977d4e6abd1973503115af79ecf88298b3644201aff0d37599650741 = Convert.ToString(j1_3f1_01_05);;
            return Formulae53a96a8977d4e6abd1973503115af79ecf88298b3644201aff0d37599650741;
        }
        /// <summary>
        /// A third rule of the same one-sided shape, pairing j1_1 rows 06 and 11 with j1_3f1_01_05.
        /// </summary>
        public string Formula10243(double j1_1_06_01, double j1_1_11_01, double j1_3f1_01_05)
        {
            string Formula10243 = string.Empty;
            if (j1_1_06_01 + j1_1_11_01 - (0) > 0.00001)
            {
                Formula10243 = Convert.ToString((j1_3f1_01_05 - (0) > 0.00001));
            }
            return Formula10243;
        }
        /// <summary>
        /// Returns the product that Formula163 uses as its guard.
        /// </summary>
        public string Formula1db837cb142d74986901cb39ecf9fa636(double j1_2_02_01, double j1_3_01_03)
        {
            string Formula1db837cb142d74986901cb39ecf9fa636 = string.Empty;
            Formula1db837cb142d74986901cb39ecf9fa636 = Convert.ToString(j1_2_02_01 * j1_3_01_03);;
            return Formula1db837cb142d74986901cb39ecf9fa636;
        }
        /// <summary>
        /// Returns j1_3_01_03 divided by j1_2_02_01, the quotient Formula163 range-checks. A zero
        /// divisor gives infinity or NaN text.
        /// </summary>
        public string Formula21d831eb1729247b38ee6677371288769(double j1_3_01_03, double j1_2_02_01)
        {
            string Formula21d831eb1729247b38ee6677371288769 = string.Empty;
            Formula21d831eb1729247b38ee6677371288769 = Convert.ToString(j1_3_01_03 / j1_2_02_01);;
            return Formula21d831eb1729247b38ee6677371288769;
        }
        /// <summary>
        /// Reports whether j1_3_01_03 / j1_2_02_01 lies in the range 0.8 to 1.5 inclusive. It does
        /// so only when the product of the two is away from zero, which also keeps the divisor
        /// nonzero. For example, 100 and 120 give 1.2, which is "True", while 100 and 160 give 1.6,
        /// which is "False". Small nonzero inputs are skipped: 0.001 × 0.001 = 0.000001 fails the
        /// guard and returns empty.
        /// </summary>
        public string Formula163(double j1_2_02_01, double j1_3_01_03)
        {
            string Formula163 = string.Empty;
            if (Math.Abs(j1_2_02_01 * j1_3_01_03 - (0)) > 0.00001)
            {
                // The lower test accepts down to 0.8 - 0.00001 and the upper up to 1.5 + 0.00001,
                // so 0.799995 passes. A negative ratio, from one negative input, always fails the
                // lower bound.
                Formula163 = Convert.ToString((j1_3_01_03 / j1_2_02_01 - (0.8) >= -0.00001 && j1_3_01_03 / j1_2_02_01 - (1.5) <= 0.00001));
            }
            return Formula163;
        }
        /// <summary>
        /// Returns j1_3_01_04 times the sum of j1_2 rows 03, 04 and 05, the guard value of
        /// Formula164.
        /// </summary>
        public string Formula16e3b2e8e08714efbbb18fafcdb9d5fa9(double j1_3_01_04, double j1_2_03_01, double j1_2_04_01, double j1_2_05_01)
        {
            string Formula16e3b2e8e08714efbbb18fafcdb9d5fa9 = string.Empty;
            Formula16e3b2e8e08714efbbb18fafcdb9d5fa9 = Convert.ToString(j1_3_01_04 * (j1_2_03_01 + j1_2_04_01 + j1_2_05_01));;
            return Formula16e3b2e8e08714efbbb18fafcdb9d5fa9;
        }
        /// <summary>
        /// Returns j1_3_01_04 divided by that three-row sum, the ratio Formula164 checks.
        /// </summary>
        public string Formula312814a04873e400bac9b9172a4c6ad90(double j1_3_01_04, double j1_2_03_01, double j1_2_04_01, double j1_2_05_01)
        {
            string Formula312814a04873e400bac9b9172a4c6ad90 = string.Empty;
            Formula312814a04873e400bac9b9172a4c6ad90 = Convert.ToString(j1_3_01_04 / (j1_2_03_01 + j1_2_04_01 + j1_2_05_01));;
            return Formula312814a04873e400bac9b9172a4c6ad90;
        }
        /// <summary>
        /// Same 0.8-to-1.5 rule as Formula163, but the divisor is the sum of three j1_2 values. If
        /// the product is within tolerance of zero, including when the three values cancel, the
        /// result stays empty. For example, 150 / (50 + 40 + 10) = 1.5 gives "True".
        /// </summary>
        public string Formula164(double j1_3_01_04, double j1_2_03_01, double j1_2_04_01, double j1_2_05_01)
        {
            string Formula164 = string.Empty;
            if (Math.Abs(j1_3_01_04 * (j1_2_03_01 + j1_2_04_01 + j1_2_05_01) - (0)) > 0.00001)
            {
                Formula164 = Convert.ToString((j1_3_01_04 / (j1_2_03_01 + j1_2_04_01 + j1_2_05_01) - (0.8) >= -0.00001 && j1_3_01_04 / (j1_2_03_01 + j1_2_04_01 + j1_2_05_01) - (1.5) <= 0.00001));
            }
            return Formula164;
        }
        /// <summary>
        /// Returns j1_2_03_01 times the difference of j1_3_01_05 and j1_3_75_05, the guard of
        /// Formula165.
        /// </summary>
        public string Formula38fd4a567369247deb863b2dc7558fcca(double j1_2_03_01, double j1_3_01_05, double j1_3_75_05)
        {
            string Formula38fd4a567369247deb863b2dc7558fcca = string.Empty;
            Formula38fd4a567369247deb863b2dc7558fcca = Convert.ToString(j1_2_03_01 * (j1_3_01_05 - j1_3_75_05));;
            return Formula38fd4a567369247deb863b2dc7558fcca;
        }
        /// <summary>
        /// Returns j1_3_01_05 minus j1_3_75_05, divided by j1_2_03_01, the ratio Formula165 tests.
        /// </summary>
        public string Formula1b99e0b9066e474abb2ce079fb42e9ed0bfc7a6258be49bf888c18495de40a88(double j1_3_01_05, double j1_3_75_05, double j1_2_03_01)
        {
            string Formula1b99e0b9066e474abb2ce079fb42e9ed0bfc7a6258be49bf888c18495de40a88 = string.Empty;
            Formula1b99e0b9066e474abb2ce079fb42e9ed0bfc7a6258be49bf888c18495de40a88 = Convert.ToString((j1_3_01_05 - j1_3_75_05) / j1_2_03_01);;
            return Formula1b99e0b9066e474abb2ce079fb42e9ed0bfc7a6258be49bf888c18495de40a88;
        }
        /// <summary>
        /// Computes the same expression as the method above, with the same parameters in the same
        /// order.
        /// </summary>
        public string Formula63b81da244f64200bd650bfe82d633ccd2fc8c6d30a64e5cb32845b5ab200fa5(double j1_3_01_05, double j1_3_75_05, double j1_2_03_01)
        {
            string Formula63b81da244f64200bd650bfe82d633ccd2fc8c6d30a64e5cb32845b5ab200fa5 = string.Empty;
            Formula63b81da244f64200bd650bfe82d633ccd2fc8c6d30a64e5cb32845b5ab200fa5 = Convert.ToString((j1_3_01_05 - j1_3_75_05) / j1_2_03_01);;
            return Formula63b81da244f64200bd650bfe82d633ccd2fc8c6d30a64e5cb32845b5ab200fa5;
        }
        /// <summary>
        /// Checks the net figure j1_3_01_05 minus j1_3_75_05 against j1_2_03_01 using the
        /// 0.8-to-1.5 band. The check is skipped when either the net figure or j1_2_03_01 makes the
        /// product vanish. For example, (130 - 10) / 100 = 1.2 gives "True", while equal j1_3
        /// values give a zero difference and an empty result.
        /// </summary>
        public string Formula165(double j1_2_03_01, double j1_3_01_05, double j1_3_75_05)
        {
            string Formula165 = string.Empty;
            if (Math.Abs(j1_2_03_01 * (j1_3_01_05 - j1_3_75_05) - (0)) > 0.00001)
            {
                Formula165 = Convert.ToString(((j1_3_01_05 - j1_3_75_05) / j1_2_03_01 - (0.8) >= -0.00001 && (j1_3_01_05 - j1_3_75_05) / j1_2_03_01 - (1.5) <= 0.00001));
            }
            return Formula165;
        }
        /// <summary>
        /// Returns j2_3_01_05 minus j2_3_81_05, the difference Formula417 requires to be nonzero.
        /// </summary>
        public string Formula16e1900cd00d0439d826177031c220657(double j2_3_01_05, double j2_3_81_05)
        {
            string Formula16e1900cd00d0439d826177031c220657 = string.Empty;
            Formula16e1900cd00d0439d826177031c220657 = Convert.ToString(j2_3_01_05 - j2_3_81_05);;
            return Formula16e1900cd00d0439d826177031c220657;
        }
        /// <summary>
        /// Returns j2_2_03_01 as text, the divisor of Formula417.
        /// </summary>
        public string Formula1b233100b1674d9b9f72d1d46fd21ab4d2751b4f8cae4597ba6615d4c245ec81(double j2_2_03_01)
        {
            string Formula1b233100b1674d9b9f72d1d46fd21ab4d2751b4f8cae4597ba6615d4c245ec81 = string.Empty;
            Formula1b233100b1674d9b9f72d1d46fd21ab4d2751b4f8cae4597ba6615d4c245ec81 = Convert.ToString(j2_2_03_01);;
            return Formula1b233100b1674d9b9f72d1d46fd21ab4d2751b4f8cae4597ba6615d4c245ec81;
        }
        /// <summary>
        /// Returns the plain ratio of that difference to j2_2_03_01. Formula417 compares the same
        /// ratio multiplied by 100, so 0.9 here corresponds to 90 there.
        /// </summary>
        public string Formula6d3bf44f7b0e4ce2b184d4beb09ada551a3e73bb70a14cb383095be86a9c0259(double j2_3_01_05, double j2_3_81_05, double j2_2_03_01)
        {
            string Formula6d3bf44f7b0e4ce2b184d4beb09ada551a3e73bb70a14cb383095be86a9c0259 = string.Empty;
            Formula6d3bf44f7b0e4ce2b184d4beb09ada551a3e73bb70a14cb383095be86a9c0259 = Convert.ToString((j2_3_01_05 - j2_3_81_05) / j2_2_03_01);;
            return Formula6d3bf44f7b0e4ce2b184d4beb09ada551a3e73bb70a14cb383095be86a9c0259;
        }
        /// <summary>
        /// Reports whether the difference is 80 to 150 percent of j2_2_03_01. It applies only when
        /// the difference is nonzero in either direction and the divisor is above 0.00001. So a
        /// negative divisor is skipped, while a negative difference is tested and fails. For
        /// example, (200 - 110) * 100 / 100 = 90 gives "True", while a result of 160 gives "False".
        /// </summary>
        public string Formula417(double j2_3_01_05, double j2_3_81_05, double j2_2_03_01)
        {
            string Formula417 = string.Empty;
            if (Math.Abs(j2_3_01_05 - j2_3_81_05 - (0)) > 0.00001 && j2_2_03_01 - (0) > 0.00001)
            {
                // Multiplying by 100 first keeps the bounds as whole percentages. The 0.00001
                // tolerance therefore applies in percentage units here, not ratio units.
                Formula417 = Convert.ToString(((j2_3_01_05 - j2_3_81_05) * 100 / j2_2_03_01 - (80) >= -0.00001 && (j2_3_01_05 - j2_3_81_05) * 100 / j2_2_03_01 - (150) <= 0.00001));
            }
            return Formula417;
        }
        /// <summary>
        /// Returns j1_2_08_01 as text, the divisor of Formula910.
        /// </summary>
        public string Formulaa6760cf18b654a67841ad01362747d5d347d5fbf650f429988aa00a2c3185e4f(double j1_2_08_01)
        {
            string Formulaa6760cf18b654a67841ad01362747d5d347d5fbf650f429988aa00a2c3185e4f = string.Empty;
            Formulaa6760cf18b654a67841ad01362747d5d347d5fbf650f429988aa00a2c3185e4f = Convert.ToString(j1_2_08_01);;
            return Formulaa6760cf18b654a67841ad01362747d5d347d5fbf650f429988aa00a2c3185e4f;
        }
        /// <summary>
        /// Returns j1_3_01_06 divided by j1_2_08_01, the ratio Formula910 range-checks.
        /// </summary>
        public string Formula631a8d44c4044e84a28ef29e92ea30f85534e4bfbdf848a3b8bbc998f86d4d92(double j1_3_01_06, double j1_2_08_01)
        {
            string Formula631a8d44c4044e84a28ef29e92ea30f85534e4bfbdf848a3b8bbc998f86d4d92 = string.Empty;
            Formula631a8d44c4044e84a28ef29e92ea30f85534e4bfbdf848a3b8bbc998f86d4d92 = Convert.ToString(j1_3_01_06 / j1_2_08_01);;
            return Formula631a8d44c4044e84a28ef29e92ea30f85534e4bfbdf848a3b8bbc998f86d4d92;
        }
        /// <summary>
        /// Guards only on the divisor, so unlike Formula163 a zero j1_3_01_06 still gets a verdict:
        /// ratio 0, which is "False". Two negative inputs give a positive ratio: -10 and -12 yield
        /// 1.2, which is "True".
        /// </summary>
        public string Formula910(double j1_2_08_01, double j1_3_01_06)
        {
            string Formula910 = string.Empty;
            if (Math.Abs(j1_2_08_01 - (0)) > 0.00001)
            {
                Formula910 = Convert.ToString((j1_3_01_06 / j1_2_08_01 - (0.8) >= -0.00001 && j1_3_01_06 / j1_2_08_01 - (1.5) <= 0.00001));
            }
            return Formula910;
        }
        /// <summary>
        /// Returns j2_2_02_01 + j2_2_07_01, the divisor of Formula420.
        /// </summary>
        public string Formula17bd94a4241f54fadacc855197e018e69(double j2_2_02_01, double j2_2_07_01)
        {
            string Formula17bd94a4241f54fadacc855197e018e69 = string.Empty;
            Formula17bd94a4241f54fadacc855197e018e69 = Convert.ToString(j2_2_02_01 + j2_2_07_01);;
            return Formula17bd94a4241f54fadacc855197e018e69;
        }
        /// <summary>
        /// Returns j2_3_01_02 divided by that sum, the ratio Formula420 tests.
        /// </summary>
        public string Formulab8fd1644f644488ba5b1a82a1967752c90e9434984484529b2464f4dce9a8a31(double j2_3_01_02, double j2_2_02_01, double j2_2_07_01)
        {
            string Formulab8fd1644f644488ba5b1a82a1967752c90e9434984484529b2464f4dce9a8a31 = string.Empty;
            Formulab8fd1644f644488ba5b1a82a1967752c90e9434984484529b2464f4dce9a8a31 = Convert.ToString(j2_3_01_02 / (j2_2_02_01 + j2_2_07_01));;
            return Formulab8fd1644f644488ba5b1a82a1967752c90e9434984484529b2464f4dce9a8a31;
        }
        /// <summary>
        /// Checks j2_3_01_02 against the sum of j2_2_02_01 and j2_2_07_01 using the 0.8-to-1.5
        /// band. The check is skipped when the sum is zero within tolerance. For example, 90 / (60
        /// + 40) = 0.9 gives "True".
        /// </summary>
        public string Formula420(double j2_2_02_01, double j2_2_07_01, double j2_3_01_02)
        {
            string Formula420 = string.Empty;
            if (Math.Abs(j2_2_02_01 + j2_2_07_01 - (0)) > 0.00001)
            {
                Formula420 = Convert.ToString((j2_3_01_02 / (j2_2_02_01 + j2_2_07_01) - (0.8) >= -0.00001 && j2_3_01_02 / (j2_2_02_01 + j2_2_07_01) - (1.5) <= 0.00001));
            }
            return Formula420;
        }
        /// <summary>
        /// Returns the product that Formula161 uses as its guard.
        /// </summary>
        public string Formula16c6108301bc14e02a9c579929bb2b623(double j1_2_01_01, double j1_3_01_01)
        {
            string Formula16c6108301bc14e02a9c579929bb2b623 = string.Empty;
            Formula16c6108301bc14e02a9c579929bb2b623 = Convert.ToString(j1_2_01_01 * j1_3_01_01);;
            return Formula16c6108301bc14e02a9c579929bb2b623;
        }
        /// <summary>
        /// Returns j1_3_01_01 divided by j1_2_01_01, the ratio Formula161 tests.
        /// </summary>
        public string Formula3d8f178413ca9419fb8442767d15e0ea1(double j1_3_01_01, double j1_2_01_01)
        {
            string Formula3d8f178413ca9419fb8442767d15e0ea1 = string.Empty;
            Formula3d8f178413ca9419fb8442767d15e0ea1 = Convert.ToString(j1_3_01_01 / j1_2_01_01);;
            return Formula3d8f178413ca9419fb8442767d15e0ea1;
        }
        /// <summary>
        /// Same shape as Formula163 but with a wider band, 0.5 to 1.5. For example, 100 and 60 give
        /// 0.6, which is "True" here but would be "False" under a 0.8 lower bound.
        /// </summary>
        public string Formula161(double j1_2_01_01, double j1_3_01_01)
        {
            string Formula161 = string.Empty;
            if (Math.Abs(j1_2_01_01 * j1_3_01_01 - (0)) > 0.00001)
            {
                Formula161 = Convert.ToString((j1_3_01_01 / j1_2_01_01 - (0.5) >= -0.00001 && j1_3_01_01 / j1_2_01_01 - (1.5) <= 0.00001));
            }
            return Formula161;
        }
        /// <summary>
        /// Returns j2_3_02_03 as text, formatted with the current culture like the other value
        /// methods.
        /// </summary>
        public string Formula23ac88d760f74b02ba2218a5f0799db754738a274baf4fcf886ab219e26bef4d(double j2_3_02_03)
        {
            string Formula23ac88d760f74b02ba2218a5f0799db754738a274baf4fcf886ab219e26bef4d = string.Empty;
            Formula23ac88d760f74b02ba2218a5f0799db754738a274baf4fcf886ab219e26bef4d = Convert.ToString(j2_3_02_03);;
            return Formula23ac88d760f74b02ba2218a5f0799db754738a274baf4fcf886ab219e26bef4d;
        }
    }
}
