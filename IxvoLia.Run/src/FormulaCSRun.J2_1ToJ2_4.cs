using System;

namespace IxvoLia.Run
{
	/// <summary>
	/// 公式C#运行实现类
	/// </summary>
	public partial class FormulaCSRun : MarshalByRefObject
	{
		/// <summary>
		/// System命名空间下，06表-统计用表财政一般预算支出明细，301公式， 
		/// [412 广告支出 指标个数（合计）* 指标个数（其中：床位数)=0|提示信息:提示信息1|提示项:06:统计用表财政一般预算支出明细:301:0]
		/// </summary>
		/// <param name="j2_1_22_01">指标个数（合计）</param>
		/// <param name="j2_1_21_01">指标个数（其中：床位数)</param>
		/// <param name="xxlbdm">信息类别代码</param>
		/// <returns>公式运行结果</returns>
		public string Formula301(string xxlbdm, System.Double j2_1_21_01, System.Double j2_1_22_01)
		{
			// An empty result means the rule does not apply to this unit. Otherwise the result is
			// bool.ToString(), which is "True" or "False". Only units with information category
			// "412" are checked.
			string result = string.Empty;
			if (xxlbdm == "412")
				result = (System.Math.Abs(j2_1_21_01 * j2_1_22_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     07表-统计用表财政对企业（其他部门）补助收入明细（财务会计制度）汇总表，304公式，
		///     合计栏 指标A = 指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula193c9eb19103f4b4b9759fd4f20cbb80d(System.Double j2_1_10_01)
		{
			// Display figure only, with no condition. double.ToString() follows the current thread
			// culture, so the decimal separator in the shown text can vary with the host's
			// regional settings.
			string result = string.Empty;
			result = j2_1_10_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     07表-统计用表财政对企业（其他部门）补助收入明细（财务会计制度）汇总表，304公式，
		///     其中：级次为本级的补助 指标A + 指标B = 指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2a6909bfce9f34dc68e7169d836ae3b38(System.Double j2_1_22_01, System.Double j2_1_10_01)
		{
			string result = string.Empty;
			// The divisor is not guarded. Double division does not throw, so a zero j2_1_10_01
			// shows "Infinity", "-Infinity" or "NaN" (for 0/0) rather than failing. Example: 125
			// and 100 give (125-100)/100 = 0.25.
			result = ((j2_1_22_01 - j2_1_10_01) / j2_1_10_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     07表-统计用表财政对企业（其他部门）补助收入明细（财务会计制度）汇总表，308公式，
		///     合计栏 指标A 比较 指标B，差异值比率（ 指标C - 指标D ） / 指标D
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula808(System.Double j2_1_10_01, System.Double j2_1_22_01)
		{
			string result = string.Empty;
			// The ratio is checked only when the divisor is positive beyond 1e-5. A zero or
			// negative base leaves the result empty, so the division below never runs on zero.
			if (j2_1_10_01 - 0d > 1e-5)
				result = ((j2_1_22_01 - j2_1_10_01) / j2_1_10_01 - 0.3 <= 1e-5
								 && (j2_1_22_01 - j2_1_10_01) / j2_1_10_01 - -0.3 >= -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     08表-统计用表财政对非企业（事业单位）补助收入明细汇总表，MI104公式，
		///     合计栏 指标A = 指标D
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1b6734efc3d7e457ca672ef1d3ec36e25(System.Double j2_1_21_01)
		{
			string result = string.Empty;
			result = j2_1_21_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     08表-统计用表财政对非企业（事业单位）补助收入明细汇总表，MI104公式，
		///     其中：级次为本级的补助 指标A + 指标B = 指标D
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2d44bff1724b148548315bf284a7a731c(System.Double j2_1_21_01, System.Double j2_1_09_01)
		{
			string result = string.Empty;
			// Here the divisor is j2_1_21_01, the first argument, not the second. The same
			// unguarded double division applies: a zero divisor shows Infinity or NaN. Example:
			// 200 and 150 give (200-150)/200 = 0.25.
			result = ((j2_1_21_01 - j2_1_09_01) / j2_1_21_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     08表-统计用表财政对非企业（事业单位）补助收入明细汇总表，MI108公式，
		///     合计栏 指标A 比较 指标B，差异值比率（ 指标C - 指标D ） / 指标D
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula810(System.Double j2_1_21_01, System.Double j2_1_09_01)
		{
			string result = string.Empty;
			// Same band rule as Formula808, but the base is j2_1_21_01. Only a positive base is
			// checked.
			if (j2_1_21_01 - 0d > 1e-5)
				result = ((j2_1_21_01 - j2_1_09_01) / j2_1_21_01 - 0.3 <= 1e-5
								 && (j2_1_21_01 - j2_1_09_01) / j2_1_21_01 - -0.3 >= -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     09表-统计用表财政对个人和家庭补助支出明细汇总表，MI125公式，
		///     合计栏 指标A = 指标F
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula11886f28966f04138a14561dd57fe5bce(System.Double j2_1_23_01)
		{
			string result = string.Empty;
			result = j2_1_23_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     09表-统计用表财政对个人和家庭补助支出明细汇总表，MI125公式，
		///     其中：级次为本级的补助 指标A + 指标B = 指标F
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula206aa633f4466453085051c439bafd616(System.Double j2_1_23_01, System.Double j2_1_11_01)
		{
			string result = string.Empty;
			// The divisor is j2_1_23_01. A zero value shows Infinity or NaN instead of throwing.
			result = ((j2_1_23_01 - j2_1_11_01) / j2_1_23_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     09表-统计用表财政对个人和家庭补助支出明细汇总表，MI129公式，
		///     合计栏 指标A 比较 指标B，差异值比率（ 指标C - 指标D ） / 指标D
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula812(System.Double j2_1_23_01, System.Double j2_1_11_01)
		{
			string result = string.Empty;
			// Same ±0.3 band as Formula808, with j2_1_23_01 as the base. A non-positive base
			// yields an empty result.
			if (j2_1_23_01 - 0d > 1e-5)
				result = ((j2_1_23_01 - j2_1_11_01) / j2_1_23_01 - 0.3 <= 1e-5
								 && (j2_1_23_01 - j2_1_11_01) / j2_1_23_01 - -0.3 >= -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI231公式，
		///     医疗服务机构 指标A != 0 则 指标A 大于 20
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1921f6770a14b4527aa8aaeb900e41a84(System.Double j2_1_38_01)
		{
			string result = string.Empty;
			result = j2_1_38_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI231公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula314(System.Double j2_1_38_01)
		{
			string result = string.Empty;
			// Applies only when the figure is positive. A zero or negative figure is not checked
			// at all.
			if (j2_1_38_01 - 0d > 1e-5)
				result = (j2_1_38_01 - 20d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI232公式，
		///     其中：医疗服务机构 指标A != 0 则 指标A 大于 20
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1a061ab8b0174437890eb37e6644d08c2(System.Double j2_1_39_01)
		{
			string result = string.Empty;
			result = j2_1_39_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI232公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula315(System.Double j2_1_39_01)
		{
			string result = string.Empty;
			// Same rule as Formula314 applied to j2_1_39_01: positive values must exceed 20.
			if (j2_1_39_01 - 0d > 1e-5)
				result = (j2_1_39_01 - 20d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI233公式，
		///     自收自支科研事业单位和自收自支其他事业单位 指标A + 指标B = 指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1de447b429bbd4d9496019a390ac27eed(
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			result = (j2_1_08_01 + j2_1_20_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI233公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2d5503b21c7d24338be7ddc3627a35007(System.Double j2_2_10_01)
		{
			string result = string.Empty;
			result = j2_2_10_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI233公式，
		///     若 指标A + 指标B != 0 则 指标D != 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula337(string lsgxdm,
				System.Double j2_1_08_01, System.Double j2_1_20_01, System.Double j2_2_10_01)
		{
			string result = string.Empty;
			// Two gates must both hold: lsgxdm must equal "25" exactly (string equality, case and
			// spacing sensitive), and the sum of the two figures must be positive. Any other
			// lsgxdm, including null, leaves the result empty.
			if (lsgxdm == "25" && j2_1_08_01 + j2_1_20_01 - 0d > 1e-005)
				result = (j2_2_10_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI223公式，
		///     自收自支科研事业单位和自收自支其他事业单位 指标A + 指标B = 指标E
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1f2e906c5eba6437fb83cd889b0e326e0(
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			result = (j2_1_08_01 + j2_1_20_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI223公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2f8f86bb3afd14fceaaa84af7bfee51fe(System.Double j2_2_23_01)
		{
			string result = string.Empty;
			result = j2_2_23_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI223公式，
		///     若 指标A + 指标B != 0 则 指标E != 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula338(string xxlbdm,
				System.Double j2_1_08_01, System.Double j2_1_20_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			// Gated on xxlbdm equal to "8" exactly. A code such as "81" does not match.
			if (xxlbdm == "8" && j2_1_08_01 + j2_1_20_01 - 0d > 1e-005)
				result = (j2_2_23_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI225公式，
		///     自收自支科研事业单位和自收自支其他事业单位 指标A + 指标B = 指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1bde7cd9d45cb4412876c11127b863c56(
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			result = (j2_1_08_01 + j2_1_20_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI225公式，
		///     指标A + 指标B
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula24f4a1e58aae041e0a4473b0776e3af37(
				System.Double j2_1_09_01, System.Double j2_1_21_01)
		{
			string result = string.Empty;
			result = (j2_1_09_01 + j2_1_21_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI225公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula373a91723b0af482497cc529943f92eff(System.Double j2_2_23_01)
		{
			string result = string.Empty;
			result = j2_2_23_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI226公式，
		///     若 指标A + 指标B != 0 则 指标E != 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula339(
				System.Double j2_1_09_01, System.Double j2_1_21_01,
				string xxlbdm, System.Double j2_1_08_01, System.Double j2_1_20_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			// The rule applies if either the 09/21 sum is positive or, for xxlbdm "411" only, the
			// 08/20 sum is positive. The second branch is evaluated only when the first is false,
			// because of short-circuit ||.
			if (j2_1_09_01 + j2_1_21_01 - 0d > 1e-005 ||
					(xxlbdm == "411" && j2_1_08_01 + j2_1_20_01 - 0d > 1e-005))
				result = (j2_2_23_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI235公式，
		///     自收自支科研事业单位和自收自支其他事业单位 指标A + 指标B = 指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula15e0aa77d9eb0497e9d22c0d97735a3a8(
				System.Double j2_1_12_01, System.Double j2_1_24_01)
		{
			string result = string.Empty;
			result = (j2_1_12_01 + j2_1_24_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI235公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2d8719e64afa8416d88f0ed5685ad9026(System.Double j2_2_30_01)
		{
			string result = string.Empty;
			result = j2_2_30_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI235公式，
		///     自收自支科研事业单位和自收自支其他事业单位 若 指标A + 指标B != 0 则 指标E != 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula347(
				System.Double j2_1_12_01, System.Double j2_1_24_01, System.Double j2_2_30_01)
		{
			string result = string.Empty;
			// No unit-type gate here. Any unit with a positive 12/24 sum must report a positive
			// j2_2_30_01.
			if (j2_1_12_01 + j2_1_24_01 - 0d > 1e-5)
				result = (j2_2_30_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI236公式，
		///     指标D
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1be03a65c6f424040b0e9ea5fc63c9096(System.Double j2_2_01_01)
		{
			string result = string.Empty;
			result = j2_2_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI236公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2c3dbe5dfd7654ba9b0e244eebb3fc51c(
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			result = (j2_1_08_01 + j2_1_20_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI236公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula370fe439facd940739b058ddca13d59a6(System.Double j2_2_01_01,
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			// Weighted headcount: B counts for 8 of 12 months and C for 4, and D is divided by
			// that average. Example: D = 2,000,000, B = 10, C = 6 gives (80+24)/12 ≈ 8.667 and a
			// quotient of about 230,769. When B and C are both zero, the double division shows
			// Infinity or NaN.
			result = (j2_2_01_01 / ((j2_1_08_01 * 8d + j2_1_20_01 * 4d) / 12d)).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI236公式，
		///     若 指标A＞0 且 （指标B+指标C）＞0，则 指标D/（（指标B×8+指标C×4）/12）应＜30万元
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula348(System.Double j2_2_01_01,
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			// Both gates are required. The positive B+C sum keeps the weighted divisor from being
			// zero in the usual case. However, a negative B with a larger C can still give a
			// positive sum while 8B+4C is zero or negative.
			if (j2_2_01_01 - 0d > 1e-5 && j2_1_08_01 + j2_1_20_01 - 0d > 1e-005)
				result = (j2_2_01_01 / ((j2_1_08_01 * 8d + j2_1_20_01 * 4d) / 12d)
						- 300000d < -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI237公式，
		///     自收自支科研事业单位和自收自支其他事业单位 指标A + 指标B = 指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula152d9e65fb383475d8fa218fc9ddaef68(
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			result = (j2_1_08_01 + j2_1_20_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI237公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula29b69b2b2938c419082b57efa80520d02(
				System.Double j2_2_10_01, System.Double j2_2_11_01)
		{
			string result = string.Empty;
			result = (j2_2_10_01 + j2_2_11_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     10表-补助收入情况补充表，MI237公式，
		///     若 指标A + 指标B = 0 则 指标D + 指标E = 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula349(System.Double j2_1_08_01,
				System.Double j2_1_20_01,
				System.Double j2_2_10_01,
				System.Double j2_2_11_01)
		{
			string result = string.Empty;
			// Equality with zero is tested as an absolute difference under 1e-5, so tiny rounding
			// residues such as 1e-9 still count as zero.
			if (System.Math.Abs(j2_1_08_01 + j2_1_20_01 - 0d) < 1e-5)
				result = (System.Math.Abs(j2_2_10_01 + j2_2_11_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI399公式，
		///     收入合计
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula136a9f831da4b4db585bf6a0560e2cdcd(System.Double j2_1_01_01)
		{
			string result = string.Empty;
			result = j2_1_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI399公式，
		///     二、医疗服务收入
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula27a5ea880c92644b980521a90322188fc(System.Double j2_2_01_01)
		{
			string result = string.Empty;
			result = j2_2_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI399公式，
		///     三、财政拨款收入和其他收入
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula397d8219dc98e438b8f5418f17449548f(System.Double j2_3_01_01)
		{
			string result = string.Empty;
			result = j2_3_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI401公式，
		///     医疗、医疗辅助支出 指标B＋指标C 
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula422636f4481ac4224a959c0229a393597(
				System.Double j2_1_02_01, System.Double j2_1_04_01)
		{
			string result = string.Empty;
			result = (j2_1_02_01 + j2_1_04_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI401公式，
		///     当收入合计＞0、信息类别不在列表中且医疗服务收入、财政拨款收入和其他收入均＞0时， 指标B+指标C＞0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula353(System.Double j2_1_01_01, string xxlbdm,
				System.Double j2_2_01_01, System.Double j2_3_01_01,
				System.Double j2_1_02_01, System.Double j2_1_04_01)
		{
			string result = string.Empty;
			// The outer gate is total income above zero. Units without positive total income get
			// an empty result regardless of the other figures.
			if (j2_1_01_01 - 0d > 1e-5)
			{
				// Category codes passed to compare. The rule applies only when compare returns
				// something other than "0" for this xxlbdm and list, and the two income figures
				// are both positive.
				string[] c = { "411", "412", "413", "414", "415", "416", "421",
					"422", "61", "62", "71", "72", "8"};
				if (compare(xxlbdm, c) != "0" && j2_2_01_01 - 0d > 1e-5 && j2_3_01_01 - 0d > 1e-5)
					result = (j2_1_02_01 + j2_1_04_01 - 0d > 1e-5).ToString();
			}
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI401公式，
		///     医疗服务收入
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1427194d15ec347359baadd7f57a936d7(System.Double j2_2_01_01)
		{
			string result = string.Empty;
			result = j2_2_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI401公式，
		///     财政拨款收入和其他收入
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula28e0008eacc0840b1a7b9713bafb58f0f(System.Double j2_3_01_01)
		{
			string result = string.Empty;
			result = j2_3_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI401公式，
		///     指标B+指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula3cfa5eec83adc4a518c02ae09a397eea7(
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			result = (j2_1_08_01 + j2_1_20_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI401公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula354(string dwdm, string xxlbdm,
				System.Double j2_2_01_01, System.Double j2_3_01_01,
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			// Several gates must all hold: the character that subs returns for dwdm at 11,1 must
			// not be "X"; the character it returns for xxlbdm at 1,1 must not be "9"; xxlbdm must
			// not be exactly "24"; and both incomes must be positive. If any gate fails, the
			// result is empty.
			if (subs(dwdm, 11, 1) != "X" && subs(xxlbdm, 1, 1) != "9" && xxlbdm != "24" && j2_2_01_01 - 0d > 1e-5 && j2_3_01_01 - 0d > 1e-5)
				result = (j2_1_08_01 + j2_1_20_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI402公式，
		///     门急诊病历 指标A != 0 则 指标B > 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula16f4c62232080450daf90bba37db48b88(System.Double j2_3_11_01)
		{
			string result = string.Empty;
			result = j2_3_11_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI402公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2cba1936473aa40539edf54ee4c1f7a64(System.Double j2_1_06_01)
		{
			string result = string.Empty;
			result = j2_1_06_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI402公式，
		///     门急诊病历 指标A != 0 则 指标B > 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula361(System.Double j2_3_11_01, System.Double j2_1_06_01)
		{
			string result = string.Empty;
			// Uses the absolute value, so a negative j2_3_11_01 also triggers the check.
			// Formula362 triggers only on a positive j2_1_06_01.
			if (System.Math.Abs(j2_3_11_01 - 0d) > 1e-5)
				result = (j2_1_06_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI403公式，
		///     门急诊病历 指标B > 0 则 指标A > 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula13e08903cbc734e6e918687ba90ae2607(System.Double j2_1_06_01)
		{
			string result = string.Empty;
			result = j2_1_06_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI403公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula23b48aaf05bdc4a9d96dce96110debfaf(System.Double j2_3_11_01)
		{
			string result = string.Empty;
			result = j2_3_11_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI403公式，
		///     门急诊病历 指标B > 0 则 指标A > 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula362(System.Double j2_1_06_01, System.Double j2_3_11_01)
		{
			string result = string.Empty;
			// This is the reverse direction of Formula361: a positive j2_1_06_01 requires a
			// positive j2_3_11_01. A negative j2_1_06_01 does not trigger it.
			if (j2_1_06_01 - 0d > 1e-5)
				result = (j2_3_11_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI404公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1415ba3a2855f4a8dac14e216a3c264d0(System.Double j2_1_07_01)
		{
			string result = string.Empty;
			result = j2_1_07_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI404公式，
		///     门急诊病历用纸支出成本 若 指标A != 0 则 (指标B + 指标C) / 指标A比较8万
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula27840ebf95305469f833f3cc4fd6bff6a(System.Double j2_3_13_01,
				System.Double j2_3_14_01, System.Double j2_1_07_01)
		{
			string result = string.Empty;
			// The divisor j2_1_07_01 is unguarded in this display figure. Zero shows Infinity or
			// NaN. Example: 50,000 + 30,000 over 2 gives 40,000.
			result = ((j2_3_13_01 + j2_3_14_01) / j2_1_07_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI404公式，
		///     门急诊病历用纸支出成本 若 指标A > 0 则 (指标B + 指标C) / 指标A比较8万
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula367(System.Double j2_1_07_01, string lsgxdm, System.Double j2_3_13_01,
				System.Double j2_3_14_01)
		{
			string result = string.Empty;
			// The divisor is checked to be positive before the comparison, so the check never
			// divides by zero.
			if (j2_1_07_01 - 0d > 1e-5)
			{
				// lsgxdm codes passed to compare. The ratio is checked only when compare returns
				// something other than "0".
				string[] c = { "14", "24", "25" };
				if (compare(lsgxdm, c) != "0")
					result = ((j2_3_13_01 + j2_3_14_01) / j2_1_07_01 - 80000 < -1e-5).ToString();
			}
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI405公式，
		///     门急诊病历
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1699fc85c86b1482ca923a4a284dade23(System.Double j2_3_01_01)
		{
			string result = string.Empty;
			result = j2_3_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI405公式，
		///     指标B + 指标C
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2701b6ab3a32745ffa3fd359e96383cf7(
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			result = (j2_1_08_01 + j2_1_20_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI405公式，
		///     门急诊病历
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula3b04dd394f0224f3092bd55c53b915437(System.Double j2_3_01_01,
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			// Same 8/12 and 4/12 weighted headcount as Formula370fe439…, with j2_3_01_01 as the
			// numerator. A zero headcount shows Infinity or NaN.
			result = (j2_3_01_01 / ((j2_1_08_01 * 8d + j2_1_20_01 * 4d) / 12d)).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI405公式，
		///     门急诊病历 若 指标A > 0 且 （指标B+指标C）＞0 则 指标A/（（指标B×8+指标C×4）/12）应＜30万元
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula368(System.Double j2_3_01_01,
				System.Double j2_1_08_01, System.Double j2_1_20_01)
		{
			string result = string.Empty;
			// Same gating as Formula348: a positive numerator and a positive B+C sum are both
			// required before dividing.
			if (j2_3_01_01 - 0d > 1e-5 && j2_1_08_01 + j2_1_20_01 - 0d > 1e-005)
				result = (j2_3_01_01 / ((j2_1_08_01 * 8d + j2_1_20_01 * 4d) / 12d)
						- 300000d < -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI406公式，
		///     管理费
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1f9bbecf4634a411cb5c53d5c94ed4360(
				System.Double j2_3_13_01, System.Double j2_3_14_01)
		{
			string result = string.Empty;
			result = (j2_3_13_01 + j2_3_14_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI406公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula20ee819f403094e2cb7008c20a3289520(System.Double j2_1_07_01)
		{
			string result = string.Empty;
			result = j2_1_07_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI406公式，
		///     管理费总额支出 指标A + 指标B > 0 则 指标C > 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula369(System.Double j2_3_13_01, System.Double j2_3_14_01,
				System.Double j2_1_07_01)
		{
			string result = string.Empty;
			// A positive fee total requires a positive j2_1_07_01. A zero or negative total leaves
			// the check empty.
			if (j2_3_13_01 + j2_3_14_01 - 0d > 1e-5)
				result = (j2_1_07_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI407公式，
		///     产权归属国家的现有病历总数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula17297d378f87a4db4bd9a18c14bec4260(System.Double j2_1_01_01)
		{
			string result = string.Empty;
			result = j2_1_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI407公式，
		///     病案调取次数 / 产权归属国家的现有病历总数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2fa5ee5466a9f441fb711d1ad7dfc6202(System.Double j2_4_01_01,
				System.Double j2_1_01_01)
		{
			string result = string.Empty;
			// Unguarded division. A zero j2_1_01_01 shows Infinity or NaN in the display.
			result = (j2_4_01_01 / j2_1_01_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI407公式，
		///     病案调取次数 若 指标A > 0 则 指标D/指标A比较10亿
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula371(System.Double j2_1_01_01, System.Double j2_4_01_01)
		{
			string result = string.Empty;
			if (j2_1_01_01 - 0d > 1e-5)
				result = (j2_4_01_01 / j2_1_01_01 - 1e9 < -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI408公式，
		///     现有产权归属地方的病历份数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula10111df0efc084d26ae605bbcee956830(System.Double j2_1_41_01)
		{
			string result = string.Empty;
			result = j2_1_41_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI408公式，
		///     病案调取次数 / 现有产权归属地方的病历份数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2a31c79026afc4f65856e8e8c108f2520(System.Double j2_4_01_01,
				System.Double j2_1_41_01)
		{
			string result = string.Empty;
			result = (j2_4_01_01 / j2_1_41_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     13表-事业单位病历使用情况报表，MI408公式，
		///     病案调取次数 若 指标A !=0时 指标D/指标A比较1.5
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula372(System.Double j2_1_41_01, System.Double j2_4_01_01)
		{
			string result = string.Empty;
			// Triggers on any nonzero divisor, including a negative one. A negative divisor
			// usually makes the ratio negative, which passes the "< 1.5" test.
			if (System.Math.Abs(j2_1_41_01 - 0d) > 1e-5)
				result = (j2_4_01_01 / j2_1_41_01 - 1.5 < -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI425公式，
		///     卫生监督机构
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1445116ac0c0f41279aa5a8f14bc32cc8(
				System.Double j2_2_10_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			result = (j2_2_10_01 + j2_2_23_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI425公式，
		///     卫生监督机构期末数 人员人数（合计） + 代表人数 = 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula384(string xxlbdm, string lsgxdm,
				System.Double j2_2_10_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			// Nested gates: xxlbdm must be "71" and lsgxdm one of "11", "12", "21", "22". Only
			// then must the sum be zero within 1e-5.
			if (xxlbdm == "71")
				if (lsgxdm == "11" || lsgxdm == "12" || lsgxdm == "21" || lsgxdm == "22")

					result = (System.Math.Abs(j2_2_10_01 + j2_2_23_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		///     卫生监督机构期末数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula101c6e22d63a94dd5928dc2e9db4e22c4(System.Double j2_2_09_01)
		{
			string result = string.Empty;
			result = j2_2_09_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula218d8c4d3bed74ec8b5cc271cf3a93255(System.Double j2_2_10_01)
		{
			string result = string.Empty;
			result = j2_2_10_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula32e3dedc1942d4a9ba8beed5b2b6f0af8(System.Double j2_2_23_01)
		{
			string result = string.Empty;
			result = j2_2_23_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		///     卫生监督机构期末数 若 指标A > 0 则 指标B > 0 且 指标C > 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula385(string xxlbdm, System.Double j2_2_09_01,
				System.Double j2_2_10_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			// For xxlbdm "8" with a positive j2_2_09_01, both j2_2_10_01 and j2_2_23_01 must be
			// positive. One zero makes the check "False".
			if (xxlbdm == "8" && j2_2_09_01 - 0d > 1e-5)
				result = (j2_2_10_01 - 0d > 1e-5 && j2_2_23_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI426公式，
		///     卫生监督机构期初数 人员人数（合计） + 代表人数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula12c18217613d94b83b7df88d1f4029ed2(
				System.Double j2_2_10_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			result = (j2_2_10_01 + j2_2_23_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI427公式，
		///     卫生监督机构期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula27c334d7961d54b6baff2def851eab4e5(
				System.Double j2_2_10_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			// Display figure for Formula391. The product is positive only when both values share a
			// sign and neither is zero.
			result = (j2_2_10_01 * j2_2_23_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI427公式，
		///     卫生监督机构期初数 若 人员人数（合计） + 代表人数 比较 人员人数（合计）*代表人数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula391(System.Double j2_2_10_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			// When the sum is positive, the product must also be positive. In practice this means
			// both values must be nonzero. Example: 3 and 0 give a sum of 3 and a product of 0,
			// which is "False".
			if (j2_2_10_01 + j2_2_23_01 - 0d > 1e-5)
				result = (j2_2_10_01 * j2_2_23_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI428公式，
		///     卫生监督机构期末数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1bc9daff0519f4fe18fc52a46cf0c7e2c(
				System.Double j2_2_18_01, System.Double j2_2_28_01)
		{
			string result = string.Empty;
			result = (j2_2_18_01 + j2_2_28_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI428公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2ba9590e45ade47e5ac4de39f53a1afc6(System.Double j2_2_18_01,
				System.Double j2_2_28_01)
		{
			string result = string.Empty;
			result = (j2_2_18_01 * j2_2_28_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI428公式，
		///     卫生监督机构期末数 若 高层次人才数(个) + 高层次人才数(位) 比较 高层次人才数(个) * 高层次人才数(位)
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula393(System.Double j2_2_18_01, System.Double j2_2_28_01)
		{
			string result = string.Empty;
			// Same sum-then-product rule as Formula391, applied to j2_2_18_01 and j2_2_28_01.
			if (j2_2_18_01 + j2_2_28_01 - 0d > 1e-5)
				result = (j2_2_18_01 * j2_2_28_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI429公式，
		///     卫生监督机构期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1ae9366511594448c8dc9689c276672f4(
				System.Double j2_2_19_01, System.Double j2_2_29_01)
		{
			string result = string.Empty;
			result = (j2_2_19_01 + j2_2_29_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI429公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2d6f304942f024dccb2fddd4e4a81641e(System.Double j2_2_19_01,
				System.Double j2_2_29_01)
		{
			string result = string.Empty;
			result = (j2_2_19_01 * j2_2_29_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI429公式，
		///     卫生监督机构期初数 若 高层次人才数(个) + 高层次人才数(位) 比较 高层次人才数(个) * 高层次人才数(位)
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula394(System.Double j2_2_19_01, System.Double j2_2_29_01)
		{
			string result = string.Empty;
			// Same sum-then-product rule, applied to j2_2_19_01 and j2_2_29_01.
			if (j2_2_19_01 + j2_2_29_01 - 0d > 1e-5)
				result = (j2_2_19_01 * j2_2_29_01 - 0d > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI430公式，
		///     指标A
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1a706ea02cd2446dab3936a61d9562a00(System.Double j2_2_04_01)
		{
			string result = string.Empty;
			result = j2_2_04_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI430公式，
		///     低保户人数 若 指标A > 0 则 指标A 大于等于 200000
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula395(System.Double j2_2_04_01)
		{
			string result = string.Empty;
			// A zero or negative value is not checked. A positive value must reach at least
			// 200000, with 1e-5 slack, so exactly 200000 gives "True".
			if (j2_2_04_01 - 0d > 1e-5)
				result = (j2_2_04_01 - 200000 >= -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI431公式，
		///     期末低保费(万元)
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula181f7f954e3e84e9694971cd264ad7844(System.Double j2_2f_04_01)
		{
			string result = string.Empty;
			result = j2_2f_04_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI431公式，
		///     期末低保费(万元) 若 指标D 大于0 则 指标D 大于等于 200000
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula3951(System.Double j2_2f_04_01)
		{
			string result = string.Empty;
			// Same 200000 floor as Formula395, but applied to the j2_2f_04_01 field.
			if (j2_2f_04_01 - 0d > 1e-5)
				result = (j2_2f_04_01 - 200000 >= -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI434公式，
		///     卫生监督机构期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula10bf6e7ac6fc14562adfb1021b8378224(
				System.Double j2_2_10_01, System.Double j2_2_23_01)
		{
			string result = string.Empty;
			result = (j2_2_10_01 + j2_2_23_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI434公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2b838540cbaa649b98aee44c783c25864(System.Double j2_2_10_01)
		{
			string result = string.Empty;
			result = j2_2_10_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI434公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula384b0d05886654cadac8c9808c03fe82b(System.Double j2_2_23_01)
		{
			string result = string.Empty;
			result = j2_2_23_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI434公式，
		///     卫生监督机构期初数 若 人员人数（合计） + 代表人数 > 0 则 人员人数（合计） = 代表人数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula398(System.Double j2_2_10_01,
				System.Double j2_2_23_01, string lsgxdm)
		{
			string result = string.Empty;
			// For a positive sum and lsgxdm "14", "24" or "25", the two figures must be equal
			// within 1e-5. Example: 5 and 5 give "True". 5 and 4 give "False".
			if (j2_2_10_01 + j2_2_23_01 - 0d > 1e-5)
				if (lsgxdm == "14" || lsgxdm == "24" || lsgxdm == "25")
					result = (System.Math.Abs(j2_2_10_01 - j2_2_23_01) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI435公式，
		///     卫生监督机构期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1b96d4b69d2bf4ea4b50b2c06e84fe643(
				System.Double j2_2_11_01, System.Double j2_2_24_01)
		{
			string result = string.Empty;
			result = (j2_2_11_01 + j2_2_24_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI435公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula23efa556920164f9eb1661c7bde44a51b(System.Double j2_2_11_01)
		{
			string result = string.Empty;
			result = j2_2_11_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI435公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula34e7344c9e92947d7b12b6e9ab2eba03d(System.Double j2_2_24_01)
		{
			string result = string.Empty;
			result = j2_2_24_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI435公式，
		///     卫生监督机构期初数 若 指标A + 指标B > 0 则 指标A = 指标B
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula399(System.Double j2_2_11_01,
				System.Double j2_2_24_01, string lsgxdm)
		{
			string result = string.Empty;
			// Same equality rule as Formula398, applied to j2_2_11_01 and j2_2_24_01.
			if (j2_2_11_01 + j2_2_24_01 - 0d > 1e-5)
				if (lsgxdm == "14" || lsgxdm == "24" || lsgxdm == "25")
					result = (System.Math.Abs(j2_2_11_01 - j2_2_24_01) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1464e3f19a8bf4345a01d6f1bdc41dd3a(System.Double j2_2_07_01)
		{
			string result = string.Empty;
			result = j2_2_07_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		///     卫生监督机构期初数 若 (卫生监督所) 毛收入 比较 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula401(string lsgxdm, System.Double j2_2_07_01)
		{
			string result = string.Empty;
			// Only lsgxdm "25" is checked. The figure must be zero within 1e-5.
			if (lsgxdm == "25")
				result = (System.Math.Abs(j2_2_07_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI436公式，
		///     期末数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula187c608da5ce24ad3b6c8e0b7a9e0b36c(System.Double j2_2f_07_01)
		{
			string result = string.Empty;
			result = j2_2f_07_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI436公式，
		///     (卫生监督所) 毛收入
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula4011(string j2_2f_sourcelsgxdm, System.Double j2_2f_07_01)
		{
			string result = string.Empty;
			// Gated on the separate j2_2f_sourcelsgxdm value, not on lsgxdm.
			if (j2_2f_sourcelsgxdm == "25")
				result = (System.Math.Abs(j2_2f_07_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI437公式，
		///     期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula163489a3bc63f41afb61b124814fe0fbd(System.Double j2_2_01_01)
		{
			string result = string.Empty;
			result = j2_2_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI437公式，
		///     综合执法监督 若 药品检查数(批) 指标A 大于0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula408(string xxlbdm, System.Double j2_2_01_01)
		{
			string result = string.Empty;
			// For xxlbdm "941" only. The value must lie in the open interval (0, 1e8). Zero,
			// negative values and values of 1e8 or more give "False".
			if (xxlbdm == "941")
				result = (j2_2_01_01 - 0d > 1e-5 && j2_2_01_01 - 1e8 < -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI437公式，
		///     期末数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1da05ada8eeb144a6a63a986372ccbd56(System.Double j2_2f_01_01)
		{
			string result = string.Empty;
			result = j2_2f_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI437公式，
		///     综合执法监督 若 药品检查数(批) 指标D 大于0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula4081(string xxlbdm, System.Double j2_2f_01_01)
		{
			string result = string.Empty;
			// Same (0, 1e8) range as Formula408, applied to the j2_2f_01_01 field.
			if (xxlbdm == "941")
				result = (j2_2f_01_01 - 0d > 1e-5 && j2_2f_01_01 - 1e8 < -1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		///     卫生监督机构期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1627e1e7d790d4e42b1269b0a77642986(System.Double j2_2_25_01)
		{
			string result = string.Empty;
			result = j2_2_25_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），1.4公式，
		///     卫生监督机构期初数 若 (执法支队) 毛收入 比较 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula409(string lsgxdm, System.Double j2_2_25_01)
		{
			string result = string.Empty;
			// Same zero rule as Formula401, applied to j2_2_25_01 for lsgxdm "25".
			if (lsgxdm == "25")
				result = (System.Math.Abs(j2_2_25_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI438公式，
		///     卫生监督机构期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula18af7c534aa074b6e9da2042a7fd04145(System.Double j2_2_06_01)
		{
			string result = string.Empty;
			result = j2_2_06_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI438公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula24f2675f3a2044d70a6489e83d827efb7(System.Double j2_3_01_03)
		{
			string result = string.Empty;
			result = j2_3_01_03.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI438公式，
		///     卫生监督机构期初数 若 指标D 比较 指标E
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula3452eb0b2ceeb451491ff038be0fb9692(System.Double j2_3_01_04)
		{
			string result = string.Empty;
			result = j2_3_01_04.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI438公式，
		///     卫生监督机构期初数 若 指标D 比较 指标E
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula415(System.Double j2_2_06_01,
				System.Double j2_3_01_03, System.Double j2_3_01_04)
		{
			string result = string.Empty;
			// Runs only when both gate figures are positive. It then requires j2_3_01_03 to differ
			// from j2_3_01_04 by more than 1e-5, so equal values give "False".
			if (j2_2_06_01 - 0d > 1e-5 && j2_3_01_03 - 0d > 1e-5)
				result = (System.Math.Abs(j2_3_01_03 - j2_3_01_04) > 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI439公式，
		///     期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula12b9a7a877ab547ddb5ace38bc07da633(System.Double j2_3_01_01)
		{
			string result = string.Empty;
			result = j2_3_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI439公式，
		///     指标A / 指标D
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2a671aa6dc76049ea9d980d3f2048102c(System.Double j2_2_01_01,
				System.Double j2_3_01_01)
		{
			string result = string.Empty;
			// Unguarded ratio for display. A zero j2_3_01_01 shows Infinity or NaN.
			result = (j2_2_01_01 / j2_3_01_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI439公式，
		///     若 指标D > 0 则 指标D×0.5 ≤ 指标A ≤ 指标D×1.5
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula419(string dwdm,
				System.Double j2_3_01_01, System.Double j2_2_01_01)
		{
			string result = string.Empty;
			// Skipped when subs returns "X" for dwdm at 11,1, or when the divisor is not positive.
			if (subs(dwdm, 11, 1) != "X" && j2_3_01_01 - 0d > 1e-5)
				result = (j2_2_01_01 / j2_3_01_01 - 0.5 >= -1e-5 && j2_2_01_01 / j2_3_01_01 - 1.5 <= 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI445公式，
		///     期初数（仪器设备数） - 期初数（大型仪器设备数）
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula18b5b2aff033146259242bdf7b27b5efa(System.Double j2_2_02_01,
				System.Double j2_3_01_03)
		{
			string result = string.Empty;
			result = (j2_2_02_01 - j2_3_01_03).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI445公式，
		///     期初数（价值万元以上设备）
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2c415f0c065fb439dbfe3b61848d186cc(System.Double j2_3_86_03)
		{
			string result = string.Empty;
			result = j2_3_86_03.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI445公式，
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula428(System.Double j2_2_02_01,
				System.Double j2_3_01_03, System.Double j2_3_86_03)
		{
			string result = string.Empty;
			// Always evaluated, with no applicability gate, so this rule never yields an empty
			// result. It requires j2_2_02_01 ≤ j2_3_01_03 + j2_3_86_03 within 1e-5.
			result = (j2_2_02_01 - j2_3_01_03 - j2_3_86_03 <= 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI449公式，
		///     期初数（计算机） 若 期初数（计算机服务器） * 40% 比较 期初数（计算机）
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula3ed634e9d44574df69a91b6cbb1b206b7(System.Double j2_3_67_01)
		{
			string result = string.Empty;
			result = j2_3_67_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI449公式，
		///     期初数（计算机）
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula4f35312f91b09486091b6041fd993df84(System.Double j2_3_32_01)
		{
			string result = string.Empty;
			// Displays 40% of j2_3_32_01. Example: 50 gives 20.
			result = (j2_3_32_01 * 0.4).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI449公式，
		///     期初数（计算机） 若 期初数（计算机服务器） * 40% 比较 期初数（计算机）
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula463(System.Double j2_3_67_01, System.Double j2_3_32_01)
		{
			string result = string.Empty;
			// Always evaluated. j2_3_67_01 must not exceed 0.4 × j2_3_32_01. With 50, a value of
			// 20 passes and 21 fails.
			result = (j2_3_67_01 - j2_3_32_01 * 0.4 <= 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI450公式，
		///     期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1b5fff3d04cfa4cbb9e64041ebf1bcdc3(System.Double j2_3_85_01)
		{
			string result = string.Empty;
			result = j2_3_85_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI450公式，
		///     若 指标A ≤ 指标D×0.4
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula258250f37831c461cac91a2c9f218ce2b(System.Double j2_3_01_01)
		{
			string result = string.Empty;
			result = (j2_3_01_01 * 0.4).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI450公式，
		///     若 指标A ≤ 指标D×0.4
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula464(System.Double j2_3_85_01, System.Double j2_3_01_01)
		{
			string result = string.Empty;
			// Always evaluated. j2_3_85_01 must be at most 40% of j2_3_01_01, within 1e-5.
			result = (j2_3_85_01 - j2_3_01_01 * 0.4 <= 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI466公式，
		///     本年证书发放
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1c09d2a497849487788799c6fc7bce3c2(System.Double j2_4_07_01)
		{
			string result = string.Empty;
			result = j2_4_07_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI466公式，
		///     执业场所数 若 指标A ≤ 指标D×0.3
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula28186d901baaf4df0a1955a4b06e8cf40(System.Double j2_4_01_01)
		{
			string result = string.Empty;
			result = (j2_4_01_01 * 0.3).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI466公式，
		///     本年证书发放 若 指标A ≤ 指标D×0.3
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula483(System.Double j2_4_07_01, System.Double j2_4_01_01)
		{
			string result = string.Empty;
			// Always evaluated. j2_4_07_01 must be at most 30% of j2_4_01_01. Example: a base of
			// 100 allows up to 30.
			result = (j2_4_07_01 - j2_4_01_01 * 0.3 <= 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI475公式，
		///     从业人员数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1493f5b15158b41738ca5b281a67f79e9(System.Double j2_4_12_01)
		{
			string result = string.Empty;
			result = j2_4_12_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI475公式，
		///     从业人员数 若 指标A ≤ 指标D×0.3
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2555e42502c144ed78f9c8e4dd11ed05a(System.Double j2_4_08_01)
		{
			string result = string.Empty;
			result = (j2_4_08_01 * 0.3).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI475公式，
		///     从业人员数 若 指标A ≤ 指标D×0.3
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula484(System.Double j2_4_12_01, System.Double j2_4_08_01)
		{
			string result = string.Empty;
			// Always evaluated. j2_4_12_01 must be at most 30% of j2_4_08_01.
			result = (j2_4_12_01 - j2_4_08_01 * 0.3 <= 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI476公式，
		///     执业场所数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula1fe0006c4bd884701a82019798694fd0a(System.Double j2_4_01_01)
		{
			string result = string.Empty;
			result = j2_4_01_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI476公式，
		///     若 指标A = 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula485(string lsgxdm, string xxlbdm,
				System.Double j2_4_01_01)
		{
			string result = string.Empty;
			// The check applies when lsgxdm is anything other than "25" (including null) and
			// xxlbdm is one of the four listed codes. The figure must then be zero.
			if (lsgxdm != "25")
				if (xxlbdm == "413" || xxlbdm == "414" || xxlbdm == "416" || xxlbdm == "61")
					result = (System.Math.Abs(j2_4_01_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI477公式，
		///     (监督所) 医学专业人员
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula12e2d2a08b2424cf09b983658bc49e5c4(System.Double j2_4_02_01)
		{
			string result = string.Empty;
			result = j2_4_02_01.ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI477公式，
		///     若 指标A = 0
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula489(string lsgxdm, string xxlbdm,
				System.Double j2_4_02_01)
		{
			string result = string.Empty;
			// lsgxdm codes passed to compare. The check runs only when compare returns something
			// other than "0" and xxlbdm is one of the five listed codes.
			string[] lsgxdmDict = { "11", "12", "21", "22" };
			if (compare(lsgxdm, lsgxdmDict) != "0")
				if (xxlbdm == "413" || xxlbdm == "414" || xxlbdm == "416" || xxlbdm == "61" || xxlbdm == "71")

					result = (System.Math.Abs(j2_4_02_01 - 0d) < 1e-5).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI465公式，
		///     期初数
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula127539b93e152425aad7fee1f6e6ce1cf(
				System.Double j2_1_09_01, System.Double j2_1_21_01)
		{
			string result = string.Empty;
			result = (j2_1_09_01 + j2_1_21_01).ToString();
			return result;
		}
		/// <summary>
		/// 
		///     16表-事业单位基本情况表（卫生监督机构专用），MI465公式，
		///     指标A + 指标B
		/// 
		/// </summary>
		/// <returns>公式运行结果</returns>
		public string Formula2a95b42eb93ff42ee827559000fe65b60(
				System.Double j2_4_01_01, System.Double j2_4_13_01)
		{
			string result = string.Empty;
			result = (j2_4_01_01 + j2_4_13_01).ToString();
			return result;
		}
	}
}
