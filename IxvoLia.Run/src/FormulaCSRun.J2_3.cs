/*
 * Evaluates numeric check rules and returns each result as a string. A result is either one
 * argument echoed through ToString, the difference of two arguments, or "True"/"False" from a
 * comparison with a fixed 0.00001 tolerance. Most methods come in threes: two each subtract one
 * value from another within a single column, and the third recomputes both differences inline and
 * tests that the first is not below the second by more than the tolerance. Apart from the subs
 * helper used by one rule, each method reads only its arguments, so the calls can run alone and in
 * any order. Plain ToString formats with the current culture, so a caller parsing the strings back
 * must use the same culture.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
	{
	    #region 内部计算

        /// <summary>
        /// Echoes the argument as text. double.ToString uses the current culture, so 1234.5 may
        /// come back as "1234.5" or "1234,5", and NaN or infinity come back as that culture's
        /// symbols.
        /// </summary>
        public string Formula2ed9cbcc8b6204cbcb9a5208040b09595(double j2_3_86_05)
        {
            // The empty start value is overwritten on the next line, so this method never returns
            // an empty string.
            string str = string.Empty;
            str = j2_3_86_05.ToString();
            return str;
        }

        /// <summary>
        /// Returns "True" when the first two arguments added together, minus the last two, come to
        /// at most 0.00001, and "False" otherwise. Example: 100 + 50 - 120 - 30 = 0 gives "True";
        /// 100 + 50 - 120 - 29.9 = 0.1 gives "False". The tolerance is one-sided: 10 + 0 - 50 - 0 =
        /// -40 also gives "True".
        /// </summary>
        public string Formula430(double j2_2_03_01, double j2_2_04_01, double j2_3_01_05, double j2_3_86_05)
        {
            string str = string.Empty;
            // Any comparison with NaN is false, so a NaN argument, or infinities that cancel into
            // NaN, yields "False" rather than an exception. The sum is built left to right, so
            // rounding in the running total can move a result that is near zero across the
            // threshold.
            str = (j2_2_03_01 + j2_2_04_01 - j2_3_01_05 - j2_3_86_05 <= 0.00001).ToString();
            return str;
        }

        /// <summary>
        /// Echoes one value as culture-formatted text, the same as the first method.
        /// </summary>
        public string Formula1359aa4c7186542868281e531a477b770(double j2_3_87_01)
        {
            string str = string.Empty;
            str = j2_3_87_01.ToString();
            return str;
        }

        /// <summary>
        /// Applies a positivity test only when subs(dqdm, 1, 4) returns one of two literal codes.
        /// For every other dqdm the result stays string.Empty, so callers can get three outcomes:
        /// "True", "False" or an empty string.
        /// </summary>
        public string Formula456(string dqdm, double j2_3_87_01)
        {
            string str = string.Empty;
            // Because || short-circuits, the second subs call runs only when the first comparison
            // fails. String == compares by value, so the returned text must match a code exactly,
            // including case and length.
            if (subs(dqdm, 1, 4) == "6553" || subs(dqdm, 1, 4) == "2327")
            {
                // Subtracting 0 changes nothing, so the test is value > 0.00001. Example: 0.00002
                // gives "True", while 0.000005, 0 or any negative value gives "False".
                str = (j2_3_87_01 - 0 > 0.00001).ToString();
            }
            // Still holds the initial empty string when dqdm matched neither code.
            return str;
        }

        /// <summary>
        /// Echoes the argument as culture-formatted text, with no rounding or validation.
        /// </summary>
        public string Formula1295fcbc140c548f6b98c7ea84266fe80(double j2_3_70_01)
        {
            string str = string.Empty;
            str = j2_3_70_01.ToString();
            return str;
        }

        /// <summary>
        /// Echoes the argument as text, in the same way as the previous method.
        /// </summary>
        public string Formula2075c251e966046c4888a3c42dea8aa0c(double j2_3_90_01)
        {
            string str = string.Empty;
            str = j2_3_90_01.ToString();
            return str;
        }

        /// <summary>
        /// Returns "True" when the first value does not exceed the second by more than 0.00001.
        /// Example: 10 and 10.000005 give -0.000005 and "True"; 10.1 and 10 give 0.1 and "False".
        /// </summary>
        public string Formula465(double j2_3_70_01, double j2_3_90_01)
        {
            string str = string.Empty;
            // Only the upper side is bounded, so any first value below the second passes, however
            // large the gap.
            str = (j2_3_70_01 - j2_3_90_01 <= 0.00001).ToString();
            return str;
        }

        /// <summary>
        /// First leg of a three-method rule: the column 01 difference, returned as text with its
        /// sign. Example: 80 and 30 give "50"; 30 and 80 give "-50".
        /// </summary>
        public string Formula1bb23c1c35777469f9557146718e34073(double j2_3_02_01, double j2_3_87_01)
        {
            string str = string.Empty;
            str = (j2_3_02_01 - j2_3_87_01).ToString();
            return str;
        }

        /// <summary>
        /// Second leg: the same subtraction on the column 02 values, which Formula4671 compares
        /// against the first leg.
        /// </summary>
        public string Formula20abcdea4aae445359a25629c1e7dc6b2(double j2_3_02_02, double j2_3_87_02)
        {
            string str = string.Empty;
            str = (j2_3_02_02 - j2_3_87_02).ToString();
            return str;
        }

        /// <summary>
        /// Recomputes both legs inline instead of calling the two methods above, so it needs
        /// neither of their results. Returns "True" when (a - b) - (c - d) &gt;= -0.00001. Example:
        /// a=80, b=30, c=60, d=20 gives 50 - 40 = 10 and "True"; c=100 gives 50 - 80 = -30 and
        /// "False".
        /// </summary>
        public string Formula4671(double j2_3_02_01, double j2_3_87_01,double j2_3_02_02, double j2_3_87_02)
        {
            string str = string.Empty;
            // The parentheses around the second difference are needed, because without them d
            // would be added instead of subtracted. Equal legs give 0 and pass; a shortfall of
            // 0.000005 still passes, while one of 0.00002 fails.
            str = (j2_3_02_01 - j2_3_87_01 - (j2_3_02_02 - j2_3_87_02) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// Column 01 difference for the 03 and 88 pair. It has no tolerance, so it only reports the
        /// raw value.
        /// </summary>
        public string Formula11ba1576f91914de98f2caf1132c81806(double j2_3_03_01, double j2_3_88_01)
        {
            string str = string.Empty;
            str = (j2_3_03_01 - j2_3_88_01).ToString();
            return str;
        }

        public string Formula24ef909cdd6044ab694506993a2be27ee(double j2_3_03_02, double j2_3_88_02)
        {
            string str = string.Empty;
            str = (j2_3_03_02 - j2_3_88_02).ToString();
            return str;
        }

        /// <summary>
        /// Same lower-bound test as Formula4671, but for the 03 and 88 pair. Example: 12 - 2 = 10
        /// against 9 - 1 = 8 gives 2 and "True".
        /// </summary>
        public string Formula4672(double j2_3_03_01, double j2_3_88_01, double j2_3_03_02, double j2_3_88_02)
        {
            string str = string.Empty;
            str = (j2_3_03_01 - j2_3_88_01 - (j2_3_03_02 - j2_3_88_02) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// Column 01 difference for the 12 and 89 pair, returned unrounded, so 0.1 - 0.3 can print
        /// with binary floating-point noise.
        /// </summary>
        public string Formula15616bee232da437f91335fada7a8c39f(double j2_3_12_01, double j2_3_89_01)
        {
            string str = string.Empty;
            str = (j2_3_12_01 - j2_3_89_01).ToString();
            return str;
        }

        public string Formula2b2eca0bf4a3c4b20907dc0b9014b669c(double j2_3_12_02, double j2_3_89_02)
        {
            string str = string.Empty;
            str = (j2_3_12_02 - j2_3_89_02).ToString();
            return str;
        }

        /// <summary>
        /// "True" unless the column 01 difference for 12 and 89 falls below the column 02
        /// difference by more than 0.00001. Example: legs 5 and 5.00002 give -0.00002 and "False".
        /// </summary>
        public string Formula4673(double j2_3_12_01, double j2_3_89_01, double j2_3_12_02, double j2_3_89_02)
        {
            string str = string.Empty;
            str = (j2_3_12_01 - j2_3_89_01 - (j2_3_12_02 - j2_3_89_02) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// Column 01 difference for the 32 and 90 pair.
        /// </summary>
        public string Formula1477258d8b7724fb3ac7120238e00691e(double j2_3_32_01, double j2_3_90_01)
        {
            string str = string.Empty;
            str = (j2_3_32_01 - j2_3_90_01).ToString();
            return str;
        }

        public string Formula2271927136d2a4c01b08771e4652b3cef(double j2_3_32_02, double j2_3_90_02)
        {
            string str = string.Empty;
            str = (j2_3_32_02 - j2_3_90_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 32 and 90 pair, columns 01 against 02. A NaN anywhere makes the
        /// comparison false, so the result is "False".
        /// </summary>
        public string Formula4674(double j2_3_32_01, double j2_3_90_01, double j2_3_32_02, double j2_3_90_02)
        {
            string str = string.Empty;
            str = (j2_3_32_01 - j2_3_90_01 - (j2_3_32_02 - j2_3_90_02) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// Column 01 difference for the 71 and 91 pair.
        /// </summary>
        public string Formula1b1ac873649c74447b9e0cd35c92ab762(double j2_3_71_01, double j2_3_91_01)
        {
            string str = string.Empty;
            str = (j2_3_71_01 - j2_3_91_01).ToString();
            return str;
        }

        public string Formula23f8ac45ca04e4242b57fd02f6d2f2376(double j2_3_71_02, double j2_3_91_02)
        {
            string str = string.Empty;
            str = (j2_3_71_02 - j2_3_91_02).ToString();
            return str;
        }

        /// <summary>
        /// For 71 and 91 it checks that the column 01 gap is at least the column 02 gap, within
        /// tolerance. Example: 0 - 0 against 3 - 5 gives 0 - (-2) = 2 and "True".
        /// </summary>
        public string Formula4675(double j2_3_71_01, double j2_3_91_01, double j2_3_71_02, double j2_3_91_02)
        {
            string str = string.Empty;
            str = (j2_3_71_01 - j2_3_91_01 - (j2_3_71_02 - j2_3_91_02) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// Column 01 difference for the 72 and 92 pair.
        /// </summary>
        public string Formula125d1c6ff9b6348ea9182bd3271f56597(double j2_3_72_01, double j2_3_92_01)
        {
            string str = string.Empty;
            str = (j2_3_72_01 - j2_3_92_01).ToString();
            return str;
        }

        public string Formula2bc533dc6368b41789b043eb3e4e53958(double j2_3_72_02, double j2_3_92_02)
        {
            string str = string.Empty;
            str = (j2_3_72_02 - j2_3_92_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 72 and 92 pair. The tolerance is absolute, not scaled: near
        /// 1e12 the spacing between doubles is about 0.00024, so the test there is effectively
        /// exact.
        /// </summary>
        public string Formula4676(double j2_3_72_01, double j2_3_92_01, double j2_3_72_02, double j2_3_92_02)
        {
            string str = string.Empty;
            str = (j2_3_72_01 - j2_3_92_01 - (j2_3_72_02 - j2_3_92_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula137e0cbb0ad4b4500a998e5908a1ac99b(double j2_3_73_01, double j2_3_93_01)
        {
            string str = string.Empty;
            str = (j2_3_73_01 - j2_3_93_01).ToString();
            return str;
        }

        public string Formula2531a9a8822e0485baf6976bc27699860(double j2_3_73_02, double j2_3_93_02)
        {
            string str = string.Empty;
            str = (j2_3_73_02 - j2_3_93_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 73 and 93 pair, columns 01 against 02. Example: legs 7 and 7
        /// give 0 and "True".
        /// </summary>
        public string Formula4677(double j2_3_73_01, double j2_3_93_01, double j2_3_73_02, double j2_3_93_02)
        {
            string str = string.Empty;
            str = (j2_3_73_01 - j2_3_93_01 - (j2_3_73_02 - j2_3_93_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula14f6f7754df634b508f2f744f123e502c(double j2_3_74_01, double j2_3_94_01)
        {
            string str = string.Empty;
            str = (j2_3_74_01 - j2_3_94_01).ToString();
            return str;
        }

        public string Formula241ae0cc576f1427e8d6cee29618e83a0(double j2_3_74_02, double j2_3_94_02)
        {
            string str = string.Empty;
            str = (j2_3_74_02 - j2_3_94_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 74 and 94 pair, columns 01 against 02.
        /// </summary>
        public string Formula4678(double j2_3_74_01, double j2_3_94_01, double j2_3_74_02, double j2_3_94_02)
        {
            string str = string.Empty;
            str = (j2_3_74_01 - j2_3_94_01 - (j2_3_74_02 - j2_3_94_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula1bb36113d5d93486780d693dd77a0d935(double j2_3_75_01, double j2_3_95_01)
        {
            string str = string.Empty;
            str = (j2_3_75_01 - j2_3_95_01).ToString();
            return str;
        }

        public string Formula2ceaa03902c254cabb44e7e1684ef0955(double j2_3_75_02, double j2_3_95_02)
        {
            string str = string.Empty;
            str = (j2_3_75_02 - j2_3_95_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 75 and 95 pair, columns 01 against 02. Example: legs -1 and 4
        /// give -5 and "False".
        /// </summary>
        public string Formula4679(double j2_3_75_01, double j2_3_95_01, double j2_3_75_02, double j2_3_95_02)
        {
            string str = string.Empty;
            str = (j2_3_75_01 - j2_3_95_01 - (j2_3_75_02 - j2_3_95_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula1bfd77c935ac942d0b09120b8c845a8bf(double j2_3_76_01, double j2_3_96_01)
        {
            string str = string.Empty;
            str = (j2_3_76_01 - j2_3_96_01).ToString();
            return str;
        }

        public string Formula24cc561c0b6bb47c5951c3c42aa6a266e(double j2_3_76_02, double j2_3_96_02)
        {
            string str = string.Empty;
            str = (j2_3_76_02 - j2_3_96_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 76 and 96 pair, columns 01 against 02.
        /// </summary>
        public string Formula4680(double j2_3_76_01, double j2_3_96_01, double j2_3_76_02, double j2_3_96_02)
        {
            string str = string.Empty;
            str = (j2_3_76_01 - j2_3_96_01 - (j2_3_76_02 - j2_3_96_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula198c293455f42426aaab6764e52a42de8(double j2_3_77_01, double j2_3_97_01)
        {
            string str = string.Empty;
            str = (j2_3_77_01 - j2_3_97_01).ToString();
            return str;
        }

        public string Formula2e340ffd40cd241c1868f33f83f081618(double j2_3_77_02, double j2_3_97_02)
        {
            string str = string.Empty;
            str = (j2_3_77_02 - j2_3_97_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 77 and 97 pair, columns 01 against 02. Two positive infinities
        /// in one leg subtract to NaN, which gives "False".
        /// </summary>
        public string Formula4681(double j2_3_77_01, double j2_3_97_01, double j2_3_77_02, double j2_3_97_02)
        {
            string str = string.Empty;
            str = (j2_3_77_01 - j2_3_97_01 - (j2_3_77_02 - j2_3_97_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula1cbda7484a8284af1ad56226520b45619(double j2_3_78_01, double j2_3_98_01)
        {
            string str = string.Empty;
            str = (j2_3_78_01 - j2_3_98_01).ToString();
            return str;
        }

        public string Formula2a8a10d2667d64bcbb1b862a0c52c650e(double j2_3_78_02, double j2_3_98_02)
        {
            string str = string.Empty;
            str = (j2_3_78_02 - j2_3_98_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 78 and 98 pair, columns 01 against 02.
        /// </summary>
        public string Formula4682(double j2_3_78_01, double j2_3_98_01, double j2_3_78_02, double j2_3_98_02)
        {
            string str = string.Empty;
            str = (j2_3_78_01 - j2_3_98_01 - (j2_3_78_02 - j2_3_98_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula1c62d7a2d0bcd434381497373f2d874c5(double j2_3_79_01, double j2_3_99_01)
        {
            string str = string.Empty;
            str = (j2_3_79_01 - j2_3_99_01).ToString();
            return str;
        }

        public string Formula254110788b43a441b87f0e0b0920017dc(double j2_3_79_02, double j2_3_99_02)
        {
            string str = string.Empty;
            str = (j2_3_79_02 - j2_3_99_02).ToString();
            return str;
        }

        /// <summary>
        /// Lower-bound test for the 79 and 99 pair, columns 01 against 02. Example: legs 2.5 and
        /// 2.499995 give 0.000005 and "True".
        /// </summary>
        public string Formula4683(double j2_3_79_01, double j2_3_99_01, double j2_3_79_02, double j2_3_99_02)
        {
            string str = string.Empty;
            str = (j2_3_79_01 - j2_3_99_01 - (j2_3_79_02 - j2_3_99_02) >= -0.00001).ToString();
            return str;
        }

        public string Formula180439d76668b4c66bf51dd90caab9004(double j2_3_80_01, double j2_3_100_01)
        {
            string str = string.Empty;
            str = (j2_3_80_01 - j2_3_100_01).ToString();
            return str;
        }

        public string Formula23941716e104d4275acb1a23b11e5abac(double j2_3_80_02, double j2_3_100_02)
        {
            string str = string.Empty;
            str = (j2_3_80_02 - j2_3_100_02).ToString();
            return str;
        }

        /// <summary>
        /// Last of the column 01 against 02 checks, for the 80 and 100 pair, with the same -0.00001
        /// lower bound.
        /// </summary>
        public string Formula4684(double j2_3_80_01, double j2_3_100_01, double j2_3_80_02, double j2_3_100_02)
        {
            string str = string.Empty;
            str = (j2_3_80_01 - j2_3_100_01 - (j2_3_80_02 - j2_3_100_02) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// From here the same pattern is repeated with column 04 as the first leg and column 05 as
        /// the second.
        /// </summary>
        public string Formula18b4bbae933fc4e5a8aaa6bd2f19a1e32(double j2_3_02_04, double j2_3_87_04)
        {
            string str = string.Empty;
            str = (j2_3_02_04 - j2_3_87_04).ToString();
            return str;
        }

        public string Formula20575f1b293a847c2bbedff83f7801928(double j2_3_02_05, double j2_3_87_05)
        {
            string str = string.Empty;
            str = (j2_3_02_05 - j2_3_87_05).ToString();
            return str;
        }

        /// <summary>
        /// Compares the column 04 difference of 02 and 87 with the column 05 difference. Example:
        /// 20 - 5 = 15 against 14 - 4 = 10 gives 5 and "True".
        /// </summary>
        public string Formula4699(double j2_3_02_04, double j2_3_87_04, double j2_3_02_05, double j2_3_87_05)
        {
            string str = string.Empty;
            str = (j2_3_02_04 - j2_3_87_04 - (j2_3_02_05 - j2_3_87_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula1fc05419adcde4f809128fc2d6ca61db0(double j2_3_03_04, double j2_3_88_04)
        {
            string str = string.Empty;
            str = (j2_3_03_04 - j2_3_88_04).ToString();
            return str;
        }

        public string Formula2d49beaf222fd4d608ca79cd8a3dbbeb6(double j2_3_03_05, double j2_3_88_05)
        {
            string str = string.Empty;
            str = (j2_3_03_05 - j2_3_88_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 lower-bound test for the 03 and 88 pair.
        /// </summary>
        public string Formula4700(double j2_3_03_04, double j2_3_88_04, double j2_3_03_05, double j2_3_88_05)
        {
            string str = string.Empty;
            str = (j2_3_03_04 - j2_3_88_04 - (j2_3_03_05 - j2_3_88_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula1e08da7d86b1746ba9062b1e2731e54ac(double j2_3_12_04, double j2_3_89_04)
        {
            string str = string.Empty;
            str = (j2_3_12_04 - j2_3_89_04).ToString();
            return str;
        }

        public string Formula28328a694932e4bfaab3e61fd6eb8866d(double j2_3_12_05, double j2_3_89_05)
        {
            string str = string.Empty;
            str = (j2_3_12_05 - j2_3_89_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 12 and 89 pair. Example: legs 0 and 0.00001
        /// give -0.00001, which equals the bound, so "True".
        /// </summary>
        public string Formula4701(double j2_3_12_04, double j2_3_89_04, double j2_3_12_05, double j2_3_89_05)
        {
            string str = string.Empty;
            str = (j2_3_12_04 - j2_3_89_04 - (j2_3_12_05 - j2_3_89_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula16625a2dfbe604de1a9e4846726f54b37(double j2_3_32_04, double j2_3_90_04)
        {
            string str = string.Empty;
            str = (j2_3_32_04 - j2_3_90_04).ToString();
            return str;
        }

        public string Formula2b7711dfb0a9b45fbbbcbc5c7d621dafb(double j2_3_32_05, double j2_3_90_05)
        {
            string str = string.Empty;
            str = (j2_3_32_05 - j2_3_90_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 32 and 90 pair.
        /// </summary>
        public string Formula4702(double j2_3_32_04, double j2_3_90_04, double j2_3_32_05, double j2_3_90_05)
        {
            string str = string.Empty;
            str = (j2_3_32_04 - j2_3_90_04 - (j2_3_32_05 - j2_3_90_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula15d3af74ce9ba4f63ac851209fa9a2c1b(double j2_3_71_04, double j2_3_91_04)
        {
            string str = string.Empty;
            str = (j2_3_71_04 - j2_3_91_04).ToString();
            return str;
        }

        public string Formula2bac59251c6b0422783f6fd245e3ffff1(double j2_3_71_05, double j2_3_91_05)
        {
            string str = string.Empty;
            str = (j2_3_71_05 - j2_3_91_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 71 and 91 pair. Example: legs 3 and 10 give -7
        /// and "False".
        /// </summary>
        public string Formula4703(double j2_3_71_04, double j2_3_91_04, double j2_3_71_05, double j2_3_91_05)
        {
            string str = string.Empty;
            str = (j2_3_71_04 - j2_3_91_04 - (j2_3_71_05 - j2_3_91_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula1d59d0d96df7e402eb7e9ce88651f2479(double j2_3_72_04, double j2_3_92_04)
        {
            string str = string.Empty;
            str = (j2_3_72_04 - j2_3_92_04).ToString();
            return str;
        }

        public string Formula233d113fcb3d842fe86a57c5be884283f(double j2_3_72_05, double j2_3_92_05)
        {
            string str = string.Empty;
            str = (j2_3_72_05 - j2_3_92_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 72 and 92 pair.
        /// </summary>
        public string Formula4704(double j2_3_72_04, double j2_3_92_04, double j2_3_72_05, double j2_3_92_05)
        {
            string str = string.Empty;
            str = (j2_3_72_04 - j2_3_92_04 - (j2_3_72_05 - j2_3_92_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula1aaf90b538cc74b5ea9c0ea3ecbaa0e92(double j2_3_73_04, double j2_3_93_04)
        {
            string str = string.Empty;
            str = (j2_3_73_04 - j2_3_93_04).ToString();
            return str;
        }

        public string Formula280a6d9cf47264f609e7a016de316a4cb(double j2_3_73_05, double j2_3_93_05)
        {
            string str = string.Empty;
            str = (j2_3_73_05 - j2_3_93_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 73 and 93 pair. Negative legs are allowed: -4
        /// against -6 gives 2 and "True".
        /// </summary>
        public string Formula4705(double j2_3_73_04, double j2_3_93_04, double j2_3_73_05, double j2_3_93_05)
        {
            string str = string.Empty;
            str = (j2_3_73_04 - j2_3_93_04 - (j2_3_73_05 - j2_3_93_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula13ea7fc04e57344aa8127c8fcfc359384(double j2_3_74_04, double j2_3_94_04)
        {
            string str = string.Empty;
            str = (j2_3_74_04 - j2_3_94_04).ToString();
            return str;
        }

        public string Formula227381b4fd69341a5b7d6eda6026aa444(double j2_3_74_05, double j2_3_94_05)
        {
            string str = string.Empty;
            str = (j2_3_74_05 - j2_3_94_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 74 and 94 pair.
        /// </summary>
        public string Formula4706(double j2_3_74_04, double j2_3_94_04, double j2_3_74_05, double j2_3_94_05)
        {
            string str = string.Empty;
            str = (j2_3_74_04 - j2_3_94_04 - (j2_3_74_05 - j2_3_94_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula13e654558835c4e558f126c5a1ce2833e(double j2_3_75_04, double j2_3_95_04)
        {
            string str = string.Empty;
            str = (j2_3_75_04 - j2_3_95_04).ToString();
            return str;
        }

        public string Formula245fb381082d24b1b885035e371706323(double j2_3_75_05, double j2_3_95_05)
        {
            string str = string.Empty;
            str = (j2_3_75_05 - j2_3_95_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 75 and 95 pair.
        /// </summary>
        public string Formula4707(double j2_3_75_04, double j2_3_95_04, double j2_3_75_05, double j2_3_95_05)
        {
            string str = string.Empty;
            str = (j2_3_75_04 - j2_3_95_04 - (j2_3_75_05 - j2_3_95_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula1cd77a718953e42f7a99cc3c404e81556(double j2_3_76_04, double j2_3_96_04)
        {
            string str = string.Empty;
            str = (j2_3_76_04 - j2_3_96_04).ToString();
            return str;
        }

        public string Formula2c3de6b79f7ac4eeb8f14da5a10fd6f29(double j2_3_76_05, double j2_3_96_05)
        {
            string str = string.Empty;
            str = (j2_3_76_05 - j2_3_96_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 76 and 96 pair. Example: legs 100 and 100.5
        /// give -0.5 and "False".
        /// </summary>
        public string Formula4708(double j2_3_76_04, double j2_3_96_04, double j2_3_76_05, double j2_3_96_05)
        {
            string str = string.Empty;
            str = (j2_3_76_04 - j2_3_96_04 - (j2_3_76_05 - j2_3_96_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula1e4b2025c097a4c40b362841eaaaaeefa(double j2_3_77_04, double j2_3_97_04)
        {
            string str = string.Empty;
            str = (j2_3_77_04 - j2_3_97_04).ToString();
            return str;
        }

        public string Formula285143e9516ae4188917e57b40c9483aa(double j2_3_77_05, double j2_3_97_05)
        {
            string str = string.Empty;
            str = (j2_3_77_05 - j2_3_97_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 77 and 97 pair.
        /// </summary>
        public string Formula4709(double j2_3_77_04, double j2_3_97_04, double j2_3_77_05, double j2_3_97_05)
        {
            string str = string.Empty;
            str = (j2_3_77_04 - j2_3_97_04 - (j2_3_77_05 - j2_3_97_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula1d69c166725694f409e1fe393b475972a(double j2_3_78_04, double j2_3_98_04)
        {
            string str = string.Empty;
            str = (j2_3_78_04 - j2_3_98_04).ToString();
            return str;
        }

        public string Formula2e4528d32e88d4fa3b5b465723b00e5e7(double j2_3_78_05, double j2_3_98_05)
        {
            string str = string.Empty;
            str = (j2_3_78_05 - j2_3_98_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 78 and 98 pair.
        /// </summary>
        public string Formula4710(double j2_3_78_04, double j2_3_98_04, double j2_3_78_05, double j2_3_98_05)
        {
            string str = string.Empty;
            str = (j2_3_78_04 - j2_3_98_04 - (j2_3_78_05 - j2_3_98_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula15488245a15bb427ead6b8395b8087f1b(double j2_3_79_04, double j2_3_99_04)
        {
            string str = string.Empty;
            str = (j2_3_79_04 - j2_3_99_04).ToString();
            return str;
        }

        public string Formula258e92c3b1108433489a41d7bca9a607f(double j2_3_79_05, double j2_3_99_05)
        {
            string str = string.Empty;
            str = (j2_3_79_05 - j2_3_99_05).ToString();
            return str;
        }

        /// <summary>
        /// Column 04 against column 05 test for the 79 and 99 pair.
        /// </summary>
        public string Formula4711(double j2_3_79_04, double j2_3_99_04, double j2_3_79_05, double j2_3_99_05)
        {
            string str = string.Empty;
            str = (j2_3_79_04 - j2_3_99_04 - (j2_3_79_05 - j2_3_99_05) >= -0.00001).ToString();
            return str;
        }

        public string Formula107276a5b065a4829a53ef2c47a88e74d(double j2_3_80_04, double j2_3_100_04)
        {
            string str = string.Empty;
            str = (j2_3_80_04 - j2_3_100_04).ToString();
            return str;
        }

        public string Formula24fa150aec8a546d39090a5eeec394035(double j2_3_80_05, double j2_3_100_05)
        {
            string str = string.Empty;
            str = (j2_3_80_05 - j2_3_100_05).ToString();
            return str;
        }

        /// <summary>
        /// Last column 04 against column 05 test, for the 80 and 100 pair.
        /// </summary>
        public string Formula4712(double j2_3_80_04, double j2_3_100_04, double j2_3_80_05, double j2_3_100_05)
        {
            string str = string.Empty;
            str = (j2_3_80_04 - j2_3_100_04 - (j2_3_80_05 - j2_3_100_05) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// From here the pattern is repeated once more, with column 03 as the first leg and column
        /// 04 as the second.
        /// </summary>
        public string Formula11fb9ed79a84249cb804f67e6e6d8514b(double j2_3_02_03, double j2_3_87_03)
        {
            string str = string.Empty;
            str = (j2_3_02_03 - j2_3_87_03).ToString();
            return str;
        }

        /// <summary>
        /// Computes exactly the same difference as Formula18b4bbae933fc4e5a8aaa6bd2f19a1e32, so
        /// both return identical text for the same inputs.
        /// </summary>
        public string Formula2af04f95ffe4e4bfb8cb8082764391cd7(double j2_3_02_04, double j2_3_87_04)
        {
            string str = string.Empty;
            str = (j2_3_02_04 - j2_3_87_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for 02 and 87. Example: 9 - 1 = 8 against 6 - 0 = 6
        /// gives 2 and "True".
        /// </summary>
        public string Formula4713(double j2_3_02_03, double j2_3_87_03, double j2_3_02_04, double j2_3_87_04)
        {
            string str = string.Empty;
            str = (j2_3_02_03 - j2_3_87_03 - (j2_3_02_04 - j2_3_87_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula146fa2b11315e48488e1d3a50311ae188(double j2_3_03_03, double j2_3_88_03)
        {
            string str = string.Empty;
            str = (j2_3_03_03 - j2_3_88_03).ToString();
            return str;
        }

        public string Formula21dfb81a496334ff48526ff163d3edc3a(double j2_3_03_04, double j2_3_88_04)
        {
            string str = string.Empty;
            str = (j2_3_03_04 - j2_3_88_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 03 and 88 pair.
        /// </summary>
        public string Formula4714(double j2_3_03_03, double j2_3_88_03, double j2_3_03_04, double j2_3_88_04)
        {
            string str = string.Empty;
            str = (j2_3_03_03 - j2_3_88_03 - (j2_3_03_04 - j2_3_88_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula1a9d04f1822214eb2bce1b00cc0391a99(double j2_3_12_03, double j2_3_89_03)
        {
            string str = string.Empty;
            str = (j2_3_12_03 - j2_3_89_03).ToString();
            return str;
        }

        public string Formula2cc33c40ec42b4e15bbeb68fb6ada2254(double j2_3_12_04, double j2_3_89_04)
        {
            string str = string.Empty;
            str = (j2_3_12_04 - j2_3_89_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 12 and 89 pair. Example: legs 1 and 1.00002
        /// give -0.00002 and "False".
        /// </summary>
        public string Formula4715(double j2_3_12_03, double j2_3_89_03, double j2_3_12_04, double j2_3_89_04)
        {
            string str = string.Empty;
            str = (j2_3_12_03 - j2_3_89_03 - (j2_3_12_04 - j2_3_89_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula16f99bf970dcc4311a10a685661ef7042(double j2_3_32_03, double j2_3_90_03)
        {
            string str = string.Empty;
            str = (j2_3_32_03 - j2_3_90_03).ToString();
            return str;
        }

        public string Formula20b338d061fb74f9ea12f896b159eb438(double j2_3_32_04, double j2_3_90_04)
        {
            string str = string.Empty;
            str = (j2_3_32_04 - j2_3_90_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 32 and 90 pair.
        /// </summary>
        public string Formula4716(double j2_3_32_03, double j2_3_90_03, double j2_3_32_04, double j2_3_90_04)
        {
            string str = string.Empty;
            str = (j2_3_32_03 - j2_3_90_03 - (j2_3_32_04 - j2_3_90_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula199dd61b6608b475a859de0ccf2c718da(double j2_3_71_03, double j2_3_91_03)
        {
            string str = string.Empty;
            str = (j2_3_71_03 - j2_3_91_03).ToString();
            return str;
        }

        public string Formula2064cfe083ee14cca972127626ca39af4(double j2_3_71_04, double j2_3_91_04)
        {
            string str = string.Empty;
            str = (j2_3_71_04 - j2_3_91_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 71 and 91 pair.
        /// </summary>
        public string Formula4717(double j2_3_71_03, double j2_3_91_03, double j2_3_71_04, double j2_3_91_04)
        {
            string str = string.Empty;
            str = (j2_3_71_03 - j2_3_91_03 - (j2_3_71_04 - j2_3_91_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula1a2d87dca99e04925a20f531257ebaff6(double j2_3_72_03, double j2_3_92_03)
        {
            string str = string.Empty;
            str = (j2_3_72_03 - j2_3_92_03).ToString();
            return str;
        }

        public string Formula26d7957137cd243c5ae22c5649ab744e9(double j2_3_72_04, double j2_3_92_04)
        {
            string str = string.Empty;
            str = (j2_3_72_04 - j2_3_92_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 72 and 92 pair. Example: all four values 0
        /// gives 0 and "True".
        /// </summary>
        public string Formula4718(double j2_3_72_03, double j2_3_92_03, double j2_3_72_04, double j2_3_92_04)
        {
            string str = string.Empty;
            str = (j2_3_72_03 - j2_3_92_03 - (j2_3_72_04 - j2_3_92_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula1406eb24240114cfaa4731fa8763878ec(double j2_3_73_03, double j2_3_93_03)
        {
            string str = string.Empty;
            str = (j2_3_73_03 - j2_3_93_03).ToString();
            return str;
        }

        public string Formula2e180559beb8d4ecba384ba8794a47cc0(double j2_3_73_04, double j2_3_93_04)
        {
            string str = string.Empty;
            str = (j2_3_73_04 - j2_3_93_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 73 and 93 pair.
        /// </summary>
        public string Formula4719(double j2_3_73_03, double j2_3_93_03, double j2_3_73_04, double j2_3_93_04)
        {
            string str = string.Empty;
            str = (j2_3_73_03 - j2_3_93_03 - (j2_3_73_04 - j2_3_93_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula1cfa03457c6fc4d8b8efe4583fe3ea885(double j2_3_74_03, double j2_3_94_03)
        {
            string str = string.Empty;
            str = (j2_3_74_03 - j2_3_94_03).ToString();
            return str;
        }

        public string Formula22a117c9dba7546fb9f30ebcfe3720dbb(double j2_3_74_04, double j2_3_94_04)
        {
            string str = string.Empty;
            str = (j2_3_74_04 - j2_3_94_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 74 and 94 pair.
        /// </summary>
        public string Formula4720(double j2_3_74_03, double j2_3_94_03, double j2_3_74_04, double j2_3_94_04)
        {
            string str = string.Empty;
            str = (j2_3_74_03 - j2_3_94_03 - (j2_3_74_04 - j2_3_94_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula11c2b2726fae047a19ec2286513f573f2(double j2_3_75_03, double j2_3_95_03)
        {
            string str = string.Empty;
            str = (j2_3_75_03 - j2_3_95_03).ToString();
            return str;
        }

        public string Formula272502266b5bf4b168212c7d8ae566d9a(double j2_3_75_04, double j2_3_95_04)
        {
            string str = string.Empty;
            str = (j2_3_75_04 - j2_3_95_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 75 and 95 pair. Example: legs -2 and -2.000004
        /// give 0.000004 and "True".
        /// </summary>
        public string Formula4721(double j2_3_75_03, double j2_3_95_03, double j2_3_75_04, double j2_3_95_04)
        {
            string str = string.Empty;
            str = (j2_3_75_03 - j2_3_95_03 - (j2_3_75_04 - j2_3_95_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula1e73cd11a42684ec7807a478a7cec5094(double j2_3_76_03, double j2_3_96_03)
        {
            string str = string.Empty;
            str = (j2_3_76_03 - j2_3_96_03).ToString();
            return str;
        }

        public string Formula2ecb14c2d610846a583d66d6fc5042e24(double j2_3_76_04, double j2_3_96_04)
        {
            string str = string.Empty;
            str = (j2_3_76_04 - j2_3_96_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 76 and 96 pair.
        /// </summary>
        public string Formula4722(double j2_3_76_03, double j2_3_96_03, double j2_3_76_04, double j2_3_96_04)
        {
            string str = string.Empty;
            str = (j2_3_76_03 - j2_3_96_03 - (j2_3_76_04 - j2_3_96_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula10df710bbb7b4425d8b44132cd0222da8(double j2_3_77_03, double j2_3_97_03)
        {
            string str = string.Empty;
            str = (j2_3_77_03 - j2_3_97_03).ToString();
            return str;
        }

        public string Formula2466bc056398946d1953f4e81935a7874(double j2_3_77_04, double j2_3_97_04)
        {
            string str = string.Empty;
            str = (j2_3_77_04 - j2_3_97_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 77 and 97 pair.
        /// </summary>
        public string Formula4723(double j2_3_77_03, double j2_3_97_03, double j2_3_77_04, double j2_3_97_04)
        {
            string str = string.Empty;
            str = (j2_3_77_03 - j2_3_97_03 - (j2_3_77_04 - j2_3_97_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula1e9c02bee4703496884339f084a4d93bd(double j2_3_78_03, double j2_3_98_03)
        {
            string str = string.Empty;
            str = (j2_3_78_03 - j2_3_98_03).ToString();
            return str;
        }

        public string Formula249013ee5ec7349d9bed1bd0c410f49e8(double j2_3_78_04, double j2_3_98_04)
        {
            string str = string.Empty;
            str = (j2_3_78_04 - j2_3_98_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 78 and 98 pair.
        /// </summary>
        public string Formula4724(double j2_3_78_03, double j2_3_98_03, double j2_3_78_04, double j2_3_98_04)
        {
            string str = string.Empty;
            str = (j2_3_78_03 - j2_3_98_03 - (j2_3_78_04 - j2_3_98_04) >= -0.00001).ToString();
            return str;
        }

        public string Formula1290e001b25624993bca748a776c62d13(double j2_3_79_03, double j2_3_99_03)
        {
            string str = string.Empty;
            str = (j2_3_79_03 - j2_3_99_03).ToString();
            return str;
        }

        public string Formula28f3a5f4f542e49469dc28dedba97ab3b(double j2_3_79_04, double j2_3_99_04)
        {
            string str = string.Empty;
            str = (j2_3_79_04 - j2_3_99_04).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 against column 04 test for the 79 and 99 pair. As in every check here, a NaN
        /// leg gives "False".
        /// </summary>
        public string Formula4725(double j2_3_79_03, double j2_3_99_03, double j2_3_79_04, double j2_3_99_04)
        {
            string str = string.Empty;
            str = (j2_3_79_03 - j2_3_99_03 - (j2_3_79_04 - j2_3_99_04) >= -0.00001).ToString();
            return str;
        }

        /// <summary>
        /// Column 03 difference for the 80 and 100 pair, returned as signed culture-formatted text.
        /// Example: 15 and 40 give "-25".
        /// </summary>
        public string Formula12ca90193e39b4feeb1b1756b8f547d84(double j2_3_80_03, double j2_3_100_03)
        {
            string str = string.Empty;
            str = (j2_3_80_03 - j2_3_100_03).ToString();
            return str;
        }

	    #endregion
	}
}
