/*
 * Evaluates data-validation rules for a set of report rows, one public method per rule, each
 * taking cell values as doubles (and in a few cases a category code string) and returning its
 * outcome as text. Helper formulas report a raw number (a difference, sum, echo or ratio) through
 * double.ToString, while check formulas report "True" or "False" through bool.ToString, or an
 * empty string when a code or value guard means the rule does not apply. The methods read no
 * fields and none calls another, so they can run in any order; the only outside call is compare in
 * Formula284 and Formula285. Every comparison allows 0.00001 of slack, one-sided in the
 * greater-or-equal and less-or-equal checks and two-sided through Math.Abs in the equality checks.
 * Deriving from MarshalByRefObject lets a caller in another application domain use an instance
 * through a proxy.
 */
using System;
///<summary>
///逻辑检查C#公式类，Q版
///名称：2016年度报表
///</summary>
namespace IxvoLia.Run
{
    public partial class FormulaCSRun : MarshalByRefObject
    {
        //'如果本段时间流动负债期末余额12-15期末余额C列不小于同段时间流动资产期初余额8-11期初余额D列В区(即报D列-报C列<=0)'
        public String Formula2422(System.Double j1_3f2_03_03, System.Double j1_3f2_79_03, System.Double j1_3f2_03_04, System.Double j1_3f2_79_04)
        {
            // strReturn begins empty, but every path in this method and its unguarded neighbours
            // overwrites it; only the guarded rules near the end of the class can return the empty
            // string.
            string strReturn = string.Empty;
            // Passes when the _03 difference (j1_3f2_03_03 minus j1_3f2_79_03) is not smaller than
            // the _04 difference, allowing 0.00001 of shortfall for double rounding. Example:
            // 500−100=400 against 450−60=390 leaves 10, so "True"; 380 against 390 leaves −10, so
            // "False".
            strReturn = (j1_3f2_03_03 - j1_3f2_79_03 - (j1_3f2_03_04 - j1_3f2_79_04) >= -0.00001).ToString();
            // The result is the text of a bool, "True" or "False", not a number.
            return strReturn;
        }
        //'如果资产期末数填列在B列单位[报C-报D](注意金额不为0)'
        public String Formula178701d769e914f029900ce5fc10313b9(System.Double j1_3f2_12_03, System.Double j1_3f2_80_03)
        {
            string strReturn = string.Empty;
            // Returns the raw difference rather than a verdict; double.ToString uses the current
            // culture, so 1234.5 can print as "1234,5" on some systems, and equal inputs print
            // "0".
            strReturn = (j1_3f2_12_03 - j1_3f2_80_03).ToString();
            return strReturn;
        }
        //'如果资产年初余额C列单位[报E-报F]В区'
        public String Formula23766eb14b5994d6daec2485da59d5b97(System.Double j1_3f2_12_04, System.Double j1_3f2_80_04)
        {
            string strReturn = string.Empty;
            // The same subtraction on the _04 pair; together with the helper above it gives
            // exactly the two operands that Formula2423 compares, though Formula2423 recomputes
            // them instead of calling either helper.
            strReturn = (j1_3f2_12_04 - j1_3f2_80_04).ToString();
            return strReturn;
        }
        //'如果货币资金期末余额11期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2423(System.Double j1_3f2_12_03, System.Double j1_3f2_80_03, System.Double j1_3f2_12_04, System.Double j1_3f2_80_04)
        {
            string strReturn = string.Empty;
            // A change to the rows used here has to be mirrored in the two helpers above to keep
            // them in step. The slack is one-sided: a shortfall of 0.000005 passes, one of 0.00002
            // fails, and any surplus passes.
            strReturn = (j1_3f2_12_03 - j1_3f2_80_03 - (j1_3f2_12_04 - j1_3f2_80_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果负债期末数填列在B列单位[报C-报D]В区'
        public String Formula1351d0ee601f14d248ef304a7022c8788(System.Double j1_3f2_32_03, System.Double j1_3f2_81_03)
        {
            string strReturn = string.Empty;
            // Difference of the 32/81 pair at the _03 position, the first operand of Formula2424.
            strReturn = (j1_3f2_32_03 - j1_3f2_81_03).ToString();
            return strReturn;
        }
        //'如果负债年初余额C列单位[报E-报F]В区'
        public String Formula2a6747351160b4d9f9b913f6cc01b4eaf(System.Double j1_3f2_32_04, System.Double j1_3f2_81_04)
        {
            string strReturn = string.Empty;
            // Difference of the same pair at the _04 position, the second operand of Formula2424.
            strReturn = (j1_3f2_32_04 - j1_3f2_81_04).ToString();
            return strReturn;
        }
        //'如果负债期末余额36期末余额C列大于等于年初余额37期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2424(System.Double j1_3f2_32_03, System.Double j1_3f2_81_03, System.Double j1_3f2_32_04, System.Double j1_3f2_81_04)
        {
            string strReturn = string.Empty;
            // Example: 900−100=800 against 850−40=810 gives −10, below −0.00001, so "False"; if
            // both differences are 800 the gap is 0 and the result is "True".
            strReturn = (j1_3f2_32_03 - j1_3f2_81_03 - (j1_3f2_32_04 - j1_3f2_81_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果股东(主)权益期末数填列在B列单位[报C-报D]В区'
        public String Formula1c1af80a3085e4d7da7b12f5637d7cb54(System.Double j1_3f2_65_03, System.Double j1_3f2_82_03)
        {
            string strReturn = string.Empty;
            // Helper for the 65/82 pair at _03; like every two-argument helper here it cannot
            // fail, since it only reports a number.
            strReturn = (j1_3f2_65_03 - j1_3f2_82_03).ToString();
            return strReturn;
        }
        //'如果股东(主)权益年初余额C列单位[报E-报F]В区'
        public String Formula263a44a169f754ae2823034219bf6a68e(System.Double j1_3f2_65_04, System.Double j1_3f2_82_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_65_04 - j1_3f2_82_04).ToString();
            return strReturn;
        }
        //'如果股东(主)权益期末余额11期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2425(System.Double j1_3f2_65_03, System.Double j1_3f2_82_03, System.Double j1_3f2_65_04, System.Double j1_3f2_82_04)
        {
            string strReturn = string.Empty;
            // Same not-smaller test for the 65/82 pair; equal differences pass, because the
            // boundary sits at −0.00001 rather than at 0.
            strReturn = (j1_3f2_65_03 - j1_3f2_82_03 - (j1_3f2_65_04 - j1_3f2_82_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果负债及股东(主)权益总计期末数填列在B列单位[报C-报D]В区'
        public String Formula134dfdb4dcf504e1db508bfb2c57922a8(System.Double j1_3f2_66_03, System.Double j1_3f2_83_03)
        {
            string strReturn = string.Empty;
            // Difference of the 66/83 pair at _03, which Formula2426 recomputes as its first
            // operand.
            strReturn = (j1_3f2_66_03 - j1_3f2_83_03).ToString();
            return strReturn;
        }
        //'如果负债及股东(主)权益总计年初余额C列单位[报E-报F]В区'
        public String Formula26eb53106163f407eb12f2e30d2bed8d9(System.Double j1_3f2_66_04, System.Double j1_3f2_83_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_66_04 - j1_3f2_83_04).ToString();
            return strReturn;
        }
        //'如果负债及股东(主)权益总计期末余额12期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2426(System.Double j1_3f2_66_03, System.Double j1_3f2_83_03, System.Double j1_3f2_66_04, System.Double j1_3f2_83_04)
        {
            string strReturn = string.Empty;
            // Example: 2000−500=1500 against 1400−0=1400 gives 100, so "True"; when both values of
            // the second pair are zero the test reduces to whether the first difference is at
            // least −0.00001.
            strReturn = (j1_3f2_66_03 - j1_3f2_83_03 - (j1_3f2_66_04 - j1_3f2_83_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业收入本期金额加数填列B列单位[报C-报D](注意金额不为0)'
        public String Formula10cb0d2150dfd4260a1a1914b5a0d632f(System.Double j1_3f2_67_03, System.Double j1_3f2_84_03)
        {
            string strReturn = string.Empty;
            // From here rows 67 to 74 are paired with rows 84 to 91 in the same order used above:
            // a helper for _03, a helper for _04, then a check that the first is not smaller than
            // the second.
            strReturn = (j1_3f2_67_03 - j1_3f2_84_03).ToString();
            return strReturn;
        }
        //'如果营业收入上期金额加数填列C列单位[报E-报F]В区'
        public String Formula25f5a8e47387746308e68ca657d591d3a(System.Double j1_3f2_67_04, System.Double j1_3f2_84_04)
        {
            string strReturn = string.Empty;
            // Helper for 67/84 at _04, the second operand of Formula2427.
            strReturn = (j1_3f2_67_04 - j1_3f2_84_04).ToString();
            return strReturn;
        }
        //'如果营业收入本期金额12本期B列大于等于营业收入上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2427(System.Double j1_3f2_67_03, System.Double j1_3f2_84_03, System.Double j1_3f2_67_04, System.Double j1_3f2_84_04)
        {
            string strReturn = string.Empty;
            // Example with the 67/84 pair: 1200−200=1000 against 900−100=800 gives 200, so "True".
            strReturn = (j1_3f2_67_03 - j1_3f2_84_03 - (j1_3f2_67_04 - j1_3f2_84_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业成本本期金额减数填列B列单位[报C-报D](注意金额不为0)'
        public String Formula15ae6e16a1d074617a88b408b9ddedf9d(System.Double j1_3f2_68_03, System.Double j1_3f2_85_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_68_03 - j1_3f2_85_03).ToString();
            return strReturn;
        }
        //'如果营业成本上期金额减数填列C列单位[报E-报F]В区'
        public String Formula22eb23b47eeb542c39d5c064779182f12(System.Double j1_3f2_68_04, System.Double j1_3f2_85_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_68_04 - j1_3f2_85_04).ToString();
            return strReturn;
        }
        //'如果营业成本本期金额12本期B列大于等于营业成本上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2428(System.Double j1_3f2_68_03, System.Double j1_3f2_85_03, System.Double j1_3f2_68_04, System.Double j1_3f2_85_04)
        {
            string strReturn = string.Empty;
            // Same test for 68/85; if infinite inputs make the expression NaN, the comparison is
            // false and the text is "False", since any comparison with NaN is false.
            strReturn = (j1_3f2_68_03 - j1_3f2_85_03 - (j1_3f2_68_04 - j1_3f2_85_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果销售费用本期金额29本期B列单位[报C-报D](注意金额不为0)'
        public String Formula10a63764c5f2840fd872e0eb8606f7fab(System.Double j1_3f2_69_03, System.Double j1_3f2_86_03)
        {
            string strReturn = string.Empty;
            // Helper for 69/86 at _03; its inputs are the first two arguments of Formula2429.
            strReturn = (j1_3f2_69_03 - j1_3f2_86_03).ToString();
            return strReturn;
        }
        //'如果销售费用上期金额29上期C列单位[报E-报F]В区'
        public String Formula2faf9aa41d1fd419b93cfc1f2c36101e8(System.Double j1_3f2_69_04, System.Double j1_3f2_86_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_69_04 - j1_3f2_86_04).ToString();
            return strReturn;
        }
        /// <summary>
        /// Carries no descriptive comment but follows the same rule as its neighbours: the 69/86
        /// difference at _03 must not fall below the one at _04 by more than 0.00001, using the
        /// same inputs as the two helpers just above.
        /// </summary>
        public String Formula2429(System.Double j1_3f2_69_03, System.Double j1_3f2_86_03, System.Double j1_3f2_69_04, System.Double j1_3f2_86_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_69_03 - j1_3f2_86_03 - (j1_3f2_69_04 - j1_3f2_86_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果管理费用本期金额30本期B列单位[报C-报D](注意金额不为0)'
        public String Formula182964005875745e2a3b6bc9f143fd9a8(System.Double j1_3f2_70_03, System.Double j1_3f2_87_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_70_03 - j1_3f2_87_03).ToString();
            return strReturn;
        }
        //'如果管理费用上期金额30上期C列单位[报E-报F]В区'
        public String Formula2d54626d00ca84af3b772d6ac9fe39d32(System.Double j1_3f2_70_04, System.Double j1_3f2_87_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_70_04 - j1_3f2_87_04).ToString();
            return strReturn;
        }
        //'如果管理费用本期金额30本期B列大于等于管理费用上期金额30上期C列(即报B列-报C列>=0)'
        public String Formula2430(System.Double j1_3f2_70_03, System.Double j1_3f2_87_03, System.Double j1_3f2_70_04, System.Double j1_3f2_87_04)
        {
            string strReturn = string.Empty;
            // Example with 70/87: 300−50=250 against 260−0=260 gives −10, so "False".
            strReturn = (j1_3f2_70_03 - j1_3f2_87_03 - (j1_3f2_70_04 - j1_3f2_87_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果财务费用本期金额31本期B列单位[报C-报D](注意金额不为0)'
        public String Formula1d5d44e9ab06843c0be02fb969f6b9c61(System.Double j1_3f2_71_03, System.Double j1_3f2_88_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_71_03 - j1_3f2_88_03).ToString();
            return strReturn;
        }
        //'如果财务费用上期金额31上期C列单位[报E-报F]В区'
        public String Formula2af738ace63014addb85a6892fcf77f91(System.Double j1_3f2_71_04, System.Double j1_3f2_88_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_71_04 - j1_3f2_88_04).ToString();
            return strReturn;
        }
        //'如果财务费用本期金额12本期B列大于等于财务费用上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2431(System.Double j1_3f2_71_03, System.Double j1_3f2_88_03, System.Double j1_3f2_71_04, System.Double j1_3f2_88_04)
        {
            string strReturn = string.Empty;
            // Same rule for 71/88; negative differences work the same way, so −20 against −30
            // gives 10 and passes.
            strReturn = (j1_3f2_71_03 - j1_3f2_88_03 - (j1_3f2_71_04 - j1_3f2_88_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业外收入本期金额27栏次或25本期B列单位[报C-报D](注意金额不为0)'
        public String Formula1020e57a46bdd49d6bba0443b0679faa4(System.Double j1_3f2_72_03, System.Double j1_3f2_89_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_72_03 - j1_3f2_89_03).ToString();
            return strReturn;
        }
        //'如果营业外收入上期金额27栏次或25上期C列单位[报E-报F]В区'
        public String Formula264343c13970b4140b21ef373d44cf4e8(System.Double j1_3f2_72_04, System.Double j1_3f2_89_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_72_04 - j1_3f2_89_04).ToString();
            return strReturn;
        }
        //'如果营业外收入本期金额12本期B列大于等于营业外收入上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2432(System.Double j1_3f2_72_03, System.Double j1_3f2_89_03, System.Double j1_3f2_72_04, System.Double j1_3f2_89_04)
        {
            string strReturn = string.Empty;
            // Example with 72/89: 80−0=80 against 80−0=80 gives 0, which passes because the bound
            // is −0.00001.
            strReturn = (j1_3f2_72_03 - j1_3f2_89_03 - (j1_3f2_72_04 - j1_3f2_89_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业外支出本期金额31栏次或29本期B列单位[报C-报D](注意金额不为0)'
        public String Formula1471118c6502043d38305e60339e87930(System.Double j1_3f2_73_03, System.Double j1_3f2_90_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_73_03 - j1_3f2_90_03).ToString();
            return strReturn;
        }
        //'如果营业外支出上期金额31栏次或29上期C列单位[报E-报F]В区'
        public String Formula25a3959e478464c6e8d098b46984ea193(System.Double j1_3f2_73_04, System.Double j1_3f2_90_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_73_04 - j1_3f2_90_04).ToString();
            return strReturn;
        }
        //'如果营业外支出本期金额12本期B列大于等于营业外支出上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2433(System.Double j1_3f2_73_03, System.Double j1_3f2_90_03, System.Double j1_3f2_73_04, System.Double j1_3f2_90_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_73_03 - j1_3f2_90_03 - (j1_3f2_73_04 - j1_3f2_90_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果利润总额本期金额35本期B列单位[报C-报D](注意金额不为0)'
        public String Formula1ffbf620cb79a4ae1b3e53486ccd8284b(System.Double j1_3f2_74_03, System.Double j1_3f2_91_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_74_03 - j1_3f2_91_03).ToString();
            return strReturn;
        }
        //'如果利润总额上期金额35上期C列单位[报E-报F]В区'
        public String Formula291ceba0ca27545058fd9680818364d32(System.Double j1_3f2_74_04, System.Double j1_3f2_91_04)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_74_04 - j1_3f2_91_04).ToString();
            return strReturn;
        }
        //'如果利润总额本期金额12本期B列大于等于利润总额上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2434(System.Double j1_3f2_74_03, System.Double j1_3f2_91_03, System.Double j1_3f2_74_04, System.Double j1_3f2_91_04)
        {
            string strReturn = string.Empty;
            // Last of the _03 versus _04 checks; the 74/91 pair closes the run that began with the
            // 03/79 pair in Formula2422.
            strReturn = (j1_3f2_74_03 - j1_3f2_91_03 - (j1_3f2_74_04 - j1_3f2_91_04) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果资产期末数填列在G列'
        public String Formula151717a921b2c46d2ae21254a54ebf23d(System.Double j1_3f2_02_02, System.Double j1_3f2_78_02)
        {
            // A second run starts here: the same row pairs, plus 02/78 and 03/79, are compared one
            // position earlier, with _02 values against _03 values.
            string strReturn = string.Empty;
            strReturn = (j1_3f2_02_02 - j1_3f2_78_02).ToString();
            return strReturn;
        }
        //'如果资产年初余额C列单位[报I-报J]В区'
        public String Formula2960bf2961c9e45dcad59926956c7ebd7(System.Double j1_3f2_02_03, System.Double j1_3f2_78_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_02_03 - j1_3f2_78_03).ToString();
            return strReturn;
        }
        //'如果流动资产合计期末余额1期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2435(System.Double j1_3f2_02_02, System.Double j1_3f2_78_02, System.Double j1_3f2_02_03, System.Double j1_3f2_78_03)
        {
            string strReturn = string.Empty;
            // Passes when the 02/78 difference at _02 is at least the one at _03, less 0.00001.
            // Example: 700−70=630 against 600−50=550 gives 80, so "True".
            strReturn = (j1_3f2_02_02 - j1_3f2_78_02 - (j1_3f2_02_03 - j1_3f2_78_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果负债期末数填列在G列'
        public String Formula1890d8a22b94142d698028d8c001e6c41(System.Double j1_3f2_03_02, System.Double j1_3f2_79_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_03_02 - j1_3f2_79_02).ToString();
            return strReturn;
        }
        //'如果负债年初余额C列单位[报I-报J]В区'
        public String Formula2774f4602e9b349bb91022af8ce613490(System.Double j1_3f2_03_03, System.Double j1_3f2_79_03)
        {
            string strReturn = string.Empty;
            // The 03/79 pair at _03 is the first operand of Formula2422; here it is the second
            // operand of Formula2436.
            strReturn = (j1_3f2_03_03 - j1_3f2_79_03).ToString();
            return strReturn;
        }
        //'如果流动负债合计期末余额1期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2436(System.Double j1_3f2_03_02, System.Double j1_3f2_79_02, System.Double j1_3f2_03_03, System.Double j1_3f2_79_03)
        {
            string strReturn = string.Empty;
            // Example: 400−40=360 against 380−10=370 gives −10, so "False".
            strReturn = (j1_3f2_03_02 - j1_3f2_79_02 - (j1_3f2_03_03 - j1_3f2_79_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果资产期末数填列在G列'
        public String Formula18c030396dc9c41a5bc03e0a461c6f574(System.Double j1_3f2_12_02, System.Double j1_3f2_80_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_12_02 - j1_3f2_80_02).ToString();
            return strReturn;
        }
        //'如果资产年初余额C列单位[报I-报J]В区'
        public String Formula2c1ec518cf7f84db5b147ea6cd257218e(System.Double j1_3f2_12_03, System.Double j1_3f2_80_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_12_03 - j1_3f2_80_03).ToString();
            return strReturn;
        }
        //'如果货币资金期末余额11期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2437(System.Double j1_3f2_12_02, System.Double j1_3f2_80_02, System.Double j1_3f2_12_03, System.Double j1_3f2_80_03)
        {
            string strReturn = string.Empty;
            // The _03 operand here is the first operand of Formula2423, so together the two checks
            // require _02 ≥ _03 ≥ _04 for the 12/80 pair, each step within 0.00001.
            strReturn = (j1_3f2_12_02 - j1_3f2_80_02 - (j1_3f2_12_03 - j1_3f2_80_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果负债期末数填列在G列'
        public String Formula1a47e15bf3c334153b2638dcd49e862e8(System.Double j1_3f2_32_02, System.Double j1_3f2_81_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_32_02 - j1_3f2_81_02).ToString();
            return strReturn;
        }
        //'如果负债年初余额C列单位[报I-报J]В区'
        public String Formula2049b35f98a364e068d5d06676254ebbb(System.Double j1_3f2_32_03, System.Double j1_3f2_81_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_32_03 - j1_3f2_81_03).ToString();
            return strReturn;
        }
        //'如果负债期末余额36期末余额C列大于等于年初余额37期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2438(System.Double j1_3f2_32_02, System.Double j1_3f2_81_02, System.Double j1_3f2_32_03, System.Double j1_3f2_81_03)
        {
            string strReturn = string.Empty;
            // Chained with Formula2424 in the same way for the 32/81 pair.
            strReturn = (j1_3f2_32_02 - j1_3f2_81_02 - (j1_3f2_32_03 - j1_3f2_81_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果股东(主)权益期末数填列在G列'
        public String Formula15fc1f40fa3ce42aea176e0f437ed63d4(System.Double j1_3f2_65_02, System.Double j1_3f2_82_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_65_02 - j1_3f2_82_02).ToString();
            return strReturn;
        }
        //'如果股东(主)权益年初余额C列单位[报I-报J]В区'
        public String Formula2345dd1344f1f4e7cab1cca5a3a9f99b8(System.Double j1_3f2_65_03, System.Double j1_3f2_82_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_65_03 - j1_3f2_82_03).ToString();
            return strReturn;
        }
        //'如果股东(主)权益期末余额11期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2439(System.Double j1_3f2_65_02, System.Double j1_3f2_82_02, System.Double j1_3f2_65_03, System.Double j1_3f2_82_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_65_02 - j1_3f2_82_02 - (j1_3f2_65_03 - j1_3f2_82_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果负债及股东(主)权益总计期末数填列在G列'
        public String Formula16712923b6dda41f6b13faa2ce2fd0fe8(System.Double j1_3f2_66_02, System.Double j1_3f2_83_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_66_02 - j1_3f2_83_02).ToString();
            return strReturn;
        }
        //'如果负债及股东(主)权益总计年初余额C列单位[报I-报J]В区'
        public String Formula2a6f53cb5678a4a968489df5f0ce3ad92(System.Double j1_3f2_66_03, System.Double j1_3f2_83_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_66_03 - j1_3f2_83_03).ToString();
            return strReturn;
        }
        //'如果负债及股东(主)权益总计期末余额12期末余额C列大于等于年初余额12期初余额D列В区(即报C列-报D列>=0)'
        public String Formula2440(System.Double j1_3f2_66_02, System.Double j1_3f2_83_02, System.Double j1_3f2_66_03, System.Double j1_3f2_83_03)
        {
            string strReturn = string.Empty;
            // Same chain for 66/83, the last pair before rows 67 to 74.
            strReturn = (j1_3f2_66_02 - j1_3f2_83_02 - (j1_3f2_66_03 - j1_3f2_83_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业收入本期金额加数填列G列'
        public String Formula1a147f173b5c74a7cb6e4fc96cbfb4296(System.Double j1_3f2_67_02, System.Double j1_3f2_84_02)
        {
            string strReturn = string.Empty;
            // In this second run each pair's helpers report the _02 difference and then the _03
            // difference.
            strReturn = (j1_3f2_67_02 - j1_3f2_84_02).ToString();
            return strReturn;
        }
        //'如果营业收入上期金额加数填列C列单位[报I-报J]В区'
        public String Formula2d0cfebda21c1409694e3d17c11110dbe(System.Double j1_3f2_67_03, System.Double j1_3f2_84_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_67_03 - j1_3f2_84_03).ToString();
            return strReturn;
        }
        //'如果营业收入本期金额12本期B列大于等于营业收入上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2441(System.Double j1_3f2_67_02, System.Double j1_3f2_84_02, System.Double j1_3f2_67_03, System.Double j1_3f2_84_03)
        {
            string strReturn = string.Empty;
            // Example with 67/84: 1500−300=1200 against 1200−200=1000 gives 200, so "True".
            strReturn = (j1_3f2_67_02 - j1_3f2_84_02 - (j1_3f2_67_03 - j1_3f2_84_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业成本本期金额减数填列G列'
        public String Formula178abc26e2eb24b798997800878de3c5b(System.Double j1_3f2_68_02, System.Double j1_3f2_85_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_68_02 - j1_3f2_85_02).ToString();
            return strReturn;
        }
        //'如果营业成本上期金额减数填列C列单位[报I-报J]В区'
        public String Formula2c30fb00c634649329d3a03724798453e(System.Double j1_3f2_68_03, System.Double j1_3f2_85_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_68_03 - j1_3f2_85_03).ToString();
            return strReturn;
        }
        //'如果营业成本本期金额12本期B列大于等于营业成本上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2442(System.Double j1_3f2_68_02, System.Double j1_3f2_85_02, System.Double j1_3f2_68_03, System.Double j1_3f2_85_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_68_02 - j1_3f2_85_02 - (j1_3f2_68_03 - j1_3f2_85_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果销售费用本期金额29本期G列'
        public String Formula17e28671122524e1fa8a8267164b16637(System.Double j1_3f2_69_02, System.Double j1_3f2_86_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_69_02 - j1_3f2_86_02).ToString();
            return strReturn;
        }
        //'如果销售费用上期金额29上期C列单位[报I-报J]В区'
        public String Formula288813ce337404513bcdb22e58c523a75(System.Double j1_3f2_69_03, System.Double j1_3f2_86_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_69_03 - j1_3f2_86_03).ToString();
            return strReturn;
        }
        /// <summary>
        /// Carries no descriptive comment; applies the same _02 versus _03 rule to the 69/86 pair,
        /// with the same 0.00001 shortfall allowed.
        /// </summary>
        public String Formula2443(System.Double j1_3f2_69_02, System.Double j1_3f2_86_02, System.Double j1_3f2_69_03, System.Double j1_3f2_86_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_69_02 - j1_3f2_86_02 - (j1_3f2_69_03 - j1_3f2_86_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果管理费用本期金额30本期G列'
        public String Formula1a7fc5a47474548b19e26d2e2be93464f(System.Double j1_3f2_70_02, System.Double j1_3f2_87_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_70_02 - j1_3f2_87_02).ToString();
            return strReturn;
        }
        //'如果管理费用上期金额30上期C列单位[报I-报J]В区'
        public String Formula20d1f890ff08542bdb987c0e141af87f2(System.Double j1_3f2_70_03, System.Double j1_3f2_87_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_70_03 - j1_3f2_87_03).ToString();
            return strReturn;
        }
        //'如果管理费用本期金额30本期B列大于等于管理费用上期金额30上期C列(即报B列-报C列>=0)'
        public String Formula2444(System.Double j1_3f2_70_02, System.Double j1_3f2_87_02, System.Double j1_3f2_70_03, System.Double j1_3f2_87_03)
        {
            string strReturn = string.Empty;
            // Example with 70/87: 100−0=100 against 100.000005−0 gives −0.000005, inside the
            // slack, so "True".
            strReturn = (j1_3f2_70_02 - j1_3f2_87_02 - (j1_3f2_70_03 - j1_3f2_87_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果财务费用本期金额31本期G列'
        public String Formula132e08cf13cc04aa0abcefba6302aec58(System.Double j1_3f2_71_02, System.Double j1_3f2_88_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_71_02 - j1_3f2_88_02).ToString();
            return strReturn;
        }
        //'如果财务费用上期金额31上期C列单位[报I-报J]В区'
        public String Formula238cb003f0bf8420fb1da5203a390f68f(System.Double j1_3f2_71_03, System.Double j1_3f2_88_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_71_03 - j1_3f2_88_03).ToString();
            return strReturn;
        }
        //'如果财务费用本期金额12本期B列大于等于财务费用上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2445(System.Double j1_3f2_71_02, System.Double j1_3f2_88_02, System.Double j1_3f2_71_03, System.Double j1_3f2_88_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_71_02 - j1_3f2_88_02 - (j1_3f2_71_03 - j1_3f2_88_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业外收入本期金额27栏次或25本期G列'
        public String Formula1bb39c79e4a1f470e9250989b58a3b3e8(System.Double j1_3f2_72_02, System.Double j1_3f2_89_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_72_02 - j1_3f2_89_02).ToString();
            return strReturn;
        }
        //'如果营业外收入上期金额27栏次或25上期C列单位[报I-报J]В区'
        public String Formula21f35941b53e74c5ea314fadb7583ed66(System.Double j1_3f2_72_03, System.Double j1_3f2_89_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_72_03 - j1_3f2_89_03).ToString();
            return strReturn;
        }
        //'如果营业外收入本期金额12本期B列大于等于营业外收入上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2446(System.Double j1_3f2_72_02, System.Double j1_3f2_89_02, System.Double j1_3f2_72_03, System.Double j1_3f2_89_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_72_02 - j1_3f2_89_02 - (j1_3f2_72_03 - j1_3f2_89_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果营业外支出本期金额31栏次或29本期G列'
        public String Formula19c040d65a6794782a2b34beb796bd871(System.Double j1_3f2_73_02, System.Double j1_3f2_90_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_73_02 - j1_3f2_90_02).ToString();
            return strReturn;
        }
        //'如果营业外支出上期金额31栏次或29上期C列单位[报I-报J]В区'
        public String Formula2f9ef9b43cb9445d3ba89d82708773d83(System.Double j1_3f2_73_03, System.Double j1_3f2_90_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_73_03 - j1_3f2_90_03).ToString();
            return strReturn;
        }
        //'如果营业外支出本期金额12本期B列大于等于营业外支出上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2447(System.Double j1_3f2_73_02, System.Double j1_3f2_90_02, System.Double j1_3f2_73_03, System.Double j1_3f2_90_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_73_02 - j1_3f2_90_02 - (j1_3f2_73_03 - j1_3f2_90_03) >= -0.00001).ToString();
            return strReturn;
        }
        //'如果利润总额本期金额35本期G列'
        public String Formula1fdbb2deeb84345298462d0bebcd2b2bd(System.Double j1_3f2_74_02, System.Double j1_3f2_91_02)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_74_02 - j1_3f2_91_02).ToString();
            return strReturn;
        }
        //'如果利润总额上期金额35上期C列单位[报I-报J]В区'
        public String Formula2f59d8e9315f14e48bd36220564dc8ea5(System.Double j1_3f2_74_03, System.Double j1_3f2_91_03)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3f2_74_03 - j1_3f2_91_03).ToString();
            return strReturn;
        }
        //'如果利润总额本期金额12本期B列大于等于利润总额上期金额12上期C列(即报B列-报C列>=0)'
        public String Formula2448(System.Double j1_3f2_74_02, System.Double j1_3f2_91_02, System.Double j1_3f2_74_03, System.Double j1_3f2_91_03)
        {
            string strReturn = string.Empty;
            // Last check of the second run; with Formula2434 it chains _02 ≥ _03 ≥ _04 for the
            // 74/91 pair.
            strReturn = (j1_3f2_74_02 - j1_3f2_91_02 - (j1_3f2_74_03 - j1_3f2_91_03) >= -0.00001).ToString();
            return strReturn;
        }
        /// <summary>
        /// Rules from here to Formula867 take one row of j1_3 and one of j1_3f2 on each side and
        /// pass when the first difference does not exceed the second by more than 0.00001, the
        /// reverse direction of the checks above.
        /// </summary>
        public String Formula854(System.Double j1_3_81_01, System.Double j1_3f2_78_01, System.Double j1_3_02_01, System.Double j1_3f2_02_01)
        {
            string strReturn = string.Empty;
            // Example: 300−50=250 against 260−20=240 gives 10, above 0.00001, so "False"; with 230
            // in place of 300 the gap is −10 and the result is "True".
            strReturn = (j1_3_81_01 - j1_3f2_78_01 - (j1_3_02_01 - j1_3f2_02_01) <= 0.00001).ToString();
            return strReturn;
        }
        //'营业外支出本期金额12本期B列加报G2-报B2不大于等于营业外收入本期金额12本期C列加报G1-报B1(即(报B1+报B2-报B3)-(报B1+报B2-报B3)<=0.001)'
        public String Formula855(System.Double j1_3_82_01, System.Double j1_3f2_79_01, System.Double j1_3_03_01, System.Double j1_3f2_03_01)
        {
            string strReturn = string.Empty;
            // Same upper-bound test with j1_3 row 82 and j1_3f2 row 79 against row 03 of both
            // sources.
            strReturn = (j1_3_82_01 - j1_3f2_79_01 - (j1_3_03_01 - j1_3f2_03_01) <= 0.00001).ToString();
            return strReturn;
        }
        //'资产总计本期年初余额加报G2-报B2不大于等于负债及股东(主)权益投计本期年初余额加报G1-报B1(即(报B1+报B2-报C3)-(报B1+报B2-报C3)<=0.001)'
        public String Formula856(System.Double j1_3_83_01, System.Double j1_3f2_80_01, System.Double j1_3_12_01, System.Double j1_3f2_12_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_83_01 - j1_3f2_80_01 - (j1_3_12_01 - j1_3f2_12_01) <= 0.00001).ToString();
            return strReturn;
        }
        /// <summary>
        /// Subscripts step together through this run: the j1_3 row rises from 81 to 94, the j1_3f2
        /// row from 78 to 91, and the right-hand rows follow 02, 03, 12, 32, 65, 66 and then 67 to
        /// 74.
        /// </summary>
        public String Formula857(System.Double j1_3_84_01, System.Double j1_3f2_81_01, System.Double j1_3_32_01, System.Double j1_3f2_32_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_84_01 - j1_3f2_81_01 - (j1_3_32_01 - j1_3f2_32_01) <= 0.00001).ToString();
            return strReturn;
        }
        public String Formula858(System.Double j1_3_85_01, System.Double j1_3f2_82_01, System.Double j1_3_65_01, System.Double j1_3f2_65_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_85_01 - j1_3f2_82_01 - (j1_3_65_01 - j1_3f2_65_01) <= 0.00001).ToString();
            return strReturn;
        }
        public String Formula859(System.Double j1_3_86_01, System.Double j1_3f2_83_01, System.Double j1_3_66_01, System.Double j1_3f2_66_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_86_01 - j1_3f2_83_01 - (j1_3_66_01 - j1_3f2_66_01) <= 0.00001).ToString();
            return strReturn;
        }
        /// <summary>
        /// Equal differences pass here too, since 0 ≤ 0.00001; only an excess larger than the
        /// tolerance fails.
        /// </summary>
        public String Formula860(System.Double j1_3_87_01, System.Double j1_3f2_84_01, System.Double j1_3_67_01, System.Double j1_3f2_67_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_87_01 - j1_3f2_84_01 - (j1_3_67_01 - j1_3f2_67_01) <= 0.00001).ToString();
            return strReturn;
        }
        public String Formula861(System.Double j1_3_88_01, System.Double j1_3f2_85_01, System.Double j1_3_68_01, System.Double j1_3f2_68_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_88_01 - j1_3f2_85_01 - (j1_3_68_01 - j1_3f2_68_01) <= 0.00001).ToString();
            return strReturn;
        }
        public String Formula862(System.Double j1_3_89_01, System.Double j1_3f2_86_01, System.Double j1_3_69_01, System.Double j1_3f2_69_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_89_01 - j1_3f2_86_01 - (j1_3_69_01 - j1_3f2_69_01) <= 0.00001).ToString();
            return strReturn;
        }
        public String Formula863(System.Double j1_3_90_01, System.Double j1_3f2_87_01, System.Double j1_3_70_01, System.Double j1_3f2_70_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_90_01 - j1_3f2_87_01 - (j1_3_70_01 - j1_3f2_70_01) <= 0.00001).ToString();
            return strReturn;
        }
        /// <summary>
        /// Example with rows 91/88 and 71: 40−10=30 against 35−5=30 gives 0, so "True".
        /// </summary>
        public String Formula864(System.Double j1_3_91_01, System.Double j1_3f2_88_01, System.Double j1_3_71_01, System.Double j1_3f2_71_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_91_01 - j1_3f2_88_01 - (j1_3_71_01 - j1_3f2_71_01) <= 0.00001).ToString();
            return strReturn;
        }
        public String Formula865(System.Double j1_3_92_01, System.Double j1_3f2_89_01, System.Double j1_3_72_01, System.Double j1_3f2_72_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_92_01 - j1_3f2_89_01 - (j1_3_72_01 - j1_3f2_72_01) <= 0.00001).ToString();
            return strReturn;
        }
        public String Formula866(System.Double j1_3_93_01, System.Double j1_3f2_90_01, System.Double j1_3_73_01, System.Double j1_3f2_73_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_93_01 - j1_3f2_90_01 - (j1_3_73_01 - j1_3f2_73_01) <= 0.00001).ToString();
            return strReturn;
        }
        /// <summary>
        /// Last of the run: row 94 of j1_3 with row 91 of j1_3f2 against row 74 of both.
        /// </summary>
        public String Formula867(System.Double j1_3_94_01, System.Double j1_3f2_91_01, System.Double j1_3_74_01, System.Double j1_3f2_74_01)
        {
            string strReturn = string.Empty;
            strReturn = (j1_3_94_01 - j1_3f2_91_01 - (j1_3_74_01 - j1_3f2_74_01) <= 0.00001).ToString();
            return strReturn;
        }
        //B列资产总计A列总计期末数等于流动资产合计B列A列总计期末数加非流动资产合计B列A列总计期末数[F1,"公式1",(B3-(B4+B17))=0]
        public String Formula244(System.Double j1_3f1_01_all, System.Double j1_3f1_02_all, System.Double j1_3f1_07_all, System.Double j1_3f1_10_all, System.Double j1_3f1_18_all, System.Double j1_3f1_28_all)
        {
            string strReturn = string.Empty;
            // Passes only when 01_all equals the sum of 02, 07, 10, 18 and 28 within 0.00001
            // either way, since Math.Abs makes the tolerance two-sided. Example: 1000 against
            // 400+200+150+200+50=1000 gives "True"; a total of 1000.01 gives "False".
            strReturn = (Math.Abs(j1_3f1_01_all - (j1_3f1_02_all + j1_3f1_07_all + j1_3f1_10_all + j1_3f1_18_all + j1_3f1_28_all)) < 0.00001).ToString();
            return strReturn;
        }
        //'如果收入科目本期金额12[F1="2",本行]B列且B4索引2＝"611",124,足球彩票' '如果收入科目本期金额12[F1="2",本行]B列'
        public String Formula2fc8036837104443696232a3bcb21f438(System.Double j2_1_12_01)
        {
            string strReturn = string.Empty;
            // Reports the value itself as text, with no arithmetic or check; the culture rules of
            // double.ToString apply.
            strReturn = j2_1_12_01.ToString();
            return strReturn;
        }
        //'C13以上结果'
        public String Formula38824473e00334df7977073a60d7a3833(System.Double j2_1_13_01, System.Double j2_1_14_01, System.Double j2_1_15_01)
        {
            string strReturn = string.Empty;
            // Sum of rows 13, 14 and 15, the same total Formula284 compares with j2_1_12_01.
            strReturn = (j2_1_13_01 + j2_1_14_01 + j2_1_15_01).ToString();
            return strReturn;
        }
        //'如果收入科目本期金额等于基本支出本期金额＋项目支出本期金额＋[经营支出本期金额]'
        public String Formula284(System.String xxlbdm, System.Double j2_1_12_01, System.Double j2_1_13_01, System.Double j2_1_14_01, System.Double j2_1_15_01)
        {
            string strReturn = string.Empty;
            // The category code is copied into a local and passed to compare, whose result decides
            // whether the rule applies.
            string code = xxlbdm;
            // The codes array is built fresh on each call with three entries in the order 414,
            // 415, 412 and passed to compare as is.
            string[] codes = new string[3];
            codes[0] = "414";
            codes[1] = "415";
            codes[2] = "412";
            // The rule runs only when compare returns a string other than "0"; otherwise strReturn
            // stays empty, which marks the rule as not applied rather than failed.
            if (compare(code, codes) != "0")
            {
                // Two-sided match within 0.00001. Example: 500 against 300+150+50=500 gives
                // "True"; 500 against 499.99 leaves a gap of 0.01 and gives "False".
                strReturn = (Math.Abs(j2_1_12_01 - (j2_1_13_01 + j2_1_14_01 + j2_1_15_01)) < 0.00001).ToString();
            }
            return strReturn;
        }
        //'如果收入科目上年金额24[F1="2",本行]C列且C4索引2＝"611",124,足球彩票'
        public String Formula2c82801f4ff4b41a6a5290e2142835b01(System.Double j2_1_24_01)
        {
            string strReturn = string.Empty;
            // Prior-period counterpart of the echo helper for row 12, here for row 24.
            strReturn = j2_1_24_01.ToString();
            return strReturn;
        }
        //'C25以上结果'
        public String Formula36a48317e21f94a9bb6b25a89f054209f(System.Double j2_1_25_01, System.Double j2_1_26_01, System.Double j2_1_27_01)
        {
            string strReturn = string.Empty;
            // Sum of rows 25, 26 and 27, the total Formula285 compares with j2_1_24_01.
            strReturn = (j2_1_25_01 + j2_1_26_01 + j2_1_27_01).ToString();
            return strReturn;
        }
        //'如果收入科目上年金额等于基本支出上年金额＋项目支出上年金额＋[经营支出上年金额]'
        public String Formula285(System.String xxlbdm, System.Double j2_1_24_01, System.Double j2_1_25_01, System.Double j2_1_26_01, System.Double j2_1_27_01)
        {
            string strReturn = string.Empty;
            string code = xxlbdm;
            string[] codes = new string[3];
            codes[0] = "414";
            codes[1] = "415";
            codes[2] = "412";
            // Same code gate as Formula284, with an identical three-code array built locally; the
            // two gates have to change together to keep the current and prior checks aligned.
            if (compare(code, codes) != "0")
            {
                // Passes when 24_01 equals the sum of rows 25, 26 and 27 within 0.00001 either
                // way.
                strReturn = (Math.Abs(j2_1_24_01 - (j2_1_25_01 + j2_1_26_01 + j2_1_27_01)) < 0.00001).ToString();
            }
            return strReturn;
        }
        //'如果本期收入12本期B列且上年收入24上年C列'
        public String Formula11689caa248ff4efcb53158dbe78a5387(System.Double j2_1_12_01, System.Double j2_1_24_01)
        {
            string strReturn = string.Empty;
            // Reports 12_01 plus 24_01, the sum Formula286 tests against zero.
            strReturn = (j2_1_12_01 + j2_1_24_01).ToString();
            return strReturn;
        }
        //'B12＋C24全为0'
        public String Formula286(System.String xxlbdm, System.Double j2_1_12_01, System.Double j2_1_24_01)
        {
            string strReturn = string.Empty;
            // Only the exact code "71" is checked; any other value, including null, fails the
            // string equality and leaves an empty result.
            if (xxlbdm == "71")
            {
                // Subtracting 0 changes nothing; the test is |12_01 + 24_01| < 0.00001, so 100 and
                // −100 cancel and also pass.
                strReturn = (Math.Abs(j2_1_12_01 + j2_1_24_01 - 0) < 0.00001).ToString();
            }
            return strReturn;
        }
        //'B03＋B05＋B08＋B20＋C2＋B38＋B40'
        public String Formula18539a888cae64f24b0bd02e1c2b158de(System.Double j2_1_03_01, System.Double j2_1_05_01, System.Double j2_1_08_01, System.Double j2_1_20_01, System.Double j2_1_24_01, System.Double j2_1_38_01, System.Double j2_1_40_01)
        {
            string strReturn = string.Empty;
            // Sums seven values, including 24_01, 38_01 and 40_01, which the zero test in
            // Formula291 does not read.
            strReturn = (j2_1_03_01 + j2_1_05_01 + j2_1_08_01 + j2_1_20_01 + j2_1_24_01 + j2_1_38_01 + j2_1_40_01).ToString();
            return strReturn;
        }
        /// <summary>
        /// Applies only when xxlbdm is "91" or "92"; passes when rows 03, 05, 08 and 20 add up to
        /// zero within 0.00001, and returns an empty string for any other code.
        /// </summary>
        public String Formula291(System.String xxlbdm, System.Double j2_1_03_01, System.Double j2_1_05_01, System.Double j2_1_08_01, System.Double j2_1_20_01)
        {
            string strReturn = string.Empty;
            if (xxlbdm == "91" || xxlbdm == "92")
            {
                // Example: 0+0+0+0 gives "True"; 10+0+0−10 also gives "True"; 0.01+0+0+0 gives
                // "False".
                strReturn = (Math.Abs(j2_1_03_01 + j2_1_05_01 + j2_1_08_01 + j2_1_20_01 - 0) < 0.00001).ToString();
            }
            return strReturn;
        }
        //'如果上级年终结算补助收入11本期C列加上级年终结算补助收入09上年C列单位[报B-报C]'
        public String Formula14389f72272ec40588a0deffac933b958(System.Double j2_1_09_01)
        {
            string strReturn = string.Empty;
            // Echo of row 09, the base of the ratio in the next helper and in Formula807.
            strReturn = j2_1_09_01.ToString();
            return strReturn;
        }
        //'如果上级年终结算补助收入本期C列数加上级年终结算补助收入上年C列数单位[报B-报C]'
        public String Formula2fcc2b0b827814206b0986fdba7844688(System.Double j2_1_21_01, System.Double j2_1_09_01)
        {
            string strReturn = string.Empty;
            // Relative change as a fraction, not a percent: 09=200 and 21=230 give 0.15. Being
            // double division, a zero 09_01 yields Infinity or NaN text instead of an exception.
            strReturn = ((j2_1_21_01 - j2_1_09_01) / j2_1_09_01).ToString();
            return strReturn;
        }
        //'如果年终结算补助收入上年金额上行C列大于0C13/C11≥-30%и≤30%'
        public String Formula807(System.Double j2_1_09_01, System.Double j2_1_21_01)
        {
            string strReturn = string.Empty;
            // The ratio is only taken when 09_01 exceeds 0.00001, so zero, tiny and negative bases
            // skip the rule with an empty result and never divide by zero.
            if (j2_1_09_01 - 0 > 0.00001)
            {
                // Both bounds must hold, each with 0.00001 slack; subtracting −0.3 adds 0.3,
                // giving ratio ≥ −0.3. Example with base 200: 260 gives 0.3, "True"; 270 gives
                // 0.35, "False"; 130 gives −0.35, "False".
                strReturn = ((j2_1_21_01 - j2_1_09_01) / j2_1_09_01 - 0.3 <= 0.00001 && (j2_1_21_01 - j2_1_09_01) / j2_1_09_01 - -0.3 >= -0.00001).ToString();
            }
            return strReturn;
        }
        //'如果单位补贴收入本期金额本行C列单位[报B－报C]'
        public String Formula1b5e4518f1946427e8a6beebbf4c91a1b(System.Double j2_1_11_01)
        {
            string strReturn = string.Empty;
            // Echo of row 11, the base used by the next two formulas.
            strReturn = j2_1_11_01.ToString();
            return strReturn;
        }
        //'如果单位补贴收入本期金额本行C列单位[报B－报C]'
        public String Formula26c6d6d11b9ee49cf88d30a5460e875a1(System.Double j2_1_23_01, System.Double j2_1_11_01)
        {
            string strReturn = string.Empty;
            // Same relative change as for rows 21 and 09, here for 23 against 11; 11=400 and
            // 23=340 give −0.15.
            strReturn = ((j2_1_23_01 - j2_1_11_01) / j2_1_11_01).ToString();
            return strReturn;
        }
        //'如果单位补贴收入上年金额上行C列大于0C13/C11≥-30%и≤30%'
        public String Formula809(System.Double j2_1_11_01, System.Double j2_1_23_01)
        {
            string strReturn = string.Empty;
            // Guard on the 11_01 base, with the same empty result for bases at or below 0.00001.
            if (j2_1_11_01 - 0 > 0.00001)
            {
                // Example: base 400 and 23=500 give 0.25, inside ±0.3, so "True"; 23=560 gives
                // 0.4, so "False".
                strReturn = ((j2_1_23_01 - j2_1_11_01) / j2_1_11_01 - 0.3 <= 0.00001 && (j2_1_23_01 - j2_1_11_01) / j2_1_11_01 - -0.3 >= -0.00001).ToString();
            }
            return strReturn;
        }
        //'如果事业收入本期金额本行C列单位[报B－报C]'
        public String Formula160fec7e8a3114b0c94184be6561b9e90(System.Double j2_1_22_01)
        {
            string strReturn = string.Empty;
            // Echo of row 22, which in the next two formulas is the divisor as well as the first
            // operand.
            strReturn = j2_1_22_01.ToString();
            return strReturn;
        }
        //'如果事业收入本期金额本行C列单位[报B－报C]'
        public String Formula2ef8835a5cff449eb864866f2ad4da8a2(System.Double j2_1_22_01, System.Double j2_1_10_01)
        {
            string strReturn = string.Empty;
            // Here the divisor is the first argument, 22_01, not the row it is compared with:
            // 22=200 and 10=150 give 50/200=0.25.
            strReturn = ((j2_1_22_01 - j2_1_10_01) / j2_1_22_01).ToString();
            return strReturn;
        }
        //'如果事业收入本期金额C列大于0C13/C11≥-30%и≤30%'
        public String Formula811(System.Double j2_1_22_01, System.Double j2_1_10_01)
        {
            string strReturn = string.Empty;
            // The guard tests 22_01, the divisor, so a zero or negative value skips the rule with
            // an empty string.
            if (j2_1_22_01 - 0 > 0.00001)
            {
                // Example: 22=200 with 10=150 gives 0.25, so "True"; with 10=100 it gives 0.5, so
                // "False"; with 10=260 it gives −0.3, which passes at the lower bound.
                strReturn = ((j2_1_22_01 - j2_1_10_01) / j2_1_22_01 - 0.3 <= 0.00001 && (j2_1_22_01 - j2_1_10_01) / j2_1_22_01 - -0.3 >= -0.00001).ToString();
            }
            return strReturn;
        }
    }
}
