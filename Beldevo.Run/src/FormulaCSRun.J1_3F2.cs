/*
 * Evaluates fixed checks and subtractions over 64-bit integer inputs and returns each outcome as
 * text: "True" or "False" for a comparison, or a signed decimal number for a difference. Each
 * method reads only its own parameters, keeps no fields and shares no state, so the methods can be
 * called in any order and any number of times and give the same result for the same arguments.
 * Most difference methods come in pairs whose two expressions reappear, unchanged, on the two
 * sides of a following four-argument comparison. That comparison recomputes the differences from
 * the longs rather than comparing the returned strings. Because the class derives from
 * MarshalByRefObject, a caller in another application domain reaches an instance through a proxy,
 * and only the string result crosses back.
 */
using System;

namespace Beldevo.Run
{
    public partial class FormulaCSRun : System.MarshalByRefObject
    {
        //2101CS公式
        public string Formula2101(long j1_3f2_48_all, long j1_3f2_47_all)
        {
            // The empty string assigned here is overwritten by the next statement, so no call
            // returns an empty string. The same holds in every method below.
            String strResult = String.Empty;
                   
            // Inclusive upper bound: the result is "True" when the first argument is not greater
            // than the second, so 5 and 5 give "True" and 6 and 5 give "False". bool.ToString
            // produces the capitalized words "True" and "False", so a caller matching on the text
            // must use that exact case or parse it back with bool.Parse.
            strResult =  (j1_3f2_48_all  <=  j1_3f2_47_all).ToString();
            // The returned text is always one of those two fixed words, never null.
            return strResult;
        }


        //2111CS公式
        public string Formula2111(long j1_3f2_60_all, long j1_3f2_61_all, long j1_3f2_62_all, long j1_3f2_59_all)
        {
            String strResult = String.Empty;
                   
            // The three left-hand values are added first, because + binds tighter than <=, and the
            // total is then tested against the last argument: 10 + 20 + 30 = 60 against 60 gives
            // "True", against 59 gives "False". A total past long.MaxValue wraps to a negative
            // number in an unchecked context, or throws OverflowException if the build enables
            // checked arithmetic.
            strResult =  (j1_3f2_60_all + j1_3f2_61_all + j1_3f2_62_all  <=  j1_3f2_59_all).ToString();
            return strResult;
        }


        //2121CS公式
        public string Formula2121(long j1_3f2_63_all, long j1_3f2_64_all, long j1_3f2_65_all, long j1_3f2_66_all, long j1_3f2_67_all, long j1_3f2_68_all, long j1_3f2_69_all, long j1_3f2_70_all, long j1_3f2_71_all)
        {
            String strResult = String.Empty;
                   
            // Exact equality between the first argument and the total of the other eight, with no
            // tolerance. 36 against 1 through 8, which sum to 36, gives "True", while any single
            // addend off by one gives "False". All nine zero also gives "True".
            strResult =  (j1_3f2_63_all  ==  j1_3f2_64_all + j1_3f2_65_all + j1_3f2_66_all + j1_3f2_67_all + j1_3f2_68_all + j1_3f2_69_all + j1_3f2_70_all + j1_3f2_71_all).ToString();
            return strResult;
        }


        //2131CS公式
        public string Formula2131(long j1_3f2_71_all, long j1_3f2_72_all)
        {
            String strResult = String.Empty;
                   
            // Direction matters here: the first argument must be at least the second, the reverse
            // of the checks around it. Swapping the arguments at a call site silently flips the
            // meaning. 7 and 7 give "True"; 6 and 7 give "False".
            strResult =  (j1_3f2_71_all  >=  j1_3f2_72_all).ToString();
            return strResult;
        }


        //2141CS公式
        public string Formula2141(long j1_3f2_76_all, long j1_3f2_77_all, long j1_3f2_78_all, long j1_3f2_79_all, long j1_3f2_80_all, long j1_3f2_90_all)
        {
            String strResult = String.Empty;
                   
            // Five addends this time, summed left to right and compared exactly to the first
            // argument: 50 against five tens gives "True". The total wraps on overflow in an
            // unchecked context, like the other sums.
            strResult =  (j1_3f2_76_all  ==  j1_3f2_77_all + j1_3f2_78_all + j1_3f2_79_all + j1_3f2_80_all + j1_3f2_90_all).ToString();
            return strResult;
        }


        //2151CS公式
        public string Formula2151(long j1_3f2_80_all, long j1_3f2_81_all, long j1_3f2_82_all, long j1_3f2_83_all, long j1_3f2_84_all, long j1_3f2_85_all, long j1_3f2_86_all, long j1_3f2_87_all, long j1_3f2_88_all)
        {
            String strResult = String.Empty;
                   
            // Same shape as Formula2121 over a different parameter list: the first argument must
            // equal the sum of the eight after it, so 80 with eight tens gives "True".
            strResult =  (j1_3f2_80_all  ==  j1_3f2_81_all + j1_3f2_82_all + j1_3f2_83_all + j1_3f2_84_all + j1_3f2_85_all + j1_3f2_86_all + j1_3f2_87_all + j1_3f2_88_all).ToString();
            return strResult;
        }


        //2161CS公式
        public string Formula2161(long j1_3f2_76_all, long j1_3f2_02_all)
        {
            String strResult = String.Empty;
                   
            // Signed comparison: negative inputs are ordered normally, so -3 against 0 gives
            // "True" and 0 against -3 gives "False".
            strResult =  (j1_3f2_76_all  <=  j1_3f2_02_all).ToString();
            return strResult;
        }


        //2171CS公式
        public string Formula2171(long j1_3f2_77_all, long j1_3f2_03_all)
        {
            String strResult = String.Empty;
                   
            // Inclusive like the checks before it, so a value exactly at its limit passes: 40 and
            // 40 give "True".
            strResult =  (j1_3f2_77_all  <=  j1_3f2_03_all).ToString();
            return strResult;
        }


        //2181CS公式
        public string Formula2181(long j1_3f2_78_all, long j1_3f2_12_all)
        {
            String strResult = String.Empty;
                   
            // Only the relative order of the two longs decides the result, not their size, so 0
            // and long.MaxValue give "True".
            strResult =  (j1_3f2_78_all  <=  j1_3f2_12_all).ToString();
            return strResult;
        }


        //2191CS公式
        public string Formula2191(long j1_3f2_79_all, long j1_3f2_30_all)
        {
            String strResult = String.Empty;
                   
            // Zero on both sides gives "True", because equal values satisfy the inclusive bound.
            strResult =  (j1_3f2_79_all  <=  j1_3f2_30_all).ToString();
            return strResult;
        }


        //2201CS公式
        public string Formula2201(long j1_3f2_80_all, long j1_3f2_63_all)
        {
            String strResult = String.Empty;
                   
            // 80 against 100 gives "True"; 101 against 100 gives "False".
            strResult =  (j1_3f2_80_all  <=  j1_3f2_63_all).ToString();
            return strResult;
        }


        //2211CS公式
        public string Formula2211(long j1_3f2_90_all, long j1_3f2_73_all)
        {
            String strResult = String.Empty;
                   
            // Strict equality rather than a bound: 5 and 5 give "True", but 5 and 6 give "False"
            // in either order. Unlike the checks above, argument order does not affect the result.
            strResult =  (j1_3f2_90_all  ==  j1_3f2_73_all).ToString();
            return strResult;
        }


        //2241CS公式
        public string Formula2241(long j1_3f2_all_01, long j1_3f2_all_02)
        {
            String strResult = String.Empty;
                   
            // Non-strict descending test of two neighbours: 9 and 9, or 9 and 8, give "True"; 8
            // and 9 give "False".
            strResult =  (j1_3f2_all_01  >=  j1_3f2_all_02).ToString();
            return strResult;
        }


        //2251CS公式
        public string Formula2251(long j1_3f2_all_02, long j1_3f2_all_03)
        {
            String strResult = String.Empty;
                   
            // Its first parameter name matches the second of Formula2241, and its second matches
            // the first of Formula2261. If a caller feeds the same four values through all three
            // methods, all three return "True" only when the values never increase from one to the
            // next, as in 10, 8, 8, 3.
            strResult =  (j1_3f2_all_02  >=  j1_3f2_all_03).ToString();
            return strResult;
        }


        //2261CS公式
        public string Formula2261(long j1_3f2_all_03, long j1_3f2_all_04)
        {
            String strResult = String.Empty;
                   
            // Last link of that chain: 8 and 3 give "True"; 3 and 8 give "False".
            strResult =  (j1_3f2_all_03  >=  j1_3f2_all_04).ToString();
            return strResult;
        }


        //1ee7f10de107743d5a1fd1ea00459b64bCS公式
        public string Formula1ee7f10de107743d5a1fd1ea00459b64b(long j1_3f2_02_01, long j1_3f2_76_01)
        {
            String strResult = String.Empty;
                   
            // A plain subtraction whose result may be negative: 120 and 45 give "75", and 45 and
            // 120 give "-75". long.ToString uses the general format with the current culture, so
            // no group separators appear and the minus sign comes from that culture's number
            // settings.
            strResult =  (j1_3f2_02_01 - j1_3f2_76_01).ToString();
            return strResult;
        }


        //2639f9da69a6e4633a953fe901eda5a76CS公式
        public string Formula2639f9da69a6e4633a953fe901eda5a76(long j1_3f2_02_02, long j1_3f2_76_02)
        {
            String strResult = String.Empty;
                   
            // Same subtraction as the method above, applied to the second set of inputs. Its value
            // is what the right side of Formula2407 recomputes.
            strResult =  (j1_3f2_02_02 - j1_3f2_76_02).ToString();
            return strResult;
        }


        //2407CS公式
        public string Formula2407(long j1_3f2_02_01, long j1_3f2_76_01, long j1_3f2_02_02, long j1_3f2_76_02)
        {
            String strResult = String.Empty;
                   
            // Subtraction binds tighter than >=, so this reads as (first minus second) >= (third
            // minus fourth), the two differences produced just above. It works on the longs rather
            // than the returned strings because text order differs from numeric order: "9" sorts
            // after "10", yet 9 >= 10 is false. For example, 120 - 45 = 75 against 100 - 30 = 70
            // gives "True".
            strResult =  (j1_3f2_02_01 - j1_3f2_76_01  >=  j1_3f2_02_02 - j1_3f2_76_02).ToString();
            return strResult;
        }


        //1c30f83bca89d4e27bd598ff022bd3392CS公式
        public string Formula1c30f83bca89d4e27bd598ff022bd3392(long j1_3f2_03_01, long j1_3f2_77_01)
        {
            String strResult = String.Empty;
                   
            // First argument minus second; zero inputs give "0".
            strResult =  (j1_3f2_03_01 - j1_3f2_77_01).ToString();
            return strResult;
        }


        //2f0c9291ae92f42038ba0d83611d8a484CS公式
        public string Formula2f0c9291ae92f42038ba0d83611d8a484(long j1_3f2_03_02, long j1_3f2_77_02)
        {
            String strResult = String.Empty;
                   
            // Same subtraction on the second set of values; 50 and 50 give "0".
            strResult =  (j1_3f2_03_02 - j1_3f2_77_02).ToString();
            return strResult;
        }


        //2408CS公式
        public string Formula2408(long j1_3f2_03_01, long j1_3f2_77_01, long j1_3f2_03_02, long j1_3f2_77_02)
        {
            String strResult = String.Empty;
                   
            // Equal differences pass because the test is inclusive: 50 - 20 = 30 against 40 - 10 =
            // 30 gives "True".
            strResult =  (j1_3f2_03_01 - j1_3f2_77_01  >=  j1_3f2_03_02 - j1_3f2_77_02).ToString();
            return strResult;
        }


        //1d787dcd816b948f4800346c63f17a196CS公式
        public string Formula1d787dcd816b948f4800346c63f17a196(long j1_3f2_12_01, long j1_3f2_78_01)
        {
            String strResult = String.Empty;
                   
            // Subtracting a negative value raises the result: 10 and -5 give "15".
            strResult =  (j1_3f2_12_01 - j1_3f2_78_01).ToString();
            return strResult;
        }


        //23cf371880e744bfdb34511afa31b30edCS公式
        public string Formula23cf371880e744bfdb34511afa31b30ed(long j1_3f2_12_02, long j1_3f2_78_02)
        {
            String strResult = String.Empty;
                   
            // Paired with the method above; its output is the right-hand side that Formula2409
            // recomputes.
            strResult =  (j1_3f2_12_02 - j1_3f2_78_02).ToString();
            return strResult;
        }


        //2409CS公式
        public string Formula2409(long j1_3f2_12_01, long j1_3f2_78_01, long j1_3f2_12_02, long j1_3f2_78_02)
        {
            String strResult = String.Empty;
                   
            // Negative differences compare by sign as well as size: 10 - 15 = -5 against 20 - 23 =
            // -3 gives "False", since -5 is below -3.
            strResult =  (j1_3f2_12_01 - j1_3f2_78_01  >=  j1_3f2_12_02 - j1_3f2_78_02).ToString();
            return strResult;
        }


        //14f591760757749f38e7c9e98722dec78CS公式
        public string Formula14f591760757749f38e7c9e98722dec78(long j1_3f2_30_01, long j1_3f2_79_01)
        {
            String strResult = String.Empty;
                   
            // In an unchecked context a difference outside the long range wraps, so long.MinValue
            // minus 1 comes back as long.MaxValue written out. A checked build throws
            // OverflowException instead.
            strResult =  (j1_3f2_30_01 - j1_3f2_79_01).ToString();
            return strResult;
        }


        //2dd8d1274207e4b5991fc021b5b2d1db7CS公式
        public string Formula2dd8d1274207e4b5991fc021b5b2d1db7(long j1_3f2_30_02, long j1_3f2_79_02)
        {
            String strResult = String.Empty;
                   
            // Same subtraction on the second set; 7 and 10 give "-3".
            strResult =  (j1_3f2_30_02 - j1_3f2_79_02).ToString();
            return strResult;
        }


        //2410CS公式
        public string Formula2410(long j1_3f2_30_01, long j1_3f2_79_01, long j1_3f2_30_02, long j1_3f2_79_02)
        {
            String strResult = String.Empty;
                   
            // The left side uses only the first set and the right side only the second, so the
            // arguments must follow the order of the two difference methods above. With 30, 10,
            // 25, 5 both sides are 20, and the result is "True".
            strResult =  (j1_3f2_30_01 - j1_3f2_79_01  >=  j1_3f2_30_02 - j1_3f2_79_02).ToString();
            return strResult;
        }


        //139062375c7f141348c59b5cbe89923b4CS公式
        public string Formula139062375c7f141348c59b5cbe89923b4(long j1_3f2_63_01, long j1_3f2_80_01)
        {
            String strResult = String.Empty;
                   
            // First minus second for the first set; 1000 and 250 give "750".
            strResult =  (j1_3f2_63_01 - j1_3f2_80_01).ToString();
            return strResult;
        }


        //2c8a2e491b08e43378263c3f0f66e2d48CS公式
        public string Formula2c8a2e491b08e43378263c3f0f66e2d48(long j1_3f2_63_02, long j1_3f2_80_02)
        {
            String strResult = String.Empty;
                   
            // Second-set counterpart; 900 and 250 give "650".
            strResult =  (j1_3f2_63_02 - j1_3f2_80_02).ToString();
            return strResult;
        }


        //2411CS公式
        public string Formula2411(long j1_3f2_63_01, long j1_3f2_80_01, long j1_3f2_63_02, long j1_3f2_80_02)
        {
            String strResult = String.Empty;
                   
            // With the figures from the two methods above, 750 against 650 gives "True". Swapping
            // the two sets would give "False".
            strResult =  (j1_3f2_63_01 - j1_3f2_80_01  >=  j1_3f2_63_02 - j1_3f2_80_02).ToString();
            return strResult;
        }


        //1a47d68add88641898b79393f787c3a76CS公式
        public string Formula1a47d68add88641898b79393f787c3a76(long j1_3f2_64_01, long j1_3f2_81_01)
        {
            String strResult = String.Empty;
                   
            // The order of the operands sets the sign: 3 and 8 give "-5", and 8 and 3 give "5".
            strResult =  (j1_3f2_64_01 - j1_3f2_81_01).ToString();
            return strResult;
        }


        //25485b9070722485798a5e1d07b180249CS公式
        public string Formula25485b9070722485798a5e1d07b180249(long j1_3f2_64_02, long j1_3f2_81_02)
        {
            String strResult = String.Empty;
                   
            // Second-set counterpart of the subtraction above.
            strResult =  (j1_3f2_64_02 - j1_3f2_81_02).ToString();
            return strResult;
        }


        //2412CS公式
        public string Formula2412(long j1_3f2_64_01, long j1_3f2_81_01, long j1_3f2_64_02, long j1_3f2_81_02)
        {
            String strResult = String.Empty;
                   
            // A left difference smaller than the right one fails: 5 against 6 gives "False".
            strResult =  (j1_3f2_64_01 - j1_3f2_81_01  >=  j1_3f2_64_02 - j1_3f2_81_02).ToString();
            return strResult;
        }


        //1df670099879f4b85a2bc4b00eb616efaCS公式
        public string Formula1df670099879f4b85a2bc4b00eb616efa(long j1_3f2_65_01, long j1_3f2_82_01)
        {
            String strResult = String.Empty;
                   
            // The subtracted value may exceed the first, which yields a negative result rather
            // than zero, because nothing clamps it.
            strResult =  (j1_3f2_65_01 - j1_3f2_82_01).ToString();
            return strResult;
        }


        //22639dc8606394b3e9d865865496f5f6eCS公式
        public string Formula22639dc8606394b3e9d865865496f5f6e(long j1_3f2_65_02, long j1_3f2_82_02)
        {
            String strResult = String.Empty;
                   
            // Mirror of the method above for the second set of values.
            strResult =  (j1_3f2_65_02 - j1_3f2_82_02).ToString();
            return strResult;
        }


        //2413CS公式
        public string Formula2413(long j1_3f2_65_01, long j1_3f2_82_01, long j1_3f2_65_02, long j1_3f2_82_02)
        {
            String strResult = String.Empty;
                   
            // Both sides are recomputed, so this method does not depend on the difference methods
            // having been called first. 12, 2, 11, 1 gives 10 >= 10, which is "True".
            strResult =  (j1_3f2_65_01 - j1_3f2_82_01  >=  j1_3f2_65_02 - j1_3f2_82_02).ToString();
            return strResult;
        }


        //153f69f6b19794fcaab61cf41f60eb494CS公式
        public string Formula153f69f6b19794fcaab61cf41f60eb494(long j1_3f2_66_01, long j1_3f2_83_01)
        {
            String strResult = String.Empty;
                   
            // Integers have no negative zero, so 0 and 0 give "0".
            strResult =  (j1_3f2_66_01 - j1_3f2_83_01).ToString();
            return strResult;
        }


        //27f9a79d5005041808ad630606e65c601CS公式
        public string Formula27f9a79d5005041808ad630606e65c601(long j1_3f2_66_02, long j1_3f2_83_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula131819c9255b34c768336fc8dc68cf6ac at the end of the class,
            // so both return the same text for the same two values.
            strResult =  (j1_3f2_66_02 - j1_3f2_83_02).ToString();
            return strResult;
        }


        //2414CS公式
        public string Formula2414(long j1_3f2_66_01, long j1_3f2_83_01, long j1_3f2_66_02, long j1_3f2_83_02)
        {
            String strResult = String.Empty;
                   
            // "True" when the first-set difference is at least the second-set one: 4 - 1 = 3
            // against 9 - 7 = 2 gives "True".
            strResult =  (j1_3f2_66_01 - j1_3f2_83_01  >=  j1_3f2_66_02 - j1_3f2_83_02).ToString();
            return strResult;
        }


        //15957ec919d3d40738037d50aad345541CS公式
        public string Formula15957ec919d3d40738037d50aad345541(long j1_3f2_67_01, long j1_3f2_84_01)
        {
            String strResult = String.Empty;
                   
            // First minus second; 250 and 100 give "150".
            strResult =  (j1_3f2_67_01 - j1_3f2_84_01).ToString();
            return strResult;
        }


        //2744de0ff06214935918f12d539f27268CS公式
        public string Formula2744de0ff06214935918f12d539f27268(long j1_3f2_67_02, long j1_3f2_84_02)
        {
            String strResult = String.Empty;
                   
            // Second-set subtraction; 100 and 250 give "-150".
            strResult =  (j1_3f2_67_02 - j1_3f2_84_02).ToString();
            return strResult;
        }


        //2415CS公式
        public string Formula2415(long j1_3f2_67_01, long j1_3f2_84_01, long j1_3f2_67_02, long j1_3f2_84_02)
        {
            String strResult = String.Empty;
                   
            // With the values just above, 150 against -150 gives "True".
            strResult =  (j1_3f2_67_01 - j1_3f2_84_01  >=  j1_3f2_67_02 - j1_3f2_84_02).ToString();
            return strResult;
        }


        //11791255a3788443e9c40c9352319832eCS公式
        public string Formula11791255a3788443e9c40c9352319832e(long j1_3f2_68_01, long j1_3f2_85_01)
        {
            String strResult = String.Empty;
                   
            // long.ToString never adds a plus sign, so a positive difference such as 9 minus 2
            // comes back as "7".
            strResult =  (j1_3f2_68_01 - j1_3f2_85_01).ToString();
            return strResult;
        }


        //2b983b7d36f6746e1a74cdca4f6280d97CS公式
        public string Formula2b983b7d36f6746e1a74cdca4f6280d97(long j1_3f2_68_02, long j1_3f2_85_02)
        {
            String strResult = String.Empty;
                   
            // Second-set counterpart of the subtraction above.
            strResult =  (j1_3f2_68_02 - j1_3f2_85_02).ToString();
            return strResult;
        }


        //2416CS公式
        public string Formula2416(long j1_3f2_68_01, long j1_3f2_85_01, long j1_3f2_68_02, long j1_3f2_85_02)
        {
            String strResult = String.Empty;
                   
            // Identical inputs on both sides, such as 5, 2, 5, 2, always give "True", because x >=
            // x holds for any long.
            strResult =  (j1_3f2_68_01 - j1_3f2_85_01  >=  j1_3f2_68_02 - j1_3f2_85_02).ToString();
            return strResult;
        }


        //1960e07956f9e473bab2748ab291ccd27CS公式
        public string Formula1960e07956f9e473bab2748ab291ccd27(long j1_3f2_69_01, long j1_3f2_86_01)
        {
            String strResult = String.Empty;
                   
            // Subtraction for the first set; 1 and 1 give "0".
            strResult =  (j1_3f2_69_01 - j1_3f2_86_01).ToString();
            return strResult;
        }


        //21e3ac8a5c5c34f20bc6a72f159e3aa7eCS公式
        public string Formula21e3ac8a5c5c34f20bc6a72f159e3aa7e(long j1_3f2_69_02, long j1_3f2_86_02)
        {
            String strResult = String.Empty;
                   
            // Second-set counterpart.
            strResult =  (j1_3f2_69_02 - j1_3f2_86_02).ToString();
            return strResult;
        }


        //2417CS公式
        public string Formula2417(long j1_3f2_69_01, long j1_3f2_86_01, long j1_3f2_69_02, long j1_3f2_86_02)
        {
            String strResult = String.Empty;
                   
            // Only the differences matter, not the raw values: 1000, 990 against 20, 15 compares
            // 10 with 5 and gives "True", even though the second set's values are far smaller.
            strResult =  (j1_3f2_69_01 - j1_3f2_86_01  >=  j1_3f2_69_02 - j1_3f2_86_02).ToString();
            return strResult;
        }


        //1f4ce740db36341349378aad79ddf3237CS公式
        public string Formula1f4ce740db36341349378aad79ddf3237(long j1_3f2_70_01, long j1_3f2_87_01)
        {
            String strResult = String.Empty;
                   
            // The result is bounded only by the long range, so large inputs produce text of up to
            // 20 characters, including the minus sign.
            strResult =  (j1_3f2_70_01 - j1_3f2_87_01).ToString();
            return strResult;
        }


        //25e3b9638e23741a38e71783223121042CS公式
        public string Formula25e3b9638e23741a38e71783223121042(long j1_3f2_70_02, long j1_3f2_87_02)
        {
            String strResult = String.Empty;
                   
            // Second-set counterpart of the subtraction above.
            strResult =  (j1_3f2_70_02 - j1_3f2_87_02).ToString();
            return strResult;
        }


        //2418CS公式
        public string Formula2418(long j1_3f2_70_01, long j1_3f2_87_01, long j1_3f2_70_02, long j1_3f2_87_02)
        {
            String strResult = String.Empty;
                   
            // 0 - 1 = -1 against 0 - 0 = 0 gives "False".
            strResult =  (j1_3f2_70_01 - j1_3f2_87_01  >=  j1_3f2_70_02 - j1_3f2_87_02).ToString();
            return strResult;
        }


        //1b3007e0523fe4f119a7b3ca81993dff1CS公式
        public string Formula1b3007e0523fe4f119a7b3ca81993dff1(long j1_3f2_71_01, long j1_3f2_88_01)
        {
            String strResult = String.Empty;
                   
            // First-set difference; 64 and 16 give "48".
            strResult =  (j1_3f2_71_01 - j1_3f2_88_01).ToString();
            return strResult;
        }


        //2d649459d18ac494a95b0cf9c39b98fbfCS公式
        public string Formula2d649459d18ac494a95b0cf9c39b98fbf(long j1_3f2_71_02, long j1_3f2_88_02)
        {
            String strResult = String.Empty;
                   
            // Second-set difference; 64 and 32 give "32".
            strResult =  (j1_3f2_71_02 - j1_3f2_88_02).ToString();
            return strResult;
        }


        //2419CS公式
        public string Formula2419(long j1_3f2_71_01, long j1_3f2_88_01, long j1_3f2_71_02, long j1_3f2_88_02)
        {
            String strResult = String.Empty;
                   
            // From those two, 48 against 32 gives "True".
            strResult =  (j1_3f2_71_01 - j1_3f2_88_01  >=  j1_3f2_71_02 - j1_3f2_88_02).ToString();
            return strResult;
        }


        //1740864c2d28e481b93249f6e426b2cb0CS公式
        public string Formula1740864c2d28e481b93249f6e426b2cb0(long j1_3f2_72_01, long j1_3f2_89_01)
        {
            String strResult = String.Empty;
                   
            // Same pattern: first argument minus second, for the first set.
            strResult =  (j1_3f2_72_01 - j1_3f2_89_01).ToString();
            return strResult;
        }


        //22f4c431e50e44182951842f95c7c3c3bCS公式
        public string Formula22f4c431e50e44182951842f95c7c3c3b(long j1_3f2_72_02, long j1_3f2_89_02)
        {
            String strResult = String.Empty;
                   
            // Second-set counterpart.
            strResult =  (j1_3f2_72_02 - j1_3f2_89_02).ToString();
            return strResult;
        }


        //2420CS公式
        public string Formula2420(long j1_3f2_72_01, long j1_3f2_89_01, long j1_3f2_72_02, long j1_3f2_89_02)
        {
            String strResult = String.Empty;
                   
            // Last of the comparisons between the first and second sets. Like the others, it takes
            // the first-set pair and then the second-set pair.
            strResult =  (j1_3f2_72_01 - j1_3f2_89_01  >=  j1_3f2_72_02 - j1_3f2_89_02).ToString();
            return strResult;
        }


        //1e2a45f133bb14ef4b694c96293a690d2CS公式
        public string Formula1e2a45f133bb14ef4b694c96293a690d2(long j1_3f2_02_03, long j1_3f2_76_03)
        {
            String strResult = String.Empty;
                   
            // This group moves to the third and fourth sets of inputs, with parameter names ending
            // in _03 and _04, but each method is still a single subtraction: 30 and 12 give "18".
            strResult =  (j1_3f2_02_03 - j1_3f2_76_03).ToString();
            return strResult;
        }


        //2a710f11be15b40659de233863c0d223aCS公式
        public string Formula2a710f11be15b40659de233863c0d223a(long j1_3f2_02_04, long j1_3f2_76_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart of the subtraction above.
            strResult =  (j1_3f2_02_04 - j1_3f2_76_04).ToString();
            return strResult;
        }


        //2421CS公式
        public string Formula2421(long j1_3f2_02_03, long j1_3f2_76_03, long j1_3f2_02_04, long j1_3f2_76_04)
        {
            String strResult = String.Empty;
                   
            // Compares the third-set difference with the fourth-set one, recomputed from the
            // longs: 18 against 20 gives "False".
            strResult =  (j1_3f2_02_03 - j1_3f2_76_03  >=  j1_3f2_02_04 - j1_3f2_76_04).ToString();
            return strResult;
        }


        //19ba3c0e0be7346a1aef3b442edffb2aeCS公式
        public string Formula19ba3c0e0be7346a1aef3b442edffb2ae(long j1_3f2_03_03, long j1_3f2_77_03)
        {
            String strResult = String.Empty;
                   
            // Third-set subtraction; -4 and -9 give "5".
            strResult =  (j1_3f2_03_03 - j1_3f2_77_03).ToString();
            return strResult;
        }


        //2a97edfd8040f4e668b62defb4d9a571bCS公式
        public string Formula2a97edfd8040f4e668b62defb4d9a571b(long j1_3f2_03_04, long j1_3f2_77_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_03_04 - j1_3f2_77_04).ToString();
            return strResult;
        }


        //2422CS公式
        public string Formula2422(long j1_3f2_03_03, long j1_3f2_77_03, long j1_3f2_03_04, long j1_3f2_77_04)
        {
            String strResult = String.Empty;
                   
            // Inclusive comparison, so 5 against 5 gives "True".
            strResult =  (j1_3f2_03_03 - j1_3f2_77_03  >=  j1_3f2_03_04 - j1_3f2_77_04).ToString();
            return strResult;
        }


        //139c5ff9ccdef473e880b96393ac5a8bbCS公式
        public string Formula139c5ff9ccdef473e880b96393ac5a8bb(long j1_3f2_12_03, long j1_3f2_78_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference; 1 and 100 give "-99".
            strResult =  (j1_3f2_12_03 - j1_3f2_78_03).ToString();
            return strResult;
        }


        //2d05e96e4b65f4a5aaca87b9934e82219CS公式
        public string Formula2d05e96e4b65f4a5aaca87b9934e82219(long j1_3f2_12_04, long j1_3f2_78_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart of the subtraction above.
            strResult =  (j1_3f2_12_04 - j1_3f2_78_04).ToString();
            return strResult;
        }


        //2423CS公式
        public string Formula2423(long j1_3f2_12_03, long j1_3f2_78_03, long j1_3f2_12_04, long j1_3f2_78_04)
        {
            String strResult = String.Empty;
                   
            // -99 against -100 gives "True", since -99 is the larger value.
            strResult =  (j1_3f2_12_03 - j1_3f2_78_03  >=  j1_3f2_12_04 - j1_3f2_78_04).ToString();
            return strResult;
        }


        //1b73ce07c8bdf493285682529f724b19dCS公式
        public string Formula1b73ce07c8bdf493285682529f724b19d(long j1_3f2_30_03, long j1_3f2_79_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference; 15 and 5 give "10".
            strResult =  (j1_3f2_30_03 - j1_3f2_79_03).ToString();
            return strResult;
        }


        //21b7566edeed74b9eb69ef4129d1fd53eCS公式
        public string Formula21b7566edeed74b9eb69ef4129d1fd53e(long j1_3f2_30_04, long j1_3f2_79_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_30_04 - j1_3f2_79_04).ToString();
            return strResult;
        }


        //2424CS公式
        public string Formula2424(long j1_3f2_30_03, long j1_3f2_79_03, long j1_3f2_30_04, long j1_3f2_79_04)
        {
            String strResult = String.Empty;
                   
            // The third-set pair comes first and the fourth-set pair second: 15, 5, 12, 3 gives 10
            // >= 9, which is "True".
            strResult =  (j1_3f2_30_03 - j1_3f2_79_03  >=  j1_3f2_30_04 - j1_3f2_79_04).ToString();
            return strResult;
        }


        //160a7d214a7924ad9a03f30a245cee392CS公式
        public string Formula160a7d214a7924ad9a03f30a245cee392(long j1_3f2_63_03, long j1_3f2_80_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference, first argument minus second.
            strResult =  (j1_3f2_63_03 - j1_3f2_80_03).ToString();
            return strResult;
        }


        //2ea190b825c1046b9864e62f39c7dbabbCS公式
        public string Formula2ea190b825c1046b9864e62f39c7dbabb(long j1_3f2_63_04, long j1_3f2_80_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_63_04 - j1_3f2_80_04).ToString();
            return strResult;
        }


        //2425CS公式
        public string Formula2425(long j1_3f2_63_03, long j1_3f2_80_03, long j1_3f2_63_04, long j1_3f2_80_04)
        {
            String strResult = String.Empty;
                   
            // 10 - 4 = 6 against 10 - 4 = 6 gives "True".
            strResult =  (j1_3f2_63_03 - j1_3f2_80_03  >=  j1_3f2_63_04 - j1_3f2_80_04).ToString();
            return strResult;
        }


        //12368a4aa51ed436ebf22ab6b811b9172CS公式
        public string Formula12368a4aa51ed436ebf22ab6b811b9172(long j1_3f2_64_03, long j1_3f2_81_03)
        {
            String strResult = String.Empty;
                   
            // Third-set subtraction; 0 and 5 give "-5".
            strResult =  (j1_3f2_64_03 - j1_3f2_81_03).ToString();
            return strResult;
        }


        //28d6c595bfb3c41499b954caff95bcbc0CS公式
        public string Formula28d6c595bfb3c41499b954caff95bcbc0(long j1_3f2_64_04, long j1_3f2_81_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_64_04 - j1_3f2_81_04).ToString();
            return strResult;
        }


        //2426CS公式
        public string Formula2426(long j1_3f2_64_03, long j1_3f2_81_03, long j1_3f2_64_04, long j1_3f2_81_04)
        {
            String strResult = String.Empty;
                   
            // -5 against -5 gives "True", because the bound includes equality.
            strResult =  (j1_3f2_64_03 - j1_3f2_81_03  >=  j1_3f2_64_04 - j1_3f2_81_04).ToString();
            return strResult;
        }


        //18f7049171e0d471780590ea8d90d06edCS公式
        public string Formula18f7049171e0d471780590ea8d90d06ed(long j1_3f2_65_03, long j1_3f2_82_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference; 2 and 1 give "1".
            strResult =  (j1_3f2_65_03 - j1_3f2_82_03).ToString();
            return strResult;
        }


        //27ce6cb10a06b4c94a02e408ca10322e0CS公式
        public string Formula27ce6cb10a06b4c94a02e408ca10322e0(long j1_3f2_65_04, long j1_3f2_82_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_65_04 - j1_3f2_82_04).ToString();
            return strResult;
        }


        //2427CS公式
        public string Formula2427(long j1_3f2_65_03, long j1_3f2_82_03, long j1_3f2_65_04, long j1_3f2_82_04)
        {
            String strResult = String.Empty;
                   
            // 1 against 2 gives "False".
            strResult =  (j1_3f2_65_03 - j1_3f2_82_03  >=  j1_3f2_65_04 - j1_3f2_82_04).ToString();
            return strResult;
        }


        //10293ff75e2f2460abb122d1fafd39ea5CS公式
        public string Formula10293ff75e2f2460abb122d1fafd39ea5(long j1_3f2_66_03, long j1_3f2_83_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference of the two arguments.
            strResult =  (j1_3f2_66_03 - j1_3f2_83_03).ToString();
            return strResult;
        }


        //2b7c8b1da8c9d442fa37a761f52701245CS公式
        public string Formula2b7c8b1da8c9d442fa37a761f52701245(long j1_3f2_66_04, long j1_3f2_83_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_66_04 - j1_3f2_83_04).ToString();
            return strResult;
        }


        //2428CS公式
        public string Formula2428(long j1_3f2_66_03, long j1_3f2_83_03, long j1_3f2_66_04, long j1_3f2_83_04)
        {
            String strResult = String.Empty;
                   
            // 7 - 7 = 0 against 3 - 4 = -1 gives "True".
            strResult =  (j1_3f2_66_03 - j1_3f2_83_03  >=  j1_3f2_66_04 - j1_3f2_83_04).ToString();
            return strResult;
        }


        //12ced2666725a47b49966fdaebff6f6c3CS公式
        public string Formula12ced2666725a47b49966fdaebff6f6c3(long j1_3f2_67_03, long j1_3f2_84_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference; 100 and 1 give "99".
            strResult =  (j1_3f2_67_03 - j1_3f2_84_03).ToString();
            return strResult;
        }


        //2fd65a61cf4c345d097bbe76268d6d9ecCS公式
        public string Formula2fd65a61cf4c345d097bbe76268d6d9ec(long j1_3f2_67_04, long j1_3f2_84_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_67_04 - j1_3f2_84_04).ToString();
            return strResult;
        }


        //2429CS公式
        public string Formula2429(long j1_3f2_67_03, long j1_3f2_84_03, long j1_3f2_67_04, long j1_3f2_84_04)
        {
            String strResult = String.Empty;
                   
            // 99 against 100 gives "False", even though "99" would sort after "100" as text.
            strResult =  (j1_3f2_67_03 - j1_3f2_84_03  >=  j1_3f2_67_04 - j1_3f2_84_04).ToString();
            return strResult;
        }


        //18b1c6b82e76b434596413d2df69bb5ecCS公式
        public string Formula18b1c6b82e76b434596413d2df69bb5ec(long j1_3f2_68_03, long j1_3f2_85_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference.
            strResult =  (j1_3f2_68_03 - j1_3f2_85_03).ToString();
            return strResult;
        }


        //211fc20b1398042b7b093bcbe53bad7f8CS公式
        public string Formula211fc20b1398042b7b093bcbe53bad7f8(long j1_3f2_68_04, long j1_3f2_85_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_68_04 - j1_3f2_85_04).ToString();
            return strResult;
        }


        //2430CS公式
        public string Formula2430(long j1_3f2_68_03, long j1_3f2_85_03, long j1_3f2_68_04, long j1_3f2_85_04)
        {
            String strResult = String.Empty;
                   
            // 20 - 5 = 15 against 30 - 20 = 10 gives "True".
            strResult =  (j1_3f2_68_03 - j1_3f2_85_03  >=  j1_3f2_68_04 - j1_3f2_85_04).ToString();
            return strResult;
        }


        //138e5353f849941509b716bb5c2352bdeCS公式
        public string Formula138e5353f849941509b716bb5c2352bde(long j1_3f2_69_03, long j1_3f2_86_03)
        {
            String strResult = String.Empty;
                   
            // Third-set subtraction; -1 and 1 give "-2".
            strResult =  (j1_3f2_69_03 - j1_3f2_86_03).ToString();
            return strResult;
        }


        //2267eade5b1634640991b3427a68f3e33CS公式
        public string Formula2267eade5b1634640991b3427a68f3e33(long j1_3f2_69_04, long j1_3f2_86_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_69_04 - j1_3f2_86_04).ToString();
            return strResult;
        }


        //2431CS公式
        public string Formula2431(long j1_3f2_69_03, long j1_3f2_86_03, long j1_3f2_69_04, long j1_3f2_86_04)
        {
            String strResult = String.Empty;
                   
            // -2 against -2 gives "True".
            strResult =  (j1_3f2_69_03 - j1_3f2_86_03  >=  j1_3f2_69_04 - j1_3f2_86_04).ToString();
            return strResult;
        }


        //11f743cc8dc55415c8609673199942873CS公式
        public string Formula11f743cc8dc55415c8609673199942873(long j1_3f2_70_03, long j1_3f2_87_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference.
            strResult =  (j1_3f2_70_03 - j1_3f2_87_03).ToString();
            return strResult;
        }


        //21030940aedcf4a6fa845edb28cd912a9CS公式
        public string Formula21030940aedcf4a6fa845edb28cd912a9(long j1_3f2_70_04, long j1_3f2_87_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_70_04 - j1_3f2_87_04).ToString();
            return strResult;
        }


        //2432CS公式
        public string Formula2432(long j1_3f2_70_03, long j1_3f2_87_03, long j1_3f2_70_04, long j1_3f2_87_04)
        {
            String strResult = String.Empty;
                   
            // 0 - 0 = 0 against 1 - 0 = 1 gives "False".
            strResult =  (j1_3f2_70_03 - j1_3f2_87_03  >=  j1_3f2_70_04 - j1_3f2_87_04).ToString();
            return strResult;
        }


        //1c6c85c0aa43a424595a1384f37f27666CS公式
        public string Formula1c6c85c0aa43a424595a1384f37f27666(long j1_3f2_71_03, long j1_3f2_88_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference; 12 and 4 give "8".
            strResult =  (j1_3f2_71_03 - j1_3f2_88_03).ToString();
            return strResult;
        }


        //26cd0f44c39744281bac0e5ae8c55b101CS公式
        public string Formula26cd0f44c39744281bac0e5ae8c55b101(long j1_3f2_71_04, long j1_3f2_88_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_71_04 - j1_3f2_88_04).ToString();
            return strResult;
        }


        //2433CS公式
        public string Formula2433(long j1_3f2_71_03, long j1_3f2_88_03, long j1_3f2_71_04, long j1_3f2_88_04)
        {
            String strResult = String.Empty;
                   
            // 8 against 8 gives "True".
            strResult =  (j1_3f2_71_03 - j1_3f2_88_03  >=  j1_3f2_71_04 - j1_3f2_88_04).ToString();
            return strResult;
        }


        //1f9dacf08ea35463cb653fbf8140cb253CS公式
        public string Formula1f9dacf08ea35463cb653fbf8140cb253(long j1_3f2_72_03, long j1_3f2_89_03)
        {
            String strResult = String.Empty;
                   
            // Third-set difference.
            strResult =  (j1_3f2_72_03 - j1_3f2_89_03).ToString();
            return strResult;
        }


        //2ac77eea89f1745728022347341bb5a26CS公式
        public string Formula2ac77eea89f1745728022347341bb5a26(long j1_3f2_72_04, long j1_3f2_89_04)
        {
            String strResult = String.Empty;
                   
            // Fourth-set counterpart.
            strResult =  (j1_3f2_72_04 - j1_3f2_89_04).ToString();
            return strResult;
        }


        //2434CS公式
        public string Formula2434(long j1_3f2_72_03, long j1_3f2_89_03, long j1_3f2_72_04, long j1_3f2_89_04)
        {
            String strResult = String.Empty;
                   
            // Last of the comparisons between the third and fourth sets: 6 - 1 = 5 against 6 - 2 =
            // 4 gives "True".
            strResult =  (j1_3f2_72_03 - j1_3f2_89_03  >=  j1_3f2_72_04 - j1_3f2_89_04).ToString();
            return strResult;
        }


        //19c7cbdf402a1453f85291bb2d5c2b64dCS公式
        public string Formula19c7cbdf402a1453f85291bb2d5c2b64d(long j1_3f2_02_02, long j1_3f2_76_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula2639f9da69a6e4633a953fe901eda5a76, so the two return
            // identical text for identical arguments. This group compares the second set against
            // the third.
            strResult =  (j1_3f2_02_02 - j1_3f2_76_02).ToString();
            return strResult;
        }


        //2a35b383fae284b8897eb1a4af7307a44CS公式
        public string Formula2a35b383fae284b8897eb1a4af7307a44(long j1_3f2_02_03, long j1_3f2_76_03)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula1e2a45f133bb14ef4b694c96293a690d2.
            strResult =  (j1_3f2_02_03 - j1_3f2_76_03).ToString();
            return strResult;
        }


        //2435CS公式
        public string Formula2435(long j1_3f2_02_02, long j1_3f2_76_02, long j1_3f2_02_03, long j1_3f2_76_03)
        {
            String strResult = String.Empty;
                   
            // Its left side matches the right side of Formula2407, and its right side matches the
            // left side of Formula2421, so with consistent inputs the three test adjacent pairs of
            // the first four sets. With set differences 75, 70, 70, 72, the three methods give
            // "True", "True" and "False".
            strResult =  (j1_3f2_02_02 - j1_3f2_76_02  >=  j1_3f2_02_03 - j1_3f2_76_03).ToString();
            return strResult;
        }


        //1a7ffc0f9a17b4e059da00b320a227709CS公式
        public string Formula1a7ffc0f9a17b4e059da00b320a227709(long j1_3f2_03_02, long j1_3f2_77_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula2f0c9291ae92f42038ba0d83611d8a484.
            strResult =  (j1_3f2_03_02 - j1_3f2_77_02).ToString();
            return strResult;
        }


        //292eeee6da43f45c09e566da037ff3504CS公式
        public string Formula292eeee6da43f45c09e566da037ff3504(long j1_3f2_03_03, long j1_3f2_77_03)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula19ba3c0e0be7346a1aef3b442edffb2ae.
            strResult =  (j1_3f2_03_03 - j1_3f2_77_03).ToString();
            return strResult;
        }


        //2436CS公式
        public string Formula2436(long j1_3f2_03_02, long j1_3f2_77_02, long j1_3f2_03_03, long j1_3f2_77_03)
        {
            String strResult = String.Empty;
                   
            // Second-set difference against third-set difference: 3, 1, 4, 1 gives 2 >= 3, which
            // is "False".
            strResult =  (j1_3f2_03_02 - j1_3f2_77_02  >=  j1_3f2_03_03 - j1_3f2_77_03).ToString();
            return strResult;
        }


        //1181f4fa160164e9b992272c59c47443aCS公式
        public string Formula1181f4fa160164e9b992272c59c47443a(long j1_3f2_12_02, long j1_3f2_78_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula23cf371880e744bfdb34511afa31b30ed.
            strResult =  (j1_3f2_12_02 - j1_3f2_78_02).ToString();
            return strResult;
        }


        //2ffb6d0e602324d49a8746bf90679e075CS公式
        public string Formula2ffb6d0e602324d49a8746bf90679e075(long j1_3f2_12_03, long j1_3f2_78_03)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula139c5ff9ccdef473e880b96393ac5a8bb.
            strResult =  (j1_3f2_12_03 - j1_3f2_78_03).ToString();
            return strResult;
        }


        //2437CS公式
        public string Formula2437(long j1_3f2_12_02, long j1_3f2_78_02, long j1_3f2_12_03, long j1_3f2_78_03)
        {
            String strResult = String.Empty;
                   
            // 9 - 4 = 5 against 8 - 3 = 5 gives "True".
            strResult =  (j1_3f2_12_02 - j1_3f2_78_02  >=  j1_3f2_12_03 - j1_3f2_78_03).ToString();
            return strResult;
        }


        //187e746619f4846a7856fdf72d4fc55a6CS公式
        public string Formula187e746619f4846a7856fdf72d4fc55a6(long j1_3f2_30_02, long j1_3f2_79_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula2dd8d1274207e4b5991fc021b5b2d1db7.
            strResult =  (j1_3f2_30_02 - j1_3f2_79_02).ToString();
            return strResult;
        }


        //21ce121e19f4440488fd1d5c4bbd436d1CS公式
        public string Formula21ce121e19f4440488fd1d5c4bbd436d1(long j1_3f2_30_03, long j1_3f2_79_03)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula1b73ce07c8bdf493285682529f724b19d.
            strResult =  (j1_3f2_30_03 - j1_3f2_79_03).ToString();
            return strResult;
        }


        //2438CS公式
        public string Formula2438(long j1_3f2_30_02, long j1_3f2_79_02, long j1_3f2_30_03, long j1_3f2_79_03)
        {
            String strResult = String.Empty;
                   
            // -1 against 0 gives "False".
            strResult =  (j1_3f2_30_02 - j1_3f2_79_02  >=  j1_3f2_30_03 - j1_3f2_79_03).ToString();
            return strResult;
        }


        //140e98958f9404ed1934ef1d166d7cce1CS公式
        public string Formula140e98958f9404ed1934ef1d166d7cce1(long j1_3f2_63_02, long j1_3f2_80_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula2c8a2e491b08e43378263c3f0f66e2d48.
            strResult =  (j1_3f2_63_02 - j1_3f2_80_02).ToString();
            return strResult;
        }


        //26b6e8da3cc9e41b693aab9299e57291aCS公式
        public string Formula26b6e8da3cc9e41b693aab9299e57291a(long j1_3f2_63_03, long j1_3f2_80_03)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula160a7d214a7924ad9a03f30a245cee392.
            strResult =  (j1_3f2_63_03 - j1_3f2_80_03).ToString();
            return strResult;
        }


        //2439CS公式
        public string Formula2439(long j1_3f2_63_02, long j1_3f2_80_02, long j1_3f2_63_03, long j1_3f2_80_03)
        {
            String strResult = String.Empty;
                   
            // 40 - 10 = 30 against 50 - 25 = 25 gives "True".
            strResult =  (j1_3f2_63_02 - j1_3f2_80_02  >=  j1_3f2_63_03 - j1_3f2_80_03).ToString();
            return strResult;
        }


        //1ec5585c5537c48dbacd6477d3dc93470CS公式
        public string Formula1ec5585c5537c48dbacd6477d3dc93470(long j1_3f2_64_02, long j1_3f2_81_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula25485b9070722485798a5e1d07b180249.
            strResult =  (j1_3f2_64_02 - j1_3f2_81_02).ToString();
            return strResult;
        }


        //25642920ae6d249ab943a5383d3fb0c07CS公式
        public string Formula25642920ae6d249ab943a5383d3fb0c07(long j1_3f2_64_03, long j1_3f2_81_03)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula12368a4aa51ed436ebf22ab6b811b9172.
            strResult =  (j1_3f2_64_03 - j1_3f2_81_03).ToString();
            return strResult;
        }


        //2440CS公式
        public string Formula2440(long j1_3f2_64_02, long j1_3f2_81_02, long j1_3f2_64_03, long j1_3f2_81_03)
        {
            String strResult = String.Empty;
                   
            // 0 against 0 gives "True".
            strResult =  (j1_3f2_64_02 - j1_3f2_81_02  >=  j1_3f2_64_03 - j1_3f2_81_03).ToString();
            return strResult;
        }


        //17b759f35aca249108b20e58f5bf61d97CS公式
        public string Formula17b759f35aca249108b20e58f5bf61d97(long j1_3f2_65_02, long j1_3f2_82_02)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula22639dc8606394b3e9d865865496f5f6e.
            strResult =  (j1_3f2_65_02 - j1_3f2_82_02).ToString();
            return strResult;
        }


        //24e5c008afaeb4d83ab3be64a725f4dcfCS公式
        public string Formula24e5c008afaeb4d83ab3be64a725f4dcf(long j1_3f2_65_03, long j1_3f2_82_03)
        {
            String strResult = String.Empty;
                   
            // Same expression as Formula18f7049171e0d471780590ea8d90d06ed.
            strResult =  (j1_3f2_65_03 - j1_3f2_82_03).ToString();
            return strResult;
        }


        //2441CS公式
        public string Formula2441(long j1_3f2_65_02, long j1_3f2_82_02, long j1_3f2_65_03, long j1_3f2_82_03)
        {
            String strResult = String.Empty;
                   
            // 2 - 3 = -1 against 2 - 2 = 0 gives "False".
            strResult =  (j1_3f2_65_02 - j1_3f2_82_02  >=  j1_3f2_65_03 - j1_3f2_82_03).ToString();
            return strResult;
        }
        
        //131819c9255b34c768336fc8dc68cf6acCS公式
        public string Formula131819c9255b34c768336fc8dc68cf6ac(long j1_3f2_66_02, long j1_3f2_83_02)
        {
            String strResult = String.Empty;
     
            // Same expression as Formula27f9a79d5005041808ad630606e65c601; 8 and 3 give "5".
            strResult =  (j1_3f2_66_02 - j1_3f2_83_02).ToString();
            return strResult;
        }
    }
}
