/*
 * Computes derived figures and pass/fail checks from numeric form fields passed in as doubles, and
 * returns every result as a string. Each numbered check, such as Formula68, is preceded by one to
 * four value methods that return, as text, the operands or intermediate figures that check tests.
 * These figures are sums, ratios, or a weighted average in which one pair of counts weighs 8 of 12
 * parts and another pair 4. Checks return "True" or "False" from bool.ToString, or string.Empty
 * when a guard does not apply; guards test operands for zero or test the code strings xxlbdm,
 * lsgxdm, dqdm or dwdm. Every comparison allows a tolerance of 0.00001 instead of testing doubles
 * exactly.
 */
namespace IxvoLia.Run
{
    using System;
    
    public partial class FormulaCSRun : MarshalByRefObject
    {
        /// <summary>
        /// Divides j1_2_29_01 by ((j1_1_17_01 + j1_1_18_01) * 8 + (j1_1_24_01 + j1_1_25_01) * 4) /
        /// 12. In that weighted average the first pair counts 8 of 12 parts and the second pair 4.
        /// Example: pairs summing to 10 and 4 give (80 + 16) / 12 = 8, so j1_2_29_01 = 48000 yields
        /// "6000". There is no zero guard, so a zero weighted sum gives Infinity or NaN text from
        /// double division rather than an exception.
        /// </summary>
        public System.String Formula3e0115c655e7645c0817a46a65e647634(System.Double j1_2_29_01, System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01)
        {
            string returnValue = string.Empty;
            // double.ToString uses the current culture, so the decimal separator in the returned
            // text follows the thread's culture settings.
            returnValue = (j1_2_29_01 / ((((j1_1_17_01 + j1_1_18_01) * 8) + ((j1_1_24_01 + j1_1_25_01) * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Returns "True" when the weighted average of j1_2_29_01 (computed as in
        /// Formula3e0115c655e7645c0817a46a65e647634) lies strictly between 3000 and 16000. It
        /// returns string.Empty when the guard or the code filter excludes the record.
        /// </summary>
        public System.String Formula68(System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01, System.String xxlbdm, System.String lsgxdm, System.Double j1_2_29_01)
        {
            // Starting from string.Empty means every path that skips the check returns an empty
            // string rather than null, which callers can tell apart from "False".
            string returnValue = string.Empty;
            // The guard tests the plain sum of the four counts against zero, not the weighted sum.
            // An xxlbdm of exactly "12" skips the check, while a null xxlbdm is not equal to "12"
            // and proceeds.
            if (Math.Abs((j1_1_17_01 + j1_1_18_01 + j1_1_24_01 + j1_1_25_01) - 0) > 0.00001 && xxlbdm != "12")
            {
                string[] codes = { "11", "12", "21", "22" };
                // The check runs only when compare, given lsgxdm and this four-code list, returns
                // anything other than "0"; any other result leaves the empty string.
                if (compare(lsgxdm, codes) != "0")
                {
                    // The weighted average is computed twice, once per bound, and && skips the
                    // second computation when the first bound fails. Both bounds are exclusive
                    // beyond the tolerance. Example: an average of 6000 passes both and gives
                    // "True", while exactly 3000 gives 0 > 0.00001, which is false, so the result
                    // is "False".
                    returnValue = ((j1_2_29_01 / ((((j1_1_17_01 + j1_1_18_01) * 8) + ((j1_1_24_01 + j1_1_25_01) * 4)) / 12) - 3000 > 0.00001)
     && (j1_2_29_01 / ((((j1_1_17_01 + j1_1_18_01) * 8) + ((j1_1_24_01 + j1_1_25_01) * 4)) / 12) - 16000 < -0.00001)).ToString();
                }
            }           
            return returnValue;
        }

        /// <summary>
        /// Plain sum of the four counts that Formula68 and Formula70 use in their zero guard.
        /// </summary>
        public System.String Formula129ea36e931384e5097416da997c24a89(System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_1_17_01 + j1_1_18_01 + j1_1_24_01 + j1_1_25_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same weighted-average ratio as Formula3e0115c655e7645c0817a46a65e647634, with the same
        /// unguarded division.
        /// </summary>
        public System.String Formula23387b413fa344057af853091ab8abc1c(System.Double j1_2_29_01, System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_29_01 / ((((j1_1_17_01 + j1_1_18_01) * 8) + ((j1_1_24_01 + j1_1_25_01) * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same weighted-average ratio again, with the same unguarded division.
        /// </summary>
        public System.String Formula3d5437ea4bce34b759099e5dca4badb76(System.Double j1_2_29_01, System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_29_01 / ((((j1_1_17_01 + j1_1_18_01) * 8) + ((j1_1_24_01 + j1_1_25_01) * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same shape as Formula68, but uses the code list "14", "24", "25" and an upper bound of
        /// 20000 instead of 16000. Example: an average of 19999.5 gives "True", and exactly 20000
        /// gives "False" because 0 &lt; -0.00001 fails.
        /// </summary>
        public System.String Formula70(System.Double j1_1_17_01, System.Double j1_1_18_01, System.Double j1_1_24_01, System.Double j1_1_25_01, System.String xxlbdm, System.String lsgxdm, System.Double j1_2_29_01)
        {
            string returnValue = string.Empty;
            if (Math.Abs((j1_1_17_01 + j1_1_18_01 + j1_1_24_01 + j1_1_25_01) - 0) > 0.00001 && xxlbdm != "12")
            {
                string[] codes = { "14", "24", "25" };
                if (compare(lsgxdm, codes) != "0")
                {
                    returnValue = ((j1_2_29_01 / ((((j1_1_17_01 + j1_1_18_01) * 8) + ((j1_1_24_01 + j1_1_25_01) * 4)) / 12) - 3000 > 0.00001)
     && (j1_2_29_01 / ((((j1_1_17_01 + j1_1_18_01) * 8) + ((j1_1_24_01 + j1_1_25_01) * 4)) / 12) - 20000 < -0.00001)).ToString();
                }
            }           
            return returnValue;
        }

        /// <summary>
        /// Sum of only the second member of each pair, which is the quantity Formula80 guards on.
        /// </summary>
        public System.String Formula1a24c54d966c7486495989d6db56824a9(System.Double j1_1_18_01, System.Double j1_1_25_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_1_18_01 + j1_1_25_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Weighted average over only j1_1_18_01 (weight 8) and j1_1_25_01 (weight 4). Example: 3
        /// and 6 give (24 + 24) / 12 = 4, so j1_2_03_01 = 10000 yields "2500". A zero weighted sum
        /// gives Infinity or NaN text.
        /// </summary>
        public System.String Formula2c55fa5531f62406e8b316d70aad3d8af(System.Double j1_2_03_01, System.Double j1_1_18_01, System.Double j1_1_25_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_03_01 / (((j1_1_18_01 * 8) + (j1_1_25_01 * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Three nested filters must all pass: the two counts sum to non-zero, xxlbdm is "112" or
        /// "113", and lsgxdm is "21" or "22". lsgxdm is tested by direct string equality here, not
        /// through compare. The result is "True" when the average exceeds 2000 by more than the
        /// tolerance; the 2500 example above gives "True", and exactly 2000 gives "False".
        /// </summary>
        public System.String Formula80(System.Double j1_1_18_01, System.Double j1_1_25_01, System.String xxlbdm, System.String lsgxdm, System.Double j1_2_03_01)
        {
            string returnValue = string.Empty;
            if (Math.Abs((j1_1_18_01 + j1_1_25_01) - 0) > 0.00001)
            {
                if (xxlbdm == "112" || xxlbdm == "113")
                {
                    if (lsgxdm == "21" || lsgxdm == "22")
                    { 
                        returnValue = (j1_2_03_01 / (((j1_1_18_01 * 8) + (j1_1_25_01 * 4)) / 12) - 2000 > 0.00001).ToString();
                    }
                }
            }           
            return returnValue;
        }

        /// <summary>
        /// Sum of j1_1_51_01 and j1_1_52_01, the pair whose weighted average Formula81, Formula82,
        /// Formula101 and Formula102 divide by.
        /// </summary>
        public System.String Formula16ef9bdaa68f846908e642c1ab34b504f(System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_1_51_01 + j1_1_52_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// j1_2_03_01 over ((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12. Example: 5 and 2 give (40 +
        /// 8) / 12 = 4, so 36000 yields "9000".
        /// </summary>
        public System.String Formula2261d4a3a00204528a5939008b5a9a8d5(System.Double j1_2_03_01, System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_03_01 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Tests only an upper bound: "True" when the weighted average of j1_2_03_01 is below 10000
        /// by more than the tolerance. It applies only when the pair is non-zero and compare, given
        /// lsgxdm and the single code "25", returns something other than "0". The 9000 example
        /// gives "True".
        /// </summary>
        public System.String Formula81(System.Double j1_1_51_01, System.Double j1_1_52_01, System.String lsgxdm, System.Double j1_2_03_01)
        {
            string returnValue = string.Empty;
            if (Math.Abs((j1_1_51_01 + j1_1_52_01) - 0) > 0.00001)
            {
                string[] codes = { "25" };
                if (compare(lsgxdm, codes) != "0")
                {
                    returnValue = (j1_2_03_01 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12) - 10000 < -0.00001).ToString();
                }
            }           
            return returnValue;
        }

        public System.String Formula14f25aadac9fa43b685120b392ce5fa43(System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_1_51_01 + j1_1_52_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same weighted divisor as Formula2261d4a3a00204528a5939008b5a9a8d5, applied to
        /// j1_2_01_01.
        /// </summary>
        public System.String Formula219d75ee12b0d4883aa22c9924d457ac6(System.Double j1_2_01_01, System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_01_01 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Identical computation to Formula219d75ee12b0d4883aa22c9924d457ac6.
        /// </summary>
        public System.String Formula35772aaf607e4432db9e4dcffee9d0dd7(System.Double j1_2_01_01, System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_01_01 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Has no code filter, only the non-zero guard on the pair. The lower bound is inclusive
        /// within tolerance (&gt;= -0.00001) and the upper bound exclusive (&lt; -0.00001).
        /// Example: an average of exactly 4000 gives "True", and exactly 300000 gives "False".
        /// </summary>
        public System.String Formula82(System.Double j1_1_51_01, System.Double j1_1_52_01, System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            if (Math.Abs((j1_1_51_01 + j1_1_52_01) - 0) > 0.00001)
            {
                returnValue = ((j1_2_01_01 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12) - 4000 >= -0.00001)
     && (j1_2_01_01 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12) - 300000 < -0.00001)).ToString();
            }           
            return returnValue;
        }

        /// <summary>
        /// Passes the argument through as text so it can be displayed next to Formula84's verdict.
        /// </summary>
        public System.String Formula1e3906b682a58455c8fa1f520ea1794da(System.Double j1_1_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_1_01_01.ToString();         
            return returnValue;
        }

        public System.String Formula2b77832aeb6d94c92ab097c143a0a2d84(System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_01_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// The guard is the reverse of the others: the check applies only when j1_1_01_01 is
        /// effectively zero (absolute value under 0.00001). It also requires subs, called with
        /// dqdm, 3 and 2, to return something other than "00".
        /// </summary>
        public System.String Formula84(System.Double j1_1_01_01, System.String dqdm, System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            if (Math.Abs(j1_1_01_01 - 0) < 0.00001 && subs(dqdm, 3, 2) != "00")
            {
                // Upper bound inclusive within tolerance: 100000000 gives "True", and 100000000.1
                // gives "False".
                returnValue = (j1_2_01_01 - 100000000 <= 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula12323a579de61432da9420662947980ab(System.Double j1_1_13_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_1_13_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Sum of j1_3_13_01 and j1_3_14_01, divided by j1_1_13_01 without a guard. A zero divisor
        /// gives Infinity or NaN text (0 / 0).
        /// </summary>
        public System.String Formula205950ec0936c46d5b190b5ecb52fbfd9(System.Double j1_3_13_01, System.Double j1_3_14_01, System.Double j1_1_13_01)
        {
            string returnValue = string.Empty;
            returnValue = ((j1_3_13_01 + j1_3_14_01) / j1_1_13_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// The non-zero guard on j1_1_13_01 keeps the ratio finite before it is compared. Example:
        /// 250000 + 50000 over 3 gives 100000, which is below 150000, so the result is "True".
        /// </summary>
        public System.String Formula92(System.Double j1_1_13_01, System.String lsgxdm, System.Double j1_3_13_01, System.Double j1_3_14_01)
        {
            string returnValue = string.Empty;
            if (Math.Abs(j1_1_13_01 - 0) > 0.00001)
            {
                string[] codes = { "11", "12", "21", "22" };
                if (compare(lsgxdm, codes) != "0")
                {
                    returnValue = ((j1_3_13_01 + j1_3_14_01) / j1_1_13_01 - 150000 < -0.00001).ToString();
                }
            }           
            return returnValue;
        }

        public System.String Formula1f416b3bebcbf4a50a4223960658edc31(System.Double j1_1_13_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_1_13_01.ToString();         
            return returnValue;
        }

        public System.String Formula2767661929cb84abfb970b360b6aa285e(System.Double j1_3_13_01, System.Double j1_3_14_01, System.Double j1_1_13_01)
        {
            string returnValue = string.Empty;
            returnValue = ((j1_3_13_01 + j1_3_14_01) / j1_1_13_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same ratio as Formula92, but uses the code list "14", "24", "25" and a lower ceiling of
        /// 80000; the 100000 example gives "False" here.
        /// </summary>
        public System.String Formula93(System.Double j1_1_13_01, System.String lsgxdm, System.Double j1_3_13_01, System.Double j1_3_14_01)
        {
            string returnValue = string.Empty;
            if (Math.Abs(j1_1_13_01 - 0) > 0.00001)
            {
                string[] codes = { "14", "24", "25" };
                if (compare(lsgxdm, codes) != "0")
                {
                    returnValue = ((j1_3_13_01 + j1_3_14_01) / j1_1_13_01 - 80000 < -0.00001).ToString();
                }
            }           
            return returnValue;
        }

        public System.String Formula1616b43cd14e04a52af2a9154fa790c7d(System.Double j1_3_13_01, System.Double j1_3_14_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_3_13_01 + j1_3_14_01).ToString();         
            return returnValue;
        }

        public System.String Formula29b96ec5be6a44e1db5f2648ba02f02a7(System.Double j1_1_13_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_1_13_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// The guard requires the sum to be positive, not merely non-zero, so a negative sum
        /// returns empty. The result is "True" when j1_1_13_01 is non-zero, which is the divisor
        /// Formula92 and Formula93 need before their own checks can apply.
        /// </summary>
        public System.String Formula94(System.Double j1_3_13_01, System.Double j1_3_14_01, System.Double j1_1_13_01)
        {
            string returnValue = string.Empty;
            if ((j1_3_13_01 + j1_3_14_01) - 0 > 0.00001)
            {
                returnValue = (Math.Abs(j1_1_13_01 - 0) > 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula19edc685554714f4eb5770a9572262b7a(System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_1_51_01 + j1_1_52_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// j1_3_32_05 over the same 8/4 weighting of j1_1_51_01 and j1_1_52_01 used elsewhere, with
        /// no zero guard.
        /// </summary>
        public System.String Formula215e2c030c26246f4be096c8d2c17355c(System.Double j1_3_32_05, System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_3_32_05 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Applies only when xxlbdm is exactly "111". The result is "True" when the weighted
        /// average is below 20000 by more than the tolerance.
        /// </summary>
        public System.String Formula101(System.Double j1_1_51_01, System.Double j1_1_52_01, System.String xxlbdm, System.Double j1_3_32_05)
        {
            string returnValue = string.Empty;
            if (Math.Abs((j1_1_51_01 + j1_1_52_01) - 0) > 0.00001 && xxlbdm == "111")
            {
                returnValue = (j1_3_32_05 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12) - 20000 < -0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula17260cb510bb84333ab6391502b045dff(System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_1_51_01 + j1_1_52_01).ToString();         
            return returnValue;
        }

        public System.String Formula2e0f81eca189c463b80ae7dd2f209714d(System.Double j1_3_32_05, System.Double j1_1_51_01, System.Double j1_1_52_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_3_32_05 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12)).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same ratio as Formula101, for xxlbdm "112" or "113", with a tighter ceiling of 10000.
        /// Example: an average of 9000 gives "True", and 10000 gives "False".
        /// </summary>
        public System.String Formula102(System.Double j1_1_51_01, System.Double j1_1_52_01, System.String xxlbdm, System.Double j1_3_32_05)
        {
            string returnValue = string.Empty;
            if (Math.Abs((j1_1_51_01 + j1_1_52_01) - 0) > 0.00001)
            {
                if (xxlbdm == "112" || xxlbdm == "113")
                {
                    returnValue = (j1_3_32_05 / (((j1_1_51_01 * 8) + (j1_1_52_01 * 4)) / 12) - 10000 < -0.00001).ToString();
                }
            }           
            return returnValue;
        }

        public System.String Formula16eacd3d212f94b41b33c04741abf7bd0(System.Double j1_1_12_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_1_12_01.ToString();         
            return returnValue;
        }

        public System.String Formula26a5f8338cd2b444f843475ee42b4462f(System.Double j1_3_11_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_3_11_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" means that a positive j1_1_12_01 is matched by a positive j1_3_11_01. When
        /// j1_1_12_01 is zero or negative, the result is empty.
        /// </summary>
        public System.String Formula103(System.Double j1_1_12_01, System.Double j1_3_11_01)
        {
            string returnValue = string.Empty;
            if (j1_1_12_01 - 0 > 0.00001)
            {
                returnValue = (j1_3_11_01 - 0 > 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1d64c668103b043a69bcf0cf5233ccf83(System.Double j1_3_11_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_3_11_01.ToString();         
            return returnValue;
        }

        public System.String Formula2827b254dcc7d4ec28178f10c3c3fbe07(System.Double j1_1_12_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_1_12_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// The converse of Formula103. Together the two checks flag a record where exactly one of
        /// j1_3_11_01 and j1_1_12_01 is positive.
        /// </summary>
        public System.String Formula104(System.Double j1_3_11_01, System.Double j1_1_12_01)
        {
            string returnValue = string.Empty;
            if (j1_3_11_01 - 0 > 0.00001)
            {
                returnValue = (j1_1_12_01 - 0 > 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1d8ec80e87f1d47478bc871e6efc4152a(System.Double j1_3f1_30_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_3f1_30_01.ToString();         
            return returnValue;
        }

        public System.String Formula237952621b5fb43d3b01a818eb15b0970(System.Double j1_1_44_01, System.Double j1_1_50_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_1_44_01 + j1_1_50_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Has no guard, so it always returns "True" or "False". Upper bound inclusive within
        /// tolerance: 10 against a sum of 9.999995 differs by 0.000005, which is at most 0.00001,
        /// so the result is "True".
        /// </summary>
        public System.String Formula107(System.Double j1_3f1_30_01, System.Double j1_1_44_01, System.Double j1_1_50_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_3f1_30_01 - (j1_1_44_01 + j1_1_50_01) <= 0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula16a35f6fd32bf44e98eda1f2d5134b99c(System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_01_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Applies only when subs, called with dwdm, 11 and 1, returns "X". Lower bound inclusive
        /// within tolerance: 9999.999995 gives "True", and 9999 gives "False".
        /// </summary>
        public System.String Formula110(System.String dwdm, System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            if (subs(dwdm, 11, 1) == "X")
            {
                returnValue = (j1_2_01_01 - 10000 >= -0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1f58797d2be874ec5bb9076a1427c42a3(System.Double j1_2_09_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_09_01.ToString();         
            return returnValue;
        }

        public System.String Formula2e30f9e2e6b194419add7e9399c20c42d(System.Double j1_2_08_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_08_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" when j1_2_09_01 does not exceed j1_2_08_01 by more than the tolerance.
        /// </summary>
        public System.String Formula113(System.Double j1_2_09_01, System.Double j1_2_08_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_09_01 - j1_2_08_01 <= 0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1bfa54a4570e84ffd968c6a38b6834241(System.Double j1_2_10_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_10_01.ToString();         
            return returnValue;
        }

        public System.String Formula267f9a7353a8d492588e16b78aa00bce5(System.Double j1_2_11_01, System.Double j1_2_12_01, System.Double j1_2_13_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_11_01 + j1_2_12_01 + j1_2_13_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" when j1_2_10_01 is at least the sum of j1_2_11_01, j1_2_12_01 and j1_2_13_01,
        /// allowing a shortfall of up to 0.00001.
        /// </summary>
        public System.String Formula114(System.Double j1_2_10_01, System.Double j1_2_11_01, System.Double j1_2_12_01, System.Double j1_2_13_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_10_01 - (j1_2_11_01 + j1_2_12_01 + j1_2_13_01) >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1c311ab7d7fd2436b89143bcbbb5db94b(System.Double j1_2_10_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_10_01.ToString();         
            return returnValue;
        }

        public System.String Formula2800b2e1c22de40149069719dff70557e(System.Double j1_2_10_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_10_01.ToString();         
            return returnValue;
        }

        public System.String Formula35105c3aeb6df4f45b48ac2a9bb3358d6(System.Double j1_2_11_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_11_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Applies when j1_2_10_01 is positive and compare, given lsgxdm and the four-code list,
        /// returns something other than "0". The result is "True" only when j1_2_10_01 and
        /// j1_2_11_01 differ by more than the tolerance; equal values give "False".
        /// </summary>
        public System.String Formula115(System.Double j1_2_10_01, System.String lsgxdm, System.Double j1_2_11_01)
        {
            string returnValue = string.Empty;
            if (j1_2_10_01 - 0 > 0.00001)
            {
                string[] codes = { "11", "12", "21", "22" };
                if (compare(lsgxdm, codes) != "0")
                {
                    returnValue = (Math.Abs(j1_2_10_01 - j1_2_11_01) > 0.00001).ToString();
                }
            }           
            return returnValue;
        }

        public System.String Formula1971f05dde6df4ffbbc9f3353eaf68a1e(System.Double j1_2_14_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_14_01.ToString();         
            return returnValue;
        }

        public System.String Formula2321f2edd887d419094dff41ad3c59910(System.Double j1_2_15_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_15_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Lower-bound check of j1_2_14_01 against j1_2_15_01, inclusive within tolerance.
        /// </summary>
        public System.String Formula116(System.Double j1_2_14_01, System.Double j1_2_15_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_14_01 - j1_2_15_01 >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1114021ff1724429ba7637f9786e89a7b(System.Double j1_2_20_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_20_01.ToString();         
            return returnValue;
        }

        public System.String Formula22f25c4c8e22a47ebb82a7374df8fd8b9(System.Double j1_2_21_01, System.Double j1_2_22_01, System.Double j1_2_23_01, System.Double j1_2_25_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_21_01 + j1_2_22_01 + j1_2_23_01 + j1_2_25_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// j1_2_24_01 is not in this sum; Formula119 tests j1_2_23_01 against j1_2_24_01
        /// separately. Example: 100 against 40 + 30 + 20 + 10 gives 0 &gt;= -0.00001, which is
        /// "True".
        /// </summary>
        public System.String Formula118(System.Double j1_2_20_01, System.Double j1_2_21_01, System.Double j1_2_22_01, System.Double j1_2_23_01, System.Double j1_2_25_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_20_01 - (j1_2_21_01 + j1_2_22_01 + j1_2_23_01 + j1_2_25_01) >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1e14f02501c35467587f328f55ff14237(System.Double j1_2_23_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_23_01.ToString();         
            return returnValue;
        }

        public System.String Formula2a98fb48045d84d83ab150acb1c4f0836(System.Double j1_2_24_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_24_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" when j1_2_23_01 is at least j1_2_24_01 within tolerance.
        /// </summary>
        public System.String Formula119(System.Double j1_2_23_01, System.Double j1_2_24_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_23_01 - j1_2_24_01 >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula13b52d2346fb34efaabda863693ba54bd(System.Double j1_2_33_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_33_01.ToString();         
            return returnValue;
        }

        public System.String Formula232985fa1dfac4ddc9a7676d1ffefbc13(System.Double j1_2_34_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_34_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same at-least comparison for j1_2_33_01 against j1_2_34_01.
        /// </summary>
        public System.String Formula121(System.Double j1_2_33_01, System.Double j1_2_34_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_33_01 - j1_2_34_01 >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula179d66150b53244bdb02fc1aba71eab47(System.Double j1_2_35_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_35_01.ToString();         
            return returnValue;
        }

        public System.String Formula268eca60262db455992ac7888e1fdd830(System.Double j1_2_36_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_36_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Formula123 and Formula124 both use j1_2_36_01 as the floor, for j1_2_35_01 and
        /// j1_2_16_01 respectively.
        /// </summary>
        public System.String Formula123(System.Double j1_2_35_01, System.Double j1_2_36_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_35_01 - j1_2_36_01 >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula12320d9540ba849f39f35c593ce82885f(System.Double j1_2_16_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_16_01.ToString();         
            return returnValue;
        }

        public System.String Formula2e5037470605f460aa88e231f942d6ff1(System.Double j1_2_36_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_36_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" when j1_2_16_01 is at least j1_2_36_01 within tolerance.
        /// </summary>
        public System.String Formula124(System.Double j1_2_16_01, System.Double j1_2_36_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_16_01 - j1_2_36_01 >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1517f9f26d2bb403ea5525730b187dc72(System.Double j1_2_04_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_04_01.ToString();         
            return returnValue;
        }

        public System.String Formula26d6f60648d9342f5a755733fa609060a(System.Double j1_2_04_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_04_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Applies to positive j1_2_04_01 when compare, given lsgxdm and the four-code list,
        /// returns something other than "0". Lower bound inclusive within tolerance: 200000 gives
        /// "True", and 199999 gives "False".
        /// </summary>
        public System.String Formula125(System.Double j1_2_04_01, System.String lsgxdm)
        {
            string returnValue = string.Empty;
            if (j1_2_04_01 - 0 > 0.00001)
            {
                string[] codes = { "11", "12", "21", "22" };
                if (compare(lsgxdm, codes) != "0")
                {
                    returnValue = (j1_2_04_01 - 200000 >= -0.00001).ToString();
                }
            }           
            return returnValue;
        }

        public System.String Formula1790e570e8b2147beb867b375e341abe9(System.Double j1_2_28_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_28_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Unguarded ratio of j1_2_11_01 to j1_2_28_01; a zero j1_2_28_01 gives Infinity or NaN
        /// text.
        /// </summary>
        public System.String Formula2de1af47496cf40c7b8ce5aa6e1aa5d09(System.Double j1_2_11_01, System.Double j1_2_28_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_11_01 / j1_2_28_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Identical computation to Formula2de1af47496cf40c7b8ce5aa6e1aa5d09.
        /// </summary>
        public System.String Formula33028d8dc75f945338470595080fbbdc4(System.Double j1_2_11_01, System.Double j1_2_28_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_11_01 / j1_2_28_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// The positive guard on j1_2_28_01 keeps the division finite and its sign meaningful. Both
        /// bounds are exclusive: 60 / 100 = 0.6 gives "True", 150 / 100 = 1.5 gives "False", and 50
        /// / 100 = 0.5 gives "False".
        /// </summary>
        public System.String Formula127(System.Double j1_2_28_01, System.Double j1_2_11_01)
        {
            string returnValue = string.Empty;
            if (j1_2_28_01 - 0 > 0.00001)
            {
                returnValue = ((j1_2_11_01 / j1_2_28_01 - 0.5 > 0.00001) && (j1_2_11_01 / j1_2_28_01 - 1.5 < -0.00001)).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1034bea32a29f45fb93778d0b65825997(System.Double j1_2_08_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_08_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// lsgxdm is compared for exact equality with "25", without compare. "True" means
        /// j1_2_08_01 is effectively zero.
        /// </summary>
        public System.String Formula128(System.String lsgxdm, System.Double j1_2_08_01)
        {
            string returnValue = string.Empty;
            if (lsgxdm == "25")
            {
                returnValue = (Math.Abs(j1_2_08_01 - 0) < 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1cf9ed292cf7a4f43982d41aec3ee7e38(System.Double j1_2_11_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_11_01.ToString();         
            return returnValue;
        }

        public System.String Formula275d4dc03b95345b2852d693c17e3d32f(System.Double j1_2_28_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_28_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Has no numeric guard; only compare, given lsgxdm and "14", "24", "25", decides whether
        /// it applies. The result is "True" when j1_2_11_01 and j1_2_28_01 are equal within
        /// 0.00001.
        /// </summary>
        public System.String Formula129(System.String lsgxdm, System.Double j1_2_11_01, System.Double j1_2_28_01)
        {
            string returnValue = string.Empty;
            string[] codes = { "14", "24", "25" };
            if (compare(lsgxdm, codes) != "0")
            {
                returnValue = (Math.Abs(j1_2_11_01 - j1_2_28_01) < 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1a73e6c0547fa4cb2ae5d552874de6ea9(System.Double j1_2_15_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_15_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Upper limit of 5000000, exclusive beyond tolerance, for the "14", "24", "25" code list.
        /// </summary>
        public System.String Formula130(System.String lsgxdm, System.Double j1_2_15_01)
        {
            string returnValue = string.Empty;
            string[] codes = { "14", "24", "25" };
            if (compare(lsgxdm, codes) != "0")
            {
                returnValue = (j1_2_15_01 - 5000000 < -0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula11d656242b2aa438db64bcf1ee4832bb4(System.Double j1_2_15_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_15_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same test as Formula130, with codes "21" and "22" and a limit of 10000000. 9999999 gives
        /// "True", and exactly 10000000 gives "False".
        /// </summary>
        public System.String Formula134(System.String lsgxdm, System.Double j1_2_15_01)
        {
            string returnValue = string.Empty;
            string[] codes = { "21", "22" };
            if (compare(lsgxdm, codes) != "0")
            {
                returnValue = (j1_2_15_01 - 10000000 < -0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula11f567ae5027f472c973d454e10dd6a96(System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_01_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Sum of exactly these nine fields, which Formula137 compares against j1_2_01_01.
        /// </summary>
        public System.String Formula244397e979bfb438f9011f2bcf59fbe25(System.Double j1_2_02_01, System.Double j1_2_08_01, System.Double j1_2_10_01, System.Double j1_2_14_01, System.Double j1_2_17_01, System.Double j1_2_18_01, System.Double j1_2_19_01, System.Double j1_2_20_01, System.Double j1_2_26_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_02_01 + j1_2_08_01 + j1_2_10_01 + j1_2_14_01 + j1_2_17_01 + j1_2_18_01 + j1_2_19_01 + j1_2_20_01 + j1_2_26_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Equality within 0.00001 in either direction. Example: j1_2_01_01 = 100 with the nine
        /// terms summing to 100 gives "True", and a sum of 99.99 gives "False".
        /// </summary>
        public System.String Formula137(System.Double j1_2_01_01, System.Double j1_2_02_01, System.Double j1_2_08_01, System.Double j1_2_10_01, System.Double j1_2_14_01, System.Double j1_2_17_01, System.Double j1_2_18_01, System.Double j1_2_19_01, System.Double j1_2_20_01, System.Double j1_2_26_01)
        {
            string returnValue = string.Empty;
            returnValue = (Math.Abs(j1_2_01_01 - ((j1_2_02_01 + j1_2_08_01 + j1_2_10_01 + j1_2_14_01 + j1_2_17_01 + j1_2_18_01 + j1_2_19_01 + j1_2_20_01 + j1_2_26_01))) < 0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula162153f83d9c1473ba5ba6545c003bcde(System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_01_01.ToString();         
            return returnValue;
        }

        public System.String Formula2d8091b9fe80845c19604d5915c36e06f(System.Double j1_2f1_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2f1_01_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" when j1_2_01_01 is at least j1_2f1_01_01 within tolerance.
        /// </summary>
        public System.String Formula141(System.Double j1_2_01_01, System.Double j1_2f1_01_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_01_01 - j1_2f1_01_01 >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1a43544ab9f7f4e06b5dce73af83c5880(System.Double j1_2_15_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_15_01.ToString();         
            return returnValue;
        }

        public System.String Formula2095280fd4b124aa68a53aa1c48206d1e(System.Double j1_2f1_04_01, System.Double j1_2f1_06_01, System.Double j1_2f1_07_01, System.Double j1_2f1_08_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2f1_04_01 + j1_2f1_06_01 + j1_2f1_07_01 + j1_2f1_08_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// j1_2f1_05_01 is not in this sum; Formula143 compares it against j1_2_03_01 instead. The
        /// result is "True" when j1_2_15_01 equals the four-term sum within 0.00001.
        /// </summary>
        public System.String Formula142(System.Double j1_2_15_01, System.Double j1_2f1_04_01, System.Double j1_2f1_06_01, System.Double j1_2f1_07_01, System.Double j1_2f1_08_01)
        {
            string returnValue = string.Empty;
            returnValue = (Math.Abs(j1_2_15_01 - ((j1_2f1_04_01 + j1_2f1_06_01 + j1_2f1_07_01 + j1_2f1_08_01))) < 0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1c0ca51cb8be04d979a2c3a3ec02e7f69(System.Double j1_2_03_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_03_01.ToString();         
            return returnValue;
        }

        public System.String Formula2b48129f9c04348d08efc28a7e0ed9948(System.Double j1_2f1_05_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2f1_05_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" when j1_2_03_01 is at least j1_2f1_05_01 within tolerance.
        /// </summary>
        public System.String Formula143(System.Double j1_2_03_01, System.Double j1_2f1_05_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_03_01 - j1_2f1_05_01 >= -0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1a07bbdead49247aeaa96047cbefff2e3(System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_01_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Unguarded share of j1_2f1_01_01 in j1_2_01_01; a zero j1_2_01_01 gives Infinity or NaN
        /// text.
        /// </summary>
        public System.String Formula25b845fd63a1c464dae37ede1748fa9e3(System.Double j1_2f1_01_01, System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2f1_01_01 / j1_2_01_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// The positive guard keeps the share finite. The ceiling is inclusive: 60 / 100 = 0.6
        /// gives 0 &lt;= 0.00001, which is "True", and 61 / 100 gives "False".
        /// </summary>
        public System.String Formula146(System.Double j1_2_01_01, System.Double j1_2f1_01_01)
        {
            string returnValue = string.Empty;
            if (j1_2_01_01 - 0 > 0.00001)
            {
                returnValue = (j1_2f1_01_01 / j1_2_01_01 - 0.6 <= 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1baa4ac0fea76460699e169a94715f3df(System.Double j1_2_03_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_03_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Unguarded share of j1_2f1_05_01 in j1_2_03_01.
        /// </summary>
        public System.String Formula2caf72754171d43c9b9d63621d4de00f3(System.Double j1_2f1_05_01, System.Double j1_2_03_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2f1_05_01 / j1_2_03_01).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Same shape as Formula146 with a ceiling of 0.1. Example: 10 / 100 gives "True", and 11 /
        /// 100 gives "False".
        /// </summary>
        public System.String Formula147(System.Double j1_2_03_01, System.Double j1_2f1_05_01)
        {
            string returnValue = string.Empty;
            if (j1_2_03_01 - 0 > 0.00001)
            {
                returnValue = (j1_2f1_05_01 / j1_2_03_01 - 0.1 <= 0.00001).ToString();
            }           
            return returnValue;
        }

        public System.String Formula1e07a6c97285d4b13b588160a180aa357(System.Double j1_2_06_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_06_01.ToString();         
            return returnValue;
        }

        public System.String Formula2137dc27bf3a54b87b63f011743900b7f(System.Double j1_2f1_03_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2f1_03_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// "True" when j1_2_06_01 and j1_2f1_03_01 agree within 0.00001.
        /// </summary>
        public System.String Formula150(System.Double j1_2_06_01, System.Double j1_2f1_03_01)
        {
            string returnValue = string.Empty;
            returnValue = (Math.Abs(j1_2_06_01 - j1_2f1_03_01) < 0.00001).ToString();         
            return returnValue;
        }

        public System.String Formula1fbcea17a3735411c84b83b05909f9106(System.Double j1_3_78_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_3_78_01.ToString();         
            return returnValue;
        }

        public System.String Formula231deada2bb5244dbb2cb10ca2cc2a738(System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = j1_2_01_01.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Strict comparison: "True" only when j1_3_78_01 is below j1_2_01_01 by more than the
        /// tolerance, so equal values give "False".
        /// </summary>
        public System.String Formula154(System.Double j1_3_78_01, System.Double j1_2_01_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_3_78_01 - j1_2_01_01 < -0.00001).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Sum of j1_2_06_01 and j1_2_07_01, the first condition of Formula157's guard.
        /// </summary>
        public System.String Formula153ebea32cec24c36888921a7a660b597(System.Double j1_2_06_01, System.Double j1_2_07_01)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_06_01 + j1_2_07_01).ToString();         
            return returnValue;
        }

        public System.String Formula248bfb98b03544f67949fc3254c9cf166(System.Double j1_3_01_03)
        {
            string returnValue = string.Empty;
            returnValue = j1_3_01_03.ToString();         
            return returnValue;
        }

        public System.String Formula3fa9b5ead2809430fa8461c107e93bfe0(System.Double j1_3_01_03)
        {
            string returnValue = string.Empty;
            returnValue = j1_3_01_03.ToString();         
            return returnValue;
        }

        public System.String Formula4f9cf6100be53420e91e815a60cbc7009(System.Double j1_3_01_04)
        {
            string returnValue = string.Empty;
            returnValue = j1_3_01_04.ToString();         
            return returnValue;
        }

        /// <summary>
        /// Applies only when that sum and j1_3_01_03 are both positive. The result is "True" when
        /// j1_3_01_03 and j1_3_01_04 differ by more than 0.00001.
        /// </summary>
        public System.String Formula157(System.Double j1_2_06_01, System.Double j1_2_07_01, System.Double j1_3_01_03, System.Double j1_3_01_04)
        {
            string returnValue = string.Empty;
            if ((j1_2_06_01 + j1_2_07_01) - 0 > 0.00001 && j1_3_01_03 - 0 > 0.00001)
            {
                returnValue = (Math.Abs(j1_3_01_03 - j1_3_01_04) > 0.00001).ToString();
            }           
            return returnValue;
        }

        /// <summary>
        /// Plain difference j1_2_02_01 minus j1_3_01_03. It is negative when the second is larger,
        /// and that value is returned as is.
        /// </summary>
        public System.String Formula1d94dde27995f4f85a3343e45688fa306(System.Double j1_2_02_01, System.Double j1_3_01_03)
        {
            string returnValue = string.Empty;
            returnValue = (j1_2_02_01 - j1_3_01_03).ToString();         
            return returnValue;
        }

        /// <summary>
        /// Passes j1_3_80_03 through as current-culture text.
        /// </summary>
        public System.String Formula21bb5c5c0d2b0458686c33da2131a57e0(System.Double j1_3_80_03)
        {
            string returnValue = string.Empty;
            returnValue = j1_3_80_03.ToString();         
            return returnValue;
        }

    }
}
