/*
 * Converts numeric inputs into strings. The one-argument methods return their input's ToString.
 * The sum, product and ratio methods return the computed number as text. The numbered check
 * methods return bool.ToString(), which is "True" or "False", or string.Empty when their guard
 * condition does not hold. Most checks follow small methods that return the same operands or
 * totals, so a caller can show those values beside the verdict. Some guards call the partial
 * class's compare and subs helpers, and these methods test only whether compare yields "0" and
 * whether subs yields "X". These methods read and write no fields, so they can be called in any
 * order.
 */
using System;
namespace Beldevo.Run
{
	public partial class FormulaCSRun : MarshalByRefObject
	{
		/// <summary>
		/// Returns the argument formatted by long.ToString(). Every one-parameter long method in
		/// this file has this same body, so only the parameter name differs.
		/// </summary>
		public string Formula2827b254dcc7d4ec28178f10c3c3fbe07(long j1_1_12_01)
		{
			string a = string.Empty;
			a = j1_1_12_01.ToString();
			return a;
		}
		/// <summary>
		/// Has three possible results. It returns string.Empty when j1_3_11_01 is zero or negative,
		/// otherwise "True" or "False" by whether j1_1_12_01 is positive. For example, (5, 0) gives
		/// "False" and (0, 9) gives an empty string.
		/// </summary>
		public string Formula104(long j1_3_11_01, long j1_1_12_01)
		{
			string a = string.Empty;
			if (j1_3_11_01 > 0L)
			{
				a = (j1_1_12_01 > 0L).ToString();
			}
			return a;
		}
		public string Formula19e06742d2f104118a85cbaab784566f0(long j1_1_01_01)
		{
			string a = string.Empty;
			a = j1_1_01_01.ToString();
			return a;
		}
		public string Formula2188d33a45f044b8eb648f08677fede01(long j1_3_66_01)
		{
			string a = string.Empty;
			a = j1_3_66_01.ToString();
			return a;
		}
		public string Formula35b9a1f2a4bb54a569361027050ced96e(long j1_1_40_01)
		{
			string a = string.Empty;
			a = j1_1_40_01.ToString();
			return a;
		}
		/// <summary>
		/// Both guard conditions must hold for a verdict: j1_1_01_01 must be exactly 1 and
		/// j1_3_66_01 must be positive. So (2, 5, 7) yields an empty string even though j1_1_40_01
		/// is positive.
		/// </summary>
		public string Formula106(long j1_1_01_01, long j1_3_66_01, long j1_1_40_01)
		{
			string a = string.Empty;
			if (j1_1_01_01 == 1L && j1_3_66_01 > 0L)
			{
				a = (j1_1_40_01 > 0L).ToString();
			}
			return a;
		}
		public string Formula1d8ec80e87f1d47478bc871e6efc4152a(long j1_3f1_30_01)
		{
			string a = string.Empty;
			a = j1_3f1_30_01.ToString();
			return a;
		}
		/// <summary>
		/// Returns the same two-term total that Formula107 compares against, so a displayed total
		/// matches the checked one.
		/// </summary>
		public string Formula237952621b5fb43d3b01a818eb15b0970(long j1_1_44_01, long j1_1_50_01)
		{
			string a = string.Empty;
			a = (j1_1_44_01 + j1_1_50_01).ToString();
			return a;
		}
		/// <summary>
		/// Has no guard, so the result is always "True" or "False". The bound is inclusive: (10, 4,
		/// 6) gives "True" and (11, 4, 6) gives "False".
		/// </summary>
		public string Formula107(long j1_3f1_30_01, long j1_1_44_01, long j1_1_50_01)
		{
			string a = string.Empty;
			a = (j1_3f1_30_01 <= j1_1_44_01 + j1_1_50_01).ToString();
			return a;
		}
		public string Formula16a35f6fd32bf44e98eda1f2d5134b99c(long j1_2_01_01)
		{
			string a = string.Empty;
			a = j1_2_01_01.ToString();
			return a;
		}
		/// <summary>
		/// Gives a verdict only when subs(dwdm, 11, 1) equals "X" under ordinal, case-sensitive
		/// string ==. Otherwise the result is empty. The threshold is inclusive, so 10000 gives
		/// "True" and 9999 gives "False".
		/// </summary>
		public string Formula110(string dwdm, long j1_2_01_01)
		{
			string a = string.Empty;
			if (subs(dwdm, 11, 1) == "X")
			{
				a = (j1_2_01_01 >= 10000L).ToString();
			}
			return a;
		}
		public string Formula16c7c7f0eb5744281a7ca116ff45f6c0f(long j1_2_16_01)
		{
			string a = string.Empty;
			a = j1_2_16_01.ToString();
			return a;
		}
		public string Formula293fcb5c2bfe44e6da6d4e4e3d2ff5800(long j1_2_35_01)
		{
			string a = string.Empty;
			a = j1_2_35_01.ToString();
			return a;
		}
		public string Formula111(long j1_2_16_01, long j1_2_35_01)
		{
			string a = string.Empty;
			// The >= comparison is inclusive, so equal values such as (8, 8) give "True".
			a = (j1_2_16_01 >= j1_2_35_01).ToString();
			return a;
		}
		public string Formula1f58797d2be874ec5bb9076a1427c42a3(long j1_2_10_01)
		{
			string a = string.Empty;
			a = j1_2_10_01.ToString();
			return a;
		}
		public string Formula2e30f9e2e6b194419add7e9399c20c42d(long j1_2_09_01)
		{
			string a = string.Empty;
			a = j1_2_09_01.ToString();
			return a;
		}
		public string Formula113(long j1_2_10_01, long j1_2_09_01)
		{
			string a = string.Empty;
			// This compares in the opposite direction to its neighbours: it passes when j1_2_10_01
			// is at most j1_2_09_01.
			a = (j1_2_10_01 <= j1_2_09_01).ToString();
			return a;
		}
		public string Formula1bfa54a4570e84ffd968c6a38b6834241(long j1_2_11_01)
		{
			string a = string.Empty;
			a = j1_2_11_01.ToString();
			return a;
		}
		public string Formula267f9a7353a8d492588e16b78aa00bce5(long j1_2_12_01, long j1_2_13_01, long j1_2_14_01)
		{
			string a = string.Empty;
			// This is the same three-term total that Formula114 uses on its right-hand side.
			a = (j1_2_12_01 + j1_2_13_01 + j1_2_14_01).ToString();
			return a;
		}
		public string Formula114(long j1_2_11_01, long j1_2_12_01, long j1_2_13_01, long j1_2_14_01)
		{
			string a = string.Empty;
			// Passes when j1_2_11_01 covers the three-term total inclusively. For example, (10, 2,
			// 3, 5) gives "True" and (9, 2, 3, 5) gives "False".
			a = (j1_2_11_01 >= j1_2_12_01 + j1_2_13_01 + j1_2_14_01).ToString();
			return a;
		}
		public string Formula1c311ab7d7fd2436b89143bcbbb5db94b(long j1_2_11_01)
		{
			string a = string.Empty;
			a = j1_2_11_01.ToString();
			return a;
		}
		public string Formula2800b2e1c22de40149069719dff70557e(long j1_2_11_01)
		{
			string a = string.Empty;
			a = j1_2_11_01.ToString();
			return a;
		}
		public string Formula35105c3aeb6df4f45b48ac2a9bb3358d6(long j1_2_12_01)
		{
			string a = string.Empty;
			a = j1_2_12_01.ToString();
			return a;
		}
		/// <summary>
		/// Applies two guards in sequence: j1_2_11_01 must be positive, then compare must return
		/// anything other than "0". If both pass, the result is "True" when j1_2_11_01 and
		/// j1_2_12_01 differ. So (3, code, 3) gives "False".
		/// </summary>
		public string Formula115(long j1_2_11_01, string lsgxdm, long j1_2_12_01)
		{
			string a = string.Empty;
			if (j1_2_11_01 > 0L)
			{
				string e = lsgxdm;
				// A new four-element array is built on each call, and editing these codes changes
				// what compare receives.
				string[] b = new string[4];
				b[0] = "11";
				b[1] = "12";
				b[2] = "21";
				b[3] = "22";
				if (compare(e, b) != "0")
				{
					// The expression !(x == y) is the same test as x != y.
					a = (!(j1_2_11_01 == j1_2_12_01)).ToString();
				}
			}
			return a;
		}
		public string Formula1971f05dde6df4ffbbc9f3353eaf68a1e(long j1_2_15_01)
		{
			string a = string.Empty;
			a = j1_2_15_01.ToString();
			return a;
		}
		public string Formula2321f2edd887d419094dff41ad3c59910(long j1_2_16_01)
		{
			string a = string.Empty;
			a = j1_2_16_01.ToString();
			return a;
		}
		public string Formula116(long j1_2_15_01, long j1_2_16_01)
		{
			string a = string.Empty;
			a = (j1_2_15_01 >= j1_2_16_01).ToString();
			return a;
		}
		public string Formula1086088c4d5544c15a2c42ed47e3804f5(long j1_2_16_01)
		{
			string a = string.Empty;
			a = j1_2_16_01.ToString();
			return a;
		}
		public string Formula2dd0292ff224e475f88e599f68fb2b58a(long j1_2_17_01)
		{
			string a = string.Empty;
			a = j1_2_17_01.ToString();
			return a;
		}
		public string Formula117(long j1_2_16_01, long j1_2_17_01)
		{
			string a = string.Empty;
			a = (j1_2_16_01 >= j1_2_17_01).ToString();
			return a;
		}
		public string Formula1114021ff1724429ba7637f9786e89a7b(long j1_2_21_01)
		{
			string a = string.Empty;
			a = j1_2_21_01.ToString();
			return a;
		}
		public string Formula22f25c4c8e22a47ebb82a7374df8fd8b9(long j1_2_22_01, long j1_2_23_01, long j1_2_24_01, long j1_2_26_01)
		{
			string a = string.Empty;
			// This sum takes items 22, 23, 24 and 26, skipping j1_2_25_01, and Formula118 repeats
			// exactly these four terms.
			a = (j1_2_22_01 + j1_2_23_01 + j1_2_24_01 + j1_2_26_01).ToString();
			return a;
		}
		public string Formula118(long j1_2_21_01, long j1_2_22_01, long j1_2_23_01, long j1_2_24_01, long j1_2_26_01)
		{
			string a = string.Empty;
			// Has no guard, so the result is always "True" or "False". The comparison is
			// inclusive: (10, 1, 2, 3, 4) gives "True".
			a = (j1_2_21_01 >= j1_2_22_01 + j1_2_23_01 + j1_2_24_01 + j1_2_26_01).ToString();
			return a;
		}
		public string Formula1e14f02501c35467587f328f55ff14237(long j1_2_24_01)
		{
			string a = string.Empty;
			a = j1_2_24_01.ToString();
			return a;
		}
		public string Formula2a98fb48045d84d83ab150acb1c4f0836(long j1_2_25_01)
		{
			string a = string.Empty;
			a = j1_2_25_01.ToString();
			return a;
		}
		public string Formula119(long j1_2_24_01, long j1_2_25_01)
		{
			string a = string.Empty;
			a = (j1_2_24_01 >= j1_2_25_01).ToString();
			return a;
		}
		public string Formula113d74f549ad5410b84d5ccd994f5b532(long j1_2_28_01)
		{
			string a = string.Empty;
			a = j1_2_28_01.ToString();
			return a;
		}
		public string Formula213b18478b0f7407fb2bc148294255a7e(long j1_2_29_01)
		{
			string a = string.Empty;
			a = j1_2_29_01.ToString();
			return a;
		}
		public string Formula120(long j1_2_28_01, long j1_2_29_01)
		{
			string a = string.Empty;
			// Returns "True" when j1_2_28_01 equals or exceeds j1_2_29_01.
			a = (j1_2_28_01 >= j1_2_29_01).ToString();
			return a;
		}
		public string Formula13b52d2346fb34efaabda863693ba54bd(long j1_2_33_01)
		{
			string a = string.Empty;
			a = j1_2_33_01.ToString();
			return a;
		}
		public string Formula232985fa1dfac4ddc9a7676d1ffefbc13(long j1_2_34_01)
		{
			string a = string.Empty;
			a = j1_2_34_01.ToString();
			return a;
		}
		public string Formula121(long j1_2_33_01, long j1_2_34_01)
		{
			string a = string.Empty;
			// Uses the same inclusive >= test as its neighbours, applied to items 33 and 34.
			a = (j1_2_33_01 >= j1_2_34_01).ToString();
			return a;
		}
		public string Formula179d66150b53244bdb02fc1aba71eab47(long j1_2_35_01)
		{
			string a = string.Empty;
			a = j1_2_35_01.ToString();
			return a;
		}
		public string Formula268eca60262db455992ac7888e1fdd830(long j1_2_36_01)
		{
			string a = string.Empty;
			a = j1_2_36_01.ToString();
			return a;
		}
		public string Formula123(long j1_2_35_01, long j1_2_36_01)
		{
			string a = string.Empty;
			a = (j1_2_35_01 >= j1_2_36_01).ToString();
			return a;
		}
		public string Formula12320d9540ba849f39f35c593ce82885f(long j1_2_17_01)
		{
			string a = string.Empty;
			a = j1_2_17_01.ToString();
			return a;
		}
		public string Formula2e5037470605f460aa88e231f942d6ff1(long j1_2_36_01)
		{
			string a = string.Empty;
			a = j1_2_36_01.ToString();
			return a;
		}
		public string Formula124(long j1_2_17_01, long j1_2_36_01)
		{
			string a = string.Empty;
			// Compares j1_2_17_01 with j1_2_36_01 inclusively, with no guard.
			a = (j1_2_17_01 >= j1_2_36_01).ToString();
			return a;
		}
		public string Formula1517f9f26d2bb403ea5525730b187dc72(long j1_2_04_01)
		{
			string a = string.Empty;
			a = j1_2_04_01.ToString();
			return a;
		}
		public string Formula26d6f60648d9342f5a755733fa609060a(long j1_2_04_01)
		{
			string a = string.Empty;
			a = j1_2_04_01.ToString();
			return a;
		}
		/// <summary>
		/// Gives a verdict only for a positive j1_2_04_01 whose lsgxdm passes the compare guard.
		/// The threshold 200000 is inclusive, so 200000 gives "True" and 199999 gives "False".
		/// </summary>
		public string Formula125(long j1_2_04_01, string lsgxdm)
		{
			string a = string.Empty;
			if (j1_2_04_01 > 0L)
			{
				string e = lsgxdm;
				string[] b = new string[4];
				b[0] = "11";
				b[1] = "12";
				b[2] = "21";
				b[3] = "22";
				if (compare(e, b) != "0")
				{
					a = (j1_2_04_01 >= 200000L).ToString();
				}
			}
			return a;
		}
		public string Formula1d55e3c5a1de644d39d2540b8952312d5(long j1_2_04_01)
		{
			string a = string.Empty;
			a = j1_2_04_01.ToString();
			return a;
		}
		/// <summary>
		/// Has no numeric guard; only compare gates this check. The verdict is "True" only when
		/// j1_2_04_01 is exactly zero.
		/// </summary>
		public string Formula126(string lsgxdm, long j1_2_04_01)
		{
			string a = string.Empty;
			string e = lsgxdm;
			// This list of three codes, 14, 24 and 25, also gates Formula129, 130 and 131.
			string[] b = new string[3];
			b[0] = "14";
			b[1] = "24";
			b[2] = "25";
			if (compare(e, b) != "0")
			{
				a = (j1_2_04_01 == 0L).ToString();
			}
			return a;
		}
		public string Formula1790e570e8b2147beb867b375e341abe9(long j1_2_28_01)
		{
			string a = string.Empty;
			a = j1_2_28_01.ToString();
			return a;
		}
		public string Formula2de1af47496cf40c7b8ce5aa6e1aa5d09(double j1_2_12_01, double j1_2_28_01)
		{
			string a = string.Empty;
			// Has no zero check. In double arithmetic, a zero denominator yields infinity, or NaN
			// for 0/0, which is then formatted as text. The formatting follows the current
			// culture.
			a = (j1_2_12_01 / j1_2_28_01).ToString();
			return a;
		}
		/// <summary>
		/// Has a body identical to the previous method's.
		/// </summary>
		public string Formula33028d8dc75f945338470595080fbbdc4(double j1_2_12_01, double j1_2_28_01)
		{
			string a = string.Empty;
			a = (j1_2_12_01 / j1_2_28_01).ToString();
			return a;
		}
		/// <summary>
		/// Divides only after j1_2_28_01 &gt; 0, so zero and negative denominators yield an empty
		/// string. Both bounds are exclusive: 29/20 = 1.45 gives "True", 30/20 = 1.5 gives "False",
		/// and 10/20 = 0.5 gives "False".
		/// </summary>
		public string Formula127(double j1_2_28_01, double j1_2_12_01)
		{
			string a = string.Empty;
			if (j1_2_28_01 > 0d)
			{
				a = (j1_2_12_01 / j1_2_28_01 > 0.5 && j1_2_12_01 / j1_2_28_01 < 1.5).ToString();
			}
			return a;
		}
		public string Formula1034bea32a29f45fb93778d0b65825997(long j1_2_09_01)
		{
			string a = string.Empty;
			a = j1_2_09_01.ToString();
			return a;
		}
		/// <summary>
		/// Uses an exact ordinal match on "25". A null or any other lsgxdm leaves the result empty
		/// rather than "False".
		/// </summary>
		public string Formula128(string lsgxdm, long j1_2_09_01)
		{
			string a = string.Empty;
			if (lsgxdm == "25")
			{
				a = (j1_2_09_01 == 0L).ToString();
			}
			return a;
		}
		public string Formula1cf9ed292cf7a4f43982d41aec3ee7e38(long j1_2_12_01)
		{
			string a = string.Empty;
			a = j1_2_12_01.ToString();
			return a;
		}
		public string Formula275d4dc03b95345b2852d693c17e3d32f(long j1_2_28_01)
		{
			string a = string.Empty;
			a = j1_2_28_01.ToString();
			return a;
		}
		public string Formula129(string lsgxdm, long j1_2_12_01, long j1_2_28_01)
		{
			string a = string.Empty;
			string e = lsgxdm;
			string[] b = new string[3];
			b[0] = "14";
			b[1] = "24";
			b[2] = "25";
			if (compare(e, b) != "0")
			{
				// Passes only when the two values are exactly equal, once the compare guard is
				// passed.
				a = (j1_2_12_01 == j1_2_28_01).ToString();
			}
			return a;
		}
		public string Formula1a73e6c0547fa4cb2ae5d552874de6ea9(long j1_2_16_01)
		{
			string a = string.Empty;
			a = j1_2_16_01.ToString();
			return a;
		}
		public string Formula130(string lsgxdm, long j1_2_16_01)
		{
			string a = string.Empty;
			string e = lsgxdm;
			string[] b = new string[3];
			b[0] = "14";
			b[1] = "24";
			b[2] = "25";
			if (compare(e, b) != "0")
			{
				// The bound is strict, so 4999999 gives "True" and 5000000 gives "False".
				a = (j1_2_16_01 < 5000000L).ToString();
			}
			return a;
		}
		public string Formula1b702831579ad4ae8a77bc92c987be48d(long j1_2_02_01, long j1_2_09_01)
		{
			string a = string.Empty;
			// This is the same two-term total used on the left of Formula131 and in the guard of
			// Formula160.
			a = (j1_2_02_01 + j1_2_09_01).ToString();
			return a;
		}
		public string Formula20ed8cb7812f742e2afe72129e0081549(long j1_2_11_01, long j1_2_15_01, long j1_2_27_01)
		{
			string a = string.Empty;
			a = (j1_2_11_01 + j1_2_15_01 + j1_2_27_01).ToString();
			return a;
		}
		/// <summary>
		/// Passes when items 02 plus 09 are strictly less than items 11, 15 and 27 combined. For
		/// example, (code, 1, 2, 1, 1, 1) gives "False" because 3 &lt; 3 fails.
		/// </summary>
		public string Formula131(string lsgxdm, long j1_2_02_01, long j1_2_09_01, long j1_2_11_01, long j1_2_15_01, long j1_2_27_01)
		{
			string a = string.Empty;
			string e = lsgxdm;
			string[] b = new string[3];
			b[0] = "14";
			b[1] = "24";
			b[2] = "25";
			if (compare(e, b) != "0")
			{
				a = (j1_2_02_01 + j1_2_09_01 < j1_2_11_01 + j1_2_15_01 + j1_2_27_01).ToString();
			}
			return a;
		}
		public string Formula1fe28185e64cd47dbbf1ad93e84cf0b48(long j1_2_33_01)
		{
			string a = string.Empty;
			a = j1_2_33_01.ToString();
			return a;
		}
		public string Formula27ae9fab356c444a4b6d62ae506a50546(double j1_2_24_01, double j1_2_33_01)
		{
			string a = string.Empty;
			// Has the same unguarded division as Formula2de1…, so a zero j1_2_33_01 yields
			// infinity or NaN text.
			a = (j1_2_24_01 / j1_2_33_01).ToString();
			return a;
		}
		public string Formula3ba76db3a1bda427192f4e486000ed56d(double j1_2_24_01, double j1_2_33_01)
		{
			string a = string.Empty;
			a = (j1_2_24_01 / j1_2_33_01).ToString();
			return a;
		}
		/// <summary>
		/// Uses the same exclusive 0.5 to 1.5 window as Formula127, applied to items 24 and 33. A
		/// ratio of exactly 1.5 fails.
		/// </summary>
		public string Formula132(double j1_2_33_01, double j1_2_24_01)
		{
			string a = string.Empty;
			if (j1_2_33_01 > 0d)
			{
				a = (j1_2_24_01 / j1_2_33_01 > 0.5 && j1_2_24_01 / j1_2_33_01 < 1.5).ToString();
			}
			return a;
		}
		public string Formula13af43d2ecf1a4a3287275f6abd9ffcaf(long j1_2_34_01)
		{
			string a = string.Empty;
			a = j1_2_34_01.ToString();
			return a;
		}
		public string Formula2c02bb840ca5040819611edc86c79d41b(double j1_2_25_01, double j1_2_34_01)
		{
			string a = string.Empty;
			// The ratio is unguarded, so a zero j1_2_34_01 yields infinity or NaN text.
			a = (j1_2_25_01 / j1_2_34_01).ToString();
			return a;
		}
		/// <summary>
		/// Gives a verdict only when j1_2_34_01 is positive; for example, 12/10 = 1.2 gives "True".
		/// </summary>
		public string Formula133(double j1_2_34_01, double j1_2_25_01)
		{
			string a = string.Empty;
			if (j1_2_34_01 > 0d)
			{
				a = (j1_2_25_01 / j1_2_34_01 > 0.5 && j1_2_25_01 / j1_2_34_01 < 1.5).ToString();
			}
			return a;
		}
		public string Formula11d656242b2aa438db64bcf1ee4832bb4(long j1_2_16_01)
		{
			string a = string.Empty;
			a = j1_2_16_01.ToString();
			return a;
		}
		/// <summary>
		/// Only two codes, 21 and 22, feed compare here. The bound is strict, so 9999999 gives
		/// "True" and 10000000 gives "False".
		/// </summary>
		public string Formula134(string lsgxdm, long j1_2_16_01)
		{
			string a = string.Empty;
			string e = lsgxdm;
			string[] b = new string[2];
			b[0] = "21";
			b[1] = "22";
			if (compare(e, b) != "0")
			{
				a = (j1_2_16_01 < 10000000L).ToString();
			}
			return a;
		}
		public string Formula1f7b26c8663544f3cb7fa191d33e3de3e(long j1_2_27_01)
		{
			string a = string.Empty;
			a = j1_2_27_01.ToString();
			return a;
		}
		/// <summary>
		/// Passes when j1_2_27_01 is exactly zero, once the four-code compare guard is passed.
		/// </summary>
		public string Formula135(string lsgxdm, long j1_2_27_01)
		{
			string a = string.Empty;
			string e = lsgxdm;
			string[] b = new string[4];
			b[0] = "11";
			b[1] = "12";
			b[2] = "21";
			b[3] = "22";
			if (compare(e, b) != "0")
			{
				a = (j1_2_27_01 == 0L).ToString();
			}
			return a;
		}
		public string Formula16344fd5867ac42fca0ade330689ff112(long j1_2_17_01)
		{
			string a = string.Empty;
			a = j1_2_17_01.ToString();
			return a;
		}
		/// <summary>
		/// Gives a verdict only when lsgxdm is exactly "25", and requires j1_2_17_01 to be zero.
		/// </summary>
		public string Formula136(string lsgxdm, long j1_2_17_01)
		{
			string a = string.Empty;
			if (lsgxdm == "25")
			{
				a = (j1_2_17_01 == 0L).ToString();
			}
			return a;
		}
		public string Formula11f567ae5027f472c973d454e10dd6a96(long j1_2_01_01)
		{
			string a = string.Empty;
			a = j1_2_01_01.ToString();
			return a;
		}
		public string Formula244397e979bfb438f9011f2bcf59fbe25(long j1_2_02_01, long j1_2_09_01, long j1_2_11_01, long j1_2_15_01, long j1_2_18_01, long j1_2_19_01, long j1_2_20_01, long j1_2_21_01, long j1_2_27_01)
		{
			string a = string.Empty;
			// Adds nine items, skipping items 03–08, 10, 12–14, 16 and 17. This matches the
			// right-hand side of Formula137 term for term.
			a = (j1_2_02_01 + j1_2_09_01 + j1_2_11_01 + j1_2_15_01 + j1_2_18_01 + j1_2_19_01 + j1_2_20_01 + j1_2_21_01 + j1_2_27_01).ToString();
			return a;
		}
		public string Formula137(long j1_2_01_01, long j1_2_02_01, long j1_2_09_01, long j1_2_11_01, long j1_2_15_01, long j1_2_18_01, long j1_2_19_01, long j1_2_20_01, long j1_2_21_01, long j1_2_27_01)
		{
			string a = string.Empty;
			// Has no guard and needs exact equality: any difference of even 1 gives "False". In
			// C#'s default unchecked context, a sum that exceeds long's range wraps around instead
			// of throwing.
			a = (j1_2_01_01 == j1_2_02_01 + j1_2_09_01 + j1_2_11_01 + j1_2_15_01 + j1_2_18_01 + j1_2_19_01 + j1_2_20_01 + j1_2_21_01 + j1_2_27_01).ToString();
			return a;
		}
		public string Formula15b76930aabad436098aee7cf7b71075e(long j1_2_02_01)
		{
			string a = string.Empty;
			a = j1_2_02_01.ToString();
			return a;
		}
		public string Formula2e5f592c3984f47cda2ebe238ffefcf57(long j1_2_03_01, long j1_2_04_01, long j1_2_05_01, long j1_2_06_01, long j1_2_07_01, long j1_2_08_01)
		{
			string a = string.Empty;
			// Items 03 through 08 make up the total that Formula138 compares with j1_2_02_01.
			a = (j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01 + j1_2_07_01 + j1_2_08_01).ToString();
			return a;
		}
		public string Formula138(long j1_2_02_01, long j1_2_03_01, long j1_2_04_01, long j1_2_05_01, long j1_2_06_01, long j1_2_07_01, long j1_2_08_01)
		{
			string a = string.Empty;
			// Requires exact equality. For example, (21, 1, 2, 3, 4, 5, 6) gives "True".
			a = (j1_2_02_01 == j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01 + j1_2_07_01 + j1_2_08_01).ToString();
			return a;
		}
		public string Formula117259f0287124b919192482867bc58be(long j1_2_32_01)
		{
			string a = string.Empty;
			a = j1_2_32_01.ToString();
			return a;
		}
		public string Formula139(string lsgxdm, long j1_2_32_01)
		{
			string a = string.Empty;
			// Uses the same "25"-only guard as Formula128 and Formula136, here applied to
			// j1_2_32_01.
			if (lsgxdm == "25")
			{
				a = (j1_2_32_01 == 0L).ToString();
			}
			return a;
		}
		public string Formula162153f83d9c1473ba5ba6545c003bcde(long j1_2_01_01)
		{
			string a = string.Empty;
			a = j1_2_01_01.ToString();
			return a;
		}
		public string Formula2d8091b9fe80845c19604d5915c36e06f(long j1_2f1_01_01)
		{
			string a = string.Empty;
			a = j1_2f1_01_01.ToString();
			return a;
		}
		public string Formula141(long j1_2_01_01, long j1_2f1_01_01)
		{
			string a = string.Empty;
			// The inclusive comparison lets j1_2_01_01 equal j1_2f1_01_01.
			a = (j1_2_01_01 >= j1_2f1_01_01).ToString();
			return a;
		}
		public string Formula1a43544ab9f7f4e06b5dce73af83c5880(long j1_2_16_01)
		{
			string a = string.Empty;
			a = j1_2_16_01.ToString();
			return a;
		}
		public string Formula2095280fd4b124aa68a53aa1c48206d1e(long j1_2f1_04_01, long j1_2f1_06_01, long j1_2f1_07_01, long j1_2f1_08_01)
		{
			string a = string.Empty;
			// This sum takes f1 items 04, 06, 07 and 08, leaving out f1 item 05, which Formula143
			// checks separately.
			a = (j1_2f1_04_01 + j1_2f1_06_01 + j1_2f1_07_01 + j1_2f1_08_01).ToString();
			return a;
		}
		public string Formula142(long j1_2_16_01, long j1_2f1_04_01, long j1_2f1_06_01, long j1_2f1_07_01, long j1_2f1_08_01)
		{
			string a = string.Empty;
			// Requires exact equality between j1_2_16_01 and the four-term f1 total.
			a = (j1_2_16_01 == j1_2f1_04_01 + j1_2f1_06_01 + j1_2f1_07_01 + j1_2f1_08_01).ToString();
			return a;
		}
		public string Formula1c0ca51cb8be04d979a2c3a3ec02e7f69(long j1_2_03_01)
		{
			string a = string.Empty;
			a = j1_2_03_01.ToString();
			return a;
		}
		public string Formula2b48129f9c04348d08efc28a7e0ed9948(long j1_2f1_05_01)
		{
			string a = string.Empty;
			a = j1_2f1_05_01.ToString();
			return a;
		}
		public string Formula143(long j1_2_03_01, long j1_2f1_05_01)
		{
			string a = string.Empty;
			a = (j1_2_03_01 >= j1_2f1_05_01).ToString();
			return a;
		}
		public string Formula1a07bbdead49247aeaa96047cbefff2e3(long j1_2_01_01)
		{
			string a = string.Empty;
			a = j1_2_01_01.ToString();
			return a;
		}
		public string Formula25b845fd63a1c464dae37ede1748fa9e3(double j1_2f1_01_01, double j1_2_01_01)
		{
			string a = string.Empty;
			// Note the argument order: the numerator comes first here, and a zero j1_2_01_01
			// yields infinity or NaN text.
			a = (j1_2f1_01_01 / j1_2_01_01).ToString();
			return a;
		}
		/// <summary>
		/// Gives a verdict only when j1_2_01_01 is positive, and the upper bound is inclusive. For
		/// example, 60/100 = 0.6 gives "True" and 61/100 gives "False".
		/// </summary>
		public string Formula146(double j1_2_01_01, double j1_2f1_01_01)
		{
			string a = string.Empty;
			if (j1_2_01_01 > 0d)
			{
				a = (j1_2f1_01_01 / j1_2_01_01 <= 0.6).ToString();
			}
			return a;
		}
		public string Formula1baa4ac0fea76460699e169a94715f3df(long j1_2_03_01)
		{
			string a = string.Empty;
			a = j1_2_03_01.ToString();
			return a;
		}
		public string Formula2caf72754171d43c9b9d63621d4de00f3(double j1_2f1_05_01, double j1_2_03_01)
		{
			string a = string.Empty;
			a = (j1_2f1_05_01 / j1_2_03_01).ToString();
			return a;
		}
		/// <summary>
		/// Uses the same shape as Formula146 with a 0.1 limit: 5/100 gives "True", 11/100 gives
		/// "False", and j1_2_03_01 at or below zero gives an empty string.
		/// </summary>
		public string Formula147(double j1_2_03_01, double j1_2f1_05_01)
		{
			string a = string.Empty;
			if (j1_2_03_01 > 0d)
			{
				a = (j1_2f1_05_01 / j1_2_03_01 <= 0.1).ToString();
			}
			return a;
		}
		public string Formula1e07a6c97285d4b13b588160a180aa357(long j1_2_07_01)
		{
			string a = string.Empty;
			a = j1_2_07_01.ToString();
			return a;
		}
		public string Formula2137dc27bf3a54b87b63f011743900b7f(long j1_2f1_03_01)
		{
			string a = string.Empty;
			a = j1_2f1_03_01.ToString();
			return a;
		}
		public string Formula150(long j1_2_07_01, long j1_2f1_03_01)
		{
			string a = string.Empty;
			// Has no guard and requires exact equality between the two long values.
			a = (j1_2_07_01 == j1_2f1_03_01).ToString();
			return a;
		}
		public string Formula1fbcea17a3735411c84b83b05909f9106(long j1_3_76_01)
		{
			string a = string.Empty;
			a = j1_3_76_01.ToString();
			return a;
		}
		public string Formula231deada2bb5244dbb2cb10ca2cc2a738(long j1_2_01_01)
		{
			string a = string.Empty;
			a = j1_2_01_01.ToString();
			return a;
		}
		public string Formula154(long j1_3_76_01, long j1_2_01_01)
		{
			string a = string.Empty;
			// The comparison is strict, so equal values give "False".
			a = (j1_3_76_01 < j1_2_01_01).ToString();
			return a;
		}
		public string Formula1026ae2c8a4cd488a85d7ceda572687a6(long j1_2_03_01)
		{
			string a = string.Empty;
			a = j1_2_03_01.ToString();
			return a;
		}
		public string Formula2e115f185e3374474a0b020a6d518ddf2(long j1_3_01_05)
		{
			string a = string.Empty;
			a = j1_3_01_05.ToString();
			return a;
		}
		/// <summary>
		/// Gives a verdict only when j1_2_03_01 is positive, then requires j1_3_01_05 to be
		/// positive too.
		/// </summary>
		public string Formula155(long j1_2_03_01, long j1_3_01_05)
		{
			string a = string.Empty;
			if (j1_2_03_01 > 0L)
			{
				a = (j1_3_01_05 > 0L).ToString();
			}
			return a;
		}
		public string Formula11f0f4c32942042fcb6a664b90957711d(long j1_2_04_01, long j1_2_05_01, long j1_2_06_01)
		{
			string a = string.Empty;
			// This total of items 04, 05 and 06 is the same one that forms the first guard of
			// Formula156.
			a = (j1_2_04_01 + j1_2_05_01 + j1_2_06_01).ToString();
			return a;
		}
		public string Formula2b05f203d86504db0a38625aa08692640(long j1_3_01_04)
		{
			string a = string.Empty;
			a = j1_3_01_04.ToString();
			return a;
		}
		public string Formula3de592199d9084a82914793301270c782(long j1_3_01_04)
		{
			string a = string.Empty;
			a = j1_3_01_04.ToString();
			return a;
		}
		public string Formula44fc78add28d04e21a28744373c63a20b(long j1_3_01_05)
		{
			string a = string.Empty;
			a = j1_3_01_05.ToString();
			return a;
		}
		/// <summary>
		/// Needs a positive three-term total and a positive j1_3_01_04 before it judges. It then
		/// returns "True" when j1_3_01_04 differs from j1_3_01_05.
		/// </summary>
		public string Formula156(long j1_2_04_01, long j1_2_05_01, long j1_2_06_01, long j1_3_01_04, long j1_3_01_05)
		{
			string a = string.Empty;
			if (j1_2_04_01 + j1_2_05_01 + j1_2_06_01 > 0L && j1_3_01_04 > 0L)
			{
				a = (!(j1_3_01_04 == j1_3_01_05)).ToString();
			}
			return a;
		}
		public string Formula153ebea32cec24c36888921a7a660b597(long j1_2_07_01, long j1_2_08_01)
		{
			string a = string.Empty;
			a = (j1_2_07_01 + j1_2_08_01).ToString();
			return a;
		}
		public string Formula248bfb98b03544f67949fc3254c9cf166(long j1_3_01_03)
		{
			string a = string.Empty;
			a = j1_3_01_03.ToString();
			return a;
		}
		public string Formula3fa9b5ead2809430fa8461c107e93bfe0(long j1_3_01_03)
		{
			string a = string.Empty;
			a = j1_3_01_03.ToString();
			return a;
		}
		public string Formula4f9cf6100be53420e91e815a60cbc7009(long j1_3_01_04)
		{
			string a = string.Empty;
			a = j1_3_01_04.ToString();
			return a;
		}
		/// <summary>
		/// Follows the same pattern one level up: it is guarded by items 07 plus 08 and a positive
		/// j1_3_01_03, and passes when j1_3_01_03 differs from j1_3_01_04.
		/// </summary>
		public string Formula157(long j1_2_07_01, long j1_2_08_01, long j1_3_01_03, long j1_3_01_04)
		{
			string a = string.Empty;
			if (j1_2_07_01 + j1_2_08_01 > 0L && j1_3_01_03 > 0L)
			{
				a = (!(j1_3_01_03 == j1_3_01_04)).ToString();
			}
			return a;
		}
		public string Formula1232c3ac51f0e4cdea958388a90633a3b(long j1_2_09_01)
		{
			string a = string.Empty;
			a = j1_2_09_01.ToString();
			return a;
		}
		public string Formula21b6c47249637489a85dfaf3db8af5c4f(long j1_3_01_02)
		{
			string a = string.Empty;
			a = j1_3_01_02.ToString();
			return a;
		}
		public string Formula3f34d416fbb944f6f8ebb78de953c3163(long j1_3_01_02)
		{
			string a = string.Empty;
			a = j1_3_01_02.ToString();
			return a;
		}
		public string Formula4af5d12e09c3f45b1bdf27a5fdcd77993(long j1_3_01_03)
		{
			string a = string.Empty;
			a = j1_3_01_03.ToString();
			return a;
		}
		/// <summary>
		/// Follows the same pattern again, with j1_2_09_01 and j1_3_01_02 both required to be
		/// positive. The verdict is "True" when j1_3_01_02 differs from j1_3_01_03.
		/// </summary>
		public string Formula158(long j1_2_09_01, long j1_3_01_02, long j1_3_01_03)
		{
			string a = string.Empty;
			if (j1_2_09_01 > 0L && j1_3_01_02 > 0L)
			{
				a = (!(j1_3_01_02 == j1_3_01_03)).ToString();
			}
			return a;
		}
		public string Formula16477b2e3fd0a4387b97fc85e3927c4a0(long j1_3_01_01)
		{
			string a = string.Empty;
			a = j1_3_01_01.ToString();
			return a;
		}
		public string Formula2a365cf38175045b4948761cdac8bd04e(long j1_2_01_01)
		{
			string a = string.Empty;
			a = j1_2_01_01.ToString();
			return a;
		}
		/// <summary>
		/// Gives a verdict only when j1_3_01_01 is positive, then requires j1_2_01_01 to be
		/// positive too.
		/// </summary>
		public string Formula159(long j1_3_01_01, long j1_2_01_01)
		{
			string a = string.Empty;
			if (j1_3_01_01 > 0L)
			{
				a = (j1_2_01_01 > 0L).ToString();
			}
			return a;
		}
		public string Formula1c13b1036baae4ac38ed006b8be0bf687(long j1_2_01_01)
		{
			string a = string.Empty;
			a = j1_2_01_01.ToString();
			return a;
		}
		public string Formula21b44107db202404798b345fef84b574b(long j1_2_02_01, long j1_2_09_01)
		{
			string a = string.Empty;
			a = (j1_2_02_01 + j1_2_09_01).ToString();
			return a;
		}
		public string Formula3bcaef8cf08454128bd36137e0e652f1b(long j1_3_01_01)
		{
			string a = string.Empty;
			a = j1_3_01_01.ToString();
			return a;
		}
		public string Formula41650aa89ca4b43a998c94c98519676df(long j1_3_01_01)
		{
			string a = string.Empty;
			a = j1_3_01_01.ToString();
			return a;
		}
		public string Formula5374d4c29cfed43c6a228626084c3f8bd(long j1_3_01_02)
		{
			string a = string.Empty;
			a = j1_3_01_02.ToString();
			return a;
		}
		/// <summary>
		/// Applies only when j1_2_01_01 differs from items 02 plus 09 and j1_3_01_01 is positive.
		/// It then passes when j1_3_01_01 differs from j1_3_01_02.
		/// </summary>
		public string Formula160(long j1_2_01_01, long j1_2_02_01, long j1_2_09_01, long j1_3_01_01, long j1_3_01_02)
		{
			string a = string.Empty;
			if (j1_2_01_01 != j1_2_02_01 + j1_2_09_01 && j1_3_01_01 > 0L)
			{
				a = (!(j1_3_01_01 == j1_3_01_02)).ToString();
			}
			return a;
		}
		public string Formula1e038727d76f242309f49ed23dbb7c8e9(long j1_2_01_01, long j1_3_01_01)
		{
			string a = string.Empty;
			// This long product is the value whose nonzero test guards Formula161, though that
			// method computes it in double.
			a = (j1_2_01_01 * j1_3_01_01).ToString();
			return a;
		}
		public string Formula274e43f0b629d45a7b4c0610a2acfc4f7(double j1_3_01_01, double j1_2_01_01)
		{
			string a = string.Empty;
			// Has an unguarded division, so a zero j1_2_01_01 yields infinity or NaN text. The
			// next method is identical.
			a = (j1_3_01_01 / j1_2_01_01).ToString();
			return a;
		}
		public string Formula3b43359fa33c64ddc9dd88feb29a0e30a(double j1_3_01_01, double j1_2_01_01)
		{
			string a = string.Empty;
			a = (j1_3_01_01 / j1_2_01_01).ToString();
			return a;
		}
		/// <summary>
		/// The nonzero-product guard rules out a zero in either factor, so the division below never
		/// divides by zero. Negative values do pass the guard. Both bounds are inclusive: 120/100 =
		/// 1.2 gives "True" and 79/100 gives "False".
		/// </summary>
		public string Formula161(double j1_2_01_01, double j1_3_01_01)
		{
			string a = string.Empty;
			if (j1_2_01_01 * j1_3_01_01 != 0d)
			{
				a = (j1_3_01_01 / j1_2_01_01 >= 0.8 && j1_3_01_01 / j1_2_01_01 <= 1.2).ToString();
			}
			return a;
		}
		public string Formula1e35a4176b4de45ab9f6bfddbd12d3979(long j1_3_01_02, long j1_2_02_01, long j1_2_09_01)
		{
			string a = string.Empty;
			// Multiplies j1_3_01_02 by the two-term total of items 02 and 09.
			a = (j1_3_01_02 * (j1_2_02_01 + j1_2_09_01)).ToString();
			return a;
		}
		public string Formula22246cb0762084a6a9a46f17483975558(double j1_3_01_02, double j1_2_02_01, double j1_2_09_01)
		{
			string a = string.Empty;
			// Divides by the two-term total, so a sum of zero, for example (5, 3, -3), yields
			// infinity or NaN text. The next method repeats this body.
			a = (j1_3_01_02 / (j1_2_02_01 + j1_2_09_01)).ToString();
			return a;
		}
		public string Formula32eeba1c8694144e8b646a66044cf9baf(double j1_3_01_02, double j1_2_02_01, double j1_2_09_01)
		{
			string a = string.Empty;
			a = (j1_3_01_02 / (j1_2_02_01 + j1_2_09_01)).ToString();
			return a;
		}
	}
}
