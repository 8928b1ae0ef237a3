/*
 * Evaluates fixed arithmetic checks over double inputs and returns every outcome as a string, so
 * each method depends only on its own arguments. Most checks work on four values: they subtract
 * the second value from the first and the fourth from the third, then report "True" or "False" for
 * whether the first difference is at least the second minus 0.00001. Companion methods return one
 * of those differences as text, so it can be read beside the verdict. One method instead tests
 * whether a total equals the sum of seven parts within 0.00001. No method reads or writes a field,
 * so there is no shared state and calls can happen in any order. Because the class derives from
 * MarshalByRefObject, an instance in another application domain is reached through a proxy, and
 * only strings come back across that boundary.
 */
using System;


namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
        //sum(j1_3_03_02) - sum(j1_3_82_02) < sum(j1_3_03_01) - sum(j1_3_82_01) + 0.00001
        public string Formula23fc16b1f414a4f7199e2fc75aefdf871(double j1_3_03_02, double j1_3_82_02)
        {
            // The empty-string start is always overwritten on the next line, so callers never
            // receive an empty result from this method.
            string result = string.Empty;
            // This is a single double subtraction followed by ToString under the current culture.
            // For example, 12.5 and 2.5 give "10". For 0.1 and 0.3, the result is the
            // binary-rounded -0.19999999999999998, which may print in full or rounded to "-0.2"
            // depending on the runtime's default formatting.
            result = (j1_3_03_02 - j1_3_82_02).ToString();
            // The text carries the current culture's decimal separator, such as a comma in some
            // locales. Any consumer that parses it back must use that same culture.
            return result;
        }
        //(专项鉴定与试验: SUM(当年) -SUM(上年)) >= (专项鉴定与试验: 小计: SUM(当年) -  SUM(上年))
        public string Formula2352(double j1_3_03_01, double j1_3_82_01, double j1_3_03_02, double j1_3_82_02)
        {
            // No input is validated. A NaN argument makes the comparison false, so the method
            // returns "False" instead of throwing. Two infinities of the same sign inside one
            // difference also produce NaN and the same "False".
            string result = string.Empty;
            // The first two parameters form the left difference and the last two form the right.
            // The check passes while left minus right is at least -0.00001. For example, 10, 3, 8,
            // 1 gives 7 - 7 = 0, so "True". 10, 3, 8, 0.5 gives 7 - 7.5 = -0.5, so "False".
            result = (j1_3_03_01 - j1_3_82_01 - (j1_3_03_02 - j1_3_82_02) >= (-0.00001)).ToString();
            // bool.ToString yields "True" or "False" with a capital first letter, independent of
            // culture, so text comparisons on this result must match that casing.
            return result;
        }
        //sum(j1_3_12_02) - sum(j1_3_83_02) < sum(j1_3_12_01) - sum(j1_3_83_01) + 0.00001
        public string Formula171b68174c5814812846f35fa4658d3c6(double j1_3_12_01, double j1_3_83_01)
        {
            string result = string.Empty;
            // Only the parameters ending _01 are read here. Formula2353 recomputes this same
            // subtraction itself rather than consuming this string, so the two stay consistent
            // only because their bodies match.
            result = (j1_3_12_01 - j1_3_83_01).ToString();
            return result;
        }
        /// <summary>
        /// Twin of the method above for the parameters ending _02. Its value equals the right-hand
        /// difference that Formula2353 compares against.
        /// </summary>
        public string Formula27a42f08527354a46be047accdf64c11c(double j1_3_12_02, double j1_3_83_02)
        {
            string result = string.Empty;
            result = (j1_3_12_02 - j1_3_83_02).ToString();
            return result;
        }
        //(专项技术鉴定与试验服务: SUM(当年) -SUM(上年)) >= (专项技术鉴定与试验服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2353(double j1_3_12_01, double j1_3_83_01, double j1_3_12_02, double j1_3_83_02)
        {
            // Negative inputs are accepted as they are. For example, -2, -5, 1, 4 gives left 3 and
            // right -3, and 3 - (-3) = 6, so the result is "True".
            string result = string.Empty;
            // The -0.00001 allowance absorbs floating-point rounding. A left difference that falls
            // short of the right one by 0.000005 still yields "True", while a shortfall of 0.0001
            // yields "False".
            result = (j1_3_12_01 - j1_3_83_01 - (j1_3_12_02 - j1_3_83_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_32_02) - sum(j1_3_84_02) < sum(j1_3_32_01) - sum(j1_3_84_01) + 0.00001
        public string Formula10868c26cc4594ad5921b993700652f60(double j1_3_32_01, double j1_3_84_01)
        {
            string result = string.Empty;
            // Double subtraction does not throw on overflow. For example, 1e308 minus -1e308
            // becomes positive infinity, and the returned text is the culture's infinity symbol
            // rather than a number.
            result = (j1_3_32_01 - j1_3_84_01).ToString();
            return result;
        }
        /// <summary>
        /// Counterpart for the parameters ending _02. Its output matches the right-hand difference
        /// tested in Formula2354 for the same arguments.
        /// </summary>
        public string Formula27ca7383c786c4c1d8bf5da0302a3c66d(double j1_3_32_02, double j1_3_84_02)
        {
            string result = string.Empty;
            result = (j1_3_32_02 - j1_3_84_02).ToString();
            return result;
        }
        //(专项设计服务: SUM(当年) -SUM(上年)) >= (专项设计服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2354(double j1_3_32_01, double j1_3_84_01, double j1_3_32_02, double j1_3_84_02)
        {
            string result = string.Empty;
            // Argument order decides the direction of the test. Left 7 against right 7.5 gives
            // "False", but swapping the two pairs gives 7.5 - 7 = 0.5, so "True".
            result = (j1_3_32_01 - j1_3_84_01 - (j1_3_32_02 - j1_3_84_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_65_02) - sum(j1_3_85_02) < sum(j1_3_65_01) - sum(j1_3_85_01) + 0.00001
        public string Formula1c8b7d0bb706d44d8ab4c381494a492fb(double j1_3_65_01, double j1_3_85_01)
        {
            string result = string.Empty;
            // With both inputs zero, the result is "0". Equal inputs always give zero unless they
            // are infinite, in which case the difference is NaN.
            result = (j1_3_65_01 - j1_3_85_01).ToString();
            return result;
        }
        /// <summary>
        /// Same body shape as the previous method but over the parameters ending _02. It feeds
        /// nothing else in this class.
        /// </summary>
        public string Formula2d83d78f9e9db43b399e66a916457e6c8(double j1_3_65_02, double j1_3_85_02)
        {
            string result = string.Empty;
            result = (j1_3_65_02 - j1_3_85_02).ToString();
            return result;
        }
        //(运行规律分析处理服务: SUM(当年) -SUM(上年)) >= (运行规律分析处理服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2355(double j1_3_65_01, double j1_3_85_01, double j1_3_65_02, double j1_3_85_02)
        {
            string result = string.Empty;
            // With all four inputs zero, the result is 0 >= -0.00001, so "True". An empty or
            // all-zero pair of rows therefore passes the check.
            result = (j1_3_65_01 - j1_3_85_01 - (j1_3_65_02 - j1_3_85_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_66_02) - sum(j1_3_86_02) < sum(j1_3_66_01) - sum(j1_3_86_01) + 0.00001
        public string Formula12e22bc440b334dae9248b920d702008e(double j1_3_66_01, double j1_3_86_01)
        {
            string result = string.Empty;
            // The tolerance is absolute, not relative. Near 1e12, adjacent doubles are about
            // 0.000122 apart, which is wider than 0.00001. For values that large, the tolerance no
            // longer covers even one rounding step.
            result = (j1_3_66_01 - j1_3_86_01).ToString();
            return result;
        }
        /// <summary>
        /// Counterpart over the parameters ending _02. It is computed independently of Formula2356,
        /// which repeats this subtraction inline.
        /// </summary>
        public string Formula25b0913d98ca54975a49c697826ba5fb9(double j1_3_66_02, double j1_3_86_02)
        {
            string result = string.Empty;
            result = (j1_3_66_02 - j1_3_86_02).ToString();
            return result;
        }
        //(专项维修处理服务: SUM(当年) -SUM(上年)) >= (专项维修处理服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2356(double j1_3_66_01, double j1_3_86_01, double j1_3_66_02, double j1_3_86_02)
        {
            string result = string.Empty;
            // Results right at the boundary are sensitive to rounding. The literal 0.00001 is
            // itself not exact in binary, so a shortfall equal to the nearest double passes, but
            // one a few units larger in the last place fails.
            result = (j1_3_66_01 - j1_3_86_01 - (j1_3_66_02 - j1_3_86_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_67_02) - sum(j1_3_87_02) < sum(j1_3_67_01) - sum(j1_3_87_01) + 0.00001
        public string Formula1e9ca8e7157e1427c805a4a4602f1503c(double j1_3_67_01, double j1_3_87_01)
        {
            string result = string.Empty;
            // The default double format may keep fewer digits than the value holds, depending on
            // the runtime. Parsing this text back can then give a slightly different double than
            // the one computed.
            result = (j1_3_67_01 - j1_3_87_01).ToString();
            return result;
        }
        public string Formula2fc95f01119504bfb8193dd7602559dd7(double j1_3_67_02, double j1_3_87_02)
        {
            string result = string.Empty;
            // For identical arguments this returns the same text as the right-hand part of
            // Formula2357's comparison, since both subtract the same two parameters.
            result = (j1_3_67_02 - j1_3_87_02).ToString();
            return result;
        }
        //(专项监测技术服务: SUM(当年) -SUM(上年)) >= (专项监测技术服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2357(double j1_3_67_01, double j1_3_87_01, double j1_3_67_02, double j1_3_87_02)
        {
            string result = string.Empty;
            // Worked case: 0.3, 0.1, 0.2, 0 gives 0.19999999999999998 - 0.2, which is about
            // -2.8e-17. A strict >= 0 test would fail this, but the tolerance lets it return
            // "True".
            result = (j1_3_67_01 - j1_3_87_01 - (j1_3_67_02 - j1_3_87_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_68_02) - sum(j1_3_88_02) < sum(j1_3_68_01) - sum(j1_3_88_01) + 0.00001
        public string Formula1ad066f07020846d59ba39b82cf62b789(double j1_3_68_01, double j1_3_88_01)
        {
            string result = string.Empty;
            // Only the parameters ending _01 are used. Rounding in this one subtraction is the
            // only source of error in the returned text.
            result = (j1_3_68_01 - j1_3_88_01).ToString();
            return result;
        }
        /// <summary>
        /// Counterpart for the parameters ending _02. Its value is exactly what Formula2358
        /// subtracts on its right-hand side.
        /// </summary>
        public string Formula2e210e5fd59834f93a498083fcc7d8949(double j1_3_68_02, double j1_3_88_02)
        {
            string result = string.Empty;
            result = (j1_3_68_02 - j1_3_88_02).ToString();
            return result;
        }
        //(气候环境试验服务: SUM(当年) -SUM(上年)) >= (气候环境试验服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2358(double j1_3_68_01, double j1_3_88_01, double j1_3_68_02, double j1_3_88_02)
        {
            string result = string.Empty;
            // The method is pure, so repeated calls with the same four values always return the
            // same string.
            result = (j1_3_68_01 - j1_3_88_01 - (j1_3_68_02 - j1_3_88_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_69_02) - sum(j1_3_89_02) < sum(j1_3_69_01) - sum(j1_3_89_01) + 0.00001
        public string Formula1f42b6009ee2b4137bc2e69951868449c(double j1_3_69_01, double j1_3_89_01)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2359, over the parameters ending _01.
            result = (j1_3_69_01 - j1_3_89_01).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2359, over the parameters ending _02.
        /// </summary>
        public string Formula299bad9facb6341df9400e5470bda5942(double j1_3_69_02, double j1_3_89_02)
        {
            string result = string.Empty;
            result = (j1_3_69_02 - j1_3_89_02).ToString();
            return result;
        }
        //(爆炸容差试验服务: SUM(当年) -SUM(上年)) >= (爆炸容差试验服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2359(double j1_3_69_01, double j1_3_89_01, double j1_3_69_02, double j1_3_89_02)
        {
            string result = string.Empty;
            // Worked case: 100, 40, 55, 0 gives 60 - 55 = 5, which is at least -0.00001, so
            // "True".
            result = (j1_3_69_01 - j1_3_89_01 - (j1_3_69_02 - j1_3_89_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_70_02) - sum(j1_3_90_02) < sum(j1_3_70_01) - sum(j1_3_90_01) + 0.00001
        public string Formula179046118849149e896015c8012c4b3ea(double j1_3_70_01, double j1_3_90_01)
        {
            string result = string.Empty;
            // The result can be negative. For example, 3 and 8 give "-5", and the sign is kept in
            // the text.
            result = (j1_3_70_01 - j1_3_90_01).ToString();
            return result;
        }
        /// <summary>
        /// Counterpart for the parameters ending _02. Its value matches the right-hand difference
        /// inside Formula2360.
        /// </summary>
        public string Formula22783a2629b624ac889109cf31d124a72(double j1_3_70_02, double j1_3_90_02)
        {
            string result = string.Empty;
            result = (j1_3_70_02 - j1_3_90_02).ToString();
            return result;
        }
        //(专项装置性能检测服务: SUM(当年) -SUM(上年)) >= (专项装置性能检测服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2360(double j1_3_70_01, double j1_3_90_01, double j1_3_70_02, double j1_3_90_02)
        {
            string result = string.Empty;
            // Worked case: 20, 20, 5, 1 gives 0 - 4 = -4, so "False". The left difference must not
            // drop below the right by more than the tolerance.
            result = (j1_3_70_01 - j1_3_90_01 - (j1_3_70_02 - j1_3_90_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_71_02) - sum(j1_3_91_02) < sum(j1_3_71_01) - sum(j1_3_91_01) + 0.00001
        public string Formula10df3994908aa4349b63cfc5fe1b555bc(double j1_3_71_01, double j1_3_91_01)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2361, computed from the parameters ending _01.
            result = (j1_3_71_01 - j1_3_91_01).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2361, computed from the parameters ending _02.
        /// </summary>
        public string Formula23669b5cd53d042da803e3e6768a9ac9e(double j1_3_71_02, double j1_3_91_02)
        {
            string result = string.Empty;
            result = (j1_3_71_02 - j1_3_91_02).ToString();
            return result;
        }
        //(专项容器密封性检测服务: SUM(当年) -SUM(上年)) >= (专项容器密封性检测服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2361(double j1_3_71_01, double j1_3_91_01, double j1_3_71_02, double j1_3_91_02)
        {
            string result = string.Empty;
            // If both differences are equal and finite, the expression is exactly 0, so "True".
            // Only a left side that falls short of the right by more than 0.00001 produces
            // "False".
            result = (j1_3_71_01 - j1_3_91_01 - (j1_3_71_02 - j1_3_91_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_72_02) - sum(j1_3_92_02) < sum(j1_3_72_01) - sum(j1_3_92_01) + 0.00001
        public string Formula1ee703762eaeb41ed8397797859d26977(double j1_3_72_01, double j1_3_92_01)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2362 over the parameters ending _01. It is returned
            // as text, not as a number.
            result = (j1_3_72_01 - j1_3_92_01).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2362 over the parameters ending _02.
        /// </summary>
        public string Formula2407b10f8c9d14a4498252241bb6c6d92(double j1_3_72_02, double j1_3_92_02)
        {
            string result = string.Empty;
            result = (j1_3_72_02 - j1_3_92_02).ToString();
            return result;
        }
        //(专项可靠性分析评估检测服务: SUM(当年) -SUM(上年)) >= (专项可靠性分析评估检测服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2362(double j1_3_72_01, double j1_3_92_01, double j1_3_72_02, double j1_3_92_02)
        {
            string result = string.Empty;
            // The two differences are subtracted once more before the comparison. That second
            // subtraction can cancel large equal values, so the rounding left from the first step
            // decides cases near the tolerance.
            result = (j1_3_72_01 - j1_3_92_01 - (j1_3_72_02 - j1_3_92_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_73_02) - sum(j1_3_93_02) < sum(j1_3_73_01) - sum(j1_3_93_01) + 0.00001
        public string Formula192a0fd4f82e34797921912126f09c106(double j1_3_73_01, double j1_3_93_01)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2363, over the parameters ending _01.
            result = (j1_3_73_01 - j1_3_93_01).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2363, over the parameters ending _02.
        /// </summary>
        public string Formula2bc160c09754841ed830bf66bceb85f46(double j1_3_73_02, double j1_3_93_02)
        {
            string result = string.Empty;
            result = (j1_3_73_02 - j1_3_93_02).ToString();
            return result;
        }
        //(专项评估评价试验服务: SUM(当年) -SUM(上年)) >= (专项评估评价试验服务: 小计: SUM(当年) -  SUM(上年))
        public string Formula2363(double j1_3_73_01, double j1_3_93_01, double j1_3_73_02, double j1_3_93_02)
        {
            string result = string.Empty;
            // Worked case: 1.5, 0.5, 1.000004, 0 gives 1 - 1.000004 = -0.000004, which lies within
            // the allowance, so "True".
            result = (j1_3_73_01 - j1_3_93_01 - (j1_3_73_02 - j1_3_93_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_74_02) - sum(j1_3_94_02) < sum(j1_3_74_01) - sum(j1_3_94_01) + 0.00001
        public string Formula100b04b48343c47ed860f22ba6cfd1ca2(double j1_3_74_01, double j1_3_94_01)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2364, over the parameters ending _01.
            result = (j1_3_74_01 - j1_3_94_01).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2364, over the parameters ending _02.
        /// </summary>
        public string Formula2cb8b5ba864d64fbfb8d0e767a9f5e434(double j1_3_74_02, double j1_3_94_02)
        {
            string result = string.Empty;
            result = (j1_3_74_02 - j1_3_94_02).ToString();
            return result;
        }
        //(专项试验服务和其他: SUM(当年) -SUM(上年)) >= (专项试验服务和其他: 小计: SUM(当年) -  SUM(上年))
        public string Formula2364(double j1_3_74_01, double j1_3_94_01, double j1_3_74_02, double j1_3_94_02)
        {
            string result = string.Empty;
            // Worked case: 5, 5, 0.001, 0 gives 0 - 0.001 = -0.001, which is below -0.00001, so
            // "False".
            result = (j1_3_74_01 - j1_3_94_01 - (j1_3_74_02 - j1_3_94_02) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_02_05) - sum(j1_3_81_05) < sum(j1_3_02_04) - sum(j1_3_81_04) + 0.00001
        public string Formula15f49f5a7ba574c028e59c3295f477931(double j1_3_02_04, double j1_3_81_04)
        {
            string result = string.Empty;
            // From here the pairing moves to the parameters ending _04 and _05. This method
            // returns the left-hand difference used by Formula2379.
            result = (j1_3_02_04 - j1_3_81_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2379, over the parameters ending _05.
        /// </summary>
        public string Formula224c545c14fe04fc6922e9136a3130681(double j1_3_02_05, double j1_3_81_05)
        {
            string result = string.Empty;
            result = (j1_3_02_05 - j1_3_81_05).ToString();
            return result;
        }
        //(维修站配件销售: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (维修站配件销售: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2379(double j1_3_02_04, double j1_3_81_04, double j1_3_02_05, double j1_3_81_05)
        {
            string result = string.Empty;
            // The _04 values form the left difference and the _05 values the right. For example,
            // 30, 10, 25, 6 gives 20 - 19 = 1, so "True".
            result = (j1_3_02_04 - j1_3_81_04 - (j1_3_02_05 - j1_3_81_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_03_05) - sum(j1_3_82_05) < sum(j1_3_03_04) - sum(j1_3_82_04) + 0.00001
        public string Formula1b49d67d555c845d8a192f5e411003425(double j1_3_03_04, double j1_3_82_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2380, over the parameters ending _04.
            result = (j1_3_03_04 - j1_3_82_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2380, over the parameters ending _05.
        /// </summary>
        public string Formula25ebc526f323e43ec973d84634f5473dd(double j1_3_03_05, double j1_3_82_05)
        {
            string result = string.Empty;
            result = (j1_3_03_05 - j1_3_82_05).ToString();
            return result;
        }
        //(专项鉴定与试验: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项鉴定与试验: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2380(double j1_3_03_04, double j1_3_82_04, double j1_3_03_05, double j1_3_82_05)
        {
            string result = string.Empty;
            // The comparison has the same shape as Formula2352, applied to the _04 and _05 values
            // of the same row pair instead of _01 and _02.
            result = (j1_3_03_04 - j1_3_82_04 - (j1_3_03_05 - j1_3_82_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_12_05) - sum(j1_3_83_05) < sum(j1_3_12_04) - sum(j1_3_83_04) + 0.00001
        public string Formula1c766e14f40944c9cb45e4e6083b0d532(double j1_3_12_04, double j1_3_83_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2381. The text depends on the current culture, just
            // like every other difference method here.
            result = (j1_3_12_04 - j1_3_83_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2381, over the parameters ending _05.
        /// </summary>
        public string Formula2e1ac0750e66748fd929b283f5daae6fe(double j1_3_12_05, double j1_3_83_05)
        {
            string result = string.Empty;
            result = (j1_3_12_05 - j1_3_83_05).ToString();
            return result;
        }
        //(专项技术鉴定与试验服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项技术鉴定与试验服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2381(double j1_3_12_04, double j1_3_83_04, double j1_3_12_05, double j1_3_83_05)
        {
            string result = string.Empty;
            // Worked case: 8, 2, 6, 0 gives 6 - 6 = 0, so "True". Raising the third argument to
            // 6.1 gives 6 - 6.1 = -0.1, so "False".
            result = (j1_3_12_04 - j1_3_83_04 - (j1_3_12_05 - j1_3_83_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_32_05) - sum(j1_3_84_05) < sum(j1_3_32_04) - sum(j1_3_84_04) + 0.00001
        public string Formula1affe9a573c504aedb0faeb9f8b594d48(double j1_3_32_04, double j1_3_84_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2382, over the parameters ending _04.
            result = (j1_3_32_04 - j1_3_84_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2382, over the parameters ending _05.
        /// </summary>
        public string Formula2989c4d929e8c40dca80025c25858b132(double j1_3_32_05, double j1_3_84_05)
        {
            string result = string.Empty;
            result = (j1_3_32_05 - j1_3_84_05).ToString();
            return result;
        }
        //(专项设计服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项设计服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2382(double j1_3_32_04, double j1_3_84_04, double j1_3_32_05, double j1_3_84_05)
        {
            string result = string.Empty;
            // NaN in any of the four arguments makes the result "False", so a missing value passed
            // in as NaN reads the same as a failed check.
            result = (j1_3_32_04 - j1_3_84_04 - (j1_3_32_05 - j1_3_84_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_65_05) - sum(j1_3_85_05) < sum(j1_3_65_04) - sum(j1_3_85_04) + 0.00001
        public string Formula150b8607b46e0449bab1a32a01540d1f2(double j1_3_65_04, double j1_3_85_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2383, over the parameters ending _04.
            result = (j1_3_65_04 - j1_3_85_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2383, over the parameters ending _05.
        /// </summary>
        public string Formula2b633f8e2a0ee45dba5364aabf4bfefd3(double j1_3_65_05, double j1_3_85_05)
        {
            string result = string.Empty;
            result = (j1_3_65_05 - j1_3_85_05).ToString();
            return result;
        }
        //(运行规律分析处理服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (运行规律分析处理服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2383(double j1_3_65_04, double j1_3_85_04, double j1_3_65_05, double j1_3_85_05)
        {
            string result = string.Empty;
            // Worked case: 0, 0, 0, 0.000005 gives 0 - (-0.000005) = 0.000005, so "True".
            result = (j1_3_65_04 - j1_3_85_04 - (j1_3_65_05 - j1_3_85_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_66_05) - sum(j1_3_86_05) < sum(j1_3_66_04) - sum(j1_3_86_04) + 0.00001
        public string Formula1727a4878194044558e30cff7716f64d0(double j1_3_66_04, double j1_3_86_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2384, over the parameters ending _04.
            result = (j1_3_66_04 - j1_3_86_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2384, over the parameters ending _05.
        /// </summary>
        public string Formula281af2ac5508f404fa13568fbcf544d33(double j1_3_66_05, double j1_3_86_05)
        {
            string result = string.Empty;
            result = (j1_3_66_05 - j1_3_86_05).ToString();
            return result;
        }
        //(专项维修处理服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项维修处理服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2384(double j1_3_66_04, double j1_3_86_04, double j1_3_66_05, double j1_3_86_05)
        {
            string result = string.Empty;
            // Worked case: 12, 4, 10, 1 gives 8 - 9 = -1, so "False".
            result = (j1_3_66_04 - j1_3_86_04 - (j1_3_66_05 - j1_3_86_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_67_05) - sum(j1_3_87_05) < sum(j1_3_67_04) - sum(j1_3_87_04) + 0.00001
        public string Formula19c820d3720914a238847da76d8d6ce94(double j1_3_67_04, double j1_3_87_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2385, over the parameters ending _04.
            result = (j1_3_67_04 - j1_3_87_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2385, over the parameters ending _05.
        /// </summary>
        public string Formula2e302f6e822d6436ca2a2febf629da9ad(double j1_3_67_05, double j1_3_87_05)
        {
            string result = string.Empty;
            result = (j1_3_67_05 - j1_3_87_05).ToString();
            return result;
        }
        //(专项监测技术服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项监测技术服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2385(double j1_3_67_04, double j1_3_87_04, double j1_3_67_05, double j1_3_87_05)
        {
            string result = string.Empty;
            // The result depends only on the two differences, not on the four raw values. For
            // example, 100, 90, 10, 0 and 10, 0, 100, 90 both reduce to 10 - 10 and give "True".
            result = (j1_3_67_04 - j1_3_87_04 - (j1_3_67_05 - j1_3_87_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_68_05) - sum(j1_3_88_05) < sum(j1_3_68_04) - sum(j1_3_88_04) + 0.00001
        public string Formula111f12450192f4d69a77ceab95edd742e(double j1_3_68_04, double j1_3_88_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2386, over the parameters ending _04.
            result = (j1_3_68_04 - j1_3_88_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2386, over the parameters ending _05.
        /// </summary>
        public string Formula286ebd8cf03fe46d7ab17efa056487e57(double j1_3_68_05, double j1_3_88_05)
        {
            string result = string.Empty;
            result = (j1_3_68_05 - j1_3_88_05).ToString();
            return result;
        }
        //(气候环境试验服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (气候环境试验服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2386(double j1_3_68_04, double j1_3_88_04, double j1_3_68_05, double j1_3_88_05)
        {
            string result = string.Empty;
            // Worked case: 50, 0, 50.00002, 0 gives -0.00002, which is below -0.00001, so "False".
            result = (j1_3_68_04 - j1_3_88_04 - (j1_3_68_05 - j1_3_88_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_69_05) - sum(j1_3_89_05) < sum(j1_3_69_04) - sum(j1_3_89_04) + 0.00001
        public string Formula15ece64ca059943ce8145438465c1c46a(double j1_3_69_04, double j1_3_89_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2387, over the parameters ending _04.
            result = (j1_3_69_04 - j1_3_89_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2387, over the parameters ending _05.
        /// </summary>
        public string Formula206c9e40a6bf1484194bf2ff26de467e0(double j1_3_69_05, double j1_3_89_05)
        {
            string result = string.Empty;
            result = (j1_3_69_05 - j1_3_89_05).ToString();
            return result;
        }
        //(爆炸容差试验服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (爆炸容差试验服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2387(double j1_3_69_04, double j1_3_89_04, double j1_3_69_05, double j1_3_89_05)
        {
            string result = string.Empty;
            // Infinite inputs of opposite sign give infinite differences. Positive infinity on the
            // left with a finite right side yields "True".
            result = (j1_3_69_04 - j1_3_89_04 - (j1_3_69_05 - j1_3_89_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_70_05) - sum(j1_3_90_05) < sum(j1_3_70_04) - sum(j1_3_90_04) + 0.00001
        public string Formula1ad6240f362ab40fc82967953a1371315(double j1_3_70_04, double j1_3_90_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2388, over the parameters ending _04.
            result = (j1_3_70_04 - j1_3_90_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2388, over the parameters ending _05.
        /// </summary>
        public string Formula2b11cdeff797d4318a5af5a18c54fe926(double j1_3_70_05, double j1_3_90_05)
        {
            string result = string.Empty;
            result = (j1_3_70_05 - j1_3_90_05).ToString();
            return result;
        }
        //(专项装置性能检测服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项装置性能检测服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2388(double j1_3_70_04, double j1_3_90_04, double j1_3_70_05, double j1_3_90_05)
        {
            string result = string.Empty;
            // Worked case: 7, 2, 3, 1 gives 5 - 2 = 3, so "True".
            result = (j1_3_70_04 - j1_3_90_04 - (j1_3_70_05 - j1_3_90_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_71_05) - sum(j1_3_91_05) < sum(j1_3_71_04) - sum(j1_3_91_04) + 0.00001
        public string Formula117fd6ef4e9bd4c218746d0a805922b64(double j1_3_71_04, double j1_3_91_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2389, over the parameters ending _04.
            result = (j1_3_71_04 - j1_3_91_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2389, over the parameters ending _05.
        /// </summary>
        public string Formula22cf1477eddd94fbab4605e97801b8ddf(double j1_3_71_05, double j1_3_91_05)
        {
            string result = string.Empty;
            result = (j1_3_71_05 - j1_3_91_05).ToString();
            return result;
        }
        //(专项容器密封性检测服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项容器密封性检测服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2389(double j1_3_71_04, double j1_3_91_04, double j1_3_71_05, double j1_3_91_05)
        {
            string result = string.Empty;
            // Worked case: 1, 1, 2, 1 gives 0 - 1 = -1, so "False".
            result = (j1_3_71_04 - j1_3_91_04 - (j1_3_71_05 - j1_3_91_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_72_05) - sum(j1_3_92_05) < sum(j1_3_72_04) - sum(j1_3_92_04) + 0.00001
        public string Formula1ee06257d368245e3aac6d2449145ca2e(double j1_3_72_04, double j1_3_92_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2390, over the parameters ending _04.
            result = (j1_3_72_04 - j1_3_92_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2390, over the parameters ending _05.
        /// </summary>
        public string Formula2b4e2104ff0ba4f5b9ea30652cb29098a(double j1_3_72_05, double j1_3_92_05)
        {
            string result = string.Empty;
            result = (j1_3_72_05 - j1_3_92_05).ToString();
            return result;
        }
        //(专项可靠性分析评估检测服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项可靠性分析评估检测服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2390(double j1_3_72_04, double j1_3_92_04, double j1_3_72_05, double j1_3_92_05)
        {
            string result = string.Empty;
            // The comparison uses >= rather than >, so a gap of exactly zero passes even with no
            // rounding error at all.
            result = (j1_3_72_04 - j1_3_92_04 - (j1_3_72_05 - j1_3_92_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_73_05) - sum(j1_3_93_05) < sum(j1_3_73_04) - sum(j1_3_93_04) + 0.00001
        public string Formula17009e3837e894b31b20e4fb5c3cc5e39(double j1_3_73_04, double j1_3_93_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2391, over the parameters ending _04.
            result = (j1_3_73_04 - j1_3_93_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2391, over the parameters ending _05.
        /// </summary>
        public string Formula2e272e40a0ebf4913bab8cde8c9ad3f46(double j1_3_73_05, double j1_3_93_05)
        {
            string result = string.Empty;
            result = (j1_3_73_05 - j1_3_93_05).ToString();
            return result;
        }
        //(专项评估评价试验服务: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项评估评价试验服务: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2391(double j1_3_73_04, double j1_3_93_04, double j1_3_73_05, double j1_3_93_05)
        {
            string result = string.Empty;
            // Worked case: 40, 10, 35, 5 gives 30 - 30 = 0, so "True".
            result = (j1_3_73_04 - j1_3_93_04 - (j1_3_73_05 - j1_3_93_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_74_05) - sum(j1_3_94_05) < sum(j1_3_74_04) - sum(j1_3_94_04) + 0.00001
        public string Formula1ccbd8e995ad74b739420780cdcc1b0a5(double j1_3_74_04, double j1_3_94_04)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2392, over the parameters ending _04.
            result = (j1_3_74_04 - j1_3_94_04).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2392, over the parameters ending _05.
        /// </summary>
        public string Formula2d751e734e0774b47bb96fa34badb472b(double j1_3_74_05, double j1_3_94_05)
        {
            string result = string.Empty;
            result = (j1_3_74_05 - j1_3_94_05).ToString();
            return result;
        }
        //(专项试验服务和其他: SUM(本年分汇总数) -SUM(上年分汇总数)) >= (专项试验服务和其他: 小计: SUM(本年分汇总数) -  SUM(上年分汇总数))
        public string Formula2392(double j1_3_74_04, double j1_3_94_04, double j1_3_74_05, double j1_3_94_05)
        {
            string result = string.Empty;
            // Worked case: 9, 3, 10, 3 gives 6 - 7 = -1, so "False".
            result = (j1_3_74_04 - j1_3_94_04 - (j1_3_74_05 - j1_3_94_05) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_02_04) - sum(j1_3_81_04) < sum(j1_3_02_03) - sum(j1_3_81_03) + 0.00001
        public string Formula1cfff3e13f3ed4b21ae11af5acedb1f03(double j1_3_02_03, double j1_3_81_03)
        {
            string result = string.Empty;
            // From here the pairing moves to the parameters ending _03 and _04. This method
            // returns the left-hand difference used by Formula2393.
            result = (j1_3_02_03 - j1_3_81_03).ToString();
            return result;
        }
        /// <summary>
        /// The body is identical to Formula15f49f5a7ba574c028e59c3295f477931, so both return the
        /// same text for the same two values.
        /// </summary>
        public string Formula26415c4dc89684904994771799edf9636(double j1_3_02_04, double j1_3_81_04)
        {
            string result = string.Empty;
            result = (j1_3_02_04 - j1_3_81_04).ToString();
            return result;
        }
        //(维修站配件销售: SUM(分汇总数) -SUM(分汇总数年初)) >= (维修站配件销售: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2393(double j1_3_02_03, double j1_3_81_03, double j1_3_02_04, double j1_3_81_04)
        {
            string result = string.Empty;
            // The _04 difference appears on the right here and on the left in Formula2379. If both
            // checks pass, the _03 difference is at least the _05 difference minus 0.00002. For
            // example, differences 9, 8 and 7 pass both checks.
            result = (j1_3_02_03 - j1_3_81_03 - (j1_3_02_04 - j1_3_81_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_03_04) - sum(j1_3_82_04) < sum(j1_3_03_03) - sum(j1_3_82_03) + 0.00001
        public string Formula12fa348c466ff465e95bf67e516dd4801(double j1_3_03_03, double j1_3_82_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2394, over the parameters ending _03.
            result = (j1_3_03_03 - j1_3_82_03).ToString();
            return result;
        }
        /// <summary>
        /// Same subtraction as Formula1b49d67d555c845d8a192f5e411003425, under a different method
        /// name.
        /// </summary>
        public string Formula25fc8b5264327490486f90614079b5ce0(double j1_3_03_04, double j1_3_82_04)
        {
            string result = string.Empty;
            result = (j1_3_03_04 - j1_3_82_04).ToString();
            return result;
        }
        //(专项鉴定与试验: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项鉴定与试验: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2394(double j1_3_03_03, double j1_3_82_03, double j1_3_03_04, double j1_3_82_04)
        {
            string result = string.Empty;
            // Worked case: 20, 5, 14, 0 gives 15 - 14 = 1, so "True".
            result = (j1_3_03_03 - j1_3_82_03 - (j1_3_03_04 - j1_3_82_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_12_04) - sum(j1_3_83_04) < sum(j1_3_12_03) - sum(j1_3_83_03) + 0.00001
        public string Formula174c692f14bf345748ab1c6e6cbe560f8(double j1_3_12_03, double j1_3_83_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2395, over the parameters ending _03.
            result = (j1_3_12_03 - j1_3_83_03).ToString();
            return result;
        }
        /// <summary>
        /// Same body as Formula1c766e14f40944c9cb45e4e6083b0d532, so the results agree for equal
        /// arguments.
        /// </summary>
        public string Formula20ca38e0f235749ba9f6d657aa11a799e(double j1_3_12_04, double j1_3_83_04)
        {
            string result = string.Empty;
            result = (j1_3_12_04 - j1_3_83_04).ToString();
            return result;
        }
        //(专项技术鉴定与试验服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项技术鉴定与试验服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2395(double j1_3_12_03, double j1_3_83_03, double j1_3_12_04, double j1_3_83_04)
        {
            string result = string.Empty;
            // Worked case: 3, 0, 3.5, 0 gives -0.5, so "False".
            result = (j1_3_12_03 - j1_3_83_03 - (j1_3_12_04 - j1_3_83_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_32_04) - sum(j1_3_84_04) < sum(j1_3_32_03) - sum(j1_3_84_03) + 0.00001
        public string Formula1b4cdc047e57d4318ba90704e2d8a09ae(double j1_3_32_03, double j1_3_84_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2396, over the parameters ending _03.
            result = (j1_3_32_03 - j1_3_84_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2396. It matches the output of
        /// Formula1affe9a573c504aedb0faeb9f8b594d48.
        /// </summary>
        public string Formula2ba0739bdcd1c4e389ef2365ad05e8813(double j1_3_32_04, double j1_3_84_04)
        {
            string result = string.Empty;
            result = (j1_3_32_04 - j1_3_84_04).ToString();
            return result;
        }
        //(专项设计服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项设计服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2396(double j1_3_32_03, double j1_3_84_03, double j1_3_32_04, double j1_3_84_04)
        {
            string result = string.Empty;
            // Here the _04 difference must not exceed the _03 difference by more than 0.00001,
            // which is the reverse of its role in Formula2382.
            result = (j1_3_32_03 - j1_3_84_03 - (j1_3_32_04 - j1_3_84_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_65_04) - sum(j1_3_85_04) < sum(j1_3_65_03) - sum(j1_3_85_03) + 0.00001
        public string Formula1fd0620cc1cf14579aa13544e1486c4da(double j1_3_65_03, double j1_3_85_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2397, over the parameters ending _03.
            result = (j1_3_65_03 - j1_3_85_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2397, over the parameters ending _04.
        /// </summary>
        public string Formula2c70f47c4d4ca4de7af1ca12fbdc070ae(double j1_3_65_04, double j1_3_85_04)
        {
            string result = string.Empty;
            result = (j1_3_65_04 - j1_3_85_04).ToString();
            return result;
        }
        //(运行规律分析处理服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (运行规律分析处理服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2397(double j1_3_65_03, double j1_3_85_03, double j1_3_65_04, double j1_3_85_04)
        {
            string result = string.Empty;
            // Worked case: 0.7, 0.1, 0.6, 0 gives 0.6 - 0.6. With rounding, this may land a few
            // units of 1e-16 below zero, and the tolerance still returns "True".
            result = (j1_3_65_03 - j1_3_85_03 - (j1_3_65_04 - j1_3_85_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_66_04) - sum(j1_3_86_04) < sum(j1_3_66_03) - sum(j1_3_86_03) + 0.00001
        public string Formula1fa83296250f6453ea9b56d54af191298(double j1_3_66_03, double j1_3_86_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2398, over the parameters ending _03.
            result = (j1_3_66_03 - j1_3_86_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2398, over the parameters ending _04.
        /// </summary>
        public string Formula28c668891d9da4467a55669d165c407c9(double j1_3_66_04, double j1_3_86_04)
        {
            string result = string.Empty;
            result = (j1_3_66_04 - j1_3_86_04).ToString();
            return result;
        }
        //(专项维修处理服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项维修处理服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2398(double j1_3_66_03, double j1_3_86_03, double j1_3_66_04, double j1_3_86_04)
        {
            string result = string.Empty;
            // Worked case: 4, 4, 4, 3 gives 0 - 1 = -1, so "False".
            result = (j1_3_66_03 - j1_3_86_03 - (j1_3_66_04 - j1_3_86_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_67_04) - sum(j1_3_87_04) < sum(j1_3_67_03) - sum(j1_3_87_03) + 0.00001
        public string Formula12e36ea4896db473ea4be2d1ed44c244a(double j1_3_67_03, double j1_3_87_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2399, over the parameters ending _03.
            result = (j1_3_67_03 - j1_3_87_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2399, over the parameters ending _04.
        /// </summary>
        public string Formula29dff601b8379424c9ed6ced9d60ea3db(double j1_3_67_04, double j1_3_87_04)
        {
            string result = string.Empty;
            result = (j1_3_67_04 - j1_3_87_04).ToString();
            return result;
        }
        //(专项监测技术服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项监测技术服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2399(double j1_3_67_03, double j1_3_87_03, double j1_3_67_04, double j1_3_87_04)
        {
            string result = string.Empty;
            // Worked case: 25, 5, 18, 0 gives 20 - 18 = 2, so "True".
            result = (j1_3_67_03 - j1_3_87_03 - (j1_3_67_04 - j1_3_87_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_68_04) - sum(j1_3_88_04) < sum(j1_3_68_03) - sum(j1_3_88_03) + 0.00001
        public string Formula16265824ad05f48cc90f91d8252e9d15b(double j1_3_68_03, double j1_3_88_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2400, over the parameters ending _03.
            result = (j1_3_68_03 - j1_3_88_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2400, over the parameters ending _04.
        /// </summary>
        public string Formula26ed2daa6bebe42cba8866538c00e6956(double j1_3_68_04, double j1_3_88_04)
        {
            string result = string.Empty;
            result = (j1_3_68_04 - j1_3_88_04).ToString();
            return result;
        }
        //(气候环境试验服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (气候环境试验服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2400(double j1_3_68_03, double j1_3_88_03, double j1_3_68_04, double j1_3_88_04)
        {
            string result = string.Empty;
            // With all inputs zero, the result is "True", as in every check of this shape.
            result = (j1_3_68_03 - j1_3_88_03 - (j1_3_68_04 - j1_3_88_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_69_04) - sum(j1_3_89_04) < sum(j1_3_69_03) - sum(j1_3_89_03) + 0.00001
        public string Formula1ae90824057994052bcec584e858cab74(double j1_3_69_03, double j1_3_89_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2401, over the parameters ending _03.
            result = (j1_3_69_03 - j1_3_89_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2401, over the parameters ending _04.
        /// </summary>
        public string Formula27a93a2886bb74f01917e66e695686fac(double j1_3_69_04, double j1_3_89_04)
        {
            string result = string.Empty;
            result = (j1_3_69_04 - j1_3_89_04).ToString();
            return result;
        }
        //(爆炸容差试验服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (爆炸容差试验服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2401(double j1_3_69_03, double j1_3_89_03, double j1_3_69_04, double j1_3_89_04)
        {
            string result = string.Empty;
            // Worked case: 11, 1, 10.00001, 0 gives about -0.00001. This sits at the boundary,
            // where rounding decides between "True" and "False".
            result = (j1_3_69_03 - j1_3_89_03 - (j1_3_69_04 - j1_3_89_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_70_04) - sum(j1_3_90_04) < sum(j1_3_70_03) - sum(j1_3_90_03) + 0.00001
        public string Formula1c5045a26faff4eb29ac15b2a6d9889bb(double j1_3_70_03, double j1_3_90_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2402, over the parameters ending _03.
            result = (j1_3_70_03 - j1_3_90_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2402, over the parameters ending _04.
        /// </summary>
        public string Formula28cfd22554f80405f8459eb3ff0e507ab(double j1_3_70_04, double j1_3_90_04)
        {
            string result = string.Empty;
            result = (j1_3_70_04 - j1_3_90_04).ToString();
            return result;
        }
        //(专项装置性能检测服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项装置性能检测服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2402(double j1_3_70_03, double j1_3_90_03, double j1_3_70_04, double j1_3_90_04)
        {
            string result = string.Empty;
            // Worked case: 6, 1, 2, 2 gives 5 - 0 = 5, so "True".
            result = (j1_3_70_03 - j1_3_90_03 - (j1_3_70_04 - j1_3_90_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_71_04) - sum(j1_3_91_04) < sum(j1_3_71_03) - sum(j1_3_91_03) + 0.00001
        public string Formula1efefcf13ccb54d81869136e77e867e78(double j1_3_71_03, double j1_3_91_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2403, over the parameters ending _03.
            result = (j1_3_71_03 - j1_3_91_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2403, over the parameters ending _04.
        /// </summary>
        public string Formula2f3634e2655e0422bb02d60b7b029590f(double j1_3_71_04, double j1_3_91_04)
        {
            string result = string.Empty;
            result = (j1_3_71_04 - j1_3_91_04).ToString();
            return result;
        }
        //(专项容器密封性检测服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项容器密封性检测服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2403(double j1_3_71_03, double j1_3_91_03, double j1_3_71_04, double j1_3_91_04)
        {
            string result = string.Empty;
            // Worked case: 2, 1, 5, 1 gives 1 - 4 = -3, so "False".
            result = (j1_3_71_03 - j1_3_91_03 - (j1_3_71_04 - j1_3_91_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_72_04) - sum(j1_3_92_04) < sum(j1_3_72_03) - sum(j1_3_92_03) + 0.00001
        public string Formula11d508ac0058647cca49616c98a0e69d3(double j1_3_72_03, double j1_3_92_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2404, over the parameters ending _03.
            result = (j1_3_72_03 - j1_3_92_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2404, over the parameters ending _04.
        /// </summary>
        public string Formula224cab09a70764a1687df633cb428c063(double j1_3_72_04, double j1_3_92_04)
        {
            string result = string.Empty;
            result = (j1_3_72_04 - j1_3_92_04).ToString();
            return result;
        }
        //(专项可靠性分析评估检测服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项可靠性分析评估检测服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2404(double j1_3_72_03, double j1_3_92_03, double j1_3_72_04, double j1_3_92_04)
        {
            string result = string.Empty;
            // Worked case: 100, 1, 99, 0 gives 99 - 99 = 0, so "True".
            result = (j1_3_72_03 - j1_3_92_03 - (j1_3_72_04 - j1_3_92_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_73_04) - sum(j1_3_93_04) < sum(j1_3_73_03) - sum(j1_3_93_03) + 0.00001
        public string Formula1a3ada21ea1b94062b3f7142872fa5c61(double j1_3_73_03, double j1_3_93_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2405, over the parameters ending _03.
            result = (j1_3_73_03 - j1_3_93_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2405, over the parameters ending _04.
        /// </summary>
        public string Formula2d1161fa2dd3a40ed9a71a349bcf1c341(double j1_3_73_04, double j1_3_93_04)
        {
            string result = string.Empty;
            result = (j1_3_73_04 - j1_3_93_04).ToString();
            return result;
        }
        //(专项评估评价试验服务: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项评估评价试验服务: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2405(double j1_3_73_03, double j1_3_93_03, double j1_3_73_04, double j1_3_93_04)
        {
            string result = string.Empty;
            // Worked case: 0, 2, 0, 1 gives -2 - (-1) = -1, so "False".
            result = (j1_3_73_03 - j1_3_93_03 - (j1_3_73_04 - j1_3_93_04) >= (-0.00001)).ToString();
            return result;
        }
        //sum(j1_3_74_04) - sum(j1_3_94_04) < sum(j1_3_74_03) - sum(j1_3_94_03) + 0.00001
        public string Formula1b0fd49fb82a44ca6863596a6021fb126(double j1_3_74_03, double j1_3_94_03)
        {
            string result = string.Empty;
            // Left-hand difference for Formula2406, over the parameters ending _03.
            result = (j1_3_74_03 - j1_3_94_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2406, over the parameters ending _04.
        /// </summary>
        public string Formula2c156b4511dfe475099827262871bfbc6(double j1_3_74_04, double j1_3_94_04)
        {
            string result = string.Empty;
            result = (j1_3_74_04 - j1_3_94_04).ToString();
            return result;
        }
        //(专项试验服务和其他: SUM(分汇总数) -SUM(分汇总数年初)) >= (专项试验服务和其他: 小计: SUM(分汇总数) -  SUM(分汇总数年初))
        public string Formula2406(double j1_3_74_03, double j1_3_94_03, double j1_3_74_04, double j1_3_94_04)
        {
            string result = string.Empty;
            // Worked case: 15, 5, 12, 3 gives 10 - 9 = 1, so "True".
            result = (j1_3_74_03 - j1_3_94_03 - (j1_3_74_04 - j1_3_94_04) >= (-0.00001)).ToString();
            return result;
        }
        /// <summary>
        /// Returns "True" when the first parameter differs from the sum of the other seven by less
        /// than 0.00001 in either direction. For example, 100 against 10+20+30+15+5+10+10 = 100
        /// gives "True", while parts summing to 100.5 give "False".
        /// </summary>
        public string Formula2031(double j1_3f2_03_all, double j1_3f2_04_all, double j1_3f2_05_all, double j1_3f2_06_all, double j1_3f2_07_all, double j1_3f2_08_all, double j1_3f2_09_all, double j1_3f2_10_all)
        {
            string result = string.Empty;
            // The seven parts are added left to right before the single subtraction, so mixing
            // magnitudes can shift the gap through rounding. Unlike the >= checks above, this
            // comparison is strict, so a gap of exactly the tolerance fails, and Math.Abs makes an
            // excess fail just like a shortfall.
            result = (Math.Abs(j1_3f2_03_all - (j1_3f2_04_all + j1_3f2_05_all + j1_3f2_06_all + j1_3f2_07_all + j1_3f2_08_all + j1_3f2_09_all+j1_3f2_10_all))<0.00001).ToString();
            return result;
        }
        /// <summary>
        /// Same subtraction pattern as above, over the j1_3f2 parameters ending _03. It returns the
        /// left-hand difference for Formula2421.
        /// </summary>
        public string Formula1a4e0613212ea4d25a506081dea3c8e19(double j1_3f2_02_03, double j1_3f2_78_03)
        {
            string result = string.Empty;
            result = (j1_3f2_02_03 - j1_3f2_78_03).ToString();
            return result;
        }
        /// <summary>
        /// Right-hand difference for Formula2421, over the j1_3f2 parameters ending _04.
        /// </summary>
        public string Formula249430280d95641e1bd68d767bb8267e3(double j1_3f2_02_04, double j1_3f2_78_04)
        {
            string result = string.Empty;
            result = (j1_3f2_02_04 - j1_3f2_78_04).ToString();
            return result;
        }
        //(汽车及修理销售服务_1-3表（汇总表）_金额: SUM(分汇总数年初) -SUM(分汇总数)) >= (汽车及修理销售服务_1-3表（汇总表）_金额: SUM(分汇总数年初) -  SUM(分汇总数))
        public string Formula2421(double j1_3f2_02_03, double j1_3f2_78_03, double j1_3f2_02_04, double j1_3f2_78_04)
        {
            string result = string.Empty;
            // The _03 values form the left difference and the _04 values the right. For example,
            // 50, 20, 40, 5 gives 30 - 35 = -5, so "False", while 50, 20, 40, 10 gives 30 - 30 =
            // 0, so "True".
            result = (j1_3f2_02_03 - j1_3f2_78_03 - (j1_3f2_02_04 - j1_3f2_78_04) >= (-0.00001)).ToString();
            return result;
        }
        /// <summary>
        /// Difference of the j1_3f2 parameters ending _03 for the next row pair. The result is
        /// culture-formatted text, like the others.
        /// </summary>
        public string Formula1f9796738d6294528be6618d6be95e1a3(double j1_3f2_03_03, double j1_3f2_79_03)
        {
            string result = string.Empty;
            result = (j1_3f2_03_03 - j1_3f2_79_03).ToString();
            return result;
        }
        /// <summary>
        /// Matching difference over the parameters ending _04. Together with the method above, it
        /// supplies both sides of an _03 versus _04 comparison like Formula2421.
        /// </summary>
        public string Formula23077538263654c7a88952ae9124683d9(double j1_3f2_03_04, double j1_3f2_79_04)
        {
            string result = string.Empty;
            result = (j1_3f2_03_04 - j1_3f2_79_04).ToString();
            return result;
        }
    }
}
