/*
 * Runs checks over long-valued inputs and returns each result as text. Most numbered methods
 * either compare a total with the sum of its parts or test an ordering, and return the bool
 * through bool.ToString(), which gives "True" or "False". Methods with long hex-like suffixes
 * return one operand, a difference or a scaled value as a string, matching one side of a nearby
 * check. The methods share no state and can be called in any order. Formula255 to Formula258 can
 * return the empty string when their guard fails, so callers of those must handle three outcomes.
 * The class derives from MarshalByRefObject, so its instances can be used by reference across
 * application domain boundaries.
 */
using System;
using System.Runtime.Remoting;
namespace Beldevo.Run
{
	public partial class FormulaCSRun : MarshalByRefObject
	{
		/// <summary>
		/// Tests whether the first argument equals the sum of the other five. The sum is done in
		/// long arithmetic and compared exactly, with no tolerance. For example, 10 against
		/// 1+2+3+4+0 gives "True", and 10 against parts that add up to 11 gives "False".
		/// </summary>
		public  string Formula202(long j1_3_02_all, long j1_3_03_all, long j1_3_12_all, long j1_3_30_all, long j1_3_63_all, long j1_3_73_all)
		{
			// The empty initial value is always replaced on the next line. This method, like every
			// method without an if guard here, therefore never returns the empty string.
			string hashtable = string.Empty;
			hashtable=(j1_3_02_all==(j1_3_03_all+j1_3_12_all+j1_3_30_all+j1_3_63_all+j1_3_73_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Tests whether the first argument equals the sum of the seven that follow. One mismatch
		/// in any addend makes the result "False".
		/// </summary>
		public  string Formula203(long j1_3_03_all, long j1_3_04_all, long j1_3_05_all, long j1_3_06_all, long j1_3_07_all, long j1_3_08_all, long j1_3_09_all, long j1_3_10_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_03_all==(j1_3_04_all+j1_3_05_all+j1_3_06_all+j1_3_07_all+j1_3_08_all+j1_3_09_all+j1_3_10_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Inclusive upper bound: "True" when the first value does not exceed the second, so equal
		/// values such as 5 and 5 pass.
		/// </summary>
		public  string Formula204(long j1_3_11_all, long j1_3_10_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_11_all<=j1_3_10_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with thirteen addends, which are all the parameters after the
		/// first.
		/// </summary>
		public  string Formula205(long j1_3_12_all, long j1_3_13_all, long j1_3_14_all, long j1_3_15_all, long j1_3_16_all, long j1_3_17_all, long j1_3_18_all, long j1_3_19_all, long j1_3_20_all, long j1_3_25_all, long j1_3_26_all, long j1_3_27_all, long j1_3_28_all, long j1_3_29_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_12_all==(j1_3_13_all+j1_3_14_all+j1_3_15_all+j1_3_16_all+j1_3_17_all+j1_3_18_all+j1_3_19_all+j1_3_20_all+j1_3_25_all+j1_3_26_all+j1_3_27_all+j1_3_28_all+j1_3_29_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with twenty-six addends, which are all the parameters after the
		/// first. The addends include j1_3_41_all, j1_3_47_all and j1_3_59_all, and each of these
		/// is also the upper bound of a partial sum in Formula209, Formula210 and Formula211.
		/// </summary>
		public  string Formula208(long j1_3_30_all, long j1_3_31_all, long j1_3_32_all, long j1_3_33_all, long j1_3_34_all, long j1_3_35_all, long j1_3_36_all, long j1_3_37_all, long j1_3_38_all, long j1_3_39_all, long j1_3_40_all, long j1_3_41_all, long j1_3_44_all, long j1_3_45_all, long j1_3_46_all, long j1_3_47_all, long j1_3_49_all, long j1_3_50_all, long j1_3_51_all, long j1_3_52_all, long j1_3_53_all, long j1_3_54_all, long j1_3_55_all, long j1_3_56_all, long j1_3_57_all, long j1_3_58_all, long j1_3_59_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_30_all==(j1_3_31_all+j1_3_32_all+j1_3_33_all+j1_3_34_all+j1_3_35_all+j1_3_36_all+j1_3_37_all+j1_3_38_all+j1_3_39_all+j1_3_40_all+j1_3_41_all+j1_3_44_all+j1_3_45_all+j1_3_46_all+j1_3_47_all+j1_3_49_all+j1_3_50_all+j1_3_51_all+j1_3_52_all+j1_3_53_all+j1_3_54_all+j1_3_55_all+j1_3_56_all+j1_3_57_all+j1_3_58_all+j1_3_59_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Inclusive bound on a two-part sum. For example, 3+4 against 7 gives "True" and against 6
		/// gives "False".
		/// </summary>
		public  string Formula209(long j1_3_42_all, long j1_3_43_all, long j1_3_41_all)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_42_all+j1_3_43_all)<=j1_3_41_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// Inclusive upper bound of the first value by the second.
		/// </summary>
		public  string Formula210(long j1_3_48_all, long j1_3_47_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_48_all<=j1_3_47_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// The three-part sum must not exceed j1_3_59_all. For example, 1+2+3 against 6 passes.
		/// </summary>
		public  string Formula211(long j1_3_60_all, long j1_3_61_all, long j1_3_62_all, long j1_3_59_all)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_60_all+j1_3_61_all+j1_3_62_all)<=j1_3_59_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with eight addends. The last addend, j1_3_71_all, is also the
		/// larger side of Formula213.
		/// </summary>
		public  string Formula212(long j1_3_63_all, long j1_3_64_all, long j1_3_65_all, long j1_3_66_all, long j1_3_67_all, long j1_3_68_all, long j1_3_69_all, long j1_3_70_all, long j1_3_71_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_63_all==(j1_3_64_all+j1_3_65_all+j1_3_66_all+j1_3_67_all+j1_3_68_all+j1_3_69_all+j1_3_70_all+j1_3_71_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Uses &gt;=, the reverse direction of the neighbouring bounds: "True" when the first
		/// value is at least the second.
		/// </summary>
		public  string Formula213(long j1_3_71_all, long j1_3_72_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_71_all>=j1_3_72_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with five addends. The total and addends here line up
		/// one-to-one with those of Formula202 through Formula216 to Formula221.
		/// </summary>
		public  string Formula214(long j1_3_79_all, long j1_3_80_all, long j1_3_81_all, long j1_3_82_all, long j1_3_83_all, long j1_3_93_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_79_all==(j1_3_80_all+j1_3_81_all+j1_3_82_all+j1_3_83_all+j1_3_93_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with eight addends. j1_3_83_all is the total here and is also
		/// an addend in Formula214.
		/// </summary>
		public  string Formula215(long j1_3_83_all, long j1_3_84_all, long j1_3_85_all, long j1_3_86_all, long j1_3_87_all, long j1_3_88_all, long j1_3_89_all, long j1_3_90_all, long j1_3_91_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_83_all==(j1_3_84_all+j1_3_85_all+j1_3_86_all+j1_3_87_all+j1_3_88_all+j1_3_89_all+j1_3_90_all+j1_3_91_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// This method and Formula217 to Formula220 each bound one value from the Formula214 group
		/// by its counterpart in the Formula202 group (79 by 02, 80 by 03, 81 by 12, 82 by 30, 83
		/// by 63).
		/// </summary>
		public  string Formula216(long j1_3_79_all, long j1_3_02_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_79_all<=j1_3_02_all).ToString();
			return hashtable;
		}

		public  string Formula217(long j1_3_80_all, long j1_3_03_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_80_all<=j1_3_03_all).ToString();
			return hashtable;
		}

		public  string Formula218(long j1_3_81_all, long j1_3_12_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_81_all<=j1_3_12_all).ToString();
			return hashtable;
		}

		public  string Formula219(long j1_3_82_all, long j1_3_30_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_82_all<=j1_3_30_all).ToString();
			return hashtable;
		}

		public  string Formula220(long j1_3_83_all, long j1_3_63_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_83_all<=j1_3_63_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// Unlike the bounds above, the last pair (93 against 73) must be exactly equal.
		/// </summary>
		public  string Formula221(long j1_3_93_all, long j1_3_73_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_93_all==j1_3_73_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// Together with Formula224, Formula225 and Formula226, this forms a chain: if all four
		/// pass, then all_01 &gt;= all_02 &gt;= all_03 &gt;= all_04 &gt;= all_05.
		/// </summary>
		public  string Formula222(long j1_3_all_01, long j1_3_all_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_all_01>=j1_3_all_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the value unchanged as decimal text, for example 42 gives "42". It is one of the
		/// four operands compared by Formula223.
		/// </summary>
		public  string Formula14f0ff5b869d7403f980d4940445146df(long j1_3_93_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_93_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Pass-through of the second operand of Formula223.
		/// </summary>
		public  string Formula2462fd66720db4defbb9e2e33858421d2(long j1_3_93_02)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_93_02.ToString();
			return hashtable;
		}

		/// <summary>
		/// Pass-through of the third operand of Formula223.
		/// </summary>
		public  string Formula3ddb90652c15b40d1a929f98afc9c56d5(long j1_3_93_03)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_93_03.ToString();
			return hashtable;
		}

		/// <summary>
		/// Pass-through of the fourth operand of Formula223.
		/// </summary>
		public  string Formula493d7e0efc04841f5810ad294f46bfec7(long j1_3_93_04)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_93_04.ToString();
			return hashtable;
		}

		/// <summary>
		/// "True" only when all four values are equal. Each value is compared with the first, so
		/// 7,7,7,7 passes and 7,7,7,8 fails. The &amp;&amp; operators stop at the first mismatch.
		/// </summary>
		public  string Formula223(long j1_3_93_01, long j1_3_93_02, long j1_3_93_03, long j1_3_93_04)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_93_01==j1_3_93_02)&&(j1_3_93_01==j1_3_93_03)&&(j1_3_93_01==j1_3_93_04)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Second link of the &gt;= chain started in Formula222.
		/// </summary>
		public  string Formula224(long j1_3_all_02, long j1_3_all_03)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_all_02>=j1_3_all_03).ToString();
			return hashtable;
		}

		/// <summary>
		/// Third link of the &gt;= chain.
		/// </summary>
		public  string Formula225(long j1_3_all_03, long j1_3_all_04)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_all_03>=j1_3_all_04).ToString();
			return hashtable;
		}

		/// <summary>
		/// Last link of the &gt;= chain.
		/// </summary>
		public  string Formula226(long j1_3_all_04, long j1_3_all_05)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_all_04>=j1_3_all_05).ToString();
			return hashtable;
		}

		/// <summary>
		/// Pass-through operands for Formula227. These four methods follow the same pattern as the
		/// ones that feed Formula223.
		/// </summary>
		public  string Formula1fbb5d21e262748d0ad8b80bb3de0810c(long j1_3_73_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_73_01.ToString();
			return hashtable;
		}

		public  string Formula2d84cbe5e5c8f44b2bb2f7bd4658faa8b(long j1_3_73_02)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_73_02.ToString();
			return hashtable;
		}

		public  string Formula357ae17d5efd641e5b5dcd59053693686(long j1_3_73_03)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_73_03.ToString();
			return hashtable;
		}

		public  string Formula4eef7d251dc194d168221c1441d1153c8(long j1_3_73_04)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_73_04.ToString();
			return hashtable;
		}

		/// <summary>
		/// All-equal check for the four values, with the same short-circuit logic as Formula223.
		/// </summary>
		public  string Formula227(long j1_3_73_01, long j1_3_73_02, long j1_3_73_03, long j1_3_73_04)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_73_01==j1_3_73_02)&&(j1_3_73_01==j1_3_73_03)&&(j1_3_73_01==j1_3_73_04)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the left operand of Formula228 as text.
		/// </summary>
		public  string Formula16a52c0806c8e4a4eab6b1dffd8cca275(long j1_3_59_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_59_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the right operand of Formula228, before it is scaled, as text.
		/// </summary>
		public  string Formula2ec659e3c5465491fa3097f80a19e50e6(long j1_3_30_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_30_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Ratio cap: the first value may be at most 40% of the second. j1_3_30_01*0.4 is a double,
		/// so the long on the left is promoted to double for the comparison. For example, 30
		/// against 100 gives 30 &lt;= 40.0, which is "True", and 50 gives "False".
		/// </summary>
		public  string Formula228(long j1_3_59_01, long j1_3_30_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_59_01<=j1_3_30_01*0.4).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the left operand of Formula231 as text.
		/// </summary>
		public  string Formula141c11470f9994ff49af33fb6f20510c7(long j1_3_77_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_77_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the unscaled right operand of Formula231 as text.
		/// </summary>
		public  string Formula2eb8f6c4345c24079a2236893a0dcb816(long j1_3_01_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_01_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Same 40% cap as Formula228, applied to a different pair. Both sides are compared as
		/// doubles.
		/// </summary>
		public  string Formula231(long j1_3_77_01, long j1_3_01_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_77_01<=j1_3_01_01*0.4).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the left operand of Formula232 as text.
		/// </summary>
		public  string Formula121f26baebfa24dfba38a0122a0049519(long j1_3_82_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_82_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the right operand of Formula232 as text.
		/// </summary>
		public  string Formula2275451a4c43e4869a49a3abfb1d275c3(long j1_3_62_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_62_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// "True" when the first value is at least the second. Equal values pass.
		/// </summary>
		public  string Formula232(long j1_3_82_01, long j1_3_62_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_82_01>=j1_3_62_01).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the value tested by Formula234 as text.
		/// </summary>
		public  string Formula103bd146eaedf4f16844209e4ec8f4a86(long j1_3_79_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_3_79_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Strictly positive check: 0 and any negative value give "False", and 1 gives "True".
		/// </summary>
		public  string Formula234(long j1_3_79_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_79_01>0).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check for the f1 group. j1_3f1_18_all and j1_3f1_28_all are both
		/// addends here and are also summed again in Formula250.
		/// </summary>
		public  string Formula244(long j1_3f1_01_all, long j1_3f1_02_all, long j1_3f1_07_all, long j1_3f1_10_all, long j1_3f1_18_all, long j1_3f1_28_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_01_all==(j1_3f1_02_all+j1_3f1_07_all+j1_3f1_10_all+j1_3f1_18_all+j1_3f1_28_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Uses &gt;= instead of ==, so the listed parts may fall short of the total but may not
		/// exceed it. For example, a total of 10 with parts 2+2+2+2 gives "True".
		/// </summary>
		public  string Formula245(long j1_3f1_02_all, long j1_3f1_03_all, long j1_3f1_04_all, long j1_3f1_05_all, long j1_3f1_06_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_02_all>=(j1_3f1_03_all+j1_3f1_04_all+j1_3f1_05_all+j1_3f1_06_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total must be at least the sum of its two parts.
		/// </summary>
		public  string Formula246(long j1_3f1_07_all, long j1_3f1_08_all, long j1_3f1_09_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_07_all>=(j1_3f1_08_all+j1_3f1_09_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total must be at least the sum of its seven parts.
		/// </summary>
		public  string Formula247(long j1_3f1_10_all, long j1_3f1_11_all, long j1_3f1_12_all, long j1_3f1_13_all, long j1_3f1_14_all, long j1_3f1_15_all, long j1_3f1_16_all, long j1_3f1_17_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_10_all>=(j1_3f1_11_all+j1_3f1_12_all+j1_3f1_13_all+j1_3f1_14_all+j1_3f1_15_all+j1_3f1_16_all+j1_3f1_17_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Exact total-equals-parts check with eight addends.
		/// </summary>
		public  string Formula248(long j1_3f1_18_all, long j1_3f1_19_all, long j1_3f1_20_all, long j1_3f1_21_all, long j1_3f1_22_all, long j1_3f1_23_all, long j1_3f1_24_all, long j1_3f1_25_all, long j1_3f1_26_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_18_all==(j1_3f1_19_all+j1_3f1_20_all+j1_3f1_21_all+j1_3f1_22_all+j1_3f1_23_all+j1_3f1_24_all+j1_3f1_25_all+j1_3f1_26_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Balance identity: j1_3f1_31_all must equal j1_3f1_01_all minus j1_3f1_29_all plus
		/// j1_3f1_30_all. For example, 100, 30 and 5 require 75. The arithmetic runs left to right
		/// in long.
		/// </summary>
		public  string Formula249(long j1_3f1_31_all, long j1_3f1_01_all, long j1_3f1_29_all, long j1_3f1_30_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_31_all==(j1_3f1_01_all-j1_3f1_29_all+j1_3f1_30_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// j1_3f1_29_all, the amount subtracted in Formula249, must equal the sum of two addends of
		/// Formula244.
		/// </summary>
		public  string Formula250(long j1_3f1_29_all, long j1_3f1_18_all, long j1_3f1_28_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_29_all==(j1_3f1_18_all+j1_3f1_28_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with five addends.
		/// </summary>
		public  string Formula251(long j1_3f1_all_01, long j1_3f1_all_02, long j1_3f1_all_03, long j1_3f1_all_04, long j1_3f1_all_05, long j1_3f1_all_06)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3f1_all_01==(j1_3f1_all_02+j1_3f1_all_03+j1_3f1_all_04+j1_3f1_all_05+j1_3f1_all_06)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with four addends for the j1_4 group.
		/// </summary>
		public  string Formula252(long j1_4_08_all, long j1_4_09_all, long j1_4_10_all, long j1_4_11_all, long j1_4_12_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_08_all==(j1_4_09_all+j1_4_10_all+j1_4_11_all+j1_4_12_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Exact equality of two values. Combined with Formula252, it also ties j1_4_01_all to the
		/// four addends there.
		/// </summary>
		public  string Formula253(long j1_4_08_all, long j1_4_01_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_08_all==j1_4_01_all).ToString();
			return hashtable;
		}

		/// <summary>
		/// "True" when the first value is at least the second.
		/// </summary>
		public  string Formula254(long j1_4_all_01, long j1_4_all_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_all_01>=j1_4_all_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Guarded threshold. The bound is tested only for positive input: 150000 gives "True",
		/// 50000 gives "False", and 0 or any negative value leaves the result as the empty string.
		/// </summary>
		public  string Formula255(long j1_4_02_all)
		{
			string hashtable = string.Empty;
			if(j1_4_02_all>0)
			{
				hashtable=(j1_4_02_all>=100000).ToString();
			}
			return hashtable;
		}

		/// <summary>
		/// Same guard pattern as Formula255, with a lower threshold: 20000 gives "True", 5000 gives
		/// "False", and non-positive input gives "".
		/// </summary>
		public  string Formula256(long j1_4_03_all)
		{
			string hashtable = string.Empty;
			if(j1_4_03_all>0)
			{
				hashtable=(j1_4_03_all>=10000).ToString();
			}
			return hashtable;
		}

		/// <summary>
		/// Returns the value bounded by Formula257 as text.
		/// Formula14e4a871a4c584bebb2e029032ea1014f returns the same text for the same input.
		/// </summary>
		public  string Formula1b6fbb66ce8a7475db67321689e9c5353(long j1_4_01_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_4_01_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// The bound is applied only when compare, given lsgxdm and the four codes, returns
		/// anything other than the string "0". Otherwise the empty string is returned.
		/// </summary>
		public  string Formula257(string lsgxdm, long j1_4_01_01)
		{
			string hashtable = string.Empty;
			// A new array is built on each call, and its order is the order in which compare
			// receives the codes.
			string[] pd={"11","12","21","22"};
			if(compare(lsgxdm,pd)!="0")
			{
				// Strict less-than: exactly 1500000000 gives "False", and 1499999999 gives "True".
				hashtable=(j1_4_01_01<1500000000).ToString();
			}
			return hashtable;
		}

		public  string Formula14e4a871a4c584bebb2e029032ea1014f(long j1_4_01_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_4_01_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Same shape as Formula257, with a three-code list and a lower strict bound.
		/// </summary>
		public  string Formula258(string lsgxdm, long j1_4_01_01)
		{
			string hashtable = string.Empty;
			string[] pd={"14","24","25"};
			if(compare(lsgxdm,pd)!="0")
			{
				// Strict bound: exactly 1000000000 gives "False".
				hashtable=(j1_4_01_01<1000000000).ToString();
			}
			return hashtable;
		}

		/// <summary>
		/// Returns the left operand of Formula259 as text.
		/// </summary>
		public  string Formula19a5545c8717943828868f1b347784657(long j1_4_07_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_4_07_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the 30% value as double text rather than long text. It goes through
		/// double.ToString(), which uses the current culture, so the decimal separator and digits
		/// can differ between machines.
		/// </summary>
		public  string Formula23815c0f0af904228b1a8910ed2b567f8(long j1_4_01_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_01_01*0.3).ToString();
			return hashtable;
		}

		/// <summary>
		/// Ratio cap: the first value may be at most 30% of the second, compared as doubles. For
		/// example, 25 against 100 passes and 35 against 100 fails.
		/// </summary>
		public  string Formula259(long j1_4_07_01, long j1_4_01_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_07_01<=j1_4_01_01*0.3).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the left operand of Formula260 as text.
		/// </summary>
		public  string Formula175c25d5fcab9432eaf9c08ab964d044c(long j1_4_12_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_4_12_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the scaled right side of Formula260 as double text, with the same
		/// culture-dependent formatting as Formula23815c0f0af904228b1a8910ed2b567f8.
		/// </summary>
		public  string Formula2a6c903f9cd4e43d9b6e5df9726757b02(long j1_4_08_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_08_01*0.3).ToString();
			return hashtable;
		}

		/// <summary>
		/// Same 30% cap as Formula259, applied to a different pair.
		/// </summary>
		public  string Formula260(long j1_4_12_01, long j1_4_08_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_12_01<=j1_4_08_01*0.3).ToString();
			return hashtable;
		}

		/// <summary>
		/// Total-equals-parts check with six addends.
		/// </summary>
		public  string Formula261(long j1_4_01_all, long j1_4_02_all, long j1_4_03_all, long j1_4_04_all, long j1_4_05_all, long j1_4_06_all, long j1_4_07_all)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_01_all==(j1_4_02_all+j1_4_03_all+j1_4_04_all+j1_4_05_all+j1_4_06_all+j1_4_07_all)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the left operand of Formula262 as text.
		/// </summary>
		public  string Formula15c35acf7725f42dda12c2323a6ec4c7b(long j1_4_13_01)
		{
			string hashtable = string.Empty;
			hashtable=j1_4_13_01.ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the sum that Formula262 compares against, computed in long and returned as text.
		/// </summary>
		public  string Formula2e010192814bd4c9798192a73e96e7b66(long j1_4_14_01, long j1_4_15_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_14_01+j1_4_15_01).ToString();
			return hashtable;
		}

		/// <summary>
		/// Exact equality of a total with two parts. For example, 9 against 4+5 gives "True".
		/// </summary>
		public  string Formula262(long j1_4_13_01, long j1_4_14_01, long j1_4_15_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_4_13_01==(j1_4_14_01+j1_4_15_01)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the left-hand difference of Formula2351 as text. The result can be negative,
		/// which gives a leading minus sign.
		/// </summary>
		public  string Formula1c1ce5bba74a341f08332ddc3b56e6353(long j1_3_02_01, long j1_3_79_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_02_01-j1_3_79_01).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the right-hand difference of Formula2351 as text.
		/// </summary>
		public  string Formula2afafe5267065478191b1be6b3234b3d8(long j1_3_02_02, long j1_3_79_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_02_02-j1_3_79_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Compares two differences: the 01 pair's difference must be at least the 02 pair's. For
		/// example, 100-20=80 against 90-15=75 gives "True", and against 90-5=85 gives "False".
		/// </summary>
		public  string Formula2351(long j1_3_02_01, long j1_3_79_01, long j1_3_02_02, long j1_3_79_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_02_01-j1_3_79_01)>=(j1_3_02_02-j1_3_79_02)).ToString();
			return hashtable;
		}

		/// <summary>
		/// This method and the next return the two differences that Formula2352 compares.
		/// </summary>
		public  string Formula12816136fa8a54a59b4e8204f7dd87da3(long j1_3_03_01, long j1_3_80_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_03_01-j1_3_80_01).ToString();
			return hashtable;
		}

		public  string Formula29b040c89c8ef4fa6b98d0082c1ddaae6(long j1_3_03_02, long j1_3_80_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_03_02-j1_3_80_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Same difference comparison as Formula2351, for the 03 and 80 operands.
		/// </summary>
		public  string Formula2352(long j1_3_03_01, long j1_3_80_01, long j1_3_03_02, long j1_3_80_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_03_01-j1_3_80_01)>=(j1_3_03_02-j1_3_80_02)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Each following group of three methods repeats this pattern. Two methods return one
		/// difference each, and the numbered method checks that the 01 difference is at least the
		/// 02 difference.
		/// </summary>
		public  string Formula1be65b78aad124f15a75f29c39b207ec4(long j1_3_12_01, long j1_3_81_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_12_01-j1_3_81_01).ToString();
			return hashtable;
		}

		public  string Formula27e3350b5221a4bbeac60bd266d47252d(long j1_3_12_02, long j1_3_81_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_12_02-j1_3_81_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 12 and 81 operands.
		/// </summary>
		public  string Formula2353(long j1_3_12_01, long j1_3_81_01, long j1_3_12_02, long j1_3_81_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_12_01-j1_3_81_01)>=(j1_3_12_02-j1_3_81_02)).ToString();
			return hashtable;
		}

		public  string Formula191ffa5e952124ad785bb1db9ba466271(long j1_3_30_01, long j1_3_82_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_30_01-j1_3_82_01).ToString();
			return hashtable;
		}

		public  string Formula25bc93c887b84469eadec597c9ca2a237(long j1_3_30_02, long j1_3_82_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_30_02-j1_3_82_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 30 and 82 operands.
		/// </summary>
		public  string Formula2354(long j1_3_30_01, long j1_3_82_01, long j1_3_30_02, long j1_3_82_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_30_01-j1_3_82_01)>=(j1_3_30_02-j1_3_82_02)).ToString();
			return hashtable;
		}

		public  string Formula17d943063b63243bd80a6e1a658c187d3(long j1_3_63_01, long j1_3_83_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_63_01-j1_3_83_01).ToString();
			return hashtable;
		}

		public  string Formula2be2e9561d0f64a9e91521f814a9f3b16(long j1_3_63_02, long j1_3_83_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_63_02-j1_3_83_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 63 and 83 operands.
		/// </summary>
		public  string Formula2355(long j1_3_63_01, long j1_3_83_01, long j1_3_63_02, long j1_3_83_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_63_01-j1_3_83_01)>=(j1_3_63_02-j1_3_83_02)).ToString();
			return hashtable;
		}

		public  string Formula14edf6e3375b949849220b0629cc42bca(long j1_3_64_01, long j1_3_84_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_64_01-j1_3_84_01).ToString();
			return hashtable;
		}

		public  string Formula2e188079c7ed944b7a2f6618bb6e158a5(long j1_3_64_02, long j1_3_84_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_64_02-j1_3_84_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 64 and 84 operands.
		/// </summary>
		public  string Formula2356(long j1_3_64_01, long j1_3_84_01, long j1_3_64_02, long j1_3_84_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_64_01-j1_3_84_01)>=(j1_3_64_02-j1_3_84_02)).ToString();
			return hashtable;
		}

		public  string Formula1dce6a3092145407fa59d9508827fe0e8(long j1_3_65_01, long j1_3_85_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_65_01-j1_3_85_01).ToString();
			return hashtable;
		}

		public  string Formula2d4c33e4876c442c9b2a9b410532440a8(long j1_3_65_02, long j1_3_85_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_65_02-j1_3_85_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 65 and 85 operands.
		/// </summary>
		public  string Formula2357(long j1_3_65_01, long j1_3_85_01, long j1_3_65_02, long j1_3_85_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_65_01-j1_3_85_01)>=(j1_3_65_02-j1_3_85_02)).ToString();
			return hashtable;
		}

		public  string Formula11297c12e76fe43198f2999bc3b35cc9e(long j1_3_66_01, long j1_3_86_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_66_01-j1_3_86_01).ToString();
			return hashtable;
		}

		public  string Formula20b9a16f7a7214209a4b112aa0bc52ed5(long j1_3_66_02, long j1_3_86_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_66_02-j1_3_86_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 66 and 86 operands.
		/// </summary>
		public  string Formula2358(long j1_3_66_01, long j1_3_86_01, long j1_3_66_02, long j1_3_86_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_66_01-j1_3_86_01)>=(j1_3_66_02-j1_3_86_02)).ToString();
			return hashtable;
		}

		public  string Formula1ab11e24c798248fa923106c347564155(long j1_3_67_01, long j1_3_87_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_67_01-j1_3_87_01).ToString();
			return hashtable;
		}

		public  string Formula273e48c354028452192547e33da76a06b(long j1_3_67_02, long j1_3_87_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_67_02-j1_3_87_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 67 and 87 operands.
		/// </summary>
		public  string Formula2359(long j1_3_67_01, long j1_3_87_01, long j1_3_67_02, long j1_3_87_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_67_01-j1_3_87_01)>=(j1_3_67_02-j1_3_87_02)).ToString();
			return hashtable;
		}

		public  string Formula11283aa50e55640bf98266487127050a0(long j1_3_68_01, long j1_3_88_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_68_01-j1_3_88_01).ToString();
			return hashtable;
		}

		public  string Formula2bf047f1806af4566b678d7e6d7ad80b3(long j1_3_68_02, long j1_3_88_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_68_02-j1_3_88_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 68 and 88 operands.
		/// </summary>
		public  string Formula2360(long j1_3_68_01, long j1_3_88_01, long j1_3_68_02, long j1_3_88_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_68_01-j1_3_88_01)>=(j1_3_68_02-j1_3_88_02)).ToString();
			return hashtable;
		}

		public  string Formula1f757aaaabe3642d39997ba2498128b25(long j1_3_69_01, long j1_3_89_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_69_01-j1_3_89_01).ToString();
			return hashtable;
		}

		public  string Formula28001116e3dcc4c769b754cafd6bfce5d(long j1_3_69_02, long j1_3_89_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_69_02-j1_3_89_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 69 and 89 operands.
		/// </summary>
		public  string Formula2361(long j1_3_69_01, long j1_3_89_01, long j1_3_69_02, long j1_3_89_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_69_01-j1_3_89_01)>=(j1_3_69_02-j1_3_89_02)).ToString();
			return hashtable;
		}

		public  string Formula115e7fe1c44084ce2a3760ecb8a1d5bd0(long j1_3_70_01, long j1_3_90_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_70_01-j1_3_90_01).ToString();
			return hashtable;
		}

		public  string Formula215da58f0d0214eb7bad95c5118a97e66(long j1_3_70_02, long j1_3_90_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_70_02-j1_3_90_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 70 and 90 operands.
		/// </summary>
		public  string Formula2362(long j1_3_70_01, long j1_3_90_01, long j1_3_70_02, long j1_3_90_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_70_01-j1_3_90_01)>=(j1_3_70_02-j1_3_90_02)).ToString();
			return hashtable;
		}

		public  string Formula1ba49a4185f244a679a90ee3b5d4f9f03(long j1_3_71_01, long j1_3_91_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_71_01-j1_3_91_01).ToString();
			return hashtable;
		}

		public  string Formula2ed474e97a104438dbf076d26daa2a8ae(long j1_3_71_02, long j1_3_91_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_71_02-j1_3_91_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 71 and 91 operands.
		/// </summary>
		public  string Formula2363(long j1_3_71_01, long j1_3_91_01, long j1_3_71_02, long j1_3_91_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_71_01-j1_3_91_01)>=(j1_3_71_02-j1_3_91_02)).ToString();
			return hashtable;
		}

		public  string Formula1a8945549cc814a5eb26dbd41c922ad54(long j1_3_72_01, long j1_3_92_01)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_72_01-j1_3_92_01).ToString();
			return hashtable;
		}

		public  string Formula20bfc68b879c34380bb21904a61774eac(long j1_3_72_02, long j1_3_92_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_72_02-j1_3_92_02).ToString();
			return hashtable;
		}

		/// <summary>
		/// Difference comparison for the 72 and 92 operands. This completes the 01-against-02
		/// series.
		/// </summary>
		public  string Formula2364(long j1_3_72_01, long j1_3_92_01, long j1_3_72_02, long j1_3_92_02)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_72_01-j1_3_92_01)>=(j1_3_72_02-j1_3_92_02)).ToString();
			return hashtable;
		}

		/// <summary>
		/// A second series begins here, comparing 02-suffixed differences with 03-suffixed ones.
		/// This helper computes exactly what Formula2afafe5267065478191b1be6b3234b3d8 computes.
		/// </summary>
		public  string Formula10233c2f6820f4ab781827636f7034f76(long j1_3_02_02, long j1_3_79_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_02_02-j1_3_79_02).ToString();
			return hashtable;
		}

		public  string Formula25a0d5ba30f6949cb895b30bce400b3d4(long j1_3_02_03, long j1_3_79_03)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_02_03-j1_3_79_03).ToString();
			return hashtable;
		}

		/// <summary>
		/// The 02 difference must be at least the 03 difference. For example, 50-10=40 against
		/// 45-10=35 gives "True".
		/// </summary>
		public  string Formula2365(long j1_3_02_02, long j1_3_79_02, long j1_3_02_03, long j1_3_79_03)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_02_02-j1_3_79_02)>=(j1_3_02_03-j1_3_79_03)).ToString();
			return hashtable;
		}

		public  string Formula1843199071bdb4fcdb0ffdbdefe259e54(long j1_3_03_02, long j1_3_80_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_03_02-j1_3_80_02).ToString();
			return hashtable;
		}

		public  string Formula23963665bfa214077bc37c853a6c5ce86(long j1_3_03_03, long j1_3_80_03)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_03_03-j1_3_80_03).ToString();
			return hashtable;
		}

		/// <summary>
		/// Second-series difference comparison for the 03 and 80 operands.
		/// </summary>
		public  string Formula2366(long j1_3_03_02, long j1_3_80_02, long j1_3_03_03, long j1_3_80_03)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_03_02-j1_3_80_02)>=(j1_3_03_03-j1_3_80_03)).ToString();
			return hashtable;
		}

		public  string Formula14472c7663deb4e1d9cf131629ddd0309(long j1_3_12_02, long j1_3_81_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_12_02-j1_3_81_02).ToString();
			return hashtable;
		}

		public  string Formula2b69953fb2f054c668eec5624dc02a55c(long j1_3_12_03, long j1_3_81_03)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_12_03-j1_3_81_03).ToString();
			return hashtable;
		}

		/// <summary>
		/// Second-series difference comparison for the 12 and 81 operands.
		/// </summary>
		public  string Formula2367(long j1_3_12_02, long j1_3_81_02, long j1_3_12_03, long j1_3_81_03)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_12_02-j1_3_81_02)>=(j1_3_12_03-j1_3_81_03)).ToString();
			return hashtable;
		}

		public  string Formula1093bddb67cdf410198c99d84428e646d(long j1_3_30_02, long j1_3_82_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_30_02-j1_3_82_02).ToString();
			return hashtable;
		}

		public  string Formula27255546f1d31417680a3d5b80d3415c5(long j1_3_30_03, long j1_3_82_03)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_30_03-j1_3_82_03).ToString();
			return hashtable;
		}

		/// <summary>
		/// Second-series difference comparison for the 30 and 82 operands.
		/// </summary>
		public  string Formula2368(long j1_3_30_02, long j1_3_82_02, long j1_3_30_03, long j1_3_82_03)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_30_02-j1_3_82_02)>=(j1_3_30_03-j1_3_82_03)).ToString();
			return hashtable;
		}

		public  string Formula1d4251b615bcf446c9faf6bec0b3d4b24(long j1_3_63_02, long j1_3_83_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_63_02-j1_3_83_02).ToString();
			return hashtable;
		}

		public  string Formula2dbfe783e87b04e198fc12e30cbc64a9c(long j1_3_63_03, long j1_3_83_03)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_63_03-j1_3_83_03).ToString();
			return hashtable;
		}

		/// <summary>
		/// Second-series difference comparison for the 63 and 83 operands.
		/// </summary>
		public  string Formula2369(long j1_3_63_02, long j1_3_83_02, long j1_3_63_03, long j1_3_83_03)
		{
			string hashtable = string.Empty;
			hashtable=((j1_3_63_02-j1_3_83_02)>=(j1_3_63_03-j1_3_83_03)).ToString();
			return hashtable;
		}

		/// <summary>
		/// Returns the 02 difference of the 64 and 84 operands, the same computation as
		/// Formula2e188079c7ed944b7a2f6618bb6e158a5.
		/// </summary>
		public  string Formula12155a188901944d586535fccc5a7121c(long j1_3_64_02, long j1_3_84_02)
		{
			string hashtable = string.Empty;
			hashtable=(j1_3_64_02-j1_3_84_02).ToString();
			return hashtable;
		}
	}
}
