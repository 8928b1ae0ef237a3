/*
 * Evaluates a batch of checks over numeric report cells, each public method standing alone with no
 * fields, shared state or required call order. Most checks come as a group: value methods that
 * turn one cell, a sum, a product or a ratio into text, and a numbered check method that first
 * tests a guard and, only when it holds, stores the Boolean outcome of the real test as "True" or
 * "False". When a guard fails, a check method returns string.Empty, so a caller can tell "not
 * applicable" apart from a passed or failed test. Ratios use double arithmetic, so a zero divisor
 * yields infinity or NaN rather than an exception, while sums and products of long arguments use
 * integer arithmetic. The class derives from MarshalByRefObject, so callers in another application
 * domain reach an instance through a proxy.
 */
using System;
using System.Xml.XPath;

namespace Beldevo.Run
{
    //--------------------------------------------------------------------------------
    /// <summary>
    ///	FormulaCSRun 的摘要说明。
    /// </summary>
    //--------------------------------------------------------------------------------
    public partial class FormulaCSRun : MarshalByRefObject
    {
		#region 公式执行
		//j1_1_22_01 != j1_1_23_01+j1_1_24_01+j1_1_25_01+j1_1_26_01+j1_1_27_01+j1_1_28_01+j1_1_29_01
		public string Formula62(long j1_1_22_01,long j1_1_23_01,long j1_1_24_01,long j1_1_25_01,long j1_1_26_01,long j1_1_27_01,long j1_1_28_01,long j1_1_29_01)
		{
			// The initial empty value is always overwritten on the next line, so this method,
			// having no guard, never returns the empty string.
			string result=string.Empty;
			// Yields "True" when the first cell equals the sum of the other seven; e.g. 100
			// against 10+20+30+40+0+0+0 gives "True". In C#'s default unchecked context an extreme
			// long total wraps rather than throwing.
			result=(j1_1_22_01==j1_1_23_01+j1_1_24_01+j1_1_25_01+j1_1_26_01+j1_1_27_01+j1_1_28_01+j1_1_29_01).ToString();
			return result;
		}
		//j1_1_37_01 < 0
		public string Formula1597f6fa43958424f8dee50e61c430499(long j1_1_37_01)
		{
			string result=string.Empty;
			// Only the raw value is returned as text; no comparison with zero is made here.
			result=j1_1_37_01.ToString();
			return result;
		}
		//j1_1_38_01+j1_1_39_01+j1_1_40_01+j1_1_41_01+j1_1_42_01+j1_1_43_01 < 0
		public string Formula24c7ab55718874786ab15d5366e1ae822(long j1_1_38_01,long j1_1_39_01,long j1_1_40_01,long j1_1_41_01,long j1_1_42_01,long j1_1_43_01)
		{
			string result=string.Empty;
			// The six cells are added and the total returned as text; e.g. 5, 0, 3, 0, 0, 2 gives
			// "10".
			result=(j1_1_38_01+j1_1_39_01+j1_1_40_01+j1_1_41_01+j1_1_42_01+j1_1_43_01).ToString();
			return result;
		}
		//j1_1_37_01 != j1_1_38_01+j1_1_39_01+j1_1_40_01+j1_1_41_01+j1_1_42_01+j1_1_43_01
		public string Formula63(long j1_1_37_01,long j1_1_38_01,long j1_1_39_01,long j1_1_40_01,long j1_1_41_01,long j1_1_42_01,long j1_1_43_01)
		{
			string result=string.Empty;
			// "True" means the first cell matches the six-cell total from the previous method; any
			// difference gives "False".
			result=(j1_1_37_01==j1_1_38_01+j1_1_39_01+j1_1_40_01+j1_1_41_01+j1_1_42_01+j1_1_43_01).ToString();
			return result;
		}
		//j1_1_44_01 < 0
		public string Formula18a23f3bc05b640948993e59bd94ebea1(long j1_1_44_01)
		{
			string result=string.Empty;
			result=j1_1_44_01.ToString();
			return result;
		}
		//j1_1_45_01+j1_1_46_01+j1_1_47_01+j1_1_48_01 < 0
		public string Formula20cb8a26204c04e0e8605f7df2f1672a9(long j1_1_45_01,long j1_1_46_01,long j1_1_47_01,long j1_1_48_01)
		{
			string result=string.Empty;
			// Sum of the same four cells that Formula64 compares against j1_1_44_01.
			result=(j1_1_45_01+j1_1_46_01+j1_1_47_01+j1_1_48_01).ToString();
			return result;
		}
		//j1_1_44_01 != j1_1_45_01+j1_1_46_01+j1_1_47_01+j1_1_48_01
		public string Formula64(long j1_1_44_01,long j1_1_45_01,long j1_1_46_01,long j1_1_47_01,long j1_1_48_01)
		{
			string result=string.Empty;
			// e.g. 50 against 20+15+10+5 gives "True"; a total of 49 or 51 gives "False".
			result=(j1_1_44_01==j1_1_45_01+j1_1_46_01+j1_1_47_01+j1_1_48_01).ToString();
			return result;
		}
		//j1_1_22_01 < 0
		public string Formula1d4476c8f28374890855414175fb23141(long j1_1_22_01)
		{
			string result=string.Empty;
			// Raw text of the cell that Formula308 requires to be positive before its ratio test.
			result=j1_1_22_01.ToString();
			return result;
		}
		//j1_1_30_01 < 0
		public string Formula25b0bdfb744f446c7ad25311872bb221e(long j1_1_30_01)
		{
			string result=string.Empty;
			// Raw text of the numerator used by the two ratio methods below and by Formula308.
			result=j1_1_30_01.ToString();
			return result;
		}
		//j1_1_30_01/j1_1_52_01 < 5
		public string Formula3bbcd4dc904784977ba82342f3b72119a(double j1_1_30_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Double division: with j1_1_52_01 at 0 the text is an infinity symbol, or NaN for
			// 0/0, rather than an exception, and formatting follows the current culture, so the
			// decimal separator may be a comma.
			result=(j1_1_30_01/j1_1_52_01).ToString();
			return result;
		}
		//j1_1_30_01/j1_1_52_01 > 50
		public string Formula44b3434757aac44ebbe7858bcf6d32d19(double j1_1_30_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Same quotient as the previous method; no threshold is applied in either one.
			result=(j1_1_30_01/j1_1_52_01).ToString();
			return result;
		}
		//j1_1_22_01 > 0 and j1_1_30_01 > 0 and (not(j1_1_30_01/j1_1_52_01 >= 5) or not(j1_1_30_01/j1_1_52_01 <= 50))
		public string Formula308(double j1_1_22_01,double j1_1_30_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Both cells must be strictly positive; otherwise the empty string is returned and no
			// ratio is evaluated.
			if(j1_1_22_01 > 0 && j1_1_30_01 > 0)
			{
				// True when the ratio lies in the closed range 5 to 50; e.g. 300/20 = 15 gives
				// "True". With a zero divisor, 300/0 is positive infinity, which passes >= 5 but
				// fails <= 50, so the result is "False".
				result=((j1_1_30_01/j1_1_52_01 >= 5 && j1_1_30_01/j1_1_52_01 <= 50)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula1692122b1da69442ba81aff87469c645e(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			// Sum of the two cells from which the weighted divisor in the following methods is
			// built.
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 2000
		public string Formula28700fe3c5a354513b0fccaa608b9aa6a(double j1_2_28_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// The divisor is a weighted average: j1_1_51_01 counts 8 parts of 12 and j1_1_52_01
			// counts 4. E.g. 30 and 6 give (240+24)/12 = 22, and 110000/22 = 5000.
			result=(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 16000
		public string Formula3f88de185648c417099e27dd0a0fc6f65(double j1_2_28_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Same expression as the previous method; only the threshold named above differs, and
			// it is not applied here.
			result=(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and xxlbdmNot='12' and substr(lsgxdm,1,2) in ('11','12','21','22') and (not(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 2000) or not(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 16000))
		public string Formula67(double j1_1_51_01,double j1_1_52_01,string xxlbdm,string lsgxdm,double j1_2_28_01)
		{
			string result=string.Empty;
			// The three parts are evaluated left to right with short-circuiting, so compare is
			// only called once the sum is nonzero and xxlbdm differs from "12"; a null xxlbdm
			// counts as different. If any part fails, the empty string is returned.
			if(j1_1_51_01+j1_1_52_01 != 0 && xxlbdm!="12" && compare(lsgxdm,new string[]{"11","12","21","22"})!="0")
			{
				// True for a ratio strictly between 2000 and 16000; both bounds are exclusive, so
				// exactly 2000 gives "False". The example 110000 with cells 30 and 6 gives 5000
				// and "True".
				result=((j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 2000 && j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 16000)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula1ad50eea5dea848fa98cb7071c359f33a(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			// Same sum as Formula1692122b1da69442ba81aff87469c645e; the two methods share nothing
			// and can be called independently.
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 2000
		public string Formula2184dd4876877404caa8256e058cd536a(double j1_2_28_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Quotient of j1_2_28_01 over the 8-and-4 weighted divisor, returned unchanged.
			result=(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 20000
		public string Formula3f5c15d15005b46d4a5d7e9f25485c4fc(double j1_2_28_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Same quotient as the previous method; the threshold of 20000 named above belongs to
			// Formula69.
			result=(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and xxlbdmNot='12' and substr(lsgxdm,1,2) in ('14','24','25') and ((not(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 2000)) or (not(j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 20000)))
		public string Formula69(double j1_1_51_01,double j1_1_52_01,string xxlbdm,string lsgxdm,double j1_2_28_01)
		{
			string result=string.Empty;
			// Same guard shape as Formula67, but compare receives the code list 14, 24, 25.
			if(j1_1_51_01+j1_1_52_01 != 0 && xxlbdm!="12" && compare(lsgxdm,new string[]{"14","24","25"})!="0")
			{
				// The upper bound here is 20000, exclusive; e.g. a ratio of 19999.5 gives "True"
				// and exactly 20000 gives "False".
				result=((j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 2000 && j1_2_28_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 20000)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula1ed83142a8f1c40c4a41d45491396a3e2(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_12_01*j1_2_28_01 != 0
		public string Formula272a6955048ed49d88d408ecdaa438c4c(long j1_2_12_01,long j1_2_28_01)
		{
			string result=string.Empty;
			// The product is zero whenever either factor is zero; very large factors wrap silently
			// in unchecked arithmetic.
			result=(j1_2_12_01*j1_2_28_01).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and xxlbdmNot='12' and substr(lsgxdm,1,2) in ('14','24','25') and not(j1_2_12_01*j1_2_28_01 = 0)
		public string Formula72(long j1_1_51_01,long j1_1_52_01,string xxlbdm,string lsgxdm,long j1_2_12_01,long j1_2_28_01)
		{
			string result=string.Empty;
			// Guard identical to Formula69's; the test below, however, works on plain longs with
			// no division.
			if(j1_1_51_01+j1_1_52_01 != 0 && xxlbdm!="12" && compare(lsgxdm,new string[]{"14","24","25"})!="0")
			{
				// True only when neither cell is zero; e.g. 3 and 0 give "False".
				result=((j1_2_12_01*j1_2_28_01 != 0)).ToString();
			}
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) = 0
		public string Formula1c012a35092d04b0c83ac330ac907b6b6(long j1_1_17_01,long j1_1_18_01,long j1_1_25_01,long j1_1_26_01)
		{
			string result=string.Empty;
			// Four-cell sum used as the guard base by Formula73, Formula75, Formula79, Formula68
			// and Formula70.
			result=(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01).ToString();
			return result;
		}
		//j1_2_12_01*j1_2_29_01 != 0
		public string Formula2aece448087be4881bc9a4ab0e5bba612(long j1_2_12_01,long j1_2_29_01)
		{
			string result=string.Empty;
			result=(j1_2_12_01*j1_2_29_01).ToString();
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) != 0 and substr(lsgxdm,1,2) in ('14','24','25') and not(j1_2_12_01*j1_2_29_01 = 0)
		public string Formula73(long j1_1_17_01,long j1_1_18_01,long j1_1_25_01,long j1_1_26_01,string lsgxdm,long j1_2_12_01,long j1_2_29_01)
		{
			string result=string.Empty;
			// Unlike Formula72, this guard has no xxlbdm condition; only the four-cell sum and the
			// compare result on lsgxdm decide whether the check applies.
			if(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01 != 0 && compare(lsgxdm,new string[]{"14","24","25"})!="0")
			{
				// True only when both j1_2_12_01 and j1_2_29_01 are nonzero.
				result=((j1_2_12_01*j1_2_29_01 != 0)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula11243fbdc86d54f28adb9e171dfa61f7d(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_28_01 < 0
		public string Formula213cc130126c3464486beba707d0ed9e6(long j1_2_28_01)
		{
			string result=string.Empty;
			result=j1_2_28_01.ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0 and j1_2_28_01 != 0
		public string Formula74(long j1_1_51_01,long j1_1_52_01,long j1_2_28_01)
		{
			string result=string.Empty;
			// Inverse guard: this check applies only when the two cells sum to exactly zero; any
			// other total returns the empty string.
			if(j1_1_51_01+j1_1_52_01 == 0)
			{
				// True when j1_2_28_01 is also zero, so a zero total paired with a nonzero amount
				// gives "False".
				result=((j1_2_28_01 == 0)).ToString();
			}
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) = 0
		public string Formula129c5fb9588374fd0aa94ac2c25e79fa2(long j1_1_17_01,long j1_1_18_01,long j1_1_25_01,long j1_1_26_01)
		{
			string result=string.Empty;
			result=(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01).ToString();
			return result;
		}
		//j1_2_29_01 < 0
		public string Formula20c0d0dacd7804361abee03322fe271b9(long j1_2_29_01)
		{
			string result=string.Empty;
			result=j1_2_29_01.ToString();
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) = 0 and j1_2_29_01 != 0
		public string Formula75(long j1_1_17_01,long j1_1_18_01,long j1_1_25_01,long j1_1_26_01,long j1_2_29_01)
		{
			string result=string.Empty;
			// Applies only when the four cells sum to exactly zero, e.g. 0, 0, 0, 0 or 2, -2, 0,
			// 0.
			if(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01 == 0)
			{
				// True when j1_2_29_01 is zero as well.
				result=((j1_2_29_01 == 0)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula1023b87728282425dbd100d90a043a7d3(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_12_01 < 0
		public string Formula21308c0290a6448eda1bcc76faa170b65(long j1_2_12_01)
		{
			string result=string.Empty;
			result=j1_2_12_01.ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0 and j1_2_12_01 != 0
		public string Formula76(long j1_1_51_01,long j1_1_52_01,long j1_2_12_01)
		{
			string result=string.Empty;
			// Same zero-sum guard as Formula74, here paired with j1_2_12_01.
			if(j1_1_51_01+j1_1_52_01 == 0)
			{
				result=((j1_2_12_01 == 0)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0
		public string Formula17a4e163cb5824d40be31363fca7d1a31(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_12_01 < 0
		public string Formula253bbe033d7ca469a8b28ab02f995e94e(long j1_2_12_01)
		{
			string result=string.Empty;
			result=j1_2_12_01.ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and j1_2_12_01 > 0
		public string Formula77(long j1_1_51_01,long j1_1_52_01,long j1_2_12_01)
		{
			string result=string.Empty;
			// This guard is the opposite of Formula76's: the check applies only when the pair is
			// nonzero.
			if(j1_1_51_01+j1_1_52_01 != 0)
			{
				// The test is j1_2_12_01 != 0, so a negative value such as -5 also yields "True".
				result=((j1_2_12_01 != 0)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula1eea0907c23e64de39f728837c7837911(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 50000
		public string Formula29ef258338ceb4467911b663ae2d20f59(double j1_2_03_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Weighted divisor again; e.g. cells 12 and 0 give 96/12 = 8, so 480000/8 = 60000.
			result=(j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and substr(lsgxdm,1,2) in ('11','12','21','22','14','24') and not(j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 50000)
		public string Formula78(double j1_1_51_01,double j1_1_52_01,string lsgxdm,double j1_2_03_01)
		{
			string result=string.Empty;
			// compare receives six codes here, covering 11, 12, 21, 22, 14 and 24 but not 25.
			if(j1_1_51_01+j1_1_52_01 != 0 && compare(lsgxdm,new string[]{"11","12","21","22","14","24"})!="0")
			{
				// True when the ratio is strictly below 50000; the example value 60000 gives
				// "False".
				result=((j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 50000)).ToString();
			}
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) = 0
		public string Formula1b5269e6ec2f04ffcb86a4af9ca22986f(long j1_1_17_01,long j1_1_18_01,long j1_1_25_01,long j1_1_26_01)
		{
			string result=string.Empty;
			result=(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01).ToString();
			return result;
		}
		//j1_2_03_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) >= 6000
		public string Formula2e2850a1fb93c4a96b33da1f6efde1107(double j1_2_03_01,double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01)
		{
			string result=string.Empty;
			// Each pair is summed before weighting, the first pair by 8 and the second by 4, which
			// equals the expanded per-cell weighting; e.g. 10, 2, 3, 3 give (12*8+6*4)/12 = 10.
			result=(j1_2_03_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12)).ToString();
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) != 0 and xxlbdm='111' and lsgxdm in ('21','22') and not(j1_2_03_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) >= 6000)
		public string Formula79(double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01,string xxlbdm,string lsgxdm,double j1_2_03_01)
		{
			string result=string.Empty;
			// Exact string matches only: xxlbdm must equal "111" and lsgxdm must equal "21" or
			// "22". compare is not used here, so a longer code such as "2101" does not qualify.
			if(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01 != 0 && xxlbdm=="111" && (lsgxdm=="21" || lsgxdm=="22"))
			{
				// True at or above 6000, inclusive; e.g. 60000 over the divisor 10 gives exactly
				// 6000 and "True".
				result=((j1_2_03_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12) >= 6000)).ToString();
			}
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) = 0
		public string Formula1f789e6ed07a24ef2b3386eaebb732de9(long j1_1_17_01,long j1_1_18_01,long j1_1_25_01,long j1_1_26_01)
		{
			string result=string.Empty;
			result=(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01).ToString();
			return result;
		}
		//j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) > 16000
		public string Formula27dd0e62205054472963ad68a32364463(double j1_2_29_01,double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01)
		{
			string result=string.Empty;
			// Quotient of j1_2_29_01 over the four-cell weighted divisor; the next method computes
			// the same value.
			result=(j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12)).ToString();
			return result;
		}
		//j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) > 16000
		public string Formula3e0115c655e7645c0817a46a65e647634(double j1_2_29_01,double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01)
		{
			string result=string.Empty;
			result=(j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12)).ToString();
			return result;
		}
		//j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01 != 0 and xxlbdmNot='12' and substr(lsgxdm,1,2) in ('11','12','21','22') and (not(j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) > 3000) or not(j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) < 16000))
		public string Formula68(double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01,string xxlbdm,string lsgxdm,double j1_2_29_01)
		{
			string result=string.Empty;
			// Same guard as Formula67, but based on the four-cell sum rather than j1_1_51_01 +
			// j1_1_52_01.
			if(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01 != 0 && xxlbdm!="12" && compare(lsgxdm,new string[]{"11","12","21","22"})!="0")
			{
				// True for a ratio strictly between 3000 and 16000; the divisor is recomputed for
				// each bound and gives the same value both times.
				result=((j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12) > 3000 && j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12) < 16000)).ToString();
			}
			return result;
		}
		//(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01) = 0
		public string Formula129ea36e931384e5097416da997c24a89(long j1_1_17_01,long j1_1_18_01,long j1_1_25_01,long j1_1_26_01)
		{
			string result=string.Empty;
			result=(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01).ToString();
			return result;
		}
		//j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) > 20000
		public string Formula23387b413fa344057af853091ab8abc1c(double j1_2_29_01,double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01)
		{
			string result=string.Empty;
			// Same quotient as Formula27dd0e62205054472963ad68a32364463; only the threshold named
			// above differs.
			result=(j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12)).ToString();
			return result;
		}
		//j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) > 20000
		public string Formula3d5437ea4bce34b759099e5dca4badb76(double j1_2_29_01,double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01)
		{
			string result=string.Empty;
			result=(j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12)).ToString();
			return result;
		}
		//j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01 != 0 and xxlbdmNot='12' and substr(lsgxdm,1,2) in ('14','24','25') and (not(j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) > 3000) or not(j1_2_29_01/((j1_1_17_01*8+j1_1_18_01*8+j1_1_25_01*4+j1_1_26_01*4)/12) < 20000))
		public string Formula70(double j1_1_17_01,double j1_1_18_01,double j1_1_25_01,double j1_1_26_01,string xxlbdm,string lsgxdm,double j1_2_29_01)
		{
			string result=string.Empty;
			// Guard uses the four-cell sum with the code list 14, 24, 25, matching Formula69's
			// list.
			if(j1_1_17_01+j1_1_18_01+j1_1_25_01+j1_1_26_01 != 0 && xxlbdm!="12" && compare(lsgxdm,new string[]{"14","24","25"})!="0")
			{
				// A ratio strictly between 3000 and 20000 yields "True"; either bound itself
				// yields "False".
				result=((j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12) > 3000 && j1_2_29_01/(((j1_1_17_01+j1_1_18_01)*8+(j1_1_25_01+j1_1_26_01)*4)/12) < 20000)).ToString();
			}
			return result;
		}
		//(j1_1_18_01+j1_1_26_01) = 0
		public string Formula1a24c54d966c7486495989d6db56824a9(long j1_1_18_01,long j1_1_26_01)
		{
			string result=string.Empty;
			result=(j1_1_18_01+j1_1_26_01).ToString();
			return result;
		}
		//j1_2_03_01/((j1_1_18_01*8+j1_1_26_01*4)/12) > 2000
		public string Formula2c55fa5531f62406e8b316d70aad3d8af(double j1_2_03_01,double j1_1_18_01,double j1_1_26_01)
		{
			string result=string.Empty;
			// Only the second cell of each pair enters this divisor; e.g. 3 and 6 give (24+24)/12
			// = 4.
			result=(j1_2_03_01/((j1_1_18_01*8+j1_1_26_01*4)/12)).ToString();
			return result;
		}
		//(j1_1_18_01+j1_1_26_01) != 0 and (xxlbdm='112' or xxlbdm='113') and lsgxdm in ('21','22') and not(j1_2_03_01/((j1_1_18_01*8+j1_1_26_01*4)/12) > 2000)
		public string Formula80(double j1_1_18_01,double j1_1_26_01,string xxlbdm,string lsgxdm,double j1_2_03_01)
		{
			string result=string.Empty;
			// Exact matches again: xxlbdm must be "112" or "113", and lsgxdm must be "21" or "22".
			if(j1_1_18_01+j1_1_26_01 != 0 && (xxlbdm=="112" || xxlbdm=="113") && (lsgxdm=="21" || lsgxdm=="22"))
			{
				// True only when strictly above 2000; e.g. 8000/4 = 2000 gives "False".
				result=((j1_2_03_01/((j1_1_18_01*8+j1_1_26_01*4)/12) > 2000)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula16ef9bdaa68f846908e642c1ab34b504f(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 10000
		public string Formula2261d4a3a00204528a5939008b5a9a8d5(double j1_2_03_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and lsgxdm='25' and not(j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 10000)
		public string Formula81(double j1_1_51_01,double j1_1_52_01,string lsgxdm,double j1_2_03_01)
		{
			string result=string.Empty;
			// compare is given a list holding the single code 25.
			if(j1_1_51_01+j1_1_52_01 != 0 && compare(lsgxdm,new string[]{"25"})!="0")
			{
				// True below 10000, exclusive; exactly 10000 gives "False".
				result=((j1_2_03_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 10000)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula14f25aadac9fa43b685120b392ce5fa43(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 4000
		public string Formula219d75ee12b0d4883aa22c9924d457ac6(double j1_2_01_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Quotient of j1_2_01_01 over the 8-and-4 weighted divisor; no threshold is applied
			// here.
			result=(j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12) > 300000
		public string Formula35772aaf607e4432db9e4dcffee9d0dd7(double j1_2_01_01,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and not(j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12) >= 4000) and not(j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 300000)
		public string Formula82(double j1_1_51_01,double j1_1_52_01,double j1_2_01_01)
		{
			string result=string.Empty;
			// Only the pair sum is guarded; no code conditions apply to this check.
			if(j1_1_51_01+j1_1_52_01 != 0)
			{
				// True from 4000 inclusive up to 300000 exclusive; e.g. 96000 with cells 12 and 0
				// gives 96000/8 = 12000 and "True".
				result=((j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12) >= 4000 && j1_2_01_01/((j1_1_51_01*8+j1_1_52_01*4)/12) < 300000)).ToString();
			}
			return result;
		}
		//j1_1_01_01 < 0
		public string Formula1e3906b682a58455c8fa1f520ea1794da(long j1_1_01_01)
		{
			string result=string.Empty;
			result=j1_1_01_01.ToString();
			return result;
		}
		//j1_2_01_01 < 0
		public string Formula2b77832aeb6d94c92ab097c143a0a2d84(long j1_2_01_01)
		{
			string result=string.Empty;
			result=j1_2_01_01.ToString();
			return result;
		}
		//j1_1_01_01 = 0 and not(substr(dqdm,4,2) = '00') and not(j1_2_01_01 <= 100000000)
		public string Formula84(long j1_1_01_01,string dqdm,long j1_2_01_01)
		{
			string result=string.Empty;
			// Both parts must hold: j1_1_01_01 exactly zero and the subs result on dqdm anything
			// but "00". Because of &&, subs is not called when the first part fails.
			if(j1_1_01_01 == 0 && subs(dqdm,3,2)!="00")
			{
				// True when j1_2_01_01 is at most 100000000, inclusive; 100000001 gives "False".
				result=((j1_2_01_01 <= 100000000)).ToString();
			}
			return result;
		}
		//j1_1_14_01+j1_1_22_01 = 0
		public string Formula1410b57de55664bc79e93fd3da477e4f0(long j1_1_14_01,long j1_1_22_01)
		{
			string result=string.Empty;
			result=(j1_1_14_01+j1_1_22_01).ToString();
			return result;
		}
		//j1_3_30_01 <= 0
		public string Formula236dd1a720f0e4f19b30609b7aa514cf8(long j1_3_30_01)
		{
			string result=string.Empty;
			result=j1_3_30_01.ToString();
			return result;
		}
		//j1_1_14_01+j1_1_22_01 != 0 and j1_3_30_01 > 0
		public string Formula86(long j1_1_14_01,long j1_1_22_01,long j1_3_30_01)
		{
			string result=string.Empty;
			// The check applies when the pair sum is nonzero; a pair such as 3 and -3 therefore
			// returns the empty string.
			if(j1_1_14_01+j1_1_22_01 != 0)
			{
				// True only for a strictly positive j1_3_30_01, so zero gives "False".
				result=((j1_3_30_01 > 0)).ToString();
			}
			return result;
		}
		//j1_1_02_01+j1_1_07_01 = 0
		public string Formula111d6002703ba47b28d9b814382b16fe8(long j1_1_02_01,long j1_1_07_01)
		{
			string result=string.Empty;
			result=(j1_1_02_01+j1_1_07_01).ToString();
			return result;
		}
		//j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01 <= 0
		public string Formula2aa64885cb1994c3e9b6b48ae49728ba5(long j1_3_04_01,long j1_3_05_01,long j1_3_06_01,long j1_3_09_01)
		{
			string result=string.Empty;
			result=(j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01).ToString();
			return result;
		}
		//j1_1_02_01+j1_1_07_01 != 0 and j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01 > 0
		public string Formula87(long j1_1_02_01,long j1_1_07_01,long j1_3_04_01,long j1_3_05_01,long j1_3_06_01,long j1_3_09_01)
		{
			string result=string.Empty;
			// Formula88 tests the same two conditions with guard and check in the opposite roles.
			if(j1_1_02_01+j1_1_07_01 != 0)
			{
				// True when the four-cell total is positive; e.g. 0, 0, 0, 0 gives "False".
				result=((j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01 > 0)).ToString();
			}
			return result;
		}
		//j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01 <= 0
		public string Formula1a0f34359d876409388ddf7f8044ab201(long j1_3_04_01,long j1_3_05_01,long j1_3_06_01,long j1_3_09_01)
		{
			string result=string.Empty;
			result=(j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01).ToString();
			return result;
		}
		//j1_1_02_01+j1_1_07_01 = 0
		public string Formula2f5147f2d7bb1465bbae5bd35fc01fbc9(long j1_1_02_01,long j1_1_07_01)
		{
			string result=string.Empty;
			result=(j1_1_02_01+j1_1_07_01).ToString();
			return result;
		}
		//j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01 > 0 and j1_1_02_01+j1_1_07_01 != 0
		public string Formula88(long j1_3_04_01,long j1_3_05_01,long j1_3_06_01,long j1_3_09_01,long j1_1_02_01,long j1_1_07_01)
		{
			string result=string.Empty;
			// Here the positive four-cell total makes the check applicable, and the pair sum
			// becomes the test.
			if(j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01 > 0)
			{
				// True when j1_1_02_01 + j1_1_07_01 is nonzero.
				result=((j1_1_02_01+j1_1_07_01 != 0)).ToString();
			}
			return result;
		}
		//j1_1_02_01+j1_1_07_01 = 0
		public string Formula143deef5e3e1e4882a40c4bf482c82105(long j1_1_02_01,long j1_1_07_01)
		{
			string result=string.Empty;
			result=(j1_1_02_01+j1_1_07_01).ToString();
			return result;
		}
		//(j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12) > 300000
		public string Formula2b74fd62d49fd46309d11f25f0a26e77e(double j1_3_04_01,double j1_3_05_01,double j1_3_06_01,double j1_3_09_01,double j1_1_02_01,double j1_1_07_01)
		{
			string result=string.Empty;
			// Ratio of the four-cell total to j1_1_02_01 weighted by 8 and j1_1_07_01 weighted by
			// 4; the next method computes the same value.
			result=((j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12)).ToString();
			return result;
		}
		//(j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12) > 300000
		public string Formula35538ff21aa734e868a113b5260cfcd05(double j1_3_04_01,double j1_3_05_01,double j1_3_06_01,double j1_3_09_01,double j1_1_02_01,double j1_1_07_01)
		{
			string result=string.Empty;
			result=((j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12)).ToString();
			return result;
		}
		//j1_1_02_01+j1_1_07_01 != 0 and not((j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12) > 20000) and not((j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12) < 300000)
		public string Formula91(double j1_1_02_01,double j1_1_07_01,double j1_3_04_01,double j1_3_05_01,double j1_3_06_01,double j1_3_09_01)
		{
			string result=string.Empty;
			// The guard tests the plain sum of j1_1_02_01 and j1_1_07_01, while the divisor below
			// weights them 8 and 4.
			if(j1_1_02_01+j1_1_07_01 != 0)
			{
				// True strictly between 20000 and 300000; e.g. a total of 240000 with cells 12 and
				// 0 gives 240000/8 = 30000 and "True".
				result=(((j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12) > 20000 && (j1_3_04_01+j1_3_05_01+j1_3_06_01+j1_3_09_01)/((j1_1_02_01*8+j1_1_07_01*4)/12) < 300000)).ToString();
			}
			return result;
		}
		//j1_1_13_01 < 0
		public string Formula12323a579de61432da9420662947980ab(long j1_1_13_01)
		{
			string result=string.Empty;
			result=j1_1_13_01.ToString();
			return result;
		}
		//(j1_3_13_01+j1_3_14_01)/j1_1_13_01 > 150000
		public string Formula205950ec0936c46d5b190b5ecb52fbfd9(double j1_3_13_01,double j1_3_14_01,double j1_1_13_01)
		{
			string result=string.Empty;
			// Divides by j1_1_13_01 directly with no weighting; a zero divisor gives infinity or
			// NaN text.
			result=((j1_3_13_01+j1_3_14_01)/j1_1_13_01).ToString();
			return result;
		}
		//j1_1_13_01 != 0 and substr(lsgxdm,1,2) in ('11','12','21','22') and not((j1_3_13_01+j1_3_14_01)/j1_1_13_01 < 150000)
		public string Formula92(double j1_1_13_01,string lsgxdm,double j1_3_13_01,double j1_3_14_01)
		{
			string result=string.Empty;
			// A nonzero j1_1_13_01 is required, so the division below never has a zero divisor.
			if(j1_1_13_01 != 0 && compare(lsgxdm,new string[]{"11","12","21","22"})!="0")
			{
				// True below 150000, exclusive; e.g. (200000+100000)/3 = 100000 gives "True".
				result=(((j1_3_13_01+j1_3_14_01)/j1_1_13_01 < 150000)).ToString();
			}
			return result;
		}
		//j1_1_13_01 < 0
		public string Formula1f416b3bebcbf4a50a4223960658edc31(long j1_1_13_01)
		{
			string result=string.Empty;
			result=j1_1_13_01.ToString();
			return result;
		}
		//(j1_3_13_01+j1_3_14_01)/j1_1_13_01 > 80000
		public string Formula2767661929cb84abfb970b360b6aa285e(double j1_3_13_01,double j1_3_14_01,double j1_1_13_01)
		{
			string result=string.Empty;
			result=((j1_3_13_01+j1_3_14_01)/j1_1_13_01).ToString();
			return result;
		}
		//j1_1_13_01 != 0 and substr(lsgxdm,1,2) in ('14','24','25') and not((j1_3_13_01+j1_3_14_01)/j1_1_13_01 < 80000)
		public string Formula93(double j1_1_13_01,string lsgxdm,double j1_3_13_01,double j1_3_14_01)
		{
			string result=string.Empty;
			// Same shape as Formula92, with the code list 14, 24, 25 and a limit of 80000 below.
			if(j1_1_13_01 != 0 && compare(lsgxdm,new string[]{"14","24","25"})!="0")
			{
				// True when the per-unit value is strictly below 80000.
				result=(((j1_3_13_01+j1_3_14_01)/j1_1_13_01 < 80000)).ToString();
			}
			return result;
		}
		//j1_3_13_01+j1_3_14_01 <= 0
		public string Formula1616b43cd14e04a52af2a9154fa790c7d(long j1_3_13_01,long j1_3_14_01)
		{
			string result=string.Empty;
			result=(j1_3_13_01+j1_3_14_01).ToString();
			return result;
		}
		//j1_1_13_01 < 0
		public string Formula29b96ec5be6a44e1db5f2648ba02f02a7(long j1_1_13_01)
		{
			string result=string.Empty;
			result=j1_1_13_01.ToString();
			return result;
		}
		//j1_3_13_01+j1_3_14_01 > 0 and j1_1_13_01 = 0
		public string Formula94(long j1_3_13_01,long j1_3_14_01,long j1_1_13_01)
		{
			string result=string.Empty;
			// The check applies only when the pair total is strictly positive; zero or a negative
			// total returns the empty string.
			if(j1_3_13_01+j1_3_14_01 > 0)
			{
				// True when j1_1_13_01 is nonzero.
				result=((j1_1_13_01 != 0)).ToString();
			}
			return result;
		}
		//j1_1_01_01 < 0
		public string Formula1fc04917990fe4d5394e759c5cebe1887(long j1_1_01_01)
		{
			string result=string.Empty;
			result=j1_1_01_01.ToString();
			return result;
		}
		//j1_3_01_01 < 0
		public string Formula238b2f8ba3c9243369d922feb6b85a652(long j1_3_01_01)
		{
			string result=string.Empty;
			result=j1_3_01_01.ToString();
			return result;
		}
		//j1_1_01_01 = 0 and not(substr(dqdm,4,2) = '00') and not(j1_3_01_01 <= 100000000)
		public string Formula100(long j1_1_01_01,string dqdm,long j1_3_01_01)
		{
			string result=string.Empty;
			// Same j1_1_01_01 and dqdm guard as Formula84, here with j1_3_01_01 as the tested
			// cell.
			if(j1_1_01_01 == 0 && subs(dqdm,3,2)!="00")
			{
				// True when j1_3_01_01 is at most 100000000, inclusive.
				result=((j1_3_01_01 <= 100000000)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula19edc685554714f4eb5770a9572262b7a(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12) < 20000
		public string Formula215e2c030c26246f4be096c8d2c17355c(double j1_3_30_05,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			// Quotient of j1_3_30_05 over the 8-and-4 weighted divisor, shared by Formula101 and
			// Formula102.
			result=(j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and xxlbdm='111' and not(j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12) < 20000)
		public string Formula101(double j1_1_51_01,double j1_1_52_01,string xxlbdm,double j1_3_30_05)
		{
			string result=string.Empty;
			// xxlbdm must equal "111" exactly; any other code returns the empty string.
			if(j1_1_51_01+j1_1_52_01 != 0 && xxlbdm=="111")
			{
				// True below 20000, exclusive.
				result=((j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12) < 20000)).ToString();
			}
			return result;
		}
		//j1_1_51_01+j1_1_52_01 = 0
		public string Formula17260cb510bb84333ab6391502b045dff(long j1_1_51_01,long j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_1_51_01+j1_1_52_01).ToString();
			return result;
		}
		//j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12) < 10000
		public string Formula2e0f81eca189c463b80ae7dd2f209714d(double j1_3_30_05,double j1_1_51_01,double j1_1_52_01)
		{
			string result=string.Empty;
			result=(j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString();
			return result;
		}
		//j1_1_51_01+j1_1_52_01 != 0 and (xxlbdm='112' or xxlbdm='113') and not(j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12) < 10000)
		public string Formula102(double j1_1_51_01,double j1_1_52_01,string xxlbdm,double j1_3_30_05)
		{
			string result=string.Empty;
			// Applies for xxlbdm "112" or "113", the codes excluded from Formula101.
			if(j1_1_51_01+j1_1_52_01 != 0 && (xxlbdm=="112" || xxlbdm=="113"))
			{
				// True below 10000, exclusive; the limit is half of Formula101's.
				result=((j1_3_30_05/((j1_1_51_01*8+j1_1_52_01*4)/12) < 10000)).ToString();
			}
			return result;
		}
		//j1_1_12_01 <= 0
		public string Formula16eacd3d212f94b41b33c04741abf7bd0(long j1_1_12_01)
		{
			string result=string.Empty;
			result=j1_1_12_01.ToString();
			return result;
		}
		//j1_3_11_01 <= 0
		public string Formula26a5f8338cd2b444f843475ee42b4462f(long j1_3_11_01)
		{
			string result=string.Empty;
			result=j1_3_11_01.ToString();
			return result;
		}
		//j1_1_12_01 > 0 and j1_3_11_01 > 0
		public string Formula103(long j1_1_12_01,long j1_3_11_01)
		{
			string result=string.Empty;
			// Only a positive j1_1_12_01 makes the check applicable; zero or a negative value
			// returns the empty string.
			if(j1_1_12_01 > 0)
			{
				// True when j1_3_11_01 is strictly positive.
				result=((j1_3_11_01 > 0)).ToString();
			}
			return result;
		}
		//j1_3_11_01 < 0
		public string Formula1d64c668103b043a69bcf0cf5233ccf83(long j1_3_11_01)
		{
			string result=string.Empty;
			result=j1_3_11_01.ToString();
			// Raw cell text only; no comparison is made here.
			return result;
		}
		#endregion
    }
}
