/*
 * Evaluates numeric consistency rules over double values supplied by the caller and returns every
 * result as a string. The hex-named methods each subtract one or more values from a first value
 * and return the difference as text. The numbered methods recompute two such differences inside
 * one expression. They return "True" when the first difference is at least the second less a
 * 0.00001 tolerance, and "False" otherwise. No method reads a field or calls another method here,
 * so they can run in any order and any number of times; each rule compares the inputs with the
 * earlier two-digit suffix against those with the later one.
 */
using System;

namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {


        /// <summary>
        /// Returns the first value minus the second, formatted by double.ToString(), which follows
        /// the current culture, so the decimal separator can be a comma. For 12.5 and 4.25 the text
        /// is "8.25" under a culture that uses a period.
        /// </summary>
        public string Formulab10ee3840c6e4b06bc37d1aaec66266855cb9ad013da45f988be8fc5f4e3a73b(double j2_3f_40_03,double j2_3f_41_03)
        {
            string rst = string.Empty;
           
            // No double input makes this throw: a difference beyond the double range becomes
            // Infinity and a NaN argument gives NaN, each rendered as its culture-specific text.
            rst =(j2_3f_40_03-j2_3f_41_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same subtraction over the _04 inputs; its value corresponds to the right-hand side of
        /// the check in Formula10136.
        /// </summary>
        public string Formuladbec6ea97b634c6b9cd762cf84739d44a74e7bbbc5a9402898871632e50feb3a(double j2_3f_40_04,double j2_3f_41_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_40_04-j2_3f_41_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks that the _03 difference is no smaller than the _04 difference, letting the first
        /// fall short by at most 0.00001 to absorb binary rounding of decimal inputs. With 5 − 2 =
        /// 3 against 3.000004 − 0 the margin is −0.000004, so "True"; against 3.1 − 0 it is −0.1,
        /// so "False".
        /// </summary>
        public string Formula10136(double j2_3f_40_03,double j2_3f_41_03,double j2_3f_40_04,double j2_3f_41_04)
        {
            string rst = string.Empty;
           
            // bool.ToString yields exactly "True" or "False", independent of culture. A NaN
            // anywhere in the computed margin makes the comparison false, so NaN inputs, or
            // Infinity minus Infinity, report "False" rather than throwing.
            rst =(j2_3f_40_03-j2_3f_41_03-(j2_3f_40_04-j2_3f_41_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Subtracts the three later values from the first strictly left to right, rounding after
        /// each step: ((a − b) − c) − d. For 100, 30, 20 and 10 the result is "40".
        /// </summary>
        public string Formula79399f90fb1e48f6b757f0fe0301b0744dacbcda51764d3fbdc3cda1f2a6e713(double j2_3_42_01,double j2_3_43_01,double j2_3_44_01,double j2_3_45_01)
        {
            string rst = string.Empty;
           
            rst =(j2_3_42_01-j2_3_43_01-j2_3_44_01-j2_3_45_01).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _02 counterpart of the method above; its value is the right-hand side compared
        /// against in Formula10138.
        /// </summary>
        public string Formula061c4eb0f61945198871c8bab94e2b2c6f6cc1e86e0e4446b8890879978d9104(double j2_3_42_02,double j2_3_43_02,double j2_3_44_02,double j2_3_45_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3_42_02-j2_3_43_02-j2_3_44_02-j2_3_45_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// Recomputes both four-term differences from all eight inputs instead of calling the
        /// hex-named methods, so their string formatting never affects the comparison. For _01
        /// values 100, 30, 20, 10 (40) and _02 values 50, 5, 3, 2 (40) the margin is 0 and the
        /// result is "True".
        /// </summary>
        public string Formula10138(double j2_3_42_01,double j2_3_43_01,double j2_3_44_01,double j2_3_45_01,double j2_3_42_02,double j2_3_43_02,double j2_3_44_02,double j2_3_45_02)
        {
            string rst = string.Empty;
           
            // The parenthesized second difference is computed in full before being subtracted;
            // without the parentheses its later terms would be added instead of subtracted.
            rst =(j2_3_42_01-j2_3_43_01-j2_3_44_01-j2_3_45_01-(j2_3_42_02-j2_3_43_02-j2_3_44_02-j2_3_45_02)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Four-term difference for the _03 inputs, matching the left side of Formula10140.
        /// </summary>
        public string Formulaafadf6c57a7641398ee0bd5967db89cbad992e1d02814d27bb7db3dccff655cf(double j2_3_42_03,double j2_3_43_03,double j2_3_44_03,double j2_3_45_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3_42_03-j2_3_43_03-j2_3_44_03-j2_3_45_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Four-term difference for the _04 inputs, matching the right side of Formula10140; the
        /// same expression is the left side of Formula10141.
        /// </summary>
        public string Formulad1811913fd52448ab31085ba9226d500a454ace1bede4e61a0725ffcaf6c161e(double j2_3_42_04,double j2_3_43_04,double j2_3_44_04,double j2_3_45_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_42_04-j2_3_43_04-j2_3_44_04-j2_3_45_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares the _03 difference with the _04 difference. The 0.00001 tolerance is absolute,
        /// not scaled to the operands: near 1e12 adjacent doubles are about 0.0001 apart, so a
        /// shortfall of a single rounding step already fails.
        /// </summary>
        public string Formula10140(double j2_3_42_03,double j2_3_43_03,double j2_3_44_03,double j2_3_45_03,double j2_3_42_04,double j2_3_43_04,double j2_3_44_04,double j2_3_45_04)
        {
            string rst = string.Empty;
           
            // With _03 values 10, 1, 1, 1 (7) and _04 values 9, 1, 1, 1 (6) the margin is 1 and
            // the rule passes; swapping the two sets gives −1 and "False".
            rst =(j2_3_42_03-j2_3_43_03-j2_3_44_03-j2_3_45_03-(j2_3_42_04-j2_3_43_04-j2_3_44_04-j2_3_45_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Evaluates the same _04 expression as
        /// Formulad1811913fd52448ab31085ba9226d500a454ace1bede4e61a0725ffcaf6c161e, so both return
        /// identical text for identical arguments; it matches the left side of Formula10141.
        /// </summary>
        public string Formulaf840bbee8c3e49e2805ff9c73a9d80b17d7671775bbd400ea7202da35db51675(double j2_3_42_04,double j2_3_43_04,double j2_3_44_04,double j2_3_45_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_42_04-j2_3_43_04-j2_3_44_04-j2_3_45_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Four-term difference for the _05 inputs, matching the right side of Formula10141.
        /// </summary>
        public string Formula73e1ed184f384285be123d169eef6d84eb02eb28a02f40f0a8e59273f15703cf(double j2_3_42_05,double j2_3_43_05,double j2_3_44_05,double j2_3_45_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_42_05-j2_3_43_05-j2_3_44_05-j2_3_45_05).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _04 set must not fall below the _05 set by more than 0.00001. The test is &gt;=, so
        /// a margin equal to the literal passes, but a computed margin meant to be exactly −0.00001
        /// can round a hair either way.
        /// </summary>
        public string Formula10141(double j2_3_42_04,double j2_3_43_04,double j2_3_44_04,double j2_3_45_04,double j2_3_42_05,double j2_3_43_05,double j2_3_44_05,double j2_3_45_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_42_04-j2_3_43_04-j2_3_44_04-j2_3_45_04-(j2_3_42_05-j2_3_43_05-j2_3_44_05-j2_3_45_05)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same left-to-right four-term subtraction over the j2_3f_ inputs with suffix _02.
        /// </summary>
        public string Formula50b62b4a5b4642f49e6c4f4a35c4c0826f8e6e9ee6df4f0a8953964afbd4b415(double j2_3f_42_02,double j2_3f_43_02,double j2_3f_44_02,double j2_3f_45_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_42_02-j2_3f_43_02-j2_3f_44_02-j2_3f_45_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _03 counterpart, matching the right side of Formula10144.
        /// </summary>
        public string Formulab77cf288568a4c7387b4a64ab4a0984338cb4f262d35459bb8e1f9fb64bf3be1(double j2_3f_42_03,double j2_3f_43_03,double j2_3f_44_03,double j2_3f_45_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_42_03-j2_3f_43_03-j2_3f_44_03-j2_3f_45_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Applies the tolerance check to the j2_3f_ family, _02 against _03. _02 values 20, 5, 5,
        /// 5 give 5 and _03 values 12, 2, 2, 2 give 6, so the margin is −1 and the result is
        /// "False".
        /// </summary>
        public string Formula10144(double j2_3f_42_02,double j2_3f_43_02,double j2_3f_44_02,double j2_3f_45_02,double j2_3f_42_03,double j2_3f_43_03,double j2_3f_44_03,double j2_3f_45_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_42_02-j2_3f_43_02-j2_3f_44_02-j2_3f_45_02-(j2_3f_42_03-j2_3f_43_03-j2_3f_44_03-j2_3f_45_03)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Computes the same _03 expression as
        /// Formulab77cf288568a4c7387b4a64ab4a0984338cb4f262d35459bb8e1f9fb64bf3be1 and matches the
        /// left side of Formula10145.
        /// </summary>
        public string Formula7e6fe8accbfd45dd885f0a03e2c93ec8a7c8dd801841426089806a89c1124b22(double j2_3f_42_03,double j2_3f_43_03,double j2_3f_44_03,double j2_3f_45_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_42_03-j2_3f_43_03-j2_3f_44_03-j2_3f_45_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 four-term difference for the j2_3f_ family, matching the right side of Formula10145.
        /// </summary>
        public string Formula857a1feea2194abeb0ebcd9f3a96129137c5115261c244298ab684cf6b6a7fdc(double j2_3f_42_04,double j2_3f_43_04,double j2_3f_44_04,double j2_3f_45_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_42_04-j2_3f_43_04-j2_3f_44_04-j2_3f_45_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks the j2_3f_ _03 difference against the _04 difference. Both sides are written
        /// inline, so editing a helper expression above does not change this rule; the two must be
        /// edited together to stay consistent.
        /// </summary>
        public string Formula10145(double j2_3f_42_03,double j2_3f_43_03,double j2_3f_44_03,double j2_3f_45_03,double j2_3f_42_04,double j2_3f_43_04,double j2_3f_44_04,double j2_3f_45_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_42_03-j2_3f_43_03-j2_3f_44_03-j2_3f_45_03-(j2_3f_42_04-j2_3f_43_04-j2_3f_44_04-j2_3f_45_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Three-term variant that subtracts the second and third values from the first. For 9.5,
        /// 2.5 and 1 it returns "6".
        /// </summary>
        public string Formula37f155a81e704cb6b965172c3e028bb33c7b32009d6e417abfe58e73f5d3b491(double j2_3_47_01,double j2_3_48_01,double j2_3_49_01)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_01-j2_3_48_01-j2_3_49_01).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _02 counterpart, matching the right side of Formula10147.
        /// </summary>
        public string Formulaf71761c2ed7b4c61aa0555854ba3a54b3e507b9761a94a37815b1adcc0a7f91b(double j2_3_47_02,double j2_3_48_02,double j2_3_49_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_02-j2_3_48_02-j2_3_49_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// Six inputs, three per side; passes when the _01 result is at least the _02 result minus
        /// 0.00001. With 9.5, 2.5, 1 (6) against 8, 1, 1 (6) the margin is 0 and the result is
        /// "True".
        /// </summary>
        public string Formula10147(double j2_3_47_01,double j2_3_48_01,double j2_3_49_01,double j2_3_47_02,double j2_3_48_02,double j2_3_49_02)
        {
            string rst = string.Empty;
           
            // Keeping the _02 terms in parentheses subtracts the whole second difference as one
            // amount; expanded, this is a − b − c − d + e + f.
            rst =(j2_3_47_01-j2_3_48_01-j2_3_49_01-(j2_3_47_02-j2_3_48_02-j2_3_49_02)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Three-term difference for the _03 inputs, matching the left side of Formula10149.
        /// </summary>
        public string Formula8b503a028f254eebb11c7eaa24d736507b24e6782db94c30bb2830d9aa72fd64(double j2_3_47_03,double j2_3_48_03,double j2_3_49_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_03-j2_3_48_03-j2_3_49_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Three-term difference for the _04 inputs, matching the right side of Formula10149.
        /// </summary>
        public string Formulad9ba77f5ef2f4dd9a91972849ded4169a7483ef3aae143fd9a04cf3e4fba3ec4(double j2_3_47_04,double j2_3_48_04,double j2_3_49_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_04-j2_3_48_04-j2_3_49_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same tolerance comparison for the _03 and _04 sets. If the first input of each set is
        /// Infinity, both sides are Infinity, their difference is NaN, and the result is "False".
        /// </summary>
        public string Formula10149(double j2_3_47_03,double j2_3_48_03,double j2_3_49_03,double j2_3_47_04,double j2_3_48_04,double j2_3_49_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_03-j2_3_48_03-j2_3_49_03-(j2_3_47_04-j2_3_48_04-j2_3_49_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same expression as
        /// Formulad9ba77f5ef2f4dd9a91972849ded4169a7483ef3aae143fd9a04cf3e4fba3ec4 over the _04
        /// inputs, matching the left side of Formula10150.
        /// </summary>
        public string Formula73a2c9c13cbf4dd99c4d25475bf1beb1d5e4c6c0779a44558558d9db67310b77(double j2_3_47_04,double j2_3_48_04,double j2_3_49_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_04-j2_3_48_04-j2_3_49_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// _05 three-term difference, matching the right side of Formula10150.
        /// </summary>
        public string Formulae9f430fe5b4140b6a63eb3ec7a452a629046e623d00f4185b6797a861e02f436(double j2_3_47_05,double j2_3_48_05,double j2_3_49_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_05-j2_3_48_05-j2_3_49_05).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _04 with _05. All-zero inputs give a margin of 0 and "True"; the rule fails
        /// only when the _05 side exceeds the _04 side by more than 0.00001.
        /// </summary>
        public string Formula10150(double j2_3_47_04,double j2_3_48_04,double j2_3_49_04,double j2_3_47_05,double j2_3_48_05,double j2_3_49_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_47_04-j2_3_48_04-j2_3_49_04-(j2_3_47_05-j2_3_48_05-j2_3_49_05)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Three-term difference over the j2_3f_ inputs with suffix _02.
        /// </summary>
        public string Formula211fec79876c46a09fad18df3f7d243ed180491636c1459c99c6ce0e3f5cbb48(double j2_3f_47_02,double j2_3f_48_02,double j2_3f_49_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_47_02-j2_3f_48_02-j2_3f_49_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _03 counterpart, matching the right side of Formula10153.
        /// </summary>
        public string Formulaac4532b088d244009ce2947bc7ed6b5bc4e385a6d1f44437b940e4f8fc541f8e(double j2_3f_47_03,double j2_3f_48_03,double j2_3f_49_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_47_03-j2_3f_48_03-j2_3f_49_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Tolerance check for the j2_3f_ three-term family, _02 against _03. With 30, 10, 5 (15)
        /// against 30, 10, 5.5 (14.5) the margin is 0.5 and the result is "True"; the rule is
        /// one-sided, so any surplus on the _02 side passes.
        /// </summary>
        public string Formula10153(double j2_3f_47_02,double j2_3f_48_02,double j2_3f_49_02,double j2_3f_47_03,double j2_3f_48_03,double j2_3f_49_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_47_02-j2_3f_48_02-j2_3f_49_02-(j2_3f_47_03-j2_3f_48_03-j2_3f_49_03)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _03 expression as
        /// Formulaac4532b088d244009ce2947bc7ed6b5bc4e385a6d1f44437b940e4f8fc541f8e, matching the
        /// left side of Formula10154.
        /// </summary>
        public string Formulafefedba4a62a43b291f47c77aa86cc17e3dd6fbcae434e21a20e68df266e85d7(double j2_3f_47_03,double j2_3f_48_03,double j2_3f_49_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_47_03-j2_3f_48_03-j2_3f_49_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 three-term difference for the j2_3f_ family, matching the right side of
        /// Formula10154.
        /// </summary>
        public string Formulaaa2abf526de94622b3c2014934653ce3437a1e8584894d46b01dfb0f68e59fcf(double j2_3f_47_04,double j2_3f_48_04,double j2_3f_49_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_47_04-j2_3f_48_04-j2_3f_49_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks _03 against _04 in the j2_3f_ three-term family; the outcome is text, so a caller
        /// testing it compares against "True" rather than reading a bool.
        /// </summary>
        public string Formula10154(double j2_3f_47_03,double j2_3f_48_03,double j2_3f_49_03,double j2_3f_47_04,double j2_3f_48_04,double j2_3f_49_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_47_03-j2_3f_48_03-j2_3f_49_03-(j2_3f_47_04-j2_3f_48_04-j2_3f_49_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Two-term difference for the j1_3_ inputs with suffix _01.
        /// </summary>
        public string Formula97a25a8c00984a78832c2102c9486f91077df5d15a1647328b90f82adbef218b(double j1_3_49_01,double j1_3_50_01)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_01-j1_3_50_01).ToString();
        
            return rst;
        }

        /// <summary>
        /// _02 two-term difference, matching the right side of Formula10156.
        /// </summary>
        public string Formula807315a653db4eb2a7c8d6da3f2b91e7e4b35e4b8ffa481b8ce95aeed3f142f2(double j1_3_49_02,double j1_3_50_02)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_02-j1_3_50_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares the j1_3_ two-term differences for _01 and _02. 0.3 − 0.1 evaluates slightly
        /// below 0.2 in binary doubles, so against 0.2 − 0 the margin is a tiny negative number
        /// that the 0.00001 tolerance still accepts as "True".
        /// </summary>
        public string Formula10156(double j1_3_49_01,double j1_3_50_01,double j1_3_49_02,double j1_3_50_02)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_01-j1_3_50_01-(j1_3_49_02-j1_3_50_02)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// _03 two-term difference, matching the left side of Formula10158.
        /// </summary>
        public string Formulabd6d959e83524f43925679162af5ab9535d650befec44efe8952067799f7826f(double j1_3_49_03,double j1_3_50_03)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_03-j1_3_50_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 two-term difference, matching the right side of Formula10158.
        /// </summary>
        public string Formula7c38197910254b9b9caf40692a122f68311163c1ee6c446fa7ca517325b9b929(double j1_3_49_04,double j1_3_50_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_04-j1_3_50_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _03 with _04 for the j1_3_ two-term family under the same allowance.
        /// </summary>
        public string Formula10158(double j1_3_49_03,double j1_3_50_03,double j1_3_49_04,double j1_3_50_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_03-j1_3_50_03-(j1_3_49_04-j1_3_50_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _04 expression as
        /// Formula7c38197910254b9b9caf40692a122f68311163c1ee6c446fa7ca517325b9b929, matching the
        /// left side of Formula10159.
        /// </summary>
        public string Formula9b1ea7bcb4d84385ba3f5ba23e6605b6afe93189967149658f7b0dc4f24eb277(double j1_3_49_04,double j1_3_50_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_04-j1_3_50_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// _05 two-term difference, matching the right side of Formula10159.
        /// </summary>
        public string Formula3b1dada096014d2f876836f09479ba3987c60aef90f443ffb13acf6bb4320907(double j1_3_49_05,double j1_3_50_05)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_05-j1_3_50_05).ToString();
        
            return rst;
        }

        /// <summary>
        /// For _04 values 1e308 and −1e308 the left difference overflows to Infinity. The
        /// comparison then passes for any finite _05 side, because Infinity minus a finite number
        /// stays Infinity.
        /// </summary>
        public string Formula10159(double j1_3_49_04,double j1_3_50_04,double j1_3_49_05,double j1_3_50_05)
        {
            string rst = string.Empty;
           
            rst =(j1_3_49_04-j1_3_50_04-(j1_3_49_05-j1_3_50_05)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Two-term difference for the j1_3f2_ inputs with suffix _02.
        /// </summary>
        public string Formulac0132ad2da41446db56c566e19e7c092ca9184c0c597405d974048423ff284ea(double j1_3f2_49_02,double j1_3f2_50_02)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_49_02-j1_3f2_50_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _03 counterpart, matching the right side of Formula10162.
        /// </summary>
        public string Formulae3ee0075d2ef4d68abd8bc4bdaa096f5ee6604928cfc4bdab29b5c0599a6066b(double j1_3f2_49_03,double j1_3f2_50_03)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_49_03-j1_3f2_50_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks the j1_3f2_ _02 difference against the _03 difference with the same 0.00001
        /// allowance.
        /// </summary>
        public string Formula10162(double j1_3f2_49_02,double j1_3f2_50_02,double j1_3f2_49_03,double j1_3f2_50_03)
        {
            string rst = string.Empty;
           
            // For 4 − 1 = 3 against 3.00002 − 0 the margin is −0.00002, beyond the allowance, so
            // the result is "False".
            rst =(j1_3f2_49_02-j1_3f2_50_02-(j1_3f2_49_03-j1_3f2_50_03)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _03 expression as
        /// Formulae3ee0075d2ef4d68abd8bc4bdaa096f5ee6604928cfc4bdab29b5c0599a6066b, matching the
        /// left side of Formula10163.
        /// </summary>
        public string Formulac8834273ba044dc29509435031043f6b15d032d9f9f74fb5b7505e1b348d9ab4(double j1_3f2_49_03,double j1_3f2_50_03)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_49_03-j1_3f2_50_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 two-term difference, matching the right side of Formula10163.
        /// </summary>
        public string Formula18852f5032f047dba9319b1371df7825f74efcb4cfa4400d8313c824ced7908a(double j1_3f2_49_04,double j1_3f2_50_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_49_04-j1_3f2_50_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares j1_3f2_ _03 with _04.
        /// </summary>
        public string Formula10163(double j1_3f2_49_03,double j1_3f2_50_03,double j1_3f2_49_04,double j1_3f2_50_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_49_03-j1_3f2_50_03-(j1_3f2_49_04-j1_3f2_50_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Three-term difference: j2_3_55_01 minus j2_3_56_01 minus j2_3_57_01, evaluated left to
        /// right.
        /// </summary>
        public string Formulac23dee52d331488f80c0ee6174901ffee0fc2971b1484ac8868fa348bc9f8fe6(double j2_3_55_01,double j2_3_56_01,double j2_3_57_01)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_01-j2_3_56_01-j2_3_57_01).ToString();
        
            return rst;
        }

        /// <summary>
        /// _02 counterpart, matching the right side of Formula10165.
        /// </summary>
        public string Formula91b84a4079e1400582339c198eb22f59a9b827615a864476a9b9ac6bbc903e45(double j2_3_55_02,double j2_3_56_02,double j2_3_57_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_02-j2_3_56_02-j2_3_57_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// Tolerance check of _01 against _02. Negative values are allowed on either side: 1 − 2 −
        /// 3 = −4 against 0 − 2 − 2 = −4 gives a margin of 0 and "True".
        /// </summary>
        public string Formula10165(double j2_3_55_01,double j2_3_56_01,double j2_3_57_01,double j2_3_55_02,double j2_3_56_02,double j2_3_57_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_01-j2_3_56_01-j2_3_57_01-(j2_3_55_02-j2_3_56_02-j2_3_57_02)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// _03 three-term difference, matching the left side of Formula10167.
        /// </summary>
        public string Formula9e6f2943c1764912b31517f279c0d13c0a44aee00a514626a84624812a64a520(double j2_3_55_03,double j2_3_56_03,double j2_3_57_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_03-j2_3_56_03-j2_3_57_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 three-term difference, matching the right side of Formula10167.
        /// </summary>
        public string Formula9dd4a3863da04911ad33b866e5f1fc17314141a177d745a09d90caa068108ab9(double j2_3_55_04,double j2_3_56_04,double j2_3_57_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_04-j2_3_56_04-j2_3_57_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _03 and _04 for this three-term family. A NaN argument on either side makes it
        /// return "False"; NaN is not treated as zero.
        /// </summary>
        public string Formula10167(double j2_3_55_03,double j2_3_56_03,double j2_3_57_03,double j2_3_55_04,double j2_3_56_04,double j2_3_57_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_03-j2_3_56_03-j2_3_57_03-(j2_3_55_04-j2_3_56_04-j2_3_57_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _04 expression as
        /// Formula9dd4a3863da04911ad33b866e5f1fc17314141a177d745a09d90caa068108ab9, matching the
        /// left side of Formula10168.
        /// </summary>
        public string Formulaa16622689e8e41cd849d834d6f0d2efa9f1f403e49e7473e8cea60d0e784c265(double j2_3_55_04,double j2_3_56_04,double j2_3_57_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_04-j2_3_56_04-j2_3_57_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// _05 three-term difference, matching the right side of Formula10168.
        /// </summary>
        public string Formula060e4f8da7f84e2a99bd5a3f59f023d5afa1b3cda0b94642bea0c39feda9dc1d(double j2_3_55_05,double j2_3_56_05,double j2_3_57_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_05-j2_3_56_05-j2_3_57_05).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _04 with _05: 7 − 2 − 1 = 4 against 6 − 1 − 1 = 4 gives a margin of 0 and
        /// "True".
        /// </summary>
        public string Formula10168(double j2_3_55_04,double j2_3_56_04,double j2_3_57_04,double j2_3_55_05,double j2_3_56_05,double j2_3_57_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_55_04-j2_3_56_04-j2_3_57_04-(j2_3_55_05-j2_3_56_05-j2_3_57_05)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Three-term difference over the j2_3f_ inputs with suffix _02.
        /// </summary>
        public string Formulab2a87bbd11c54f6880d1583ba138bf689230f0d34f1440889f909c1667f7f395(double j2_3f_55_02,double j2_3f_56_02,double j2_3f_57_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_55_02-j2_3f_56_02-j2_3f_57_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _03 counterpart, matching the right side of Formula10171.
        /// </summary>
        public string Formulaf9c2b6112427486eb74558ef687e9751e6a88970671e45d19e200117d11bfe67(double j2_3f_55_03,double j2_3f_56_03,double j2_3f_57_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_55_03-j2_3f_56_03-j2_3f_57_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks j2_3f_ _02 against _03, recomputing both sides inline.
        /// </summary>
        public string Formula10171(double j2_3f_55_02,double j2_3f_56_02,double j2_3f_57_02,double j2_3f_55_03,double j2_3f_56_03,double j2_3f_57_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_55_02-j2_3f_56_02-j2_3f_57_02-(j2_3f_55_03-j2_3f_56_03-j2_3f_57_03)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _03 expression as
        /// Formulaf9c2b6112427486eb74558ef687e9751e6a88970671e45d19e200117d11bfe67, matching the
        /// left side of Formula10172.
        /// </summary>
        public string Formulaab300f1400fa4a98a0335a6d6fb9913e62da636b172948d4b1f19994ff2f4242(double j2_3f_55_03,double j2_3f_56_03,double j2_3f_57_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_55_03-j2_3f_56_03-j2_3f_57_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 three-term difference, matching the right side of Formula10172.
        /// </summary>
        public string Formulab7bd20fc01bc4c958db8303a2796ae7ad39d33cc51b6468d8a026116599bb5a3(double j2_3f_55_04,double j2_3f_56_04,double j2_3f_57_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_55_04-j2_3f_56_04-j2_3f_57_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks _03 against _04: 2.5 − 0.5 − 0.5 = 1.5 against 2 − 0.25 − 0.5 = 1.25 leaves a
        /// margin of 0.25, so "True".
        /// </summary>
        public string Formula10172(double j2_3f_55_03,double j2_3f_56_03,double j2_3f_57_03,double j2_3f_55_04,double j2_3f_56_04,double j2_3f_57_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_55_03-j2_3f_56_03-j2_3f_57_03-(j2_3f_55_04-j2_3f_56_04-j2_3f_57_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Two-term difference: j2_3_64_01 minus j2_3_65_01.
        /// </summary>
        public string Formulac26bdd2d3d9c40f29dbab8c4c89742355895d199af2f43b2a8fb2a748429b730(double j2_3_64_01,double j2_3_65_01)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_01-j2_3_65_01).ToString();
        
            return rst;
        }

        /// <summary>
        /// _02 counterpart, matching the right side of Formula10174.
        /// </summary>
        public string Formulae24fedfd436b4e219e7b5b10e007be8575ead3d3862649bfb2b5a0b3c0ac6920(double j2_3_64_02,double j2_3_65_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_02-j2_3_65_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _01 with _02. "True" does not mean the two differences are equal, only that the
        /// first is not smaller by more than 0.00001.
        /// </summary>
        public string Formula10174(double j2_3_64_01,double j2_3_65_01,double j2_3_64_02,double j2_3_65_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_01-j2_3_65_01-(j2_3_64_02-j2_3_65_02)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// _03 two-term difference, matching the left side of Formula10176.
        /// </summary>
        public string Formula5db5e7c82d0c4baca97b3bc2eee4e774f2c09a7650294057ac83f3923732f989(double j2_3_64_03,double j2_3_65_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_03-j2_3_65_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 two-term difference, matching the right side of Formula10176.
        /// </summary>
        public string Formula6cbfc523175f45a0a6de95e55b9e7117bc866a7f2ab24ffdb0b7ba745b3aecff(double j2_3_64_04,double j2_3_65_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_04-j2_3_65_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _03 with _04 for the j2_3_64/65 pair.
        /// </summary>
        public string Formula10176(double j2_3_64_03,double j2_3_65_03,double j2_3_64_04,double j2_3_65_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_03-j2_3_65_03-(j2_3_64_04-j2_3_65_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _04 expression as
        /// Formula6cbfc523175f45a0a6de95e55b9e7117bc866a7f2ab24ffdb0b7ba745b3aecff, matching the
        /// left side of Formula10177.
        /// </summary>
        public string Formula20dd80678e4c4491a84169dc6eb4b9bffeb691cc0d744a4da3f2696d3726f316(double j2_3_64_04,double j2_3_65_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_04-j2_3_65_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// _05 two-term difference, matching the right side of Formula10177.
        /// </summary>
        public string Formulab2c06bff11f5432f8c85b0dcd952b2b5878c17f0f63b47339ca95127b87fe08b(double j2_3_64_05,double j2_3_65_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_05-j2_3_65_05).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _04 with _05. 100 − 40 = 60 against 100 − 39.99999 = 60.00001 gives a margin
        /// close to −0.00001, a boundary case whose outcome depends on how the decimal inputs
        /// round.
        /// </summary>
        public string Formula10177(double j2_3_64_04,double j2_3_65_04,double j2_3_64_05,double j2_3_65_05)
        {
            string rst = string.Empty;
           
            rst =(j2_3_64_04-j2_3_65_04-(j2_3_64_05-j2_3_65_05)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Two-term difference: j2_3f_64_02 minus j2_3f_65_02.
        /// </summary>
        public string Formula50ee2942ece24913a89466d3abebf73d78e795bb8e4c4a6dbe587b2947645ec5(double j2_3f_64_02,double j2_3f_65_02)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_64_02-j2_3f_65_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _03 counterpart, matching the right side of Formula10180.
        /// </summary>
        public string Formulaa86926a0b0f845498bfcbfafdc7fe278f313212a3cf045e8a0fe7e0d387e8bd6(double j2_3f_64_03,double j2_3f_65_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_64_03-j2_3f_65_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks j2_3f_ _02 against _03.
        /// </summary>
        public string Formula10180(double j2_3f_64_02,double j2_3f_65_02,double j2_3f_64_03,double j2_3f_65_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_64_02-j2_3f_65_02-(j2_3f_64_03-j2_3f_65_03)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _03 expression as
        /// Formulaa86926a0b0f845498bfcbfafdc7fe278f313212a3cf045e8a0fe7e0d387e8bd6, matching the
        /// left side of Formula10181.
        /// </summary>
        public string Formula5b1a71da81854519944c2075c2d87cc9561866b769f64e3ea2569ae24d4523e8(double j2_3f_64_03,double j2_3f_65_03)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_64_03-j2_3f_65_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 two-term difference, matching the right side of Formula10181.
        /// </summary>
        public string Formulac67ddf5a9359428cb83ce510894b3996de74e9f65e4944b0b1f26116897777dc(double j2_3f_64_04,double j2_3f_65_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_64_04-j2_3f_65_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks _03 against _04 in the j2_3f_ two-term family.
        /// </summary>
        public string Formula10181(double j2_3f_64_03,double j2_3f_65_03,double j2_3f_64_04,double j2_3f_65_04)
        {
            string rst = string.Empty;
           
            rst =(j2_3f_64_03-j2_3f_65_03-(j2_3f_64_04-j2_3f_65_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Four-term difference for the j1_3_61 to j1_3_64 inputs with suffix _01, subtracted left
        /// to right.
        /// </summary>
        public string Formula2c09e920180c412eac34c2615037a21677f33bf10c6c49929900e7aa4d2b59eb(double j1_3_61_01,double j1_3_62_01,double j1_3_63_01,double j1_3_64_01)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_01-j1_3_62_01-j1_3_63_01-j1_3_64_01).ToString();
        
            return rst;
        }

        /// <summary>
        /// _02 counterpart, matching the right side of Formula10183.
        /// </summary>
        public string Formula9a3e4669b01d467c91b5031f213c8d106f671ae57dc14c2492751f339069d0b3(double j1_3_61_02,double j1_3_62_02,double j1_3_63_02,double j1_3_64_02)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_02-j1_3_62_02-j1_3_63_02-j1_3_64_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares the two four-term j1_3_ differences: 50 − 10 − 10 − 10 = 20 against 40 − 5 − 5
        /// − 5 = 25 gives −5, so "False".
        /// </summary>
        public string Formula10183(double j1_3_61_01,double j1_3_62_01,double j1_3_63_01,double j1_3_64_01,double j1_3_61_02,double j1_3_62_02,double j1_3_63_02,double j1_3_64_02)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_01-j1_3_62_01-j1_3_63_01-j1_3_64_01-(j1_3_61_02-j1_3_62_02-j1_3_63_02-j1_3_64_02)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// _03 four-term difference, matching the left side of Formula10185.
        /// </summary>
        public string Formula8c7f2e3270704bc189b49a2cc9c76522269620b61b064bf98e2d817202d49338(double j1_3_61_03,double j1_3_62_03,double j1_3_63_03,double j1_3_64_03)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_03-j1_3_62_03-j1_3_63_03-j1_3_64_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// _04 four-term difference, matching the right side of Formula10185.
        /// </summary>
        public string Formula31b3391d21af446aabee57a5164159c967bf779952214ca98325dcc89a68db8e(double j1_3_61_04,double j1_3_62_04,double j1_3_63_04,double j1_3_64_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_04-j1_3_62_04-j1_3_63_04-j1_3_64_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _03 with _04 for the j1_3_ four-term family.
        /// </summary>
        public string Formula10185(double j1_3_61_03,double j1_3_62_03,double j1_3_63_03,double j1_3_64_03,double j1_3_61_04,double j1_3_62_04,double j1_3_63_04,double j1_3_64_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_03-j1_3_62_03-j1_3_63_03-j1_3_64_03-(j1_3_61_04-j1_3_62_04-j1_3_63_04-j1_3_64_04)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _04 expression as
        /// Formula31b3391d21af446aabee57a5164159c967bf779952214ca98325dcc89a68db8e, matching the
        /// left side of Formula10186.
        /// </summary>
        public string Formulab368fe210be94b548ab61a9d8f9df541284bbdbcfbc645a9953557bce42f3ccf(double j1_3_61_04,double j1_3_62_04,double j1_3_63_04,double j1_3_64_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_04-j1_3_62_04-j1_3_63_04-j1_3_64_04).ToString();
        
            return rst;
        }

        /// <summary>
        /// _05 four-term difference, matching the right side of Formula10186.
        /// </summary>
        public string Formulaebebe240594b46a291fbde774640389242369b7faf0e47069187716853e8c234(double j1_3_61_05,double j1_3_62_05,double j1_3_63_05,double j1_3_64_05)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_05-j1_3_62_05-j1_3_63_05-j1_3_64_05).ToString();
        
            return rst;
        }

        /// <summary>
        /// Compares _04 with _05. All eight parameters are doubles, so the compiler cannot catch
        /// swapped arguments; the first four belong to _04 and the last four to _05.
        /// </summary>
        public string Formula10186(double j1_3_61_04,double j1_3_62_04,double j1_3_63_04,double j1_3_64_04,double j1_3_61_05,double j1_3_62_05,double j1_3_63_05,double j1_3_64_05)
        {
            string rst = string.Empty;
           
            rst =(j1_3_61_04-j1_3_62_04-j1_3_63_04-j1_3_64_04-(j1_3_61_05-j1_3_62_05-j1_3_63_05-j1_3_64_05)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Four-term difference for the j1_3f2_ inputs with suffix _02.
        /// </summary>
        public string Formula14e6edca9c884b1b889e46a31fb5eb6d4e38c6e0eef74589b05ec63d7efd0492(double j1_3f2_61_02,double j1_3f2_62_02,double j1_3f2_63_02,double j1_3f2_64_02)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_61_02-j1_3f2_62_02-j1_3f2_63_02-j1_3f2_64_02).ToString();
        
            return rst;
        }

        /// <summary>
        /// The _03 counterpart, matching the right side of Formula10189.
        /// </summary>
        public string Formula0a9f8b42128f4778a9a447e635d3810a3c42c135399149ba8dcb155d08d40515(double j1_3f2_61_03,double j1_3f2_62_03,double j1_3f2_63_03,double j1_3f2_64_03)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_61_03-j1_3f2_62_03-j1_3f2_63_03-j1_3f2_64_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Checks j1_3f2_ _02 against _03: 10 − 1 − 1 − 1 = 7 against 10 − 1 − 1 − 1.000001 =
        /// 6.999999 leaves a margin of about 0.000001, so "True".
        /// </summary>
        public string Formula10189(double j1_3f2_61_02,double j1_3f2_62_02,double j1_3f2_63_02,double j1_3f2_64_02,double j1_3f2_61_03,double j1_3f2_62_03,double j1_3f2_63_03,double j1_3f2_64_03)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_61_02-j1_3f2_62_02-j1_3f2_63_02-j1_3f2_64_02-(j1_3f2_61_03-j1_3f2_62_03-j1_3f2_63_03-j1_3f2_64_03)>=-0.00001).ToString();
        
            return rst;
        }

        /// <summary>
        /// Same _03 four-term expression as
        /// Formula0a9f8b42128f4778a9a447e635d3810a3c42c135399149ba8dcb155d08d40515 for the j1_3f2_
        /// family.
        /// </summary>
        public string Formula0f315c1274c8423f88b0c1fa2f903d6c44b1caf28bf74214bf4c78cedb26de24(double j1_3f2_61_03,double j1_3f2_62_03,double j1_3f2_63_03,double j1_3f2_64_03)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_61_03-j1_3f2_62_03-j1_3f2_63_03-j1_3f2_64_03).ToString();
        
            return rst;
        }

        /// <summary>
        /// Four-term difference for the j1_3f2_ _04 inputs, using the same left-to-right
        /// subtraction and culture-dependent formatting as the other helpers.
        /// </summary>
        public string Formula7fe4f66797e845b7aea0c74208d4eee6bc3ba660a80141d4943c6a3776cef2a3(double j1_3f2_61_04,double j1_3f2_62_04,double j1_3f2_63_04,double j1_3f2_64_04)
        {
            string rst = string.Empty;
           
            rst =(j1_3f2_61_04-j1_3f2_62_04-j1_3f2_63_04-j1_3f2_64_04).ToString();
        
            return rst;
        }


    }


}
