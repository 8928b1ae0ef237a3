/*
 * Evaluates numeric checks and derived values over input fields and returns every result as text,
 * so callers always receive a string. The value methods return one field, or a sum, difference,
 * product or ratio of fields, through double.ToString, which formats according to the current
 * culture. The check methods return "True" or "False" from bool.ToString. The guarded checks
 * return an empty string when their guard is not met, so a caller has to tell three outcomes
 * apart. Most value methods echo an operand or sub-expression of a nearby check. No fields are
 * read or written here. Because the class derives from MarshalByRefObject, an instance can be
 * called by reference from another application domain.
 */
using System;
namespace IxvoLia.Run
{
	public partial class FormulaCSRun : MarshalByRefObject
	{
        /// <summary>
        /// Returns "True" when the first input is at least the sum of the other two, allowing a
        /// shortfall of up to 0.00001 to absorb floating-point rounding. For 10, 4 and 6 the
        /// difference is 0, giving "True"; for 10, 4 and 6.5 it is -0.5, giving "False".
        /// </summary>
        public string Formula4431(double j2_3f_47_all,double j2_3f_48_all,double j2_3f_49_all)
        {
			// The empty starting value is always overwritten on the next line, so this method
			// never returns it; only the guarded methods further down can return an empty string.
			string returnValue =string.Empty;
        	// If any input is NaN the difference is NaN, every comparison with it is false, and
        	// the result is "False".
        	returnValue = ((j2_3f_47_all - (j2_3f_48_all+j2_3f_49_all))>=-0.00001).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Same at-least test as Formula4431, over the inputs without the f in their names;
        /// Formula4441 repeats it for the f inputs, and the tests below come in the same non-f / f
        /// pairs.
        /// </summary>
        public string Formula444(double j2_3_55_all,double j2_3_56_all,double j2_3_57_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3_55_all - (j2_3_56_all+j2_3_57_all))>=-0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula4441(double j2_3f_55_all,double j2_3f_56_all,double j2_3f_57_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3f_55_all - (j2_3f_56_all+j2_3f_57_all))>=-0.00001).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Two-operand form of the test: "True" when the first value is not more than 0.00001 below
        /// the second, so equal values pass. For 5 and 5 the difference is 0, giving "True"; for 5
        /// and 6 it is -1, giving "False".
        /// </summary>
        public string Formula445(double j2_3_64_all,double j2_3_65_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3_64_all - j2_3_65_all)>=-0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula4451(double j2_3f_64_all,double j2_3f_65_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3f_64_all - j2_3f_65_all)>=-0.00001).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Subtracts a three-part sum. For 20 against 5, 7 and 8 the difference is 20 - 20 = 0,
        /// giving "True".
        /// </summary>
        public string Formula446(double j2_3_67_all,double j2_3_68_all,double j2_3_69_all,double j2_3_70_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3_67_all - (j2_3_68_all+j2_3_69_all+j2_3_70_all))>=-0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula4461(double j2_3f_67_all,double j2_3f_68_all,double j2_3f_69_all,double j2_3f_70_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3f_67_all - (j2_3f_68_all+j2_3f_69_all+j2_3f_70_all))>=-0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula447(double j2_3_79_all,double j2_3_80_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3_79_all - j2_3_80_all)>=-0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula4471(double j2_3f_79_all,double j2_3f_80_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((j2_3f_79_all - j2_3f_80_all)>=-0.00001).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Unlike the one-sided tests above, this demands equality in both directions: the absolute
        /// difference between the first value and the sum of the other eight must be under 0.00001.
        /// For 100 against parts summing to 99.9 the difference is 0.1, so the result is "False". A
        /// &gt;= test like the ones above would accept that case.
        /// </summary>
        public string Formula4763(double j2_3f_88_all,double j2_3f_89_all,double j2_3f_90_all,double j2_3f_91_all,double j2_3f_92_all,double j2_3f_93_all,double j2_3f_94_all,double j2_3f_95_all,double j2_3f_96_all)
        {
			string returnValue =string.Empty;
        	returnValue = ((Math.Abs(j2_3f_88_all - (j2_3f_89_all+j2_3f_90_all+j2_3f_91_all+j2_3f_92_all+j2_3f_93_all+j2_3f_94_all+j2_3f_95_all+j2_3f_96_all))<0.00001)).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Sum of the two fields, the same expression Formula290 uses as its guard.
        /// </summary>
        public string Formula1a0602548a52d4f36af0ba4a825204a41(double j2_1_32_01,double j2_1_42_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_1_32_01+j2_1_42_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Product of the same two fields, the value Formula290 tests once its guard holds.
        /// </summary>
        public string Formula2a2694ac80f3f4d3d8ff3c7e1a524d223(double j2_1_32_01,double j2_1_42_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_1_32_01*j2_1_42_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Applies only when the sum is above 0.00001, and then returns "True" when the product is
        /// also above 0.00001. For 3 and 0 the sum passes but the product is 0, giving "False"; for
        /// 0 and 0 the guard fails and the result is empty. The "-0" terms leave the values
        /// unchanged.
        /// </summary>
        public string Formula290(double j2_1_32_01,double j2_1_42_01)
        {
			string returnValue =string.Empty;
        	if((j2_1_32_01+j2_1_42_01-0)>0.00001)
        	{
        		returnValue = ((j2_1_32_01*j2_1_42_01-0)>0.00001).ToString();
        	}
        	// When the guard fails, the untouched empty string is returned; callers must not read
        	// it as "False".
        	return returnValue;
        }
        
        /// <summary>
        /// Echoes the guard field of Formula936; the decimal separator in the text depends on the
        /// current culture.
        /// </summary>
        public string Formula8a3b785fd6604703a2eb0277c173d5ab96321f2661f341d8a2f6d517ad6ef225(double j2_2_23_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_23_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Sum that Formula936 tests once its guard holds.
        /// </summary>
        public string Formula42ae8f4f099d41bdb6c5c8298de88b17575d9213535b486381a75496f4d5b356(double j2_2_10_01,double j2_2_26_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_2_10_01+j2_2_26_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Applies only when xxlbdm equals "8" exactly and j2_2_23_01 is above 0.00001. The == test
        /// is an ordinal string comparison, so "08", " 8" or null do not match and give an empty
        /// result. With "8" and 2, the result is "True" when j2_2_10_01 plus j2_2_26_01 is
        /// positive. Inputs 0 and 0 give "False".
        /// </summary>
        public string Formula936(string xxlbdm,double j2_2_23_01,double j2_2_10_01,double j2_2_26_01)
        {
			string returnValue =string.Empty;
        	if(xxlbdm=="8"&&(j2_2_23_01-0>0.00001))
        	{
        		returnValue = ((j2_2_10_01+j2_2_26_01-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula191d837882dc46d593bad3c4fc98fb5dab74aed135d241659ff8c55559edb7f0(double j2_2_24_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_24_01.ToString();
        	return returnValue;
        }
        
        public string Formulab03dd80858ce4f40b581f38a46efded751c5c2ec249b4d79aa6a81b4d03e59f4(double j2_2_11_01,double j2_2_27_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_2_11_01+j2_2_27_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Same rule as Formula936, applied to the _24, _11 and _27 fields instead of _23, _10 and
        /// _26.
        /// </summary>
        public string Formula937(string xxlbdm,double j2_2_24_01,double j2_2_11_01,double j2_2_27_01)
        {
			string returnValue =string.Empty;
        	if(xxlbdm=="8"&&(j2_2_24_01-0>0.00001))
        	{
        		returnValue = ((j2_2_11_01+j2_2_27_01-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        /// <summary>
        /// Echoes the guard operand of Formula956.
        /// </summary>
        public string Formula7e81a2385faf4344b98f6088eb4b50e8ad2b2dfa133b49e29fa669fc950bc523(double j2_3_02_04)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_02_04.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Echoes the field Formula956 tests for positivity.
        /// </summary>
        public string Formula860739c889b84554baf74606af39e07afa4650b609db475ab4782c8393fce462(double j2_3_87_04)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_87_04.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Runs only when compare on lsgxdm with the list "14", "24", "25" returns something other
        /// than "0" and j2_3_02_04 is away from zero. Math.Abs lets a negative j2_3_02_04 pass as
        /// well. It then returns "True" when j2_3_87_04 is above 0.00001. If compare passes, inputs
        /// -3 and 0 give "False". A new string array is built on every call.
        /// </summary>
        public string Formula956(string lsgxdm,double j2_3_02_04,double j2_3_87_04)
        {
			string returnValue =string.Empty;
        	// Because && short-circuits, the numeric test is evaluated only after compare returns
        	// a value other than "0".
        	if(compare(lsgxdm,new string[]{"14","24","25"})!="0"&&Math.Abs(j2_3_02_04-0)>0.00001)
        	{
        		returnValue = ((j2_3_87_04-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula27ec8f448224493ab49b1ef802d110eb80abf7b83a5544539124cc1628efa0c7(double j2_3_02_05)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_02_05.ToString();
        	return returnValue;
        }
        
        public string Formulac27e47b1b8cb479481d9f466a7ca6cee9d06208e21f4414ba0330db17cb244d5(double j2_3_87_05)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_87_05.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Identical rule to Formula956 for the inputs ending _05.
        /// </summary>
        public string Formula957(string lsgxdm,double j2_3_02_05,double j2_3_87_05)
        {
			string returnValue =string.Empty;
        	if(compare(lsgxdm,new string[]{"14","24","25"})!="0"&&Math.Abs(j2_3_02_05-0)>0.00001)
        	{
        		returnValue = ((j2_3_87_05-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula2053177612ae43ecbd612e2ef3a615961ed44e6698da4a4ab9de59278e68d48a(double j2_3_02_06)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_02_06.ToString();
        	return returnValue;
        }
        
        public string Formula64157c41d666426c84d39d957856db491831778eb9ff4749a04177a782dd7eed(double j2_3_87_06)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_87_06.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Identical rule to Formula956 for the inputs ending _06.
        /// </summary>
        public string Formula958(string lsgxdm,double j2_3_02_06,double j2_3_87_06)
        {
			string returnValue =string.Empty;
        	if(compare(lsgxdm,new string[]{"14","24","25"})!="0"&&Math.Abs(j2_3_02_06-0)>0.00001)
        	{
        		returnValue = ((j2_3_87_06-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formulaeafcd9f52c7c43d7ab0913eb9a4da537312ba051abb74c13bb83d966a007b32b(double j2_3f_02_02)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_02_02.ToString();
        	return returnValue;
        }
        
        public string Formula49c4d3ac75b14040b01d43cc90027ac626eae96f4884482cb61ebb342e5b9f09(double j2_3f_84_02)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_84_02.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Formula959 through Formula962 apply the same compare guard and positivity test to the
        /// j2_3f inputs ending _02 to _05, testing the _84 field where the non-f versions test _87.
        /// </summary>
        public string Formula959(string lsgxdm,double j2_3f_02_02,double j2_3f_84_02)
        {
			string returnValue =string.Empty;
        	if(compare(lsgxdm,new string[]{"14","24","25"})!="0"&&Math.Abs(j2_3f_02_02-0)>0.00001)
        	{
        		returnValue = ((j2_3f_84_02-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula1cff3ae3bff840eea6d0743114c2494af35fe175cc3742928bd03173d543c45e(double j2_3f_02_03)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_02_03.ToString();
        	return returnValue;
        }
        
        public string Formula9355182f12ea40b584c4f6290595e305786fd5c1c0a34cec86e55b3bc48d1e00(double j2_3f_84_03)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_84_03.ToString();
        	return returnValue;
        }
        
        public string Formula960(string lsgxdm,double j2_3f_02_03,double j2_3f_84_03)
        {
			string returnValue =string.Empty;
        	if(compare(lsgxdm,new string[]{"14","24","25"})!="0"&&Math.Abs(j2_3f_02_03-0)>0.00001)
        	{
        		returnValue = ((j2_3f_84_03-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula63fcc4a2e9974335a82501426470e45c7aa194267896427a9388f537efb1673e(double j2_3f_02_04)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_02_04.ToString();
        	return returnValue;
        }
        
        public string Formula4efa163c7c3f47669ed0638c80574d55db90c71c5e7946229465f649c0318414(double j2_3f_84_04)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_84_04.ToString();
        	return returnValue;
        }
        
        public string Formula961(string lsgxdm,double j2_3f_02_04,double j2_3f_84_04)
        {
			string returnValue =string.Empty;
        	if(compare(lsgxdm,new string[]{"14","24","25"})!="0"&&Math.Abs(j2_3f_02_04-0)>0.00001)
        	{
        		returnValue = ((j2_3f_84_04-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula44284eaa64e84ecb8f68210d31bf440b4389d0a85fcc45e88babce020c509d4a(double j2_3f_02_05)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_02_05.ToString();
        	return returnValue;
        }
        
        public string Formulacf774582d05a44baab5f48b365df389c911e1e750738483fb1b5565ad544f51c(double j2_3f_84_05)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_84_05.ToString();
        	return returnValue;
        }
        
        public string Formula962(string lsgxdm,double j2_3f_02_05,double j2_3f_84_05)
        {
			string returnValue =string.Empty;
        	if(compare(lsgxdm,new string[]{"14","24","25"})!="0"&&Math.Abs(j2_3f_02_05-0)>0.00001)
        	{
        		returnValue = ((j2_3f_84_05-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        /// <summary>
        /// Echoes the divisor used by the percentage below.
        /// </summary>
        public string Formula7dd6d9c59dab439b87ce6de8ff525a24739b0a821bae442d8fdc5556e13e81d2(double j2_1_32_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_1_32_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Percentage of j2_1_34_01 relative to j2_1_32_01: 30 and 120 give 25. There is no guard
        /// here, so a zero divisor gives Infinity or NaN text from double division rather than an
        /// exception.
        /// </summary>
        public string Formula12ec8be90035457385e36bf2dbcc2cf8b2ada2f1979640aba4b2d6519f69f018(double j2_1_34_01,double j2_1_32_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_1_34_01*100/j2_1_32_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Nested guards: j2_1_32_01 must be above 0.00001, which keeps the division defined, and
        /// xxlbdm must be exactly "91" or "92"; otherwise the result is empty.
        /// </summary>
        public string Formula10004(double j2_1_32_01,string xxlbdm,double j2_1_34_01)
        {
			string returnValue =string.Empty;
        	if(j2_1_32_01-0>0.00001)
        	{
        		if(xxlbdm=="91"||xxlbdm=="92")
        		{
        			// "True" when the percentage exceeds 50 by more than 0.00001. For 60 of 100
        			// the result is 60 - 50 = 10, giving "True"; for exactly 50 of 100 the
        			// difference is 0, giving "False".
        			returnValue = ((j2_1_34_01*100/j2_1_32_01-50)>0.00001).ToString();
        		}
        	}
        	return returnValue;
        }
        
        public string Formula369c962099c4449eace204bb35af485dbd8c497e05f642dc9328dab4394708d5(double j2_1_32_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_1_32_01.ToString();
        	return returnValue;
        }
        
        public string Formula669c924baba6465ab55798653e3f461ae8dc59d17de24bd0802587ebcfb0f141(double j2_1_33_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_1_33_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Same two guards as Formula10004, then returns "True" when j2_1_33_01 is zero within
        /// 0.00001 on either side: 0.000005 gives "True" and 1 gives "False".
        /// </summary>
        public string Formula10005(double j2_1_32_01,string xxlbdm,double j2_1_33_01)
        {
			string returnValue =string.Empty;
        	if(j2_1_32_01-0>0.00001)
        	{
        		if(xxlbdm=="91"||xxlbdm=="92")
        		{
        			returnValue = ((Math.Abs(j2_1_33_01-0)<0.00001)).ToString();
        		}
        	}
        	return returnValue;
        }
        
        public string Formula8cfde4e5c7de4279abaa0ae329737669dc3f1e12d8c14c4f97b097cbe70d93c1(double j2_2_09_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_09_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Guarded only by xxlbdm being "91"; a value of "92" yields an empty string. Otherwise the
        /// result is "True" when j2_2_09_01 is zero within tolerance.
        /// </summary>
        public string Formula10000(string xxlbdm,double j2_2_09_01)
        {
			string returnValue =string.Empty;
        	if(xxlbdm=="91")
        	{
        		returnValue = ((Math.Abs(j2_2_09_01-0)<0.00001)).ToString();
        	}
        	return returnValue;
        }
        
        /// <summary>
        /// Sum that Formula10008 requires to be nonzero.
        /// </summary>
        public string Formula156e0c3e759644bfb889f88ec135d79beea40469d10e4214a3e19245d024488d(double j2_1_02_01,double j2_1_04_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_1_02_01+j2_1_04_01).ToString();
        	return returnValue;
        }
        
        public string Formulaf901e6e5ea574c38ad4304db3bdd6703d06eba9f145c4b188fe3682ca1beca4d(double j2_3_40_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_40_01.ToString();
        	return returnValue;
        }
        
        public string Formuladc1fa86c1ad8436fb6b77023d6591147e5b6fec50431488d975d4332bda2cf5e(double j2_3_29_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_29_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// All three conditions must hold: compare of lsgxdm with "11", "12", "21", "22" returns
        /// something other than "0"; the sum of j2_1_02_01 and j2_1_04_01 is nonzero in either
        /// direction; and j2_3_40_01 is above 0.00001. Then the result is "True" when j2_3_29_01 is
        /// above 0.00001; if any condition fails it is empty.
        /// </summary>
        public string Formula10008(string lsgxdm,double j2_1_02_01,double j2_1_04_01,double j2_3_40_01,double j2_3_29_01)
        {
			string returnValue =string.Empty;
        	if(compare(lsgxdm,new string[]{"11","12","21","22"})!="0"&&Math.Abs(j2_1_02_01+j2_1_04_01-0)>0.00001&&(j2_3_40_01-0)>0.00001)
        	{
        		returnValue = ((j2_3_29_01-0)>0.00001).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula1810a3576b5a472eacdd02bf3e1193b1c2855c4722c847f7806b94c18b37a83e(double j2_1_02_01,double j2_1_04_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_1_02_01+j2_1_04_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Divides j2_3_53_01 by (j2_1_02_01*8 + j2_1_04_01*4)/12, a weighted average in which the
        /// first field counts eight twelfths and the second four. For 12 and 0 the divisor is 96/12
        /// = 8, and 240000 / 8 = 30000. No guard, so a zero divisor gives Infinity or NaN text.
        /// </summary>
        public string Formulaa5d0d2b191d74bc5a2dde59eebd18e90340d1afe73bd48f6abfd55d2e8c65967(double j2_3_53_01,double j2_1_02_01,double j2_1_04_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_3_53_01/((j2_1_02_01*8+j2_1_04_01*4)/12)).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Guarded by compare of xxlbdm with "91", "92" returning something other than "0" and by a
        /// positive sum of the two fields. With non-negative fields, a positive sum keeps the
        /// weighted divisor positive.
        /// </summary>
        public string Formula10069(string xxlbdm,double j2_1_02_01,double j2_1_04_01,double j2_3_53_01)
        {
			string returnValue =string.Empty;
        	if(compare(xxlbdm,new string[]{"91","92"})!="0"&&(j2_1_02_01+j2_1_04_01-0)>0.00001)
        	{
        		// "True" when the ratio is below 30000 by more than 0.00001. With 12, 0 and 240000
        		// the ratio is exactly 30000, giving "False"; with 200000 it is 25000, giving
        		// "True".
        		returnValue = ((j2_3_53_01/((j2_1_02_01*8+j2_1_04_01*4)/12)-30000)<-0.00001).ToString();
        	}
        	return returnValue;
        }
        
        /// <summary>
        /// Methods from here to Formula10071 echo its operands one by one, including the two
        /// differences it compares against.
        /// </summary>
        public string Formula2faea0d3cf3b46d4881e2b9d6750b8be2d15ac38fbf8465cb05e3098f9838b61(double j2_2_01_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_01_01.ToString();
        	return returnValue;
        }
        
        public string Formula40a411663a7c496db32af8557dc420af7e00f0e8e90a43899b2c69079e2a9847(double j2_3_01_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_01_01.ToString();
        	return returnValue;
        }
        
        public string Formula1face31f15694314ab5e8325700d6846b58850391ebc4633803bc17bddf5765c(double j2_2_02_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_02_01.ToString();
        	return returnValue;
        }
        
        public string Formula9347de01682c446d8bc99aba9f623f3817823bdabaa24c25b6760ee7a06ba56a(double j2_3_01_03)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_01_03.ToString();
        	return returnValue;
        }
        
        public string Formula571e43aeb36841efb65b212f0fbeba8d6663abbac81a4e819706dff3180f45ba(double j2_2_03_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_03_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Difference j2_3_01_05 - j2_3_81_05, which Formula10071 compares with j2_2_03_01.
        /// </summary>
        public string Formula7d65151020ea484b9e7952405db6a8517091de576cb94a8e9f9b4ec6d7fd6630(double j2_3_01_05,double j2_3_81_05)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_3_01_05-j2_3_81_05).ToString();
        	return returnValue;
        }
        
        public string Formula91b62a32e6cf414f8de613133fe89e15f1531f641b2f418e8dbe885be5bca3fe(double j2_2_04_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_04_01.ToString();
        	return returnValue;
        }
        
        public string Formulac28ff6db6262459aa5b4be5f806cfc9d9ce82fd4c1c647da85bb6f58753e27fa(double j2_3_81_05)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_81_05.ToString();
        	return returnValue;
        }
        
        public string Formulad57c48229ff7456dadd39c210860610ecfafb0726ccf40bd98b6f0c2ac693691(double j2_2_05_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_05_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Difference j2_3_01_04 - j2_3_01_05, which Formula10071 compares with j2_2_05_01.
        /// </summary>
        public string Formula108d9a93a8124ab6837e2734fc68e97e236c127e07d8444bab279252c14f64f7(double j2_3_01_04,double j2_3_01_05)
        {
			string returnValue =string.Empty;
        	returnValue = (j2_3_01_04-j2_3_01_05).ToString();
        	return returnValue;
        }
        
        public string Formulad2187c1e57ef4758808ed4b6bc3caa56050e57899e2f4a5aa4002c027acfb33f(double j2_2_07_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_07_01.ToString();
        	return returnValue;
        }
        
        public string Formula4209dae79ff748fda64800e42ad13ada61ec82aaa8cb47259f10f198e1a3d637(double j2_3_01_06)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_01_06.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Guard: j2_2_01_01 and j2_3_01_01 must agree within 0.00001, or the result is empty.
        /// </summary>
        public string Formula10071(double j2_2_01_01,double j2_3_01_01,double j2_2_02_01,double j2_3_01_03,double j2_2_03_01,double j2_3_01_05,double j2_3_81_05,double j2_2_04_01,double j2_2_05_01,double j2_3_01_04,double j2_2_07_01,double j2_3_01_06)
        {
			string returnValue =string.Empty;
        	if(Math.Abs(j2_2_01_01-j2_3_01_01)<0.00001)
        	{
        		// "True" only when all five pairings agree within 0.00001: j2_2_02_01 with
        		// j2_3_01_03, j2_2_03_01 with j2_3_01_05 - j2_3_81_05, j2_2_04_01 with j2_3_81_05,
        		// j2_2_05_01 with j2_3_01_04 - j2_3_01_05, and j2_2_07_01 with j2_3_01_06. For
        		// example, with j2_3_01_05 at 50 and j2_3_81_05 at 20, j2_2_03_01 must be 30 and
        		// j2_2_04_01 must be 20.
        		returnValue = (( Math.Abs(j2_2_02_01-j2_3_01_03)<0.00001&&Math.Abs(j2_2_03_01-(j2_3_01_05-j2_3_81_05))<0.00001&&Math.Abs(j2_2_04_01-j2_3_81_05)<0.00001&&Math.Abs(j2_2_05_01-(j2_3_01_04-j2_3_01_05))<0.00001&&Math.Abs(j2_2_07_01-j2_3_01_06)<0.00001)).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula85c1e37fbfb441af995671dd2e1299b5624d8a0ac8fb403aa36e8fbfc663dc4a(double j2_2_01_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_01_01.ToString();
        	return returnValue;
        }
        
        public string Formula4877dd65ed6f4059ba0f674411b054c89cd5daf9149746cda9f7d6f3c7621246(double j2_3_01_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_01_01.ToString();
        	return returnValue;
        }
        
        public string Formula02ddb1b8ed45434587fe105f6aea76c5154d158c08d047f69f1ea9214d5a343b(double j2_2f_01_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2f_01_01.ToString();
        	return returnValue;
        }
        
        public string Formula39398feaf3ae44f0b1af787f0a075e53371966a1a4354fefbd762017c15ee891(double j2_3f_01_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3f_01_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Same guard as Formula10071, then returns "True" when j2_2f_01_01 equals j2_3f_01_01
        /// within tolerance, extending the match to the f inputs.
        /// </summary>
        public string Formula10075(double j2_2_01_01,double j2_3_01_01,double j2_2f_01_01,double j2_3f_01_01)
        {
			string returnValue =string.Empty;
        	if(Math.Abs(j2_2_01_01-j2_3_01_01)<0.00001)
        	{
        		returnValue = ((Math.Abs(j2_2f_01_01-j2_3f_01_01)<0.00001)).ToString();
        	}
        	return returnValue;
        }
        
        public string Formula7ff763b542b94a7f9bdb8566ba74ed2f113747dee39a4207a4b193189439d4ae(double j3_06_01)
        {
			string returnValue =string.Empty;
        	returnValue = j3_06_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// "True" only when the value exceeds zero by more than 0.00001, so 0.000005 gives "False";
        /// Formula526 and Formula527 apply the same test to their fields.
        /// </summary>
        public string Formula507(double j3_06_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j3_06_01-0)>0.00001).ToString();
        	return returnValue;
        }
        
        public string Formulac4fce26758764a539eb63edb717a5f88f932769070ab4c4d828d45d76d3b938b(double j4_12_01)
        {
			string returnValue =string.Empty;
        	returnValue = j4_12_01.ToString();
        	return returnValue;
        }
        
        public string Formula526(double j4_12_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j4_12_01-0)>0.00001).ToString();
        	return returnValue;
        }
        
        public string Formulabb575c40e60447518f8326e9689d20e7fe05b59bf78b4f358c56b78e9fceb165(double j4_13_01)
        {
			string returnValue =string.Empty;
        	returnValue = j4_13_01.ToString();
        	return returnValue;
        }
        
        public string Formula527(double j4_13_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j4_13_01-0)>0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula075d50d662424413851e7a4cb462a5ecef7288deb83a44d6a03de4168af9f64a(double j5_01_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_01_01.ToString();
        	return returnValue;
        }
        
        public string Formulace559e10d422460f96e42cf524f8bcf36f431faa318c496c97883af28a32f416(double j5_02_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_02_01.ToString();
        	return returnValue;
        }
        
        public string Formulaeb22c3e99b1f4dfa8b778268703882ac28b4321a8d484726833886750f0bf3c0(double j5_03_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_03_01.ToString();
        	return returnValue;
        }
        
        public string Formula257826cb898d4308a95fd64b49e54030fc4f961c1b5d4d1cb59462eddb1af9fa(double j5_04_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_04_01.ToString();
        	return returnValue;
        }
        
        public string Formula1c71bee226974b9f88e8ecb8a08feb4d96082a84367c41d7a527ada1602f68e5(double j5_05_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_05_01.ToString();
        	return returnValue;
        }
        
        public string Formula35116061662a4355b05fd99e3c9725de1d69791528ab441387c2fe98cb5ff004(double j5_06_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_06_01.ToString();
        	return returnValue;
        }
        
        public string Formula2f651f29dc864f0bb793021faea91cd2559b41533e97419dbfefbcf4bddaeda4(double j5_07_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_07_01.ToString();
        	return returnValue;
        }
        
        public string Formula2658610b9d7c4f8c9b40c5f4b5c37bd0d165fc65d01b4936920e2364c1516366(double j5_08_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_08_01.ToString();
        	return returnValue;
        }
        
        public string Formula7d909eae15124ecda3e63f2d1aceef5abbd0bd3f8f9b4246ae1a3acf20136999(double j5_09_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_09_01.ToString();
        	return returnValue;
        }
        
        public string Formulac86d9755a26e46f0b0fde33f0cf0e8456c8f6424cf6540b5913c90c6c5516748(double j5_10_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_10_01.ToString();
        	return returnValue;
        }
        
        public string Formula554488f447b342de88fe001401c7bd9edf1795e9112c4e938722b32beb05088b(double j5_11_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_11_01.ToString();
        	return returnValue;
        }
        
        public string Formula5dfeddae5f62460b8688313889df36dd53c28748755a41e0b44da39ca3efac5c(double j5_12_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_12_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// "True" only when every one of the twelve inputs differs from zero by more than 0.00001,
        /// in either sign. A single 0 gives "False", and &amp;&amp; stops evaluating at the first
        /// such input.
        /// </summary>
        public string Formula528(double j5_01_01,double j5_02_01,double j5_03_01,double j5_04_01,double j5_05_01,double j5_06_01,double j5_07_01,double j5_08_01,double j5_09_01,double j5_10_01,double j5_11_01,double j5_12_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((Math.Abs(j5_01_01-0)>0.00001&&Math.Abs(j5_02_01-0)>0.00001&&Math.Abs(j5_03_01-0)>0.00001&&Math.Abs(j5_04_01-0)>0.00001&&Math.Abs(j5_05_01-0)>0.00001&&Math.Abs(j5_06_01-0)>0.00001&&Math.Abs(j5_07_01-0)>0.00001&&Math.Abs(j5_08_01-0)>0.00001&&Math.Abs(j5_09_01-0)>0.00001&&Math.Abs(j5_10_01-0)>0.00001&&Math.Abs(j5_11_01-0)>0.00001&&Math.Abs(j5_12_01-0)>0.00001)).ToString();
        	return returnValue;
        }
        
        public string Formuladb05fa598d1848cebb215b6c831391453b1ed7cd0b9a418aba71fb5542734993(double j5_03_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_03_01.ToString();
        	return returnValue;
        }
        
        public string Formulaf0b6977bf38743bfb276f7e6bffc07fda2e3804ed0ee4a7d8cd9a4c12e23607c(double j5_04_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_04_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Strict comparison: "True" only when j5_03_01 exceeds j5_04_01 by more than 0.00001.
        /// Equal values give "False", unlike the &gt;= tests at the top, which accept equality.
        /// </summary>
        public string Formula529(double j5_03_01,double j5_04_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j5_03_01-j5_04_01)>0.00001).ToString();
        	return returnValue;
        }
        
        public string Formulafb453da7bb4f4a1b8614749268505695428a50f163ba4dc9974e71f955f1d86e(double j5_05_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_05_01.ToString();
        	return returnValue;
        }
        
        public string Formula57bf5844d909424aa753bd321b8413ae636479e2764f4668b5cbcad135beb801(double j5_06_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_06_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Same strict greater-than test for j5_05_01 against j5_06_01.
        /// </summary>
        public string Formula530(double j5_05_01,double j5_06_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j5_05_01-j5_06_01)>0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula247927a43e01418a8604b77c8bb8f4f33420ad5fecb44846930ac15db95b8a28(double j5_07_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_07_01.ToString();
        	return returnValue;
        }
        
        public string Formula3e0a70a3e831419bb912a520ba3728fe4a67d182b93f42cab0d205661016c3b0(double j5_08_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_08_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Same strict test for j5_07_01 against j5_08_01.
        /// </summary>
        public string Formula531(double j5_07_01,double j5_08_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j5_07_01-j5_08_01)>0.00001).ToString();
        	return returnValue;
        }
        
        public string Formula795482ed96444139b1c1907c85e68a42a2715d3866124eb3bbadeca29e44bd36(double j5_07_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_07_01.ToString();
        	return returnValue;
        }
        
        public string Formula3d7262a7b15841d7ba3052614d85b44ee0e67fd73eee4a79a2e76901e0e3ec33(double j5_09_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_09_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// j5_07_01 is tested again, against j5_09_01, so it has two echo methods here, one for
        /// each test.
        /// </summary>
        public string Formula535(double j5_07_01,double j5_09_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j5_07_01-j5_09_01)>0.00001).ToString();
        	return returnValue;
        }
        
        public string Formulad1f567954f6d4d82ac49ecd2712b0bd3a11e4bd4032d47f387810907f5103958(double j5_08_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_08_01.ToString();
        	return returnValue;
        }
        
        public string Formula162d14523f094a0e94e8c94412046db6072c48ca36e54037aeea50e073c1bdbf(double j5_11_01)
        {
			string returnValue =string.Empty;
        	returnValue = j5_11_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Same strict test for j5_08_01 against j5_11_01.
        /// </summary>
        public string Formula536(double j5_08_01,double j5_11_01)
        {
			string returnValue =string.Empty;
        	returnValue = ((j5_08_01-j5_11_01)>0.00001).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Product of the two fields, which Formula41 requires to be nonzero.
        /// </summary>
        public string Formulaa189222ddb284dd984f8ce5ad4baead443735fc30c864dc7a1c84172dafbdaa3(double j1_1_15_01,double j1_1_22_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j1_1_15_01*j1_1_22_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Relative spread: the max result minus the min result over the two inputs, divided by the
        /// min result, with fresh two-element arrays for each call. If max yields 130 and min
        /// yields 100, the spread is 30 / 100 = 0.3. This method has no guard, so a min result of 0
        /// gives Infinity or NaN text.
        /// </summary>
        public string Formulae3ab9cefc1e24bc79f4471cd617cfcde15396d5b38e84a0f9037204751c3e0a3(double j1_1_15_01,double j1_1_22_01)
        {
			string returnValue =string.Empty;
        	returnValue = (((max(new double[]{j1_1_15_01,j1_1_22_01})-min(new double[]{j1_1_15_01,j1_1_22_01}))/min(new double[]{j1_1_15_01,j1_1_22_01}))).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Guard: the product must differ from zero by more than 0.00001, so an input of 0 on
        /// either side gives an empty result.
        /// </summary>
        public string Formula41(double j1_1_15_01,double j1_1_22_01)
        {
			string returnValue =string.Empty;
        	if(Math.Abs(j1_1_15_01*j1_1_22_01-0)>0.00001)
        	{
        		// "True" when the spread is at most 0.3 plus tolerance. With max and min results
        		// of 130 and 100, 0.3 - 0.3 = 0 gives "True"; with 140 and 100 the spread is 0.4,
        		// giving "False".
        		returnValue = ((((max(new double[]{j1_1_15_01,j1_1_22_01})-min(new double[]{j1_1_15_01,j1_1_22_01}))/min(new double[]{j1_1_15_01,j1_1_22_01})-0.3)<=0.00001)).ToString();
        	}
        	return returnValue;
        }
        
        /// <summary>
        /// Ten-field total that Formula52 tests for zero.
        /// </summary>
        public string Formula1600018a9d49645c3860fe03ecb38b1da(double j1_1_15_01,double j1_1_16_01,double j1_1_17_01,double j1_1_18_01,double j1_1_20_01,double j1_1_22_01,double j1_1_23_01,double j1_1_24_01,double j1_1_25_01,double j1_1_27_01)
        {
			string returnValue =string.Empty;
        	returnValue = (j1_1_15_01+j1_1_16_01+j1_1_17_01+j1_1_18_01+j1_1_20_01+j1_1_22_01+j1_1_23_01+j1_1_24_01+j1_1_25_01+j1_1_27_01).ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Applies when xxlbdm is exactly "12" and subs(dqdm, 5, 2) returns something other than
        /// "00"; otherwise the result is empty.
        /// </summary>
        public string Formula52(string xxlbdm,string dqdm,double j1_1_15_01,double j1_1_16_01,double j1_1_17_01,double j1_1_18_01,double j1_1_20_01,double j1_1_22_01,double j1_1_23_01,double j1_1_24_01,double j1_1_25_01,double j1_1_27_01)
        {
			string returnValue =string.Empty;
        	if(xxlbdm=="12"&&subs(dqdm,5,2)!="00")
        	{
        		// Only the total is tested, so nonzero values that cancel, such as 5 and -5, still
        		// give "True".
        		returnValue = ((Math.Abs(j1_1_15_01+j1_1_16_01+j1_1_17_01+j1_1_18_01+j1_1_20_01+j1_1_22_01+j1_1_23_01+j1_1_24_01+j1_1_25_01+j1_1_27_01-0)<0.00001)).ToString();
        	}
        	return returnValue;
        }
        
        /// <summary>
        /// Echoes j2_2_07_01, one of the operands compared in Formula10071.
        /// </summary>
        public string Formula112a8a1812e1c4fe9b94b7689644f8774(double j2_2_07_01)
        {
			string returnValue =string.Empty;
        	returnValue = j2_2_07_01.ToString();
        	return returnValue;
        }
        
        /// <summary>
        /// Formula2df… and Formula341… take the same single input and return the same text.
        /// </summary>
        public string Formula2df897de3e34d4b9182d8c252c9ab63e8(double j2_3_01_02)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_01_02.ToString();
        	return returnValue;
        }
        
        public string Formula341e9d4f085344eeb99d67b89a418674f(double j2_3_01_02)
        {
			string returnValue =string.Empty;
        	returnValue = j2_3_01_02.ToString();
        	return returnValue;
        }
    
	}
}
