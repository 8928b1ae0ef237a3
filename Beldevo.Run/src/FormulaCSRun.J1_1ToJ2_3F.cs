/*
 * Computes validation rules and their operand values for a report's tables, with each public
 * method taking field values and returning a string. Value methods turn one field, or a sum,
 * difference or ratio of fields, into text. Check methods return "True" or "False" from
 * bool.ToString, or an empty string when a guard on codes or amounts means the rule does not
 * apply. Many checks sit next to value methods that compute exactly the expressions the check
 * compares. No method reads or writes shared state, so calls can come in any order.
 */
using System;

namespace Beldevo.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {

	/// <summary>
	/// Applies only when xxlbdm is exactly "412", and then True means j2_1_11_01 and j2_1_19_01 add
	/// to zero: 3 and -3 give True, while 3 and 0 give False. Any other code, null included,
	/// returns the empty string, because string == compares by value and null never equals "412".
	/// </summary>
	public string Formula806(string xxlbdm,long j2_1_11_01,long j2_1_19_01){string formulaval=string.Empty;if(xxlbdm=="412"){ 

				formulaval= (j2_1_11_01+j2_1_19_01 ==0).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// Returns j2_2_18_01 as text, which is the left side that Formula410 compares. The next method
	/// returns its right side.
	/// </summary>
	public string Formula1cff4510b74844ddeb99983141afdb802(long j2_2_18_01){string formulaval=string.Empty;formulaval=j2_2_18_01.ToString(); 

				return formulaval;}

	public string Formula264e210e026244cf289e4e271388fea21(long j2_2f_01_01){string formulaval=string.Empty;formulaval=j2_2f_01_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Has no guard, so it always returns "True" or "False" and never the empty string. The result
	/// is True only when the two fields are equal.
	/// </summary>
	public string Formula410(long j2_2_18_01,long j2_2f_01_01){string formulaval=string.Empty;
				formulaval= (j2_2_18_01==j2_2f_01_01 ).ToString() ;
						return formulaval;}

	/// <summary>
	/// Sum of j1_2f2_05_01 and j1_2f2_06_01, the same expression that Formula1122 tests for zero.
	/// </summary>
	public string Formula1e2e7e5fb4eed44fc84bab6a8d322bbe4(long j1_2f2_05_01,long j1_2f2_06_01){string formulaval=string.Empty;formulaval=(j1_2f2_05_01+j1_2f2_06_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// The guard compares subs(j1_2f2_sourcelsgxdm,1,1) with "1". When it matches, True means the
	/// two fields sum to zero; otherwise the result stays empty.
	/// </summary>
	public string Formula1122(string j1_2f2_sourcelsgxdm,long j1_2f2_05_01,long j1_2f2_06_01){string formulaval=string.Empty;if(subs((j1_2f2_sourcelsgxdm),1,1)=="1"){ 

				formulaval= (j1_2f2_05_01+j1_2f2_06_01 ==0).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// This method, the next one and Formula1a8d25035532d494788651db1c43379dd each return
	/// j1_2f2_04_01 unchanged as text. Formula1251 and Formula1261 test that same field.
	/// </summary>
	public string Formula11b5d341131464740a9dc7225ab2799b2(long j1_2f2_04_01){string formulaval=string.Empty;formulaval=j1_2f2_04_01.ToString(); 

				return formulaval;}

	public string Formula2a8576d046af44673bd9a5897b86c6547(long j1_2f2_04_01){string formulaval=string.Empty;formulaval=j1_2f2_04_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Has two nested guards: the amount must be positive, and compare on the source code must
	/// return something other than "0". Only then is the 200000 threshold applied, and 200000
	/// itself counts as True. A zero or negative amount returns empty before compare is called.
	/// </summary>
	public string Formula1251(long j1_2f2_04_01,string j1_2f2_sourcelsgxdm){string formulaval=string.Empty;if(j1_2f2_04_01>0){ 

				if(compare((j1_2f2_sourcelsgxdm),new string[] { "11","12","21","22"})!="0"){
					formulaval= (j1_2f2_04_01>=200000 ).ToString() ;
				}
			}
						return formulaval;}

	public string Formula1a8d25035532d494788651db1c43379dd(long j1_2f2_04_01){string formulaval=string.Empty;formulaval=j1_2f2_04_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Stays empty unless compare of the code against "14", "24" and "25" returns something other
	/// than "0". In that case the result is True only for a zero amount.
	/// </summary>
	public string Formula1261(string j1_2f2_sourcelsgxdm,long j1_2f2_04_01){string formulaval=string.Empty;if(compare((j1_2f2_sourcelsgxdm),new string[] { "14","24","25"})!="0"){ 

				formulaval= (j1_2f2_04_01==0 ).ToString() ;
			}
						return formulaval;}

	public string Formula17e55aab8b7ca4ddd916b8fcc3db3a1a1(long j1_2f2_09_01){string formulaval=string.Empty;formulaval=j1_2f2_09_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Uses plain string equality with "25" rather than a compare call, so only that exact code
	/// enables the zero test on j1_2f2_09_01.
	/// </summary>
	public string Formula1281(string j1_2f2_sourcelsgxdm,long j1_2f2_09_01){string formulaval=string.Empty;if(j1_2f2_sourcelsgxdm=="25"){ 

				formulaval= (j1_2f2_09_01==0 ).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// Three-term sum matching the expression that Formula3861 tests for zero.
	/// </summary>
	public string Formula11c98d31459bc4c79a44a806a93f6eec2(long j2_2f_05_01,long j2_2f_06_01,long j2_2f_07_01){string formulaval=string.Empty;formulaval=(j2_2f_05_01+j2_2f_06_01+j2_2f_07_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Follows the same pattern as Formula1122 on the j2_2f fields. The subs result for 1,1 must
	/// equal "1" before the three-term sum is tested against zero.
	/// </summary>
	public string Formula3861(string j2_2f_sourcelsgxdm,long j2_2f_05_01,long j2_2f_06_01,long j2_2f_07_01){string formulaval=string.Empty;if(subs((j2_2f_sourcelsgxdm),1,1)=="1"){ 

				formulaval= (j2_2f_05_01+j2_2f_06_01+j2_2f_07_01 ==0).ToString() ;
			}
						return formulaval;}

	public string Formula183ed3178101d471ca2b50c8a26e9c8ee(long j2_1_16_01){string formulaval=string.Empty;formulaval=j2_1_16_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Divides j2_1_24_01 by j2_1_16_01 in double arithmetic, and double.ToString formats the
	/// result with the current culture. A zero divisor gives infinity or NaN rather than an
	/// exception. Formula306 evaluates this ratio only when the divisor is positive.
	/// </summary>
	public string Formula2982ef23ac4474d48a75fcd18edf99552(double j2_1_24_01,double j2_1_16_01){string formulaval=string.Empty;formulaval=(j2_1_24_01/j2_1_16_01).ToString(); 

				return formulaval;}

	/// <summary>
	/// All three guards must hold: compare on lsgxdm must not return "0", xxlbdm must be neither
	/// "91" nor "92", and the divisor must be positive. The ratio must then lie strictly between 2
	/// and 30. For example, 150 over 10 gives 15 and True, while 60 over 30 gives exactly 2 and
	/// False.
	/// </summary>
	public string Formula306(string lsgxdm,string xxlbdm,double j2_1_16_01,double j2_1_24_01){string formulaval=string.Empty;if(compare((lsgxdm),new string[] { "11","12","21","22"})!="0"&&xxlbdm!="91"&&xxlbdm!="92"&&j2_1_16_01>0){ 

				formulaval= (j2_1_24_01/j2_1_16_01>2&&j2_1_24_01/j2_1_16_01<30 ).ToString() ;
			}
						return formulaval;}

	public string Formula19a94aa16391149c89dc24ee97a60e329(long j2_1_01_01){string formulaval=string.Empty;formulaval=j2_1_01_01.ToString(); 

				return formulaval;}

	public string Formula24289e17064474a1a82bd3480c4e940f3(long j2_1_31_01){string formulaval=string.Empty;formulaval=j2_1_31_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Requires j2_1_31_01 to be positive only when j2_1_01_01 is positive; otherwise the result is
	/// empty.
	/// </summary>
	public string Formula311(long j2_1_01_01,long j2_1_31_01){string formulaval=string.Empty;if(j2_1_01_01>0){ 

				formulaval= (j2_1_31_01>0 ).ToString() ;
			}
						return formulaval;}

	public string Formula115e4bec206f142409f15c2b09bd1e920(long j2_1_39_01){string formulaval=string.Empty;formulaval=j2_1_39_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Calls compare with seven codes, one of which is the one-character "8". A result other than
	/// "0" switches on the zero test for j2_1_39_01.
	/// </summary>
	public string Formula813(string xxlbdm,long j2_1_39_01){string formulaval=string.Empty;if(compare((xxlbdm),new string[] { "411","412","413","414","415","61","8"})!="0"){ 

				formulaval= (j2_1_39_01==0 ).ToString() ;
			}
						return formulaval;}

	public string Formula1c6d1e8ce0ba5430b9bf9442e97e4659d(long j2_3_20_01){string formulaval=string.Empty;formulaval=j2_3_20_01.ToString(); 

				return formulaval;}

	public string Formula28b6adcfa0bb1496281ddeb684aa00e95(long j2_1_08_01,long j2_1_16_01){string formulaval=string.Empty;formulaval=(j2_1_08_01+j2_1_16_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Needs a positive j2_3_20_01 and a subs(dwdm,11,1) result other than "X". Because &amp;&amp;
	/// short-circuits, subs is not called when the amount is zero or negative. When both hold,
	/// j2_1_08_01 plus j2_1_16_01 must be above zero.
	/// </summary>
	public string Formula360(long j2_3_20_01,string dwdm,long j2_1_08_01,long j2_1_16_01){string formulaval=string.Empty;if(j2_3_20_01>0&&subs((dwdm),11,1)!="X"){ 

				formulaval= (j2_1_08_01+j2_1_16_01>0 ).ToString() ;
			}
						return formulaval;}

	public string Formula104aa6a9d85894ba08ce7488127f0ac52(long j2_2_16_01){string formulaval=string.Empty;formulaval=j2_2_16_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Both code lists must pass compare, with a result other than "0", before j2_2_16_01 is
	/// required to be zero.
	/// </summary>
	public string Formula388(string lsgxdm,string xxlbdm,long j2_2_16_01){string formulaval=string.Empty;if(compare((lsgxdm),new string[] { "11","12","21","22"})!="0"&&compare((xxlbdm),new string[] { "413","414","416","61","91"})!="0"){ 

				formulaval= (j2_2_16_01==0 ).ToString() ;
			}
						return formulaval;}

	public string Formula14d27a7d7d0974cf2bccabb41146c91cd(long j2_2_13_01,long j2_2_25_01){string formulaval=string.Empty;formulaval=(j2_2_13_01+j2_2_25_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Precedence matters here because &amp;&amp; binds tighter than ||. The condition reads:
	/// lsgxdm check &amp;&amp; ((xxlbdm in the first list &amp;&amp; subs(cxfldm,1,2) != "11") ||
	/// xxlbdm in "72","91","92"). So a code in the second list passes whatever cxfldm holds, but
	/// the lsgxdm check applies in every case.
	/// </summary>
	public string Formula404(string lsgxdm,string xxlbdm,string cxfldm,long j2_2_13_01,long j2_2_25_01){string formulaval=string.Empty;if(compare((lsgxdm),new string[] { "11","12","21","22"})!="0"&&(compare((xxlbdm),new string[] { "413","416","414","61"})!="0"&& subs(cxfldm,1,2) != "11" || (compare((xxlbdm),new string[] { "72","91","92"})!="0"))){ 

				formulaval= (j2_2_13_01+j2_2_25_01==0 ).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// Returns the same sum as Formula14d27a7d7d0974cf2bccabb41146c91cd, repeated here as the
	/// operand for Formula405.
	/// </summary>
	public string Formula101534aeea4d842f3a6b1f1cc0e327eaf(long j2_2_13_01,long j2_2_25_01){string formulaval=string.Empty;formulaval=(j2_2_13_01+j2_2_25_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// The outer guard needs subs(dqdm,1,4) to equal "6553" or "2327". The inner guard groups as
	/// (list check &amp;&amp; subs(cxfldm,1,2) != "11") || xxlbdm is "91" or "92", so those two
	/// codes skip the cxfldm test. When both guards pass, the two fields must sum to zero.
	/// </summary>
	public string Formula405(string dqdm,string xxlbdm,string cxfldm,long j2_2_13_01,long j2_2_25_01){string formulaval=string.Empty;if(subs(dqdm,1,4)=="6553"||subs(dqdm,1,4)=="2327"){ 

				if(compare((xxlbdm),new string[] { "413","414","416","61"})!="0" && subs(cxfldm,1,2) != "11" || (xxlbdm=="91"||xxlbdm=="92")){
					formulaval= (j2_2_13_01+j2_2_25_01==0 ).ToString() ;
				}
			}
						return formulaval;}

	/// <summary>
	/// The sum here and the difference from the next method are the two sides that Formula144
	/// compares.
	/// </summary>
	public string Formula179b3b9642fa94418aff3a80118b62135(long j1_2f1_10_01,long j1_2f1_12_01){string formulaval=string.Empty;formulaval=(j1_2f1_10_01+j1_2f1_12_01 ).ToString(); 

				return formulaval;}

	public string Formula22a2ff0ec7bdf4413bfe5350658753c80(long j1_2_15_01,long j1_2_16_01){string formulaval=string.Empty;formulaval=(j1_2_15_01-j1_2_16_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Tests whether j1_2f1_10_01+j1_2f1_12_01 equals j1_2_15_01-j1_2_16_01; for example, 40+10
	/// against 80-30 gives True. It has no guard, so the result is never empty.
	/// </summary>
	public string Formula144(long j1_2f1_10_01,long j1_2f1_12_01,long j1_2_15_01,long j1_2_16_01){string formulaval=string.Empty;
				formulaval= (j1_2f1_10_01+j1_2f1_12_01==j1_2_15_01-j1_2_16_01 ).ToString() ;
						return formulaval;}

	public string Formula13811ed1d2fc24105b6ff834a8064482d(long j1_2f1_11_01){string formulaval=string.Empty;formulaval=j1_2f1_11_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Six-term total in which j1_2_22_01 is subtracted from j1_2_21_01 inside parentheses. Since
	/// the surrounding terms are only added, the parentheses do not change the value.
	/// </summary>
	public string Formula2c5d36feb62d34a39bc27a489fc861f4a(long j1_2_11_01,long j1_2_18_01,long j1_2_19_01,long j1_2_20_01,long j1_2_27_01,long j1_2_21_01,long j1_2_22_01){string formulaval=string.Empty;formulaval=(j1_2_11_01+j1_2_18_01+j1_2_19_01+j1_2_20_01+j1_2_27_01+(j1_2_21_01-j1_2_22_01) ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Uses strict less-than, so a j1_2f1_11_01 equal to the total returns False.
	/// </summary>
	public string Formula145(long j1_2f1_11_01,long j1_2_11_01,long j1_2_18_01,long j1_2_19_01,long j1_2_20_01,long j1_2_27_01,long j1_2_21_01,long j1_2_22_01){string formulaval=string.Empty;
				formulaval= (j1_2f1_11_01<j1_2_11_01+j1_2_18_01+j1_2_19_01+j1_2_20_01+j1_2_27_01+(j1_2_21_01-j1_2_22_01) ).ToString() ;
						return formulaval;}

	public string Formula1f12a399675e04a4090a68249965e2d7f(long j1_2f1_01_01){string formulaval=string.Empty;formulaval=j1_2f1_01_01.ToString(); 

				return formulaval;}

	public string Formula211e056f1c21a40a79142ce080a8b8f06(long j1_2_07_01,long j1_2_15_01){string formulaval=string.Empty;formulaval=(j1_2_07_01+j1_2_15_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Uses &gt;=, so equality passes: 100 against 60+40 is True.
	/// </summary>
	public string Formula148(long j1_2f1_01_01,long j1_2_07_01,long j1_2_15_01){string formulaval=string.Empty;
				formulaval= (j1_2f1_01_01>=j1_2_07_01+j1_2_15_01 ).ToString() ;
						return formulaval;}

	public string Formula1ab02ff0bc0614914b8ca51ca6cd7c764(long j2_1_34_01){string formulaval=string.Empty;formulaval=j2_1_34_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Positive amounts above 1500 give True, and exactly 1500 gives False. Zero or negative
	/// amounts return empty.
	/// </summary>
	public string Formula332(long j2_1_34_01){string formulaval=string.Empty;if(j2_1_34_01>0){ 

				formulaval= (j2_1_34_01>1500 ).ToString() ;
			}
						return formulaval;}

	public string Formula15b1d6544058e4f10bb217b2e60f28a3f(long j2_2_02_01,long j2_2_09_01,long j2_2_18_01){string formulaval=string.Empty;formulaval=(j2_2_02_01+j2_2_09_01+j2_2_18_01 ).ToString(); 

				return formulaval;}

	public string Formula282fa68b4c9ef49b7b33f6bc738cb53c9(long j2_2_29_01){string formulaval=string.Empty;formulaval=j2_2_29_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Uses j2_2_29_01 as both the guard and the bound. When it is positive, True means the
	/// three-term sum exceeds it; for example, 5+5+5 against 12 is True.
	/// </summary>
	public string Formula403(long j2_2_29_01,long j2_2_02_01,long j2_2_09_01,long j2_2_18_01){string formulaval=string.Empty;if(j2_2_29_01>0){ 

				formulaval= (j2_2_02_01+j2_2_09_01+j2_2_18_01>j2_2_29_01 ).ToString() ;
			}
						return formulaval;}

	public string Formula1ca3fd06311fb487c80f13604f687982e(long j2_1_33_01){string formulaval=string.Empty;formulaval=j2_1_33_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// The guard checks subs(dwdm,11,1) three ways. If it is any string other than "X" and the ten
	/// digits, the rule applies. If it is a digit, the rule applies only when xxlbdm is not "8". If
	/// it is "X", or a digit with xxlbdm "8", the result is empty. When the rule applies, True
	/// needs j2_1_33_01 above 1000.
	/// </summary>
	public string Formula333(string dwdm,string xxlbdm,long j2_1_33_01){string formulaval=string.Empty;if((subs((dwdm),11,1)!="X"&&subs((dwdm),11,1)!="0"&&subs((dwdm),11,1)!="1"&&subs((dwdm),11,1)!="2"&&subs((dwdm),11,1)!="3"&&subs((dwdm),11,1)!="4"&&subs((dwdm),11,1)!="5"&&subs((dwdm),11,1)!="6"&&subs((dwdm),11,1)!="7"&&subs((dwdm),11,1)!="8"&&subs((dwdm),11,1)!="9")||(xxlbdm!="8"&&(subs((dwdm),11,1)=="0"||subs((dwdm),11,1)=="1"||subs((dwdm),11,1)=="2"||subs((dwdm),11,1)=="3"||subs((dwdm),11,1)=="4"||subs((dwdm),11,1)=="5"||subs((dwdm),11,1)=="6"||subs((dwdm),11,1)=="7"||subs((dwdm),11,1)=="8"||subs((dwdm),11,1)=="9"))){ 

				formulaval= (j2_1_33_01>1000 ).ToString() ;
			}
						return formulaval;}

	public string Formula1606eaf440cb8470d9828ad7f99cdcecf(long j2_1_08_01,long j2_1_16_01){string formulaval=string.Empty;formulaval=(j2_1_08_01+j2_1_16_01 ).ToString(); 

				return formulaval;}

	public string Formula2d0c3ab73931a45379e8be1aa6eba153f(long j2_2_24_01){string formulaval=string.Empty;formulaval=j2_2_24_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// The guard works in reverse: the rule applies only when j2_1_08_01+j2_1_16_01 is exactly
	/// zero, and then it requires j2_2_24_01 to be zero too.
	/// </summary>
	public string Formula335(long j2_1_08_01,long j2_1_16_01,long j2_2_24_01){string formulaval=string.Empty;if(j2_1_08_01+j2_1_16_01==0){ 

				formulaval= (j2_2_24_01==0 ).ToString() ;
			}
						return formulaval;}

	public string Formula126a1a7d0b8ed47788f3b9b1f39d2d59e(long j2_2_04_01){string formulaval=string.Empty;formulaval=j2_2_04_01.ToString(); 

				return formulaval;}

	/// <summary>
	/// Positive amounts of at least 50000 give True. Formula3741 repeats the same rule for
	/// j2_2f_04_01.
	/// </summary>
	public string Formula374(long j2_2_04_01){string formulaval=string.Empty;if(j2_2_04_01>0){ 

				formulaval= (j2_2_04_01>=50000 ).ToString() ;
			}
						return formulaval;}

	public string Formula18925a3e68a5e4eacaff61e09beaeda8b(long j2_2f_04_01){string formulaval=string.Empty;formulaval=j2_2f_04_01.ToString(); 

				return formulaval;}

	public string Formula3741(long j2_2f_04_01){string formulaval=string.Empty;if(j2_2f_04_01>0){ 

				formulaval= (j2_2f_04_01>=50000 ).ToString() ;
			}
						return formulaval;}

	public string Formula16cea7e6ebd8848b29ef44ef58c671fab(long j2_3_38_all){string formulaval=string.Empty;formulaval=j2_3_38_all.ToString(); 

				return formulaval;}

	public string Formula2436b5c613121436e9c0118c4fa170abd(long j2_3_39_all){string formulaval=string.Empty;formulaval=j2_3_39_all.ToString(); 

				return formulaval;}

	/// <summary>
	/// Guarded by j2_3_39_all being positive, after which j2_3_38_all must be at least as large.
	/// Formula4411 applies the identical rule to the j2_3f fields.
	/// </summary>
	public string Formula441(long j2_3_39_all,long j2_3_38_all){string formulaval=string.Empty;if(j2_3_39_all>0){ 

				formulaval= (j2_3_38_all>=j2_3_39_all ).ToString() ;
			}
						return formulaval;}

	public string Formula1f01bbe8f8f5940fa9af8d21ac048feef(long j2_3f_38_all){string formulaval=string.Empty;formulaval=j2_3f_38_all.ToString(); 

				return formulaval;}

	public string Formula21a80a56889e44769abc0744b2f9e2b6a(long j2_3f_39_all){string formulaval=string.Empty;formulaval=j2_3f_39_all.ToString(); 

				return formulaval;}

	public string Formula4411(long j2_3f_39_all,long j2_3f_38_all){string formulaval=string.Empty;if(j2_3f_39_all>0){ 

				formulaval= (j2_3f_38_all>=j2_3f_39_all ).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// Each method from here down to Formula852 is one unguarded upper bound: the first argument
	/// may not exceed the second. Equal values give True, and the result is never empty. Only the
	/// field pairs change between these methods.
	/// </summary>
	public string Formula817(long j1_3_84_all,long j1_3_64_all){string formulaval=string.Empty;
				formulaval= (j1_3_84_all<=j1_3_64_all ).ToString() ;
						return formulaval;}

	public string Formula818(long j1_3_85_all,long j1_3_65_all){string formulaval=string.Empty;
				formulaval= (j1_3_85_all<=j1_3_65_all ).ToString() ;
						return formulaval;}

	public string Formula819(long j1_3_86_all,long j1_3_66_all){string formulaval=string.Empty;
				formulaval= (j1_3_86_all<=j1_3_66_all ).ToString() ;
						return formulaval;}

	public string Formula820(long j1_3_87_all,long j1_3_67_all){string formulaval=string.Empty;
				formulaval= (j1_3_87_all<=j1_3_67_all ).ToString() ;
						return formulaval;}

	public string Formula821(long j1_3_88_all,long j1_3_68_all){string formulaval=string.Empty;
				formulaval= (j1_3_88_all<=j1_3_68_all ).ToString() ;
						return formulaval;}

	public string Formula822(long j1_3_89_all,long j1_3_69_all){string formulaval=string.Empty;
				formulaval= (j1_3_89_all<=j1_3_69_all ).ToString() ;
						return formulaval;}

	public string Formula823(long j1_3_90_all,long j1_3_70_all){string formulaval=string.Empty;
				formulaval= (j1_3_90_all<=j1_3_70_all ).ToString() ;
						return formulaval;}

	public string Formula824(long j1_3_91_all,long j1_3_71_all){string formulaval=string.Empty;
				formulaval= (j1_3_91_all<=j1_3_71_all ).ToString() ;
						return formulaval;}

	public string Formula825(long j1_3_92_all,long j1_3_72_all){string formulaval=string.Empty;
				formulaval= (j1_3_92_all<=j1_3_72_all ).ToString() ;
						return formulaval;}

	/// <summary>
	/// Applies the same bound on the j1_3f2 fields, pairing rows 81 to 89 with 64 to 72 (an offset
	/// of 17). The j1_3 group above pairs 84 to 92 with 64 to 72 (an offset of 20).
	/// </summary>
	public string Formula826(long j1_3f2_81_all,long j1_3f2_64_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_81_all<=j1_3f2_64_all ).ToString() ;
						return formulaval;}

	public string Formula827(long j1_3f2_82_all,long j1_3f2_65_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_82_all<=j1_3f2_65_all ).ToString() ;
						return formulaval;}

	public string Formula828(long j1_3f2_83_all,long j1_3f2_66_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_83_all<=j1_3f2_66_all ).ToString() ;
						return formulaval;}

	public string Formula829(long j1_3f2_84_all,long j1_3f2_67_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_84_all<=j1_3f2_67_all ).ToString() ;
						return formulaval;}

	public string Formula830(long j1_3f2_85_all,long j1_3f2_68_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_85_all<=j1_3f2_68_all ).ToString() ;
						return formulaval;}

	public string Formula831(long j1_3f2_86_all,long j1_3f2_69_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_86_all<=j1_3f2_69_all ).ToString() ;
						return formulaval;}

	public string Formula832(long j1_3f2_87_all,long j1_3f2_70_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_87_all<=j1_3f2_70_all ).ToString() ;
						return formulaval;}

	public string Formula833(long j1_3f2_88_all,long j1_3f2_71_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_88_all<=j1_3f2_71_all ).ToString() ;
						return formulaval;}

	public string Formula834(long j1_3f2_89_all,long j1_3f2_72_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_89_all<=j1_3f2_72_all ).ToString() ;
						return formulaval;}

	/// <summary>
	/// The j2_3 group bounds rows 90 to 98 by rows 70 to 78.
	/// </summary>
	public string Formula835(long j2_3_90_all,long j2_3_70_all){string formulaval=string.Empty;
				formulaval= (j2_3_90_all<=j2_3_70_all ).ToString() ;
						return formulaval;}

	public string Formula836(long j2_3_91_all,long j2_3_71_all){string formulaval=string.Empty;
				formulaval= (j2_3_91_all<=j2_3_71_all ).ToString() ;
						return formulaval;}

	public string Formula837(long j2_3_92_all,long j2_3_72_all){string formulaval=string.Empty;
				formulaval= (j2_3_92_all<=j2_3_72_all ).ToString() ;
						return formulaval;}

	public string Formula838(long j2_3_93_all,long j2_3_73_all){string formulaval=string.Empty;
				formulaval= (j2_3_93_all<=j2_3_73_all ).ToString() ;
						return formulaval;}

	public string Formula839(long j2_3_94_all,long j2_3_74_all){string formulaval=string.Empty;
				formulaval= (j2_3_94_all<=j2_3_74_all ).ToString() ;
						return formulaval;}

	public string Formula840(long j2_3_95_all,long j2_3_75_all){string formulaval=string.Empty;
				formulaval= (j2_3_95_all<=j2_3_75_all ).ToString() ;
						return formulaval;}

	public string Formula841(long j2_3_96_all,long j2_3_76_all){string formulaval=string.Empty;
				formulaval= (j2_3_96_all<=j2_3_76_all ).ToString() ;
						return formulaval;}

	public string Formula842(long j2_3_97_all,long j2_3_77_all){string formulaval=string.Empty;
				formulaval= (j2_3_97_all<=j2_3_77_all ).ToString() ;
						return formulaval;}

	public string Formula843(long j2_3_98_all,long j2_3_78_all){string formulaval=string.Empty;
				formulaval= (j2_3_98_all<=j2_3_78_all ).ToString() ;
						return formulaval;}

	/// <summary>
	/// The j2_3f group bounds rows 87 to 95 by rows 70 to 78.
	/// </summary>
	public string Formula844(long j2_3f_87_all,long j2_3f_70_all){string formulaval=string.Empty;
				formulaval= (j2_3f_87_all<=j2_3f_70_all ).ToString() ;
						return formulaval;}

	public string Formula845(long j2_3f_88_all,long j2_3f_71_all){string formulaval=string.Empty;
				formulaval= (j2_3f_88_all<=j2_3f_71_all ).ToString() ;
						return formulaval;}

	public string Formula846(long j2_3f_89_all,long j2_3f_72_all){string formulaval=string.Empty;
				formulaval= (j2_3f_89_all<=j2_3f_72_all ).ToString() ;
						return formulaval;}

	public string Formula847(long j2_3f_90_all,long j2_3f_73_all){string formulaval=string.Empty;
				formulaval= (j2_3f_90_all<=j2_3f_73_all ).ToString() ;
						return formulaval;}

	public string Formula848(long j2_3f_91_all,long j2_3f_74_all){string formulaval=string.Empty;
				formulaval= (j2_3f_91_all<=j2_3f_74_all ).ToString() ;
						return formulaval;}

	public string Formula849(long j2_3f_92_all,long j2_3f_75_all){string formulaval=string.Empty;
				formulaval= (j2_3f_92_all<=j2_3f_75_all ).ToString() ;
						return formulaval;}

	public string Formula850(long j2_3f_93_all,long j2_3f_76_all){string formulaval=string.Empty;
				formulaval= (j2_3f_93_all<=j2_3f_76_all ).ToString() ;
						return formulaval;}

	public string Formula851(long j2_3f_94_all,long j2_3f_77_all){string formulaval=string.Empty;
				formulaval= (j2_3f_94_all<=j2_3f_77_all ).ToString() ;
						return formulaval;}

	public string Formula852(long j2_3f_95_all,long j2_3f_78_all){string formulaval=string.Empty;
				formulaval= (j2_3f_95_all<=j2_3f_78_all ).ToString() ;
						return formulaval;}

	/// <summary>
	/// Returns the count sum that Formula95 uses as its guard.
	/// </summary>
	public string Formula1454563e8bbae433bb8d549912c6ddf8e(long j1_1_51_01,long j1_1_52_01){string formulaval=string.Empty;formulaval=(j1_1_51_01+j1_1_52_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// The parameters are double, so (j1_1_51_01*8+j1_1_52_01*4)/12 is a floating-point division.
	/// For example, 30 and 15 give (240+60)/12 = 25, and a j1_3_20_01 of 120000 then gives 4800. A
	/// zero weighted total produces infinity or NaN as text.
	/// </summary>
	public string Formula234a643cba4dd44d38d4076de8db4afc2(double j1_3_20_01,double j1_1_51_01,double j1_1_52_01){string formulaval=string.Empty;formulaval=(j1_3_20_01/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString(); 

				return formulaval;}

	/// <summary>
	/// Runs only when the two counts do not sum to zero, and then requires the weighted ratio to be
	/// below 6000. The 4800 from the example above gives True, while exactly 6000 gives False. The
	/// parameter order differs from the value method.
	/// </summary>
	public string Formula95(double j1_1_51_01,double j1_1_52_01,double j1_3_20_01){string formulaval=string.Empty;if(j1_1_51_01+j1_1_52_01!=0){ 

				formulaval= (j1_3_20_01/((j1_1_51_01*8+j1_1_52_01*4)/12)<6000 ).ToString() ;
			}
						return formulaval;}

	public string Formula1945417bd27d440fab9436342035b0516(long j1_1_51_01,long j1_1_52_01){string formulaval=string.Empty;formulaval=(j1_1_51_01+j1_1_52_01 ).ToString(); 

				return formulaval;}

	public string Formula2dec83dbf1b56488d811f66afae6b0c23(double j1_3_20_05,double j1_1_51_01,double j1_1_52_01){string formulaval=string.Empty;formulaval=(j1_3_20_05/((j1_1_51_01*8+j1_1_52_01*4)/12)).ToString(); 

				return formulaval;}

	/// <summary>
	/// Applies the same weighted ratio to j1_3_20_05, with a bound of 5000.
	/// </summary>
	public string Formula98(double j1_1_51_01,double j1_1_52_01,double j1_3_20_05){string formulaval=string.Empty;if(j1_1_51_01+j1_1_52_01!=0){ 

				formulaval= (j1_3_20_05/((j1_1_51_01*8+j1_1_52_01*4)/12)<5000 ).ToString() ;
			}
						return formulaval;}

	public string Formula15f8a73014ff74988a332e33d37e9cf99(long j1_1_14_01,long j1_1_22_01){string formulaval=string.Empty;formulaval=(j1_1_14_01+j1_1_22_01 ).ToString(); 

				return formulaval;}

	public string Formula232e5faf5a8d5435688db29b6fb712de5(long j1_3_20_05){string formulaval=string.Empty;formulaval=j1_3_20_05.ToString(); 

				return formulaval;}

	/// <summary>
	/// The guard needs a non-zero j1_1_14_01+j1_1_22_01 and an xxlbdm other than "12". When it
	/// holds, j1_3_20_05 must be positive.
	/// </summary>
	public string Formula99(long j1_1_14_01,long j1_1_22_01,string xxlbdm,long j1_3_20_05){string formulaval=string.Empty;if(j1_1_14_01+j1_1_22_01!=0&&xxlbdm!="12"){ 

				formulaval= (j1_3_20_05>0 ).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// The four parts must not exceed the total, and equality counts as True. Formula2061 repeats
	/// this rule on the j1_3f2 fields.
	/// </summary>
	public string Formula206(long j1_3_21_all,long j1_3_22_all,long j1_3_23_all,long j1_3_24_all,long j1_3_20_all){string formulaval=string.Empty;
				formulaval= (j1_3_21_all+j1_3_22_all+j1_3_23_all+j1_3_24_all<=j1_3_20_all ).ToString() ;
						return formulaval;}

	public string Formula17601d1b30eda49af80217ed60e171f90(long j1_3_20_01){string formulaval=string.Empty;formulaval=j1_3_20_01.ToString(); 

				return formulaval;}

	public string Formula25fb186610e7944eaa49e248864969fa6(long j1_3_20_05){string formulaval=string.Empty;formulaval=j1_3_20_05.ToString(); 

				return formulaval;}

	/// <summary>
	/// A positive j1_3_20_01 requires a positive j1_3_20_05.
	/// </summary>
	public string Formula207(long j1_3_20_01,long j1_3_20_05){string formulaval=string.Empty;if(j1_3_20_01>0){ 

				formulaval= (j1_3_20_05>0 ).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// Complements Formula206: when the total is positive, the four parts must have a positive sum,
	/// so parts summing to zero give False.
	/// </summary>
	public string Formula233(long j1_3_20_all,long j1_3_21_all,long j1_3_22_all,long j1_3_23_all,long j1_3_24_all){string formulaval=string.Empty;if(j1_3_20_all>0){ 

				formulaval= (j1_3_21_all+j1_3_22_all+j1_3_23_all+j1_3_24_all>0 ).ToString() ;
			}
						return formulaval;}

	public string Formula2061(long j1_3f2_21_all,long j1_3f2_22_all,long j1_3f2_23_all,long j1_3f2_24_all,long j1_3f2_20_all){string formulaval=string.Empty;
				formulaval= (j1_3f2_21_all+j1_3f2_22_all+j1_3f2_23_all+j1_3f2_24_all<=j1_3f2_20_all ).ToString() ;
						return formulaval;}

	public string Formula2331(long j1_3f2_20_all,long j1_3f2_21_all,long j1_3f2_22_all,long j1_3f2_23_all,long j1_3f2_24_all){string formulaval=string.Empty;if(j1_3f2_20_all>0){ 

				formulaval= (j1_3f2_21_all+j1_3f2_22_all+j1_3f2_23_all+j1_3f2_24_all>0 ).ToString() ;
			}
						return formulaval;}

	public string Formula1e0c87a0bd9f94010b60b97744ea5b5f3(long j2_3_20_all){string formulaval=string.Empty;formulaval=j2_3_20_all.ToString(); 

				return formulaval;}

	public string Formula244ce7bfb470f40ca8f54fdf372fd46be(long j2_3_21_all,long j2_3_22_all,long j2_3_23_all,long j2_3_24_all){string formulaval=string.Empty;formulaval=(j2_3_21_all+j2_3_22_all+j2_3_23_all+j2_3_24_all ).ToString(); 

				return formulaval;}

	/// <summary>
	/// States the same relation as Formula206, written from the total's side with &gt;=, on the
	/// j2_3 fields. The two value methods above return each side.
	/// </summary>
	public string Formula436(long j2_3_20_all,long j2_3_21_all,long j2_3_22_all,long j2_3_23_all,long j2_3_24_all){string formulaval=string.Empty;
				formulaval= (j2_3_20_all>=j2_3_21_all+j2_3_22_all+j2_3_23_all+j2_3_24_all ).ToString() ;
						return formulaval;}

	public string Formula1a1006a7d4553405a82472531bfee86bb(long j2_3f_20_all){string formulaval=string.Empty;formulaval=j2_3f_20_all.ToString(); 

				return formulaval;}

	public string Formula2ee7cf1935d9a405ca42324e2ebb5880d(long j2_3f_21_all,long j2_3f_22_all,long j2_3f_23_all,long j2_3f_24_all){string formulaval=string.Empty;formulaval=(j2_3f_21_all+j2_3f_22_all+j2_3f_23_all+j2_3f_24_all ).ToString(); 

				return formulaval;}

	public string Formula4361(long j2_3f_20_all,long j2_3f_21_all,long j2_3f_22_all,long j2_3f_23_all,long j2_3f_24_all){string formulaval=string.Empty;
				formulaval= (j2_3f_20_all>=j2_3f_21_all+j2_3f_22_all+j2_3f_23_all+j2_3f_24_all ).ToString() ;
						return formulaval;}

	public string Formula18e2584d92d9742358bb6eda47c2ab747(long j2_3_20_01,long j2_3_63_01,long j2_3_67_01){string formulaval=string.Empty;formulaval=(j2_3_20_01+j2_3_63_01+j2_3_67_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Three codes, compared with ==, switch on a zero-sum test. Any other xxlbdm, null included,
	/// returns empty.
	/// </summary>
	public string Formula452(string xxlbdm,long j2_3_20_01,long j2_3_63_01,long j2_3_67_01){string formulaval=string.Empty;if(xxlbdm=="91"||xxlbdm=="92"||xxlbdm=="941"){ 

				formulaval= (j2_3_20_01+j2_3_63_01+j2_3_67_01==0 ).ToString() ;
			}
						return formulaval;}

	/// <summary>
	/// Unguarded bound across tables: j1_2f1_04_01 must be at least j1_2f2_07_01.
	/// </summary>
	public string Formula814(long j1_2f1_04_01,long j1_2f2_07_01){string formulaval=string.Empty;
				formulaval= (j1_2f1_04_01>=j1_2f2_07_01 ).ToString() ;
						return formulaval;}

	public string Formula141ee751f58ab4f79aabe9b7e8083c5ed(long j2_1_01_01){string formulaval=string.Empty;formulaval=j2_1_01_01.ToString(); 

				return formulaval;}

	public string Formula2a3e2a0a0125d417ab7fb8e90fdca0559(long j2_3_30_05){string formulaval=string.Empty;formulaval=j2_3_30_05.ToString(); 

				return formulaval;}

	/// <summary>
	/// Has nested guards: j2_1_01_01 must be positive, and then compare on lsgxdm must not return
	/// "0". Only then must j2_3_30_05 be positive.
	/// </summary>
	public string Formula230(long j2_1_01_01,string lsgxdm,long j2_3_30_05){string formulaval=string.Empty;if(j2_1_01_01>0){ 

				if(compare((lsgxdm),new string[] { "11","12","21","22"})!="0"){
					formulaval= (j2_3_30_05>0 ).ToString() ;
				}
			}
						return formulaval;}

	public string Formula146decdbf73344dca879be6fa69873c28(long j2_1_08_01,long j2_1_16_01,long j2_1_02_01,long j2_1_04_01){string formulaval=string.Empty;formulaval=(j2_1_08_01+j2_1_16_01+j2_1_02_01+j2_1_04_01 ).ToString(); 

				return formulaval;}

	/// <summary>
	/// Uses the opposite of Formula360's guard: it applies only when subs(dwdm,11,1) is "X", and
	/// then the four fields must sum to zero.
	/// </summary>
	public string Formula264(string dwdm,long j2_1_08_01,long j2_1_16_01,long j2_1_02_01,long j2_1_04_01){string formulaval=string.Empty;if(subs((dwdm),11,1)=="X"){ 

				formulaval= (j2_1_08_01+j2_1_16_01+j2_1_02_01+j2_1_04_01==0 ).ToString() ;
			}
						return formulaval;}
    }
}
