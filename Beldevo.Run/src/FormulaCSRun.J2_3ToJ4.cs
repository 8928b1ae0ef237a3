/*
 * Evaluates a set of financial check formulas. Each check is a public method with no side effects:
 * it takes cell values as long or double parameters and returns its result as a string. Many
 * checks come in threes: two methods print a value, usually the difference of two cells for one
 * period and for the period before. The third method repeats the same arithmetic inline and prints
 * a bool as "True" or "False". No fields are shared, so the methods do not depend on each other or
 * on call order. The ratio checks return an empty string when their positivity guard fails.
 * Callers must read empty as "not evaluated", not as False.
 */
using System;
namespace Beldevo.Run
{
    /// <summary>
    /// 公式运行代码
    /// </summary>
    public partial class FormulaCSRun:MarshalByRefObject
    {
		/// <summary>
		/// Prints the difference of two cells in the _04 column. For example, 500 and 120 give
		/// "380", and 100 and 250 give a negative result, "-150". long.ToString formats with the
		/// current culture, so the minus sign follows that culture's number format.
		/// </summary>
		public string Formula13ed16a911f324c15a9853118ad89a705(long j2_3_03_04,long j2_3_86_04)
		{
			// Every method starts from string.Empty. The plain arithmetic and comparison methods
			// always overwrite it. The guarded ratio checks further down return it unchanged when
			// their guard fails.
			string strResult = string.Empty;
			//=='Formula13ed16a911f324c15a9853118ad89a705'	 总收入	? j2_3_03_04-j2_3_86_04 :strResult

strResult  = ( j2_3_03_04-j2_3_86_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Does the same subtraction on the _05 column of the same two rows. This value is the
		/// right-hand side that Formula4700 compares against.
		/// </summary>
		public string Formula22ac114c8db7347d2ba94246bd64b438b(long j2_3_03_05,long j2_3_86_05)
		{
			string strResult = string.Empty;
			//=='Formula22ac114c8db7347d2ba94246bd64b438b'	 去年同期总收入	? j2_3_03_05-j2_3_86_05 :strResult

strResult  = ( j2_3_03_05-j2_3_86_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Recomputes both differences inline instead of taking the strings from the two methods
		/// above, so no text is ever parsed back into numbers. The test is inclusive. For example,
		/// 500-120=380 against 400-20=380 gives "True", 500-120 against 400-10=390 gives "False",
		/// and only a strictly smaller left side gives "False".
		/// </summary>
		public string Formula4700(long j2_3_03_04,long j2_3_86_04,long j2_3_03_05,long j2_3_86_05)
		{
			// The result is always assigned below. bool.ToString yields exactly "True" or "False",
			// so a caller that matches the text must use that capitalisation.
			string strResult = string.Empty;
			//=='Formula4700'	 总收入> 去年同期总收入	? j2_3_03_04-j2_3_86_04 >= j2_3_03_05-j2_3_86_05 :strResult

strResult  = ( j2_3_03_04-j2_3_86_04 >= j2_3_03_05-j2_3_86_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 12 and 87. The shape is the same as the first triple: current
		/// column _04, prior column _05, and a subtraction of the second row from the first.
		/// </summary>
		public string Formula1aa85ec57bfb5416289e368ce7f3a7ca6(long j2_3_12_04,long j2_3_87_04)
		{
			string strResult = string.Empty;
			//=='Formula1aa85ec57bfb5416289e368ce7f3a7ca6'	 营业成本	? j2_3_12_04-j2_3_87_04 :strResult

strResult  = ( j2_3_12_04-j2_3_87_04 ).ToString();
			return strResult;
		}
		public string Formula2298f6cb42c3145a4aae8d662396c96d9(long j2_3_12_05,long j2_3_87_05)
		{
			string strResult = string.Empty;
			//=='Formula2298f6cb42c3145a4aae8d662396c96d9'	 去年同期营业成本	? j2_3_12_05-j2_3_87_05 :strResult

strResult  = ( j2_3_12_05-j2_3_87_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Both subtractions run in long arithmetic. If the operands are extreme, for example
		/// long.MaxValue minus a negative number, the result depends on the project's checked
		/// setting. In the default unchecked context it wraps to a negative value. In a checked
		/// context it throws OverflowException. Ordinary monetary amounts stay far from these
		/// limits.
		/// </summary>
		public string Formula4701(long j2_3_12_04,long j2_3_87_04,long j2_3_12_05,long j2_3_87_05)
		{
			string strResult = string.Empty;
			//=='Formula4701'	 营业成本> 去年同期营业成本	? j2_3_12_04-j2_3_87_04 >= j2_3_12_05-j2_3_87_05 :strResult

strResult  = ( j2_3_12_04-j2_3_87_04 >= j2_3_12_05-j2_3_87_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 30 and 88, in the same _04/_05 layout. Equal inputs give "0",
		/// and that is a valid printed value, not an error marker.
		/// </summary>
		public string Formula1025d87f3021546308dc4b97f7bb7bab9(long j2_3_30_04,long j2_3_88_04)
		{
			string strResult = string.Empty;
			//=='Formula1025d87f3021546308dc4b97f7bb7bab9'	 利润总额	? j2_3_30_04-j2_3_88_04 :strResult

strResult  = ( j2_3_30_04-j2_3_88_04 ).ToString();
			return strResult;
		}
		public string Formula2a7f82920933743f799b0a5a36dd16a58(long j2_3_30_05,long j2_3_88_05)
		{
			string strResult = string.Empty;
			//=='Formula2a7f82920933743f799b0a5a36dd16a58'	 去年同期利润总额	? j2_3_30_05-j2_3_88_05 :strResult

strResult  = ( j2_3_30_05-j2_3_88_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Uses the inclusive comparison again. For example, 1000-300=700 against 900-250=650 gives
		/// "True", and 600 against 650 gives "False".
		/// </summary>
		public string Formula4702(long j2_3_30_04,long j2_3_88_04,long j2_3_30_05,long j2_3_88_05)
		{
			string strResult = string.Empty;
			//=='Formula4702'	 利润总额> 去年同期利润总额	? j2_3_30_04-j2_3_88_04 >= j2_3_30_05-j2_3_88_05 :strResult

strResult  = ( j2_3_30_04-j2_3_88_04 >= j2_3_30_05-j2_3_88_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 69 and 89. From here the printed labels use ${Year} and
		/// ${Year-1} placeholders. Filling them in happens outside this method; the arithmetic is
		/// the plain subtraction it has always been.
		/// </summary>
		public string Formula17097400213674938a3fd7d1ecb5a42e6(long j2_3_69_04,long j2_3_89_04)
		{
			string strResult = string.Empty;
			//=='Formula17097400213674938a3fd7d1ecb5a42e6'	 印刷服务收入_${Year}	? j2_3_69_04-j2_3_89_04 :strResult

strResult  = ( j2_3_69_04-j2_3_89_04 ).ToString();
			return strResult;
		}
		public string Formula2e54721403e444cf8b1ca05619be06e96(long j2_3_69_05,long j2_3_89_05)
		{
			string strResult = string.Empty;
			//=='Formula2e54721403e444cf8b1ca05619be06e96'	 印刷服务收入_${Year-1}	? j2_3_69_05-j2_3_89_05 :strResult

strResult  = ( j2_3_69_05-j2_3_89_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the _04 difference with the _05 difference of rows 69 and 89. A year with no
		/// movement, where both differences are 0, gives "True" because the test is &gt;=.
		/// </summary>
		public string Formula4703(long j2_3_69_04,long j2_3_89_04,long j2_3_69_05,long j2_3_89_05)
		{
			string strResult = string.Empty;
			//=='Formula4703'	 印刷服务收入_${Year}> 印刷服务收入_${Year-1}COMMENT 印刷服务包括业务委托代办、票务代办、音像印刷等费用, 这些费用增加会影响利润,需要关注是否趋势不正确引起的预警。	? j2_3_69_04-j2_3_89_04 >= j2_3_69_05-j2_3_89_05 :strResult

strResult  = ( j2_3_69_04-j2_3_89_04 >= j2_3_69_05-j2_3_89_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 70 and 90 in the _04/_05 layout. The result can go negative
		/// when the second row exceeds the first.
		/// </summary>
		public string Formula13b1dd9da608f475a9bd6cfc5406676de(long j2_3_70_04,long j2_3_90_04)
		{
			string strResult = string.Empty;
			//=='Formula13b1dd9da608f475a9bd6cfc5406676de'	 印刷服务成本_${Year}	? j2_3_70_04-j2_3_90_04 :strResult

strResult  = ( j2_3_70_04-j2_3_90_04 ).ToString();
			return strResult;
		}
		public string Formula2431906b9916d446ba85f840abb0cdecb(long j2_3_70_05,long j2_3_90_05)
		{
			string strResult = string.Empty;
			//=='Formula2431906b9916d446ba85f840abb0cdecb'	 印刷服务成本_${Year-1}	? j2_3_70_05-j2_3_90_05 :strResult

strResult  = ( j2_3_70_05-j2_3_90_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Uses the same inclusive comparison on rows 70 and 90. For example, 50-60=-10 against
		/// 40-45=-5 gives "False", because -10 is below -5.
		/// </summary>
		public string Formula4704(long j2_3_70_04,long j2_3_90_04,long j2_3_70_05,long j2_3_90_05)
		{
			string strResult = string.Empty;
			//=='Formula4704'	 印刷服务成本_${Year}> 印刷服务成本_${Year-1}COMMENT 服务成本包括业务委托代办、票务代办、音像发行等成本, 这些成本增加会影响利润,需要关注是否趋势不正确引起的预警。	? j2_3_70_04-j2_3_90_04 >= j2_3_70_05-j2_3_90_05 :strResult

strResult  = ( j2_3_70_04-j2_3_90_04 >= j2_3_70_05-j2_3_90_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 71 and 91. The methods in the triple share no state, so each
		/// can be evaluated without the other two.
		/// </summary>
		public string Formula1d93ffb587ee848e091f51c10c3bd3ac9(long j2_3_71_04,long j2_3_91_04)
		{
			string strResult = string.Empty;
			//=='Formula1d93ffb587ee848e091f51c10c3bd3ac9'	 出品放映收入_${Year}	? j2_3_71_04-j2_3_91_04 :strResult

strResult  = ( j2_3_71_04-j2_3_91_04 ).ToString();
			return strResult;
		}
		public string Formula2f37fefe2d1194353adf8b5b5b0ff2c2c(long j2_3_71_05,long j2_3_91_05)
		{
			string strResult = string.Empty;
			//=='Formula2f37fefe2d1194353adf8b5b5b0ff2c2c'	 出品放映收入_${Year-1}	? j2_3_71_05-j2_3_91_05 :strResult

strResult  = ( j2_3_71_05-j2_3_91_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 71 and 91 differences for the two columns. The check reads the raw
		/// cells directly, so its outcome does not depend on whether the two printing methods above
		/// ran.
		/// </summary>
		public string Formula4705(long j2_3_71_04,long j2_3_91_04,long j2_3_71_05,long j2_3_91_05)
		{
			string strResult = string.Empty;
			//=='Formula4705'	 出品放映收入_${Year}> 出品放映收入_${Year-1}COMMENT 出品放映是电影主营业务收入，从增长的结果中得到影片的票房压力，为分析提供依据。	? j2_3_71_04-j2_3_91_04 >= j2_3_71_05-j2_3_91_05 :strResult

strResult  = ( j2_3_71_04-j2_3_91_04 >= j2_3_71_05-j2_3_91_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 72 and 92, in the same _04/_05 layout.
		/// </summary>
		public string Formula1273e9448928f4cd59aad4db9caf25d32(long j2_3_72_04,long j2_3_92_04)
		{
			string strResult = string.Empty;
			//=='Formula1273e9448928f4cd59aad4db9caf25d32'	 出品放映成本_${Year}	? j2_3_72_04-j2_3_92_04 :strResult

strResult  = ( j2_3_72_04-j2_3_92_04 ).ToString();
			return strResult;
		}
		public string Formula25336a6ee224a45ed9932f8d714624dcd(long j2_3_72_05,long j2_3_92_05)
		{
			string strResult = string.Empty;
			//=='Formula25336a6ee224a45ed9932f8d714624dcd'	 出品放映成本_${Year-1}	? j2_3_72_05-j2_3_92_05 :strResult

strResult  = ( j2_3_72_05-j2_3_92_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 72 and 92 differences with &gt;=. For example, 0-0 against 0-0 gives
		/// "True".
		/// </summary>
		public string Formula4706(long j2_3_72_04,long j2_3_92_04,long j2_3_72_05,long j2_3_92_05)
		{
			string strResult = string.Empty;
			//=='Formula4706'	 出品放映成本_${Year}> 出品放映成本_${Year-1}COMMENT 出品放映成本成本会影响利润,需要关注是否趋势不正确引起的预警。	? j2_3_72_04-j2_3_92_04 >= j2_3_72_05-j2_3_92_05 :strResult

strResult  = ( j2_3_72_04-j2_3_92_04 >= j2_3_72_05-j2_3_92_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 74 and 94. The check for rows 73 and 93 in this column
		/// layout, Formula4707, sits further down, after Formula462.
		/// </summary>
		public string Formula17ead501b6ce6400fb290a851bd823650(long j2_3_74_04,long j2_3_94_04)
		{
			string strResult = string.Empty;
			//=='Formula17ead501b6ce6400fb290a851bd823650'	 片场收入_${Year}	? j2_3_74_04-j2_3_94_04 :strResult

strResult  = ( j2_3_74_04-j2_3_94_04 ).ToString();
			return strResult;
		}
		public string Formula26798e0627b1947818fcfe06e05c11a94(long j2_3_74_05,long j2_3_94_05)
		{
			string strResult = string.Empty;
			//=='Formula26798e0627b1947818fcfe06e05c11a94'	 片场收入_${Year-1}	? j2_3_74_05-j2_3_94_05 :strResult

strResult  = ( j2_3_74_05-j2_3_94_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 74 and 94 differences with &gt;=. For example, 2000-500=1500 against
		/// 1800-400=1400 gives "True".
		/// </summary>
		public string Formula4708(long j2_3_74_04,long j2_3_94_04,long j2_3_74_05,long j2_3_94_05)
		{
			string strResult = string.Empty;
			//=='Formula4708'	 片场收入_${Year}> 片场收入_${Year-1}COMMENT 作为影片拍摄场景使用的标志建筑,是优秀的可变现资产。   	? j2_3_74_04-j2_3_94_04 >= j2_3_74_05-j2_3_94_05 :strResult

strResult  = ( j2_3_74_04-j2_3_94_04 >= j2_3_74_05-j2_3_94_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 75 and 95 in the _04/_05 layout.
		/// </summary>
		public string Formula17e2b9c318f3d42a8ace67d8f0f9e7752(long j2_3_75_04,long j2_3_95_04)
		{
			string strResult = string.Empty;
			//=='Formula17e2b9c318f3d42a8ace67d8f0f9e7752'	 美术服务收入_${Year}	? j2_3_75_04-j2_3_95_04 :strResult

strResult  = ( j2_3_75_04-j2_3_95_04 ).ToString();
			return strResult;
		}
		public string Formula2c5ebb6b027e540f4a9ca06044c328ded(long j2_3_75_05,long j2_3_95_05)
		{
			string strResult = string.Empty;
			//=='Formula2c5ebb6b027e540f4a9ca06044c328ded'	 美术服务收入_${Year-1}	? j2_3_75_05-j2_3_95_05 :strResult

strResult  = ( j2_3_75_05-j2_3_95_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 75 and 95 differences with &gt;=, recomputing both inline as the other
		/// comparisons do.
		/// </summary>
		public string Formula4709(long j2_3_75_04,long j2_3_95_04,long j2_3_75_05,long j2_3_95_05)
		{
			string strResult = string.Empty;
			//=='Formula4709'	 美术服务收入_${Year}> 美术服务收入_${Year-1}COMMENT 美术服务收入不是电影主营业务收入之一。影响利润的主要构成必需重点关注，它是由业务变动造成的，考察企业的战略方向。	? j2_3_75_04-j2_3_95_04 >= j2_3_75_05-j2_3_95_05 :strResult

strResult  = ( j2_3_75_04-j2_3_95_04 >= j2_3_75_05-j2_3_95_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 76 and 96 in the _04/_05 layout.
		/// </summary>
		public string Formula1f3c7d527862b4f2f8a21b22ea8d7b3fb(long j2_3_76_04,long j2_3_96_04)
		{
			string strResult = string.Empty;
			//=='Formula1f3c7d527862b4f2f8a21b22ea8d7b3fb'	 美术服务成本_${Year}	? j2_3_76_04-j2_3_96_04 :strResult

strResult  = ( j2_3_76_04-j2_3_96_04 ).ToString();
			return strResult;
		}
		public string Formula21526eb58b52a48a19a1c41a98c73de05(long j2_3_76_05,long j2_3_96_05)
		{
			string strResult = string.Empty;
			//=='Formula21526eb58b52a48a19a1c41a98c73de05'	 美术服务成本_${Year-1}	? j2_3_76_05-j2_3_96_05 :strResult

strResult  = ( j2_3_76_05-j2_3_96_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 76 and 96 differences with &gt;=. For example, 300-0 against 300-0
		/// gives "True".
		/// </summary>
		public string Formula4710(long j2_3_76_04,long j2_3_96_04,long j2_3_76_05,long j2_3_96_05)
		{
			string strResult = string.Empty;
			//=='Formula4710'	 美术服务成本_${Year}> 美术服务成本_${Year-1}COMMENT 美术服务成本会影响利润,需要关注是否趋势不正确引起的预警。	? j2_3_76_04-j2_3_96_04 >= j2_3_76_05-j2_3_96_05 :strResult

strResult  = ( j2_3_76_04-j2_3_96_04 >= j2_3_76_05-j2_3_96_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 78 and 98. This is the last triple in the _04/_05 layout.
		/// </summary>
		public string Formula18a926ed92e76413f8478448e3052dc02(long j2_3_78_04,long j2_3_98_04)
		{
			string strResult = string.Empty;
			//=='Formula18a926ed92e76413f8478448e3052dc02'	 其他收入_${Year}	? j2_3_78_04-j2_3_98_04 :strResult

strResult  = ( j2_3_78_04-j2_3_98_04 ).ToString();
			return strResult;
		}
		public string Formula25effe8e9e5124ad4ad1631ef945aea93(long j2_3_78_05,long j2_3_98_05)
		{
			string strResult = string.Empty;
			//=='Formula25effe8e9e5124ad4ad1631ef945aea93'	 其他收入_${Year-1}	? j2_3_78_05-j2_3_98_05 :strResult

strResult  = ( j2_3_78_05-j2_3_98_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 78 and 98 differences with &gt;=, under the same long arithmetic and
		/// overflow behaviour as the earlier comparisons.
		/// </summary>
		public string Formula4712(long j2_3_78_04,long j2_3_98_04,long j2_3_78_05,long j2_3_98_05)
		{
			string strResult = string.Empty;
			//=='Formula4712'	 其他收入_${Year}> 其他收入_${Year-1}COMMENT 其他收入是指与电影主营业务无关的收入,影响利润的主要构成必需重点关注，它是由业务变动造成的，考察企业的战略方向。	? j2_3_78_04-j2_3_98_04 >= j2_3_78_05-j2_3_98_05 :strResult

strResult  = ( j2_3_78_04-j2_3_98_04 >= j2_3_78_05-j2_3_98_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// From here the triples move one column left. The current value reads column _03 and the
		/// comparison value reads column _04. So a _04 cell that was the current side in the
		/// triples above is the prior side here.
		/// </summary>
		public string Formula1a9855a8281a146e7b5759486beb4d278(long j2_3_02_03,long j2_3_85_03)
		{
			string strResult = string.Empty;
			//=='Formula1a9855a8281a146e7b5759486beb4d278'	 总成本	? j2_3_02_03-j2_3_85_03 :strResult

strResult  = ( j2_3_02_03-j2_3_85_03 ).ToString();
			return strResult;
		}
		public string Formula25ab58bc50d0d4e05b22184ac7fde3c3b(long j2_3_02_04,long j2_3_85_04)
		{
			string strResult = string.Empty;
			//=='Formula25ab58bc50d0d4e05b22184ac7fde3c3b'	 去年同期总成本	? j2_3_02_04-j2_3_85_04 :strResult

strResult  = ( j2_3_02_04-j2_3_85_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the _03 difference of rows 02 and 85 with their _04 difference. For example,
		/// 900-100=800 against 700-50=650 gives "True".
		/// </summary>
		public string Formula4713(long j2_3_02_03,long j2_3_85_03,long j2_3_02_04,long j2_3_85_04)
		{
			string strResult = string.Empty;
			//=='Formula4713'	 总成本> 去年同期总成本COMMENT 由于成本直接影响企业的经营成果，所以此项对于影响公司的利润必需要关注,成本增加造成排查企业为什么要增加业务。是企业加强内部管理的主要依据。	? j2_3_02_03-j2_3_85_03 >= j2_3_02_04-j2_3_85_04 :strResult

strResult  = ( j2_3_02_03-j2_3_85_03 >= j2_3_02_04-j2_3_85_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 03 and 86 in the _03/_04 layout. Formula23c1513... below
		/// computes exactly what Formula13ed16a... computes at the top, on the same two _04 cells.
		/// </summary>
		public string Formula1425cdbe15d47416dba3a737615826060(long j2_3_03_03,long j2_3_86_03)
		{
			string strResult = string.Empty;
			//=='Formula1425cdbe15d47416dba3a737615826060'	 总收入	? j2_3_03_03-j2_3_86_03 :strResult

strResult  = ( j2_3_03_03-j2_3_86_03 ).ToString();
			return strResult;
		}
		public string Formula23c1513ca6bbc4c0aa46060ba3cb9f5bb(long j2_3_03_04,long j2_3_86_04)
		{
			string strResult = string.Empty;
			//=='Formula23c1513ca6bbc4c0aa46060ba3cb9f5bb'	 去年同期总收入	? j2_3_03_04-j2_3_86_04 :strResult

strResult  = ( j2_3_03_04-j2_3_86_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 03 and 86 differences across columns _03 and _04 with &gt;=.
		/// </summary>
		public string Formula4714(long j2_3_03_03,long j2_3_86_03,long j2_3_03_04,long j2_3_86_04)
		{
			string strResult = string.Empty;
			//=='Formula4714'	 总收入> 去年同期总收入COMMENT 由于收入直接影响企业的经营成果，所以此项对于影响公司的利润必需要关注,收入增加造成排查企业为什么要增加业务。是企业加强内部管理的主要依据。	? j2_3_03_03-j2_3_86_03 >= j2_3_03_04-j2_3_86_04 :strResult

strResult  = ( j2_3_03_03-j2_3_86_03 >= j2_3_03_04-j2_3_86_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 12 and 87 in the _03/_04 layout.
		/// </summary>
		public string Formula12e9dfd5627374c27a11ca579d6b008d0(long j2_3_12_03,long j2_3_87_03)
		{
			string strResult = string.Empty;
			//=='Formula12e9dfd5627374c27a11ca579d6b008d0'	 营业成本	? j2_3_12_03-j2_3_87_03 :strResult

strResult  = ( j2_3_12_03-j2_3_87_03 ).ToString();
			return strResult;
		}
		public string Formula29a8bb6a0459e4f729bf824f2b7c70feb(long j2_3_12_04,long j2_3_87_04)
		{
			string strResult = string.Empty;
			//=='Formula29a8bb6a0459e4f729bf824f2b7c70feb'	 去年同期营业成本	? j2_3_12_04-j2_3_87_04 :strResult

strResult  = ( j2_3_12_04-j2_3_87_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 12 and 87 differences with &gt;=. Equal differences count as "True".
		/// </summary>
		public string Formula4715(long j2_3_12_03,long j2_3_87_03,long j2_3_12_04,long j2_3_87_04)
		{
			string strResult = string.Empty;
			//=='Formula4715'	 营业成本> 去年同期营业成本COMMENT 由于成本直接影响企业的经营成果，所以此项对于影响公司的利润必需要关注,成本增加造成排查企业为什么要增加业务。是企业加强内部管理的主要依据。	? j2_3_12_03-j2_3_87_03 >= j2_3_12_04-j2_3_87_04 :strResult

strResult  = ( j2_3_12_03-j2_3_87_03 >= j2_3_12_04-j2_3_87_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 30 and 88 in the _03/_04 layout.
		/// </summary>
		public string Formula12e6aa5cb157842a1ad6c5017c686f046(long j2_3_30_03,long j2_3_88_03)
		{
			string strResult = string.Empty;
			//=='Formula12e6aa5cb157842a1ad6c5017c686f046'	 利润总额	? j2_3_30_03-j2_3_88_03 :strResult

strResult  = ( j2_3_30_03-j2_3_88_03 ).ToString();
			return strResult;
		}
		public string Formula2e54817dd85d142dba28ec465afc60358(long j2_3_30_04,long j2_3_88_04)
		{
			string strResult = string.Empty;
			//=='Formula2e54817dd85d142dba28ec465afc60358'	 去年同期利润总额	? j2_3_30_04-j2_3_88_04 :strResult

strResult  = ( j2_3_30_04-j2_3_88_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 30 and 88 differences with &gt;=. For example, 100-150=-50 against
		/// 80-100=-20 gives "False".
		/// </summary>
		public string Formula4716(long j2_3_30_03,long j2_3_88_03,long j2_3_30_04,long j2_3_88_04)
		{
			string strResult = string.Empty;
			//=='Formula4716'	 利润总额> 去年同期利润总额COMMENT 由于利润反映企业的主要经营目标，所以此项对于影响公司的利润必需要关注,利润增加造成排查企业为什么要增加业务。是企业加强内部管理的主要依据。	? j2_3_30_03-j2_3_88_03 >= j2_3_30_04-j2_3_88_04 :strResult

strResult  = ( j2_3_30_03-j2_3_88_03 >= j2_3_30_04-j2_3_88_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 69 and 89 in the _03/_04 layout.
		/// </summary>
		public string Formula175b54e98f29d473a8ff5dd8f0de938ab(long j2_3_69_03,long j2_3_89_03)
		{
			string strResult = string.Empty;
			//=='Formula175b54e98f29d473a8ff5dd8f0de938ab'	 印刷服务收入	? j2_3_69_03-j2_3_89_03 :strResult

strResult  = ( j2_3_69_03-j2_3_89_03 ).ToString();
			return strResult;
		}
		public string Formula2be0015bda3fb4ebe9461a2e917ef852a(long j2_3_69_04,long j2_3_89_04)
		{
			string strResult = string.Empty;
			//=='Formula2be0015bda3fb4ebe9461a2e917ef852a'	 去年同期印刷服务收入	? j2_3_69_04-j2_3_89_04 :strResult

strResult  = ( j2_3_69_04-j2_3_89_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 69 and 89 differences with &gt;=.
		/// </summary>
		public string Formula4717(long j2_3_69_03,long j2_3_89_03,long j2_3_69_04,long j2_3_89_04)
		{
			string strResult = string.Empty;
			//=='Formula4717'	 印刷服务收入> 去年同期印刷服务收入	? j2_3_69_03-j2_3_89_03 >= j2_3_69_04-j2_3_89_04 :strResult

strResult  = ( j2_3_69_03-j2_3_89_03 >= j2_3_69_04-j2_3_89_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 70 and 90 in the _03/_04 layout.
		/// </summary>
		public string Formula10da467ebe60c4475b72d2955e48f5b04(long j2_3_70_03,long j2_3_90_03)
		{
			string strResult = string.Empty;
			//=='Formula10da467ebe60c4475b72d2955e48f5b04'	 印刷服务成本	? j2_3_70_03-j2_3_90_03 :strResult

strResult  = ( j2_3_70_03-j2_3_90_03 ).ToString();
			return strResult;
		}
		public string Formula2c639ba65e6664215a5a8a2246c2bf0b6(long j2_3_70_04,long j2_3_90_04)
		{
			string strResult = string.Empty;
			//=='Formula2c639ba65e6664215a5a8a2246c2bf0b6'	 去年同期印刷服务成本	? j2_3_70_04-j2_3_90_04 :strResult

strResult  = ( j2_3_70_04-j2_3_90_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 70 and 90 differences with &gt;=.
		/// </summary>
		public string Formula4718(long j2_3_70_03,long j2_3_90_03,long j2_3_70_04,long j2_3_90_04)
		{
			string strResult = string.Empty;
			//=='Formula4718'	 印刷服务成本> 去年同期印刷服务成本	? j2_3_70_03-j2_3_90_03 >= j2_3_70_04-j2_3_90_04 :strResult

strResult  = ( j2_3_70_03-j2_3_90_03 >= j2_3_70_04-j2_3_90_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 71 and 91 in the _03/_04 layout.
		/// </summary>
		public string Formula1881ad3b302fc48618622c11e2529fe09(long j2_3_71_03,long j2_3_91_03)
		{
			string strResult = string.Empty;
			//=='Formula1881ad3b302fc48618622c11e2529fe09'	 出品放映收入	? j2_3_71_03-j2_3_91_03 :strResult

strResult  = ( j2_3_71_03-j2_3_91_03 ).ToString();
			return strResult;
		}
		public string Formula220d2fd5e73964865952db8b3c60a1a8f(long j2_3_71_04,long j2_3_91_04)
		{
			string strResult = string.Empty;
			//=='Formula220d2fd5e73964865952db8b3c60a1a8f'	 去年同期出品放映收入	? j2_3_71_04-j2_3_91_04 :strResult

strResult  = ( j2_3_71_04-j2_3_91_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 71 and 91 differences with &gt;=.
		/// </summary>
		public string Formula4719(long j2_3_71_03,long j2_3_91_03,long j2_3_71_04,long j2_3_91_04)
		{
			string strResult = string.Empty;
			//=='Formula4719'	 出品放映收入> 去年同期出品放映收入	? j2_3_71_03-j2_3_91_03 >= j2_3_71_04-j2_3_91_04 :strResult

strResult  = ( j2_3_71_03-j2_3_91_03 >= j2_3_71_04-j2_3_91_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 72 and 92 in the _03/_04 layout.
		/// </summary>
		public string Formula155057141a180481d8d6863968f693d72(long j2_3_72_03,long j2_3_92_03)
		{
			string strResult = string.Empty;
			//=='Formula155057141a180481d8d6863968f693d72'	 出品放映成本	? j2_3_72_03-j2_3_92_03 :strResult

strResult  = ( j2_3_72_03-j2_3_92_03 ).ToString();
			return strResult;
		}
		public string Formula27a81ed3527ed4de8b54d2726e87c2887(long j2_3_72_04,long j2_3_92_04)
		{
			string strResult = string.Empty;
			//=='Formula27a81ed3527ed4de8b54d2726e87c2887'	 去年同期出品放映成本	? j2_3_72_04-j2_3_92_04 :strResult

strResult  = ( j2_3_72_04-j2_3_92_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 72 and 92 differences with &gt;=.
		/// </summary>
		public string Formula4720(long j2_3_72_03,long j2_3_92_03,long j2_3_72_04,long j2_3_92_04)
		{
			string strResult = string.Empty;
			//=='Formula4720'	 出品放映成本> 去年同期出品放映成本	? j2_3_72_03-j2_3_92_03 >= j2_3_72_04-j2_3_92_04 :strResult

strResult  = ( j2_3_72_03-j2_3_92_03 >= j2_3_72_04-j2_3_92_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 73 and 93 in the _03/_04 layout. In this layout it sits
		/// between rows 72 and 74.
		/// </summary>
		public string Formula14722d7ec1b1e420690bbcf863eb41186(long j2_3_73_03,long j2_3_93_03)
		{
			string strResult = string.Empty;
			//=='Formula14722d7ec1b1e420690bbcf863eb41186'	 影院、院线服务收入	? j2_3_73_03-j2_3_93_03 :strResult

strResult  = ( j2_3_73_03-j2_3_93_03 ).ToString();
			return strResult;
		}
		public string Formula267a8f80acef44a1da205408c09517884(long j2_3_73_04,long j2_3_93_04)
		{
			string strResult = string.Empty;
			//=='Formula267a8f80acef44a1da205408c09517884'	 去年同期影院、院线服务收入	? j2_3_73_04-j2_3_93_04 :strResult

strResult  = ( j2_3_73_04-j2_3_93_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 73 and 93 differences with &gt;=.
		/// </summary>
		public string Formula4721(long j2_3_73_03,long j2_3_93_03,long j2_3_73_04,long j2_3_93_04)
		{
			string strResult = string.Empty;
			//=='Formula4721'	 影院、院线服务收入> 去年同期影院、院线服务收入	? j2_3_73_03-j2_3_93_03 >= j2_3_73_04-j2_3_93_04 :strResult

strResult  = ( j2_3_73_03-j2_3_93_03 >= j2_3_73_04-j2_3_93_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 74 and 94 in the _03/_04 layout.
		/// </summary>
		public string Formula1b5791aaac2754799b898c51f957d244b(long j2_3_74_03,long j2_3_94_03)
		{
			string strResult = string.Empty;
			//=='Formula1b5791aaac2754799b898c51f957d244b'	 片场收入	? j2_3_74_03-j2_3_94_03 :strResult

strResult  = ( j2_3_74_03-j2_3_94_03 ).ToString();
			return strResult;
		}
		public string Formula28dfd0183af684ef4950d4e2253d73b7d(long j2_3_74_04,long j2_3_94_04)
		{
			string strResult = string.Empty;
			//=='Formula28dfd0183af684ef4950d4e2253d73b7d'	 去年同期片场收入	? j2_3_74_04-j2_3_94_04 :strResult

strResult  = ( j2_3_74_04-j2_3_94_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 74 and 94 differences with &gt;=.
		/// </summary>
		public string Formula4722(long j2_3_74_03,long j2_3_94_03,long j2_3_74_04,long j2_3_94_04)
		{
			string strResult = string.Empty;
			//=='Formula4722'	 片场收入> 去年同期片场收入	? j2_3_74_03-j2_3_94_03 >= j2_3_74_04-j2_3_94_04 :strResult

strResult  = ( j2_3_74_03-j2_3_94_03 >= j2_3_74_04-j2_3_94_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 75 and 95 in the _03/_04 layout.
		/// </summary>
		public string Formula1c64da6415c20464bb0b3873c7da4ab5f(long j2_3_75_03,long j2_3_95_03)
		{
			string strResult = string.Empty;
			//=='Formula1c64da6415c20464bb0b3873c7da4ab5f'	 美术服务收入	? j2_3_75_03-j2_3_95_03 :strResult

strResult  = ( j2_3_75_03-j2_3_95_03 ).ToString();
			return strResult;
		}
		public string Formula23de17ae569af4821a3db77a32270d5e5(long j2_3_75_04,long j2_3_95_04)
		{
			string strResult = string.Empty;
			//=='Formula23de17ae569af4821a3db77a32270d5e5'	 去年同期美术服务收入	? j2_3_75_04-j2_3_95_04 :strResult

strResult  = ( j2_3_75_04-j2_3_95_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 75 and 95 differences with &gt;=.
		/// </summary>
		public string Formula4723(long j2_3_75_03,long j2_3_95_03,long j2_3_75_04,long j2_3_95_04)
		{
			string strResult = string.Empty;
			//=='Formula4723'	 美术服务收入> 去年同期美术服务收入	? j2_3_75_03-j2_3_95_03 >= j2_3_75_04-j2_3_95_04 :strResult

strResult  = ( j2_3_75_03-j2_3_95_03 >= j2_3_75_04-j2_3_95_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 76 and 96 in the _03/_04 layout.
		/// </summary>
		public string Formula168309d0c1a5243e3913a46fa72949c94(long j2_3_76_03,long j2_3_96_03)
		{
			string strResult = string.Empty;
			//=='Formula168309d0c1a5243e3913a46fa72949c94'	 美术服务成本	? j2_3_76_03-j2_3_96_03 :strResult

strResult  = ( j2_3_76_03-j2_3_96_03 ).ToString();
			return strResult;
		}
		public string Formula261af792d67924734aa4bcd45c94bf2ba(long j2_3_76_04,long j2_3_96_04)
		{
			string strResult = string.Empty;
			//=='Formula261af792d67924734aa4bcd45c94bf2ba'	 去年同期美术服务成本	? j2_3_76_04-j2_3_96_04 :strResult

strResult  = ( j2_3_76_04-j2_3_96_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 76 and 96 differences with &gt;=.
		/// </summary>
		public string Formula4724(long j2_3_76_03,long j2_3_96_03,long j2_3_76_04,long j2_3_96_04)
		{
			string strResult = string.Empty;
			//=='Formula4724'	 美术服务成本> 去年同期美术服务成本	? j2_3_76_03-j2_3_96_03 >= j2_3_76_04-j2_3_96_04 :strResult

strResult  = ( j2_3_76_03-j2_3_96_03 >= j2_3_76_04-j2_3_96_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 77 and 97. Among the _04/_05 triples above there is no
		/// counterpart for this row pair.
		/// </summary>
		public string Formula123884cb2826a4ba4ad576c32b6c412bd(long j2_3_77_03,long j2_3_97_03)
		{
			string strResult = string.Empty;
			//=='Formula123884cb2826a4ba4ad576c32b6c412bd'	 诉讼服务收入	? j2_3_77_03-j2_3_97_03 :strResult

strResult  = ( j2_3_77_03-j2_3_97_03 ).ToString();
			return strResult;
		}
		public string Formula22077ebfbf4f04ace9d13f1659168d514(long j2_3_77_04,long j2_3_97_04)
		{
			string strResult = string.Empty;
			//=='Formula22077ebfbf4f04ace9d13f1659168d514'	 去年同期诉讼服务收入	? j2_3_77_04-j2_3_97_04 :strResult

strResult  = ( j2_3_77_04-j2_3_97_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 77 and 97 differences with &gt;=.
		/// </summary>
		public string Formula4725(long j2_3_77_03,long j2_3_97_03,long j2_3_77_04,long j2_3_97_04)
		{
			string strResult = string.Empty;
			//=='Formula4725'	 诉讼服务收入> 去年同期诉讼服务收入	? j2_3_77_03-j2_3_97_03 >= j2_3_77_04-j2_3_97_04 :strResult

strResult  = ( j2_3_77_03-j2_3_97_03 >= j2_3_77_04-j2_3_97_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Starts the triple for rows 78 and 98 in the _03/_04 layout. This closes the run of
		/// difference triples.
		/// </summary>
		public string Formula1fee77824de9c4d91ae215936a66c7c5e(long j2_3_78_03,long j2_3_98_03)
		{
			string strResult = string.Empty;
			//=='Formula1fee77824de9c4d91ae215936a66c7c5e'	 其他收入	? j2_3_78_03-j2_3_98_03 :strResult

strResult  = ( j2_3_78_03-j2_3_98_03 ).ToString();
			return strResult;
		}
		public string Formula21126e35cd15141d7b60f805a3abc0a10(long j2_3_78_04,long j2_3_98_04)
		{
			string strResult = string.Empty;
			//=='Formula21126e35cd15141d7b60f805a3abc0a10'	 去年同期其他收入	? j2_3_78_04-j2_3_98_04 :strResult

strResult  = ( j2_3_78_04-j2_3_98_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 78 and 98 differences with &gt;=.
		/// </summary>
		public string Formula4726(long j2_3_78_03,long j2_3_98_03,long j2_3_78_04,long j2_3_98_04)
		{
			string strResult = string.Empty;
			//=='Formula4726'	 其他收入> 去年同期其他收入	? j2_3_78_03-j2_3_98_03 >= j2_3_78_04-j2_3_98_04 :strResult

strResult  = ( j2_3_78_03-j2_3_98_03 >= j2_3_78_04-j2_3_98_04 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Each of the four methods from here prints one row 79 cell unchanged, with no
		/// subtraction. For example, 0 prints "0" and -5 prints "-5".
		/// </summary>
		public string Formula10617dbf16f0e4c82b5faa2b315619694(long j2_3_79_01)
		{
			string strResult = string.Empty;
			//=='Formula10617dbf16f0e4c82b5faa2b315619694'	 总成本	? j2_3_79_01 :strResult

strResult  = j2_3_79_01.ToString();
			return strResult;
		}
		public string Formula2be05644a4e714420be9d71e3bfd65c85(long j2_3_79_02)
		{
			string strResult = string.Empty;
			//=='Formula2be05644a4e714420be9d71e3bfd65c85'	 去年同期总成本	? j2_3_79_02 :strResult

strResult  = j2_3_79_02.ToString();
			return strResult;
		}
		public string Formula398fa84cbc7064de889efa00e1025a4ca(long j2_3_79_03)
		{
			string strResult = string.Empty;
			//=='Formula398fa84cbc7064de889efa00e1025a4ca'	 印刷服务成本	? j2_3_79_03 :strResult

strResult  = j2_3_79_03.ToString();
			return strResult;
		}
		public string Formula4e74d134b1013416b8f4ad683927d0534(long j2_3_79_04)
		{
			string strResult = string.Empty;
			//=='Formula4e74d134b1013416b8f4ad683927d0534'	 去年同期印刷服务成本	? j2_3_79_04 :strResult

strResult  = j2_3_79_04.ToString();
			return strResult;
		}
		/// <summary>
		/// Returns "True" only when all four row 79 cells hold the same value. For example, 5,5,5,5
		/// gives "True", and 5,5,5,6 gives "False". The &amp;&amp; chain stops at the first unequal
		/// pair. That does not change the result, because the comparisons have no side effects.
		/// Equality is transitive, so checking adjacent pairs is enough.
		/// </summary>
		public string Formula461(long j2_3_79_01,long j2_3_79_02,long j2_3_79_03,long j2_3_79_04)
		{
			string strResult = string.Empty;
			//=='Formula461'	 总成本= 去年同期总成本= 印刷服务成本= 去年同期印刷服务成本COMMENT 用于判断总成本与印刷服务成本是否同时升降。	?( j2_3_79_01== j2_3_79_02)&&(j2_3_79_02== j2_3_79_03)&&(j2_3_79_03== j2_3_79_04) :strResult

strResult  = (( j2_3_79_01== j2_3_79_02 )&&( j2_3_79_02== j2_3_79_03 )&&( j2_3_79_03== j2_3_79_04 )).ToString();
			return strResult;
		}
		/// <summary>
		/// Each of the four methods from here prints one row 99 cell unchanged. They mirror the row
		/// 79 pass-throughs above.
		/// </summary>
		public string Formula1b9d6a81d2d654e168a3ef3c68609a9fc(long j2_3_99_01)
		{
			string strResult = string.Empty;
			//=='Formula1b9d6a81d2d654e168a3ef3c68609a9fc'	 总收入	? j2_3_99_01 :strResult

strResult  = j2_3_99_01.ToString();
			return strResult;
		}
		public string Formula208c9607745a94bf1b331b40717f0184a(long j2_3_99_02)
		{
			string strResult = string.Empty;
			//=='Formula208c9607745a94bf1b331b40717f0184a'	 去年同期总收入	? j2_3_99_02 :strResult

strResult  = j2_3_99_02.ToString();
			return strResult;
		}
		public string Formula333ddb09f649643c09bf0aff361e7dcf9(long j2_3_99_03)
		{
			string strResult = string.Empty;
			//=='Formula333ddb09f649643c09bf0aff361e7dcf9'	 印刷服务收入	? j2_3_99_03 :strResult

strResult  = j2_3_99_03.ToString();
			return strResult;
		}
		public string Formula4c8e9acf4f7e8470fa65e7b78ed64cfb5(long j2_3_99_04)
		{
			string strResult = string.Empty;
			//=='Formula4c8e9acf4f7e8470fa65e7b78ed64cfb5'	 去年同期印刷服务收入	? j2_3_99_04 :strResult

strResult  = j2_3_99_04.ToString();
			return strResult;
		}
		/// <summary>
		/// Applies the same four-way equality test to the row 99 cells. For example, 0,0,0,0 gives
		/// "True", and any single differing value gives "False".
		/// </summary>
		public string Formula462(long j2_3_99_01,long j2_3_99_02,long j2_3_99_03,long j2_3_99_04)
		{
			string strResult = string.Empty;
			//=='Formula462'	 总收入= 去年同期总收入= 印刷服务收入= 去年同期印刷服务收入COMMENT 用于判断总收入与印刷服务收入是否同时升降。	?( j2_3_99_01== j2_3_99_02)&&(j2_3_99_02== j2_3_99_03)&&(j2_3_99_03== j2_3_99_04) :strResult

strResult  = (( j2_3_99_01== j2_3_99_02 )&&( j2_3_99_02== j2_3_99_03 )&&( j2_3_99_03== j2_3_99_04 )).ToString();
			return strResult;
		}
		/// <summary>
		/// Completes the _04/_05 layout for rows 73 and 93. It uses the same cells as the _03/_04
		/// triple's prior side, plus the _05 column.
		/// </summary>
		public string Formula1e0716e10f60642c58aba521520fc5f6c(long j2_3_73_04,long j2_3_93_04)
		{
			string strResult = string.Empty;
			//=='Formula1e0716e10f60642c58aba521520fc5f6c'	 影院、院线服务收入_${Year}	? j2_3_73_04-j2_3_93_04 :strResult

strResult  = ( j2_3_73_04-j2_3_93_04 ).ToString();
			return strResult;
		}
		public string Formula2ea5b0ec069304bf68a917191a711bb3a(long j2_3_73_05,long j2_3_93_05)
		{
			string strResult = string.Empty;
			//=='Formula2ea5b0ec069304bf68a917191a711bb3a'	 影院、院线服务收入_${Year-1}	? j2_3_73_05-j2_3_93_05 :strResult

strResult  = ( j2_3_73_05-j2_3_93_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Compares the row 73 and 93 differences in the _04/_05 layout with &gt;=. For example,
		/// 400-100=300 against 350-50=300 gives "True".
		/// </summary>
		public string Formula4707(long j2_3_73_04,long j2_3_93_04,long j2_3_73_05,long j2_3_93_05)
		{
			string strResult = string.Empty;
			//=='Formula4707'	 影院、院线服务收入_${Year}> 影院、院线服务收入_${Year-1}COMMENT 影响公司的利润主要得源如相关部门,影响公司的收入必需要关注收入增加是业务变动引起的,还是影院本身高速发展,分析企业的发展前景。	? j2_3_73_04-j2_3_93_04 >= j2_3_73_05-j2_3_93_05 :strResult

strResult  = ( j2_3_73_04-j2_3_93_04 >= j2_3_73_05-j2_3_93_05 ).ToString();
			return strResult;
		}
		/// <summary>
		/// The j3 checks start here. They print single cells and compare them directly, with no
		/// row-pair subtraction.
		/// </summary>
		public string Formula12f3ec02530b14972b2fc7f56d701615a(long j3_05_01)
		{
			string strResult = string.Empty;
			//=='Formula12f3ec02530b14972b2fc7f56d701615a'	 行政管理费用	? j3_05_01 :strResult

strResult  = j3_05_01.ToString();
			return strResult;
		}
		public string Formula29b95e4fbe8f3440c8fbbf98f3c7ff85c(long j3_06_01)
		{
			string strResult = string.Empty;
			//=='Formula29b95e4fbe8f3440c8fbbf98f3c7ff85c'	 研究与开发费	? j3_06_01 :strResult

strResult  = j3_06_01.ToString();
			return strResult;
		}
		/// <summary>
		/// A strict comparison. For example, 300 against 300 gives "False", and 301 against 300
		/// gives "True".
		/// </summary>
		public string Formula495(long j3_05_01,long j3_06_01)
		{
			string strResult = string.Empty;
			//=='Formula495'	 行政管理费用> 研究与开发费用	? j3_05_01 > j3_06_01 :strResult

strResult  = ( j3_05_01 > j3_06_01 ).ToString();
			return strResult;
		}
		public string Formula169620296fccb4603b9a22f59bdbecb71(long j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula169620296fccb4603b9a22f59bdbecb71'	 广告和业务宣传费	? j3_01_01 :strResult

strResult  = j3_01_01.ToString();
			return strResult;
		}
		/// <summary>
		/// An exclusive upper bound with no lower bound. For example, 9999999 gives "True",
		/// 10000000 gives "False", and any negative value gives "True".
		/// </summary>
		public string Formula494(long j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula494'	 广告和业务宣传费< 10000000	? j3_01_01 < 10000000 :strResult

strResult  = ( j3_01_01 < 10000000L ).ToString();
			return strResult;
		}
		public string Formula1082fe175762c44ff98a2aabb20f546a7(long j3_06_01)
		{
			string strResult = string.Empty;
			//=='Formula1082fe175762c44ff98a2aabb20f546a7'	 研究与开发费	? j3_06_01 :strResult

strResult  = j3_06_01.ToString();
			return strResult;
		}
		/// <summary>
		/// Prints the sum of two cells. For example, 40 and 60 give "100". The addition is long,
		/// under the same overflow behaviour as the subtractions above.
		/// </summary>
		public string Formula25ce64225ddd14ef39a4ece0c2006eef0(long j3_07_01,long j3_08_01)
		{
			string strResult = string.Empty;
			//=='Formula25ce64225ddd14ef39a4ece0c2006eef0'	 一次性无形资产摊销、电影制片费用摊销金额	? j3_07_01 + j3_08_01 :strResult

strResult  = ( j3_07_01 +j3_08_01 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Exact equality between j3_06_01 and the sum that the method above prints. For example,
		/// 100 against 40+60 gives "True", and 101 gives "False".
		/// </summary>
		public string Formula497(long j3_06_01,long j3_07_01,long j3_08_01)
		{
			string strResult = string.Empty;
			//=='Formula497'	 本年度研发费用 =(一次性无形资产摊销、电影制片费用摊销金额)	? j3_06_01 ==( j3_07_01 +j3_08_01) :strResult

strResult  = ( j3_06_01 == ( j3_07_01 +j3_08_01)).ToString();
			return strResult;
		}
		public string Formula1f05b21f72f81433082d9056c96e79ad0(long j3_02_01)
		{
			string strResult = string.Empty;
			//=='Formula1f05b21f72f81433082d9056c96e79ad0'	 代理发行成本	? j3_02_01 :strResult

strResult  = j3_02_01.ToString();
			return strResult;
		}
		/// <summary>
		/// The literal carries the L suffix, so the comparison is on long throughout. For example,
		/// 799999999999 gives "True", and 800000000000 gives "False".
		/// </summary>
		public string Formula498(long j3_02_01)
		{
			string strResult = string.Empty;
			//=='Formula498'	 代理发行成本< 800000000000	? j3_02_01 < 800000000000 :strResult

strResult  = ( j3_02_01 < 800000000000L ).ToString();
			return strResult;
		}
		public string Formula1a48f60884f5244c3a81c82a26611cb79(long j3_03_01)
		{
			string strResult = string.Empty;
			//=='Formula1a48f60884f5244c3a81c82a26611cb79'	 副产品、素材销售业务成本金额	? j3_03_01 :strResult

strResult  = j3_03_01.ToString();
			return strResult;
		}
		/// <summary>
		/// An exclusive bound of 80000000000. A value equal to the bound gives "False".
		/// </summary>
		public string Formula499(long j3_03_01)
		{
			string strResult = string.Empty;
			//=='Formula499'	 副产品、素材销售业务成本额< 8000亿	? j3_03_01 < 80000000000 :strResult

strResult  = ( j3_03_01 < 80000000000L ).ToString();
			return strResult;
		}
		public string Formula157085d1e0086479fb5ed55c82dde195e(long j3_04_01)
		{
			string strResult = string.Empty;
			//=='Formula157085d1e0086479fb5ed55c82dde195e'	 影院审计成本	? j3_04_01 :strResult

strResult  = j3_04_01.ToString();
			return strResult;
		}
		/// <summary>
		/// Uses the same bound as Formula499 but reads j3_04_01. For example, 79999999999 gives
		/// "True".
		/// </summary>
		public string Formula500(long j3_04_01)
		{
			string strResult = string.Empty;
			//=='Formula500'	 票房佣金< 80000亿	? j3_04_01 < 80000000000 :strResult

strResult  = ( j3_04_01 < 80000000000L ).ToString();
			return strResult;
		}
		public string Formula1f5c65ba89b204c0e8fd4d0c6eef2bcb1(long j3_05_01)
		{
			string strResult = string.Empty;
			//=='Formula1f5c65ba89b204c0e8fd4d0c6eef2bcb1'	 行政管理费	? j3_05_01 :strResult

strResult  = j3_05_01.ToString();
			return strResult;
		}
		/// <summary>
		/// An exclusive bound of 100000000000 on j3_05_01.
		/// </summary>
		public string Formula501(long j3_05_01)
		{
			string strResult = string.Empty;
			//=='Formula501'	 行政管理费< 100000亿	? j3_05_01 < 100000000000 :strResult

strResult  = ( j3_05_01 < 100000000000L ).ToString();
			return strResult;
		}
		public string Formula113302693090f45418c7f410178911366(long j3_06_01)
		{
			string strResult = string.Empty;
			//=='Formula113302693090f45418c7f410178911366'	 研究与开发费	? j3_06_01 :strResult

strResult  = j3_06_01.ToString();
			return strResult;
		}
		/// <summary>
		/// An exclusive bound of 1000000000. For example, 999999999 gives "True", and 1000000000
		/// gives "False".
		/// </summary>
		public string Formula502(long j3_06_01)
		{
			string strResult = string.Empty;
			//=='Formula502'	 研究与开发费< 10000亿	? j3_06_01 < 1000000000 :strResult

strResult  = ( j3_06_01 < 1000000000L ).ToString();
			return strResult;
		}
		public string Formula1a183f79a80ae402883ea45d35031daee(long j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula1a183f79a80ae402883ea45d35031daee'	 广告和业务宣传费	? j3_01_01 :strResult

strResult  = j3_01_01.ToString();
			return strResult;
		}
		public string Formula296515be8141d426195482438515a8b48(long j3_02_01)
		{
			string strResult = string.Empty;
			//=='Formula296515be8141d426195482438515a8b48'	 代理发行成本	? j3_02_01 :strResult

strResult  = j3_02_01.ToString();
			return strResult;
		}
		/// <summary>
		/// The parameters are double, so the division is floating point and keeps fractions. For
		/// example, 2500000 / 1000 prints "2500", and 1 / 3 prints a decimal. There is no guard
		/// here. A zero divisor prints infinity, and 0 / 0 prints NaN. double.ToString formats both
		/// in the current culture.
		/// </summary>
		public string Formula3eab518511320403db7c972223804da14(double j3_02_01,double j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula3eab518511320403db7c972223804da14'	? j3_02_01 /j3_01_01 :strResult

strResult  = ( j3_02_01 / j3_01_01).ToString();
			return strResult;
		}
		/// <summary>
		/// The divisor comes first here, which is the reverse of the parameter order in
		/// Formula3eab518... above. The guard requires both values to be strictly positive. Both
		/// ends of the range are exclusive. For example, 1000 and 2500000 give a ratio of 2500 and
		/// "True", and 1000 and 1000000 give 1000 and "False".
		/// </summary>
		public string Formula503(double j3_01_01,double j3_02_01)
		{
			string strResult = string.Empty;
			//=='Formula503'	 广告和业务宣传费> 0, 代理发行成本> 0 并且 代理发行成本/广告和业务宣传费> 1000,代理发行成本/广告和业务宣传费<8一千倍	?( j3_01_01> 0) &&( j3_02_01> 0)? (j3_02_01 /j3_01_01>1000) &&(j3_02_01 /j3_01_01<80000) :strResult

if(( j3_01_01> 0) &&( j3_02_01> 0)) { 
// Runs only after the guard has passed, so the divisor is never zero here. The ratio is computed
// once for each bound.
strResult =(( j3_02_01 / j3_01_01 > 1000d ) &&( j3_02_01 / j3_01_01 < 80000d )).ToString();
}
		// Returns the initial empty string whenever either value is zero, negative or NaN, because
		// every comparison with NaN is false.
		return strResult;
		}
		public string Formula1bf831fb4d9bf425484f933e42ea09f81(long j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula1bf831fb4d9bf425484f933e42ea09f81'	 广告和业务宣传费	? j3_01_01 :strResult

strResult  = j3_01_01.ToString();
			return strResult;
		}
		public string Formula24b7e9c13a49249da8852d803e9bd9113(long j3_03_01)
		{
			string strResult = string.Empty;
			//=='Formula24b7e9c13a49249da8852d803e9bd9113'	 副产品、素材销售业务成本金额	? j3_03_01 :strResult

strResult  = j3_03_01.ToString();
			return strResult;
		}
		/// <summary>
		/// Prints the unguarded floating-point ratio of j3_03_01 to j3_01_01. A zero divisor gives
		/// infinity or NaN.
		/// </summary>
		public string Formula3845f321d14af40819760ae098b03dd09(double j3_03_01,double j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula3845f321d14af40819760ae098b03dd09'	? j3_03_01 /j3_01_01 :strResult

strResult  = ( j3_03_01 / j3_01_01).ToString();
			return strResult;
		}
		/// <summary>
		/// Applies the same guard, with an exclusive range of 100 to 10000. For example, 200 and
		/// 50000 give 250 and "True", and 200 and 2000000 give exactly 10000 and "False".
		/// </summary>
		public string Formula504(double j3_01_01,double j3_03_01)
		{
			string strResult = string.Empty;
			//=='Formula504'	 广告和业务宣传费>0, 副产品、素材销售业务成本额>0 并且 副产品、素材销售业务成本额/广告和业务宣传费> 100 一万倍	?( j3_01_01>0) &&( j3_03_01>0)? (j3_03_01 /j3_01_01>100) &&(j3_03_01 /j3_01_01<10000) :strResult

if(( j3_01_01>0) &&( j3_03_01>0)) { 
// Reached only with both values positive, so the ratio is finite.
strResult =(( j3_03_01 / j3_01_01 > 100d ) &&( j3_03_01 / j3_01_01 < 10000d )).ToString();
}
		// Leaves the result empty when the guard fails, for example when j3_01_01 is 0.
		return strResult;
		}
		public string Formula16de6bb00a8cf454f822916c3bb0b59eb(long j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula16de6bb00a8cf454f822916c3bb0b59eb'	 广告和业务宣传费	? j3_01_01 :strResult

strResult  = j3_01_01.ToString();
			return strResult;
		}
		public string Formula247a3e153502b44acbfc0e7bdec7913a3(long j3_04_01)
		{
			string strResult = string.Empty;
			//=='Formula247a3e153502b44acbfc0e7bdec7913a3'	 影院审计成本	? j3_04_01 :strResult

strResult  = j3_04_01.ToString();
			return strResult;
		}
		/// <summary>
		/// Prints the unguarded ratio of j3_04_01 to j3_01_01, in the same way as the two ratio
		/// printers above.
		/// </summary>
		public string Formula3a1db4c6682484bf5994cbd0fa823e413(double j3_04_01,double j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula3a1db4c6682484bf5994cbd0fa823e413'	? j3_04_01 /j3_01_01 :strResult

strResult  = ( j3_04_01 / j3_01_01).ToString();
			return strResult;
		}
		/// <summary>
		/// Uses an exclusive range of 100 to 10000, with the divisor as the first parameter. For
		/// example, 10 and 1000 give exactly 100 and "False", and 10 and 1010 give 101 and "True".
		/// </summary>
		public string Formula505(double j3_01_01,double j3_04_01)
		{
			string strResult = string.Empty;
			//=='Formula505'	 广告和业务宣传费>0, 影院审计成本>0 并且影院审计成本/广告和业务宣传费>100,影院审计成本/广告和业务宣传费<10000一万倍	?( j3_01_01>0) &&( j3_04_01>0)? (j3_04_01 /j3_01_01>100) &&(j3_04_01 /j3_01_01<10000) :strResult

if(( j3_01_01>0) &&( j3_04_01>0)) { 
// Evaluated only when both inputs are above zero.
strResult =(( j3_04_01 / j3_01_01 > 100d ) &&( j3_04_01 / j3_01_01 < 10000d )).ToString();
}
		// The empty result here means the guard failed, not that the ratio fell outside the range.
		return strResult;
		}
		public string Formula1e72140aa7784413cb17f12f041332908(long j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula1e72140aa7784413cb17f12f041332908'	 广告和业务宣传费	? j3_01_01 :strResult

strResult  = j3_01_01.ToString();
			return strResult;
		}
		public string Formula2c7697ec152be46d39ea5ee5c8f660b50(long j3_05_01)
		{
			string strResult = string.Empty;
			//=='Formula2c7697ec152be46d39ea5ee5c8f660b50'	 票房佣金	? j3_05_01 :strResult

strResult  = j3_05_01.ToString();
			return strResult;
		}
		/// <summary>
		/// Prints the unguarded ratio of j3_05_01 to j3_01_01.
		/// </summary>
		public string Formula3245959a602174473bf36a1eaaa97af8b(double j3_05_01,double j3_01_01)
		{
			string strResult = string.Empty;
			//=='Formula3245959a602174473bf36a1eaaa97af8b'	? j3_05_01 /j3_01_01 :strResult

strResult  = ( j3_05_01 / j3_01_01).ToString();
			return strResult;
		}
		/// <summary>
		/// Uses the widest exclusive range of the ratio checks, 100 to 15000. For example, 1000 and
		/// 14999000 give 14999 and "True", and 1000 and 15000000 give 15000 and "False".
		/// </summary>
		public string Formula506(double j3_01_01,double j3_05_01)
		{
			string strResult = string.Empty;
			//=='Formula506'	 广告和业务宣传费> 0, 票房佣金> 0 并且票房佣金/广告和业务宣传费> 100倍,票房佣金/广告和业务宣传费<15000一万5千倍	?( j3_01_01> 0) &&( j3_05_01> 0)? (j3_05_01 /j3_01_01>100) &&(j3_05_01 /j3_01_01<15000) :strResult

if(( j3_01_01> 0) &&( j3_05_01> 0)) { 
// Reached only when both values are positive.
strResult =(( j3_05_01 / j3_01_01 > 100d ) &&( j3_05_01 / j3_01_01 < 15000d )).ToString();
}
		// Stays empty if either value is zero or negative.
		return strResult;
		}
		public string Formula183dd81976cc7476196a0f54be59df061(long j3_06_01)
		{
			string strResult = string.Empty;
			//=='Formula183dd81976cc7476196a0f54be59df061'	 研究与开发费	? j3_06_01 :strResult

strResult  = j3_06_01.ToString();
			return strResult;
		}
		/// <summary>
		/// A strict lower bound. 0 gives "False", and 1 gives "True".
		/// </summary>
		public string Formula507(long j3_06_01)
		{
			string strResult = string.Empty;
			//=='Formula507'	 研究与开发费> 0COMMENT 速度数值应大于零	? j3_06_01 > 0 :strResult

strResult  = ( j3_06_01 > 0L ).ToString();
			return strResult;
		}
		/// <summary>
		/// The j4 checks start here. As in the j3 block, they print single cells and compare them
		/// directly.
		/// </summary>
		public string Formula1c120313d74454e14bc488117cf95803d(long j4_01_01)
		{
			string strResult = string.Empty;
			//=='Formula1c120313d74454e14bc488117cf95803d'	 票房收入(不含3D 服务费)	? j4_01_01 :strResult

strResult  = j4_01_01.ToString();
			return strResult;
		}
		/// <summary>
		/// An exclusive upper bound of 20000000. For example, 19999999 gives "True", and 20000000
		/// gives "False".
		/// </summary>
		public string Formula508(long j4_01_01)
		{
			string strResult = string.Empty;
			//=='Formula508'	 票房收入< 两千万	? j4_01_01 < 20000000 :strResult

strResult  = ( j4_01_01 < 20000000L ).ToString();
			return strResult;
		}
		public string Formula1c198c0ae968c493b88c557b3fe4f664c(long j4_07_01)
		{
			string strResult = string.Empty;
			//=='Formula1c198c0ae968c493b88c557b3fe4f664c'	 国家级影院留底票房	? j4_07_01 :strResult

strResult  = j4_07_01.ToString();
			return strResult;
		}
		public string Formula280b9ed50d8334d378b6f0495d3c177c1(long j4_09_01)
		{
			string strResult = string.Empty;
			//=='Formula280b9ed50d8334d378b6f0495d3c177c1'	 影院审计数	? j4_09_01 :strResult

strResult  = j4_09_01.ToString();
			return strResult;
		}
		/// <summary>
		/// A strict comparison. When j4_07_01 equals j4_09_01 the result is "False".
		/// </summary>
		public string Formula509(long j4_07_01,long j4_09_01)
		{
			string strResult = string.Empty;
			//=='Formula509'	 国家级影院审计数> 影院审计数COMMENT 影院审计出的票房收入不应小于国家系统的数量	? j4_07_01 > j4_09_01 :strResult

strResult  = ( j4_07_01 > j4_09_01 ).ToString();
			return strResult;
		}
		public string Formula17253e03fdde04e569292fd05378229fa(long j4_08_01)
		{
			string strResult = string.Empty;
			//=='Formula17253e03fdde04e569292fd05378229fa'	 国家级影院结算票房	? j4_08_01 :strResult

strResult  = j4_08_01.ToString();
			return strResult;
		}
		public string Formula2b39d0ce2f26e45bab2b25486bb9b801f(long j4_12_01)
		{
			string strResult = string.Empty;
			//=='Formula2b39d0ce2f26e45bab2b25486bb9b801f'	 审计院线对账金额	? j4_12_01 :strResult

strResult  = j4_12_01.ToString();
			return strResult;
		}
		/// <summary>
		/// A strict comparison of j4_08_01 against j4_12_01. Equal values give "False".
		/// </summary>
		public string Formula510(long j4_08_01,long j4_12_01)
		{
			string strResult = string.Empty;
			//=='Formula510'	 国家级影院结算票房> 审计院线对账金额	? j4_08_01 > j4_12_01 :strResult

strResult  = ( j4_08_01 > j4_12_01 ).ToString();
			return strResult;
		}
		public string Formula10d47945c4bd5423884096d12702983e6(long j4_03_01)
		{
			string strResult = string.Empty;
			//=='Formula10d47945c4bd5423884096d12702983e6'	 电影票类汇总	? j4_03_01 :strResult

strResult  = j4_03_01.ToString();
			return strResult;
		}
		public string Formula2c0b71995e2bb4ae58cc45aa6cc347f98(long j4_04_01)
		{
			string strResult = string.Empty;
			//=='Formula2c0b71995e2bb4ae58cc45aa6cc347f98'	 影院审计票房	? j4_04_01 :strResult

strResult  = j4_04_01.ToString();
			return strResult;
		}
		/// <summary>
		/// A strict comparison. For example, 1000 against 999 gives "True", and 1000 against 1000
		/// gives "False".
		/// </summary>
		public string Formula511(long j4_03_01,long j4_04_01)
		{
			string strResult = string.Empty;
			//=='Formula511'	 电影票类汇总> 影院审计票房COMMENT 电影票类汇总应为影院实际审计票房包含前期差额纠正	? j4_03_01 > j4_04_01 :strResult

strResult  = ( j4_03_01 > j4_04_01 ).ToString();
			return strResult;
		}
		public string Formula133ad8fd4b3894cdf9b882596e19b2a13(long j4_05_01)
		{
			string strResult = string.Empty;
			//=='Formula133ad8fd4b3894cdf9b882596e19b2a13'	 院审对账金额	? j4_05_01 :strResult

strResult  = j4_05_01.ToString();
			return strResult;
		}
		public string Formula2395cbcd8cf1b4128923aaa51ee170aa9(long j4_06_01)
		{
			string strResult = string.Empty;
			//=='Formula2395cbcd8cf1b4128923aaa51ee170aa9'	 留底票房	? j4_06_01 :strResult

strResult  = j4_06_01.ToString();
			return strResult;
		}
		/// <summary>
		/// A strict comparison of j4_05_01 against j4_06_01.
		/// </summary>
		public string Formula512(long j4_05_01,long j4_06_01)
		{
			string strResult = string.Empty;
			//=='Formula512'	 院审对账金额> 留底票房	? j4_05_01 > j4_06_01 :strResult

strResult  = ( j4_05_01 > j4_06_01 ).ToString();
			return strResult;
		}
		public string Formula1f7b9fa8027784ea8a1965a02a792ae26(long j4_07_01)
		{
			string strResult = string.Empty;
			//=='Formula1f7b9fa8027784ea8a1965a02a792ae26'	 国家级影院留底票房	? j4_07_01 :strResult

strResult  = j4_07_01.ToString();
			return strResult;
		}
		public string Formula2214cafd0b1f1404da065052dd9923a92(long j4_08_01)
		{
			string strResult = string.Empty;
			//=='Formula2214cafd0b1f1404da065052dd9923a92'	 国家级影院结算票房	? j4_08_01 :strResult

strResult  = j4_08_01.ToString();
			return strResult;
		}
		/// <summary>
		/// A strict comparison. j4_07_01 must exceed j4_08_01.
		/// </summary>
		public string Formula513(long j4_07_01,long j4_08_01)
		{
			string strResult = string.Empty;
			//=='Formula513'	 国家级影院留底票房> 国家级影院结算票房COMMENT 统计影院以双节汇总结算票房低影院实际审计票房	? j4_07_01 > j4_08_01 :strResult

strResult  = ( j4_07_01 > j4_08_01 ).ToString();
			return strResult;
		}
		public string Formula1a2d9df5a189240e282755c16ff59ad95(long j4_12_01)
		{
			string strResult = string.Empty;
			//=='Formula1a2d9df5a189240e282755c16ff59ad95'	 审计院线对账金额	? j4_12_01 :strResult

strResult  = j4_12_01.ToString();
			return strResult;
		}
		public string Formula2d5fe2d3013f34710a82e21909adb3d4f(long j4_13_01)
		{
			string strResult = string.Empty;
			//=='Formula2d5fe2d3013f34710a82e21909adb3d4f'	 院线审计数	? j4_13_01 :strResult

strResult  = j4_13_01.ToString();
			return strResult;
		}
		/// <summary>
		/// Unlike the other j4 comparisons, this one is inclusive. For example, 500 against 500
		/// gives "True", and 499 against 500 gives "False".
		/// </summary>
		public string Formula514(long j4_12_01,long j4_13_01)
		{
			string strResult = string.Empty;
			//=='Formula514'	 审计院线对账金额>= 院线审计数COMMENT 院线审计出的票房收入不应小于函申数量	? j4_12_01 >= j4_13_01 :strResult

strResult  = ( j4_12_01 >= j4_13_01 ).ToString();
			return strResult;
		}
		public string Formula14c45a287d3b54e4d9af185bdaa0c4cbc(long j4_09_01)
		{
			string strResult = string.Empty;
			//=='Formula14c45a287d3b54e4d9af185bdaa0c4cbc'	 影院审计数	? j4_09_01 :strResult

strResult  = j4_09_01.ToString();
			return strResult;
		}
		/// <summary>
		/// Prints the long sum of j4_10_01 and j4_11_01. For example, 300 and 200 print "500".
		/// </summary>
		public string Formula20852183d5fe84eb2af2119c91ea02ab8(long j4_10_01,long j4_11_01)
		{
			string strResult = string.Empty;
			//=='Formula20852183d5fe84eb2af2119c91ea02ab8'	 影院函申广告兒务部门审计票房	? j4_10_01 + j4_11_01 :strResult

strResult  = ( j4_10_01 +j4_11_01 ).ToString();
			return strResult;
		}
		/// <summary>
		/// Exact equality with the sum printed above. For example, 500 against 300+200 gives
		/// "True".
		/// </summary>
		public string Formula515(long j4_09_01,long j4_10_01,long j4_11_01)
		{
			string strResult = string.Empty;
			//=='Formula515'	 影院审计数 =(影院函申广告兒务部门审计票房)	? j4_09_01 ==( j4_10_01 +j4_11_01) :strResult

strResult  = ( j4_09_01 == ( j4_10_01 +j4_11_01)).ToString();
			return strResult;
		}
		/// <summary>
		/// From here to the end, each of the five methods only prints its single cell, j4_01_01
		/// through j4_05_01, unchanged.
		/// </summary>
		public string Formula176a805f4e5d646af9890c44f77991f76(long j4_01_01)
		{
			string strResult = string.Empty;
			//=='Formula176a805f4e5d646af9890c44f77991f76'	 票房收入(不含3D 服务费)	? j4_01_01 :strResult

strResult  = j4_01_01.ToString();
			return strResult;
		}
		public string Formula216d240336b3e4f18b63b76be08657db6(long j4_02_01)
		{
			string strResult = string.Empty;
			//=='Formula216d240336b3e4f18b63b76be08657db6'	 上年差额纠正	? j4_02_01 :strResult

strResult  = j4_02_01.ToString();
			return strResult;
		}
		public string Formula39d5cbe58410340e09a109aa36ade0fb0(long j4_03_01)
		{
			string strResult = string.Empty;
			//=='Formula39d5cbe58410340e09a109aa36ade0fb0'	 电影票类汇总	? j4_03_01 :strResult

strResult  = j4_03_01.ToString();
			return strResult;
		}
		public string Formula4acd9c2dd2fe1406e887b22ca93159cec(long j4_04_01)
		{
			string strResult = string.Empty;
			//=='Formula4acd9c2dd2fe1406e887b22ca93159cec'	 影院审计票房	? j4_04_01 :strResult

strResult  = j4_04_01.ToString();
			return strResult;
		}
		public string Formula530ab749e619f45058811ded6fdac8063(long j4_05_01)
		{
			string strResult = string.Empty;
			//=='Formula530ab749e619f45058811ded6fdac8063'	 院审对账金额	? j4_05_01 :strResult

strResult  = j4_05_01.ToString();
			return strResult;
		}
	}
}
