/*
 * Runs fixed numeric checks on long inputs and returns each result as text: a number, "True",
 * "False" or, for guarded rules, an empty string. Most checks come in threes. Two methods each
 * return one difference a − b, and a numbered method compares those same two differences directly
 * with >= and returns the boolean. A second group returns a single value unchanged as text, next
 * to a numbered rule that gives a result only when a guard value and string code conditions hold.
 * The methods keep no state between calls, so any call order works, and the MarshalByRefObject
 * base lets an instance be called through a proxy from another application domain.
 */
namespace Beldevo.Run
{
    using System;

    public partial class FormulaCSRun : MarshalByRefObject
    {
        /// <summary>
        /// Returns the difference of its two arguments as decimal text formatted by the current
        /// culture; for example 15 and 4 give "11", while 4 and 15 give "-11". The value equals the
        /// left-hand side of the comparison in Formula4771.
        /// </summary>
        public string Formula2c9baf04b989d4207871c04e3db907ce6(long j2_3f_72_02, long j2_3f_89_02)
        {
            // The empty starting value is always replaced on the next line, so this method and the
            // other unguarded ones never return an empty string.
            string strRet = string.Empty;
            // The long subtraction can leave the range of long when the arguments have large
            // magnitudes and opposite signs; under C#'s default unchecked arithmetic the result
            // wraps around, and with checked arithmetic enabled it throws OverflowException
            // instead.
            strRet = ((j2_3f_72_02 - j2_3f_89_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns "True" when the first difference is at least the second; with 10, 3, 8, 2 the
        /// differences are 7 and 6, so the result is "True".
        /// </summary>
        public string Formula4771(long j2_3f_72_01, long j2_3f_89_01, long j2_3f_72_02, long j2_3f_89_02)
        {
            string strRet = string.Empty;
            // The test works on the raw longs, not on the text from the two difference methods, so
            // culture formatting plays no part; equal differences such as 5 − 1 and 6 − 2 give
            // "True" because the operator is >=.
            strRet = (((j2_3f_72_01 - j2_3f_89_01) >= (j2_3f_72_02 - j2_3f_89_02))).ToString();
            return strRet;
        }

        /// <summary>
        /// Same subtraction as the methods above, applied to the next input pair; its result is the
        /// left operand of the comparison in Formula4772.
        /// </summary>
        public string Formula1a14f263b2056474f8c9a11590fd2c394(long j2_3f_73_01, long j2_3f_90_01)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_73_01 - j2_3f_90_01)).ToString();
            return strRet;
        }

        /// <summary>
        /// Gives the right operand of Formula4772 as text; for example 20 and 25 give "-5".
        /// </summary>
        public string Formula249d659136b4e4d6ca555ff29e6f88827(long j2_3f_73_02, long j2_3f_90_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_73_02 - j2_3f_90_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns only "True" or "False", since no guard comes before the comparison.
        /// </summary>
        public string Formula4772(
            long j2_3f_73_01,
            long j2_3f_90_01,
            long j2_3f_73_02,
            long j2_3f_90_02)
        {

            string strRet = string.Empty;
            // Subtraction binds tighter than >= in C#, so each difference is fully computed before
            // the two are compared; the extra parentheses only make that order visible.
            strRet = (
                    ((j2_3f_73_01 - j2_3f_90_01) 
                    >= (j2_3f_73_02 - j2_3f_90_02))).ToString();

            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4773, for example 9 and 9 give "0".
        /// </summary>
        public string Formula13be70ba75e17423d8a68d5664df622bb(long j2_3f_74_01, long j2_3f_91_01)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_74_01 - j2_3f_91_01)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4773, taken from the _02 inputs.
        /// </summary>
        public string Formula20e7b7e775235457daad58f7d8e479476(long j2_3f_74_02, long j2_3f_91_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_74_02 - j2_3f_91_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Negative differences compare by sign as usual: with 1, 4, 2, 3 the differences are -3
        /// and -1, and -3 &gt;= -1 is false, so the result is "False".
        /// </summary>
        public string Formula4773(long j2_3f_74_01, long j2_3f_91_01, long j2_3f_74_02, long j2_3f_91_02)
        {
            string strRet = string.Empty;
            // bool.ToString yields "True" or "False" with a capital first letter, so any caller
            // comparing this text must match that casing.
            strRet = ((((j2_3f_74_01 - j2_3f_91_01) >= (j2_3f_74_02 - j2_3f_91_02))).ToString());
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4774.
        /// </summary>
        public string Formula1ca16d43590764d1598998ddee89aabe4(long j2_3f_75_01, long j2_3f_92_01)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_75_01 - j2_3f_92_01)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4774.
        /// </summary>
        public string Formula226b83163bd674691a01ba2fbd1634022(long j2_3f_75_02, long j2_3f_92_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_75_02 - j2_3f_92_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// With 0, 0, 0, 0 both differences are zero and the result is "True", since equality
        /// satisfies &gt;=.
        /// </summary>
        public string Formula4774(
            long j2_3f_75_01, 
            long j2_3f_92_01, 
            long j2_3f_75_02, 
            long j2_3f_92_02)
        {

            string strRet = string.Empty;
            strRet = (
                        (
                            (j2_3f_75_01 - j2_3f_92_01) 
                            >= (j2_3f_75_02 - j2_3f_92_02)))
                            .ToString();

            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4775.
        /// </summary>
        public string Formula13972865184444b2683b114b28b367809(long j2_3f_76_01, long j2_3f_93_01)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_76_01 - j2_3f_93_01)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4775.
        /// </summary>
        public string Formula2acd0074ace164775836049e019a219e0(long j2_3f_76_02, long j2_3f_93_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_76_02 - j2_3f_93_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Only the two differences matter, so adding the same amount to both values of a pair, for
        /// example 106 and 6 instead of 100 and 0, leaves the result unchanged.
        /// </summary>
        public string Formula4775(long j2_3f_76_01, long j2_3f_93_01, long j2_3f_76_02, long j2_3f_93_02)
        {
            string strRet = string.Empty;
            strRet = ((((j2_3f_76_01 - j2_3f_93_01) >= (j2_3f_76_02 - j2_3f_93_02))).ToString());
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4776.
        /// </summary>
        public string Formula11de38ed45fa249adba6d0d92d918c263(long j2_3f_77_01, long j2_3f_94_01)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_77_01 - j2_3f_94_01)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4776.
        /// </summary>
        public string Formula2744159e5b98447daafffc94cbe7eb4ba(long j2_3f_77_02, long j2_3f_94_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_77_02 - j2_3f_94_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// The order of the arguments matters: swapping the first pair with the second reverses the
        /// outcome, except when the differences are equal, where both orders give "True".
        /// </summary>
        public string Formula4776(
            long j2_3f_77_01, 
            long j2_3f_94_01, 
            long j2_3f_77_02, 
            long j2_3f_94_02)
        {

            string strRet = string.Empty;
            strRet = (((j2_3f_77_01 - j2_3f_94_01) >= (j2_3f_77_02 - j2_3f_94_02))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4777.
        /// </summary>
        public string Formula1fbee8991c0914c56830f5875eb90d098(long j2_3f_78_01, long j2_3f_95_01)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_78_01 - j2_3f_95_01)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4777.
        /// </summary>
        public string Formula29eee11d27efa4337a9cef88c2b1a6ce8(long j2_3f_78_02, long j2_3f_95_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_78_02 - j2_3f_95_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// With 50, 20, 40, 5 the differences are 30 and 35, so the result is "False".
        /// </summary>
        public string Formula4777(
            long j2_3f_78_01, 
            long j2_3f_95_01, 
            long j2_3f_78_02, 
            long j2_3f_95_02)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_78_01 - j2_3f_95_01) 
                >= (j2_3f_78_02 - j2_3f_95_02))).ToString();
            return strRet;
        }

        /// <summary>
        /// Starts a second series of the same pattern, where the inputs carry the suffixes _02 and
        /// _03 instead of _01 and _02; this returns the _02 difference used on the left in
        /// Formula4778.
        /// </summary>
        public string Formula1c24fbb73467244a78eb01535ce22ca37(long j2_3f_02_02, long j2_3f_82_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_02_02 - j2_3f_82_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns the _03 difference used on the right in Formula4778.
        /// </summary>
        public string Formula22edbe410fbe048c4a4792faab58f6175(long j2_3f_02_03, long j2_3f_82_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_02_03 - j2_3f_82_03)).ToString();
            return strRet;
        }

        /// <summary>
        /// Compares the _02 difference against the _03 difference; with 12, 2, 11, 1 both are 10
        /// and the result is "True".
        /// </summary>
        public string Formula4778(
            long j2_3f_02_02,
            long j2_3f_82_02, 
            long j2_3f_02_03, 
            long j2_3f_82_03)
        {

            string strRet = string.Empty;
            strRet = (((j2_3f_02_02 - j2_3f_82_02) >= (j2_3f_02_03 - j2_3f_82_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4779.
        /// </summary>
        public string Formula14720e05215e14469b159395f318d9ce0(long j2_3f_03_02, long j2_3f_83_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_03_02 - j2_3f_83_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4779.
        /// </summary>
        public string Formula2bd7930da78c04243ac85db4d482cf9df(long j2_3f_03_03, long j2_3f_83_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_03_03 - j2_3f_83_03)).ToString();
            return strRet;
        }

        /// <summary>
        /// Same test as Formula4778 on the _03 and _83 inputs; any overflow in either subtraction
        /// affects the comparison the same way it affects the difference methods.
        /// </summary>
        public string Formula4779(
            long j2_3f_03_02,
            long j2_3f_83_02, 
            long j2_3f_03_03, 
            long j2_3f_83_03)
        {

            string strRet = string.Empty;
            strRet = (((j2_3f_03_02 - j2_3f_83_02) >= (j2_3f_03_03 - j2_3f_83_03))).ToString();

            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4780.
        /// </summary>
        public string Formula1b5a57b055d9d4556a86f81dc95ea423c(long j2_3f_12_02, long j2_3f_84_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_12_02 - j2_3f_84_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4780.
        /// </summary>
        public string Formula2017b9eee9a744d1ab4b48f49ac57d3f5(long j2_3f_12_03, long j2_3f_84_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_12_03 - j2_3f_84_03)).ToString();
            return strRet;
        }

        /// <summary>
        /// With 0, 5, 0, 3 the differences are -5 and -3, and -5 is smaller, so the result is
        /// "False".
        /// </summary>
        public string Formula4780(
            long j2_3f_12_02,
            long j2_3f_84_02, 
            long j2_3f_12_03, 
            long j2_3f_84_03)
        {

            string strRet = string.Empty;
            strRet = (
                        ((j2_3f_12_02 - j2_3f_84_02) 
                        >= (j2_3f_12_03 - j2_3f_84_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4781.
        /// </summary>
        public string Formula11db233bbcc2743f69803970d6a952a2e(long j2_3f_30_02, long j2_3f_85_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_30_02 - j2_3f_85_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4781.
        /// </summary>
        public string Formula282d75441f54c4b9abf4c1552cc7ee5d1(long j2_3f_30_03, long j2_3f_85_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_30_03 - j2_3f_85_03)).ToString();
            return strRet;
        }

        public string Formula4781(
            long j2_3f_30_02, 
            long j2_3f_85_02, 
            long j2_3f_30_03, 
            long j2_3f_85_03)
        {

            string strRet = string.Empty;
            strRet = (((j2_3f_30_02 - j2_3f_85_02) >= (j2_3f_30_03 - j2_3f_85_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4782.
        /// </summary>
        public string Formula193b76417824a47e38d820c25a7c5e7e0(long j2_3f_69_02, long j2_3f_86_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_69_02 - j2_3f_86_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4782.
        /// </summary>
        public string Formula2c1c4d63e576f4d0ebd10d8a061eeac86(long j2_3f_69_03, long j2_3f_86_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_69_03 - j2_3f_86_03)).ToString();
            return strRet;
        }

        public string Formula4782(
            long j2_3f_69_02, 
            long j2_3f_86_02, 
            long j2_3f_69_03, 
            long j2_3f_86_03)
        {

            string strRet = string.Empty;
            strRet = (((j2_3f_69_02 - j2_3f_86_02) >= (j2_3f_69_03 - j2_3f_86_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4783.
        /// </summary>
        public string Formula194264a30af524325a3491879330b1616(long j2_3f_70_02, long j2_3f_87_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_70_02 - j2_3f_87_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4783.
        /// </summary>
        public string Formula2a9b1cc8b0cb84c60ad3e97b1995d10c6(long j2_3f_70_03, long j2_3f_87_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_70_03 - j2_3f_87_03)).ToString();
            return strRet;
        }

        public string Formula4783(
            long j2_3f_70_02,
            long j2_3f_87_02,
            long j2_3f_70_03,
            long j2_3f_87_03)
        {
            string strRet = string.Empty;
            strRet = (
                        ((j2_3f_70_02 - j2_3f_87_02) 
                        >= (j2_3f_70_03 - j2_3f_87_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4784.
        /// </summary>
        public string Formula1eb5d9b5c1dc24c24bea3179b24d89104(long j2_3f_71_02, long j2_3f_88_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_71_02 - j2_3f_88_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4784.
        /// </summary>
        public string Formula2840b1e3750fb481da51eb60d3e12065b(long j2_3f_71_03, long j2_3f_88_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_71_03 - j2_3f_88_03)).ToString();
            return strRet;
        }

        public string Formula4784(
            long j2_3f_71_02,
            long j2_3f_88_02, 
            long j2_3f_71_03, 
            long j2_3f_88_03)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_71_02 - j2_3f_88_02) 
                >= (j2_3f_71_03 - j2_3f_88_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Computes the same expression, with the same parameter names, as
        /// Formula2c9baf04b989d4207871c04e3db907ce6; here it is the left operand of Formula4785.
        /// </summary>
        public string Formula1d0d3cba15bd1469baa56c13876b9279b(long j2_3f_72_02, long j2_3f_89_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_72_02 - j2_3f_89_02)).ToString();
            return strRet;
        }

        /// <summary>
        /// Right-hand difference for Formula4785, taken from the _03 inputs.
        /// </summary>
        public string Formula2243bd0ba61a14bb8b4780245baf7ce43(long j2_3f_72_03, long j2_3f_89_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_72_03 - j2_3f_89_03)).ToString();
            return strRet;
        }

        /// <summary>
        /// The _02 inputs appear on the left here, while in Formula4771 they appear on the right,
        /// so the same values can give opposite results in the two methods.
        /// </summary>
        public string Formula4785(
            long j2_3f_72_02, 
            long j2_3f_89_02, 
            long j2_3f_72_03, 
            long j2_3f_89_03)
        {
            string strRet = string.Empty;
            strRet = (
                ((j2_3f_72_02 - j2_3f_89_02) >= (j2_3f_72_03 - j2_3f_89_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Same expression as Formula249d659136b4e4d6ca555ff29e6f88827; left operand of
        /// Formula4786.
        /// </summary>
        public string Formula13c2e75b6691d42c2af44886a25655913(long j2_3f_73_02, long j2_3f_90_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_73_02 - j2_3f_90_02)).ToString();
            return strRet;
        }

        public string Formula26f4dba7d588a4b258090d229b95d81dd(long j2_3f_73_03, long j2_3f_90_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_73_03 - j2_3f_90_03)).ToString();
            return strRet;
        }

        /// <summary>
        /// With 3, 1, 2, 0 both differences are 2 and the result is "True".
        /// </summary>
        public string Formula4786(
            long j2_3f_73_02, 
            long j2_3f_90_02, 
            long j2_3f_73_03, 
            long j2_3f_90_03)
        {

            string strRet = string.Empty;
            strRet = (
                    ((j2_3f_73_02 - j2_3f_90_02) >= (j2_3f_73_03 - j2_3f_90_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4787.
        /// </summary>
        public string Formula1762565180fb5405db224306d8fa303d6(long j2_3f_74_02, long j2_3f_91_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_74_02 - j2_3f_91_02)).ToString();
            return strRet;
        }

        public string Formula2e57461bab81a43d3b25f8842221d3107(long j2_3f_74_03, long j2_3f_91_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_74_03 - j2_3f_91_03)).ToString();
            return strRet;
        }

        public string Formula4787(
            long j2_3f_74_02, 
            long j2_3f_91_02, 
            long j2_3f_74_03, 
            long j2_3f_91_03)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_74_02 - j2_3f_91_02) >= (j2_3f_74_03 - j2_3f_91_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4788.
        /// </summary>
        public string Formula1be3e86e882a44369a5cf78bfbc88ada3(long j2_3f_75_02, long j2_3f_92_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_75_02 - j2_3f_92_02)).ToString();
            return strRet;
        }

        public string Formula2d9f30b013df34e6d83728373ef02caef(long j2_3f_75_03, long j2_3f_92_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_75_03 - j2_3f_92_03)).ToString();
            return strRet;
        }

        public string Formula4788(
            long j2_3f_75_02, 
            long j2_3f_92_02, 
            long j2_3f_75_03, 
            long j2_3f_92_03)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_75_02 - j2_3f_92_02) >= (j2_3f_75_03 - j2_3f_92_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4789.
        /// </summary>
        public string Formula1911c81d55a164374aad477c8a13b5c3a(long j2_3f_76_02, long j2_3f_93_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_76_02 - j2_3f_93_02)).ToString();
            return strRet;
        }

        public string Formula228070805720345d6992600a90432e35c(long j2_3f_76_03, long j2_3f_93_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_76_03 - j2_3f_93_03)).ToString();
            return strRet;
        }

        public string Formula4789(
            long j2_3f_76_02, 
            long j2_3f_93_02, 
            long j2_3f_76_03, 
            long j2_3f_93_03)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_76_02 - j2_3f_93_02) >= (j2_3f_76_03 - j2_3f_93_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4790.
        /// </summary>
        public string Formula120e8c4e1f4ad47c79ad11936e568c1c8(long j2_3f_77_02, long j2_3f_94_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_77_02 - j2_3f_94_02)).ToString();
            return strRet;
        }

        public string Formula21f1b97855cbd41718442393efe9aba88(long j2_3f_77_03, long j2_3f_94_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_77_03 - j2_3f_94_03)).ToString();
            return strRet;
        }

        public string Formula4790(
            long j2_3f_77_02, 
            long j2_3f_94_02, 
            long j2_3f_77_03, 
            long j2_3f_94_03)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_77_02 - j2_3f_94_02) >= (j2_3f_77_03 - j2_3f_94_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Left-hand difference for Formula4791.
        /// </summary>
        public string Formula122fc22b2e2dd48ccb475a632c339bcf4(long j2_3f_78_02, long j2_3f_95_02)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_78_02 - j2_3f_95_02)).ToString();
            return strRet;
        }

        public string Formula2265489d067b94852b57fc01f00f2125e(long j2_3f_78_03, long j2_3f_95_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_78_03 - j2_3f_95_03)).ToString();
            return strRet;
        }

        public string Formula4791(
            long j2_3f_78_02, 
            long j2_3f_95_02, 
            long j2_3f_78_03, 
            long j2_3f_95_03)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_78_02 - j2_3f_95_02) >= (j2_3f_78_03 - j2_3f_95_03))).ToString();
            return strRet;
        }

        /// <summary>
        /// Starts a third series, comparing the _03 difference against the _04 difference; this
        /// method returns the _03 side.
        /// </summary>
        public string Formula1f0ec90fd4ff34b03a815970bd24353c3(long j2_3f_02_03, long j2_3f_82_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_02_03 - j2_3f_82_03)).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns the _04 difference, the right operand of Formula4792.
        /// </summary>
        public string Formula2b2589c312cf549d2ba32a2f7458e0579(long j2_3f_02_04, long j2_3f_82_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_02_04 - j2_3f_82_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// With 100, 40, 90, 20 the differences are 60 and 70, so the result is "False".
        /// </summary>
        public string Formula4792(
            long j2_3f_02_03, 
            long j2_3f_82_03, 
            long j2_3f_02_04, 
            long j2_3f_82_04)
        {

            string strRet = string.Empty;
            strRet = (
                            ((j2_3f_02_03 - j2_3f_82_03) 
                            >= (j2_3f_02_04 - j2_3f_82_04))).ToString();
            return strRet;
        }

        public string Formula1f09ebfd84d5b484fa6055e01f9ec64ed(long j2_3f_03_03, long j2_3f_83_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_03_03 - j2_3f_83_03)).ToString();
            return strRet;
        }

        public string Formula2fd4bbb30081e4d0f93b8193ba62a2120(long j2_3f_03_04, long j2_3f_83_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_03_04 - j2_3f_83_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Same comparison shape as Formula4792, applied to the _03 and _83 inputs.
        /// </summary>
        public string Formula4793(
            long j2_3f_03_03, 
            long j2_3f_83_03, 
            long j2_3f_03_04, 
            long j2_3f_83_04)
        {

            string strRet = string.Empty;
            strRet = (
                            ((j2_3f_03_03 - j2_3f_83_03) 
                            >= (j2_3f_03_04 - j2_3f_83_04))).ToString();
            return strRet;
        }

        public string Formula1a7f2a831ef924649b375fc64d8431baa(long j2_3f_12_03, long j2_3f_84_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_12_03 - j2_3f_84_03)).ToString();
            return strRet;
        }

        public string Formula2ee203748168649d0adb7c11e42bc6f40(long j2_3f_12_04, long j2_3f_84_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_12_04 - j2_3f_84_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Same comparison shape, applied to the _12 and _84 inputs.
        /// </summary>
        public string Formula4794(
            long j2_3f_12_03, 
            long j2_3f_84_03, 
            long j2_3f_12_04, 
            long j2_3f_84_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_12_03 - j2_3f_84_03) >= (j2_3f_12_04 - j2_3f_84_04))).ToString();
            return strRet;
        }

        public string Formula1dd0b799482be41c2ab4445c1e945541c(long j2_3f_30_03, long j2_3f_85_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_30_03 - j2_3f_85_03)).ToString();
            return strRet;
        }

        public string Formula259dd3cb11b5648fa8efcb9dd3eb49d05(long j2_3f_30_04, long j2_3f_85_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_30_04 - j2_3f_85_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Same comparison shape, applied to the _30 and _85 inputs.
        /// </summary>
        public string Formula4795(
            long j2_3f_30_03, 
            long j2_3f_85_03, 
            long j2_3f_30_04, 
            long j2_3f_85_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_30_03 - j2_3f_85_03) >= (j2_3f_30_04 - j2_3f_85_04))).ToString();
            return strRet;
        }

        public string Formula13b7a7752533f4a389ef83c8954ffa2dd(long j2_3f_69_03, long j2_3f_86_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_69_03 - j2_3f_86_03)).ToString();
            return strRet;
        }

        public string Formula20d1e6975b7044d76832e7493661413c0(long j2_3f_69_04, long j2_3f_86_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_69_04 - j2_3f_86_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Same comparison shape, applied to the _69 and _86 inputs.
        /// </summary>
        public string Formula4796(
            long j2_3f_69_03, 
            long j2_3f_86_03, 
            long j2_3f_69_04, 
            long j2_3f_86_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_69_03 - j2_3f_86_03) >= (j2_3f_69_04 - j2_3f_86_04))).ToString();
            return strRet;
        }

        public string Formula19bb4af53be964ea891649af317787ed5(long j2_3f_70_03, long j2_3f_87_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_70_03 - j2_3f_87_03)).ToString();
            return strRet;
        }

        public string Formula25a0ab833d21242409da8c71cfbbe15de(long j2_3f_70_04, long j2_3f_87_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_70_04 - j2_3f_87_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Same comparison shape, applied to the _70 and _87 inputs.
        /// </summary>
        public string Formula4797(
            long j2_3f_70_03, 
            long j2_3f_87_03, 
            long j2_3f_70_04, 
            long j2_3f_87_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_70_03 - j2_3f_87_03) >= (j2_3f_70_04 - j2_3f_87_04))).ToString();
            return strRet;
        }

        public string Formula1243b35e139604537a40d70e90fcb84da(long j2_3f_71_03, long j2_3f_88_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_71_03 - j2_3f_88_03)).ToString();
            return strRet;
        }

        public string Formula256c85f745e644770b0c1155b85cdcdaa(long j2_3f_71_04, long j2_3f_88_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_71_04 - j2_3f_88_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Same comparison shape, applied to the _71 and _88 inputs.
        /// </summary>
        public string Formula4798(
            long j2_3f_71_03, 
            long j2_3f_88_03, 
            long j2_3f_71_04, 
            long j2_3f_88_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_71_03 - j2_3f_88_03) >= (j2_3f_71_04 - j2_3f_88_04))).ToString();
            return strRet;
        }

        public string Formula1002fe028766e4e1b89568e7cb6ac2ab6(long j2_3f_72_03, long j2_3f_89_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_72_03 - j2_3f_89_03)).ToString();
            return strRet;
        }

        public string Formula254ee0ea8bcc040e1becf39e16f04ef46(long j2_3f_72_04, long j2_3f_89_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_72_04 - j2_3f_89_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Third-series counterpart of Formula4771 and Formula4785 for the _72 and _89 inputs.
        /// </summary>
        public string Formula4799(
            long j2_3f_72_03, 
            long j2_3f_89_03, 
            long j2_3f_72_04, 
            long j2_3f_89_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_72_03 - j2_3f_89_03) >= (j2_3f_72_04 - j2_3f_89_04))).ToString();
            return strRet;
        }

        public string Formula1acb923b2cc194866919b6d98a894d63c(long j2_3f_73_03, long j2_3f_90_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_73_03 - j2_3f_90_03)).ToString();
            return strRet;
        }

        public string Formula2dfa9fee1644342a0804d73a4d76c7f48(long j2_3f_73_04, long j2_3f_90_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_73_04 - j2_3f_90_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Third-series counterpart of Formula4772 and Formula4786 for the _73 and _90 inputs.
        /// </summary>
        public string Formula4800(
            long j2_3f_73_03, 
            long j2_3f_90_03, 
            long j2_3f_73_04, 
            long j2_3f_90_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_73_03 - j2_3f_90_03) >= (j2_3f_73_04 - j2_3f_90_04))).ToString();
            return strRet;
        }

        public string Formula16e9e6a2701b34ad5b5b9f6311d7b0cf8(long j2_3f_74_03, long j2_3f_91_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_74_03 - j2_3f_91_03)).ToString();
            return strRet;
        }

        public string Formula2e5b4c3c3ccca4fcab5c6bceeaa4f5107(long j2_3f_74_04, long j2_3f_91_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_74_04 - j2_3f_91_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Third-series comparison for the _74 and _91 inputs.
        /// </summary>
        public string Formula4801(
            long j2_3f_74_03, 
            long j2_3f_91_03, 
            long j2_3f_74_04, 
            long j2_3f_91_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_74_03 - j2_3f_91_03) >= (j2_3f_74_04 - j2_3f_91_04))).ToString();
            return strRet;
        }

        public string Formula1ee77b25ac27a4864ba8aa4ead64e35a6(long j2_3f_75_03, long j2_3f_92_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_75_03 - j2_3f_92_03)).ToString();
            return strRet;
        }

        public string Formula2b50d970da7314de58f192864066f328d(long j2_3f_75_04, long j2_3f_92_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_75_04 - j2_3f_92_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Third-series comparison for the _75 and _92 inputs.
        /// </summary>
        public string Formula4802(
            long j2_3f_75_03, 
            long j2_3f_92_03, 
            long j2_3f_75_04, 
            long j2_3f_92_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_75_03 - j2_3f_92_03) >= (j2_3f_75_04 - j2_3f_92_04))).ToString();
            return strRet;
        }

        public string Formula193bbeb17f1cf4e9bba0aa8ba9a253f12(long j2_3f_76_03, long j2_3f_93_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_76_03 - j2_3f_93_03)).ToString();
            return strRet;
        }

        public string Formula21d0d3ea55a734a91a83ec3d52640c77f(long j2_3f_76_04, long j2_3f_93_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_76_04 - j2_3f_93_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Third-series comparison for the _76 and _93 inputs.
        /// </summary>
        public string Formula4803(
            long j2_3f_76_03, 
            long j2_3f_93_03, 
            long j2_3f_76_04, 
            long j2_3f_93_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_76_03 - j2_3f_93_03) >= (j2_3f_76_04 - j2_3f_93_04))).ToString();
            return strRet;
        }

        public string Formula18ee3d6a1c4cc492284205f2f1bc0465e(long j2_3f_77_03, long j2_3f_94_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_77_03 - j2_3f_94_03)).ToString();
            return strRet;
        }

        public string Formula2817cd08a9b6c4f06aec2e7893ffa0059(long j2_3f_77_04, long j2_3f_94_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_77_04 - j2_3f_94_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Third-series comparison for the _77 and _94 inputs.
        /// </summary>
        public string Formula4804(
            long j2_3f_77_03, 
            long j2_3f_94_03, 
            long j2_3f_77_04, 
            long j2_3f_94_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_77_03 - j2_3f_94_03) >= (j2_3f_77_04 - j2_3f_94_04))).ToString();
            return strRet;
        }

        public string Formula16f45b453594e4e678768784e5ee04f76(long j2_3f_78_03, long j2_3f_95_03)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_78_03 - j2_3f_95_03)).ToString();
            return strRet;
        }

        public string Formula23d362120a2fa4ccca3d22cbf1a2fdc35(long j2_3f_78_04, long j2_3f_95_04)
        {
            string strRet = string.Empty;
            strRet = ((j2_3f_78_04 - j2_3f_95_04)).ToString();
            return strRet;
        }

        /// <summary>
        /// Last comparison of the series, for the _78 and _95 inputs; like the others it returns
        /// only "True" or "False".
        /// </summary>
        public string Formula4805(
            long j2_3f_78_03, 
            long j2_3f_95_03, 
            long j2_3f_78_04, 
            long j2_3f_95_04)
        {

            string strRet = string.Empty;
            strRet = (
                ((j2_3f_78_03 - j2_3f_95_03) >= (j2_3f_78_04 - j2_3f_95_04))).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns its single argument unchanged as text, for example 42 gives "42"; this is the
        /// value that Formula4 tests for being positive.
        /// </summary>
        public string Formula1889959031a294d5dbee03b609db3649f(long j1_1_14_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_14_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns as text the value that Formula4 checks once both of its guards pass.
        /// </summary>
        public string Formula2a78c2cfc7535483c8bace9d2695df3f3(long j1_1_02_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_02_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Has three outcomes. It returns an empty string when the first argument is zero or
        /// negative, or when compare returns "0". Otherwise it returns "True" or "False", depending
        /// on whether the last argument is positive.
        /// </summary>
        public string Formula4(long j1_1_14_01, string lsgxdm, long j1_1_02_01)
        {
            string strRet = string.Empty;
            // Only a strictly positive first argument enables the rule; 0 or a negative value
            // skips all the checks, and the empty result lets a skipped check be told apart from a
            // "False" one.
            if (j1_1_14_01 > 0L)
            {
                // A new array of four codes is built on every call and passed with lsgxdm to
                // compare; the inner test runs only when compare's result is some text other than
                // "0".
                if (compare(lsgxdm, (new string[] {"11", "12", "21", "22"})) != "0")
                {
                    // With a first argument of 3 and codes that pass, a last argument of 0 gives
                    // "False" and 5 gives "True".
                    strRet = ((j1_1_02_01 > 0L)).ToString();
                }
            }
            return strRet;
        }

        /// <summary>
        /// Returns the guard value of Formula5 as text.
        /// </summary>
        public string Formula16771e0fe8d3847cbbb5d2c9dcabe1966(long j1_1_14_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_14_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns the tested value of Formula5 as text.
        /// </summary>
        public string Formula2ad79c5d862d94210b303b7b3fa9784a9(long j1_1_03_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_03_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Follows Formula4 but adds a condition on xxlbdm and tests j1_1_03_01 instead of
        /// j1_1_02_01.
        /// </summary>
        public string Formula5(
            long j1_1_14_01,
            string lsgxdm,
            string xxlbdm,
            long j1_1_03_01)
        {

            string strRet = string.Empty;
            if (j1_1_14_01 > 0L)
            {
                // && stops early, so xxlbdm is looked at only when compare's result differs from
                // "0"; any xxlbdm other than exactly "12", null included, passes, because string
                // != compares content ordinally.
                if ((compare(lsgxdm, (new string[] {"11", "12", "21", "22"})) != "0") 
                        && (xxlbdm != "12"))
                {
                    // With 1 as the guard, codes that pass and -2 as the tested value, the result
                    // is "False".
                    strRet = ((j1_1_03_01 > 0L)).ToString();
                }
            }
            return strRet;
        }

        /// <summary>
        /// Returns the guard value of Formula7 as text.
        /// </summary>
        public string Formula1f7e9b24c77d84d3a8d7a885b39d92c8a(long j1_1_22_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_22_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns the tested value of Formula7 as text.
        /// </summary>
        public string Formula2ccd35a493a54431dbfe76e60df88b893(long j1_1_08_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_08_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Same structure as Formula5, but j1_1_22_01 is the guard and j1_1_08_01 is the value
        /// tested for being positive.
        /// </summary>
        public string Formula7(
            long j1_1_22_01,
            string lsgxdm,
            string xxlbdm,
            long j1_1_08_01)
        {

            string strRet = string.Empty;
            if (j1_1_22_01 > 0L)
            {
                if ((compare(lsgxdm, (new string[] {"11", "12", "21", "22"})) != "0") 
                    && (xxlbdm != "12"))
                {
                    strRet = ((j1_1_08_01 > 0L)).ToString();
                }
            }
            return strRet;
        }

        public string Formula145fa233e38094a2c9b8c35a58f83d2a9(long j1_1_14_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_14_01).ToString();
            return strRet;
        }

        public string Formula28dc876ff710c4780977f59805b6dae64(long j1_1_02_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_02_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Like Formula4, but compare receives a different three-code list, so the inner test runs
        /// for a different set of lsgxdm values.
        /// </summary>
        public string Formula8(long j1_1_14_01, string lsgxdm, long j1_1_02_01)
        {
            string strRet = string.Empty;
            if (j1_1_14_01 > 0L)
            {
                if (compare(lsgxdm, (new string[]{"14", "24", "25"})) != "0")
                {
                    strRet = ((j1_1_02_01 > 0L)).ToString();
                }
            }
            return strRet;
        }

        /// <summary>
        /// Returns the guard value of Formula12 as text.
        /// </summary>
        public string Formula13475c0dbb8be4dcc9178399b02ac5a28(long j1_1_14_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_14_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns the tested value of Formula12 as text.
        /// </summary>
        public string Formula25a0f75116f1c43499bc8d1b3d175b236(long j1_1_17_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_17_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Unlike the rules above, this one tests for nonzero rather than positive, so negative
        /// values both enable the rule and count as "True".
        /// </summary>
        public string Formula12(string xxlbdm, long j1_1_14_01, long j1_1_17_01)
        {
            string strRet = string.Empty;
            // xxlbdm must equal "111" exactly, including case and length, and null fails; because
            // && checks the string first, a zero j1_1_14_01 matters only after that test passes.
            if (xxlbdm == "111" && j1_1_14_01 != 0L)
            {
                // With -4 as the last argument the result is "True"; only 0 gives "False".
                strRet = (j1_1_17_01 != 0L).ToString();
            }

            return strRet;
        }

        public string Formula124c6982016e74bd580b769ec330cf383(long j1_1_22_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_22_01).ToString();
            return strRet;
        }

        public string Formula2e1df7de9175549ac813d92552051fc04(long j1_1_25_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_25_01).ToString();
            return strRet;
        }
        
        /// <summary>
        /// Same structure as Formula12, with j1_1_22_01 as the nonzero guard and j1_1_25_01 as the
        /// tested value.
        /// </summary>
        public string Formula13(string xxlbdm, long j1_1_22_01, long j1_1_25_01)
        {
            string strRet = string.Empty;
            if (xxlbdm == "111" && j1_1_22_01 != 0L)
            {
                strRet = (j1_1_25_01 != 0L).ToString();
            }
            return strRet;
        }

        /// <summary>
        /// Returns the left operand of Formula20 as text.
        /// </summary>
        public string Formula184b96a357ba148b4b4a9c86a5da26d38(long j1_1_34_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_34_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns the right operand of Formula20 as text.
        /// </summary>
        public string Formula2f23880b9b4f54ba08184f9b119393cfd(long j1_1_30_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_30_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Has no guard, so it always returns "True" or "False"; equal values such as 7 and 7 give
        /// "True", and 8 and 7 give "False".
        /// </summary>
        public string Formula20(long j1_1_34_01, long j1_1_30_01)
        {
            string strRet = string.Empty;
            strRet = ((j1_1_34_01 <= j1_1_30_01)).ToString();
            return strRet;
        }

        /// <summary>
        /// Has the same body as the next method; both return j1_1_34_01 as text, the value that
        /// Formula21 tests.
        /// </summary>
        public string Formula1a6d05773a0a940d882318c863dd31368(long j1_1_34_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_34_01).ToString();
            return strRet;
        }

        public string Formula2831fb88e6aa54c4b9077fb601e9b8121(long j1_1_34_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_34_01).ToString();
            return strRet;
        }

        /// <summary>
        /// Returns an empty string for zero or negative input; otherwise it reports whether the
        /// value is above 20, so 20 gives "False" and 21 gives "True".
        /// </summary>
        public string Formula21(long j1_1_34_01)
        {
            string strRet = string.Empty;
            if (j1_1_34_01 > 0L)
            {
                strRet = ((j1_1_34_01 > 20L)).ToString();
            }

            return strRet;
        }

        /// <summary>
        /// Returns its argument as text using the current culture, for example -8 gives "-8".
        /// </summary>
        public string Formula17cbb7c8e025348dba2fcf54fbb9f2ae0(long j1_1_35_01)
        {
            string strRet = string.Empty;
            strRet = (j1_1_35_01).ToString();
            return strRet;
        }
    }
}
