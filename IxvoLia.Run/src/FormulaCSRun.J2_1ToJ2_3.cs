/*
 * Each public method is independent and keeps no state: it returns a string built from its
 * arguments alone. There are two kinds of method. One kind formats a single value, or a sum,
 * difference, product, ratio or weighted average, with double.ToString. The other kind evaluates a
 * guarded check and returns "True" or "False" from bool.ToString, or string.Empty when its guard
 * is not met, so a caller sees three distinct outcomes. Every comparison goes through the fixed
 * absolute tolerance 0.00001 instead of exact equality or strict zero tests. Many checks recompute
 * exactly the expressions that the formatting methods next to them expose, so shown operands and
 * pass/fail come from the same arithmetic.
 */
using System;

namespace IxvoLia.Run
{       
    public partial class FormulaCSRun : System.MarshalByRefObject
    {
        
        /// <summary>
        /// Formats the raw value with double.ToString, which follows the current thread culture, so
        /// the decimal separator in the returned text depends on where the code runs, not only on
        /// the number.
        /// </summary>
        public string Formula14843c01df395410e8551131909de62d5(double j2_1_20_01)
                  {
                      // Every method starts from string.Empty; in pure formatters it is always
                      // overwritten, but in the guarded checks it is exactly what the caller
                      // receives when a guard fails.
                      string result = string.Empty;
                      result = ((j2_1_20_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula217e2740d727b4f02a298568985d8e2c6(double j2_1_05_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_05_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// Unguarded ratio of j2_1_20_01 to the sum of the other two inputs. With double division a
        /// zero denominator yields Infinity or NaN text instead of an exception. Example: 300 / (10
        /// + 20) returns "10".
        /// </summary>
        public string Formula327f4e1a5e2704ca9a43def081a9e1216(double j2_1_20_01, double j2_1_05_01, double j2_1_06_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_20_01 / (j2_1_05_01 + j2_1_06_01))).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Check that runs only when xxlbdm matches none of its six codes, cxfldm matches neither
        /// of its two codes, and both j2_1_20_01 and j2_1_05_01 exceed 0.00001; any other input
        /// returns string.Empty.
        /// </summary>
        public string Formula305(string xxlbdm, double j2_1_20_01, double j2_1_05_01, string cxfldm, double j2_1_06_01)
                  {
                      string result = string.Empty;
                      // Each "x-0>0.00001" test treats anything at or below 0.00001 as zero, so a
                      // tiny positive value such as 0.000005 skips the check exactly as 0 does.
                      // String codes are compared with ordinal equality, so " 8" or "08" does not
                      // match "8".
                      if(xxlbdm!="8" && xxlbdm!="24" && xxlbdm!="421" && xxlbdm!="422" && xxlbdm!="62" && xxlbdm!="71" &&  j2_1_20_01-0>0.00001 &&  j2_1_05_01-0>0.00001 &&  cxfldm!="210" &&  cxfldm!="220")
                      {
                         // Passes when the ratio from the method above lies in [5, 40], widened by
                         // the tolerance at both ends. Example: 300/(10+20) = 10 gives "True";
                         // 300/(2+3) = 60 gives "False". A NaN ratio fails both comparisons and
                         // gives "False".
                         result = (((j2_1_20_01 / ( j2_1_05_01 +  j2_1_06_01) - 5>=-0.00001 && j2_1_20_01 / ( j2_1_05_01 +  j2_1_06_01) - 40<=0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula179eb8e3e4dbd459aa79b2bd35e7f9529(double j2_1_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula2e61e5fc555e2447bae08144c3190f9a5(double j2_1_41_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_41_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// Guarded check: only when j2_1_01_01 exceeds 0.00001 does it report whether j2_1_41_01 is
        /// also positive. Example: inputs 5 and 0 give "False"; input 0 for j2_1_01_01 gives
        /// string.Empty whatever j2_1_41_01 is.
        /// </summary>
        public string Formula311(double j2_1_01_01, double j2_1_41_01)
                  {
                      string result = string.Empty;
                      if(j2_1_01_01-0>0.00001)
                      {
                         result = ((j2_1_41_01-0>0.00001).ToString());
                  
                      }
                      return result;
                  }
        
        /// <summary>
        /// Returns the same text as the other single-value formatters of j2_1_20_01 for the same
        /// input; the methods differ only in name.
        /// </summary>
        public string Formula952bca27837f4111aeea92eb739ae4e80ef685077b8a4f51a22f08f56b8f7710(double j2_1_20_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_20_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// Ratio with no guard, so a zero j2_1_20_01 produces Infinity or NaN text; Formula898
        /// performs the same division only after checking the denominator.
        /// </summary>
        public string Formulaa8ff681e122046dcb1c7166213746294032cda47bb754653b136938f86b2c3df(double j2_1_40_01, double j2_1_20_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_40_01 / j2_1_20_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Runs only for xxlbdm exactly "8" with a positive j2_1_20_01, then passes when the ratio
        /// is below 100 by more than the tolerance. Example: 4950/50 = 99 gives "True"; 5000/50 =
        /// 100 gives "False" because 0 is not below -0.00001.
        /// </summary>
        public string Formula898(string xxlbdm, double j2_1_20_01, double j2_1_40_01)
                  {
                      string result = string.Empty;
                      if(xxlbdm=="8" && j2_1_20_01-0>0.00001)
                      {
                         result = (((j2_1_40_01 / j2_1_20_01 - 100<-0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula35d255e0b6fd4866a54fbead9716e9d6b8d1d688aa6749d7b7e05be23d848c37(double j2_1_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_01_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// Ratio with j2_1_01_01 as denominator and no guard; Formula899 uses this same quotient
        /// behind a positivity check.
        /// </summary>
        public string Formulaa4fa8ac051df416a97dfb23017db02a5eb02cf6fc94b495ba7123903c7fb23f8(double j2_1_40_01, double j2_1_01_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_40_01 / j2_1_01_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Same shape as Formula898 but divides by j2_1_01_01 and uses the limit 100000. Example:
        /// 9000000/100 = 90000 gives "True".
        /// </summary>
        public string Formula899(string xxlbdm, double j2_1_01_01, double j2_1_40_01)
                  {
                      string result = string.Empty;
                      if(xxlbdm=="8" && j2_1_01_01-0>0.00001)
                      {
                         result = (((j2_1_40_01 / j2_1_01_01 - 100000<-0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formulaa38062e6831d45f5812cd37886d6145dca7baaded75146b99bbaa552aa4bf51d(double j2_1_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula8e68059d42b94b0b8b2513d74bda9263f7ec9663dce641c094411c3440dec8b9(double j2_1_40_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_40_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// Covers the case Formula899 skips: when j2_1_01_01 is zero within tolerance, the raw
        /// j2_1_40_01 must itself be below 100000. A j2_1_01_01 of exactly 0.00001, or one below
        /// -0.00001, meets neither this guard nor Formula899's, so both return string.Empty.
        /// </summary>
        public string Formula900(string xxlbdm, double j2_1_01_01, double j2_1_40_01)
                  {
                      string result = string.Empty;
                      if(xxlbdm=="8" && System.Math.Abs(j2_1_01_01-0) < 0.00001)
                      {
                         result = (((j2_1_40_01 - 100000<-0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula1773aaeee44e14a10bd4c3cf3cb66e0c8(double j2_1_41_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_41_01.ToString()));
                  
                      return result;
                  }
        
        //各项水量分项计算求和
        public string Formula25f208afdaf6b457a9b7c566ce550e057(double j2_1_42_01, double j2_1_43_01, double j2_1_44_01, double j2_1_45_01, double j2_1_46_01, double j2_1_47_01)
                  {
                      string result = string.Empty;
                      // Plain sum with no tolerance or rounding; Formula334 compares j2_1_41_01
                      // against this same six-term total.
                      result = (((j2_1_42_01 + j2_1_43_01 + j2_1_44_01 + j2_1_45_01 + j2_1_46_01 + j2_1_47_01)).ToString());
                  
                      return result;
                  }
        
        //记录1_41_01，合计项，用水量应等于分项之和
        public string Formula334(double j2_1_41_01, double j2_1_42_01, double j2_1_43_01, double j2_1_44_01, double j2_1_45_01, double j2_1_46_01, double j2_1_47_01)
                  {
                      string result = string.Empty;
                      // The difference is absolute, so the same 0.00001 applies whatever the size
                      // of the total. Example: 10 against 3+3+4+0+0+0 gives "True"; 10 against
                      // 10.001 gives "False".
                      result = (((System.Math.Abs(j2_1_41_01 - (j2_1_42_01 + j2_1_43_01 + j2_1_44_01 + j2_1_45_01 + j2_1_46_01 + j2_1_47_01)) < 0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula1221b0cad110e4435b4202f1eb9e0effa(double j2_2_30_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_30_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula2831f021f0c3e4610bdddbe5c686f8941(double j2_1_12_01, double j2_1_24_01)
                  {
                      string result = string.Empty;
                      // Sum that Formula336 tests for positivity once j2_2_30_01 is positive.
                      result = (((j2_1_12_01 + j2_1_24_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Runs only when j2_2_30_01 exceeds the tolerance, then requires the sum of j2_1_12_01 and
        /// j2_1_24_01 to be positive as well.
        /// </summary>
        public string Formula336(double j2_2_30_01, double j2_1_12_01, double j2_1_24_01)
                  {
                      string result = string.Empty;
                      if(j2_2_30_01-0>0.00001)
                      {
                         // Addition and subtraction share precedence and bind tighter than ">", so
                         // the sum is formed first and only then compared against 0.00001.
                         result = (((j2_1_12_01 + j2_1_24_01-0>0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula1bb3d4ef6d9e14d1bab7b807d534055e1(double j2_1_09_01, double j2_1_21_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_09_01 + j2_1_21_01).ToString()));
                  
                      return result;
                  }
        
        public string Formula2995424bd6ba4476b8a0e54918fc74057(double j2_2_23_01, double j2_1_09_01, double j2_1_21_01)
                  {
                      string result = string.Empty;
                      // The denominator is a weighted average: j2_1_09_01 counts 8/12 and
                      // j2_1_21_01 counts 4/12. Example: 30 and 60 give (240 + 240)/12 = 40, and a
                      // j2_2_23_01 of 80000 yields 2000.
                      result = ((( j2_2_23_01 / (( j2_1_09_01 * 8 +  j2_1_21_01 * 4)/12))).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Two nested guards: the plain sum must be positive, then lsgxdm must be one of four
        /// codes. If lsgxdm has another code, the result stays string.Empty even though the numeric
        /// guard passed.
        /// </summary>
        public string Formula340(double j2_1_09_01, double j2_1_21_01, string lsgxdm, double j2_2_23_01)
                  {
                      string result = string.Empty;
                      if (j2_1_09_01 + j2_1_21_01-0>0.00001)
                      {
                     		 if (lsgxdm=="11" || lsgxdm=="12" || lsgxdm=="21" || lsgxdm=="22")
                     		 {
                     		 	// Passes when the weighted-average ratio is below 3000. With the
                     		 	// numbers above, 2000 gives "True"; a ratio of exactly 3000 gives
                     		 	// "False".
                     		 	result = (((j2_2_23_01 / ((j2_1_09_01 * 8 + j2_1_21_01 * 4)/12) - 3000<-0.00001)).ToString());
                     		 }
                      }
                      return result;
                  }
        
        public string Formula115572477536c46578b433321ab50f31d(double j2_1_08_01, double j2_1_20_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_08_01 + j2_1_20_01).ToString()));
                  
                      return result;
                  }
        
        public string Formula2b99bc6de8b1f4650b0e3cddea9a5bb34(double j2_2_23_01, double j2_1_08_01, double j2_1_20_01)
                  {
                      string result = string.Empty;
                      // Same weighted average as Formula2995…, but built from j2_1_08_01 and
                      // j2_1_20_01 instead of j2_1_09_01 and j2_1_21_01.
                      result = (((j2_2_23_01 / ((j2_1_08_01 * 8 + j2_1_20_01 * 4) / 12))).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Three guards in order: xxlbdm must be "411", lsgxdm one of four codes, and the sum of
        /// j2_1_08_01 and j2_1_20_01 positive. All three must hold before the ratio is tested
        /// against 3000.
        /// </summary>
        public string Formula341(string xxlbdm, string lsgxdm, double j2_1_08_01, double j2_1_20_01, double j2_2_23_01)
                  {
                      string result = string.Empty;
                      if(xxlbdm=="411")
                      {
                     	  if (lsgxdm=="11" || lsgxdm=="12" || lsgxdm=="21" || lsgxdm=="22")
                     	  {
                     	  	if (j2_1_08_01 + j2_1_20_01-0>0.00001)
                     	  	{
                     	  	result = (((j2_2_23_01 / ((j2_1_08_01 * 8 + j2_1_20_01 * 4) / 12) - 3000<-0.00001)).ToString());
                      }
                      }
                      }
                      return result;
                  }
        
        public string Formula1c9fc63d051894bbd9153799c0e0c72c6(double j2_1_08_01, double j2_1_20_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_08_01 + j2_1_20_01).ToString()));
                  
                      return result;
                  }
        
        public string Formula2d751b6e9412644ab82db8fed82079aeb(double j2_2_23_01, double j2_1_08_01, double j2_1_20_01)
                  {
                      string result = string.Empty;
                      result = (((j2_2_23_01 / ((j2_1_08_01 * 8 + j2_1_20_01 * 4) / 12))).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Same ratio as Formula341, with a looser limit of 5000. It applies to a different lsgxdm
        /// set (14, 24, 25) and to seven xxlbdm codes, and the numeric guard comes first here.
        /// </summary>
        public string Formula343(double j2_1_08_01, double j2_1_20_01, string lsgxdm, string xxlbdm, double j2_2_23_01)
                  {
                      string result = string.Empty;
                      if (j2_1_08_01 + j2_1_20_01-0>0.00001)
                      {
                     		 if (lsgxdm=="14" || lsgxdm=="24" || lsgxdm=="25")
                     		 {
                     		 	if (xxlbdm=="411" || xxlbdm=="413" || xxlbdm=="416" || xxlbdm=="412" || xxlbdm=="414" || xxlbdm=="415" || xxlbdm=="61")
                     		 	{
                     		 	// Example: j2_1_08_01 = 9, j2_1_20_01 = 3 gives (72 + 12)/12 = 7,
                     		 	// so a j2_2_23_01 of 28000 yields 4000 and "True".
                     		 	result = (((j2_2_23_01 / ((j2_1_08_01 * 8 + j2_1_20_01 * 4) / 12) - 5000<-0.00001)).ToString());
                     		 }
                      }
                      }
                      return result;
                  }
        
        public string Formula1bd2350e05a12405bb44435bb270cf137(double j2_1_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula2972123976b73411ca9816c7e652e8724(double j2_1_02_01, double j2_1_04_01, double j2_1_08_01, double j2_1_20_01)
                  {
                      string result = string.Empty;
                      // Four-term sum that Formula355 requires to be positive before testing the
                      // product.
                      result = (((j2_1_02_01 + j2_1_04_01 + j2_1_08_01 + j2_1_20_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula3794a2518066c433f97fee2edae318c75(double j2_2_01_01, double j2_3_01_01)
                  {
                      string result = string.Empty;
                      // Product with no guard; the pair of factors is what Formula355 tests for a
                      // positive result.
                      result = (((j2_2_01_01 * j2_3_01_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Both guards must pass, and then the product must exceed 0.00001. Two negative factors
        /// also give a positive product and therefore "True".
        /// </summary>
        public string Formula355(double j2_1_01_01, double j2_1_02_01, double j2_1_04_01, double j2_1_08_01, double j2_1_20_01, double j2_2_01_01, double j2_3_01_01)
                  {
                      string result = string.Empty;
                      if (j2_1_01_01-0>0.00001 && j2_1_02_01 + j2_1_04_01 + j2_1_08_01 + j2_1_20_01-0>0.00001)
                      {
                    	  result = (((j2_2_01_01 * j2_3_01_01-0>0.00001)).ToString());
                      }
                      return result;
                  }
        
        public string Formula14c557f8664fb40d187f46b5e27d8f2ec(double j2_1_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula28cd9907fd47a4dc9ace389156a08f133(double j2_3_32_05)
                  {
                      string result = string.Empty;
                      result = ((j2_3_32_05.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// After the positivity guard, compare is called with lsgxdm and four codes. The branch
        /// runs whenever compare returns any string other than "0", and then it reports whether
        /// j2_3_32_05 is positive.
        /// </summary>
        public string Formula230(double j2_1_01_01, string lsgxdm, double j2_3_32_05)
                  {
                      string result = string.Empty;
                      if (j2_1_01_01-0>0.00001)
                      {
                     	 if (compare(lsgxdm, "11", "12", "21", "22")!="0")
                     	 {
                     	 	result = (((j2_3_32_05-0>0.00001)).ToString());
                     	 }
                      }
                      return result;
                  }
        
        public string Formula17c91abd5be01434f9a5d99430d1bda35(double j2_1_02_01, double j2_1_04_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_02_01 + j2_1_04_01).ToString()));
                  
                      return result;
                  }
        
        public string Formula2feffe16976fd406eb64014ec71d912bd(double j2_3_03_01, double j2_3_07_01, double j2_3_11_01, double j2_1_02_01, double j2_1_04_01)
                  {
                      string result = string.Empty;
                      // The numerator is j2_3_03_01 minus two deductions, and the denominator
                      // weights j2_1_02_01 at 2/3 and j2_1_04_01 at 1/3. Example: (1200000 -
                      // 100000 - 100000) / ((10*8 + 10*4)/12) = 1000000/10 = 100000.
                      result = ((((j2_3_03_01 - j2_3_07_01 - j2_3_11_01) / ((j2_1_02_01 * 8 + j2_1_04_01 * 4) / 12))).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Requires a positive sum of j2_1_02_01 and j2_1_04_01, then a compare result other than
        /// "0" for the four lsgxdm codes.
        /// </summary>
        public string Formula364(double j2_1_02_01, double j2_1_04_01, string lsgxdm, double j2_3_03_01, double j2_3_07_01, double j2_3_11_01)
                  {
                      string result = string.Empty;
                      if (j2_1_02_01 + j2_1_04_01-0>0.00001)
                      {
                     	if (compare(lsgxdm, "11", "12", "21", "22")!="0")
                     	{
                     		// Open interval: the ratio must lie strictly between 20000 and 250000
                     		// beyond the tolerance, unlike Formula305 whose ends are inclusive.
                     		// Example: 100000 gives "True"; exactly 20000 gives "False".
                     		result = ((((j2_3_03_01 - j2_3_07_01 - j2_3_11_01) / ((j2_1_02_01 * 8 + j2_1_04_01 * 4) / 12) - 20000>0.00001 && (j2_3_03_01 - j2_3_07_01 - j2_3_11_01) / ((j2_1_02_01 * 8 + j2_1_04_01 * 4) / 12) - 250000<-0.00001)).ToString());
                     	}
                      }
                      return result;
                  }
        
        public string Formula1b8b04076c1f24d62b0c2d3c29a7841d6(double j2_1_02_01, double j2_1_04_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_02_01 + j2_1_04_01).ToString()));
                  
                      return result;
                  }
        
        public string Formula2c69dffc617224ae1a5dfda4ff9e68bc4(double j2_3_03_01, double j2_3_07_01, double j2_3_11_01, double j2_1_02_01, double j2_1_04_01)
                  {
                      string result = string.Empty;
                      result = ((((j2_3_03_01 - j2_3_07_01 - j2_3_11_01) / ((j2_1_02_01 * 8 + j2_1_04_01 * 4) / 12))).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Same ratio as Formula364 with the lower bound lowered to 5000, applied when compare
        /// accepts lsgxdm against the three codes 14, 24 and 25.
        /// </summary>
        public string Formula365(double j2_1_02_01, double j2_1_04_01, string lsgxdm, double j2_3_03_01, double j2_3_07_01, double j2_3_11_01)
                  {
                      string result = string.Empty;
                      if (j2_1_02_01 + j2_1_04_01-0>0.00001)
                      {
                     	if (compare(lsgxdm, "14", "24", "25")!="0")
                     	{
                     		result = ((((j2_3_03_01 - j2_3_07_01 - j2_3_11_01) / ((j2_1_02_01 * 8 + j2_1_04_01 * 4) / 12) - 5000>0.00001 && (j2_3_03_01 - j2_3_07_01 - j2_3_11_01) / ((j2_1_02_01 * 8 + j2_1_04_01 * 4) / 12) -250000<-0.00001)).ToString());
                     	}
                      }
                      return result;
                  }
        
        public string Formula138a49df92f9c41748ac1235bcfa15965(double j2_1_07_01)
                  {
                      string result = string.Empty;
                      result = ((j2_1_07_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula2fb001cec91bc40fe8e47b6bcc9fcef06(double j2_3_13_01, double j2_3_14_01, double j2_1_07_01)
                  {
                      string result = string.Empty;
                      // Unguarded ratio: j2_1_07_01 divides the sum of two items, and a zero
                      // j2_1_07_01 produces Infinity or NaN text.
                      result = ((((j2_3_13_01 + j2_3_14_01) / j2_1_07_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Runs when j2_1_07_01 is positive and compare returns other than "0", then tests only an
        /// upper bound of 250000. Example: (300000 + 200000)/5 = 100000 gives "True".
        /// </summary>
        public string Formula366(double j2_1_07_01, string lsgxdm, double j2_3_13_01, double j2_3_14_01)
                  {
                      string result = string.Empty;
                      if (j2_1_07_01-0>0.00001)
                      {
                     		if (compare(lsgxdm, "11", "12", "21", "22")!="0")
                         {
                     		 result = ((((j2_3_13_01 + j2_3_14_01) / j2_1_07_01 - 250000<-0.00001)).ToString());
                      }
                      }
                      return result;
                  }
        
        public string Formula13b35ece31b964d43b46affd829342210(double j2_1_02_01, double j2_1_04_01, double j2_1_08_01, double j2_1_20_01)
                  {
                      string result = string.Empty;
                      result = (((j2_1_02_01 + j2_1_04_01 + j2_1_08_01 + j2_1_20_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula2f196b27e2ab84bd1a8d1b0df5e827e88(double j2_3_02_01)
                  {
                      string result = string.Empty;
                      result = ((j2_3_02_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula3e9adf48aa12a4851992cc3cddc1e2410(double j2_3_02_01, double j2_3_87_01)
                  {
                      string result = string.Empty;
                      // Difference that Formula373 requires to be positive.
                      result = (((j2_3_02_01 - j2_3_87_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Both guards must pass, then j2_3_02_01 must exceed j2_3_87_01 by more than the
        /// tolerance. Equal values give "False".
        /// </summary>
        public string Formula373(double j2_1_02_01, double j2_1_04_01, double j2_1_08_01, double j2_1_20_01, double j2_3_02_01, double j2_3_87_01)
                  {
                      string result = string.Empty;
                      if (j2_1_02_01 + j2_1_04_01 + j2_1_08_01 + j2_1_20_01-0>0.00001 && j2_3_02_01-0>0.00001)
                      {
                    	  result = (((j2_3_02_01 - j2_3_87_01-0>0.00001)).ToString());
                      }
                      return result;
                  }
        
        public string Formula1947409195edd4b2c9ca922befa493fa1(double j2_2_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_01_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// "&amp;&amp;" binds tighter than "||", so the condition reads (subs of dwdm equals "X"
        /// and subs of dqdm is not "00") or xxlbdm is "91" or "92". Either side alone enables the
        /// check.
        /// </summary>
        public string Formula350(string dwdm, string dqdm, string xxlbdm, double j2_2_01_01)
                  {
                      string result = string.Empty;
                      if(subs(dwdm, 11, 1) == "X" && subs(dqdm, 5, 2)!="00" || (xxlbdm=="91" || xxlbdm=="92"))
                      {
                         // Inclusive upper limit: j2_2_01_01 may equal 100000000, or exceed it by
                         // up to 0.00001, and still give "True".
                         result = (((j2_2_01_01 - 100000000<=0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula1634a276127b64d9ca7f4852e6b56a437(double j2_2_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula25edf0a76ac9b41779fbab981e87b1d0e(double j2_2_02_01, double j2_2_07_01, double j2_2_09_01, double j2_2_12_01, double j2_2_13_01, double j2_2_14_01, double j2_2_15_01, double j2_2_21_01)
                  {
                      string result = string.Empty;
                      // Eight-term sum that Formula375 compares with j2_2_01_01.
                      result = (((j2_2_02_01 + j2_2_07_01 + j2_2_09_01 + j2_2_12_01 + j2_2_13_01 + j2_2_14_01 + j2_2_15_01 + j2_2_21_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula375(double j2_2_01_01, double j2_2_02_01, double j2_2_07_01, double j2_2_09_01, double j2_2_12_01, double j2_2_13_01, double j2_2_14_01, double j2_2_15_01, double j2_2_21_01)
                  {
                      string result = string.Empty;
                      // Passes only when j2_2_01_01 equals the eight-term sum within 0.00001
                      // absolute; there is no guard, so this check always yields "True" or
                      // "False".
                      result = (((System.Math.Abs(j2_2_01_01 - (j2_2_02_01 + j2_2_07_01 + j2_2_09_01 + j2_2_12_01 + j2_2_13_01 + j2_2_14_01 + j2_2_15_01 + j2_2_21_01)) < 0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula16806046b07754c2ea478023d30313338(double j2_2f_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2f_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula23c3e1f65a93c44bda3e7274fe177e33f(double j2_2f_02_01, double j2_2f_07_01)
                  {
                      string result = string.Empty;
                      result = (((j2_2f_02_01 + j2_2f_07_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula3751(double j2_2f_01_01, double j2_2f_02_01, double j2_2f_07_01)
                  {
                      string result = string.Empty;
                      // Same equality pattern as Formula375, but for the j2_2f fields with only
                      // two components.
                      result = (((System.Math.Abs(j2_2f_01_01 - (j2_2f_02_01 + j2_2f_07_01)) < 0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula1ed4092fd007e4635a200ddf98d2744cf(double j2_2_02_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_02_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula28f79b62eb80641948e3cb8ad0e154699(double j2_2_03_01, double j2_2_04_01, double j2_2_05_01, double j2_2_06_01)
                  {
                      string result = string.Empty;
                      result = (((j2_2_03_01 + j2_2_04_01 + j2_2_05_01 + j2_2_06_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula376(double j2_2_02_01, double j2_2_03_01, double j2_2_04_01, double j2_2_05_01, double j2_2_06_01)
                  {
                      string result = string.Empty;
                      // j2_2_02_01 must equal the sum of four sub-items within tolerance;
                      // Formula3761 repeats this for the j2_2f fields.
                      result = (((System.Math.Abs(j2_2_02_01 - (j2_2_03_01 + j2_2_04_01 + j2_2_05_01 + j2_2_06_01)) < 0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula1c7dc5f417ea94a60804c19fa8d55cd92(double j2_2f_02_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2f_02_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula298e8914f2d84440bbbd801b37f5dfb47(double j2_2f_03_01, double j2_2f_04_01, double j2_2f_05_01, double j2_2f_06_01)
                  {
                      string result = string.Empty;
                      result = (((j2_2f_03_01 + j2_2f_04_01 + j2_2f_05_01 + j2_2f_06_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula3761(double j2_2f_02_01, double j2_2f_03_01, double j2_2f_04_01, double j2_2f_05_01, double j2_2f_06_01)
                  {
                      string result = string.Empty;
                      result = (((System.Math.Abs(j2_2f_02_01 - (j2_2f_03_01 + j2_2f_04_01 + j2_2f_05_01 + j2_2f_06_01)) < 0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula10438cf21928a44d680bfd0e57e3107b5(double j2_2_28_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_28_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula24642cdbf0d6a4370bde3153ac78e72fd(double j2_2_29_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_29_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula381(double j2_2_28_01, double j2_2_29_01)
                  {
                      string result = string.Empty;
                      // Passes when j2_2_28_01 is at least j2_2_29_01, with a 0.00001 allowance.
                      // Example: 5 against 5.000005 gives -0.000005, which is at least -0.00001,
                      // so "True".
                      result = (((j2_2_28_01 - j2_2_29_01>=-0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula18c284a4ba9fa4f2e826e1c33bed1c1b7(double j2_2_05_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_05_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula386(string lsgxdm, double j2_2_05_01)
                  {
                      string result = string.Empty;
                      // The guard depends on subs applied to lsgxdm returning "1". When it holds,
                      // the result reports whether j2_2_05_01 is zero within tolerance; otherwise
                      // string.Empty.
                      if(subs(lsgxdm, 1, 1)== "1")
                      {
                         result = (((System.Math.Abs(j2_2_05_01 - 0) < 0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula11c0301c321434ccbbc1dd3cbc02bb5f1(double j2_2f_05_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2f_05_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula3861(string j2_2f_sourcelsgxdm, double j2_2f_05_01)
                  {
                      string result = string.Empty;
                      // Mirror of Formula386 for the j2_2f fields, with the code read from
                      // j2_2f_sourcelsgxdm instead of lsgxdm.
                      if(subs(j2_2f_sourcelsgxdm, 1, 1)== "1")
                      {
                         result = (((System.Math.Abs(j2_2f_05_01 - 0) < 0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula12b28696786f64e98b9747839c45413ad(double j2_2_23_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_23_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula2971a21a30d354b80bf8dae6fd0b69645(double j2_2_10_01, double j2_2_23_01)
                  {
                      string result = string.Empty;
                      // Unguarded ratio; Formula396 checks this same quotient only after
                      // confirming j2_2_23_01 is positive.
                      result = ((( j2_2_10_01 /  j2_2_23_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Requires a positive j2_2_23_01, a compare result other than "0" for the four lsgxdm
        /// codes, and xxlbdm not equal to "8".
        /// </summary>
        public string Formula396(double j2_2_23_01, string lsgxdm, string xxlbdm, double j2_2_10_01)
                  {
                      string result = string.Empty;
                      if (j2_2_23_01-0>0.00001)
                      {
                     if (compare(lsgxdm, "11", "12", "21", "22")!="0" && xxlbdm !="8")
                     {
                     	// The ratio must fall strictly between 0.5 and 1.5. Example: 120/100 = 1.2
                     	// gives "True"; 150/100 = 1.5 gives "False" because the upper bound is
                     	// exclusive.
                     	result = (((j2_2_10_01 / j2_2_23_01 - 0.5>0.00001 && j2_2_10_01 / j2_2_23_01 - 1.5<-0.00001)).ToString());
                     }
                      }
                      return result;
                  }
        
        public string Formula132cc7a473fd3417fb250feec11f6de28(double j2_2_24_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_24_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula28bfaa35acb41434c83831519769254fb(double j2_2_11_01, double j2_2_24_01)
                  {
                      string result = string.Empty;
                      result = ((( j2_2_11_01 /  j2_2_24_01)).ToString());
                  
                      return result;
                  }
        
        /// <summary>
        /// Same 0.5 to 1.5 band as Formula396, applied to j2_2_11_01 over j2_2_24_01.
        /// </summary>
        public string Formula397(double j2_2_24_01, string lsgxdm, string xxlbdm, double j2_2_11_01)
                  {
                      string result = string.Empty;
                      if (j2_2_24_01-0>0.00001)
                      {
                     if (compare(lsgxdm, "11", "12", "21", "22")!="0" && xxlbdm !="8")
                     {
                     	result = (((j2_2_11_01 / j2_2_24_01 - 0.5>0.00001 && j2_2_11_01 / j2_2_24_01 - 1.5<-0.00001)).ToString());
                     }
                      }
                      return result;
                  }
        
        public string Formula1c1a1b4bf8c7b4a7a9de3ac6c394ce6e5(double j2_2f_04_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2f_04_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// No numeric guard: whenever compare returns other than "0" for the three codes, the
        /// result reports whether j2_2f_04_01 is zero within tolerance.
        /// </summary>
        public string Formula4001(string j2_2f_sourcelsgxdm, double j2_2f_04_01)
                  {
                      string result = string.Empty;
                      if(compare(j2_2f_sourcelsgxdm, "14", "24", "25")!="0")
                      {
                         result = (((System.Math.Abs(j2_2f_04_01 - 0) < 0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula18df643ebe9e94960b8cd0d7b5a5b8790(double j2_2_02_01, double j2_2_07_01, double j2_2_16_01)
                  {
                      string result = string.Empty;
                      result = (((j2_2_02_01 + j2_2_07_01 + j2_2_16_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula273560c6404dd4f5586eed2a6ba035df8(double j2_2_30_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_30_01.ToString()));
                  
                      return result;
                  }
        
        /// <summary>
        /// Runs when j2_2_30_01 is positive. It passes when the three-item sum exceeds j2_2_30_01
        /// by more than the tolerance. Example: 30+20+10 = 60 against 50 gives "True"; against 60
        /// gives "False".
        /// </summary>
        public string Formula403(double j2_2_30_01, double j2_2_02_01, double j2_2_07_01, double j2_2_16_01)
                  {
                      string result = string.Empty;
                      if (j2_2_30_01-0>0.00001)
                      {
                    	 result = (((j2_2_02_01 + j2_2_07_01 + j2_2_16_01 - j2_2_30_01>0.00001)).ToString());
                      }
                      return result;
                  }
        
        public string Formula11a60422a65734bb5a47a4152c5e82e4b(double j2_2_16_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_16_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula275a7cd8d8e764494a6493760a04645cd(double j2_2f_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2f_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula410(double j2_2_16_01, double j2_2f_01_01)
                  {
                      string result = string.Empty;
                      // Unguarded equality within 0.00001 between a j2_2 item and the j2_2f total.
                      result = (((System.Math.Abs(j2_2_16_01 - j2_2f_01_01) < 0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula19893fb95276147c0909efbe56c73181d(double j2_2_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula29f733976b9c047e6ac7522f99b4a1d54(double j2_2_02_01, double j2_2_07_01)
                  {
                      string result = string.Empty;
                      result = (((j2_2_02_01 + j2_2_07_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula33372f3b512b04a4e8e07bcb6cf809f15(double j2_3_01_01)
                  {
                      string result = string.Empty;
                      result = ((j2_3_01_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula4ab70443e5125450883e5c6b473b33169(double j2_3_01_02)
                  {
                      string result = string.Empty;
                      result = ((j2_3_01_02.ToString()));
                  
                      return result;
                  }
        
        public string Formula413(double j2_2_01_01, double j2_2_02_01, double j2_2_07_01, double j2_3_01_01, double j2_3_01_02)
                  {
                      string result = string.Empty;
                      // The guards use Abs(...) > 0.00001, so negative nonzero values qualify too,
                      // unlike the "x-0>0.00001" tests elsewhere. The check runs only when
                      // j2_2_01_01 differs from the two-item sum and j2_3_01_01 is nonzero.
                      if (System.Math.Abs(j2_2_01_01 - (j2_2_02_01 + j2_2_07_01)) > 0.00001 && System.Math.Abs(j2_3_01_01 - 0) > 0.00001)
                      {
                    	  // "True" here means the two j2_3_01 columns differ. Example: 40 and
                    	  // 40.00002 differ by 0.00002, which exceeds the tolerance, so the result
                    	  // is "True".
                    	  result = (((System.Math.Abs(j2_3_01_01 - j2_3_01_02) > 0.00001)).ToString());
                      }
                      return result;
                  }
        
        public string Formula1d0f59a166bc44d878b3b82cb39c30284(double j2_2_05_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_05_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula20704d62b138740e3abb583e33ae5d1ea(double j2_3_01_04)
                  {
                      string result = string.Empty;
                      result = ((j2_3_01_04.ToString()));
                  
                      return result;
                  }
        
        public string Formula3db10bf17f26742afbd6bedc1c29a05b3(double j2_3_01_05)
                  {
                      string result = string.Empty;
                      result = ((j2_3_01_05.ToString()));
                  
                      return result;
                  }
        
        public string Formula416(double j2_2_05_01, double j2_3_01_04, double j2_3_01_05)
                  {
                      string result = string.Empty;
                      if(j2_2_05_01 - 0>0.00001 && j2_3_01_04 - 0>0.00001)
                      {
                    	  // Positive-only guards. The result is "True" when j2_3_01_04 and
                    	  // j2_3_01_05 differ beyond tolerance.
                    	  result = (((System.Math.Abs(j2_3_01_04 - j2_3_01_05) > 0.00001)).ToString());
                      }
                      return result;
                  }
        
        public string Formula171589a4014314db5bf15b1f1da23daf2(double j2_2_02_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_02_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula264e882600d0e4a3d92cdfeca76ec1a68(double j2_3_01_03, double j2_2_02_01)
                  {
                      string result = string.Empty;
                      result = ((( j2_3_01_03 /  j2_2_02_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula421(double j2_2_02_01, double j2_3_01_03)
                  {
                      string result = string.Empty;
                      if(System.Math.Abs(j2_2_02_01 - 0) > 0.00001)
                      {
                         // The guard accepts any nonzero denominator, negative included, and the
                         // range [0.8, 1.5] is closed. Example: 90/100 = 0.9 gives "True"; 160/100
                         // = 1.6 gives "False".
                         result = (((j2_3_01_03 / j2_2_02_01 - 0.8>=-0.00001 && j2_3_01_03 / j2_2_02_01 - 1.5<=0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula11f4598175c664d149240a4a699bdeaf0(double j2_2_02_01, double j2_2_06_01)
                  {
                      string result = string.Empty;
                      result = (((j2_2_02_01 - j2_2_06_01)).ToString());
                  
                      return result;
                  }
        
        public string Formula23c006370075849de9e31d2b38c6dfef7(double j2_3_01_04, double j2_2_02_01, double j2_2_06_01)
                  {
                      string result = string.Empty;
                      // The denominator is the difference j2_2_02_01 - j2_2_06_01; Formula422
                      // evaluates this ratio only when that difference is nonzero.
                      result = ((( j2_3_01_04 / ( j2_2_02_01 -  j2_2_06_01))).ToString());
                  
                      return result;
                  }
        
        public string Formula422(double j2_2_02_01, double j2_2_06_01, double j2_3_01_04)
                  {
                      string result = string.Empty;
                      if(System.Math.Abs(j2_2_02_01 - j2_2_06_01 - 0) > 0.00001)
                      {
                         // Same closed band [0.8, 1.5] as Formula421. Example: 80/(100 - 20) = 1
                         // gives "True".
                         result = (((j2_3_01_04 / (j2_2_02_01 - j2_2_06_01) - 0.8>=-0.00001 && j2_3_01_04 / (j2_2_02_01 - j2_2_06_01) - 1.5<=0.00001)).ToString());
                  
                      }
                      return result;
                  }
        
        public string Formula23969064c005646ebb39f4008a84a51ce(double j2_2_06_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_06_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula4b490c8912ee74e02b6199c2a95b453a3(double j2_3_01_04)
                  {
                      string result = string.Empty;
                      result = ((j2_3_01_04.ToString()));
                  
                      return result;
                  }
        
        public string Formula51452a806854e4285bbd6ddbc5186b554(double j2_2_02_01)
                  {
                      string result = string.Empty;
                      result = ((j2_2_02_01.ToString()));
                  
                      return result;
                  }
        
        public string Formula427(double j2_2_06_01, double j2_3_01_04, double j2_2_02_01)
                  {
                      string result = string.Empty;
                      // When j2_2_06_01 is nonzero, the result reports whether j2_3_01_04 differs
                      // from j2_2_02_01 by more than the tolerance.
                      if(System.Math.Abs(j2_2_06_01 - 0) > 0.00001)
                      {
                    	  result = (((System.Math.Abs(j2_3_01_04 - j2_2_02_01) > 0.00001)).ToString());
                      }
                      return result;
                  }
        
        public string Formula1e6768aba7af2497db39c3f150b63be2d(double j2_2_03_01, double j2_2_04_01, double j2_2_05_01, double j2_3_01_04)
                  {
                      string result = string.Empty;
                      // This is the left side of Formula429's comparison before j2_3_86_04 is also
                      // subtracted.
                      result = (((j2_2_03_01 + j2_2_04_01 + j2_2_05_01 - j2_3_01_04)).ToString());
                  
                      return result;
                  }
        
        public string Formula243a55ada6cff4981a2fd1ec8d1924056(double j2_3_86_04)
                  {
                      string result = string.Empty;
                      result = ((j2_3_86_04.ToString()));
                  
                      return result;
                  }
        
        public string Formula429(double j2_2_03_01, double j2_2_04_01, double j2_2_05_01, double j2_3_01_04, double j2_3_86_04)
                  {
                      string result = string.Empty;
                      // Passes when the three-item sum does not exceed j2_3_01_04 plus j2_3_86_04
                      // by more than 0.00001. Example: 50+30+20 - 60 - 40 = 0 gives "True"; a
                      // shortfall such as -5 also gives "True".
                      result = (((j2_2_03_01 + j2_2_04_01 + j2_2_05_01 - j2_3_01_04 - j2_3_86_04<=0.00001)).ToString());
                  
                      return result;
                  }
        
        public string Formula15cf55eb199594c82b6d4eb7c81da4954(double j2_2_03_01, double j2_2_04_01, double j2_3_01_05)
                  {
                      string result = string.Empty;
                      // Unlike the expression formatted for Formula429, this difference leaves out
                      // j2_2_05_01 and subtracts j2_3_01_05 instead of j2_3_01_04.
                      result = (((j2_2_03_01 + j2_2_04_01 - j2_3_01_05)).ToString());
                  
                      return result;
                  }
    }
}
