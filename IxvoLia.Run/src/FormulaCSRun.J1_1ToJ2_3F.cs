/*
 * Evaluates threshold and consistency checks on numeric inputs and returns every outcome as text.
 * Two kinds of method sit side by side. The long-named ones turn a single value, a sum, a
 * difference or a percentage ratio into a string. The numbered ones test a relation between those
 * same inputs with a tolerance of 0.00001 and return "True" or "False". Most numbered checks first
 * test a guard, such as a string argument's value or an input being positive, and return an empty
 * string when it fails, so callers must tell an empty result apart from "False". No method reads
 * or writes fields, so they share no state and can be called in any order.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
		/// <summary>
		/// double.ToString() with no arguments formats with the current culture, so the decimal
		/// separator in the returned text follows the calling thread's culture settings. Every
		/// single-value method below behaves the same way.
		/// </summary>
		public string Formula535b3eadee6a4da1a5653125dfc4a3d5dd8f5053c19b4d529b6f7016629abd27(double j2_2_23_01)
		{
			string result = string.Empty;
						result = j2_2_23_01.ToString();
			return result;
		}

		/// <summary>
		/// Runs only when xxlbdm is exactly "8" and j2_2_26_01 exceeds 0.00001. It then reports
		/// whether j2_2_23_01 is above 0.00001 as well. Example: ("8", 3, 0) gives "False", ("8",
		/// 0, 5) gives "", and ("7", 3, 5) gives "".
		/// </summary>
		public string Formula938(string xxlbdm,double j2_2_26_01,double j2_2_23_01)
		{
			// Stays empty unless the guard below passes, so an empty result marks a guard that did
			// not hold, distinct from a check that returned "False".
			string result = string.Empty;
							// String == compares ordinally and case-sensitively, and null never
							// equals "8". Subtracting 0 leaves the value unchanged, so zero,
							// negatives and positives up to 0.00001 all skip the check.
							if (xxlbdm == "8" && (j2_2_26_01 - 0) > 0.00001)  
{
// bool.ToString() yields "True" or "False" with a capital first letter, whatever the current
// culture.
result = ((j2_2_23_01 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula43763d38566b48dc81fcf66ccb39811c39fd12b07adc4af7803da1cf47076b1f(double j2_2_27_01)
		{
			string result = string.Empty;
						result = j2_2_27_01.ToString();
			return result;
		}

		public string Formulac63b1adaa6c147b782f060e579425a504c707ac64d144559bd036bb7f27b6a95(double j2_2_24_01)
		{
			string result = string.Empty;
						result = j2_2_24_01.ToString();
			return result;
		}

		/// <summary>
		/// Applies the same rule as Formula938 to a different pair. When xxlbdm is "8" and
		/// j2_2_27_01 is above tolerance, j2_2_24_01 must be above tolerance too.
		/// </summary>
		public string Formula939(string xxlbdm,double j2_2_27_01,double j2_2_24_01)
		{
			string result = string.Empty;
							if (xxlbdm == "8" && (j2_2_27_01 - 0) > 0.00001)  
{
result = ((j2_2_24_01 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formulaa489560cb7e2489e8c2ec931026f819bfa717cb0a48643c6a5e1e8b8bb69a96f(double j2_2_25_01)
		{
			string result = string.Empty;
						result = j2_2_25_01.ToString();
			return result;
		}

		/// <summary>
		/// Returns the sum that Formula940 compares against j2_2_25_01. Formula7ef602... computes
		/// the same sum for Formula943.
		/// </summary>
		public string Formulac54ebd499aca4188a110c324fd6d8d1d6e935d3c20814460ab398d6ddc16f3ad(double j2_2_26_01,double j2_2_27_01)
		{
			string result = string.Empty;
						result = (j2_2_26_01 + j2_2_27_01).ToString();
			return result;
		}

		/// <summary>
		/// Has no guard and always returns "True" or "False". Example: j2_2_25_01 = 10 with 4 and 6
		/// gives 10 - 10 = 0, which is at least -0.00001, so "True". With 4 and 7 the difference is
		/// -1, giving "False".
		/// </summary>
		public string Formula940(double j2_2_25_01,double j2_2_26_01,double j2_2_27_01)
		{
			string result = string.Empty;
						// The -0.00001 bound accepts a shortfall smaller than the tolerance, so
						// 9.999995 against a sum of 10 still gives "True".
						result = ((j2_2_25_01 - (j2_2_26_01 + j2_2_27_01)) >= -0.00001).ToString();
			return result;
		}

		public string Formula7ef602a794e2488dbda95406862b6a96f5ab375e44c5458aa87d631803882aa3(double j2_2_26_01,double j2_2_27_01)
		{
			string result = string.Empty;
						result = (j2_2_26_01 + j2_2_27_01).ToString();
			return result;
		}

		/// <summary>
		/// Its guard is the complement of Formula938's: any xxlbdm other than "8", null included,
		/// is checked. The check asks whether the two values sum to zero within tolerance. Example:
		/// 5 and -5 give "True", 5 and 0 give "False", and xxlbdm "8" gives "".
		/// </summary>
		public string Formula943(string xxlbdm,double j2_2_26_01,double j2_2_27_01)
		{
			string result = string.Empty;
							if (xxlbdm != "8")  
{
result = ((System.Math.Abs(j2_2_26_01 + j2_2_27_01) - 0) < 0.00001).ToString();
}

			return result;
		}

		public string Formula9fbea7a6aeee4580b96712393847bc8e9a21262904dc4f3cad96bacb6219c82b(double j2_2_22_01)
		{
			string result = string.Empty;
						result = j2_2_22_01.ToString();
			return result;
		}

		public string Formula4b4cb7a660d94f06993f4fc29ff0cb035d358c6372294ea3a108884f683c46ff(double j2_2_04_01)
		{
			string result = string.Empty;
						result = j2_2_04_01.ToString();
			return result;
		}

		/// <summary>
		/// Unguarded. Checks that j2_2_22_01 is not below j2_2_04_01 by more than 0.00001. Example:
		/// 3 and 3 give "True", 2 and 3 give "False".
		/// </summary>
		public string Formula945(double j2_2_22_01,double j2_2_04_01)
		{
			string result = string.Empty;
						result = ((j2_2_22_01 - j2_2_04_01) >= -0.00001).ToString();
			return result;
		}

		public string Formulafccb1a53941043679fa96ad9a2fee227a7ab5796e1f74520a73fef3a8712f010(double j2_2_22_01)
		{
			string result = string.Empty;
						result = j2_2_22_01.ToString();
			return result;
		}

		/// <summary>
		/// Returns the three-term sum that Formula946 uses as its upper bound for j2_2_22_01.
		/// </summary>
		public string Formula2968b50067f4439aa6c2a1ad7cf6efea69f17cc9027f444a997a97658350f479(double j2_2_04_01,double j2_2_05_01,double j2_2_06_01)
		{
			string result = string.Empty;
						result = (j2_2_04_01 + j2_2_05_01 + j2_2_06_01).ToString();
			return result;
		}

		/// <summary>
		/// Unguarded. Checks that j2_2_22_01 does not exceed j2_2_04_01 + j2_2_05_01 + j2_2_06_01
		/// by more than 0.00001. Combined with Formula945, this brackets j2_2_22_01 between
		/// j2_2_04_01 and the three-term sum. Example: 10 against 4 + 3 + 2 = 9 gives 1, above
		/// tolerance, so "False".
		/// </summary>
		public string Formula946(double j2_2_22_01,double j2_2_04_01,double j2_2_05_01,double j2_2_06_01)
		{
			string result = string.Empty;
						result = ((j2_2_22_01 - (j2_2_04_01 + j2_2_05_01 + j2_2_06_01)) <= 0.00001).ToString();
			return result;
		}

		public string Formula71e50b8ab8c24c73938f07d4192728c9526c17c685bd48548e2bfe9922b3de68(double j2_2_31_01)
		{
			string result = string.Empty;
						result = j2_2_31_01.ToString();
			return result;
		}

		/// <summary>
		/// Returns the three-term sum that Formula947 and Formula948 compare with j2_2_31_01.
		/// Formula17a974... returns the same sum.
		/// </summary>
		public string Formulaf64f7ebf80d04bef9c03b4e4b89a5fc731f8f246e5144a6aa2d8ec2b0669e7b8(double j2_2_02_01,double j2_2_07_01,double j2_2_16_01)
		{
			string result = string.Empty;
						result = (j2_2_02_01 + j2_2_07_01 + j2_2_16_01).ToString();
			return result;
		}

		public string Formula6d2017666e8b49a69999dfd454998cf8de1ce83e8f544d3fbbb0f7756e2d6900(double j2_2_31_01)
		{
			string result = string.Empty;
						result = j2_2_31_01.ToString();
			return result;
		}

		/// <summary>
		/// The first guard passes only when compare, given lsgxdm and the four listed codes,
		/// returns anything other than "0". The second guard needs j2_2_31_01 above tolerance. The
		/// sum must then exceed j2_2_31_01 by more than 0.00001, so equality fails. Example: 5 + 3
		/// + 2 = 10 against 10 gives "False", and against 9 gives "True".
		/// </summary>
		public string Formula947(string lsgxdm,double j2_2_31_01,double j2_2_02_01,double j2_2_07_01,double j2_2_16_01)
		{
			string result = string.Empty;
							if (compare(lsgxdm, new string[4]{"11" ,"12" ,"21" ,"22"}) != "0" && (j2_2_31_01 - 0) > 0.00001)  
{
result = ((j2_2_02_01 + j2_2_07_01 + j2_2_16_01 - j2_2_31_01) > 0.00001).ToString();
}

			return result;
		}

		public string Formula861c9201ecce431fa752b8c24f8fe93465113cfa3e044320a150229999474cc8(double j2_2_31_01)
		{
			string result = string.Empty;
						result = j2_2_31_01.ToString();
			return result;
		}

		public string Formula17a974ce4e1e4e1a9ab85af306b75fd4ee6a2692f1b2476aa7690f11b002e650(double j2_2_02_01,double j2_2_07_01,double j2_2_16_01)
		{
			string result = string.Empty;
						result = (j2_2_02_01 + j2_2_07_01 + j2_2_16_01).ToString();
			return result;
		}

		public string Formula8a06a08810244680a9dfea0c8ec45be15e3c85a14ed24819b6aa0bb28508a2a0(double j2_2_31_01)
		{
			string result = string.Empty;
						result = j2_2_31_01.ToString();
			return result;
		}

		/// <summary>
		/// Same shape as Formula947 but with a different code list and a &gt;= -0.00001 test, so
		/// equality passes. Example: 5 + 3 + 2 = 10 against 10 gives "True", and against 11 gives
		/// "False".
		/// </summary>
		public string Formula948(string lsgxdm,double j2_2_31_01,double j2_2_02_01,double j2_2_07_01,double j2_2_16_01)
		{
			string result = string.Empty;
							if (compare(lsgxdm, new string[3]{"14" ,"24" ,"25"}) != "0" && (j2_2_31_01 - 0) > 0.00001)  
{
result = ((j2_2_02_01 + j2_2_07_01 + j2_2_16_01 - j2_2_31_01) >= -0.00001).ToString();
}

			return result;
		}

		/// <summary>
		/// Returns the difference that Formula949 compares against j2_3_86_06.
		/// </summary>
		public string Formulae24f4eadc80f4c9e8223f54ee8800dc737f7bf2a50f34e56b59d2587ba0b47ca(double j2_2_07_01,double j2_3_01_06)
		{
			string result = string.Empty;
						result = (j2_2_07_01 - j2_3_01_06).ToString();
			return result;
		}

		public string Formulaa62838252c3c48f58ec57e232c1dfafe1d057b06e8264613b48fa19190275a06(double j2_3_86_06)
		{
			string result = string.Empty;
						result = j2_3_86_06.ToString();
			return result;
		}

		/// <summary>
		/// Unguarded. Checks that j2_2_07_01 minus j2_3_01_06 is at most j2_3_86_06 plus tolerance.
		/// Example: 10 - 4 - 6 = 0 gives "True", while 10 - 4 - 5 = 1 gives "False".
		/// </summary>
		public string Formula949(double j2_2_07_01,double j2_3_01_06,double j2_3_86_06)
		{
			string result = string.Empty;
						result = ((j2_2_07_01 - j2_3_01_06 - j2_3_86_06) <= 0.00001).ToString();
			return result;
		}

		public string Formulaa52c4e309f6f479697b30e18d4c3c23ef6ce745a1f7641819c9d9425c6b1e559(double j2_3_81_05)
		{
			string result = string.Empty;
						result = j2_3_81_05.ToString();
			return result;
		}

		public string Formula205df76103dc4d1594af02e997fc1632652ea7d353134fca984c983e9df6354f(double j2_2_04_01)
		{
			string result = string.Empty;
						result = j2_2_04_01.ToString();
			return result;
		}

		/// <summary>
		/// When j2_3_81_05 exceeds 0.00001, j2_2_04_01 must exceed it too. Example: (2, 0) gives
		/// "False", (2, 1) gives "True", and (0, 0) gives "".
		/// </summary>
		public string Formula950(double j2_3_81_05,double j2_2_04_01)
		{
			string result = string.Empty;
							if ((j2_3_81_05 - 0) > 0.00001)  
{
result = ((j2_2_04_01 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula430a6add7c5147659de7a7ed14ce65d7fdd4226439254cc681d2b9edf20460f5(double j2_3_81_01)
		{
			string result = string.Empty;
						result = j2_3_81_01.ToString();
			return result;
		}

		public string Formulac1e3484f1be94fb193cda7a5b884fde48b0b39fbdffc4fc6a4000c34859684f7(double j2_3_81_02)
		{
			string result = string.Empty;
						result = j2_3_81_02.ToString();
			return result;
		}

		public string Formula3f2834b0b47f4bc28ec0fbdb0e54c6e697ee04f1af7b43eca1af897b0d36753b(double j2_3_81_02)
		{
			string result = string.Empty;
						result = j2_3_81_02.ToString();
			return result;
		}

		public string Formula7959873481a9441a9b6bbb58283588c3a3000fdbf9574470bf77bd751cf76f2b(double j2_3_81_03)
		{
			string result = string.Empty;
						result = j2_3_81_03.ToString();
			return result;
		}

		/// <summary>
		/// Unguarded. Requires the first value to equal the second, and the second to equal the
		/// third, each within 0.00001. The first and third are never compared directly, so 1,
		/// 1.000008 and 1.000016 give "True" even though the outer two differ by 0.000016.
		/// </summary>
		public string Formula953(double j2_3_81_01,double j2_3_81_02,double j2_3_81_03)
		{
			string result = string.Empty;
						result = (System.Math.Abs((j2_3_81_01 - j2_3_81_02)) < 0.00001 && System.Math.Abs((j2_3_81_02 - j2_3_81_03)) < 0.00001).ToString();
			return result;
		}

		public string Formula3eb38f225b554b70ae3fca13dd0f285a892bb720589d43e184cd6d91d450e89e(double j2_3f_71_01)
		{
			string result = string.Empty;
						result = j2_3f_71_01.ToString();
			return result;
		}

		public string Formulab3847c61194d4b07b3aa19b618c5626a0d2f8655309d4fd8bc2556b5a6b08294(double j2_3f_88_01)
		{
			string result = string.Empty;
						result = j2_3f_88_01.ToString();
			return result;
		}

		/// <summary>
		/// Unlike the other guards, this one takes the absolute value, so a negative j2_3f_71_01
		/// such as -3 also triggers the check. Only values within 0.00001 of zero skip it.
		/// j2_3f_88_01 must then be above 0.00001.
		/// </summary>
		public string Formula954(double j2_3f_71_01,double j2_3f_88_01)
		{
			string result = string.Empty;
							if (System.Math.Abs((j2_3f_71_01 - 0)) > 0.00001)  
{
result = ((j2_3f_88_01 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula8b534b6e23d54e5da5c3c9a4950571e83bd6f34ab1a84b0fa7ba3e6aefb7790e(double j1_1_28_01)
		{
			string result = string.Empty;
						result = j1_1_28_01.ToString();
			return result;
		}

		/// <summary>
		/// Returns j1_1_29_01 as a percentage of j1_1_28_01. Double division by zero throws no
		/// exception: a zero denominator gives "NaN" or an infinity. Formula10001 divides only
		/// after its guard has excluded that case.
		/// </summary>
		public string Formula6495ed29fbc24e4eb4dcdbf5ed6d4807188df684d5a145d6a300fb71c240e60c(double j1_1_29_01,double j1_1_28_01)
		{
			string result = string.Empty;
						result = ((j1_1_29_01 * 100) / j1_1_28_01).ToString();
			return result;
		}

		/// <summary>
		/// Guarded by j1_1_28_01 &gt; 0.00001, so the ratio is always finite when computed. Gives
		/// "True" when the percentage exceeds 50 by more than tolerance. Example: 25 of 40 is 62.5
		/// %, giving "True"; 20 of 40 is exactly 50, giving "False"; and a denominator of 0 gives
		/// "".
		/// </summary>
		public string Formula10001(double j1_1_28_01,double j1_1_29_01)
		{
			string result = string.Empty;
							if ((j1_1_28_01 - 0) > 0.00001)  
{
result = (((j1_1_29_01 * 100) / j1_1_28_01 - 50) > 0.00001).ToString();
}

			return result;
		}

		public string Formula82b8ab0c8f364381975daa8919457f5db77642d58f37438295a89632fc68a135(double j1_1_28_01,double j1_1_32_01)
		{
			string result = string.Empty;
						result = (j1_1_28_01 + j1_1_32_01).ToString();
			return result;
		}

		/// <summary>
		/// Combined percentage over two pairs, returned as text. The same zero-denominator
		/// behaviour as Formulaa6495ed... applies when j1_1_28_01 + j1_1_32_01 is zero.
		/// </summary>
		public string Formulaa4eec543510640f7849da9b223a9b56679ca315a0ec648dabdf769687cee6252(double j1_1_29_01,double j1_1_33_01,double j1_1_28_01,double j1_1_32_01)
		{
			string result = string.Empty;
						result = (((j1_1_29_01 + j1_1_33_01) * 100) / (j1_1_28_01 + j1_1_32_01)).ToString();
			return result;
		}

		/// <summary>
		/// Same rule as Formula10001 applied to the summed pairs. Example: (15 + 5) * 100 / (30 +
		/// 10) = 50, which is not above 50, so "False". Raising j1_1_33_01 to 6 gives 52.5 and
		/// "True".
		/// </summary>
		public string Formula10002(double j1_1_28_01,double j1_1_32_01,double j1_1_29_01,double j1_1_33_01)
		{
			string result = string.Empty;
							if ((j1_1_28_01 + j1_1_32_01 - 0) > 0.00001)  
{
result = ((((j1_1_29_01 + j1_1_33_01) * 100) / (j1_1_28_01 + j1_1_32_01) - 50) > 0.00001).ToString();
}

			return result;
		}

		public string Formula2695d9ed616843f4aff7b3bc7ef24d08abf193755d4341c7bb7193293b5ca99d(double j2_1_32_01)
		{
			string result = string.Empty;
						result = j2_1_32_01.ToString();
			return result;
		}

		/// <summary>
		/// Percentage of j2_1_33_01 over j2_1_32_01. A zero denominator gives "NaN" or an infinity
		/// as text.
		/// </summary>
		public string Formulac83ee314fac04a0a92e0be8045cf4bfb8c5efa15ce864189a36e74e94d6a1320(double j2_1_33_01,double j2_1_32_01)
		{
			string result = string.Empty;
						result = ((j2_1_33_01 * 100) / j2_1_32_01).ToString();
			return result;
		}

		/// <summary>
		/// Skips xxlbdm values "91" and "92". Null passes, since it equals neither. Otherwise it
		/// applies the positive-denominator guard and the above-50 test of Formula10001 to
		/// j2_1_33_01 over j2_1_32_01.
		/// </summary>
		public string Formula10003(string xxlbdm,double j2_1_32_01,double j2_1_33_01)
		{
			string result = string.Empty;
							if (xxlbdm != "91" && xxlbdm != "92" && (j2_1_32_01 - 0) > 0.00001)  
{
result = (((j2_1_33_01 * 100) / j2_1_32_01 - 50) > 0.00001).ToString();
}

			return result;
		}

		public string Formulad7cfb485a8694629a94721cf1bd59a1dc9001850e07f4c96ac2ad0800d87d735(double j1_1_02_01,double j1_1_07_01)
		{
			string result = string.Empty;
						result = (j1_1_02_01 + j1_1_07_01).ToString();
			return result;
		}

		public string Formulaf832fe465d684618b3a10c6c9f584ab6a8ba27eaa9ac46f2a8b74657a3ce4ea7(double j1_3_40_01)
		{
			string result = string.Empty;
						result = j1_3_40_01.ToString();
			return result;
		}

		public string Formula9dec467d204d49898bae25ae93381e96f54a8fb228164b60815e312c5ec1bf43(double j1_3_29_01)
		{
			string result = string.Empty;
						result = j1_3_29_01.ToString();
			return result;
		}

		/// <summary>
		/// Needs three conditions: compare must return something other than "0" for lsgxdm and the
		/// four codes; the sum of j1_1_02_01 and j1_1_07_01 must be nonzero beyond tolerance; and
		/// j1_3_40_01 must be positive. The absolute value lets a negative sum count as nonzero.
		/// j1_3_29_01 must then be positive.
		/// </summary>
		public string Formula10007(string lsgxdm,double j1_1_02_01,double j1_1_07_01,double j1_3_40_01,double j1_3_29_01)
		{
			string result = string.Empty;
							if (compare(lsgxdm, new string[4]{"11" ,"12" ,"21" ,"22"}) != "0" && System.Math.Abs((j1_1_02_01 + j1_1_07_01 - 0)) > 0.00001 && (j1_3_40_01 - 0) > 0.00001)  
{
result = ((j1_3_29_01 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula5efb07f50b2149769a485a0fdce580cddb09193d1c2545d991b55447cbe27b54(double j2_3_20_01)
		{
			string result = string.Empty;
						result = j2_3_20_01.ToString();
			return result;
		}

		public string Formula3c089a9a323942a89552592c383629c0291cbc89a33044e0aed31a517d0b2ad2(double j2_3_20_01)
		{
			string result = string.Empty;
						result = j2_3_20_01.ToString();
			return result;
		}

		/// <summary>
		/// Checks one value against a fixed ceiling. Zero and negatives give "". Otherwise the
		/// value must exceed 200 by more than 0.00001. Example: 200 gives "False", 200.5 gives
		/// "True".
		/// </summary>
		public string Formula10009(double j2_3_20_01)
		{
			string result = string.Empty;
							if ((j2_3_20_01 - 0) > 0.00001)  
{
result = ((j2_3_20_01 - 200) > 0.00001).ToString();
}

			return result;
		}

		public string Formula5e6cbbce8f494eb2acb7b8202b28467fbda8235935a24680981b334fd56021e2(double j1_3_42_01)
		{
			string result = string.Empty;
						result = j1_3_42_01.ToString();
			return result;
		}

		public string Formulac262e3e398b8491ba96e08733c24da5c150aeb0cc2914ff28e68d5ec747f546b(double j1_3_42_01)
		{
			string result = string.Empty;
						result = j1_3_42_01.ToString();
			return result;
		}

		/// <summary>
		/// Positive values must reach 10, allowing a shortfall under the tolerance. Example:
		/// 9.999995 gives "True", 5 gives "False", 0 gives "". Formula10011 through Formula10013
		/// repeat this on other inputs.
		/// </summary>
		public string Formula10010(double j1_3_42_01)
		{
			string result = string.Empty;
							if ((j1_3_42_01 - 0) > 0.00001)  
{
result = ((j1_3_42_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formula5b54baaa518e4e4281130a4caf94f0b311163f43740b4673a05d9b80fccc7cc8(double j1_3f2_42_01)
		{
			string result = string.Empty;
						result = j1_3f2_42_01.ToString();
			return result;
		}

		public string Formula564c99769b504e749ab2825b73d6bc234fb12cacacd149a8a639c3a9e876c4f6(double j1_3f2_42_01)
		{
			string result = string.Empty;
						result = j1_3f2_42_01.ToString();
			return result;
		}

		public string Formula10011(double j1_3f2_42_01)
		{
			string result = string.Empty;
							if ((j1_3f2_42_01 - 0) > 0.00001)  
{
result = ((j1_3f2_42_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formula734e3dc5c7dd442896ce474020e5b0cc51d0a80de8a64737ad76542198726a54(double j2_3_46_01)
		{
			string result = string.Empty;
						result = j2_3_46_01.ToString();
			return result;
		}

		public string Formula560b35e543ff48d398f8f9d3ce22954455563c2b50a34729971c5343f6159211(double j2_3_46_01)
		{
			string result = string.Empty;
						result = j2_3_46_01.ToString();
			return result;
		}

		public string Formula10012(double j2_3_46_01)
		{
			string result = string.Empty;
							if ((j2_3_46_01 - 0) > 0.00001)  
{
result = ((j2_3_46_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formula27826dd402234985858cc6eefbc89901beff7c6a3d30497aab9ee16c7498be00(double j2_3f_46_01)
		{
			string result = string.Empty;
						result = j2_3f_46_01.ToString();
			return result;
		}

		public string Formula6826c694d97a4cd2a5c4cf574841e914514e077abe1e4b04ad1b145cd741b954(double j2_3f_46_01)
		{
			string result = string.Empty;
						result = j2_3f_46_01.ToString();
			return result;
		}

		public string Formula10013(double j2_3f_46_01)
		{
			string result = string.Empty;
							if ((j2_3f_46_01 - 0) > 0.00001)  
{
result = ((j2_3f_46_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formulac062b7c47d9042a6a7bfa1dddaf757827c9dfe2e3a3a4976ae00286553e9dfb1(double j1_3_43_01)
		{
			string result = string.Empty;
						result = j1_3_43_01.ToString();
			return result;
		}

		public string Formula1ee60599109e4c4f9413decf3ee9dc7bfb358e5972ef4db795e37130909f4ed8(double j1_3_43_01)
		{
			string result = string.Empty;
						result = j1_3_43_01.ToString();
			return result;
		}

		/// <summary>
		/// Positive values must exceed 1000 strictly beyond tolerance, so exactly 1000 gives
		/// "False" and 1000.5 gives "True". Formula10015 through Formula10017 repeat the rule.
		/// </summary>
		public string Formula10014(double j1_3_43_01)
		{
			string result = string.Empty;
							if ((j1_3_43_01 - 0) > 0.00001)  
{
result = ((j1_3_43_01 - 1000) > 0.00001).ToString();
}

			return result;
		}

		public string Formulae38bc12e5cde4fc487d28f1a585be58710e77351900a458382607afcc69d12c5(double j1_3f2_43_01)
		{
			string result = string.Empty;
						result = j1_3f2_43_01.ToString();
			return result;
		}

		public string Formulac5a3c0d4e2e94472806586720926c9da179c340223e241e08b47423095f9a190(double j1_3f2_43_01)
		{
			string result = string.Empty;
						result = j1_3f2_43_01.ToString();
			return result;
		}

		public string Formula10015(double j1_3f2_43_01)
		{
			string result = string.Empty;
							if ((j1_3f2_43_01 - 0) > 0.00001)  
{
result = ((j1_3f2_43_01 - 1000) > 0.00001).ToString();
}

			return result;
		}

		public string Formula014d70e952c246fe8ca2b8f18deeb71731f84c562b9c4fdab8fee695cac50c7d(double j2_3_47_01)
		{
			string result = string.Empty;
						result = j2_3_47_01.ToString();
			return result;
		}

		public string Formula4a479100d9a34bc9a4cda2f7f7c54d5a5fc78e5f84bf44eb88f614b5e8594a87(double j2_3_47_01)
		{
			string result = string.Empty;
						result = j2_3_47_01.ToString();
			return result;
		}

		public string Formula10016(double j2_3_47_01)
		{
			string result = string.Empty;
							if ((j2_3_47_01 - 0) > 0.00001)  
{
result = ((j2_3_47_01 - 1000) > 0.00001).ToString();
}

			return result;
		}

		public string Formulaf7a1d67cd5f54391b8d8c3edbf517b997e610abc1a684bdaa9824c3ef83210d6(double j2_3f_47_01)
		{
			string result = string.Empty;
						result = j2_3f_47_01.ToString();
			return result;
		}

		public string Formula688ea09e17ed4eabab5efe1e3f05d5cfcfe8b5cd7d58439ab577d1aa8d942167(double j2_3f_47_01)
		{
			string result = string.Empty;
						result = j2_3f_47_01.ToString();
			return result;
		}

		public string Formula10017(double j2_3f_47_01)
		{
			string result = string.Empty;
							if ((j2_3f_47_01 - 0) > 0.00001)  
{
result = ((j2_3f_47_01 - 1000) > 0.00001).ToString();
}

			return result;
		}

		public string Formulacc89579aaff94f5d935deeaf11ebae884a323d4698cc4d14a7777a971cec8280(double j1_3_49_01)
		{
			string result = string.Empty;
						result = j1_3_49_01.ToString();
			return result;
		}

		public string Formula08e091083bbf4ac390c222e510bdd43ae4c2af2b3e04494a88598ebaf9a0e9bb(double j1_3_49_01)
		{
			string result = string.Empty;
						result = j1_3_49_01.ToString();
			return result;
		}

		/// <summary>
		/// Positive values must be at least 50 within tolerance. Example: 50 gives "True", 49 gives
		/// "False". The three methods that follow apply the same bound to other inputs.
		/// </summary>
		public string Formula10018(double j1_3_49_01)
		{
			string result = string.Empty;
							if ((j1_3_49_01 - 0) > 0.00001)  
{
result = ((j1_3_49_01 - 50) >= -0.00001).ToString();
}

			return result;
		}

		public string Formulacffdbf52afeb4528982b9b1c5378599ac5c2072688504440b658be994ffea582(double j1_3f2_49_01)
		{
			string result = string.Empty;
						result = j1_3f2_49_01.ToString();
			return result;
		}

		public string Formula8aaf1cae13b5416c8dd344db3ae0649219249b5eb823453b8dae6d68d60862f7(double j1_3f2_49_01)
		{
			string result = string.Empty;
						result = j1_3f2_49_01.ToString();
			return result;
		}

		public string Formula10019(double j1_3f2_49_01)
		{
			string result = string.Empty;
							if ((j1_3f2_49_01 - 0) > 0.00001)  
{
result = ((j1_3f2_49_01 - 50) >= -0.00001).ToString();
}

			return result;
		}

		public string Formula4baa1bde725b40b0bf1238d17084773b120759fa5b90444bbc4a666bda049c15(double j2_3_53_01)
		{
			string result = string.Empty;
						result = j2_3_53_01.ToString();
			return result;
		}

		public string Formulad7382d2a24134424904e7c006fb44262e762cc43dd1343578da912ab772f69c2(double j2_3_53_01)
		{
			string result = string.Empty;
						result = j2_3_53_01.ToString();
			return result;
		}

		public string Formula10020(double j2_3_53_01)
		{
			string result = string.Empty;
							if ((j2_3_53_01 - 0) > 0.00001)  
{
result = ((j2_3_53_01 - 50) >= -0.00001).ToString();
}

			return result;
		}

		public string Formulae8b21d2138d644d590082b00daf6ebf3661f8c2073334a40b0b77cb4a92010c2(double j2_3f_53_01)
		{
			string result = string.Empty;
						result = j2_3f_53_01.ToString();
			return result;
		}

		public string Formula2c414e0290c646c8b464f072077478f8b3d9b138ba404f86826f52eff991e230(double j2_3f_53_01)
		{
			string result = string.Empty;
						result = j2_3f_53_01.ToString();
			return result;
		}

		public string Formula10021(double j2_3f_53_01)
		{
			string result = string.Empty;
							if ((j2_3f_53_01 - 0) > 0.00001)  
{
result = ((j2_3f_53_01 - 50) >= -0.00001).ToString();
}

			return result;
		}

		public string Formula424ef26b58b245a680c610795321de5203ee23495f7d4e0aa2f76786366cecbe(double j1_3_81_01)
		{
			string result = string.Empty;
						result = j1_3_81_01.ToString();
			return result;
		}

		public string Formula764e975b743246cfa71984924b136b21455c5b7683364cb6b76defdd06231222(double j1_3_81_01)
		{
			string result = string.Empty;
						result = j1_3_81_01.ToString();
			return result;
		}

		/// <summary>
		/// Returns to the at-least-10 bound of Formula10010 for another group of inputs.
		/// Formula10023 through Formula10025 keep the same threshold.
		/// </summary>
		public string Formula10022(double j1_3_81_01)
		{
			string result = string.Empty;
							if ((j1_3_81_01 - 0) > 0.00001)  
{
result = ((j1_3_81_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formula52904e7440c94e849e6385c36ad800c7857e7c320b6c4eaa9df2797a42fb2842(double j1_3f2_78_01)
		{
			string result = string.Empty;
						result = j1_3f2_78_01.ToString();
			return result;
		}

		public string Formulab244b806924641d29fad562e0119ad051f7bc547a11c43eaa3d91ac04c1ca104(double j1_3f2_78_01)
		{
			string result = string.Empty;
						result = j1_3f2_78_01.ToString();
			return result;
		}

		public string Formula10023(double j1_3f2_78_01)
		{
			string result = string.Empty;
							if ((j1_3f2_78_01 - 0) > 0.00001)  
{
result = ((j1_3f2_78_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formulab91cc1fbc3ef43a387a513e771ecef3353d6e90f8ad84d59821a922f6ceacceb(double j2_3_87_01)
		{
			string result = string.Empty;
						result = j2_3_87_01.ToString();
			return result;
		}

		public string Formulabcd96d4101964a8a833270fdfce5acaa6024d0410ee24c45879d7ee543d06839(double j2_3_87_01)
		{
			string result = string.Empty;
						result = j2_3_87_01.ToString();
			return result;
		}

		public string Formula10024(double j2_3_87_01)
		{
			string result = string.Empty;
							if ((j2_3_87_01 - 0) > 0.00001)  
{
result = ((j2_3_87_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formulac824a8637df442de97b6b90d7ce4239c0bb466d17b294b5690e7fd992db7d6d1(double j2_3f_84_01)
		{
			string result = string.Empty;
						result = j2_3f_84_01.ToString();
			return result;
		}

		public string Formulade58ff3d97c34165b92bbe3cf92e205f6b061c16c42541b8a5909a089615c152(double j2_3f_84_01)
		{
			string result = string.Empty;
						result = j2_3f_84_01.ToString();
			return result;
		}

		public string Formula10025(double j2_3f_84_01)
		{
			string result = string.Empty;
							if ((j2_3f_84_01 - 0) > 0.00001)  
{
result = ((j2_3f_84_01 - 10) >= -0.00001).ToString();
}

			return result;
		}

		public string Formula15afc1b593ba49a2b33e91c4fd9e93022050d0e13982483e84e2eee91e3141a8(double j1_1_02_01)
		{
			string result = string.Empty;
						result = j1_1_02_01.ToString();
			return result;
		}

		public string Formula7a39a6b1fa664e57b3d12b3b82c21ca7ab6a1467b7064d1c96b8741fb20eb4a3(double j1_1_03_01)
		{
			string result = string.Empty;
						result = j1_1_03_01.ToString();
			return result;
		}

		public string Formula6db101e8799a4ff2813dd004345af0b7889ced8a23b54af28fee367b1654421a(double j1_1_07_01)
		{
			string result = string.Empty;
						result = j1_1_07_01.ToString();
			return result;
		}

		public string Formula4e1b64c506604105a53c6d837933c04f1e45ec85d8c145569bd9d3ea119bc77a(double j1_1_08_01)
		{
			string result = string.Empty;
						result = j1_1_08_01.ToString();
			return result;
		}

		/// <summary>
		/// Skipped only when xxlbdm is exactly "12". Both differences must be positive beyond
		/// tolerance. Example: (10, 4, 8, 8) gives "False", because the second difference is 0, and
		/// (10, 4, 9, 8) gives "True".
		/// </summary>
		public string Formula10026(string xxlbdm,double j1_1_02_01,double j1_1_03_01,double j1_1_07_01,double j1_1_08_01)
		{
			string result = string.Empty;
							if (xxlbdm != "12")  
{
result = (j1_1_02_01 - j1_1_03_01 > 0.00001 && j1_1_07_01 - j1_1_08_01 > 0.00001).ToString();
}

			return result;
		}

		public string Formula29167b161f7e419d9d6625d77565edf3c231e0eaf588423e914dbb94c4ba59bc(double j1_3_66_03)
		{
			string result = string.Empty;
						result = j1_3_66_03.ToString();
			return result;
		}

		public string Formulae8ea1ec1ce64407d94590084b7a5f912ce644856e6ed4618b6566a8214b51c84(double j1_3_86_03)
		{
			string result = string.Empty;
						result = j1_3_86_03.ToString();
			return result;
		}

		/// <summary>
		/// Checks that a positive j1_3_66_03 comes with a positive j1_3_86_03. When the first value
		/// is zero or negative the result is "" whatever the second holds. Formula10028 to
		/// Formula10030 apply this to the next pairs.
		/// </summary>
		public string Formula10027(double j1_3_66_03,double j1_3_86_03)
		{
			string result = string.Empty;
							if ((j1_3_66_03 - 0) > 0.00001)  
{
result = ((j1_3_86_03 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formuladf2aff1ef7954c6ab604b23770a6a4fda985f2041bc64658892914a74308e9e7(double j1_3_66_04)
		{
			string result = string.Empty;
						result = j1_3_66_04.ToString();
			return result;
		}

		public string Formula706459b35bb847a2bc06cad82ba09a75564c6e8aaea8424a8a2a87655e26ab1b(double j1_3_86_04)
		{
			string result = string.Empty;
						result = j1_3_86_04.ToString();
			return result;
		}

		public string Formula10028(double j1_3_66_04,double j1_3_86_04)
		{
			string result = string.Empty;
							if ((j1_3_66_04 - 0) > 0.00001)  
{
result = ((j1_3_86_04 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula0ec67362a8964870b2564e71d02328aee9c40a564da7412b9efd881977fb3111(double j1_3_66_05)
		{
			string result = string.Empty;
						result = j1_3_66_05.ToString();
			return result;
		}

		public string Formulaff33e5f8669840a9a98b4d2ca58995541040add1377f4da4a3200b29efa8c108(double j1_3_86_05)
		{
			string result = string.Empty;
						result = j1_3_86_05.ToString();
			return result;
		}

		public string Formula10029(double j1_3_66_05,double j1_3_86_05)
		{
			string result = string.Empty;
							if ((j1_3_66_05 - 0) > 0.00001)  
{
result = ((j1_3_86_05 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula3172bb67b99e4024918717d4062e3145d47abba4246a48a29643ee1d255ae5fa(double j1_3_66_06)
		{
			string result = string.Empty;
						result = j1_3_66_06.ToString();
			return result;
		}

		public string Formulab52fd7da9eb54e919f3869f931cfe2e285cdae01ab9a42678199043782cdaa56(double j1_3_86_06)
		{
			string result = string.Empty;
						result = j1_3_86_06.ToString();
			return result;
		}

		public string Formula10030(double j1_3_66_06,double j1_3_86_06)
		{
			string result = string.Empty;
							if ((j1_3_66_06 - 0) > 0.00001)  
{
result = ((j1_3_86_06 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula6a78e05d12204e44b8b257f2abb9dfceb295ca6a02a34a5888f4817791a3e567(double j1_3f2_66_02)
		{
			string result = string.Empty;
						result = j1_3f2_66_02.ToString();
			return result;
		}

		public string Formulad1fef21bdc454ad19d8e8d4dc3ccbd9688131ff214854781aa5d271ef9cad9a4(double j1_3f2_83_02)
		{
			string result = string.Empty;
						result = j1_3f2_83_02.ToString();
			return result;
		}

		/// <summary>
		/// Same positive-implies-positive rule as Formula10027, here pairing j1_3f2_66_02 with
		/// j1_3f2_83_02. The next two numbered methods do the same for columns 03 and 04.
		/// </summary>
		public string Formula10031(double j1_3f2_66_02,double j1_3f2_83_02)
		{
			string result = string.Empty;
							if ((j1_3f2_66_02 - 0) > 0.00001)  
{
result = ((j1_3f2_83_02 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula7c32b241fc9d482987f03c17ef966be050003de4bac941c093a08b61318e846e(double j1_3f2_66_03)
		{
			string result = string.Empty;
						result = j1_3f2_66_03.ToString();
			return result;
		}

		public string Formulaa8a271b5dbe040eebfcb2e234433188087acf6738f0444dbaeaba2fb5bf73962(double j1_3f2_83_03)
		{
			string result = string.Empty;
						result = j1_3f2_83_03.ToString();
			return result;
		}

		public string Formula10032(double j1_3f2_66_03,double j1_3f2_83_03)
		{
			string result = string.Empty;
							if ((j1_3f2_66_03 - 0) > 0.00001)  
{
result = ((j1_3f2_83_03 - 0) > 0.00001).ToString();
}

			return result;
		}

		public string Formula8c99e2721f214b43b7c46cfe4ca151c0040f4cd90ab241dea20bb2093b9a35e8(double j1_3f2_66_04)
		{
			string result = string.Empty;
						result = j1_3f2_66_04.ToString();
			return result;
		}

		public string Formula9531ddee87cf4886a88b7de66b447036337ea184f88045b7a5bff47dd6155346(double j1_3f2_83_04)
		{
			string result = string.Empty;
						result = j1_3f2_83_04.ToString();
			return result;
		}

		public string Formula10033(double j1_3f2_66_04,double j1_3f2_83_04)
		{
			string result = string.Empty;
							if ((j1_3f2_66_04 - 0) > 0.00001)  
{
result = ((j1_3f2_83_04 - 0) > 0.00001).ToString();
}

			return result;
		}

		/// <summary>
		/// Returns j1_3f2_66_05 as culture-formatted text, like the other single-value methods
		/// above.
		/// </summary>
		public string Formula798626fa186743be8d61ec4f9a16c49e5be9f3b1dfae4deaba1d0c1f310bd80c(double j1_3f2_66_05)
		{
			string result = string.Empty;
						result = j1_3f2_66_05.ToString();
			return result;
		}
	}
}
