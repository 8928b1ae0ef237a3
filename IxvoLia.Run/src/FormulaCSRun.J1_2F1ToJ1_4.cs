/*
 * Evaluates consistency rules over numeric form fields and returns each verdict as text. The
 * numbered methods each test a relation between their inputs with a 1e-5 tolerance and return
 * bool.ToString(), which is "True" or "False". The hash-named methods beside them return one input
 * unchanged, a sum, a product or a ratio of the same inputs, formatted by double.ToString(), which
 * follows the current culture. Some rules test a precondition first and return an empty string
 * when it fails, so a caller can get three outcomes. Apart from the compare helper, no method here
 * calls another and none keeps state, so the methods can be called in any order. The class derives
 * from MarshalByRefObject, so callers may reach it through a remoting proxy.
 */
using System;


namespace IxvoLia.Run
{
	public partial class FormulaCSRun: MarshalByRefObject
	{
		/// <summary>
		/// Passes when j1_2_02_01 does not exceed the combined j1_3_01_03 and j1_3_80_03 by more
		/// than 1e-5. Both are subtracted in one chain, so 10 - 4 - 6 = 0 gives "True" and 10 - 4 -
		/// 5 = 1 gives "False".
		/// </summary>
		public  string Formula169(double j1_2_02_01,double j1_3_01_03,double j1_3_80_03)
		{
			// Every method starts from the empty string; in the guarded methods this is the value
			// returned when the guard does not hold.
			string returnValue = string.Empty;
			returnValue=((j1_2_02_01-j1_3_01_03-j1_3_80_03<=1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Returns the sum of the pair that Formula172 guards on, with no rounding before
		/// formatting.
		/// </summary>
		public  string Formula1d4d2803e0034478f8068282aead7cf8a(double j1_2_19_01,double j1_3_78_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2_19_01+j1_3_78_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Returns the product of the same pair that Formula172 tests for being nonzero.
		/// </summary>
		public  string Formula24e81fb120474477494d5d27dc17bb04d(double j1_2_19_01,double j1_3_78_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2_19_01*j1_3_78_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Gives no verdict when the two inputs sum to within 1e-5 of zero. Otherwise it returns
		/// whether their product is clearly nonzero. Example: 3 and -3 sum to 0 and return ""; 2
		/// and 0 sum to 2 but multiply to 0 and return "False"; 2 and 5 return "True".
		/// </summary>
		public  string Formula172(double j1_2_19_01,double j1_3_78_01)
		{
			string returnValue = string.Empty;
			// Math.Abs makes the guard two-sided, so a negative sum still enables the check.
			if (Math.Abs(j1_2_19_01+j1_3_78_01-0) > 1e-5) 
			{
				// The product test is two-sided as well: -2 times 3 is -6, whose absolute value
				// exceeds 1e-5, so the result is "True".
				returnValue=((Math.Abs(j1_2_19_01*j1_3_78_01-0)>1e-5)).ToString();
			}
			return returnValue;
		}
		
		/// <summary>
		/// Returns j1_2f1_01_01 unchanged as text. The same one-value pattern recurs below, each
		/// time next to a sum method and a numbered check on the same fields.
		/// </summary>
		public  string Formula1d62a7cfa73e14a58bbf6a29e25ad386f(double j1_2f1_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula251daefbb6a994f35b59079a667960019(double j1_2f1_13_01,double j1_2f1_16_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_13_01+j1_2f1_16_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Passes only when j1_2f1_01_01 equals j1_2f1_13_01 plus j1_2f1_16_01 to within 1e-5, and
		/// the bound is strict, so a difference of exactly 1e-5 gives "False". A NaN input makes
		/// the difference NaN, every comparison with NaN is false, and the result is "False".
		/// </summary>
		public  string Formula173(double j1_2f1_01_01,double j1_2f1_13_01,double j1_2f1_16_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_01_01-(j1_2f1_13_01+j1_2f1_16_01))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula1b4698f325c934150aaa79888a19a91d1(double j1_2f1_13_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_13_01)).ToString();
			return returnValue;
		}
		
		public  string Formula222d946280c31425f91fe0ebf03279c18(double j1_2f1_14_01,double j1_2f1_15_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_14_01+j1_2f1_15_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Same equality rule one level down: j1_2f1_13_01 must equal j1_2f1_14_01 plus
		/// j1_2f1_15_01, so 100, 60 and 40 give a difference of 0 and "True".
		/// </summary>
		public  string Formula174(double j1_2f1_13_01,double j1_2f1_14_01,double j1_2f1_15_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_13_01-(j1_2f1_14_01+j1_2f1_15_01))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula12f520ff7a2934dd98a82f379ea4410d5(double j1_2f1_02_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_02_01)).ToString();
			return returnValue;
		}
		
		public  string Formula266e246464e75456795277e9cf4c8caf8(double j1_2f1_14_01,double j1_2f1_17_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_14_01+j1_2f1_17_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_2f1_02_01 must equal the sum of the 14 and 17 fields within 1e-5; the 14 field also
		/// feeds Formula174, so one value takes part in two equalities.
		/// </summary>
		public  string Formula175(double j1_2f1_02_01,double j1_2f1_14_01,double j1_2f1_17_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_02_01-(j1_2f1_14_01+j1_2f1_17_01))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula1360c2eed72f44d2f86a43d2322d007be(double j1_2f1_09_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_09_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2db82af145a0345818356cad7f8465841(double j1_2f1_15_01,double j1_2f1_18_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_15_01+j1_2f1_18_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_2f1_09_01 must equal the 15 plus 18 fields; 15 also appears in Formula174 and 18 in
		/// Formula186.
		/// </summary>
		public  string Formula176(double j1_2f1_09_01,double j1_2f1_15_01,double j1_2f1_18_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_09_01-(j1_2f1_15_01+j1_2f1_18_01))<1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Same body as Formula12f520ff7a2934dd98a82f379ea4410d5; the two are separate methods, so
		/// an edit to one leaves the other unchanged.
		/// </summary>
		public  string Formula15e7efe880a644f7da1b86a05c251a95f(double j1_2f1_02_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_02_01)).ToString();
			return returnValue;
		}
		
		public  string Formula25f0ec249c9dd496aa7abdcde05792603(double j1_2f1_02_02,double j1_2f1_02_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_02_02+j1_2f1_02_03)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Row 02 of column _01 must equal its _02 plus _03 parts within 1e-5.
		/// </summary>
		public  string Formula177(double j1_2f1_02_01,double j1_2f1_02_02,double j1_2f1_02_03)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_02_01-(j1_2f1_02_02+j1_2f1_02_03))<1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// This and the next method have identical bodies and both return j1_2f1_01_01, the value
		/// Formula178 judges.
		/// </summary>
		public  string Formula1426f75914618473baffe44095acd5e23(double j1_2f1_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2c00072fcdb044978b7b44ae76c6ea2c3(double j1_2f1_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_01_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Only values above 1e-5 get a verdict; zero or a negative value returns "". A judged
		/// value must reach 10000, less 1e-5, so 10000 gives "True" and 5000 gives "False".
		/// </summary>
		public  string Formula178(double j1_2f1_01_01)
		{
			string returnValue = string.Empty;
			// Subtracting 0 leaves the value as it is; the guard only asks for a value above 1e-5.
			if (j1_2f1_01_01-0>1e-5) 
			{
				returnValue=((j1_2f1_01_01-10000>=-1e-05)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula189b3fb356db245e993b3acc1adda3e84(double j1_2f1_28_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_28_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The cap applies only when compare(lsgxdm, the four codes) returns something other than
		/// the string "0"; otherwise "" is returned. When it applies, j1_2f1_28_01 must stay below
		/// 1e9 by more than 1e-5, so exactly 1e9 gives "False".
		/// </summary>
		public  string Formula179(string lsgxdm,double j1_2f1_28_01)
		{
			string returnValue = string.Empty;
			// String != compares contents, so any result other than "0", null included, enables
			// the check.
			if (("0")!=compare(lsgxdm,new string[]{"11","12","21","22"})) 
			{
				returnValue=((j1_2f1_28_01-1e+09<-1e-05)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula167c88c29256b42089a535da3fb5c420d(double j1_2f1_28_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_28_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Same shape as Formula179 with the three-code list and a cap of 1e7. These two code lists
		/// are written out again as literal arrays in Formula257 and Formula258, so each copy is
		/// edited on its own.
		/// </summary>
		public  string Formula180(string lsgxdm,double j1_2f1_28_01)
		{
			string returnValue = string.Empty;
			if (("0")!=compare(lsgxdm,new string[]{"14","24","25"})) 
			{
				returnValue=((j1_2f1_28_01-1e+07<-1e-05)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula1fc34b007d64b48ca9ddb508cab172685(double j1_2f1_02_02)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_02_02)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Sum of the four column _02 fields that Formula181 measures against j1_2f1_02_02.
		/// </summary>
		public  string Formula2c0ed21681a1b43d08f3bf44590cc73e5(double j1_2f1_04_02,double j1_2f1_06_02,double j1_2f1_07_02,double j1_2f1_08_02)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_04_02+j1_2f1_06_02+j1_2f1_07_02+j1_2f1_08_02)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_2f1_02_02 must be at least the sum of the four _02 fields, short by no more than
		/// 1e-5. Unlike the equality rules, any surplus passes: 100 against 30 + 20 + 10 + 5 = 65
		/// gives "True".
		/// </summary>
		public  string Formula181(double j1_2f1_02_02,double j1_2f1_04_02,double j1_2f1_06_02,double j1_2f1_07_02,double j1_2f1_08_02)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_02_02-(j1_2f1_04_02+j1_2f1_06_02+j1_2f1_07_02+j1_2f1_08_02)>=-1e-05)).ToString();
			return returnValue;
		}
		
		public  string Formula1529375ba47fa4526b39076e31e59f60e(double j1_2f1_02_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_02_03)).ToString();
			return returnValue;
		}
		
		public  string Formula2b3ee9f82fdd9476495c637fa3d770e96(double j1_2f1_04_03,double j1_2f1_06_03,double j1_2f1_07_03,double j1_2f1_08_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_04_03+j1_2f1_06_03+j1_2f1_07_03+j1_2f1_08_03)).ToString();
			return returnValue;
		}
		
		public  string Formula182(double j1_2f1_02_03,double j1_2f1_04_03,double j1_2f1_06_03,double j1_2f1_07_03,double j1_2f1_08_03)
		{
			string returnValue = string.Empty;
			// Column _03 counterpart of Formula181, with the same one-sided bound.
			returnValue=((j1_2f1_02_03-(j1_2f1_04_03+j1_2f1_06_03+j1_2f1_07_03+j1_2f1_08_03)>=-1e-05)).ToString();
			return returnValue;
		}
		
		public  string Formula10f51a5a21cba43209e25d29cb000f135(double j1_2f1_16_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_16_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2933c417a5f0a48f398fd99ab90e9fe48(double j1_2f1_17_01,double j1_2f1_18_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_17_01+j1_2f1_18_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_2f1_16_01 must equal j1_2f1_17_01 plus j1_2f1_18_01 within 1e-5, linking the fields
		/// that Formula173, Formula175 and Formula176 also use.
		/// </summary>
		public  string Formula186(double j1_2f1_16_01,double j1_2f1_17_01,double j1_2f1_18_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_16_01-(j1_2f1_17_01+j1_2f1_18_01))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula1ca62e3fedc854a658b2e1ea9146a38ad(double j1_2f1_06_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_06_01)).ToString();
			return returnValue;
		}
		
		public  string Formula23d24861d810f446f873526d3165d1348(double j1_2f1_06_02,double j1_2f1_06_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_06_02+j1_2f1_06_03)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// From here to Formula193, each row total in column _01 must equal its _02 plus _03 parts;
		/// for example 50, 20 and 30 give "True".
		/// </summary>
		public  string Formula189(double j1_2f1_06_01,double j1_2f1_06_02,double j1_2f1_06_03)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_06_01-(j1_2f1_06_02+j1_2f1_06_03))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula15fd9bed010b14ed0855cee9dacb87629(double j1_2f1_07_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_07_01)).ToString();
			return returnValue;
		}
		
		public  string Formula23bdb95e4a028449bba446a0eef907afe(double j1_2f1_07_02,double j1_2f1_07_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_07_02+j1_2f1_07_03)).ToString();
			return returnValue;
		}
		
		public  string Formula190(double j1_2f1_07_01,double j1_2f1_07_02,double j1_2f1_07_03)
		{
			string returnValue = string.Empty;
			// Row 07 uses the same column equality as row 06 above.
			returnValue=((Math.Abs(j1_2f1_07_01-(j1_2f1_07_02+j1_2f1_07_03))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula1d1a130c2e45545d999850189d9112fc3(double j1_2f1_08_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_08_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2c0e9bd85879741238c7425c034ce5230(double j1_2f1_08_02,double j1_2f1_08_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_08_02+j1_2f1_08_03)).ToString();
			return returnValue;
		}
		
		public  string Formula191(double j1_2f1_08_01,double j1_2f1_08_02,double j1_2f1_08_03)
		{
			string returnValue = string.Empty;
			// Row 08 uses the same column equality.
			returnValue=((Math.Abs(j1_2f1_08_01-(j1_2f1_08_02+j1_2f1_08_03))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula15547256b4d9b481b9c82f57608c7c4c9(double j1_2f1_14_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_14_01)).ToString();
			return returnValue;
		}
		
		public  string Formula21540e12fb9a2488c8a2aaf693be160c4(double j1_2f1_14_02,double j1_2f1_14_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_14_02+j1_2f1_14_03)).ToString();
			return returnValue;
		}
		
		public  string Formula192(double j1_2f1_14_01,double j1_2f1_14_02,double j1_2f1_14_03)
		{
			string returnValue = string.Empty;
			// Row 14 uses the same column equality; its _01 value also feeds Formula174 and
			// Formula175.
			returnValue=((Math.Abs(j1_2f1_14_01-(j1_2f1_14_02+j1_2f1_14_03))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula12231299d8fd04bff81eed7af242fad4e(double j1_2f1_17_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_17_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2cd03ebc8d9b74949a58984cde898518a(double j1_2f1_17_02,double j1_2f1_17_03)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_17_02+j1_2f1_17_03)).ToString();
			return returnValue;
		}
		
		public  string Formula193(double j1_2f1_17_01,double j1_2f1_17_02,double j1_2f1_17_03)
		{
			string returnValue = string.Empty;
			// Row 17 uses the same column equality; its _01 value also feeds Formula175 and
			// Formula186.
			returnValue=((Math.Abs(j1_2f1_17_01-(j1_2f1_17_02+j1_2f1_17_03))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula1d735e57a3fe847c88c66b918729f5c53(double j1_2f1_19_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_19_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2e0c57f567ab14a4d9e61cdb0d03c4d8c(double j1_3_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_01_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_2f1_19_01 may not exceed j1_3_01_01 by more than 1e-5; equal values pass.
		/// </summary>
		public  string Formula194(double j1_2f1_19_01,double j1_3_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_19_01-j1_3_01_01<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula18382a278a95a465c9cd8ffe3d35b2ec0(double j1_3_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_01_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Computes the ratio that Formula195 tests, but with no guard; with IEEE doubles a zero
		/// divisor gives Infinity, or NaN when both are zero, and that text is returned.
		/// </summary>
		public  string Formula2be9d6bee82c14f8a9de3fb84cf968911(double j1_2f1_19_01,double j1_3_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_19_01/j1_3_01_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The parameter list puts the divisor first, the reverse of the ratio. The ratio is
		/// checked only when the divisor is above 1e-5, otherwise "". It must not exceed 0.6 by
		/// more than 1e-5: 6 over 10 gives "True", 7 over 10 gives "False".
		/// </summary>
		public  string Formula195(double j1_3_01_01,double j1_2f1_19_01)
		{
			string returnValue = string.Empty;
			if (j1_3_01_01-0>1e-5) 
			{
				returnValue=((j1_2f1_19_01/j1_3_01_01-0.6<=1e-5)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula1cb0f0bbf3d1b4890a7cc672a1694d40c(double j1_2f1_25_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_25_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2d58cddb6daa8433aba42b1c57bfbeffa(double j1_3_74_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_74_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Upper bound: j1_2f1_25_01 may be at most j1_3_74_01 plus 1e-5.
		/// </summary>
		public  string Formula200(double j1_2f1_25_01,double j1_3_74_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_25_01-j1_3_74_01<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula1487571b87afa412b8b23b08af91d23ea(double j1_3_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2f93ea7a8adcb48cf8d14b0650b33aa89(double j1_4_13_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_13_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Lower bound: j1_3_01_01 must be at least j1_4_13_01 less 1e-5, so any surplus passes.
		/// </summary>
		public  string Formula241(double j1_3_01_01,double j1_4_13_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_01_01-j1_4_13_01>=-1e-05)).ToString();
			return returnValue;
		}
		
		public  string Formula11ce8b69069d44809b7f066bbe9fb4b52(double j1_3_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula231dcc9cd2db941f58e9e9748cba3ccc3(double j1_4_01_02)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_01_02)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Lower bound of the same form against j1_4_01_02.
		/// </summary>
		public  string Formula242(double j1_3_01_01,double j1_4_01_02)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_01_01-j1_4_01_02>=-1e-05)).ToString();
			return returnValue;
		}
		
		public  string Formula199437369459047ce9df2ffc8ada986a5(double j1_4_15_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_15_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2c3f1a9553b4a45dca9aab614f4c0aa93(double j1_3_79_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_79_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Upper bound: j1_4_15_01 may not exceed j1_3_79_01 by more than 1e-5.
		/// </summary>
		public  string Formula243(double j1_4_15_01,double j1_3_79_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_15_01-j1_3_79_01<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula138e2c5bc51b54489b18ca1e04094b254(double j1_2_31_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2_31_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// This and the next method have identical bodies. Each divides j1_2_13_01 by j1_2_31_01
		/// with no guard, the same ratio Formula801 tests.
		/// </summary>
		public  string Formula26a0218319fd6416c85b7ad633c4ea8c7(double j1_2_13_01,double j1_2_31_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2_13_01/j1_2_31_01)).ToString();
			return returnValue;
		}
		
		public  string Formula383eba8517fc6430ebe62023cda130d77(double j1_2_13_01,double j1_2_31_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2_13_01/j1_2_31_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The divisor comes first in the parameter list. With the divisor above 1e-5, the ratio
		/// must lie strictly between 0.5 and 1.5, and the 1e-5 margin excludes both ends: 10 over
		/// 20 is exactly 0.5 and gives "False", 15 over 20 is 0.75 and gives "True". Any other
		/// divisor returns "".
		/// </summary>
		public  string Formula801(double j1_2_31_01,double j1_2_13_01)
		{
			string returnValue = string.Empty;
			if (j1_2_31_01-0>1e-5) 
			{
				returnValue=((j1_2_13_01/j1_2_31_01-0.5>1e-05&&j1_2_13_01/j1_2_31_01-1.5<-1e-5)).ToString();
			}
			return returnValue;
		}
		
		/// <summary>
		/// Fields ending in _all are compared the same way as the others: the 11 value may not
		/// exceed the 10 value by more than 1e-5.
		/// </summary>
		public  string Formula204(double j1_3_11_all,double j1_3_10_all)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_11_all-j1_3_10_all<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula16a52c0806c8e4a4eab6b1dffd8cca275(double j1_3_61_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_61_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2ec659e3c5465491fa3097f80a19e50e6(double j1_3_32_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_32_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_3_61_01 may be at most 40 percent of j1_3_32_01, plus 1e-5. With 100 as the base, 40
		/// passes and 50 gives 50 - 40 = 10 and "False".
		/// </summary>
		public  string Formula228(double j1_3_61_01,double j1_3_32_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_61_01-j1_3_32_01*0.4<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula141c11470f9994ff49af33fb6f20510c7(double j1_3_79_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_79_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2eb8f6c4345c24079a2236893a0dcb816(double j1_3_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula231(double j1_3_79_01,double j1_3_01_01)
		{
			string returnValue = string.Empty;
			// Same 40 percent cap, with j1_3_01_01 as the base.
			returnValue=((j1_3_79_01-j1_3_01_01*0.4<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula121f26baebfa24dfba38a0122a0049519(double j1_3_84_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_84_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2275451a4c43e4869a49a3abfb1d275c3(double j1_3_64_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3_64_01)).ToString();
			return returnValue;
		}
		
		public  string Formula232(double j1_3_84_01,double j1_3_64_01)
		{
			string returnValue = string.Empty;
			// Lower bound: j1_3_84_01 must be at least j1_3_64_01 less 1e-5.
			returnValue=((j1_3_84_01-j1_3_64_01>=-1e-05)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The 02 total must cover the sum of 03 through 06; a surplus passes, but a shortfall of
		/// more than 1e-5 fails.
		/// </summary>
		public  string Formula245(double j1_3f1_02_all,double j1_3f1_03_all,double j1_3f1_04_all,double j1_3f1_05_all,double j1_3f1_06_all)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3f1_02_all-(j1_3f1_03_all+j1_3f1_04_all+j1_3f1_05_all+j1_3f1_06_all)>=-1e-05)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Same one-sided rule: the 07 total must cover 08 plus 09.
		/// </summary>
		public  string Formula246(double j1_3f1_07_all,double j1_3f1_08_all,double j1_3f1_09_all)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3f1_07_all-(j1_3f1_08_all+j1_3f1_09_all)>=-1e-05)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Same one-sided rule over seven parts, 11 through 17, measured against the 10 total.
		/// </summary>
		public  string Formula247(double j1_3f1_10_all,double j1_3f1_11_all,double j1_3f1_12_all,double j1_3f1_13_all,double j1_3f1_14_all,double j1_3f1_15_all,double j1_3f1_16_all,double j1_3f1_17_all)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3f1_10_all-(j1_3f1_11_all+j1_3f1_12_all+j1_3f1_13_all+j1_3f1_14_all+j1_3f1_15_all+j1_3f1_16_all+j1_3f1_17_all)>=-1e-05)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Balance rule: the 31 value must equal 01 minus 29 plus 30 within 1e-5. For example 500 -
		/// 120 + 20 = 400, so 31 must be 400.
		/// </summary>
		public  string Formula249(double j1_3f1_31_all,double j1_3f1_01_all,double j1_3f1_29_all,double j1_3f1_30_all)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_3f1_31_all-(j1_3f1_01_all-j1_3f1_29_all+j1_3f1_30_all))<1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The 29 value must equal 18 plus 28; it is also the amount subtracted in Formula249.
		/// </summary>
		public  string Formula250(double j1_3f1_29_all,double j1_3f1_18_all,double j1_3f1_28_all)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_3f1_29_all-(j1_3f1_18_all+j1_3f1_28_all))<1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The 08 total must equal the sum of 09 through 12 within 1e-5.
		/// </summary>
		public  string Formula252(double j1_4_08_all,double j1_4_09_all,double j1_4_10_all,double j1_4_11_all,double j1_4_12_all)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_4_08_all-(j1_4_09_all+j1_4_10_all+j1_4_11_all+j1_4_12_all))<1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The two totals must match within 1e-5; combined with Formula252 and Formula261, the 08
		/// breakdown and the 01 breakdown must then add up to the same figure.
		/// </summary>
		public  string Formula253(double j1_4_08_all,double j1_4_01_all)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_4_08_all-j1_4_01_all)<1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Positive values below 100000 fail and zero or negative values return "". Example: 80000
		/// gives "False", 100000 gives "True".
		/// </summary>
		public  string Formula255(double j1_4_02_all)
		{
			string returnValue = string.Empty;
			if (j1_4_02_all-0>1e-5) 
			{
				returnValue=((j1_4_02_all-100000>=-1e-05)).ToString();
			}
			return returnValue;
		}
		
		/// <summary>
		/// Same rule as Formula255 with a threshold of 10000.
		/// </summary>
		public  string Formula256(double j1_4_03_all)
		{
			string returnValue = string.Empty;
			if (j1_4_03_all-0>1e-5) 
			{
				returnValue=((j1_4_03_all-10000>=-1e-05)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula1b6fbb66ce8a7475db67321689e9c5353(double j1_4_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_01_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Uses the same four-code list as Formula179, with a cap of 1.5e9 on j1_4_01_01 that
		/// excludes 1.5e9 itself.
		/// </summary>
		public  string Formula257(string lsgxdm,double j1_4_01_01)
		{
			string returnValue = string.Empty;
			if (("0")!=compare(lsgxdm,new string[]{"11","12","21","22"})) 
			{
				returnValue=((j1_4_01_01-1.5e+09<-1e-05)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula14e4a871a4c584bebb2e029032ea1014f(double j1_4_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_01_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Uses the three-code list with a cap of 1e9 that excludes 1e9 itself.
		/// </summary>
		public  string Formula258(string lsgxdm,double j1_4_01_01)
		{
			string returnValue = string.Empty;
			if (("0")!=compare(lsgxdm,new string[]{"14","24","25"})) 
			{
				returnValue=((j1_4_01_01-1e+09<-1e-05)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula19a5545c8717943828868f1b347784657(double j1_4_07_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_07_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Returns the 30 percent limit that Formula259 applies, without rounding.
		/// </summary>
		public  string Formula23815c0f0af904228b1a8910ed2b567f8(double j1_4_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_01_01*0.3)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_4_07_01 may be at most 30 percent of j1_4_01_01, plus 1e-5. The product is computed
		/// again inside the comparison rather than taken from the method above.
		/// </summary>
		public  string Formula259(double j1_4_07_01,double j1_4_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_07_01-j1_4_01_01*0.3<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula175c25d5fcab9432eaf9c08ab964d044c(double j1_4_12_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_12_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2a6c903f9cd4e43d9b6e5df9726757b02(double j1_4_08_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_08_01*0.3)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Same 30 percent cap, applying j1_4_12_01 against j1_4_08_01.
		/// </summary>
		public  string Formula260(double j1_4_12_01,double j1_4_08_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_12_01-j1_4_08_01*0.3<=1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The 01 total must equal the sum of its six parts, 02 through 07, within 1e-5.
		/// </summary>
		public  string Formula261(double j1_4_01_all,double j1_4_02_all,double j1_4_03_all,double j1_4_04_all,double j1_4_05_all,double j1_4_06_all,double j1_4_07_all)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_4_01_all-(j1_4_02_all+j1_4_03_all+j1_4_04_all+j1_4_05_all+j1_4_06_all+j1_4_07_all))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula15c35acf7725f42dda12c2323a6ec4c7b(double j1_4_13_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_13_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2e010192814bd4c9798192a73e96e7b66(double j1_4_14_01,double j1_4_15_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_14_01+j1_4_15_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_4_13_01 must equal j1_4_14_01 plus j1_4_15_01 within 1e-5.
		/// </summary>
		public  string Formula262(double j1_4_13_01,double j1_4_14_01,double j1_4_15_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_4_13_01-(j1_4_14_01+j1_4_15_01))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula1ef6ca2358b4b42579adf58fbf107e8ff(double j1_2f2_09_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f2_09_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2988151781cab46b1bdfc9a40c97002ad(double j1_2f2_08_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f2_08_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Upper bound: the 09 value may not exceed the 08 value by more than 1e-5.
		/// </summary>
		public  string Formula1131(double j1_2f2_09_01,double j1_2f2_08_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f2_09_01-j1_2f2_08_01<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula134034ea009e8492ca481225373a8e6f7(double j1_2f2_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f2_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula29aa20be8bb89418b926e03f4e695d453(double j1_2f2_02_01,double j1_2f2_08_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f2_02_01+j1_2f2_08_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The 01 value must equal 02 plus 08; since Formula1131 keeps 09 within 08, the two rules
		/// constrain 08 from both sides.
		/// </summary>
		public  string Formula1371(double j1_2f2_01_01,double j1_2f2_02_01,double j1_2f2_08_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f2_01_01-(j1_2f2_02_01+j1_2f2_08_01))<1e-5)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Upper bound on _all fields: the 11 value may be at most the 10 value plus 1e-5.
		/// </summary>
		public  string Formula2041(double j1_3f2_11_all,double j1_3f2_10_all)
		{
			string returnValue = string.Empty;
			returnValue=((j1_3f2_11_all-j1_3f2_10_all<=1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula192cdf233530d4c41876b0729a8c7770d(double j1_2f1_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2ed7cbb086e9344fea1f3f94305ad4d7c(double j1_2f1_02_01,double j1_2f1_09_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_2f1_02_01+j1_2f1_09_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// j1_2f1_01_01 must equal j1_2f1_02_01 plus j1_2f1_09_01 within 1e-5; Formula173 ties the
		/// same total to a different pair.
		/// </summary>
		public  string Formula183(double j1_2f1_01_01,double j1_2f1_02_01,double j1_2f1_09_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j1_2f1_01_01-(j1_2f1_02_01+j1_2f1_09_01))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula15b7b1df5e12d4f8d85e4e852ab591a65(double j2_4_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j2_4_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2c3d168da731546128d83d7d96416cc8e(double j2_4_02_01,double j2_4_03_01,double j2_4_04_01,double j2_4_05_01,double j2_4_06_01,double j2_4_07_01)
		{
			string returnValue = string.Empty;
			returnValue=((j2_4_02_01+j2_4_03_01+j2_4_04_01+j2_4_05_01+j2_4_06_01+j2_4_07_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// In column _01, row 01 must equal the sum of rows 02 through 07 within 1e-5; Formula487
		/// repeats this for column _02.
		/// </summary>
		public  string Formula486(double j2_4_01_01,double j2_4_02_01,double j2_4_03_01,double j2_4_04_01,double j2_4_05_01,double j2_4_06_01,double j2_4_07_01)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j2_4_01_01-(j2_4_02_01+j2_4_03_01+j2_4_04_01+j2_4_05_01+j2_4_06_01+j2_4_07_01))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula120ce2813766f4f07921da06b927f6acb(double j2_4_01_02)
		{
			string returnValue = string.Empty;
			returnValue=((j2_4_01_02)).ToString();
			return returnValue;
		}
		
		public  string Formula266a022ccd705475eac2df27b5747748c(double j2_4_02_02,double j2_4_03_02,double j2_4_04_02,double j2_4_05_02,double j2_4_06_02,double j2_4_07_02)
		{
			string returnValue = string.Empty;
			returnValue=((j2_4_02_02+j2_4_03_02+j2_4_04_02+j2_4_05_02+j2_4_06_02+j2_4_07_02)).ToString();
			return returnValue;
		}
		
		public  string Formula487(double j2_4_01_02,double j2_4_02_02,double j2_4_03_02,double j2_4_04_02,double j2_4_05_02,double j2_4_06_02,double j2_4_07_02)
		{
			string returnValue = string.Empty;
			returnValue=((Math.Abs(j2_4_01_02-(j2_4_02_02+j2_4_03_02+j2_4_04_02+j2_4_05_02+j2_4_06_02+j2_4_07_02))<1e-5)).ToString();
			return returnValue;
		}
		
		public  string Formula14c0ef2519097408eb95e784f5796d3ed(double j2_2_12_01)
		{
			string returnValue = string.Empty;
			returnValue=((j2_2_12_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Tests lsgxdm with direct string equality against three codes instead of calling compare;
		/// null or any other code returns "". For a matching code, j2_2_12_01 must be zero within
		/// 1e-5.
		/// </summary>
		public  string Formula390(string lsgxdm,double j2_2_12_01)
		{
			string returnValue = string.Empty;
			if (lsgxdm=="25"||lsgxdm=="14"||lsgxdm=="24") 
			{
				returnValue=((Math.Abs(j2_2_12_01-0)<1e-5)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula1e37a4e50970d4d0b93086458a2bf0f48(double j1_1_37_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_1_37_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Returns the ratio that Formula108 checks, with no guard on the divisor.
		/// </summary>
		public  string Formula2f4450534a2db470eb8ecd0bbb6655000(double j1_4_01_01,double j1_1_37_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_4_01_01/j1_1_37_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The guard uses Math.Abs, so a negative divisor still gets a verdict, unlike the
		/// positive-only guards elsewhere. The ratio may not exceed 1.5 by more than 1e-5: 300 over
		/// 200 is 1.5 and passes, 400 over 200 gives "False".
		/// </summary>
		public  string Formula108(double j1_1_37_01,double j1_4_01_01)
		{
			string returnValue = string.Empty;
			if (Math.Abs(j1_1_37_01-0)>1e-5) 
			{
				returnValue=((j1_4_01_01/j1_1_37_01-1.5<=1e-5)).ToString();
			}
			return returnValue;
		}
		
		public  string Formula15241f4121a504a8a9233b4e85ad07275(double j2_3_85_01)
		{
			string returnValue = string.Empty;
			returnValue=((j2_3_85_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2af68026262a6471a9eadda457de352cf(double j2_4_15_01)
		{
			string returnValue = string.Empty;
			returnValue=((j2_4_15_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Lower bound: j2_3_85_01 must be at least j2_4_15_01 less 1e-5.
		/// </summary>
		public  string Formula477(double j2_3_85_01,double j2_4_15_01)
		{
			string returnValue = string.Empty;
			returnValue=((j2_3_85_01-j2_4_15_01>=-1e-05)).ToString();
			return returnValue;
		}
		
		public  string Formula189cf0537cdcb468684be2cc32fcce44e(double j5_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j5_01_01)).ToString();
			return returnValue;
		}
		
		public  string Formula2dc7772a9cb5e4c76a0cecf2d3ed3bb31(double j5_02_01)
		{
			string returnValue = string.Empty;
			returnValue=((j5_02_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// The divisor is the second parameter, the reverse of Formula542's order.
		/// </summary>
		public  string Formula37e7c4103ad1c4c2780e0b7521cac73ec(double j5_02_01,double j5_01_01)
		{
			string returnValue = string.Empty;
			returnValue=((j5_02_01/j5_01_01)).ToString();
			return returnValue;
		}
		
		/// <summary>
		/// Both inputs must be above 1e-5, or the result is "". The ratio j5_02_01 / j5_01_01 must
		/// lie strictly between 4000 and 100000: 1000000 over 50 is 20000 and gives "True", 200000
		/// over 50 is exactly 4000 and gives "False".
		/// </summary>
		public  string Formula542(double j5_01_01,double j5_02_01)
		{
			string returnValue = string.Empty;
			if (j5_01_01-0>1e-5&&j5_02_01-0>1e-5) 
			{
				returnValue=((j5_02_01/j5_01_01-4000>1e-5&&j5_02_01/j5_01_01-100000<-1e-5)).ToString();
			}
			return returnValue;
		}
		
		/// <summary>
		/// Returns j1_1_07_01 as text, with no check attached in this class.
		/// </summary>
		public  string Formula1171329076193438c8066e4c418460374(double j1_1_07_01)
		{
			string returnValue = string.Empty;
			returnValue=((j1_1_07_01)).ToString();
			return returnValue;
		}
		
	}
}
