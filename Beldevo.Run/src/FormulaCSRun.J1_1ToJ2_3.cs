/*
 * Evaluates cross-check rules over integer cells of two sheets and returns each result as a
 * string, so callers always get text back. Each method is independent: it takes plain long values,
 * plus sometimes the code xxlbdm, and shares no fields or state with the others, so they can be
 * called in any order. The numbered methods return "True" or "False" from bool.ToString(), or an
 * empty string when their guard on xxlbdm or on the inputs is not met. The unnumbered hashed-name
 * methods return the operand totals those checks compare, such as a single cell or a sum of cells.
 * Deriving from MarshalByRefObject lets an instance be called by reference across an application
 * domain boundary.
 */
using System;

namespace Beldevo.Run
{
	/// <summary>
	/// 结局公式运算类，不可修改。
	/// </summary>
	public partial class FormulaCSRun : MarshalByRefObject
	{
		/// <summary>
		/// 勾稽公式240
		/// </summary>
        public string Formula240(long j1_3_01_01, long j1_3_01_02, long j1_3f2_01_01, long j1_3_02_01, long j1_3_02_02, long j1_3f2_02_01, long j1_3_03_01, long j1_3_03_02, long j1_3f2_03_01, long j1_3_04_01, long j1_3_04_02, long j1_3f2_04_01, long j1_3_05_01, long j1_3_05_02, long j1_3f2_05_01, long j1_3_06_01, long j1_3_06_02, long j1_3f2_06_01, long j1_3_07_01, long j1_3_07_02, long j1_3f2_07_01, long j1_3_08_01, long j1_3_08_02, long j1_3f2_08_01, long j1_3_09_01, long j1_3_09_02, long j1_3f2_09_01, long j1_3_10_01, long j1_3_10_02, long j1_3f2_10_01, long j1_3_11_01, long j1_3_11_02, long j1_3f2_11_01, long j1_3_12_01, long j1_3_12_02, long j1_3f2_12_01, long j1_3_13_01, long j1_3_13_02, long j1_3f2_13_01, long j1_3_14_01, long j1_3_14_02, long j1_3f2_14_01, long j1_3_15_01, long j1_3_15_02, long j1_3f2_15_01, long j1_3_16_01, long j1_3_16_02, long j1_3f2_16_01, long j1_3_17_01, long j1_3_17_02, long j1_3f2_17_01, long j1_3_18_01, long j1_3_18_02, long j1_3f2_18_01, long j1_3_19_01, long j1_3_19_02, long j1_3f2_19_01, long j1_3_20_01, long j1_3_20_02, long j1_3f2_20_01, long j1_3_21_01, long j1_3_21_02, long j1_3f2_21_01, long j1_3_22_01, long j1_3_22_02, long j1_3f2_22_01, long j1_3_23_01, long j1_3_23_02, long j1_3f2_23_01, long j1_3_24_01, long j1_3_24_02, long j1_3f2_24_01, long j1_3_25_01, long j1_3_25_02, long j1_3f2_25_01, long j1_3_26_01, long j1_3_26_02, long j1_3f2_26_01, long j1_3_27_01, long j1_3_27_02, long j1_3f2_27_01, long j1_3_28_01, long j1_3_28_02, long j1_3f2_28_01, long j1_3_29_01, long j1_3_29_02, long j1_3f2_29_01, long j1_3_30_01, long j1_3_30_02, long j1_3f2_30_01, long j1_3_31_01, long j1_3_31_02, long j1_3f2_31_01, long j1_3_32_01, long j1_3_32_02, long j1_3f2_32_01, long j1_3_33_01, long j1_3_33_02, long j1_3f2_33_01, long j1_3_34_01, long j1_3_34_02, long j1_3f2_34_01, long j1_3_35_01, long j1_3_35_02, long j1_3f2_35_01, long j1_3_36_01, long j1_3_36_02, long j1_3f2_36_01, long j1_3_37_01, long j1_3_37_02, long j1_3f2_37_01, long j1_3_38_01, long j1_3_38_02, long j1_3f2_38_01, long j1_3_39_01, long j1_3_39_02, long j1_3f2_39_01, long j1_3_40_01, long j1_3_40_02, long j1_3f2_40_01, long j1_3_41_01, long j1_3_41_02, long j1_3f2_41_01, long j1_3_42_01, long j1_3_42_02, long j1_3f2_42_01, long j1_3_43_01, long j1_3_43_02, long j1_3f2_43_01, long j1_3_44_01, long j1_3_44_02, long j1_3f2_44_01, long j1_3_45_01, long j1_3_45_02, long j1_3f2_45_01, long j1_3_46_01, long j1_3_46_02, long j1_3f2_46_01, long j1_3_47_01, long j1_3_47_02, long j1_3f2_47_01, long j1_3_48_01, long j1_3_48_02, long j1_3f2_48_01, long j1_3_49_01, long j1_3_49_02, long j1_3f2_49_01, long j1_3_50_01, long j1_3_50_02, long j1_3f2_50_01, long j1_3_51_01, long j1_3_51_02, long j1_3f2_51_01, long j1_3_52_01, long j1_3_52_02, long j1_3f2_52_01, long j1_3_53_01, long j1_3_53_02, long j1_3f2_53_01, long j1_3_54_01, long j1_3_54_02, long j1_3f2_54_01, long j1_3_55_01, long j1_3_55_02, long j1_3f2_55_01, long j1_3_56_01, long j1_3_56_02, long j1_3f2_56_01, long j1_3_57_01, long j1_3_57_02, long j1_3f2_57_01, long j1_3_58_01, long j1_3_58_02, long j1_3f2_58_01, long j1_3_59_01, long j1_3_59_02, long j1_3f2_59_01, long j1_3_60_01, long j1_3_60_02, long j1_3f2_60_01, long j1_3_61_01, long j1_3_61_02, long j1_3f2_61_01, long j1_3_62_01, long j1_3_62_02, long j1_3f2_62_01, long j1_3_63_01, long j1_3_63_02, long j1_3f2_63_01, long j1_3_64_01, long j1_3_64_02, long j1_3f2_64_01, long j1_3_65_01, long j1_3_65_02, long j1_3f2_65_01, long j1_3_66_01, long j1_3_66_02, long j1_3f2_66_01, long j1_3_67_01, long j1_3_67_02, long j1_3f2_67_01, long j1_3_68_01, long j1_3_68_02, long j1_3f2_68_01, long j1_3_69_01, long j1_3_69_02, long j1_3f2_69_01, long j1_3_70_01, long j1_3_70_02, long j1_3f2_70_01, long j1_3_71_01, long j1_3_71_02, long j1_3f2_71_01, long j1_3_72_01, long j1_3_72_02, long j1_3f2_72_01, long j1_3_73_01, long j1_3_73_02, long j1_3f2_73_01, long j1_3_77_01, long j1_3_77_02, long j1_3f2_74_01, long j1_3_78_01, long j1_3_78_02, long j1_3f2_75_01, long j1_3_79_01, long j1_3_79_02, long j1_3f2_76_01, long j1_3_80_01, long j1_3_80_02, long j1_3f2_77_01, long j1_3_81_01, long j1_3_81_02, long j1_3f2_78_01, long j1_3_82_01, long j1_3_82_02, long j1_3f2_79_01, long j1_3_83_01, long j1_3_83_02, long j1_3f2_80_01, long j1_3_84_01, long j1_3_84_02, long j1_3f2_81_01, long j1_3_85_01, long j1_3_85_02, long j1_3f2_82_01, long j1_3_86_01, long j1_3_86_02, long j1_3f2_83_01, long j1_3_87_01, long j1_3_87_02, long j1_3f2_84_01, long j1_3_88_01, long j1_3_88_02, long j1_3f2_85_01, long j1_3_89_01, long j1_3_89_02, long j1_3f2_86_01, long j1_3_90_01, long j1_3_90_02, long j1_3f2_87_01, long j1_3_91_01, long j1_3_91_02, long j1_3f2_88_01, long j1_3_92_01, long j1_3_92_02, long j1_3f2_89_01, long j1_3_93_01, long j1_3_93_02, long j1_3f2_90_01)
		{
			// Every check starts from an empty string, which stays the result only when a guard
			// skips the comparison; this method has no guard, so it always returns "True" or
			// "False".
			string n = string.Empty;
            // Tests 90 rows of the form col01 >= col02 + f2 column, joined with &&, so evaluation
            // stops at the first row that fails. Row numbers run 01 to 73 and then 77 to 93, while
            // the f2 suffix keeps counting 74 to 90, so row 77 is paired with f2_74_01 and row 93
            // with f2_90_01. The last term !(a < b + c) is the same as a >= b + c for longs. For
            // example, row 01 with 100, 60 and 30 passes because 100 >= 90, but with 100, 60 and
            // 50 it fails because 100 < 110, and the whole result is "False".
            n = (j1_3_01_01 >= j1_3_01_02 + j1_3f2_01_01 && j1_3_02_01 >= j1_3_02_02 + j1_3f2_02_01 && j1_3_03_01 >= j1_3_03_02 + j1_3f2_03_01 && j1_3_04_01 >= j1_3_04_02 + j1_3f2_04_01 && j1_3_05_01 >= j1_3_05_02 + j1_3f2_05_01 && j1_3_06_01 >= j1_3_06_02 + j1_3f2_06_01 && j1_3_07_01 >= j1_3_07_02 + j1_3f2_07_01 && j1_3_08_01 >= j1_3_08_02 + j1_3f2_08_01 && j1_3_09_01 >= j1_3_09_02 + j1_3f2_09_01 && j1_3_10_01 >= j1_3_10_02 + j1_3f2_10_01 && j1_3_11_01 >= j1_3_11_02 + j1_3f2_11_01 && j1_3_12_01 >= j1_3_12_02 + j1_3f2_12_01 && j1_3_13_01 >= j1_3_13_02 + j1_3f2_13_01 && j1_3_14_01 >= j1_3_14_02 + j1_3f2_14_01 && j1_3_15_01 >= j1_3_15_02 + j1_3f2_15_01 && j1_3_16_01 >= j1_3_16_02 + j1_3f2_16_01 && j1_3_17_01 >= j1_3_17_02 + j1_3f2_17_01 && j1_3_18_01 >= j1_3_18_02 + j1_3f2_18_01 && j1_3_19_01 >= j1_3_19_02 + j1_3f2_19_01 && j1_3_20_01 >= j1_3_20_02 + j1_3f2_20_01 && j1_3_21_01 >= j1_3_21_02 + j1_3f2_21_01 && j1_3_22_01 >= j1_3_22_02 + j1_3f2_22_01 && j1_3_23_01 >= j1_3_23_02 + j1_3f2_23_01 && j1_3_24_01 >= j1_3_24_02 + j1_3f2_24_01 && j1_3_25_01 >= j1_3_25_02 + j1_3f2_25_01 && j1_3_26_01 >= j1_3_26_02 + j1_3f2_26_01 && j1_3_27_01 >= j1_3_27_02 + j1_3f2_27_01 && j1_3_28_01 >= j1_3_28_02 + j1_3f2_28_01 && j1_3_29_01 >= j1_3_29_02 + j1_3f2_29_01 && j1_3_30_01 >= j1_3_30_02 + j1_3f2_30_01 && j1_3_31_01 >= j1_3_31_02 + j1_3f2_31_01 && j1_3_32_01 >= j1_3_32_02 + j1_3f2_32_01 && j1_3_33_01 >= j1_3_33_02 + j1_3f2_33_01 && j1_3_34_01 >= j1_3_34_02 + j1_3f2_34_01 && j1_3_35_01 >= j1_3_35_02 + j1_3f2_35_01 && j1_3_36_01 >= j1_3_36_02 + j1_3f2_36_01 && j1_3_37_01 >= j1_3_37_02 + j1_3f2_37_01 && j1_3_38_01 >= j1_3_38_02 + j1_3f2_38_01 && j1_3_39_01 >= j1_3_39_02 + j1_3f2_39_01 && j1_3_40_01 >= j1_3_40_02 + j1_3f2_40_01 && j1_3_41_01 >= j1_3_41_02 + j1_3f2_41_01 && j1_3_42_01 >= j1_3_42_02 + j1_3f2_42_01 && j1_3_43_01 >= j1_3_43_02 + j1_3f2_43_01 && j1_3_44_01 >= j1_3_44_02 + j1_3f2_44_01 && j1_3_45_01 >= j1_3_45_02 + j1_3f2_45_01 && j1_3_46_01 >= j1_3_46_02 + j1_3f2_46_01 && j1_3_47_01 >= j1_3_47_02 + j1_3f2_47_01 && j1_3_48_01 >= j1_3_48_02 + j1_3f2_48_01 && j1_3_49_01 >= j1_3_49_02 + j1_3f2_49_01 && j1_3_50_01 >= j1_3_50_02 + j1_3f2_50_01 && j1_3_51_01 >= j1_3_51_02 + j1_3f2_51_01 && j1_3_52_01 >= j1_3_52_02 + j1_3f2_52_01 && j1_3_53_01 >= j1_3_53_02 + j1_3f2_53_01 && j1_3_54_01 >= j1_3_54_02 + j1_3f2_54_01 && j1_3_55_01 >= j1_3_55_02 + j1_3f2_55_01 && j1_3_56_01 >= j1_3_56_02 + j1_3f2_56_01 && j1_3_57_01 >= j1_3_57_02 + j1_3f2_57_01 && j1_3_58_01 >= j1_3_58_02 + j1_3f2_58_01 && j1_3_59_01 >= j1_3_59_02 + j1_3f2_59_01 && j1_3_60_01 >= j1_3_60_02 + j1_3f2_60_01 && j1_3_61_01 >= j1_3_61_02 + j1_3f2_61_01 && j1_3_62_01 >= j1_3_62_02 + j1_3f2_62_01 && j1_3_63_01 >= j1_3_63_02 + j1_3f2_63_01 && j1_3_64_01 >= j1_3_64_02 + j1_3f2_64_01 && j1_3_65_01 >= j1_3_65_02 + j1_3f2_65_01 && j1_3_66_01 >= j1_3_66_02 + j1_3f2_66_01 && j1_3_67_01 >= j1_3_67_02 + j1_3f2_67_01 && j1_3_68_01 >= j1_3_68_02 + j1_3f2_68_01 && j1_3_69_01 >= j1_3_69_02 + j1_3f2_69_01 && j1_3_70_01 >= j1_3_70_02 + j1_3f2_70_01 && j1_3_71_01 >= j1_3_71_02 + j1_3f2_71_01 && j1_3_72_01 >= j1_3_72_02 + j1_3f2_72_01 && j1_3_73_01 >= j1_3_73_02 + j1_3f2_73_01 && j1_3_77_01 >= j1_3_77_02 + j1_3f2_74_01 && j1_3_78_01 >= j1_3_78_02 + j1_3f2_75_01 && j1_3_79_01 >= j1_3_79_02 + j1_3f2_76_01 && j1_3_80_01 >= j1_3_80_02 + j1_3f2_77_01 && j1_3_81_01 >= j1_3_81_02 + j1_3f2_78_01 && j1_3_82_01 >= j1_3_82_02 + j1_3f2_79_01 && j1_3_83_01 >= j1_3_83_02 + j1_3f2_80_01 && j1_3_84_01 >= j1_3_84_02 + j1_3f2_81_01 && j1_3_85_01 >= j1_3_85_02 + j1_3f2_82_01 && j1_3_86_01 >= j1_3_86_02 + j1_3f2_83_01 && j1_3_87_01 >= j1_3_87_02 + j1_3f2_84_01 && j1_3_88_01 >= j1_3_88_02 + j1_3f2_85_01 && j1_3_89_01 >= j1_3_89_02 + j1_3f2_86_01 && j1_3_90_01 >= j1_3_90_02 + j1_3f2_87_01 && j1_3_91_01 >= j1_3_91_02 + j1_3f2_88_01 && j1_3_92_01 >= j1_3_92_02 + j1_3f2_89_01 && !(j1_3_93_01 < j1_3_93_02 + j1_3f2_90_01)).ToString();
			// bool.ToString() gives "True" or "False" with a leading capital, so callers comparing
			// results must match that exact text.
			return n;
		}
		/// <summary>
		/// Returns j2_3_all_01 unchanged as text. Its shape matches the left side of the per-row
		/// test in Formula476 for the all-row columns, the value compared against
		/// Formula25a0883a83a624036938525e533622c0f.
		/// </summary>
		public string Formula1e45db3129f134af8987604410a04b082(long j2_3_all_01)
		{
			string n = string.Empty;
            // A long always converts to digits, with a minus sign when negative, for example 1200
            // gives "1200"; this method never returns empty.
            n = j2_3_all_01.ToString();
			return n;
		}
		/// <summary>
		/// Adds j2_3_all_02 and j2_3f_all_01 and returns the sum as text. This matches the right
		/// side of the a &gt;= b + c pattern, for example 700 and 50 give "750".
		/// </summary>
		public string Formula25a0883a83a624036938525e533622c0f(long j2_3_all_02, long j2_3f_all_01)
		{
			string n = string.Empty;
            // The addition is done in long before conversion, so the string is the decimal form of
            // the full sum.
            n = (j2_3_all_02 + j2_3f_all_01).ToString();
			return n;
		}
		/// <summary>
		/// 勾稽公式476
		/// </summary>
        public string Formula476(long j2_3_01_01, long j2_3_01_02, long j2_3f_01_01, long j2_3_02_01, long j2_3_02_02, long j2_3f_02_01, long j2_3_03_01, long j2_3_03_02, long j2_3f_03_01, long j2_3_04_01, long j2_3_04_02, long j2_3f_04_01, long j2_3_05_01, long j2_3_05_02, long j2_3f_05_01, long j2_3_06_01, long j2_3_06_02, long j2_3f_06_01, long j2_3_07_01, long j2_3_07_02, long j2_3f_07_01, long j2_3_08_01, long j2_3_08_02, long j2_3f_08_01, long j2_3_09_01, long j2_3_09_02, long j2_3f_09_01, long j2_3_10_01, long j2_3_10_02, long j2_3f_10_01, long j2_3_11_01, long j2_3_11_02, long j2_3f_11_01, long j2_3_12_01, long j2_3_12_02, long j2_3f_12_01, long j2_3_13_01, long j2_3_13_02, long j2_3f_13_01, long j2_3_14_01, long j2_3_14_02, long j2_3f_14_01, long j2_3_15_01, long j2_3_15_02, long j2_3f_15_01, long j2_3_16_01, long j2_3_16_02, long j2_3f_16_01, long j2_3_17_01, long j2_3_17_02, long j2_3f_17_01, long j2_3_18_01, long j2_3_18_02, long j2_3f_18_01, long j2_3_19_01, long j2_3_19_02, long j2_3f_19_01, long j2_3_20_01, long j2_3_20_02, long j2_3f_20_01, long j2_3_21_01, long j2_3_21_02, long j2_3f_21_01, long j2_3_22_01, long j2_3_22_02, long j2_3f_22_01, long j2_3_23_01, long j2_3_23_02, long j2_3f_23_01, long j2_3_24_01, long j2_3_24_02, long j2_3f_24_01, long j2_3_25_01, long j2_3_25_02, long j2_3f_25_01, long j2_3_26_01, long j2_3_26_02, long j2_3f_26_01, long j2_3_27_01, long j2_3_27_02, long j2_3f_27_01, long j2_3_28_01, long j2_3_28_02, long j2_3f_28_01, long j2_3_29_01, long j2_3_29_02, long j2_3f_29_01, long j2_3_30_01, long j2_3_30_02, long j2_3f_30_01, long j2_3_31_01, long j2_3_31_02, long j2_3f_31_01, long j2_3_32_01, long j2_3_32_02, long j2_3f_32_01, long j2_3_33_01, long j2_3_33_02, long j2_3f_33_01, long j2_3_34_01, long j2_3_34_02, long j2_3f_34_01, long j2_3_35_01, long j2_3_35_02, long j2_3f_35_01, long j2_3_36_01, long j2_3_36_02, long j2_3f_36_01, long j2_3_37_01, long j2_3_37_02, long j2_3f_37_01, long j2_3_38_01, long j2_3_38_02, long j2_3f_38_01, long j2_3_39_01, long j2_3_39_02, long j2_3f_39_01, long j2_3_40_01, long j2_3_40_02, long j2_3f_40_01, long j2_3_41_01, long j2_3_41_02, long j2_3f_41_01, long j2_3_42_01, long j2_3_42_02, long j2_3f_42_01, long j2_3_43_01, long j2_3_43_02, long j2_3f_43_01, long j2_3_44_01, long j2_3_44_02, long j2_3f_44_01, long j2_3_45_01, long j2_3_45_02, long j2_3f_45_01, long j2_3_46_01, long j2_3_46_02, long j2_3f_46_01, long j2_3_47_01, long j2_3_47_02, long j2_3f_47_01, long j2_3_48_01, long j2_3_48_02, long j2_3f_48_01, long j2_3_49_01, long j2_3_49_02, long j2_3f_49_01, long j2_3_50_01, long j2_3_50_02, long j2_3f_50_01, long j2_3_51_01, long j2_3_51_02, long j2_3f_51_01, long j2_3_52_01, long j2_3_52_02, long j2_3f_52_01, long j2_3_53_01, long j2_3_53_02, long j2_3f_53_01, long j2_3_54_01, long j2_3_54_02, long j2_3f_54_01, long j2_3_55_01, long j2_3_55_02, long j2_3f_55_01, long j2_3_56_01, long j2_3_56_02, long j2_3f_56_01, long j2_3_57_01, long j2_3_57_02, long j2_3f_57_01, long j2_3_58_01, long j2_3_58_02, long j2_3f_58_01, long j2_3_59_01, long j2_3_59_02, long j2_3f_59_01, long j2_3_60_01, long j2_3_60_02, long j2_3f_60_01, long j2_3_61_01, long j2_3_61_02, long j2_3f_61_01, long j2_3_62_01, long j2_3_62_02, long j2_3f_62_01, long j2_3_63_01, long j2_3_63_02, long j2_3f_63_01, long j2_3_64_01, long j2_3_64_02, long j2_3f_64_01, long j2_3_65_01, long j2_3_65_02, long j2_3f_65_01, long j2_3_66_01, long j2_3_66_02, long j2_3f_66_01, long j2_3_67_01, long j2_3_67_02, long j2_3f_67_01, long j2_3_68_01, long j2_3_68_02, long j2_3f_68_01, long j2_3_69_01, long j2_3_69_02, long j2_3f_69_01, long j2_3_70_01, long j2_3_70_02, long j2_3f_70_01, long j2_3_71_01, long j2_3_71_02, long j2_3f_71_01, long j2_3_72_01, long j2_3_72_02, long j2_3f_72_01, long j2_3_73_01, long j2_3_73_02, long j2_3f_73_01, long j2_3_74_01, long j2_3_74_02, long j2_3f_74_01, long j2_3_75_01, long j2_3_75_02, long j2_3f_75_01, long j2_3_76_01, long j2_3_76_02, long j2_3f_76_01, long j2_3_77_01, long j2_3_77_02, long j2_3f_77_01, long j2_3_78_01, long j2_3_78_02, long j2_3f_78_01, long j2_3_79_01, long j2_3_79_02, long j2_3f_79_01, long j2_3_83_01, long j2_3_83_02, long j2_3f_80_01, long j2_3_84_01, long j2_3_84_02, long j2_3f_81_01, long j2_3_85_01, long j2_3_85_02, long j2_3f_82_01, long j2_3_86_01, long j2_3_86_02, long j2_3f_83_01, long j2_3_87_01, long j2_3_87_02, long j2_3f_84_01, long j2_3_88_01, long j2_3_88_02, long j2_3f_85_01, long j2_3_89_01, long j2_3_89_02, long j2_3f_86_01, long j2_3_90_01, long j2_3_90_02, long j2_3f_87_01, long j2_3_91_01, long j2_3_91_02, long j2_3f_88_01, long j2_3_92_01, long j2_3_92_02, long j2_3f_89_01, long j2_3_93_01, long j2_3_93_02, long j2_3f_90_01, long j2_3_94_01, long j2_3_94_02, long j2_3f_91_01, long j2_3_95_01, long j2_3_95_02, long j2_3f_92_01, long j2_3_96_01, long j2_3_96_02, long j2_3f_93_01, long j2_3_97_01, long j2_3_97_02, long j2_3f_94_01, long j2_3_98_01, long j2_3_98_02, long j2_3f_95_01, long j2_3_99_01, long j2_3_99_02, long j2_3f_96_01)
		{
			// The empty start value is always replaced, so this method returns "True" or "False".
			string n = string.Empty;
            // Tests 96 rows of the form col01 >= col02 + f column, stopping at the first failure.
            // Rows 01 to 79 use matching f suffixes, then rows 83 to 99 pair with f_80_01 to
            // f_96_01, so row 83 uses j2_3f_80_01. The last term is written as !(a < b + c), which
            // for longs is the same test as the others. For example, row 01 with 5, 5 and 0 passes
            // because 5 >= 5, so equality counts as success.
            n = (j2_3_01_01 >= j2_3_01_02 + j2_3f_01_01 && j2_3_02_01 >= j2_3_02_02 + j2_3f_02_01 && j2_3_03_01 >= j2_3_03_02 + j2_3f_03_01 && j2_3_04_01 >= j2_3_04_02 + j2_3f_04_01 && j2_3_05_01 >= j2_3_05_02 + j2_3f_05_01 && j2_3_06_01 >= j2_3_06_02 + j2_3f_06_01 && j2_3_07_01 >= j2_3_07_02 + j2_3f_07_01 && j2_3_08_01 >= j2_3_08_02 + j2_3f_08_01 && j2_3_09_01 >= j2_3_09_02 + j2_3f_09_01 && j2_3_10_01 >= j2_3_10_02 + j2_3f_10_01 && j2_3_11_01 >= j2_3_11_02 + j2_3f_11_01 && j2_3_12_01 >= j2_3_12_02 + j2_3f_12_01 && j2_3_13_01 >= j2_3_13_02 + j2_3f_13_01 && j2_3_14_01 >= j2_3_14_02 + j2_3f_14_01 && j2_3_15_01 >= j2_3_15_02 + j2_3f_15_01 && j2_3_16_01 >= j2_3_16_02 + j2_3f_16_01 && j2_3_17_01 >= j2_3_17_02 + j2_3f_17_01 && j2_3_18_01 >= j2_3_18_02 + j2_3f_18_01 && j2_3_19_01 >= j2_3_19_02 + j2_3f_19_01 && j2_3_20_01 >= j2_3_20_02 + j2_3f_20_01 && j2_3_21_01 >= j2_3_21_02 + j2_3f_21_01 && j2_3_22_01 >= j2_3_22_02 + j2_3f_22_01 && j2_3_23_01 >= j2_3_23_02 + j2_3f_23_01 && j2_3_24_01 >= j2_3_24_02 + j2_3f_24_01 && j2_3_25_01 >= j2_3_25_02 + j2_3f_25_01 && j2_3_26_01 >= j2_3_26_02 + j2_3f_26_01 && j2_3_27_01 >= j2_3_27_02 + j2_3f_27_01 && j2_3_28_01 >= j2_3_28_02 + j2_3f_28_01 && j2_3_29_01 >= j2_3_29_02 + j2_3f_29_01 && j2_3_30_01 >= j2_3_30_02 + j2_3f_30_01 && j2_3_31_01 >= j2_3_31_02 + j2_3f_31_01 && j2_3_32_01 >= j2_3_32_02 + j2_3f_32_01 && j2_3_33_01 >= j2_3_33_02 + j2_3f_33_01 && j2_3_34_01 >= j2_3_34_02 + j2_3f_34_01 && j2_3_35_01 >= j2_3_35_02 + j2_3f_35_01 && j2_3_36_01 >= j2_3_36_02 + j2_3f_36_01 && j2_3_37_01 >= j2_3_37_02 + j2_3f_37_01 && j2_3_38_01 >= j2_3_38_02 + j2_3f_38_01 && j2_3_39_01 >= j2_3_39_02 + j2_3f_39_01 && j2_3_40_01 >= j2_3_40_02 + j2_3f_40_01 && j2_3_41_01 >= j2_3_41_02 + j2_3f_41_01 && j2_3_42_01 >= j2_3_42_02 + j2_3f_42_01 && j2_3_43_01 >= j2_3_43_02 + j2_3f_43_01 && j2_3_44_01 >= j2_3_44_02 + j2_3f_44_01 && j2_3_45_01 >= j2_3_45_02 + j2_3f_45_01 && j2_3_46_01 >= j2_3_46_02 + j2_3f_46_01 && j2_3_47_01 >= j2_3_47_02 + j2_3f_47_01 && j2_3_48_01 >= j2_3_48_02 + j2_3f_48_01 && j2_3_49_01 >= j2_3_49_02 + j2_3f_49_01 && j2_3_50_01 >= j2_3_50_02 + j2_3f_50_01 && j2_3_51_01 >= j2_3_51_02 + j2_3f_51_01 && j2_3_52_01 >= j2_3_52_02 + j2_3f_52_01 && j2_3_53_01 >= j2_3_53_02 + j2_3f_53_01 && j2_3_54_01 >= j2_3_54_02 + j2_3f_54_01 && j2_3_55_01 >= j2_3_55_02 + j2_3f_55_01 && j2_3_56_01 >= j2_3_56_02 + j2_3f_56_01 && j2_3_57_01 >= j2_3_57_02 + j2_3f_57_01 && j2_3_58_01 >= j2_3_58_02 + j2_3f_58_01 && j2_3_59_01 >= j2_3_59_02 + j2_3f_59_01 && j2_3_60_01 >= j2_3_60_02 + j2_3f_60_01 && j2_3_61_01 >= j2_3_61_02 + j2_3f_61_01 && j2_3_62_01 >= j2_3_62_02 + j2_3f_62_01 && j2_3_63_01 >= j2_3_63_02 + j2_3f_63_01 && j2_3_64_01 >= j2_3_64_02 + j2_3f_64_01 && j2_3_65_01 >= j2_3_65_02 + j2_3f_65_01 && j2_3_66_01 >= j2_3_66_02 + j2_3f_66_01 && j2_3_67_01 >= j2_3_67_02 + j2_3f_67_01 && j2_3_68_01 >= j2_3_68_02 + j2_3f_68_01 && j2_3_69_01 >= j2_3_69_02 + j2_3f_69_01 && j2_3_70_01 >= j2_3_70_02 + j2_3f_70_01 && j2_3_71_01 >= j2_3_71_02 + j2_3f_71_01 && j2_3_72_01 >= j2_3_72_02 + j2_3f_72_01 && j2_3_73_01 >= j2_3_73_02 + j2_3f_73_01 && j2_3_74_01 >= j2_3_74_02 + j2_3f_74_01 && j2_3_75_01 >= j2_3_75_02 + j2_3f_75_01 && j2_3_76_01 >= j2_3_76_02 + j2_3f_76_01 && j2_3_77_01 >= j2_3_77_02 + j2_3f_77_01 && j2_3_78_01 >= j2_3_78_02 + j2_3f_78_01 && j2_3_79_01 >= j2_3_79_02 + j2_3f_79_01 && j2_3_83_01 >= j2_3_83_02 + j2_3f_80_01 && j2_3_84_01 >= j2_3_84_02 + j2_3f_81_01 && j2_3_85_01 >= j2_3_85_02 + j2_3f_82_01 && j2_3_86_01 >= j2_3_86_02 + j2_3f_83_01 && j2_3_87_01 >= j2_3_87_02 + j2_3f_84_01 && j2_3_88_01 >= j2_3_88_02 + j2_3f_85_01 && j2_3_89_01 >= j2_3_89_02 + j2_3f_86_01 && j2_3_90_01 >= j2_3_90_02 + j2_3f_87_01 && j2_3_91_01 >= j2_3_91_02 + j2_3f_88_01 && j2_3_92_01 >= j2_3_92_02 + j2_3f_89_01 && j2_3_93_01 >= j2_3_93_02 + j2_3f_90_01 && j2_3_94_01 >= j2_3_94_02 + j2_3f_91_01 && j2_3_95_01 >= j2_3_95_02 + j2_3f_92_01 && j2_3_96_01 >= j2_3_96_02 + j2_3f_93_01 && j2_3_97_01 >= j2_3_97_02 + j2_3f_94_01 && j2_3_98_01 >= j2_3_98_02 + j2_3f_95_01 && !(j2_3_99_01 < j2_3_99_02 + j2_3f_96_01)).ToString();
			// Returns "False" as soon as any single row breaks the rule, even if all the others
			// hold.
			return n;
		}
		/// <summary>
		/// Returns the sum of the two j1_1 cells, the same expression Formula35 tests first as its
		/// guard. For example, 3 and 0 give "3".
		/// </summary>
		public string Formula1e37520efdc384846a30ab3c278de5877(long j1_1_30_01, long j1_1_38_01)
		{
			string n = string.Empty;
            // The sum is computed as a long, so a negative cell can cancel a positive one, for
            // example -2 and 2 give "0".
            n = (j1_1_30_01 + j1_1_38_01).ToString();
			return n;
		}
		/// <summary>
		/// Returns the product of the same two cells, the operand Formula35 compares with zero. A
		/// zero in either cell makes it "0", for example 7 and 0 give "0".
		/// </summary>
		public string Formula2f4e6c93f96b046d4aa6655e466fde606(long j1_1_30_01, long j1_1_38_01)
		{
			string n = string.Empty;
            n = (j1_1_30_01 * j1_1_38_01).ToString();
			return n;
		}
		/// <summary>
		/// 勾稽公式35
		/// </summary>
        public string Formula35(long j1_1_30_01, long j1_1_38_01)
		{
			// Stays empty when the guard below is false, which tells callers the rule did not
			// apply.
			string n = string.Empty;
            // The rule applies only when the two cells do not sum to zero. Both cells at 0 skip
            // it, but so do -2 and 2, which give an empty result even though both are non-zero.
            if (j1_1_30_01 + j1_1_38_01 != 0L)
            {
                // "True" only when both cells are non-zero. For example, 3 and 4 give product 12
                // and "True", while 3 and 0 give product 0 and "False".
                n = (!(j1_1_30_01 * j1_1_38_01 == 0L)).ToString();
            }
			// Possible results are "True", "False" or the empty string.
			return n;
		}
		/// <summary>
		/// Returns j2_1_12_01 as text, the left side of the equality in Formula284.
		/// </summary>
		public string Formula230b60531118a4c9ab075df5e0a5a5adc(long j2_1_12_01)
		{
			string n = string.Empty;
            n = j2_1_12_01.ToString();
			return n;
		}
		/// <summary>
		/// _2_1_13+_2_1_14+_2_1_15
		/// </summary>
		public string Formula385241487e1de4e8eb3b87e6ca107067a(long j2_1_13_01, long j2_1_14_01, long j2_1_15_01)
		{
			// Adds the three cells 13, 14 and 15 into one long, the right side of Formula284. For
			// example, 4, 3 and 3 give "10".
			string n = string.Empty;
            n = (j2_1_13_01 + j2_1_14_01 + j2_1_15_01).ToString();
			return n;
		}
		/// <summary>
		/// 勾稽公式284
		/// </summary>
        public string Formula284(string xxlbdm, long j2_1_12_01, long j2_1_13_01, long j2_1_14_01, long j2_1_15_01)
		{
			// Left empty when the category test below does not pass.
			string n = string.Empty;
            // xxlbdm is copied into a local only to pass to compare, and its value is not changed.
            string str = xxlbdm;
            // The rule runs only when compare, given xxlbdm and the three codes listed, returns
            // something other than the string "0". Any other result, including an empty string,
            // lets the check run.
            if (compare(str, new string[] {
                "414",
                "415",
                "412"}) != "0") 
            { 
                // "True" only on exact equality. For example, 10 against 4 + 3 + 3 gives "True",
                // while 10 against 4 + 3 + 2 gives "False".
                n = (j2_1_12_01 == j2_1_13_01 + j2_1_14_01 + j2_1_15_01).ToString();
            }
			// Returns "True", "False" or an empty string.
			return n;
		}
		/// <summary>
		/// Returns j2_1_20_01 as text, the left side of the equality in Formula285.
		/// </summary>
		public string Formula2771c789e1ab14ef6aad79583933ddb75(long j2_1_20_01)
		{
			string n = string.Empty;
            n = j2_1_20_01.ToString();
			return n;
		}
		/// <summary>
		/// _2_1_21+_2_1_22+_2_1_23
		/// </summary>
		public string Formula3c09b779a08a94b5598d0c763ac1a01b8(long j2_1_21_01, long j2_1_22_01, long j2_1_23_01)
		{
			// Sums cells 21, 22 and 23 for the right side of Formula285. For example, 6, 0 and 1
			// give "7".
			string n = string.Empty;
            n = (j2_1_21_01 + j2_1_22_01 + j2_1_23_01).ToString();
			return n;
		}
		/// <summary>
		/// 勾稽公式285
		/// </summary>
        public string Formula285(string xxlbdm, long j2_1_20_01, long j2_1_21_01, long j2_1_22_01, long j2_1_23_01)
		{
			// Stays empty unless the category test passes.
			string n = string.Empty;
            string str = xxlbdm;
            // This is the same gate as Formula284, with the same three codes and the same test
            // against "0", so the two rules apply to the same xxlbdm values.
            if (compare(str, new string[] {
                "414",
                "415",
                "412"}) != "0") 
            { 
                // Cell 20 must equal the sum of cells 21 to 23 exactly. For example, 7 against 6 +
                // 0 + 1 gives "True".
                n = (j2_1_20_01 == j2_1_21_01 + j2_1_22_01 + j2_1_23_01).ToString();
            }
			// Returns "True", "False" or an empty string.
			return n;
		}
		/// <summary>
		/// _2_1_13+_2_1_21
		/// </summary>
		public string Formula1345292302cdc4c0ba1190797bfc38abc(long j2_1_13_01, long j2_1_21_01)
		{
			// Sum of cells 13 and 21, the expression Formula803 requires to be zero.
			string n = string.Empty;
            n = (j2_1_13_01 + j2_1_21_01).ToString();
			return n;
		}
		/// <summary>
		/// 勾稽公式803
		/// </summary>
        public string Formula803(string xxlbdm, long j2_1_13_01, long j2_1_21_01)
		{
			// Stays empty for any xxlbdm other than "414".
			string n = string.Empty;
            // This is an exact, case-sensitive string comparison, not the compare helper. A null
            // xxlbdm compares unequal and gives an empty result without throwing.
            if (xxlbdm == "414")
            {
                // "True" when the two cells cancel out. For example, 0 and 0, or 5 and -5, give
                // "True", while 5 and 0 give "False".
                n = (j2_1_13_01 + j2_1_21_01 == 0L).ToString();
            }
			// Returns "True", "False" or an empty string.
			return n;
		}
		/// <summary>
		/// _2_1_15+_2_1_23
		/// </summary>
		public string Formula1716446683573491bad95549e866ae522(long j2_1_15_01, long j2_1_23_01)
		{
			// Sum of cells 15 and 23, the expression Formula804 tests against zero.
			string n = string.Empty;
            n = (j2_1_15_01 + j2_1_23_01).ToString();
			return n;
		}
		/// <summary>
		/// 勾稽公式804
		/// </summary>
        public string Formula804(string xxlbdm, long j2_1_15_01, long j2_1_23_01)
		{
			// Stays empty for any xxlbdm other than "412".
			string n = string.Empty;
            // Only the single code "412" is matched, unlike the three-code gate in Formula284.
            if (xxlbdm == "412")
            {
                // "True" only when cells 15 and 23 add to exactly 0. For example, 2 and 0 give
                // "False".
                n = (j2_1_15_01 + j2_1_23_01 == 0L).ToString();
            }
			return n;
		}
		/// <summary>
		/// _2_1_09+_2_1_17
		/// </summary>
		public string Formula109669ae3cd5f436e9419d519d4439ba5(long j2_1_09_01, long j2_1_17_01)
		{
			// Sum of cells 09 and 17, the expression Formula805 tests against zero.
			string n = string.Empty;
            n = (j2_1_09_01 + j2_1_17_01).ToString();
			return n;
		}
		/// <summary>
		/// 勾稽公式805
		/// </summary>
        public string Formula805(string xxlbdm, long j2_1_09_01, long j2_1_17_01)
		{
			// Stays empty for any xxlbdm other than "414".
			string n = string.Empty;
            // This is the same exact-match gate as Formula803, so both rules apply to the same
            // code.
            if (xxlbdm == "414")
            {
                // "True" only when cells 09 and 17 add to exactly 0. For example, 1 and 0 give
                // "False".
                n = (j2_1_09_01 + j2_1_17_01 == 0L).ToString();
            }
			return n;
		}
		/// <summary>
		/// _2_1_11+_2_1_19
		/// </summary>
		public string Formula166fa275e03124d849b8544f5b23ee67b(long j2_1_11_01, long j2_1_19_01)
		{
			// Returns the sum of cells 11 and 19 as text. For example, 4 and 6 give "10". The
			// string is passed straight back with no guard, so this method never returns empty.
			string n = string.Empty;
            n = (j2_1_11_01 + j2_1_19_01).ToString();
			return n;
		}
	}
}
