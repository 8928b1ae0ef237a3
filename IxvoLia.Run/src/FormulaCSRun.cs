/*
 * Evaluates numeric data-checking rules over report cells, passed in as double parameters, and a
 * few string codes, with each rule compiled as its own public method that returns a string. Most
 * rules come with one or more companion methods that return a single cell or a sum formatted by
 * double.ToString(). The numbered method then applies the rule quoted in its embedded comment and
 * returns "True" or "False" through bool-to-string concatenation, or an empty string when the
 * rule's precondition does not hold. Every comparison uses a fixed 0.00001 tolerance in place of
 * exact floating-point equality. The methods take all their inputs as parameters and keep no
 * result between calls, so they can be called in any order; because the class derives from
 * MarshalByRefObject, a caller in another application domain can reach an instance through a
 * proxy.
 */
using System;

namespace IxvoLia.Run
{
	public partial class FormulaCSRun : MarshalByRefObject
	{
		/// <summary>
		/// Value methods like this one return the parameter formatted by double.ToString() with the
		/// current culture, so the decimal separator and digit layout depend on the thread's
		/// culture settings; NaN and infinities are formatted rather than rejected.
		/// </summary>
		public string Formula1f12944377556489582ea0cc1c0141676(double j2_1_01_01)
		{
			string ls_res;
			/*
			返回：j2_1_01_01
			*/
			
			ls_res = j2_1_01_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the zero rule only when the character that subs extracts from dwdm equals "X".
		/// Otherwise it returns an empty string, which the caller can tell apart from a "False"
		/// failure.
		/// </summary>
		public string Formula263(string dwdm, double j2_1_01_01)
		{
			string ls_res;
			/*
			返回：IF(MID(dwdm,12,1)='X',j2_1_01_01=0,'')
			*/
			
			ls_res = string.Empty;
			
			// The call passes 11 where the quoted MID expression uses 12, so any change to the
			// position must keep the two consistent with whatever indexing subs uses. The test is
			// an ordinal, case-sensitive string comparison, so a lowercase "x" does not trigger
			// the rule.
			if (subs(	dwdm, 11, 1 ) == "X")
			{
				// The zero test counts a value as equal to 0 when it lies within 0.00001 of it.
				// For example, 0.000005 gives "True" and 0.00002 gives "False". Concatenating the
				// bool with "" produces the text "True" or "False".
				ls_res = (Math.Abs(j2_1_01_01-0) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1764ca7db92e94958854a4dcbb8919c7e(double j2_1_09_01)
		{
			string ls_res;
			/*
			返回：j2_1_09_01
			*/
			
			ls_res = j2_1_09_01.ToString();
			
			return ls_res;
		}
		
		public string Formula296b06eebe39c4681b08cb56cb01761e1(double j2_1_10_01)
		{
			string ls_res;
			/*
			返回：j2_1_10_01
			*/
			
			ls_res = j2_1_10_01.ToString();
			
			return ls_res;
		}
		
		public string Formula301d7b899b7b0499e899b45aa1529394c(double j2_1_11_01)
		{
			string ls_res;
			/*
			返回：j2_1_11_01
			*/
			
			ls_res = j2_1_11_01.ToString();
			
			return ls_res;
		}
		
		public string Formula4f2c5195354a7452eb532acb4cae8e906(double j2_1_21_01)
		{
			string ls_res;
			/*
			返回：j2_1_21_01
			*/
			
			ls_res = j2_1_21_01.ToString();
			
			return ls_res;
		}
		
		public string Formula556e139c13210431b948ea659c4d1a1fe(double j2_1_22_01)
		{
			string ls_res;
			/*
			返回：j2_1_22_01
			*/
			
			ls_res = j2_1_22_01.ToString();
			
			return ls_res;
		}
		
		public string Formula63b1b3a03746a4cb89c24d402dba1e3a6(double j2_1_23_01)
		{
			string ls_res;
			/*
			返回：j2_1_23_01
			*/
			
			ls_res = j2_1_23_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// The zero-sum rule applies to every xxlbdm except the three listed codes. Because !=
		/// against a literal is true for null, a null xxlbdm is checked rather than skipped.
		/// </summary>
		public string Formula268(string xxlbdm, double j2_1_09_01, double j2_1_10_01, double j2_1_11_01, double j2_1_21_01, double j2_1_22_01, double j2_1_23_01)
		{
			string ls_res;
			/*
			返回：if(xxlbdm<>'412' and xxlbdm<>'414' and xxlbdm<>'415',j2_1_09_01+j2_1_10_01+j2_1_11_01+j2_1_21_01+j2_1_22_01+j2_1_23_01=0,'')
			*/
			
			ls_res = string.Empty;
			
			if (xxlbdm!="412" && xxlbdm!="414" && xxlbdm!="415")
			{
				// Only the total is compared with zero, not each term, so values of opposite sign
				// cancel out. For example, j2_1_09_01 = 5, j2_1_22_01 = -5 and the rest 0 gives a
				// sum of 0 and therefore "True".
				ls_res = (Math.Abs(j2_1_09_01+j2_1_10_01+j2_1_11_01+j2_1_21_01+j2_1_22_01+j2_1_23_01-0) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		/// <summary>
		/// Returns the same six-term sum that Formula269 tests, formatted as text. It applies no
		/// code filter and no tolerance.
		/// </summary>
		public string Formula1c96e0160422a4b0db31ba772b05b4e49(double j2_1_13_01, double j2_1_14_01, double j2_1_15_01, double j2_1_25_01, double j2_1_26_01, double j2_1_27_01)
		{
			string ls_res;
			/*
			返回：j2_1_13_01+j2_1_14_01+j2_1_15_01+j2_1_25_01+j2_1_26_01+j2_1_27_01
			*/
			
			ls_res = (j2_1_13_01+j2_1_14_01+j2_1_15_01+j2_1_25_01+j2_1_26_01+j2_1_27_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Follows the same shape as Formula268, but over the second group of six cells. The same
		/// three xxlbdm codes make it return an empty string, and null still enters the check.
		/// </summary>
		public string Formula269(string xxlbdm, double j2_1_13_01, double j2_1_14_01, double j2_1_15_01, double j2_1_25_01, double j2_1_26_01, double j2_1_27_01)
		{
			string ls_res;
			/*
			返回：if(xxlbdm<>'412' and xxlbdm<>'414' and xxlbdm<>'415',j2_1_13_01+j2_1_14_01+j2_1_15_01+j2_1_25_01+j2_1_26_01+j2_1_27_01=0,'')
			*/
			
			ls_res = string.Empty;
			
			if (xxlbdm!="412" && xxlbdm!="414" && xxlbdm!="415")
			{
				ls_res = (Math.Abs(j2_1_13_01+j2_1_14_01+j2_1_15_01+j2_1_25_01+j2_1_26_01+j2_1_27_01-0) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula144c93f12ba1e4f129d00197b42303672(double j2_1_08_01)
		{
			string ls_res;
			/*
			返回：j2_1_08_01
			*/
			
			ls_res = j2_1_08_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Formats the right-hand side of the Formula270 equality so it can be shown next to
		/// j2_1_08_01.
		/// </summary>
		public string Formula232ea08c01a284147b61a077ddaebb38c(double j2_1_09_01, double j2_1_10_01, double j2_1_11_01)
		{
			string ls_res;
			/*
			返回：j2_1_09_01+j2_1_10_01+j2_1_11_01
			*/
			
			ls_res = (j2_1_09_01+j2_1_10_01+j2_1_11_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies only when xxlbdm is exactly "415". In that case it tests whether j2_1_08_01
		/// equals the three-term sum within 0.00001. For example, 10 against 3 + 3 + 4 gives
		/// "True", and 10 against 3 + 3 + 3.9 gives "False". Any other code, including null,
		/// returns an empty string.
		/// </summary>
		public string Formula270(string xxlbdm, double j2_1_08_01, double j2_1_09_01, double j2_1_10_01, double j2_1_11_01)
		{
			string ls_res;
			/*
			返回：IF(xxlbdm='415',j2_1_08_01=j2_1_09_01+j2_1_10_01+j2_1_11_01,'')
			*/
			
			ls_res = string.Empty;
			
			// Uses an ordinal string comparison, so codes carrying padding such as "415 " do not
			// match and fall through to the empty result.
			if (xxlbdm == "415")
			{
				ls_res = (Math.Abs(j2_1_08_01-(j2_1_09_01+j2_1_10_01+j2_1_11_01)) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula11f4ba4fb865c49fd9d0fa64a945c1ac4(double j2_1_20_01)
		{
			string ls_res;
			/*
			返回：j2_1_20_01
			*/
			
			ls_res = j2_1_20_01.ToString();
			
			return ls_res;
		}
		
		public string Formula27432e1ee73e24de580de5e917aebd111(double j2_1_21_01, double j2_1_22_01, double j2_1_23_01)
		{
			string ls_res;
			/*
			返回：j2_1_21_01+j2_1_22_01+j2_1_23_01
			*/
			
			ls_res = (j2_1_21_01+j2_1_22_01+j2_1_23_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Mirrors Formula270 for the j2_1_20_01 group. For "415" the total must equal the sum of
		/// rows 21, 22 and 23 within 0.00001; every other code yields an empty string.
		/// </summary>
		public string Formula271(string xxlbdm, double j2_1_20_01, double j2_1_21_01, double j2_1_22_01, double j2_1_23_01)
		{
			string ls_res;
			/*
			返回：IF(xxlbdm='415',j2_1_20_01=j2_1_21_01+j2_1_22_01+j2_1_23_01,'')
			*/
			
			ls_res = string.Empty;
			
			if (xxlbdm == "415")
			{
				ls_res = (Math.Abs(j2_1_20_01-(j2_1_21_01+j2_1_22_01+j2_1_23_01)) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1d6fa6e83c8704f419dc25e9d316bd3fe(double j2_1_08_01)
		{
			string ls_res;
			/*
			返回：j2_1_08_01
			*/
			
			ls_res = j2_1_08_01.ToString();
			
			return ls_res;
		}
		
		public string Formula290550dd5819c4cd39b4f3ea2d58ca02e(double j2_1_09_01, double j2_1_10_01)
		{
			string ls_res;
			/*
			返回：j2_1_09_01+j2_1_10_01
			*/
			
			ls_res = (j2_1_09_01+j2_1_10_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the same equality pattern as Formula270, but only for code "412" and with two
		/// addends instead of three. For example, 7 against 4 + 3 gives "True".
		/// </summary>
		public string Formula274(string xxlbdm, double j2_1_08_01, double j2_1_09_01, double j2_1_10_01)
		{
			string ls_res;
			/*
			返回：IF(xxlbdm='412',j2_1_08_01=j2_1_09_01+j2_1_10_01,'')
			*/
			
			ls_res = string.Empty;
			
			if (xxlbdm == "412")
			{
				ls_res = (Math.Abs(j2_1_08_01-(j2_1_09_01+j2_1_10_01)) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula120023d046b564c05bb9c45ebbd095747(double j2_1_20_01)
		{
			string ls_res;
			/*
			返回：j2_1_20_01
			*/
			
			ls_res = j2_1_20_01.ToString();
			
			return ls_res;
		}
		
		public string Formula27ed40cd5f5b8452e8ad9844ff839cd9f(double j2_1_21_01, double j2_1_22_01)
		{
			string ls_res;
			/*
			返回：j2_1_21_01+j2_1_22_01
			*/
			
			ls_res = (j2_1_21_01+j2_1_22_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the Formula275 counterpart of Formula274 to the j2_1_20_01 group under code
		/// "412". It has two addends, the same tolerance, and returns an empty string for all other
		/// codes.
		/// </summary>
		public string Formula275(string xxlbdm, double j2_1_20_01, double j2_1_21_01, double j2_1_22_01)
		{
			string ls_res;
			/*
			返回：IF(xxlbdm='412',j2_1_20_01=j2_1_21_01+j2_1_22_01,'')
			*/
			
			ls_res = string.Empty;
			
			if (xxlbdm == "412")
			{
				ls_res = (Math.Abs(j2_1_20_01-(j2_1_21_01+j2_1_22_01)) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula11cdfc2d1cc3d43b69f59f44421cea7c2(double j2_1_38_01)
		{
			string ls_res;
			/*
			返回：j2_1_38_01
			*/
			
			ls_res = j2_1_38_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2150762f9b90e4ecb8f39280832e24a5f(double j2_1_39_01)
		{
			string ls_res;
			/*
			返回：j2_1_39_01
			*/
			
			ls_res = j2_1_39_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Computes "difference &gt;= 0" as "difference &gt;= -0.00001", so a value slightly below
		/// its bound still passes. For example, 5 - 5.000001 = -0.000001 gives "True", while 5 -
		/// 5.1 gives "False". A NaN input makes the comparison false, so the result is "False".
		/// </summary>
		public string Formula289(double j2_1_38_01, double j2_1_39_01)
		{
			string ls_res;
			/*
			返回：j2_1_38_01-j2_1_39_01>=0
			*/
			
			ls_res = (j2_1_38_01-j2_1_39_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		/// <summary>
		/// Its body is the same as Formula1f12944377556489582ea0cc1c0141676; both return j2_1_01_01
		/// formatted with the current culture.
		/// </summary>
		public string Formula17d6c5d507c5f462ca41b244637b3f958(double j2_1_01_01)
		{
			string ls_res;
			/*
			返回：j2_1_01_01
			*/
			
			ls_res = j2_1_01_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Tests whether j2_1_01_01 equals 1 within 0.00001, but only when the extracted character
		/// is "j" or "z". Any other character returns an empty string.
		/// </summary>
		public string Formula265(string dwdm, double j2_1_01_01)
		{
			string ls_res;
			/*
			返回：IF(MID(dwdm,12,1)='j'or MID(dwdm,12,1)='z',j2_1_01_01=1,'')
			*/
			
			ls_res = string.Empty;
			
			// subs is called twice with the same arguments, once for each letter. The || operator
			// skips the second call when the first comparison already matches "j".
			if (subs(	dwdm, 11, 1 ) == "j" || subs(	dwdm, 11, 1 ) == "z")
			{
				ls_res = (Math.Abs(j2_1_01_01-1) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1811e829a21444bbd996b7f8b38622a58(double j2_1_02_01)
		{
			string ls_res;
			/*
			返回：j2_1_02_01
			*/
			
			ls_res = j2_1_02_01.ToString();
			
			return ls_res;
		}
		
		public string Formula27e8bb0d494bb49d5bdbf623747f6119c(double j2_1_03_01)
		{
			string ls_res;
			/*
			返回：j2_1_03_01
			*/
			
			ls_res = j2_1_03_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Uses the same tolerant "not less than" test as Formula289. It passes when j2_1_02_01 is
		/// at least j2_1_03_01 minus 0.00001.
		/// </summary>
		public string Formula294(double j2_1_02_01, double j2_1_03_01)
		{
			string ls_res;
			/*
			返回：j2_1_02_01-j2_1_03_01>=0
			*/
			
			ls_res = (j2_1_02_01-j2_1_03_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1dc9ce86b86d347c593db76c1ca9bf4ff(double j2_1_04_01)
		{
			string ls_res;
			/*
			返回：j2_1_04_01
			*/
			
			ls_res = j2_1_04_01.ToString();
			
			return ls_res;
		}
		
		public string Formula272cf4b3d124f42d49ddf2a08cf38263d(double j2_1_05_01)
		{
			string ls_res;
			/*
			返回：j2_1_05_01
			*/
			
			ls_res = j2_1_05_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the Formula295 tolerant "&gt;= 0" rule to j2_1_04_01 against j2_1_05_01. Equal
		/// values always give "True".
		/// </summary>
		public string Formula295(double j2_1_04_01, double j2_1_05_01)
		{
			string ls_res;
			/*
			返回：j2_1_04_01-j2_1_05_01>=0
			*/
			
			ls_res = (j2_1_04_01-j2_1_05_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula14372e92e206a4d61b2bea99165b45545(double j2_1_50_01)
		{
			string ls_res;
			/*
			返回：j2_1_50_01
			*/
			
			ls_res = j2_1_50_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Requires j2_1_50_01 to be zero unless xxlbdm is one of the nine listed codes. Each code
		/// is matched as a whole string, so "2" or "2211" is not excluded by the presence of "22"
		/// or "211". Null is not in the list and is therefore checked.
		/// </summary>
		public string Formula324(string xxlbdm, double j2_1_50_01)
		{
			string ls_res;
			/*
			返回：if(xxlbdm<>'211'and xxlbdm<>'212'and xxlbdm<>'22'and xxlbdm<>'23'and xxlbdm<>'24'and xxlbdm<>'931'and xxlbdm<>'932'and xxlbdm<>'933'and xxlbdm<>'934',j2_1_50_01=0,'')
			*/
			
			ls_res = string.Empty;
			
			if (xxlbdm!="211" && xxlbdm!="212" && xxlbdm!="22" && xxlbdm!="23" && xxlbdm!="24" && xxlbdm!="931" && xxlbdm!="932" && xxlbdm!="933" && xxlbdm!="934")
			{
				ls_res = (Math.Abs(j2_1_50_01-0) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		/// <summary>
		/// Formats the sum that Formula357 uses as its precondition.
		/// </summary>
		public string Formula13b9763e2f7864a6cbd00ff706f3c0b4a(double j2_1_08_01, double j2_1_20_01)
		{
			string ls_res;
			/*
			返回：j2_1_08_01+j2_1_20_01
			*/
			
			ls_res = (j2_1_08_01+j2_1_20_01).ToString();
			
			return ls_res;
		}
		
		public string Formula2f9ef36997e40483f8c97a049885a0931(double j2_3_32_01)
		{
			string ls_res;
			/*
			返回：j2_3_32_01
			*/
			
			ls_res = j2_3_32_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Checks that j2_3_32_01 is strictly positive whenever j2_1_08_01 + j2_1_20_01 is
		/// non-zero. The precondition uses Math.Abs, so a negative total also triggers the check.
		/// </summary>
		public string Formula357(double j2_1_08_01, double j2_1_20_01, double j2_3_32_01)
		{
			string ls_res;
			/*
			返回：IF(j2_1_08_01+j2_1_20_01<>0,j2_3_32_01-0>0.00001,'')
			*/
			
			ls_res = string.Empty;
			
			// The precondition is true when the sum's magnitude exceeds 0.00001. For example, -3 +
			// 1 = -2 enters the check, while 0.000004 + 0 does not and returns an empty string.
			if (Math.Abs(j2_1_08_01+j2_1_20_01-0) > 0.00001)
			{
				// The test is strict, so j2_3_32_01 = 0.00001 itself gives "False" and only values
				// above it give "True".
				ls_res = (j2_3_32_01-0>0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1f2e30aabf94c40b69e7f162a110eaf6a(double j2_1_02_01, double j2_1_04_01)
		{
			string ls_res;
			/*
			返回：j2_1_02_01+j2_1_04_01
			*/
			
			ls_res = (j2_1_02_01+j2_1_04_01).ToString();
			
			return ls_res;
		}
		
		public string Formula2043a0ffbb51744f3b3ce1a3cf6b0fab6(double j2_3_04_01, double j2_3_05_01, double j2_3_06_01, double j2_3_09_01)
		{
			string ls_res;
			/*
			返回：j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01
			*/
			
			ls_res = (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Unlike Formula357, the precondition here is one-sided: only a positive j2_1_02_01 +
		/// j2_1_04_01 above 0.00001 triggers the check. A negative sum such as -5 returns an empty
		/// string. When triggered, the four j2_3 cells must also sum to more than 0.00001.
		/// </summary>
		public string Formula358(double j2_1_02_01, double j2_1_04_01, double j2_3_04_01, double j2_3_05_01, double j2_3_06_01, double j2_3_09_01)
		{
			string ls_res;
			/*
			返回：If(j2_1_02_01+j2_1_04_01-0>0.00001,j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01-0>0.00001,'')
			*/
			
			ls_res = string.Empty;
			
			if (j2_1_02_01+j2_1_04_01-0 > 0.00001)
			{
				ls_res = (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01-0>0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula162ae42df1550475abed9bef934e68351(double j2_3_04_01, double j2_3_05_01, double j2_3_06_01, double j2_3_09_01)
		{
			string ls_res;
			/*
			返回：j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01
			*/
			
			ls_res = (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01).ToString();
			
			return ls_res;
		}
		
		public string Formula26f32b4acf3be44f0aec46fe69674b47b(double j2_1_02_01, double j2_1_04_01)
		{
			string ls_res;
			/*
			返回：j2_1_02_01+j2_1_04_01
			*/
			
			ls_res = (j2_1_02_01+j2_1_04_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Is the converse of Formula358: a positive j2_3 four-term sum requires a positive
		/// j2_1_02_01 + j2_1_04_01. For example, 0 + 0 + 2 + 0 against 0 + 0 gives "False".
		/// </summary>
		public string Formula359(double j2_3_04_01, double j2_3_05_01, double j2_3_06_01, double j2_3_09_01, double j2_1_02_01, double j2_1_04_01)
		{
			string ls_res;
			/*
			返回：If(j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01-0>0.00001,j2_1_02_01+j2_1_04_01-0>0.00001,'')
			*/
			
			ls_res = string.Empty;
			
			if (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01-0 > 0.00001)
			{
				ls_res = (j2_1_02_01+j2_1_04_01-0>0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1de91a7a0c42b49d2ae7b310d014fd30d(double j2_2_07_01)
		{
			string ls_res;
			/*
			返回：j2_2_07_01
			*/
			
			ls_res = j2_2_07_01.ToString();
			
			return ls_res;
		}
		
		public string Formula27127d8f2d71e44a2af014d9d80e433a0(double j2_2_08_01)
		{
			string ls_res;
			/*
			返回：j2_2_08_01
			*/
			
			ls_res = j2_2_08_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the tolerant "&gt;= 0" rule to j2_2_07_01 minus j2_2_08_01.
		/// </summary>
		public string Formula377(double j2_2_07_01, double j2_2_08_01)
		{
			string ls_res;
			/*
			返回：j2_2_07_01-j2_2_08_01>=0
			*/
			
			ls_res = (j2_2_07_01-j2_2_08_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1dad007aeca334d519d6bfc2812a86660(double j2_2_09_01)
		{
			string ls_res;
			/*
			返回：j2_2_09_01
			*/
			
			ls_res = j2_2_09_01.ToString();
			
			return ls_res;
		}
		
		public string Formula27ea13324d0784e4c8d352d3c72e7735c(double j2_2_10_01, double j2_2_11_01)
		{
			string ls_res;
			/*
			返回：j2_2_10_01+j2_2_11_01
			*/
			
			ls_res = (j2_2_10_01+j2_2_11_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// The two addends are summed before subtracting, so the rule is j2_2_09_01 &gt;=
		/// j2_2_10_01 + j2_2_11_01 minus 0.00001. For example, 10 against 6 + 4 gives "True".
		/// </summary>
		public string Formula378(double j2_2_09_01, double j2_2_10_01, double j2_2_11_01)
		{
			string ls_res;
			/*
			返回：j2_2_09_01-(j2_2_10_01+j2_2_11_01)>=0
			*/
			
			ls_res = (j2_2_09_01-(j2_2_10_01+j2_2_11_01)>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula174761a283aad4386ac3f5cb003445d76(double j2_2_15_01)
		{
			string ls_res;
			/*
			返回：j2_2_15_01
			*/
			
			ls_res = j2_2_15_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2c62877f38d0a44afa363b193483f5a60(double j2_2_16_01, double j2_2_17_01, double j2_2_18_01, double j2_2_20_01)
		{
			string ls_res;
			/*
			返回：j2_2_16_01+j2_2_17_01+j2_2_18_01+j2_2_20_01
			*/
			
			ls_res = (j2_2_16_01+j2_2_17_01+j2_2_18_01+j2_2_20_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Requires j2_2_15_01 to cover the four listed cells within the tolerance. Row 19 is not
		/// part of the sum, and the indices jump from 18 to 20.
		/// </summary>
		public string Formula379(double j2_2_15_01, double j2_2_16_01, double j2_2_17_01, double j2_2_18_01, double j2_2_20_01)
		{
			string ls_res;
			/*
			返回：j2_2_15_01-(j2_2_16_01+j2_2_17_01+j2_2_18_01+j2_2_20_01)>=0
			*/
			
			ls_res = (j2_2_15_01-(j2_2_16_01+j2_2_17_01+j2_2_18_01+j2_2_20_01)>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula19704cf72b73346768a7e5d85ec9056f0(double j2_2_18_01)
		{
			string ls_res;
			/*
			返回：j2_2_18_01
			*/
			
			ls_res = j2_2_18_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2ef9c9852831e43ce88492f630017f462(double j2_2_19_01)
		{
			string ls_res;
			/*
			返回：j2_2_19_01
			*/
			
			ls_res = j2_2_19_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the tolerant "&gt;= 0" rule to j2_2_18_01 against j2_2_19_01. Because row 18 is
		/// also an addend in Formula379, the two rules constrain it from different sides.
		/// </summary>
		public string Formula380(double j2_2_18_01, double j2_2_19_01)
		{
			string ls_res;
			/*
			返回：j2_2_18_01-j2_2_19_01>=0
			*/
			
			ls_res = (j2_2_18_01-j2_2_19_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1784b6fe5f4e5490e926ce6d81960eb0a(double j2_2_21_01)
		{
			string ls_res;
			/*
			返回：j2_2_21_01
			*/
			
			ls_res = j2_2_21_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Requires j2_2_21_01 to be zero, but only when compare returns something other than the
		/// string "0". This matches the quoted rule's exclusion of the four lsgxdm codes; otherwise
		/// it returns an empty string.
		/// </summary>
		public string Formula402(string lsgxdm, double j2_2_21_01)
		{
			string ls_res;
			/*
			返回：if(lsgxdm<>'11'and lsgxdm<>'12'and lsgxdm<>'21'and lsgxdm<>'22',j2_2_21_01=0,'')
			*/
			
			ls_res = string.Empty;
			
			// The branch depends on the text compare returns. Only exactly "0" skips the check;
			// any other returned string, including an empty one, runs it.
			if (compare(	lsgxdm, "11","12","21","22" ) != "0")
			{
				ls_res = (Math.Abs(j2_2_21_01-0) < 0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1656827ed02c24a12b9dfe7838b4dc4d6(double j2_1_09_01, double j2_1_21_01)
		{
			string ls_res;
			/*
			返回：j2_1_09_01+j2_1_21_01
			*/
			
			ls_res = (j2_1_09_01+j2_1_21_01).ToString();
			
			return ls_res;
		}
		
		public string Formula27502e102daad47da9e1169e0a2e1f6f9(double j2_2_10_01, double j2_2_23_01)
		{
			string ls_res;
			/*
			返回：j2_2_10_01+j2_2_23_01
			*/
			
			ls_res = (j2_2_10_01+j2_2_23_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Has three nested preconditions: compare must not return "0", xxlbdm must be "412" or
		/// "415", and j2_1_09_01 + j2_1_21_01 must be zero within tolerance. Failing any level
		/// leaves the result as an empty string.
		/// </summary>
		public string Formula490(string lsgxdm, string xxlbdm, double j2_1_09_01, double j2_1_21_01, double j2_2_10_01, double j2_2_23_01)
		{
			string ls_res;
			/*
			返回：if(lsgxdm<>'11'and lsgxdm<>'12'and lsgxdm<>'21'and lsgxdm<>'22',IF(xxlbdm = '412' or xxlbdm = '415',IF(j2_1_09_01+j2_1_21_01=0,j2_2_10_01+j2_2_23_01=0,''),''),'')
			*/
			
			ls_res = string.Empty;
			
			if (compare(	lsgxdm, "11","12","21","22" ) != "0")
			{
				if (xxlbdm == "412" || xxlbdm == "415")
				{
					// For example, with a code that passes the first test, xxlbdm "412", and rows
					// 09 and 21 at 2 and -2, the sum is 0 and the check runs. It then reports
					// whether j2_2_10_01 + j2_2_23_01 is also zero.
					if (Math.Abs(j2_1_09_01+j2_1_21_01-0) < 0.00001)
					{
						ls_res = (Math.Abs(j2_2_10_01+j2_2_23_01-0) < 0.00001) + "";
					}
				}
			}
			
			return ls_res;
		}
		
		public string Formula169620296fccb4603b9a22f59bdbecb71(double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_01_01
			*/
			
			ls_res = j3_01_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Computes "below the bound" as "difference &lt; -0.00001", which requires the value to be
		/// more than 0.00001 under the limit. For example, 10000000 and 9999999.999995 give
		/// "False", while 9999999 gives "True".
		/// </summary>
		public string Formula494(double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_01_01-10000000<0
			*/
			
			ls_res = (j3_01_01-10000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1082fe175762c44ff98a2aabb20f546a7(double j3_06_01)
		{
			string ls_res;
			/*
			返回：j3_06_01
			*/
			
			ls_res = j3_06_01.ToString();
			
			return ls_res;
		}
		
		public string Formula25ce64225ddd14ef39a4ece0c2006eef0(double j3_07_01, double j3_08_01)
		{
			string ls_res;
			/*
			返回：j3_07_01+j3_08_01
			*/
			
			ls_res = (j3_07_01+j3_08_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Checks whether j3_06_01 equals j3_07_01 + j3_08_01 within 0.00001, with no precondition,
		/// so it always returns "True" or "False" and never an empty string.
		/// </summary>
		public string Formula497(double j3_06_01, double j3_07_01, double j3_08_01)
		{
			string ls_res;
			/*
			返回：j3_06_01=j3_07_01+j3_08_01
			*/
			
			ls_res = (Math.Abs(j3_06_01-(j3_07_01+j3_08_01)) < 0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1f05b21f72f81433082d9056c96e79ad0(double j3_02_01)
		{
			string ls_res;
			/*
			返回：j3_02_01
			*/
			
			ls_res = j3_02_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// The upper bound 800000000000 is an integer literal that converts exactly to double, so
		/// values of this size keep their integer precision in the comparison.
		/// </summary>
		public string Formula498(double j3_02_01)
		{
			string ls_res;
			/*
			返回：j3_02_01-800000000000<0
			*/
			
			ls_res = (j3_02_01-800000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1a48f60884f5244c3a81c82a26611cb79(double j3_03_01)
		{
			string ls_res;
			/*
			返回：j3_03_01
			*/
			
			ls_res = j3_03_01.ToString();
			
			return ls_res;
		}
		
		public string Formula499(double j3_03_01)
		{
			string ls_res;
			/*
			返回：j3_03_01-80000000000<0
			*/
			
			ls_res = (j3_03_01-80000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula157085d1e0086479fb5ed55c82dde195e(double j3_04_01)
		{
			string ls_res;
			/*
			返回：j3_04_01
			*/
			
			ls_res = j3_04_01.ToString();
			
			return ls_res;
		}
		
		public string Formula500(double j3_04_01)
		{
			string ls_res;
			/*
			返回：j3_04_01-80000000000<0
			*/
			
			ls_res = (j3_04_01-80000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1f5c65ba89b204c0e8fd4d0c6eef2bcb1(double j3_05_01)
		{
			string ls_res;
			/*
			返回：j3_05_01
			*/
			
			ls_res = j3_05_01.ToString();
			
			return ls_res;
		}
		
		public string Formula501(double j3_05_01)
		{
			string ls_res;
			/*
			返回：j3_05_01-100000000000<0
			*/
			
			ls_res = (j3_05_01-100000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula113302693090f45418c7f410178911366(double j3_06_01)
		{
			string ls_res;
			/*
			返回：j3_06_01
			*/
			
			ls_res = j3_06_01.ToString();
			
			return ls_res;
		}
		
		public string Formula502(double j3_06_01)
		{
			string ls_res;
			/*
			返回：j3_06_01-1000000000<0
			*/
			
			ls_res = (j3_06_01-1000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1a183f79a80ae402883ea45d35031daee(double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_01_01
			*/
			
			ls_res = j3_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula296515be8141d426195482438515a8b48(double j3_02_01)
		{
			string ls_res;
			/*
			返回：j3_02_01
			*/
			
			ls_res = j3_02_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// The ratio is divided without a guard. A zero j3_01_01 follows IEEE rules and yields an
		/// infinity or NaN, which is then formatted as text; no exception is thrown.
		/// </summary>
		public string Formula3eab518511320403db7c972223804da14(double j3_02_01, double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_02_01/j3_01_01
			*/
			
			ls_res = (j3_02_01/j3_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Both operands must be positive beyond 0.00001 before the ratio is taken, which keeps the
		/// divisor away from zero. If either is not positive, the result is an empty string.
		/// </summary>
		public string Formula503(double j3_01_01, double j3_02_01)
		{
			string ls_res;
			/*
			返回：IF(j3_01_01-0>0.00001 and j3_02_01-0>0.00001,j3_02_01/j3_01_01-1000>0.00001 and j3_02_01/j3_01_01-80000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j3_01_01-0 > 0.00001 && j3_02_01-0 > 0.00001)
			{
				// The ratio must lie strictly inside the open range from 1000 to 80000. For
				// example, 50000 / 10 = 5000 gives "True", and 5000 / 10 = 500 gives "False". The
				// ratio is computed twice, once for each side.
				ls_res = (j3_02_01/j3_01_01-1000>0.00001 && j3_02_01/j3_01_01-80000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1bf831fb4d9bf425484f933e42ea09f81(double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_01_01
			*/
			
			ls_res = j3_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula24b7e9c13a49249da8852d803e9bd9113(double j3_03_01)
		{
			string ls_res;
			/*
			返回：j3_03_01
			*/
			
			ls_res = j3_03_01.ToString();
			
			return ls_res;
		}
		
		public string Formula3845f321d14af40819760ae098b03dd09(double j3_03_01, double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_03_01/j3_01_01
			*/
			
			ls_res = (j3_03_01/j3_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the same guarded ratio pattern as Formula503, but on j3_03_01 with bounds 100
		/// and 10000. For example, 3000 / 10 = 300 gives "True".
		/// </summary>
		public string Formula504(double j3_01_01, double j3_03_01)
		{
			string ls_res;
			/*
			返回：IF(j3_01_01-0>0.00001 and j3_03_01-0>0.00001,j3_03_01/j3_01_01-100>0.00001 and j3_03_01/j3_01_01-10000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j3_01_01-0 > 0.00001 && j3_03_01-0 > 0.00001)
			{
				ls_res = (j3_03_01/j3_01_01-100>0.00001 && j3_03_01/j3_01_01-10000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula16de6bb00a8cf454f822916c3bb0b59eb(double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_01_01
			*/
			
			ls_res = j3_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula247a3e153502b44acbfc0e7bdec7913a3(double j3_04_01)
		{
			string ls_res;
			/*
			返回：j3_04_01
			*/
			
			ls_res = j3_04_01.ToString();
			
			return ls_res;
		}
		
		public string Formula3a1db4c6682484bf5994cbd0fa823e413(double j3_04_01, double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_04_01/j3_01_01
			*/
			
			ls_res = (j3_04_01/j3_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the Formula504 bounds to j3_04_01 / j3_01_01. Zero or negative inputs return an
		/// empty string, and an in-range ratio such as 250 gives "True".
		/// </summary>
		public string Formula505(double j3_01_01, double j3_04_01)
		{
			string ls_res;
			/*
			返回：IF(j3_01_01-0>0.00001 and j3_04_01-0>0.00001,j3_04_01/j3_01_01-100>0.00001 and j3_04_01/j3_01_01-10000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j3_01_01-0 > 0.00001 && j3_04_01-0 > 0.00001)
			{
				ls_res = (j3_04_01/j3_01_01-100>0.00001 && j3_04_01/j3_01_01-10000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1e72140aa7784413cb17f12f041332908(double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_01_01
			*/
			
			ls_res = j3_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2c7697ec152be46d39ea5ee5c8f660b50(double j3_05_01)
		{
			string ls_res;
			/*
			返回：j3_05_01
			*/
			
			ls_res = j3_05_01.ToString();
			
			return ls_res;
		}
		
		public string Formula3245959a602174473bf36a1eaaa97af8b(double j3_05_01, double j3_01_01)
		{
			string ls_res;
			/*
			返回：j3_05_01/j3_01_01
			*/
			
			ls_res = (j3_05_01/j3_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Has the same lower bound of 100 as Formula505, but allows ratios up to 15000. For
		/// example, 12000 passes here where Formula505 would fail it.
		/// </summary>
		public string Formula506(double j3_01_01, double j3_05_01)
		{
			string ls_res;
			/*
			返回：IF(j3_01_01-0>0.00001 and j3_05_01-0>0.00001,j3_05_01/j3_01_01-100>0.00001 and j3_05_01/j3_01_01-15000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j3_01_01-0 > 0.00001 && j3_05_01-0 > 0.00001)
			{
				ls_res = (j3_05_01/j3_01_01-100>0.00001 && j3_05_01/j3_01_01-15000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1c120313d74454e14bc488117cf95803d(double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_01_01
			*/
			
			ls_res = j4_01_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Uses the strict tolerant "below" test: j4_01_01 must be more than 0.00001 under
		/// 20000000.
		/// </summary>
		public string Formula508(double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_01_01-20000000<0
			*/
			
			ls_res = (j4_01_01-20000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1a2d9df5a189240e282755c16ff59ad95(double j4_12_01)
		{
			string ls_res;
			/*
			返回：j4_12_01
			*/
			
			ls_res = j4_12_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2d5fe2d3013f34710a82e21909adb3d4f(double j4_13_01)
		{
			string ls_res;
			/*
			返回：j4_13_01
			*/
			
			ls_res = j4_13_01.ToString();
			
			return ls_res;
		}
		
		public string Formula514(double j4_12_01, double j4_13_01)
		{
			string ls_res;
			/*
			返回：j4_12_01-j4_13_01>=0
			*/
			
			ls_res = (j4_12_01-j4_13_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula14c45a287d3b54e4d9af185bdaa0c4cbc(double j4_09_01)
		{
			string ls_res;
			/*
			返回：j4_09_01
			*/
			
			ls_res = j4_09_01.ToString();
			
			return ls_res;
		}
		
		public string Formula20852183d5fe84eb2af2119c91ea02ab8(double j4_10_01, double j4_11_01)
		{
			string ls_res;
			/*
			返回：j4_10_01+j4_11_01
			*/
			
			ls_res = (j4_10_01+j4_11_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies tolerant equality, as in Formula497: j4_09_01 must match j4_10_01 + j4_11_01
		/// within 0.00001, and any input always gets "True" or "False".
		/// </summary>
		public string Formula515(double j4_09_01, double j4_10_01, double j4_11_01)
		{
			string ls_res;
			/*
			返回：j4_09_01=j4_10_01+j4_11_01
			*/
			
			ls_res = (Math.Abs(j4_09_01-(j4_10_01+j4_11_01)) < 0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula138c4603045a14357a7ef9bff4bb88aa4(double j4_02_01)
		{
			string ls_res;
			/*
			返回：j4_02_01
			*/
			
			ls_res = j4_02_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the strict upper bound of 1500000000000. At this size one unit in the last place
		/// of a double is far below 0.00001 only for values well under 2^53, which this bound is.
		/// </summary>
		public string Formula517(double j4_02_01)
		{
			string ls_res;
			/*
			返回：j4_02_01-1500000000000<0
			*/
			
			ls_res = (j4_02_01-1500000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula12c515bce0d834d699f655b523262e67c(double j4_03_01)
		{
			string ls_res;
			/*
			返回：j4_03_01
			*/
			
			ls_res = j4_03_01.ToString();
			
			return ls_res;
		}
		
		public string Formula518(double j4_03_01)
		{
			string ls_res;
			/*
			返回：j4_03_01-150000000000<0
			*/
			
			ls_res = (j4_03_01-150000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula116dc45e2c513404ca3520958a99ab20d(double j4_05_01)
		{
			string ls_res;
			/*
			返回：j4_05_01
			*/
			
			ls_res = j4_05_01.ToString();
			
			return ls_res;
		}
		
		public string Formula519(double j4_05_01)
		{
			string ls_res;
			/*
			返回：j4_05_01-150000000000<0
			*/
			
			ls_res = (j4_05_01-150000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula17d30283e3f2a4c628ce02c2f2934e4e5(double j4_07_01)
		{
			string ls_res;
			/*
			返回：j4_07_01
			*/
			
			ls_res = j4_07_01.ToString();
			
			return ls_res;
		}
		
		public string Formula520(double j4_07_01)
		{
			string ls_res;
			/*
			返回：j4_07_01-150000000000<0
			*/
			
			ls_res = (j4_07_01-150000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1d62f225ed5a14c96b491e6bd8f6e1e5e(double j4_09_01)
		{
			string ls_res;
			/*
			返回：j4_09_01
			*/
			
			ls_res = j4_09_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Checks the 3000000000 ceiling only for positive j4_09_01. Zero and negative values
		/// return an empty string rather than "True".
		/// </summary>
		public string Formula521(double j4_09_01)
		{
			string ls_res;
			/*
			返回：if(j4_09_01-0>0.00001,j4_09_01-3000000000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j4_09_01-0 > 0.00001)
			{
				ls_res = (j4_09_01-3000000000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula17722a61e10014b028905d0e3c200fe39(double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_01_01
			*/
			
			ls_res = j4_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2a87884b82d50400aaa8b5aceb6c24d63(double j4_02_01)
		{
			string ls_res;
			/*
			返回：j4_02_01
			*/
			
			ls_res = j4_02_01.ToString();
			
			return ls_res;
		}
		
		public string Formula361b7142dff024e1b95287c62767781f8(double j4_02_01, double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_02_01/j4_01_01
			*/
			
			ls_res = (j4_02_01/j4_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Repeats the Formula503 ratio rule on the j4 cells: both positive, then j4_02_01 /
		/// j4_01_01 strictly between 1000 and 80000.
		/// </summary>
		public string Formula522(double j4_01_01, double j4_02_01)
		{
			string ls_res;
			/*
			返回：IF(j4_01_01-0>0.00001 and j4_02_01-0>0.00001,j4_02_01/j4_01_01-1000>0.00001 and j4_02_01/j4_01_01-80000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j4_01_01-0 > 0.00001 && j4_02_01-0 > 0.00001)
			{
				ls_res = (j4_02_01/j4_01_01-1000>0.00001 && j4_02_01/j4_01_01-80000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula18682f713dbf2485bba8b7a5cc40894b3(double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_01_01
			*/
			
			ls_res = j4_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2e4eb1f29335947c49146e89bb52f8a42(double j4_03_01)
		{
			string ls_res;
			/*
			返回：j4_03_01
			*/
			
			ls_res = j4_03_01.ToString();
			
			return ls_res;
		}
		
		public string Formula31832644d1a394c7d9715a033c608f66e(double j4_03_01, double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_03_01/j4_01_01
			*/
			
			ls_res = (j4_03_01/j4_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the guarded ratio check with a 100 to 10000 window on j4_03_01 / j4_01_01,
		/// following the same pattern as Formula504.
		/// </summary>
		public string Formula523(double j4_01_01, double j4_03_01)
		{
			string ls_res;
			/*
			返回：IF(j4_01_01-0>0.00001 and j4_03_01-0>0.00001,j4_03_01/j4_01_01-100>0.00001 and j4_03_01/j4_01_01-10000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j4_01_01-0 > 0.00001 && j4_03_01-0 > 0.00001)
			{
				ls_res = (j4_03_01/j4_01_01-100>0.00001 && j4_03_01/j4_01_01-10000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1bce562c30999489a8b5a0649ca3ebc82(double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_01_01
			*/
			
			ls_res = j4_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2e563221065cd4c5c87660cb7b95877bd(double j4_05_01)
		{
			string ls_res;
			/*
			返回：j4_05_01
			*/
			
			ls_res = j4_05_01.ToString();
			
			return ls_res;
		}
		
		public string Formula3f2672073151e484f8a2ce186125f6e47(double j4_05_01, double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_05_01/j4_01_01
			*/
			
			ls_res = (j4_05_01/j4_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Uses the same window as Formula523, applied to j4_05_01. For example, j4_01_01 = 2 and
		/// j4_05_01 = 400 give 200 and "True".
		/// </summary>
		public string Formula524(double j4_01_01, double j4_05_01)
		{
			string ls_res;
			/*
			返回：IF(j4_01_01-0>0.00001 and j4_05_01-0>0.00001,j4_05_01/j4_01_01-100>0.00001 and j4_05_01/j4_01_01-10000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j4_01_01-0 > 0.00001 && j4_05_01-0 > 0.00001)
			{
				ls_res = (j4_05_01/j4_01_01-100>0.00001 && j4_05_01/j4_01_01-10000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula196ad86527a1040f78bcf51b18b9b54e5(double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_01_01
			*/
			
			ls_res = j4_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula201775392df164523ba432c3516718319(double j4_07_01)
		{
			string ls_res;
			/*
			返回：j4_07_01
			*/
			
			ls_res = j4_07_01.ToString();
			
			return ls_res;
		}
		
		public string Formula3b26e3f957a9a4ea1be931ddbd17fac00(double j4_07_01, double j4_01_01)
		{
			string ls_res;
			/*
			返回：j4_07_01/j4_01_01
			*/
			
			ls_res = (j4_07_01/j4_01_01).ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the wider 100 to 15000 window to j4_07_01 / j4_01_01. Non-positive operands
		/// return an empty string before any division takes place.
		/// </summary>
		public string Formula525(double j4_01_01, double j4_07_01)
		{
			string ls_res;
			/*
			返回：IF(j4_01_01-0>0.00001 and j4_07_01-0>0.00001,j4_07_01/j4_01_01-100>0.00001 and j4_07_01/j4_01_01-15000<0,'')
			*/
			
			ls_res = string.Empty;
			
			if (j4_01_01-0 > 0.00001 && j4_07_01-0 > 0.00001)
			{
				ls_res = (j4_07_01/j4_01_01-100>0.00001 && j4_07_01/j4_01_01-15000<-0.00001) + "";
			}
			
			return ls_res;
		}
		
		public string Formula1f3bbaf608d2143478d849cbf29c5e214(double j5_09_01)
		{
			string ls_res;
			/*
			返回：j5_09_01
			*/
			
			ls_res = j5_09_01.ToString();
			
			return ls_res;
		}
		
		public string Formula2703a5ba07774422fa5e3e37a6e04ecd7(double j5_10_01)
		{
			string ls_res;
			/*
			返回：j5_10_01
			*/
			
			ls_res = j5_10_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Uses the tolerant "&gt;= 0" comparison between j5_09_01 and j5_10_01, as in Formula289.
		/// </summary>
		public string Formula532(double j5_09_01, double j5_10_01)
		{
			string ls_res;
			/*
			返回：j5_09_01-j5_10_01>=0
			*/
			
			ls_res = (j5_09_01-j5_10_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1ae274a4cc978471fb34a64391ef2ef7e(double j5_11_01)
		{
			string ls_res;
			/*
			返回：j5_11_01
			*/
			
			ls_res = j5_11_01.ToString();
			
			return ls_res;
		}
		
		public string Formula219f4f284dfa74e55a159c294cfb2083c(double j5_12_01)
		{
			string ls_res;
			/*
			返回：j5_12_01
			*/
			
			ls_res = j5_12_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the same tolerant rule to j5_11_01 against j5_12_01.
		/// </summary>
		public string Formula533(double j5_11_01, double j5_12_01)
		{
			string ls_res;
			/*
			返回：j5_11_01-j5_12_01>=0
			*/
			
			ls_res = (j5_11_01-j5_12_01>=-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula135648f0a4e354aefb78a2f8dc3c993ce(double j5_01_01)
		{
			string ls_res;
			/*
			返回：j5_01_01
			*/
			
			ls_res = j5_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula534(double j5_01_01)
		{
			string ls_res;
			/*
			返回：j5_01_01-150000000<0
			*/
			
			ls_res = (j5_01_01-150000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1760056e5ae0d4d89a711cb9d6476c48f(double j5_02_01)
		{
			string ls_res;
			/*
			返回：j5_02_01
			*/
			
			ls_res = j5_02_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// The bound 5000000000000 is far above the limit on int literals, so the literal compiles
		/// as a long and converts exactly to double before the subtraction.
		/// </summary>
		public string Formula537(double j5_02_01)
		{
			string ls_res;
			/*
			返回：j5_02_01-5000000000000<0
			*/
			
			ls_res = (j5_02_01-5000000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1caac1678965846a18d7b459c899810e1(double j5_03_01)
		{
			string ls_res;
			/*
			返回：j5_03_01
			*/
			
			ls_res = j5_03_01.ToString();
			
			return ls_res;
		}
		
		public string Formula538(double j5_03_01)
		{
			string ls_res;
			/*
			返回：j5_03_01-1000000000000<0
			*/
			
			ls_res = (j5_03_01-1000000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1c0db0faa1e554aef8fd676d9c5a15ee9(double j5_07_01)
		{
			string ls_res;
			/*
			返回：j5_07_01
			*/
			
			ls_res = j5_07_01.ToString();
			
			return ls_res;
		}
		
		public string Formula539(double j5_07_01)
		{
			string ls_res;
			/*
			返回：j5_07_01-1500000000000<0
			*/
			
			ls_res = (j5_07_01-1500000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula11d17f4b2a97747609ddb3860f90222be(double j5_09_01)
		{
			string ls_res;
			/*
			返回：j5_09_01
			*/
			
			ls_res = j5_09_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Applies the strict tolerant "below" test with a ceiling of 9000000000. Formula541
		/// applies the same limit to j5_11_01.
		/// </summary>
		public string Formula540(double j5_09_01)
		{
			string ls_res;
			/*
			返回：j5_09_01-9000000000<0
			*/
			
			ls_res = (j5_09_01-9000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1af8da519c90d4313ad8c965aed5200c2(double j5_11_01)
		{
			string ls_res;
			/*
			返回：j5_11_01
			*/
			
			ls_res = j5_11_01.ToString();
			
			return ls_res;
		}
		
		public string Formula541(double j5_11_01)
		{
			string ls_res;
			/*
			返回：j5_11_01-9000000000<0
			*/
			
			ls_res = (j5_11_01-9000000000<-0.00001) + "";
			
			return ls_res;
		}
		
		public string Formula1629563d7164a46039b61181789f06ffe(double j5_01_01)
		{
			string ls_res;
			/*
			返回：j5_01_01
			*/
			
			ls_res = j5_01_01.ToString();
			
			return ls_res;
		}
		
		public string Formula293df38509a1f4b3bab1c5573d320ab8a(double j5_03_01)
		{
			string ls_res;
			/*
			返回：j5_03_01
			*/
			
			ls_res = j5_03_01.ToString();
			
			return ls_res;
		}
		
		/// <summary>
		/// Like the other ratio value methods, it divides without a guard. A zero j5_01_01 yields
		/// an infinity or NaN, which is formatted as text.
		/// </summary>
		public string Formula3fe3c8d859d0d4650b8611b88059dc454(double j5_03_01, double j5_01_01)
		{
			string ls_res;
			/*
			返回：j5_03_01/j5_01_01
			*/
			
			ls_res = (j5_03_01/j5_01_01).ToString();
			
			return ls_res;
		}

	}
}
