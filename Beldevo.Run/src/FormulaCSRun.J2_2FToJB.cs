/*
 * Evaluates numbered checks over Int64 and double operands and returns every outcome as a string.
 * The methods take three shapes. Some return an operand's own digits. Some return the text of a
 * sum, difference or quotient of their operands. The rest return "True" or "False" from
 * bool.ToString() for a comparison over those operands. A few checks first require positive
 * operands and return string.Empty when that guard fails, so a caller must handle three outcomes,
 * not two. The methods read only their parameters and share no state, so they can be called in any
 * order; through MarshalByRefObject, calls made via a proxy from another application domain run in
 * the domain that created the instance.
 */
using System;


namespace Beldevo.Run
{
   public partial class FormulaCSRun:MarshalByRefObject
   {
	  		 /// <summary>
	  		 /// Returns the operand's digits from Int64.ToString(), which uses the general format
	  		 /// with no grouping separators, so 1500000000000 comes back as "1500000000000" and a
	  		 /// negative value gets the current culture's negative sign.
	  		 /// </summary>
	  		 public string Formula66b3e3a57eaec49148ddd38ce5e67445e(Int64 j4_06_01)
   {
         // The empty seed is replaced on the next line on every path of this method, so it never
         // reaches the caller here. In the guarded checks further down, the same seed is what
         // returns when the guard fails.
         string result = string.Empty;
         result = j4_06_01.ToString();
         return result;
   }
	  		 public string Formula74bdee85ff4d549e0b01fe912ded7a37f(Int64 j4_07_01)
   {
         string result = string.Empty;
         result = j4_07_01.ToString();
         return result;
   }
	  		 public string Formula8c750d1bc74034835a3ea345620978f2c(Int64 j4_08_01)
   {
         string result = string.Empty;
         result = j4_08_01.ToString();
         return result;
   }
	  		 public string Formula92feecfe09a6444e29f4443cee056eb8f(Int64 j4_09_01)
   {
         string result = string.Empty;
         result = j4_09_01.ToString();
         return result;
   }
	  		 public string Formula10c7b6026812e748d5b1e0f6ef2dbf4ff3(Int64 j4_12_01)
   {
         string result = string.Empty;
         result = j4_12_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Reports whether all ten operands are non-zero. Only equality with zero is tested,
	  		 /// so negative values pass.
	  		 /// </summary>
	  		 public string Formula516(Int64 j4_01_01,Int64 j4_02_01,Int64 j4_03_01,Int64 j4_04_01,Int64 j4_05_01,Int64 j4_06_01,Int64 j4_07_01,Int64 j4_08_01,Int64 j4_09_01,Int64 j4_12_01)
   {
         string result = string.Empty;
         // The && chain stops at the first zero. For example, j4_01_01 = 7 and j4_02_01 = 0 give
         // "False" without the remaining eight comparisons being evaluated. Ten non-zero values
         // give "True".
         result = ((j4_01_01 != 0) && (j4_02_01 != 0) && (j4_03_01 != 0) && (j4_04_01 != 0) && (j4_05_01 != 0) && (j4_06_01 != 0) && (j4_07_01 != 0) && (j4_08_01 != 0) && (j4_09_01 != 0) && (j4_12_01 != 0)).ToString();
         return result;
   }
	  		 public string Formula138c4603045a14357a7ef9bff4bb88aa4(Int64 j4_02_01)
   {
         string result = string.Empty;
         result = j4_02_01.ToString();
         return result;
   }
	  		 public string Formula517(Int64 j4_02_01)
   {
         string result = string.Empty;
         // Strict less-than against a long literal, so the bound does not overflow an int.
         // 1499999999999 gives "True", 1500000000000 itself gives "False", and any negative value
         // gives "True" because no lower bound is checked.
         result = (j4_02_01 < 1500000000000).ToString();
         return result;
   }
	  		 public string Formula12c515bce0d834d699f655b523262e67c(Int64 j4_03_01)
   {
         string result = string.Empty;
         result = j4_03_01.ToString();
         return result;
   }
	  		 public string Formula518(Int64 j4_03_01)
   {
         string result = string.Empty;
         // Same strict upper-bound test with a bound ten times smaller than in Formula517.
         // 149999999999 gives "True" and 150000000000 gives "False".
         result = (j4_03_01 < 150000000000).ToString();
         return result;
   }
	  		 public string Formula116dc45e2c513404ca3520958a99ab20d(Int64 j4_05_01)
   {
         string result = string.Empty;
         result = j4_05_01.ToString();
         return result;
   }
	  		 public string Formula519(Int64 j4_05_01)
   {
         string result = string.Empty;
         // Identical bound and strictness to Formula518, applied to j4_05_01. Zero and negative
         // values pass because only the upper side is tested.
         result = (j4_05_01 < 150000000000).ToString();
         return result;
   }
	  		 public string Formula17d30283e3f2a4c628ce02c2f2934e4e5(Int64 j4_07_01)
   {
         string result = string.Empty;
         result = j4_07_01.ToString();
         return result;
   }
	  		 public string Formula520(Int64 j4_07_01)
   {
         string result = string.Empty;
         // Identical bound to Formula518 and Formula519, applied to j4_07_01. Equality with the
         // bound gives "False".
         result = (j4_07_01 < 150000000000).ToString();
         return result;
   }
	  		 public string Formula1d62f225ed5a14c96b491e6bd8f6e1e5e(Int64 j4_09_01)
   {
         string result = string.Empty;
         result = j4_09_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Unlike the plain bound checks above, this one can return "", "True" or "False",
	  		 /// depending on whether the positivity guard lets the comparison run.
	  		 /// </summary>
	  		 public string Formula521(Int64 j4_09_01)
   {
         string result = string.Empty;
         // Zero or negative input skips the comparison and leaves result as string.Empty. For
         // example, 0 gives "" and -4 gives "".
         if ((j4_09_01 > 0))
         {
         // Strict bound of 3000000000, which exceeds Int32.MaxValue, so it is typed as long.
         // 2999999999 gives "True" and 3000000000 gives "False".
         result = (j4_09_01 < 3000000000).ToString();
         }
         return result;
   }
	  		 public string Formula17722a61e10014b028905d0e3c200fe39(Int64 j4_01_01)
   {
         string result = string.Empty;
         result = j4_01_01.ToString();
         return result;
   }
	  		 public string Formula2a87884b82d50400aaa8b5aceb6c24d63(Int64 j4_02_01)
   {
         string result = string.Empty;
         result = j4_02_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Quotient of j4_02_01 over j4_01_01 with no guard. Note the parameter order:
	  		 /// numerator first, denominator second, which is the reverse of Formula522.
	  		 /// </summary>
	  		 public string Formula361b7142dff024e1b95287c62767781f8(double j4_02_01,double j4_01_01)
   {
         string result = string.Empty;
         // Double division never throws. 5 / 0 gives positive infinity and 0 / 0 gives NaN, each
         // rendered with the current culture's symbol. A fractional result such as 7 / 2 uses the
         // current culture's decimal separator, so it may read "3.5" or "3,5".
         result = (j4_02_01/j4_01_01).ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Parameters arrive as (j4_01_01, j4_02_01), denominator first. That is the opposite
	  		 /// of the quotient method above, so a positional caller reusing that argument order
	  		 /// would test the inverted ratio.
	  		 /// </summary>
	  		 public string Formula522(double j4_01_01,double j4_02_01)
   {
         string result = string.Empty;
         // Both operands must be positive before dividing. This excludes the zero denominator and
         // negative ratios, and any failing operand returns string.Empty instead of "False".
         if (((j4_01_01 > 0) && (j4_02_01 > 0)))
         {
         // Both bounds are strict. For example, j4_01_01 = 10 and j4_02_01 = 50000 give a ratio of
         // 5000, so "True". A ratio of exactly 1000 or 80000 gives "False". The quotient is
         // computed twice, and both computations use the same operands.
         result = (((j4_02_01/j4_01_01) > 1000) && ((j4_02_01/j4_01_01) < 80000)).ToString();
         }
         return result;
   }
	  		 public string Formula18682f713dbf2485bba8b7a5cc40894b3(Int64 j4_01_01)
   {
         string result = string.Empty;
         result = j4_01_01.ToString();
         return result;
   }
	  		 public string Formula2e4eb1f29335947c49146e89bb52f8a42(Int64 j4_03_01)
   {
         string result = string.Empty;
         result = j4_03_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Quotient of j4_03_01 over j4_01_01, unguarded like the one above. A zero j4_01_01
	  		 /// yields the culture's infinity or NaN text, not an exception.
	  		 /// </summary>
	  		 public string Formula31832644d1a394c7d9715a033c608f66e(double j4_03_01,double j4_01_01)
   {
         string result = string.Empty;
         result = (j4_03_01/j4_01_01).ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Same guarded shape as Formula522, with the denominator first in the parameter list
	  		 /// and the numerator second.
	  		 /// </summary>
	  		 public string Formula523(double j4_01_01,double j4_03_01)
   {
         string result = string.Empty;
         if (((j4_01_01 > 0) && (j4_03_01 > 0)))
         {
         // Strict window of 100 to 10000. For example, j4_01_01 = 4 and j4_03_01 = 400 give
         // exactly 100, so "False". j4_03_01 = 404 gives 101, so "True".
         result = (((j4_03_01/j4_01_01) > 100) && ((j4_03_01/j4_01_01) < 10000)).ToString();
         }
         return result;
   }
	  		 public string Formula1bce562c30999489a8b5a0649ca3ebc82(Int64 j4_01_01)
   {
         string result = string.Empty;
         result = j4_01_01.ToString();
         return result;
   }
	  		 public string Formula2e563221065cd4c5c87660cb7b95877bd(Int64 j4_05_01)
   {
         string result = string.Empty;
         result = j4_05_01.ToString();
         return result;
   }
	  		 public string Formula3f2672073151e484f8a2ce186125f6e47(double j4_05_01,double j4_01_01)
   {
         string result = string.Empty;
         result = (j4_05_01/j4_01_01).ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Same guard and window as Formula523, applied to j4_05_01 over j4_01_01. Either
	  		 /// operand at or below zero returns "".
	  		 /// </summary>
	  		 public string Formula524(double j4_01_01,double j4_05_01)
   {
         string result = string.Empty;
         if (((j4_01_01 > 0) && (j4_05_01 > 0)))
         {
         // Example: j4_01_01 = 3 and j4_05_01 = 30000 give exactly 10000, which fails the strict
         // upper bound, so "False".
         result = (((j4_05_01/j4_01_01) > 100) && ((j4_05_01/j4_01_01) < 10000)).ToString();
         }
         return result;
   }
	  		 public string Formula196ad86527a1040f78bcf51b18b9b54e5(Int64 j4_01_01)
   {
         string result = string.Empty;
         result = j4_01_01.ToString();
         return result;
   }
	  		 public string Formula201775392df164523ba432c3516718319(Int64 j4_07_01)
   {
         string result = string.Empty;
         result = j4_07_01.ToString();
         return result;
   }
	  		 public string Formula3b26e3f957a9a4ea1be931ddbd17fac00(double j4_07_01,double j4_01_01)
   {
         string result = string.Empty;
         result = (j4_07_01/j4_01_01).ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Same guarded ratio shape, but the upper bound is widened to 15000. Non-positive
	  		 /// input returns "".
	  		 /// </summary>
	  		 public string Formula525(double j4_01_01,double j4_07_01)
   {
         string result = string.Empty;
         if (((j4_01_01 > 0) && (j4_07_01 > 0)))
         {
         // Example: j4_01_01 = 2 and j4_07_01 = 29000 give 14500, inside the window, so "True".
         // Under Formula524's bound of 10000 that ratio would fail.
         result = (((j4_07_01/j4_01_01) > 100) && ((j4_07_01/j4_01_01) < 15000)).ToString();
         }
         return result;
   }
	  		 public string Formula1e48ed7cfa7bb42309ff8f2cb1d60b9e5(Int64 j4_12_01)
   {
         string result = string.Empty;
         result = j4_12_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Positivity test with no guard, so it returns only "True" or "False". 0 and negative
	  		 /// values give "False" and 1 gives "True".
	  		 /// </summary>
	  		 public string Formula526(Int64 j4_12_01)
   {
         string result = string.Empty;
         result = (j4_12_01 > 0).ToString();
         return result;
   }
	  		 public string Formula10a2b0c23bc804613aa496ced6f358a68(Int64 j4_13_01)
   {
         string result = string.Empty;
         result = j4_13_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Same strict greater-than-zero test as Formula526, applied to j4_13_01.
	  		 /// </summary>
	  		 public string Formula527(Int64 j4_13_01)
   {
         string result = string.Empty;
         result = (j4_13_01 > 0).ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// The j5 echo methods that follow each return one operand's digits unchanged. They
	  		 /// behave exactly like the j4 ones above.
	  		 /// </summary>
	  		 public string Formula1de4269a4e57b4c73861b9b3fad4dd597(Int64 j5_01_01)
   {
         string result = string.Empty;
         result = j5_01_01.ToString();
         return result;
   }
	  		 public string Formula25ab91680b1af419caf67df8ed24146e3(Int64 j5_02_01)
   {
         string result = string.Empty;
         result = j5_02_01.ToString();
         return result;
   }
	  		 public string Formula37befcc0558c14d9db4e5f346d4f4f5ec(Int64 j5_03_01)
   {
         string result = string.Empty;
         result = j5_03_01.ToString();
         return result;
   }
	  		 public string Formula4390d8f3d985f4ac895d17b9abf076363(Int64 j5_04_01)
   {
         string result = string.Empty;
         result = j5_04_01.ToString();
         return result;
   }
	  		 public string Formula514b401d18c9d40aa95d430d5017559a5(Int64 j5_05_01)
   {
         string result = string.Empty;
         result = j5_05_01.ToString();
         return result;
   }
	  		 public string Formula671e12f36dabf4d3bbb0addcba0792212(Int64 j5_06_01)
   {
         string result = string.Empty;
         result = j5_06_01.ToString();
         return result;
   }
	  		 public string Formula728f65f03d0864e3d87b2d1670a7cea66(Int64 j5_07_01)
   {
         string result = string.Empty;
         result = j5_07_01.ToString();
         return result;
   }
	  		 public string Formula8f8be9b71f4364f5d9d726f2d273c1c54(Int64 j5_08_01)
   {
         string result = string.Empty;
         result = j5_08_01.ToString();
         return result;
   }
	  		 public string Formula9af00829cb1cd4257b20cdd9174cd1044(Int64 j5_09_01)
   {
         string result = string.Empty;
         result = j5_09_01.ToString();
         return result;
   }
	  		 public string Formula1018908ebb55004688a51e0347ba7d4a0c(Int64 j5_10_01)
   {
         string result = string.Empty;
         result = j5_10_01.ToString();
         return result;
   }
	  		 public string Formula11d33f9043eea548ada460d2c9667ac703(Int64 j5_11_01)
   {
         string result = string.Empty;
         result = j5_11_01.ToString();
         return result;
   }
	  		 public string Formula12edb96cdf37a74c8d83f06c2f4d11e38f(Int64 j5_12_01)
   {
         string result = string.Empty;
         result = j5_12_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Twelve-operand version of Formula516's non-zero test. The first zero in j5_01_01
	  		 /// through j5_12_01 ends the chain with "False".
	  		 /// </summary>
	  		 public string Formula528(Int64 j5_01_01,Int64 j5_02_01,Int64 j5_03_01,Int64 j5_04_01,Int64 j5_05_01,Int64 j5_06_01,Int64 j5_07_01,Int64 j5_08_01,Int64 j5_09_01,Int64 j5_10_01,Int64 j5_11_01,Int64 j5_12_01)
   {
         string result = string.Empty;
         result = ((j5_01_01 != 0) && (j5_02_01 != 0) && (j5_03_01 != 0) && (j5_04_01 != 0) && (j5_05_01 != 0) && (j5_06_01 != 0) && (j5_07_01 != 0) && (j5_08_01 != 0) && (j5_09_01 != 0) && (j5_10_01 != 0) && (j5_11_01 != 0) && (j5_12_01 != 0)).ToString();
         return result;
   }
	  		 public string Formula1a1f38fd57b8441689ff7582106354a2f(Int64 j5_03_01)
   {
         string result = string.Empty;
         result = j5_03_01.ToString();
         return result;
   }
	  		 public string Formula24cbcc84b80794422bc775703b068810f(Int64 j5_04_01)
   {
         string result = string.Empty;
         result = j5_04_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Strict comparison between two operands. Equal values give "False". For example, 8
	  		 /// and 8 give "False" and 9 and 8 give "True".
	  		 /// </summary>
	  		 public string Formula529(Int64 j5_03_01,Int64 j5_04_01)
   {
         string result = string.Empty;
         result = (j5_03_01 > j5_04_01).ToString();
         return result;
   }
	  		 public string Formula1f78b3fadea654900b7347bacbf5504b1(Int64 j5_05_01)
   {
         string result = string.Empty;
         result = j5_05_01.ToString();
         return result;
   }
	  		 public string Formula24bf61c3c93a94627b765d2852bf3d45c(Int64 j5_06_01)
   {
         string result = string.Empty;
         result = j5_06_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Same strict greater-than shape as Formula529, applied to j5_05_01 and j5_06_01.
	  		 /// </summary>
	  		 public string Formula530(Int64 j5_05_01,Int64 j5_06_01)
   {
         string result = string.Empty;
         result = (j5_05_01 > j5_06_01).ToString();
         return result;
   }
	  		 public string Formula1e460ffa425c04f239758d92f6b56fb3f(Int64 j5_07_01)
   {
         string result = string.Empty;
         result = j5_07_01.ToString();
         return result;
   }
	  		 public string Formula20551ed17aac34506a4d9dcf2b46027c2(Int64 j5_08_01)
   {
         string result = string.Empty;
         result = j5_08_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Same strict greater-than shape, applied to j5_07_01 and j5_08_01. Ties fail.
	  		 /// </summary>
	  		 public string Formula531(Int64 j5_07_01,Int64 j5_08_01)
   {
         string result = string.Empty;
         result = (j5_07_01 > j5_08_01).ToString();
         return result;
   }
	  		 public string Formula1f3bbaf608d2143478d849cbf29c5e214(Int64 j5_09_01)
   {
         string result = string.Empty;
         result = j5_09_01.ToString();
         return result;
   }
	  		 public string Formula2703a5ba07774422fa5e3e37a6e04ecd7(Int64 j5_10_01)
   {
         string result = string.Empty;
         result = j5_10_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Uses &gt;= rather than &gt;, so a tie passes. For example, 8 and 8 give "True"
	  		 /// here, while Formula529 gives "False" for the same pair of values.
	  		 /// </summary>
	  		 public string Formula532(Int64 j5_09_01,Int64 j5_10_01)
   {
         string result = string.Empty;
         result = (j5_09_01 >= j5_10_01).ToString();
         return result;
   }
	  		 public string Formula1ae274a4cc978471fb34a64391ef2ef7e(Int64 j5_11_01)
   {
         string result = string.Empty;
         result = j5_11_01.ToString();
         return result;
   }
	  		 public string Formula219f4f284dfa74e55a159c294cfb2083c(Int64 j5_12_01)
   {
         string result = string.Empty;
         result = j5_12_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Same non-strict comparison as Formula532, applied to j5_11_01 and j5_12_01.
	  		 /// </summary>
	  		 public string Formula533(Int64 j5_11_01,Int64 j5_12_01)
   {
         string result = string.Empty;
         result = (j5_11_01 >= j5_12_01).ToString();
         return result;
   }
	  		 public string Formula135648f0a4e354aefb78a2f8dc3c993ce(Int64 j5_01_01)
   {
         string result = string.Empty;
         result = j5_01_01.ToString();
         return result;
   }
	  		 public string Formula534(Int64 j5_01_01)
   {
         string result = string.Empty;
         // Strict bound of 150000000, the smallest upper bound in this file. 149999999 gives
         // "True", 150000000 gives "False", and negatives pass.
         result = (j5_01_01 < 150000000).ToString();
         return result;
   }
	  		 public string Formula1ae5624d484774bd8a2048503e488c2b5(Int64 j5_07_01)
   {
         string result = string.Empty;
         result = j5_07_01.ToString();
         return result;
   }
	  		 public string Formula22a4b92731d0143c683db7c2b4b41fe8c(Int64 j5_09_01)
   {
         string result = string.Empty;
         result = j5_09_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Strict comparison across non-adjacent operands, j5_07_01 against j5_09_01. A tie
	  		 /// gives "False".
	  		 /// </summary>
	  		 public string Formula535(Int64 j5_07_01,Int64 j5_09_01)
   {
         string result = string.Empty;
         result = (j5_07_01 > j5_09_01).ToString();
         return result;
   }
	  		 public string Formula11cd2bc49117445e3800191d7e900a868(Int64 j5_08_01)
   {
         string result = string.Empty;
         result = j5_08_01.ToString();
         return result;
   }
	  		 public string Formula2e3c4df6ea7b644228e7b949a38ab84c8(Int64 j5_11_01)
   {
         string result = string.Empty;
         result = j5_11_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Strict comparison of j5_08_01 against j5_11_01. A tie gives "False".
	  		 /// </summary>
	  		 public string Formula536(Int64 j5_08_01,Int64 j5_11_01)
   {
         string result = string.Empty;
         result = (j5_08_01 > j5_11_01).ToString();
         return result;
   }
	  		 public string Formula1760056e5ae0d4d89a711cb9d6476c48f(Int64 j5_02_01)
   {
         string result = string.Empty;
         result = j5_02_01.ToString();
         return result;
   }
	  		 public string Formula537(Int64 j5_02_01)
   {
         string result = string.Empty;
         // Strict bound of 5000000000000, the largest upper bound here. Values at or above it give
         // "False".
         result = (j5_02_01 < 5000000000000).ToString();
         return result;
   }
	  		 public string Formula1caac1678965846a18d7b459c899810e1(Int64 j5_03_01)
   {
         string result = string.Empty;
         result = j5_03_01.ToString();
         return result;
   }
	  		 public string Formula538(Int64 j5_03_01)
   {
         string result = string.Empty;
         // Strict bound of 1000000000000. Exactly that value gives "False".
         result = (j5_03_01 < 1000000000000).ToString();
         return result;
   }
	  		 public string Formula1c0db0faa1e554aef8fd676d9c5a15ee9(Int64 j5_07_01)
   {
         string result = string.Empty;
         result = j5_07_01.ToString();
         return result;
   }
	  		 public string Formula539(Int64 j5_07_01)
   {
         string result = string.Empty;
         // Strict bound of 1500000000000, equal to the one in Formula517 but applied to j5_07_01.
         result = (j5_07_01 < 1500000000000).ToString();
         return result;
   }
	  		 public string Formula11d17f4b2a97747609ddb3860f90222be(Int64 j5_09_01)
   {
         string result = string.Empty;
         result = j5_09_01.ToString();
         return result;
   }
	  		 public string Formula540(Int64 j5_09_01)
   {
         string result = string.Empty;
         // Strict bound of 9000000000, above Int32 range, so it is kept as long. 8999999999 gives
         // "True".
         result = (j5_09_01 < 9000000000).ToString();
         return result;
   }
	  		 public string Formula1af8da519c90d4313ad8c965aed5200c2(Int64 j5_11_01)
   {
         string result = string.Empty;
         result = j5_11_01.ToString();
         return result;
   }
	  		 public string Formula541(Int64 j5_11_01)
   {
         string result = string.Empty;
         // Same bound as Formula540, applied to j5_11_01.
         result = (j5_11_01 < 9000000000).ToString();
         return result;
   }
	  		 public string Formula1629563d7164a46039b61181789f06ffe(Int64 j5_01_01)
   {
         string result = string.Empty;
         result = j5_01_01.ToString();
         return result;
   }
	  		 public string Formula293df38509a1f4b3bab1c5573d320ab8a(Int64 j5_03_01)
   {
         string result = string.Empty;
         result = j5_03_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Unguarded quotient with the numerator first. A zero j5_01_01 produces infinity or
	  		 /// NaN text rather than an exception.
	  		 /// </summary>
	  		 public string Formula3fe3c8d859d0d4650b8611b88059dc454(double j5_03_01,double j5_01_01)
   {
         string result = string.Empty;
         result = (j5_03_01/j5_01_01).ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Guarded ratio check with the denominator first in the parameter list. A
	  		 /// non-positive operand returns "".
	  		 /// </summary>
	  		 public string Formula543(double j5_01_01,double j5_03_01)
   {
         string result = string.Empty;
         if (((j5_01_01 > 0) && (j5_03_01 > 0)))
         {
         // Strict window of 400 to 20000. For example, j5_01_01 = 5 and j5_03_01 = 2000 give
         // exactly 400, so "False". j5_03_01 = 2005 gives 401, so "True".
         result = (((j5_03_01/j5_01_01) > 400) && ((j5_03_01/j5_01_01) < 20000)).ToString();
         }
         return result;
   }
	  		 public string Formula10fa2c9ebb3aa4df5a95d57bd2288d375(Int64 j5_01_01)
   {
         string result = string.Empty;
         result = j5_01_01.ToString();
         return result;
   }
	  		 public string Formula2fe33dd535a5146ae8f070e3b988d1570(Int64 j5_05_01)
   {
         string result = string.Empty;
         result = j5_05_01.ToString();
         return result;
   }
	  		 public string Formula38b3cfc6043e54cc2ad6724656d5a8592(double j5_05_01,double j5_01_01)
   {
         string result = string.Empty;
         result = (j5_05_01/j5_01_01).ToString();
         return result;
   }
	  		 public string Formula544(double j5_01_01,double j5_05_01)
   {
         string result = string.Empty;
         if (((j5_01_01 > 0) && (j5_05_01 > 0)))
         {
         // Same 400 to 20000 window as Formula543, applied to j5_05_01 over j5_01_01.
         result = (((j5_05_01/j5_01_01) > 400) && ((j5_05_01/j5_01_01) < 20000)).ToString();
         }
         return result;
   }
	  		 public string Formula1188c1064f94442e4ae3d7f0a7b021d27(Int64 j5_01_01)
   {
         string result = string.Empty;
         result = j5_01_01.ToString();
         return result;
   }
	  		 public string Formula29f27b147f99945238b15b6d09f96ee71(Int64 j5_07_01)
   {
         string result = string.Empty;
         result = j5_07_01.ToString();
         return result;
   }
	  		 public string Formula3debaefc466744c24b0973329a817bb56(double j5_07_01,double j5_01_01)
   {
         string result = string.Empty;
         result = (j5_07_01/j5_01_01).ToString();
         return result;
   }
	  		 public string Formula545(double j5_01_01,double j5_07_01)
   {
         string result = string.Empty;
         if (((j5_01_01 > 0) && (j5_07_01 > 0)))
         {
         // The upper bound widens to 50000. For example, j5_01_01 = 2 and j5_07_01 = 60000 give
         // 30000, so "True", where Formula544's window would give "False".
         result = (((j5_07_01/j5_01_01) > 400) && ((j5_07_01/j5_01_01) < 50000)).ToString();
         }
         return result;
   }
	  		 public string Formula122f7cfdb62304b4080a1312fd9b42ef1(Int64 j5_05_01)
   {
         string result = string.Empty;
         result = j5_05_01.ToString();
         return result;
   }
	  		 public string Formula546(Int64 j5_05_01)
   {
         string result = string.Empty;
         // Strict bound of 1000000000000 on j5_05_01. Negatives pass because no lower bound is
         // tested.
         result = (j5_05_01 < 1000000000000).ToString();
         return result;
   }
	  		 public string Formula19bcd5b4e2e864cc9af65933026897ebd(Int64 jb_01_01)
   {
         string result = string.Empty;
         result = jb_01_01.ToString();
         return result;
   }
	  		 public string Formula2798d935af805445a8761ab2c63af9966(Int64 jb_02_01)
   {
         string result = string.Empty;
         result = jb_02_01.ToString();
         return result;
   }
	  		 public string Formula3ee20ec920cd54afc8bdd2cf7fd028c98(Int64 jb_03_01)
   {
         string result = string.Empty;
         result = jb_03_01.ToString();
         return result;
   }
	  		 public string Formula4b2295d0d86714669b3eb370206c1f604(Int64 jb_04_01)
   {
         string result = string.Empty;
         result = jb_04_01.ToString();
         return result;
   }
	  		 /// <summary>
	  		 /// Combines two non-strict comparisons. Both must hold for "True".
	  		 /// </summary>
	  		 public string Formula547(Int64 jb_01_01,Int64 jb_02_01,Int64 jb_03_01,Int64 jb_04_01)
   {
         string result = string.Empty;
         // For Int64, !(jb_03_01 < jb_04_01) is the same as jb_03_01 >= jb_04_01, so ties pass on
         // both sides. For example, (5, 5, 3, 3) gives "True" and (5, 6, 3, 3) gives "False".
         result = ((jb_01_01 >= jb_02_01) && (!(jb_03_01 < jb_04_01))).ToString();
         return result;
   }
	  		 public string Formula1f8160a0b1df948e2862969bbebc458a8(Int64 j2_2f_01_01)
   {
         string result = string.Empty;
         result = j2_2f_01_01.ToString();
         return result;
   }
	  		 public string Formula2ee001d40d3034dbcae04f53259955251(Int64 j2_2f_02_01,Int64 j2_2f_09_01)
   {
         string result = string.Empty;
         // Sum of two longs. In C#'s default unchecked context an overflow wraps rather than
         // throwing: long.MaxValue + 1 becomes long.MinValue.
         result = (j2_2f_02_01+j2_2f_09_01).ToString();
         return result;
   }
	  		 public string Formula3751(Int64 j2_2f_01_01,Int64 j2_2f_02_01,Int64 j2_2f_09_01)
   {
         string result = string.Empty;
         // Checks that j2_2f_01_01 equals the sum of the other two. For example, 100 with 60 and
         // 40 gives "True", and 100 with 60 and 41 gives "False". An overflowing sum wraps before
         // the comparison.
         result = (j2_2f_01_01 == (j2_2f_02_01+j2_2f_09_01)).ToString();
         return result;
   }
	  		 public string Formula1e52c94fcc595476cac1d7f6ba3699451(Int64 j2_2f_02_01)
   {
         string result = string.Empty;
         result = j2_2f_02_01.ToString();
         return result;
   }
	  		 public string Formula26257d762d7b842d4b8660f11ed2a85d9(Int64 j2_2f_03_01,Int64 j2_2f_04_01,Int64 j2_2f_05_01,Int64 j2_2f_06_01,Int64 j2_2f_07_01,Int64 j2_2f_08_01)
   {
         string result = string.Empty;
         // Six-term sum of j2_2f_03_01 through j2_2f_08_01, computed left to right in long
         // arithmetic.
         result = (j2_2f_03_01+j2_2f_04_01+j2_2f_05_01+j2_2f_06_01+j2_2f_07_01+j2_2f_08_01).ToString();
         return result;
   }
	  		 public string Formula3761(Int64 j2_2f_02_01,Int64 j2_2f_03_01,Int64 j2_2f_04_01,Int64 j2_2f_05_01,Int64 j2_2f_06_01,Int64 j2_2f_07_01,Int64 j2_2f_08_01)
   {
         string result = string.Empty;
         // Equality of j2_2f_02_01 with the six-term sum. For example, 21 with 1, 2, 3, 4, 5 and 6
         // gives "True".
         result = (j2_2f_02_01 == (j2_2f_03_01+j2_2f_04_01+j2_2f_05_01+j2_2f_06_01+j2_2f_07_01+j2_2f_08_01)).ToString();
         return result;
   }
	  		 public string Formula1c3090c814f9e491b88002cc240cbed57(Int64 j2_2f_09_01)
   {
         string result = string.Empty;
         result = j2_2f_09_01.ToString();
         return result;
   }
	  		 public string Formula290b9a80c69a14271905dcf3a8f0d5196(Int64 j2_2f_10_01)
   {
         string result = string.Empty;
         result = j2_2f_10_01.ToString();
         return result;
   }
	  		 public string Formula3771(Int64 j2_2f_09_01,Int64 j2_2f_10_01)
   {
         string result = string.Empty;
         // Non-strict comparison, so equal operands give "True".
         result = (j2_2f_09_01 >= j2_2f_10_01).ToString();
         return result;
   }
	  		 public string Formula136a1136e811f4941bab05cd4fd5c6f0f(Int64 j2_3_all_01)
   {
         string result = string.Empty;
         result = j2_3_all_01.ToString();
         return result;
   }
	  		 public string Formula2c4b7a073dcc94d7f98ad5706332799f3(Int64 j2_3_all_02)
   {
         string result = string.Empty;
         result = j2_3_all_02.ToString();
         return result;
   }
	  		 public string Formula448(Int64 j2_3_all_01,Int64 j2_3_all_02)
   {
         string result = string.Empty;
         // Non-strict comparison. For example, 10 and 10 give "True" and 9 and 10 give "False".
         result = (j2_3_all_01 >= j2_3_all_02).ToString();
         return result;
   }
	  		 public string Formula104ec22c1aed9456fa3cc1693f1749610(Int64 j2_3f_12_all)
   {
         string result = string.Empty;
         result = j2_3f_12_all.ToString();
         return result;
   }
	  		 public string Formula26fbd9740b0434e69b918a210c1b63fe3(Int64 j2_3f_13_all,Int64 j2_3f_14_all,Int64 j2_3f_15_all,Int64 j2_3f_16_all,Int64 j2_3f_17_all,Int64 j2_3f_18_all,Int64 j2_3f_19_all,Int64 j2_3f_20_all,Int64 j2_3f_25_all,Int64 j2_3f_26_all,Int64 j2_3f_27_all,Int64 j2_3f_28_all,Int64 j2_3f_29_all)
   {
         string result = string.Empty;
         // Sums exactly the thirteen named parameters. The numbering in the names runs 13 to 20
         // and then 25 to 29.
         result = (j2_3f_13_all+j2_3f_14_all+j2_3f_15_all+j2_3f_16_all+j2_3f_17_all+j2_3f_18_all+j2_3f_19_all+j2_3f_20_all+j2_3f_25_all+j2_3f_26_all+j2_3f_27_all+j2_3f_28_all+j2_3f_29_all).ToString();
         return result;
   }
	  		 public string Formula4759(Int64 j2_3f_12_all,Int64 j2_3f_13_all,Int64 j2_3f_14_all,Int64 j2_3f_15_all,Int64 j2_3f_16_all,Int64 j2_3f_17_all,Int64 j2_3f_18_all,Int64 j2_3f_19_all,Int64 j2_3f_20_all,Int64 j2_3f_25_all,Int64 j2_3f_26_all,Int64 j2_3f_27_all,Int64 j2_3f_28_all,Int64 j2_3f_29_all)
   {
         string result = string.Empty;
         // Equality of j2_3f_12_all with the same thirteen-term sum as the method above. Any
         // single term off by one gives "False".
         result = (j2_3f_12_all == (j2_3f_13_all+j2_3f_14_all+j2_3f_15_all+j2_3f_16_all+j2_3f_17_all+j2_3f_18_all+j2_3f_19_all+j2_3f_20_all+j2_3f_25_all+j2_3f_26_all+j2_3f_27_all+j2_3f_28_all+j2_3f_29_all)).ToString();
         return result;
   }
	  		 public string Formula14f9ac276c9f04bf6b577d7d29b533ee6(Int64 j2_3f_69_all)
   {
         string result = string.Empty;
         result = j2_3f_69_all.ToString();
         return result;
   }
	  		 public string Formula2e0cf7eb79a5e42cfa8807872e2409124(Int64 j2_3f_70_all,Int64 j2_3f_71_all,Int64 j2_3f_72_all,Int64 j2_3f_73_all,Int64 j2_3f_74_all,Int64 j2_3f_75_all,Int64 j2_3f_76_all,Int64 j2_3f_77_all)
   {
         string result = string.Empty;
         result = (j2_3f_70_all+j2_3f_71_all+j2_3f_72_all+j2_3f_73_all+j2_3f_74_all+j2_3f_75_all+j2_3f_76_all+j2_3f_77_all).ToString();
         return result;
   }
	  		 public string Formula4761(Int64 j2_3f_69_all,Int64 j2_3f_70_all,Int64 j2_3f_71_all,Int64 j2_3f_72_all,Int64 j2_3f_73_all,Int64 j2_3f_74_all,Int64 j2_3f_75_all,Int64 j2_3f_76_all,Int64 j2_3f_77_all)
   {
         string result = string.Empty;
         // Equality of j2_3f_69_all with the eight terms j2_3f_70_all through j2_3f_77_all.
         result = (j2_3f_69_all == (j2_3f_70_all+j2_3f_71_all+j2_3f_72_all+j2_3f_73_all+j2_3f_74_all+j2_3f_75_all+j2_3f_76_all+j2_3f_77_all)).ToString();
         return result;
   }
	  		 public string Formula19fa9a81aef3844309214322102232518(Int64 j2_3f_82_all)
   {
         string result = string.Empty;
         result = j2_3f_82_all.ToString();
         return result;
   }
	  		 public string Formula26a15c1ddfde64f3e96cdcefbaf079ba1(Int64 j2_3f_83_all,Int64 j2_3f_84_all,Int64 j2_3f_85_all,Int64 j2_3f_86_all,Int64 j2_3f_96_all)
   {
         string result = string.Empty;
         result = (j2_3f_83_all+j2_3f_84_all+j2_3f_85_all+j2_3f_86_all+j2_3f_96_all).ToString();
         return result;
   }
	  		 public string Formula4762(Int64 j2_3f_82_all,Int64 j2_3f_83_all,Int64 j2_3f_84_all,Int64 j2_3f_85_all,Int64 j2_3f_86_all,Int64 j2_3f_96_all)
   {
         string result = string.Empty;
         // Equality of j2_3f_82_all with a five-term sum that includes j2_3f_86_all. That same
         // value is itself checked against its own parts in Formula4763.
         result = (j2_3f_82_all == (j2_3f_83_all+j2_3f_84_all+j2_3f_85_all+j2_3f_86_all+j2_3f_96_all)).ToString();
         return result;
   }
	  		 public string Formula17daaae27779e4a7cb24cb7e7c034d32a(Int64 j2_3f_86_all)
   {
         string result = string.Empty;
         result = j2_3f_86_all.ToString();
         return result;
   }
	  		 public string Formula267017e60d06e4987a43f292f253ff7a7(Int64 j2_3f_87_all,Int64 j2_3f_88_all,Int64 j2_3f_89_all,Int64 j2_3f_90_all,Int64 j2_3f_91_all,Int64 j2_3f_92_all,Int64 j2_3f_93_all,Int64 j2_3f_94_all)
   {
         string result = string.Empty;
         result = (j2_3f_87_all+j2_3f_88_all+j2_3f_89_all+j2_3f_90_all+j2_3f_91_all+j2_3f_92_all+j2_3f_93_all+j2_3f_94_all).ToString();
         return result;
   }
	  		 public string Formula4763(Int64 j2_3f_86_all,Int64 j2_3f_87_all,Int64 j2_3f_88_all,Int64 j2_3f_89_all,Int64 j2_3f_90_all,Int64 j2_3f_91_all,Int64 j2_3f_92_all,Int64 j2_3f_93_all,Int64 j2_3f_94_all)
   {
         string result = string.Empty;
         // Equality of j2_3f_86_all with the eight terms j2_3f_87_all through j2_3f_94_all.
         result = (j2_3f_86_all == (j2_3f_87_all+j2_3f_88_all+j2_3f_89_all+j2_3f_90_all+j2_3f_91_all+j2_3f_92_all+j2_3f_93_all+j2_3f_94_all)).ToString();
         return result;
   }
	  		 public string Formula156406d3586a64d9cbda9394d23008ca4(Int64 j2_3f_02_01,Int64 j2_3f_82_01)
   {
         string result = string.Empty;
         // Difference of two operands. The result can be negative. For example, 200 - 500 gives
         // "-300".
         result = (j2_3f_02_01-j2_3f_82_01).ToString();
         return result;
   }
	  		 public string Formula2d55caa23e9374f3490be2bb40bccc935(Int64 j2_3f_02_02,Int64 j2_3f_82_02)
   {
         string result = string.Empty;
         result = (j2_3f_02_02-j2_3f_82_02).ToString();
         return result;
   }
	  		 public string Formula4764(Int64 j2_3f_02_01,Int64 j2_3f_82_01,Int64 j2_3f_02_02,Int64 j2_3f_82_02)
   {
         string result = string.Empty;
         // Compares the _01 difference with the _02 difference, non-strictly. For example, (500 -
         // 200) = 300 against (400 - 150) = 250 gives "True". Equal differences also give "True".
         result = ((j2_3f_02_01-j2_3f_82_01) >= (j2_3f_02_02-j2_3f_82_02)).ToString();
         return result;
   }
	  		 public string Formula1a10c11897acb436587acfcb8166cfbb6(Int64 j2_3f_03_01,Int64 j2_3f_83_01)
   {
         string result = string.Empty;
         result = (j2_3f_03_01-j2_3f_83_01).ToString();
         return result;
   }
	  		 public string Formula2e84d5c3aea8b4c489fecede1175a7c3b(Int64 j2_3f_03_02,Int64 j2_3f_83_02)
   {
         string result = string.Empty;
         result = (j2_3f_03_02-j2_3f_83_02).ToString();
         return result;
   }
	  		 public string Formula4765(Int64 j2_3f_03_01,Int64 j2_3f_83_01,Int64 j2_3f_03_02,Int64 j2_3f_83_02)
   {
         string result = string.Empty;
         // Same difference comparison, using j2_3f_03 and j2_3f_83. Each difference is computed in
         // long arithmetic before the comparison.
         result = ((j2_3f_03_01-j2_3f_83_01) >= (j2_3f_03_02-j2_3f_83_02)).ToString();
         return result;
   }
	  		 public string Formula1828544dd40f3493a9b317e7562a51050(Int64 j2_3f_12_01,Int64 j2_3f_84_01)
   {
         string result = string.Empty;
         result = (j2_3f_12_01-j2_3f_84_01).ToString();
         return result;
   }
	  		 public string Formula21b43a276b4cf448b8d46edaec8f1c1b6(Int64 j2_3f_12_02,Int64 j2_3f_84_02)
   {
         string result = string.Empty;
         result = (j2_3f_12_02-j2_3f_84_02).ToString();
         return result;
   }
	  		 public string Formula4766(Int64 j2_3f_12_01,Int64 j2_3f_84_01,Int64 j2_3f_12_02,Int64 j2_3f_84_02)
   {
         string result = string.Empty;
         // Same difference comparison, using j2_3f_12 and j2_3f_84.
         result = ((j2_3f_12_01-j2_3f_84_01) >= (j2_3f_12_02-j2_3f_84_02)).ToString();
         return result;
   }
	  		 public string Formula19f06fdaac5634dde98bc94565d1bd0de(Int64 j2_3f_30_01,Int64 j2_3f_85_01)
   {
         string result = string.Empty;
         result = (j2_3f_30_01-j2_3f_85_01).ToString();
         return result;
   }
	  		 public string Formula227e2208cb42d4adfaf233396de41ee72(Int64 j2_3f_30_02,Int64 j2_3f_85_02)
   {
         string result = string.Empty;
         result = (j2_3f_30_02-j2_3f_85_02).ToString();
         return result;
   }
	  		 public string Formula4767(Int64 j2_3f_30_01,Int64 j2_3f_85_01,Int64 j2_3f_30_02,Int64 j2_3f_85_02)
   {
         string result = string.Empty;
         // Same difference comparison, using j2_3f_30 and j2_3f_85.
         result = ((j2_3f_30_01-j2_3f_85_01) >= (j2_3f_30_02-j2_3f_85_02)).ToString();
         return result;
   }
	  		 public string Formula15e0748662a9e4d31b4ef3e9027ec6a5e(Int64 j2_3f_69_01,Int64 j2_3f_86_01)
   {
         string result = string.Empty;
         result = (j2_3f_69_01-j2_3f_86_01).ToString();
         return result;
   }
	  		 public string Formula29f2e9b5a455b4054b6861e4bbee34813(Int64 j2_3f_69_02,Int64 j2_3f_86_02)
   {
         string result = string.Empty;
         result = (j2_3f_69_02-j2_3f_86_02).ToString();
         return result;
   }
	  		 public string Formula4768(Int64 j2_3f_69_01,Int64 j2_3f_86_01,Int64 j2_3f_69_02,Int64 j2_3f_86_02)
   {
         string result = string.Empty;
         // Same difference comparison, using j2_3f_69 and j2_3f_86.
         result = ((j2_3f_69_01-j2_3f_86_01) >= (j2_3f_69_02-j2_3f_86_02)).ToString();
         return result;
   }
	  		 public string Formula135cc879a125247bdb1fd8e6c9c3b9566(Int64 j2_3f_70_01,Int64 j2_3f_87_01)
   {
         string result = string.Empty;
         result = (j2_3f_70_01-j2_3f_87_01).ToString();
         return result;
   }
	  		 public string Formula2719490a171c04dddab12574333b59801(Int64 j2_3f_70_02,Int64 j2_3f_87_02)
   {
         string result = string.Empty;
         result = (j2_3f_70_02-j2_3f_87_02).ToString();
         return result;
   }
	  		 public string Formula4769(Int64 j2_3f_70_01,Int64 j2_3f_87_01,Int64 j2_3f_70_02,Int64 j2_3f_87_02)
   {
         string result = string.Empty;
         // Same difference comparison, using j2_3f_70 and j2_3f_87.
         result = ((j2_3f_70_01-j2_3f_87_01) >= (j2_3f_70_02-j2_3f_87_02)).ToString();
         return result;
   }
	  		 public string Formula169227f2e527f40d8ad72ce335223b335(Int64 j2_3f_71_01,Int64 j2_3f_88_01)
   {
         string result = string.Empty;
         result = (j2_3f_71_01-j2_3f_88_01).ToString();
         return result;
   }
	  		 public string Formula2bcf94207b2a24c6da75319cfc4ac3bad(Int64 j2_3f_71_02,Int64 j2_3f_88_02)
   {
         string result = string.Empty;
         result = (j2_3f_71_02-j2_3f_88_02).ToString();
         return result;
   }
	  		 public string Formula4770(Int64 j2_3f_71_01,Int64 j2_3f_88_01,Int64 j2_3f_71_02,Int64 j2_3f_88_02)
   {
         string result = string.Empty;
         // Same difference comparison, using j2_3f_71 and j2_3f_88.
         result = ((j2_3f_71_01-j2_3f_88_01) >= (j2_3f_71_02-j2_3f_88_02)).ToString();
         return result;
   }
	  		 public string Formula1f0ce61ab867f4de4baf841106c1acfb6(Int64 j2_3f_72_01,Int64 j2_3f_89_01)
   {
         string result = string.Empty;
         // Difference of j2_3f_72_01 and j2_3f_89_01, with the same sign behavior as the earlier
         // differences: a larger subtrahend gives a negative result.
         result = (j2_3f_72_01-j2_3f_89_01).ToString();
         return result;
   }
   }
}
