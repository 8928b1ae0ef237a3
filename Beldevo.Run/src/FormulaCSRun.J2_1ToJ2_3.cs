/*
 * Evaluates per-record formulas over named field values and returns every result as a string. The
 * methods come in two kinds that sit side by side. Derived-value methods return a field, a sum, a
 * difference, a product or a ratio through ToString. Check methods test a guard first and return
 * String.Empty when it fails, so an empty string stays separate from a "False" result; otherwise
 * they return the Boolean.ToString of a test. Check methods repeat the arithmetic of their
 * neighbouring derived methods instead of calling them, so an expression changed in one place must
 * be changed in the other. No method reads or writes a field, and code-list tests go through the
 * compare and subs helpers of the partial class.
 */
using System;

namespace Beldevo.Run {
	public partial class FormulaCSRun: MarshalByRefObject {
		#region 公式代码

		#region 表[34]数学校数图书计算表[(公式)F12_U]
		#region 指标[346][课外阅览室平均面积(公式)F20_U]公式原文: IF(((J2_1_08_01+J2_1_16_01)>0) AND INSTR(',14,24,25,',TRIM(LSGXDM))=0,IF(INSTR(',211,212,22,23,24,',TRIM(XXLBDM))>0,J2_2_24_01/((J2_1_08_01*8+J2_1_16_01*4)/12) < 5000))
		/// <summary>
		/// The check returns empty unless three gates pass. The class counts must sum above zero,
		/// compare on lsgxdm must give something other than "0", and xxlbdm must exactly equal 211,
		/// 212, 22, 23 or 24; the match is ordinal and untrimmed, so "22 " or null fails. If they
		/// pass, the result is whether j2_2_24_01 over the weighted count (j2_1_08_01*8 +
		/// j2_1_16_01*4)/12 is below 5000. Example: 30 and 12 give (240+48)/12 = 24, and 96000/24 =
		/// 4000, so "True".
		/// </summary>
		public string Formula346(System.Double j2_1_08_01, System.Double j2_1_16_01, System.String lsgxdm, System.String xxlbdm, System.Double j2_2_24_01) {
			String result=String.Empty;
			// The && short-circuits, so compare is not called when the class counts do not sum
			// above zero.
			if ((((j2_1_08_01+j2_1_16_01)>0)) && compare(lsgxdm, new String[] {"14","24","25"})!="0"){if (((xxlbdm=="211")|| ((xxlbdm=="212")|| ((xxlbdm=="22")|| ((xxlbdm=="23")|| (xxlbdm=="24")))))){result=((j2_2_24_01/((j2_1_08_01*8+j2_1_16_01*4)/12) < 5000)).ToString();}}
			return result;
		}
		#endregion 指标[346][课外阅览室平均面积(公式)F20_U]公式结束

		#region 指标[23319][教学仪器柜图书数(公式)F21_D]公式原文: J2_1_12_01+J2_1_20_01
		/// <summary>
		/// Int64 sum formatted with ToString; a sum beyond the Int64 range wraps when overflow
		/// checking is off, which is the C# default.
		/// </summary>
		public string Formula15e0aa77d9eb0497e9d22c0d97735a3a8(System.Int64 j2_1_12_01, System.Int64 j2_1_20_01) {
			String result=String.Empty;
			result=(j2_1_12_01+j2_1_20_01).ToString();
			return result;
		}
		#endregion 指标[23319][教学仪器柜图书数(公式)F21_D]公式结束

		#region 指标[23320][教师图书资料数(公式)F22_D]公式原文: J2_2_29_01
		public string Formula2d8719e64afa8416d88f0ed5685ad9026(System.Int64 j2_2_29_01) {
			String result=String.Empty;
			result=j2_2_29_01.ToString();
			return result;
		}
		#endregion 指标[23320][教师图书资料数(公式)F22_D]公式结束

		#region 指标[347][仪器室和教师资料室的总面积(公式)F23_S]公式原文: IF((J2_1_12_01+J2_1_20_01>0),J2_2_29_01>0)
		/// <summary>
		/// Returns empty when j2_1_12_01 + j2_1_20_01 is zero or negative. Otherwise the result is
		/// "True" only if j2_2_29_01 is positive; 3 and 0 with j2_2_29_01 = 0 gives "False". The
		/// sum and the field are the ones that Formula15e0aa77d9eb0497e9d22c0d97735a3a8 and
		/// Formula2d8719e64afa8416d88f0ed5685ad9026 return.
		/// </summary>
		public string Formula347(System.Int64 j2_1_12_01, System.Int64 j2_1_20_01, System.Int64 j2_2_29_01) {
			String result=String.Empty;
			if (((j2_1_12_01+j2_1_20_01>0))){result=((j2_2_29_01>0)).ToString();}
			return result;
		}
		#endregion 指标[347][仪器室和教师资料室的总面积(公式)F23_S]公式结束

		#region 指标[23321][图书总数(公式)F26_D]公式原文: J2_2_01_01
		public string Formula1be03a65c6f424040b0e9ea5fc63c9096(System.Int64 j2_2_01_01) {
			String result=String.Empty;
			result=j2_2_01_01.ToString();
			return result;
		}
		#endregion 指标[23321][图书总数(公式)F26_D]公式结束

		#region 指标[23322][有效教学班数(公式)F27_D]公式原文: J2_1_08_01+J2_1_16_01
		/// <summary>
		/// The same class-count sum is returned again by Formula152d9e65fb383475d8fa218fc9ddaef68,
		/// Formula173391c59f85d4ea28e2d1e117e6678e0, Formula1a9025bd05eda48acb22167a26826cd5e,
		/// Formula3cfa5eec83adc4a518c02ae09a397eea7 and Formula2701b6ab3a32745ffa3fd359e96383cf7.
		/// </summary>
		public string Formula2c3dbe5dfd7654ba9b0e244eebb3fc51c(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[23322][有效教学班数(公式)F27_D]公式结束

		#region 指标[23323][生均拥有图书数(公式)F28_S]公式原文: J2_2_01_01/((J2_1_08_01*8+J2_1_16_01*4)/12)
		/// <summary>
		/// Works in double, so the 8/12 and 4/12 weights keep their fractions. Example: 1200 over
		/// (30*8 + 12*4)/12 = 24 gives "50". A zero weighted count yields infinity, or NaN for 0/0,
		/// instead of an exception. ToString formats with the current culture.
		/// </summary>
		public string Formula370fe439facd940739b058ddca13d59a6(System.Double j2_2_01_01, System.Double j2_1_08_01, System.Double j2_1_16_01) {
			String result=String.Empty;
			result=(j2_2_01_01/((j2_1_08_01*8+j2_1_16_01*4)/12)).ToString();
			return result;
		}
		#endregion 指标[23323][生均拥有图书数(公式)F28_S]公式结束

		#region 指标[348][生均图书是否超标(公式)F29_S]公式原文: IF(((J2_2_01_01>0) AND (J2_1_08_01+J2_1_16_01>0)),((J2_2_01_01/((J2_1_08_01*8+J2_1_16_01*4)/12)) < 300000))
		/// <summary>
		/// Runs only when j2_2_01_01 is positive and the class counts sum above zero. It then tests
		/// the same ratio as Formula370fe439facd940739b058ddca13d59a6 against a strict 300000
		/// bound; 1200 over 24 is 50, so "True".
		/// </summary>
		public string Formula348(System.Double j2_2_01_01, System.Double j2_1_08_01, System.Double j2_1_16_01) {
			String result=String.Empty;
			if (((j2_2_01_01>0) && (j2_1_08_01+j2_1_16_01>0))){result=(((j2_2_01_01/((j2_1_08_01*8+j2_1_16_01*4)/12)) < 300000)).ToString();}
			return result;
		}
		#endregion 指标[348][生均图书是否超标(公式)F29_S]公式结束
		#endregion 表[34]数学校数图书计算表[(公式)F12_U]公式结束

		#region 表[41]数图书馆藏书资料情况[(公式)F33_D]
		#region 指标[23331][企业投入(公式)F23_6013[10]]公式原文: J2_1_08_01+J2_1_16_01
		public string Formula152d9e65fb383475d8fa218fc9ddaef68(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[23331][企业投入(公式)F23_6013[10]]公式结束

		#region 指标[23332][政府投入(公式)F24_6013[10]]公式原文: J2_2_12_01+J2_2_13_01
		/// <summary>
		/// Int64 sum of the two fields that Formula349 tests for zero.
		/// </summary>
		public string Formula29b69b2b2938c419082b57efa80520d02(System.Int64 j2_2_12_01, System.Int64 j2_2_13_01) {
			String result=String.Empty;
			result=(j2_2_12_01+j2_2_13_01).ToString();
			return result;
		}
		#endregion 指标[23332][政府投入(公式)F24_6013[10]]公式结束

		#region 指标[349][图书来源][S][F35_S]公式原文: IF((J2_1_08_01+J2_1_16_01=0),J2_2_12_01+J2_2_13_01=0)
		/// <summary>
		/// The check applies only when the class counts sum to exactly zero. Any nonzero sum,
		/// negative ones included, returns empty. Inside, the result is whether j2_2_12_01 +
		/// j2_2_13_01 is also zero; 0 and 0 against 5 and 0 gives "False".
		/// </summary>
		public string Formula349(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01, System.Int64 j2_2_12_01, System.Int64 j2_2_13_01) {
			String result=String.Empty;
			if (((j2_1_08_01+j2_1_16_01==0))){result=((j2_2_12_01+j2_2_13_01==0)).ToString();}
			return result;
		}
		#endregion 指标[349][图书来源][S][F35_S]公式结束

		#region 指标[23334][图书总数(公式)F38_D]公式原文: J2_2_01_01
		public string Formula1e12b7f661514460b99ae63b7882cdde8(System.Int64 j2_2_01_01) {
			String result=String.Empty;
			result=j2_2_01_01.ToString();
			return result;
		}
		#endregion 指标[23334][图书总数(公式)F38_D]公式结束

		#region 指标[350][图书总数(公式)F40_S]公式原文: IF((subs(DWDM,11,1) = 'X' AND subs(DQDM,5,2) <> '00'),J2_2_01_01<=100000000)
		/// <summary>
		/// The guard needs subs on dwdm with 11 and 1 to equal "X" and subs on dqdm with 5 and 2 to
		/// differ from "00". What subs gives for short or null codes is up to that helper. If the
		/// guard holds, the result is whether j2_2_01_01 is at most 100000000, inclusive, so
		/// 100000000 itself gives "True".
		/// </summary>
		public string Formula350(System.String dwdm, System.String dqdm, System.Int64 j2_2_01_01) {
			String result=String.Empty;
			if (((subs(dwdm,11,1)=="X" && subs(dqdm,5,2)!="00"))){result=((j2_2_01_01<=100000000)).ToString();}
			return result;
		}
		#endregion 指标[350][图书总数(公式)F40_S]公式结束
		#endregion 表[41]数图书馆藏书资料情况[(公式)F33_D]公式结束

		#region 表[42]财力计算表[(公式)F49_D]
		#region 指标[23341][有效教学班数(公式)F26_6013[10]]公式原文: J2_1_08_01+J2_1_16_01
		public string Formula173391c59f85d4ea28e2d1e117e6678e0(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[23341][有效教学班数(公式)F26_6013[10]]公式结束

		#region 指标[23342][年新增图书总数(公式)F41_D]公式原文: J2_2_24_01
		public string Formula233ea57f573424b0f827f06b155c73355(System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=j2_2_24_01.ToString();
			return result;
		}
		#endregion 指标[23342][年新增图书总数(公式)F41_D]公式结束

		#region 指标[351][新增图书总数(公式)F46_S]公式原文: IF((J2_1_08_01+J2_1_16_01>0),IF(INSTR(',11,12,14,21,22,24,',TRIM(LSGXDM))=0 AND subs(DQDM,5,2) = '00' OR INSTR(',25,',TRIM(LSGXDM))=1,subs(XXLBDM,1,1) =  '2' ,J2_2_24_01>0))
		/// <summary>
		/// Three nested gates lead to the check: a positive class-count sum, the code test, and
		/// subs on xxlbdm with 1 and 1 equal to "2". Failing any gate leaves the result empty. When
		/// all pass, the result is whether j2_2_24_01 is positive.
		/// </summary>
		public string Formula351(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01, System.String lsgxdm, System.String dqdm, System.String xxlbdm, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			// C# binds && tighter than ||, so this reads (compare(...) != "0" && subs(dqdm,5,2) ==
			// "00") || lsgxdm == "25". An lsgxdm of exactly "25" passes whatever dqdm holds, while
			// any other code needs both the compare result and the "00" piece. The "25" test is
			// exact and untrimmed.
			if (((j2_1_08_01+j2_1_16_01>0))){if (compare(lsgxdm, new String[]{"11","12","14","21","22","24"})!="0" && subs(dqdm,5,2)=="00" || lsgxdm=="25"){if (subs(xxlbdm,1,1)=="2"){result=((j2_2_24_01>0)).ToString();}}}
			return result;
		}
		#endregion 指标[351][新增图书总数(公式)F46_S]公式结束

		#region 指标[23343][参考借阅图书数(公式)F42_D]公式原文: J2_1_08_01+J2_1_16_01
		public string Formula1a9025bd05eda48acb22167a26826cd5e(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[23343][参考借阅图书数(公式)F42_D]公式结束

		#region 指标[23344][教辅图书数(公式)F43_D]公式原文: J2_2_24_01
		public string Formula2c6dd504503cd46c2800f16256756b718(System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=j2_2_24_01.ToString();
			return result;
		}
		#endregion 指标[23344][教辅图书数(公式)F43_D]公式结束

		#region 指标[352][教辅图书数(公式)F48_S]公式原文: IF((J2_1_08_01+J2_1_16_01>0),IF(INSTR(',11,12,14,21,22,24,',TRIM(LSGXDM))=0 AND subs(DQDM,5,2) <> '00' AND subs(CXFLDM,1,2) = '11' ,subs(XXLBDM,1,1) = '2',J2_2_24_01>0))
		/// <summary>
		/// After the class-count gate, four tests sit in one &amp;&amp; chain, evaluated left to
		/// right and stopping at the first false. They are compare on lsgxdm, the subs piece of
		/// dqdm differing from "00", the subs piece of cxfldm equal to "11", and the subs piece of
		/// xxlbdm equal to "2". Only when all hold is the result whether j2_2_24_01 is positive;
		/// otherwise it is empty.
		/// </summary>
		public string Formula352(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01, System.String lsgxdm, System.String dqdm, System.String cxfldm, System.String xxlbdm, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			if (((j2_1_08_01+j2_1_16_01>0))){if ((compare(lsgxdm, new String[]{"11","12","14","21","22","24"})!="0" && subs(dqdm,5,2)!="00" && subs(cxfldm,1,2)=="11" && subs(xxlbdm,1,1)=="2")){result=(((j2_2_24_01>0))).ToString();}}
			return result;
		}
		#endregion 指标[352][教辅图书数(公式)F48_S]公式结束
		#endregion 表[42]财力计算表[(公式)F49_D]公式结束

		#region 表[43]数图书馆生均图书量部经同比[(公式)F64_D]
		#region 指标[23345][本年新增图书数(公式)F33_D]公式原文: J2_1_01_01
		public string Formula136a9f831da4b4db585bf6a0560e2cdcd(System.Int64 j2_1_01_01) {
			String result=String.Empty;
			result=j2_1_01_01.ToString();
			return result;
		}
		#endregion 指标[23345][本年新增图书数(公式)F33_D]公式结束

		#region 指标[23347][年末图书总量(公式)F35_D]公式原文: J2_2_01_01
		public string Formula27a5ea880c92644b980521a90322188fc(System.Int64 j2_2_01_01) {
			String result=String.Empty;
			result=j2_2_01_01.ToString();
			return result;
		}
		#endregion 指标[23347][年末图书总量(公式)F35_D]公式结束

		#region 指标[23348][电子图书数(公式)F36_D]公式原文: J2_3_01_01
		public string Formula397d8219dc98e438b8f5418f17449548f(System.Int64 j2_3_01_01) {
			String result=String.Empty;
			result=j2_3_01_01.ToString();
			return result;
		}
		#endregion 指标[23348][电子图书数(公式)F36_D]公式结束

		#region 指标[23349][青工教职员工总和(公式)F32_D]公式原文: J2_1_02_01+J2_1_04_01
		/// <summary>
		/// Int64 sum of the two counts that Formula353 tests once its guard passes.
		/// </summary>
		public string Formula422636f4481ac4224a959c0229a393597(System.Int64 j2_1_02_01, System.Int64 j2_1_04_01) {
			String result=String.Empty;
			result=(j2_1_02_01+j2_1_04_01).ToString();
			return result;
		}
		#endregion 指标[23349][青工教职员工总和(公式)F32_D]公式结束

		#region 指标[353][学生人均新增图书(公式)F37_S]公式原文: IF((J2_1_01_01>0) AND INSTR(',411,412,413,414,415,416,421,422,61,62,71,72,8,',TRIM(XXLBDM))=0 AND (J2_2_01_01>0) AND (J2_3_01_01>0),(J2_1_02_01+J2_1_04_01>0))
		/// <summary>
		/// The guard needs j2_1_01_01, j2_2_01_01 and j2_3_01_01 all positive. compare on xxlbdm
		/// against the thirteen listed codes must also give something other than "0".
		/// Short-circuiting skips compare when j2_1_01_01 is not positive. If all hold, the result
		/// is whether j2_1_02_01 + j2_1_04_01 is positive; 0 and 0 gives "False".
		/// </summary>
		public string Formula353(System.Int64 j2_1_01_01, System.String xxlbdm, System.Int64 j2_2_01_01, System.Int64 j2_3_01_01, System.Int64 j2_1_02_01, System.Int64 j2_1_04_01) {
			String result=String.Empty;
			if (((j2_1_01_01>0)) && compare(xxlbdm, new String[]{"411","412","413","414","415","416","421","422","61","62","71","72","8"})!="0" && ((j2_2_01_01>0)) && ((j2_3_01_01>0))){result=((j2_1_02_01+j2_1_04_01>0)).ToString();}
			return result;
		}
		#endregion 指标[353][学生人均新增图书(公式)F37_S]公式结束

		#region 指标[23350][年末图书总量(公式)F52_D]公式原文: J2_2_01_01
		public string Formula1427194d15ec347359baadd7f57a936d7(System.Int64 j2_2_01_01) {
			String result=String.Empty;
			result=j2_2_01_01.ToString();
			return result;
		}
		#endregion 指标[23350][年末图书总量(公式)F52_D]公式结束

		#region 指标[23351][电子图书数(公式)F53_D]公式原文: J2_3_01_01
		public string Formula28e0008eacc0840b1a7b9713bafb58f0f(System.Int64 j2_3_01_01) {
			String result=String.Empty;
			result=j2_3_01_01.ToString();
			return result;
		}
		#endregion 指标[23351][电子图书数(公式)F53_D]公式结束

		#region 指标[23352][师生人数(公式)F54_D]公式原文: J2_1_08_01+J2_1_16_01
		public string Formula3cfa5eec83adc4a518c02ae09a397eea7(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[23352][师生人数(公式)F54_D]公式结束

		#region 指标[354][生均图书量与部均图书量对比(公式)F42_S]公式原文: IF((subs(DWDM,11,1) <> 'X' ) AND (xxlbdm NOT IN ('9','24') ) AND (J2_2_01_01>0) AND (J2_3_01_01>0),(J2_1_08_01+J2_1_16_01>0))
		/// <summary>
		/// The school type is tested twice. The whole code must not equal "9", and the whole
		/// code must not equal "24". The unit-code piece must also differ from "X", and both book
		/// figures must be positive.
		/// </summary>
		public string Formula354(System.String dwdm, System.String xxlbdm, System.Int64 j2_2_01_01, System.Int64 j2_3_01_01, System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			// The chain stops at the first false, so subs runs on every call, but the count tests
			// run only after both code tests pass. A null xxlbdm passes both inequality tests
			// because the comparisons are ordinal string equality. When every test passes, the
			// result is whether the two class counts sum above zero.
			if (subs(dwdm,11,1)!="X" && (xxlbdm!="9") && (xxlbdm!="24") && ((j2_2_01_01>0)) && ((j2_3_01_01>0))){result=(((j2_1_08_01+j2_1_16_01>0))).ToString();}
			return result;
		}
		#endregion 指标[354][生均图书量与部均图书量对比(公式)F42_S]公式结束
		#endregion 表[43]数图书馆生均图书量部经同比[(公式)F64_D]公式结束

		#region 表[44]数学校机房[(公式)F17_U]
		#region 指标[23353][有效教学班数(公式)F45_D]公式原文: J2_1_01_01
		public string Formula1f3828e70088b44df84b64b99cc504579(System.Int64 j2_1_01_01) {
			String result=String.Empty;
			result=j2_1_01_01.ToString();
			return result;
		}
		#endregion 指标[23353][有效教学班数(公式)F45_D]公式结束

		#region 指标[23354][师生人数(公式)F46_D]公式原文: J2_1_02_01+J2_1_04_01+J2_1_08_01+J2_1_16_01
		/// <summary>
		/// Sum of four Int64 counts; Formula355 and Formula373 use the same sum as their guard, and
		/// Formula11ae2ddbcfa654c559e8d91539b3253df returns it again.
		/// </summary>
		public string Formula2f5d71af69c6a478e9c4317d94e0d7d5e(System.Int64 j2_1_02_01, System.Int64 j2_1_04_01, System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_02_01+j2_1_04_01+j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[23354][师生人数(公式)F46_D]公式结束

		#region 指标[23355][机房面积(m2)(公式)F47_D]公式原文: J2_2_01_01*J2_3_01_01
		/// <summary>
		/// Int64 product; a zero in either factor gives "0", and a product beyond the Int64 range
		/// wraps when overflow checking is off.
		/// </summary>
		public string Formula31198217d917940a29eeccbba8aedb8ad(System.Int64 j2_2_01_01, System.Int64 j2_3_01_01) {
			String result=String.Empty;
			result=(j2_2_01_01*j2_3_01_01).ToString();
			return result;
		}
		#endregion 指标[23355][机房面积(m2)(公式)F47_D]公式结束

		#region 指标[355][机房面积(m2)(公式)F49_S]公式原文: IF(((J2_1_01_01>0) AND (J2_1_02_01+J2_1_04_01+J2_1_08_01+J2_1_16_01>0)),(J2_2_01_01*J2_3_01_01>0))
		/// <summary>
		/// The guard needs j2_1_01_01 positive and the four counts summing above zero. The result
		/// tests j2_2_01_01 * j2_3_01_01 &gt; 0, which holds when both factors are nonzero and
		/// share a sign. So 3 and 4 gives "True", 3 and 0 gives "False", and -3 and -4 also gives
		/// "True".
		/// </summary>
		public string Formula355(System.Int64 j2_1_01_01, System.Int64 j2_1_02_01, System.Int64 j2_1_04_01, System.Int64 j2_1_08_01, System.Int64 j2_1_16_01, System.Int64 j2_2_01_01, System.Int64 j2_3_01_01) {
			String result=String.Empty;
			if (((j2_1_01_01>0) && (j2_1_02_01+j2_1_04_01+j2_1_08_01+j2_1_16_01>0))){result=((j2_2_01_01*j2_3_01_01>0)).ToString();}
			return result;
		}
		#endregion 指标[355][机房面积(m2)(公式)F49_S]公式结束
		#endregion 表[44]数学校机房[(公式)F17_U]公式结束

		#region 表[42]数机房台数同比[(公式)F60_D]
		#region 指标[23356][旧机房实际现有机房台数(公式)F34_D]公式原文: J2_1_09_01+J2_1_17_01
		public string Formula18826eb6ba787412fa25caab1ff1a19f8(System.Int64 j2_1_09_01, System.Int64 j2_1_17_01) {
			String result=String.Empty;
			result=(j2_1_09_01+j2_1_17_01).ToString();
			return result;
		}
		#endregion 指标[23356][旧机房实际现有机房台数(公式)F34_D]公式结束

		#region 指标[23357][计算机台数新(公式)F37_D]公式原文: J2_2_16_01+J2_3_82_01
		public string Formula20aaf301fda6f45a6a1f72a9a154b40f6(System.Int64 j2_2_16_01, System.Int64 j2_3_82_01) {
			String result=String.Empty;
			result=(j2_2_16_01+j2_3_82_01).ToString();
			return result;
		}
		#endregion 指标[23357][计算机台数新(公式)F37_D]公式结束

		#region 指标[356][计算机台数新(公式)F47_S]公式原文: IF((J2_1_09_01+J2_1_17_01=0),IF(INSTR(',11,12,21,22,',TRIM(LSGXDM))=0,INSTR(',412,415,',TRIM(XXLBDM))=0,J2_2_16_01+J2_3_82_01=0))
		/// <summary>
		/// The check applies only when j2_1_09_01 + j2_1_17_01 is exactly zero. Inside, compare on
		/// lsgxdm against 11, 12, 21 and 22 must give something other than "0", and xxlbdm must be
		/// neither "412" nor "415" by exact match. The result is whether j2_2_16_01 + j2_3_82_01 is
		/// also zero, so a zero first pair needs a zero second pair: 4 and 0 gives "False".
		/// </summary>
		public string Formula356(System.Int64 j2_1_09_01, System.Int64 j2_1_17_01, System.String lsgxdm, System.String xxlbdm, System.Int64 j2_2_16_01, System.Int64 j2_3_82_01) {
			String result=String.Empty;
			if (((j2_1_09_01+j2_1_17_01==0))){if (compare(lsgxdm, new String[]{"11","12","21","22"})!="0" && (xxlbdm!="412" && xxlbdm!="415")){result=(((j2_2_16_01+j2_3_82_01==0))).ToString();}}
			return result;
		}
		#endregion 指标[356][计算机台数新(公式)F47_S]公式结束

		#region 指标[23358][当年生机房新增台数(公式)F40_D]公式原文: J2_3_11_01
		public string Formula16f4c62232080450daf90bba37db48b88(System.Int64 j2_3_11_01) {
			String result=String.Empty;
			result=j2_3_11_01.ToString();
			return result;
		}
		#endregion 指标[23358][当年生机房新增台数(公式)F40_D]公式结束

		#region 指标[23359][计算机台数旧(公式)F41_D]公式原文: J2_1_06_01
		public string Formula2cba1936473aa40539edf54ee4c1f7a64(System.Int64 j2_1_06_01) {
			String result=String.Empty;
			result=j2_1_06_01.ToString();
			return result;
		}
		#endregion 指标[23359][计算机台数旧(公式)F41_D]公式结束

		#region 指标[361][计算机台数旧(公式)F48_S]公式原文: IF(J2_3_11_01<>0,J2_1_06_01>0)
		/// <summary>
		/// The guard is j2_3_11_01 != 0, so negative values enter the check too. The result is then
		/// whether j2_1_06_01 is positive. Example: -2 and 5 gives "True"; a zero j2_3_11_01 gives
		/// empty whatever j2_1_06_01 holds.
		/// </summary>
		public string Formula361(System.Int64 j2_3_11_01, System.Int64 j2_1_06_01) {
			String result=String.Empty;
			if ((j2_3_11_01!=0)){result=((j2_1_06_01>0)).ToString();}
			return result;
		}
		#endregion 指标[361][计算机台数旧(公式)F48_S]公式结束

		#region 指标[23360][当前计算机总数(公式)F42_D]公式原文: J2_1_06_01
		public string Formula13e08903cbc734e6e918687ba90ae2607(System.Int64 j2_1_06_01) {
			String result=String.Empty;
			result=j2_1_06_01.ToString();
			return result;
		}
		#endregion 指标[23360][当前计算机总数(公式)F42_D]公式结束

		#region 指标[23361][去年机房当年新增机台(公式)F58_D]公式原文: J2_3_11_01
		public string Formula23b48aaf05bdc4a9d96dce96110debfaf(System.Int64 j2_3_11_01) {
			String result=String.Empty;
			result=j2_3_11_01.ToString();
			return result;
		}
		#endregion 指标[23361][去年机房当年新增机台(公式)F58_D]公式结束

		#region 指标[362][去年机房当年新增机台(公式)F59_S]公式原文: IF((J2_1_06_01>0),J2_3_11_01>0)
		/// <summary>
		/// Pairs with Formula361 with the roles swapped and a stricter guard: j2_1_06_01 must be
		/// positive, then the result is whether j2_3_11_01 is positive.
		/// </summary>
		public string Formula362(System.Int64 j2_1_06_01, System.Int64 j2_3_11_01) {
			String result=String.Empty;
			if (((j2_1_06_01>0))){result=((j2_3_11_01>0)).ToString();}
			return result;
		}
		#endregion 指标[362][去年机房当年新增机台(公式)F59_S]公式结束

		#region 指标[11211811][机房面积(公式)F10_6013[10]]公式原文: J2_3_01_01
		public string Formula11ca43fce782d40e594cf0ee32328d1b0(System.Int64 j2_3_01_01) {
			String result=String.Empty;
			result=j2_3_01_01.ToString();
			return result;
		}
		#endregion 指标[11211811][机房面积(公式)F10_6013[10]]公式结束

		#region 指标[363][机房面积(m2)(公式)F11_S]公式原文: IF((subs(DWDM,11,1) = 'X' AND subs(DQDM,5,2) <> '00'),J2_3_01_01<=100000000)
		/// <summary>
		/// Uses the same subs-based guard on dwdm and dqdm as Formula350. It applies the same
		/// inclusive 100000000 ceiling to j2_3_01_01.
		/// </summary>
		public string Formula363(System.String dwdm, System.String dqdm, System.Int64 j2_3_01_01) {
			String result=String.Empty;
			if (((subs(dwdm,11,1)=="X" && subs(dqdm,5,2)!="00"))){result=((j2_3_01_01<=100000000)).ToString();}
			return result;
		}
		#endregion 指标[363][机房面积(m2)(公式)F11_S]公式结束

		#region 指标[11211836][人均使用的计算机台数(学生台数/青工教职员工数)(公式)F44_6013[10]]公式原文: J2_1_02_01+J2_1_04_01
		public string Formula118b0717705f04e2f8bd023659f31000e(System.Int64 j2_1_02_01, System.Int64 j2_1_04_01) {
			String result=String.Empty;
			result=(j2_1_02_01+j2_1_04_01).ToString();
			return result;
		}
		#endregion 指标[11211836][人均使用的计算机台数(学生台数/青工教职员工数)(公式)F44_6013[10]]公式结束

		#region 公式原文: (J2_3_04_01+J2_3_05_01+J2_3_06_01+J2_3_09_01)/((J2_1_02_01*8+J2_1_04_01*4)/12)
		/// <summary>
		/// Adds four double fields and divides by the weighted count (j2_1_02_01*8 +
		/// j2_1_04_01*4)/12. Example: 1000, 500, 300 and 200 over 30 and 12 gives 2000/24 =
		/// 83.33.... A zero weighted count yields infinity or NaN rather than an exception.
		/// Formula365 writes this expression out twice instead of calling this method.
		/// </summary>
		public string Formula2fc1ad0acb2964acb97b711783cddba18(System.Double j2_3_04_01, System.Double j2_3_05_01, System.Double j2_3_06_01, System.Double j2_3_09_01, System.Double j2_1_02_01, System.Double j2_1_04_01) {
			String result=String.Empty;
			result=((j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01)/((j2_1_02_01*8+j2_1_04_01*4)/12)).ToString();
			return result;
		}
		#endregion 公式结束

		#region 指标[365][在生机房中计算机平均面积(m2)(公式)F23_S]公式原文: IF(((J2_1_02_01+J2_1_04_01)>0) AND INSTR(',14,24,25,',TRIM(LSGXDM))=0,((J2_3_04_01+J2_3_05_01+J2_3_06_01+J2_3_09_01)/((J2_1_02_01*8+J2_1_04_01*4)/12) > 10000 AND (J2_3_04_01+J2_3_05_01+J2_3_06_01+J2_3_09_01)/((J2_1_02_01*8+J2_1_04_01*4)/12) < 100000))
		/// <summary>
		/// Once j2_1_02_01 + j2_1_04_01 is positive and compare on lsgxdm gives something other
		/// than "0", the ratio must lie strictly between 10000 and 100000. The ratio is computed
		/// twice, and the second division is skipped when the first comparison is false. Example:
		/// 480000 over a weighted count of 24 is 20000, so "True"; exactly 10000 gives "False".
		/// </summary>
		public string Formula365(System.Double j2_1_02_01, System.Double j2_1_04_01, System.String lsgxdm, System.Double j2_3_04_01, System.Double j2_3_05_01, System.Double j2_3_06_01, System.Double j2_3_09_01) {
			String result=String.Empty;
			if (((j2_1_02_01+j2_1_04_01)>0)){if (compare(lsgxdm, new String[] {"14","24","25"})!="0"){result=((((j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01)/((j2_1_02_01*8+j2_1_04_01*4)/12) > 10000 && (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01)/((j2_1_02_01*8+j2_1_04_01*4)/12) < 100000))).ToString();}}
			return result;
		}
		#endregion 指标[365][在生机房中计算机平均面积(m2)(公式)F23_S]公式结束

		#region 指标[11211878][实际在生机房计算机台数(公式)F16_6013[10]]公式原文: J2_1_07_01
		public string Formula172dd6339019746369d9f0383b4f25a81(System.Int64 j2_1_07_01) {
			String result=String.Empty;
			result=j2_1_07_01.ToString();
			return result;
		}
		#endregion 指标[11211878][实际在生机房计算机台数(公式)F16_6013[10]]公式结束

		#region 指标[11212179][实际使用计算机平均面积(m2)(公式)F18_6013[10]]公式原文: (J2_3_13_01+J2_3_14_01)/J2_1_07_01
		/// <summary>
		/// Divides the sum of two doubles by j2_1_07_01; a zero divisor yields infinity or NaN, not
		/// an exception. Formula27840ebf95305469f833f3cc4fd6bff6a computes the same expression.
		/// </summary>
		public string Formula256fb3f69a7fd4ecda75b51d209a7c5fb(System.Double j2_3_13_01, System.Double j2_3_14_01, System.Double j2_1_07_01) {
			String result=String.Empty;
			result=((j2_3_13_01+j2_3_14_01)/j2_1_07_01).ToString();
			return result;
		}
		#endregion 指标[11212179][实际使用计算机平均面积(m2)(公式)F18_6013[10]]公式结束

		#region 指标[366][实际使用计算机平均面积(m2)(公式)F19_S]公式原文: IF((J2_1_07_01>0) AND INSTR(',11,12,21,22,',TRIM(LSGXDM))=0,(J2_3_13_01+J2_3_14_01)/J2_1_07_01 < 100000)
		/// <summary>
		/// Checks the ratio of Formula256fb3f69a7fd4ecda75b51d209a7c5fb only when j2_1_07_01 is
		/// positive, so the division here never sees zero. compare on lsgxdm against 11, 12, 21 and
		/// 22 must also give something other than "0". The bound is strict, so a ratio of exactly
		/// 100000 gives "False".
		/// </summary>
		public string Formula366(System.Double j2_1_07_01, System.String lsgxdm, System.Double j2_3_13_01, System.Double j2_3_14_01) {
			String result=String.Empty;
			if (((j2_1_07_01>0))){if (compare(lsgxdm, new String[]{"11","12","21","22"})!="0"){result=(((((j2_3_13_01+j2_3_14_01)/j2_1_07_01 < 100000))).ToString());}}
			return result;
		}
		#endregion 指标[366][实际使用计算机平均面积(m2)(公式)F19_S]公式结束

		#region 指标[11211880][实际在生机房计算机台数(公式)F5_6013[10]]公式原文: J2_1_07_01
		public string Formula1415ba3a2855f4a8dac14e216a3c264d0(System.Int64 j2_1_07_01) {
			String result=String.Empty;
			result=j2_1_07_01.ToString();
			return result;
		}
		#endregion 指标[11211880][实际在生机房计算机台数(公式)F5_6013[10]]公式结束

		#region 指标[11212181][实际使用计算机平均面积(m2)(公式)F7_6013[10]]公式原文: (J2_3_13_01+J2_3_14_01)/J2_1_07_01
		public string Formula27840ebf95305469f833f3cc4fd6bff6a(System.Double j2_3_13_01, System.Double j2_3_14_01, System.Double j2_1_07_01) {
			String result=String.Empty;
			result=((j2_3_13_01+j2_3_14_01)/j2_1_07_01).ToString();
			return result;
		}
		#endregion 指标[11212181][实际使用计算机平均面积(m2)(公式)F7_6013[10]]公式结束

		#region 指标[367][实际使用计算机平均面积(m2)(公式)F8_S]公式原文: IF((J2_1_07_01>0) AND INSTR(',14,24,25,',TRIM(LSGXDM))=0,(J2_3_13_01+J2_3_14_01)/J2_1_07_01<80000)
		/// <summary>
		/// Checks the same ratio as Formula366, but gated by compare against 14, 24 and 25 and
		/// bounded below 80000. Example: 60000 + 20000 over 1 is exactly 80000, so "False".
		/// </summary>
		public string Formula367(System.Double j2_1_07_01, System.String lsgxdm, System.Double j2_3_13_01, System.Double j2_3_14_01) {
			String result=String.Empty;
			if (((j2_1_07_01>0))){if (compare(lsgxdm, new String[] {"14","24","25"})!="0"){result=((((j2_3_13_01+j2_3_14_01)/j2_1_07_01<80000))).ToString();}}
			return result;
		}
		#endregion 指标[367][实际使用计算机平均面积(m2)(公式)F8_S]公式结束

		#region 指标[11211839][同类学校机房面积最小(公式)F7_6013[10]]公式原文: J2_3_01_01
		public string Formula1699fc85c86b1482ca923a4a284dade23(System.Int64 j2_3_01_01) {
			String result=String.Empty;
			result=j2_3_01_01.ToString();
			return result;
		}
		#endregion 指标[11211839][同类学校机房面积最小(公式)F7_6013[10]]公式结束

		#region 指标[11211837][师生人数(公式)F46_6013[10]]公式原文: J2_1_08_01+J2_1_16_01
		public string Formula2701b6ab3a32745ffa3fd359e96383cf7(System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[11211837][师生人数(公式)F46_6013[10]]公式结束

		#region 指标[11211838][生均机房面积(公式)F47_6013[10]]公式原文: J2_3_01_01/((J2_1_08_01*8+J2_1_16_01*4)/12)
		/// <summary>
		/// Divides j2_3_01_01 by the same 8/12 and 4/12 weighted class count used in
		/// Formula370fe439facd940739b058ddca13d59a6; Formula368 tests this ratio.
		/// </summary>
		public string Formula3b04dd394f0224f3092bd55c53b915437(System.Double j2_3_01_01, System.Double j2_1_08_01, System.Double j2_1_16_01) {
			String result=String.Empty;
			result=(j2_3_01_01/((j2_1_08_01*8+j2_1_16_01*4)/12)).ToString();
			return result;
		}
		#endregion 指标[11211838][生均机房面积(公式)F47_6013[10]]公式结束

		#region 指标[368][生均机房面积(公式)F48_S]公式原文: IF((J2_3_01_01>0) AND (J2_1_08_01+J2_1_16_01>0),(J2_3_01_01/((J2_1_08_01*8+J2_1_16_01*4)/12) < 300000))
		/// <summary>
		/// Runs only when j2_3_01_01 is positive and the class counts sum above zero. The result is
		/// whether the weighted ratio is strictly below 300000; 7200 over 24 is 300, so "True".
		/// </summary>
		public string Formula368(System.Double j2_3_01_01, System.Double j2_1_08_01, System.Double j2_1_16_01) {
			String result=String.Empty;
			if (((j2_3_01_01>0) && (j2_1_08_01+j2_1_16_01>0))){result=(((j2_3_01_01/((j2_1_08_01*8+j2_1_16_01*4)/12) < 300000))).ToString();}
			return result;
		}
		#endregion 指标[368][生均机房面积(公式)F48_S]公式结束

		#region 指标[11211850][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F34_6013[10]]公式原文: J2_3_13_01+J2_3_14_01
		public string Formula1f9bbecf4634a411cb5c53d5c94ed4360(System.Int64 j2_3_13_01, System.Int64 j2_3_14_01) {
			String result=String.Empty;
			result=(j2_3_13_01+j2_3_14_01).ToString();
			return result;
		}
		#endregion 指标[11211850][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F34_6013[10]]公式结束

		#region 指标[11211861][实际在生机房计算机台数(公式)F18_6013[10]]公式原文: J2_1_07_01
		public string Formula20ee819f403094e2cb7008c20a3289520(System.Int64 j2_1_07_01) {
			String result=String.Empty;
			result=j2_1_07_01.ToString();
			return result;
		}
		#endregion 指标[11211861][实际在生机房计算机台数(公式)F18_6013[10]]公式结束

		#region 指标[369][在生机房中计算机平均面积(m2)(公式)F19_S]公式原文: IF((J2_3_13_01+J2_3_14_01>0),J2_1_07_01>0)
		/// <summary>
		/// Guarded by j2_3_13_01 + j2_3_14_01 &gt; 0, the result is whether j2_1_07_01 is positive.
		/// Formula370 tests the converse, so for neither to give "False" both values must be
		/// positive or both not positive.
		/// </summary>
		public string Formula369(System.Int64 j2_3_13_01, System.Int64 j2_3_14_01, System.Int64 j2_1_07_01) {
			String result=String.Empty;
			if (((j2_3_13_01+j2_3_14_01>0))){result=((j2_1_07_01>0)).ToString();}
			return result;
		}
		#endregion 指标[369][在生机房中计算机平均面积(m2)(公式)F19_S]公式结束

		#region 指标[11211868][实际在生机房计算机台数(公式)F7_6013[10]]公式原文: J2_1_07_01
		public string Formula179b156c6b9d445d49c0a94dacf7885c1(System.Int64 j2_1_07_01) {
			String result=String.Empty;
			result=j2_1_07_01.ToString();
			return result;
		}
		#endregion 指标[11211868][实际在生机房计算机台数(公式)F7_6013[10]]公式结束

		#region 指标[11211871][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F11_6013[10]]公式原文: J2_3_13_01+J2_3_14_01
		public string Formula289319c5dfba848d3afee076a6082b7f6(System.Int64 j2_3_13_01, System.Int64 j2_3_14_01) {
			String result=String.Empty;
			result=(j2_3_13_01+j2_3_14_01).ToString();
			return result;
		}
		#endregion 指标[11211871][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F11_6013[10]]公式结束

		#region 指标[370][在生机房中计算机平均面积(m2)(公式)F12_S]公式原文: IF(J2_1_07_01>0,J2_3_13_01+J2_3_14_01>0)
		/// <summary>
		/// Converse of Formula369: a positive j2_1_07_01 requires j2_3_13_01 + j2_3_14_01 to be
		/// positive. Example: 4 against 0 and 0 gives "False".
		/// </summary>
		public string Formula370(System.Int64 j2_1_07_01, System.Int64 j2_3_13_01, System.Int64 j2_3_14_01) {
			String result=String.Empty;
			if ((j2_1_07_01>0)){result=((j2_3_13_01+j2_3_14_01>0)).ToString();}
			return result;
		}
		#endregion 指标[370][在生机房中计算机平均面积(m2)(公式)F12_S]公式结束

		#region 指标[11211858][实际在生机房计算机台数(公式)F3_6013[10]]公式原文: J2_1_01_01
		public string Formula17297d378f87a4db4bd9a18c14bec4260(System.Int64 j2_1_01_01) {
			String result=String.Empty;
			result=j2_1_01_01.ToString();
			return result;
		}
		#endregion 指标[11211858][实际在生机房计算机台数(公式)F3_6013[10]]公式结束

		#region 指标[11211865][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F9_6013[10]]公式原文: J2_4_01_01/J2_1_01_01
		public string Formula2fa5ee5466a9f441fb711d1ad7dfc6202(System.Double j2_4_01_01, System.Double j2_1_01_01) {
			String result=String.Empty;
			result=(j2_4_01_01/j2_1_01_01).ToString();
			return result;
		}
		#endregion 指标[11211865][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F9_6013[10]]公式结束

		#region 指标[371][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F10_S]公式原文: IF(J2_1_01_01>0,J2_4_01_01/J2_1_01_01<1000000000)
		/// <summary>
		/// Runs only when j2_1_01_01 is positive, so the division never sees zero. The ratio
		/// j2_4_01_01 / j2_1_01_01 must then be below 1000000000; 5e9 over 2 is 2.5e9, so "False".
		/// </summary>
		public string Formula371(System.Double j2_1_01_01, System.Double j2_4_01_01) {
			String result=String.Empty;
			if ((j2_1_01_01>0)){result=(((((j2_4_01_01/j2_1_01_01<1000000000))).ToString()));}
			return result;
		}
		#endregion 指标[371][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F10_S]公式结束

		#region 指标[11211849][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F33_6013[10]]公式原文: J2_1_31_01
		public string Formula10111df0efc084d26ae605bbcee956830(System.Int64 j2_1_31_01) {
			String result=String.Empty;
			result=j2_1_31_01.ToString();
			return result;
		}
		#endregion 指标[11211849][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F33_6013[10]]公式结束

		#region 指标[11211864][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F8_6013[10]]公式原文: J2_4_01_01/J2_1_31_01
		public string Formula2a31c79026afc4f65856e8e8c108f2520(System.Double j2_4_01_01, System.Double j2_1_31_01) {
			String result=String.Empty;
			result=(j2_4_01_01/j2_1_31_01).ToString();
			return result;
		}
		#endregion 指标[11211864][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F8_6013[10]]公式结束

		#region 指标[372][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F9_S]公式原文: IF(J2_1_31_01 <> 0,J2_4_01_01/J2_1_31_01 < 1.5)
		/// <summary>
		/// The guard is != 0 rather than &gt; 0, so a negative divisor is let through, and any
		/// negative ratio passes the bound. Example: 3 over 2 is exactly 1.5, which is not below
		/// 1.5, so "False"; 3 over -2 gives "True".
		/// </summary>
		public string Formula372(System.Double j2_1_31_01, System.Double j2_4_01_01) {
			String result=String.Empty;
			if ((j2_1_31_01 != 0)){result=(((((j2_4_01_01/j2_1_31_01 < 1.5))).ToString()));}
			return result;
		}
		#endregion 指标[372][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F9_S]公式结束

		#region 指标[11211860][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F17_6013[10]]公式原文: J2_1_02_01+J2_1_04_01+J2_1_08_01+J2_1_16_01
		public string Formula11ae2ddbcfa654c559e8d91539b3253df(System.Int64 j2_1_02_01, System.Int64 j2_1_04_01, System.Int64 j2_1_08_01, System.Int64 j2_1_16_01) {
			String result=String.Empty;
			result=(j2_1_02_01+j2_1_04_01+j2_1_08_01+j2_1_16_01).ToString();
			return result;
		}
		#endregion 指标[11211860][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F17_6013[10]]公式结束

		#region 指标[11211851][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F35_6013[10]]公式原文: J2_3_02_01
		public string Formula2601b08e201fc4664816a01899c9f50b5(System.Int64 j2_3_02_01) {
			String result=String.Empty;
			result=j2_3_02_01.ToString();
			return result;
		}
		#endregion 指标[11211851][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F35_6013[10]]公式结束

		#region 指标[11212230][实际在生机房计算机台数(公式)F23_6013[10]]公式原文: J2_3_02_01-J2_3_85_01
		/// <summary>
		/// Int64 difference; it can be negative, e.g. 0 minus 5 gives "-5". Formula373 tests
		/// whether it is positive.
		/// </summary>
		public string Formula37876fdabda0d47cbbdb38f5fc5072d91(System.Int64 j2_3_02_01, System.Int64 j2_3_85_01) {
			String result=String.Empty;
			result=(j2_3_02_01-j2_3_85_01).ToString();
			return result;
		}
		#endregion 指标[11212230][实际在生机房计算机台数(公式)F23_6013[10]]公式结束

		#region 指标[373][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F10_S]公式原文: IF((J2_1_02_01+J2_1_04_01+J2_1_08_01+J2_1_16_01>0) AND (J2_3_02_01>0),J2_3_02_01-J2_3_85_01>0)
		/// <summary>
		/// The guard needs the four counts to sum above zero and j2_3_02_01 to be positive. The
		/// result is whether j2_3_02_01 - j2_3_85_01 is positive, that is whether j2_3_85_01 is
		/// strictly less than j2_3_02_01. Example: 10 and 10 gives "False".
		/// </summary>
		public string Formula373(System.Int64 j2_1_02_01, System.Int64 j2_1_04_01, System.Int64 j2_1_08_01, System.Int64 j2_1_16_01, System.Int64 j2_3_02_01, System.Int64 j2_3_85_01) {
			String result=String.Empty;
			if (((j2_1_02_01+j2_1_04_01+j2_1_08_01+j2_1_16_01>0)) && ((j2_3_02_01>0))){result=(((((j2_3_02_01-j2_3_85_01>0)))).ToString());}
			return result;
		}
		#endregion 指标[373][机房计算机总数(实际使用机房台数+实际在生机房台数)(公式)F10_S]公式结束
		#endregion 表[42]数机房台数同比[(公式)F60_D]公式结束

		#region 表[42]校园机房台式机情况[(公式)F2_D]
		#region 指标[11211763][机计算机配置型号及总台数(公式)F16_6013[10]]公式原文: J2_2_12_01+J2_2_24_01
		public string Formula1445116ac0c0f41279aa5a8f14bc32cc8(System.Int64 j2_2_12_01, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=(j2_2_12_01+j2_2_24_01).ToString();
			return result;
		}
		#endregion 指标[11211763][机计算机配置型号及总台数(公式)F16_6013[10]]公式结束

		#region 指标[384][机计算机配置型号及总台数(公式)F17_S]公式原文: IF(XXLBDM==71,INSTR(',11,12,21,22,',LSGXDM)>0,J2_2_12_01+J2_2_24_01==0)
		/// <summary>
		/// Two exact, untrimmed string tests gate the check: xxlbdm must be "71" and lsgxdm one of
		/// 11, 12, 21 or 22. The result is whether j2_2_12_01 + j2_2_24_01 is zero.
		/// </summary>
		public string Formula384(System.String xxlbdm, System.String lsgxdm, System.Int64 j2_2_12_01, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			if ((xxlbdm=="71")){if ((lsgxdm=="11" || lsgxdm=="12" || lsgxdm=="21" || lsgxdm=="22")){result=(((j2_2_12_01+j2_2_24_01==0))).ToString();}}
			return result;
		}
		#endregion 指标[384][机计算机配置型号及总台数(公式)F17_S]公式结束

		#region 指标[11211843][商品房(公式)F11_6013[10]]公式原文: J2_2_11_01
		public string Formula101c6e22d63a94dd5928dc2e9db4e22c4(System.Int64 j2_2_11_01) {
			String result=String.Empty;
			result=j2_2_11_01.ToString();
			return result;
		}
		#endregion 指标[11211843][商品房(公式)F11_6013[10]]公式结束

		#region 指标[11211862][商品房(公式)F19_6013[10]]公式原文: J2_2_12_01
		public string Formula218d8c4d3bed74ec8b5cc271cf3a93255(System.Int64 j2_2_12_01) {
			String result=String.Empty;
			result=j2_2_12_01.ToString();
			return result;
		}
		#endregion 指标[11211862][商品房(公式)F19_6013[10]]公式结束

		#region 指标[11213438][教学用房(公式)F28_6013[10]]公式原文: J2_2_24_01
		public string Formula32e3dedc1942d4a9ba8beed5b2b6f0af8(System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=j2_2_24_01.ToString();
			return result;
		}
		#endregion 指标[11213438][教学用房(公式)F28_6013[10]]公式结束

		#region 指标[385][机计算机配置型号及总台数(公式)F29_S]公式原文: IF((XXLBDM==8 ) AND (J2_2_11_01>0),(J2_2_12_01>0) AND (J2_2_24_01>0))
		/// <summary>
		/// Requires xxlbdm exactly "8" and j2_2_11_01 positive. The result is "True" only when
		/// j2_2_12_01 and j2_2_24_01 are both positive; 2 and 0 gives "False".
		/// </summary>
		public string Formula385(System.String xxlbdm, System.Int64 j2_2_11_01, System.Int64 j2_2_12_01, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			if ((xxlbdm=="8") && ((j2_2_11_01>0))){result=(((((j2_2_12_01>0) && (j2_2_24_01>0))))).ToString();}
			return result;
		}
		#endregion 指标[385][机计算机配置型号及总台数(公式)F29_S]公式结束

		#region 指标[11213439][房屋间数(公式)F27_6013[10]]公式原文: J2_2_12_01+J2_2_24_01
		public string Formula12c18217613d94b83b7df88d1f4029ed2(System.Int64 j2_2_12_01, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=(j2_2_12_01+j2_2_24_01).ToString();
			return result;
		}
		#endregion 指标[11213439][房屋间数(公式)F27_6013[10]]公式结束

		#region 指标[11212181][机计算机配置型号及总台数(公式)F38_6013[10]]公式原文: J2_2_12_01*J2_2_24_01
		public string Formula27c334d7961d54b6baff2def851eab4e5(System.Int64 j2_2_12_01, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=(j2_2_12_01*j2_2_24_01).ToString();
			return result;
		}
		#endregion 指标[11212181][机计算机配置型号及总台数(公式)F38_6013[10]]公式结束

		#region 指标[391][机计算机配置型号及总台数(公式)F39_S]公式原文: IF(J2_2_12_01+J2_2_24_01>0,J2_2_12_01*J2_2_24_01>0)
		/// <summary>
		/// Once the sum is positive, a positive product also needs both values positive. So 5 and 0
		/// gives a sum of 5 and a product of 0, "False". 4 and -1 gives a sum of 3 and a product of
		/// -4, also "False".
		/// </summary>
		public string Formula391(System.Int64 j2_2_12_01, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			if ((j2_2_12_01+j2_2_24_01>0)){result=((j2_2_12_01*j2_2_24_01>0)).ToString();}
			return result;
		}
		#endregion 指标[391][机计算机配置型号及总台数(公式)F39_S]公式结束

		#region 指标[11212200][计算机(公式)F18_6013[10]]公式原文: J2_2_20_01+J2_2_27_01
		public string Formula1bc9daff0519f4fe18fc52a46cf0c7e2c(System.Int64 j2_2_20_01, System.Int64 j2_2_27_01) {
			String result=String.Empty;
			result=(j2_2_20_01+j2_2_27_01).ToString();
			return result;
		}
		#endregion 指标[11212200][计算机(公式)F18_6013[10]]公式结束

		#region 指标[11212210][计算机(公式)F58_6013[10]]公式原文: J2_2_20_01*J2_2_27_01
		public string Formula2ba9590e45ade47e5ac4de39f53a1afc6(System.Int64 j2_2_20_01, System.Int64 j2_2_27_01) {
			String result=String.Empty;
			result=(j2_2_20_01*j2_2_27_01).ToString();
			return result;
		}
		#endregion 指标[11212210][计算机(公式)F58_6013[10]]公式结束

		#region 指标[393][计算机(公式)F59_S]公式原文: IF(J2_2_20_01+J2_2_27_01>0,J2_2_20_01*J2_2_27_01>0)
		/// <summary>
		/// Same sum-then-product test as Formula391, applied to j2_2_20_01 and j2_2_27_01.
		/// </summary>
		public string Formula393(System.Int64 j2_2_20_01, System.Int64 j2_2_27_01) {
			String result=String.Empty;
			if ((j2_2_20_01+j2_2_27_01>0)){result=((j2_2_20_01*j2_2_27_01>0)).ToString();}
			return result;
		}
		#endregion 指标[393][计算机(公式)F59_S]公式结束

		#region 指标[11212204][服务器(公式)F21_6013[10]]公式原文: J2_2_21_01+J2_2_28_01
		public string Formula1ae9366511594448c8dc9689c276672f4(System.Int64 j2_2_21_01, System.Int64 j2_2_28_01) {
			String result=String.Empty;
			result=(j2_2_21_01+j2_2_28_01).ToString();
			return result;
		}
		#endregion 指标[11212204][服务器(公式)F21_6013[10]]公式结束

		#region 指标[11212214][服务器(公式)F62_6013[10]]公式原文: J2_2_21_01*J2_2_28_01
		public string Formula2d6f304942f024dccb2fddd4e4a81641e(System.Int64 j2_2_21_01, System.Int64 j2_2_28_01) {
			String result=String.Empty;
			result=(j2_2_21_01*j2_2_28_01).ToString();
			return result;
		}
		#endregion 指标[11212214][服务器(公式)F62_6013[10]]公式结束

		#region 指标[394][服务器(公式)F63_S]公式原文: IF(J2_2_21_01+J2_2_28_01>0,J2_2_21_01*J2_2_28_01>0)
		/// <summary>
		/// Same sum-then-product test as Formula391, applied to j2_2_21_01 and j2_2_28_01.
		/// </summary>
		public string Formula394(System.Int64 j2_2_21_01, System.Int64 j2_2_28_01) {
			String result=String.Empty;
			if ((j2_2_21_01+j2_2_28_01>0)){result=((j2_2_21_01*j2_2_28_01>0)).ToString();}
			return result;
		}
		#endregion 指标[394][服务器(公式)F63_S]公式结束

		#region 指标[11211853][有效教学班数(公式)F4_6013[10]]公式原文: J2_2_04_01
		public string Formula1a706ea02cd2446dab3936a61d9562a00(System.Int64 j2_2_04_01) {
			String result=String.Empty;
			result=j2_2_04_01.ToString();
			return result;
		}
		#endregion 指标[11211853][有效教学班数(公式)F4_6013[10]]公式结束

		#region 指标[395][有效教学班数(公式)F5_S]公式原文: IF(J2_2_04_01>0,J2_2_04_01>=200000)
		/// <summary>
		/// A positive j2_2_04_01 must reach 200000, inclusive. So 200000 gives "True" and 199999
		/// gives "False", while zero or a negative value gives empty.
		/// </summary>
		public string Formula395(System.Int64 j2_2_04_01) {
			String result=String.Empty;
			if ((j2_2_04_01>0)){result=(((((j2_2_04_01>=200000)))).ToString());}
			return result;
		}
		#endregion 指标[395][有效教学班数(公式)F5_S]公式结束

		#region 指标[11211865][有效教学班数(公式)F4_6013[10]]公式原文: J2F_2_04_01
		public string Formula181f7f954e3e84e9694971cd264ad7844(System.Int64 j2_2f_04_01) {
			String result=String.Empty;
			result=j2_2f_04_01.ToString();
			return result;
		}
		#endregion 指标[11211865][有效教学班数(公式)F4_6013[10]]公式结束

		#region 指标[11213495][有效教学班数(公式)F4_6013[10]]公式原文: IF(J2F_2_04_01>0,J2F_2_04_01>=200000)
		/// <summary>
		/// Same inclusive 200000 test as Formula395, applied to j2_2f_04_01.
		/// </summary>
		public string Formula3951(System.Int64 j2_2f_04_01) {
			String result=String.Empty;
			if ((j2_2f_04_01>0)){result=(((((j2_2f_04_01>=200000)))).ToString());}
			return result;
		}
		#endregion 指标[11213495][有效教学班数(公式)F4_6013[10]]公式结束

		#region 指标[11211942][教学用房(公式)F32_6013[10]]公式原文: J2_2_24_01
		public string Formula163cdcbe7cf9241bf970dc4cfa87906a0(System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=j2_2_24_01.ToString();
			return result;
		}
		#endregion 指标[11211942][教学用房(公式)F32_6013[10]]公式结束

		#region 指标[11212038][生均拥有商品房间数(公式)F35_6013[10]]公式原文: J2_2_12_01/J2_2_24_01
		public string Formula27b984cb82e474a9ca2b6e1b2aeefe36b(System.Double j2_2_12_01, System.Double j2_2_24_01) {
			String result=String.Empty;
			result=(j2_2_12_01/j2_2_24_01).ToString();
			return result;
		}
		#endregion 指标[11212038][生均拥有商品房间数(公式)F35_6013[10]]公式结束

		#region 指标[396][生均拥有商品房间数(公式)F36_S]公式原文: IF((J2_2_24_01>0) AND INSTR(',11,12,21,22,',TRIM(LSGXDM))=0,(J2_2_12_01/J2_2_24_01>0.5) AND (J2_2_12_01/J2_2_24_01<1.5))
		/// <summary>
		/// When j2_2_24_01 is positive and compare on lsgxdm gives something other than "0", the
		/// ratio j2_2_12_01 / j2_2_24_01 must lie strictly between 0.5 and 1.5. Example: 30 over 40
		/// is 0.75, "True"; 20 over 40 is exactly 0.5, "False".
		/// </summary>
		public string Formula396(System.Double j2_2_24_01, System.String lsgxdm, System.Double j2_2_12_01) {
			String result=String.Empty;
			if (((j2_2_24_01>0))){if (compare(lsgxdm, new String[]{"11","12","21","22"})!="0"){result=(((((j2_2_12_01/j2_2_24_01>0.5) && (j2_2_12_01/j2_2_24_01<1.5)))).ToString());}}
			return result;
		}
		#endregion 指标[396][生均拥有商品房间数(公式)F36_S]公式结束

		#region 指标[11212093][生均拥有电子备课室电脑数(公式)F39_6013[10]]公式原文: J2_2_25_01
		public string Formula1defb48faaed04a0388610f898e4ed353(System.Int64 j2_2_25_01) {
			String result=String.Empty;
			result=j2_2_25_01.ToString();
			return result;
		}
		#endregion 指标[11212093][生均拥有电子备课室电脑数(公式)F39_6013[10]]公式结束

		#region 指标[11212094][电子备课室数与生均拥有电子备课室电脑数(公式)F40_6013[10]]公式原文: J2_2_13_01/J2_2_25_01
		public string Formula2ea5df30a827c4f918ed31641d8d23e24(System.Double j2_2_13_01, System.Double j2_2_25_01) {
			String result=String.Empty;
			result=(j2_2_13_01/j2_2_25_01).ToString();
			return result;
		}
		#endregion 指标[11212094][电子备课室数与生均拥有电子备课室电脑数(公式)F40_6013[10]]公式结束

		#region 指标[397][电子备课室数与生均拥有电子备课室电脑数(公式)F41_S]公式原文: IF((J2_2_25_01>0) AND INSTR(',11,12,21,22,',TRIM(LSGXDM))=0,(J2_2_13_01/J2_2_25_01>0.5) AND (J2_2_13_01/J2_2_25_01<1.5))
		/// <summary>
		/// Same open 0.5 to 1.5 band as Formula396, applied to j2_2_13_01 / j2_2_25_01. Example: 60
		/// over 40 is exactly 1.5, so "False".
		/// </summary>
		public string Formula397(System.Double j2_2_25_01, System.String lsgxdm, System.Double j2_2_13_01) {
			String result=String.Empty;
			if (((j2_2_25_01>0))){if (compare(lsgxdm, new String[]{"11","12","21","22"})!="0"){result=(((((j2_2_13_01/j2_2_25_01>0.5) && (j2_2_13_01/j2_2_25_01<1.5)))).ToString());}}
			return result;
		}
		#endregion 指标[397][电子备课室数与生均拥有电子备课室电脑数(公式)F41_S]公式结束

		#region 指标[11211854][政府投入(公式)F65_6013[10]]公式原文: J2_2_12_01+J2_2_24_01
		public string Formula10bf6e7ac6fc14562adfb1021b8378224(System.Int64 j2_2_12_01, System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=(j2_2_12_01+j2_2_24_01).ToString();
			return result;
		}
		#endregion 指标[11211854][政府投入(公式)F65_6013[10]]公式结束

		#region 指标[11211855][商品房(公式)F12_6013[10]]公式原文: J2_2_12_01
		public string Formula2b838540cbaa649b98aee44c783c25864(System.Int64 j2_2_12_01) {
			String result=String.Empty;
			result=j2_2_12_01.ToString();
			return result;
		}
		#endregion 指标[11211855][商品房(公式)F12_6013[10]]公式结束

		#region 指标[11213423][教学用房(公式)F13_6013[10]]公式原文: J2_2_24_01
		public string Formula384b0d05886654cadac8c9808c03fe82b(System.Int64 j2_2_24_01) {
			String result=String.Empty;
			result=j2_2_24_01.ToString();
			return result;
		}
		#endregion 指标[11213423][教学用房(公式)F13_6013[10]]公式结束

		#region 指标[398][教学用房与商品房对比(公式)F14_S]公式原文: IF(J2_2_12_01+J2_2_24_01>0,IF(INSTR(',14,24,25,',TRIM(LSGXDM))>0,J2_2_12_01==J2_2_24_01))
		/// <summary>
		/// Applies only when the two fields sum above zero and lsgxdm is exactly "14", "24" or
		/// "25". The result is whether the two Int64 fields are equal.
		/// </summary>
		public string Formula398(System.Int64 j2_2_12_01, System.Int64 j2_2_24_01, System.String lsgxdm) {
			String result=String.Empty;
			if ((j2_2_12_01+j2_2_24_01>0)){if ((lsgxdm=="14" || lsgxdm=="24" || lsgxdm=="25")){result=(((j2_2_12_01==j2_2_24_01))).ToString();}}
			return result;
		}
		#endregion 指标[398][教学用房与商品房对比(公式)F14_S]公式结束

		#region 指标[11211856][政府投入(公式)F85_6013[10]]公式原文: J2_2_13_01+J2_2_25_01
		public string Formula1b96d4b69d2bf4ea4b50b2c06e84fe643(System.Int64 j2_2_13_01, System.Int64 j2_2_25_01) {
			String result=String.Empty;
			result=(j2_2_13_01+j2_2_25_01).ToString();
			return result;
		}
		#endregion 指标[11211856][政府投入(公式)F85_6013[10]]公式结束

		#region 指标[11211857][电子备课室数(公式)F13_6013[10]]公式原文: J2_2_13_01
		public string Formula23efa556920164f9eb1661c7bde44a51b(System.Int64 j2_2_13_01) {
			String result=String.Empty;
			result=j2_2_13_01.ToString();
			return result;
		}
		#endregion 指标[11211857][电子备课室数(公式)F13_6013[10]]公式结束

		#region 指标[11213425][教学用房(公式)F33_6013[10]]公式原文: J2_2_25_01
		public string Formula34e7344c9e92947d7b12b6e9ab2eba03d(System.Int64 j2_2_25_01) {
			String result=String.Empty;
			result=j2_2_25_01.ToString();
			return result;
		}
		#endregion 指标[11213425][教学用房(公式)F33_6013[10]]公式结束

		#region 指标[399][电子备课室数与教学用房对比(公式)F34_S]公式原文: IF(J2_2_13_01+J2_2_25_01>0,IF(INSTR(',14,24,25,',TRIM(LSGXDM))>0,J2_2_13_01==J2_2_25_01))
		/// <summary>
		/// Same sum and exact-code gate as Formula398; the result is whether j2_2_13_01 equals
		/// j2_2_25_01.
		/// </summary>
		public string Formula399(System.Int64 j2_2_13_01, System.Int64 j2_2_25_01, System.String lsgxdm) {
			String result=String.Empty;
			if ((j2_2_13_01+j2_2_25_01>0)){if ((lsgxdm=="14" || lsgxdm=="24" || lsgxdm=="25")){result=(((j2_2_13_01==j2_2_25_01))).ToString();}}
			return result;
		}
		#endregion 指标[399][电子备课室数与教学用房对比(公式)F34_S]公式结束

		#region 指标[11211845][有效教学班数(公式)F204_6013[10]]公式原文: J2_2_04_01
		public string Formula10d42004287f747c2a70159cc5629b1a5(System.Int64 j2_2_04_01) {
			String result=String.Empty;
			result=j2_2_04_01.ToString();
			return result;
		}
		#endregion 指标[11211845][有效教学班数(公式)F204_6013[10]]公式结束

		#region 指标[400][有效教学班数(公式)F205_S]公式原文: IF(INSTR(',14,24,25,',TRIM(LSGXDM))>0,J2_2_04_01==0)
		/// <summary>
		/// There is no numeric guard here: an lsgxdm of exactly "14", "24" or "25" is enough. The
		/// result is whether j2_2_04_01 is zero.
		/// </summary>
		public string Formula400(System.String lsgxdm, System.Int64 j2_2_04_01) {
			String result=String.Empty;
			if ((lsgxdm=="14" || lsgxdm=="24" || lsgxdm=="25")){result=(((j2_2_04_01==0))).ToString();}
			return result;
		}
		#endregion 指标[400][有效教学班数(公式)F205_S]公式结束

		#region 指标[11211860][有效教学班数(公式)F204_6013[10]]公式原文: J2F_2_04_01
		public string Formula1702283d433fd4d0b9ebc129c0a8d0743(System.Int64 j2_2f_04_01) {
			String result=String.Empty;
			result=j2_2f_04_01.ToString();
			return result;
		}
		#endregion 指标[11211860][有效教学班数(公式)F204_6013[10]]公式结束

		#region 指标[4001][有效教学班数(公式)F205_S]公式原文: IF(INSTR(',14,24,25,',TRIM(J2F_SOURCELSGXDM))>0,J2F_2_04_01==0)
		/// <summary>
		/// Mirrors Formula400 on the j2_2f fields, but the code test goes through compare and needs
		/// something other than "0" instead of exact equality.
		/// </summary>
		public string Formula4001(System.String j2_2f_sourcelsgxdm, System.Int64 j2_2f_04_01) {
			String result=String.Empty;
			if (compare(j2_2f_sourcelsgxdm, new String[] {"14","24","25"})!="0"){result=(((j2_2f_04_01==0))).ToString();}
			return result;
		}
		#endregion 指标[4001][有效教学班数(公式)F205_S]公式结束

		#region 指标[11211847][多媒体类(公式)F209_6013[10]]公式原文: J2_2_09_01
		public string Formula1464e3f19a8bf4345a01d6f1bdc41dd3a(System.Int64 j2_2_09_01) {
			String result=String.Empty;
			result=j2_2_09_01.ToString();
			return result;
		}
		#endregion 指标[11211847][多媒体类(公式)F209_6013[10]]公式结束

		#region 指标[401][多媒体类(公式)F210_S]公式原文: IF(INSTR(',25,',TRIM(LSGXDM))>0,J2_2_09_01==0)
		/// <summary>
		/// Only an lsgxdm of exactly "25" triggers the check; the result is whether j2_2_09_01 is
		/// zero.
		/// </summary>
		public string Formula401(System.String lsgxdm, System.Int64 j2_2_09_01) {
			String result=String.Empty;
			if ((lsgxdm=="25")){result=(((j2_2_09_01==0))).ToString();}
			return result;
		}
		#endregion 指标[401][多媒体类(公式)F210_S]公式结束

		#region 指标[11211863][多媒体类(公式)F29_6013[10]]公式原文: J2F_2_09_01
		public string Formula187c608da5ce24ad3b6c8e0b7a9e0b36c(System.Int64 j2_2f_09_01) {
			String result=String.Empty;
			result=j2_2f_09_01.ToString();
			return result;
		}
		#endregion 指标[11211863][多媒体类(公式)F29_6013[10]]公式结束

		#region 指标[4011][多媒体类(公式)F211_S]公式原文: IF(INSTR(',25,',TRIM(J2F_SOURCELSGXDM))>0,J2F_2_09_01==0)
		/// <summary>
		/// Mirrors Formula401 on the j2_2f fields, keeping the exact "25" match.
		/// </summary>
		public string Formula4011(System.String j2_2f_sourcelsgxdm, System.Int64 j2_2f_09_01) {
			String result=String.Empty;
			if ((j2_2f_sourcelsgxdm=="25")){result=(((j2_2f_09_01==0))).ToString();}
			return result;
		}
		#endregion 指标[4011][多媒体类(公式)F211_S]公式结束

		#region 指标[11211870][商品房(公式)F68_6013[10]]公式原文: J2_2_06_01+J2_2_07_01
		public string Formula18fbc60943c1d4cfda3a7d50c3ca2b224(System.Int64 j2_2_06_01, System.Int64 j2_2_07_01) {
			String result=String.Empty;
			result=(j2_2_06_01+j2_2_07_01).ToString();
			return result;
		}
		#endregion 指标[11211870][商品房(公式)F68_6013[10]]公式结束

		#region 指标[406][商品房(公式)F69_S]公式原文: IF(subs(XXLBDM,1,2) =  '93',J2_2_06_01+J2_2_07_01==0)
		/// <summary>
		/// The gate is the subs piece of xxlbdm with 1 and 2 equal to "93". The result is whether
		/// j2_2_06_01 + j2_2_07_01 is zero.
		/// </summary>
		public string Formula406(System.String xxlbdm, System.Int64 j2_2_06_01, System.Int64 j2_2_07_01) {
			String result=String.Empty;
			if ((subs(xxlbdm,1,2)=="93")){result=(((j2_2_06_01+j2_2_07_01==0))).ToString();}
			return result;
		}
		#endregion 指标[406][商品房(公式)F69_S]公式结束

		#region 指标[11212167][商品房(公式)F20_6013[10]]公式原文: J2F_2_06_01+J2F_2_07_01
		public string Formula1905b83194d5a441ba8716578f75b5c51(System.Int64 j2_2f_06_01, System.Int64 j2_2f_07_01) {
			String result=String.Empty;
			result=(j2_2f_06_01+j2_2f_07_01).ToString();
			return result;
		}
		#endregion 指标[11212167][商品房(公式)F20_6013[10]]公式结束

		#region 指标[4061][商品房(公式)F21_S]公式原文: IF(subs(XXLBDM,1,2) =  '93',J2F_2_06_01+J2F_2_07_01==0)
		/// <summary>
		/// Same subs gate as Formula406; it tests the j2_2f pair for a zero sum instead.
		/// </summary>
		public string Formula4061(System.String xxlbdm, System.Int64 j2_2f_06_01, System.Int64 j2_2f_07_01) {
			String result=String.Empty;
			if ((subs(xxlbdm,1,2)=="93")){result=(((j2_2f_06_01+j2_2f_07_01==0))).ToString();}
			return result;
		}
		#endregion 指标[4061][商品房(公式)F21_S]公式结束

		#region 指标[11211905][商品房(公式)F35_6013[10]]公式原文: J2_2_06_01+J2_2_07_01
		public string Formula1520da11bfd384bd183178c82e230e2ca(System.Int64 j2_2_06_01, System.Int64 j2_2_07_01) {
			String result=String.Empty;
			result=(j2_2_06_01+j2_2_07_01).ToString();
			return result;
		}
		#endregion 指标[11211905][商品房(公式)F35_6013[10]]公式结束

		#region 指标[407][商品房(公式)F36_S]公式原文: IF((XXLBDM=='91'||XXLBDM=='92'),J2_2_06_01+J2_2_07_01==0)
		/// <summary>
		/// Unlike Formula406, this compares the whole xxlbdm, which must be exactly "91" or "92",
		/// rather than a subs piece. The result is whether j2_2_06_01 + j2_2_07_01 is zero.
		/// </summary>
		public string Formula407(System.String xxlbdm, System.Int64 j2_2_06_01, System.Int64 j2_2_07_01) {
			String result=String.Empty;
			if ((xxlbdm=="91" || xxlbdm=="92")){result=(((j2_2_06_01+j2_2_07_01==0))).ToString();}
			return result;
		}
		#endregion 指标[407][商品房(公式)F36_S]公式结束
		#endregion 表[42]校园机房台式机情况[(公式)F2_D]公式结束
		#endregion 公式代码
	}
}
