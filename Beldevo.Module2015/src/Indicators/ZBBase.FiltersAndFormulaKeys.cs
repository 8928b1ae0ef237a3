/*
 * Supplies ZBBase with shared static text and two shared objects. The text falls into three kinds:
 * boolean filter fragments over the xxlbdm, cxfldm, lsgxdm and sourcelsgxdm columns, with bracket
 * and and/or strings to join them; node identifiers for the jb1, j1_2, j1_2f2, j2_2 and j2_2f
 * groups; and a long run of var_..._var keys. Callers build a condition by concatenation, so
 * leftbra + xxlbdm111 + OrOperator + xxlbdm113 + rightbra + and + lsgxdm11 gives "(xxlbdm = '111'
 * or xxlbdm = '113') and lsgxdm = '11'", and the brackets matter because and binds tighter than or
 * in SQL-style expressions. Every member is static, so all instances and derived classes read one
 * copy, and because the strings are plain public fields rather than const or readonly, a
 * reassignment is seen by every later concatenation. The static constructor creates the DataTable
 * cache before ZBBase is first used, and apart from four jb1 keys each var_ key's text repeats its
 * own field name.
 */
using System.Collections.Generic;
using System.Data;

using log4net;
using System.Windows;
using IxvoLia.JTableLibUnity;


namespace Beldevo.Module2015.Indicators
{
    public partial class ZBBase
    {
        /// <summary>
        /// The class declares an explicit static constructor, so the runtime runs it exactly once,
        /// just before the first instance is created or the first static member is touched. It also
        /// runs only after all static field initializers from every part of the partial class,
        /// including the "= null" on tableTempleteCache, so the dictionary created here is the
        /// value that remains. An exception thrown from this body would make every later use of
        /// ZBBase raise TypeInitializationException.
        /// </summary>
        static ZBBase()
        {
            // Starts empty and uses the default comparer, which for string keys is ordinal and
            // case-sensitive, so keys that differ only in letter case or in trailing spaces occupy
            // separate entries. The single dictionary is shared by every ZBBase object and
            // subclass for as long as the type stays loaded, so an entry added through one caller
            // is visible to all the others.
            tableTempleteCache = new Dictionary<string, DataTable>();
        }

        #region Log
        /// <summary>
        /// 记录日志
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(ZBBase));
        #endregion

        #region 公共变量

        /// <summary>
        /// 左括号
        /// </summary>
        public static string leftbra = "(";

        /// <summary>
        /// 右括号
        /// </summary>
        public static string rightbra = ")";

        /// <summary>
        /// 或
        /// </summary>
        public static string OrOperator = " or ";

        /// <summary>
        /// 并且
        /// </summary>
        public static string and = " and ";
                        
        #region 规模标准

        /// <summary>
        /// 规模统计表：一、规模情况（另：指标编码为12）
        /// </summary>
        public static string xxlbdm111 = "xxlbdm = '111'";

        /// <summary>
        /// 二、学生情况
        /// </summary>
        public static string xxlbdm112 = "xxlbdm =  '112'";

        /// <summary>
        /// 规模统计表：一、二、三
        /// </summary>
        public static string xxlbdm11 = "(xxlbdm='111' or xxlbdm='112' or xxlbdm='113')";

        /// <summary>
        /// 三、教师情况
        /// </summary>
        public static string xxlbdm113 = "xxlbdm = '113'";

        /// <summary>
        /// 专业统计表项目及兼职教师情况
        /// </summary>
        public static string xxlbdm12 = "xxlbdm = '12'";

        /// <summary>
        /// 学生情况统计表1.1+1.2
        /// </summary>
        public static string xxlbdm21 = "(xxlbdm='211' or xxlbdm='212')";

        /// <summary>
        /// 学生情况统计表2
        /// </summary>
        public static string xxlbdm22 = "xxlbdm = '22'";

        /// <summary>
        /// 学生情况统计表3
        /// </summary>
        public static string xxlbdm23 = "xxlbdm = '23'";

        /// <summary>
        /// 学生情况统计表4
        /// </summary>
        public static string xxlbdm24 = "xxlbdm = '24'";

        /// <summary>
        /// A single equality with no surrounding brackets, so it can be joined with and directly.
        /// When it is or-ed with other codes and the result is then and-ed with a further
        /// condition, the or part needs leftbra and rightbra around it: leftbra + xxlbdm411 +
        /// OrOperator + xxlbdm412 + rightbra + and + lsgxdm11 yields "(xxlbdm = '411' or xxlbdm =
        /// '412') and lsgxdm = '11'". Without the brackets, the and would bind only to the 412
        /// comparison and every 411 row would pass regardless of lsgxdm.
        /// </summary>
        public static string xxlbdm411 = "xxlbdm = '411'";

        /// <summary>
        /// Same shape as xxlbdm411: single spaces around the equals sign and the code in single
        /// quotes, so it is compared as a text value. Only code that compares filter strings as
        /// text, rather than evaluating them, is affected by spacing. For that code, note that
        /// xxlbdm112 carries two spaces after its equals sign while this one carries one.
        /// </summary>
        public static string xxlbdm412 = "xxlbdm = '412'";

        /// <summary>
        /// Declared ahead of xxlbdm414. Because each of these fields is set from a literal and none
        /// reads another, the order of their initializers has no effect on their values, and the
        /// declarations can be moved freely.
        /// </summary>
        public static string xxlbdm415 = "xxlbdm = '415'";

        /// <summary>
        /// Unlike 421 and 422, which xxlbdm42 also offers as one bracketed or-group, the 41x codes
        /// appear here only as single comparisons. A caller needing several of them must or them
        /// together inside leftbra and rightbra itself, as in the worked example on xxlbdm411.
        /// </summary>
        public static string xxlbdm414 = "xxlbdm = '414'";

        /// <summary>
        /// 毕业生派遣
        /// </summary>
        public static string xxlbdm7 = "(xxlbdm='71' or xxlbdm='72')";

        /// <summary>
        /// 财产情况统计表（包括9.1 - 9.8）
        /// </summary>
        public static string xxlbdm9 = "(xxlbdm='931' or xxlbdm='932' or xxlbdm='933' or xxlbdm='934' or xxlbdm='935' or xxlbdm='936' or xxlbdm='941' or xxlbdm='9371' or xxlbdm='9372')";

        /// <summary>
        /// 固定资产
        /// </summary>
        public static string xxlbdm421 = "xxlbdm = '421'";

        /// <summary>
        /// 固定资产
        /// </summary>
        public static string xxlbdm422 = "xxlbdm = '422'";

        /// <summary>
        /// Placed after the 42x fixed-asset filters, but it is a plain single-code test like 411,
        /// 412, 414 and 415. Its position does not tie it to the 42x filters or include it in
        /// xxlbdm42, which still matches only 421 and 422.
        /// </summary>
        public static string xxlbdm413 = "xxlbdm = '413'";

        /// <summary>
        /// Completes the run of single-code 41x tests. Combining it works the same way as for the
        /// others: leftbra + xxlbdm413 + OrOperator + xxlbdm416 + rightbra gives "(xxlbdm = '413'
        /// or xxlbdm = '416')", which can then safely be followed by and and another condition.
        /// </summary>
        public static string xxlbdm416 = "xxlbdm = '416'";


        /// <summary>
        /// 固定资产
        /// </summary>
        public static string xxlbdm42 = "(xxlbdm='421' or xxlbdm='422')";

        /// <summary>
        /// 招生情况及计划按专业安排情况统计表
        /// </summary>
        public static string xxlbdm61 = "xxlbdm = '61'";

        /// <summary>
        /// 学生拟录取专业组织情况统计表
        /// </summary>
        public static string xxlbdm62 = "xxlbdm = '62'";

        /// <summary>
        /// 生源情况
        /// </summary>
        public static string xxlbdm71 = "xxlbdm = '71'";

        /// <summary>
        /// 宣传就业情况
        /// </summary>
        public static string xxlbdm72 = "xxlbdm = '72'";

        /// <summary>
        /// 新生注册情况
        /// </summary>
        public static string xxlbdm8 = "xxlbdm = '8'";

        /// <summary>
        /// 2012年各院系毕业生初次就业率统计表
        /// </summary>
        public static string xxlbdm91 = "xxlbdm = '91'";

        /// <summary>
        /// 2014年高校毕业生流向统计（北、上、广、深）
        /// </summary>
        public static string xxlbdm92 = "xxlbdm = '92'";

        /// <summary>
        /// 图书（纸质）
        /// </summary>
        public static string xxlbdm931 = "xxlbdm = '931'";

        /// <summary>
        /// 图书（电子）
        /// </summary>
        public static string xxlbdm932 = "xxlbdm = '932'";

        /// <summary>
        /// 计算机
        /// </summary>
        public static string xxlbdm933 = "xxlbdm = '933'";

        /// <summary>
        /// 分表3：学历教育项目系别、专业数量表
        /// </summary>
        public static string xxlbdm934 = "xxlbdm = '934'";

        /// <summary>
        /// 产权房
        /// </summary>
        public static string xxlbdm941 = "xxlbdm = '941'";

        /// <summary>
        /// 低值易耗品折余值
        /// </summary>
        public static string cxfldmnot11 = "(cxfldm <> '111' and cxfldm <> '112') ";

        /// <summary>
        /// 在校关系
        /// </summary>
        public static string lsgxdm11 = "lsgxdm = '11'";
        /// <summary>
        /// 毕业关系
        /// </summary>
        public static string lsgxdm12 = "lsgxdm = '12'";
        /// <summary>
        /// 现役军人学生
        /// </summary>
        public static string lsgxdm21 = "lsgxdm = '21'";

        /// <summary>
        /// 毕业关系-规模统计用
        /// </summary>
        public static string lsgxdm12Zb = "12";

        /// <summary>
        /// 现役军人学生-规模统计用
        /// </summary>
        public static string lsgxdm22Zb = "22";

        /// <summary>
        /// 休学关系
        /// </summary>
        public static string lsgxdm22 = "lsgxdm = '22'";

        /// <summary>
        /// 保留入学资格
        /// </summary>
        public static string lsgxdm14 = "lsgxdm = '14'";

        /// <summary>
        /// 临时离校
        /// </summary>
        public static string lsgxdm24 = "lsgxdm = '24'";


        /// <summary>
        /// 肄业离校
        /// </summary>
        public static string lsgxdm25 = "lsgxdm = '25'";

        /// <summary>
        /// 生源关系
        /// </summary>
        public static string sourcelsgxdm21 = "sourcelsgxdm = '21'";

        /// <summary>
        /// 生源关系
        /// </summary>
        public static string sourcelsgxdm22 = "sourcelsgxdm = '22'";

        /// <summary>
        /// 生源关系
        /// </summary>
        public static string sourcelsgxdm24 = "sourcelsgxdm = '24'";

        /// <summary>
        /// 生源关系
        /// </summary>
        public static string sourcelsgxdm25 = "sourcelsgxdm = '25'";

        /// <summary>
        /// 生源关系
        /// </summary>
        public static string sourcelsgxdm11 = "sourcelsgxdm = '11'";

        /// <summary>
        /// 生源关系
        /// </summary>
        public static string sourcelsgxdm12 = "sourcelsgxdm = '12'";

        /// <summary>
        /// 生源关系
        /// </summary>
        public static string sourcelsgxdm14 = "sourcelsgxdm = '14'";

        /// <summary>
        /// 学历/学籍情况1-4 学生现状 在读学生
        /// </summary>
        public static string lsgxdmlike1 = "(lsgxdm = '11' OR lsgxdm = '12' OR lsgxdm = '14')";

        /// <summary>
        /// 学历/学籍情况1-4 学生现状 累计应毕业生
        /// </summary>
        public static string lsgxdmlike2 = "(lsgxdm = '21' OR lsgxdm = '22' OR lsgxdm = '24'  OR lsgxdm = '25')";

        /// <summary>
        /// JB1 jiedianID
        /// </summary>
        public static string jb1_12 = "jb1dj_lsgxdm12";

        /// <summary>
        /// JB1 jiedianID
        /// </summary>
        public static string jb1_22 = "jb1dj_lsgxdm22";

        /// <summary>
        /// J1.2 jiedianID
        /// </summary>
        public static string j1_2_11_12_21_22 = "j1_2dj_lsgxdm11orlsgxdm12orlsgxdm21orlsgxdm22";

        /// <summary>
        /// J1.2F2 jiedianID
        /// </summary>
        public static string j1_2f2_11_12_14 = "j1_2f2dj_lsgxdm11orlsgxdm12orlsgxdm14";

        /// <summary>
        /// J1.2F2 jiedianID
        /// </summary>
        public static string j1_2f2_21_22_24_25 = "j1_2f2dj_lsgxdm21orlsgxdm22orlsgxdm24orlsgxdm25";

        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_14_24 = "j1_2dj_lsgxdm14orlsgxdm24";

        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_11_21 = "j1_2dj_lsgxdm11orlsgxdm21";

        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_11_12 = "j1_2dj_lsgxdm11orlsgxdm12";

        /// <summary>
        /// J2.2
        /// </summary>
        public static string j2_2_11_12 = "j2_2dj_lsgxdm11orlsgxdm12";

        /// <summary>
        /// J1.2F2
        /// </summary>
        public static string j1_2f2_11_12 = "j1_2f2dj_lsgxdm11orlsgxdm12";

        /// <summary>
        /// J2.2f
        /// </summary>
        public static string j2_2f_11_12 = "j2_2fdj_lsgxdm11orlsgxdm12";

        /// <summary>
        /// J1.2 === 在校关系的学生
        /// </summary>
        public static string j1_2_11 = "j1_2dj_lsgxdm11";

        /// <summary>
        /// J2.2
        /// </summary>
        public static string j2_2_11 = "j2_2dj_lsgxdm11";

        /// <summary>
        /// J1.2F2
        /// </summary>
        public static string j1_2f2_11 = "j1_2f2dj_lsgxdm11";

        /// <summary>
        /// J2.2f
        /// </summary>
        public static string j2_2f_11 = "j2_2fdj_lsgxdm11";

        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_21 = "j1_2dj_lsgxdm21";

        /// <summary>
        /// J2.2
        /// </summary>
        public static string j2_2_21 = "j2_2dj_lsgxdm21";

        /// <summary>
        /// J1.2F2
        /// </summary>
        public static string j1_2f2_21 = "j1_2f2dj_lsgxdm21";

        /// <summary>
        /// J2.2f
        /// </summary>
        public static string j2_2f_21 = "j2_2fdj_lsgxdm21";

        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_21_22 = "j1_2dj_lsgxdm21orlsgxdm22";

        /// <summary>
        /// J2.2
        /// </summary>
        public static string j2_2_21_22 = "j2_2dj_lsgxdm21orlsgxdm22";

        /// <summary>
        /// J1.2F2
        /// </summary>
        public static string j1_2f2_21_22 = "j1_2f2dj_lsgxdm21orlsgxdm22";

        /// <summary>
        /// J2.2f
        /// </summary>
        public static string j2_2f_21_22 = "j2_2fdj_lsgxdm21orlsgxdm22";


        /// <summary>
        /// J5
        /// </summary>
        public static string J5Variable = "j5";

        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_14 = "j1_2dj_lsgxdm14";

        /// <summary>
        /// J2.2
        /// </summary>
        public static string j2_2_14 = "j2_2dj_lsgxdm14";

        /// <summary>
        /// J1F2.2
        /// </summary>
        public static string j1_2f2_14 = "j1_2f2dj_lsgxdm14";

        /// <summary>
        /// J2f.2
        /// </summary>
        public static string j2_2f_14 = "j2_2fdj_lsgxdm14";


        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_24 = "j1_2dj_lsgxdm24";

        /// <summary>
        /// J2.2
        /// </summary>
        public static string j2_2_24 = "j2_2dj_lsgxdm24";

        /// <summary>
        /// J1.2F2
        /// </summary>
        public static string j1_2f2_24 = "j1_2f2dj_lsgxdm24";

        /// <summary>
        /// J2.2f
        /// </summary>
        public static string j2_2f_24 = "j2_2fdj_lsgxdm24";

        /// <summary>
        /// J1.2
        /// </summary>
        public static string j1_2_25 = "j1_2dj_lsgxdm25";

        /// <summary>
        /// J2.2
        /// </summary>
        public static string j2_2_25 = "j2_2dj_lsgxdm25";

        /// <summary>
        /// J1.2F2
        /// </summary>
        public static string j1_2f2_25 = "j1_2f2dj_lsgxdm25";

        /// <summary>
        /// J2.2f
        /// </summary>
        public static string j2_2f_25 = "j2_2fdj_lsgxdm25";
        #endregion

        /// <summary>
        /// Unlike the keys that follow, the four jb1 keys do not repeat their field names: this
        /// text is "var_jb_1_1_var", with no 1 after jb. Any code or stored text that refers to
        /// this key by its text must use that spelling. Renaming the field leaves the text
        /// unchanged, and searching stored text for the field name will not find the key.
        /// </summary>
        public static string var_jb1_1_1_var = "var_jb_1_1_var";

        /// <summary>
        /// Same spelling rule as var_jb1_1_1_var: the text is "var_jb_2_1_var". The four jb1 keys
        /// differ from one another only in the number after jb_, 1 to 4 in declaration order.
        /// </summary>
        public static string var_jb1_2_1_var = "var_jb_2_1_var";

        /// <summary>
        /// Its text is "var_jb_3_1_var". Code that turns a field name into key text by simple
        /// copying would produce the wrong string for this family, so the text must come from the
        /// field's value.
        /// </summary>
        public static string var_jb1_3_1_var = "var_jb_3_1_var";

        /// <summary>
        /// Last of the jb1 keys. Its text "var_jb_4_1_var" ends in _1_var like the other three, so
        /// only the middle number tells the four apart.
        /// </summary>
        public static string var_jb1_4_1_var = "var_jb_4_1_var";


        /// <summary>
        /// From here on, each key's text is the same as its field name, so a key seen in stored
        /// text leads straight back to its field. Renaming a field would leave its text behind and
        /// break that match. These j1_1 keys follow var_&lt;group&gt;_&lt;n&gt;_&lt;k&gt;_var with
        /// k = 1. The n values in this first run are 1 and then 7 to 13.
        /// </summary>
        public static string var_j1_1_1_1_var = "var_j1_1_1_1_var";

        /// <summary>
        /// n jumps from 1 to 7 here. No j1_1 key with k = 1 uses 2 to 6 anywhere in the list, so
        /// nothing between them needs to be kept in step.
        /// </summary>
        public static string var_j1_1_7_1_var = "var_j1_1_7_1_var";

        public static string var_j1_1_8_1_var = "var_j1_1_8_1_var";

        public static string var_j1_1_9_1_var = "var_j1_1_9_1_var";

        public static string var_j1_1_10_1_var = "var_j1_1_10_1_var";

        public static string var_j1_1_11_1_var = "var_j1_1_11_1_var";

        public static string var_j1_1_12_1_var = "var_j1_1_12_1_var";

        /// <summary>
        /// Ends the ascending part of this run. The next two j1_1 keys, 52 and 27, are declared
        /// straight after it without a blank line and out of numeric order.
        /// </summary>
        public static string var_j1_1_13_1_var = "var_j1_1_13_1_var";
        /// <summary>
        /// Breaks the ascending order. Declaration order has no effect on these literal
        /// initializers, so when looking for a number, search for the name rather than scanning by
        /// position.
        /// </summary>
        public static string var_j1_1_52_1_var = "var_j1_1_52_1_var";
        /// <summary>
        /// Another out-of-order j1_1 key. Further j1_1 keys with k = 1 (21, 29, then 30 to 50)
        /// appear after the j2_1 run below, so the j1_1 set is split across several places in the
        /// list.
        /// </summary>
        public static string var_j1_1_27_1_var = "var_j1_1_27_1_var";


        /// <summary>
        /// The j2_1 keys with k = 1 reuse some n values of the j1_1 run (1 and 7) and add 4, 5, 6,
        /// 16 and 20. Only the group prefix tells the two sets apart, so var_j1_1_7_1_var and
        /// var_j2_1_7_1_var are distinct keys with distinct text.
        /// </summary>
        public static string var_j2_1_1_1_var = "var_j2_1_1_1_var";

        /// <summary>
        /// n skips 2 and 3 in the j2_1 run. It goes 1, then 4 to 7, then 16 and 20.
        /// </summary>
        public static string var_j2_1_4_1_var = "var_j2_1_4_1_var";

        public static string var_j2_1_5_1_var = "var_j2_1_5_1_var";

        public static string var_j2_1_6_1_var = "var_j2_1_6_1_var";

        public static string var_j2_1_7_1_var = "var_j2_1_7_1_var";

        /// <summary>
        /// After 7, the j2_1 run jumps to 16 and then 20. Later j2_1 keys with k = 1 take up at 24.
        /// </summary>
        public static string var_j2_1_16_1_var = "var_j2_1_16_1_var";

        public static string var_j2_1_20_1_var = "var_j2_1_20_1_var";

        /// <summary>
        /// j1_1 keys resume here after the j2_1 run. 21 and 29 sit between the numbered j2_1 keys
        /// and the averaged keys that follow.
        /// </summary>
        public static string var_j1_1_21_1_var = "var_j1_1_21_1_var";

        public static string var_j1_1_29_1_var = "var_j1_1_29_1_var";

        /// <summary>
        /// Begins keys of a second shape. The slot where a number would be holds a word followed by
        /// _avg, and there is no final k number, giving var_&lt;group&gt;_&lt;word&gt;_avg_var. Any
        /// parsing of keys by underscore position must allow for this shape alongside the numeric
        /// one.
        /// </summary>
        public static string var_j1_1_jzg_avg_var = "var_j1_1_jzg_avg_var";

        public static string var_j1_1_zrjs_avg_var = "var_j1_1_zrjs_avg_var";

        public static string var_j1_1_kyry_avg_var = "var_j1_1_kyry_avg_var";

        public static string var_j1_1_xzry_avg_var = "var_j1_1_xzry_avg_var";

        public static string var_j1_1_hqry_avg_var = "var_j1_1_hqry_avg_var";

        /// <summary>
        /// The j1_1 averaged keys run through jzg, zrjs, kyry, xzry, hqry, zhxss, hsyds, xss and
        /// sbjd. Each word appears once for j1_1.
        /// </summary>
        public static string var_j1_1_zhxss_avg_var = "var_j1_1_zhxss_avg_var";

        public static string var_j1_1_hsyds_avg_var = "var_j1_1_hsyds_avg_var";

        public static string var_j1_1_xss_avg_var = "var_j1_1_xss_avg_var";

        public static string var_j1_1_sbjd_avg_var = "var_j1_1_sbjd_avg_var";

        /// <summary>
        /// The j2_1 averaged keys cover only jzg, zrjs, xss and sbjd, a subset of the nine j1_1
        /// words above. Not every j1_1 average has a j2_1 key of the same word.
        /// </summary>
        public static string var_j2_1_jzg_avg_var = "var_j2_1_jzg_avg_var";

        public static string var_j2_1_zrjs_avg_var = "var_j2_1_zrjs_avg_var";

        public static string var_j2_1_xss_avg_var = "var_j2_1_xss_avg_var";

        public static string var_j2_1_sbjd_avg_var = "var_j2_1_sbjd_avg_var";

        /// <summary>
        /// Run of j1_1 keys with k = 1 and n from 30 to 50, ascending. The only gap is 37, which
        /// this run skips.
        /// </summary>
        public static string var_j1_1_30_1_var = "var_j1_1_30_1_var";

        public static string var_j1_1_31_1_var = "var_j1_1_31_1_var";

        public static string var_j1_1_32_1_var = "var_j1_1_32_1_var";

        public static string var_j1_1_33_1_var = "var_j1_1_33_1_var";

        public static string var_j1_1_34_1_var = "var_j1_1_34_1_var";

        public static string var_j1_1_35_1_var = "var_j1_1_35_1_var";

        public static string var_j1_1_36_1_var = "var_j1_1_36_1_var";

        /// <summary>
        /// n goes from 36 directly to 38 here.
        /// </summary>
        public static string var_j1_1_38_1_var = "var_j1_1_38_1_var";

        public static string var_j1_1_39_1_var = "var_j1_1_39_1_var";

        public static string var_j1_1_40_1_var = "var_j1_1_40_1_var";

        public static string var_j1_1_41_1_var = "var_j1_1_41_1_var";

        public static string var_j1_1_42_1_var = "var_j1_1_42_1_var";

        public static string var_j1_1_43_1_var = "var_j1_1_43_1_var";

        public static string var_j1_1_44_1_var = "var_j1_1_44_1_var";

        public static string var_j1_1_45_1_var = "var_j1_1_45_1_var";

        public static string var_j1_1_46_1_var = "var_j1_1_46_1_var";

        public static string var_j1_1_47_1_var = "var_j1_1_47_1_var";

        public static string var_j1_1_48_1_var = "var_j1_1_48_1_var";

        public static string var_j1_1_49_1_var = "var_j1_1_49_1_var";

        /// <summary>
        /// Closes the j1_1 30-to-50 run. Together with the earlier entries, j1_1 k = 1 keys exist
        /// for n = 1, 7 to 13, 21, 27, 29 to 36, 38 to 50 and 52.
        /// </summary>
        public static string var_j1_1_50_1_var = "var_j1_1_50_1_var";


        /// <summary>
        /// The j2_1 run starting here takes n from 24 to 38 with k = 1 and skips 31. It does not
        /// mirror the j1_1 30-to-50 run number for number.
        /// </summary>
        public static string var_j2_1_24_1_var = "var_j2_1_24_1_var";

        public static string var_j2_1_25_1_var = "var_j2_1_25_1_var";

        public static string var_j2_1_26_1_var = "var_j2_1_26_1_var";

        public static string var_j2_1_27_1_var = "var_j2_1_27_1_var";

        public static string var_j2_1_28_1_var = "var_j2_1_28_1_var";

        public static string var_j2_1_29_1_var = "var_j2_1_29_1_var";

        public static string var_j2_1_30_1_var = "var_j2_1_30_1_var";

        /// <summary>
        /// n jumps from 30 to 32 in this run. No j2_1 key uses 31.
        /// </summary>
        public static string var_j2_1_32_1_var = "var_j2_1_32_1_var";

        public static string var_j2_1_33_1_var = "var_j2_1_33_1_var";

        public static string var_j2_1_34_1_var = "var_j2_1_34_1_var";

        public static string var_j2_1_35_1_var = "var_j2_1_35_1_var";

        public static string var_j2_1_36_1_var = "var_j2_1_36_1_var";

        public static string var_j2_1_37_1_var = "var_j2_1_37_1_var";

        public static string var_j2_1_38_1_var = "var_j2_1_38_1_var";

        /// <summary>
        /// Three j1_2 keys with n = 16, 18 and 20. The other j1_2 keys with k = 1 (3 to 15, 19, and
        /// 21 to 36) are declared much further down. Together they cover every n from 3 to 36
        /// except 17.
        /// </summary>
        public static string var_j1_2_16_1_var = "var_j1_2_16_1_var";

        public static string var_j1_2_18_1_var = "var_j1_2_18_1_var";

        public static string var_j1_2_20_1_var = "var_j1_2_20_1_var";

        /// <summary>
        /// The j1_3 key with n = 2 is declared here, apart from the large j1_3 k = 1 set that
        /// starts at var_j1_3_4_1_var. With var_j1_3_3_1_var and its neighbours further on, the
        /// j1_3 k = 1 keys are spread over three places in the list.
        /// </summary>
        public static string var_j1_3_2_1_var = "var_j1_3_2_1_var";

        /// <summary>
        /// n = 63 for j1_3 has a key only with k = 1, and only here. None of the later j1_3 runs
        /// for k = 2 to 5 include 63.
        /// </summary>
        public static string var_j1_3_63_1_var = "var_j1_3_63_1_var";

        /// <summary>
        /// The j3 and j4 keys have one number fewer than the j1_x and j2_x keys:
        /// var_j3_&lt;n&gt;_&lt;k&gt;_var rather than var_j1_&lt;m&gt;_&lt;n&gt;_&lt;k&gt;_var.
        /// Code that counts underscore-separated parts to read a key must treat these as a separate
        /// shape. j3 n runs 1 to 8 with k = 1.
        /// </summary>
        public static string var_j3_1_1_var = "var_j3_1_1_var";

        public static string var_j3_2_1_var = "var_j3_2_1_var";

        public static string var_j3_3_1_var = "var_j3_3_1_var";

        public static string var_j3_4_1_var = "var_j3_4_1_var";

        public static string var_j3_5_1_var = "var_j3_5_1_var";

        public static string var_j3_6_1_var = "var_j3_6_1_var";

        public static string var_j3_7_1_var = "var_j3_7_1_var";

        /// <summary>
        /// Last j3 key. n runs 1 to 8 with no gap.
        /// </summary>
        public static string var_j3_8_1_var = "var_j3_8_1_var";

        /// <summary>
        /// j4 keys use the same shorter shape as j3, with n from 1 to 13 in order and k = 1
        /// throughout.
        /// </summary>
        public static string var_j4_1_1_var = "var_j4_1_1_var";

        public static string var_j4_2_1_var = "var_j4_2_1_var";

        public static string var_j4_3_1_var = "var_j4_3_1_var";

        public static string var_j4_4_1_var = "var_j4_4_1_var";

        public static string var_j4_5_1_var = "var_j4_5_1_var";

        public static string var_j4_6_1_var = "var_j4_6_1_var";

        public static string var_j4_7_1_var = "var_j4_7_1_var";

        public static string var_j4_8_1_var = "var_j4_8_1_var";

        public static string var_j4_9_1_var = "var_j4_9_1_var";

        public static string var_j4_10_1_var = "var_j4_10_1_var";

        public static string var_j4_11_1_var = "var_j4_11_1_var";

        public static string var_j4_12_1_var = "var_j4_12_1_var";

        /// <summary>
        /// Last j4 key. n runs 1 to 13 with no gap.
        /// </summary>
        public static string var_j4_13_1_var = "var_j4_13_1_var";

        /// <summary>
        /// The j5 keys here take n = 1, 2, 3, 5, 7, 9, 10, 11 and 12. The remaining j5 k = 1 keys
        /// (4, 6, 8, 16 and 20) are declared after the j2_2f run, so j5 covers 1 to 12 plus 16 and
        /// 20. The separate J5Variable text "j5" occurs inside every one of these keys, so a plain
        /// substring test for it would match them too.
        /// </summary>
        public static string var_j5_1_1_var = "var_j5_1_1_var";

        public static string var_j5_2_1_var = "var_j5_2_1_var";

        public static string var_j5_3_1_var = "var_j5_3_1_var";

        /// <summary>
        /// n steps from 3 to 5 and then by twos to 9. The even values in between are declared in
        /// the later j5 run.
        /// </summary>
        public static string var_j5_5_1_var = "var_j5_5_1_var";

        public static string var_j5_7_1_var = "var_j5_7_1_var";

        public static string var_j5_9_1_var = "var_j5_9_1_var";

        public static string var_j5_10_1_var = "var_j5_10_1_var";

        public static string var_j5_11_1_var = "var_j5_11_1_var";

        public static string var_j5_12_1_var = "var_j5_12_1_var";


        /// <summary>
        /// j1_4 and j2_4 keys share one n list: 2 to 7, 9 to 12, 14 and 15. Each n appears with k =
        /// 1 and k = 2, giving four parallel runs: j1_4 k = 1 here, then j2_4 k = 1, j1_4 k = 2 and
        /// j2_4 k = 2 below.
        /// </summary>
        public static string var_j1_4_2_1_var = "var_j1_4_2_1_var";

        public static string var_j1_4_3_1_var = "var_j1_4_3_1_var";

        public static string var_j1_4_4_1_var = "var_j1_4_4_1_var";

        public static string var_j1_4_5_1_var = "var_j1_4_5_1_var";

        public static string var_j1_4_6_1_var = "var_j1_4_6_1_var";

        public static string var_j1_4_7_1_var = "var_j1_4_7_1_var";

        /// <summary>
        /// n jumps from 7 to 9. The same gap appears in all four j1_4/j2_4 runs, so adding an n = 8
        /// key to one run would break the symmetry the other three keep.
        /// </summary>
        public static string var_j1_4_9_1_var = "var_j1_4_9_1_var";

        public static string var_j1_4_10_1_var = "var_j1_4_10_1_var";

        public static string var_j1_4_11_1_var = "var_j1_4_11_1_var";

        public static string var_j1_4_12_1_var = "var_j1_4_12_1_var";

        /// <summary>
        /// n jumps from 12 to 14, the second gap shared by all four j1_4/j2_4 runs.
        /// </summary>
        public static string var_j1_4_14_1_var = "var_j1_4_14_1_var";

        public static string var_j1_4_15_1_var = "var_j1_4_15_1_var";


        /// <summary>
        /// j2_4 keys with k = 1, in the same order and with the same n values as the j1_4 run
        /// above. Only the group prefix differs line for line.
        /// </summary>
        public static string var_j2_4_2_1_var = "var_j2_4_2_1_var";

        public static string var_j2_4_3_1_var = "var_j2_4_3_1_var";

        public static string var_j2_4_4_1_var = "var_j2_4_4_1_var";

        public static string var_j2_4_5_1_var = "var_j2_4_5_1_var";

        public static string var_j2_4_6_1_var = "var_j2_4_6_1_var";

        public static string var_j2_4_7_1_var = "var_j2_4_7_1_var";

        public static string var_j2_4_9_1_var = "var_j2_4_9_1_var";

        public static string var_j2_4_10_1_var = "var_j2_4_10_1_var";

        public static string var_j2_4_11_1_var = "var_j2_4_11_1_var";

        public static string var_j2_4_12_1_var = "var_j2_4_12_1_var";

        public static string var_j2_4_14_1_var = "var_j2_4_14_1_var";

        public static string var_j2_4_15_1_var = "var_j2_4_15_1_var";


        /// <summary>
        /// j1_4 keys with k = 2, one for each n of the j1_4 k = 1 run. They line up entry for entry
        /// with that run.
        /// </summary>
        public static string var_j1_4_2_2_var = "var_j1_4_2_2_var";

        public static string var_j1_4_3_2_var = "var_j1_4_3_2_var";

        public static string var_j1_4_4_2_var = "var_j1_4_4_2_var";

        public static string var_j1_4_5_2_var = "var_j1_4_5_2_var";

        public static string var_j1_4_6_2_var = "var_j1_4_6_2_var";

        public static string var_j1_4_7_2_var = "var_j1_4_7_2_var";

        public static string var_j1_4_9_2_var = "var_j1_4_9_2_var";

        public static string var_j1_4_10_2_var = "var_j1_4_10_2_var";

        public static string var_j1_4_11_2_var = "var_j1_4_11_2_var";

        public static string var_j1_4_12_2_var = "var_j1_4_12_2_var";

        public static string var_j1_4_14_2_var = "var_j1_4_14_2_var";

        public static string var_j1_4_15_2_var = "var_j1_4_15_2_var";


        /// <summary>
        /// j2_4 keys with k = 2, completing the fourth of the parallel runs. Each n here has a j1_4
        /// and a j2_4 key for both k = 1 and k = 2.
        /// </summary>
        public static string var_j2_4_2_2_var = "var_j2_4_2_2_var";

        public static string var_j2_4_3_2_var = "var_j2_4_3_2_var";

        public static string var_j2_4_4_2_var = "var_j2_4_4_2_var";

        public static string var_j2_4_5_2_var = "var_j2_4_5_2_var";

        public static string var_j2_4_6_2_var = "var_j2_4_6_2_var";

        public static string var_j2_4_7_2_var = "var_j2_4_7_2_var";

        public static string var_j2_4_9_2_var = "var_j2_4_9_2_var";

        public static string var_j2_4_10_2_var = "var_j2_4_10_2_var";

        public static string var_j2_4_11_2_var = "var_j2_4_11_2_var";

        public static string var_j2_4_12_2_var = "var_j2_4_12_2_var";

        public static string var_j2_4_14_2_var = "var_j2_4_14_2_var";

        public static string var_j2_4_15_2_var = "var_j2_4_15_2_var";


        /// <summary>
        /// j1_2f1 keys mix k = 1 and k = 2 for the same n. n = 6, 7, 8, 14 and 17 appear with both,
        /// n = 2 appears only with k = 2, and n = 4 gets its k = 2 key separately at
        /// var_j1_2f1_4_2_var. No j1_2f1 key uses n = 9, 13, 16 or 19.
        /// </summary>
        public static string var_j1_2f1_3_1_var = "var_j1_2f1_3_1_var";

        public static string var_j1_2f1_4_1_var = "var_j1_2f1_4_1_var";

        /// <summary>
        /// The only n = 2 key of this group, and it carries k = 2 rather than 1. It is declared
        /// between the 4 and 5 entries.
        /// </summary>
        public static string var_j1_2f1_2_2_var = "var_j1_2f1_2_2_var";

        public static string var_j1_2f1_5_1_var = "var_j1_2f1_5_1_var";

        public static string var_j1_2f1_6_1_var = "var_j1_2f1_6_1_var";

        /// <summary>
        /// Pairs with the preceding var_j1_2f1_6_1_var. The same 1-then-2 pattern follows for 7 and
        /// 8.
        /// </summary>
        public static string var_j1_2f1_6_2_var = "var_j1_2f1_6_2_var";

        public static string var_j1_2f1_7_1_var = "var_j1_2f1_7_1_var";

        public static string var_j1_2f1_7_2_var = "var_j1_2f1_7_2_var";

        public static string var_j1_2f1_8_1_var = "var_j1_2f1_8_1_var";

        public static string var_j1_2f1_8_2_var = "var_j1_2f1_8_2_var";

        public static string var_j1_2f1_10_1_var = "var_j1_2f1_10_1_var";

        public static string var_j1_2f1_11_1_var = "var_j1_2f1_11_1_var";

        public static string var_j1_2f1_12_1_var = "var_j1_2f1_12_1_var";

        /// <summary>
        /// Starts the 14 pair. 14 and 17 are the last n values in this group that have both k = 1
        /// and k = 2.
        /// </summary>
        public static string var_j1_2f1_14_1_var = "var_j1_2f1_14_1_var";

        public static string var_j1_2f1_14_2_var = "var_j1_2f1_14_2_var";

        public static string var_j1_2f1_15_1_var = "var_j1_2f1_15_1_var";

        public static string var_j1_2f1_17_1_var = "var_j1_2f1_17_1_var";

        public static string var_j1_2f1_17_2_var = "var_j1_2f1_17_2_var";

        public static string var_j1_2f1_18_1_var = "var_j1_2f1_18_1_var";

        /// <summary>
        /// n goes from 18 to 20, then 21 to 28 follow in order, each with k = 1 only.
        /// </summary>
        public static string var_j1_2f1_20_1_var = "var_j1_2f1_20_1_var";

        public static string var_j1_2f1_21_1_var = "var_j1_2f1_21_1_var";

        public static string var_j1_2f1_22_1_var = "var_j1_2f1_22_1_var";

        public static string var_j1_2f1_23_1_var = "var_j1_2f1_23_1_var";

        public static string var_j1_2f1_24_1_var = "var_j1_2f1_24_1_var";

        public static string var_j1_2f1_25_1_var = "var_j1_2f1_25_1_var";

        public static string var_j1_2f1_26_1_var = "var_j1_2f1_26_1_var";

        public static string var_j1_2f1_27_1_var = "var_j1_2f1_27_1_var";

        public static string var_j1_2f1_28_1_var = "var_j1_2f1_28_1_var";


        /// <summary>
        /// Set apart by blank lines, this gives n = 4 its k = 2 key and pairs with
        /// var_j1_2f1_4_1_var above.
        /// </summary>
        public static string var_j1_2f1_4_2_var = "var_j1_2f1_4_2_var";


        /// <summary>
        /// This run gives j1_3 keys with k = 2 for n = 3, 12, 30, 62, 64 to 71, 73, 77, 78, 80 to
        /// 82, 84 to 91 and 93. The j1_3 k = 2 keys for n = 4 to 61 (other than 12 and 30) are in a
        /// separate run beginning at var_j1_3_4_2_var. The k = 2 key for n = 72 is
        /// var_j1_3_72_2_var, declared further down.
        /// </summary>
        public static string var_j1_3_3_2_var = "var_j1_3_3_2_var";

        /// <summary>
        /// A j1_3f2 key with k = 1 placed inside this j1_3 k = 2 run, next to var_j1_3_3_2_var. It
        /// is the only j1_3f2 key in the run. A separate var_j1_3f2_2_1_var is declared further
        /// down beside var_j1_3_3_1_var, so j1_3f2 has k = 1 keys for both n = 2 and n = 3.
        /// </summary>
        public static string var_j1_3f2_3_1_var = "var_j1_3f2_3_1_var";

        public static string var_j1_3_12_2_var = "var_j1_3_12_2_var";

        public static string var_j1_3_30_2_var = "var_j1_3_30_2_var";

        public static string var_j1_3_62_2_var = "var_j1_3_62_2_var";

        /// <summary>
        /// Within the 62-to-71 stretch the order is 62, 65, 66, 68, 69, 70, 71, with 64 and 67
        /// following after. Later j1_3 runs keep this exact order, which helps when adding an n to
        /// all of them.
        /// </summary>
        public static string var_j1_3_65_2_var = "var_j1_3_65_2_var";

        public static string var_j1_3_66_2_var = "var_j1_3_66_2_var";

        public static string var_j1_3_68_2_var = "var_j1_3_68_2_var";

        public static string var_j1_3_69_2_var = "var_j1_3_69_2_var";

        public static string var_j1_3_70_2_var = "var_j1_3_70_2_var";

        public static string var_j1_3_71_2_var = "var_j1_3_71_2_var";

        /// <summary>
        /// 64 and 67 come after 71. The same placement is repeated in the k = 3, 4 and 5 runs of
        /// this shape.
        /// </summary>
        public static string var_j1_3_64_2_var = "var_j1_3_64_2_var";

        public static string var_j1_3_67_2_var = "var_j1_3_67_2_var";

        public static string var_j1_3_73_2_var = "var_j1_3_73_2_var";

        /// <summary>
        /// n jumps from 73 to 80. No j1_3 key with k = 2 uses 74 to 76, while 77 and 78 appear at
        /// the end of this run.
        /// </summary>
        public static string var_j1_3_80_2_var = "var_j1_3_80_2_var";

        public static string var_j1_3_81_2_var = "var_j1_3_81_2_var";

        public static string var_j1_3_82_2_var = "var_j1_3_82_2_var";

        /// <summary>
        /// Six j1_3 keys, 85, 86 and 88 to 91, come before 84 and 87, which follow them. The later
        /// runs of this shape repeat that order.
        /// </summary>
        public static string var_j1_3_85_2_var = "var_j1_3_85_2_var";

        public static string var_j1_3_86_2_var = "var_j1_3_86_2_var";

        public static string var_j1_3_88_2_var = "var_j1_3_88_2_var";

        public static string var_j1_3_89_2_var = "var_j1_3_89_2_var";

        public static string var_j1_3_90_2_var = "var_j1_3_90_2_var";

        public static string var_j1_3_91_2_var = "var_j1_3_91_2_var";

        public static string var_j1_3_84_2_var = "var_j1_3_84_2_var";

        public static string var_j1_3_87_2_var = "var_j1_3_87_2_var";

        public static string var_j1_3_93_2_var = "var_j1_3_93_2_var";

        /// <summary>
        /// 77 and 78 close the run, out of order after 93. Each later run of this shape also ends
        /// with 77 and 78.
        /// </summary>
        public static string var_j1_3_77_2_var = "var_j1_3_77_2_var";

        public static string var_j1_3_78_2_var = "var_j1_3_78_2_var";


        /// <summary>
        /// j2_3 keys with k = 2 for n = 3, 12, 30, 68, 70 to 75, 77, 79, 83, 84, 86 to 88, 90 to 97
        /// and 99, plus var_j2_3f_76_2_var. The j2_3 k = 2 keys for n = 4 to 67 (other than 12 and
        /// 30), 76 and 78 are in the run starting at var_j2_3_4_2_var.
        /// </summary>
        public static string var_j2_3_3_2_var = "var_j2_3_3_2_var";

        public static string var_j2_3_12_2_var = "var_j2_3_12_2_var";

        public static string var_j2_3_30_2_var = "var_j2_3_30_2_var";

        public static string var_j2_3_68_2_var = "var_j2_3_68_2_var";

        public static string var_j2_3_71_2_var = "var_j2_3_71_2_var";

        public static string var_j2_3_72_2_var = "var_j2_3_72_2_var";

        public static string var_j2_3_74_2_var = "var_j2_3_74_2_var";

        public static string var_j2_3_75_2_var = "var_j2_3_75_2_var";

        /// <summary>
        /// A j2_3f key in the middle of the j2_3 run. Its k always matches the j2_3 keys around it:
        /// 2 here, then 3, 4 and 5 in the later runs of this shape. The other j2_3f keys beside
        /// those runs carry a k one lower, so this family does not follow their numbering.
        /// </summary>
        public static string var_j2_3f_76_2_var = "var_j2_3f_76_2_var";

        public static string var_j2_3_77_2_var = "var_j2_3_77_2_var";

        public static string var_j2_3_70_2_var = "var_j2_3_70_2_var";

        public static string var_j2_3_73_2_var = "var_j2_3_73_2_var";

        public static string var_j2_3_79_2_var = "var_j2_3_79_2_var";

        /// <summary>
        /// n jumps from 79 to 86, and 83 and 84 are placed at the end of the run. 85 and 89 have no
        /// j2_3 key with k = 2.
        /// </summary>
        public static string var_j2_3_86_2_var = "var_j2_3_86_2_var";

        public static string var_j2_3_87_2_var = "var_j2_3_87_2_var";

        public static string var_j2_3_88_2_var = "var_j2_3_88_2_var";

        public static string var_j2_3_91_2_var = "var_j2_3_91_2_var";

        public static string var_j2_3_92_2_var = "var_j2_3_92_2_var";

        public static string var_j2_3_94_2_var = "var_j2_3_94_2_var";

        public static string var_j2_3_95_2_var = "var_j2_3_95_2_var";

        public static string var_j2_3_96_2_var = "var_j2_3_96_2_var";

        public static string var_j2_3_97_2_var = "var_j2_3_97_2_var";

        public static string var_j2_3_90_2_var = "var_j2_3_90_2_var";

        public static string var_j2_3_93_2_var = "var_j2_3_93_2_var";

        /// <summary>
        /// 99 is the highest n in the j2_3 runs. The two entries after it, 83 and 84, end this run
        /// and each later run of this shape.
        /// </summary>
        public static string var_j2_3_99_2_var = "var_j2_3_99_2_var";
        public static string var_j2_3_83_2_var = "var_j2_3_83_2_var";

        public static string var_j2_3_84_2_var = "var_j2_3_84_2_var";


        /// <summary>
        /// A lone j1_3 key with k = 3 at the head of the j1_3f2 k = 2 run. The other j1_3 k = 3
        /// keys for these n values start at var_j1_3_12_3_var, and var_j1_3f2_3_2_var is declared
        /// on its own after the j2_3f run.
        /// </summary>
        public static string var_j1_3_3_3_var = "var_j1_3_3_3_var";

        /// <summary>
        /// j1_3f2 keys with k = 2, in the same order as the j1_3 k = 2 run at var_j1_3_3_2_var. Up
        /// to 73 the n values match that run directly. From there on they sit three lower: this
        /// run's 77 to 79, 81 to 88, 90, 74 and 75 line up position for position with j1_3's 80 to
        /// 82, 84 to 91, 93, 77 and 78.
        /// </summary>
        public static string var_j1_3f2_12_2_var = "var_j1_3f2_12_2_var";

        public static string var_j1_3f2_30_2_var = "var_j1_3f2_30_2_var";

        public static string var_j1_3f2_62_2_var = "var_j1_3f2_62_2_var";

        public static string var_j1_3f2_65_2_var = "var_j1_3f2_65_2_var";

        public static string var_j1_3f2_66_2_var = "var_j1_3f2_66_2_var";

        public static string var_j1_3f2_68_2_var = "var_j1_3f2_68_2_var";

        public static string var_j1_3f2_69_2_var = "var_j1_3f2_69_2_var";

        public static string var_j1_3f2_70_2_var = "var_j1_3f2_70_2_var";

        public static string var_j1_3f2_71_2_var = "var_j1_3f2_71_2_var";

        public static string var_j1_3f2_64_2_var = "var_j1_3f2_64_2_var";

        public static string var_j1_3f2_67_2_var = "var_j1_3f2_67_2_var";

        public static string var_j1_3f2_73_2_var = "var_j1_3f2_73_2_var";

        /// <summary>
        /// Lines up with var_j1_3_80_2_var in the j1_3 run: 80 there, 77 here, the first place the
        /// three-lower offset shows.
        /// </summary>
        public static string var_j1_3f2_77_2_var = "var_j1_3f2_77_2_var";

        public static string var_j1_3f2_78_2_var = "var_j1_3f2_78_2_var";

        public static string var_j1_3f2_79_2_var = "var_j1_3f2_79_2_var";

        public static string var_j1_3f2_82_2_var = "var_j1_3f2_82_2_var";

        public static string var_j1_3f2_83_2_var = "var_j1_3f2_83_2_var";

        public static string var_j1_3f2_85_2_var = "var_j1_3f2_85_2_var";

        public static string var_j1_3f2_86_2_var = "var_j1_3f2_86_2_var";

        public static string var_j1_3f2_87_2_var = "var_j1_3f2_87_2_var";

        public static string var_j1_3f2_88_2_var = "var_j1_3f2_88_2_var";

        public static string var_j1_3f2_81_2_var = "var_j1_3f2_81_2_var";

        public static string var_j1_3f2_84_2_var = "var_j1_3f2_84_2_var";

        /// <summary>
        /// Lines up with var_j1_3_93_2_var. 90 is the highest n among the j1_3f2 keys, just as 93
        /// is for j1_3.
        /// </summary>
        public static string var_j1_3f2_90_2_var = "var_j1_3f2_90_2_var";

        /// <summary>
        /// 74 and 75 close the run in the slots where the j1_3 run has 77 and 78.
        /// </summary>
        public static string var_j1_3f2_74_2_var = "var_j1_3f2_74_2_var";

        public static string var_j1_3f2_75_2_var = "var_j1_3f2_75_2_var";


        /// <summary>
        /// Same offset scheme for j2_3f: these keys follow the order of the j2_3 k = 2 run with n
        /// equal up to 79 and three lower from 83 up. For example, j2_3 83 lines up with j2_3f 80,
        /// 86 with 83, and 99 with 96. The n = 76 slot is left out because var_j2_3f_76_2_var sits
        /// in the j2_3 run instead.
        /// </summary>
        public static string var_j2_3f_3_2_var = "var_j2_3f_3_2_var";

        public static string var_j2_3f_12_2_var = "var_j2_3f_12_2_var";

        public static string var_j2_3f_30_2_var = "var_j2_3f_30_2_var";

        public static string var_j2_3f_68_2_var = "var_j2_3f_68_2_var";

        public static string var_j2_3f_71_2_var = "var_j2_3f_71_2_var";

        public static string var_j2_3f_72_2_var = "var_j2_3f_72_2_var";

        public static string var_j2_3f_74_2_var = "var_j2_3f_74_2_var";

        public static string var_j2_3f_75_2_var = "var_j2_3f_75_2_var";

        public static string var_j2_3f_77_2_var = "var_j2_3f_77_2_var";

        public static string var_j2_3f_70_2_var = "var_j2_3f_70_2_var";

        public static string var_j2_3f_73_2_var = "var_j2_3f_73_2_var";

        public static string var_j2_3f_79_2_var = "var_j2_3f_79_2_var";

        /// <summary>
        /// Lines up with var_j2_3_86_2_var, 86 minus 3 giving 83.
        /// </summary>
        public static string var_j2_3f_83_2_var = "var_j2_3f_83_2_var";

        public static string var_j2_3f_84_2_var = "var_j2_3f_84_2_var";

        public static string var_j2_3f_85_2_var = "var_j2_3f_85_2_var";

        public static string var_j2_3f_88_2_var = "var_j2_3f_88_2_var";

        public static string var_j2_3f_89_2_var = "var_j2_3f_89_2_var";

        public static string var_j2_3f_91_2_var = "var_j2_3f_91_2_var";

        public static string var_j2_3f_92_2_var = "var_j2_3f_92_2_var";

        public static string var_j2_3f_93_2_var = "var_j2_3f_93_2_var";

        public static string var_j2_3f_94_2_var = "var_j2_3f_94_2_var";

        public static string var_j2_3f_87_2_var = "var_j2_3f_87_2_var";

        public static string var_j2_3f_90_2_var = "var_j2_3f_90_2_var";

        /// <summary>
        /// Lines up with var_j2_3_99_2_var. 96 is the highest j2_3f n, three below the highest j2_3
        /// n.
        /// </summary>
        public static string var_j2_3f_96_2_var = "var_j2_3f_96_2_var";
        /// <summary>
        /// 80 and 81 end the run in the slots where the j2_3 run has 83 and 84.
        /// </summary>
        public static string var_j2_3f_80_2_var = "var_j2_3f_80_2_var";

        public static string var_j2_3f_81_2_var = "var_j2_3f_81_2_var";


        /// <summary>
        /// Completes n = 3 for j1_3f2 at k = 2 and is placed alone ahead of the j1_3 k = 3 run.
        /// With var_j1_3f2_3_1_var, var_j1_3f2_3_3_var and var_j1_3f2_3_4_var it gives n = 3 keys
        /// for k = 1 to 4.
        /// </summary>
        public static string var_j1_3f2_3_2_var = "var_j1_3f2_3_2_var";

        /// <summary>
        /// Same n values and order as the j1_3 k = 2 run at var_j1_3_3_2_var, minus n = 3, whose k
        /// = 3 key is var_j1_3_3_3_var. The two runs can be compared line for line when an n is
        /// added or removed.
        /// </summary>
        public static string var_j1_3_12_3_var = "var_j1_3_12_3_var";

        public static string var_j1_3_30_3_var = "var_j1_3_30_3_var";

        public static string var_j1_3_62_3_var = "var_j1_3_62_3_var";

        public static string var_j1_3_65_3_var = "var_j1_3_65_3_var";

        public static string var_j1_3_66_3_var = "var_j1_3_66_3_var";

        public static string var_j1_3_68_3_var = "var_j1_3_68_3_var";

        public static string var_j1_3_69_3_var = "var_j1_3_69_3_var";

        public static string var_j1_3_70_3_var = "var_j1_3_70_3_var";

        public static string var_j1_3_71_3_var = "var_j1_3_71_3_var";

        public static string var_j1_3_64_3_var = "var_j1_3_64_3_var";

        public static string var_j1_3_67_3_var = "var_j1_3_67_3_var";

        public static string var_j1_3_73_3_var = "var_j1_3_73_3_var";

        /// <summary>
        /// As in the k = 2 run, n jumps from 73 to 80 here, and 77 and 78 come last.
        /// </summary>
        public static string var_j1_3_80_3_var = "var_j1_3_80_3_var";

        public static string var_j1_3_81_3_var = "var_j1_3_81_3_var";

        public static string var_j1_3_82_3_var = "var_j1_3_82_3_var";

        public static string var_j1_3_85_3_var = "var_j1_3_85_3_var";

        public static string var_j1_3_86_3_var = "var_j1_3_86_3_var";

        public static string var_j1_3_88_3_var = "var_j1_3_88_3_var";

        public static string var_j1_3_89_3_var = "var_j1_3_89_3_var";

        public static string var_j1_3_90_3_var = "var_j1_3_90_3_var";

        public static string var_j1_3_91_3_var = "var_j1_3_91_3_var";

        public static string var_j1_3_84_3_var = "var_j1_3_84_3_var";

        public static string var_j1_3_87_3_var = "var_j1_3_87_3_var";

        public static string var_j1_3_93_3_var = "var_j1_3_93_3_var";

        public static string var_j1_3_77_3_var = "var_j1_3_77_3_var";

        public static string var_j1_3_78_3_var = "var_j1_3_78_3_var";


        /// <summary>
        /// Mirrors the j2_3 k = 2 run line for line with k = 3. That includes the j2_3f_76 key in
        /// the slot after 75, and 83 and 84 trailing after 99.
        /// </summary>
        public static string var_j2_3_3_3_var = "var_j2_3_3_3_var";

        public static string var_j2_3_12_3_var = "var_j2_3_12_3_var";

        public static string var_j2_3_30_3_var = "var_j2_3_30_3_var";

        public static string var_j2_3_68_3_var = "var_j2_3_68_3_var";

        public static string var_j2_3_71_3_var = "var_j2_3_71_3_var";

        public static string var_j2_3_72_3_var = "var_j2_3_72_3_var";

        public static string var_j2_3_74_3_var = "var_j2_3_74_3_var";

        public static string var_j2_3_75_3_var = "var_j2_3_75_3_var";

        /// <summary>
        /// The k = 3 member of the j2_3f_76 family. Like var_j2_3f_76_2_var, it takes the k of the
        /// j2_3 keys around it.
        /// </summary>
        public static string var_j2_3f_76_3_var = "var_j2_3f_76_3_var";

        public static string var_j2_3_77_3_var = "var_j2_3_77_3_var";

        public static string var_j2_3_70_3_var = "var_j2_3_70_3_var";

        public static string var_j2_3_73_3_var = "var_j2_3_73_3_var";

        public static string var_j2_3_79_3_var = "var_j2_3_79_3_var";

        public static string var_j2_3_86_3_var = "var_j2_3_86_3_var";

        public static string var_j2_3_87_3_var = "var_j2_3_87_3_var";

        public static string var_j2_3_88_3_var = "var_j2_3_88_3_var";

        public static string var_j2_3_91_3_var = "var_j2_3_91_3_var";

        public static string var_j2_3_92_3_var = "var_j2_3_92_3_var";

        public static string var_j2_3_94_3_var = "var_j2_3_94_3_var";

        public static string var_j2_3_95_3_var = "var_j2_3_95_3_var";

        public static string var_j2_3_96_3_var = "var_j2_3_96_3_var";

        public static string var_j2_3_97_3_var = "var_j2_3_97_3_var";

        public static string var_j2_3_90_3_var = "var_j2_3_90_3_var";

        public static string var_j2_3_93_3_var = "var_j2_3_93_3_var";

        /// <summary>
        /// As in the k = 2 run, 99 is followed by 83 and 84, which end this run.
        /// </summary>
        public static string var_j2_3_99_3_var = "var_j2_3_99_3_var";
        public static string var_j2_3_83_3_var = "var_j2_3_83_3_var";

        public static string var_j2_3_84_3_var = "var_j2_3_84_3_var";


        /// <summary>
        /// From here the runs interleave. Each j1_3 key with k = 4 is followed by the j1_3f2 key
        /// with k = 3 that lines up with it: same n up to 73, n three lower from 77 up. Sometimes
        /// they come in small batches, such as 65 to 71 followed by their six j1_3f2 partners.
        /// </summary>
        public static string var_j1_3_3_4_var = "var_j1_3_3_4_var";

        public static string var_j1_3f2_3_3_var = "var_j1_3f2_3_3_var";

        public static string var_j1_3_12_4_var = "var_j1_3_12_4_var";

        public static string var_j1_3f2_12_3_var = "var_j1_3f2_12_3_var";

        /// <summary>
        /// 30 and 62 are batched: two j1_3 keys with k = 4, then their two j1_3f2 partners with k =
        /// 3.
        /// </summary>
        public static string var_j1_3_30_4_var = "var_j1_3_30_4_var";

        public static string var_j1_3_62_4_var = "var_j1_3_62_4_var";

        public static string var_j1_3f2_30_3_var = "var_j1_3f2_30_3_var";

        public static string var_j1_3f2_62_3_var = "var_j1_3f2_62_3_var";

        /// <summary>
        /// Six j1_3 keys with k = 4 (65, 66 and 68 to 71) come before their j1_3f2 partners, which
        /// use the same n values.
        /// </summary>
        public static string var_j1_3_65_4_var = "var_j1_3_65_4_var";

        public static string var_j1_3_66_4_var = "var_j1_3_66_4_var";

        public static string var_j1_3_68_4_var = "var_j1_3_68_4_var";

        public static string var_j1_3_69_4_var = "var_j1_3_69_4_var";

        public static string var_j1_3_70_4_var = "var_j1_3_70_4_var";

        public static string var_j1_3_71_4_var = "var_j1_3_71_4_var";

        public static string var_j1_3f2_65_3_var = "var_j1_3f2_65_3_var";

        public static string var_j1_3f2_66_3_var = "var_j1_3f2_66_3_var";

        public static string var_j1_3f2_68_3_var = "var_j1_3f2_68_3_var";

        public static string var_j1_3f2_69_3_var = "var_j1_3f2_69_3_var";

        public static string var_j1_3f2_70_3_var = "var_j1_3f2_70_3_var";

        public static string var_j1_3f2_71_3_var = "var_j1_3f2_71_3_var";

        public static string var_j1_3_64_4_var = "var_j1_3_64_4_var";

        public static string var_j1_3_67_4_var = "var_j1_3_67_4_var";

        public static string var_j1_3f2_64_3_var = "var_j1_3f2_64_3_var";

        public static string var_j1_3f2_67_3_var = "var_j1_3f2_67_3_var";

        public static string var_j1_3_73_4_var = "var_j1_3_73_4_var";

        public static string var_j1_3f2_73_3_var = "var_j1_3f2_73_3_var";

        /// <summary>
        /// Pairs with var_j1_3f2_77_3_var on the next entry. The three-lower offset shows directly
        /// here: 80 with 77, 81 with 78, and 82 with 79.
        /// </summary>
        public static string var_j1_3_80_4_var = "var_j1_3_80_4_var";

        public static string var_j1_3f2_77_3_var = "var_j1_3f2_77_3_var";

        public static string var_j1_3_81_4_var = "var_j1_3_81_4_var";

        public static string var_j1_3f2_78_3_var = "var_j1_3f2_78_3_var";

        public static string var_j1_3_82_4_var = "var_j1_3_82_4_var";

        public static string var_j1_3f2_79_3_var = "var_j1_3f2_79_3_var";

        /// <summary>
        /// Six j1_3 keys with k = 4 (85, 86 and 88 to 91) are followed by their six j1_3f2 partners
        /// (82, 83 and 85 to 88) in the same order.
        /// </summary>
        public static string var_j1_3_85_4_var = "var_j1_3_85_4_var";

        public static string var_j1_3_86_4_var = "var_j1_3_86_4_var";

        public static string var_j1_3_88_4_var = "var_j1_3_88_4_var";

        public static string var_j1_3_89_4_var = "var_j1_3_89_4_var";

        public static string var_j1_3_90_4_var = "var_j1_3_90_4_var";

        public static string var_j1_3_91_4_var = "var_j1_3_91_4_var";

        public static string var_j1_3f2_82_3_var = "var_j1_3f2_82_3_var";

        public static string var_j1_3f2_83_3_var = "var_j1_3f2_83_3_var";

        public static string var_j1_3f2_85_3_var = "var_j1_3f2_85_3_var";

        public static string var_j1_3f2_86_3_var = "var_j1_3f2_86_3_var";

        public static string var_j1_3f2_87_3_var = "var_j1_3f2_87_3_var";

        public static string var_j1_3f2_88_3_var = "var_j1_3f2_88_3_var";

        public static string var_j1_3_84_4_var = "var_j1_3_84_4_var";

        public static string var_j1_3_87_4_var = "var_j1_3_87_4_var";

        public static string var_j1_3f2_81_3_var = "var_j1_3f2_81_3_var";

        public static string var_j1_3f2_84_3_var = "var_j1_3f2_84_3_var";

        /// <summary>
        /// 93 with k = 4 pairs with var_j1_3f2_90_3_var, the same offset applied to the highest n.
        /// </summary>
        public static string var_j1_3_93_4_var = "var_j1_3_93_4_var";

        public static string var_j1_3f2_90_3_var = "var_j1_3f2_90_3_var";

        /// <summary>
        /// 77 pairs with j1_3f2 74 and 78 with 75. These two pairs close the run, as in the
        /// non-interleaved runs.
        /// </summary>
        public static string var_j1_3_77_4_var = "var_j1_3_77_4_var";

        public static string var_j1_3f2_74_3_var = "var_j1_3f2_74_3_var";

        public static string var_j1_3_78_4_var = "var_j1_3_78_4_var";

        public static string var_j1_3f2_75_3_var = "var_j1_3f2_75_3_var";


        /// <summary>
        /// j2_3 keys with k = 4 alternate with j2_3f keys with k = 3. The n values are equal up to
        /// 79 and three lower from 83 up. The j2_3f_76 key here takes k = 4 and sits among the j2_3
        /// keys, while the other j2_3f keys in this stretch take k = 3.
        /// </summary>
        public static string var_j2_3_3_4_var = "var_j2_3_3_4_var";

        public static string var_j2_3f_3_3_var = "var_j2_3f_3_3_var";

        public static string var_j2_3_12_4_var = "var_j2_3_12_4_var";

        public static string var_j2_3f_12_3_var = "var_j2_3f_12_3_var";

        public static string var_j2_3_30_4_var = "var_j2_3_30_4_var";

        public static string var_j2_3_68_4_var = "var_j2_3_68_4_var";

        public static string var_j2_3f_30_3_var = "var_j2_3f_30_3_var";

        public static string var_j2_3f_68_3_var = "var_j2_3f_68_3_var";

        public static string var_j2_3_71_4_var = "var_j2_3_71_4_var";

        public static string var_j2_3_72_4_var = "var_j2_3_72_4_var";

        public static string var_j2_3_74_4_var = "var_j2_3_74_4_var";

        public static string var_j2_3_75_4_var = "var_j2_3_75_4_var";

        /// <summary>
        /// k = 4 matches the j2_3 keys around it, unlike var_j2_3f_71_3_var and its neighbours just
        /// below. The k = 3 form of this key is var_j2_3f_76_3_var, declared earlier among the j2_3
        /// k = 3 keys.
        /// </summary>
        public static string var_j2_3f_76_4_var = "var_j2_3f_76_4_var";

        public static string var_j2_3_77_4_var = "var_j2_3_77_4_var";

        /// <summary>
        /// The j2_3f partners of the preceding j2_3 batch (71, 72, 74, 75 and 77) with the same n
        /// values. The j2_3f_76 entry above has no partner here.
        /// </summary>
        public static string var_j2_3f_71_3_var = "var_j2_3f_71_3_var";

        public static string var_j2_3f_72_3_var = "var_j2_3f_72_3_var";

        public static string var_j2_3f_74_3_var = "var_j2_3f_74_3_var";

        public static string var_j2_3f_75_3_var = "var_j2_3f_75_3_var";

        public static string var_j2_3f_77_3_var = "var_j2_3f_77_3_var";

        public static string var_j2_3_70_4_var = "var_j2_3_70_4_var";

        public static string var_j2_3_73_4_var = "var_j2_3_73_4_var";

        public static string var_j2_3f_70_3_var = "var_j2_3f_70_3_var";

        public static string var_j2_3f_73_3_var = "var_j2_3f_73_3_var";

        public static string var_j2_3_79_4_var = "var_j2_3_79_4_var";

        public static string var_j2_3f_79_3_var = "var_j2_3f_79_3_var";

        /// <summary>
        /// Pairs with var_j2_3f_83_3_var on the next entry. 86, 87 and 88 line up with 83, 84 and
        /// 85.
        /// </summary>
        public static string var_j2_3_86_4_var = "var_j2_3_86_4_var";

        public static string var_j2_3f_83_3_var = "var_j2_3f_83_3_var";

        public static string var_j2_3_87_4_var = "var_j2_3_87_4_var";

        public static string var_j2_3f_84_3_var = "var_j2_3f_84_3_var";

        public static string var_j2_3_88_4_var = "var_j2_3_88_4_var";

        public static string var_j2_3f_85_3_var = "var_j2_3f_85_3_var";

        /// <summary>
        /// Six j2_3 keys with k = 4 (91, 92 and 94 to 97) are followed by their six j2_3f partners
        /// (88, 89 and 91 to 94).
        /// </summary>
        public static string var_j2_3_91_4_var = "var_j2_3_91_4_var";

        public static string var_j2_3_92_4_var = "var_j2_3_92_4_var";

        public static string var_j2_3_94_4_var = "var_j2_3_94_4_var";

        public static string var_j2_3_95_4_var = "var_j2_3_95_4_var";

        public static string var_j2_3_96_4_var = "var_j2_3_96_4_var";

        public static string var_j2_3_97_4_var = "var_j2_3_97_4_var";

        public static string var_j2_3f_88_3_var = "var_j2_3f_88_3_var";

        public static string var_j2_3f_89_3_var = "var_j2_3f_89_3_var";

        public static string var_j2_3f_91_3_var = "var_j2_3f_91_3_var";

        public static string var_j2_3f_92_3_var = "var_j2_3f_92_3_var";

        public static string var_j2_3f_93_3_var = "var_j2_3f_93_3_var";

        public static string var_j2_3f_94_3_var = "var_j2_3f_94_3_var";

        public static string var_j2_3_90_4_var = "var_j2_3_90_4_var";

        public static string var_j2_3_93_4_var = "var_j2_3_93_4_var";

        public static string var_j2_3f_87_3_var = "var_j2_3f_87_3_var";

        public static string var_j2_3f_90_3_var = "var_j2_3f_90_3_var";

        /// <summary>
        /// 99 pairs with var_j2_3f_96_3_var, the highest n on each side.
        /// </summary>
        public static string var_j2_3_99_4_var = "var_j2_3_99_4_var";

        public static string var_j2_3f_96_3_var = "var_j2_3f_96_3_var";

        /// <summary>
        /// 83 with j2_3f 80 and 84 with j2_3f 81 close the run, as the k = 2 and k = 3 runs close
        /// with 83 and 84.
        /// </summary>
        public static string var_j2_3_83_4_var = "var_j2_3_83_4_var";

        public static string var_j2_3f_80_3_var = "var_j2_3f_80_3_var";

        public static string var_j2_3_84_4_var = "var_j2_3_84_4_var";

        public static string var_j2_3f_81_3_var = "var_j2_3f_81_3_var";


        /// <summary>
        /// Repeats the interleaved layout of the run starting at var_j1_3_3_4_var one k higher:
        /// j1_3 with k = 5 beside j1_3f2 with k = 4, in the same order and with the same n pairs.
        /// </summary>
        public static string var_j1_3_3_5_var = "var_j1_3_3_5_var";

        public static string var_j1_3f2_3_4_var = "var_j1_3f2_3_4_var";

        public static string var_j1_3_12_5_var = "var_j1_3_12_5_var";

        public static string var_j1_3f2_12_4_var = "var_j1_3f2_12_4_var";

        public static string var_j1_3_30_5_var = "var_j1_3_30_5_var";

        public static string var_j1_3_62_5_var = "var_j1_3_62_5_var";

        public static string var_j1_3f2_30_4_var = "var_j1_3f2_30_4_var";

        public static string var_j1_3f2_62_4_var = "var_j1_3f2_62_4_var";

        public static string var_j1_3_65_5_var = "var_j1_3_65_5_var";

        public static string var_j1_3_66_5_var = "var_j1_3_66_5_var";

        public static string var_j1_3_68_5_var = "var_j1_3_68_5_var";

        public static string var_j1_3_69_5_var = "var_j1_3_69_5_var";

        public static string var_j1_3_70_5_var = "var_j1_3_70_5_var";

        public static string var_j1_3_71_5_var = "var_j1_3_71_5_var";

        public static string var_j1_3f2_65_4_var = "var_j1_3f2_65_4_var";

        public static string var_j1_3f2_66_4_var = "var_j1_3f2_66_4_var";

        public static string var_j1_3f2_68_4_var = "var_j1_3f2_68_4_var";

        public static string var_j1_3f2_69_4_var = "var_j1_3f2_69_4_var";

        public static string var_j1_3f2_70_4_var = "var_j1_3f2_70_4_var";

        public static string var_j1_3f2_71_4_var = "var_j1_3f2_71_4_var";

        public static string var_j1_3_64_5_var = "var_j1_3_64_5_var";

        public static string var_j1_3_67_5_var = "var_j1_3_67_5_var";

        public static string var_j1_3f2_64_4_var = "var_j1_3f2_64_4_var";

        public static string var_j1_3f2_67_4_var = "var_j1_3f2_67_4_var";

        public static string var_j1_3_73_5_var = "var_j1_3_73_5_var";

        public static string var_j1_3f2_73_4_var = "var_j1_3f2_73_4_var";

        /// <summary>
        /// 80 with k = 5 pairs with var_j1_3f2_77_4_var, keeping the three-lower offset of the k =
        /// 4 run.
        /// </summary>
        public static string var_j1_3_80_5_var = "var_j1_3_80_5_var";

        public static string var_j1_3f2_77_4_var = "var_j1_3f2_77_4_var";

        public static string var_j1_3_81_5_var = "var_j1_3_81_5_var";

        public static string var_j1_3f2_78_4_var = "var_j1_3f2_78_4_var";

        public static string var_j1_3_82_5_var = "var_j1_3_82_5_var";

        public static string var_j1_3f2_79_4_var = "var_j1_3f2_79_4_var";

        public static string var_j1_3_85_5_var = "var_j1_3_85_5_var";

        public static string var_j1_3_86_5_var = "var_j1_3_86_5_var";

        public static string var_j1_3_88_5_var = "var_j1_3_88_5_var";

        public static string var_j1_3_89_5_var = "var_j1_3_89_5_var";

        public static string var_j1_3_90_5_var = "var_j1_3_90_5_var";

        public static string var_j1_3_91_5_var = "var_j1_3_91_5_var";

        public static string var_j1_3f2_82_4_var = "var_j1_3f2_82_4_var";

        public static string var_j1_3f2_83_4_var = "var_j1_3f2_83_4_var";

        public static string var_j1_3f2_85_4_var = "var_j1_3f2_85_4_var";

        public static string var_j1_3f2_86_4_var = "var_j1_3f2_86_4_var";

        public static string var_j1_3f2_87_4_var = "var_j1_3f2_87_4_var";

        public static string var_j1_3f2_88_4_var = "var_j1_3f2_88_4_var";

        public static string var_j1_3_84_5_var = "var_j1_3_84_5_var";

        public static string var_j1_3_87_5_var = "var_j1_3_87_5_var";

        public static string var_j1_3f2_81_4_var = "var_j1_3f2_81_4_var";

        public static string var_j1_3f2_84_4_var = "var_j1_3f2_84_4_var";

        public static string var_j1_3_93_5_var = "var_j1_3_93_5_var";

        public static string var_j1_3f2_90_4_var = "var_j1_3f2_90_4_var";

        /// <summary>
        /// The 77/74 and 78/75 pairs close this run, matching the end of the k = 4 interleaved run.
        /// </summary>
        public static string var_j1_3_77_5_var = "var_j1_3_77_5_var";

        public static string var_j1_3f2_74_4_var = "var_j1_3f2_74_4_var";

        public static string var_j1_3_78_5_var = "var_j1_3_78_5_var";

        public static string var_j1_3f2_75_4_var = "var_j1_3f2_75_4_var";


        /// <summary>
        /// Repeats the j2_3/j2_3f interleaving of the run at var_j2_3_3_4_var one k higher: j2_3
        /// with k = 5 beside j2_3f with k = 4, with the same order, the same n pairs and the
        /// j2_3f_76 key in the same slot.
        /// </summary>
        public static string var_j2_3_3_5_var = "var_j2_3_3_5_var";

        public static string var_j2_3f_3_4_var = "var_j2_3f_3_4_var";

        public static string var_j2_3_12_5_var = "var_j2_3_12_5_var";

        public static string var_j2_3f_12_4_var = "var_j2_3f_12_4_var";

        public static string var_j2_3_30_5_var = "var_j2_3_30_5_var";

        public static string var_j2_3_68_5_var = "var_j2_3_68_5_var";

        public static string var_j2_3f_30_4_var = "var_j2_3f_30_4_var";

        public static string var_j2_3f_68_4_var = "var_j2_3f_68_4_var";

        public static string var_j2_3_71_5_var = "var_j2_3_71_5_var";

        public static string var_j2_3_72_5_var = "var_j2_3_72_5_var";

        public static string var_j2_3_74_5_var = "var_j2_3_74_5_var";

        public static string var_j2_3_75_5_var = "var_j2_3_75_5_var";

        /// <summary>
        /// The k = 5 member of the j2_3f_76 family, again matching the k of its j2_3 neighbours
        /// rather than the k = 4 of the j2_3f keys that follow.
        /// </summary>
        public static string var_j2_3f_76_5_var = "var_j2_3f_76_5_var";

        public static string var_j2_3_77_5_var = "var_j2_3_77_5_var";

        public static string var_j2_3f_71_4_var = "var_j2_3f_71_4_var";

        public static string var_j2_3f_72_4_var = "var_j2_3f_72_4_var";

        public static string var_j2_3f_74_4_var = "var_j2_3f_74_4_var";

        public static string var_j2_3f_75_4_var = "var_j2_3f_75_4_var";

        public static string var_j2_3f_77_4_var = "var_j2_3f_77_4_var";

        public static string var_j2_3_70_5_var = "var_j2_3_70_5_var";

        public static string var_j2_3_73_5_var = "var_j2_3_73_5_var";

        public static string var_j2_3f_70_4_var = "var_j2_3f_70_4_var";

        public static string var_j2_3f_73_4_var = "var_j2_3f_73_4_var";

        public static string var_j2_3_79_5_var = "var_j2_3_79_5_var";

        public static string var_j2_3f_79_4_var = "var_j2_3f_79_4_var";

        public static string var_j2_3_86_5_var = "var_j2_3_86_5_var";

        public static string var_j2_3f_83_4_var = "var_j2_3f_83_4_var";

        public static string var_j2_3_87_5_var = "var_j2_3_87_5_var";

        public static string var_j2_3f_84_4_var = "var_j2_3f_84_4_var";

        public static string var_j2_3_88_5_var = "var_j2_3_88_5_var";

        public static string var_j2_3f_85_4_var = "var_j2_3f_85_4_var";

        public static string var_j2_3_91_5_var = "var_j2_3_91_5_var";

        public static string var_j2_3_92_5_var = "var_j2_3_92_5_var";

        public static string var_j2_3_94_5_var = "var_j2_3_94_5_var";

        public static string var_j2_3_95_5_var = "var_j2_3_95_5_var";

        public static string var_j2_3_96_5_var = "var_j2_3_96_5_var";

        public static string var_j2_3_97_5_var = "var_j2_3_97_5_var";

        public static string var_j2_3f_88_4_var = "var_j2_3f_88_4_var";

        public static string var_j2_3f_89_4_var = "var_j2_3f_89_4_var";

        public static string var_j2_3f_91_4_var = "var_j2_3f_91_4_var";

        public static string var_j2_3f_92_4_var = "var_j2_3f_92_4_var";

        public static string var_j2_3f_93_4_var = "var_j2_3f_93_4_var";

        public static string var_j2_3f_94_4_var = "var_j2_3f_94_4_var";

        public static string var_j2_3_90_5_var = "var_j2_3_90_5_var";

        public static string var_j2_3_93_5_var = "var_j2_3_93_5_var";

        public static string var_j2_3f_87_4_var = "var_j2_3f_87_4_var";

        public static string var_j2_3f_90_4_var = "var_j2_3f_90_4_var";

        /// <summary>
        /// 99 with k = 5 pairs with var_j2_3f_96_4_var. After it, the 83/80 and 84/81 pairs end the
        /// run as before.
        /// </summary>
        public static string var_j2_3_99_5_var = "var_j2_3_99_5_var";

        public static string var_j2_3f_96_4_var = "var_j2_3f_96_4_var";

        public static string var_j2_3_83_5_var = "var_j2_3_83_5_var";

        public static string var_j2_3f_80_4_var = "var_j2_3f_80_4_var";

        public static string var_j2_3_84_5_var = "var_j2_3_84_5_var";

        public static string var_j2_3f_81_4_var = "var_j2_3f_81_4_var";



        /// <summary>
        /// j1_2 keys with k = 1 for n = 3 to 15, 19, and 21 to 36, ending with
        /// var_j1_2_calculate1_var. With 16, 18 and 20 declared earlier, every n from 3 to 36
        /// except 17 has a key.
        /// </summary>
        public static string var_j1_2_3_1_var = "var_j1_2_3_1_var";

        public static string var_j1_2_4_1_var = "var_j1_2_4_1_var";

        public static string var_j1_2_5_1_var = "var_j1_2_5_1_var";

        public static string var_j1_2_6_1_var = "var_j1_2_6_1_var";

        public static string var_j1_2_7_1_var = "var_j1_2_7_1_var";

        public static string var_j1_2_8_1_var = "var_j1_2_8_1_var";

        public static string var_j1_2_9_1_var = "var_j1_2_9_1_var";

        public static string var_j1_2_10_1_var = "var_j1_2_10_1_var";

        public static string var_j1_2_11_1_var = "var_j1_2_11_1_var";

        public static string var_j1_2_12_1_var = "var_j1_2_12_1_var";

        public static string var_j1_2_13_1_var = "var_j1_2_13_1_var";

        public static string var_j1_2_14_1_var = "var_j1_2_14_1_var";

        public static string var_j1_2_15_1_var = "var_j1_2_15_1_var";

        /// <summary>
        /// n jumps from 15 to 19 here because 16 and 18 were declared in the earlier j1_2 run. 20
        /// was declared there as well, so the next key here is 21.
        /// </summary>
        public static string var_j1_2_19_1_var = "var_j1_2_19_1_var";

        public static string var_j1_2_21_1_var = "var_j1_2_21_1_var";

        public static string var_j1_2_22_1_var = "var_j1_2_22_1_var";

        public static string var_j1_2_23_1_var = "var_j1_2_23_1_var";

        public static string var_j1_2_24_1_var = "var_j1_2_24_1_var";

        public static string var_j1_2_25_1_var = "var_j1_2_25_1_var";

        public static string var_j1_2_26_1_var = "var_j1_2_26_1_var";

        public static string var_j1_2_27_1_var = "var_j1_2_27_1_var";

        public static string var_j1_2_28_1_var = "var_j1_2_28_1_var";

        public static string var_j1_2_29_1_var = "var_j1_2_29_1_var";

        public static string var_j1_2_30_1_var = "var_j1_2_30_1_var";

        public static string var_j1_2_31_1_var = "var_j1_2_31_1_var";

        public static string var_j1_2_32_1_var = "var_j1_2_32_1_var";

        public static string var_j1_2_33_1_var = "var_j1_2_33_1_var";

        public static string var_j1_2_34_1_var = "var_j1_2_34_1_var";

        public static string var_j1_2_35_1_var = "var_j1_2_35_1_var";

        public static string var_j1_2_36_1_var = "var_j1_2_36_1_var";

        /// <summary>
        /// The final segment before var is calculate1 rather than two numbers, so this key has the
        /// shape var_&lt;group&gt;_calculate1_var. The j2_2 group has a key of the same shape.
        /// </summary>
        public static string var_j1_2_calculate1_var = "var_j1_2_calculate1_var";


        /// <summary>
        /// j1_2f2 keys with k = 1 for n = 3 to 10 without gaps. The j2_2f run below uses exactly
        /// the same n values, so the two line up number for number.
        /// </summary>
        public static string var_j1_2f2_3_1_var = "var_j1_2f2_3_1_var";

        public static string var_j1_2f2_4_1_var = "var_j1_2f2_4_1_var";

        public static string var_j1_2f2_5_1_var = "var_j1_2f2_5_1_var";

        public static string var_j1_2f2_6_1_var = "var_j1_2f2_6_1_var";

        public static string var_j1_2f2_7_1_var = "var_j1_2f2_7_1_var";

        public static string var_j1_2f2_8_1_var = "var_j1_2f2_8_1_var";

        public static string var_j1_2f2_9_1_var = "var_j1_2f2_9_1_var";

        public static string var_j1_2f2_10_1_var = "var_j1_2f2_10_1_var";


        /// <summary>
        /// j2_2 keys with k = 1 for n = 3 to 13, 15, and 17 to 29, ending with
        /// var_j2_2_calculate1_var. Compared with j1_2, they stop at 29 and have no key for 14, 16
        /// or 30 to 36.
        /// </summary>
        public static string var_j2_2_3_1_var = "var_j2_2_3_1_var";

        public static string var_j2_2_4_1_var = "var_j2_2_4_1_var";

        public static string var_j2_2_5_1_var = "var_j2_2_5_1_var";

        public static string var_j2_2_6_1_var = "var_j2_2_6_1_var";

        public static string var_j2_2_7_1_var = "var_j2_2_7_1_var";

        public static string var_j2_2_8_1_var = "var_j2_2_8_1_var";

        public static string var_j2_2_9_1_var = "var_j2_2_9_1_var";

        public static string var_j2_2_10_1_var = "var_j2_2_10_1_var";

        public static string var_j2_2_11_1_var = "var_j2_2_11_1_var";

        public static string var_j2_2_12_1_var = "var_j2_2_12_1_var";

        public static string var_j2_2_13_1_var = "var_j2_2_13_1_var";

        /// <summary>
        /// n steps from 13 to 15 and from 15 to 17, so 14 and 16 have no j2_2 key.
        /// </summary>
        public static string var_j2_2_15_1_var = "var_j2_2_15_1_var";

        public static string var_j2_2_17_1_var = "var_j2_2_17_1_var";

        public static string var_j2_2_18_1_var = "var_j2_2_18_1_var";

        public static string var_j2_2_19_1_var = "var_j2_2_19_1_var";

        public static string var_j2_2_20_1_var = "var_j2_2_20_1_var";

        public static string var_j2_2_21_1_var = "var_j2_2_21_1_var";

        public static string var_j2_2_22_1_var = "var_j2_2_22_1_var";

        public static string var_j2_2_23_1_var = "var_j2_2_23_1_var";

        public static string var_j2_2_24_1_var = "var_j2_2_24_1_var";

        public static string var_j2_2_25_1_var = "var_j2_2_25_1_var";

        public static string var_j2_2_26_1_var = "var_j2_2_26_1_var";

        public static string var_j2_2_27_1_var = "var_j2_2_27_1_var";

        public static string var_j2_2_28_1_var = "var_j2_2_28_1_var";

        public static string var_j2_2_29_1_var = "var_j2_2_29_1_var";

        /// <summary>
        /// Same calculate1 shape as var_j1_2_calculate1_var. Only the group prefix distinguishes
        /// the two keys.
        /// </summary>
        public static string var_j2_2_calculate1_var = "var_j2_2_calculate1_var";


        /// <summary>
        /// j2_2f keys with k = 1 for n = 3 to 10, matching the j1_2f2 run entry for entry.
        /// </summary>
        public static string var_j2_2f_3_1_var = "var_j2_2f_3_1_var";

        public static string var_j2_2f_4_1_var = "var_j2_2f_4_1_var";

        public static string var_j2_2f_5_1_var = "var_j2_2f_5_1_var";

        public static string var_j2_2f_6_1_var = "var_j2_2f_6_1_var";

        public static string var_j2_2f_7_1_var = "var_j2_2f_7_1_var";

        public static string var_j2_2f_8_1_var = "var_j2_2f_8_1_var";

        public static string var_j2_2f_9_1_var = "var_j2_2f_9_1_var";

        public static string var_j2_2f_10_1_var = "var_j2_2f_10_1_var";


        /// <summary>
        /// Completes the j5 k = 1 set begun at var_j5_1_1_var: 4, 6 and 8 fill the gaps there, and
        /// 16 and 20 extend it past 12. They are listed as 16, 20, 4, 6, 8, not in numeric order.
        /// </summary>
        public static string var_j5_16_1_var = "var_j5_16_1_var";

        public static string var_j5_20_1_var = "var_j5_20_1_var";

        public static string var_j5_4_1_var = "var_j5_4_1_var";

        public static string var_j5_6_1_var = "var_j5_6_1_var";

        public static string var_j5_8_1_var = "var_j5_8_1_var";




        /// <summary>
        /// Each j1_3 key with k = 1 is followed immediately by the j1_3f2 key with the same n and
        /// k. This covers n = 4 to 61 except 12, 30 and 59, then 64 to 73 in the order 65, 66, 68
        /// to 72, 64, 67, 73. Here the j1_3f2 partner always has the same n as its j1_3 key.
        /// </summary>
        public static string var_j1_3_4_1_var = "var_j1_3_4_1_var";

        public static string var_j1_3f2_4_1_var = "var_j1_3f2_4_1_var";

        public static string var_j1_3_5_1_var = "var_j1_3_5_1_var";

        public static string var_j1_3f2_5_1_var = "var_j1_3f2_5_1_var";

        public static string var_j1_3_6_1_var = "var_j1_3_6_1_var";

        public static string var_j1_3f2_6_1_var = "var_j1_3f2_6_1_var";

        public static string var_j1_3_7_1_var = "var_j1_3_7_1_var";

        public static string var_j1_3f2_7_1_var = "var_j1_3f2_7_1_var";

        public static string var_j1_3_8_1_var = "var_j1_3_8_1_var";

        public static string var_j1_3f2_8_1_var = "var_j1_3f2_8_1_var";

        public static string var_j1_3_9_1_var = "var_j1_3_9_1_var";

        public static string var_j1_3f2_9_1_var = "var_j1_3f2_9_1_var";

        public static string var_j1_3_10_1_var = "var_j1_3_10_1_var";

        public static string var_j1_3f2_10_1_var = "var_j1_3f2_10_1_var";

        /// <summary>
        /// The pair for n = 11 is followed by n = 13. The k = 1 keys for 12 live in the later run
        /// at var_j1_3_12_1_var.
        /// </summary>
        public static string var_j1_3_11_1_var = "var_j1_3_11_1_var";

        public static string var_j1_3f2_11_1_var = "var_j1_3f2_11_1_var";

        public static string var_j1_3_13_1_var = "var_j1_3_13_1_var";

        public static string var_j1_3f2_13_1_var = "var_j1_3f2_13_1_var";

        public static string var_j1_3_14_1_var = "var_j1_3_14_1_var";

        public static string var_j1_3f2_14_1_var = "var_j1_3f2_14_1_var";

        public static string var_j1_3_15_1_var = "var_j1_3_15_1_var";

        public static string var_j1_3f2_15_1_var = "var_j1_3f2_15_1_var";

        public static string var_j1_3_16_1_var = "var_j1_3_16_1_var";

        public static string var_j1_3f2_16_1_var = "var_j1_3f2_16_1_var";

        public static string var_j1_3_17_1_var = "var_j1_3_17_1_var";

        public static string var_j1_3f2_17_1_var = "var_j1_3f2_17_1_var";

        public static string var_j1_3_18_1_var = "var_j1_3_18_1_var";

        public static string var_j1_3f2_18_1_var = "var_j1_3f2_18_1_var";

        public static string var_j1_3_19_1_var = "var_j1_3_19_1_var";

        public static string var_j1_3f2_19_1_var = "var_j1_3f2_19_1_var";

        public static string var_j1_3_20_1_var = "var_j1_3_20_1_var";

        public static string var_j1_3f2_20_1_var = "var_j1_3f2_20_1_var";

        public static string var_j1_3_21_1_var = "var_j1_3_21_1_var";

        public static string var_j1_3f2_21_1_var = "var_j1_3f2_21_1_var";

        public static string var_j1_3_22_1_var = "var_j1_3_22_1_var";

        public static string var_j1_3f2_22_1_var = "var_j1_3f2_22_1_var";

        public static string var_j1_3_23_1_var = "var_j1_3_23_1_var";

        public static string var_j1_3f2_23_1_var = "var_j1_3f2_23_1_var";

        public static string var_j1_3_24_1_var = "var_j1_3_24_1_var";

        public static string var_j1_3f2_24_1_var = "var_j1_3f2_24_1_var";

        public static string var_j1_3_25_1_var = "var_j1_3_25_1_var";

        public static string var_j1_3f2_25_1_var = "var_j1_3f2_25_1_var";

        public static string var_j1_3_26_1_var = "var_j1_3_26_1_var";

        public static string var_j1_3f2_26_1_var = "var_j1_3f2_26_1_var";

        public static string var_j1_3_27_1_var = "var_j1_3_27_1_var";

        public static string var_j1_3f2_27_1_var = "var_j1_3f2_27_1_var";

        public static string var_j1_3_28_1_var = "var_j1_3_28_1_var";

        public static string var_j1_3f2_28_1_var = "var_j1_3f2_28_1_var";

        /// <summary>
        /// The pair for n = 29 is followed by n = 31. The k = 1 keys for 30 are declared with the
        /// other 3, 12 and 30 keys further down.
        /// </summary>
        public static string var_j1_3_29_1_var = "var_j1_3_29_1_var";

        public static string var_j1_3f2_29_1_var = "var_j1_3f2_29_1_var";

        public static string var_j1_3_31_1_var = "var_j1_3_31_1_var";

        public static string var_j1_3f2_31_1_var = "var_j1_3f2_31_1_var";

        public static string var_j1_3_32_1_var = "var_j1_3_32_1_var";

        public static string var_j1_3f2_32_1_var = "var_j1_3f2_32_1_var";

        public static string var_j1_3_33_1_var = "var_j1_3_33_1_var";

        public static string var_j1_3f2_33_1_var = "var_j1_3f2_33_1_var";

        public static string var_j1_3_34_1_var = "var_j1_3_34_1_var";

        public static string var_j1_3f2_34_1_var = "var_j1_3f2_34_1_var";

        public static string var_j1_3_35_1_var = "var_j1_3_35_1_var";

        public static string var_j1_3f2_35_1_var = "var_j1_3f2_35_1_var";

        public static string var_j1_3_36_1_var = "var_j1_3_36_1_var";

        public static string var_j1_3f2_36_1_var = "var_j1_3f2_36_1_var";

        public static string var_j1_3_37_1_var = "var_j1_3_37_1_var";

        public static string var_j1_3f2_37_1_var = "var_j1_3f2_37_1_var";

        public static string var_j1_3_38_1_var = "var_j1_3_38_1_var";

        public static string var_j1_3f2_38_1_var = "var_j1_3f2_38_1_var";

        public static string var_j1_3_39_1_var = "var_j1_3_39_1_var";

        public static string var_j1_3f2_39_1_var = "var_j1_3f2_39_1_var";

        public static string var_j1_3_40_1_var = "var_j1_3_40_1_var";

        public static string var_j1_3f2_40_1_var = "var_j1_3f2_40_1_var";

        public static string var_j1_3_41_1_var = "var_j1_3_41_1_var";

        public static string var_j1_3f2_41_1_var = "var_j1_3f2_41_1_var";

        public static string var_j1_3_42_1_var = "var_j1_3_42_1_var";

        public static string var_j1_3f2_42_1_var = "var_j1_3f2_42_1_var";

        public static string var_j1_3_43_1_var = "var_j1_3_43_1_var";

        public static string var_j1_3f2_43_1_var = "var_j1_3f2_43_1_var";

        public static string var_j1_3_44_1_var = "var_j1_3_44_1_var";

        public static string var_j1_3f2_44_1_var = "var_j1_3f2_44_1_var";

        public static string var_j1_3_45_1_var = "var_j1_3_45_1_var";

        public static string var_j1_3f2_45_1_var = "var_j1_3f2_45_1_var";

        public static string var_j1_3_46_1_var = "var_j1_3_46_1_var";

        public static string var_j1_3f2_46_1_var = "var_j1_3f2_46_1_var";

        public static string var_j1_3_47_1_var = "var_j1_3_47_1_var";

        public static string var_j1_3f2_47_1_var = "var_j1_3f2_47_1_var";

        public static string var_j1_3_48_1_var = "var_j1_3_48_1_var";

        public static string var_j1_3f2_48_1_var = "var_j1_3f2_48_1_var";

        public static string var_j1_3_49_1_var = "var_j1_3_49_1_var";

        public static string var_j1_3f2_49_1_var = "var_j1_3f2_49_1_var";

        public static string var_j1_3_50_1_var = "var_j1_3_50_1_var";

        public static string var_j1_3f2_50_1_var = "var_j1_3f2_50_1_var";

        public static string var_j1_3_51_1_var = "var_j1_3_51_1_var";

        public static string var_j1_3f2_51_1_var = "var_j1_3f2_51_1_var";

        public static string var_j1_3_52_1_var = "var_j1_3_52_1_var";

        public static string var_j1_3f2_52_1_var = "var_j1_3f2_52_1_var";

        public static string var_j1_3_53_1_var = "var_j1_3_53_1_var";

        public static string var_j1_3f2_53_1_var = "var_j1_3f2_53_1_var";

        public static string var_j1_3_54_1_var = "var_j1_3_54_1_var";

        public static string var_j1_3f2_54_1_var = "var_j1_3f2_54_1_var";

        public static string var_j1_3_55_1_var = "var_j1_3_55_1_var";

        public static string var_j1_3f2_55_1_var = "var_j1_3f2_55_1_var";

        public static string var_j1_3_56_1_var = "var_j1_3_56_1_var";

        public static string var_j1_3f2_56_1_var = "var_j1_3f2_56_1_var";

        public static string var_j1_3_57_1_var = "var_j1_3_57_1_var";

        public static string var_j1_3f2_57_1_var = "var_j1_3f2_57_1_var";

        /// <summary>
        /// The pair for n = 58 is followed by n = 60. The k = 1 keys for 59 are declared
        /// separately, together with those for 62, at the end of this run.
        /// </summary>
        public static string var_j1_3_58_1_var = "var_j1_3_58_1_var";

        public static string var_j1_3f2_58_1_var = "var_j1_3f2_58_1_var";

        public static string var_j1_3_60_1_var = "var_j1_3_60_1_var";

        public static string var_j1_3f2_60_1_var = "var_j1_3f2_60_1_var";

        public static string var_j1_3_61_1_var = "var_j1_3_61_1_var";

        public static string var_j1_3f2_61_1_var = "var_j1_3f2_61_1_var";

        /// <summary>
        /// The pairing continues for 65 to 73 with equal n. Unlike the runs for higher k, 72
        /// appears here in sequence with a key in both groups.
        /// </summary>
        public static string var_j1_3_65_1_var = "var_j1_3_65_1_var";

        public static string var_j1_3f2_65_1_var = "var_j1_3f2_65_1_var";

        public static string var_j1_3_66_1_var = "var_j1_3_66_1_var";

        public static string var_j1_3f2_66_1_var = "var_j1_3f2_66_1_var";

        public static string var_j1_3_68_1_var = "var_j1_3_68_1_var";

        public static string var_j1_3f2_68_1_var = "var_j1_3f2_68_1_var";

        public static string var_j1_3_69_1_var = "var_j1_3_69_1_var";

        public static string var_j1_3f2_69_1_var = "var_j1_3f2_69_1_var";

        public static string var_j1_3_70_1_var = "var_j1_3_70_1_var";

        public static string var_j1_3f2_70_1_var = "var_j1_3f2_70_1_var";

        public static string var_j1_3_71_1_var = "var_j1_3_71_1_var";

        public static string var_j1_3f2_71_1_var = "var_j1_3f2_71_1_var";

        public static string var_j1_3_72_1_var = "var_j1_3_72_1_var";

        public static string var_j1_3f2_72_1_var = "var_j1_3f2_72_1_var";

        public static string var_j1_3_64_1_var = "var_j1_3_64_1_var";

        public static string var_j1_3f2_64_1_var = "var_j1_3f2_64_1_var";

        public static string var_j1_3_67_1_var = "var_j1_3_67_1_var";

        public static string var_j1_3f2_67_1_var = "var_j1_3f2_67_1_var";

        public static string var_j1_3_73_1_var = "var_j1_3_73_1_var";

        public static string var_j1_3f2_73_1_var = "var_j1_3f2_73_1_var";

        /// <summary>
        /// 74, 75 and 76 appear for j1_3 only, without a j1_3f2 partner. From 77 the partner takes
        /// an n three lower, so var_j1_3_77_1_var is followed by var_j1_3f2_74_1_var, and
        /// var_j1_3_78_1_var by var_j1_3f2_75_1_var.
        /// </summary>
        public static string var_j1_3_74_1_var = "var_j1_3_74_1_var";

        public static string var_j1_3_75_1_var = "var_j1_3_75_1_var";

        public static string var_j1_3_76_1_var = "var_j1_3_76_1_var";

        public static string var_j1_3_77_1_var = "var_j1_3_77_1_var";

        public static string var_j1_3f2_74_1_var = "var_j1_3f2_74_1_var";

        public static string var_j1_3_78_1_var = "var_j1_3_78_1_var";

        public static string var_j1_3f2_75_1_var = "var_j1_3f2_75_1_var";

        /// <summary>
        /// n = 59 and 62 were left out of the paired sequence above. They are declared here as two
        /// j1_3 keys followed by their two j1_3f2 partners.
        /// </summary>
        public static string var_j1_3_59_1_var = "var_j1_3_59_1_var";

        public static string var_j1_3_62_1_var = "var_j1_3_62_1_var";

        public static string var_j1_3f2_59_1_var = "var_j1_3f2_59_1_var";

        public static string var_j1_3f2_62_1_var = "var_j1_3f2_62_1_var";


        /// <summary>
        /// Same pairing for j2_3: each j2_3 key with k = 1 is followed by the j2_3f key of equal n.
        /// This covers n = 4 to 65 without 12 and 30, then 68, 66, 67, 71, 72, 74 to 78, 70, 73 and
        /// 79.
        /// </summary>
        public static string var_j2_3_4_1_var = "var_j2_3_4_1_var";

        public static string var_j2_3f_4_1_var = "var_j2_3f_4_1_var";

        public static string var_j2_3_5_1_var = "var_j2_3_5_1_var";

        public static string var_j2_3f_5_1_var = "var_j2_3f_5_1_var";

        public static string var_j2_3_6_1_var = "var_j2_3_6_1_var";

        public static string var_j2_3f_6_1_var = "var_j2_3f_6_1_var";

        public static string var_j2_3_7_1_var = "var_j2_3_7_1_var";

        public static string var_j2_3f_7_1_var = "var_j2_3f_7_1_var";

        public static string var_j2_3_8_1_var = "var_j2_3_8_1_var";

        public static string var_j2_3f_8_1_var = "var_j2_3f_8_1_var";

        public static string var_j2_3_9_1_var = "var_j2_3_9_1_var";

        public static string var_j2_3f_9_1_var = "var_j2_3f_9_1_var";

        public static string var_j2_3_10_1_var = "var_j2_3_10_1_var";

        public static string var_j2_3f_10_1_var = "var_j2_3f_10_1_var";

        /// <summary>
        /// The pair for n = 11 is followed by n = 13, as in the j1_3 run. The k = 1 keys for 12 and
        /// 30 come later with the other high-k n values.
        /// </summary>
        public static string var_j2_3_11_1_var = "var_j2_3_11_1_var";

        public static string var_j2_3f_11_1_var = "var_j2_3f_11_1_var";

        public static string var_j2_3_13_1_var = "var_j2_3_13_1_var";

        public static string var_j2_3f_13_1_var = "var_j2_3f_13_1_var";

        public static string var_j2_3_14_1_var = "var_j2_3_14_1_var";

        public static string var_j2_3f_14_1_var = "var_j2_3f_14_1_var";

        public static string var_j2_3_15_1_var = "var_j2_3_15_1_var";

        public static string var_j2_3f_15_1_var = "var_j2_3f_15_1_var";

        public static string var_j2_3_16_1_var = "var_j2_3_16_1_var";

        public static string var_j2_3f_16_1_var = "var_j2_3f_16_1_var";

        public static string var_j2_3_17_1_var = "var_j2_3_17_1_var";

        public static string var_j2_3f_17_1_var = "var_j2_3f_17_1_var";

        public static string var_j2_3_18_1_var = "var_j2_3_18_1_var";

        public static string var_j2_3f_18_1_var = "var_j2_3f_18_1_var";

        public static string var_j2_3_19_1_var = "var_j2_3_19_1_var";

        public static string var_j2_3f_19_1_var = "var_j2_3f_19_1_var";

        public static string var_j2_3_20_1_var = "var_j2_3_20_1_var";

        public static string var_j2_3f_20_1_var = "var_j2_3f_20_1_var";

        public static string var_j2_3_21_1_var = "var_j2_3_21_1_var";

        public static string var_j2_3f_21_1_var = "var_j2_3f_21_1_var";

        public static string var_j2_3_22_1_var = "var_j2_3_22_1_var";

        public static string var_j2_3f_22_1_var = "var_j2_3f_22_1_var";

        public static string var_j2_3_23_1_var = "var_j2_3_23_1_var";

        public static string var_j2_3f_23_1_var = "var_j2_3f_23_1_var";

        public static string var_j2_3_24_1_var = "var_j2_3_24_1_var";

        public static string var_j2_3f_24_1_var = "var_j2_3f_24_1_var";

        public static string var_j2_3_25_1_var = "var_j2_3_25_1_var";

        public static string var_j2_3f_25_1_var = "var_j2_3f_25_1_var";

        public static string var_j2_3_26_1_var = "var_j2_3_26_1_var";

        public static string var_j2_3f_26_1_var = "var_j2_3f_26_1_var";

        public static string var_j2_3_27_1_var = "var_j2_3_27_1_var";

        public static string var_j2_3f_27_1_var = "var_j2_3f_27_1_var";

        public static string var_j2_3_28_1_var = "var_j2_3_28_1_var";

        public static string var_j2_3f_28_1_var = "var_j2_3f_28_1_var";

        public static string var_j2_3_29_1_var = "var_j2_3_29_1_var";

        public static string var_j2_3f_29_1_var = "var_j2_3f_29_1_var";

        public static string var_j2_3_31_1_var = "var_j2_3_31_1_var";

        public static string var_j2_3f_31_1_var = "var_j2_3f_31_1_var";

        public static string var_j2_3_32_1_var = "var_j2_3_32_1_var";

        public static string var_j2_3f_32_1_var = "var_j2_3f_32_1_var";

        public static string var_j2_3_33_1_var = "var_j2_3_33_1_var";

        public static string var_j2_3f_33_1_var = "var_j2_3f_33_1_var";

        public static string var_j2_3_34_1_var = "var_j2_3_34_1_var";

        public static string var_j2_3f_34_1_var = "var_j2_3f_34_1_var";

        public static string var_j2_3_35_1_var = "var_j2_3_35_1_var";

        public static string var_j2_3f_35_1_var = "var_j2_3f_35_1_var";

        public static string var_j2_3_36_1_var = "var_j2_3_36_1_var";

        public static string var_j2_3f_36_1_var = "var_j2_3f_36_1_var";

        public static string var_j2_3_37_1_var = "var_j2_3_37_1_var";

        public static string var_j2_3f_37_1_var = "var_j2_3f_37_1_var";

        public static string var_j2_3_38_1_var = "var_j2_3_38_1_var";

        public static string var_j2_3f_38_1_var = "var_j2_3f_38_1_var";

        public static string var_j2_3_39_1_var = "var_j2_3_39_1_var";

        public static string var_j2_3f_39_1_var = "var_j2_3f_39_1_var";

        public static string var_j2_3_40_1_var = "var_j2_3_40_1_var";

        public static string var_j2_3f_40_1_var = "var_j2_3f_40_1_var";

        public static string var_j2_3_41_1_var = "var_j2_3_41_1_var";

        public static string var_j2_3f_41_1_var = "var_j2_3f_41_1_var";

        public static string var_j2_3_42_1_var = "var_j2_3_42_1_var";

        public static string var_j2_3f_42_1_var = "var_j2_3f_42_1_var";

        public static string var_j2_3_43_1_var = "var_j2_3_43_1_var";

        public static string var_j2_3f_43_1_var = "var_j2_3f_43_1_var";

        public static string var_j2_3_44_1_var = "var_j2_3_44_1_var";

        public static string var_j2_3f_44_1_var = "var_j2_3f_44_1_var";

        public static string var_j2_3_45_1_var = "var_j2_3_45_1_var";

        public static string var_j2_3f_45_1_var = "var_j2_3f_45_1_var";

        public static string var_j2_3_46_1_var = "var_j2_3_46_1_var";

        public static string var_j2_3f_46_1_var = "var_j2_3f_46_1_var";

        public static string var_j2_3_47_1_var = "var_j2_3_47_1_var";

        public static string var_j2_3f_47_1_var = "var_j2_3f_47_1_var";

        public static string var_j2_3_48_1_var = "var_j2_3_48_1_var";

        public static string var_j2_3f_48_1_var = "var_j2_3f_48_1_var";

        public static string var_j2_3_49_1_var = "var_j2_3_49_1_var";

        public static string var_j2_3f_49_1_var = "var_j2_3f_49_1_var";

        public static string var_j2_3_50_1_var = "var_j2_3_50_1_var";

        public static string var_j2_3f_50_1_var = "var_j2_3f_50_1_var";

        public static string var_j2_3_51_1_var = "var_j2_3_51_1_var";

        public static string var_j2_3f_51_1_var = "var_j2_3f_51_1_var";

        public static string var_j2_3_52_1_var = "var_j2_3_52_1_var";

        public static string var_j2_3f_52_1_var = "var_j2_3f_52_1_var";

        public static string var_j2_3_53_1_var = "var_j2_3_53_1_var";

        public static string var_j2_3f_53_1_var = "var_j2_3f_53_1_var";

        public static string var_j2_3_54_1_var = "var_j2_3_54_1_var";

        public static string var_j2_3f_54_1_var = "var_j2_3f_54_1_var";

        public static string var_j2_3_55_1_var = "var_j2_3_55_1_var";

        public static string var_j2_3f_55_1_var = "var_j2_3f_55_1_var";

        public static string var_j2_3_56_1_var = "var_j2_3_56_1_var";

        public static string var_j2_3f_56_1_var = "var_j2_3f_56_1_var";

        public static string var_j2_3_57_1_var = "var_j2_3_57_1_var";

        public static string var_j2_3f_57_1_var = "var_j2_3f_57_1_var";

        public static string var_j2_3_58_1_var = "var_j2_3_58_1_var";

        public static string var_j2_3f_58_1_var = "var_j2_3f_58_1_var";

        public static string var_j2_3_59_1_var = "var_j2_3_59_1_var";

        public static string var_j2_3f_59_1_var = "var_j2_3f_59_1_var";

        public static string var_j2_3_60_1_var = "var_j2_3_60_1_var";

        public static string var_j2_3f_60_1_var = "var_j2_3f_60_1_var";

        public static string var_j2_3_61_1_var = "var_j2_3_61_1_var";

        public static string var_j2_3f_61_1_var = "var_j2_3f_61_1_var";

        public static string var_j2_3_62_1_var = "var_j2_3_62_1_var";

        public static string var_j2_3f_62_1_var = "var_j2_3f_62_1_var";

        public static string var_j2_3_63_1_var = "var_j2_3_63_1_var";

        public static string var_j2_3f_63_1_var = "var_j2_3f_63_1_var";

        public static string var_j2_3_64_1_var = "var_j2_3_64_1_var";

        public static string var_j2_3f_64_1_var = "var_j2_3f_64_1_var";

        public static string var_j2_3_65_1_var = "var_j2_3_65_1_var";

        public static string var_j2_3f_65_1_var = "var_j2_3f_65_1_var";

        /// <summary>
        /// 68 is declared before 66 and 67. The j2_3 runs for higher k keep 68 in the group with 3,
        /// 12 and 30.
        /// </summary>
        public static string var_j2_3_68_1_var = "var_j2_3_68_1_var";

        public static string var_j2_3f_68_1_var = "var_j2_3f_68_1_var";

        public static string var_j2_3_66_1_var = "var_j2_3_66_1_var";

        public static string var_j2_3f_66_1_var = "var_j2_3f_66_1_var";

        public static string var_j2_3_67_1_var = "var_j2_3_67_1_var";

        public static string var_j2_3f_67_1_var = "var_j2_3f_67_1_var";

        public static string var_j2_3_71_1_var = "var_j2_3_71_1_var";

        public static string var_j2_3f_71_1_var = "var_j2_3f_71_1_var";

        public static string var_j2_3_72_1_var = "var_j2_3_72_1_var";

        public static string var_j2_3f_72_1_var = "var_j2_3f_72_1_var";

        public static string var_j2_3_74_1_var = "var_j2_3_74_1_var";

        public static string var_j2_3f_74_1_var = "var_j2_3f_74_1_var";

        public static string var_j2_3_75_1_var = "var_j2_3_75_1_var";

        public static string var_j2_3f_75_1_var = "var_j2_3f_75_1_var";

        /// <summary>
        /// Unlike the runs for k = 2 to 5, here both j2_3 and j2_3f have an ordinary n = 76 key
        /// with k = 1, declared as an adjacent pair.
        /// </summary>
        public static string var_j2_3_76_1_var = "var_j2_3_76_1_var";

        public static string var_j2_3f_76_1_var = "var_j2_3f_76_1_var";

        public static string var_j2_3_77_1_var = "var_j2_3_77_1_var";

        public static string var_j2_3f_77_1_var = "var_j2_3f_77_1_var";

        public static string var_j2_3_78_1_var = "var_j2_3_78_1_var";

        public static string var_j2_3f_78_1_var = "var_j2_3f_78_1_var";

        public static string var_j2_3_70_1_var = "var_j2_3_70_1_var";

        public static string var_j2_3f_70_1_var = "var_j2_3f_70_1_var";

        public static string var_j2_3_73_1_var = "var_j2_3_73_1_var";

        public static string var_j2_3f_73_1_var = "var_j2_3f_73_1_var";

        public static string var_j2_3_79_1_var = "var_j2_3_79_1_var";

        public static string var_j2_3f_79_1_var = "var_j2_3f_79_1_var";

        /// <summary>
        /// 80, 81 and 82 appear for j2_3 only. From 83 the j2_3f partner is three lower, so
        /// var_j2_3_83_1_var lines up with var_j2_3f_80_1_var, and var_j2_3_84_1_var with
        /// var_j2_3f_81_1_var.
        /// </summary>
        public static string var_j2_3_80_1_var = "var_j2_3_80_1_var";

        public static string var_j2_3_81_1_var = "var_j2_3_81_1_var";

        public static string var_j2_3_82_1_var = "var_j2_3_82_1_var";

        public static string var_j2_3_83_1_var = "var_j2_3_83_1_var";

        public static string var_j2_3f_80_1_var = "var_j2_3f_80_1_var";

        public static string var_j2_3_84_1_var = "var_j2_3_84_1_var";

        public static string var_j2_3f_81_1_var = "var_j2_3f_81_1_var";


        /// <summary>
        /// Holds the j1_3 k = 1 keys for the n values used by the k = 2 to 5 runs (3, 12, 30, 80 to
        /// 82, 84 to 91 and 93), each followed by its j1_3f2 partner. The n = 3 key here is
        /// followed by var_j1_3f2_2_1_var, whose n is two lower. This is a different key from the
        /// var_j1_3f2_3_1_var declared earlier.
        /// </summary>
        public static string var_j1_3_3_1_var = "var_j1_3_3_1_var";

        public static string var_j1_3f2_2_1_var = "var_j1_3f2_2_1_var";

        public static string var_j1_3_12_1_var = "var_j1_3_12_1_var";

        public static string var_j1_3f2_12_1_var = "var_j1_3f2_12_1_var";

        public static string var_j1_3_30_1_var = "var_j1_3_30_1_var";

        public static string var_j1_3f2_30_1_var = "var_j1_3f2_30_1_var";

        /// <summary>
        /// 80 pairs with j1_3f2 77, so the three-lower offset also holds at k = 1.
        /// </summary>
        public static string var_j1_3_80_1_var = "var_j1_3_80_1_var";

        public static string var_j1_3f2_77_1_var = "var_j1_3f2_77_1_var";

        public static string var_j1_3_81_1_var = "var_j1_3_81_1_var";

        public static string var_j1_3f2_78_1_var = "var_j1_3f2_78_1_var";

        public static string var_j1_3_82_1_var = "var_j1_3_82_1_var";

        public static string var_j1_3f2_79_1_var = "var_j1_3f2_79_1_var";

        public static string var_j1_3_85_1_var = "var_j1_3_85_1_var";

        public static string var_j1_3_86_1_var = "var_j1_3_86_1_var";

        public static string var_j1_3_88_1_var = "var_j1_3_88_1_var";

        public static string var_j1_3_89_1_var = "var_j1_3_89_1_var";

        public static string var_j1_3_90_1_var = "var_j1_3_90_1_var";

        public static string var_j1_3_91_1_var = "var_j1_3_91_1_var";

        public static string var_j1_3f2_82_1_var = "var_j1_3f2_82_1_var";

        public static string var_j1_3f2_83_1_var = "var_j1_3f2_83_1_var";

        public static string var_j1_3f2_85_1_var = "var_j1_3f2_85_1_var";

        public static string var_j1_3f2_86_1_var = "var_j1_3f2_86_1_var";

        public static string var_j1_3f2_87_1_var = "var_j1_3f2_87_1_var";

        public static string var_j1_3f2_88_1_var = "var_j1_3f2_88_1_var";

        public static string var_j1_3_84_1_var = "var_j1_3_84_1_var";

        public static string var_j1_3_87_1_var = "var_j1_3_87_1_var";

        public static string var_j1_3f2_81_1_var = "var_j1_3f2_81_1_var";

        public static string var_j1_3f2_84_1_var = "var_j1_3f2_84_1_var";

        /// <summary>
        /// 93 with j1_3f2 90 ends the run, matching the highest pair in the runs for higher k.
        /// </summary>
        public static string var_j1_3_93_1_var = "var_j1_3_93_1_var";

        public static string var_j1_3f2_90_1_var = "var_j1_3f2_90_1_var";


        /// <summary>
        /// The j2_3 counterpart: n = 3, 12, 30, 86 to 88, 90 to 97 and 99, each with a j2_3f
        /// partner. The partner's n is equal up to 30 and three lower from 86 up. The last entry,
        /// var_j2_3f_96_1_var, is the partner of 99.
        /// </summary>
        public static string var_j2_3_3_1_var = "var_j2_3_3_1_var";

        public static string var_j2_3f_3_1_var = "var_j2_3f_3_1_var";

        public static string var_j2_3_12_1_var = "var_j2_3_12_1_var";

        public static string var_j2_3f_12_1_var = "var_j2_3f_12_1_var";

        public static string var_j2_3_30_1_var = "var_j2_3_30_1_var";

        public static string var_j2_3f_30_1_var = "var_j2_3f_30_1_var";

        public static string var_j2_3_86_1_var = "var_j2_3_86_1_var";

        public static string var_j2_3f_83_1_var = "var_j2_3f_83_1_var";

        public static string var_j2_3_87_1_var = "var_j2_3_87_1_var";

        public static string var_j2_3f_84_1_var = "var_j2_3f_84_1_var";

        public static string var_j2_3_88_1_var = "var_j2_3_88_1_var";

        public static string var_j2_3f_85_1_var = "var_j2_3f_85_1_var";

        /// <summary>
        /// Six j2_3 keys (91, 92 and 94 to 97) are followed by their six j2_3f partners (88, 89 and
        /// 91 to 94), the same batch layout as the k = 4 and k = 5 runs.
        /// </summary>
        public static string var_j2_3_91_1_var = "var_j2_3_91_1_var";

        public static string var_j2_3_92_1_var = "var_j2_3_92_1_var";

        public static string var_j2_3_94_1_var = "var_j2_3_94_1_var";

        public static string var_j2_3_95_1_var = "var_j2_3_95_1_var";

        public static string var_j2_3_96_1_var = "var_j2_3_96_1_var";

        public static string var_j2_3_97_1_var = "var_j2_3_97_1_var";

        public static string var_j2_3f_88_1_var = "var_j2_3f_88_1_var";

        public static string var_j2_3f_89_1_var = "var_j2_3f_89_1_var";

        public static string var_j2_3f_91_1_var = "var_j2_3f_91_1_var";

        public static string var_j2_3f_92_1_var = "var_j2_3f_92_1_var";

        public static string var_j2_3f_93_1_var = "var_j2_3f_93_1_var";

        public static string var_j2_3f_94_1_var = "var_j2_3f_94_1_var";

        public static string var_j2_3_90_1_var = "var_j2_3_90_1_var";

        public static string var_j2_3_93_1_var = "var_j2_3_93_1_var";

        public static string var_j2_3f_87_1_var = "var_j2_3f_87_1_var";

        public static string var_j2_3f_90_1_var = "var_j2_3f_90_1_var";

        public static string var_j2_3_99_1_var = "var_j2_3_99_1_var";

        public static string var_j2_3f_96_1_var = "var_j2_3f_96_1_var";

        /// <summary>
        /// j1_3 keys with k = 2 for n = 4 to 61 except 12 and 30, in ascending order with no j1_3f2
        /// keys between them. This run and the one at var_j1_3_3_2_var together hold every j1_3 k =
        /// 2 key except n = 72, which is var_j1_3_72_2_var further down.
        /// </summary>
        public static string var_j1_3_4_2_var = "var_j1_3_4_2_var";

        public static string var_j1_3_5_2_var = "var_j1_3_5_2_var";

        public static string var_j1_3_6_2_var = "var_j1_3_6_2_var";

        public static string var_j1_3_7_2_var = "var_j1_3_7_2_var";

        public static string var_j1_3_8_2_var = "var_j1_3_8_2_var";

        public static string var_j1_3_9_2_var = "var_j1_3_9_2_var";

        public static string var_j1_3_10_2_var = "var_j1_3_10_2_var";

        /// <summary>
        /// The key for 11 is followed by 13. The k = 2 key for 12 is var_j1_3_12_2_var in the
        /// earlier j1_3 run.
        /// </summary>
        public static string var_j1_3_11_2_var = "var_j1_3_11_2_var";

        public static string var_j1_3_13_2_var = "var_j1_3_13_2_var";

        public static string var_j1_3_14_2_var = "var_j1_3_14_2_var";

        public static string var_j1_3_15_2_var = "var_j1_3_15_2_var";

        public static string var_j1_3_16_2_var = "var_j1_3_16_2_var";

        public static string var_j1_3_17_2_var = "var_j1_3_17_2_var";

        public static string var_j1_3_18_2_var = "var_j1_3_18_2_var";

        public static string var_j1_3_19_2_var = "var_j1_3_19_2_var";

        public static string var_j1_3_20_2_var = "var_j1_3_20_2_var";

        public static string var_j1_3_21_2_var = "var_j1_3_21_2_var";

        public static string var_j1_3_22_2_var = "var_j1_3_22_2_var";

        public static string var_j1_3_23_2_var = "var_j1_3_23_2_var";

        public static string var_j1_3_24_2_var = "var_j1_3_24_2_var";

        public static string var_j1_3_25_2_var = "var_j1_3_25_2_var";

        public static string var_j1_3_26_2_var = "var_j1_3_26_2_var";

        public static string var_j1_3_27_2_var = "var_j1_3_27_2_var";

        public static string var_j1_3_28_2_var = "var_j1_3_28_2_var";

        /// <summary>
        /// The key for 29 is followed by 31, because 30's k = 2 key is in the earlier run.
        /// </summary>
        public static string var_j1_3_29_2_var = "var_j1_3_29_2_var";

        public static string var_j1_3_31_2_var = "var_j1_3_31_2_var";

        public static string var_j1_3_32_2_var = "var_j1_3_32_2_var";

        public static string var_j1_3_33_2_var = "var_j1_3_33_2_var";

        public static string var_j1_3_34_2_var = "var_j1_3_34_2_var";

        public static string var_j1_3_35_2_var = "var_j1_3_35_2_var";

        public static string var_j1_3_36_2_var = "var_j1_3_36_2_var";

        public static string var_j1_3_37_2_var = "var_j1_3_37_2_var";

        public static string var_j1_3_38_2_var = "var_j1_3_38_2_var";

        public static string var_j1_3_39_2_var = "var_j1_3_39_2_var";

        public static string var_j1_3_40_2_var = "var_j1_3_40_2_var";

        public static string var_j1_3_41_2_var = "var_j1_3_41_2_var";

        public static string var_j1_3_42_2_var = "var_j1_3_42_2_var";

        public static string var_j1_3_43_2_var = "var_j1_3_43_2_var";

        public static string var_j1_3_44_2_var = "var_j1_3_44_2_var";

        public static string var_j1_3_45_2_var = "var_j1_3_45_2_var";

        public static string var_j1_3_46_2_var = "var_j1_3_46_2_var";

        public static string var_j1_3_47_2_var = "var_j1_3_47_2_var";

        public static string var_j1_3_48_2_var = "var_j1_3_48_2_var";

        public static string var_j1_3_49_2_var = "var_j1_3_49_2_var";

        public static string var_j1_3_50_2_var = "var_j1_3_50_2_var";

        public static string var_j1_3_51_2_var = "var_j1_3_51_2_var";

        public static string var_j1_3_52_2_var = "var_j1_3_52_2_var";

        public static string var_j1_3_53_2_var = "var_j1_3_53_2_var";

        public static string var_j1_3_54_2_var = "var_j1_3_54_2_var";

        public static string var_j1_3_55_2_var = "var_j1_3_55_2_var";

        public static string var_j1_3_56_2_var = "var_j1_3_56_2_var";

        public static string var_j1_3_57_2_var = "var_j1_3_57_2_var";

        public static string var_j1_3_58_2_var = "var_j1_3_58_2_var";

        public static string var_j1_3_59_2_var = "var_j1_3_59_2_var";

        public static string var_j1_3_60_2_var = "var_j1_3_60_2_var";

        public static string var_j1_3_61_2_var = "var_j1_3_61_2_var";

        /// <summary>
        /// j2_3 keys with k = 2 for n = 4 to 67 except 12 and 30, then 76 and 78. n = 76 also has
        /// var_j2_3f_76_2_var in the earlier j2_3 run, so both a j2_3 and a j2_3f key exist for n =
        /// 76 at k = 2.
        /// </summary>
        public static string var_j2_3_4_2_var = "var_j2_3_4_2_var";

        public static string var_j2_3_5_2_var = "var_j2_3_5_2_var";

        public static string var_j2_3_6_2_var = "var_j2_3_6_2_var";

        public static string var_j2_3_7_2_var = "var_j2_3_7_2_var";

        public static string var_j2_3_8_2_var = "var_j2_3_8_2_var";

        public static string var_j2_3_9_2_var = "var_j2_3_9_2_var";

        public static string var_j2_3_10_2_var = "var_j2_3_10_2_var";

        public static string var_j2_3_11_2_var = "var_j2_3_11_2_var";

        public static string var_j2_3_13_2_var = "var_j2_3_13_2_var";

        public static string var_j2_3_14_2_var = "var_j2_3_14_2_var";

        public static string var_j2_3_15_2_var = "var_j2_3_15_2_var";

        public static string var_j2_3_16_2_var = "var_j2_3_16_2_var";

        public static string var_j2_3_17_2_var = "var_j2_3_17_2_var";

        public static string var_j2_3_18_2_var = "var_j2_3_18_2_var";

        public static string var_j2_3_19_2_var = "var_j2_3_19_2_var";

        public static string var_j2_3_20_2_var = "var_j2_3_20_2_var";

        public static string var_j2_3_21_2_var = "var_j2_3_21_2_var";

        public static string var_j2_3_22_2_var = "var_j2_3_22_2_var";

        public static string var_j2_3_23_2_var = "var_j2_3_23_2_var";

        public static string var_j2_3_24_2_var = "var_j2_3_24_2_var";

        public static string var_j2_3_25_2_var = "var_j2_3_25_2_var";

        public static string var_j2_3_26_2_var = "var_j2_3_26_2_var";

        public static string var_j2_3_27_2_var = "var_j2_3_27_2_var";

        public static string var_j2_3_28_2_var = "var_j2_3_28_2_var";

        public static string var_j2_3_29_2_var = "var_j2_3_29_2_var";

        public static string var_j2_3_31_2_var = "var_j2_3_31_2_var";

        public static string var_j2_3_32_2_var = "var_j2_3_32_2_var";

        public static string var_j2_3_33_2_var = "var_j2_3_33_2_var";

        public static string var_j2_3_34_2_var = "var_j2_3_34_2_var";

        public static string var_j2_3_35_2_var = "var_j2_3_35_2_var";

        public static string var_j2_3_36_2_var = "var_j2_3_36_2_var";

        public static string var_j2_3_37_2_var = "var_j2_3_37_2_var";

        public static string var_j2_3_38_2_var = "var_j2_3_38_2_var";

        public static string var_j2_3_39_2_var = "var_j2_3_39_2_var";

        public static string var_j2_3_40_2_var = "var_j2_3_40_2_var";

        public static string var_j2_3_41_2_var = "var_j2_3_41_2_var";

        public static string var_j2_3_42_2_var = "var_j2_3_42_2_var";

        public static string var_j2_3_43_2_var = "var_j2_3_43_2_var";

        public static string var_j2_3_44_2_var = "var_j2_3_44_2_var";

        public static string var_j2_3_45_2_var = "var_j2_3_45_2_var";

        public static string var_j2_3_46_2_var = "var_j2_3_46_2_var";

        public static string var_j2_3_47_2_var = "var_j2_3_47_2_var";

        public static string var_j2_3_48_2_var = "var_j2_3_48_2_var";

        public static string var_j2_3_49_2_var = "var_j2_3_49_2_var";

        public static string var_j2_3_50_2_var = "var_j2_3_50_2_var";

        public static string var_j2_3_51_2_var = "var_j2_3_51_2_var";

        public static string var_j2_3_52_2_var = "var_j2_3_52_2_var";

        public static string var_j2_3_53_2_var = "var_j2_3_53_2_var";

        public static string var_j2_3_54_2_var = "var_j2_3_54_2_var";

        public static string var_j2_3_55_2_var = "var_j2_3_55_2_var";

        public static string var_j2_3_56_2_var = "var_j2_3_56_2_var";

        public static string var_j2_3_57_2_var = "var_j2_3_57_2_var";

        public static string var_j2_3_58_2_var = "var_j2_3_58_2_var";

        public static string var_j2_3_59_2_var = "var_j2_3_59_2_var";

        public static string var_j2_3_60_2_var = "var_j2_3_60_2_var";

        public static string var_j2_3_61_2_var = "var_j2_3_61_2_var";

        public static string var_j2_3_62_2_var = "var_j2_3_62_2_var";

        public static string var_j2_3_63_2_var = "var_j2_3_63_2_var";

        public static string var_j2_3_64_2_var = "var_j2_3_64_2_var";

        public static string var_j2_3_65_2_var = "var_j2_3_65_2_var";

        public static string var_j2_3_66_2_var = "var_j2_3_66_2_var";

        public static string var_j2_3_67_2_var = "var_j2_3_67_2_var";

        /// <summary>
        /// The ordinary j2_3 key for n = 76 at k = 2. Its text differs from var_j2_3f_76_2_var only
        /// by the f, so the two must not be swapped when one is edited.
        /// </summary>
        public static string var_j2_3_76_2_var = "var_j2_3_76_2_var";

        public static string var_j2_3_78_2_var = "var_j2_3_78_2_var";



        /// <summary>
        /// Repeats the n list of the j1_3 k = 2 run at var_j1_3_4_2_var with k = 3 and adds 72 at
        /// the end, so at k = 3 the 72 key sits with its neighbours.
        /// </summary>
        public static string var_j1_3_4_3_var = "var_j1_3_4_3_var";

        public static string var_j1_3_5_3_var = "var_j1_3_5_3_var";

        public static string var_j1_3_6_3_var = "var_j1_3_6_3_var";

        public static string var_j1_3_7_3_var = "var_j1_3_7_3_var";

        public static string var_j1_3_8_3_var = "var_j1_3_8_3_var";

        public static string var_j1_3_9_3_var = "var_j1_3_9_3_var";

        public static string var_j1_3_10_3_var = "var_j1_3_10_3_var";

        public static string var_j1_3_11_3_var = "var_j1_3_11_3_var";

        public static string var_j1_3_13_3_var = "var_j1_3_13_3_var";

        public static string var_j1_3_14_3_var = "var_j1_3_14_3_var";

        public static string var_j1_3_15_3_var = "var_j1_3_15_3_var";

        public static string var_j1_3_16_3_var = "var_j1_3_16_3_var";

        public static string var_j1_3_17_3_var = "var_j1_3_17_3_var";

        public static string var_j1_3_18_3_var = "var_j1_3_18_3_var";

        public static string var_j1_3_19_3_var = "var_j1_3_19_3_var";

        public static string var_j1_3_20_3_var = "var_j1_3_20_3_var";

        public static string var_j1_3_21_3_var = "var_j1_3_21_3_var";

        public static string var_j1_3_22_3_var = "var_j1_3_22_3_var";

        public static string var_j1_3_23_3_var = "var_j1_3_23_3_var";

        public static string var_j1_3_24_3_var = "var_j1_3_24_3_var";

        public static string var_j1_3_25_3_var = "var_j1_3_25_3_var";

        public static string var_j1_3_26_3_var = "var_j1_3_26_3_var";

        public static string var_j1_3_27_3_var = "var_j1_3_27_3_var";

        public static string var_j1_3_28_3_var = "var_j1_3_28_3_var";

        public static string var_j1_3_29_3_var = "var_j1_3_29_3_var";

        public static string var_j1_3_31_3_var = "var_j1_3_31_3_var";

        public static string var_j1_3_32_3_var = "var_j1_3_32_3_var";

        public static string var_j1_3_33_3_var = "var_j1_3_33_3_var";

        public static string var_j1_3_34_3_var = "var_j1_3_34_3_var";

        public static string var_j1_3_35_3_var = "var_j1_3_35_3_var";

        public static string var_j1_3_36_3_var = "var_j1_3_36_3_var";

        public static string var_j1_3_37_3_var = "var_j1_3_37_3_var";

        public static string var_j1_3_38_3_var = "var_j1_3_38_3_var";

        public static string var_j1_3_39_3_var = "var_j1_3_39_3_var";

        public static string var_j1_3_40_3_var = "var_j1_3_40_3_var";

        public static string var_j1_3_41_3_var = "var_j1_3_41_3_var";

        public static string var_j1_3_42_3_var = "var_j1_3_42_3_var";

        public static string var_j1_3_43_3_var = "var_j1_3_43_3_var";

        public static string var_j1_3_44_3_var = "var_j1_3_44_3_var";

        public static string var_j1_3_45_3_var = "var_j1_3_45_3_var";

        public static string var_j1_3_46_3_var = "var_j1_3_46_3_var";

        public static string var_j1_3_47_3_var = "var_j1_3_47_3_var";

        public static string var_j1_3_48_3_var = "var_j1_3_48_3_var";

        public static string var_j1_3_49_3_var = "var_j1_3_49_3_var";

        public static string var_j1_3_50_3_var = "var_j1_3_50_3_var";

        public static string var_j1_3_51_3_var = "var_j1_3_51_3_var";

        public static string var_j1_3_52_3_var = "var_j1_3_52_3_var";

        public static string var_j1_3_53_3_var = "var_j1_3_53_3_var";

        public static string var_j1_3_54_3_var = "var_j1_3_54_3_var";

        public static string var_j1_3_55_3_var = "var_j1_3_55_3_var";

        public static string var_j1_3_56_3_var = "var_j1_3_56_3_var";

        public static string var_j1_3_57_3_var = "var_j1_3_57_3_var";

        public static string var_j1_3_58_3_var = "var_j1_3_58_3_var";

        public static string var_j1_3_59_3_var = "var_j1_3_59_3_var";

        public static string var_j1_3_60_3_var = "var_j1_3_60_3_var";

        public static string var_j1_3_61_3_var = "var_j1_3_61_3_var";

        /// <summary>
        /// Follows 61 directly. The k = 2 form of this key is not in the matching k = 2 run but is
        /// declared later among the j2_3 k = 5 keys as var_j1_3_72_2_var.
        /// </summary>
        public static string var_j1_3_72_3_var = "var_j1_3_72_3_var";

        /// <summary>
        /// j1_3f2 keys with k = 2 for the same n list (4 to 61 without 12 and 30, plus 72). Here k
        /// is one lower than in the j1_3 run just above, matching the interleaved runs where j1_3
        /// with k = 4 sits beside j1_3f2 with k = 3.
        /// </summary>
        public static string var_j1_3f2_4_2_var = "var_j1_3f2_4_2_var";

        public static string var_j1_3f2_5_2_var = "var_j1_3f2_5_2_var";

        public static string var_j1_3f2_6_2_var = "var_j1_3f2_6_2_var";

        public static string var_j1_3f2_7_2_var = "var_j1_3f2_7_2_var";

        public static string var_j1_3f2_8_2_var = "var_j1_3f2_8_2_var";

        public static string var_j1_3f2_9_2_var = "var_j1_3f2_9_2_var";

        public static string var_j1_3f2_10_2_var = "var_j1_3f2_10_2_var";

        public static string var_j1_3f2_11_2_var = "var_j1_3f2_11_2_var";

        public static string var_j1_3f2_13_2_var = "var_j1_3f2_13_2_var";

        public static string var_j1_3f2_14_2_var = "var_j1_3f2_14_2_var";

        public static string var_j1_3f2_15_2_var = "var_j1_3f2_15_2_var";

        public static string var_j1_3f2_16_2_var = "var_j1_3f2_16_2_var";

        public static string var_j1_3f2_17_2_var = "var_j1_3f2_17_2_var";

        public static string var_j1_3f2_18_2_var = "var_j1_3f2_18_2_var";

        public static string var_j1_3f2_19_2_var = "var_j1_3f2_19_2_var";

        public static string var_j1_3f2_20_2_var = "var_j1_3f2_20_2_var";

        public static string var_j1_3f2_21_2_var = "var_j1_3f2_21_2_var";

        public static string var_j1_3f2_22_2_var = "var_j1_3f2_22_2_var";

        public static string var_j1_3f2_23_2_var = "var_j1_3f2_23_2_var";

        public static string var_j1_3f2_24_2_var = "var_j1_3f2_24_2_var";

        public static string var_j1_3f2_25_2_var = "var_j1_3f2_25_2_var";

        public static string var_j1_3f2_26_2_var = "var_j1_3f2_26_2_var";

        public static string var_j1_3f2_27_2_var = "var_j1_3f2_27_2_var";

        public static string var_j1_3f2_28_2_var = "var_j1_3f2_28_2_var";

        public static string var_j1_3f2_29_2_var = "var_j1_3f2_29_2_var";

        public static string var_j1_3f2_31_2_var = "var_j1_3f2_31_2_var";

        public static string var_j1_3f2_32_2_var = "var_j1_3f2_32_2_var";

        public static string var_j1_3f2_33_2_var = "var_j1_3f2_33_2_var";

        public static string var_j1_3f2_34_2_var = "var_j1_3f2_34_2_var";

        public static string var_j1_3f2_35_2_var = "var_j1_3f2_35_2_var";

        public static string var_j1_3f2_36_2_var = "var_j1_3f2_36_2_var";

        public static string var_j1_3f2_37_2_var = "var_j1_3f2_37_2_var";

        public static string var_j1_3f2_38_2_var = "var_j1_3f2_38_2_var";

        public static string var_j1_3f2_39_2_var = "var_j1_3f2_39_2_var";

        public static string var_j1_3f2_40_2_var = "var_j1_3f2_40_2_var";

        public static string var_j1_3f2_41_2_var = "var_j1_3f2_41_2_var";

        public static string var_j1_3f2_42_2_var = "var_j1_3f2_42_2_var";

        public static string var_j1_3f2_43_2_var = "var_j1_3f2_43_2_var";

        public static string var_j1_3f2_44_2_var = "var_j1_3f2_44_2_var";

        public static string var_j1_3f2_45_2_var = "var_j1_3f2_45_2_var";

        public static string var_j1_3f2_46_2_var = "var_j1_3f2_46_2_var";

        public static string var_j1_3f2_47_2_var = "var_j1_3f2_47_2_var";

        public static string var_j1_3f2_48_2_var = "var_j1_3f2_48_2_var";

        public static string var_j1_3f2_49_2_var = "var_j1_3f2_49_2_var";

        public static string var_j1_3f2_50_2_var = "var_j1_3f2_50_2_var";

        public static string var_j1_3f2_51_2_var = "var_j1_3f2_51_2_var";

        public static string var_j1_3f2_52_2_var = "var_j1_3f2_52_2_var";

        public static string var_j1_3f2_53_2_var = "var_j1_3f2_53_2_var";

        public static string var_j1_3f2_54_2_var = "var_j1_3f2_54_2_var";

        public static string var_j1_3f2_55_2_var = "var_j1_3f2_55_2_var";

        public static string var_j1_3f2_56_2_var = "var_j1_3f2_56_2_var";

        public static string var_j1_3f2_57_2_var = "var_j1_3f2_57_2_var";

        public static string var_j1_3f2_58_2_var = "var_j1_3f2_58_2_var";

        public static string var_j1_3f2_59_2_var = "var_j1_3f2_59_2_var";

        public static string var_j1_3f2_60_2_var = "var_j1_3f2_60_2_var";

        public static string var_j1_3f2_61_2_var = "var_j1_3f2_61_2_var";

        /// <summary>
        /// Ends the j1_3f2 k = 2 run with 72, in the same tail position as 72 in the j1_3 k = 3 run
        /// above.
        /// </summary>
        public static string var_j1_3f2_72_2_var = "var_j1_3f2_72_2_var";

        /// <summary>
        /// j2_3 keys with k = 3 for n = 4 to 67 except 12 and 30, then 76 and 78. This is the same
        /// list and order as the j2_3 k = 2 run at var_j2_3_4_2_var.
        /// </summary>
        public static string var_j2_3_4_3_var = "var_j2_3_4_3_var";

        public static string var_j2_3_5_3_var = "var_j2_3_5_3_var";

        public static string var_j2_3_6_3_var = "var_j2_3_6_3_var";

        public static string var_j2_3_7_3_var = "var_j2_3_7_3_var";

        public static string var_j2_3_8_3_var = "var_j2_3_8_3_var";

        public static string var_j2_3_9_3_var = "var_j2_3_9_3_var";

        public static string var_j2_3_10_3_var = "var_j2_3_10_3_var";

        public static string var_j2_3_11_3_var = "var_j2_3_11_3_var";

        public static string var_j2_3_13_3_var = "var_j2_3_13_3_var";

        public static string var_j2_3_14_3_var = "var_j2_3_14_3_var";

        public static string var_j2_3_15_3_var = "var_j2_3_15_3_var";

        public static string var_j2_3_16_3_var = "var_j2_3_16_3_var";

        public static string var_j2_3_17_3_var = "var_j2_3_17_3_var";

        public static string var_j2_3_18_3_var = "var_j2_3_18_3_var";

        public static string var_j2_3_19_3_var = "var_j2_3_19_3_var";

        public static string var_j2_3_20_3_var = "var_j2_3_20_3_var";

        public static string var_j2_3_21_3_var = "var_j2_3_21_3_var";

        public static string var_j2_3_22_3_var = "var_j2_3_22_3_var";

        public static string var_j2_3_23_3_var = "var_j2_3_23_3_var";

        public static string var_j2_3_24_3_var = "var_j2_3_24_3_var";

        public static string var_j2_3_25_3_var = "var_j2_3_25_3_var";

        public static string var_j2_3_26_3_var = "var_j2_3_26_3_var";

        public static string var_j2_3_27_3_var = "var_j2_3_27_3_var";

        public static string var_j2_3_28_3_var = "var_j2_3_28_3_var";

        public static string var_j2_3_29_3_var = "var_j2_3_29_3_var";

        public static string var_j2_3_31_3_var = "var_j2_3_31_3_var";

        public static string var_j2_3_32_3_var = "var_j2_3_32_3_var";

        public static string var_j2_3_33_3_var = "var_j2_3_33_3_var";

        public static string var_j2_3_34_3_var = "var_j2_3_34_3_var";

        public static string var_j2_3_35_3_var = "var_j2_3_35_3_var";

        public static string var_j2_3_36_3_var = "var_j2_3_36_3_var";

        public static string var_j2_3_37_3_var = "var_j2_3_37_3_var";

        public static string var_j2_3_38_3_var = "var_j2_3_38_3_var";

        public static string var_j2_3_39_3_var = "var_j2_3_39_3_var";

        public static string var_j2_3_40_3_var = "var_j2_3_40_3_var";

        public static string var_j2_3_41_3_var = "var_j2_3_41_3_var";

        public static string var_j2_3_42_3_var = "var_j2_3_42_3_var";

        public static string var_j2_3_43_3_var = "var_j2_3_43_3_var";

        public static string var_j2_3_44_3_var = "var_j2_3_44_3_var";

        public static string var_j2_3_45_3_var = "var_j2_3_45_3_var";

        public static string var_j2_3_46_3_var = "var_j2_3_46_3_var";

        public static string var_j2_3_47_3_var = "var_j2_3_47_3_var";

        public static string var_j2_3_48_3_var = "var_j2_3_48_3_var";

        public static string var_j2_3_49_3_var = "var_j2_3_49_3_var";

        public static string var_j2_3_50_3_var = "var_j2_3_50_3_var";

        public static string var_j2_3_51_3_var = "var_j2_3_51_3_var";

        public static string var_j2_3_52_3_var = "var_j2_3_52_3_var";

        public static string var_j2_3_53_3_var = "var_j2_3_53_3_var";

        public static string var_j2_3_54_3_var = "var_j2_3_54_3_var";

        public static string var_j2_3_55_3_var = "var_j2_3_55_3_var";

        public static string var_j2_3_56_3_var = "var_j2_3_56_3_var";

        public static string var_j2_3_57_3_var = "var_j2_3_57_3_var";

        public static string var_j2_3_58_3_var = "var_j2_3_58_3_var";

        public static string var_j2_3_59_3_var = "var_j2_3_59_3_var";

        public static string var_j2_3_60_3_var = "var_j2_3_60_3_var";

        public static string var_j2_3_61_3_var = "var_j2_3_61_3_var";

        public static string var_j2_3_62_3_var = "var_j2_3_62_3_var";

        public static string var_j2_3_63_3_var = "var_j2_3_63_3_var";

        public static string var_j2_3_64_3_var = "var_j2_3_64_3_var";

        public static string var_j2_3_65_3_var = "var_j2_3_65_3_var";

        public static string var_j2_3_66_3_var = "var_j2_3_66_3_var";

        public static string var_j2_3_67_3_var = "var_j2_3_67_3_var";

        /// <summary>
        /// As at k = 2, the ordinary j2_3 key for 76 exists alongside var_j2_3f_76_3_var declared
        /// in the earlier j2_3 run.
        /// </summary>
        public static string var_j2_3_76_3_var = "var_j2_3_76_3_var";

        public static string var_j2_3_78_3_var = "var_j2_3_78_3_var";

        /// <summary>
        /// Declared ahead of the j2_3f k = 2 run that follows, which goes 62, 63, 64, 66, 67
        /// without 65. Placement has no effect on the value, so the j2_3f k = 2 keys still cover 4
        /// to 67 (without 12 and 30) plus 78.
        /// </summary>
        public static string var_j2_3f_65_2_var = "var_j2_3f_65_2_var";

        /// <summary>
        /// j2_3f keys with k = 2, one lower than the j2_3 k = 3 run above, in the same order. Like
        /// that run it ends with 78, but it has no n = 76 entry because the j2_3f_76 k = 2 key is
        /// declared among the j2_3 keys.
        /// </summary>
        public static string var_j2_3f_4_2_var = "var_j2_3f_4_2_var";

        public static string var_j2_3f_5_2_var = "var_j2_3f_5_2_var";

        public static string var_j2_3f_6_2_var = "var_j2_3f_6_2_var";

        public static string var_j2_3f_7_2_var = "var_j2_3f_7_2_var";

        public static string var_j2_3f_8_2_var = "var_j2_3f_8_2_var";

        public static string var_j2_3f_9_2_var = "var_j2_3f_9_2_var";

        public static string var_j2_3f_10_2_var = "var_j2_3f_10_2_var";

        public static string var_j2_3f_11_2_var = "var_j2_3f_11_2_var";

        public static string var_j2_3f_13_2_var = "var_j2_3f_13_2_var";

        public static string var_j2_3f_14_2_var = "var_j2_3f_14_2_var";

        public static string var_j2_3f_15_2_var = "var_j2_3f_15_2_var";

        public static string var_j2_3f_16_2_var = "var_j2_3f_16_2_var";

        public static string var_j2_3f_17_2_var = "var_j2_3f_17_2_var";

        public static string var_j2_3f_18_2_var = "var_j2_3f_18_2_var";

        public static string var_j2_3f_19_2_var = "var_j2_3f_19_2_var";

        public static string var_j2_3f_20_2_var = "var_j2_3f_20_2_var";

        public static string var_j2_3f_21_2_var = "var_j2_3f_21_2_var";

        public static string var_j2_3f_22_2_var = "var_j2_3f_22_2_var";

        public static string var_j2_3f_23_2_var = "var_j2_3f_23_2_var";

        public static string var_j2_3f_24_2_var = "var_j2_3f_24_2_var";

        public static string var_j2_3f_25_2_var = "var_j2_3f_25_2_var";

        public static string var_j2_3f_26_2_var = "var_j2_3f_26_2_var";

        public static string var_j2_3f_27_2_var = "var_j2_3f_27_2_var";

        public static string var_j2_3f_28_2_var = "var_j2_3f_28_2_var";

        public static string var_j2_3f_29_2_var = "var_j2_3f_29_2_var";

        public static string var_j2_3f_31_2_var = "var_j2_3f_31_2_var";

        public static string var_j2_3f_32_2_var = "var_j2_3f_32_2_var";

        public static string var_j2_3f_33_2_var = "var_j2_3f_33_2_var";

        public static string var_j2_3f_34_2_var = "var_j2_3f_34_2_var";

        public static string var_j2_3f_35_2_var = "var_j2_3f_35_2_var";

        public static string var_j2_3f_36_2_var = "var_j2_3f_36_2_var";

        public static string var_j2_3f_37_2_var = "var_j2_3f_37_2_var";

        public static string var_j2_3f_38_2_var = "var_j2_3f_38_2_var";

        public static string var_j2_3f_39_2_var = "var_j2_3f_39_2_var";

        public static string var_j2_3f_40_2_var = "var_j2_3f_40_2_var";

        public static string var_j2_3f_41_2_var = "var_j2_3f_41_2_var";

        public static string var_j2_3f_42_2_var = "var_j2_3f_42_2_var";

        public static string var_j2_3f_43_2_var = "var_j2_3f_43_2_var";

        public static string var_j2_3f_44_2_var = "var_j2_3f_44_2_var";

        public static string var_j2_3f_45_2_var = "var_j2_3f_45_2_var";

        public static string var_j2_3f_46_2_var = "var_j2_3f_46_2_var";

        public static string var_j2_3f_47_2_var = "var_j2_3f_47_2_var";

        public static string var_j2_3f_48_2_var = "var_j2_3f_48_2_var";

        public static string var_j2_3f_49_2_var = "var_j2_3f_49_2_var";

        public static string var_j2_3f_50_2_var = "var_j2_3f_50_2_var";

        public static string var_j2_3f_51_2_var = "var_j2_3f_51_2_var";

        public static string var_j2_3f_52_2_var = "var_j2_3f_52_2_var";

        public static string var_j2_3f_53_2_var = "var_j2_3f_53_2_var";

        public static string var_j2_3f_54_2_var = "var_j2_3f_54_2_var";

        public static string var_j2_3f_55_2_var = "var_j2_3f_55_2_var";

        public static string var_j2_3f_56_2_var = "var_j2_3f_56_2_var";

        public static string var_j2_3f_57_2_var = "var_j2_3f_57_2_var";

        public static string var_j2_3f_58_2_var = "var_j2_3f_58_2_var";

        public static string var_j2_3f_59_2_var = "var_j2_3f_59_2_var";

        public static string var_j2_3f_60_2_var = "var_j2_3f_60_2_var";

        public static string var_j2_3f_61_2_var = "var_j2_3f_61_2_var";

        public static string var_j2_3f_62_2_var = "var_j2_3f_62_2_var";

        public static string var_j2_3f_63_2_var = "var_j2_3f_63_2_var";

        /// <summary>
        /// The key for 64 is followed directly by 66. 65's k = 2 key is the one declared at the
        /// head of this run.
        /// </summary>
        public static string var_j2_3f_64_2_var = "var_j2_3f_64_2_var";

        public static string var_j2_3f_66_2_var = "var_j2_3f_66_2_var";

        public static string var_j2_3f_67_2_var = "var_j2_3f_67_2_var";

        /// <summary>
        /// Ends with 78, as each j2_3f run for k = 2 to 4 does, after 66 and 67.
        /// </summary>
        public static string var_j2_3f_78_2_var = "var_j2_3f_78_2_var";



        /// <summary>
        /// j1_3 keys with k = 4 for n = 4 to 61 except 12 and 30, plus 72. This is the same layout
        /// as the k = 3 run at var_j1_3_4_3_var.
        /// </summary>
        public static string var_j1_3_4_4_var = "var_j1_3_4_4_var";

        public static string var_j1_3_5_4_var = "var_j1_3_5_4_var";

        public static string var_j1_3_6_4_var = "var_j1_3_6_4_var";

        public static string var_j1_3_7_4_var = "var_j1_3_7_4_var";

        public static string var_j1_3_8_4_var = "var_j1_3_8_4_var";

        public static string var_j1_3_9_4_var = "var_j1_3_9_4_var";

        public static string var_j1_3_10_4_var = "var_j1_3_10_4_var";

        public static string var_j1_3_11_4_var = "var_j1_3_11_4_var";

        public static string var_j1_3_13_4_var = "var_j1_3_13_4_var";

        public static string var_j1_3_14_4_var = "var_j1_3_14_4_var";

        public static string var_j1_3_15_4_var = "var_j1_3_15_4_var";

        public static string var_j1_3_16_4_var = "var_j1_3_16_4_var";

        public static string var_j1_3_17_4_var = "var_j1_3_17_4_var";

        public static string var_j1_3_18_4_var = "var_j1_3_18_4_var";

        public static string var_j1_3_19_4_var = "var_j1_3_19_4_var";

        public static string var_j1_3_20_4_var = "var_j1_3_20_4_var";

        public static string var_j1_3_21_4_var = "var_j1_3_21_4_var";

        public static string var_j1_3_22_4_var = "var_j1_3_22_4_var";

        public static string var_j1_3_23_4_var = "var_j1_3_23_4_var";

        public static string var_j1_3_24_4_var = "var_j1_3_24_4_var";

        public static string var_j1_3_25_4_var = "var_j1_3_25_4_var";

        public static string var_j1_3_26_4_var = "var_j1_3_26_4_var";

        public static string var_j1_3_27_4_var = "var_j1_3_27_4_var";

        public static string var_j1_3_28_4_var = "var_j1_3_28_4_var";

        public static string var_j1_3_29_4_var = "var_j1_3_29_4_var";

        public static string var_j1_3_31_4_var = "var_j1_3_31_4_var";

        public static string var_j1_3_32_4_var = "var_j1_3_32_4_var";

        public static string var_j1_3_33_4_var = "var_j1_3_33_4_var";

        public static string var_j1_3_34_4_var = "var_j1_3_34_4_var";

        public static string var_j1_3_35_4_var = "var_j1_3_35_4_var";

        public static string var_j1_3_36_4_var = "var_j1_3_36_4_var";

        public static string var_j1_3_37_4_var = "var_j1_3_37_4_var";

        public static string var_j1_3_38_4_var = "var_j1_3_38_4_var";

        public static string var_j1_3_39_4_var = "var_j1_3_39_4_var";

        public static string var_j1_3_40_4_var = "var_j1_3_40_4_var";

        public static string var_j1_3_41_4_var = "var_j1_3_41_4_var";

        public static string var_j1_3_42_4_var = "var_j1_3_42_4_var";

        public static string var_j1_3_43_4_var = "var_j1_3_43_4_var";

        public static string var_j1_3_44_4_var = "var_j1_3_44_4_var";

        public static string var_j1_3_45_4_var = "var_j1_3_45_4_var";

        public static string var_j1_3_46_4_var = "var_j1_3_46_4_var";

        public static string var_j1_3_47_4_var = "var_j1_3_47_4_var";

        public static string var_j1_3_48_4_var = "var_j1_3_48_4_var";

        public static string var_j1_3_49_4_var = "var_j1_3_49_4_var";

        public static string var_j1_3_50_4_var = "var_j1_3_50_4_var";

        public static string var_j1_3_51_4_var = "var_j1_3_51_4_var";

        public static string var_j1_3_52_4_var = "var_j1_3_52_4_var";

        public static string var_j1_3_53_4_var = "var_j1_3_53_4_var";

        public static string var_j1_3_54_4_var = "var_j1_3_54_4_var";

        public static string var_j1_3_55_4_var = "var_j1_3_55_4_var";

        public static string var_j1_3_56_4_var = "var_j1_3_56_4_var";

        public static string var_j1_3_57_4_var = "var_j1_3_57_4_var";

        public static string var_j1_3_58_4_var = "var_j1_3_58_4_var";

        public static string var_j1_3_59_4_var = "var_j1_3_59_4_var";

        public static string var_j1_3_60_4_var = "var_j1_3_60_4_var";

        public static string var_j1_3_61_4_var = "var_j1_3_61_4_var";

        /// <summary>
        /// 72 closes the j1_3 k = 4 run. The keys for 3, 12, 30 and the 62-to-93 range are in the
        /// interleaved run at var_j1_3_3_4_var.
        /// </summary>
        public static string var_j1_3_72_4_var = "var_j1_3_72_4_var";

        /// <summary>
        /// j1_3f2 keys with k = 3 for the same n list, one k below the j1_3 run just above. This is
        /// the same step-down seen in the interleaved runs.
        /// </summary>
        public static string var_j1_3f2_4_3_var = "var_j1_3f2_4_3_var";

        public static string var_j1_3f2_5_3_var = "var_j1_3f2_5_3_var";

        public static string var_j1_3f2_6_3_var = "var_j1_3f2_6_3_var";

        public static string var_j1_3f2_7_3_var = "var_j1_3f2_7_3_var";

        public static string var_j1_3f2_8_3_var = "var_j1_3f2_8_3_var";

        public static string var_j1_3f2_9_3_var = "var_j1_3f2_9_3_var";

        public static string var_j1_3f2_10_3_var = "var_j1_3f2_10_3_var";

        public static string var_j1_3f2_11_3_var = "var_j1_3f2_11_3_var";

        public static string var_j1_3f2_13_3_var = "var_j1_3f2_13_3_var";

        public static string var_j1_3f2_14_3_var = "var_j1_3f2_14_3_var";

        public static string var_j1_3f2_15_3_var = "var_j1_3f2_15_3_var";

        public static string var_j1_3f2_16_3_var = "var_j1_3f2_16_3_var";

        public static string var_j1_3f2_17_3_var = "var_j1_3f2_17_3_var";

        public static string var_j1_3f2_18_3_var = "var_j1_3f2_18_3_var";

        public static string var_j1_3f2_19_3_var = "var_j1_3f2_19_3_var";

        public static string var_j1_3f2_20_3_var = "var_j1_3f2_20_3_var";

        public static string var_j1_3f2_21_3_var = "var_j1_3f2_21_3_var";

        public static string var_j1_3f2_22_3_var = "var_j1_3f2_22_3_var";

        public static string var_j1_3f2_23_3_var = "var_j1_3f2_23_3_var";

        public static string var_j1_3f2_24_3_var = "var_j1_3f2_24_3_var";

        public static string var_j1_3f2_25_3_var = "var_j1_3f2_25_3_var";

        public static string var_j1_3f2_26_3_var = "var_j1_3f2_26_3_var";

        public static string var_j1_3f2_27_3_var = "var_j1_3f2_27_3_var";

        public static string var_j1_3f2_28_3_var = "var_j1_3f2_28_3_var";

        public static string var_j1_3f2_29_3_var = "var_j1_3f2_29_3_var";

        public static string var_j1_3f2_31_3_var = "var_j1_3f2_31_3_var";

        public static string var_j1_3f2_32_3_var = "var_j1_3f2_32_3_var";

        public static string var_j1_3f2_33_3_var = "var_j1_3f2_33_3_var";

        public static string var_j1_3f2_34_3_var = "var_j1_3f2_34_3_var";

        public static string var_j1_3f2_35_3_var = "var_j1_3f2_35_3_var";

        public static string var_j1_3f2_36_3_var = "var_j1_3f2_36_3_var";

        public static string var_j1_3f2_37_3_var = "var_j1_3f2_37_3_var";

        public static string var_j1_3f2_38_3_var = "var_j1_3f2_38_3_var";

        public static string var_j1_3f2_39_3_var = "var_j1_3f2_39_3_var";

        public static string var_j1_3f2_40_3_var = "var_j1_3f2_40_3_var";

        public static string var_j1_3f2_41_3_var = "var_j1_3f2_41_3_var";

        public static string var_j1_3f2_42_3_var = "var_j1_3f2_42_3_var";

        public static string var_j1_3f2_43_3_var = "var_j1_3f2_43_3_var";

        public static string var_j1_3f2_44_3_var = "var_j1_3f2_44_3_var";

        public static string var_j1_3f2_45_3_var = "var_j1_3f2_45_3_var";

        public static string var_j1_3f2_46_3_var = "var_j1_3f2_46_3_var";

        public static string var_j1_3f2_47_3_var = "var_j1_3f2_47_3_var";

        public static string var_j1_3f2_48_3_var = "var_j1_3f2_48_3_var";

        public static string var_j1_3f2_49_3_var = "var_j1_3f2_49_3_var";

        public static string var_j1_3f2_50_3_var = "var_j1_3f2_50_3_var";

        public static string var_j1_3f2_51_3_var = "var_j1_3f2_51_3_var";

        public static string var_j1_3f2_52_3_var = "var_j1_3f2_52_3_var";

        public static string var_j1_3f2_53_3_var = "var_j1_3f2_53_3_var";

        public static string var_j1_3f2_54_3_var = "var_j1_3f2_54_3_var";

        public static string var_j1_3f2_55_3_var = "var_j1_3f2_55_3_var";

        public static string var_j1_3f2_56_3_var = "var_j1_3f2_56_3_var";

        public static string var_j1_3f2_57_3_var = "var_j1_3f2_57_3_var";

        public static string var_j1_3f2_58_3_var = "var_j1_3f2_58_3_var";

        public static string var_j1_3f2_59_3_var = "var_j1_3f2_59_3_var";

        public static string var_j1_3f2_60_3_var = "var_j1_3f2_60_3_var";

        public static string var_j1_3f2_61_3_var = "var_j1_3f2_61_3_var";

        public static string var_j1_3f2_72_3_var = "var_j1_3f2_72_3_var";

        /// <summary>
        /// j2_3 keys with k = 4 for n = 4 to 67 except 12 and 30, then 76 and 78. This is the same
        /// list as the k = 2 and k = 3 runs.
        /// </summary>
        public static string var_j2_3_4_4_var = "var_j2_3_4_4_var";

        public static string var_j2_3_5_4_var = "var_j2_3_5_4_var";

        public static string var_j2_3_6_4_var = "var_j2_3_6_4_var";

        public static string var_j2_3_7_4_var = "var_j2_3_7_4_var";

        public static string var_j2_3_8_4_var = "var_j2_3_8_4_var";

        public static string var_j2_3_9_4_var = "var_j2_3_9_4_var";

        public static string var_j2_3_10_4_var = "var_j2_3_10_4_var";

        public static string var_j2_3_11_4_var = "var_j2_3_11_4_var";

        public static string var_j2_3_13_4_var = "var_j2_3_13_4_var";

        public static string var_j2_3_14_4_var = "var_j2_3_14_4_var";

        public static string var_j2_3_15_4_var = "var_j2_3_15_4_var";

        public static string var_j2_3_16_4_var = "var_j2_3_16_4_var";

        public static string var_j2_3_17_4_var = "var_j2_3_17_4_var";

        public static string var_j2_3_18_4_var = "var_j2_3_18_4_var";

        public static string var_j2_3_19_4_var = "var_j2_3_19_4_var";

        public static string var_j2_3_20_4_var = "var_j2_3_20_4_var";

        public static string var_j2_3_21_4_var = "var_j2_3_21_4_var";

        public static string var_j2_3_22_4_var = "var_j2_3_22_4_var";

        public static string var_j2_3_23_4_var = "var_j2_3_23_4_var";

        public static string var_j2_3_24_4_var = "var_j2_3_24_4_var";

        public static string var_j2_3_25_4_var = "var_j2_3_25_4_var";

        public static string var_j2_3_26_4_var = "var_j2_3_26_4_var";

        public static string var_j2_3_27_4_var = "var_j2_3_27_4_var";

        public static string var_j2_3_28_4_var = "var_j2_3_28_4_var";

        public static string var_j2_3_29_4_var = "var_j2_3_29_4_var";

        public static string var_j2_3_31_4_var = "var_j2_3_31_4_var";

        public static string var_j2_3_32_4_var = "var_j2_3_32_4_var";

        public static string var_j2_3_33_4_var = "var_j2_3_33_4_var";

        public static string var_j2_3_34_4_var = "var_j2_3_34_4_var";

        public static string var_j2_3_35_4_var = "var_j2_3_35_4_var";

        public static string var_j2_3_36_4_var = "var_j2_3_36_4_var";

        public static string var_j2_3_37_4_var = "var_j2_3_37_4_var";

        public static string var_j2_3_38_4_var = "var_j2_3_38_4_var";

        public static string var_j2_3_39_4_var = "var_j2_3_39_4_var";

        public static string var_j2_3_40_4_var = "var_j2_3_40_4_var";

        public static string var_j2_3_41_4_var = "var_j2_3_41_4_var";

        public static string var_j2_3_42_4_var = "var_j2_3_42_4_var";

        public static string var_j2_3_43_4_var = "var_j2_3_43_4_var";

        public static string var_j2_3_44_4_var = "var_j2_3_44_4_var";

        public static string var_j2_3_45_4_var = "var_j2_3_45_4_var";

        public static string var_j2_3_46_4_var = "var_j2_3_46_4_var";

        public static string var_j2_3_47_4_var = "var_j2_3_47_4_var";

        public static string var_j2_3_48_4_var = "var_j2_3_48_4_var";

        public static string var_j2_3_49_4_var = "var_j2_3_49_4_var";

        public static string var_j2_3_50_4_var = "var_j2_3_50_4_var";

        public static string var_j2_3_51_4_var = "var_j2_3_51_4_var";

        public static string var_j2_3_52_4_var = "var_j2_3_52_4_var";

        public static string var_j2_3_53_4_var = "var_j2_3_53_4_var";

        public static string var_j2_3_54_4_var = "var_j2_3_54_4_var";

        public static string var_j2_3_55_4_var = "var_j2_3_55_4_var";

        public static string var_j2_3_56_4_var = "var_j2_3_56_4_var";

        public static string var_j2_3_57_4_var = "var_j2_3_57_4_var";

        public static string var_j2_3_58_4_var = "var_j2_3_58_4_var";

        public static string var_j2_3_59_4_var = "var_j2_3_59_4_var";

        public static string var_j2_3_60_4_var = "var_j2_3_60_4_var";

        public static string var_j2_3_61_4_var = "var_j2_3_61_4_var";

        public static string var_j2_3_62_4_var = "var_j2_3_62_4_var";

        public static string var_j2_3_63_4_var = "var_j2_3_63_4_var";

        public static string var_j2_3_64_4_var = "var_j2_3_64_4_var";

        public static string var_j2_3_65_4_var = "var_j2_3_65_4_var";

        public static string var_j2_3_66_4_var = "var_j2_3_66_4_var";

        public static string var_j2_3_67_4_var = "var_j2_3_67_4_var";

        public static string var_j2_3_76_4_var = "var_j2_3_76_4_var";

        public static string var_j2_3_78_4_var = "var_j2_3_78_4_var";

        /// <summary>
        /// j2_3f keys with k = 3, one below the j2_3 run above. Unlike the j2_3f k = 2 run, 65
        /// appears here in its numeric place, and the run ends with 66, 67 and 78.
        /// </summary>
        public static string var_j2_3f_4_3_var = "var_j2_3f_4_3_var";

        public static string var_j2_3f_5_3_var = "var_j2_3f_5_3_var";

        public static string var_j2_3f_6_3_var = "var_j2_3f_6_3_var";

        public static string var_j2_3f_7_3_var = "var_j2_3f_7_3_var";

        public static string var_j2_3f_8_3_var = "var_j2_3f_8_3_var";

        public static string var_j2_3f_9_3_var = "var_j2_3f_9_3_var";

        public static string var_j2_3f_10_3_var = "var_j2_3f_10_3_var";

        public static string var_j2_3f_11_3_var = "var_j2_3f_11_3_var";

        public static string var_j2_3f_13_3_var = "var_j2_3f_13_3_var";

        public static string var_j2_3f_14_3_var = "var_j2_3f_14_3_var";

        public static string var_j2_3f_15_3_var = "var_j2_3f_15_3_var";

        public static string var_j2_3f_16_3_var = "var_j2_3f_16_3_var";

        public static string var_j2_3f_17_3_var = "var_j2_3f_17_3_var";

        public static string var_j2_3f_18_3_var = "var_j2_3f_18_3_var";

        public static string var_j2_3f_19_3_var = "var_j2_3f_19_3_var";

        public static string var_j2_3f_20_3_var = "var_j2_3f_20_3_var";

        public static string var_j2_3f_21_3_var = "var_j2_3f_21_3_var";

        public static string var_j2_3f_22_3_var = "var_j2_3f_22_3_var";

        public static string var_j2_3f_23_3_var = "var_j2_3f_23_3_var";

        public static string var_j2_3f_24_3_var = "var_j2_3f_24_3_var";

        public static string var_j2_3f_25_3_var = "var_j2_3f_25_3_var";

        public static string var_j2_3f_26_3_var = "var_j2_3f_26_3_var";

        public static string var_j2_3f_27_3_var = "var_j2_3f_27_3_var";

        public static string var_j2_3f_28_3_var = "var_j2_3f_28_3_var";

        public static string var_j2_3f_29_3_var = "var_j2_3f_29_3_var";

        public static string var_j2_3f_31_3_var = "var_j2_3f_31_3_var";

        public static string var_j2_3f_32_3_var = "var_j2_3f_32_3_var";

        public static string var_j2_3f_33_3_var = "var_j2_3f_33_3_var";

        public static string var_j2_3f_34_3_var = "var_j2_3f_34_3_var";

        public static string var_j2_3f_35_3_var = "var_j2_3f_35_3_var";

        public static string var_j2_3f_36_3_var = "var_j2_3f_36_3_var";

        public static string var_j2_3f_37_3_var = "var_j2_3f_37_3_var";

        public static string var_j2_3f_38_3_var = "var_j2_3f_38_3_var";

        public static string var_j2_3f_39_3_var = "var_j2_3f_39_3_var";

        public static string var_j2_3f_40_3_var = "var_j2_3f_40_3_var";

        public static string var_j2_3f_41_3_var = "var_j2_3f_41_3_var";

        public static string var_j2_3f_42_3_var = "var_j2_3f_42_3_var";

        public static string var_j2_3f_43_3_var = "var_j2_3f_43_3_var";

        public static string var_j2_3f_44_3_var = "var_j2_3f_44_3_var";

        public static string var_j2_3f_45_3_var = "var_j2_3f_45_3_var";

        public static string var_j2_3f_46_3_var = "var_j2_3f_46_3_var";

        public static string var_j2_3f_47_3_var = "var_j2_3f_47_3_var";

        public static string var_j2_3f_48_3_var = "var_j2_3f_48_3_var";

        public static string var_j2_3f_49_3_var = "var_j2_3f_49_3_var";

        public static string var_j2_3f_50_3_var = "var_j2_3f_50_3_var";

        public static string var_j2_3f_51_3_var = "var_j2_3f_51_3_var";

        public static string var_j2_3f_52_3_var = "var_j2_3f_52_3_var";

        public static string var_j2_3f_53_3_var = "var_j2_3f_53_3_var";

        public static string var_j2_3f_54_3_var = "var_j2_3f_54_3_var";

        public static string var_j2_3f_55_3_var = "var_j2_3f_55_3_var";

        public static string var_j2_3f_56_3_var = "var_j2_3f_56_3_var";

        public static string var_j2_3f_57_3_var = "var_j2_3f_57_3_var";

        public static string var_j2_3f_58_3_var = "var_j2_3f_58_3_var";

        public static string var_j2_3f_59_3_var = "var_j2_3f_59_3_var";

        public static string var_j2_3f_60_3_var = "var_j2_3f_60_3_var";

        public static string var_j2_3f_61_3_var = "var_j2_3f_61_3_var";

        public static string var_j2_3f_62_3_var = "var_j2_3f_62_3_var";

        public static string var_j2_3f_63_3_var = "var_j2_3f_63_3_var";

        public static string var_j2_3f_64_3_var = "var_j2_3f_64_3_var";

        /// <summary>
        /// 65 sits between 64 and 66 here, whereas at k = 2 its key was declared ahead of the whole
        /// run.
        /// </summary>
        public static string var_j2_3f_65_3_var = "var_j2_3f_65_3_var";

        public static string var_j2_3f_66_3_var = "var_j2_3f_66_3_var";

        public static string var_j2_3f_67_3_var = "var_j2_3f_67_3_var";

        public static string var_j2_3f_78_3_var = "var_j2_3f_78_3_var";





        /// <summary>
        /// j1_3 keys with k = 5 for n = 4 to 61 except 12 and 30, plus 72. This is the highest k
        /// among the j1_3 runs, matching the interleaved k = 5 run at var_j1_3_3_5_var.
        /// </summary>
        public static string var_j1_3_4_5_var = "var_j1_3_4_5_var";

        public static string var_j1_3_5_5_var = "var_j1_3_5_5_var";

        public static string var_j1_3_6_5_var = "var_j1_3_6_5_var";

        public static string var_j1_3_7_5_var = "var_j1_3_7_5_var";

        public static string var_j1_3_8_5_var = "var_j1_3_8_5_var";

        public static string var_j1_3_9_5_var = "var_j1_3_9_5_var";

        public static string var_j1_3_10_5_var = "var_j1_3_10_5_var";

        public static string var_j1_3_11_5_var = "var_j1_3_11_5_var";

        public static string var_j1_3_13_5_var = "var_j1_3_13_5_var";

        public static string var_j1_3_14_5_var = "var_j1_3_14_5_var";

        public static string var_j1_3_15_5_var = "var_j1_3_15_5_var";

        public static string var_j1_3_16_5_var = "var_j1_3_16_5_var";

        public static string var_j1_3_17_5_var = "var_j1_3_17_5_var";

        public static string var_j1_3_18_5_var = "var_j1_3_18_5_var";

        public static string var_j1_3_19_5_var = "var_j1_3_19_5_var";

        public static string var_j1_3_20_5_var = "var_j1_3_20_5_var";

        public static string var_j1_3_21_5_var = "var_j1_3_21_5_var";

        public static string var_j1_3_22_5_var = "var_j1_3_22_5_var";

        public static string var_j1_3_23_5_var = "var_j1_3_23_5_var";

        public static string var_j1_3_24_5_var = "var_j1_3_24_5_var";

        public static string var_j1_3_25_5_var = "var_j1_3_25_5_var";

        public static string var_j1_3_26_5_var = "var_j1_3_26_5_var";

        public static string var_j1_3_27_5_var = "var_j1_3_27_5_var";

        public static string var_j1_3_28_5_var = "var_j1_3_28_5_var";

        public static string var_j1_3_29_5_var = "var_j1_3_29_5_var";

        public static string var_j1_3_31_5_var = "var_j1_3_31_5_var";

        public static string var_j1_3_32_5_var = "var_j1_3_32_5_var";

        public static string var_j1_3_33_5_var = "var_j1_3_33_5_var";

        public static string var_j1_3_34_5_var = "var_j1_3_34_5_var";

        public static string var_j1_3_35_5_var = "var_j1_3_35_5_var";

        public static string var_j1_3_36_5_var = "var_j1_3_36_5_var";

        public static string var_j1_3_37_5_var = "var_j1_3_37_5_var";

        public static string var_j1_3_38_5_var = "var_j1_3_38_5_var";

        public static string var_j1_3_39_5_var = "var_j1_3_39_5_var";

        public static string var_j1_3_40_5_var = "var_j1_3_40_5_var";

        public static string var_j1_3_41_5_var = "var_j1_3_41_5_var";

        public static string var_j1_3_42_5_var = "var_j1_3_42_5_var";

        public static string var_j1_3_43_5_var = "var_j1_3_43_5_var";

        public static string var_j1_3_44_5_var = "var_j1_3_44_5_var";

        public static string var_j1_3_45_5_var = "var_j1_3_45_5_var";

        public static string var_j1_3_46_5_var = "var_j1_3_46_5_var";

        public static string var_j1_3_47_5_var = "var_j1_3_47_5_var";

        public static string var_j1_3_48_5_var = "var_j1_3_48_5_var";

        public static string var_j1_3_49_5_var = "var_j1_3_49_5_var";

        public static string var_j1_3_50_5_var = "var_j1_3_50_5_var";

        public static string var_j1_3_51_5_var = "var_j1_3_51_5_var";

        public static string var_j1_3_52_5_var = "var_j1_3_52_5_var";

        public static string var_j1_3_53_5_var = "var_j1_3_53_5_var";

        public static string var_j1_3_54_5_var = "var_j1_3_54_5_var";

        public static string var_j1_3_55_5_var = "var_j1_3_55_5_var";

        public static string var_j1_3_56_5_var = "var_j1_3_56_5_var";

        public static string var_j1_3_57_5_var = "var_j1_3_57_5_var";

        public static string var_j1_3_58_5_var = "var_j1_3_58_5_var";

        public static string var_j1_3_59_5_var = "var_j1_3_59_5_var";

        public static string var_j1_3_60_5_var = "var_j1_3_60_5_var";

        public static string var_j1_3_61_5_var = "var_j1_3_61_5_var";

        /// <summary>
        /// 72 ends the j1_3 k = 5 run, completing the n = 72 family for k = 3 to 5. Its k = 2
        /// member is declared separately below.
        /// </summary>
        public static string var_j1_3_72_5_var = "var_j1_3_72_5_var";

        /// <summary>
        /// j1_3f2 keys with k = 4 for the same n list, one k below the j1_3 k = 5 run above.
        /// </summary>
        public static string var_j1_3f2_4_4_var = "var_j1_3f2_4_4_var";

        public static string var_j1_3f2_5_4_var = "var_j1_3f2_5_4_var";

        public static string var_j1_3f2_6_4_var = "var_j1_3f2_6_4_var";

        public static string var_j1_3f2_7_4_var = "var_j1_3f2_7_4_var";

        public static string var_j1_3f2_8_4_var = "var_j1_3f2_8_4_var";

        public static string var_j1_3f2_9_4_var = "var_j1_3f2_9_4_var";

        public static string var_j1_3f2_10_4_var = "var_j1_3f2_10_4_var";

        public static string var_j1_3f2_11_4_var = "var_j1_3f2_11_4_var";

        public static string var_j1_3f2_13_4_var = "var_j1_3f2_13_4_var";

        public static string var_j1_3f2_14_4_var = "var_j1_3f2_14_4_var";

        public static string var_j1_3f2_15_4_var = "var_j1_3f2_15_4_var";

        public static string var_j1_3f2_16_4_var = "var_j1_3f2_16_4_var";

        public static string var_j1_3f2_17_4_var = "var_j1_3f2_17_4_var";

        public static string var_j1_3f2_18_4_var = "var_j1_3f2_18_4_var";

        public static string var_j1_3f2_19_4_var = "var_j1_3f2_19_4_var";

        public static string var_j1_3f2_20_4_var = "var_j1_3f2_20_4_var";

        public static string var_j1_3f2_21_4_var = "var_j1_3f2_21_4_var";

        public static string var_j1_3f2_22_4_var = "var_j1_3f2_22_4_var";

        public static string var_j1_3f2_23_4_var = "var_j1_3f2_23_4_var";

        public static string var_j1_3f2_24_4_var = "var_j1_3f2_24_4_var";

        public static string var_j1_3f2_25_4_var = "var_j1_3f2_25_4_var";

        public static string var_j1_3f2_26_4_var = "var_j1_3f2_26_4_var";

        public static string var_j1_3f2_27_4_var = "var_j1_3f2_27_4_var";

        public static string var_j1_3f2_28_4_var = "var_j1_3f2_28_4_var";

        public static string var_j1_3f2_29_4_var = "var_j1_3f2_29_4_var";

        public static string var_j1_3f2_31_4_var = "var_j1_3f2_31_4_var";

        public static string var_j1_3f2_32_4_var = "var_j1_3f2_32_4_var";

        public static string var_j1_3f2_33_4_var = "var_j1_3f2_33_4_var";

        public static string var_j1_3f2_34_4_var = "var_j1_3f2_34_4_var";

        public static string var_j1_3f2_35_4_var = "var_j1_3f2_35_4_var";

        public static string var_j1_3f2_36_4_var = "var_j1_3f2_36_4_var";

        public static string var_j1_3f2_37_4_var = "var_j1_3f2_37_4_var";

        public static string var_j1_3f2_38_4_var = "var_j1_3f2_38_4_var";

        public static string var_j1_3f2_39_4_var = "var_j1_3f2_39_4_var";

        public static string var_j1_3f2_40_4_var = "var_j1_3f2_40_4_var";

        public static string var_j1_3f2_41_4_var = "var_j1_3f2_41_4_var";

        public static string var_j1_3f2_42_4_var = "var_j1_3f2_42_4_var";

        public static string var_j1_3f2_43_4_var = "var_j1_3f2_43_4_var";

        public static string var_j1_3f2_44_4_var = "var_j1_3f2_44_4_var";

        public static string var_j1_3f2_45_4_var = "var_j1_3f2_45_4_var";

        public static string var_j1_3f2_46_4_var = "var_j1_3f2_46_4_var";

        public static string var_j1_3f2_47_4_var = "var_j1_3f2_47_4_var";

        public static string var_j1_3f2_48_4_var = "var_j1_3f2_48_4_var";

        public static string var_j1_3f2_49_4_var = "var_j1_3f2_49_4_var";

        public static string var_j1_3f2_50_4_var = "var_j1_3f2_50_4_var";

        public static string var_j1_3f2_51_4_var = "var_j1_3f2_51_4_var";

        public static string var_j1_3f2_52_4_var = "var_j1_3f2_52_4_var";

        public static string var_j1_3f2_53_4_var = "var_j1_3f2_53_4_var";

        public static string var_j1_3f2_54_4_var = "var_j1_3f2_54_4_var";

        public static string var_j1_3f2_55_4_var = "var_j1_3f2_55_4_var";

        public static string var_j1_3f2_56_4_var = "var_j1_3f2_56_4_var";

        public static string var_j1_3f2_57_4_var = "var_j1_3f2_57_4_var";

        public static string var_j1_3f2_58_4_var = "var_j1_3f2_58_4_var";

        public static string var_j1_3f2_59_4_var = "var_j1_3f2_59_4_var";

        public static string var_j1_3f2_60_4_var = "var_j1_3f2_60_4_var";

        public static string var_j1_3f2_61_4_var = "var_j1_3f2_61_4_var";

        public static string var_j1_3f2_72_4_var = "var_j1_3f2_72_4_var";

        /// <summary>
        /// j2_3 keys with k = 5 for n = 4 to 67 except 12 and 30, then 76 and 78. One j1_3 key is
        /// declared inside this run.
        /// </summary>
        public static string var_j2_3_4_5_var = "var_j2_3_4_5_var";

        public static string var_j2_3_5_5_var = "var_j2_3_5_5_var";

        public static string var_j2_3_6_5_var = "var_j2_3_6_5_var";

        public static string var_j2_3_7_5_var = "var_j2_3_7_5_var";

        public static string var_j2_3_8_5_var = "var_j2_3_8_5_var";

        public static string var_j2_3_9_5_var = "var_j2_3_9_5_var";

        public static string var_j2_3_10_5_var = "var_j2_3_10_5_var";

        public static string var_j2_3_11_5_var = "var_j2_3_11_5_var";

        public static string var_j2_3_13_5_var = "var_j2_3_13_5_var";

        public static string var_j2_3_14_5_var = "var_j2_3_14_5_var";

        public static string var_j2_3_15_5_var = "var_j2_3_15_5_var";

        public static string var_j2_3_16_5_var = "var_j2_3_16_5_var";

        public static string var_j2_3_17_5_var = "var_j2_3_17_5_var";

        public static string var_j2_3_18_5_var = "var_j2_3_18_5_var";

        public static string var_j2_3_19_5_var = "var_j2_3_19_5_var";

        public static string var_j2_3_20_5_var = "var_j2_3_20_5_var";

        public static string var_j2_3_21_5_var = "var_j2_3_21_5_var";

        public static string var_j2_3_22_5_var = "var_j2_3_22_5_var";

        public static string var_j2_3_23_5_var = "var_j2_3_23_5_var";

        public static string var_j2_3_24_5_var = "var_j2_3_24_5_var";

        public static string var_j2_3_25_5_var = "var_j2_3_25_5_var";

        public static string var_j2_3_26_5_var = "var_j2_3_26_5_var";

        public static string var_j2_3_27_5_var = "var_j2_3_27_5_var";

        public static string var_j2_3_28_5_var = "var_j2_3_28_5_var";

        public static string var_j2_3_29_5_var = "var_j2_3_29_5_var";

        public static string var_j2_3_31_5_var = "var_j2_3_31_5_var";

        public static string var_j2_3_32_5_var = "var_j2_3_32_5_var";

        public static string var_j2_3_33_5_var = "var_j2_3_33_5_var";

        public static string var_j2_3_34_5_var = "var_j2_3_34_5_var";

        public static string var_j2_3_35_5_var = "var_j2_3_35_5_var";

        public static string var_j2_3_36_5_var = "var_j2_3_36_5_var";

        public static string var_j2_3_37_5_var = "var_j2_3_37_5_var";

        public static string var_j2_3_38_5_var = "var_j2_3_38_5_var";

        public static string var_j2_3_39_5_var = "var_j2_3_39_5_var";

        public static string var_j2_3_40_5_var = "var_j2_3_40_5_var";

        public static string var_j2_3_41_5_var = "var_j2_3_41_5_var";

        public static string var_j2_3_42_5_var = "var_j2_3_42_5_var";

        public static string var_j2_3_43_5_var = "var_j2_3_43_5_var";

        public static string var_j2_3_44_5_var = "var_j2_3_44_5_var";

        public static string var_j2_3_45_5_var = "var_j2_3_45_5_var";

        public static string var_j2_3_46_5_var = "var_j2_3_46_5_var";

        public static string var_j2_3_47_5_var = "var_j2_3_47_5_var";

        public static string var_j2_3_48_5_var = "var_j2_3_48_5_var";

        public static string var_j2_3_49_5_var = "var_j2_3_49_5_var";

        public static string var_j2_3_50_5_var = "var_j2_3_50_5_var";

        public static string var_j2_3_51_5_var = "var_j2_3_51_5_var";

        public static string var_j2_3_52_5_var = "var_j2_3_52_5_var";

        public static string var_j2_3_53_5_var = "var_j2_3_53_5_var";

        public static string var_j2_3_54_5_var = "var_j2_3_54_5_var";

        public static string var_j2_3_55_5_var = "var_j2_3_55_5_var";

        public static string var_j2_3_56_5_var = "var_j2_3_56_5_var";

        public static string var_j2_3_57_5_var = "var_j2_3_57_5_var";

        public static string var_j2_3_58_5_var = "var_j2_3_58_5_var";

        public static string var_j2_3_59_5_var = "var_j2_3_59_5_var";

        public static string var_j2_3_60_5_var = "var_j2_3_60_5_var";

        public static string var_j2_3_61_5_var = "var_j2_3_61_5_var";

        public static string var_j2_3_62_5_var = "var_j2_3_62_5_var";

        public static string var_j2_3_63_5_var = "var_j2_3_63_5_var";

        public static string var_j2_3_64_5_var = "var_j2_3_64_5_var";

        public static string var_j2_3_65_5_var = "var_j2_3_65_5_var";

        /// <summary>
        /// A j1_3 key with k = 2 placed inside the j2_3 k = 5 run, between 65 and 66. It is the k =
        /// 2 member of the n = 72 family whose k = 3, 4 and 5 keys end the j1_3 runs, and like
        /// every literal field here, its position has no effect on its value.
        /// </summary>
        public static string var_j1_3_72_2_var = "var_j1_3_72_2_var";

        public static string var_j2_3_66_5_var = "var_j2_3_66_5_var";

        public static string var_j2_3_67_5_var = "var_j2_3_67_5_var";

        public static string var_j2_3_76_5_var = "var_j2_3_76_5_var";

        public static string var_j2_3_78_5_var = "var_j2_3_78_5_var";

        /// <summary>
        /// j2_3f keys with k = 4 for n = 4 to 67 except 12 and 30, plus 78, one k below the j2_3 k
        /// = 5 run above.
        /// </summary>
        public static string var_j2_3f_4_4_var = "var_j2_3f_4_4_var";

        public static string var_j2_3f_5_4_var = "var_j2_3f_5_4_var";

        public static string var_j2_3f_6_4_var = "var_j2_3f_6_4_var";

        public static string var_j2_3f_7_4_var = "var_j2_3f_7_4_var";

        public static string var_j2_3f_8_4_var = "var_j2_3f_8_4_var";

        public static string var_j2_3f_9_4_var = "var_j2_3f_9_4_var";

        public static string var_j2_3f_10_4_var = "var_j2_3f_10_4_var";

        public static string var_j2_3f_11_4_var = "var_j2_3f_11_4_var";

        public static string var_j2_3f_13_4_var = "var_j2_3f_13_4_var";

        public static string var_j2_3f_14_4_var = "var_j2_3f_14_4_var";

        public static string var_j2_3f_15_4_var = "var_j2_3f_15_4_var";

        public static string var_j2_3f_16_4_var = "var_j2_3f_16_4_var";

        public static string var_j2_3f_17_4_var = "var_j2_3f_17_4_var";

        public static string var_j2_3f_18_4_var = "var_j2_3f_18_4_var";

        public static string var_j2_3f_19_4_var = "var_j2_3f_19_4_var";

        public static string var_j2_3f_20_4_var = "var_j2_3f_20_4_var";

        public static string var_j2_3f_21_4_var = "var_j2_3f_21_4_var";

        public static string var_j2_3f_22_4_var = "var_j2_3f_22_4_var";

        public static string var_j2_3f_23_4_var = "var_j2_3f_23_4_var";

        public static string var_j2_3f_24_4_var = "var_j2_3f_24_4_var";

        public static string var_j2_3f_25_4_var = "var_j2_3f_25_4_var";

        public static string var_j2_3f_26_4_var = "var_j2_3f_26_4_var";

        public static string var_j2_3f_27_4_var = "var_j2_3f_27_4_var";

        public static string var_j2_3f_28_4_var = "var_j2_3f_28_4_var";

        public static string var_j2_3f_29_4_var = "var_j2_3f_29_4_var";

        public static string var_j2_3f_31_4_var = "var_j2_3f_31_4_var";

        public static string var_j2_3f_32_4_var = "var_j2_3f_32_4_var";

        public static string var_j2_3f_33_4_var = "var_j2_3f_33_4_var";

        public static string var_j2_3f_34_4_var = "var_j2_3f_34_4_var";

        public static string var_j2_3f_35_4_var = "var_j2_3f_35_4_var";

        public static string var_j2_3f_36_4_var = "var_j2_3f_36_4_var";

        public static string var_j2_3f_37_4_var = "var_j2_3f_37_4_var";

        public static string var_j2_3f_38_4_var = "var_j2_3f_38_4_var";

        public static string var_j2_3f_39_4_var = "var_j2_3f_39_4_var";

        public static string var_j2_3f_40_4_var = "var_j2_3f_40_4_var";

        public static string var_j2_3f_41_4_var = "var_j2_3f_41_4_var";

        public static string var_j2_3f_42_4_var = "var_j2_3f_42_4_var";

        public static string var_j2_3f_43_4_var = "var_j2_3f_43_4_var";

        public static string var_j2_3f_44_4_var = "var_j2_3f_44_4_var";

        public static string var_j2_3f_45_4_var = "var_j2_3f_45_4_var";

        public static string var_j2_3f_46_4_var = "var_j2_3f_46_4_var";

        public static string var_j2_3f_47_4_var = "var_j2_3f_47_4_var";

        public static string var_j2_3f_48_4_var = "var_j2_3f_48_4_var";

        public static string var_j2_3f_49_4_var = "var_j2_3f_49_4_var";

        public static string var_j2_3f_50_4_var = "var_j2_3f_50_4_var";

        public static string var_j2_3f_51_4_var = "var_j2_3f_51_4_var";

        public static string var_j2_3f_52_4_var = "var_j2_3f_52_4_var";

        public static string var_j2_3f_53_4_var = "var_j2_3f_53_4_var";

        public static string var_j2_3f_54_4_var = "var_j2_3f_54_4_var";

        public static string var_j2_3f_55_4_var = "var_j2_3f_55_4_var";

        public static string var_j2_3f_56_4_var = "var_j2_3f_56_4_var";

        public static string var_j2_3f_57_4_var = "var_j2_3f_57_4_var";

        public static string var_j2_3f_58_4_var = "var_j2_3f_58_4_var";

        public static string var_j2_3f_59_4_var = "var_j2_3f_59_4_var";

        public static string var_j2_3f_60_4_var = "var_j2_3f_60_4_var";

        public static string var_j2_3f_61_4_var = "var_j2_3f_61_4_var";

        public static string var_j2_3f_62_4_var = "var_j2_3f_62_4_var";

        public static string var_j2_3f_63_4_var = "var_j2_3f_63_4_var";

        public static string var_j2_3f_64_4_var = "var_j2_3f_64_4_var";

        public static string var_j2_3f_65_4_var = "var_j2_3f_65_4_var";

        public static string var_j2_3f_66_4_var = "var_j2_3f_66_4_var";

        public static string var_j2_3f_67_4_var = "var_j2_3f_67_4_var";

        /// <summary>
        /// Closes the j2_3f k = 4 run with 78, as the k = 2 and k = 3 j2_3f runs also end. Those
        /// three runs share the tail 66, 67, 78.
        /// </summary>
        public static string var_j2_3f_78_4_var = "var_j2_3f_78_4_var";

        #endregion

        /// <summary>
        /// 模板数据缓存
        /// </summary>
        static Dictionary<string, DataTable> tableTempleteCache = null;
    }
}
