/*
 * Computes a set of numbered checks and derived figures over report cells and unit codes, with
 * every input passed in as an argument and every outcome returned as a string. The unguarded
 * methods return one cell, a sum, a difference or a ratio as text. The guarded methods first test
 * conditions on unit codes or cells. Only when those conditions hold do they return "True" or
 * "False"; otherwise they return an empty string, so a skipped check differs from a failed one.
 * Unit-code conditions use the private subs helper for 1-based character slices and compare for
 * set membership. The methods shown read no fields, so they can be called in any order.
 */
using System;

namespace Beldevo.Run
{
	public partial class FormulaCSRun : MarshalByRefObject
	{
		/// <param name="j2_1_01_01">J2-1-01-01</param>
		/// <param name="j2_1_24_01">J2-1-24-01</param>
		/// <param name="j2_1_32_01">J2-1-32-01</param>
		/// <param name="j2_1_33_01">J2-1-33-01</param>
		/// <param name="j2_1_31_01">J2-1-31-01</param>
		public string Formula319(double j2_1_01_01,double j2_1_24_01,double j2_1_32_01,double j2_1_33_01,double j2_1_31_01)
		{
			// The result stays empty unless both leading cells are positive, which marks the check
			// as not applicable rather than failed.
			string result=string.Empty;
            if (j2_1_01_01 > 0 && j2_1_24_01 > 0)
            {
                // The division is done in double, so a zero j2_1_31_01 throws nothing: 3 + 2 over
                // 0 is positive infinity and gives "True", while 0 + 0 over 0 is NaN, which
                // compares false and gives "False". With 3 + 2 over 8, the ratio 0.625 exceeds 0.5
                // and gives "True".
                result=((j2_1_32_01+j2_1_33_01)/j2_1_31_01>0.5).ToString();
                }
                return result;
			}
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		public string Formula5c802dd3ba05c49eeb648e01a29f0951e(long j1_1_14_01,long j1_1_22_01)
		{
			string result=string.Empty;
				// A plain sum of two long cells, returned as digits with no guard.
				result=(j1_1_14_01+j1_1_22_01).ToString();
				return result;
			}
		/// <param name="j1_1_19_01">J1-1-19-01</param>
		/// <param name="j1_1_27_01">J1-1-27-01</param>
		public string Formula336364e5974a946b2aa86f00617f5b312(long j1_1_19_01,long j1_1_27_01)
		{
			string result=string.Empty;
				result=(j1_1_19_01+j1_1_27_01).ToString();
				return result;
			}
		/// <param name="xxlbdm">XT_ZD_DW_DEF.XXLBDM</param>
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		/// <param name="j1_1_19_01">J1-1-19-01</param>
		/// <param name="j1_1_27_01">J1-1-27-01</param>
		public string Formula16(string xxlbdm,long j1_1_14_01,long j1_1_22_01,long j1_1_19_01,long j1_1_27_01)
		{
			string result=string.Empty;
            // The long sum is promoted to double to compare with 0.00. Only a unit code exactly
            // equal to "12" with a nonzero sum runs the check, so "012" or "12 " skips it.
            if (xxlbdm=="12"&&j1_1_14_01 + j1_1_22_01 != 0.00)
            {
                result=(j1_1_19_01+j1_1_27_01 >0 ).ToString();
                }
                return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		public string Formula19d657a660a9949fd927c1dc5ab4266c8(long j1_1_01_01)
		{
			string result=string.Empty;
				// Returns the cell unchanged as text; several methods below do the same for other
				// cells.
				result=j1_1_01_01.ToString();
				return result;
			}
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		/// <param name="j1_1_44_01">J1-1-44-01</param>
		public string Formula2e3400faeb7814b6db2ccc5fed52f93d2(long j1_1_37_01,long j1_1_44_01)
		{
			string result=string.Empty;
				result=(j1_1_37_01-j1_1_44_01).ToString();
				return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		/// <param name="lsgxdm">XT_ZD_DW_DEF.LSGXDM</param>
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		/// <param name="j1_1_44_01">J1-1-44-01</param>
		public string Formula26(long j1_1_01_01,string lsgxdm,long j1_1_37_01,long j1_1_44_01)
		{
			string result=string.Empty;
            // compare returns, as text, how many listed codes equal lsgxdm, so a result other than
            // "0" means lsgxdm is "11", "12", "21" or "22". j1_1_01_01 must also be exactly 1.
            if (j1_1_01_01==1&&compare(lsgxdm,"11","12","21","22")!="0")
            {
                // The difference must be strictly positive; equal cells give "False".
                result=(j1_1_37_01-j1_1_44_01 > 0).ToString();
                }
                return result;
			}
		/// <param name="j1_1_15_01">J1-1-15-01</param>
		/// <param name="j1_1_16_01">J1-1-16-01</param>
		/// <param name="j1_1_17_01">J1-1-17-01</param>
		/// <param name="j1_1_18_01">J1-1-18-01</param>
		/// <param name="j1_1_23_01">J1-1-23-01</param>
		/// <param name="j1_1_24_01">J1-1-24-01</param>
		/// <param name="j1_1_25_01">J1-1-25-01</param>
		/// <param name="j1_1_26_01">J1-1-26-01</param>
		/// <param name="j1_1_28_01">J1-1-28-01</param>
		public string Formula19a3617ebf37d43fba089a81f974d216a(long j1_1_15_01,long j1_1_16_01,long j1_1_17_01,long j1_1_18_01,long j1_1_23_01,long j1_1_24_01,long j1_1_25_01,long j1_1_26_01,long j1_1_28_01)
		{
			string result=string.Empty;
				result=(j1_1_15_01+j1_1_16_01+j1_1_17_01+j1_1_18_01+j1_1_23_01+j1_1_24_01+j1_1_25_01+j1_1_26_01+j1_1_28_01).ToString();
				return result;
			}
		/// <param name="xxlbdm">XT_ZD_DW_DEF.XXLBDM</param>
		/// <param name="dqdm">XT_ZD_DW_DEF.DQDM</param>
		/// <param name="j1_1_15_01">J1-1-15-01</param>
		/// <param name="j1_1_16_01">J1-1-16-01</param>
		/// <param name="j1_1_17_01">J1-1-17-01</param>
		/// <param name="j1_1_18_01">J1-1-18-01</param>
		/// <param name="j1_1_23_01">J1-1-23-01</param>
		/// <param name="j1_1_24_01">J1-1-24-01</param>
		/// <param name="j1_1_25_01">J1-1-25-01</param>
		/// <param name="j1_1_26_01">J1-1-26-01</param>
		/// <param name="j1_1_28_01">J1-1-28-01</param>
		public string Formula52(string xxlbdm,string dqdm,long j1_1_15_01,long j1_1_16_01,long j1_1_17_01,long j1_1_18_01,long j1_1_23_01,long j1_1_24_01,long j1_1_25_01,long j1_1_26_01,long j1_1_28_01)
		{
			string result=string.Empty;
            // subs takes characters 5 and 6 of dqdm, counting from 1, so "ABCD00" yields "00" and
            // skips the check. A code shorter than six characters makes subs return an empty
            // string, which is not "00", so such a code still runs the check.
            if (xxlbdm=="12"&&subs(dqdm, 5, 2) != "00")
            {
                // Passes only when the nine cells total exactly zero; a positive cell and an equal
                // negative cell also total zero.
                result=(j1_1_15_01+j1_1_16_01+j1_1_17_01+j1_1_18_01+j1_1_23_01+j1_1_24_01+j1_1_25_01+j1_1_26_01+j1_1_28_01 == 0).ToString();
                }
                return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		public string Formula1e317701eb62041dcafc686d6a9628adb(long j1_1_01_01)
		{
			string result=string.Empty;
				result=j1_1_01_01.ToString();
				return result;
			}
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		/// <param name="j1_1_52_01">J1-1-52-01</param>
		public string Formula2988facedf63d4ebb9333abc3d0679f89(double j1_1_37_01,double j1_1_52_01)
		{
			string result=string.Empty;
				// The quotient is a double, so a zero j1_1_52_01 gives infinity or NaN instead of
				// an exception. The text follows the current culture's number format, for example
				// 12.5 for 25 over 2.
				result=(j1_1_37_01/j1_1_52_01).ToString();
				return result;
			}
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		/// <param name="j1_1_52_01">J1-1-52-01</param>
		public string Formula3a8b1d3ad2ccf47d49372fdb880bebde0(double j1_1_37_01,double j1_1_52_01)
		{
			string result=string.Empty;
				result=(j1_1_37_01/j1_1_52_01).ToString();
				return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		/// <param name="xxlbdm">XT_ZD_DW_DEF.XXLBDM</param>
		/// <param name="lsgxdm">XT_ZD_DW_DEF.LSGXDM</param>
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		/// <param name="j1_1_52_01">J1-1-52-01</param>
		public string Formula54(double j1_1_01_01,string xxlbdm,string lsgxdm,double j1_1_37_01,double j1_1_52_01)
		{
			string result=string.Empty;
            if (j1_1_01_01==1&&xxlbdm!="12"&&compare(lsgxdm,"11","12","21","22")!="0")
            {
                // Both bounds are exclusive. With j1_1_37_01 = 500000 and j1_1_52_01 = 10, the
                // ratio 50000 lies inside and gives "True", while a ratio of exactly 10000 gives
                // "False".
                result=(j1_1_37_01/j1_1_52_01 > 10000 && j1_1_37_01/j1_1_52_01 < 100000).ToString();
                }
                return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		public string Formula199c0cdfc31ca4856980f8737e8d73532(long j1_1_01_01)
		{
			string result=string.Empty;
				result=j1_1_01_01.ToString();
				return result;
			}
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		public string Formula24c22d0fbb8ff499ca3024933d7112350(long j1_1_37_01)
		{
			string result=string.Empty;
				result=j1_1_37_01.ToString();
				return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		/// <param name="xxlbdm">XT_ZD_DW_DEF.XXLBDM</param>
		/// <param name="lsgxdm">XT_ZD_DW_DEF.LSGXDM</param>
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		public string Formula55(long j1_1_01_01,string xxlbdm,string lsgxdm,long j1_1_37_01)
		{
			string result=string.Empty;
            if (j1_1_01_01==1&&xxlbdm=="12"&&compare(lsgxdm,"11","12","21","22")!="0")
            {
                // The literal 3000000000 is beyond the int range, so it is typed as long and the
                // exclusive comparison happens in long.
                result=(j1_1_37_01 < 3000000000).ToString();
                }
                return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		public string Formula1041c2c42bb3c458ebd700a97e17facee(long j1_1_01_01)
		{
			string result=string.Empty;
				result=j1_1_01_01.ToString();
				return result;
			}
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		public string Formula20833f6f4a7ec4e368814af6da1fb17e5(long j1_1_37_01)
		{
			string result=string.Empty;
				result=j1_1_37_01.ToString();
				return result;
			}
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		public string Formula31bffea9bf8bb41f7bdf10caa0198ceb5(long j1_1_37_01)
		{
			string result=string.Empty;
				result=j1_1_37_01.ToString();
				return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		/// <param name="lsgxdm">XT_ZD_DW_DEF.LSGXDM</param>
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		public string Formula58(long j1_1_01_01,string lsgxdm,long j1_1_37_01)
		{
			string result=string.Empty;
            // Membership here is tested against a different set of codes: "14", "24" and "25".
            if (j1_1_01_01==1&&compare(lsgxdm,"14","24","25")!="0")
            {
                // Both ends are exclusive, so 10000000 gives "False" while 10000001 gives "True".
                result=(j1_1_37_01 > 10000000 && j1_1_37_01 < 1000000000).ToString();
                }
                return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		public string Formula1493c14cfc4984e26a94db8e9c49f21e0(long j1_1_01_01)
		{
			string result=string.Empty;
				result=j1_1_01_01.ToString();
				return result;
			}
		/// <param name="j1_2_01_01">J1-2-01-01</param>
		public string Formula2f9ea3cf945574d9ebfb78e32ad572438(long j1_2_01_01)
		{
			string result=string.Empty;
				result=j1_2_01_01.ToString();
				return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		/// <param name="xxlbdm">XT_ZD_DW_DEF.XXLBDM</param>
		/// <param name="j1_2_01_01">J1-2-01-01</param>
		public string Formula65(long j1_1_01_01,string xxlbdm,long j1_2_01_01)
		{
			string result=string.Empty;
            if (j1_1_01_01==1&&xxlbdm!="12")
            {
                // Unlike the range checks above, this bound is inclusive: exactly 10000000 gives
                // "True".
                result=(j1_2_01_01 >= 10000000).ToString();
                }
                return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		public string Formula177969dee97a7465ea3ed5d4598823081(long j1_1_01_01)
		{
			string result=string.Empty;
				result=j1_1_01_01.ToString();
				return result;
			}
		/// <param name="j1_1_02_01">J1-1-02-01</param>
		/// <param name="j1_1_07_01">J1-1-07-01</param>
		/// <param name="j1_1_13_01">J1-1-13-01</param>
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		/// <param name="j1_1_30_01">J1-1-30-01</param>
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		/// <param name="j1_1_49_01">J1-1-49-01</param>
		public string Formula2073a4d74b66b4d02b13ba09b6d33fab1(long j1_1_02_01,long j1_1_07_01,long j1_1_13_01,long j1_1_14_01,long j1_1_22_01,long j1_1_30_01,long j1_1_37_01,long j1_1_49_01)
		{
			string result=string.Empty;
				// An unguarded sum of the same eight cells that Formula85 tests as its guard.
				result=(j1_1_02_01+j1_1_07_01+j1_1_13_01+j1_1_14_01+j1_1_22_01+j1_1_30_01+j1_1_37_01+j1_1_49_01).ToString();
				return result;
			}
		/// <param name="j1_2_01_01">J1-2-01-01</param>
		/// <param name="j1_3_01_01">J1-3-01-01</param>
		public string Formula3e25d507ca78d4859b6745ea0af115226(long j1_2_01_01,long j1_3_01_01)
		{
			string result=string.Empty;
				result=(j1_2_01_01+j1_3_01_01).ToString();
				return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		/// <param name="j1_1_02_01">J1-1-02-01</param>
		/// <param name="j1_1_07_01">J1-1-07-01</param>
		/// <param name="j1_1_13_01">J1-1-13-01</param>
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		/// <param name="j1_1_30_01">J1-1-30-01</param>
		/// <param name="j1_1_37_01">J1-1-37-01</param>
		/// <param name="j1_1_49_01">J1-1-49-01</param>
		/// <param name="j1_2_01_01">J1-2-01-01</param>
		/// <param name="j1_3_01_01">J1-3-01-01</param>
		public string Formula85(long j1_1_01_01,long j1_1_02_01,long j1_1_07_01,long j1_1_13_01,long j1_1_14_01,long j1_1_22_01,long j1_1_30_01,long j1_1_37_01,long j1_1_49_01,long j1_2_01_01,long j1_3_01_01)
		{
			string result=string.Empty;
            // The eight cells must have a nonzero total, so negative entries can cancel positive
            // ones and skip the check.
            if (j1_1_01_01==1&&j1_1_02_01+j1_1_07_01+j1_1_13_01+j1_1_14_01+j1_1_22_01+j1_1_30_01+j1_1_37_01+j1_1_49_01 != 0)
            {
                // The negated equality lets any nonzero total pass, including a negative one. For
                // example, 5 and -5 total 0 and give "False".
                result=(!(j1_2_01_01+j1_3_01_01 == 0)).ToString();
                }
                return result;
			}
		/// <param name="j1_3_20_01">J1-3-20-01</param>
		public string Formula1c0cbc9655b7347c0b469f2b4663f37cb(long j1_3_20_01)
		{
			string result=string.Empty;
				result=j1_3_20_01.ToString();
				return result;
			}
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		public string Formula2c9c0d52ab1d24f9ab34263f9987392c7(long j1_1_14_01,long j1_1_22_01)
		{
			string result=string.Empty;
				result=(j1_1_14_01+j1_1_22_01).ToString();
				return result;
			}
		/// <param name="dwdm">XT_ZD_DW_DEF.DWDM</param>
		/// <param name="j1_3_20_01">J1-3-20-01</param>
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		public string Formula89(string dwdm,long j1_3_20_01,long j1_1_14_01,long j1_1_22_01)
		{
			string result=string.Empty;
            // subs reads the 11th character of dwdm. A code shorter than 11 characters yields an
            // empty string, which differs from "X", so the check still runs for it.
            if (subs(dwdm, 11, 1)!="X"&&j1_3_20_01 > 0)
            {
                result=(j1_1_14_01+j1_1_22_01 > 0).ToString();
                }
                return result;
			}
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		public string Formula1925b5884773740dbbff5a61595e8da44(long j1_1_14_01,long j1_1_22_01)
		{
			string result=string.Empty;
				result=(j1_1_14_01+j1_1_22_01).ToString();
				return result;
			}
		/// <param name="j1_3_20_01">J1-3-20-01</param>
		public string Formula28ba4c933de2e4786ba0bfc9cb6937696(long j1_3_20_01)
		{
			string result=string.Empty;
				result=j1_3_20_01.ToString();
				return result;
			}
		/// <param name="xxlbdm">XT_ZD_DW_DEF.XXLBDM</param>
		/// <param name="j1_1_14_01">J1-1-14-01</param>
		/// <param name="j1_1_22_01">J1-1-22-01</param>
		/// <param name="j1_3_20_01">J1-3-20-01</param>
		public string Formula90(string xxlbdm,long j1_1_14_01,long j1_1_22_01,long j1_3_20_01)
		{
			string result=string.Empty;
            // For a unit whose code is not "12" and whose two cells total more than zero,
            // j1_3_20_01 must be positive; a zero total skips the check.
            if (xxlbdm!="12"&&j1_1_14_01+j1_1_22_01 > 0)
            {
                result=(j1_3_20_01 > 0).ToString();
                }
                return result;
			}
		/// <param name="j1_1_02_01">J1-1-02-01</param>
		/// <param name="j1_1_07_01">J1-1-07-01</param>
		public string Formula16368e69f984e4f18b9233ef43bba191f(long j1_1_02_01,long j1_1_07_01)
		{
			string result=string.Empty;
				result=(j1_1_02_01+j1_1_07_01).ToString();
				return result;
			}
		/// <param name="j1_3_01_01">J1-3-01-01</param>
		/// <param name="j1_1_02_01">J1-1-02-01</param>
		/// <param name="j1_1_07_01">J1-1-07-01</param>
		public string Formula25f66434595bc4e0a922988f6aa32dfaf(double j1_3_01_01,double j1_1_02_01,double j1_1_07_01)
		{
			string result=string.Empty;
				// The divisor weights j1_1_02_01 by 8 and j1_1_07_01 by 4, then divides by 12.
				// With 30 and 60 it is (240 + 240) / 12 = 40, so a j1_3_01_01 of 2000000 gives
				// 50000. All arithmetic is double, so a zero divisor gives infinity or NaN.
				result=(j1_3_01_01 / ((j1_1_02_01 * 8 + j1_1_07_01 * 4) / 12)).ToString();
				return result;
			}
		/// <param name="j1_1_02_01">J1-1-02-01</param>
		/// <param name="j1_1_07_01">J1-1-07-01</param>
		/// <param name="j1_3_01_01">J1-3-01-01</param>
		public string Formula97(double j1_1_02_01,double j1_1_07_01,double j1_3_01_01)
		{
			string result=string.Empty;
            // The check runs only when the plain sum of the two cells is nonzero and j1_3_01_01
            // exceeds 100000000.
            if (j1_1_02_01+j1_1_07_01 != 0 && j1_3_01_01 > 100000000)
            {
                // Reuses the weighted divisor from the method above. With 30 and 60 the divisor is
                // 40, so 150000000 gives 3750000, which is not below 500000 and yields "False".
                result=(j1_3_01_01 / ((j1_1_02_01 * 8 + j1_1_07_01 * 4) / 12) < 500000).ToString();
                }
                return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		public string Formula136f50bb3207545eb8b3c0b971eff1681(long j1_1_01_01)
		{
			string result=string.Empty;
				result=j1_1_01_01.ToString();
				return result;
			}
		/// <param name="j1_3_72_01">J1-3-72-01</param>
		public string Formula2bd7a429df45c4bcabb636eba3c204cde(long j1_3_72_01)
		{
			string result=string.Empty;
				result=j1_3_72_01.ToString();
				return result;
			}
		/// <param name="j1_1_36_01">J1-1-36-01</param>
		public string Formula32938804785f64c159c1237743b4c76e2(long j1_1_36_01)
		{
			string result=string.Empty;
				result=j1_1_36_01.ToString();
				return result;
			}
		/// <param name="j1_1_01_01">J1-1-01-01</param>
		/// <param name="j1_3_72_01">J1-3-72-01</param>
		/// <param name="j1_1_36_01">J1-1-36-01</param>
		public string Formula105(long j1_1_01_01,long j1_3_72_01,long j1_1_36_01)
		{
			string result=string.Empty;
            // j1_1_01_01 must be exactly 1 and j1_3_72_01 positive before j1_1_36_01 is tested.
            if (j1_1_01_01==1&&j1_3_72_01 > 0)
            {
                result=(j1_1_36_01 > 0).ToString();
                }
                return result;
			}
		/// <param name="j1_2_04_01">J1-2-04-01</param>
		public string Formula1a3e49d30e9bd484587c5feb932b4804e(long j1_2_04_01)
		{
			string result=string.Empty;
				result=j1_2_04_01.ToString();
				return result;
			}
		/// <param name="j1_3_73_04">J1-3-73-04</param>
		public string Formula23d9b6e2f28764cdd93815619fc705b58(long j1_3_73_04)
		{
			string result=string.Empty;
				result=j1_3_73_04.ToString();
				return result;
			}
		/// <param name="j1_2_04_01">J1-2-04-01</param>
		/// <param name="j1_3_73_04">J1-3-73-04</param>
		public string Formula815(long j1_2_04_01,long j1_3_73_04)
		{
			string result=string.Empty;
            // A positive first cell requires a positive second cell; a zero or negative first cell
            // skips the check.
            if (j1_2_04_01 > 0)
            {
                result=(j1_3_73_04 > 0).ToString();
                }
                return result;
			}
		/// <param name="j2_2_04_01">J2-2-04-01</param>
		public string Formula1088ac948019c4327bb07ba4193da8089(long j2_2_04_01)
		{
			string result=string.Empty;
				result=j2_2_04_01.ToString();
				return result;
			}
		/// <param name="j2_3_79_04">J2-3-79-04</param>
		public string Formula202c02ed77c844d1c91ad8f0affaf759a(long j2_3_79_04)
		{
			string result=string.Empty;
				result=j2_3_79_04.ToString();
				return result;
			}
		/// <param name="j2_2_04_01">J2-2-04-01</param>
		/// <param name="j2_3_79_04">J2-3-79-04</param>
		public string Formula816(long j2_2_04_01,long j2_3_79_04)
		{
			string result=string.Empty;
            // Same pairing as Formula815, applied to the J2 cells.
            if (j2_2_04_01 > 0)
            {
                result=(j2_3_79_04 > 0).ToString();
                }
                return result;
			}
		/// <param name="j2_3_20_01">J2-3-20-01</param>
		public string Formula1618b57ec01dd42afb39b4ffc63a1e6df(long j2_3_20_01)
		{
			string result=string.Empty;
				result=j2_3_20_01.ToString();
				return result;
			}
		/// <param name="xxlbdm">XT_ZD_DW_DEF.XXLBDM</param>
		/// <param name="j2_3_20_01">J2-3-20-01</param>
		public string Formula458(string xxlbdm,long j2_3_20_01)
		{
			string result=string.Empty;
            // subs(xxlbdm, 1, 2) gives the first two characters. A code shorter than two
            // characters yields an empty string and skips the check.
            if (subs(xxlbdm, 1, 2)=="93")
            {
                result=(j2_3_20_01 == 0).ToString();
                }
                return result;
			}

		/// <summary>
		/// 求数列中的最大值,数列长度不限
		/// 【使用方法】max(10.1,20.1,15,8.4);
		/// </summary>
		private double max(params double[] nums)
		{
			// The running value starts at the first element rather than 0.0 so that all-negative
			// input works: max(-3, -1) starts at -3 and ends at -1, where a 0 seed would return 0.
			// An empty array returns 0.0.
			double maxnum = 0.0;
			if (nums != null && nums.Length > 0)
			{
				maxnum = nums[0];
			}
			foreach (double s in nums)
			{
				if (s > maxnum)
				{
					maxnum = s;
				}
			}
			return maxnum;
		}
		/// <summary>
		/// 求绝对值
		/// 【使用方法】abs(-10);
		/// </summary>
		private double abs(double num)
		{
			// Math.Abs on a double does not throw; abs(-10) returns 10 and NaN stays NaN.
			double ZNF = 0;
			ZNF = System.Math.Abs(num);

			return ZNF;
		}

		/// <summary>
		/// 求数列中的最小值,数列长度不限
		/// 【使用方法】min(10.1,20.1,15,8.4);
		/// </summary>
		private double min(params double[] nums)
		{
			// Seeded from the first element for the same reason as max, so min(5, 7) returns 5,
			// not 0. Empty input returns 0.0.
			double minnum = 0.0;
			if (nums != null && nums.Length > 0)
			{
				minnum = nums[0];
			}
			foreach (double s in nums)
			{
				if (s < minnum)
				{
					minnum = s;
				}
			}
			return minnum;
		}

		/// <summary>
		/// 求数列中的最大值,数列长度不限
		/// 【使用方法】max(10,20,15,8);
		/// </summary>
		private long max(params long[] nums)
		{
			// When all arguments are int or long, C# picks this overload over the double one,
			// because long converts implicitly to double and not the reverse.
			long maxnum = 0;
			if (nums != null && nums.Length > 0)
			{
				maxnum = nums[0];
			}
			foreach (long s in nums)
			{
				if (s > maxnum)
				{
					maxnum = s;
				}
			}
			return maxnum;
		}
		/// <summary>
		/// 求绝对值
		/// 【使用方法】abs(-10);
		/// </summary>
		private long abs(long num)
		{
			long ZNF = 0;
			// Math.Abs(long.MinValue) throws OverflowException, because that value has no positive
			// long counterpart; every other input returns its magnitude.
			ZNF = System.Math.Abs(num);

			return ZNF;
		}

		/// <summary>
		/// 求数列中的最小值,数列长度不限
		/// 【使用方法】min(10,20,15,8);
		/// </summary>
		private long min(params long[] nums)
		{
			// Empty input returns 0; otherwise this returns the smallest element, so min(10, 20,
			// 15, 8) returns 8.
			long minnum = 0;
			if (nums != null && nums.Length > 0)
			{
				minnum = nums[0];
			}
			foreach (long s in nums)
			{
				if (s < minnum)
				{
					minnum = s;
				}
			}
			return minnum;
		}


		///<summary>
		///从一个字符串中的某个位置提取一段长度
		///【参数说明】str-字符表达式，start-字符的起始位置，length-字符个数
		///【使用方法】subs(’Beldevo’,2,3)
		///</summary>
		private string subs(string str, int start, int length)
		{
			string result = string.Empty;
			// start counts from 1, and the second test keeps start - 1 + length within the string.
			// For "ABCDEFG" with start 5 and length 2, 7 >= 6 holds and "EF" comes back, while
			// "ABCD" fails and yields an empty string. A start below 1 gives a negative index,
			// which Substring rejects with ArgumentOutOfRangeException.
			if (str != null && str.Length >= start && str.Length >= start + length - 1)
			{
				result = str.Substring(start - 1, length);
			}
			return result;
		}
		/// <summary>
		/// 字符串比较函数
		/// 返回0代表不在范围内，非0则在范围内
		/// </summary>
		/// <param name="source">被比较的母体</param>
		/// <param name="strs">子集合范围</param>
		private string compare(string source, params string[] strs)
		{
			string result;
			int sum = 0;
			foreach (string s in strs)
			{
				// Each equal entry adds one under ordinal string equality, so a duplicated entry
				// can push the count to "2"; this is why callers test against "0" rather than "1".
				// A null source matches only null entries.
				if (s == source)
				{
					sum++;
				}
			}
			// The count is returned as text, with "0" meaning no match.
			result = sum.ToString();
			return result;
		}
		/// <summary>
		/// 字符串比较函数，与compare相同
		/// </summary>
		/// <param name="source">被比较的母体</param>
		/// <param name="strs">子集合范围</param>
		private string at(string source, params string[] strs)
		{
			// Passes the same array straight through, so at and compare always agree.
			return compare(source, strs);
		}
	}
}
