/*
 * Evaluates fixed arithmetic formulas and tolerance checks over double inputs and returns every
 * result as a string. Most methods come in groups of three: two return a difference or a sum of
 * inputs, and the third tests a relation between those same quantities with a 0.00001 tolerance,
 * recomputing them from the raw inputs. Checks return "True" or "False" from bool.ToString.
 * Formula901 and Formula902 can also return an empty string when their precondition is not met. No
 * method reads or writes fields, so calls need no particular order, and because the class derives
 * from MarshalByRefObject, an instance living in another application domain is reached through a
 * proxy.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
        /// <summary>
        /// Returns j2_3_80_04 minus j2_3_100_04 as text. double.ToString() formats with the current
        /// culture, so the decimal separator and digits shown depend on the calling thread. This is
        /// the right-hand difference that Formula4726 compares.
        /// </summary>
        public string Formula2d04e1f562de047cbb8ab5d6c790592ac(double j2_3_80_04, double j2_3_100_04)
        {
            // The empty initial value is overwritten on the next line. Only the guarded methods
            // Formula901 and Formula902 can actually return string.Empty.
            string returnValue = string.Empty;
            returnValue = ( j2_3_80_04 - j2_3_100_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// True when the _03 difference (j2_3_80_03 - j2_3_100_03) is at least the _04 difference,
        /// allowing it to fall short by up to 0.00001. Example: 10-4=6 against 8-3=5 gives 1 ≥
        /// -0.00001, so "True". 5 against 6 gives -1, so "False".
        /// </summary>
        public string Formula4726(double j2_3_80_03, double j2_3_100_03, double j2_3_80_04, double j2_3_100_04)
        {
            string returnValue = string.Empty;
            // The negative tolerance absorbs binary rounding. 0.3 - 0.1 evaluates to
            // 0.19999999999999998, so comparing it with 0.2 - 0.0 gives about -2.8e-17, which
            // passes here but would fail a plain >= 0. A NaN input makes the comparison false, so
            // the method returns "False" rather than throwing.
            returnValue = ( (j2_3_80_03 - j2_3_100_03 - (j2_3_80_04 - j2_3_100_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Starts the triple for the j2_3f_02 / j2_3f_84 pair: returns their _02 difference, which
        /// is the left-hand side of Formula4778.
        /// </summary>
        public string Formula1b1979101d9c5414b86fd58e9f0382bbc(double j2_3f_02_02, double j2_3f_84_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_02_02 - j2_3f_84_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the same pair, which is the right-hand side of
        /// Formula4778. Formula122ffc85020834ab3972e21b452fcb2d8 computes the identical value for
        /// the later _03 versus _04 triple.
        /// </summary>
        public string Formula29b864710f4d04d94af426d89e047adf1(double j2_3f_02_03, double j2_3f_84_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_02_03 - j2_3f_84_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// True when (j2_3f_02_02 - j2_3f_84_02) is not smaller than (j2_3f_02_03 - j2_3f_84_03) by
        /// more than 0.00001. The parameter order matters: swapping the _02 and _03 pairs turns the
        /// check into its reverse.
        /// </summary>
        public string Formula4778(double j2_3f_02_02, double j2_3f_84_02, double j2_3f_02_03, double j2_3f_84_03)
        {
            string returnValue = string.Empty;
            // Both differences are recomputed from the doubles instead of taken from the string
            // results above, so no formatted text is parsed and the current culture cannot affect
            // the outcome.
            returnValue = ( (j2_3f_02_02 - j2_3f_84_02 - (j2_3f_02_03 - j2_3f_84_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same pattern as the 02/84 triple, applied to the j2_3f_03 / j2_3f_85 pair: this returns
        /// the _02 difference.
        /// </summary>
        public string Formula1c60d9dfb57f74d6a96caf3bc40048e6f(double j2_3f_03_02, double j2_3f_85_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_03_02 - j2_3f_85_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 03/85 pair, which Formula4779 uses as its right-hand
        /// side.
        /// </summary>
        public string Formula201447db40c0842b089132bdbe95da555(double j2_3f_03_03, double j2_3f_85_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_03_03 - j2_3f_85_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Example: 12-2=10 against 9.5-0=9.5 gives 0.5, so "True". If the _03 difference rises to
        /// 10.000001, the result is -0.000001, still within tolerance, so "True" as well.
        /// </summary>
        public string Formula4779(double j2_3f_03_02, double j2_3f_85_02, double j2_3f_03_03, double j2_3f_85_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_03_02 - j2_3f_85_02 - (j2_3f_03_03 - j2_3f_85_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_12 / j2_3f_86 pair, the left-hand side of
        /// Formula4780.
        /// </summary>
        public string Formula1927d00ef1b144efb9f4cdb5effb33481(double j2_3f_12_02, double j2_3f_86_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_12_02 - j2_3f_86_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 12/86 pair, the right-hand side of Formula4780.
        /// </summary>
        public string Formula26909e0937eb74ec780c7a01c5786ceb7(double j2_3f_12_03, double j2_3f_86_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_12_03 - j2_3f_86_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 12/86 pair. An overflow to infinity on both sides yields
        /// infinity minus infinity = NaN, so "False".
        /// </summary>
        public string Formula4780(double j2_3f_12_02, double j2_3f_86_02, double j2_3f_12_03, double j2_3f_86_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_12_02 - j2_3f_86_02 - (j2_3f_12_03 - j2_3f_86_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_32 / j2_3f_87 pair, the left-hand side of
        /// Formula4781.
        /// </summary>
        public string Formula1d4cc9e6a666d48758c76455e889c96c8(double j2_3f_32_02, double j2_3f_87_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_32_02 - j2_3f_87_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 32/87 pair, the right-hand side of Formula4781.
        /// </summary>
        public string Formula2cf06a723a1a44b138e008ac32b71f1c5(double j2_3f_32_03, double j2_3f_87_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_32_03 - j2_3f_87_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// True unless the _03 difference of the 32/87 pair exceeds the _02 difference by more than
        /// 0.00001.
        /// </summary>
        public string Formula4781(double j2_3f_32_02, double j2_3f_87_02, double j2_3f_32_03, double j2_3f_87_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_32_02 - j2_3f_87_02 - (j2_3f_32_03 - j2_3f_87_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// The triples that follow pair the j2_3f_71 through j2_3f_80 columns with j2_3f_88 through
        /// j2_3f_97 in step. This one returns the 71/88 difference for _02.
        /// </summary>
        public string Formula175b2e5efa86649c4a13d7e44b5858c25(double j2_3f_71_02, double j2_3f_88_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_71_02 - j2_3f_88_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 71/88 pair for Formula4782.
        /// </summary>
        public string Formula2707ca4edbcff4de48b830a4765837819(double j2_3f_71_03, double j2_3f_88_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_71_03 - j2_3f_88_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Example: 0-0=0 against 0.00002-0=0.00002 gives -0.00002, which is below -0.00001, so
        /// "False". A gap of exactly 0.00001 may pass or fail depending on rounding.
        /// </summary>
        public string Formula4782(double j2_3f_71_02, double j2_3f_88_02, double j2_3f_71_03, double j2_3f_88_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_71_02 - j2_3f_88_02 - (j2_3f_71_03 - j2_3f_88_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_72 / j2_3f_89 pair.
        /// </summary>
        public string Formula1bf6407f7d71e49779f648389fd2c3c10(double j2_3f_72_02, double j2_3f_89_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_72_02 - j2_3f_89_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 72/89 pair for Formula4783.
        /// </summary>
        public string Formula2cdd1bf88f8134df081b8c2c96d81f7ad(double j2_3f_72_03, double j2_3f_89_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_72_03 - j2_3f_89_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 72/89 pair, left side _02, right side _03.
        /// </summary>
        public string Formula4783(double j2_3f_72_02, double j2_3f_89_02, double j2_3f_72_03, double j2_3f_89_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_72_02 - j2_3f_89_02 - (j2_3f_72_03 - j2_3f_89_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_73 / j2_3f_90 pair.
        /// </summary>
        public string Formula17614ab970723444d9ac6249bf00f55d5(double j2_3f_73_02, double j2_3f_90_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_73_02 - j2_3f_90_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 73/90 pair for Formula4784.
        /// </summary>
        public string Formula2ff802a92ed6f43f3983a90752da87832(double j2_3f_73_03, double j2_3f_90_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_73_03 - j2_3f_90_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 73/90 pair. Negative differences are compared like any
        /// others, for example -3 against -5 gives 2, so "True".
        /// </summary>
        public string Formula4784(double j2_3f_73_02, double j2_3f_90_02, double j2_3f_73_03, double j2_3f_90_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_73_02 - j2_3f_90_02 - (j2_3f_73_03 - j2_3f_90_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_74 / j2_3f_91 pair.
        /// </summary>
        public string Formula121ea8903b00d4e5585d743c4c7c74434(double j2_3f_74_02, double j2_3f_91_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_74_02 - j2_3f_91_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 74/91 pair for Formula4785.
        /// </summary>
        public string Formula269ee438131f04d9a90ed1529248dd1c9(double j2_3f_74_03, double j2_3f_91_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_74_03 - j2_3f_91_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 74/91 pair.
        /// </summary>
        public string Formula4785(double j2_3f_74_02, double j2_3f_91_02, double j2_3f_74_03, double j2_3f_91_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_74_02 - j2_3f_91_02 - (j2_3f_74_03 - j2_3f_91_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_75 / j2_3f_92 pair.
        /// </summary>
        public string Formula1a76b495bd2524777a8355d83bd86b26a(double j2_3f_75_02, double j2_3f_92_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_75_02 - j2_3f_92_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 75/92 pair for Formula4786.
        /// </summary>
        public string Formula2210975b2561f44758c1bfdc237d3d196(double j2_3f_75_03, double j2_3f_92_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_75_03 - j2_3f_92_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 75/92 pair.
        /// </summary>
        public string Formula4786(double j2_3f_75_02, double j2_3f_92_02, double j2_3f_75_03, double j2_3f_92_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_75_02 - j2_3f_92_02 - (j2_3f_75_03 - j2_3f_92_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_76 / j2_3f_93 pair.
        /// </summary>
        public string Formula16d01e164420b4c208de3c5a496bff05f(double j2_3f_76_02, double j2_3f_93_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_76_02 - j2_3f_93_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 76/93 pair for Formula4787.
        /// </summary>
        public string Formula29fea975f61504a94836b156ca38a998c(double j2_3f_76_03, double j2_3f_93_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_76_03 - j2_3f_93_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 76/93 pair.
        /// </summary>
        public string Formula4787(double j2_3f_76_02, double j2_3f_93_02, double j2_3f_76_03, double j2_3f_93_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_76_02 - j2_3f_93_02 - (j2_3f_76_03 - j2_3f_93_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_77 / j2_3f_94 pair.
        /// </summary>
        public string Formula1cbd8a822d63a416e9b9b645fef627aee(double j2_3f_77_02, double j2_3f_94_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_77_02 - j2_3f_94_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 77/94 pair for Formula4788.
        /// </summary>
        public string Formula24885860321514b41a8e72125afee27ad(double j2_3f_77_03, double j2_3f_94_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_77_03 - j2_3f_94_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 77/94 pair.
        /// </summary>
        public string Formula4788(double j2_3f_77_02, double j2_3f_94_02, double j2_3f_77_03, double j2_3f_94_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_77_02 - j2_3f_94_02 - (j2_3f_77_03 - j2_3f_94_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_78 / j2_3f_95 pair.
        /// </summary>
        public string Formula1107de99bd9f242c49dc33f2c2a4cee70(double j2_3f_78_02, double j2_3f_95_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_78_02 - j2_3f_95_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 78/95 pair for Formula4789.
        /// </summary>
        public string Formula265ceb304c6c44e6b97c2dcde5a8c9ceb(double j2_3f_78_03, double j2_3f_95_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_78_03 - j2_3f_95_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 78/95 pair.
        /// </summary>
        public string Formula4789(double j2_3f_78_02, double j2_3f_95_02, double j2_3f_78_03, double j2_3f_95_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_78_02 - j2_3f_95_02 - (j2_3f_78_03 - j2_3f_95_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_79 / j2_3f_96 pair.
        /// </summary>
        public string Formula1e967887316be443cb168d7d0cca16932(double j2_3f_79_02, double j2_3f_96_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_79_02 - j2_3f_96_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 79/96 pair for Formula4790.
        /// </summary>
        public string Formula2bb849c6109d1495998b2492a3c458b3b(double j2_3f_79_03, double j2_3f_96_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_79_03 - j2_3f_96_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 79/96 pair.
        /// </summary>
        public string Formula4790(double j2_3f_79_02, double j2_3f_96_02, double j2_3f_79_03, double j2_3f_96_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_79_02 - j2_3f_96_02 - (j2_3f_79_03 - j2_3f_96_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _02 difference of the j2_3f_80 / j2_3f_97 pair, the last pair in the _02
        /// versus _03 series.
        /// </summary>
        public string Formula1b4b22e9da55142dc9bf3efb8162b90af(double j2_3f_80_02, double j2_3f_97_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_80_02 - j2_3f_97_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 80/97 pair for Formula4791.
        /// </summary>
        public string Formula2098c396ea59d4b9f999ff9102233f438(double j2_3f_80_03, double j2_3f_97_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_80_03 - j2_3f_97_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check for the 80/97 pair.
        /// </summary>
        public string Formula4791(double j2_3f_80_02, double j2_3f_97_02, double j2_3f_80_03, double j2_3f_97_03)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_80_02 - j2_3f_97_02 - (j2_3f_80_03 - j2_3f_97_03) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// From here the same column pairs are checked one step later, _03 against _04. Each
        /// triple's first method returns the same value as the _03 method of the matching earlier
        /// triple, here the 02/84 pair.
        /// </summary>
        public string Formula122ffc85020834ab3972e21b452fcb2d8(double j2_3f_02_03, double j2_3f_84_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_02_03 - j2_3f_84_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 02/84 pair, the right-hand side of Formula4792.
        /// </summary>
        public string Formula28a2092d25da54624bd428631ef3e8449(double j2_3f_02_04, double j2_3f_84_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_02_04 - j2_3f_84_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// True when the _03 difference of the 02/84 pair is not below its _04 difference by more
        /// than 0.00001. Example: 4-1=3 against 5-1=4 gives -1, so "False".
        /// </summary>
        public string Formula4792(double j2_3f_02_03, double j2_3f_84_03, double j2_3f_02_04, double j2_3f_84_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_02_03 - j2_3f_84_03 - (j2_3f_02_04 - j2_3f_84_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 03/85 pair, equal to what
        /// Formula201447db40c0842b089132bdbe95da555 returns for the same inputs.
        /// </summary>
        public string Formula100b3c5f712604f1583cb345965103ec3(double j2_3f_03_03, double j2_3f_85_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_03_03 - j2_3f_85_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 03/85 pair for Formula4793.
        /// </summary>
        public string Formula2ce86367b1e444d169ff19206b12b1c02(double j2_3f_03_04, double j2_3f_85_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_03_04 - j2_3f_85_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 03/85 pair.
        /// </summary>
        public string Formula4793(double j2_3f_03_03, double j2_3f_85_03, double j2_3f_03_04, double j2_3f_85_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_03_03 - j2_3f_85_03 - (j2_3f_03_04 - j2_3f_85_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 12/86 pair.
        /// </summary>
        public string Formula122030401b65d4f9eb544f17424aa6ed2(double j2_3f_12_03, double j2_3f_86_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_12_03 - j2_3f_86_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 12/86 pair for Formula4794.
        /// </summary>
        public string Formula202635839463d42c880e0317049de903d(double j2_3f_12_04, double j2_3f_86_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_12_04 - j2_3f_86_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 12/86 pair.
        /// </summary>
        public string Formula4794(double j2_3f_12_03, double j2_3f_86_03, double j2_3f_12_04, double j2_3f_86_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_12_03 - j2_3f_86_03 - (j2_3f_12_04 - j2_3f_86_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 32/87 pair.
        /// </summary>
        public string Formula16ef71d76a077424e9512d795c148a38b(double j2_3f_32_03, double j2_3f_87_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_32_03 - j2_3f_87_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 32/87 pair for Formula4795.
        /// </summary>
        public string Formula2aabb1b76c8ff4fafa5197dd629477520(double j2_3f_32_04, double j2_3f_87_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_32_04 - j2_3f_87_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 32/87 pair.
        /// </summary>
        public string Formula4795(double j2_3f_32_03, double j2_3f_87_03, double j2_3f_32_04, double j2_3f_87_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_32_03 - j2_3f_87_03 - (j2_3f_32_04 - j2_3f_87_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 71/88 pair.
        /// </summary>
        public string Formula1292ed01a6d1b4070b6cf94ceb06cd412(double j2_3f_71_03, double j2_3f_88_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_71_03 - j2_3f_88_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 71/88 pair for Formula4796.
        /// </summary>
        public string Formula28aba21c793314514a88be7fb7c1dcf63(double j2_3f_71_04, double j2_3f_88_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_71_04 - j2_3f_88_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 71/88 pair.
        /// </summary>
        public string Formula4796(double j2_3f_71_03, double j2_3f_88_03, double j2_3f_71_04, double j2_3f_88_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_71_03 - j2_3f_88_03 - (j2_3f_71_04 - j2_3f_88_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 72/89 pair.
        /// </summary>
        public string Formula11624d1effb6f493b9e4062de3633a527(double j2_3f_72_03, double j2_3f_89_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_72_03 - j2_3f_89_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 72/89 pair for Formula4797.
        /// </summary>
        public string Formula206dd1ef0f5ee4086a3d8d016f95ed146(double j2_3f_72_04, double j2_3f_89_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_72_04 - j2_3f_89_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 72/89 pair.
        /// </summary>
        public string Formula4797(double j2_3f_72_03, double j2_3f_89_03, double j2_3f_72_04, double j2_3f_89_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_72_03 - j2_3f_89_03 - (j2_3f_72_04 - j2_3f_89_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 73/90 pair.
        /// </summary>
        public string Formula1da971967bc5a414eb27a0527f33b85e1(double j2_3f_73_03, double j2_3f_90_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_73_03 - j2_3f_90_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 73/90 pair for Formula4798.
        /// </summary>
        public string Formula20c8e86914b4e40ba9fabe50e2c8763a4(double j2_3f_73_04, double j2_3f_90_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_73_04 - j2_3f_90_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 73/90 pair.
        /// </summary>
        public string Formula4798(double j2_3f_73_03, double j2_3f_90_03, double j2_3f_73_04, double j2_3f_90_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_73_03 - j2_3f_90_03 - (j2_3f_73_04 - j2_3f_90_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 74/91 pair.
        /// </summary>
        public string Formula1b7eacc2e93ba432fad596cdf05bcdd63(double j2_3f_74_03, double j2_3f_91_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_74_03 - j2_3f_91_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 74/91 pair for Formula4799.
        /// </summary>
        public string Formula22783998a63784528b50e539452f3b3d0(double j2_3f_74_04, double j2_3f_91_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_74_04 - j2_3f_91_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 74/91 pair.
        /// </summary>
        public string Formula4799(double j2_3f_74_03, double j2_3f_91_03, double j2_3f_74_04, double j2_3f_91_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_74_03 - j2_3f_91_03 - (j2_3f_74_04 - j2_3f_91_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 75/92 pair.
        /// </summary>
        public string Formula1e3b3cecb710e4c1692bd8fbf6ab25e36(double j2_3f_75_03, double j2_3f_92_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_75_03 - j2_3f_92_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 75/92 pair for Formula4800.
        /// </summary>
        public string Formula25ea0275765234e14a4c771f526f606e6(double j2_3f_75_04, double j2_3f_92_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_75_04 - j2_3f_92_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 75/92 pair.
        /// </summary>
        public string Formula4800(double j2_3f_75_03, double j2_3f_92_03, double j2_3f_75_04, double j2_3f_92_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_75_03 - j2_3f_92_03 - (j2_3f_75_04 - j2_3f_92_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 76/93 pair.
        /// </summary>
        public string Formula151ac1e0f84db4c329d86693ae22c29e2(double j2_3f_76_03, double j2_3f_93_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_76_03 - j2_3f_93_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 76/93 pair for Formula4801.
        /// </summary>
        public string Formula2daf6d4f570b84d58ac290196423743e0(double j2_3f_76_04, double j2_3f_93_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_76_04 - j2_3f_93_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 76/93 pair.
        /// </summary>
        public string Formula4801(double j2_3f_76_03, double j2_3f_93_03, double j2_3f_76_04, double j2_3f_93_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_76_03 - j2_3f_93_03 - (j2_3f_76_04 - j2_3f_93_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 77/94 pair.
        /// </summary>
        public string Formula1f3d4df702e894d2994a61e560269b256(double j2_3f_77_03, double j2_3f_94_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_77_03 - j2_3f_94_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 77/94 pair for Formula4802.
        /// </summary>
        public string Formula246f9c979d7cd471cb005fa35a9ef20cd(double j2_3f_77_04, double j2_3f_94_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_77_04 - j2_3f_94_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 77/94 pair.
        /// </summary>
        public string Formula4802(double j2_3f_77_03, double j2_3f_94_03, double j2_3f_77_04, double j2_3f_94_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_77_03 - j2_3f_94_03 - (j2_3f_77_04 - j2_3f_94_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 78/95 pair.
        /// </summary>
        public string Formula1ccc99852f5a64be38ecc34db11e3f91a(double j2_3f_78_03, double j2_3f_95_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_78_03 - j2_3f_95_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 78/95 pair for Formula4803.
        /// </summary>
        public string Formula2b4ac4ed86d6d4d148d581c31ad3ebada(double j2_3f_78_04, double j2_3f_95_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_78_04 - j2_3f_95_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 78/95 pair.
        /// </summary>
        public string Formula4803(double j2_3f_78_03, double j2_3f_95_03, double j2_3f_78_04, double j2_3f_95_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_78_03 - j2_3f_95_03 - (j2_3f_78_04 - j2_3f_95_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 79/96 pair.
        /// </summary>
        public string Formula17bf8b25c72b4462aa8362e8232975c51(double j2_3f_79_03, double j2_3f_96_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_79_03 - j2_3f_96_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 79/96 pair for Formula4804.
        /// </summary>
        public string Formula2856afd333680493db569d861d1eca227(double j2_3f_79_04, double j2_3f_96_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_79_04 - j2_3f_96_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 79/96 pair.
        /// </summary>
        public string Formula4804(double j2_3f_79_03, double j2_3f_96_03, double j2_3f_79_04, double j2_3f_96_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_79_03 - j2_3f_96_03 - (j2_3f_79_04 - j2_3f_96_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _03 difference of the 80/97 pair.
        /// </summary>
        public string Formula1cc61dc6289b74ecaa3ccda5988e1542d(double j2_3f_80_03, double j2_3f_97_03)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_80_03 - j2_3f_97_03).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the _04 difference of the 80/97 pair for Formula4805.
        /// </summary>
        public string Formula275c58b0677374086b4810081ac5d22c6(double j2_3f_80_04, double j2_3f_97_04)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_3f_80_04 - j2_3f_97_04).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same one-sided check, _03 against _04, for the 80/97 pair, closing this series.
        /// </summary>
        public string Formula4805(double j2_3f_80_03, double j2_3f_97_03, double j2_3f_80_04, double j2_3f_97_04)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3f_80_03 - j2_3f_97_03 - (j2_3f_80_04 - j2_3f_97_04) >= -0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Upper-bound check across two input families: True when j2_3_87_01 - j2_3f_84_01 exceeds
        /// j2_3_02_01 - j2_3f_02_01 by at most 0.00001. Example: 7-2=5 against 9-3=6 gives -1 ≤
        /// 0.00001, so "True". 8-2=6 against 4-1=3 gives 3, so "False".
        /// </summary>
        public string Formula868(double j2_3_87_01, double j2_3f_84_01, double j2_3_02_01, double j2_3f_02_01)
        {
            string returnValue = string.Empty;
            // Unlike the >= -0.00001 checks above, the tolerance here is positive and the
            // comparison is <=, so equal differences and tiny rounding excesses both pass. NaN in
            // any input gives "False".
            returnValue = ( (j2_3_87_01 - j2_3f_84_01 - (j2_3_02_01 - j2_3f_02_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check: the 88/85 difference must not exceed the 03/03 difference by
        /// more than 0.00001.
        /// </summary>
        public string Formula869(double j2_3_88_01, double j2_3f_85_01, double j2_3_03_01, double j2_3f_03_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_88_01 - j2_3f_85_01 - (j2_3_03_01 - j2_3f_03_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check, pairing j2_3_89 with j2_3f_86 on the left and j2_3_12 with
        /// j2_3f_12 on the right.
        /// </summary>
        public string Formula870(double j2_3_89_01, double j2_3f_86_01, double j2_3_12_01, double j2_3f_12_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_89_01 - j2_3f_86_01 - (j2_3_12_01 - j2_3f_12_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check, pairing 90 with 87 on the left and 32 with 32 on the right.
        /// </summary>
        public string Formula871(double j2_3_90_01, double j2_3f_87_01, double j2_3_32_01, double j2_3f_32_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_90_01 - j2_3f_87_01 - (j2_3_32_01 - j2_3f_32_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// From Formula872 onward the left pair steps 91..100 with 88..97, and the right pair steps
        /// through 71..80 in both families. Callers must pass the four values in this exact order,
        /// because the two pairs are not interchangeable.
        /// </summary>
        public string Formula872(double j2_3_91_01, double j2_3f_88_01, double j2_3_71_01, double j2_3f_71_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_91_01 - j2_3f_88_01 - (j2_3_71_01 - j2_3f_71_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 92/89 and 72/72 pairs.
        /// </summary>
        public string Formula873(double j2_3_92_01, double j2_3f_89_01, double j2_3_72_01, double j2_3f_72_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_92_01 - j2_3f_89_01 - (j2_3_72_01 - j2_3f_72_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 93/90 and 73/73 pairs.
        /// </summary>
        public string Formula874(double j2_3_93_01, double j2_3f_90_01, double j2_3_73_01, double j2_3f_73_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_93_01 - j2_3f_90_01 - (j2_3_73_01 - j2_3f_73_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 94/91 and 74/74 pairs.
        /// </summary>
        public string Formula875(double j2_3_94_01, double j2_3f_91_01, double j2_3_74_01, double j2_3f_74_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_94_01 - j2_3f_91_01 - (j2_3_74_01 - j2_3f_74_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 95/92 and 75/75 pairs.
        /// </summary>
        public string Formula876(double j2_3_95_01, double j2_3f_92_01, double j2_3_75_01, double j2_3f_75_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_95_01 - j2_3f_92_01 - (j2_3_75_01 - j2_3f_75_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 96/93 and 76/76 pairs.
        /// </summary>
        public string Formula877(double j2_3_96_01, double j2_3f_93_01, double j2_3_76_01, double j2_3f_76_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_96_01 - j2_3f_93_01 - (j2_3_76_01 - j2_3f_76_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 97/94 and 77/77 pairs.
        /// </summary>
        public string Formula878(double j2_3_97_01, double j2_3f_94_01, double j2_3_77_01, double j2_3f_77_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_97_01 - j2_3f_94_01 - (j2_3_77_01 - j2_3f_77_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 98/95 and 78/78 pairs.
        /// </summary>
        public string Formula879(double j2_3_98_01, double j2_3f_95_01, double j2_3_78_01, double j2_3f_78_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_98_01 - j2_3f_95_01 - (j2_3_78_01 - j2_3f_78_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same upper-bound check for the 99/96 and 79/79 pairs.
        /// </summary>
        public string Formula880(double j2_3_99_01, double j2_3f_96_01, double j2_3_79_01, double j2_3f_79_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_99_01 - j2_3f_96_01 - (j2_3_79_01 - j2_3f_79_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Last of the upper-bound series: j2_3_100_01 - j2_3f_97_01 against j2_3_80_01 -
        /// j2_3f_80_01.
        /// </summary>
        public string Formula881(double j2_3_100_01, double j2_3f_97_01, double j2_3_80_01, double j2_3f_80_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (j2_3_100_01 - j2_3f_97_01 - (j2_3_80_01 - j2_3f_80_01) <= 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns j2_4_08_01 unchanged as culture-formatted text, the total that Formula479
        /// compares with the sum returned by the next method.
        /// </summary>
        public string Formula1a528db9098254c8a833c536c4807dcd5(double j2_4_08_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_4_08_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Adds the four components left to right. Double addition is not associative, so a
        /// different grouping can shift the last bits, and Formula479's tolerance absorbs that.
        /// </summary>
        public string Formula2c9df944defe54d5184be7ca48249ecb7(double j2_4_09_01, double j2_4_10_01, double j2_4_11_01, double j2_4_12_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_4_09_01 + j2_4_10_01 + j2_4_11_01 + j2_4_12_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Two-sided check: True only when |total - sum of the four parts| is strictly below
        /// 0.00001, so overshoot and undershoot both fail. Example: 100 against 40+30+20+10=100
        /// gives 0, so "True". Parts summing to 99.9 give 0.1, so "False".
        /// </summary>
        public string Formula479(double j2_4_08_01, double j2_4_09_01, double j2_4_10_01, double j2_4_11_01, double j2_4_12_01)
        {
            string returnValue = string.Empty;
            // The comparison is strict <, so a gap of exactly 0.00001 fails here, whereas the
            // one-sided checks above use >= and <= and let the boundary pass.
            returnValue = ( (System.Math.Abs(j2_4_08_01 - (j2_4_09_01 + j2_4_10_01 + j2_4_11_01 + j2_4_12_01)) < 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns j2_4_08_02 as text, the total for the _02 column checked by Formula480.
        /// </summary>
        public string Formula1beb923a85b80422d874034a2ec891af3(double j2_4_08_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_4_08_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Sums the four _02 components, the value Formula480 compares with j2_4_08_02.
        /// </summary>
        public string Formula22063acd03aa243dc95d52b127fb51308(double j2_4_09_02, double j2_4_10_02, double j2_4_11_02, double j2_4_12_02)
        {
            string returnValue = string.Empty;
            returnValue = ( j2_4_09_02 + j2_4_10_02 + j2_4_11_02 + j2_4_12_02).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same two-sided balance check as Formula479, applied to the _02 column. An infinite total
        /// with an infinite sum gives NaN, so "False".
        /// </summary>
        public string Formula480(double j2_4_08_02, double j2_4_09_02, double j2_4_10_02, double j2_4_11_02, double j2_4_12_02)
        {
            string returnValue = string.Empty;
            returnValue = ( (System.Math.Abs(j2_4_08_02 - (j2_4_09_02 + j2_4_10_02 + j2_4_11_02 + j2_4_12_02)) < 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns j5_13_01 + j5_14_01, the sum that guards Formula901.
        /// </summary>
        public string Formulad533b1fe75d54b96b289f5adb974abadbb16b08c90d2462d8a2348c9059908cd(double j5_13_01, double j5_14_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j5_13_01 + j5_14_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns j5_15_01 as text, the value Formula901 tests once its guard holds.
        /// </summary>
        public string Formulaa8bb7ba1ff7b449bbbd22eecb53a5b830bc2094a86344aea93c7714c751bbb4a(double j5_15_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j5_15_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Three possible results: an empty string when j5_13_01 + j5_14_01 is not above 0.00001
        /// (zero, negative, tiny or NaN), otherwise "True" or "False" for whether j5_15_01 exceeds
        /// 0.00001. Example: 3+2=5 passes the guard, so j5_15_01=0 gives "False" and 1 gives
        /// "True". 0+0 returns "" whatever j5_15_01 is.
        /// </summary>
        public string Formula901(double j5_13_01, double j5_14_01, double j5_15_01)
        {
            string returnValue = string.Empty;
            // Subtracting 0.0 leaves the value unchanged, so the guard is simply sum > 0.00001. A
            // sum of exactly 0.00001 does not count as positive.
            if ((j5_13_01 + j5_14_01 - 0.0 > 0.00001))
            {
                // Reached only when the guard holds. A j5_15_01 of 0.00001 or less, including
                // negative values, yields "False".
                returnValue = ( (j5_15_01 - 0.0 > 0.00001)).ToString();
            }
            // When the guard fails, the initial string.Empty comes back unchanged, so an empty
            // result is distinct from "False" and should not be read as a failed check.
            return returnValue;
        }
        /// <summary>
        /// Returns j5_17_01 + j5_18_01, the sum that guards Formula902.
        /// </summary>
        public string Formula194a36730ac74c6e9eec30e6094b769a856f56d1b5ef4f6ba4c21c5d853c0534(double j5_17_01, double j5_18_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j5_17_01 + j5_18_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns j5_19_01 as text, the value Formula902 tests once its guard holds.
        /// </summary>
        public string Formula4a86bd0dfd324b34a50c4eef41a01f9319b1d6d7303f47c3a546b320242fd555(double j5_19_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j5_19_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same three-way logic as Formula901 with inputs 17, 18 and 19. Example:
        /// 0.000004+0.000004=0.000008 does not exceed 0.00001, so "" is returned.
        /// </summary>
        public string Formula902(double j5_17_01, double j5_18_01, double j5_19_01)
        {
            string returnValue = string.Empty;
            if ((j5_17_01 + j5_18_01 - 0.0 > 0.00001))
            {
                // Only evaluated after the guard. The result is "True" exactly when j5_19_01 is
                // above 0.00001.
                returnValue = ( (j5_19_01 - 0.0 > 0.00001)).ToString();
            }
            return returnValue;
        }
        /// <summary>
        /// Returns j1_2_02_01 as text, the total Formula138 checks.
        /// </summary>
        public string Formula14f555728f9654208b4ee819e83c03432(double j1_2_02_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j1_2_02_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Sums the five components j1_2_03_01 through j1_2_07_01, left to right.
        /// </summary>
        public string Formula2e56c96bccd074b84a695752940faacba(double j1_2_03_01, double j1_2_04_01, double j1_2_05_01, double j1_2_06_01, double j1_2_07_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01 + j1_2_07_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Two-sided balance check over five parts: True when |j1_2_02_01 - (sum of the five)| &lt;
        /// 0.00001. Example: 50 against 10+10+10+10+10 gives "True". 50 against 10+10+10+10+9.99
        /// gives 0.01, so "False".
        /// </summary>
        public string Formula138(double j1_2_02_01, double j1_2_03_01, double j1_2_04_01, double j1_2_05_01, double j1_2_06_01, double j1_2_07_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (System.Math.Abs(j1_2_02_01 - (j1_2_03_01 + j1_2_04_01 + j1_2_05_01 + j1_2_06_01 + j1_2_07_01)) < 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns j1_2f2_02_01 as text, the total Formula1381 checks.
        /// </summary>
        public string Formula1c130abfbf47746ab926990c7ebc3b42b(double j1_2f2_02_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j1_2f2_02_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Sums the five j1_2f2 components _03 through _07.
        /// </summary>
        public string Formula2ab4e7f57b844489284933450d4d1e236(double j1_2f2_03_01, double j1_2f2_04_01, double j1_2f2_05_01, double j1_2f2_06_01, double j1_2f2_07_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j1_2f2_03_01 + j1_2f2_04_01 + j1_2f2_05_01 + j1_2f2_06_01 + j1_2f2_07_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Same five-part balance check as Formula138, applied to the j1_2f2 inputs, with the same
        /// strict tolerance and the same "False" on NaN.
        /// </summary>
        public string Formula1381(double j1_2f2_02_01, double j1_2f2_03_01, double j1_2f2_04_01, double j1_2f2_05_01, double j1_2f2_06_01, double j1_2f2_07_01)
        {
            string returnValue = string.Empty;
            returnValue = ( (System.Math.Abs(j1_2f2_02_01 - (j1_2f2_03_01 + j1_2f2_04_01 + j1_2f2_05_01 + j1_2f2_06_01 + j1_2f2_07_01)) < 0.00001)).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns j1_1_28_01 unchanged as culture-formatted text.
        /// </summary>
        public string Formula20390c66f8a864b70a27d22b596d61ee2(double j1_1_28_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j1_1_28_01).ToString();
            return returnValue;
        }
        /// <summary>
        /// Returns the three-part sum j1_1_29_01 + j1_1_30_01 + j1_1_31_01 as text. Overflow gives
        /// an infinity string rather than an exception, since double arithmetic does not throw.
        /// </summary>
        public string Formula798e1b94e42e4aab8d4c2436720ab984cf3598faf9b64bdeae3bf4f3c81d505c(double j1_1_29_01, double j1_1_30_01, double j1_1_31_01)
        {
            string returnValue = string.Empty;
            returnValue = ( j1_1_29_01 + j1_1_30_01 + j1_1_31_01).ToString();
            return returnValue;
        }
    }
}
