/*
 * Evaluates checks over numeric report fields, each exposed as a public method that returns its
 * answer as a string. Methods named with a hexadecimal-looking suffix return one operand, or a
 * sum, difference or quotient of operands, as text from ToString. Methods named Formula plus a
 * short decimal number return "True" or "False" for a comparison over the same operands, or
 * string.Empty when their guard conditions do not hold. No method keeps state or depends on call
 * order; each result comes from its arguments plus, in some checks, what compare and subs return.
 * Deriving from MarshalByRefObject lets code in another application domain use an instance by
 * reference.
 */
namespace Beldevo.Run
{

    public partial class FormulaCSRun : System.MarshalByRefObject
    {
        /// <summary>
        /// Echoes the field as decimal text formatted by the current culture. Many methods below
        /// follow this same shape, and some pairs take the same field and give identical text, for
        /// example this one and Formula299ea6cd681bd4c4295b05c7ec81da3ce.
        /// </summary>
        public string Formula2bfd95e13204743048ce25f70e3bfb534(long j1_2_03_01)
		{
            string result = string.Empty;
            result=j1_2_03_01.ToString();
            return result;
        }

        /// <summary>
        /// Gives string.Empty unless the four j1_1 fields sum above zero and compare on lsgxdm
        /// returns something other than "0". Only then does it report whether j1_2_03_01 is
        /// positive. Example: fields 2, 1, 0, 0 with a passing compare and j1_2_03_01 = 0 give
        /// "False".
        /// </summary>
        public string Formula66(long j1_1_02_01, long j1_1_07_01, long j1_1_14_01, long j1_1_22_01, System.String  lsgxdm, long j1_2_03_01)
		{
            // Starting from string.Empty is what lets a check say "not applicable". When a guard
            // fails nothing reassigns result, so the caller receives "" rather than "False".
            string result = string.Empty;
            if ((j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_22_01 > 0))
            {
            	// compare gets lsgxdm followed by four code literals. The branch is taken for any
            	// return value other than the exact text "0", so the check compares strings and
            	// never parses a number.
            	if (compare(lsgxdm, "11", "12", "21", "22") != "0")
            	{
                // bool.ToString yields "True" or "False", so this method can return only those two
                // strings or the empty string.
                result = (j1_2_03_01 > 0).ToString();
            	} 
            	
            }
            return result;
        }

        /// <summary>
        /// Gives the same four-field total that Formula71 tests for non-zero, which keeps the
        /// displayed value and the checked value alike.
        /// </summary>
        public string Formula16d4cb55f1347491181d411c4beb682f4(long j1_1_17_01, long j1_1_18_01, long j1_1_25_01, long j1_1_26_01)
		{
            string result = string.Empty;
            result = (j1_1_17_01 + j1_1_18_01 + j1_1_25_01 + j1_1_26_01).ToString();
            return result;
        }

        public string Formula24c3914d2a7b64e639302fd10dedc7c93(long j1_2_12_01)
		{
            string result = string.Empty;
            result=j1_2_12_01.ToString();
            return result;
        }

        public string Formula37afa90b379c64947b3d9a9b851c1bb26(long j1_2_29_01)
		{
            string result = string.Empty;
            result=j1_2_29_01.ToString();
            return result;
        }

        /// <summary>
        /// Checks j1_2_29_01 only when the four j1_1 fields total non-zero, j1_2_12_01 is non-zero
        /// and compare on lsgxdm does not return "0". Example: total 5, j1_2_12_01 = 3, j1_2_29_01
        /// = -2 give "True", because the test is != 0 and not &gt; 0.
        /// </summary>
        public string Formula71(long j1_1_17_01, long j1_1_18_01, long j1_1_25_01, long j1_1_26_01, long j1_2_12_01, System.String  lsgxdm, long j1_2_29_01)
		{
            string result = string.Empty;
            // Unlike the > 0 guard in Formula66, != 0 lets a negative total or a negative
            // j1_2_12_01 through. && stops at the first false part.
            if (j1_1_17_01 + j1_1_18_01 + j1_1_25_01 + j1_1_26_01 != 0 && j1_2_12_01 != 0)
            {
            	if (compare(lsgxdm, "11", "12", "21", "22") != "0")
            	{
                result = (j1_2_29_01 != 0).ToString();
            	} 
            	
            }
            return result;
        }

        /// <summary>
        /// Sum of the two fields that Formula365023c2798dd49b0b03616e051ddb82f and Formula83 weight
        /// by 8 and 4.
        /// </summary>
        public string Formula185923196f067455eb8372e98bc60e570(long j1_1_02_01, long j1_1_07_01)
		{
            string result = string.Empty;
            result = (j1_1_02_01 + j1_1_07_01).ToString();
            return result;
        }

        public string Formula26aae277385f94064ae981f827b0f1016(long j1_2_01_01)
		{
            string result = string.Empty;
            result=j1_2_01_01.ToString();
            return result;
        }

        /// <summary>
        /// Divides j1_2_01_01 by (j1_1_02_01*8 + j1_1_07_01*4)/12. With 30 and 15 the divisor is
        /// (240+60)/12 = 25, so 1000 gives "40". In double arithmetic a zero divisor gives Infinity
        /// or NaN text rather than an exception. The decimal separator follows the current culture.
        /// </summary>
        public string Formula365023c2798dd49b0b03616e051ddb82f(double j1_2_01_01, double j1_1_02_01, double j1_1_07_01)
		{
            string result = string.Empty;
            result=(j1_2_01_01 / ((j1_1_02_01 * 8.0 + j1_1_07_01 * 4.0) / 12.0)).ToString();
            return result;
        }

        /// <summary>
        /// Applies only when the two counts sum non-zero and j1_2_01_01 exceeds 100000000. It then
        /// reports whether the same weighted quotient is below 500000. Example: counts 30 and 15
        /// give divisor 25. j1_2_01_01 = 200000000 gives 8000000, so the result is "False".
        /// </summary>
        public string Formula83(double j1_1_02_01, double j1_1_07_01, double j1_2_01_01)
		{
            string result = string.Empty;
            if (j1_1_02_01 + j1_1_07_01 != 0 && j1_2_01_01 > 100000000)
            {
                // The quotient is written out again here rather than taken from
                // Formula365023c2798dd49b0b03616e051ddb82f, so a change to the weights must be
                // made in both methods for them to agree.
                result = (j1_2_01_01 / ((j1_1_02_01 * 8.0 + j1_1_07_01 * 4.0) / 12.0) < 500000.0).ToString();
            }
            return result;
        }

        /// <summary>
        /// Gives the same four-field total that guards Formula66 and Formula109.
        /// </summary>
        public string Formula137a84cc37c6c436fa0d5f63ba2ebfb09(long j1_1_02_01, long j1_1_07_01, long j1_1_14_01, long j1_1_22_01)
		{
            string result = string.Empty;
            result = (j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_22_01).ToString();
            return result;
        }

        public string Formula217ce9a426a8a490692a3e3f00c5d6ba1(long j1_3_02_01)
		{
            string result = string.Empty;
            result=j1_3_02_01.ToString();
            return result;
        }

        /// <summary>
        /// Gives the difference whose sign Formula109 tests. Example: 120 - 20 gives "100".
        /// </summary>
        public string Formula35a2f5b2a350b41a099623dc19de90f2f(long j1_3_02_01, long j1_3_79_01)
		{
            string result = string.Empty;
            result = (j1_3_02_01 - j1_3_79_01).ToString();
            return result;
        }

        /// <summary>
        /// Gives empty unless the four j1_1 fields total above zero and j1_3_02_01 is positive. It
        /// then reports whether j1_3_02_01 strictly exceeds j1_3_79_01. Example: 50 and 50 give
        /// "False".
        /// </summary>
        public string Formula109(long j1_1_02_01, long j1_1_07_01, long j1_1_14_01, long j1_1_22_01, long j1_3_02_01, long j1_3_79_01)
		{
            string result = string.Empty;
            if (j1_1_02_01 + j1_1_07_01 + j1_1_14_01 + j1_1_22_01 > 0 && j1_3_02_01 > 0)
            {
                result = (j1_3_02_01 - j1_3_79_01 > 0).ToString();
            }
            return result;
        }

        public string Formula1bd1a26ebe8f24ebdb9c8aafbaa90e73c(long j1_2_04_01)
		{
            string result = string.Empty;
            result=j1_2_04_01.ToString();
            return result;
        }

        /// <summary>
        /// Returns exactly what Formula1bd1a26ebe8f24ebdb9c8aafbaa90e73c returns for the same
        /// argument.
        /// </summary>
        public string Formula2c2572cece8e44b95a410a58d2fbd6031(long j1_2_04_01)
		{
            string result = string.Empty;
            result=j1_2_04_01.ToString();
            return result;
        }

        /// <summary>
        /// Zero or negative input gives string.Empty. A positive value reports whether it reaches
        /// 50000 inclusive, so 49999 gives "False" and 50000 gives "True".
        /// </summary>
        public string Formula122(long j1_2_04_01)
		{
            string result = string.Empty;
            if (j1_2_04_01 > 0)
            {
                result = (j1_2_04_01 >= 50000).ToString();
            }
            return result;
        }

        public string Formula182357dc342554fe3b066c4b3e8e9938f(long j1_2_35_01)
		{
            string result = string.Empty;
            result=j1_2_35_01.ToString();
            return result;
        }

        /// <summary>
        /// Gives the right-hand side of the equality in Formula140.
        /// Formula182357dc342554fe3b066c4b3e8e9938f gives the left-hand side.
        /// </summary>
        public string Formula2beb11585afb743a28a2c0454570e8b01(long j1_2f1_04_01, long j1_2f1_06_01)
		{
            string result = string.Empty;
            result = (j1_2f1_04_01 + j1_2f1_06_01).ToString();
            return result;
        }

        /// <summary>
        /// Has no guard, so it always returns "True" or "False", never empty. Example: 70 against
        /// 40 + 30 gives "True".
        /// </summary>
        public string Formula140(long j1_2_35_01, long j1_2f1_04_01, long j1_2f1_06_01)
		{
            string result = string.Empty;
            result = (j1_2_35_01 == j1_2f1_04_01 + j1_2f1_06_01).ToString();
            return result;
        }

        public string Formula178d5e653590c4e0cb40596380b314843(long j1_2_36_01)
		{
            string result = string.Empty;
            result=j1_2_36_01.ToString();
            return result;
        }

        /// <summary>
        /// Same as Formula2beb11585afb743a28a2c0454570e8b01 but over the _02 fields. It is the
        /// right-hand side of Formula149.
        /// </summary>
        public string Formula2ee9df89502ef474aaee98bb71b5eabd1(long j1_2f1_04_02, long j1_2f1_06_02)
		{
            string result = string.Empty;
            result = (j1_2f1_04_02 + j1_2f1_06_02).ToString();
            return result;
        }

        /// <summary>
        /// The _02 counterpart of Formula140: j1_2_36_01 must equal the sum of the two j1_2f1 _02
        /// fields exactly.
        /// </summary>
        public string Formula149(long j1_2_36_01, long j1_2f1_04_02, long j1_2f1_06_02)
		{
            string result = string.Empty;
            result = (j1_2_36_01 == j1_2f1_04_02 + j1_2f1_06_02).ToString();
            return result;
        }

        /// <summary>
        /// Unguarded, so it always answers. The gap between j1_2_35_01 and j1_2_36_01 must be at
        /// least j1_2f2_07_01. Example: 100 - 40 = 60 against 60 gives "True". Against 61 it gives
        /// "False".
        /// </summary>
        public string Formula153(long j1_2_35_01, long j1_2_36_01, long j1_2f2_07_01)
		{
            string result = string.Empty;
            result = (j1_2_35_01 - j1_2_36_01 >= j1_2f2_07_01).ToString();
            return result;
        }

        public string Formula1602201908e1048e7b9278a9b08174329(long j1_2_02_01)
		{
            string result = string.Empty;
            result=j1_2_02_01.ToString();
            return result;
        }

        public string Formula299ea6cd681bd4c4295b05c7ec81da3ce(long j1_2_03_01)
		{
            string result = string.Empty;
            result=j1_2_03_01.ToString();
            return result;
        }

        /// <summary>
        /// Echoes j1_3_01_05, the value Formula166 compares.
        /// Formula463ff7070f1cf423a99143b0dd780171b returns the same text.
        /// </summary>
        public string Formula3bdf5537a00854267ae87e03d652297bf(long j1_3_01_05)
		{
            string result = string.Empty;
            result=j1_3_01_05.ToString();
            return result;
        }

        public string Formula463ff7070f1cf423a99143b0dd780171b(long j1_3_01_05)
		{
            string result = string.Empty;
            result=j1_3_01_05.ToString();
            return result;
        }

        public string Formula54f52bb4f607c4ba5bd239a778a962a0c(long j1_2_02_01)
		{
            string result = string.Empty;
            result=j1_2_02_01.ToString();
            return result;
        }

        /// <summary>
        /// Gives empty unless j1_2_02_01 strictly exceeds j1_2_03_01 and j1_3_01_05 is non-zero. It
        /// then gives "True" when j1_3_01_05 differs from j1_2_02_01. Example: 10, 4 and 10 give
        /// "False". 10, 4 and 7 give "True".
        /// </summary>
        public string Formula166(long j1_2_02_01, long j1_2_03_01, long j1_3_01_05)
		{
            string result = string.Empty;
            if (j1_2_02_01 > j1_2_03_01 && j1_3_01_05 != 0)
            {
                result = (j1_3_01_05 != j1_2_02_01).ToString();
            }
            return result;
        }

        /// <summary>
        /// Gives the two-field total used on the left of Formula167's guard and in its final
        /// inequality. Formula5d19fd88e95ef4f57aaf524b2b1d9c091 computes the same text.
        /// </summary>
        public string Formula157497218f9a7420199fe29863258cf44(long j1_2_02_01, long j1_2_09_01)
		{
            string result = string.Empty;
            result = (j1_2_02_01 + j1_2_09_01).ToString();
            return result;
        }

        /// <summary>
        /// Gives the four-field total on the right of Formula167's guard.
        /// </summary>
        public string Formula258db826b367d4fb08f62dde07baf25d4(long j1_2_03_01, long j1_2_04_01, long j1_2_05_01, long j1_2_06_01)
		{
            string result = string.Empty;
            result = (j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01).ToString();
            return result;
        }

        public string Formula38782a7e5a81f4917bd8e189cadb72e0f(long j1_3_01_04)
		{
            string result = string.Empty;
            result=j1_3_01_04.ToString();
            return result;
        }

        public string Formula48e203b560a5f4408911258c80e215e68(long j1_3_01_04)
		{
            string result = string.Empty;
            result=j1_3_01_04.ToString();
            return result;
        }

        public string Formula5d19fd88e95ef4f57aaf524b2b1d9c091(long j1_2_02_01, long j1_2_09_01)
		{
            string result = string.Empty;
            result = (j1_2_02_01 + j1_2_09_01).ToString();
            return result;
        }

        /// <summary>
        /// Extends Formula166 to totals. It runs only when j1_2_02_01 + j1_2_09_01 exceeds the
        /// four-field total and j1_3_01_04 is non-zero. Example: 10 + 5 = 15 against 3 + 4 + 2 + 1
        /// = 10 with j1_3_01_04 = 15 gives "False". Any other non-zero j1_3_01_04 gives "True".
        /// </summary>
        public string Formula167(long j1_2_02_01, long j1_2_09_01, long j1_2_03_01, long j1_2_04_01, long j1_2_05_01, long j1_2_06_01, long j1_3_01_04)
		{
            string result = string.Empty;
            if (j1_2_02_01 + j1_2_09_01 > j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01 && j1_3_01_04 != 0)
            {
                result = (j1_3_01_04 != j1_2_02_01 + j1_2_09_01).ToString();
            }
            return result;
        }

        public string Formula1e38563f9997e406a8dd5a760a7de59b6(long j1_3f2_90_01)
		{
            string result = string.Empty;
            result=j1_3f2_90_01.ToString();
            return result;
        }

        public string Formula27017343c048245819fc75490ad9cb99c(long j1_3f2_90_02)
		{
            string result = string.Empty;
            result=j1_3f2_90_02.ToString();
            return result;
        }

        public string Formula3fcf4568f15ff471b885ae2a943795903(long j1_3f2_90_03)
		{
            string result = string.Empty;
            result=j1_3f2_90_03.ToString();
            return result;
        }

        /// <summary>
        /// Tests both later values against the first, which is the same as all three being equal.
        /// Example: 4, 4, 5 give "False". The method is unguarded, so it never returns empty.
        /// </summary>
        public string Formula2231(long j1_3f2_90_01, long j1_3f2_90_02, long j1_3f2_90_03)
		{
            string result = string.Empty;
            result = (j1_3f2_90_01 == j1_3f2_90_02 && j1_3f2_90_01 == j1_3f2_90_03).ToString();
            return result;
        }

        public string Formula152e587f81d7646e2b02753604ac44377(long j1_3f2_73_01)
		{
            string result = string.Empty;
            result=j1_3f2_73_01.ToString();
            return result;
        }

        public string Formula28d09fbfb6a3f4e5eacca5d8883207c3a(long j1_3f2_73_02)
		{
            string result = string.Empty;
            result=j1_3f2_73_02.ToString();
            return result;
        }

        public string Formula3fcab6e337de5467eb9cf626d10153b15(long j1_3f2_73_03)
		{
            string result = string.Empty;
            result=j1_3f2_73_03.ToString();
            return result;
        }

        /// <summary>
        /// Same three-way equality as Formula2231, applied to the j1_3f2_73 columns.
        /// </summary>
        public string Formula2271(long j1_3f2_73_01, long j1_3f2_73_02, long j1_3f2_73_03)
		{
            string result = string.Empty;
            result = (j1_3f2_73_01 == j1_3f2_73_02 && j1_3f2_73_01 == j1_3f2_73_03).ToString();
            return result;
        }

        public string Formula117e97fd19aab469cad26acdc62832905(long j1_2f2_04_01)
		{
            string result = string.Empty;
            result=j1_2f2_04_01.ToString();
            return result;
        }

        public string Formula2c2a7af8f3e7148a7baff29921a3274a6(long j1_2f2_04_01)
		{
            string result = string.Empty;
            result=j1_2f2_04_01.ToString();
            return result;
        }

        /// <summary>
        /// Same rule as Formula122, with the same 50000 threshold and empty result for non-positive
        /// input, but over j1_2f2_04_01.
        /// </summary>
        public string Formula1221(long j1_2f2_04_01)
		{
            string result = string.Empty;
            if (j1_2f2_04_01 > 0)
            {
                result = (j1_2f2_04_01 >= 50000).ToString();
            }
            return result;
        }

        public string Formula165163c259b9a4c9c89451c31abd9666d(long j1_1_01_01)
		{
            string result = string.Empty;
            result=j1_1_01_01.ToString();
            return result;
        }

        public string Formula2a69ddbcfbea1476fac9b2d9d859fe994(long j1_3_30_05)
		{
            string result = string.Empty;
            result=j1_3_30_05.ToString();
            return result;
        }

        /// <summary>
        /// Three conditions must all hold before j1_3_30_05 is tested for being positive:
        /// j1_1_01_01 is exactly 1, xxlbdm is not "12", and compare on lsgxdm does not return "0".
        /// Example: j1_1_01_01 = 2 gives empty whatever the other arguments are.
        /// </summary>
        public string Formula229(long j1_1_01_01, System.String  xxlbdm, System.String  lsgxdm, long j1_3_30_05)
		{
            string result = string.Empty;
            // String != compares by value, case-sensitively and ordinally. A null xxlbdm differs
            // from "12" and so passes this part.
            if (j1_1_01_01 == 1 && xxlbdm != "12")
            {
            	if (compare(lsgxdm, "11", "12", "21", "22") != "0")
            	{
                result = (j1_3_30_05 > 0).ToString();
            	} 
            	
            }
            return result;
        }

        public string Formula151b879df15dc418a9d386f9d9fc52d6a(long j2_1_08_01)
		{
            string result = string.Empty;
            result=j2_1_08_01.ToString();
            return result;
        }

        public string Formula3bf05bb7041f446b8b9f3c6893264ce7c(long j2_1_10_01, long j2_1_11_01)
		{
            string result = string.Empty;
            result = (j2_1_10_01 + j2_1_11_01).ToString();
            return result;
        }

        /// <summary>
        /// Applies only when xxlbdm is exactly "414". With no trimming or case folding, " 414"
        /// leaves the result empty. It then requires j2_1_08_01 to equal the sum of the two later
        /// fields.
        /// </summary>
        public string Formula272(System.String  xxlbdm, long j2_1_08_01, long j2_1_10_01, long j2_1_11_01)
		{
            string result = string.Empty;
            if (xxlbdm=="414")
            {
                result = (j2_1_08_01 == j2_1_10_01 + j2_1_11_01).ToString();
            }
            return result;
        }

        public string Formula1ffb95158d55845c98d21e0aac5800cd7(long j2_1_16_01)
		{
            string result = string.Empty;
            result=j2_1_16_01.ToString();
            return result;
        }

        public string Formula2ccf3217b1b71452b94d2671642fab857(long j2_1_18_01, long j2_1_19_01)
		{
            string result = string.Empty;
            result = (j2_1_18_01 + j2_1_19_01).ToString();
            return result;
        }

        /// <summary>
        /// Same shape as Formula272 over the _16, _18 and _19 fields, with the same "414" gate.
        /// </summary>
        public string Formula273(System.String  xxlbdm, long j2_1_16_01, long j2_1_18_01, long j2_1_19_01)
		{
            string result = string.Empty;
            if (xxlbdm=="414")
            {
                result = (j2_1_16_01 == j2_1_18_01 + j2_1_19_01).ToString();
            }
            return result;
        }

        public string Formula10ed4c5958a9547309c458242826e45af(long j2_1_08_01)
		{
            string result = string.Empty;
            result=j2_1_08_01.ToString();
            return result;
        }

        public string Formula288989b9757fc49a4a01f01e5656ea30a(long j2_1_12_01)
		{
            string result = string.Empty;
            result=j2_1_12_01.ToString();
            return result;
        }

        /// <summary>
        /// When j2_1_12_01 is positive, gives "True" only when j2_1_08_01 strictly exceeds it.
        /// Example: 5 and 5 give "False". A zero or negative limit gives empty.
        /// </summary>
        public string Formula276(long j2_1_12_01, long j2_1_08_01)
		{
            string result = string.Empty;
            if (j2_1_12_01 > 0)
            {
                result = (j2_1_08_01 > j2_1_12_01).ToString();
            }
            return result;
        }

        public string Formula1750c20ca023b4403873087c0eeb3ecaf(long j2_1_09_01)
		{
            string result = string.Empty;
            result=j2_1_09_01.ToString();
            return result;
        }

        public string Formula2da2eceda168d474e9d041ce53620799d(long j2_1_13_01)
		{
            string result = string.Empty;
            result=j2_1_13_01.ToString();
            return result;
        }

        /// <summary>
        /// Same strict greater-than test as Formula276, over the _09 and _13 pair. Formula278
        /// through Formula283 repeat it for the later pairs.
        /// </summary>
        public string Formula277(long j2_1_13_01, long j2_1_09_01)
		{
            string result = string.Empty;
            if (j2_1_13_01 > 0)
            {
                result = (j2_1_09_01 > j2_1_13_01).ToString();
            }
            return result;
        }

        public string Formula173391b681d534d42a1cd397ed27e9270(long j2_1_10_01)
		{
            string result = string.Empty;
            result=j2_1_10_01.ToString();
            return result;
        }

        public string Formula2edee6a64d86d484db9ad72bf3d87de5a(long j2_1_14_01)
		{
            string result = string.Empty;
            result=j2_1_14_01.ToString();
            return result;
        }

        public string Formula278(long j2_1_14_01, long j2_1_10_01)
		{
            string result = string.Empty;
            if (j2_1_14_01 > 0)
            {
                result = (j2_1_10_01 > j2_1_14_01).ToString();
            }
            return result;
        }

        public string Formula178a0364af78b4363905b500af328ed44(long j2_1_11_01)
		{
            string result = string.Empty;
            result=j2_1_11_01.ToString();
            return result;
        }

        public string Formula295f22105110b4b96987b41f69cfa0918(long j2_1_15_01)
		{
            string result = string.Empty;
            result=j2_1_15_01.ToString();
            return result;
        }

        public string Formula279(long j2_1_15_01, long j2_1_11_01)
		{
            string result = string.Empty;
            if (j2_1_15_01 > 0)
            {
                result = (j2_1_11_01 > j2_1_15_01).ToString();
            }
            return result;
        }

        public string Formula1010470064dd642798d0e2f9aa7472081(long j2_1_16_01)
		{
            string result = string.Empty;
            result=j2_1_16_01.ToString();
            return result;
        }

        public string Formula2cd515c6bd12e4574800f443017bdec68(long j2_1_20_01)
		{
            string result = string.Empty;
            result=j2_1_20_01.ToString();
            return result;
        }

        /// <summary>
        /// Same as Formula276 over _16 and _20. Equal values give "False" because the comparison is
        /// strict.
        /// </summary>
        public string Formula280(long j2_1_20_01, long j2_1_16_01)
		{
            string result = string.Empty;
            if (j2_1_20_01 > 0)
            {
                result = (j2_1_16_01 > j2_1_20_01).ToString();
            }
            return result;
        }

        public string Formula1651728ce3c2045d8a6a281070789d437(long j2_1_17_01)
		{
            string result = string.Empty;
            result=j2_1_17_01.ToString();
            return result;
        }

        public string Formula2cf99e3a2ca4d42229a70913722291632(long j2_1_21_01)
		{
            string result = string.Empty;
            result=j2_1_21_01.ToString();
            return result;
        }

        public string Formula281(long j2_1_21_01, long j2_1_17_01)
		{
            string result = string.Empty;
            if (j2_1_21_01 > 0)
            {
                result = (j2_1_17_01 > j2_1_21_01).ToString();
            }
            return result;
        }

        public string Formula152393fed79da4e119592eaeaca05c6cf(long j2_1_18_01)
		{
            string result = string.Empty;
            result=j2_1_18_01.ToString();
            return result;
        }

        public string Formula24a381fe1c6b3491f916afc12aead4197(long j2_1_22_01)
		{
            string result = string.Empty;
            result=j2_1_22_01.ToString();
            return result;
        }

        public string Formula282(long j2_1_22_01, long j2_1_18_01)
		{
            string result = string.Empty;
            if (j2_1_22_01 > 0)
            {
                result = (j2_1_18_01 > j2_1_22_01).ToString();
            }
            return result;
        }

        public string Formula161283f6cb1544233a35ff717a5c882d6(long j2_1_19_01)
		{
            string result = string.Empty;
            result=j2_1_19_01.ToString();
            return result;
        }

        public string Formula24d63955b45954fbbaf48e10f405050ca(long j2_1_23_01)
		{
            string result = string.Empty;
            result=j2_1_23_01.ToString();
            return result;
        }

        /// <summary>
        /// Last of the pairwise checks. j2_1_23_01 must be positive before j2_1_19_01 is compared
        /// with it.
        /// </summary>
        public string Formula283(long j2_1_23_01, long j2_1_19_01)
		{
            string result = string.Empty;
            if (j2_1_23_01 > 0)
            {
                result = (j2_1_19_01 > j2_1_23_01).ToString();
            }
            return result;
        }

        public string Formula1a54ffc1b28414dcb847a6d9341917581(long j2_2_29_01)
		{
            string result = string.Empty;
            result=j2_2_29_01.ToString();
            return result;
        }

        /// <summary>
        /// Gives the total that Formula336 tests. It is also shown when j2_2_29_01 is zero and the
        /// check itself is empty.
        /// </summary>
        public string Formula289cee3c6271d47c782330b079560df20(long j2_1_12_01, long j2_1_20_01)
		{
            string result = string.Empty;
            result = (j2_1_12_01 + j2_1_20_01).ToString();
            return result;
        }

        /// <summary>
        /// Gated on j2_2_29_01 being positive. It then asks whether j2_1_12_01 + j2_1_20_01 is
        /// above zero, so 3 and -3 give "False".
        /// </summary>
        public string Formula336(long j2_2_29_01, long j2_1_12_01, long j2_1_20_01)
		{
            string result = string.Empty;
            if (j2_2_29_01 > 0)
            {
                result = (j2_1_12_01 + j2_1_20_01 > 0).ToString();
            }
            return result;
        }

        /// <summary>
        /// Gives the total that Formula382, Formula383 and Formula491 compare with zero.
        /// Formula1b3bb2bf474944976bc6c31abe51d69b1 and Formula26b0fbb25c84d4491b5eb8a8deb37ed92
        /// compute the same text.
        /// </summary>
        public string Formula14c99a2c36878479e98b9d783a1b297a7(long j2_2_12_01, long j2_2_24_01)
		{
            string result = string.Empty;
            result = (j2_2_12_01 + j2_2_24_01).ToString();
            return result;
        }

        /// <summary>
        /// Needs compare on lsgxdm to pass and xxlbdm to equal one of seven literals. It then
        /// reports whether the two j2_2 fields sum to zero. Example: xxlbdm "61" with 2 and -2
        /// gives "True". xxlbdm "412" gives empty.
        /// </summary>
        public string Formula382(System.String  lsgxdm, System.String  xxlbdm, long j2_2_12_01, long j2_2_24_01)
		{
            string result = string.Empty;
            if (compare(lsgxdm, "11", "12", "21", "22") != "0")
            {
            	// This list includes "72". The compare call in Formula383 uses a six-code list
            	// without it, so the two checks do not gate on the same set.
            	if (xxlbdm=="413" || xxlbdm=="414" || xxlbdm=="416" || xxlbdm=="61" || xxlbdm=="72" || xxlbdm=="91" || xxlbdm=="92")
            	{
                result = (j2_2_12_01 + j2_2_24_01 == 0).ToString();
            	}
            	
            }
            return result;
        }

        public string Formula1b3bb2bf474944976bc6c31abe51d69b1(long j2_2_12_01, long j2_2_24_01)
		{
            string result = string.Empty;
            result = (j2_2_12_01 + j2_2_24_01).ToString();
            return result;
        }

        /// <summary>
        /// Gated first on compare over xxlbdm and six literals. It then calls subs on dqdm with 1
        /// and 4 and compares that result with two literals. The second subs call runs only when
        /// the first comparison fails.
        /// </summary>
        public string Formula383(System.String  xxlbdm, System.String  dqdm, long j2_2_12_01, long j2_2_24_01)
		{
            string result = string.Empty;
            if (compare(xxlbdm, "413", "414", "416", "61", "91", "92") != "0")
            {
            	if (subs(dqdm, 1, 4) == "6553" || subs(dqdm, 1, 4) == "2327")
            	{
                result = (j2_2_12_01 + j2_2_24_01 == 0).ToString();
            	}
            	
            }
            return result;
        }

        public string Formula16b6460ee12554c488c9ab71e0e783a09(long j2_2_18_01, long j2_2_22_01)
		{
            string result = string.Empty;
            result = (j2_2_18_01 + j2_2_22_01).ToString();
            return result;
        }

        /// <summary>
        /// Only xxlbdm exactly "91" is checked. The j2_2_18 and j2_2_22 fields must then sum to
        /// zero.
        /// </summary>
        public string Formula387(System.String  xxlbdm, long j2_2_18_01, long j2_2_22_01)
		{
            string result = string.Empty;
            if (xxlbdm=="91")
            {
                result = (j2_2_18_01 + j2_2_22_01 == 0).ToString();
            }
            return result;
        }

        public string Formula10aad72b3eb3b4e458b39200b2e9635e0(long j2_3_82_01)
		{
            string result = string.Empty;
            result=j2_3_82_01.ToString();
            return result;
        }

        /// <summary>
        /// Two compare gates: lsgxdm against four codes, then xxlbdm against five. Only after both
        /// does it report whether j2_3_82_01 is zero.
        /// </summary>
        public string Formula454(System.String  lsgxdm, System.String  xxlbdm, long j2_3_82_01)
		{
            string result = string.Empty;
            if (compare(lsgxdm, "11", "12", "21", "22") != "0")
            {
            	if (compare(xxlbdm, "413", "414", "416", "61", "91") != "0")
            	{
                result = (j2_3_82_01 == 0).ToString();
            	}
            	
            }
            return result;
        }

        public string Formula1de834a5c25bc4ebe803665bf20be14e0(long j2_4_13_01)
		{
            string result = string.Empty;
            result=j2_4_13_01.ToString();
            return result;
        }

        public string Formula2e69fd6e8e6c44cde8cddb90c811adecb(long j2_4_14_01, long j2_4_15_01)
		{
            string result = string.Empty;
            result = (j2_4_14_01 + j2_4_15_01).ToString();
            return result;
        }

        /// <summary>
        /// Unguarded equality: j2_4_13_01 must equal j2_4_14_01 + j2_4_15_01. Example: 9 against 4
        /// + 5 gives "True".
        /// </summary>
        public string Formula488(long j2_4_13_01, long j2_4_14_01, long j2_4_15_01)
		{
            string result = string.Empty;
            result = (j2_4_13_01 == j2_4_14_01 + j2_4_15_01).ToString();
            return result;
        }

        public string Formula1ffcf057ee89d4e2cbc6f17c34b2dea62(long j2_1_09_01, long j2_1_17_01)
		{
            string result = string.Empty;
            result = (j2_1_09_01 + j2_1_17_01).ToString();
            return result;
        }

        public string Formula26b0fbb25c84d4491b5eb8a8deb37ed92(long j2_2_12_01, long j2_2_24_01)
		{
            string result = string.Empty;
            result = (j2_2_12_01 + j2_2_24_01).ToString();
            return result;
        }

        /// <summary>
        /// Four nested gates, each of which leaves the result empty when it fails: lsgxdm exactly
        /// "14", the subs test on dqdm, xxlbdm "412" or "415", and j2_1_09_01 + j2_1_17_01 equal to
        /// zero. Only then does it report whether the j2_2 total is zero.
        /// </summary>
        public string Formula491(System.String  lsgxdm, System.String  dqdm, System.String  xxlbdm, long j2_1_09_01, long j2_1_17_01, long j2_2_12_01, long j2_2_24_01)
		{
            string result = string.Empty;
            if (lsgxdm=="14")
            {
                if (subs(dqdm, 1, 4) == "6553" || subs(dqdm, 1, 4) == "2327")
                {
                    if (xxlbdm=="412" || xxlbdm=="415")
                    {
                        if (j2_1_09_01 + j2_1_17_01 == 0)
                        {
                            result = (j2_2_12_01 + j2_2_24_01 == 0).ToString();
                        }
                    }
                }
            }
            return result;
        }

        public string Formula18e920737cf6b49349a220bada6985de9(long j3_01_01)
		{
            string result = string.Empty;
            result=j3_01_01.ToString();
            return result;
        }

        public string Formula204c84fcb31b5426a843839cf89d0b205(long j3_02_01)
		{
            string result = string.Empty;
            result=j3_02_01.ToString();
            return result;
        }

        public string Formula356ef3ebad9594898b8ee204b78785482(long j3_03_01)
		{
            string result = string.Empty;
            result=j3_03_01.ToString();
            return result;
        }

        public string Formula40b87d84698aa44a68749c664a0b301b0(long j3_04_01)
		{
            string result = string.Empty;
            result=j3_04_01.ToString();
            return result;
        }

        public string Formula5cfd5a333a89148728f45096c87f05185(long j3_05_01)
		{
            string result = string.Empty;
            result=j3_05_01.ToString();
            return result;
        }

        /// <summary>
        /// Never returns empty. A single zero among the five j3 fields gives "False". Negative
        /// values count as non-zero, so 1, -1, 2, 3, 4 give "True".
        /// </summary>
        public string Formula496(long j3_01_01, long j3_02_01, long j3_03_01, long j3_04_01, long j3_05_01)
		{
            string result = string.Empty;
            result = (j3_01_01 != 0 && j3_02_01 != 0 && j3_03_01 != 0 && j3_04_01 != 0 && j3_05_01 != 0).ToString();
            return result;
        }

        public string Formula2edded3db76ed4275a85914bc48e84aa6(long j2_3f_79_01)
		{
            string result = string.Empty;
            result=j2_3f_79_01.ToString();
            return result;
        }

        public string Formula3e5bad9ccc4364b0db3e0bf9474fbf228(long j2_3f_79_02)
		{
            string result = string.Empty;
            result=j2_3f_79_02.ToString();
            return result;
        }

        public string Formula48b50e08ed2dd49cc90394cc64fc5fe80(long j2_3f_79_03)
		{
            string result = string.Empty;
            result=j2_3f_79_03.ToString();
            return result;
        }

        /// <summary>
        /// Compares 01 with 02 and 02 with 03, which is the same as all three being equal. It
        /// reaches the same verdict as Formula2231's pattern.
        /// </summary>
        public string Formula4611(long j2_3f_79_01, long j2_3f_79_02, long j2_3f_79_03)
		{
            string result = string.Empty;
            result = (j2_3f_79_01 == j2_3f_79_02 && j2_3f_79_02 == j2_3f_79_03).ToString();
            return result;
        }

        public string Formula1ac9a61a8e80845a88e651a641428d35e(long j2_3f_96_01)
		{
            string result = string.Empty;
            result=j2_3f_96_01.ToString();
            return result;
        }

        public string Formula2c3aa23e034ed46a7b65a45e2d6d8231c(long j2_3f_96_02)
		{
            string result = string.Empty;
            result=j2_3f_96_02.ToString();
            return result;
        }

        public string Formula396cda901ba3a43ac87288fcf3797b668(long j2_3f_96_03)
		{
            string result = string.Empty;
            result=j2_3f_96_03.ToString();
            return result;
        }

        public string Formula4621(long j2_3f_96_01, long j2_3f_96_02, long j2_3f_96_03)
		{
            string result = string.Empty;
            result = (j2_3f_96_01 == j2_3f_96_02 && j2_3f_96_02 == j2_3f_96_03).ToString();
            return result;
        }

        /// <summary>
        /// Gives the left-hand difference of Formula4711. Formula2d59ad6ce58c44aa3a9631123a4843a3a
        /// gives the right-hand one for the _05 columns.
        /// </summary>
        public string Formula1795a7a2f567347b6b43f2b341b6cabd7(long j2_3_77_04, long j2_3_97_04)
		{
            string result = string.Empty;
            result = (j2_3_77_04 - j2_3_97_04).ToString();
            return result;
        }

        public string Formula2d59ad6ce58c44aa3a9631123a4843a3a(long j2_3_77_05, long j2_3_97_05)
		{
            string result = string.Empty;
            result = (j2_3_77_05 - j2_3_97_05).ToString();
            return result;
        }

        /// <summary>
        /// Compares two differences. Example: 50 - 20 = 30 against 40 - 15 = 25 gives "True". Equal
        /// differences also give "True" because the test is &gt;=.
        /// </summary>
        public string Formula4711(long j2_3_77_04, long j2_3_97_04, long j2_3_77_05, long j2_3_97_05)
		{
            string result = string.Empty;
            result = (j2_3_77_04 - j2_3_97_04 >= j2_3_77_05 - j2_3_97_05).ToString();
            return result;
        }

        public string Formula1546fcd67b0df4cd1a7d99ae56805e877(long j2_3f_30_all)
		{
            string result = string.Empty;
            result=j2_3f_30_all.ToString();
            return result;
        }

        /// <summary>
        /// Adds 26 columns. Numbers 39, 41 to 43, 46, 47, 54, 55 and 63 are left out. The parameter
        /// list must stay the same as the right-hand side of Formula4760, or the displayed total
        /// and the checked total will differ.
        /// </summary>
        public string Formula2fb8a4de13c084b98a411721538f6760b(long j2_3f_31_all, long j2_3f_32_all, long j2_3f_33_all, long j2_3f_34_all, long j2_3f_35_all, long j2_3f_36_all, long j2_3f_37_all, long j2_3f_38_all, long j2_3f_40_all, long j2_3f_44_all, long j2_3f_45_all, long j2_3f_48_all, long j2_3f_49_all, long j2_3f_50_all, long j2_3f_51_all, long j2_3f_52_all, long j2_3f_53_all, long j2_3f_56_all, long j2_3f_57_all, long j2_3f_58_all, long j2_3f_59_all, long j2_3f_60_all, long j2_3f_61_all, long j2_3f_62_all, long j2_3f_64_all, long j2_3f_65_all)
		{
            string result = string.Empty;
            result = (j2_3f_31_all + j2_3f_32_all + j2_3f_33_all + j2_3f_34_all + j2_3f_35_all + j2_3f_36_all + j2_3f_37_all + j2_3f_38_all + j2_3f_40_all + j2_3f_44_all + j2_3f_45_all + j2_3f_48_all + j2_3f_49_all + j2_3f_50_all + j2_3f_51_all + j2_3f_52_all + j2_3f_53_all + j2_3f_56_all + j2_3f_57_all + j2_3f_58_all + j2_3f_59_all + j2_3f_60_all + j2_3f_61_all + j2_3f_62_all + j2_3f_64_all + j2_3f_65_all).ToString();
            return result;
        }

        /// <summary>
        /// Unguarded, so it always returns "True" or "False". The 30 column must equal the same
        /// 26-column total that Formula2fb8a4de13c084b98a411721538f6760b gives.
        /// </summary>
        public string Formula4760(long j2_3f_30_all, long j2_3f_31_all, long j2_3f_32_all, long j2_3f_33_all, long j2_3f_34_all, long j2_3f_35_all, long j2_3f_36_all, long j2_3f_37_all, long j2_3f_38_all, long j2_3f_40_all, long j2_3f_44_all, long j2_3f_45_all, long j2_3f_48_all, long j2_3f_49_all, long j2_3f_50_all, long j2_3f_51_all, long j2_3f_52_all, long j2_3f_53_all, long j2_3f_56_all, long j2_3f_57_all, long j2_3f_58_all, long j2_3f_59_all, long j2_3f_60_all, long j2_3f_61_all, long j2_3f_62_all, long j2_3f_64_all, long j2_3f_65_all)
		{
            string result = string.Empty;
            result = (j2_3f_30_all == j2_3f_31_all + j2_3f_32_all + j2_3f_33_all + j2_3f_34_all + j2_3f_35_all + j2_3f_36_all + j2_3f_37_all + j2_3f_38_all + j2_3f_40_all + j2_3f_44_all + j2_3f_45_all + j2_3f_48_all + j2_3f_49_all + j2_3f_50_all + j2_3f_51_all + j2_3f_52_all + j2_3f_53_all + j2_3f_56_all + j2_3f_57_all + j2_3f_58_all + j2_3f_59_all + j2_3f_60_all + j2_3f_61_all + j2_3f_62_all + j2_3f_64_all + j2_3f_65_all).ToString();
            return result;
        }

        public string Formula1d392bd6a747643f790b9931ead42b663(long j1_2_30_01)
		{
            string result = string.Empty;
            result=j1_2_30_01.ToString();
            return result;
        }

        /// <summary>
        /// Double division with no guard: a zero j1_2_30_01 gives Infinity or NaN text.
        /// Formula3dc9f789260684c369381c8deec0cd522 repeats this calculation.
        /// </summary>
        public string Formula2a8a4f8487c5b4b6985a6e3b4333ce676(double j1_2_13_01, double j1_2_30_01)
		{
            string result = string.Empty;
            result = (j1_2_13_01 / j1_2_30_01).ToString();
            return result;
        }

        public string Formula3dc9f789260684c369381c8deec0cd522(double j1_2_13_01, double j1_2_30_01)
		{
            string result = string.Empty;
            result = (j1_2_13_01 / j1_2_30_01).ToString();
            return result;
        }

        /// <summary>
        /// Applies only when j1_2_30_01 is positive, which also excludes NaN. The ratio must lie
        /// strictly between 0.5 and 1.5. Example: 50 over 100 gives 0.5 and "False". 120 over 100
        /// gives 1.2 and "True".
        /// </summary>
        public string Formula800(double j1_2_30_01, double j1_2_13_01)
		{
            string result = string.Empty;
            if (j1_2_30_01 > 0.0)
            {
                // Both bounds are exclusive, and the quotient is computed twice. Changing one
                // bound or operand without the other changes the window.
                result = (j1_2_13_01 / j1_2_30_01 > 0.5 && j1_2_13_01 / j1_2_30_01 < 1.5).ToString();
            }
            return result;
        }

        public string Formula1f5760b5d7a7b445e8789fdc4d5d5c817(long j1_1_40_01)
		{
            string result = string.Empty;
            result=j1_1_40_01.ToString();
            return result;
        }

        /// <summary>
        /// Unguarded strict test: 1500 gives "False" and 1501 gives "True".
        /// </summary>
        public string Formula33(long j1_1_40_01)
		{
            string result = string.Empty;
            result = (j1_1_40_01 > 1500).ToString();
            return result;
        }

        public string Formula19a56c908072a43509de145e00a7545ee(long j1_1_39_01)
		{
            string result = string.Empty;
            result=j1_1_39_01.ToString();
            return result;
        }

        /// <summary>
        /// Same shape as Formula33 with a threshold of 1000, exclusive, over j1_1_39_01.
        /// </summary>
        public string Formula34(long j1_1_39_01)
		{
            string result = string.Empty;
            result = (j1_1_39_01 > 1000).ToString();
            return result;
        }
    }
}
