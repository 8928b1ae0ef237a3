/*
 * Holds validation formulas over numeric fields whose names share the prefix j2_, plus the code
 * fields dwdm, xxlbdm and lsgxdm; all of them are instance methods that return strings and keep no
 * state, so they can be called in any order. Each numbered method such as Formula268 or Formula431
 * checks one rule and returns "True" or "False" from bool.ToString, or string.Empty when its guard
 * decides the rule does not apply. Each method whose name is followed by a long hex suffix returns
 * a single field, or a sum or product of fields, as a decimal string. These are often the same
 * expressions that a neighbouring rule compares. Because the class derives from
 * MarshalByRefObject, an instance can be called through a proxy from another application domain.
 * Sums and products are done in long, so very large inputs can exceed its range.
 */
using System;
using System.Security.Cryptography;




namespace Beldevo.Run
{  
	 public partial class FormulaCSRun : MarshalByRefObject
	 { 
	  /// <summary>
	  /// Returns the field as its decimal text, so 0 becomes "0" and -5 becomes "-5". The many
	  /// one-field methods below work the same way. Several of them return the same field, for
	  /// example j2_1_08_01, j2_1_16_01 and j2_1_24_01, and give identical output.
	  /// </summary>
	  public string Formula1f12944377556489582ea0cc1c0141676(long j2_1_01_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_01_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Applies only when subs(dwdm,11,1) yields "X". In that case the result is "True" exactly when
    /// j2_1_01_01 is zero.
    /// </summary>
    public string Formula263(string dwdm,long j2_1_01_01)
    {
      string tmp = string.Empty;
      // String == is ordinal and case-sensitive, so a lowercase "x" from subs does not enable the
      // rule; a null from subs also fails the test.
      if (subs(dwdm,11,1)=="X")
      { 
      tmp = (j2_1_01_01==0).ToString();
      }
      // string.Empty marks the rule as not applicable. A caller must not treat it as "False".
      return tmp;
    }
    public string Formula1764ca7db92e94958854a4dcbb8919c7e(long j2_1_09_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_09_01.ToString();
 
      return tmp;
    }
    public string Formula296b06eebe39c4681b08cb56cb01761e1(long j2_1_10_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_10_01.ToString();
 
      return tmp;
    }
    public string Formula301d7b899b7b0499e899b45aa1529394c(long j2_1_11_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_11_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// For xxlbdm values outside the set "412", "414" and "415", the six fields 09, 10, 11, 17, 18
    /// and 19 must sum to zero. A null xxlbdm also passes the guard, because null differs from each
    /// literal. Example: xxlbdm "411" with 09=1 and the rest 0 gives sum 1, so the result is
    /// "False"; xxlbdm "414" gives "".
    /// </summary>
    public string Formula268(string xxlbdm,long j2_1_09_01,long j2_1_10_01,long j2_1_11_01,long j2_1_17_01,long j2_1_18_01,long j2_1_19_01)
    {
      string tmp = string.Empty;
      if ((xxlbdm!="412")&&(xxlbdm!="414")&&(xxlbdm!="415"))
      { 
      tmp = (j2_1_09_01+j2_1_10_01+j2_1_11_01+j2_1_17_01+j2_1_18_01+j2_1_19_01==0).ToString();
      }
      return tmp;
    }
    /// <summary>
    /// Returns the sum of 09, 10 and 11, the same expression Formula270 compares with j2_1_08_01.
    /// For example, 4, 3 and 3 give "10".
    /// </summary>
    public string Formula232ea08c01a284147b61a077ddaebb38c(long j2_1_09_01,long j2_1_10_01,long j2_1_11_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_09_01+j2_1_10_01+j2_1_11_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Only for xxlbdm "415": j2_1_08_01 must equal 09+10+11. Example: 08=10, 09=4, 10=3, 11=3
    /// gives 10==10, so the result is "True"; 11=2 gives "False"; any other xxlbdm gives "".
    /// </summary>
    public string Formula270(string xxlbdm,long j2_1_08_01,long j2_1_09_01,long j2_1_10_01,long j2_1_11_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="415")
      { 
      tmp = (j2_1_08_01==j2_1_09_01+j2_1_10_01+j2_1_11_01).ToString();
      }
      return tmp;
    }
    public string Formula11f4ba4fb865c49fd9d0fa64a945c1ac4(long j2_1_16_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_16_01.ToString();
 
      return tmp;
    }
    public string Formula27432e1ee73e24de580de5e917aebd111(long j2_1_17_01,long j2_1_18_01,long j2_1_19_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_17_01+j2_1_18_01+j2_1_19_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Same shape as Formula270 but for the second group: with xxlbdm "415", j2_1_16_01 must equal
    /// the sum of 17, 18 and 19, which Formula27432e… also returns.
    /// </summary>
    public string Formula271(string xxlbdm,long j2_1_16_01,long j2_1_17_01,long j2_1_18_01,long j2_1_19_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="415")
      { 
      tmp = (j2_1_16_01==j2_1_17_01+j2_1_18_01+j2_1_19_01).ToString();
      }
      return tmp;
    }
    /// <summary>
    /// Returns the sum of fields 13, 14, 15, 21, 22 and 23, the same six-field total that
    /// Formula269 requires to be zero.
    /// </summary>
    public string Formula1c96e0160422a4b0db31ba772b05b4e49(long j2_1_13_01,long j2_1_14_01,long j2_1_15_01,long j2_1_21_01,long j2_1_22_01,long j2_1_23_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_13_01+j2_1_14_01+j2_1_15_01+j2_1_21_01+j2_1_22_01+j2_1_23_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Uses the same exclusion set as Formula268 ("412", "414", "415"): outside it, the six fields
    /// 13, 14, 15, 21, 22 and 23 must total zero. Inside it, the result is "".
    /// </summary>
    public string Formula269(string xxlbdm,long j2_1_13_01,long j2_1_14_01,long j2_1_15_01,long j2_1_21_01,long j2_1_22_01,long j2_1_23_01)
    {
      string tmp = string.Empty;
      if ((xxlbdm!="412")&&(xxlbdm!="414")&&(xxlbdm!="415"))
      { 
      tmp = (j2_1_13_01+j2_1_14_01+j2_1_15_01+j2_1_21_01+j2_1_22_01+j2_1_23_01==0).ToString();
      }
      return tmp;
    }
    public string Formula144c93f12ba1e4f129d00197b42303672(long j2_1_08_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_08_01.ToString();
 
      return tmp;
    }
    public string Formula120023d046b564c05bb9c45ebbd095747(long j2_1_16_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_16_01.ToString();
 
      return tmp;
    }
    public string Formula27ed40cd5f5b8452e8ad9844ff839cd9f(long j2_1_17_01,long j2_1_18_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_17_01+j2_1_18_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Only for xxlbdm "412": j2_1_16_01 must equal 17+18. Unlike Formula271, field 19 is left out
    /// of the sum. Example: 16=5, 17=2, 18=3 gives "True".
    /// </summary>
    public string Formula275(string xxlbdm,long j2_1_16_01,long j2_1_17_01,long j2_1_18_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="412")
      { 
      tmp = (j2_1_16_01==j2_1_17_01+j2_1_18_01).ToString();
      }
      return tmp;
    }
    public string Formula1d6fa6e83c8704f419dc25e9d316bd3fe(long j2_1_08_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_08_01.ToString();
 
      return tmp;
    }
    public string Formula290550dd5819c4cd39b4f3ea2d58ca02e(long j2_1_09_01,long j2_1_10_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_09_01+j2_1_10_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// The xxlbdm "412" counterpart of Formula270: j2_1_08_01 must equal 09+10, without field 11.
    /// </summary>
    public string Formula274(string xxlbdm,long j2_1_08_01,long j2_1_09_01,long j2_1_10_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="412")
      { 
      tmp = (j2_1_08_01==j2_1_09_01+j2_1_10_01).ToString();
      }
      return tmp;
    }
    public string Formula1a62fd0281f89444fa32bc18a33a38aca(long j2_1_24_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_24_01.ToString();
 
      return tmp;
    }
    public string Formula2f32171056fd74e86a176392d10b36b57(long j2_1_25_01,long j2_1_26_01,long j2_1_27_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_25_01+j2_1_26_01+j2_1_27_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Has no guard, so it always returns "True" or "False": j2_1_24_01 must be at least 25+26+27.
    /// Example: 24=10 with parts 4, 3, 3 gives "True"; raising 27 to 4 makes the sum 11 and the
    /// result "False".
    /// </summary>
    public string Formula287(long j2_1_24_01,long j2_1_25_01,long j2_1_26_01,long j2_1_27_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_24_01>=j2_1_25_01+j2_1_26_01+j2_1_27_01).ToString();
 
      return tmp;
    }
    public string Formula4f2c5195354a7452eb532acb4cae8e906(long j2_1_17_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_17_01.ToString();
 
      return tmp;
    }
    public string Formula556e139c13210431b948ea659c4d1a1fe(long j2_1_18_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_18_01.ToString();
 
      return tmp;
    }
    public string Formula63b1b3a03746a4cb89c24d402dba1e3a6(long j2_1_19_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_19_01.ToString();
 
      return tmp;
    }
    public string Formula14e9bd75225574daf80c7ae5549a4e097(long j2_1_12_01,long j2_1_20_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_12_01+j2_1_20_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Only for xxlbdm "71": the sum of j2_1_12_01 and j2_1_20_01 must be zero. The same sum is
    /// returned by Formula14e9bd….
    /// </summary>
    public string Formula286(string xxlbdm,long j2_1_12_01,long j2_1_20_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="71")
      { 
      tmp = (j2_1_12_01+j2_1_20_01==0).ToString();
      }
      return tmp;
    }
    public string Formula24cc4c7655f564d84afd77c5a81f22434(long j2_1_28_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_28_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Has no guard: "True" when j2_1_24_01 is at least j2_1_28_01, so equal values pass.
    /// </summary>
    public string Formula288(long j2_1_24_01,long j2_1_28_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_24_01>=j2_1_28_01).ToString();
 
      return tmp;
    }
    public string Formula156a60e57abea4ea69a33fba1ef1fdd56(long j2_1_24_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_24_01.ToString();
 
      return tmp;
    }
    public string Formula11cdfc2d1cc3d43b69f59f44421cea7c2(long j2_1_28_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_28_01.ToString();
 
      return tmp;
    }
    public string Formula2150762f9b90e4ecb8f39280832e24a5f(long j2_1_29_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_29_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Has no guard: "True" when j2_1_28_01 is at least j2_1_29_01. Together with Formula288 this
    /// orders 24 ≥ 28 ≥ 29.
    /// </summary>
    public string Formula289(long j2_1_28_01,long j2_1_29_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_28_01>=j2_1_29_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Returns the sum that Formula290 uses as its guard.
    /// </summary>
    public string Formula1627068b924d8481db3c789ee85b241ce(long j2_1_24_01,long j2_1_32_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_24_01+j2_1_32_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// A two-step rule. It applies only when xxlbdm is neither "91" nor "92" and the two fields sum
    /// to more than zero. It then requires their product to be positive.
    /// </summary>
    public string Formula290(string xxlbdm,long j2_1_24_01,long j2_1_32_01)
    {
      string tmp = string.Empty;
      // The sum test skips the case where both fields are zero, because that case would always
      // give a zero product. Example: 24=0 and 32=0 give sum 0, so the result is "". With 24=-2
      // and 32=5 the sum is 3, so the rule applies.
      if ((xxlbdm!="91")&&(xxlbdm!="92")&&(j2_1_24_01+j2_1_32_01>0))
      { 
      // The product is positive only when both fields are non-zero and share a sign. Example: 24=5
      // and 32=0 give product 0, so the result is "False"; 24=2 and 32=3 give 6, so the result is
      // "True"; 24=-2 and 32=5 give -10, so the result is "False".
      tmp = (j2_1_24_01*j2_1_32_01>0).ToString();
      }
      return tmp;
    }
    /// <summary>
    /// Returns the same product Formula290 tests, so 2 and 3 give "6" and any zero factor gives
    /// "0".
    /// </summary>
    public string Formula21a07a142fd484f31946a09e490aabd26(long j2_1_24_01,long j2_1_32_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_24_01*j2_1_32_01).ToString();
 
      return tmp;
    }
    public string Formula1a24c562c513c41bc9324b00e4531f4ee(long j2_1_03_01,long j2_1_05_01,long j2_1_08_01,long j2_1_16_01,long j2_1_24_01,long j2_1_28_01,long j2_1_30_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_03_01+j2_1_05_01+j2_1_08_01+j2_1_16_01+j2_1_24_01+j2_1_28_01+j2_1_30_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// The complement of the Formula290 guard: only for xxlbdm "91" or "92", the seven fields 03,
    /// 05, 08, 16, 24, 28 and 30 must total zero. Formula1a24c… returns that total.
    /// </summary>
    public string Formula291(string xxlbdm,long j2_1_03_01,long j2_1_05_01,long j2_1_08_01,long j2_1_16_01,long j2_1_24_01,long j2_1_28_01,long j2_1_30_01)
    {
      string tmp = string.Empty;
      if ((xxlbdm=="91")||(xxlbdm=="92"))
      { 
      tmp = (j2_1_03_01+j2_1_05_01+j2_1_08_01+j2_1_16_01+j2_1_24_01+j2_1_28_01+j2_1_30_01==0).ToString();
      }
      return tmp;
    }
    public string Formula10d73ccc2a27544aab479c0da775ba9be(long j2_1_30_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_30_01.ToString();
 
      return tmp;
    }
    public string Formula17d6c5d507c5f462ca41b244637b3f958(long j2_1_01_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_01_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Applies when subs(dwdm,11,1) yields lowercase "j" or "z"; subs may be called twice.
    /// j2_1_01_01 must then be exactly 1, so 0 or 2 give "False".
    /// </summary>
    public string Formula265(string dwdm,long j2_1_01_01)
    {
      string tmp = string.Empty;
      if ((subs(dwdm,11,1)=="j")||(subs(dwdm,11,1)=="z"))
      { 
      tmp = (j2_1_01_01==1).ToString();
      }
      return tmp;
    }
    /// <summary>
    /// The guard here is a field, not a code: when j2_1_30_01 is positive, j2_1_36_01 must also be
    /// positive. When 30 is zero or negative, the result is "".
    /// </summary>
    public string Formula292(long j2_1_30_01,long j2_1_36_01)
    {
      string tmp = string.Empty;
      if (j2_1_30_01>0)
      { 
      tmp = (j2_1_36_01>0).ToString();
      }
      return tmp;
    }
    public string Formula2e252a53898024c4cb05fe4a91551a907(long j2_1_36_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_36_01.ToString();
 
      return tmp;
    }
    public string Formula1811e829a21444bbd996b7f8b38622a58(long j2_1_02_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_02_01.ToString();
 
      return tmp;
    }
    public string Formula27e8bb0d494bb49d5bdbf623747f6119c(long j2_1_03_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_03_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Has no guard: "True" when j2_1_02_01 is at least j2_1_03_01. Formula295 applies the same
    /// test to 04 and 05.
    /// </summary>
    public string Formula294(long j2_1_02_01,long j2_1_03_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_02_01>=j2_1_03_01).ToString();
 
      return tmp;
    }
    public string Formula1dc9ce86b86d347c593db76c1ca9bf4ff(long j2_1_04_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_04_01.ToString();
 
      return tmp;
    }
    public string Formula272cf4b3d124f42d49ddf2a08cf38263d(long j2_1_05_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_05_01.ToString();
 
      return tmp;
    }
    public string Formula295(long j2_1_04_01,long j2_1_05_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_04_01>=j2_1_05_01).ToString();
 
      return tmp;
    }
    public string Formula14372e92e206a4d61b2bea99165b45545(long j2_1_40_01)
    {
      string tmp = string.Empty;
      tmp = j2_1_40_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Outside the nine listed codes ("211", "212", "22", "23", "24", "931", "932", "933", "934"),
    /// j2_1_40_01 must be zero. Matching is exact, so "2110" counts as outside and the rule
    /// applies.
    /// </summary>
    public string Formula324(string xxlbdm,long j2_1_40_01)
    {
      string tmp = string.Empty;
      if ((xxlbdm!="211")&&(xxlbdm!="212")&&(xxlbdm!="22")&&(xxlbdm!="23")&&(xxlbdm!="24")&&(xxlbdm!="931")&&(xxlbdm!="932")&&(xxlbdm!="933")&&(xxlbdm!="934"))
      { 
      tmp = (j2_1_40_01==0).ToString();
      }
      return tmp;
    }
    public string Formula1efe2bb092b8547f887e9e716cfdc5cb3(long j2_1_09_01,long j2_1_13_01,long j2_1_17_01,long j2_1_21_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_09_01+j2_1_13_01+j2_1_17_01+j2_1_21_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Only for xxlbdm "414": fields 09, 13, 17 and 21 must total zero. Formula1efe2b… returns that
    /// total.
    /// </summary>
    public string Formula330(string xxlbdm,long j2_1_09_01,long j2_1_13_01,long j2_1_17_01,long j2_1_21_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="414")
      { 
      tmp = (j2_1_09_01+j2_1_13_01+j2_1_17_01+j2_1_21_01==0).ToString();
      }
      return tmp;
    }
    public string Formula19f348a8e9607410a92dbf62881eccd9d(long j2_1_11_01,long j2_1_15_01,long j2_1_19_01,long j2_1_23_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_11_01+j2_1_15_01+j2_1_19_01+j2_1_23_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Only for xxlbdm "412": fields 11, 15, 19 and 23 must total zero. This is the same set
    /// Formula19f348… sums.
    /// </summary>
    public string Formula331(string xxlbdm,long j2_1_11_01,long j2_1_15_01,long j2_1_19_01,long j2_1_23_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="412")
      { 
      tmp = (j2_1_11_01+j2_1_15_01+j2_1_19_01+j2_1_23_01==0).ToString();
      }
      return tmp;
    }
    public string Formula13b9763e2f7864a6cbd00ff706f3c0b4a(long j2_1_08_01,long j2_1_16_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_08_01+j2_1_16_01).ToString();
 
      return tmp;
    }
    public string Formula2f9ef36997e40483f8c97a049885a0931(long j2_3_30_01)
    {
      string tmp = string.Empty;
      tmp = j2_3_30_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Mixes the j2_1 and j2_3 groups. When 08+16 is non-zero, j2_3_30_01 must be positive. The
    /// guard is != rather than &gt;, so a negative sum also enables the rule, while 08=-1 with 16=1
    /// gives sum 0 and the result "".
    /// </summary>
    public string Formula357(long j2_1_08_01,long j2_1_16_01,long j2_3_30_01)
    {
      string tmp = string.Empty;
      if (j2_1_08_01+j2_1_16_01!=0)
      { 
      tmp = (j2_3_30_01>0).ToString();
      }
      return tmp;
    }
    public string Formula1f2e30aabf94c40b69e7f162a110eaf6a(long j2_1_02_01,long j2_1_04_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_02_01+j2_1_04_01).ToString();
 
      return tmp;
    }
    public string Formula2043a0ffbb51744f3b3ce1a3cf6b0fab6(long j2_3_04_01,long j2_3_05_01,long j2_3_06_01,long j2_3_09_01)
    {
      string tmp = string.Empty;
      tmp = (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// When 02+04 is positive, at least one of the four j2_3 fields must make their sum positive.
    /// Example: 02=1, 04=0 and j2_3 fields all 0 gives "False".
    /// </summary>
    public string Formula358(long j2_1_02_01,long j2_1_04_01,long j2_3_04_01,long j2_3_05_01,long j2_3_06_01,long j2_3_09_01)
    {
      string tmp = string.Empty;
      if (j2_1_02_01+j2_1_04_01>0)
      { 
      tmp = (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01>0).ToString();
      }
      return tmp;
    }
    /// <summary>
    /// Returns the same four-field sum as Formula2043a…. Formula26f32b… likewise repeats
    /// Formula1f2e30…'s 02+04, so both pairs give identical strings for identical inputs.
    /// </summary>
    public string Formula162ae42df1550475abed9bef934e68351(long j2_3_04_01,long j2_3_05_01,long j2_3_06_01,long j2_3_09_01)
    {
      string tmp = string.Empty;
      tmp = (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01).ToString();
 
      return tmp;
    }
    public string Formula26f32b4acf3be44f0aec46fe69674b47b(long j2_1_02_01,long j2_1_04_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_02_01+j2_1_04_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// The converse of Formula358: a positive j2_3 sum requires 02+04 to be positive. Calling both
    /// rules checks the two directions, so one group cannot be positive while the other is zero or
    /// less.
    /// </summary>
    public string Formula359(long j2_3_04_01,long j2_3_05_01,long j2_3_06_01,long j2_3_09_01,long j2_1_02_01,long j2_1_04_01)
    {
      string tmp = string.Empty;
      if (j2_3_04_01+j2_3_05_01+j2_3_06_01+j2_3_09_01>0)
      { 
      tmp = (j2_1_02_01+j2_1_04_01>0).ToString();
      }
      return tmp;
    }
    public string Formula127c445a1e1c940468534d345e098e8c2(long j2_2_02_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_02_01.ToString();
 
      return tmp;
    }
    public string Formula2aa3112b216ee461387aa77ec7d77fcea(long j2_2_03_01,long j2_2_04_01,long j2_2_05_01,long j2_2_06_01,long j2_2_07_01,long j2_2_08_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_03_01+j2_2_04_01+j2_2_05_01+j2_2_06_01+j2_2_07_01+j2_2_08_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Has no guard: j2_2_02_01 must exactly equal the sum of fields 03 to 08. Formula2aa311…
    /// returns that sum. A difference of one either way gives "False".
    /// </summary>
    public string Formula376(long j2_2_02_01,long j2_2_03_01,long j2_2_04_01,long j2_2_05_01,long j2_2_06_01,long j2_2_07_01,long j2_2_08_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_02_01==j2_2_03_01+j2_2_04_01+j2_2_05_01+j2_2_06_01+j2_2_07_01+j2_2_08_01).ToString();
 
      return tmp;
    }
    public string Formula1de91a7a0c42b49d2ae7b310d014fd30d(long j2_2_09_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_09_01.ToString();
 
      return tmp;
    }
    public string Formula27127d8f2d71e44a2af014d9d80e433a0(long j2_2_10_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_10_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// A plain bound: j2_2_09_01 must be at least j2_2_10_01.
    /// </summary>
    public string Formula377(long j2_2_09_01,long j2_2_10_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_09_01>=j2_2_10_01).ToString();
 
      return tmp;
    }
    public string Formula1dad007aeca334d519d6bfc2812a86660(long j2_2_11_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_11_01.ToString();
 
      return tmp;
    }
    public string Formula27ea13324d0784e4c8d352d3c72e7735c(long j2_2_12_01,long j2_2_13_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_12_01+j2_2_13_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// j2_2_11_01 must be at least the sum of 12 and 13. Formula27ea13… returns that sum.
    /// </summary>
    public string Formula378(long j2_2_11_01,long j2_2_12_01,long j2_2_13_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_11_01>=j2_2_12_01+j2_2_13_01).ToString();
 
      return tmp;
    }
    public string Formula174761a283aad4386ac3f5cb003445d76(long j2_2_17_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_17_01.ToString();
 
      return tmp;
    }
    public string Formula2c62877f38d0a44afa363b193483f5a60(long j2_2_18_01,long j2_2_19_01,long j2_2_20_01,long j2_2_22_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_18_01+j2_2_19_01+j2_2_20_01+j2_2_22_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// j2_2_17_01 must be at least 18+19+20+22. Field 21 is not part of this sum; Formula380 checks
    /// it against 20 separately.
    /// </summary>
    public string Formula379(long j2_2_17_01,long j2_2_18_01,long j2_2_19_01,long j2_2_20_01,long j2_2_22_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_17_01>=j2_2_18_01+j2_2_19_01+j2_2_20_01+j2_2_22_01).ToString();
 
      return tmp;
    }
    public string Formula19704cf72b73346768a7e5d85ec9056f0(long j2_2_20_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_20_01.ToString();
 
      return tmp;
    }
    public string Formula2ef9c9852831e43ce88492f630017f462(long j2_2_21_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_21_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// j2_2_20_01 must be at least j2_2_21_01. Since 20 is also a part in Formula379, the two rules
    /// chain: 17 ≥ 18+19+20+22 and 20 ≥ 21.
    /// </summary>
    public string Formula380(long j2_2_20_01,long j2_2_21_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_20_01>=j2_2_21_01).ToString();
 
      return tmp;
    }
    public string Formula190d7c89d5e7d4bcb9994a83748ecede9(long j2_2_27_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_27_01.ToString();
 
      return tmp;
    }
    public string Formula2082048868ba246ee92634415cfea067d(long j2_2_28_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_28_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// j2_2_27_01 must be at least j2_2_28_01. With equal values the result is "True".
    /// </summary>
    public string Formula381(long j2_2_27_01,long j2_2_28_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_27_01>=j2_2_28_01).ToString();
 
      return tmp;
    }
    public string Formula14d293c95425e4d73b6ddea01e5df94ce(long j2_2_11_01,long j2_2_14_01,long j2_2_15_01,long j2_2_16_01,long j2_2_17_01,long j2_2_23_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_11_01+j2_2_14_01+j2_2_15_01+j2_2_16_01+j2_2_17_01+j2_2_23_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Only for xxlbdm "941": fields 11, 14, 15, 16, 17 and 23 of j2_2 must total zero.
    /// Formula14d293… returns that total.
    /// </summary>
    public string Formula389(string xxlbdm,long j2_2_11_01,long j2_2_14_01,long j2_2_15_01,long j2_2_16_01,long j2_2_17_01,long j2_2_23_01)
    {
      string tmp = string.Empty;
      if (xxlbdm=="941")
      { 
      tmp = (j2_2_11_01+j2_2_14_01+j2_2_15_01+j2_2_16_01+j2_2_17_01+j2_2_23_01==0).ToString();
      }
      return tmp;
    }
    public string Formula1784b6fe5f4e5490e926ce6d81960eb0a(long j2_2_23_01)
    {
      string tmp = string.Empty;
      tmp = j2_2_23_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// The guard depends only on whether compare, given lsgxdm and the four codes "11", "12", "21"
    /// and "22", returns something other than the string "0". When it does, j2_2_23_01 must be
    /// zero. A null or empty return also counts as different from "0" and enables the rule.
    /// </summary>
    public string Formula402(string lsgxdm,long j2_2_23_01)
    {
      string tmp = string.Empty;
      if (compare(lsgxdm,"11","12","21","22")!="0")
      { 
      tmp = (j2_2_23_01==0).ToString();
      }
      return tmp;
    }
    public string Formula1a9a31fe80bf64100bda22f0c81a72512(long j2_3_79_01)
    {
      string tmp = string.Empty;
      tmp = j2_3_79_01.ToString();
 
      return tmp;
    }
    public string Formula2b38192d027e24475b609bfd34884b9d0(long j2_3_99_01)
    {
      string tmp = string.Empty;
      tmp = j2_3_99_01.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Has no guard: j2_3_79_01 and j2_3_99_01 must be equal.
    /// </summary>
    public string Formula460(long j2_3_79_01,long j2_3_99_01)
    {
      string tmp = string.Empty;
      tmp = (j2_3_79_01==j2_3_99_01).ToString();
 
      return tmp;
    }
    /// <summary>
    /// Nests three guards, and each must pass in order before the final test runs. If any guard
    /// fails, the result is "". Formula1656827… and Formula27502e… return the two sums this rule
    /// uses.
    /// </summary>
    public string Formula490(string lsgxdm,string xxlbdm,long j2_1_09_01,long j2_1_17_01,long j2_2_12_01,long j2_2_24_01)
    {
      string tmp = string.Empty;
      // Uses the same compare test as Formula402; only a return other than "0" continues.
      if (compare(lsgxdm,"11","12","21","22")!="0")
      { 
      // Then only xxlbdm "412" or "415" continue.
      if ((xxlbdm=="412")||(xxlbdm=="415"))
      { 
      // Then only when the two j2_1 fields sum to zero. Example: 09=0 and 17=0 continue; 09=1 ends
      // here with "".
      if (j2_1_09_01+j2_1_17_01==0)
      { 
      // Finally, the two j2_2 fields must also sum to zero. So 12=0 with 24=3 gives "False".
      tmp = (j2_2_12_01+j2_2_24_01==0).ToString();
      }
      }
      }
      return tmp;
    }
    public string Formula1656827ed02c24a12b9dfe7838b4dc4d6(long j2_1_09_01,long j2_1_17_01)
    {
      string tmp = string.Empty;
      tmp = (j2_1_09_01+j2_1_17_01).ToString();
 
      return tmp;
    }
    public string Formula27502e102daad47da9e1169e0a2e1f6f9(long j2_2_12_01,long j2_2_24_01)
    {
      string tmp = string.Empty;
      tmp = (j2_2_12_01+j2_2_24_01).ToString();
 
      return tmp;
    }
    public string Formula1ee09639b56eb4cfd9107549c73b5e52e(long j2_3_01_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_01_all.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Top of a chain of equalities over the _all fields: 01 equals 02+80+81+82+83. Formula432 then
    /// splits 02, and Formula433 splits 03. For example, 01=20 with parts 10, 4, 3, 2, 1 gives
    /// "True".
    /// </summary>
    public string Formula431(long j2_3_01_all,long j2_3_02_all,long j2_3_80_all,long j2_3_81_all,long j2_3_82_all,long j2_3_83_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_01_all==j2_3_02_all+j2_3_80_all+j2_3_81_all+j2_3_82_all+j2_3_83_all).ToString();
 
      return tmp;
    }
    public string Formula2f565c52d73b44046ada18cfabf9544f4(long j2_3_02_all,long j2_3_80_all,long j2_3_81_all,long j2_3_82_all,long j2_3_83_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_02_all+j2_3_80_all+j2_3_81_all+j2_3_82_all+j2_3_83_all).ToString();
 
      return tmp;
    }
    public string Formula1e0db9e260c3042189fc5dafe23be5094(long j2_3_02_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_02_all.ToString();
 
      return tmp;
    }
    /// <summary>
    /// The second level: j2_3_02_all must equal 03+12+30+69+79. Each of these five parts also
    /// bounds one field in Formula437 to Formula440.
    /// </summary>
    public string Formula432(long j2_3_02_all,long j2_3_03_all,long j2_3_12_all,long j2_3_30_all,long j2_3_69_all,long j2_3_79_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_02_all==j2_3_03_all+j2_3_12_all+j2_3_30_all+j2_3_69_all+j2_3_79_all).ToString();
 
      return tmp;
    }
    public string Formula26c303ff8e4bd40d094493998d60a0ae5(long j2_3_03_all,long j2_3_12_all,long j2_3_30_all,long j2_3_69_all,long j2_3_79_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_03_all+j2_3_12_all+j2_3_30_all+j2_3_69_all+j2_3_79_all).ToString();
 
      return tmp;
    }
    public string Formula162365dc3711844d98d4f307d963de0e6(long j2_3_03_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_03_all.ToString();
 
      return tmp;
    }
    /// <summary>
    /// The third level: j2_3_03_all must equal fields 04 to 10. Formula23d4c3… returns that sum.
    /// </summary>
    public string Formula433(long j2_3_03_all,long j2_3_04_all,long j2_3_05_all,long j2_3_06_all,long j2_3_07_all,long j2_3_08_all,long j2_3_09_all,long j2_3_10_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_03_all==j2_3_04_all+j2_3_05_all+j2_3_06_all+j2_3_07_all+j2_3_08_all+j2_3_09_all+j2_3_10_all).ToString();
 
      return tmp;
    }
    public string Formula23d4c3de92bf847a694e1ffcd22ceab2e(long j2_3_04_all,long j2_3_05_all,long j2_3_06_all,long j2_3_07_all,long j2_3_08_all,long j2_3_09_all,long j2_3_10_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_04_all+j2_3_05_all+j2_3_06_all+j2_3_07_all+j2_3_08_all+j2_3_09_all+j2_3_10_all).ToString();
 
      return tmp;
    }
    public string Formula1a742ed9c7cce42a3aebf7ca1cab0c6f6(long j2_3_10_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_10_all.ToString();
 
      return tmp;
    }
    /// <summary>
    /// j2_3_10_all, a part in Formula433, must be at least j2_3_11_all.
    /// </summary>
    public string Formula434(long j2_3_10_all,long j2_3_11_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_10_all>=j2_3_11_all).ToString();
 
      return tmp;
    }
    public string Formula2a971918cdc8a4fbb976ac1cd40a1be8c(long j2_3_11_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_11_all.ToString();
 
      return tmp;
    }
    /// <summary>
    /// This rule and the four that follow it (Formula437 to Formula440) each require one field from
    /// 85 to 89 to be at most one total from Formula431 or Formula432: 85≤02, 86≤03, 87≤12, 88≤30,
    /// 89≤69. Equality passes. Each rule has paired one-field methods that return both sides.
    /// </summary>
    public string Formula435(long j2_3_85_all,long j2_3_02_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_85_all<=j2_3_02_all).ToString();
 
      return tmp;
    }
    public string Formula16a2845da474d4da2820ef26c6b56ecdd(long j2_3_85_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_85_all.ToString();
 
      return tmp;
    }
    public string Formula2141bdd5d7f1b4dca8f60f102a134b6b3(long j2_3_02_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_02_all.ToString();
 
      return tmp;
    }
    public string Formula437(long j2_3_86_all,long j2_3_03_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_86_all<=j2_3_03_all).ToString();
 
      return tmp;
    }
    public string Formula16f56a6b32f0e4a4a9495f8c4f77266c7(long j2_3_86_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_86_all.ToString();
 
      return tmp;
    }
    public string Formula2c2b4c18d575949e798abb08a9f11a8e4(long j2_3_03_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_03_all.ToString();
 
      return tmp;
    }
    public string Formula438(long j2_3_87_all,long j2_3_12_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_87_all<=j2_3_12_all).ToString();
 
      return tmp;
    }
    public string Formula1b57c6ab53bdd4d159d7973233b4e88a1(long j2_3_87_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_87_all.ToString();
 
      return tmp;
    }
    public string Formula24449c18ee2414a738a50dda27c97d4da(long j2_3_12_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_12_all.ToString();
 
      return tmp;
    }
    public string Formula439(long j2_3_88_all,long j2_3_30_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_88_all<=j2_3_30_all).ToString();
 
      return tmp;
    }
    public string Formula11380dcee537a45428004b394dccb0c1c(long j2_3_88_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_88_all.ToString();
 
      return tmp;
    }
    public string Formula214c15a69e385404fb68ccd43ea5cbf32(long j2_3_30_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_30_all.ToString();
 
      return tmp;
    }
    public string Formula440(long j2_3_89_all,long j2_3_69_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_89_all<=j2_3_69_all).ToString();
 
      return tmp;
    }
    public string Formula1406535067cee412081bb71490d86a6fb(long j2_3_89_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_89_all.ToString();
 
      return tmp;
    }
    public string Formula27c9508d4e37b402780aea4684d925cf5(long j2_3_69_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_69_all.ToString();
 
      return tmp;
    }
    /// <summary>
    /// j2_3_40_all must be at least 41+42+43. Formula233b7e… returns that sum.
    /// </summary>
    public string Formula442(long j2_3_40_all,long j2_3_41_all,long j2_3_42_all,long j2_3_43_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_40_all>=j2_3_41_all+j2_3_42_all+j2_3_43_all).ToString();
 
      return tmp;
    }
    public string Formula1d94309a58e814131a43fd238a9bfb5c7(long j2_3_40_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_40_all.ToString();
 
      return tmp;
    }
    public string Formula233b7ecaf82fd4b5d80191e8ead6f52f2(long j2_3_41_all,long j2_3_42_all,long j2_3_43_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_41_all+j2_3_42_all+j2_3_43_all).ToString();
 
      return tmp;
    }
    /// <summary>
    /// j2_3_45_all must be at least 46+47. Formula444 applies the same two-part bound to 53 against
    /// 54+55.
    /// </summary>
    public string Formula443(long j2_3_45_all,long j2_3_46_all,long j2_3_47_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_45_all>=j2_3_46_all+j2_3_47_all).ToString();
 
      return tmp;
    }
    public string Formula1a51f5d0cc8524d808b5064b0d1272756(long j2_3_45_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_45_all.ToString();
 
      return tmp;
    }
    public string Formula254fdb54054094697967f3f69737b5685(long j2_3_46_all,long j2_3_47_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_46_all+j2_3_47_all).ToString();
 
      return tmp;
    }
    public string Formula444(long j2_3_53_all,long j2_3_54_all,long j2_3_55_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_53_all>=j2_3_54_all+j2_3_55_all).ToString();
 
      return tmp;
    }
    public string Formula1d8f8dd6293424e48bba03f19d5dc5092(long j2_3_53_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_53_all.ToString();
 
      return tmp;
    }
    public string Formula21c88d9bc05bc428d8608c580f8ca9def(long j2_3_54_all,long j2_3_55_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_54_all+j2_3_55_all).ToString();
 
      return tmp;
    }
    /// <summary>
    /// A plain bound: j2_3_62_all must be at least j2_3_63_all.
    /// </summary>
    public string Formula445(long j2_3_62_all,long j2_3_63_all)
    {
      string tmp = string.Empty;
      tmp = (j2_3_62_all>=j2_3_63_all).ToString();
 
      return tmp;
    }
    public string Formula16255dd92b65240679ff6a82fdeab80f2(long j2_3_62_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_62_all.ToString();
 
      return tmp;
    }
    public string Formula2d532326ddd224757913bc9efb842ae37(long j2_3_63_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_63_all.ToString();
 
      return tmp;
    }
    /// <summary>
    /// Returns j2_3_65_all as text. Unlike the fields just above it, no rule in this class compares
    /// this field.
    /// </summary>
    public string Formula1765abc96a0f047ebb07e2901d489f579(long j2_3_65_all)
    {
      string tmp = string.Empty;
      tmp = j2_3_65_all.ToString();
 
      return tmp;
    }
  }
}
