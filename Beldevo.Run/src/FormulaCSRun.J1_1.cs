/*
 * Evaluates numeric consistency rules over long and double inputs and returns each outcome as
 * text. The methods come in small groups: single-value methods echo one input through ToString,
 * helper methods compute the sum, product, quotient or relative spread that a rule inspects, and a
 * numbered FormulaN method applies the rule itself. A rule method returns "True" or "False" from
 * bool.ToString when its guard holds and string.Empty when it does not, so "not applicable" stays
 * distinct from "failed". None of these methods reads or writes fields; each result comes from its
 * arguments plus the compare, subs, max and min methods of the partial class, and the class
 * derives from MarshalByRefObject so instances can be called through a remoting proxy.
 */
using System;
using System.Runtime.Remoting;

namespace Beldevo.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
        /// <summary>
        /// Returns the input's decimal text, for example 42 gives "42"; no check is applied, so
        /// zero and negative values pass through unchanged.
        /// </summary>
        public string Formula2d9d77c6816384dc9a96f0c5c47bbe561(long j1_1_34_01)
        {
            // The empty start value is always overwritten on the next line, so echo and helper
            // methods like this one never return string.Empty.
            string result = string.Empty;
                result = j1_1_34_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Compares two totals and returns the verdict as text, with no guard, so it always yields
        /// "True" or "False".
        /// </summary>
        public string Formula22(long j1_1_35_01,long j1_1_34_01)
        {
            string result = string.Empty;
                // Inclusive comparison: 12 against 12 gives "True", 13 against 12 gives "False".
                result = (j1_1_35_01 <= j1_1_34_01).ToString();
            return result;
        }
        
        public string Formula120e4055fb5e640cc949eada4db2f1952(long j1_1_35_01)
        {
            string result = string.Empty;
                result = j1_1_35_01.ToString();
            return result;
        }
        
        public string Formula21503a14e926c4d788d3f78fa9ef67307(long j1_1_35_01)
        {
            string result = string.Empty;
                result = j1_1_35_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Rule method with a guard: non-positive input is reported as not applicable rather than
        /// as a failure.
        /// </summary>
        public string Formula23(long j1_1_35_01)
        {
            string result = string.Empty;
                // Zero and negative values skip the rule and return string.Empty instead of
                // "False".
                if(j1_1_35_01>0)
                {
                // Strictly greater than 20, so 20 gives "False" and 21 gives "True".
                result = (j1_1_35_01 > 20).ToString();
                }
            return result;
        }
        
        public string Formula18d1c27bdca69478dac05bdf1415861d4(long j1_1_36_01)
        {
            string result = string.Empty;
                result = j1_1_36_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Upper-limit rule that applies only to the lsgxdm values selected by compare.
        /// </summary>
        public string Formula24(string lsgxdm,long j1_1_36_01)
        {
            string result = string.Empty;
                // The bound test runs only when compare returns something other than the string
                // "0" for lsgxdm and the four listed codes; otherwise the result stays empty.
                if(compare(lsgxdm,new[]{"11","12","21","22"})!="0")
                {
                // Strict limit: 9999999 gives "True", 10000000 gives "False"; negative values also
                // pass because there is no lower bound.
                result = (j1_1_36_01 < 10000000).ToString();
                }
            return result;
        }
        
        public string Formula1d91f9fbbbfe44684b79084071c287c44(long j1_1_01_01)
        {
            string result = string.Empty;
                result = j1_1_01_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Computes the same sum that Formula2 tests against zero.
        /// </summary>
        public string Formula26f31e00904a4440d8a1f82a359ee80bd(long j1_1_14_01,long j1_1_22_01)
        {
            string result = string.Empty;
                result = (j1_1_14_01+j1_1_22_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Rule gated on an exact flag value in j1_1_01_01.
        /// </summary>
        public string Formula2(long j1_1_01_01,long j1_1_14_01,long j1_1_22_01)
        {
            string result = string.Empty;
                // Only an exact value of 1 activates the rule; 0, 2 or any other value returns
                // string.Empty.
                if(j1_1_01_01==1)
                {
                // The sum must be strictly positive: 0 and 0 give "False", 0 and 3 give "True".
                result = (j1_1_14_01+j1_1_22_01 > 0).ToString();
                }
            return result;
        }
        
        public string Formula13227ef53d1f04f30bb2b5a6b6c0534e6(long j1_1_22_01)
        {
            string result = string.Empty;
                result = j1_1_22_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Computes the sum that Formula9 tests once its two guards pass.
        /// </summary>
        public string Formula21749357da43940e1b38d6ffd6c18650b(long j1_1_07_01,long j1_1_12_01)
        {
            string result = string.Empty;
                result = (j1_1_07_01+j1_1_12_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Both guards must pass before the sum is judged; failing either returns string.Empty.
        /// </summary>
        public string Formula9(long j1_1_22_01,string lsgxdm,long j1_1_07_01,long j1_1_12_01)
        {
            string result = string.Empty;
                // First guard: j1_1_22_01 must be strictly positive, so zero and negative values
                // skip the rule.
                if(j1_1_22_01>0)
                {
                // Second guard: compare on lsgxdm against "14", "24" and "25" must return
                // something other than "0".
                if(compare(lsgxdm,new[]{"14","24","25"})!="0")
                {
                // Strictly positive sum required, so two zeros give "False".
                result = (j1_1_07_01+j1_1_12_01 > 0).ToString();
                }
                }
            return result;
        }
        
        /// <summary>
        /// Computes the four-part sum that Formula17 requires to be zero.
        /// </summary>
        public string Formula1940e00344b5a4453bba301fe0e5bb483(long j1_1_15_01,long j1_1_16_01,long j1_1_23_01,long j1_1_24_01)
        {
            string result = string.Empty;
                result = (j1_1_15_01+j1_1_16_01+j1_1_23_01+j1_1_24_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Rule that applies to three xxlbdm codes only.
        /// </summary>
        public string Formula17(string xxlbdm,long j1_1_15_01,long j1_1_16_01,long j1_1_23_01,long j1_1_24_01)
        {
            string result = string.Empty;
                // Plain string equality, so a null xxlbdm or a padded value such as "112 " does
                // not match and the result stays empty.
                if(xxlbdm== "112"|| xxlbdm== "113"|| xxlbdm== "12")
                {
                // Passes only when the four parts add up to exactly zero; note that 5, -5, 0 and 0
                // also sum to zero and pass.
                result = (j1_1_15_01+j1_1_16_01+j1_1_23_01+j1_1_24_01 == 0).ToString();
                }
            return result;
        }
        
        public string Formula17bc1bc246b3449b48c4d644529e8cde1(long j1_1_30_01)
        {
            string result = string.Empty;
                result = j1_1_30_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Computes the three-part sum that Formula19 compares with j1_1_30_01.
        /// </summary>
        public string Formula282c956a2fa4542c4925be2e67f4214c2(long j1_1_31_01,long j1_1_32_01,long j1_1_33_01)
        {
            string result = string.Empty;
                result = (j1_1_31_01+j1_1_32_01+j1_1_33_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ungated rule: always returns "True" or "False".
        /// </summary>
        public string Formula19(long j1_1_30_01,long j1_1_31_01,long j1_1_32_01,long j1_1_33_01)
        {
            string result = string.Empty;
                // The total must cover the three parts: 100 against 40 + 30 + 20 = 90 gives
                // "True", 80 against 90 gives "False".
                result = (j1_1_30_01 >= j1_1_31_01+j1_1_32_01+j1_1_33_01).ToString();
            return result;
        }
        
        public string Formula164ac99feb39446389e957820b8f3e40b(long j1_1_52_01)
        {
            string result = string.Empty;
                result = j1_1_52_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_36_01 over j1_1_52_01, the same ratio Formula25 checks.
        /// </summary>
        public string Formula260d731e6206845669d22fc8e3b44bfce(double j1_1_36_01,double j1_1_52_01)
        {
            string result = string.Empty;
                // Double division, so a zero divisor yields Infinity (or NaN for 0 / 0) rather
                // than an exception, and the text follows the current culture's number format.
                result = (j1_1_36_01 / j1_1_52_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Same expression and argument order as the method above, so both return identical text
        /// for the same inputs.
        /// </summary>
        public string Formula438121b41d7ac4ac2956050359dd70f52(double j1_1_36_01,double j1_1_52_01)
        {
            string result = string.Empty;
                result = (j1_1_36_01 / j1_1_52_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ratio rule that applies when the divisor is non-zero and the school-type code is not
        /// "12".
        /// </summary>
        public string Formula25(double j1_1_52_01,string xxlbdm,double j1_1_36_01)
        {
            string result = string.Empty;
                // The zero check keeps the ratio finite, and the code "12" is excluded outright;
                // either failure returns string.Empty.
                if(j1_1_52_01!=0 && xxlbdm!="12")
                {
                // Inclusive range 10 to 200: 3000 over 50 is 60 and gives "True", 1000 over 200 is
                // 5 and gives "False".
                result = (j1_1_36_01 / j1_1_52_01 >= 10 && j1_1_36_01 / j1_1_52_01 <= 200).ToString();
                }
            return result;
        }
        
        public string Formula1112bad359fef4b3f988942eb4e0599f9(long j1_1_01_01)
        {
            string result = string.Empty;
                result = j1_1_01_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Computes the difference that Formula27 requires to be positive.
        /// </summary>
        public string Formula2c27d0f89299244e39b94a5a5fff9293c(long j1_1_37_01,long j1_1_44_01)
        {
            string result = string.Empty;
                result = (j1_1_37_01-j1_1_44_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Rule gated on the j1_1_01_01 flag and on the lsgxdm codes, in that order.
        /// </summary>
        public string Formula27(long j1_1_01_01,string lsgxdm,long j1_1_37_01,long j1_1_44_01)
        {
            string result = string.Empty;
                // Any value other than exactly 1 returns string.Empty without consulting compare.
                if(j1_1_01_01==1)
                {
                // compare on lsgxdm against "14", "24" and "25" must return something other than
                // "0" for the rule to run.
                if(compare(lsgxdm,new[]{"14","24","25"})!="0")
                {
                // Strictly positive difference required: equal values give "False", 10 minus 7
                // gives "True".
                result = (j1_1_37_01-j1_1_44_01 > 0).ToString();
                }
                }
            return result;
        }
        
        /// <summary>
        /// Sum used as the guard of Formula36.
        /// </summary>
        public string Formula154887b5a18b44091b2a2c1ba12c2c324(long j1_1_36_01,long j1_1_42_01)
        {
            string result = string.Empty;
                result = (j1_1_36_01+j1_1_42_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Product used as the test of Formula36.
        /// </summary>
        public string Formula2ec665b5f7d784664b3a57b60f0da82f0(long j1_1_36_01,long j1_1_42_01)
        {
            string result = string.Empty;
                result = (j1_1_36_01*j1_1_42_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Rule requiring that both values be non-zero whenever their sum is non-zero.
        /// </summary>
        public string Formula36(long j1_1_36_01,long j1_1_42_01)
        {
            string result = string.Empty;
                // A zero sum skips the rule, which also happens for offsetting values such as 3
                // and -3, not only when both are zero.
                if(j1_1_36_01+j1_1_42_01 != 0)
                {
                // True only when both are non-zero: 5 and 0 sum to 5, so the rule runs, and their
                // product 0 yields "False"; 5 and 2 give "True".
                result = (!(j1_1_36_01*j1_1_42_01 == 0)).ToString();
                }
            return result;
        }
        
        public string Formula1e6d3eb1a2f7a4d928064b4415a1ad55f(long j1_1_30_01)
        {
            string result = string.Empty;
                result = j1_1_30_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_38_01 over j1_1_30_01, the ratio Formula37 checks; a zero divisor gives
        /// Infinity or NaN text.
        /// </summary>
        public string Formula2d6f9511e64eb4fa7aff289b6e2746325(double j1_1_38_01,double j1_1_30_01)
        {
            string result = string.Empty;
                result = (j1_1_38_01 / j1_1_30_01).ToString();
            return result;
        }
        
        public string Formula355d4efd9d51643a4a7ca510c96d93326(double j1_1_38_01,double j1_1_30_01)
        {
            string result = string.Empty;
                result = (j1_1_38_01 / j1_1_30_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ratio rule with a wide inclusive band.
        /// </summary>
        public string Formula37(double j1_1_30_01,double j1_1_38_01)
        {
            string result = string.Empty;
                // Zero divisor skips the rule and returns string.Empty rather than judging an
                // infinite ratio.
                if(j1_1_30_01!=0)
                {
                // Inclusive band 400 to 5000: 120000 over 100 is 1200 and gives "True"; 30000 over
                // 100 is 300 and gives "False".
                result = (j1_1_38_01 / j1_1_30_01 >= 400 && j1_1_38_01 / j1_1_30_01 <= 5000).ToString();
                }
            return result;
        }
        
        public string Formula134e013c0f99a4873b1d043abd23648f6(long j1_1_36_01)
        {
            string result = string.Empty;
                result = j1_1_36_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_42_01 over j1_1_36_01, the ratio Formula38 checks.
        /// </summary>
        public string Formula2ff0036e7391a4f63bc01c73539f04df4(double j1_1_42_01,double j1_1_36_01)
        {
            string result = string.Empty;
                result = (j1_1_42_01 / j1_1_36_01).ToString();
            return result;
        }
        
        public string Formula37c141afe5e234bd6acf3c43bd3c0d5e0(double j1_1_42_01,double j1_1_36_01)
        {
            string result = string.Empty;
                result = (j1_1_42_01 / j1_1_36_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ratio rule guarded only by a non-zero divisor.
        /// </summary>
        public string Formula38(double j1_1_36_01,double j1_1_42_01)
        {
            string result = string.Empty;
                if(j1_1_36_01!=0)
                {
                // Inclusive band 5 to 150: 300 over 20 is 15 and gives "True"; 40 over 20 is 2 and
                // gives "False".
                result = (j1_1_42_01 / j1_1_36_01 >= 5 && j1_1_42_01 / j1_1_36_01 <= 150).ToString();
                }
            return result;
        }
        
        public string Formula146f4174401954124ad58906e96bfb261(long j1_1_02_01)
        {
            string result = string.Empty;
                result = j1_1_02_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_03_01 over j1_1_02_01, the share Formula39 checks.
        /// </summary>
        public string Formula267afcc96195443c9a62047953bab3723(double j1_1_03_01,double j1_1_02_01)
        {
            string result = string.Empty;
                result = (j1_1_03_01 / j1_1_02_01).ToString();
            return result;
        }
        
        public string Formula3cafecd70e34146a1b74821a938c045f9(double j1_1_03_01,double j1_1_02_01)
        {
            string result = string.Empty;
                result = (j1_1_03_01 / j1_1_02_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Share rule skipped for a zero divisor or the code "12".
        /// </summary>
        public string Formula39(double j1_1_02_01,string xxlbdm,double j1_1_03_01)
        {
            string result = string.Empty;
                if(j1_1_02_01!=0 && xxlbdm!="12")
                {
                // Inclusive band 0.3 to 0.7: 45 over 100 is 0.45 and gives "True"; 80 over 100 is
                // 0.8 and gives "False".
                result = (j1_1_03_01 / j1_1_02_01 >= 0.3 && j1_1_03_01 / j1_1_02_01 <= 0.7).ToString();
                }
            return result;
        }
        
        public string Formula19cd25439020a443190cde9d4f14810ac(long j1_1_07_01)
        {
            string result = string.Empty;
                result = j1_1_07_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_08_01 over j1_1_07_01, the share Formula40 checks.
        /// </summary>
        public string Formula277a9573066ad4d6394a722fb3818daa1(double j1_1_08_01,double j1_1_07_01)
        {
            string result = string.Empty;
                result = (j1_1_08_01 / j1_1_07_01).ToString();
            return result;
        }
        
        public string Formula34f62e2df227e4c3ab8b7d11bce912943(double j1_1_08_01,double j1_1_07_01)
        {
            string result = string.Empty;
                result = (j1_1_08_01 / j1_1_07_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Same share rule and guard as Formula39, applied to j1_1_08_01 over j1_1_07_01.
        /// </summary>
        public string Formula40(double j1_1_07_01,string xxlbdm,double j1_1_08_01)
        {
            string result = string.Empty;
                if(j1_1_07_01!=0 && xxlbdm!="12")
                {
                // Inclusive band 0.3 to 0.7, so exactly 0.3 or 0.7 still gives "True".
                result = (j1_1_08_01 / j1_1_07_01 >= 0.3 && j1_1_08_01 / j1_1_07_01 <= 0.7).ToString();
                }
            return result;
        }
        
        public string Formula10ba96de3b2864c8a8604604368245947(long j1_1_02_01)
        {
            string result = string.Empty;
                result = j1_1_02_01.ToString();
            return result;
        }
        
        public string Formula220a6b80cf92a464ea2ab33762937888e(long j1_1_07_01)
        {
            string result = string.Empty;
                result = j1_1_07_01.ToString();
            return result;
        }
        
        public string Formula3e741f908c442403ea6ed528f30899114(long j1_1_13_01)
        {
            string result = string.Empty;
                result = j1_1_13_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Rule for the case where one count is zero and the other is not.
        /// </summary>
        public string Formula48(long j1_1_02_01,long j1_1_07_01,long j1_1_13_01)
        {
            string result = string.Empty;
                // Runs only when j1_1_02_01 is zero and j1_1_07_01 is not; any other combination
                // returns string.Empty.
                if(j1_1_02_01==0 && j1_1_07_01!=0)
                {
                // Under that condition j1_1_13_01 must be exactly zero for "True".
                result = (j1_1_13_01 == 0).ToString();
                }
            return result;
        }
        
        public string Formula1f517a2364ef345eaa1e3e445b8a6a0f3(long j1_1_30_01)
        {
            string result = string.Empty;
                result = j1_1_30_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_35_01 over j1_1_30_01, the ratio Formula49 bounds.
        /// </summary>
        public string Formula2a0b9e5b1ca8b4f9bb82c8b01363e3cf6(double j1_1_35_01,double j1_1_30_01)
        {
            string result = string.Empty;
                result = (j1_1_35_01 / j1_1_30_01).ToString();
            return result;
        }
        
        /// <summary>
        /// One-sided ratio rule.
        /// </summary>
        public string Formula49(double j1_1_30_01,double j1_1_35_01)
        {
            string result = string.Empty;
                // The guard is strictly positive, so a negative j1_1_30_01 also skips the rule,
                // unlike the != 0 guards elsewhere.
                if(j1_1_30_01 > 0)
                {
                // Upper bound only: 5 over 100 is 0.05 and gives "True"; 20 over 100 is 0.2 and
                // gives "False"; negative ratios also pass.
                result = (j1_1_35_01 / j1_1_30_01 <= 0.1).ToString();
                }
            return result;
        }
        
        public string Formula18269a5d8f2f0470098290b79ff207ab2(long j1_1_03_01)
        {
            string result = string.Empty;
                result = j1_1_03_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_51_01 over j1_1_03_01, the ratio Formula50 checks.
        /// </summary>
        public string Formula2fb159bd794d14b83baddc7d3ce24a7d5(double j1_1_51_01,double j1_1_03_01)
        {
            string result = string.Empty;
                result = (j1_1_51_01 / j1_1_03_01).ToString();
            return result;
        }
        
        public string Formula35982ac6b273c427c9e1bf134bf72a2f5(double j1_1_51_01,double j1_1_03_01)
        {
            string result = string.Empty;
                result = (j1_1_51_01 / j1_1_03_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ratio rule limited to xxlbdm values whose subs result is "11".
        /// </summary>
        public string Formula50(double j1_1_03_01,string xxlbdm,double j1_1_51_01)
        {
            string result = string.Empty;
                // && short-circuits, so subs is reached only when the divisor is non-zero; the
                // rule then needs subs on xxlbdm with arguments 1 and 2 to return "11".
                if(j1_1_03_01!=0 && subs(xxlbdm,1,2)=="11")
                {
                // Exclusive bounds: a ratio of exactly 5 or 35 gives "False"; 600 over 30 is 20
                // and gives "True".
                result = (j1_1_51_01 / j1_1_03_01 > 5 && j1_1_51_01 / j1_1_03_01 < 35).ToString();
                }
            return result;
        }
        
        public string Formula1df77c65a0a6343dcbd96eaf07e43e10d(long j1_1_08_01)
        {
            string result = string.Empty;
                result = j1_1_08_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_52_01 over j1_1_08_01, the ratio Formula51 checks.
        /// </summary>
        public string Formula2ad9d35cc46604654b550c5676b5a1957(double j1_1_52_01,double j1_1_08_01)
        {
            string result = string.Empty;
                result = (j1_1_52_01 / j1_1_08_01).ToString();
            return result;
        }
        
        public string Formula352f2b5988eb94eb7862ed42a4ced2f6c(double j1_1_52_01,double j1_1_08_01)
        {
            string result = string.Empty;
                result = (j1_1_52_01 / j1_1_08_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Same guard and exclusive 5 to 35 band as Formula50, applied to j1_1_52_01 over
        /// j1_1_08_01.
        /// </summary>
        public string Formula51(double j1_1_08_01,string xxlbdm,double j1_1_52_01)
        {
            string result = string.Empty;
                if(j1_1_08_01!=0 && subs(xxlbdm,1,2)=="11")
                {
                result = (j1_1_52_01 / j1_1_08_01 > 5 && j1_1_52_01 / j1_1_08_01 < 35).ToString();
                }
            return result;
        }
        
        /// <summary>
        /// Checks that two paired values differ by at most 30 percent of the smaller one.
        /// </summary>
        public string Formula41(double j1_1_15_01,double j1_1_23_01)
        {
            string result = string.Empty;
                // A zero in either value makes the product zero and skips the rule, which keeps
                // the divisor taken from min non-zero.
                if(j1_1_15_01*j1_1_23_01!=0)
                {
                // Relative spread against the smaller value: 100 and 120 give (120 - 100) / 100 =
                // 0.2, within 0.3, so "True"; 100 and 140 give 0.4 and "False". Argument order
                // does not affect the result.
                result = ((max(new[]{j1_1_15_01,j1_1_23_01})-min(new[]{j1_1_15_01,j1_1_23_01}))/min(new[]{j1_1_15_01,j1_1_23_01}) <= 0.3).ToString();
                }
            return result;
        }
        
        /// <summary>
        /// Long product that the guard of Formula42 tests against zero.
        /// </summary>
        public string Formula11089270bab15475b8de127f7511ca9fd(long j1_1_16_01,long j1_1_24_01)
        {
            string result = string.Empty;
                result = (j1_1_16_01*j1_1_24_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Unguarded form of the spread in Formula42; if min yields 0 the double division produces
        /// Infinity or NaN text rather than an exception.
        /// </summary>
        public string Formula268ec1288e2cb48689dd2f8dc47ca88f5(double j1_1_16_01,double j1_1_24_01)
        {
            string result = string.Empty;
                result = ((max(new[]{j1_1_16_01,j1_1_24_01})-min(new[]{j1_1_16_01,j1_1_24_01}))/min(new[]{j1_1_16_01,j1_1_24_01})).ToString();
            return result;
        }
        
        /// <summary>
        /// Same 30 percent spread rule as Formula41, for j1_1_16_01 and j1_1_24_01.
        /// </summary>
        public string Formula42(double j1_1_16_01,double j1_1_24_01)
        {
            string result = string.Empty;
                if(j1_1_16_01*j1_1_24_01!=0)
                {
                // Example: 50 and 60 give (60 - 50) / 50 = 0.2, so "True".
                result = ((max(new[]{j1_1_16_01,j1_1_24_01})-min(new[]{j1_1_16_01,j1_1_24_01}))/min(new[]{j1_1_16_01,j1_1_24_01}) <= 0.3).ToString();
                }
            return result;
        }
        
        /// <summary>
        /// Long product that the guard of Formula43 tests against zero.
        /// </summary>
        public string Formula1c990b0b047db4a5dac3414ff0e214f07(long j1_1_17_01,long j1_1_25_01)
        {
            string result = string.Empty;
                result = (j1_1_17_01*j1_1_25_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Unguarded spread for j1_1_17_01 and j1_1_25_01, the value Formula43 bounds by 0.3.
        /// </summary>
        public string Formula27c9a7029d1e049158ace24caaf3f10bf(double j1_1_17_01,double j1_1_25_01)
        {
            string result = string.Empty;
                result = ((max(new[]{j1_1_17_01,j1_1_25_01})-min(new[]{j1_1_17_01,j1_1_25_01}))/min(new[]{j1_1_17_01,j1_1_25_01})).ToString();
            return result;
        }
        
        /// <summary>
        /// Same 30 percent spread rule, for j1_1_17_01 and j1_1_25_01; a zero in either returns
        /// string.Empty.
        /// </summary>
        public string Formula43(double j1_1_17_01,double j1_1_25_01)
        {
            string result = string.Empty;
                if(j1_1_17_01*j1_1_25_01!=0)
                {
                result = ((max(new[]{j1_1_17_01,j1_1_25_01})-min(new[]{j1_1_17_01,j1_1_25_01}))/min(new[]{j1_1_17_01,j1_1_25_01}) <= 0.3).ToString();
                }
            return result;
        }
        
        /// <summary>
        /// Long product that the guard of Formula44 tests against zero.
        /// </summary>
        public string Formula1104ca8e790f0439494561770d22c3fb0(long j1_1_18_01,long j1_1_26_01)
        {
            string result = string.Empty;
                result = (j1_1_18_01*j1_1_26_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Unguarded spread for j1_1_18_01 and j1_1_26_01, the value Formula44 bounds by 0.3.
        /// </summary>
        public string Formula2da05e97261c74c82a760805b83614faa(double j1_1_18_01,double j1_1_26_01)
        {
            string result = string.Empty;
                result = ((max(new[]{j1_1_18_01,j1_1_26_01})-min(new[]{j1_1_18_01,j1_1_26_01}))/min(new[]{j1_1_18_01,j1_1_26_01})).ToString();
            return result;
        }
        
        /// <summary>
        /// Same 30 percent spread rule, for j1_1_18_01 and j1_1_26_01; 10 and 14 give 0.4 and
        /// "False".
        /// </summary>
        public string Formula44(double j1_1_18_01,double j1_1_26_01)
        {
            string result = string.Empty;
                if(j1_1_18_01*j1_1_26_01!=0)
                {
                result = ((max(new[]{j1_1_18_01,j1_1_26_01})-min(new[]{j1_1_18_01,j1_1_26_01}))/min(new[]{j1_1_18_01,j1_1_26_01}) <= 0.3).ToString();
                }
            return result;
        }
        
        public string Formula10c01f608691b4a54aa9345d0799950f6(long j1_1_22_01)
        {
            string result = string.Empty;
                result = j1_1_22_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_25_01 over j1_1_22_01, the share Formula11 bounds.
        /// </summary>
        public string Formula2a753a00b6dbf4e49a1dfe706686812b8(double j1_1_25_01,double j1_1_22_01)
        {
            string result = string.Empty;
                result = (j1_1_25_01 / j1_1_22_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Share rule applied only for positive j1_1_22_01 and two xxlbdm codes.
        /// </summary>
        public string Formula11(double j1_1_22_01,string xxlbdm,double j1_1_25_01)
        {
            string result = string.Empty;
                if(j1_1_22_01 > 0)
                {
                // Only "112" and "113" apply here; "12" does not, unlike Formula17.
                if(xxlbdm== "112"|| xxlbdm== "113")
                {
                // At most 0.2: 10 over 50 is exactly 0.2 and passes, 11 over 50 fails.
                result = (j1_1_25_01 / j1_1_22_01 <= 0.2).ToString();
                }
                }
            return result;
        }
        
        public string Formula1403a1dbb70bf49a79d4baf850da48402(long j1_1_14_01)
        {
            string result = string.Empty;
                result = j1_1_14_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_17_01 over j1_1_14_01, the share Formula10 bounds.
        /// </summary>
        public string Formula2ca1b95b23ec243469ec14f931efba127(double j1_1_17_01,double j1_1_14_01)
        {
            string result = string.Empty;
                result = (j1_1_17_01 / j1_1_14_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Same positive guard, code filter and 0.2 ceiling as Formula11, applied to j1_1_17_01
        /// over j1_1_14_01.
        /// </summary>
        public string Formula10(double j1_1_14_01,string xxlbdm,double j1_1_17_01)
        {
            string result = string.Empty;
                if(j1_1_14_01 > 0)
                {
                if(xxlbdm== "112"|| xxlbdm== "113")
                {
                result = (j1_1_17_01 / j1_1_14_01 <= 0.2).ToString();
                }
                }
            return result;
        }
        
        public string Formula18f1b793099474fcdb5e4fac74abe4937(long j1_1_14_01)
        {
            string result = string.Empty;
                result = j1_1_14_01.ToString();
            return result;
        }
        
        public string Formula2372f73582f704b80b0717158b333ebd5(long j1_1_18_01)
        {
            string result = string.Empty;
                result = j1_1_18_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Rule requiring j1_1_18_01 to be filled whenever j1_1_14_01 is non-zero for codes "112"
        /// and "113".
        /// </summary>
        public string Formula14(long j1_1_14_01,string xxlbdm,long j1_1_18_01)
        {
            string result = string.Empty;
                // Any non-zero j1_1_14_01, negative included, activates the rule, unlike the > 0
                // guard in Formula10.
                if(j1_1_14_01!=0)
                {
                if(xxlbdm== "112"|| xxlbdm== "113")
                {
                // True for any non-zero j1_1_18_01, negative values included; exactly 0 gives
                // "False".
                result = (!(j1_1_18_01 == 0)).ToString();
                }
                }
            return result;
        }
        
        public string Formula1a3557ffe510b43ed83ba391a60045622(long j1_1_22_01)
        {
            string result = string.Empty;
                result = j1_1_22_01.ToString();
            return result;
        }
        
        public string Formula2bb014ed0a87c4de19d583459921f1a1a(long j1_1_26_01)
        {
            string result = string.Empty;
                result = j1_1_26_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Same pattern as Formula14, requiring j1_1_26_01 to be non-zero when j1_1_22_01 is
        /// non-zero for codes "112" and "113".
        /// </summary>
        public string Formula15(long j1_1_22_01,string xxlbdm,long j1_1_26_01)
        {
            string result = string.Empty;
                if(j1_1_22_01!=0)
                {
                if(xxlbdm== "112"|| xxlbdm== "113")
                {
                result = (!(j1_1_26_01 == 0)).ToString();
                }
                }
            return result;
        }
        
        public string Formula19a36968e49524f6ea0d5cc106be8016f(long j1_1_01_01)
        {
            string result = string.Empty;
                result = j1_1_01_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Rule keyed on one character position of dwdm.
        /// </summary>
        public string Formula1(string dwdm,long j1_1_01_01)
        {
            string result = string.Empty;
                // Applies only when subs on dwdm with arguments 11 and 1 returns "X"; any other
                // result leaves the output empty.
                if(subs(dwdm,11,1)=="X")
                {
                // Under that condition j1_1_01_01 must be exactly zero.
                result = (j1_1_01_01 == 0).ToString();
                }
            return result;
        }
        
        /// <summary>
        /// Long product that the guard of Formula46 tests against zero.
        /// </summary>
        public string Formula1511b0da76aaa475ab25a49b669509205(long j1_1_02_01,long j1_1_07_01)
        {
            string result = string.Empty;
                result = (j1_1_02_01*j1_1_07_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Unguarded spread for j1_1_02_01 and j1_1_07_01, the value Formula46 bounds by 0.3.
        /// </summary>
        public string Formula2e1a1073f0072431cba8f855e50420319(double j1_1_02_01,double j1_1_07_01)
        {
            string result = string.Empty;
                result = ((max(new[]{j1_1_02_01,j1_1_07_01})-min(new[]{j1_1_02_01,j1_1_07_01}))/min(new[]{j1_1_02_01,j1_1_07_01})).ToString();
            return result;
        }
        
        /// <summary>
        /// Same 30 percent spread rule, for j1_1_02_01 and j1_1_07_01.
        /// </summary>
        public string Formula46(double j1_1_02_01,double j1_1_07_01)
        {
            string result = string.Empty;
                if(j1_1_02_01*j1_1_07_01!=0)
                {
                // Example: 80 and 100 give (100 - 80) / 80 = 0.25, so "True".
                result = ((max(new[]{j1_1_02_01,j1_1_07_01})-min(new[]{j1_1_02_01,j1_1_07_01}))/min(new[]{j1_1_02_01,j1_1_07_01}) <= 0.3).ToString();
                }
            return result;
        }
        
        /// <summary>
        /// Long product that the guard of Formula47 tests against zero.
        /// </summary>
        public string Formula167b4b6e63e804999a146ccba68b79ccb(long j1_1_03_01,long j1_1_08_01)
        {
            string result = string.Empty;
                result = (j1_1_03_01*j1_1_08_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Unguarded spread for j1_1_03_01 and j1_1_08_01, the value Formula47 bounds by 0.3.
        /// </summary>
        public string Formula22ff98848e9c24b6197ab7a9f01ae3ed3(double j1_1_03_01,double j1_1_08_01)
        {
            string result = string.Empty;
                result = ((max(new[]{j1_1_03_01,j1_1_08_01})-min(new[]{j1_1_03_01,j1_1_08_01}))/min(new[]{j1_1_03_01,j1_1_08_01})).ToString();
            return result;
        }
        
        /// <summary>
        /// Same 30 percent spread rule, for j1_1_03_01 and j1_1_08_01; a zero in either returns
        /// string.Empty.
        /// </summary>
        public string Formula47(double j1_1_03_01,double j1_1_08_01)
        {
            string result = string.Empty;
                if(j1_1_03_01*j1_1_08_01!=0)
                {
                result = ((max(new[]{j1_1_03_01,j1_1_08_01})-min(new[]{j1_1_03_01,j1_1_08_01}))/min(new[]{j1_1_03_01,j1_1_08_01}) <= 0.3).ToString();
                }
            return result;
        }
        
        public string Formula147640984c6ad4602b936d700fcec28a5(long j1_1_22_01)
        {
            string result = string.Empty;
                result = j1_1_22_01.ToString();
            return result;
        }
        
        public string Formula2cffad45d6e5747cb98a910aa7a0e3110(long j1_1_07_01)
        {
            string result = string.Empty;
                result = j1_1_07_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Rule gated on a positive j1_1_22_01 and on the lsgxdm codes checked by compare.
        /// </summary>
        public string Formula6(long j1_1_22_01,string lsgxdm,long j1_1_07_01)
        {
            string result = string.Empty;
                if(j1_1_22_01>0)
                {
                // Same code list as Formula24; compare must return something other than "0".
                if(compare(lsgxdm,new[]{"11","12","21","22"})!="0")
                {
                // Strictly positive j1_1_07_01 required, so 0 gives "False".
                result = (j1_1_07_01 > 0).ToString();
                }
                }
            return result;
        }
        
        public string Formula1002f68779f634b4ab701b20fa91994aa(long j1_1_52_01)
        {
            string result = string.Empty;
                result = j1_1_52_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Quotient of j1_1_30_01 over j1_1_52_01, the ratio Formula53 checks.
        /// </summary>
        public string Formula28064985493774dfb8f11f6643cfd13e4(double j1_1_30_01,double j1_1_52_01)
        {
            string result = string.Empty;
                result = (j1_1_30_01 / j1_1_52_01).ToString();
            return result;
        }
        
        public string Formula3b25034c9389a45f182d070f01d806ffb(double j1_1_30_01,double j1_1_52_01)
        {
            string result = string.Empty;
                result = (j1_1_30_01 / j1_1_52_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ratio rule with a non-zero guard, a compare filter on lsgxdm and an exclusion of xxlbdm
        /// "12".
        /// </summary>
        public string Formula53(double j1_1_52_01,string lsgxdm,string xxlbdm,double j1_1_30_01)
        {
            string result = string.Empty;
                if(j1_1_52_01!=0)
                {
                // Both filters must hold: compare returning other than "0" for the four codes, and
                // xxlbdm not equal to "12".
                if(compare(lsgxdm,new[]{"11","12","21","22"})!="0" &&  xxlbdm!="12")
                {
                // Inclusive band 5 to 100: 2000 over 40 is 50 and gives "True"; 160 over 40 is 4
                // and gives "False".
                result = (j1_1_30_01 / j1_1_52_01 >= 5 && j1_1_30_01 / j1_1_52_01 <= 100).ToString();
                }
                }
            return result;
        }
        
        public string Formula142b7a55b7f3c4f12835736d65155bdb0(long j1_1_36_01)
        {
            string result = string.Empty;
                result = j1_1_36_01.ToString();
            return result;
        }
        
        public string Formula2852c52350bec4a1a979f9ac4b37bd951(long j1_1_36_01)
        {
            string result = string.Empty;
                result = j1_1_36_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Upper-limit rule for positive j1_1_36_01 under the "14", "24", "25" code filter.
        /// </summary>
        public string Formula56(long j1_1_36_01,string lsgxdm)
        {
            string result = string.Empty;
                if(j1_1_36_01>0)
                {
                if(compare(lsgxdm,new[]{"14","24","25"})!="0")
                {
                // Inclusive limit: 4000000 passes, 4000001 fails.
                result = (j1_1_36_01 <= 4000000).ToString();
                }
                }
            return result;
        }
        
        /// <summary>
        /// Long product that the guard of Formula57 tests against zero.
        /// </summary>
        public string Formula12b98a540bfea4a82a738976263bd315e(long j1_1_52_01,long j1_1_30_01)
        {
            string result = string.Empty;
                result = (j1_1_52_01*j1_1_30_01).ToString();
            return result;
        }
        
        public string Formula2e50ae95bb5104eeb8ef90e638f6513a5(double j1_1_30_01,double j1_1_52_01)
        {
            string result = string.Empty;
                result = (j1_1_30_01 / j1_1_52_01).ToString();
            return result;
        }
        
        public string Formula3a8bb556093aa43ad9c4515c3af0851d6(double j1_1_30_01,double j1_1_52_01)
        {
            string result = string.Empty;
                result = (j1_1_30_01 / j1_1_52_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ratio rule like Formula53 but with the other code list and a lower floor.
        /// </summary>
        public string Formula57(double j1_1_52_01,double j1_1_30_01,string lsgxdm,string xxlbdm)
        {
            string result = string.Empty;
                // A zero in either value skips the rule, so j1_1_30_01 = 0 returns string.Empty
                // rather than a ratio of 0.
                if(j1_1_52_01*j1_1_30_01!=0)
                {
                if(compare(lsgxdm,new[]{"14","24","25"})!="0" &&  xxlbdm!="12")
                {
                // Inclusive band 2 to 100, lower than the floor of 5 in Formula53: 80 over 50 is
                // 1.6 and gives "False".
                result = (j1_1_30_01 / j1_1_52_01 >= 2 && j1_1_30_01 / j1_1_52_01 <= 100).ToString();
                }
                }
            return result;
        }
        
        public string Formula152777c07ff4243e98bc5e2da826bcc59(long j1_1_02_01)
        {
            string result = string.Empty;
                result = j1_1_02_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Sums the four parts that Formula59 compares with j1_1_02_01.
        /// </summary>
        public string Formula2e71b9b91e21546f2ac097088e87d0a34(long j1_1_03_01,long j1_1_04_01,long j1_1_05_01,long j1_1_06_01)
        {
            string result = string.Empty;
                result = (j1_1_03_01+j1_1_04_01+j1_1_05_01+j1_1_06_01).ToString();
            return result;
        }
        
        /// <summary>
        /// Ungated rule: always returns "True" or "False".
        /// </summary>
        public string Formula59(long j1_1_02_01,long j1_1_03_01,long j1_1_04_01,long j1_1_05_01,long j1_1_06_01)
        {
            string result = string.Empty;
                // Exact equality of total and parts: 100 against 40 + 30 + 20 + 10 gives "True";
                // any shortfall or excess gives "False".
                result = (j1_1_02_01 == j1_1_03_01+j1_1_04_01+j1_1_05_01+j1_1_06_01).ToString();
            return result;
        }
        
        public string Formula1ffa1cca4e57a4c6e92bb336b9ae36f7d(long j1_1_07_01)
        {
            string result = string.Empty;
                result = j1_1_07_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Sums the four parts that Formula60 compares with j1_1_07_01.
        /// </summary>
        public string Formula258820b431aab43bd8445a89e1f5373ab(long j1_1_08_01,long j1_1_09_01,long j1_1_10_01,long j1_1_11_01)
        {
            string result = string.Empty;
                result = (j1_1_08_01+j1_1_09_01+j1_1_10_01+j1_1_11_01).ToString();
            return result;
        }
        
        public string Formula60(long j1_1_07_01,long j1_1_08_01,long j1_1_09_01,long j1_1_10_01,long j1_1_11_01)
        {
            string result = string.Empty;
                // Exact equality, as in Formula59, for j1_1_07_01 and its parts j1_1_08_01 to
                // j1_1_11_01.
                result = (j1_1_07_01 == j1_1_08_01+j1_1_09_01+j1_1_10_01+j1_1_11_01).ToString();
            return result;
        }
        
        public string Formula16ca6cca6655e4497a12c672c321f307c(long j1_1_14_01)
        {
            string result = string.Empty;
                result = j1_1_14_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Sums the seven parts that Formula61 compares with j1_1_14_01.
        /// </summary>
        public string Formula2b87bbf69ec614222bba538b81303f05e(long j1_1_15_01,long j1_1_16_01,long j1_1_17_01,long j1_1_18_01,long j1_1_19_01,long j1_1_20_01,long j1_1_21_01)
        {
            string result = string.Empty;
                result = (j1_1_15_01+j1_1_16_01+j1_1_17_01+j1_1_18_01+j1_1_19_01+j1_1_20_01+j1_1_21_01).ToString();
            return result;
        }
        
        public string Formula61(long j1_1_14_01,long j1_1_15_01,long j1_1_16_01,long j1_1_17_01,long j1_1_18_01,long j1_1_19_01,long j1_1_20_01,long j1_1_21_01)
        {
            string result = string.Empty;
                // Exact equality of j1_1_14_01 with the sum of j1_1_15_01 through j1_1_21_01; any
                // difference gives "False".
                result = (j1_1_14_01 == j1_1_15_01+j1_1_16_01+j1_1_17_01+j1_1_18_01+j1_1_19_01+j1_1_20_01+j1_1_21_01).ToString();
            return result;
        }
        
        public string Formula17d67eee2723940eaa7f6f7083b275713(long j1_1_22_01)
        {
            string result = string.Empty;
                result = j1_1_22_01.ToString();
            return result;
        }
        
        /// <summary>
        /// Sums j1_1_23_01 through j1_1_29_01, the same seven-part shape as the sum for j1_1_14_01,
        /// next to the j1_1_22_01 echo above.
        /// </summary>
        public string Formula2da1eb95b89974951aefe0b29a6ae5543(long j1_1_23_01,long j1_1_24_01,long j1_1_25_01,long j1_1_26_01,long j1_1_27_01,long j1_1_28_01,long j1_1_29_01)
        {
            string result = string.Empty;
                result = (j1_1_23_01+j1_1_24_01+j1_1_25_01+j1_1_26_01+j1_1_27_01+j1_1_28_01+j1_1_29_01).ToString();
            return result;
        }
    }
}
