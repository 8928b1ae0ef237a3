using System;

namespace Beldevo.Run
{
    /// <summary>
    /// 公式类
    /// </summary>
    public partial class FormulaCSRun : MarshalByRefObject
    {


        /// <summary>
        /// 加31至38
        /// </summary>
        /// <param name="j2_3_66_all">31</param>
        /// <param name="j2_3_67_all">32</param>
        /// <param name="j2_3_68_all">33</param>
        /// <returns></returns>
        public string Formula254c6e2bd63464b3f8a240dde70388229(long j2_3_66_all, long j2_3_67_all, long j2_3_68_all)
        {
            // Every method in this class starts from an empty string and then always overwrites
            // it, so callers never receive an empty result. A non-empty string is the only
            // outcome.
            string fourmulaResult = string.Empty; 
            // The three amounts are added in unchecked long arithmetic unless the build turns on
            // overflow checking. A total past long.MaxValue wraps to a negative number instead of
            // throwing. For example, 1 + 2 + 3 gives "6".
            fourmulaResult = (j2_3_66_all + j2_3_67_all + j2_3_68_all).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 31至38 >= 39加40
        /// </summary>
        /// <param name="j2_3_65_all">30</param>
        /// <param name="j2_3_66_all">31</param>
        /// <param name="j2_3_67_all">32</param>
        /// <param name="j2_3_68_all">33</param>
        /// <returns></returns>
        public string Formula446(long j2_3_65_all, long j2_3_66_all, long j2_3_67_all, long j2_3_68_all)
        {
            string fourmulaResult = string.Empty;
            // The first argument is compared against the sum of the other three, and the result is
            // "True" or "False" from bool.ToString, with a capital first letter. Callers comparing
            // the text must match that casing. For example, 10 against 3 + 3 + 4 gives "True",
            // because equality passes a >= test.
            fourmulaResult = (j2_3_65_all >= j2_3_66_all + j2_3_67_all + j2_3_68_all).ToString();
            return fourmulaResult;
        }



        /// <summary>
        /// 本年收到的应交款项
        /// </summary>
        /// <param name="j2_3_77_all">49</param>
        /// <returns></returns>
        public string Formula12ccdbf7dfd6a41818a6d00b0f2b4de08(long j2_3_77_all)
        {
            string fourmulaResult = string.Empty;
            // This only echoes the amount as text, so the result can be placed beside the
            // comparison results in the same report. long.ToString follows the current culture,
            // which decides how a negative sign is written.
            fourmulaResult = j2_3_77_all.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 本年应交款数
        /// </summary>
        /// <param name="j2_3_78_all">50</param>
        /// <returns></returns>
        public string Formula2b56e4c88f0e244de9a74fac39a7a0ede(long j2_3_78_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text, the same way as the other single-value
            // methods in this class.
            fourmulaResult = j2_3_78_all.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 本年收到的应交款项 >= 本年应交款数
        /// </summary>
        /// <param name="j2_3_77_all">49</param>
        /// <param name="j2_3_78_all">50</param>
        /// <returns></returns>
        public string Formula447(long j2_3_77_all, long j2_3_78_all)
        {
            string fourmulaResult = string.Empty;
            // The check passes when the first amount is at least the second, so equal amounts
            // pass. For example, 500 against 500 gives "True", and 499 against 500 gives "False".
            fourmulaResult = (j2_3_77_all >= j2_3_78_all).ToString();

            return fourmulaResult;
        }
        /// <summary>
        /// 本年实收应交款项
        /// </summary>
        /// <param name="j2_3_all_02">49</param>
        /// <returns></returns>
        public string Formula1c94b6104265648249275e8f8b38b2dec(long j2_3_all_02)
        {
            // This echoes the amount unchanged. Its result is meant to sit next to the result of
            // the comparison that uses the same parameter name.
            string fourmulaResult = string.Empty;
            fourmulaResult = j2_3_all_02.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 本年应交款数
        /// </summary>
        /// <param name="j2_3_all_03">50</param>
        /// <returns></returns>
        public string Formula2db2d56612b15494db66db0f5ff1dca86(long j2_3_all_03)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_3_all_03.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 本年实收应交款项 >= 本年应交款数
        /// </summary>
        /// <param name="j2_3_all_02">49</param>
        /// <param name="j2_3_all_03">50</param>
        /// <returns></returns>
        public string Formula449(long j2_3_all_02, long j2_3_all_03)
        {
            string fourmulaResult = string.Empty;
            // Equal amounts pass, because the test is >= and not >. For example, 0 against 0 gives
            // "True".
            fourmulaResult = (j2_3_all_02 >= j2_3_all_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 本年应交款数
        /// </summary>
        /// <param name="j2_3_all_03">50</param>
        /// <returns></returns>
        public string Formula101f293f9bc89406181f8e301f14423b5(long j2_3_all_03)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text. It takes the same parameter as the echo
            // above it.
            fourmulaResult = j2_3_all_03.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 本年实交款数
        /// </summary>
        /// <param name="j2_3_all_04">51</param>
        /// <returns></returns>
        public string Formula20c5abb54363c4a4299578ecf57824599(long j2_3_all_04)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_3_all_04.ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 本年应交款数 >= 本年实交款数
        /// </summary>
        /// <param name="j2_3_all_03">50</param>
        /// <param name="j2_3_all_04">51</param>
        /// <returns></returns>
        public string Formula450(long j2_3_all_03, long j2_3_all_04)
        {
            string fourmulaResult = string.Empty;
            // The check passes when the first amount is not below the second. For example, 300
            // against 250 gives "True".
            fourmulaResult = (j2_3_all_03 >= j2_3_all_04).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 本年实交款数
        /// </summary>
        /// <param name="j2_3_all_04">51</param>
        /// <returns></returns>
        public string Formula13255c498d8534e36a2f120290a95bed9(long j2_3_all_04)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_3_all_04.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 累计实缴款数
        /// </summary>
        /// <param name="j2_3_all_05">52</param>
        /// <returns></returns>
        public string Formula2c772e276240e466189760679bfd9f08c(long j2_3_all_05)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_3_all_05.ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 本年实交款数 >= 累计实缴款数
        /// </summary>
        /// <param name="j2_3_all_04">51</param>
        /// <param name="j2_3_all_05">52</param>
        /// <returns></returns>
        public string Formula451(long j2_3_all_04, long j2_3_all_05)
        {
            string fourmulaResult = string.Empty;
            // The first amount must be at least the second for "True". For example, 100 against
            // 120 gives "False".
            fourmulaResult = (j2_3_all_04 >= j2_3_all_05).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应拨间接费用本年计划金额
        /// </summary>
        /// <param name="j2_3_12_all">12</param>
        /// <returns></returns>
        public string Formula166a9a81eff0241b487c30e356fd66b26(long j2_3_12_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text. It is shown beside the sum below.
            fourmulaResult = j2_3_12_all.ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 加13至20，25至29
        /// </summary>
        /// <param name="j2_3_13_all">13</param>
        /// <param name="j2_3_14_all">14</param>
        /// <param name="j2_3_15_all">15</param>
        /// <param name="j2_3_16_all">16</param>
        /// <param name="j2_3_17_all">17</param>
        /// <param name="j2_3_18_all">18</param>
        /// <param name="j2_3_19_all">19</param>
        /// <param name="j2_3_20_all">20</param>
        /// <param name="j2_3_25_all">25</param>
        /// <param name="j2_3_26_all">26</param>
        /// <param name="j2_3_27_all">27</param>
        /// <param name="j2_3_28_all">28</param>
        /// <param name="j2_3_29_all">29</param>
        /// <returns></returns>
        public string Formula2ee70b0ff22ee456e8ea2b5dcee46a6cc(long j2_3_13_all, long j2_3_14_all, long j2_3_15_all, long j2_3_16_all, long j2_3_17_all, long j2_3_18_all, long j2_3_19_all, long j2_3_20_all, long j2_3_25_all, long j2_3_26_all, long j2_3_27_all, long j2_3_28_all, long j2_3_29_all)
        {
            string fourmulaResult = string.Empty;
            // Thirteen amounts are summed. Lines 21 to 24 are left out because the parameter list
            // has no argument for them. The addition is unchecked unless the build enables
            // checking, so a very large total wraps silently.
            fourmulaResult = (j2_3_13_all + j2_3_14_all + j2_3_15_all + j2_3_16_all + j2_3_17_all + j2_3_18_all + j2_3_19_all + j2_3_20_all + j2_3_25_all + j2_3_26_all + j2_3_27_all + j2_3_28_all + j2_3_29_all).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应拨间接费用累计划拨金额 = 加13至20，25至29
        /// </summary>
        /// <param name="j2_3_12_all">12</param>
        /// <param name="j2_3_13_all">13</param>
        /// <param name="j2_3_14_all">14</param>
        /// <param name="j2_3_15_all">15</param>
        /// <param name="j2_3_16_all">16</param>
        /// <param name="j2_3_17_all">17</param>
        /// <param name="j2_3_18_all">18</param>
        /// <param name="j2_3_19_all">19</param>
        /// <param name="j2_3_20_all">20</param>
        /// <param name="j2_3_25_all">25</param>
        /// <param name="j2_3_26_all">26</param>
        /// <param name="j2_3_27_all">27</param>
        /// <param name="j2_3_28_all">28</param>
        /// <param name="j2_3_29_all">29</param>
        /// <returns></returns>
        public string Formula471(long j2_3_12_all, long j2_3_13_all, long j2_3_14_all, long j2_3_15_all, long j2_3_16_all, long j2_3_17_all, long j2_3_18_all, long j2_3_19_all, long j2_3_20_all, long j2_3_25_all, long j2_3_26_all, long j2_3_27_all, long j2_3_28_all, long j2_3_29_all)
        {
            string fourmulaResult = string.Empty;
            // This is an exact equality test with no tolerance. A difference of 1 gives "False".
            // For example, 100 against a total of 99 gives "False", and 100 against 100 gives
            // "True". The sum is computed in full before the comparison, so overflow in the sum
            // changes the outcome.
            fourmulaResult = (j2_3_12_all == (j2_3_13_all + j2_3_14_all + j2_3_15_all + j2_3_16_all + j2_3_17_all + j2_3_18_all + j2_3_19_all + j2_3_20_all + j2_3_25_all + j2_3_26_all + j2_3_27_all + j2_3_28_all + j2_3_29_all)).ToString();
            return fourmulaResult;
        }

        


        /// <summary>
        /// 应拨间接费用累计划拨金额
        /// </summary>
        /// <param name="j2_3_30_all">30</param>
        /// <returns></returns>
        public string Formula172c9ea489f3a4a62bdf8447d1a93bcca(long j2_3_30_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text. It is shown beside the sum below.
            fourmulaResult = j2_3_30_all.ToString();
            return fourmulaResult;
        }





        /// <summary>
        /// 加31至38，40，44至45，48至53，56至62，64至65
        /// </summary>
        /// <param name="j2_3_31_all">31</param>
        /// <param name="j2_3_32_all">32</param>
        /// <param name="j2_3_33_all">33</param>
        /// <param name="j2_3_34_all">34</param>
        /// <param name="j2_3_35_all">35</param>
        /// <param name="j2_3_36_all">36</param>
        /// <param name="j2_3_37_all">37</param>
        /// <param name="j2_3_38_all">38</param>
        /// <param name="j2_3_40_all">40</param>
        /// <param name="j2_3_44_all">44</param>
        /// <param name="j2_3_45_all">45</param>
        /// <param name="j2_3_48_all">48</param>
        /// <param name="j2_3_49_all">49</param>
        /// <param name="j2_3_50_all">50</param>
        /// <param name="j2_3_51_all">51</param>
        /// <param name="j2_3_52_all">52</param>
        /// <param name="j2_3_53_all">53</param>
        /// <param name="j2_3_56_all">56</param>
        /// <param name="j2_3_57_all">57</param>
        /// <param name="j2_3_58_all">58</param>
        /// <param name="j2_3_59_all">59</param>
        /// <param name="j2_3_60_all">60</param>
        /// <param name="j2_3_61_all">61</param>
        /// <param name="j2_3_62_all">62</param>
        /// <param name="j2_3_64_all">64</param>
        /// <param name="j2_3_65_all">65</param>
        /// <returns></returns>
        public string Formula20942a9db251d44a3a8b38ff6a430f43a(long j2_3_31_all, long j2_3_32_all, long j2_3_33_all, long j2_3_34_all, long j2_3_35_all, long j2_3_36_all, long j2_3_37_all, long j2_3_38_all, long j2_3_40_all, long j2_3_44_all, long j2_3_45_all, long j2_3_48_all, long j2_3_49_all, long j2_3_50_all, long j2_3_51_all, long j2_3_52_all, long j2_3_53_all, long j2_3_56_all, long j2_3_57_all, long j2_3_58_all, long j2_3_59_all, long j2_3_60_all, long j2_3_61_all, long j2_3_62_all, long j2_3_64_all, long j2_3_65_all)
        {
            string fourmulaResult = string.Empty;
            // Twenty-six amounts are summed. Lines 39, 41 to 43, 46 to 47, 54 to 55 and 63 are
            // left out because the parameter list has no argument for them. Adding a line to the
            // rule means adding a parameter, and every caller must be changed to match.
            fourmulaResult = (j2_3_31_all + j2_3_32_all + j2_3_33_all + j2_3_34_all + j2_3_35_all + j2_3_36_all + j2_3_37_all + j2_3_38_all + j2_3_40_all + j2_3_44_all + j2_3_45_all + j2_3_48_all + j2_3_49_all + j2_3_50_all + j2_3_51_all + j2_3_52_all + j2_3_53_all + j2_3_56_all + j2_3_57_all + j2_3_58_all + j2_3_59_all + j2_3_60_all + j2_3_61_all + j2_3_62_all + j2_3_64_all + j2_3_65_all).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应拨间接费用累计划拨金额 = 加31至38，40，44至45，48至53，56至62，64至65
        /// </summary>
        /// <param name="j2_3_30_all">30</param>
        /// <param name="j2_3_31_all">31</param>
        /// <param name="j2_3_32_all">32</param>
        /// <param name="j2_3_33_all">33</param>
        /// <param name="j2_3_34_all">34</param>
        /// <param name="j2_3_35_all">35</param>
        /// <param name="j2_3_36_all">36</param>
        /// <param name="j2_3_37_all">37</param>
        /// <param name="j2_3_38_all">38</param>
        /// <param name="j2_3_40_all">40</param>
        /// <param name="j2_3_44_all">44</param>
        /// <param name="j2_3_45_all">45</param>
        /// <param name="j2_3_48_all">48</param>
        /// <param name="j2_3_49_all">49</param>
        /// <param name="j2_3_50_all">50</param>
        /// <param name="j2_3_51_all">51</param>
        /// <param name="j2_3_52_all">52</param>
        /// <param name="j2_3_53_all">53</param>
        /// <param name="j2_3_56_all">56</param>
        /// <param name="j2_3_57_all">57</param>
        /// <param name="j2_3_58_all">58</param>
        /// <param name="j2_3_59_all">59</param>
        /// <param name="j2_3_60_all">60</param>
        /// <param name="j2_3_61_all">61</param>
        /// <param name="j2_3_62_all">62</param>
        /// <param name="j2_3_64_all">64</param>
        /// <param name="j2_3_65_all">65</param>
        /// <returns></returns>
        public string Formula472(long j2_3_30_all, long j2_3_31_all, long j2_3_32_all, long j2_3_33_all, long j2_3_34_all, long j2_3_35_all, long j2_3_36_all, long j2_3_37_all, long j2_3_38_all, long j2_3_40_all, long j2_3_44_all, long j2_3_45_all, long j2_3_48_all, long j2_3_49_all, long j2_3_50_all, long j2_3_51_all, long j2_3_52_all, long j2_3_53_all, long j2_3_56_all, long j2_3_57_all, long j2_3_58_all, long j2_3_59_all, long j2_3_60_all, long j2_3_61_all, long j2_3_62_all, long j2_3_64_all, long j2_3_65_all)
        {
            string fourmulaResult = string.Empty;
            // The first amount must equal the sum exactly, and an empty report where every value
            // is 0 gives "True". Parameters are matched by position, so callers must pass them in
            // the declared order. Reordering the parameters would silently compare the wrong
            // lines.
            fourmulaResult = (j2_3_30_all == (j2_3_31_all + j2_3_32_all + j2_3_33_all + j2_3_34_all + j2_3_35_all + j2_3_36_all + j2_3_37_all + j2_3_38_all + j2_3_40_all + j2_3_44_all + j2_3_45_all + j2_3_48_all + j2_3_49_all + j2_3_50_all + j2_3_51_all + j2_3_52_all + j2_3_53_all + j2_3_56_all + j2_3_57_all + j2_3_58_all + j2_3_59_all + j2_3_60_all + j2_3_61_all + j2_3_62_all + j2_3_64_all + j2_3_65_all)).ToString();
            return fourmulaResult;
        }

        


        /// <summary>
        /// 应拨间接费用累计拨交金额
        /// </summary>
        /// <param name="j2_3_69_all">69</param>
        /// <returns></returns>
        public string Formula16c285f041d014f9ca6124d715ea75675(long j2_3_69_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_3_69_all.ToString();
            return fourmulaResult;
        }



        /// <summary>
        /// 加70至77
        /// </summary>
        /// <param name="j2_3_70_all">70</param>
        /// <param name="j2_3_71_all">71</param>
        /// <param name="j2_3_72_all">72</param>
        /// <param name="j2_3_73_all">73</param>
        /// <param name="j2_3_74_all">74</param>
        /// <param name="j2_3_75_all">75</param>
        /// <param name="j2_3_76_all">76</param>
        /// <param name="j2_3_77_all">77</param>
        /// <returns></returns>
        public string Formula2bf9b08f396e34621894a86392a80b636(long j2_3_70_all, long j2_3_71_all, long j2_3_72_all, long j2_3_73_all, long j2_3_74_all, long j2_3_75_all, long j2_3_76_all, long j2_3_77_all)
        {
            string fourmulaResult = string.Empty;
            // Eight consecutive amounts are summed in unchecked long arithmetic. For example,
            // eight values of 10 give "80".
            fourmulaResult = (j2_3_70_all + j2_3_71_all + j2_3_72_all + j2_3_73_all + j2_3_74_all + j2_3_75_all + j2_3_76_all + j2_3_77_all).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应拨间接费用累计拨交金额 = 加70至77
        /// </summary>
        /// <param name="j2_3_69_all">69</param>
        /// <param name="j2_3_70_all">70</param>
        /// <param name="j2_3_71_all">71</param>
        /// <param name="j2_3_72_all">72</param>
        /// <param name="j2_3_73_all">73</param>
        /// <param name="j2_3_74_all">74</param>
        /// <param name="j2_3_75_all">75</param>
        /// <param name="j2_3_76_all">76</param>
        /// <param name="j2_3_77_all">77</param>
        /// <returns></returns>
        public string Formula473(long j2_3_69_all, long j2_3_70_all, long j2_3_71_all, long j2_3_72_all, long j2_3_73_all, long j2_3_74_all, long j2_3_75_all, long j2_3_76_all, long j2_3_77_all)
        {
            string fourmulaResult = string.Empty;
            // The first argument must equal the sum of the following eight exactly. For example,
            // 80 against eight values of 10 gives "True".
            fourmulaResult = (j2_3_69_all == (j2_3_70_all + j2_3_71_all + j2_3_72_all + j2_3_73_all + j2_3_74_all + j2_3_75_all + j2_3_76_all + j2_3_77_all)).ToString();
            return fourmulaResult;
        }




        /// <summary>
        /// 应拨间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_85_all">85</param>
        /// <returns></returns>
        public string Formula1c6d7471ae72e481ba867db7815fdf2ee(long j2_3_85_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_3_85_all.ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 加86至89和99
        /// </summary>
        /// <param name="j2_3_86_all">86</param>
        /// <param name="j2_3_87_all">87</param>
        /// <param name="j2_3_88_all">88</param>
        /// <param name="j2_3_89_all">89</param>
        /// <param name="j2_3_99_all">99</param>
        /// <returns></returns>
        public string Formula2d1467e819c1a499ca0219b51f58f34c8(long j2_3_86_all, long j2_3_87_all, long j2_3_88_all, long j2_3_89_all, long j2_3_99_all)
        {
            string fourmulaResult = string.Empty;
            // Four consecutive amounts and one separate amount are summed. The lines between them
            // are not included. For example, 1 + 2 + 3 + 4 + 5 gives "15".
            fourmulaResult = (j2_3_86_all + j2_3_87_all + j2_3_88_all + j2_3_89_all + j2_3_99_all).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应拨间接费用本年累计拨交金额 = 加86至89和99
        /// </summary>
        /// <param name="j2_3_85_all">85</param>
        /// <param name="j2_3_86_all">86</param>
        /// <param name="j2_3_87_all">87</param>
        /// <param name="j2_3_88_all">88</param>
        /// <param name="j2_3_89_all">89</param>
        /// <param name="j2_3_99_all">99</param>
        /// <returns></returns>
        public string Formula474(long j2_3_85_all, long j2_3_86_all, long j2_3_87_all, long j2_3_88_all, long j2_3_89_all, long j2_3_99_all)
        {
            string fourmulaResult = string.Empty;
            // The first argument must equal the five-amount sum exactly. For example, 15 against
            // 1, 2, 3, 4 and 5 gives "True".
            fourmulaResult = (j2_3_85_all == (j2_3_86_all + j2_3_87_all + j2_3_88_all + j2_3_89_all + j2_3_99_all)).ToString();
            return fourmulaResult;
        }




        /// <summary>
        /// 应上缴间接费用累计拨交金额
        /// </summary>
        /// <param name="j2_3_89_all">89</param>
        /// <returns></returns>
        public string Formula19f6d8267907d41888adb4337f04436cd(long j2_3_89_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_3_89_all.ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 加90至97
        /// </summary>
        /// <param name="j2_3_90_all">90</param>
        /// <param name="j2_3_91_all">91</param>
        /// <param name="j2_3_92_all">92</param>
        /// <param name="j2_3_93_all">93</param>
        /// <param name="j2_3_94_all">94</param>
        /// <param name="j2_3_95_all">95</param>
        /// <param name="j2_3_96_all">96</param>
        /// <param name="j2_3_97_all">97</param>
        /// <returns></returns>
        public string Formula2dcced489d6bf4d97b50f8895cee0981f(long j2_3_90_all, long j2_3_91_all, long j2_3_92_all, long j2_3_93_all, long j2_3_94_all, long j2_3_95_all, long j2_3_96_all, long j2_3_97_all)
        {
            string fourmulaResult = string.Empty;
            // Eight consecutive amounts are summed in unchecked long arithmetic.
            fourmulaResult = (j2_3_90_all + j2_3_91_all + j2_3_92_all + j2_3_93_all + j2_3_94_all + j2_3_95_all + j2_3_96_all + j2_3_97_all).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用累计拨交金额 = 加90至97
        /// </summary>
        /// <param name="j2_3_89_all">89</param>
        /// <param name="j2_3_90_all">90</param>
        /// <param name="j2_3_91_all">91</param>
        /// <param name="j2_3_92_all">92</param>
        /// <param name="j2_3_93_all">93</param>
        /// <param name="j2_3_94_all">94</param>
        /// <param name="j2_3_95_all">95</param>
        /// <param name="j2_3_96_all">96</param>
        /// <param name="j2_3_97_all">97</param>
        /// <returns></returns>
        public string Formula475(long j2_3_89_all, long j2_3_90_all, long j2_3_91_all, long j2_3_92_all, long j2_3_93_all, long j2_3_94_all, long j2_3_95_all, long j2_3_96_all, long j2_3_97_all)
        {
            string fourmulaResult = string.Empty;
            // The first argument must equal the sum of the following eight. Any difference,
            // including 1, gives "False".
            fourmulaResult = (j2_3_89_all == (j2_3_90_all + j2_3_91_all + j2_3_92_all + j2_3_93_all + j2_3_94_all + j2_3_95_all + j2_3_96_all + j2_3_97_all)).ToString();
            return fourmulaResult;
        }



        /// <summary>
        /// 拨交间接费用本年累计拨入应交间接费用本年累计拨交
        /// </summary>
        /// <param name="j2_4_08_all">8</param>
        /// <returns></returns>
        public string Formula135ed32c567b046458d9cee16430608ab(long j2_4_08_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text. The parameter is declared before the one
            // in the comparison below but passed first to it.
            fourmulaResult = j2_4_08_all.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应革
        /// </summary>
        /// <param name="j2_4_01_all">1</param>
        /// <returns></returns>
        public string Formula2daa98a5a80614abfb70c2b75cf55fdf5(long j2_4_01_all)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_4_01_all.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 拨交间接费用本年累计拨入应交间接费用本年累计拨交 == 应革
        /// </summary>
        /// <param name="j2_4_08_all">8</param>
        /// <param name="j2_4_01_all">1</param>
        /// <returns></returns>
        public string Formula481(long j2_4_08_all, long j2_4_01_all)
        {
            string fourmulaResult = string.Empty;
            // The check is exact equality of the two amounts, and the order of the arguments does
            // not change the result.
            fourmulaResult = (j2_4_08_all == j2_4_01_all).ToString();
            return fourmulaResult;
        }
        /// <summary>
        /// 拨交间接费用累计拨入应交间接费用
        /// </summary>
        /// <param name="j2_4_all_01">1</param>
        /// <returns></returns>
        public string Formula1c012951439f24de8b77f2b0bd17a59fb(long j2_4_all_01)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_4_all_01.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应交革间接费用累计拨交金额
        /// </summary>
        /// <param name="j2_4_all_02">2</param>
        /// <returns></returns>
        public string Formula280b736ecf21442848a1b7041c6b1c6e3(long j2_4_all_02)
        {
            string fourmulaResult = string.Empty;
            // This echoes the amount unchanged as text.
            fourmulaResult = j2_4_all_02.ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 拨交间接费用累计拨入应交间接费用 >= 应交革间接费用累计拨交金额
        /// </summary>
        /// <param name="j2_4_all_01">1</param>
        /// <param name="j2_4_all_02">2</param>
        /// <returns></returns>
        public string Formula482(long j2_4_all_01, long j2_4_all_02)
        {
            string fourmulaResult = string.Empty;
            // The first amount must be at least the second. For example, 7 against 7 gives "True".
            fourmulaResult = (j2_4_all_01 >= j2_4_all_02).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 02栏 本年度数栏 = 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_02_01">02列1栏</param>
        /// <param name="j2_3_85_01">85列1栏</param>
        /// <returns></returns>
        public string Formula12f12d55d8fb648509a5b9a02278d02d9(long j2_3_02_01, long j2_3_85_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the difference as a number in text, not an equality result, even though
            // the summary is written as an equation. The result is negative when the second amount
            // is larger. For example, 100 - 130 gives "-30".
            fourmulaResult = (j2_3_02_01 - j2_3_85_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 02栏 累计栏 = 应该上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_02_02">02列2栏</param>
        /// <param name="j2_3_85_02">85列2栏</param>
        /// <returns></returns>
        public string Formula2d0b23f540d554c3ab5638929f9d20d59(long j2_3_02_02, long j2_3_85_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the difference between the two amounts for the second column as text.
            // For example, 250 - 50 gives "200".
            fourmulaResult = (j2_3_02_02 - j2_3_85_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应该上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_02_01">02列1栏 本年度数栏</param>
        /// <param name="j2_3_85_01">85列1栏 </param>
        /// <param name="j2_3_02_02">02列2栏</param>
        /// <param name="j2_3_85_02">85列2栏</param>
        /// <returns></returns>
        public string Formula4671(long j2_3_02_01, long j2_3_85_01, long j2_3_02_02, long j2_3_85_02)
        {
            string fourmulaResult = string.Empty;
            // Subtraction binds tighter than >=, so the two differences are computed first and
            // then compared. For example, (100 - 30) >= (90 - 20) is 70 >= 70, which gives "True".
            // Each subtraction is unchecked unless the build enables checking.
            fourmulaResult = (j2_3_02_01 - j2_3_85_01 >= j2_3_02_02 - j2_3_85_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 03栏 本年度数栏 = 应上缴管理费
        /// </summary>
        /// <param name="j2_3_03_01">03列1栏</param>
        /// <param name="j2_3_86_01">86列1栏</param>
        /// <param name="j2_3_03_02">03列2栏</param>
        /// <param name="j2_3_86_02">86列2栏</param>
        /// <returns></returns>
        public string Formula4672(long j2_3_03_01, long j2_3_86_01, long j2_3_03_02, long j2_3_86_02)
        {
            string fourmulaResult = string.Empty;
            // The difference for the first column is compared with the difference for the second,
            // with the subtractions done before the >=. For example, (50 - 10) >= (60 - 10) gives
            // "False".
            fourmulaResult = (j2_3_03_01 - j2_3_86_01 >= j2_3_03_02 - j2_3_86_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_03_01">03列1栏</param>
        /// <param name="j2_3_86_01">86列1栏</param>
        /// <returns></returns>
        public string Formula15e8127ea3b9b4cd38c3f5c1b7965ab10(long j2_3_03_01, long j2_3_86_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text. It matches the left side of the
            // comparison above.
            fourmulaResult = (j2_3_03_01 - j2_3_86_01).ToString();
            return fourmulaResult;
        }

        
        /// <summary>
        ///  应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_03_02">03列2栏</param>
        /// <param name="j2_3_86_02">86列2栏</param>
        /// <returns></returns>
        public string Formula28881a1d25fd646ec8d3a1bd7206483e3(long j2_3_03_02, long j2_3_86_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text. It matches the right side of the
            // comparison above.
            fourmulaResult = (j2_3_03_02 - j2_3_86_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_12_01">12列1栏</param>
        /// <param name="j2_3_87_01">87列1栏</param>
        /// <param name="j2_3_12_02">12列2栏</param>
        /// <param name="j2_3_87_02">87列2栏</param>
        /// <returns></returns>
        public string Formula4673(long j2_3_12_01, long j2_3_87_01, long j2_3_12_02, long j2_3_87_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference. For
            // example, (12 - 2) >= (15 - 5) is 10 >= 10, which gives "True".
            fourmulaResult = (j2_3_12_01 - j2_3_87_01 >= j2_3_12_02 - j2_3_87_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 12栏 本年度数栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_12_01">12列1栏</param>
        /// <param name="j2_3_87_01">87列1栏</param>
        /// <returns></returns>
        public string Formula1b9e0e91ec61a4e7fbf9aa73df388f3cb(long j2_3_12_01, long j2_3_87_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text. It is the left side of the
            // comparison above.
            fourmulaResult = (j2_3_12_01 - j2_3_87_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 12栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_12_02">12列2栏</param>
        /// <param name="j2_3_87_02">87列2栏</param>
        /// <returns></returns>
        public string Formula2452d4e3bf7b540f38f1f2359e866ba2c(long j2_3_12_02, long j2_3_87_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text. It is the right side of the
            // comparison above.
            fourmulaResult = (j2_3_12_02 - j2_3_87_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 30栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_30_01">30列1栏</param>
        /// <param name="j2_3_88_01">88列1栏</param>
        /// <returns></returns>
        public string Formula10816a412355a46c1b160d38b745dd646(long j2_3_30_01, long j2_3_88_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text. A larger subtrahend gives a
            // negative result. For example, 5 - 8 gives "-3".
            fourmulaResult = (j2_3_30_01 - j2_3_88_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 30栏 累计栏
        /// </summary>
        /// <param name="j2_3_30_02">30列2栏</param>
        /// <param name="j2_3_88_02">88列2栏</param>
        /// <returns></returns>
        public string Formula290c373348351406a9ade70468501830f(long j2_3_30_02, long j2_3_88_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_30_02 - j2_3_88_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_30_01">30列1栏</param>
        /// <param name="j2_3_88_01">88列1栏</param>
        /// <param name="j2_3_30_02">30列2栏</param>
        /// <param name="j2_3_88_02">88列2栏</param>
        /// <returns></returns>
        public string Formula4674(long j2_3_30_01, long j2_3_88_01, long j2_3_30_02, long j2_3_88_02)
        {
            string fourmulaResult = string.Empty;
            // The two column differences are compared with >=, so equal differences pass.
            fourmulaResult = (j2_3_30_01 - j2_3_88_01 >= j2_3_30_02 - j2_3_88_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 69栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_69_01">69列1栏</param>
        /// <param name="j2_3_89_01">89列1栏</param>
        /// <returns></returns>
        public string Formula17fb6c09ae3404b21adab986b21f9106f(long j2_3_69_01, long j2_3_89_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_69_01 - j2_3_89_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 69栏 累计栏
        /// </summary>
        /// <param name="j2_3_69_02">69列2栏</param>
        /// <param name="j2_3_89_02">89列2栏</param>
        /// <returns></returns>
        public string Formula23a565afa7f534be496ec657c71de2f07(long j2_3_69_02, long j2_3_89_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_69_02 - j2_3_89_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_69_01">69列1栏</param>
        /// <param name="j2_3_89_01">89列1栏</param>
        /// <param name="j2_3_69_02">69列2栏</param>
        /// <param name="j2_3_89_02">89列2栏</param>
        /// <returns></returns>
        public string Formula4675(long j2_3_69_01, long j2_3_89_01, long j2_3_69_02, long j2_3_89_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_69_01 - j2_3_89_01 >= j2_3_69_02 - j2_3_89_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 70栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_70_01">70列1栏</param>
        /// <param name="j2_3_90_01">90列1栏</param>
        /// <returns></returns>
        public string Formula181afaf66d2c747989e1ca09656c3b96c(long j2_3_70_01, long j2_3_90_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_70_01 - j2_3_90_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 70栏 累计栏
        /// </summary>
        /// <param name="j2_3_70_02">70列2栏</param>
        /// <param name="j2_3_90_02">90列2栏</param>
        /// <returns></returns>
        public string Formula2cfd1292b925b456d880874203032422d(long j2_3_70_02, long j2_3_90_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_70_02 - j2_3_90_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_70_01">70列1栏</param>
        /// <param name="j2_3_90_01">90列1栏</param>
        /// <param name="j2_3_70_02">70列2栏</param>
        /// <param name="j2_3_90_02">90列2栏</param>
        /// <returns></returns>
        public string Formula4676(long j2_3_70_01, long j2_3_90_01, long j2_3_70_02, long j2_3_90_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_70_01 - j2_3_90_01 >= j2_3_70_02 - j2_3_90_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 71栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_71_01">71列1栏</param>
        /// <param name="j2_3_91_01">91列1栏</param>
        /// <returns></returns>
        public string Formula1309d69891c2d4346b7e93c0dfc244e69(long j2_3_71_01, long j2_3_91_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_71_01 - j2_3_91_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 71栏 累计栏
        /// </summary>
        /// <param name="j2_3_71_02">71列2栏</param>
        /// <param name="j2_3_91_02">91列2栏</param>
        /// <returns></returns>
        public string Formula2c67ef050c01c473e82aaddf2658228fb(long j2_3_71_02, long j2_3_91_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_71_02 - j2_3_91_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_71_01">71列1栏</param>
        /// <param name="j2_3_91_01">91列1栏</param>
        /// <param name="j2_3_71_02">71列2栏</param>
        /// <param name="j2_3_91_02">91列2栏</param>
        /// <returns></returns>
        public string Formula4677(long j2_3_71_01, long j2_3_91_01, long j2_3_71_02, long j2_3_91_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_71_01 - j2_3_91_01 >= j2_3_71_02 - j2_3_91_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 72栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_72_01">72列1栏</param>
        /// <param name="j2_3_92_01">92列1栏</param>
        /// <returns></returns>
        public string Formula19637f50925984eddb47d624299b92abd(long j2_3_72_01, long j2_3_92_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_72_01 - j2_3_92_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 72栏 累计栏
        /// </summary>
        /// <param name="j2_3_72_02">72列2栏</param>
        /// <param name="j2_3_92_02">92列2栏</param>
        /// <returns></returns>
        public string Formula29cadc1eef4324050b6d64a5b729f0eaa(long j2_3_72_02, long j2_3_92_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_72_02 - j2_3_92_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_72_01">72列1栏</param>
        /// <param name="j2_3_92_01">92列1栏</param>
        /// <param name="j2_3_72_02">72列2栏</param>
        /// <param name="j2_3_92_02">92列2栏</param>
        /// <returns></returns>
        public string Formula4678(long j2_3_72_01, long j2_3_92_01, long j2_3_72_02, long j2_3_92_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_72_01 - j2_3_92_01 >= j2_3_72_02 - j2_3_92_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 73栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_73_01">73列1栏</param>
        /// <param name="j2_3_93_01">93列1栏</param>
        /// <returns></returns>
        public string Formula1b952600e0aa443eaa2a05d7ac78b28db(long j2_3_73_01, long j2_3_93_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_73_01 - j2_3_93_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 73栏 累计栏
        /// </summary>
        /// <param name="j2_3_73_02">73列2栏</param>
        /// <param name="j2_3_93_02">93列2栏</param>
        /// <returns></returns>
        public string Formula2e7b0132e32e14b30bb4711d74e213238(long j2_3_73_02, long j2_3_93_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_73_02 - j2_3_93_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_73_01">73列1栏</param>
        /// <param name="j2_3_93_01">93列1栏</param>
        /// <param name="j2_3_73_02">73列2栏</param>
        /// <param name="j2_3_93_02">93列2栏</param>
        /// <returns></returns>
        public string Formula4679(long j2_3_73_01, long j2_3_93_01, long j2_3_73_02, long j2_3_93_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_73_01 - j2_3_93_01 >= j2_3_73_02 - j2_3_93_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 74栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_74_01">74列1栏</param>
        /// <param name="j2_3_94_01">94列1栏</param>
        /// <returns></returns>
        public string Formula1d6fe25e61f1543c0b15c2cb2f95a8ee7(long j2_3_74_01, long j2_3_94_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_74_01 - j2_3_94_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 74栏 累计栏
        /// </summary>
        /// <param name="j2_3_74_02">74列2栏</param>
        /// <param name="j2_3_94_02">94列2栏</param>
        /// <returns></returns>
        public string Formula21f3391515c5b43bd8190067303394de9(long j2_3_74_02, long j2_3_94_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_74_02 - j2_3_94_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_74_01">74列1栏</param>
        /// <param name="j2_3_94_01">94列1栏</param>
        /// <param name="j2_3_74_02">74列2栏</param>
        /// <param name="j2_3_94_02">94列2栏</param>
        /// <returns></returns>
        public string Formula4680(long j2_3_74_01, long j2_3_94_01, long j2_3_74_02, long j2_3_94_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_74_01 - j2_3_94_01 >= j2_3_74_02 - j2_3_94_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 75栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_75_01">75列1栏</param>
        /// <param name="j2_3_95_01">95列1栏</param>
        /// <returns></returns>
        public string Formula18b731feb8a1c43ad808b510856659e2e(long j2_3_75_01, long j2_3_95_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_75_01 - j2_3_95_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 75栏 累计栏
        /// </summary>
        /// <param name="j2_3_75_02">75列2栏</param>
        /// <param name="j2_3_95_02">95列2栏</param>
        /// <returns></returns>
        public string Formula2c58121c904024686afe48cbfac78b3ac(long j2_3_75_02, long j2_3_95_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_75_02 - j2_3_95_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_75_01">75列1栏</param>
        /// <param name="j2_3_95_01">95列1栏</param>
        /// <param name="j2_3_75_02">75列2栏</param>
        /// <param name="j2_3_95_02">95列2栏</param>
        /// <returns></returns>
        public string Formula4681(long j2_3_75_01, long j2_3_95_01, long j2_3_75_02, long j2_3_95_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_75_01 - j2_3_95_01 >= j2_3_75_02 - j2_3_95_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 76栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_76_01">76列1栏</param>
        /// <param name="j2_3_96_01">96列1栏</param>
        /// <returns></returns>
        public string Formula1a5a65af0c3884c79b7491c267e5e74a9(long j2_3_76_01, long j2_3_96_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_76_01 - j2_3_96_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 76栏 累计栏
        /// </summary>
        /// <param name="j2_3_76_02">76列2栏</param>
        /// <param name="j2_3_96_02">96列2栏</param>
        /// <returns></returns>
        public string Formula20b4adca481114930a35cedb13ddbc5aa(long j2_3_76_02, long j2_3_96_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_76_02 - j2_3_96_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_76_01">76列1栏</param>
        /// <param name="j2_3_96_01">96列1栏</param>
        /// <param name="j2_3_76_02">76列2栏</param>
        /// <param name="j2_3_96_02">96列2栏</param>
        /// <returns></returns>
        public string Formula4682(long j2_3_76_01, long j2_3_96_01, long j2_3_76_02, long j2_3_96_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_76_01 - j2_3_96_01 >= j2_3_76_02 - j2_3_96_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 77栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_77_01">77列1栏</param>
        /// <param name="j2_3_97_01">97列1栏</param>
        /// <returns></returns>
        public string Formula1622ceaddb7d24d4782e1a48c9a7e41de(long j2_3_77_01, long j2_3_97_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_77_01 - j2_3_97_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 77栏 累计栏
        /// </summary>
        /// <param name="j2_3_77_02">77列2栏</param>
        /// <param name="j2_3_97_02">97列2栏</param>
        /// <returns></returns>
        public string Formula2765dcb1db0854f5baa2e65bbb4541f98(long j2_3_77_02, long j2_3_97_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_77_02 - j2_3_97_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_77_01">77列1栏</param>
        /// <param name="j2_3_97_01">97列1栏</param>
        /// <param name="j2_3_77_02">77列2栏</param>
        /// <param name="j2_3_97_02">97列2栏</param>
        /// <returns></returns>
        public string Formula4683(long j2_3_77_01, long j2_3_97_01, long j2_3_77_02, long j2_3_97_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_77_01 - j2_3_97_01 >= j2_3_77_02 - j2_3_97_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 78栏 本年度数栏
        /// </summary>
        /// <param name="j2_3_78_01">78列1栏</param>
        /// <param name="j2_3_98_01">98列1栏</param>
        /// <returns></returns>
        public string Formula194e3ee4916cf4b38814f0b39f6b3c8fc(long j2_3_78_01, long j2_3_98_01)
        {
            string fourmulaResult = string.Empty;
            // This returns the first-column difference as text.
            fourmulaResult = (j2_3_78_01 - j2_3_98_01).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 78栏 累计栏
        /// </summary>
        /// <param name="j2_3_78_02">78列2栏</param>
        /// <param name="j2_3_98_02">98列2栏</param>
        /// <returns></returns>
        public string Formula2385337338a2a4acab779cb4fe482b7a3(long j2_3_78_02, long j2_3_98_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_78_02 - j2_3_98_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_78_01">78列1栏</param>
        /// <param name="j2_3_98_01">98列1栏</param>
        /// <param name="j2_3_78_02">78列2栏</param>
        /// <param name="j2_3_98_02">98列2栏</param>
        /// <returns></returns>
        public string Formula4684(long j2_3_78_01, long j2_3_98_01, long j2_3_78_02, long j2_3_98_02)
        {
            string fourmulaResult = string.Empty;
            // The first-column difference must be at least the second-column difference.
            fourmulaResult = (j2_3_78_01 - j2_3_98_01 >= j2_3_78_02 - j2_3_98_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 02栏 累计栏 = 应该上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_02_02">02列2栏</param>
        /// <param name="j2_3_85_02">85列2栏</param>
        /// <returns></returns>
        public string Formula1094ddb85be954dee8942d191d81cf912(long j2_3_02_02, long j2_3_85_02)
        {
            string fourmulaResult = string.Empty;
            // This is the same subtraction as the second-column method for line 02 above, and it
            // is repeated so it can be paired with the third column below.
            fourmulaResult = (j2_3_02_02 - j2_3_85_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应该上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_02_03">02列3栏</param>
        /// <param name="j2_3_85_03">85列3栏</param>
        /// <returns></returns>
        public string Formula22c75759285b64a50b4a5921bdf76dfc6(long j2_3_02_03, long j2_3_85_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_02_03 - j2_3_85_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应该上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_02_02">02列2栏</param>
        /// <param name="j2_3_85_02">85列2栏</param>
        /// <param name="j2_3_02_03">02列3栏</param>
        /// <param name="j2_3_85_03">85列3栏</param>
        /// <returns></returns>
        public string Formula4685(long j2_3_02_02, long j2_3_85_02, long j2_3_02_03, long j2_3_85_03)
        {
            string fourmulaResult = string.Empty;
            // From here on the checks compare the second column against the third instead of the
            // first against the second. For example, (40 - 10) >= (35 - 5) is 30 >= 30, which
            // gives "True".
            fourmulaResult = (j2_3_02_02 - j2_3_85_02 >= j2_3_02_03 - j2_3_85_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 03栏 累计栏 = 应上缴管理费
        /// </summary>
        /// <param name="j2_3_03_02">03列2栏</param>
        /// <param name="j2_3_86_02">86列2栏</param>
        /// <returns></returns>
        public string Formula11cb31dc1887d4af59f719b407c4292b5(long j2_3_03_02, long j2_3_86_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_03_02 - j2_3_86_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_03_03">03列3栏</param>
        /// <param name="j2_3_86_03">86列3栏</param>
        /// <returns></returns>
        public string Formula236166f9b30f44605b3cf3e51d0e88735(long j2_3_03_03, long j2_3_86_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_03_03 - j2_3_86_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴间接费用本年累计拨交金额
        /// </summary>
        /// <param name="j2_3_03_02">03列2栏</param>
        /// <param name="j2_3_86_02">86列2栏</param>
        /// <param name="j2_3_03_03">03列3栏</param>
        /// <param name="j2_3_86_03">86列3栏</param>
        /// <returns></returns>
        public string Formula4686(long j2_3_03_02, long j2_3_86_02, long j2_3_03_03, long j2_3_86_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_03_02 - j2_3_86_02 >= j2_3_03_03 - j2_3_86_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 12栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_12_02">12列2栏</param>
        /// <param name="j2_3_87_02">87列2栏</param>
        /// <returns></returns>
        public string Formula1f4f0e54ceba2423a9228d4c1401a980f(long j2_3_12_02, long j2_3_87_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_12_02 - j2_3_87_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 12栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_12_03">12列3栏</param>
        /// <param name="j2_3_87_03">87列3栏</param>
        /// <returns></returns>
        public string Formula2cfd4e860745a4b72b90dae903b4f5d16(long j2_3_12_03, long j2_3_87_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_12_03 - j2_3_87_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴管理费
        /// </summary>
        /// <param name="j2_3_12_02">12列2栏</param>
        /// <param name="j2_3_87_02">87列2栏</param>
        /// <param name="j2_3_12_03">12列3栏</param>
        /// <param name="j2_3_87_03">87列3栏</param>
        /// <returns></returns>
        public string Formula4687(long j2_3_12_02, long j2_3_87_02, long j2_3_12_03, long j2_3_87_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_12_02 - j2_3_87_02 >= j2_3_12_03 - j2_3_87_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        ///  30栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_30_02">30列2栏</param>
        /// <param name="j2_3_88_02">88列2栏</param>
        /// <returns></returns>
        public string Formula13dcbd92216784b24b8089e178a3d8387(long j2_3_30_02, long j2_3_88_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_30_02 - j2_3_88_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        ///  30栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_30_03">30列3栏</param>
        /// <param name="j2_3_88_03">88列3栏</param>
        /// <returns></returns>
        public string Formula26b220dd186554963a16b5ceb8c2a6770(long j2_3_30_03, long j2_3_88_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_30_03 - j2_3_88_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_30_02">30列2栏</param>
        /// <param name="j2_3_88_02">88列2栏</param>
        /// <param name="j2_3_30_03">30列3栏</param>
        /// <param name="j2_3_88_03">88列3栏</param>
        /// <returns></returns>
        public string Formula4688(long j2_3_30_02, long j2_3_88_02, long j2_3_30_03, long j2_3_88_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_30_02 - j2_3_88_02 >= j2_3_30_03 - j2_3_88_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 69栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_69_02">69列2栏</param>
        /// <param name="j2_3_89_02">89列2栏</param>
        /// <returns></returns>
        public string Formula1198f48f41b474a2db9c239fbc5f3c153(long j2_3_69_02, long j2_3_89_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_69_02 - j2_3_89_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 69栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_69_03">69列3栏</param>
        /// <param name="j2_3_89_03">89列3栏</param>
        /// <returns></returns>
        public string Formula2b43f6b8b2c59473d89109bb731376aa2(long j2_3_69_03, long j2_3_89_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_69_03 - j2_3_89_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_69_02">69列2栏</param>
        /// <param name="j2_3_89_02">89列2栏</param>
        /// <param name="j2_3_69_03">69列3栏</param>
        /// <param name="j2_3_89_03">89列3栏</param>
        /// <returns></returns>
        public string Formula4689(long j2_3_69_02, long j2_3_89_02, long j2_3_69_03, long j2_3_89_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_69_02 - j2_3_89_02 >= j2_3_69_03 - j2_3_89_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 70栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_70_02">70列2栏</param>
        /// <param name="j2_3_90_02">90列2栏</param>
        /// <returns></returns>
        public string Formula14f390a10df9e46b3ad3a3ea7d8d64b9b(long j2_3_70_02, long j2_3_90_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_70_02 - j2_3_90_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 70栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_70_03">70列3栏</param>
        /// <param name="j2_3_90_03">90列3栏</param>
        /// <returns></returns>
        public string Formula2c1de7a5f4eaa4f6093c1544e537e4d59(long j2_3_70_03, long j2_3_90_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_70_03 - j2_3_90_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_70_02">70列2栏</param>
        /// <param name="j2_3_90_02">90列2栏</param>
        /// <param name="j2_3_70_03">70列3栏</param>
        /// <param name="j2_3_90_03">90列3栏</param>
        /// <returns></returns>
        public string Formula4690(long j2_3_70_02, long j2_3_90_02, long j2_3_70_03, long j2_3_90_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_70_02 - j2_3_90_02 >= j2_3_70_03 - j2_3_90_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 71栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_71_02">71列2栏</param>
        /// <param name="j2_3_91_02">91列2栏</param>
        /// <returns></returns>
        public string Formula1590436beba8b47c69ab0900f9734d761(long j2_3_71_02, long j2_3_91_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_71_02 - j2_3_91_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 71栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_71_03">71列3栏</param>
        /// <param name="j2_3_91_03">91列3栏</param>
        /// <returns></returns>
        public string Formula21b78cba3537740a293141d05694352cb(long j2_3_71_03, long j2_3_91_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_71_03 - j2_3_91_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_71_02">71列2栏</param>
        /// <param name="j2_3_91_02">91列2栏</param>
        /// <param name="j2_3_71_03">71列3栏</param>
        /// <param name="j2_3_91_03">91列3栏</param>
        /// <returns></returns>
        public string Formula4691(long j2_3_71_02, long j2_3_91_02, long j2_3_71_03, long j2_3_91_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_71_02 - j2_3_91_02 >= j2_3_71_03 - j2_3_91_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 72栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_72_02">72列2栏</param>
        /// <param name="j2_3_92_02">92列2栏</param>
        /// <returns></returns>
        public string Formula1acd1f5438ae14bb8ac722ed7e42f7c27(long j2_3_72_02, long j2_3_92_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_72_02 - j2_3_92_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 72栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_72_03">72列3栏</param>
        /// <param name="j2_3_92_03">92列3栏</param>
        /// <returns></returns>
        public string Formula260c6ef07466a4ec68f256a1d5d14c367(long j2_3_72_03, long j2_3_92_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_72_03 - j2_3_92_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_72_02">72列2栏</param>
        /// <param name="j2_3_92_02">92列2栏</param>
        /// <param name="j2_3_72_03">72列3栏</param>
        /// <param name="j2_3_92_03">92列3栏</param>
        /// <returns></returns>
        public string Formula4692(long j2_3_72_02, long j2_3_92_02, long j2_3_72_03, long j2_3_92_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_72_02 - j2_3_92_02 >= j2_3_72_03 - j2_3_92_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 73栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_73_02">73列2栏</param>
        /// <param name="j2_3_93_02">93列2栏</param>
        /// <returns></returns>
        public string Formula1eb0c2b725cf341d0ac02d6324263c1b3(long j2_3_73_02, long j2_3_93_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_73_02 - j2_3_93_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 73栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_73_03">73列3栏</param>
        /// <param name="j2_3_93_03">93列3栏</param>
        /// <returns></returns>
        public string Formula206e11c4bf95e42c797ddf2ff8cec4a38(long j2_3_73_03, long j2_3_93_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_73_03 - j2_3_93_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_73_02">73列2栏</param>
        /// <param name="j2_3_93_02">93列2栏</param>
        /// <param name="j2_3_73_03">73列3栏</param>
        /// <param name="j2_3_93_03">93列3栏</param>
        /// <returns></returns>
        public string Formula4693(long j2_3_73_02, long j2_3_93_02, long j2_3_73_03, long j2_3_93_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_73_02 - j2_3_93_02 >= j2_3_73_03 - j2_3_93_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 74栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_74_02">74列2栏</param>
        /// <param name="j2_3_94_02">94列2栏</param>
        /// <returns></returns>
        public string Formula105f68895f7434d7587271c83b2fbdf8d(long j2_3_74_02, long j2_3_94_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_74_02 - j2_3_94_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 74栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_74_03">74列3栏</param>
        /// <param name="j2_3_94_03">94列3栏</param>
        /// <returns></returns>
        public string Formula25576002083ed44eb99b7836ca700a726(long j2_3_74_03, long j2_3_94_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_74_03 - j2_3_94_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_74_02">74列2栏</param>
        /// <param name="j2_3_94_02">94列2栏</param>
        /// <param name="j2_3_74_03">74列3栏</param>
        /// <param name="j2_3_94_03">94列3栏</param>
        /// <returns></returns>
        public string Formula4694(long j2_3_74_02, long j2_3_94_02, long j2_3_74_03, long j2_3_94_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_74_02 - j2_3_94_02 >= j2_3_74_03 - j2_3_94_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 75栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_75_02">75列2栏</param>
        /// <param name="j2_3_95_02">95列2栏</param>
        /// <returns></returns>
        public string Formula1bf83ed8607bb45ac874a1c7b5a9c04b7(long j2_3_75_02, long j2_3_95_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_75_02 - j2_3_95_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 75栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_75_03">75列3栏</param>
        /// <param name="j2_3_95_03">95列3栏</param>
        /// <returns></returns>
        public string Formula2485318c1a9f44322be272c2966a55c02(long j2_3_75_03, long j2_3_95_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_75_03 - j2_3_95_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_75_02">75列2栏</param>
        /// <param name="j2_3_95_02">95列2栏</param>
        /// <param name="j2_3_75_03">75列3栏</param>
        /// <param name="j2_3_95_03">95列3栏</param>
        /// <returns></returns>
        public string Formula4695(long j2_3_75_02, long j2_3_95_02, long j2_3_75_03, long j2_3_95_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_75_02 - j2_3_95_02 >= j2_3_75_03 - j2_3_95_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 76栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_76_02">76列2栏</param>
        /// <param name="j2_3_96_02">96列2栏</param>
        /// <returns></returns>
        public string Formula1319245679dfb481b8f9e1b4d261faa05(long j2_3_76_02, long j2_3_96_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_76_02 - j2_3_96_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 76栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_76_03">76列3栏</param>
        /// <param name="j2_3_96_03">96列3栏</param>
        /// <returns></returns>
        public string Formula25c2fba6251664208bf4a1ea2663149c6(long j2_3_76_03, long j2_3_96_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_76_03 - j2_3_96_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_76_02">76列2栏</param>
        /// <param name="j2_3_96_02">96列2栏</param>
        /// <param name="j2_3_76_03">76列3栏</param>
        /// <param name="j2_3_96_03">96列3栏</param>
        /// <returns></returns>
        public string Formula4696(long j2_3_76_02, long j2_3_96_02, long j2_3_76_03, long j2_3_96_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_76_02 - j2_3_96_02 >= j2_3_76_03 - j2_3_96_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 77栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_77_02">77列2栏</param>
        /// <param name="j2_3_97_02">97列2栏</param>
        /// <returns></returns>
        public string Formula11fab1084b7054abaa81fabe4da87d2c4(long j2_3_77_02, long j2_3_97_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_77_02 - j2_3_97_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 77栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_77_03">77列3栏</param>
        /// <param name="j2_3_97_03">97列3栏</param>
        /// <returns></returns>
        public string Formula277b4bd6b06be4ce4a56dbb7465e0c830(long j2_3_77_03, long j2_3_97_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_77_03 - j2_3_97_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_77_02">77列2栏</param>
        /// <param name="j2_3_97_02">97列2栏</param>
        /// <param name="j2_3_77_03">77列3栏</param>
        /// <param name="j2_3_97_03">97列3栏</param>
        /// <returns></returns>
        public string Formula4697(long j2_3_77_02, long j2_3_97_02, long j2_3_77_03, long j2_3_97_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_77_02 - j2_3_97_02 >= j2_3_77_03 - j2_3_97_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 78栏 累计栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_78_02">78列2栏</param>
        /// <param name="j2_3_98_02">98列2栏</param>
        /// <returns></returns>
        public string Formula186650dccf7f946e48db09d7ddfc4f413(long j2_3_78_02, long j2_3_98_02)
        {
            string fourmulaResult = string.Empty;
            // This returns the second-column difference as text.
            fourmulaResult = (j2_3_78_02 - j2_3_98_02).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 78栏 成本栏 = 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_78_03">78列3栏</param>
        /// <param name="j2_3_98_03">98列3栏</param>
        /// <returns></returns>
        public string Formula2ea76f8979c324ae5924d800bfacbf911(long j2_3_78_03, long j2_3_98_03)
        {
            string fourmulaResult = string.Empty;
            // This returns the third-column difference as text.
            fourmulaResult = (j2_3_78_03 - j2_3_98_03).ToString();
            return fourmulaResult;
        }


        /// <summary>
        /// 应上缴计划补贴
        /// </summary>
        /// <param name="j2_3_78_02">78列2栏</param>
        /// <param name="j2_3_98_02">98列2栏</param>
        /// <param name="j2_3_78_03">78列3栏</param>
        /// <param name="j2_3_98_03">98列3栏</param>
        /// <returns></returns>
        public string Formula4698(long j2_3_78_02, long j2_3_98_02, long j2_3_78_03, long j2_3_98_03)
        {
            string fourmulaResult = string.Empty;
            // The second-column difference must be at least the third-column difference.
            fourmulaResult = (j2_3_78_02 - j2_3_98_02 >= j2_3_78_03 - j2_3_98_03).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 02栏 成本栏 = 应上缴管理费
        /// </summary>
        /// <param name="j2_3_02_04">02列4栏</param>
        /// <param name="j2_3_85_04">85列4栏</param>
        /// <returns></returns>
        public string Formula124329a4f18594ff6a555d9e18910b360(long j2_3_02_04, long j2_3_85_04)
        {
            string fourmulaResult = string.Empty;
            // This returns the fourth-column difference for line 02 as text. For example, 9 - 4
            // gives "5".
            fourmulaResult = (j2_3_02_04 - j2_3_85_04).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 03栏 成本栏 = 应上缴管理费
        /// </summary>
        /// <param name="j2_3_02_05">02列5栏</param>
        /// <param name="j2_3_85_05">85列5栏</param>
        /// <returns></returns>
        public string Formula2b08f2d98898745e395b3ae513412523b(long j2_3_02_05, long j2_3_85_05)
        {
            string fourmulaResult = string.Empty;
            // This uses the fifth column of lines 02 and 85, as the parameters show.
            fourmulaResult = (j2_3_02_05 - j2_3_85_05).ToString();
            return fourmulaResult;
        }

        /// <summary>
        /// 应上缴管理费
        /// </summary>
        /// <param name="j2_3_02_04">02列4栏</param>
        /// <param name="j2_3_85_04">85列4栏</param>
        /// <param name="j2_3_02_05">02列5栏</param>
        /// <param name="j2_3_85_05">85列5栏</param>
        /// <returns></returns>
        public string Formula4699(long j2_3_02_04, long j2_3_85_04, long j2_3_02_05, long j2_3_85_05)
        {
            string fourmulaResult = string.Empty;
            // The fourth-column difference must be at least the fifth-column difference. When
            // every value is 0, both sides are 0 and the result is "True".
            fourmulaResult = (j2_3_02_04 - j2_3_85_04 >= j2_3_02_05 - j2_3_85_05).ToString();
            return fourmulaResult;
        }
    }
}
