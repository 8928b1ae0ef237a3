/*
 * Computes derived values and rule checks over numeric inputs, returning every result as a string.
 * Value methods return one input, a sum, difference, product or quotient through double.ToString,
 * which formats with the current culture. Check methods return "True" or "False" from
 * bool.ToString, or an empty string when their IF-condition does not hold, so callers can tell a
 * rule that was not applied from one that failed. Every comparison uses a fixed tolerance of
 * 0.00001. Apart from calls to compare, the methods use only their arguments and write no fields,
 * so they can run in any order and any number of times.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
		#region 编号formula_76
///<summary>
///'the total be no less than a + b + c
///</summary>
	public string Formula19(double j1_1_28_01,double j1_1_29_01,double j1_1_30_01,double j1_1_31_01)
	{
		string result = string.Empty;
					// The difference must be at least -0.00001, so a shortfall smaller than the
					// tolerance still passes. For example, 100 against a sum of 100.000005 gives
					// -0.000005, which yields "True". A shortfall of 0.001 yields "False".
					result = (j1_1_28_01 - (j1_1_29_01 + j1_1_30_01 + j1_1_31_01) >= -0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_97
	/// <summary>
	/// Returns the argument unchanged as text. A check such as Formula19 tests the same input, so
	/// the two results can be shown side by side.
	/// </summary>
	public string Formula20948b7b259804b458186b4e82de2a0e2(double j1_1_28_01)
	{
		string result = string.Empty;
					result = j1_1_28_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_202
	public string Formula0fbdf589565d4ecd8250951af5ef587c86f640a2a84c41ff9bf4f128385c60a3(double j1_1_29_01,double j1_1_30_01,double j1_1_31_01)
	{
		string result = string.Empty;
					// This is the same three-term sum that Formula19 and Formula894 test, computed
					// here as a value of its own.
					result = (j1_1_29_01 + j1_1_30_01 + j1_1_31_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_95
///<summary>
///'if a > 0 then 
	///'b + c + d > 0
///'end if
///</summary>
	public string Formula894(double j1_1_28_01,double j1_1_29_01,double j1_1_30_01,double j1_1_31_01)
	{
		string result = string.Empty;
		// The guard is strict, so the first value must exceed zero by more than the tolerance. For
		// example, 0.000005 counts as zero: the block is skipped and the method returns the empty
		// string, not "False".
		if (j1_1_28_01 - 0 > 0.00001)
		{
					// This runs only after the guard passes. The sum must then also be above zero
					// by more than 0.00001. A zero sum or a negative sum yields "False".
					result = (j1_1_29_01 + j1_1_30_01 + j1_1_31_01 - 0 > 0.00001).ToString();	
		}
		// When the guard fails, result still holds its initial string.Empty.
		return	result;
	}
	

	#endregion

#region 编号formula_100
	public string Formula2fd3baef4da954c57be819d9c40189f19(double j1_1_34_01)
	{
		string result = string.Empty;
					result = j1_1_34_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_203
	public string Formula87a3cd4cc2a34a4fb61989b8a93b74a5374ecb402a7c43f2b1cbc005dee911e8(double j1_1_28_01,double j1_1_32_01)
	{
		string result = string.Empty;
					// This is the same sum that Formula20 compares against.
					result = (j1_1_28_01 + j1_1_32_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_126
///<summary>
///'贷款总额 <=（贷款总余额+表外贷款余额）   如果不符，查找原因
///</summary>
	public string Formula20(double j1_1_34_01,double j1_1_28_01,double j1_1_32_01)
	{
		string result = string.Empty;
					// The first value may exceed the sum by up to 0.00001 and still pass. For
					// example, 100.000008 against 100 gives a difference of 0.000008, which yields
					// "True". An excess of 0.01 yields "False".
					result = (j1_1_34_01 - (j1_1_28_01 + j1_1_32_01) <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_204
	public string Formula2180a2bcdeafc4f0ead8c28be14cd4d80(double j1_1_28_01,double j1_1_38_01)
	{
		string result = string.Empty;
					result = (j1_1_28_01 + j1_1_38_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_205
	public string Formula1ea0bc898d0e4f6e9490904de530f61d3d24e781faab449a9290d61c9c6f4bc6(double j1_1_28_01,double j1_1_38_01)
	{
		string result = string.Empty;
					// This product is what Formula35 tests for non-zero.
					result = (j1_1_28_01 * j1_1_38_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_45
///<summary>
///IF 贷款总额  + 客户总数 <> 0
///THEN 贷款总额 * 客户总数<>0
///</summary>
	public string Formula35(double j1_1_28_01,double j1_1_38_01)
	{
		string result = string.Empty;
		// Math.Abs makes negative sums count as non-zero too. If the two values cancel out, for
		// example 5 and -5, the sum is 0. The block is then skipped and the result is empty.
		if (Math.Abs(j1_1_28_01 + j1_1_38_01 - 0) > 0.00001)
		{
					// Both factors can be non-zero and the product can still fall inside the
					// tolerance. For example, 0.001 × 0.001 = 0.000001, which yields "False".
					result = (Math.Abs(j1_1_28_01 * j1_1_38_01 - 0) > 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_98
	public string Formula3f0ba7fa198854e0c8b36e8e77275469d(double j1_1_28_01)
	{
		string result = string.Empty;
					result = j1_1_28_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_205
	public string Formula8928f7cc24134456ba61486faed6b780013d380669e249e3ac3e5ef616460a31(double j1_1_38_01,double j1_1_28_01)
	{
		string result = string.Empty;
					// Plain double division, so no exception is raised. A zero divisor gives
					// Infinity, or NaN when both values are zero. That value's culture text is
					// returned.
					result = (j1_1_38_01 / j1_1_28_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_205
	public string Formula8c8528b0cd1c471a8386ea94cd8924c7a216e1ef318b4e0faff0638267b986de(double j1_1_38_01,double j1_1_28_01)
	{
		string result = string.Empty;
					// Same expression and arguments as the method above, so both return identical
					// text for the same inputs.
					result = (j1_1_38_01 / j1_1_28_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_48
///<summary>
///IF 贷款总额 <> 0
///THEN 平均每户贷款 >= 400 and 平均每户贷款 <= 5000
///</summary>
	public string Formula37(double j1_1_28_01,double j1_1_38_01)
	{
		string result = string.Empty;
		// This guard keeps the divisions in the next step from running with a divisor of zero, or
		// one within the tolerance of zero. In that case the method returns the empty string.
		if (Math.Abs(j1_1_28_01 - 0) > 0.00001)
		{
					// The ratio must lie in the closed range 400 to 5000, and each bound is
					// widened by the tolerance. For example, 20000 / 10 = 2000 yields "True". 3000
					// / 10 = 300 yields "False". The quotient is computed once for each bound.
					result = (j1_1_38_01 / j1_1_28_01 - 400 >= -0.00001 && j1_1_38_01 / j1_1_28_01 - 5000 <= 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_102
	public string Formula1eab250315b254c968ebd8ed120458d0c(double j1_1_14_01)
	{
		string result = string.Empty;
					result = j1_1_14_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_207
	public string Formula2c05d0e80297a42899c49270f5e4fa228(double j1_1_15_01,double j1_1_16_01,double j1_1_17_01,double j1_1_18_01,double j1_1_19_01,double j1_1_20_01)
	{
		string result = string.Empty;
					// This six-term sum is the right-hand side that Formula61 compares with its
					// first argument.
					result = (j1_1_15_01 + j1_1_16_01 + j1_1_17_01 + j1_1_18_01 + j1_1_19_01 + j1_1_20_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_63
	public string Formula61(double j1_1_14_01,double j1_1_15_01,double j1_1_16_01,double j1_1_17_01,double j1_1_18_01,double j1_1_19_01,double j1_1_20_01)
	{
		string result = string.Empty;
					// The check passes when the absolute difference is strictly less than 0.00001,
					// in either direction. For example, a total of 50 against parts summing to
					// 49.999995 differs by 0.000005 and yields "True". Parts summing to 49 yield
					// "False".
					result = (Math.Abs(j1_1_14_01 - (j1_1_15_01 + j1_1_16_01 + j1_1_17_01 + j1_1_18_01 + j1_1_19_01 + j1_1_20_01)) < 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_102
	public string Formula13dcb294d7f6e4846b4859e9e9545b32e(double j1_1_21_01)
	{
		string result = string.Empty;
					result = j1_1_21_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_207
	public string Formula21e86469236974cc7a4e0bcc2591a1397(double j1_1_22_01,double j1_1_23_01,double j1_1_24_01,double j1_1_25_01,double j1_1_26_01,double j1_1_27_01)
	{
		string result = string.Empty;
					// Same shape as the earlier six-term sum, but over the next block of inputs.
					// Formula62 uses it.
					result = (j1_1_22_01 + j1_1_23_01 + j1_1_24_01 + j1_1_25_01 + j1_1_26_01 + j1_1_27_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_64
	public string Formula62(double j1_1_21_01,double j1_1_22_01,double j1_1_23_01,double j1_1_24_01,double j1_1_25_01,double j1_1_26_01,double j1_1_27_01)
	{
		string result = string.Empty;
					// The equality rule is the same as in Formula61: the total must match the six
					// parts within the tolerance, either way.
					result = (Math.Abs(j1_1_21_01 - (j1_1_22_01 + j1_1_23_01 + j1_1_24_01 + j1_1_25_01 + j1_1_26_01 + j1_1_27_01)) < 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_99
///<summary>
///'为法人机构内的分支机构填报，不为法人机构内的分支机构的数总和
///</summary>
	public string Formula1a326d16a58244254bbb7b79eb75ffeee(double j1_1_01_01)
	{
		string result = string.Empty;
					result = j1_1_01_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_211
///<summary>
///'各类机构户数合计自动进
///</summary>
	public string Formula2b3c506f522db4acea14b173cef54f46b(double j1_1_02_01,double j1_1_07_01,double j1_1_13_01,double j1_1_14_01,double j1_1_21_01,double j1_1_28_01,double j1_1_37_01,double j1_1_49_01)
	{
		string result = string.Empty;
					// These are the same eight inputs that Formula85 sums in the second part of
					// its guard.
					result = (j1_1_02_01 + j1_1_07_01 + j1_1_13_01 + j1_1_14_01 + j1_1_21_01 + j1_1_28_01 + j1_1_37_01 + j1_1_49_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_212
	public string Formula3740a6dc19adf438aba8c6a138d3fdba6(double j1_2_01_01,double j1_3_01_01)
	{
		string result = string.Empty;
					// This two-term sum is what Formula85 tests for non-zero once its guard
					// passes.
					result = (j1_2_01_01 + j1_3_01_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_46
///<summary>
///IF "汇总机构数" = "1" AND "各类机构户数合计" <> "0"
///THEN "年末从业人数" + "年末固定资产合计"
///</summary>
	public string Formula85(double j1_1_01_01,double j1_1_02_01,double j1_1_07_01,double j1_1_13_01,double j1_1_14_01,double j1_1_21_01,double j1_1_28_01,double j1_1_37_01,double j1_1_49_01,double j1_2_01_01,double j1_3_01_01)
	{
		string result = string.Empty;
		// Both parts must hold. The first input must equal 1 within the tolerance, so 1.000005
		// qualifies and 2 does not. The eight-term sum must be non-zero, and its sign does not
		// matter. If either part fails, && stops and the result stays empty.
		if (Math.Abs(j1_1_01_01 - 1) < 0.00001 && Math.Abs(j1_1_02_01 + j1_1_07_01 + j1_1_13_01 + j1_1_14_01 + j1_1_21_01 + j1_1_28_01 + j1_1_37_01 + j1_1_49_01 - 0) > 0.00001)
		{
					// A positive and a negative input that cancel give a zero sum, which yields
					// "False".
					result = (Math.Abs(j1_2_01_01 + j1_3_01_01 - 0) > 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_69
	public string Formula11870eb9b25e445d6b3d7852a85dfabaa(double j1_2_27_01)
	{
		string result = string.Empty;
					result = j1_2_27_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_70
	public string Formula126(string lsgxdm,double j1_2_27_01)
	{
		string result = string.Empty;
		// lsgxdm is passed to compare unchanged, with the three codes. The check runs only when
		// compare's return value is anything other than the string "0". Otherwise the result is
		// empty.
		if (compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					// When the guard passes, the value must be zero within the tolerance. Any
					// larger magnitude, positive or negative, yields "False".
					result = (Math.Abs(j1_2_27_01 - 0) < 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_102
	public string Formula1731416f358bc49f6a8d6160477f856d4(double j1_2_03_01)
	{
		string result = string.Empty;
					result = j1_2_03_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_216
	public string Formula53edf7d86e064c25814293110727b277ce11e519ff744760949fb70ea92d9a2b(double j1_3_01_05,double j1_3_75_05)
	{
		string result = string.Empty;
					// This difference is the quantity that Formula155, Formula166 and Formula168
					// test.
					result = (j1_3_01_05 - j1_3_75_05).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_66
///<summary>
///IF 本期余额 > 0
///THEN 资本充足率 > 0
///</summary>
	public string Formula155(double j1_2_03_01,double j1_3_01_05,double j1_3_75_05)
	{
		string result = string.Empty;
		// Only a value above zero by more than the tolerance triggers the rule. Zero and negative
		// values leave the result empty.
		if (j1_2_03_01 - 0 > 0.00001)
		{
					// The difference must be positive, so a first value equal to or below the
					// second yields "False".
					result = (j1_3_01_05 - j1_3_75_05 - 0 > 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_102
	public string Formula1a8db3a1f368c4fde97b126fc77e3e1f0(double j1_2_04_01)
	{
		string result = string.Empty;
					result = j1_2_04_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_137
	public string Formula2bbb52811f85c4b468da3e59959cd5b58(double j1_3_75_05)
	{
		string result = string.Empty;
					result = j1_3_75_05.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_67
///<summary>
///IF 上年末余额 > 0
///THEN 核心资本充足率 > 0
///</summary>
	public string Formula802(double j1_2_04_01,double j1_3_75_05)
	{
		string result = string.Empty;
		// This guard has the same strict-positive shape as in Formula155, but it tests a different
		// input.
		if (j1_2_04_01 - 0 > 0.00001)
		{
					// Only the single value is tested here, not a difference.
					result = (j1_3_75_05 - 0 > 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_103
	public string Formula40d00070636bb464aae5e8d81c51875e1(double j1_2_08_01)
	{
		string result = string.Empty;
					result = j1_2_08_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_71
	public string Formula4e27a602425b486ab8631d8181ae9507ea067208741b4a53b4f5571506e766f4(double j1_3_01_06)
	{
		string result = string.Empty;
					result = j1_3_01_06.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_72
	public string Formula158(double j1_2_08_01,double j1_3_01_06)
	{
		string result = string.Empty;
		// The same strict-positive guard and consequence pattern again. Formula911 combines these
		// two inputs with a third.
		if (j1_2_08_01 - 0 > 0.00001)
		{
					result = (j1_3_01_06 - 0 > 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_103
	public string Formula5e43913bc16664e0e94a9a8283aa005e1(double j1_2_02_01)
	{
		string result = string.Empty;
					result = j1_2_02_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_104
	public string Formula4510864b561f47db906658c85ffa160869e9771036c44bd6a0d2cd3fd667927d(double j1_2_03_01)
	{
		string result = string.Empty;
					result = j1_2_03_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_104
	public string Formula476c094061de4efc823130575d64930408c94d5e215749ffad00b3f1eaa33a6a(double j1_3_01_05,double j1_3_75_05)
	{
		string result = string.Empty;
					// Same expression as Formula53edf…, repeated for its own formula entry.
					result = (j1_3_01_05 - j1_3_75_05).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_104
	public string Formula44f186228ddc48fe92b39b53239b5e68e95444fa1af647e2bab7a4c1bd488849(double j1_3_01_05,double j1_3_75_05)
	{
		string result = string.Empty;
					// Identical to the method just above.
					result = (j1_3_01_05 - j1_3_75_05).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_106
	public string Formula91290903ed1545dab7bd2c40bb1b99ddd7f96d4eb8ab43b0b12773f5c2c424ee(double j1_2_02_01)
	{
		string result = string.Empty;
					result = j1_2_02_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_105
	public string Formula166(double j1_2_02_01,double j1_2_03_01,double j1_3_01_05,double j1_3_75_05)
	{
		string result = string.Empty;
		// Two conditions must both hold. The first input must exceed the second by more than the
		// tolerance. The difference of the other two must be non-zero in either direction.
		if (j1_2_02_01 - j1_2_03_01 > 0.00001 && Math.Abs(j1_3_01_05 - j1_3_75_05 - 0) > 0.00001)
		{
					// This passes only when the difference is not equal to the first input within
					// the tolerance. For example, with inputs 100 and 50 and a difference of 100,
					// the result is "False". A difference of 80 yields "True".
					result = (Math.Abs(j1_3_01_05 - j1_3_75_05 - j1_2_02_01) > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_110
	public string Formula1ed708d500c5645eb91d483441e341cec(double j1_3_01_05,double j1_3_75_05)
	{
		string result = string.Empty;
					result = (j1_3_01_05 - j1_3_75_05).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_108
	public string Formula292deffa7f0554ce3adcd0154a31de814(double j1_2_03_01)
	{
		string result = string.Empty;
					result = j1_2_03_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_106
	public string Formula168(double j1_3_01_05,double j1_3_75_05,double j1_2_03_01)
	{
		string result = string.Empty;
		// The guard holds when the difference reaches 10000000, minus at most the tolerance. For
		// example, a difference of exactly 10000000 gives 0 ≤ 0.00001, so the check runs. A
		// difference of 9999999 gives 1, so the result stays empty.
		if (10000000 - (j1_3_01_05 - j1_3_75_05) <= 0.00001)
		{
					// When the guard passes, this input must be strictly positive beyond the
					// tolerance.
					result = (j1_2_03_01 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_108
	public string Formula209(double j1_3_44_all,double j1_3_45_all,double j1_3_43_all)
	{
		string result = string.Empty;
					// Two parts together may exceed the whole by at most the tolerance.
					result = (j1_3_44_all + j1_3_45_all - j1_3_43_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_107
	public string Formula210(double j1_3_50_all,double j1_3_49_all)
	{
		string result = string.Empty;
					// Single-part form of the same not-greater-than rule.
					result = (j1_3_50_all - j1_3_49_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_75
	public string Formula211(double j1_3_62_all,double j1_3_63_all,double j1_3_64_all,double j1_3_61_all)
	{
		string result = string.Empty;
					// Three parts checked against one whole, with the same tolerance.
					result = (j1_3_62_all + j1_3_63_all + j1_3_64_all - j1_3_61_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_73
	public string Formula213(double j1_3_73_all,double j1_3_74_all)
	{
		string result = string.Empty;
					// Reverse direction: the first input must be at least the second, less the
					// tolerance. Its first input is also the last part summed in Formula212.
					result = (j1_3_73_all - j1_3_74_all >= -0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_109
	public string Formula215(double j1_3_85_all,double j1_3_86_all,double j1_3_87_all,double j1_3_88_all,double j1_3_89_all,double j1_3_90_all,double j1_3_91_all,double j1_3_92_all,double j1_3_93_all)
	{
		string result = string.Empty;
					// Eight parts must match the total within the tolerance. A larger gap in
					// either direction yields "False".
					result = (Math.Abs(j1_3_85_all - (j1_3_86_all + j1_3_87_all + j1_3_88_all + j1_3_89_all + j1_3_90_all + j1_3_91_all + j1_3_92_all + j1_3_93_all)) < 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_109
	public string Formula212(double j1_3_65_all,double j1_3_66_all,double j1_3_67_all,double j1_3_68_all,double j1_3_69_all,double j1_3_70_all,double j1_3_71_all,double j1_3_72_all,double j1_3_73_all)
	{
		string result = string.Empty;
					// Same eight-part equality over another block. The total here is also the
					// upper bound in Formula220.
					result = (Math.Abs(j1_3_65_all - (j1_3_66_all + j1_3_67_all + j1_3_68_all + j1_3_69_all + j1_3_70_all + j1_3_71_all + j1_3_72_all + j1_3_73_all)) < 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_108
	public string Formula216(double j1_3_81_all,double j1_3_02_all)
	{
		string result = string.Empty;
					// Formula216 to Formula220 share this shape: the first input may exceed the
					// second by at most 0.00001.
					result = (j1_3_81_all - j1_3_02_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_108
	public string Formula217(double j1_3_82_all,double j1_3_03_all)
	{
		string result = string.Empty;
					result = (j1_3_82_all - j1_3_03_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_108
	public string Formula218(double j1_3_83_all,double j1_3_12_all)
	{
		string result = string.Empty;
					result = (j1_3_83_all - j1_3_12_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_108
	public string Formula219(double j1_3_84_all,double j1_3_32_all)
	{
		string result = string.Empty;
					result = (j1_3_84_all - j1_3_32_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_108
	public string Formula220(double j1_3_85_all,double j1_3_65_all)
	{
		string result = string.Empty;
					// The bound compares the two totals used by Formula215 and Formula212.
					result = (j1_3_85_all - j1_3_65_all <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_76
///<summary>
///自动计算 = 表外理财业务
///</summary>
	public string Formula51a4759dd08e48b490bc854298b0d219308e60f47f5d42f8ae8ab18f84ee8c87(double j1_1_32_01)
	{
		string result = string.Empty;
					result = j1_1_32_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_76
///<summary>
///自动计算 = 表内理财业务
///</summary>
	public string Formulae54fd48ced41406b8528db9ea220c1f1c0a7eb752b45437c89e4ec9d1777e01b(double j1_1_33_01)
	{
		string result = string.Empty;
					result = j1_1_33_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_111
///<summary>
///表外理财业务 >= 表内理财业务
///</summary>
	public string Formula903(double j1_1_32_01,double j1_1_33_01)
	{
		string result = string.Empty;
					// The first input may fall below the second only by less than the tolerance.
					// For example, 10 against 10.000005 yields "True".
					result = (j1_1_32_01 - j1_1_33_01 >= -0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_111
	public string Formulaaabf9557c3754b6fb35dba00b930d9bcdd9546535d24476ea2f4f0ab8ce46690(double j1_2_27_01)
	{
		string result = string.Empty;
					result = j1_2_27_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_110
	public string Formula19bb975949d04d6ba6b57aeb47674d3a9840deb8889c440caea79f5772ec99e6(double j1_2_04_01)
	{
		string result = string.Empty;
					result = j1_2_04_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_111
	public string Formula904(double j1_2_27_01,double j1_2_04_01)
	{
		string result = string.Empty;
					// Same at-least rule. The right side here is the first of the four terms
					// summed in Formula905.
					result = (j1_2_27_01 - j1_2_04_01 >= -0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_112
	public string Formula6287be4f92a84d3d832991be70c6169c3c5fdadabc9f428699d17218e7d76f80(double j1_2_27_01)
	{
		string result = string.Empty;
					result = j1_2_27_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_112
	public string Formulaa463b2577c92418fb13e7e175364b382ec7b55d0409743f8afae42e2bdaf8abc(double j1_2_04_01,double j1_2_05_01,double j1_2_06_01,double j1_2_07_01)
	{
		string result = string.Empty;
					// This four-term sum is the upper bound that Formula905 applies.
					result = (j1_2_04_01 + j1_2_05_01 + j1_2_06_01 + j1_2_07_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_113
	public string Formula905(double j1_2_27_01,double j1_2_04_01,double j1_2_05_01,double j1_2_06_01,double j1_2_07_01)
	{
		string result = string.Empty;
					// Formula904 requires the first input to be at least the first term. Here the
					// input must not exceed all four terms combined, so together they bound it
					// from both sides.
					result = (j1_2_27_01 - (j1_2_04_01 + j1_2_05_01 + j1_2_06_01 + j1_2_07_01) <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_115
	public string Formula32bbae480e6c477099ef5dd65ce113611d927aa575054d14b2a4fa532b7e6a2f(double j1_3_75_05)
	{
		string result = string.Empty;
					result = j1_3_75_05.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_114
	public string Formula1e75249c80f34ab3b9df057bf706d6e3b05789eb04f542459dad99d143ec05d9(double j1_2_04_01)
	{
		string result = string.Empty;
					result = j1_2_04_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_115
	public string Formula906(double j1_3_75_05,double j1_2_04_01)
	{
		string result = string.Empty;
		// This is the reverse of Formula802. A positive second-table value here requires the other
		// input to be positive. An input that is zero or within the tolerance leaves the result
		// empty.
		if (j1_3_75_05 - 0 > 0.00001)
		{
					result = (j1_2_04_01 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_116
	public string Formula0d3f2af02b964684a000644218bfff2330ffe3df088b4aa9838353dc61bab20e(double j1_3_75_01)
	{
		string result = string.Empty;
					result = j1_3_75_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_116
	public string Formulabb452dce25ff4ab1b3c8269502bd33dd09428d5db0e04dd5afbd63cdcc8ddd7d(double j1_3_75_02)
	{
		string result = string.Empty;
					result = j1_3_75_02.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_117
	public string Formula9a78c76693274beaa94ad7eaa151f9580d970a14bb284f5f8fa6963269f4b438(double j1_3_75_02)
	{
		string result = string.Empty;
					result = j1_3_75_02.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_117
	public string Formula41d6a7098a2b49e3ab6e6d90b960f3f82a6954fc801742fbb38497f94938a9fe(double j1_3_75_03)
	{
		string result = string.Empty;
					result = j1_3_75_03.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_117
	public string Formula909(double j1_3_75_01,double j1_3_75_02,double j1_3_75_03)
	{
		string result = string.Empty;
					// The two pairwise tests chain through the middle value. The first and third
					// inputs can therefore differ by up to just under 0.00002 and still yield
					// "True". For example, 1, 1.000008 and 1.000016 pass.
					result = (Math.Abs(j1_3_75_01 - j1_3_75_02) < 0.00001 && Math.Abs(j1_3_75_02 - j1_3_75_03) < 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_227
	public string Formulae0aeaa9455df495b8aaa214eaa554cdc9f837121378c4a25b8255d6cd1bf4fe0(double j1_2_08_01,double j1_3_01_06)
	{
		string result = string.Empty;
					// This difference is the left side that Formula911 bounds.
					result = (j1_2_08_01 - j1_3_01_06).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_227
	public string Formulac263d9fca0194a37b3870e4efbed0b421235d5665eef4e798e6520e63df67f0b(double j1_3_80_06)
	{
		string result = string.Empty;
					result = j1_3_80_06.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_227
	public string Formula911(double j1_2_08_01,double j1_3_01_06,double j1_3_80_06)
	{
		string result = string.Empty;
					// After the subtraction, the remainder may exceed the third input by at most
					// the tolerance.
					result = (j1_2_08_01 - j1_3_01_06 - j1_3_80_06 <= 0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_148
	public string Formula831f74a7aa6f480d9760a113ce788d1f3b1c3bd8c9554ec89ce0d434021546fe(double j1_3f2_65_01)
	{
		string result = string.Empty;
					result = j1_3f2_65_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_148
	public string Formulab86070be3b104827a211e6185004ac0a5394913325ba4c6ab84d2137f4ef9c9f(double j1_3f2_82_01)
	{
		string result = string.Empty;
					result = j1_3f2_82_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_148
	public string Formula913(double j1_3f2_65_01,double j1_3f2_82_01)
	{
		string result = string.Empty;
		// Math.Abs lets a negative first input trigger the rule. The consequence, though, needs
		// the second input to be strictly positive.
		if (Math.Abs(j1_3f2_65_01 - 0) > 0.00001)
		{
					result = (j1_3f2_82_01 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_190
	public string Formula31a14b487a0e43089bfd1cbdbfde9826bd8fce7916664dfeafc5a2e1ce923d10(double j1_3_02_03)
	{
		string result = string.Empty;
					result = j1_3_02_03.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_190
	public string Formulabf1adce7b5b84b9499da3b1a7178b1611c0e5de33379484294b159cf389c654f(double j1_3_81_03)
	{
		string result = string.Empty;
					result = j1_3_81_03.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_190
	public string Formula914(double j1_3_02_03,string lsgxdm,double j1_3_81_03)
	{
		string result = string.Empty;
		// Formula914 to Formula921 share this guard. && evaluates left to right, so compare is
		// called only when the first input is non-zero within the tolerance. Both conditions must
		// pass, or the result stays empty.
		if (Math.Abs(j1_3_02_03 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					// A zero or negative value yields "False" once the guard has passed.
					result = (j1_3_81_03 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_219
	public string Formula792da43dd3fe4bc0a63217252a7d6219d3ab91ddabf54c6185625a51b6fd4afd(double j1_3_02_04)
	{
		string result = string.Empty;
					result = j1_3_02_04.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_219
	public string Formula3ba106f61c9b40a6bfce643dda166c190ec8c1c82e8141ec83dbfdc880b003eb(double j1_3_81_04)
	{
		string result = string.Empty;
					result = j1_3_81_04.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_219
	public string Formula915(double j1_3_02_04,string lsgxdm,double j1_3_81_04)
	{
		string result = string.Empty;
		// Same guard and codes as Formula914, applied to the next column.
		if (Math.Abs(j1_3_02_04 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					result = (j1_3_81_04 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_246
	public string Formula3d6a7bbd12c240b1a2e8ed9b860e0ba225114df95e2349b7a0101b0c1d66de56(double j1_3_02_05)
	{
		string result = string.Empty;
					result = j1_3_02_05.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_246
	public string Formulac1076983f8374883bf6e8549c365146980872093c4bc48da84df02b59d57ae3e(double j1_3_81_05)
	{
		string result = string.Empty;
					result = j1_3_81_05.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_246
	public string Formula916(double j1_3_02_05,string lsgxdm,double j1_3_81_05)
	{
		string result = string.Empty;
		// Same pattern again for the following column.
		if (Math.Abs(j1_3_02_05 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					result = (j1_3_81_05 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_232
	public string Formulaee2296df4afc437a8aebee334c4304cc9fc778cc34394f968d4134530a6ed456(double j1_3_02_06)
	{
		string result = string.Empty;
					result = j1_3_02_06.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_232
	public string Formulaf284e36eec2a43228eea7107a13f08dda82f025a8df649afb42f3c10b57c578f(double j1_3_81_06)
	{
		string result = string.Empty;
					result = j1_3_81_06.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_232
	public string Formula917(double j1_3_02_06,string lsgxdm,double j1_3_81_06)
	{
		string result = string.Empty;
		// Same pattern for the last column of this group.
		if (Math.Abs(j1_3_02_06 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					result = (j1_3_81_06 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_248
	public string Formulafce35352b14647879db0b7d7f4925fca9542c4f6c9a74f87864316015ec996b5(double j1_3f2_02_02)
	{
		string result = string.Empty;
					result = j1_3f2_02_02.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_248
	public string Formula0de16e4daddf48d58c8c26691989befdacb602294ec44e44a0eaefc22af07761(double j1_3f2_78_02)
	{
		string result = string.Empty;
					result = j1_3f2_78_02.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_248
	public string Formula918(double j1_3f2_02_02,string lsgxdm,double j1_3f2_78_02)
	{
		string result = string.Empty;
		// The same guard is applied to the second block of inputs. Only the inputs differ from
		// Formula914.
		if (Math.Abs(j1_3f2_02_02 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					result = (j1_3f2_78_02 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_249
	public string Formula09a12453a436476ba83a194476d0516720a1b27099b745748dd3e8bc99712775(double j1_3f2_02_03)
	{
		string result = string.Empty;
					result = j1_3f2_02_03.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_249
	public string Formula247e74580c2740dd9b18bf8c82d89fbf96f64e1973084c349481e55866cf5fb0(double j1_3f2_78_03)
	{
		string result = string.Empty;
					result = j1_3f2_78_03.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_249
	public string Formula919(double j1_3f2_02_03,string lsgxdm,double j1_3f2_78_03)
	{
		string result = string.Empty;
		// Same guard, next column of the second block.
		if (Math.Abs(j1_3f2_02_03 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					result = (j1_3f2_78_03 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_250
	public string Formulad445e9043e254fc48967d8e45d6a9a81e6e43af8f18a44aaa823628f9d86a123(double j1_3f2_02_04)
	{
		string result = string.Empty;
					result = j1_3f2_02_04.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_250
	public string Formula4461a6ba02ad4885942566d302a3315e70aa1b2a805f4dcfb36005052a9ea263(double j1_3f2_78_04)
	{
		string result = string.Empty;
					result = j1_3f2_78_04.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_250
	public string Formula920(double j1_3f2_02_04,string lsgxdm,double j1_3f2_78_04)
	{
		string result = string.Empty;
		// Same guard, following column.
		if (Math.Abs(j1_3f2_02_04 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					result = (j1_3f2_78_04 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_252
	public string Formulad9db52c9ffb649f9bdacc8ecefad9c3aa5139b96afd846eca19752cb468e6827(double j1_3f2_02_05)
	{
		string result = string.Empty;
					result = j1_3f2_02_05.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_251
	public string Formulae1b9ad7d12f544848c4f76d92bef085ab177b480095f47f181324d001109b8ec(double j1_3f2_78_05)
	{
		string result = string.Empty;
					result = j1_3f2_78_05.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_253
	public string Formula921(double j1_3f2_02_05,string lsgxdm,double j1_3f2_78_05)
	{
		string result = string.Empty;
		// Same guard, last column of the second block.
		if (Math.Abs(j1_3f2_02_05 - 0) > 0.00001 && compare(lsgxdm, new String[]{"14","24","25"}) != "0")
		{
					result = (j1_3f2_78_05 - 0 > 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_50
///<summary>
///IF "小额贷款组织类别代码" <> "415" AND "小额贷款组织类别代码" <> "414" AND "小额贷款组织类别代码" <> "412"
///
///THEN "小额贷款公司投资 （投资方为自然人）" + "小额贷款公司投资 （投资方为法人单位）" + "小额贷款公司投资 （投资方为其他组织）" + "境内自然人投资境外非金融机构 " + "境内法人及其他组织投资境外非金融机构" + "其他" = 0
///</summary>
	public string Formula64e0724ff5b94417992607d8eeea4cdbfc2a1155d4234549a8a753424dd1ea89(double j2_1_17_01,double j2_1_18_01,double j2_1_19_01,double j2_1_29_01,double j2_1_30_01,double j2_1_31_01)
	{
		string result = string.Empty;
					// This sum is the quantity that Formula922 requires to be zero.
					result = (j2_1_17_01 + j2_1_18_01 + j2_1_19_01 + j2_1_29_01 + j2_1_30_01 + j2_1_31_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_289
	public string Formula922(string xxlbdm,double j2_1_17_01,double j2_1_18_01,double j2_1_19_01,double j2_1_29_01,double j2_1_30_01,double j2_1_31_01)
	{
		string result = string.Empty;
		// These are ordinal string comparisons. A null xxlbdm equals none of the three codes, so
		// the check still runs. A value with extra spaces, such as "415 ", also runs the check.
		if (xxlbdm != "415" && xxlbdm != "414" && xxlbdm != "412")
		{
					// Equality to zero is tested on the whole sum. For example, 5 and -5 in two of
					// the terms cancel and yield "True".
					result = (Math.Abs(j2_1_17_01 + j2_1_18_01 + j2_1_19_01 + j2_1_29_01 + j2_1_30_01 + j2_1_31_01 - 0) < 0.00001).ToString();	
		}
		return result;
	}
	

	#endregion

#region 编号formula_67
	public string Formula359946cd84794b22ab857a5dc1b052f430e204837c7040deaf2a481d5be21c1d(double j2_1_36_01)
	{
		string result = string.Empty;
					result = j2_1_36_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_102
	public string Formula5acab9cfc5494df9a9b3ebdbc47a7be0ac6d61381ae049ba9a12654c27869ae8(double j2_1_37_01)
	{
		string result = string.Empty;
					result = j2_1_37_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_276
	public string Formula933(double j2_1_36_01,double j2_1_37_01)
	{
		string result = string.Empty;
					// At-least rule: the first input may fall short of the second by less than the
					// tolerance.
					result = (j2_1_36_01 - j2_1_37_01 >= -0.00001).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_68
	public string Formulaeb45a2b5994c49b1aea29e442140d2c02e477918fafd42d2ab02555623179a99(double j2_1_01_01)
	{
		string result = string.Empty;
					result = j2_1_01_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_68
	public string Formula36a809cfee194a03817a33c150c6265e305128834f0d4cefbd8cd9bee387a44e(double j2_1_32_01,double j2_1_36_01)
	{
		string result = string.Empty;
					// This expression is identical to the next method's and to the range tested in
					// Formula934.
					result = (j2_1_32_01 + j2_1_36_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_68
	public string Formulaa4bec1ca0ea6479aa6c3399626184741b29cc285c7914b93acc197949f579e92(double j2_1_32_01,double j2_1_36_01)
	{
		string result = string.Empty;
					result = (j2_1_32_01 + j2_1_36_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_287
	public string Formula934(string xxlbdm,double j2_1_01_01,double j2_1_32_01,double j2_1_36_01)
	{
		string result = string.Empty;
		// The check applies only when xxlbdm is neither "91" nor "92" and the first input is zero
		// within the tolerance. Any non-zero first input leaves the result empty.
		if (xxlbdm != "91" && xxlbdm != "92" && Math.Abs(j2_1_01_01 - 0) < 0.00001)
		{
					// Both bounds are exclusive and each is tightened by the tolerance. For
					// example, a sum of 20.000005 is not above 20 by more than 0.00001 and yields
					// "False". A sum of 21 yields "True", and 300000 yields "False".
					result = (j2_1_32_01 + j2_1_36_01 - 20 > 0.00001 && j2_1_32_01 + j2_1_36_01 - 300000 < -0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_69
	public string Formula10e45733490b4e4d8897377122faf1d811c2bd0999d5404c9f3a789bd24f7bfd(double j2_2_31_01)
	{
		string result = string.Empty;
					result = j2_2_31_01.ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_69
	public string Formula8afce78e2ca2481abced36ff923513dc8a52434a7a20452fb897c72730b84414(double j2_1_16_01,double j2_1_28_01)
	{
		string result = string.Empty;
					result = (j2_1_16_01 + j2_1_28_01).ToString();	
					return result;
	}
	

	#endregion

#region 编号formula_69
	public string Formula935(double j2_2_31_01,double j2_1_16_01,double j2_1_28_01)
	{
		string result = string.Empty;
		// The strict-positive guard means negative and zero values leave the result empty.
		if (j2_2_31_01 - 0 > 0.00001)
		{
					// The two-term sum must be positive beyond the tolerance. A positive term can
					// be offset by a negative one and yield "False".
					result = (j2_1_16_01 + j2_1_28_01 - 0 > 0.00001).ToString();		
		}
		return result;
	}
	

	#endregion

#region 编号formula_69
	public string Formula81c47b286fab4d408a0eaa5b96231cb035c290b9071d41e0a8613fbec3043873(double j2_2_26_01)
	{
		string result = string.Empty;
					// Value method with no check of its own, like the other single-input methods:
					// it returns the argument's text in the current culture.
					result = j2_2_26_01.ToString();	
					return result;
	}
	

	#endregion

    }
}
