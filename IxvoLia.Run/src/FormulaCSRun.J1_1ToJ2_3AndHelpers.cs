/*
 * Evaluates one set of numbered form fields as formulas that each return a string. The string is a
 * field value, a sum or ratio, or a "True"/"False" check; a check returns an empty string when its
 * code-based precondition is not met. Code membership is tested through compare, which returns "0"
 * when nothing matches. Floating-point comparisons use a 0.00001 tolerance in place of exact
 * equality. The helper region holds min, max, abs, 1-based substring and letter tests used by
 * formulas of this class.
 */
using System;

namespace IxvoLia.Run
{
	public partial class FormulaCSRun:MarshalByRefObject
	{
					public string Formula8bbd259d3eec43ddabe8cb55a75fce4ea43dc30b3cc244f08e6859aeb37db7fd(double j2_3_87_03)
				{
					string r_result = string.Empty;
					r_result = j2_3_87_03.ToString();
					
					return r_result;
				}

					/// <summary>
					/// Returns empty unless the code is 14, 24 or 25 and j2_3_02_03 is nonzero
					/// beyond tolerance; then it returns "True" only when j2_3_87_03 exceeds
					/// 0.00001, so 0.000005 gives "False".
					/// </summary>
					public string Formula955(string lsgxdm,double j2_3_02_03,double j2_3_87_03)
				{
					string r_result = string.Empty;
					string x = lsgxdm;
					string[] startArr = new string[]{"14","24","25"};
					// Math.Abs with the tolerance treats any value within 0.00001 of zero as zero,
					// in either sign.
					if((compare(x, startArr ) != "0" && Math.Abs(j2_3_02_03 - 0) > 0.00001) ){ 
						
					 r_result = (j2_3_87_03 - 0 > 0.00001).ToString();
   					}

					return r_result;
				}

					public string Formula1002d1c72c13448b5a4530031057fc14c(double j2_1_20_01)
				{
					string r_result = string.Empty;
					r_result = j2_1_20_01.ToString();
					
					return r_result;
				}

					public string Formula204b368e492f7488094318eec5ca7afb1(double j2_1_40_01,double j2_1_20_01)
				{
					string r_result = string.Empty;
					r_result = (j2_1_40_01 / j2_1_20_01).ToString();
					
					return r_result;
				}

					/// <summary>
					/// Returns empty unless the denominator is positive beyond tolerance and the
					/// code is in the listed set; this order keeps the division from running on a
					/// zero denominator.
					/// </summary>
					public string Formula310(double j2_1_20_01,string xxlbdm,double j2_1_40_01)
				{
					string r_result = string.Empty;
					if(j2_1_20_01 - 0 > 0.00001) { 
						string x = xxlbdm;
						string[] startArr = new string[]{"411","412","413","414","415","416","61"};
						if(compare(x, startArr ) != "0") { 
							
						 // Checks that the ratio lies in (5, 50] with tolerance: 100/10 = 10 gives
						 // "True", 100/20 = 5 gives "False" because 0 is not above 0.00001, and
						 // 500/10 = 50 gives "True".
						 r_result = (j2_1_40_01 / j2_1_20_01 - 5 > 0.00001 && j2_1_40_01 / j2_1_20_01 - 50 <= 0.00001).ToString();
   						}
					}

					return r_result;
				}

					public string Formula3d1539eb798c497ab9fc2bedcde0db35400299326c874d089c1f7184482ec958(double j2_3_71_01)
				{
					string r_result = string.Empty;
					r_result = j2_3_71_01.ToString();
					
					return r_result;
				}

					public string Formula1c3f4f1aabe44b1484c6c1374b7d1ad8920fb4034e62466f8da81ecd7bba946b(double j2_3_91_01)
				{
					string r_result = string.Empty;
					r_result = j2_3_91_01.ToString();
					
					return r_result;
				}

					/// <summary>
					/// All three nested conditions must hold before anything is computed; failing
					/// any of them leaves the result empty.
					/// </summary>
					public string Formula964(string lsgxdm,string xxlbdm,double j2_3_71_01,double j2_3_91_01)
				{
					string r_result = string.Empty;
					string x = lsgxdm;
					string[] startArr = new string[]{"11","12","21","22"};
					if(compare(x, startArr ) != "0") { 
						// Tests membership with direct equality rather than compare; the outcome
						// matches a compare call over these five codes.
						if(xxlbdm == "413" || xxlbdm == "414" || xxlbdm == "61" || xxlbdm == "71" || xxlbdm == "72"){ 
							if(Math.Abs(j2_3_71_01 - 0) > 0.00001){ 
								
							 r_result = (j2_3_91_01 - 0 > 0.00001).ToString();
   							}
						}
					}

					return r_result;
				}

					public string Formulab979e7d830de41fab74c7b95e8170e96bac4bb5965d34de2be96b9bbfff620fb(double j2_1_16_01)
				{
					string r_result = string.Empty;
					r_result = j2_1_16_01.ToString();
					
					return r_result;
				}

					public string Formulaa4521bfdd3e34eea9e992847e256187222f5a4a0226f46399c5c1029b2158465(double j2_1_17_01,double j2_1_18_01,double j2_1_19_01)
				{
					string r_result = string.Empty;
					r_result = (j2_1_17_01 + j2_1_18_01 + j2_1_19_01).ToString();
					
					return r_result;
				}

					/// <summary>
					/// Passes when j2_1_16_01 equals the sum of the three parts within 0.00001, so
					/// 10 against 3 + 3 + 4 gives "True"; other codes give empty.
					/// </summary>
					public string Formula931(string xxlbdm,double j2_1_16_01,double j2_1_17_01,double j2_1_18_01,double j2_1_19_01)
				{
					string r_result = string.Empty;
					if(xxlbdm == "415" || xxlbdm == "414" || xxlbdm == "412") { 
						
					 r_result = (Math.Abs(j2_1_16_01 - (j2_1_17_01 + j2_1_18_01 + j2_1_19_01)) < 0.00001).ToString();
   					}

					return r_result;
				}

					public string Formula19b86a141b4d48ee8c64ddbc45e086b6596c9275db9a4dfb90c90687b80abc9f(double j2_1_28_01)
				{
					string r_result = string.Empty;
					r_result = j2_1_28_01.ToString();
					
					return r_result;
				}

					public string Formula5c6288fa8e7d4040b9bb008a67b4439d708b1216da56410aaa191ba5a6f4ecf4(double j2_1_29_01,double j2_1_30_01,double j2_1_31_01)
				{
					string r_result = string.Empty;
					r_result = (j2_1_29_01 + j2_1_30_01 + j2_1_31_01).ToString();
					
					return r_result;
				}

					/// <summary>
					/// Applies the same code filter and equality-within-tolerance rule as
					/// Formula931, to fields 28 through 31.
					/// </summary>
					public string Formula932(string xxlbdm,double j2_1_28_01,double j2_1_29_01,double j2_1_30_01,double j2_1_31_01)
				{
					string r_result = string.Empty;
					if(xxlbdm == "415" || xxlbdm == "414" || xxlbdm == "412") { 
						
					 r_result = (Math.Abs(j2_1_28_01 - (j2_1_29_01 + j2_1_30_01 + j2_1_31_01)) < 0.00001).ToString();
   					}

					return r_result;
				}

					public string Formula1103052fe533e4cca8863c544d53342c1(double j1_1_02_01)
				{
					string r_result = string.Empty;
					r_result = j1_1_02_01.ToString();
					
					return r_result;
				}

					public string Formula21b02149b895e4ea1a9073f2a4707baab(double j1_1_03_01,double j1_1_04_01,double j1_1_05_01,double j1_1_06_01)
				{
					string r_result = string.Empty;
					r_result = (j1_1_03_01 + j1_1_04_01 + j1_1_05_01 + j1_1_06_01).ToString();
					
					return r_result;
				}

					/// <summary>
					/// Has no precondition, so it always returns "True" or "False"; it fails only
					/// when the total falls short of the parts by more than 0.00001, so 10 against
					/// 4 + 3 + 2 + 1.1 = 10.1 gives "False".
					/// </summary>
					public string Formula59(double j1_1_02_01,double j1_1_03_01,double j1_1_04_01,double j1_1_05_01,double j1_1_06_01)
				{
					string r_result = string.Empty;
					r_result = (j1_1_02_01 - (j1_1_03_01 + j1_1_04_01 + j1_1_05_01 + j1_1_06_01) >= -0.00001).ToString();
					
					return r_result;
				}

					public string Formula1a7c14d462c114f169d01fd463a5fcf95(double j1_1_07_01)
				{
					string r_result = string.Empty;
					r_result = j1_1_07_01.ToString();
					
					return r_result;
				}

					public string Formula261ef5959e88f458e939771c4a0554778(double j1_1_08_01,double j1_1_09_01,double j1_1_10_01,double j1_1_11_01)
				{
					string r_result = string.Empty;
					r_result = (j1_1_08_01 + j1_1_09_01 + j1_1_10_01 + j1_1_11_01).ToString();
					
					return r_result;
				}

					/// <summary>
					/// Applies the same rule as Formula59 to fields 07 through 11.
					/// </summary>
					public string Formula60(double j1_1_07_01,double j1_1_08_01,double j1_1_09_01,double j1_1_10_01,double j1_1_11_01)
				{
					string r_result = string.Empty;
					r_result = (j1_1_07_01 - (j1_1_08_01 + j1_1_09_01 + j1_1_10_01 + j1_1_11_01) >= -0.00001).ToString();
					
					return r_result;
				}


		#region
		

		/// <summary>
		/// Starts from the first element, so negatives are handled; an empty list returns 0.
		/// </summary>
		private double max(params double[] nums)
		{
			double result = 0;
			if (nums != null && nums.Length > 0)
				result = nums[0];
			// The first element is compared with itself, which changes nothing; max(-3, -7) starts
			// at -3 and stays there.
			foreach (double d in nums)
			{
				if (d > result)
					result = d;
			}
			return result;
		}

		private double abs(double num)
		{
			double result = 0;
			result = Math.Abs(num);
			return result;
		}

		/// <summary>
		/// Mirrors max with the comparison reversed: min(4, 2, 9) starts at 4 and ends at 2.
		/// </summary>
		private double min(params double[] nums)
		{
			double result = 0;
			if (nums != null && nums.Length > 0)
				result = nums[0];
			foreach (double d in nums)
			{
				if (d < result)
					result = d;
			}
			return result;
		}

		private long max(params long[] nums)
		{
			long result = 0;
			if (nums != null && nums.Length > 0)
				result = nums[0];
			foreach (long d in nums)
			{
				if (d > result)
					result = d;
			}
			return result;
		}

		/// <summary>
		/// Math.Abs throws OverflowException for long.MinValue, because its magnitude has no long
		/// representation.
		/// </summary>
		private long abs(long num)
		{
			long result = 0;
			result = Math.Abs(num);
			return result;
		}

		private long min(params long[] nums)
		{
			long result = 0;
			if (nums != null && nums.Length > 0)
				result = nums[0];
			foreach (long d in nums)
			{
				if (d < result)
					result = d;
			}
			return result;
		}

		/// <summary>
		/// Takes a 1-based start; subs("ABCDE", 2, 3) calls Substring(1, 3) and gives "BCD".
		/// </summary>
		private string subs(string str, int start, int length)
		{
			string result = string.Empty;
			// The second test requires the last requested character to exist, so subs("ABC", 3, 2)
			// needs length 4 and returns empty.
			if (str != null && str.Length >= start && str.Length >= start + length - 1)
			{
				result = str.Substring(start - 1, length);
			}
			return result;
		}

		/// <summary>
		/// Counts entries equal to source by ordinal string equality, so a duplicated entry is
		/// counted twice; callers compare the result against "0".
		/// </summary>
		private string compare(string source, params string[] strs)
		{
			string result;
			int count = 0;
			foreach (string str in strs)
			{
				if (str == source)
					++count;
			}
			result = count.ToString();
			return result;
		}

		/// <summary>
		/// Gives the same result as compare.
		/// </summary>
		private string at(string source, params string[] strs)
		{
			return compare(source, strs);
		}

		/// <summary>
		/// Returns "1" when the character at the 1-based index is an ASCII letter and "0"
		/// otherwise; isletter("a1", 2) reads '1' and returns "0".
		/// </summary>
		private string isletter(string source, int index)
		{
			string result;
			int count = 0;
			index--;
			// An index of zero or past the end leaves the count at 0.
			if (source.Length > index && index >= 0)
			{
				char type = source[index];
				if (type >= 65 && type <= 90)
				{
					++count;
				}
				if (type >= 97 && type <= 122)
				{
					++count;
				}
			}
			result = count.ToString();
			return result;
		}

		
		#endregion
	}
}
